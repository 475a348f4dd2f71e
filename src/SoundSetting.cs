/*
 * A toggle for the IsSound key shows the sprite matching the current value and grows to 1.1 scale
 * on hover. On click it flips the key and stops or restarts background music through the Sound on
 * "BG".
 */
using UnityEngine;

public class SoundSetting : MonoBehaviour {
	public Sprite sprite_music;
	public Sprite sprite_nomusic ;

	private SpriteRenderer render ;
	// Use this for initialization
	void Start () {
		render = GetComponent<SpriteRenderer>();
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			render.sprite = sprite_music ;
		}else
		{
			render.sprite =  sprite_nomusic ;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseExit(){
		transform.localScale = new Vector3(1,1,1);
	}
	void OnMouseEnter(){
		transform.localScale = new Vector3(1.1f, 1.1f,1);
	}
	void OnMouseUpAsButton(){
		Setting();
	}

	void Setting(){
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			// The click plays before IsSound becomes 1, because PlayAudioClick only plays while
			// the key is still 0.
			GameObject.Find("BG").GetComponent<Sound>().PlayAudioClick();
			render.sprite = sprite_nomusic ;
			PlayerPrefs.SetInt("IsSound",1);
			GameObject.Find("BG").GetComponent<Sound>().TurnoffSoundBG();

		}
		else
		{
			// Setting the key to 0 first lets PlayAudioBG pass its IsSound check.
			render.sprite = sprite_music;
			PlayerPrefs.SetInt("IsSound",0);
			GameObject.Find("BG").GetComponent<Sound>().PlayAudioBG();
		}
	}
}
