/*
 * Stand-in for the Unity engine (not Unity's code): textures with real pixels (PNG through the
 * BigGustave package), the phone's camera as a plain 640x480 texture, and WWW for local files.
 */
using System;
using System.IO;
using BigGustave;

namespace UnityEngine
{
    public enum TextureFormat { ARGB32, RGBA32, RGB24 }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public sealed class Texture2D : Texture
    {
        Color[] pixels;

        /// <summary>
        /// The format and mipChain arguments are ignored: every texture stores one Color per pixel
        /// and has no mipmaps. Unity allocates in the given format and, when asked, with a mip
        /// chain.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            Allocate(width, height);
        }

        void Allocate(int w, int h)
        {
            width = w;
            height = h;
            pixels = new Color[w * h];
        }

        // Rows from bottom to top, as in Unity.
        public Color[] GetPixels() { return (Color[])pixels.Clone(); }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != pixels.Length) throw new UnityException("Texture2D.SetPixels: size of data to be filled was larger than the size of data available");
            Array.Copy(colors, pixels, colors.Length);
        }

        public bool Resize(int w, int h)
        {
            Allocate(w, h);
            return true;
        }

        /// <summary>
        /// Empty in this stub, since nothing is drawn. In Unity, Apply uploads the pixels changed
        /// since the last call to the graphics card.
        /// </summary>
        public void Apply() { }

        // Takes the image's own size.
        public bool LoadImage(byte[] data)
        {
            Png png;
            try { png = Png.Open(data); }
            catch (Exception) { return false; }
            Allocate(png.Width, png.Height);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Pixel p = png.GetPixel(x, height - 1 - y);
                    pixels[x + y * width] = new Color(p.R / 255f, p.G / 255f, p.B / 255f, p.A / 255f);
                }
            return true;
        }

        public byte[] EncodeToPNG()
        {
            PngBuilder builder = PngBuilder.Create(width, height, true);
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    Color c = pixels[x + y * width];
                    builder.SetPixel(new Pixel(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a), false), x, height - 1 - y);
                }
            using (MemoryStream stream = new MemoryStream())
            {
                builder.Save(stream);
                return stream.ToArray();
            }
        }

        static byte Byte(float v) { return (byte)Math.Round(Mathf.Clamp01(v) * 255f); }
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
        public bool isFrontFacing { get; internal set; }
    }

    // The phone's camera: a back and a front one, 640x480 once playing.
    public sealed class WebCamTexture : Texture
    {
        // Host: the phone's cameras; Engine.Reset puts back the two.
        public static WebCamDevice[] devices { get; set; }

        internal static void Reset()
        {
            devices = new[] { new WebCamDevice { name = "Back Camera" }, new WebCamDevice { name = "Front Camera", isFrontFacing = true } };
        }

        public string deviceName { get; private set; }
        public bool isPlaying { get; private set; }

        public WebCamTexture(string deviceName)
        {
            this.deviceName = deviceName;
            name = deviceName;
            width = height = 16;
        }

        public void Play()
        {
            isPlaying = true;
            width = 640;
            height = 480;
        }

        public void Stop() { isPlaying = false; }
    }

    // Reads a local file at once; a coroutine waiting on it goes on the next frame.
    public sealed class WWW : IDisposable
    {
        byte[] bytes;

        public string error { get; private set; }

        public WWW(string url)
        {
            try
            {
                if (!url.StartsWith("file://")) throw new IOException("only local files can be read here");
                bytes = File.ReadAllBytes(url.Substring("file://".Length));
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public void LoadImageIntoTexture(Texture2D texture)
        {
            if (bytes != null) texture.LoadImage(bytes);
        }

        public void Dispose() { }
    }
}
