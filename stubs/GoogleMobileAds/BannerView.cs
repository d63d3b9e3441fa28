// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api): no ad network can be reached here,
// so a load fails with a message; Show and Hide only set whether the banner shows.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize ();
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice (string deviceId) { return this; }
			public AdRequest Build () { return new AdRequest (); }
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	public class BannerView
	{
		internal static bool showing;

		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) { }

		public void LoadAd (AdRequest request)
		{
			if (AdFailedToLoad != null) AdFailedToLoad (this, new AdFailedToLoadEventArgs { Message = "no ad network can be reached" });
		}

		public void Show () { showing = true; }
		public void Hide () { showing = false; }
	}
}
