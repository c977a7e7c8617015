/*
 * Car selection screen. Arr holds the cars, count is the selected index, and GameControl.PlayerCar
 * receives the selected car's name. OnGUI draws immediate-mode arrow buttons that are hidden at
 * the array's ends. Pressing one moves count, hides the other cars and updates PlayerCar. Update
 * keeps the selected car visible and quits on escape. Separate buttons open the race and detail
 * dialogs or load scene 2 or 3. Start does not touch timeScale.
 */
using UnityEngine;

[System.Serializable]
public class Menus_Script : MonoBehaviour
{

    public GameObject back;

    public GameObject details;

    public GameObject race;

    public GameObject racedialogue;

    public GameObject detaildialogue;

   public  int count;

    public GameObject[] Arr;

    public GUIStyle LeftButton;
    public GUIStyle RightButton;

    /// <summary>
    /// Assigned "mainmenu" in Start and not changed here, so OnGUI draws its arrows and lock on
    /// every call.
    /// </summary>
    string Status;

    /// <summary>
    /// Compared against count + 1. When the selected car's 1-based position is higher, the Locked
    /// texture is drawn. For example, a value of 3 locks index 3 and above.
    /// </summary>
    public int highest_level_achieved;

    Texture2D Locked;
    public virtual void Start()
    {
        count = 0;
        GameControl.PlayerCar = Arr[count].name;

        // Button backgrounds come from Resources at startup and are written into the inspector-set
        // styles. An asset that is not found leaves its background null.
        LeftButton.normal.background = Resources.Load("left_arrow") as Texture2D;
        LeftButton.hover.background = Resources.Load("left_arrow_on") as Texture2D;
        RightButton.normal.background = Resources.Load("right_arrow") as Texture2D;
        RightButton.hover.background = Resources.Load("right_arrow_on") as Texture2D;
        Locked = Resources.Load("Locked") as Texture2D;
        Status = "mainmenu";
    }

    public virtual void Update()
    {

        Arr[count].SetActive(true);
        Main();
    }

    public virtual void Onbtnrace()
    {
        racedialogue.SetActive(true);

    }

    public virtual void Onbtndetails()
    {
        detaildialogue.SetActive(true);

    }

    public virtual void Onbtnback()
    {
        Application.LoadLevel(0);

    }

    public virtual void OnGUI()
    {
        LevelsWithLocks();
        if (Status == "mainmenu")
        {
            if (count + 1 <= highest_level_achieved)
            {

            }
            else if (count + 1 > highest_level_achieved)
            {
                // The icon's width and height are both a tenth of the screen width, so it stays
                // square.
                GUI.DrawTexture(new Rect(Screen.width * 0.6f, Screen.height * 0.8f, Screen.width * 0.1f, Screen.width * 0.1f), Locked);
            }

            if (count != 0)
            {
                if (GUI.Button(new Rect(Screen.width * 0.385f, Screen.height * 0.58f, Screen.width * 0.08f, Screen.height * 0.09f), "", LeftButton))
                {
                    if (count > 0)
                        count--;
                    print("count car" + count);
                    for (int i = 0; i < Arr.Length; i++)
                    {
                        if (i != count)
                        {
                            Arr[i].SetActive(false);
                        }
                    }
                    GameControl.PlayerCar = Arr[count].name;

                }
            }

            if (count != Arr.Length - 1)
            {
                if (GUI.Button(new Rect(Screen.width * 0.85f, Screen.height * 0.58f, Screen.width * 0.08f, Screen.height * 0.09f), "", RightButton))
                {
                    // A right move stops at index 4. For example, with five cars, count 3 steps to
                    // 4, which is also where the button stops being drawn.
                    if (count < 4)
                        count++;
                    print("count car" + count);
                    for (int i = 0; i < Arr.Length; i++)
                    {
                        if (i != count)
                        {
                            Arr[i].SetActive(false);
                        }
                    }
                    GameControl.PlayerCar = Arr[count].name;
                }
            }

        }
    }
    public virtual void LevelsWithLocks()
    {
       

    }
    public virtual void onbtnClassic()
    {
       
           Application.LoadLevel(2);
        
          
    }
    
    public virtual void onbtnTimeZone()
    {
        
           Application.LoadLevel(3);

        
        
    }

    public virtual void Main()
    {

        if (Input.GetKeyDown("escape"))
          
            Application.Quit();
    }

}
