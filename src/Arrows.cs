/*
 * Steps through a fixed array of car objects with left and right handlers, which keep count, the
 * static carselectedindex and GameControl.PlayerCar in step with the chosen car's name. The
 * handlers only deactivate the other cars, and Update reactivates the selected car.
 */
using UnityEngine;

[System.Serializable]
public class Arrows : MonoBehaviour
{
    public  int count;

    public GameObject[] Arr;

    public int highest_level_achieved;

    public static int carselectedindex;

    public virtual void Start()
    {
        Time.timeScale = 1;
        count = 0;
        GameControl.PlayerCar = Arr[count].name;
    }

    public virtual void Update()
    {
    // Runs every frame, so a newly chosen car appears on the next frame even though the handlers
    // only hide the others.
    Arr[count].SetActive(true);

    }

    public virtual void Onbtnleft()
    {

        if(count>0){
            carselectedindex--;
             print(carselectedindex);
            count--;
        }
    
        for(int i = 0; i<Arr.Length; i++)
        {
                    if(i != count){
            Arr[i].SetActive(false);
        }
        }

        GameControl.PlayerCar = Arr[count].name;
        
}

    public virtual void Onbtnright()
    {
       
         if(count < 3){
             carselectedindex++;
             print(carselectedindex);
            count++;
        }

        for(int i = 0; i<Arr.Length; i++)
        {
                    if(i != count){
            Arr[i].SetActive(false);
        }
        }
        
        GameControl.PlayerCar = Arr[count].name;

    }
}
