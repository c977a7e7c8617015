/*
 * Handles mode selection buttons: classic loads scene 3 and time-zone loads scene 4. Start, Update
 * and Main do nothing.
 */
using UnityEngine;
using System.Collections.Generic;//these are necessary for Lists

[System.Serializable]
public class Levels_Selection : MonoBehaviour
{
    



    public virtual void Start()
    {
       
      

		 
		  	
    }
    public virtual void Update()
    {

    }


    public virtual void OnClassicBtn()
     {
     
      
		 Application.LoadLevel(3);
         
      
    }
    
    public virtual void  OnTimeZoneBtn()
     {
      
		Application.LoadLevel(4);
      
      
     }
   
    public virtual void Main()
    {
       

    }
}
