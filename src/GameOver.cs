/*
 * Hides the game-over panel at start. Each frame it checks timer.totaltime, and once that is zero
 * or less it sets timeScale to 0 and shows the panel.
 */
using UnityEngine;
using GoogleMobileAds.Api;

[System.Serializable]
public class GameOver : MonoBehaviour
{

    public GameObject Game_OverDialoguePanel;

    public virtual void Start()
    {

        Time.timeScale = 1;
       
        Game_OverDialoguePanel.SetActive(false);
    }

    public virtual void Update()
    {

        if (timer.totaltime <= 0)
        {
             Time.timeScale = 0;
            Game_OverDialoguePanel.SetActive(true);
           
        }
 
    }
}
