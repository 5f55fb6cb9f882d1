/*
 * Works like AdmobShow for a pause window: load on Awake, show after 0.5 s when
 * str_AMinterstitial_onpause is "1", then load again.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class AdmobShowPause : MonoBehaviour {
	void Awake ()
	{
		GameObject.Find("Main Camera").SendMessage("IntializeADS");


		Invoke("AdmobAdsCalled",0.5f);
	
	

	}

	void AdmobAdsCalled()
	{
			if (JsonParsing.str_AMinterstitial_onpause=="1") 
		{
			GameObject.Find ("Main Camera").SendMessage ("ShowInterstitial");
		}

		GameObject.Find("Main Camera").SendMessage("IntializeADS");

	}
	
}
