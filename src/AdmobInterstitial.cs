/*
 * Loads an interstitial ad through an Android Java plugin object in Awake, then shows it on the
 * first frame the plugin reports it loaded. bol_ acts as a one-shot latch: Start arms it, and
 * Update clears it before displaying, so later frames skip the ad unless bol_ is set again.
 */
using System;
using UnityEngine;

public class AdmobInterstitial : MonoBehaviour
{
	[NonSerialized]
	private static AdmobInterstitial s_Controller;
	
	//android object for future admob interstitial
	[NonSerialized]
    private static AndroidJavaObject jo;
	
	 //timer for future admob interstitial
    [NonSerialized]
    private static int iTime;
	
    public bool bol_ = true;
	
	//ad unit ID for admob interstitial 
    [NonSerialized]
    public static string InterUnit_Id = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	
    public void Awake()
    {
        AdmobInterstitial.s_Controller = this;
        // Update calls this static object every frame, so Awake must have run first.
        AdmobInterstitial.jo = new AndroidJavaObject("com.example.googleplayplugin.playads", new object[0]);
        AdmobInterstitial.jo.Call("playintads", new object[]
        {
            AdmobInterstitial.InterUnit_Id
        });
    }

    public void Start()
    {
        this.bol_ = true;
    }
	
	public void Update()
	{
		if(jo.Call<bool>("isInterstitialLoaded", new object[0]) && bol_)
		{
			this.bol_ = false;
			jo.Call("displayInterstitial", new object[0]);
			Debug.Log("admob inters showing");
		}
	}
}
