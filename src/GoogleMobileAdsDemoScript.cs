using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
#if UNITY_ANDROID
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000000";//Android
	private const string INTERSTITIAL_ID ="ca-app-pub-0000000000000000/0000000001";//Android
#elif UNITY_IPHONE
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private const string AD_UNIT_ID = "ca-app-pub-0000000000000000/0000000002";//ios
	private const string INTERSTITIAL_ID ="ca-app-pub-0000000000000000/0000000003";//ios
#else
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private string AD_UNIT_ID = "unexpected_platform";
	private string INTERSTITIAL_ID = "unexpected_platform";
#endif
	
	public void Awake(){
		DontDestroyOnLoad(this);	
	}
	
	private void Start(){
		RequestBanner();
		RequestInterstitial();	
	}
	
	void showInterstitial(){
		if (!this.interstitial.IsLoaded()){
			Invoke("showInterstitial",10);
		}
		else {
			interstitial.Show();
			Invoke("againInter",700);
		}
	}
	
	void againInter(){
		RequestInterstitial();
	}
	
	private void RequestBanner()
	{
#if UNITY_EDITOR
		string adUnitId = "unused";
#else
		string adUnitId = AD_UNIT_ID;
#endif
		
		this.bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		// Register for ad events.
		this.bannerView.AdLoaded += this.HandleAdLoaded;
		this.bannerView.AdFailedToLoad += this.HandleAdFailedToLoad;
		this.bannerView.AdOpened += this.HandleAdOpened;
		this.bannerView.AdClosing += this.HandleAdClosing;
		this.bannerView.AdClosed += this.HandleAdClosed;
		this.bannerView.AdLeftApplication += this.HandleAdLeftApplication;
		// Load a banner ad.
		this.bannerView.LoadAd(this.createAdRequest());
	}
	
	private void RequestInterstitial()
	{
#if UNITY_EDITOR
		string adUnitId = "unused";
#else
		string adUnitId = INTERSTITIAL_ID;
#endif
		
		// Create an interstitial.
		this.interstitial = new InterstitialAd(adUnitId);
		// Register for ad events.
		this.interstitial.AdLoaded += this.HandleInterstitialLoaded;
		this.interstitial.AdFailedToLoad += this.HandleInterstitialFailedToLoad;
		this.interstitial.AdOpened += this.HandleInterstitialOpened;
		this.interstitial.AdClosing += this.HandleInterstitialClosing;
		this.interstitial.AdClosed += this.HandleInterstitialClosed;
		this.interstitial.AdLeftApplication += this.HandleInterstitialLeftApplication;
		// Load an interstitial ad.
		this.interstitial.LoadAd(this.createAdRequest());
		CancelInvoke("showInterstitial");
		Invoke("showInterstitial",5);
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
			.AddKeyword("game")
			.SetGender(Gender.Male)
			.SetBirthday(new DateTime(1985,1,1))
			.TagForChildDirectedTreatment(false)
			.AddExtra("color_bg", "9B30FF")
			.Build();
	}
	
	private void ShowInterstitial()
	{
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} else {
			print("Interstitial is not ready yet.");
		}
	}
	public void HandleAdLoaded(object sender, EventArgs args)
	{
		print("HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
	}
	
	public void HandleAdOpened(object sender, EventArgs args)
	{
		print("HandleAdOpened event received");
	}
	
	void HandleAdClosing(object sender, EventArgs args)
	{
		print("HandleAdClosing event received");
	}
	
	public void HandleAdClosed(object sender, EventArgs args)
	{
		print("HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication(object sender, EventArgs args)
	{
		print("HandleAdLeftApplication event received");
	}
	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		print("HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleInterstitialFailedToLoad event received with message: " + args.Message);
		Invoke("againInter",10);
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		print("HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		print("HandleInterstitialClosing event received");
	}

	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		print("HandleInterstitialClosed event received");
	}
	
	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		print("HandleInterstitialLeftApplication event received");
	}
}
