/*
 * Stand-in for the Unity engine (not Unity's code): renderers, sprites, materials, text,
 * animations and particles hold the state the scripts set; nothing is drawn.
 */
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material ownMaterial;

        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";

        public Material material
        {
            get { return ownMaterial ?? (ownMaterial = new Material()); }
            set { ownMaterial = value; }
        }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public sealed class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public sealed class Sprite : Object
    {
        // The resource the sprite was loaded from (Resources.LoadAll).
        public string path { get; internal set; }
        public Texture2D texture { get; internal set; }

        // Host: a sprite of the example's own (its art is blank).
        public Sprite(string name) { this.name = name; path = name; }
    }

    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public sealed class AnimationState
    {
        public float speed { get; set; } = 1f;
    }

    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        // The clip last played, for the host's show.
        public string lastPlayed { get; private set; }

        public AnimationState this[string name]
        {
            get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; }
        }

        // Host: the clips the object's animation holds.
        public void AddClip(string name) { states[name] = new AnimationState(); }

        public bool Play(string animation)
        {
            if (!states.ContainsKey(animation)) return false;
            lastPlayed = animation;
            return true;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public sealed class Animator : Behaviour
    {
        // Host: the state each trigger leads to in this object's controller.
        public readonly Dictionary<string, string> controller = new Dictionary<string, string>();
        public string state { get; private set; } = "";
        public string lastTrigger { get; private set; }

        public void SetTrigger(string name)
        {
            lastTrigger = name;
            string next;
            if (controller.TryGetValue(name, out next)) state = next;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { state = state };
        }
    }

    public sealed class ParticleSystem : Component
    {
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                p.isPlaying = false;
        }

        // Alive while playing.
        public bool IsAlive(bool withChildren)
        {
            foreach (ParticleSystem p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                if (p.isPlaying) return true;
            return false;
        }

        internal override void Activated(bool nowLive)
        {
            if (nowLive && playOnAwake) Play();
        }
    }
}
