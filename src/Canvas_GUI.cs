/*
 * Handles the main menu buttons. Play loads scene 1, and more and rate open store pages. Quit or
 * escape shows a Heyzap interstitial when adShow is set, opens quit_Panel and sets timeScale to 0.
 * Heyzap is started in Start.
 */
using UnityEngine;

[System.Serializable]
public class Canvas_GUI : MonoBehaviour
{
    public GameObject play;
    public GameObject rate;
    public GameObject more;
	public GameObject quit;
	
	public GameObject quit_Panel;

    public bool adShow = true;


    public virtual void Start()
    {
		
		adShow = true;

        Time.timeScale = 1;
		
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		
    }
	
    public virtual void Update()
    {
        Main();
    }

    public virtual void Onbtnplay()
    {
        Time.timeScale = 1;
        Application.LoadLevel(1);

    }

    public virtual void Onbtnquit()
    {
		
        if (adShow)
        {
             HZInterstitialAd.show(); 
            Debug.Log("This is HZInterstitialAd");
        }
        
		
		quit_Panel.SetActive ( true);
		 // A timeScale of 0 stops time-scaled motion while the quit panel is shown.
		 Time.timeScale = 0;
    }

    public virtual void Onbtnmore()
    {
		
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public virtual void Onbtnrate()
    {
		
		 Application.OpenURL("https://play.google.com/store/apps/details?id=com.brilerel.car.speed.race.drive");
    }

    /// <summary>
    /// Repeats the steps of Onbtnquit under a differently cased name, so either one can be wired to
    /// a button.
    /// </summary>
    public virtual void OnBtnQuit()
    {
		
        if (adShow)
        {
             HZInterstitialAd.show(); 
            Debug.Log("This is HZInterstitialAd");
        }
        
		
		quit_Panel.SetActive ( true);
		 Time.timeScale = 0;
    }

    public virtual void Main()
    {

        // Main is polled from Update. On Android the back key arrives as escape, so it opens the
        // same quit flow as the quit buttons.
        if (Input.GetKeyDown("escape"))
        {
            
             if (adShow)
        {
            HZInterstitialAd.show(); 
            Debug.Log("This is HZInterstitialAd");
        }
        
        	quit_Panel.SetActive ( true);
			 Time.timeScale = 0;
        }
    }
}
