using UnityEngine;

public class sleep : MonoBehaviour {
	
	
	
	
	// Use this for initialization
	void Start ()
	{

		
	}
	
	// Update is called once per frame
	void Update ()
	{
		//the screen wont turned off
		

		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// Escape, which is also the Android back button, quits the app.
		if (Input.GetKey (KeyCode.Escape)) 
		
		{
			Application.Quit();
		}




	}

}
