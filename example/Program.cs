// The start: does the host's part that Unity would do. It builds the first scene and the Loading
// scene with the game's own components and their inspector values, as the scene files would,
// runs frames on the engine stand-in, and lets the stand-ins print what happens.
using System;
using System.IO;
using UnityEngine;

static class Program
{
    static string Remote(string file) { return new Uri(Path.Combine(AppContext.BaseDirectory, "remote", file)).AbsoluteUri; }

    static AudioSource Source(GameObject g, float seconds, bool loop = false)
    {
        AudioSource source = g.AddComponent<AudioSource>();
        source.clip = AudioClip.Create(g.name, (int)(seconds * 44100), 2, 44100, false, false);
        source.loop = loop;
        return source;
    }

    static void FirstScene()
    {
        GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        GameObject dialogQuit = new GameObject("DialogQuit");
        dialogQuit.SetActive(false);
        camera.AddComponent<FullScreen>().DialogQuit = dialogQuit;

        GameObject bg = new GameObject("BG");
        Sound sound = bg.AddComponent<Sound>();
        sound.audioBG = Source(bg, 60, true);
        sound.soundBG = new[] { sound.audioBG.clip };
        sound.audioClick = Source(bg, 0.2f);
        sound.audio_NPT = Source(bg, 3);
        sound.audio_beatuful = Source(bg, 2);

        Source(new GameObject("intro"), 4).gameObject.AddComponent<intro>();
        new GameObject("AdsManager").AddComponent<MyAdsManager>();

        GameObject app = new GameObject("LoadAdsApp");
        app.AddComponent<LoadRemotePolicy>().url = Remote("policy.xml");
        app.AddComponent<TestConnect>().url = Remote("promo.xml");
        app.AddComponent<LoadXmlImage>().url = Remote("promo.xml");
    }

    static void LoadingScene()
    {
        new GameObject("Canvas");
        new GameObject("ImageLoad").AddComponent<Animator>();
        new GameObject("Loading").AddComponent<Loading>();
    }

    static int Main()
    {
        Host.Levels["Loading"] = LoadingScene;
        FirstScene();
        for (int frame = 0; frame < 600 && !Host.LoadedLevels.Contains("Home"); frame++) Host.Frame();

        // As the menus would: the user picks the third play level, and the Loading screen opens.
        PlayerPrefs.SetInt("Scene", 3);
        Application.LoadLevel("Loading");
        for (int frame = 0; frame < 1200 && !Host.LoadedLevels.Contains("Play3"); frame++)
        {
            Host.Frame();
            // The user closes the interstitial after a second.
            if (frame == 60) MyAdsManager.interstitial.Close();
        }
        Console.WriteLine("Levels loaded: " + string.Join(", ", Host.LoadedLevels));
        return Host.LoadedLevels.Contains("Play3") ? 0 : 1;
    }
}
