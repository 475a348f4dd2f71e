using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Placeholder component; every method is empty.
/// </summary>
public class LoadingScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {	
	}

	void ShowInterStitial()
	{
	}

	// Update is called once per frame
	void Update () {
	
	}

	void Next()
	{
	}
}
