using System.Collections;
using UnityEngine;

/// <summary>
/// Connected is whether a test download of url succeeded; InternetConnect whether the device has a
/// network at all. Sits on the kept "LoadAdsApp" object.
/// </summary>
public class TestConnect : MonoBehaviour {
	public string url ;
	public bool Connected ;

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		StartCoroutine(Test());
	}

	IEnumerator Test(){
		WWW www = new WWW(url);
		yield return www;
		Connected = www.error == null ;
	}

	public bool InternetConnect(){
		return Application.internetReachability != NetworkReachability.NotReachable ;
	}
}
