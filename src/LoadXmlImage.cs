using System;
using System.Collections;
using System.Xml;
using UnityEngine;

/// <summary>
/// Downloads the promo list from url, then the first and the end promo image with their store ids.
/// Image addresses in the list are taken relative to url. Sits on the kept "LoadAdsApp" object.
/// </summary>
public class LoadXmlImage : MonoBehaviour {
	public string url ;
	public Sprite mySprite ;
	public string GooglePlayId ;
	public Sprite mySpriteEnd ;
	public string GooglePlayIdEnd ;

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
			Debug.Log("Promo list not loaded: "+www.error);
			yield break;
		}
		// <promo><first id="..." image="..."/><end id="..." image="..."/></promo>
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(www.text);
		XmlElement first = (XmlElement)doc.DocumentElement.SelectSingleNode("first");
		XmlElement end = (XmlElement)doc.DocumentElement.SelectSingleNode("end");

		WWW image = new WWW(new Uri(new Uri(url), first.GetAttribute("image")).AbsoluteUri);
		yield return image;
		if(image.error == null){
			mySprite = ToSprite(image.texture);
			GooglePlayId = first.GetAttribute("id");
		}
		image = new WWW(new Uri(new Uri(url), end.GetAttribute("image")).AbsoluteUri);
		yield return image;
		if(image.error == null){
			mySpriteEnd = ToSprite(image.texture);
			GooglePlayIdEnd = end.GetAttribute("id");
		}
	}

	Sprite ToSprite(Texture2D texture){
		return Sprite.Create(texture, new Rect(0,0,texture.width,texture.height), new Vector2(0.5f,0.5f));
	}
}
