using UnityEngine;

public class FinishLine : MonoBehaviour {

	public GameObject gaamoverpanel;

	// Use this for initialization
	void Start ()
	{

		gaamoverpanel.SetActive(false);
	}

	void OnTriggerEnter(Collider collider)
	{


		print ("collider + " + collider.gameObject.name);
		//////////////////////here we are unlocking the cars when we cross the track 
		if((Application.loadedLevel==2) && (PlayerPrefs.GetInt("carUnlock", 1)==1) && (collider.gameObject.tag =="Player"))
		{
			
			// Only the player's crossing counts. Each level only advances carUnlock from the value
			// just below it, so replaying an earlier level never lowers it; unset counts as 1. For
			// example, level 3 with carUnlock 2 gives 3.
			PlayerPrefs.SetInt("carUnlock", 2);
		}
		
		if((Application.loadedLevel==3) && (PlayerPrefs.GetInt("carUnlock")==2) && (collider.gameObject.tag =="Player"))
		{
			
			PlayerPrefs.SetInt ("carUnlock", 3);
		}
		
		if((Application.loadedLevel==4) && (PlayerPrefs.GetInt("carUnlock")==3) && (collider.gameObject.tag =="Player"))
		{
			
			PlayerPrefs.SetInt("carUnlock", 4);
		}
		
		if(collider.gameObject.tag =="Player")
		{
			// Time scale 0 freezes physics and scaled time until something sets it back.
			Time.timeScale = 0;
			Levels_GUI.levelCompleteFlag = true;
		}
		if(collider.gameObject.tag =="EnemyCar"){

			print ("what");
			gaamoverpanel.SetActive(true);
			Time.timeScale = 0;
		}
	}
}
