// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api), not the SDK itself: no ad server is
// asked; LoadAd raises AdLoaded at once, and Show reports the ad as a line on the console.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition { Bottom }

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	/// <summary>What a banner and an interstitial share: loading, its events and showing.</summary>
	public abstract class Ad
	{
		bool loaded;
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected abstract string Kind { get; }

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			if (AdLoaded != null)
				AdLoaded (this, EventArgs.Empty);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void Destroy ()
		{
			loaded = false;
		}

		public void Show ()
		{
			Engine.Report ("ad " + Kind + " shown");
		}
	}

	public class BannerView : Ad
	{
		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
		}

		protected override string Kind { get { return "banner"; } }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd (string adUnitId)
		{
		}

		protected override string Kind { get { return "interstitial"; } }
	}
}
