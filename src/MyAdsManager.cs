using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Holds the banner and the interstitial in static fields, so they persist across scene loads.
/// </summary>
public class MyAdsManager : MonoBehaviour
{
	private static string BANNERID = "ca-app-pub-0000000000000000/0000000000";
	private static string INTERSTITITALID =  "ca-app-pub-0000000000000000/1111111111";

	public static string myURL = "market://search?q=pub:Example+Games";

	private static BannerView bannerView;
	private static AdRequest request;
	public static InterstitialAd interstitial;
	private static int numAdsShow;

	public static int GetNumAdsShow()	{
		return numAdsShow;
	}

	public static bool firstPlay;

	public static void ShowMoreGame(){
		Application.OpenURL(myURL);
	}

	private static bool created;

	void Awake(){
		// Only the first instance creates ads; later instances find bannerView already set and
		// return.
		if (bannerView != null)
			return;
		// Create a banner
		bannerView = new BannerView(BANNERID, AdSize.SmartBanner, AdPosition.Top);
		request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);

		// Create an interstitial.
		interstitial = new InterstitialAd(INTERSTITITALID);
		// Register for ad events.
		interstitial.OnAdClosed += HandleInterstitialClosed;

		AdRequest request1 = new AdRequest.Builder().Build();
		// Load an interstitial ad.
		interstitial.LoadAd(request1);
	}
	
	void Start(){
		HideBanner();
	}

	void NextScreen(){
		Application.LoadLevel("Home");
	}
	
	void Update(){
	}

	/// <summary>
	/// In the editor no ads are created, so banner calls return early there.
	/// </summary>
	public static void ShowBanner()
	{
		if(Application.isEditor)
			return;
		bannerView.Show();
	}

	public static void HideBanner()
	{
		if(Application.isEditor)
			return;
		bannerView.Hide();
	}

	public static void ShowInterStitial(){
		if(Application.isEditor)
			return;
		// Shows nothing if the ad has not finished loading; the caller is not told.
		if(numAdsShow <4 && interstitial.IsLoaded()){
			interstitial.Show();
			numAdsShow++;
		}
	}

	/// <summary>
	/// An interstitial can be shown only once, so after closing it is destroyed and a new one is
	/// created, subscribed and loaded for the next show.
	/// </summary>
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		interstitial.Destroy();
		interstitial = new InterstitialAd(INTERSTITITALID);
		// Register for ads event.
		interstitial.OnAdClosed += HandleInterstitialClosed;
		AdRequest request2 = new AdRequest.Builder().Build();
		interstitial.LoadAd(request2);
		Debug.Log("close called");
	}
	
	void OnDestroy(){
		if(Application.isEditor)
			return;
	}
}
