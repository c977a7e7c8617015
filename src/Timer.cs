/*
 * Counts down from 200 seconds and each frame splits the whole seconds into minutes and seconds
 * for the label. For example, 125.7 gives ": 2:5".
 */
using UnityEngine;

public class timer : MonoBehaviour
{
	public GameObject time;
	public float min;
	public float sec;
	public static float totaltime;
	public GUIStyle timetext;
	public GUIStyle fontsizee;
	public int intgertime=0;
	

	void  Start ()
	{
		
		totaltime = 200f;
		
		
		//for gui
		
		fontsizee.fontSize = 20;
	}
	
	void Update ()
	{
		intgertime=(int)totaltime;
		
		min = intgertime/60;
		sec=intgertime%60;
		
		totaltime = totaltime-Time.deltaTime;
		
	}
	
	void OnGUI ()
	{
		
		GUI.Label(new Rect(Screen.width *.035f, Screen.height *.13f,Screen.width *.3f, Screen.height *.1f),": "+ min+":"+sec ,fontsizee);		
	}
	
}
