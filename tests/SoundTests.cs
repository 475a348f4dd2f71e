/*
 * Tests the background Sound player, the intro clip, the SoundSetting button and the SoundEffect
 * player. The PlayerPrefs key "IsSound" acts as the switch: in these tests 1 keeps everything
 * silent and 0 lets sounds play. Tests that need silence set it before building their scene. BG
 * gives each AudioSource a clip of a different length, so Host.Run can check timings such as the
 * five-second splash.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : Scene
{
	static AudioSource Source(GameObject g, float seconds)
	{
		AudioSource s = g.AddComponent<AudioSource>();
		s.clip = Clip(seconds);
		return s;
	}

	static Sound BG()
	{
		GameObject bg = Make("BG");
		Sound sound = bg.AddComponent<Sound>();
		sound.audioBG = Source(bg, 60);
		// SetMusicBG picks from these two clips by index.
		sound.soundBG = new[] { Clip(30), Clip(40) };
		sound.audioClick = Source(bg, 0.2f);
		// This 3-second clip is the splash sound that plays on the first frame.
		sound.audio_NPT = Source(bg, 3);
		sound.audio_beatuful = Source(bg, 2);
		sound.particlesTouch = Make("touch");
		return sound;
	}

	[Fact]
	public void IntroPlaysAfterOneAndAHalfSeconds()
	{
		AudioSource source = Make<AudioSource>("intro");
		source.clip = Clip(5);
		source.gameObject.AddComponent<intro>();
		// Playback starts between 1.4 and 1.6 seconds after the intro is added.
		Host.Run(1.4f);
		Assert.False(source.isPlaying);
		Host.Run(0.2f);
		Assert.True(source.isPlaying);
	}

	[Fact]
	public void SplashPlaysThenLoadsHomeWithMusicAndTouchParticles()
	{
		Sound sound = BG();
		Host.Frame();
		Assert.True(sound.audio_NPT.isPlaying);
		// A touch spawns a clone of the touch particles at the mouse's world point.
		Mouse(2, 3, true);
		Assert.Equal(new Vector3(2, 3, 0), GameObject.Find("touch(Clone)").transform.position);
		// Home loads at the five-second mark: nothing is loaded at 4.9 seconds, and Home is loaded
		// by 5.0.
		Host.Run(4.9f);
		Assert.Empty(Host.LoadedLevels);
		Host.Run(0.1f);
		Assert.Equal(new[] { "Home" }, Host.LoadedLevels);
		Assert.True(sound.audioBG.isPlaying);
		// The BG object and its Sound survive the level load, while the "touch" template object
		// does not.
		Assert.True(sound && GameObject.Find("BG"));
		Assert.Null(GameObject.Find("touch"));
	}

	[Fact]
	public void SoundOffKeepsSplashAndMusicSilentButChangesTheClip()
	{
		PlayerPrefs.SetInt("IsSound", 1);
		Sound sound = BG();
		Host.Run(5.1f);
		Assert.False(sound.audio_NPT.isPlaying);
		Assert.False(sound.audioBG.isPlaying);
		// With sound off, clicks and music changes still swap the clip but play nothing.
		sound.PlayAudioClick();
		sound.SetMusicBG(1);
		Assert.Same(sound.soundBG[1], sound.audioBG.clip);
		Assert.False(sound.audioClick.isPlaying || sound.audioBG.isPlaying);
		PlayerPrefs.SetInt("IsSound", 0);
		sound.SetMusicBG(0);
		Assert.True(sound.audioBG.isPlaying);
		sound.TurnoffSoundBG();
		Assert.False(sound.audioBG.isPlaying);
		// The beautiful clip lasts 2 seconds. The second call at 1.5 s does not restart it, so by
		// 2.1 s it has stopped. A restart would have kept it playing until 3.5 s.
		sound.PlayAudioBeautyful();
		Host.Run(1.5f);
		sound.PlayAudioBeautyful();
		Host.Run(0.6f);
		Assert.False(sound.audio_beatuful.isPlaying);
	}

	[Fact]
	public void SoundButtonFlipsSettingSpriteAndMusic()
	{
		Sound sound = BG();
		SoundSetting button = Make<SoundSetting>("button", 0, -3, 1);
		button.gameObject.AddComponent<SpriteRenderer>();
		button.sprite_music = Art();
		button.sprite_nomusic = Art();
		// IsSound is set before the first frame, so the button starts on the no-music sprite.
		PlayerPrefs.SetInt("IsSound", 1);
		Host.Frame();
		SpriteRenderer render = button.GetComponent<SpriteRenderer>();
		Assert.Same(button.sprite_nomusic, render.sprite);
		// Each press and release flips IsSound, the sprite and the background music. Turning sound
		// off, as in the second press, also plays a click.
		Mouse(0, -3, true);
		Mouse(0, -3, false);
		Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
		Assert.Same(button.sprite_music, render.sprite);
		Assert.True(sound.audioBG.isPlaying);
		Mouse(0, -3, true);
		Mouse(0, -3, false);
		Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
		Assert.Same(button.sprite_nomusic, render.sprite);
		Assert.False(sound.audioBG.isPlaying);
		Assert.True(sound.audioClick.isPlaying);
	}

	[Fact]
	public void EffectsPlayStartClipLoopTheLongOnesAndStop()
	{
		SoundEffect effects = Effects();
		AudioSource audio = effects.GetComponent<AudioSource>();
		// The first frame plays audio_start. PlayAudioStar and PlayAudioLaunguoi do not replace it
		// while it plays.
		Host.Frame();
		Assert.Same(effects.audio_start, audio.clip);
		effects.PlayAudioStar();
		effects.PlayAudioLaunguoi();
		Assert.Same(effects.audio_start, audio.clip);
		effects.PlayAudioDrink();
		// Drink, eat and water sounds loop; the done-action clip, drawn from audio_DoneAction,
		// does not.
		Assert.True(audio.loop && audio.clip == effects.audio_Drink);
		effects.PlayAudioEat();
		Assert.True(audio.loop && audio.clip == effects.audio_Eat);
		effects.PlayAudioXanuoc();
		Assert.True(audio.loop && audio.clip == effects.audio_xanuoc);
		effects.PlayAudioFinishAction();
		Assert.Contains(audio.clip, effects.audio_DoneAction);
		Assert.False(audio.loop);
		effects.StopAudioEffect();
		Assert.False(audio.isPlaying);
		// Once stopped, PlayAudioStar does set its own clip.
		effects.PlayAudioStar();
		Assert.Same(effects.audio_star, audio.clip);
	}

	[Fact]
	public void EffectsAreSilentWithSoundOff()
	{
		PlayerPrefs.SetInt("IsSound", 1);
		SoundEffect effects = Effects();
		Host.Frame();
		// Every parameterless PlayAudio method except PlayAudioStep is invoked by reflection. The
		// clip staying null shows none of them, nor the start sound, assigned anything with sound
		// off.
		foreach (var play in typeof(SoundEffect).GetMethods().Where(m => m.Name.StartsWith("PlayAudio") && m.Name != "PlayAudioStep"))
			play.Invoke(effects, null);
		Assert.Null(effects.GetComponent<AudioSource>().clip);
	}
}
