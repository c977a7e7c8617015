/*
 * Requests an interstitial through an Android Java plugin object in Awake, then polls that object
 * each frame and shows the ad the first time it reports loaded.
 */
using UnityEngine;

[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{
    static AdmobInterstitial s_Controller;

    static AndroidJavaObject jo;
    static int iTime;
    public bool bol_ = true;

    public  static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    public virtual void Awake()
    {
        s_Controller = this;

        jo = new AndroidJavaObject("com.example.googleplayplugin.playads");
        jo.Call("playintads", new object[]
        {
            InterUnit_Id
        });
    }

    public virtual void Update()
    {
        if (jo.Call<bool>("isInterstitialLoaded") && bol_)
        {
            // The flag is cleared before displaying, so later frames never show the ad again.
            bol_ = false;
            jo.Call("displayInterstitial");
        }
    }

}
