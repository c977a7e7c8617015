/*
 * Any trigger contact marks the game won and freezes time.
 */
using UnityEngine;

public class collisiondetection : MonoBehaviour {

	public void OnTriggerEnter(Collider collider){
		GameGUI.gameWin = true;
		Time.timeScale = 0;
	}
}
