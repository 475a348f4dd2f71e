/*
 * Checks the loading screen's ad-and-load cases, the policy file they read, the saved-scene level
 * names, the ads manager and the back-key handling. Loaded levels are read from Host.LoadedLevels
 * and opened URLs from Host.OpenedURLs. Timing tests run to just before and just after each
 * expected load.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoadingTests : Scene
{
	/// <summary>
	/// Rebuilds the loading scene from scratch. The previous LoadAdsApp is destroyed, the recorded
	/// levels are cleared, and a fresh interstitial is loaded only if adLoaded is set. Saved scene
	/// 4 makes Play4 the expected level.
	/// </summary>
	static GameObject LoadingScene(int loadCase, int loadTime, int showTime, bool adLoaded)
	{
		Object.Destroy(GameObject.Find("LoadAdsApp"));
		Ads();
		Host.LoadedLevels.Clear();
		MyAdsManager.interstitial = new InterstitialAd("test");
		if (adLoaded) MyAdsManager.interstitial.LoadAd(null);
		LoadRemotePolicy policy = Make<LoadRemotePolicy>("LoadAdsApp");
		policy.caseToUse = loadCase;
		policy.loadTime = loadTime;
		policy.showTime = showTime;
		Make<Animator>("ImageLoad");
		Make<Loading>("Loading");
		PlayerPrefs.SetInt("Scene", 4);
		return Make("Canvas");
	}

	/// <summary>The picked level loads at that time from now, not before.</summary>
	static void LoadsAt(float seconds)
	{
		// Stopping 0.1 s short and then running 0.2 s more brackets the load time. The single
		// "Play4" entry shows the level loaded once.
		Host.Run(seconds - 0.1f);
		Assert.Empty(Host.LoadedLevels);
		Host.Run(0.2f);
		Assert.Equal(new[] { "Play4" }, Host.LoadedLevels);
	}

	[Fact]
	public void PolicyComesFromItsFileElseLoadingsValues()
	{
		LoadRemotePolicy found = Make<LoadRemotePolicy>("found"), missing = Make<LoadRemotePolicy>("missing");
		found.url = Remote("policy.xml");
		missing.url = Remote("none.xml");
		Host.Run(0.1f);
		// policy.xml gives load time 3, show time 1 and case 1. A missing file leaves 5, 2 and 2.
		Assert.Equal(new[] { 3, 1, 1 }, new[] { found.loadTime, found.showTime, found.caseToUse });
		Assert.Equal(new[] { 5, 2, 2 }, new[] { missing.loadTime, missing.showTime, missing.caseToUse });
	}

	[Fact]
	public void CaseOneShowsTheAdThenCountsDownToTheLevel()
	{
		// In case 1 with a loaded ad, the canvas hides while the ad shows. It returns after 0.5 s
		// with ImageLoad at speed 0.5, and the level loads at loadTime 4.
		GameObject canvas = LoadingScene(1, 4, 2, true);
		Host.Frame();
		Assert.False(canvas.activeSelf);
		Assert.True(MyAdsManager.interstitial.Shown);
		Host.Run(0.5f);
		Assert.True(canvas.activeSelf);
		Animator animator = GameObject.Find("ImageLoad").GetComponent<Animator>();
		Assert.True(animator.enabled && animator.speed == 0.5f);
		LoadsAt(4);

		canvas = LoadingScene(1, 2, 2, false);
		Host.Frame();
		Assert.True(canvas.activeSelf);
		Host.Run(2.1f);
		Assert.Equal(new[] { "Play4" }, Host.LoadedLevels);
	}

	[Fact]
	public void CaseTwoShowsTheAdFromShowTimeElseLoadsAtLoadTime()
	{
		// In case 2 with an ad, the level loads at showTime (2, not 5); without an ad, it loads at
		// loadTime (3). With loadTime 0, the ad shows and the level loads on the first frame.
		LoadingScene(2, 5, 2, true);
		LoadsAt(2);
		Assert.True(MyAdsManager.interstitial.Shown);

		LoadingScene(2, 3, 1, false);
		LoadsAt(3);

		LoadingScene(2, 0, 2, true);
		Host.Frame();
		Assert.True(MyAdsManager.interstitial.Shown);
		Assert.Equal(new[] { "Play4" }, Host.LoadedLevels);
	}

	[Fact]
	public void CaseThreeLoadsAtOnceAndOtherCasesNever()
	{
		GameObject canvas = LoadingScene(3, 5, 2, true);
		Host.Frame();
		Assert.False(canvas.activeSelf);
		Assert.True(MyAdsManager.interstitial.Shown);
		Assert.Equal(new[] { "Play4" }, Host.LoadedLevels);

		// Case 4 loads nothing within 3 s.
		LoadingScene(4, 1, 1, true);
		Host.Run(3);
		Assert.Empty(Host.LoadedLevels);
	}

	[Fact]
	public void NextLoadsTheLevelOfTheSavedScene()
	{
		Loading loading = Make<Loading>("Loading");
		loading.enabled = false;
		// Nine saved values give eight names, so one value from 0 to 8 loads nothing. Each Frame
		// lets the deferred LoadLevel happen before the next value is tried.
		for (int scene = 0; scene <= 8; scene++)
		{
			PlayerPrefs.SetInt("Scene", scene);
			loading.Next();
			Host.Frame();
		}
		Assert.Equal(new[] { "SelectScreen", "Play1", "Play2", "Play3", "Play4", "Play5", "Man6", "Minigame" }, Host.LoadedLevels);
	}

	[Fact]
	public void AdsManagerMakesAdsOnceAndRenewsTheClosedInterstitial()
	{
		Ads();
		BannerView banner = BannerView.Last;
		InterstitialAd first = MyAdsManager.interstitial;
		// A second MyAdsManager must reuse the banner and interstitial created by the first.
		Assert.True(banner.Loaded && first.IsLoaded() && !banner.Shown);
		Make<MyAdsManager>("again");
		Host.Frame();
		Assert.Same(banner, BannerView.Last);
		Assert.Same(first, MyAdsManager.interstitial);
		MyAdsManager.ShowBanner();
		Assert.True(banner.Shown);
		MyAdsManager.HideBanner();
		Assert.False(banner.Shown);
		MyAdsManager.interstitial = new InterstitialAd("unloaded");
		MyAdsManager.ShowInterStitial();
		Assert.False(MyAdsManager.interstitial.Shown);
		MyAdsManager.interstitial = first;
		// Every interstitial is loaded when its turn comes. The first four are shown and the fifth
		// is not, and by the end the current one differs from the first.
		for (int shown = 0; shown <= 4; shown++)
		{
			InterstitialAd ad = MyAdsManager.interstitial;
			Assert.True(ad.IsLoaded());
			MyAdsManager.ShowInterStitial();
			Assert.Equal(shown < 4, ad.Shown);
			ad.Close();
		}
		Assert.NotSame(first, MyAdsManager.interstitial);
		MyAdsManager.ShowMoreGame();
		Assert.Equal(new[] { MyAdsManager.myURL }, Host.OpenedURLs);
	}

	[Fact]
	public void FullScreenSetsCameraBlockingBannerAndTheBackKey()
	{
		Ads();
		GraphicRaycaster raycaster = Make<GraphicRaycaster>("ui");
		FullScreen screen = GameObject.Find("Main Camera").AddComponent<FullScreen>();
		screen.EnableBanner = true;
		screen.DialogQuit = Make("DialogQuit");
		screen.DialogQuit.SetActive(false);
		GameObject[] popups = { Make<TermOfUse>("TermOfUse2").gameObject, Make<TermOfUse>("TermOfUse1").gameObject, Make("xmlTems") };
		SortingLayer timer = Make<SortingLayer>("timer");
		timer.IsDestroy = true;
		timer.timeLife = 0.5f;
		Host.Frame();
		// FullScreen sets the camera aspect to 0.6, makes the raycaster block all objects and
		// shows the banner.
		Assert.Equal(0.6f, Camera.main.aspect);
		Assert.Equal(GraphicRaycaster.BlockingObjects.All, raycaster.blockingObjects);
		Assert.True(BannerView.Last.Shown);
		// Each Escape closes one popup, in the order TermOfUse2, TermOfUse1, xmlTems, and none of
		// them opens DialogQuit.
		foreach (GameObject popup in popups)
		{
			Host.Key(KeyCode.Escape);
			Host.Frame();
			Assert.False(popup.activeSelf);
			Assert.False(screen.DialogQuit.activeSelf);
		}
		Host.Key(KeyCode.Escape);
		Host.Run(1);
		// With no popups left, Escape opens DialogQuit, pauses audio and hides the banner. The 0.5
		// s timer still exists after 1 s, so its countdown stops while the dialog is open.
		Assert.True(screen.DialogQuit.activeSelf && AudioListener.pause && !BannerView.Last.Shown);
		Assert.True(timer);
		// A further Escape closes the dialog, resumes audio, shows the banner again and lets the
		// timer expire.
		Host.Key(KeyCode.Escape);
		Host.Run(1);
		Assert.False(screen.DialogQuit.activeSelf || AudioListener.pause);
		Assert.True(BannerView.Last.Shown);
		Assert.False(timer);
	}
}
