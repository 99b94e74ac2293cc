/*
 * The host's part: starts the engine with the scene builders and turns typed lines into frames,
 * taps, keys, touches and the UI's events.
 *   wait SECONDS            runs the frames of that much game time
 *   tap NAME                mouse down on NAME's collider for a frame, then up for a frame
 *   press X Y, release X Y  mouse down / up at a screen point, a frame each
 *   touch X Y [X Y], move X Y [X Y], lift   fingers down, moved (a frame each), lifted (a frame, then one with none)
 *   key NAME                key down for a frame, then up for a frame (Escape is the back key)
 *   drag NAME VALUE         a finger sets NAME's Slider or Scrollbar to VALUE, then one frame
 *   send NAME METHOD [ARG...] what a UI event or the phone's Java side does, then one frame
 *   show NAME               prints the object's state
 * A NAME with spaces goes in double quotes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public static void Start(string dataPath, int width = 720, int height = 1280)
    {
        Engine.Reset(dataPath);
        Screen.width = width;
        Screen.height = height;
        Scenes.Register();
        Engine.LoadScene("Splash");
    }

    public static void Run(string line)
    {
        List<string> words = Split(line);
        if (words.Count == 0) return;
        string command = words[0];
        string rest = string.Join(" ", words.Skip(1));
        try
        {
            switch (command)
            {
                case "wait":
                    int frames = (int)Math.Round(Number(words[1]) * 30);
                    for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
                    break;
                case "tap":
                    Vector3 at = ScreenPoint(Object(rest));
                    Input.PressMouse(at, true);
                    Engine.Frame();
                    Input.PressMouse(at, false);
                    Engine.Frame();
                    break;
                case "press":
                case "release":
                    Input.PressMouse(new Vector3(Number(words[1]), Number(words[2]), 0f), command == "press");
                    Engine.Frame();
                    break;
                case "touch":
                case "move":
                    Input.SetTouches(command == "touch" ? TouchPhase.Began : TouchPhase.Moved, Points(words.Skip(1).ToList()));
                    Engine.Frame();
                    break;
                case "lift":
                    Input.SetTouches(TouchPhase.Ended, Input.TouchPoints);
                    Engine.Frame();
                    Engine.Frame();
                    break;
                case "key":
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1], true);
                    Input.PressKey(key, true);
                    Engine.Frame();
                    Input.PressKey(key, false);
                    Engine.Frame();
                    break;
                case "drag":
                    Drag(Object(words[1]), Number(words[2]));
                    Engine.Frame();
                    break;
                case "send":
                    Send(Object(words[1]), words[2], words.Skip(3).ToList());
                    Engine.Frame();
                    break;
                case "show":
                    Engine.Print(Show(Object(rest)));
                    break;
                default:
                    throw new ArgumentException("unknown command " + command);
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is ArgumentOutOfRangeException)
        {
            Debug.LogError(line + ": " + e.Message);
        }
    }

    static List<string> Split(string line)
    {
        List<string> words = new List<string>();
        StringBuilder word = null;
        bool quoted = false;
        foreach (char c in line.Trim())
        {
            if (c == '"')
            {
                quoted = !quoted;
                word = word ?? new StringBuilder();
            }
            else if (char.IsWhiteSpace(c) && !quoted)
            {
                if (word != null) words.Add(word.ToString());
                word = null;
            }
            else (word = word ?? new StringBuilder()).Append(c);
        }
        if (word != null) words.Add(word.ToString());
        return words;
    }

    static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static Vector2[] Points(List<string> xy)
    {
        return Enumerable.Range(0, xy.Count / 2).Select(i => new Vector2(Number(xy[2 * i]), Number(xy[2 * i + 1]))).ToArray();
    }

    static GameObject Object(string path)
    {
        GameObject go = Engine.Find(path, true);
        if (go == null) throw new ArgumentException("no object " + path);
        return go;
    }

    // The screen point of the object's collider (or of the object).
    static Vector3 ScreenPoint(GameObject go)
    {
        BoxCollider box = go.GetComponent<BoxCollider>();
        return Camera.main.WorldToScreenPoint(go.transform.TransformPoint(box == null ? Vector3.zero : box.center));
    }

    static void Drag(GameObject go, float value)
    {
        Slider slider = go.GetComponent<Slider>();
        Scrollbar scrollbar = go.GetComponent<Scrollbar>();
        if (slider != null) slider.value = value;
        else if (scrollbar != null) scrollbar.value = value;
        else throw new ArgumentException("no Slider or Scrollbar on " + go.name);
    }

    // A method of one parameter takes all the words as one argument; one of several takes a word each.
    static void Send(GameObject go, string method, List<string> words)
    {
        if (method == "SetActive")
        {
            go.SetActive(bool.Parse(words[0]));
            return;
        }
        bool found = false;
        foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && Takes(x.GetParameters().Length, words.Count));
            if (m == null) continue;
            found = true;
            if (m.ReturnType == typeof(IEnumerator) && words.Count == 0)
            {
                b.StartCoroutine(method);
                continue;
            }
            ParameterInfo[] ps = m.GetParameters();
            List<string> given = ps.Length == 1 ? new List<string> { string.Join(" ", words) } : words;
            object[] args = ps.Select((p, i) => Convert(given[i], p.ParameterType)).ToArray();
            Engine.Call(() =>
            {
                object result = m.Invoke(b, args);
                if (result is IEnumerator) b.StartCoroutine((IEnumerator)result);
            });
        }
        if (!found) throw new ArgumentException("no behaviour of " + go.name + " has " + method);
    }

    static bool Takes(int parameters, int words)
    {
        return words == 0 ? parameters == 0 : parameters == 1 || parameters == words;
    }

    // A number, a string, or the object (or its component) at that path.
    static object Convert(string arg, Type type)
    {
        if (type == typeof(string)) return arg;
        if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return Number(arg);
        if (type == typeof(bool)) return bool.Parse(arg);
        GameObject go = Object(arg);
        return type == typeof(GameObject) ? go : (object)go.GetComponent(type);
    }

    public static string Path(GameObject go)
    {
        Transform t = go.transform;
        string path = go.name;
        while ((t = t.parent) != null) path = t.name + "/" + path;
        return path;
    }

    static string F(float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }
    static string V(Vector3 v) { return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")"; }

    static string Texture(Texture t)
    {
        return t == null ? "none" : (string.IsNullOrEmpty(t.name) ? "texture" : t.name) + " " + t.width + "x" + t.height;
    }

    static string SpriteName(Sprite s) { return s == null ? "none" : s.path; }

    // One line: path, active, world position, screen point, scale, z rotation, then each component.
    public static string Show(GameObject go)
    {
        Transform t = go.transform;
        Vector3 screen = Camera.main == null ? Vector3.zero : Camera.main.WorldToScreenPoint(t.position);
        StringBuilder line = new StringBuilder();
        line.Append(Path(go) + " active=" + go.activeInHierarchy + " pos=" + V(t.position) + " screen=(" + Math.Round(screen.x) + ", " + Math.Round(screen.y) + ")"
            + " scale=" + V(t.localScale) + " rotZ=" + F(t.rotation.eulerAngles.z));
        foreach (Component c in go.GetComponents<Component>().Skip(1))
        {
            line.Append(" | " + c.GetType().Name);
            if (c is SpriteRenderer) line.Append(" sprite=" + SpriteName(((SpriteRenderer)c).sprite));
            if (c is Renderer)
            {
                Renderer r = (Renderer)c;
                line.Append(" enabled=" + r.enabled + " layer=" + r.sortingLayerName + " texture=" + Texture(r.material.mainTexture));
            }
            if (c is Image) line.Append(" sprite=" + SpriteName(((Image)c).sprite));
            if (c is Text) line.Append(" text=\"" + ((Text)c).text + "\"");
            if (c is TextMesh) line.Append(" text=\"" + ((TextMesh)c).text + "\" color=" + ((TextMesh)c).color);
            if (c is AudioSource)
            {
                AudioSource a = (AudioSource)c;
                line.Append(" clip=" + (a.clip == null ? "none" : a.clip.name) + " playing=" + a.isPlaying + " volume=" + F(a.volume));
            }
            if (c is Collider) line.Append(" enabled=" + ((Collider)c).enabled);
            if (c is Scrollbar) line.Append(" value=" + F(((Scrollbar)c).value));
            if (c is Slider) line.Append(" value=" + F(((Slider)c).value));
            if (c is Animator) line.Append(" trigger=" + (((Animator)c).lastTrigger ?? "none") + " state=" + ((Animator)c).state);
            if (c is Animation) line.Append(" played=" + (((Animation)c).lastPlayed ?? "none"));
            if (c is ParticleSystem) line.Append(" playing=" + ((ParticleSystem)c).isPlaying);
            if (c is Behaviour && !(c is AudioSource)) line.Append(" enabled=" + ((Behaviour)c).enabled);
        }
        return line.ToString();
    }
}
