using UnityEngine;


using GoogleMobileAds;
using GoogleMobileAds.Api;


public class AdsManager : MonoBehaviour {

	int adCounter = 0;
	static string ANDROID_BANNER_UNIT_ID = "YOUR_ANDROID_BANNER_UNIT_ID";
	static string IOS_BANNER_UNIT_ID = "YOUR_IOS_BANNER_UNIT_ID";
	bool bShowingInt = false;
	float timeSinceInt = 0;
	BannerView bannerView;
	// Use this for initialization
	void Start () {

		//destroy on new level is creating problems
		DontDestroyOnLoad (this.gameObject);
	
		AdBuddizBinding.SetLogLevel(AdBuddizBinding.ABLogLevel.Info);

		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ANDROID_PUBLISHER_KEY");
		AdBuddizBinding.SetIOSPublisherKey("YOUR_IOS_PUBLISHER_KEY");
		
		AdBuddizBinding.CacheAds();

		CreateBanner();


	}
	
	// Update is called once per frame
	void Update () {

		timeSinceInt+=Time.deltaTime;
	}
	public void ShowAds(){
		ShowBanner();
		print ("show banner");
	}
	public void ShowInt(){
		int adInt = Random.Range (1, 4);
		if(adCounter>= adInt || timeSinceInt>=300){
			print ("show interstitial");
			timeSinceInt = 0;
			adCounter = 0;
			AdBuddizBinding.ShowAd();
		
		}else{
			print ("dont show int" );

		}
		adCounter++;
	}
	public void HideAds(){
		bannerView.Hide();
		print ("hide banner");

	}

	void CreateBanner(){

		#if UNITY_IPHONE
		string adUnitId = IOS_BANNER_UNIT_ID;
		#else
		string adUnitId = ANDROID_BANNER_UNIT_ID;
		#endif

		// Create a 320x50 banner at the top of the screen.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		// Register for ad events.
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		// Load a banner ad.
		bannerView.LoadAd(createAdRequest());
	}

	private AdRequest createAdRequest() {
		return new AdRequest.Builder()
			.AddTestDevice("SIMULATOR")  // Simulator.
			.Build();

	}

	private void ShowBanner(){
		bannerView.Show();
	}
	
	#region Banner callback handlers
	
	public void HandleAdLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
		                    + args.Message);
	}
	
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleAdLeftApplication event received");
	}
	
	#endregion

	void OnEnable()
	{
		AdBuddizManager.didFailToShowAd += DidFailToShowAd;
		AdBuddizManager.didCacheAd += DidCacheAd;
		AdBuddizManager.didShowAd += DidShowAd;
		AdBuddizManager.didClick += DidClick;
		AdBuddizManager.didHideAd += DidHideAd;
	}
	
	void OnDisable()
	{
		AdBuddizManager.didFailToShowAd -= DidFailToShowAd;
		AdBuddizManager.didCacheAd -= DidCacheAd;
		AdBuddizManager.didShowAd -= DidShowAd;
		AdBuddizManager.didClick -= DidClick;
		AdBuddizManager.didHideAd -= DidHideAd;
	}

	//DidFailToShowAd: will be called if an Ad fails to be show.
	void DidFailToShowAd(string adBuddizError)
	{
		//The following method allows you to send log message to native console
		AdBuddizBinding.LogNative("DidFailToShowAd: " + adBuddizError);
		Debug.Log("Unity: DidFailToShowAd: " + adBuddizError);
	}
	
	//DidCacheAd: will be called after an AdBuddizManager.CacheAds() request
	//has successfully retrieved an Ad
	void DidCacheAd()
	{
		AdBuddizBinding.LogNative("DidCacheAd");
		Debug.Log("Unity: DidCacheAd");
	}
	
	//DidShowAd: will be called after showing an Interstitial
	void DidShowAd()
	{
		AdBuddizBinding.LogNative("DidShowAd");
		Debug.Log("Unity: DidShowAd");
	}
	
	//DidClick: will be called after the user clicks on the Interstitial
	void DidClick()
	{
		AdBuddizBinding.LogNative("DidClick");
		Debug.Log("Unity: DidClick");
	}

	//DidHideAd: will be called  after the user closes an Interstitial
	void DidHideAd()
	{
		AdBuddizBinding.LogNative("DidHideAd");
		Debug.Log("Unity: DidHideAd");
	}


}
