using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty engine with a main camera, and builds its scene here.</summary>
public abstract class Scene
{
	protected Scene()
	{
		Host.Reset();
		Make("Main Camera").AddComponent<Camera>().tag = "MainCamera";
	}

	/// <summary>An object at (x, y); with a size, a box collider of that size.</summary>
	protected static GameObject Make(string name, float x = 0, float y = 0, float size = 0)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, 0);
		if (size > 0) g.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
		return g;
	}

	protected static T Make<T>(string name, float x = 0, float y = 0, float size = 0) where T : Component, new()
	{
		return Make(name, x, y, size).AddComponent<T>();
	}

	/// <summary>The address of a file that the maker's server would serve, from stubs/remote.</summary>
	protected static string Remote(string file) { return new Uri(Path.Combine(AppContext.BaseDirectory, "remote", file)).AbsoluteUri; }

	protected static AudioClip Clip(float seconds) { return AudioClip.Create("clip", (int)(seconds * 1000), 1, 1000, false, false); }

	protected static GameObject Hidden(string name, float x = 0, float y = 0, float size = 0)
	{
		GameObject g = Make(name, x, y, size);
		g.SetActive(false);
		return g;
	}

	/// <summary>The ads manager's first instance, made anew, with no interstitial shown.</summary>
	protected static MyAdsManager Ads()
	{
		foreach (string field in new[] { "bannerView", "numAdsShow" })
			typeof(MyAdsManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		MyAdsManager ads = Make<MyAdsManager>("ads");
		Host.Frame();
		return ads;
	}

	protected static Sprite Art() { return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0, 0)); }

	protected static int Count(string name) { return UnityEngine.Object.FindObjectsOfType(typeof(Transform)).Count(t => t.name == name); }

	/// <summary>An item that its stage's end makes playable.</summary>
	protected static ActiveToPlay Playable(string name) { return Hidden(name).AddComponent<ActiveToPlay>(); }

	protected static bool On(Component c) { return c.gameObject.activeSelf; }

	protected static void Send(Component c, string message) { c.gameObject.SendMessage(message, SendMessageOptions.RequireReceiver); }

	protected static int State(Component c) { return c.GetComponent<Animator>().GetInteger("state"); }

	/// <summary>A sound effect player with a clip of its own for every effect.</summary>
	protected static SoundEffect Sounds(GameObject g)
	{
		g.AddComponent<AudioSource>();
		SoundEffect e = g.AddComponent<SoundEffect>();
		foreach (FieldInfo f in typeof(SoundEffect).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
			f.SetValue(e, Clip(1));
		e.audio_DoneAction = new[] { Clip(1), Clip(1) };
		return e;
	}

	protected static bool FinishSounded(SoundEffect e) { return Array.IndexOf(e.audio_DoneAction, e.audio.clip) >= 0; }

	protected static SoundEffect Effects() { return Sounds(Make("BGScreen")); }

	/// <summary>A draggable stage item at (x, y) that goes back there, with its animator, mover and sounds.</summary>
	protected static DrapItem Piece(string name, float x, float y)
	{
		DrapItem item = Make<DrapItem>(name, x, y, 1);
		item.typeAction = DrapItem.TypeAction.Drap;
		item.positionDefaultToUse = new Vector3(x, y, 0);
		item.gameObject.AddComponent<Animator>();
		item.gameObject.AddComponent<TweenManager>();
		Sounds(item.gameObject);
		return item;
	}

	/// <summary>Presses at the start, moves to the end and holds there for a frame, so triggers meet.</summary>
	protected static void Drag(float fromX, float fromY, float toX, float toY)
	{
		Mouse(fromX, fromY, true);
		Mouse(toX, toY, true);
		Host.Frame();
	}

	/// <summary>The mouse put at (x, y), held or not, for one frame.</summary>
	protected static void Mouse(float x, float y, bool held)
	{
		Host.Mouse(x, y, held);
		Host.Frame();
	}
}
