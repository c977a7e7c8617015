/*
 * Shows the warning panel while this object touches something tagged "Warning". The collision
 * callbacks set the flag, and Update copies it onto the panel each frame.
 */
using UnityEngine;

public class warrnigOnGrassInner : MonoBehaviour 

{
	public bool warnningbool;
	public GameObject warrningPanl;

	// Use this for initialization
	void Start () 
	{
	}

	
	// Update is called once per frame
	void Update ()
	{
		if (warnningbool)
		{
			warrningPanl.SetActive(true);
		}

			
		if (warnningbool == false)
		{
			warrningPanl.SetActive(false);
		}
	}

	void OnCollisionEnter(Collision col) 
	{
		if(col.gameObject.tag =="Warning")
		{
			warnningbool = true;
		} 
	}
	
	void OnCollisionExit(Collision col) 
	{
		if(col.gameObject.tag =="Warning")
		{
			warnningbool = false;
		}
	}
}
