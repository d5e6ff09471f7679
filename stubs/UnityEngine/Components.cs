// Stand-in for the Unity engine's camera, animation, audio and rendering components. Nothing is drawn or heard:
// they keep the state the scripts set and read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
    }

    public struct AnimatorStateInfo { }

    public class StateMachineBehaviour : Object
    {
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        /// <summary>The state behaviours the host gives this animator; each gets OnStateUpdate every frame.</summary>
        public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

        internal override void Reset()
        {
            bools = new Dictionary<string, bool>(bools);
            floats = new Dictionary<string, float>(floats);
            behaviours = behaviours.Select(b => (StateMachineBehaviour)b.MemberwiseCloneOf()).ToList();
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out var b) && b;
        public void SetBool(string name, bool value) => bools[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out var f) ? f : 0;
        public void SetFloat(string name, float value) => floats[name] = value;

        internal void UpdateStates()
        {
            foreach (var b in behaviours)
                try { b.OnStateUpdate(this, new AnimatorStateInfo(), 0); }
                catch (System.Exception e) { Engine.Report(b.GetType().Name + ".OnStateUpdate", e); }
        }
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play here only sets isPlaying, which then never clears; Unity plays the default clip,
        /// returns false when there is none, and stops playing when the clip ends.
        /// </summary>
        public bool Play() => isPlaying = true;
    }

    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool playOnAwake = true;
        public AudioRolloffMode rolloffMode;
        public bool isPlaying { get; private set; }
        /// <summary>The clip of the last PlayOneShot, for the host to read.</summary>
        public AudioClip lastOneShot { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, unlike Unity, where it clears when a non-looping clip
        /// ends; PlayOneShot only records its clip and PlayClipAtPoint does nothing, while Unity
        /// plays both.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => lastOneShot = clip;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Material() { }
        public Material(Material source) { colors = new Dictionary<string, Color>(source.colors); }
        public void SetColor(string name, Color color) => colors[name] = color;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : new Color(0, 0, 0, 0);
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal override void Reset() { material = new Material(material); }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Button : Behaviour { }

    public class Slider : Behaviour
    {
        public float value;
    }
}
