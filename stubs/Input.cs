/*
 * Stand-in for the Unity engine (not Unity's code): time, screen, input, camera and raycasts.
 * The host sets the input; the first touch also moves the mouse and presses button 0, as on a
 * phone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// This is fixed at 1/30 s here; Unity measures the real interval between frames.
        /// </summary>
        public static float deltaTime { get { return 1f / 30f; } }
    }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
        public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
    }

    public enum KeyCode { None, Escape, Space, Return, Backspace, Menu }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static bool mouseDown, mouseUp;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static Touch[] touches = new Touch[0];

        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// Only button 0 can ever be down or up here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        // Host: button 0 goes down (or up) at a screen point for the next frame.
        public static void PressMouse(Vector3 at, bool down)
        {
            mousePosition = at;
            if (down) mouseDown = true;
            else mouseUp = true;
        }

        // Host: the key goes down (or up) for the next frame.
        public static void PressKey(KeyCode key, bool down)
        {
            (down ? keysDown : keysUp).Add(key);
        }

        // Host: the fingers at these points, in this phase, for the next frame.
        public static void SetTouches(TouchPhase phase, params Vector2[] points)
        {
            touches = points.Select((p, i) => new Touch { fingerId = i, position = p, phase = phase }).ToArray();
            if (points.Length == 0) return;
            mousePosition = points[0];
            if (phase == TouchPhase.Began) mouseDown = true;
            if (phase == TouchPhase.Ended) mouseUp = true;
        }

        public static Vector2[] TouchPoints { get { return touches.Select(t => t.position).ToArray(); } }

        internal static void EndFrame()
        {
            mouseDown = mouseUp = false;
            keysDown.Clear();
            keysUp.Clear();
            if (touches.Any(t => t.phase == TouchPhase.Ended)) touches = new Touch[0];
            for (int i = 0; i < touches.Length; i++) touches[i].phase = TouchPhase.Stationary;
        }

        internal static void Clear()
        {
            EndFrame();
            touches = new Touch[0];
            mousePosition = Vector3.zero;
        }
    }

    public sealed class Camera : Behaviour
    {
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            // This takes the first enabled Camera on any active object and ignores tags, unlike
            // Unity, which returns the first enabled camera tagged MainCamera.
            get { return Engine.AllObjects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        // Orthographic maths: the screen spans 2 * size high and 2 * size * aspect wide.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // The orthographic flag is ignored, so this maths is orthographic even when the flag
            // is false; Unity uses a perspective projection then.
            Vector3 local = new Vector3((p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                (p.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            return ScreenToWorldPoint(new Vector3(v.x * Screen.width, v.y * Screen.height, v.z));
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            return new Vector3((local.x / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                (local.y / (2f * orthographicSize) + 0.5f) * Screen.height, local.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.rotation * Vector3.forward);
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;

        internal virtual bool Hit(Ray ray, out float distance) { distance = 0; return false; }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;

        // The box in the object's own space, the ray carried into it (an affine map keeps the ray's parameter).
        internal override bool Hit(Ray ray, out float distance)
        {
            distance = 0;
            Vector3 s = transform.lossyScale;
            if (s.x == 0 || s.y == 0 || s.z == 0) return false;
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
            float[] min = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
            float[] max = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
            double near = double.NegativeInfinity, far = double.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9)
                {
                    if (os[i] < min[i] || os[i] > max[i]) return false;
                    continue;
                }
                double t1 = (min[i] - os[i]) / ds[i], t2 = (max[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            if (far < Math.Max(near, 0)) return false;
            // A ray that starts inside the box hits at distance 0 here; Unity's raycasts report no
            // hit for a collider the ray starts inside.
            distance = (float)Math.Max(near, 0);
            return true;
        }
    }

    public static class Physics
    {
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject go in Engine.AllObjects.Where(g => g.activeInHierarchy).ToList())
                foreach (Collider c in go.components.OfType<Collider>())
                {
                    float d;
                    if (c.enabled && c.Hit(ray, out d) && d <= maxDistance)
                        hits.Add(new RaycastHit { collider = c, distance = d });
                }
            // The hits are sorted nearest first here; Unity's RaycastAll gives them in no
            // guaranteed order.
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
    }
}
