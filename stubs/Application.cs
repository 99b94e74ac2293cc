/*
 * Stand-in for the Unity engine (not Unity's code): Application, Debug, PlayerPrefs (kept in an
 * XML file in persistentDataPath, as on Android), Resources (read from the Resources folder
 * beside the running program) and audio, which only prints what plays.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// This is fixed at false here, unlike Unity, where it is true when running inside the
        /// editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static string persistentDataPath { get; internal set; } = "";
        public static string loadedLevelName { get; internal set; } = "";

        // Loads at the end of the frame.
        public static void LoadLevel(string name) { Engine.pendingScene = name ?? ""; }

        /// <summary>
        /// This only prints the URL here; Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("[url] " + url); }

        /// <summary>
        /// This only prints and sets a flag for the host here; Unity's Quit ends the player.
        /// </summary>
        public static void Quit()
        {
            Engine.Print("[quit]");
            Engine.QuitRequested = true;
        }

        // There is no renderer: at the end of the frame a blank screen-sized PNG is written to
        // persistentDataPath + filename, as on a phone.
        public static void CaptureScreenshot(string filename, int superSize)
        {
            // superSize is ignored and every pixel is black here, unlike Unity, which renders the
            // screen and multiplies the resolution by superSize.
            Engine.endOfFrame.Add(() =>
            {
                Texture2D shot = new Texture2D(Screen.width, Screen.height, TextureFormat.ARGB32, false);
                Color[] black = Enumerable.Repeat(new Color(0f, 0f, 0f, 1f), Screen.width * Screen.height).ToArray();
                shot.SetPixels(black);
                File.WriteAllBytes(persistentDataPath + filename, shot.EncodeToPNG());
            });
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }

        public static void LogError(object message)
        {
            Engine.Errors++;
            Engine.Print("ERROR: " + message);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.xml"); } }

        internal static void Load()
        {
            values.Clear();
            if (!File.Exists(FilePath)) return;
            foreach (XElement e in XDocument.Load(FilePath).Root.Elements())
            {
                string key = (string)e.Attribute("name");
                if (e.Name == "int") values[key] = (int)e.Attribute("value");
                else values[key] = e.Value;
            }
        }

        static void Save()
        {
            XElement map = new XElement("map", values.Select(kv => kv.Value is int
                ? new XElement("int", new XAttribute("name", kv.Key), new XAttribute("value", kv.Value))
                : new XElement("string", new XAttribute("name", kv.Key), kv.Value)));
            new XDocument(map).Save(FilePath);
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }

        public static string GetString(string key, string defaultValue)
        {
            object v;
            return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
        }

        /// <summary>
        /// Both SetInt and SetString write the XML file on every call here; Unity writes its prefs
        /// to disk on quit or on PlayerPrefs.Save.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            values[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            values[key] = value ?? "";
            Save();
        }
    }

    public sealed class TextAsset : Object
    {
        public string text { get; private set; }

        public TextAsset(string text) { this.text = text; }

        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        // .xml and .txt give a TextAsset, .png a Texture2D; missing gives null.
        public static Object Load(string path)
        {
            string file = Path.Combine(Root, path);
            foreach (string ext in new[] { ".xml", ".txt" })
                if (File.Exists(file + ext)) return new TextAsset(File.ReadAllText(file + ext)) { name = path };
            return File.Exists(file + ".png") ? LoadTexture(file + ".png", path) : null;
        }

        static Texture2D LoadTexture(string file, string path)
        {
            Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            texture.LoadImage(File.ReadAllBytes(file));
            texture.name = path;
            return texture;
        }

        // A folder gives its PNGs as sprites by name; a file its one sprite; nothing an empty array.
        public static T[] LoadAll<T>(string path) where T : Object
        {
            // Any type other than Sprite gives an empty array here, unlike Unity, which loads
            // assets of the requested type.
            if (typeof(T) != typeof(Sprite)) return new T[0];
            string trimmed = path.TrimEnd('/');
            string folder = Path.Combine(Root, trimmed);
            List<string> files = new List<string>();
            if (Directory.Exists(folder)) files.AddRange(Directory.GetFiles(folder, "*.png").OrderBy(f => f, StringComparer.Ordinal));
            else if (File.Exists(folder + ".png")) files.Add(folder + ".png");
            return files.Select(f =>
            {
                string p = Directory.Exists(folder) ? trimmed + "/" + Path.GetFileNameWithoutExtension(f) : trimmed;
                Texture2D texture = LoadTexture(f, p);
                return (T)(Object)new Sprite(p) { texture = texture, name = Path.GetFileNameWithoutExtension(f) };
            }).ToArray();
        }

        /// <summary>
        /// This does nothing here, unlike Unity, which unloads assets that nothing references.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        // Host: a silent clip of this length.
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        double playingUntil = -1;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get { return Engine.time < playingUntil; } }

        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy) return;
            Engine.Print("[sound] " + name + " " + (clip == null ? "" : clip.name));
            playingUntil = Engine.time + (clip == null ? 0 : clip.length);
        }

        public void Stop() { playingUntil = -1; }

        // The host's playOnAwake plays the clip when the source becomes active and enabled.
        internal override void Activated(bool nowLive)
        {
            if (!nowLive || !enabled) Stop();
            else if (playOnAwake) Play();
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }
}
