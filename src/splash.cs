/*
 * Draws a full-screen splash image and a loading image, then loads scene index 1.
 */
using UnityEngine;

public class splash : MonoBehaviour {
	
	public Texture splashTexture; 
	public Texture loadingTexture; 
	
	public GUISkin guiSkin;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	void OnGUI () 
	{
		GUI.skin = guiSkin;

		GUI.DrawTexture (new Rect (0,0,Screen.width,Screen.height), splashTexture);
		
		
		GUI.DrawTexture (new Rect (Screen.width * 0.35f, Screen.height * 0.8f,Screen.width * 0.4f,Screen.height*0.15f), loadingTexture);
		
		// A zero delay still defers the load until after this GUI pass, so the images are drawn.
		Invoke("LoadMenueScene", 0.0f);
	}	
	
	void LoadMenueScene() 
	{	
		Application.LoadLevel(1);	
	}
}
