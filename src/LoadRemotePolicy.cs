using System.Collections;
using System.Xml;
using UnityEngine;

/// <summary>
/// The loading screen's timing and ad case, downloaded from url; Loading's own values stay until
/// the download gives others. Sits on the kept "LoadAdsApp" object.
/// </summary>
public class LoadRemotePolicy : MonoBehaviour {
	public string url ;
	public int loadTime = 5;
	public int showTime = 2;
	public int caseToUse = 2;

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}

	void Start () {
		StartCoroutine(Load());
	}

	IEnumerator Load(){
		WWW www = new WWW(url);
		yield return www;
		if(www.error != null){
			Debug.Log("Policy not loaded: "+www.error);
			yield break;
		}
		// <policy loadTime="5" showTime="2" caseToUse="2"/>
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(www.text);
		XmlElement policy = doc.DocumentElement;
		loadTime = int.Parse(policy.GetAttribute("loadTime"));
		showTime = int.Parse(policy.GetAttribute("showTime"));
		caseToUse = int.Parse(policy.GetAttribute("caseToUse"));
	}
}
