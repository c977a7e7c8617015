/*
 * Draws a full-screen loading image with a progress bar that fills with elapsed time rather than
 * real load progress, then loads scene 1 once the bar is full.
 */
using UnityEngine;

public class loading : MonoBehaviour {
	
	public Texture2D LoadingBG;
	private Texture2D progressBarEmpty;
	private Texture2D progressBarFull;
	private float progress = 0.0f;
	/// <summary>
	/// Pixel layout comes from screen size at creation; on 1000x500 the bar sits at (300,400) and
	/// is 400x25.
	/// </summary>
	private Vector2 pos = new Vector2(Screen.width*0.30f, Screen.height*0.80f);
	private Vector2 size = new Vector2(Screen.width*0.40f, Screen.height*0.05f);
	
	bool levelLoadStarted = false; 

	// Use this for initialization
	void Start () {
		// Audio plays only when the stored preference string is exactly "True"; a missing key also
		// pauses it.
		if (PlayerPrefs.GetString("MusicOn") == "True")
			AudioListener.pause = false;
		else
			AudioListener.pause = true;

		LoadingBG = Resources.Load("loadingtop") as Texture2D;
		progressBarEmpty = Resources.Load("Health-bar-e") as Texture2D;
		progressBarFull = Resources.Load("Health-bar") as Texture2D;

	}

	// Update is called once per frame
	void Update () {	
		// Time.time counts from game start, so progress passes 1 after about 3.3 seconds.
		progress = Time.time * 0.3f;
	}


	void OnGUI(){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), LoadingBG);
		GUI.DrawTexture(new Rect(pos.x,pos.y,size.x,size.y), progressBarEmpty);
		GUI.DrawTexture(new Rect(pos.x,pos.y,(size.x)*Mathf.Clamp01(progress),size.y), progressBarFull);

		// OnGUI can run several times per frame, so the flag keeps LoadLevel from being called
		// again.
		if(progress > 1 && levelLoadStarted == false){
			Application.LoadLevel(1);
			levelLoadStarted = true;
		}
			
	}
	
}
