/*
 * All clips share the object's AudioSource, so each call replaces whatever is playing. Each
 * PlayAudio method sets the clip, volume 1 and looping, then plays, but only when IsSound is 0 and
 * its clip is assigned. Drink, Eat and Xanuoc loop until StopAudioEffect or another clip takes
 * over. Start plays audio_start once.
 */
using UnityEngine;

public class SoundEffect : MonoBehaviour {
	public AudioClip audio_start ;
	public AudioClip audio_Finish ;
	public AudioClip audio_xanuoc ;
	public AudioClip audio_launguoi ;
	public AudioClip audio_Drink ;
	public AudioClip audio_Eat;
	public AudioClip audio_star ;
	public bool ShowBanner ;
	public AudioClip[] audio_DoneAction ;
	void Awake(){
	}
	/// <summary>
	/// Unlike the other play methods, this one ignores the IsSound setting.
	/// </summary>
	public void PlayAudioStep(AudioClip a,bool loop){
		audio.clip = a ;
		audio.volume = 1 ;
		audio.loop = loop;
		audio.Play();
	}
	// Use this for initialization
	void Start () {
		PlayAudioStart();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayAudioStart(){
		if(PlayerPrefs.GetInt("IsSound") == 0 && audio_start != null){
			audio.clip = audio_start ;
			audio.volume = 1 ;
			audio.loop = false;
			audio.Play();
		}
	}
	
	public void PlayAudioDrink(){
		if(PlayerPrefs.GetInt("IsSound") == 0 && audio_Drink != null){
			audio.clip = audio_Drink ;
			audio.volume = 1 ;
			audio.loop = true;
			audio.Play();
		}
	}

	public void PlayAudioStar(){
		// Skips while the source is busy, so repeated calls do not restart the clip.
		if(PlayerPrefs.GetInt("IsSound") == 0 && audio_star != null  && !audio.isPlaying){
			audio.clip = audio_star ;
			audio.volume = 1 ;
			audio.loop = false;
			audio.Play();
		}
	}

	public void PlayAudioEat(){
		if(PlayerPrefs.GetInt("IsSound") == 0 && audio_Eat != null){
			audio.clip = audio_Eat ;
			audio.volume = 1 ;
			audio.loop = true;
			audio.Play();
		}
	}


	public void PlayAudioXanuoc(){
		if(PlayerPrefs.GetInt("IsSound") == 0 && audio_xanuoc != null){
			audio.clip = audio_xanuoc ;
			audio.volume = 1 ;
			audio.loop = true;
			audio.Play();
		}
	}
	public void PlayAudioLaunguoi(){
		// Lauvunthucan calls this on every physics step of overlap, and the isPlaying check lets
		// the clip finish instead of restarting it each step.
		if(PlayerPrefs.GetInt("IsSound") == 0 && audio_launguoi != null  && !audio.isPlaying){
			audio.clip = audio_launguoi ;
			audio.volume = 1 ;
			audio.loop = false;
			audio.Play();
		}
	}

	public void PlayAudioFinishScreen(){
		if(PlayerPrefs.GetInt("IsSound") == 0 && audio_Finish != null){
			audio.clip = audio_Finish;
			audio.volume = 1 ;
			audio.loop = false;
			audio.Play();
		}
	}

	public void PlayAudioFinishAction(){
		// The integer Random.Range excludes its maximum, so with 3 clips the index is 0, 1 or 2.
		// It is drawn even when sound is off.
		int index = Random.Range(0,audio_DoneAction.Length);
		if(PlayerPrefs.GetInt("IsSound") == 0 && audio_DoneAction[index] != null){
			audio.clip = audio_DoneAction[index];
			audio.volume = 1 ;
			audio.loop = false;
			audio.Play();
		}
	}

	public void StopAudioEffect(){
		audio.Stop();
	}

}
