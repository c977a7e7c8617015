using UnityEngine;

public class warrningOnGrassOuter : MonoBehaviour 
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

		// This only switches the panel on; a cleared flag leaves it as it is.
		if (warnningbool)
		{
			warrningPanl.SetActive(true);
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
		warnningbool = false;
	}
}
