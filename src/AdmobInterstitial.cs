/*
 * Awake creates the Android plugin object and asks it to load an interstitial for InterUnit_Id;
 * Update then polls it each frame and shows the ad once it reports loaded.
 */
using UnityEngine;
using System;
[System.Serializable]
public class AdmobInterstitial : MonoBehaviour
{

	[System.NonSerialized]
	public static string InterUnit_Id = "ca-app-pub-0000000000000000/0000000000";

	[System.NonSerialized]
	static AdmobInterstitial s_Controller;

	[System.NonSerialized]
	static AndroidJavaObject jo;

	[System.NonSerialized]
	static int iTime;


	public bool bol_ = true;

	public void Awake()
	{

		s_Controller = this;

		jo = new AndroidJavaObject("com.example.googleplayplugin.playads");

		jo.Call("playintads", InterUnit_Id);

	}
	public void Update()
	{

		if (jo.Call<bool>("isInterstitialLoaded") && bol_)
		{

			// Cleared before displaying, so later frames skip the display unless bol_ is set true
			// again.
			bol_ = false;

			jo.Call("displayInterstitial");

		}

	}

}
