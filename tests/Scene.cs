using System;
using System.IO;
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

    /// <summary>The mouse put at (x, y), held or not, for one frame.</summary>
    protected static void Mouse(float x, float y, bool held)
    {
        Host.Mouse(x, y, held);
        Host.Frame();
    }
}
