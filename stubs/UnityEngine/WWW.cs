// Stand-in for the Unity 4 engine (not the engine): WWW reads file:// addresses on this machine,
// since the maker's servers are not here; a coroutine that yields it goes on the next frame.
using System;
using System.IO;
using StbImageSharp;

namespace UnityEngine
{
    public class WWW
    {
        public byte[] bytes { get; private set; }
        /// <summary>Null when the download succeeded.</summary>
        public string error { get; private set; }
        public bool isDone { get { return true; } }
        public string text { get { return bytes == null ? "" : System.Text.Encoding.UTF8.GetString(bytes); } }

        public WWW(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || !uri.IsFile)
                error = "Cannot connect to destination host";
            else if (!File.Exists(uri.LocalPath))
                error = "Couldn't open file " + uri.LocalPath;
            else
                bytes = File.ReadAllBytes(uri.LocalPath);
        }

        /// <summary>The downloaded PNG or JPG, decoded; rows are turned bottom-up as Unity keeps them.</summary>
        public Texture2D texture
        {
            get
            {
                ImageResult image = ImageResult.FromMemory(bytes, ColorComponents.RedGreenBlueAlpha);
                Texture2D t = new Texture2D(image.Width, image.Height);
                for (int y = 0; y < image.Height; y++)
                    for (int x = 0; x < image.Width; x++)
                    {
                        int i = ((image.Height - 1 - y) * image.Width + x) * 4;
                        t.SetPixel(x, y, new Color(image.Data[i] / 255f, image.Data[i + 1] / 255f, image.Data[i + 2] / 255f, image.Data[i + 3] / 255f));
                    }
                return t;
            }
        }
    }
}
