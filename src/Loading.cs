/*
 * Start reads loadTime, showTime and caseToUse from LoadRemotePolicy on "LoadAdsApp" and runs one
 * of three flows. Case 1 hides the Canvas, may show an interstitial, then counts loadTime seconds.
 * Case 2 counts seconds and tries the ad each tick from showTime on. Case 3 shows a ready ad and
 * loads at once. Per-second ticks run through InvokeRepeating and are stopped with CancelInvoke
 * before Next loads the scene stored under the "Scene" key.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class Loading : MonoBehaviour {
	
	// Use this for initialization
	void Start () {	
		MyAdsManager.HideBanner();

		loadTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().loadTime;
		showTime = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().showTime;
		caseToUse = GameObject.Find("LoadAdsApp").GetComponent<LoadRemotePolicy>().caseToUse;

		// The loading animation stays off until a case starts it.
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = false;

		switch(caseToUse)
		{
		case 1 :
			timeSpend = 0;
			docase1();
			break;
		case 2:
			// Starts at -1 because doLoadingCount runs once right away and makes it 0. With
			// loadTime 5, both counters reach 5 after five seconds.
			timeSpend = -1;
			docase2();
			break;
		case 3:
			timeSpend = -1;
			docase3();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// These defaults are overwritten in Start by the remote policy values.
	/// </summary>
	private int loadTime = 5;
	private int showTime = 2;
	/// <summary>
	/// Set only in docase1 and used by startCaseone, so startCaseone needs docase1 to run first.
	/// </summary>
	private GameObject canvasPause;
	private int caseToUse = 2;
	private int timeSpend = -1;


	private void loadingCase()
	{
		timeSpend++;
		Debug.Log("timer "+timeSpend);
		if(timeSpend >= loadTime)
		{
			CancelInvoke();
			Next();
		}
	}

	public void startCaseone()
	{
		canvasPause.SetActive(true);
		// Speed 2/loadTime stretches two seconds of animation over loadTime seconds. For example,
		// loadTime 5 gives speed 0.4.
		float animationShow = 2f/loadTime;
		Debug.Log("animationShow "+animationShow);
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed = animationShow;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = true;
		// The first tick comes one second after the canvas is shown again.
		InvokeRepeating("loadingCase",1,1);
	}

	private void docase1()
	{
		canvasPause = GameObject.Find("Canvas");
		canvasPause.SetActive(false);

		// At most four interstitials are shown.
		if(MyAdsManager.GetNumAdsShow() <4)
		{
			Debug.Log("MyAdsManager.interstitial.IsLoaded()  "+MyAdsManager.interstitial.IsLoaded());
			if(MyAdsManager.interstitial.IsLoaded())
			{
				// The counter and canvas restart half a second after the interstitial is
				// requested.
				Invoke("startCaseone",0.5f);
				MyAdsManager.ShowInterStitial();
			}
			else
			{
				startCaseone();
			}
		}
		else
		{
			startCaseone();
		}
	}

	private void docase2()
	{
		float animationShow = 2f/loadTime;
		GameObject.Find("ImageLoad").GetComponent<Animator>().speed = animationShow;
		GameObject.Find("ImageLoad").GetComponent<Animator>().enabled = true;

		// With loadTime 0 this branch alone loads the level, with the ad when it is ready.
		if(loadTime == 0)
		{
			if(MyAdsManager.GetNumAdsShow() <4)
			{
				if(MyAdsManager.interstitial.IsLoaded())
				{
					CancelInvoke();
					Next();
					MyAdsManager.ShowInterStitial();
				}
				else
				{
					Next();
				}
			}
			else
			{
				Next();
			}
		}
		else
		{
			doLoadingCount();
			InvokeRepeating("doLoadingCount",1,1);
		}
	}

	private void docase3()
	{
		// No loading animation runs here, and Next runs whether or not an ad was shown.
		GameObject.Find("Canvas").SetActive(false);

		if(MyAdsManager.GetNumAdsShow() <4)
		{
			if(MyAdsManager.interstitial.IsLoaded())
			{
				MyAdsManager.ShowInterStitial();
			}
			else
			{
			}
		}
		else
		{
		}
		Next();
	}

	/// <summary>
	/// Called on each tick once timeSpend reaches showTime. If an ad is ready, it stops the
	/// counter, loads the level early and shows the ad. Otherwise it does nothing and is tried
	/// again next tick. For example, with showTime 2 and loadTime 5, it tries at ticks 2, 3, 4 and
	/// 5.
	/// </summary>
	private void ShowInterStitial()
	{
		if(MyAdsManager.GetNumAdsShow() <4)
		{
			if(MyAdsManager.interstitial.IsLoaded())
			{
				CancelInvoke();
				// On the tick that reaches loadTime the count has already called Next.
				if(timeSpend < loadTime)
					Next();
				MyAdsManager.ShowInterStitial();
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}

	void doLoadingCount()
	{
		timeSpend ++;
		Debug.Log("timer "+timeSpend);
		if(timeSpend >= loadTime)
		{
			Debug.Log("Done Loading");
			CancelInvoke();

			Next();
		}
		// Runs even after the load limit, so the ad can still show on the tick the level loads.
		if(timeSpend >= showTime)
		{
			ShowInterStitial();
		}
	}
	
	/// <summary>
	/// Maps "Scene" values 0 to 7 to scene names. A missing key reads as 0 and loads SelectScreen.
	/// Any other value loads nothing.
	/// </summary>
	public void Next(){
		if(PlayerPrefs.GetInt("Scene") == 0)
			Application.LoadLevel("SelectScreen");
		else if(PlayerPrefs.GetInt("Scene") == 1)
			Application.LoadLevel("Play1");
		else if(PlayerPrefs.GetInt("Scene") == 2)
			Application.LoadLevel("Play2");
		else if(PlayerPrefs.GetInt("Scene") == 3)
			Application.LoadLevel("Play3");
		else if(PlayerPrefs.GetInt("Scene") == 4)
			Application.LoadLevel("Play4");
		else if(PlayerPrefs.GetInt("Scene") == 5)
			Application.LoadLevel("Play5");
		else if(PlayerPrefs.GetInt("Scene") == 6)
			Application.LoadLevel("Man6");
		else if(PlayerPrefs.GetInt("Scene") == 7)
			Application.LoadLevel("Minigame");
	}
	
	void OnDestroy(){
		
	}
}
