/*
 * The object survives scene loads, plays the intro clip when sound is on, and after five seconds
 * starts background music and loads "Home". An IsSound value of 0 means sound is on. Each left
 * click or touch spawns particlesTouch at that point.
 */
using UnityEngine;

public class Sound : MonoBehaviour {
	public AudioSource audioBG ;
	public AudioClip[] soundBG ;
	public AudioSource audioClick ;
	
	public AudioSource audio_NPT ;
	public AudioSource audio_beatuful ;

	public GameObject particlesTouch ;

	void Awake(){
		DontDestroyOnLoad(gameObject);
	}
	
	void Start () {
		if(PlayerPrefs.GetInt("IsSound") == 0)
		{
			audio_NPT.Play();
		}
		Invoke("NextScreen",5);
	}

	void NextScreen(){
		PlayAudioBG() ;
		Application.LoadLevel("Home");
	}


	void Update () {
		if(Input.GetMouseButtonDown(0)){
			Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(particlesTouch != null)
				Instantiate(particlesTouch,new Vector3(mousePos.x,mousePos.y,0),Quaternion.identity);
		}
	}

	public void PlayAudioClick(){
		if(PlayerPrefs.GetInt("IsSound") == 0 && audioClick != null){
			audioClick.Play();
		}
	}

	public void PlayAudioBeautyful(){
		if(PlayerPrefs.GetInt("IsSound") == 0 && !audio_beatuful.isPlaying)
		{
			audio_beatuful.Play();
		}
	}

	public void PlayAudioBG(){
		if(PlayerPrefs.GetInt("IsSound") == 0 && audioBG != null)
		{
			audioBG.Play();
		}
	}

	public void SetMusicBG(int index){
		// The clip is swapped even when sound is off, so a later PlayAudioBG plays the new track.
		audioBG.clip =soundBG[index] ;
		if(PlayerPrefs.GetInt("IsSound") == 0 && audioBG != null)
		{
			audioBG.Play();
		}
	}

	public void TurnoffSoundBG(){
		if(audioBG != null)
		{
			audioBG.Stop();
		}
	}
}
