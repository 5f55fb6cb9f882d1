/*
 * Handles the interstitial for a game-over, half-match or pause window. On Awake it sends
 * IntializeADS to any component on the object named "Main Camera" that defines it. Half a second
 * later it sends ShowInterstitial if the JsonParsing flag for this window is "1", then requests
 * another load.
 */
using UnityEngine;
using GoogleMobileAds.Api;


public class AdmobShow : MonoBehaviour
{




    void Awake()
    {
        GameObject.Find("Main Camera").SendMessage("IntializeADS");

        // AdmobAdsCalled runs 0.5 s later, so the load requested above has had that long before
        // any show attempt.
        Invoke("AdmobAdsCalled", 0.5f);



    }

    void AdmobAdsCalled()
    {
        // Each check needs both its flag and this object's exact name, so a window with any other
        // name never shows an ad here.
        if (JsonParsing.str_AMinterstitial_oncomplete == "1" && name == "window gmeover")
        {
            GameObject.Find("Main Camera").SendMessage("ShowInterstitial");
        }
        if (JsonParsing.str_AMinterstitial_onfail == "1" && name == "window halfmatch")
        {
            GameObject.Find("Main Camera").SendMessage("ShowInterstitial");
        }
        if (JsonParsing.str_SAinterstitial_onpause == "1" && name == "window Pause")
        {
            GameObject.Find("Main Camera").SendMessage("ShowInterstitial");
        }

        GameObject.Find("Main Camera").SendMessage("IntializeADS");

    }

}
