// Stand-in for the AdBuddiz Unity plugin (AdBuddizBinding, AdBuddizManager): no ad network can be reached
// here, so caching and showing an interstitial fail with a message; the setters keep their value.
using System;

public static class AdBuddizBinding
{
	public enum ABLogLevel { Info }

	static ABLogLevel logLevel;
	static string androidPublisherKey, iosPublisherKey;

	public static void SetLogLevel (ABLogLevel level) { logLevel = level; }
	public static void SetAndroidPublisherKey (string key) { androidPublisherKey = key; }
	public static void SetIOSPublisherKey (string key) { iosPublisherKey = key; }
	public static void CacheAds () { AdBuddizManager.Fail (); }
	public static void ShowAd () { AdBuddizManager.Fail (); }
	public static void LogNative (string message) { Console.WriteLine ("AdBuddiz: " + message); }
}

public static class AdBuddizManager
{
	public static event Action<string> didFailToShowAd;
	public static event Action didCacheAd, didShowAd, didClick, didHideAd;

	internal static void Fail ()
	{
		if (didFailToShowAd != null) didFailToShowAd ("no ad network can be reached");
	}
}
