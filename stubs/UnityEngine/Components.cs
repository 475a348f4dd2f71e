// Stand-in for the Unity 4 engine (not the engine): the built-in components and assets that the
// scripts in src/ use, each doing its plain work (no drawing, no sound card).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    /// <summary>Real pixels, row by row from the bottom; reads outside clamp, writes outside are dropped.</summary>
    public class Texture2D : Texture
    {
        Color[] pixels;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public Color[] GetPixels() { return (Color[])pixels.Clone(); }
        public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
        public Color GetPixel(int x, int y) { return pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)]; }

        public void SetPixel(int x, int y, Color color)
        {
            if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color;
        }

        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture };
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        Material shared;
        public bool enabled = true;
        public int sortingOrder;
        public Material material { get { return shared ?? (shared = new Material()); } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>Keeps its parameters; the clips themselves are the host's art and are not played.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public float speed = 1;
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { return ints.TryGetValue(name, out int v) ? v : 0; }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool _3D, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public static class AudioListener
    {
        /// <summary>While paused, playing sources hold where they are.</summary>
        public static bool pause;
    }

    /// <summary>Keeps time as the sound would: isPlaying from the start until the clip's length is over, or for good when looping.</summary>
    public class AudioSource : Behaviour
    {
        float start = float.MaxValue;
        public AudioClip clip;
        public float volume = 1;
        public bool loop;

        public bool isPlaying
        {
            get { return clip != null && Host.audioTime >= start && (loop || Host.audioTime < start + clip.length); }
        }

        public void Play() { PlayDelayed(0); }
        public void PlayDelayed(float delay) { start = Host.audioTime + delay; }
        public void Stop() { start = float.MaxValue; }
    }

    public class ParticleSystem : Component
    {
        public bool loop = true;
        public float time;
        public float startLifetime = 5;
        public float duration = 5;
    }

    /// <summary>A box of size (scaled by the transform) around the position plus center.</summary>
    public class Collider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 center;

        Rect Box()
        {
            Vector3 s = transform.localScale;
            float w = Math.Abs(size.x * s.x), h = Math.Abs(size.y * s.y);
            return new Rect(transform.position.x + center.x * s.x - w / 2, transform.position.y + center.y * s.y - h / 2, w, h);
        }

        public bool OverlapPoint(Vector2 point)
        {
            Rect b = Box();
            return enabled && point.x >= b.x && point.x <= b.x + b.width && point.y >= b.y && point.y <= b.y + b.height;
        }

        internal bool Overlaps(Collider2D other)
        {
            Rect a = Box(), b = other.Box();
            return a.x <= b.x + b.width && b.x <= a.x + a.width && a.y <= b.y + b.height && b.y <= a.y + a.height;
        }
    }

    public class BoxCollider2D : Collider2D { }

    /// <summary>Screen points are world points: the host feeds the mouse in world units.</summary>
    public class Camera : Behaviour
    {
        public float aspect = 1;

        /// <summary>The camera on the first active object tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
                return g ? g.GetComponent<Camera>() : null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }
}

namespace UnityEngine.UI
{
    public class GraphicRaycaster : MonoBehaviour
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }
        public BlockingObjects blockingObjects = BlockingObjects.None;
    }
}
