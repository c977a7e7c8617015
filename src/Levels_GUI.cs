/*
 * Controls the in-level panels. While the static levelCompleteFlag is true, Update sets timeScale
 * to 0 and shows the completion panel. The buttons load scenes, pause with an optional Heyzap
 * interstitial, resume, or quit. Escape opens quit_Panel.
 */
using UnityEngine;
using GoogleMobileAds.Api;

[System.Serializable]
public class Levels_GUI : MonoBehaviour
{
    public static bool levelCompleteFlag;

    public GameObject LevelCompletePanel;

    public GameObject PauseDialoguePanel;

    public GameObject quit_Panel;
    public bool adShow = true;

    public virtual void Awake()
    {
    }

    public virtual void Start()
    {
		
        Time.timeScale = 1;

        // A static keeps its value across scene loads, so the flag is cleared on every level
        // start.
        levelCompleteFlag = false;
        quit_Panel.SetActive(false);

      adShow = true;



    }

    public virtual void Update()
    {

        // Checked every frame, so time stays frozen while the flag is true, and only Start clears
        // it.
        if (levelCompleteFlag)
        {
            Time.timeScale = 0;
            LevelCompletePanel.SetActive(true);
        }
        Main();
    }

    public virtual void NextBtnClick()
    {
        // Scene 5 wraps back to scene 0. For example, from scene 3 the next scene is 4.
        if (Application.loadedLevel == 5)
        {
            Application.LoadLevel(0);
         }
        
        else
            Application.LoadLevel(Application.loadedLevel + 1);
        
    }

    public virtual void HomeBtnClick()
    {
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }

    public virtual void RestartBtnClick()
    {
        Application.LoadLevel(Application.loadedLevel);
        Time.timeScale = 1;
    }

    public virtual void PauseBtnClick()
    {
        
        if (adShow)
        {
           HZInterstitialAd.show(); 
        Debug.Log("This is HZInterstitialAd");
        }
        Time.timeScale = 0;

      
      
        PauseDialoguePanel.gameObject.SetActive(true);
    }

    public virtual void ResumeBtnClick()
    {
        Time.timeScale = 1;
        PauseDialoguePanel.gameObject.SetActive(false);
    }

    public virtual void OnBtnYes()
    {
        Application.Quit();
    }

    public virtual void OnBtnNo()
    {
        quit_Panel.SetActive(false);
        
        // Undoes the freeze that Main applied when escape opened quit_Panel.
        Time.timeScale = 1;

    }
    public virtual void Main()
    {

         
       

        if (Input.GetKeyDown("escape"))
        {
        
             if (adShow)
        {
            HZInterstitialAd.show(); 
            Debug.Log("This is HZInterstitialAd");
        }
        quit_Panel.SetActive(true);
        
        Time.timeScale = 0;
}
    }
   
}
