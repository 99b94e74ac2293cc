/*
 * Stand-in for the Unity engine (not Unity's code): the player loop that the host (example/)
 * drives. It builds scenes with the host's builders, calls the scripts' messages by reflection,
 * runs coroutines and frames of 1/30 s, and keeps the log that the host prints.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        // The host's scene builders, by scene name.
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        // Every line printed, the [android] calls, and how many errors and exceptions were logged.
        public static readonly List<string> Lines = new List<string>();
        public static readonly List<string> AndroidCalls = new List<string>();
        public static int Errors;
        public static TextWriter Output = Console.Out;
        public static bool QuitRequested;

        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Action> endOfFrame = new List<Action>();
        internal static string pendingScene;
        internal static int frame;
        internal static double time;
        static bool building;

        public static IEnumerable<GameObject> AllObjects { get { return gameObjects.Where(g => !g.destroyed); } }

        // A fresh engine: no objects, time 0, the player prefs of this data folder.
        public static void Reset(string dataPath)
        {
            gameObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            endOfFrame.Clear();
            Lines.Clear();
            AndroidCalls.Clear();
            Errors = 0;
            QuitRequested = false;
            pendingScene = null;
            frame = 0;
            time = 0;
            Input.Clear();
            WebCamTexture.Reset();
            AudioListener.volume = 1f;
            Screen.width = 720;
            Screen.height = 1280;
            Application.loadedLevelName = "";
            Directory.CreateDirectory(dataPath);
            Application.persistentDataPath = Path.GetFullPath(dataPath);
            PlayerPrefs.Load();
        }

        public static void Print(string line)
        {
            Lines.Add(line);
            Output.WriteLine(line);
            Output.Flush();
        }

        internal static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Errors++;
            string where = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Print("EXCEPTION: " + e.GetType().Name + ": " + e.Message + " " + where);
        }

        // Runs script code as the engine does: an exception is logged and the loop goes on.
        public static void Call(Action action)
        {
            try { action(); }
            catch (Exception e) { Report(e); }
        }

        // Builds the scene at once: every object not kept by DontDestroyOnLoad goes first.
        public static void LoadScene(string name)
        {
            Action build;
            if (!Scenes.TryGetValue(name ?? "", out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject go in AllObjects.Where(g => g.transform.parent == null && !g.keptOnLoad).ToList())
                DestroyNow(go);
            int first = behaviours.Count;
            building = true;
            try { build(); }
            finally { building = false; }
            Application.loadedLevelName = name;
            Print("[scene] " + name);
            foreach (MonoBehaviour b in behaviours.Skip(first).ToList())
                FillSerializedDefaults(b);
            foreach (GameObject go in AllObjects.Where(g => g.transform.parent == null).ToList())
                Refresh(go);
        }

        // As Unity's scene loading leaves them: public strings and arrays are never null.
        static void FillSerializedDefaults(MonoBehaviour b)
        {
            // Only public string and array fields are filled here. Unity's scene loading also
            // fills [SerializeField] private fields, List<T> fields and serializable class fields.
            foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (f.GetValue(b) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(b, "");
                else if (f.FieldType.IsArray) f.SetValue(b, Array.CreateInstance(f.FieldType.GetElementType(), 0));
            }
        }

        // Calls Awake, OnEnable and OnDisable for the behaviours under go whose state changed.
        internal static void Refresh(GameObject go)
        {
            if (building || go.destroyed) return;
            bool nowLive = go.activeInHierarchy;
            if (nowLive != go.live)
            {
                go.live = nowLive;
                foreach (Component c in go.components.ToList()) c.Activated(nowLive);
                if (!nowLive) foreach (Coroutine c in coroutines) if (c.owner.gameObject == go) c.done = true;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (nowLive && !b.awoken)
                {
                    b.awoken = true;
                    Send(b, "Awake");
                }
                bool on = nowLive && b.enabled && !b.destroyed;
                if (on && !b.onEnabled)
                {
                    b.onEnabled = true;
                    Send(b, "OnEnable");
                }
                else if (!on && b.onEnabled)
                {
                    b.onEnabled = false;
                    Send(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.children.ToList())
                Refresh(child.gameObject);
        }

        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        internal static MethodInfo FindMethod(Type type, string name)
        {
            Dictionary<string, MethodInfo> known;
            if (!methods.TryGetValue(type, out known)) methods[type] = known = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (!known.TryGetValue(name, out m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                        .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                known[name] = m;
            }
            return m;
        }

        static void Send(MonoBehaviour b, string message)
        {
            MethodInfo m = FindMethod(b.GetType(), message);
            // Only zero-parameter methods are invoked. A message method returning IEnumerator is
            // invoked, but its enumerator is dropped, so its body never runs; Unity runs such a
            // Start as a coroutine.
            if (m != null && m.GetParameters().Length == 0) Call(() => m.Invoke(b, null));
        }

        static bool Live(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        public static void Frame()
        {
            frame++;
            time += Time.deltaTime;
            // Coroutines resume here before Start and Update. In Unity, a routine waiting on null
            // or WaitForSeconds resumes after Update and before LateUpdate.
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done || c.readyFrame > frame || c.waitingFor is WaitForEndOfFrame) continue;
                if (c.waitingFor is WaitForSeconds && time + 1e-6 < c.resumeAt) continue;
                Step(c);
            }
            foreach (MonoBehaviour b in behaviours.ToList())
            {
                if (!Live(b) || b.started) continue;
                b.started = true;
                Send(b, "Start");
            }
            // A pass calls the behaviours live when it began; one woken during it waits for the next frame.
            foreach (string pass in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour b in behaviours.Where(b => Live(b) && b.started).ToList()) if (Live(b)) Send(b, pass);
            EndOfFrame();
        }

        static void EndOfFrame()
        {
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.waitingFor is WaitForEndOfFrame) Step(c);
            foreach (Action a in endOfFrame.ToList()) Call(a);
            endOfFrame.Clear();
            foreach (Object o in destroyQueue.ToList())
            {
                if (o is GameObject) DestroyNow((GameObject)o);
                else if (o is Component) DestroyComponent((Component)o);
            }
            destroyQueue.Clear();
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        static void DestroyComponent(Component c)
        {
            // Neither OnDisable nor OnDestroy is sent when a component is destroyed here; Unity
            // sends both.
            c.destroyed = true;
            c.gameObject.components.Remove(c);
            foreach (Coroutine co in coroutines) if (co.owner == c) co.done = true;
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            // Destroying a GameObject here sends neither OnDisable nor OnDestroy to its behaviours
            // or its children's, unlike Unity.
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Coroutine c in coroutines) if (c.owner.gameObject == go) c.done = true;
            go.transform.SetParent(null);
            gameObjects.Remove(go);
            behaviours.RemoveAll(b => b.gameObject == go);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs the routine to its next yield and notes what it waits for.
        static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext())
                {
                    c.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                c.done = true;
                Report(e);
                return;
            }
            c.waitingFor = c.routine.Current;
            c.readyFrame = frame + 1;
            WaitForSeconds w = c.waitingFor as WaitForSeconds;
            if (w != null) c.resumeAt = time + w.seconds;
        }

        // Host lookup: "A/B/C" as GameObject.Find takes it; inactive objects too when asked.
        public static GameObject Find(string path, bool includeInactive)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.Trim('/').Split('/');
            foreach (GameObject go in AllObjects)
            {
                if (go.name != parts[parts.Length - 1] || (!includeInactive && !go.activeInHierarchy)) continue;
                Transform t = go.transform;
                int i = parts.Length - 2;
                while (i >= 0 && t.parent != null && t.parent.name == parts[i])
                {
                    t = t.parent;
                    i--;
                }
                if (i < 0 && (!rooted || t.parent == null)) return go;
            }
            return null;
        }
    }
}
