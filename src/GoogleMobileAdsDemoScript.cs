using GoogleMobileAds.Api;
using System;
using UnityEngine;

/// <summary>
/// Holds one shared banner and one shared interstitial in static fields. AdmobShow and
/// AdmobShowPause call IntializeADS and ShowInterstitial by name through SendMessage on the "Main
/// Camera" object, so renaming these methods breaks those calls.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{


	public static BannerView bannerView;

	public static InterstitialAd interstitial;

	
	/// <summary>
	/// The banner is requested in Awake so that bannerView exists before Start tries to show it.
	/// </summary>
	void Awake()
	{
			RequestBanner();
		
	}
	void Start()
	{
		Debug.Log(JsonParsing.str_AMbanner_onloading + "AMbanner_onloading"); 

		// The setting is a string, and only the exact value "1" calls Show.
		if (JsonParsing.str_AMbanner_onloading == "1")
		{
			bannerView.Show();

		}
		
	}

	public void IntializeADS()
	{
		// Initialize an InterstitialAd.
		RequestInterstitial();
	}

	public static void RequestBanner()
	{
		string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

		// Release the banner of an earlier load of the scene, then create a 320x50 banner at the
		// bottom of the screen.
		if (bannerView != null)
			bannerView.Destroy();
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

		// Called when an ad request has successfully loaded.
		bannerView.AdLoaded += HandleAdLoaded;
		// Called when an ad request failed to load.
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		// Called when an ad is clicked.
		bannerView.AdOpened += HandleAdOpened;
		// Called when the ad is closing.
		bannerView.AdClosing += HandleAdClosing;
		// Called when the ad is closed.
		bannerView.AdClosed += HandleAdClosed;
		// Called when the ad click caused the user to leave the application.
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());


	}
	/// <summary>
	/// Each call builds a new InterstitialAd and replaces the static field, so the ad loaded
	/// earlier can no longer be reached from here.
	/// </summary>
	public static void RequestInterstitial()
	{

		string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

		// Initialize an InterstitialAd.
		interstitial = new InterstitialAd(adUnitId);
		// Called when an ad request has successfully loaded.
		interstitial.AdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		interstitial.AdOpened += HandleInterstitialOpened;
		// Called when the ad is closing.
		interstitial.AdClosing += HandleInterstitialClosing;
		// Called when the ad is closed.
		interstitial.AdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		// Load the interstitial with the request.
		interstitial.LoadAd(createAdRequest());



	}
	// Returns a plain ad request.
	public static AdRequest createAdRequest()
	{
		return new AdRequest.Builder ().Build();
	}


	/// <summary>
	/// If no ad has loaded yet, this only logs. It does not retry or queue a later show.
	/// </summary>
	public void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
		else
		{
			print("Interstitial is not ready yet.");
		}
	}

	#region Banner callback handlers

	public static void HandleAdLoaded(object sender, EventArgs args)
	{

		print("HandleAdLoaded event received.");
	}

	public static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public static void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}

	public static void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}

	public static void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}

	public static void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}

	#endregion

	#region Interstitial callback handlers

	public static void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}

	public static void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}

	public static void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}

	public static void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public static void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}

	public static void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}

	#endregion
}
