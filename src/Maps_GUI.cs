/*
 * Map selection gated by the saved carUnlock value in PlayerPrefs. Start shows a lock over each
 * map that is not yet unlocked. Each map button loads its scene only when carUnlock is above that
 * map's threshold. Map 1 is always open and loads scene 2, and maps 2 to 4 load scenes 3 to 5.
 */
using UnityEngine;

[System.Serializable]
public class Maps_GUI : MonoBehaviour
{
   
    public GameObject LoadingScreen;

    public GameObject lock2;

    public GameObject lock3;

    public GameObject lock4;

    public virtual void Start()
    {

      
        // An unset carUnlock counts as 1, which shows all three locks. 2 shows lock3 and lock4,
        // and 3 shows only lock4.
        if (PlayerPrefs.GetInt("carUnlock", 1) == 1)
        {
            
            lock2.SetActive(true);
            lock3.SetActive(true);
            lock4.SetActive(true);
            
        }

        // Read with no default, so an unset key gives 0 here and matches none of the later checks.
        // The first check alone covers the unset case.
        if (PlayerPrefs.GetInt("carUnlock") == 2)
        {
            lock3.SetActive(true);
            lock4.SetActive(true);
            
        }

        if (PlayerPrefs.GetInt("carUnlock") == 3)
        {
           lock4.SetActive(true);
           
        }
        
    }

    
    public virtual void Update()
    {
  
    }

    public virtual void onLevel1Btn()
    {
     
          Application.LoadLevel(2);

    }

    public virtual void onLevel2Btn()
    {


	
        if (PlayerPrefs.GetInt("carUnlock") > 1)
        {
          
         Time.timeScale = 1;
          Application.LoadLevel(3);
             
        }

        
    }
   
    public virtual void onLevel3Btn()
    {
      
      if (PlayerPrefs.GetInt("carUnlock") > 2)
        {
            
         Time.timeScale = 1;
          Application.LoadLevel(4);
        }
        
    }

    public virtual void onLevel4Btn()
    {
     
        // This needs 4 or more. Start shows no lock for 4, so map 4 opens once carUnlock reaches
        // 4.
        if (PlayerPrefs.GetInt("carUnlock") > 3)
        {
            
       Time.timeScale = 1;
           Application.LoadLevel(5);


        }
        
    }

    public virtual void BackBtnClick()
    {
        Application.LoadLevel(0);
    }

    public virtual void Main()
    {

    }
}
