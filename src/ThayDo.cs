/*
 * A click plays the click sound from "BG", spawns particles, resets the scale, calls
 * item.ChangeItem and plays a finish sound half the time. When isEnd is set, the first click
 * checks TestConnect.Connected. If connected, it hides the banner, turns off the FullScreen banner
 * and activates both menus.
 */
using UnityEngine;

public class ThayDo : MonoBehaviour {
	public bool isEnd ;
	public GameObject menu1;
	public GameObject menu2;
	TestConnect Connect;
	public GameObject particles ;

	public ItemManager item ;
	void OnMouseEnter(){
		transform.localScale = new Vector3(1.1f,1.1f,1);
	}

	void OnMouseExit(){
		transform.localScale = new Vector3(1,1,1);
	}
	/// <summary>
	/// Cleared on the first isEnd click even when not connected, so later clicks never open the
	/// menus.
	/// </summary>
	private bool showEndOnce = true;

	void OnMouseUpAsButton(){
		if(isEnd){
  			       Debug.Log("aaa");
			       if (showEndOnce) {
				    showEndOnce = false;
				    Connect = GameObject.Find ("LoadAdsApp").GetComponent<TestConnect> ();
				    if (Connect.Connected) {
					 MyAdsManager.HideBanner ();
					 GameObject.Find ("Main Camera").GetComponent<FullScreen> ().EnableBanner = false;
					 menu1.SetActive (true);
					 menu2.SetActive (true);
				    }
			       }
		}

		if(GameObject.Find("BG") != null)
			GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
		
		if(particles != null)
			Instantiate(particles);
		
		transform.localScale = new Vector3(1,1,1);
		item.ChangeItem();
		// The integer range 0 to 2 gives 0 or 1, so the finish sound plays on about half the
		// clicks.
		int index = Random.Range(0,2);
		if(index ==1)
			GameObject.Find("BGScreen").GetComponent<SoundEffect>().PlayAudioFinishAction();
	}
}
