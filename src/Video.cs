/*
 * On enable it initialises Unity Ads and starts a coroutine that shows an ad once one is ready.
 * This happens for each condition whose JsonParsing flag is "1" and whose scene name or object
 * name matches. The checks are independent ifs. If two match, for example a "window Pause" object
 * inside the Quickplay scene, two coroutines start and each calls Show.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Video : MonoBehaviour {
	
	void OnEnable()
	{


		// Application.loadedLevelName is the name of the currently loaded scene.
		if (JsonParsing.str_SAinterstitial_quick == "1" && Application.loadedLevelName == "Quickplay")
		{
			// The second argument is test mode, here off.
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID" , false);
			StartCoroutine(ShowAdWhenReady());
		}
		if (JsonParsing.str_SAinterstitial_tournament == "1" && Application.loadedLevelName == "tounament_1")
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID" , false);
			StartCoroutine(ShowAdWhenReady());
		}
		if (JsonParsing.str_SAinterstitial_tournament == "1" && Application.loadedLevelName == "tounament_2")
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID" , false);
			StartCoroutine(ShowAdWhenReady());
		}
		if (JsonParsing.str_SAinterstitial_onsetting == "1" && Application.loadedLevelName == "setting")
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID" , false);
			StartCoroutine(ShowAdWhenReady());
		}
		// These last checks use this GameObject's name, so they depend on which window the script
		// sits on.
		if (JsonParsing.str_SAinterstitial_onpause == "1" && name == "window Pause")
		{
    
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID" , false);
			StartCoroutine(ShowAdWhenReady());
		}
		if (JsonParsing.str_SAinterstitial_oncomplete == "1" && name == "window gmeover")
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID" , false);
			StartCoroutine(ShowAdWhenReady());
		}
		if (JsonParsing.str_SAinterstitial_onfail == "1" && name == "window halfmatch")
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID" , false);
			StartCoroutine(ShowAdWhenReady());
		}
		if (JsonParsing.str_SAinterstitial_onloading == "1" && Application.loadedLevelName == "LoadingScene5")
		{
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID" , false);
			StartCoroutine(ShowAdWhenReady());
		}
		
		
	}
	
	
	
	
	
	
	/// <summary>
	/// Checks readiness once per frame. Unity stops the coroutine if this object is deactivated, so
	/// an ad that never becomes ready is never shown.
	/// </summary>
	IEnumerator ShowAdWhenReady()
	{

		while(!Advertisement.isReady())
		{
			yield return null;	
		}
		Advertisement.Show();
	}
	
	
}
