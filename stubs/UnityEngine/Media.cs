// Stand-in for what a Unity player sees and hears (Animation, Animator, AudioSource, AudioClip,
// AudioListener, Renderer, Material, AnimationCurve, Sprite) and for UnityEngine.UI's Text and
// Image: not Unity. No art: names stand for clips and sprites; what is heard goes to Host.Events.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Media components here only record state. Sounds and one-shots are registered with Host,
    /// Animation keeps the last clip name, Animator keeps named flags, and UI graphics hold a
    /// colour, text, sprite and clamped fill.
    /// </summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool mute;
        public bool playOnAwake = true;
        internal int startFrame;

        public bool isPlaying { get; private set; }

        /// <summary>Heard when not muted and both its volume and the listener's are above 0.</summary>
        internal bool heard { get { return !mute && volume > 0 && AudioListener.volume > 0 && !destroyed; } }

        public void Play()
        {
            if (clip == null) return;
            isPlaying = true;
            startFrame = Host.FrameCount;
            if (!Host.startedSounds.Contains(this)) Host.startedSounds.Add(this);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null) Host.oneShots.Add((this, oneShot));
        }

        /// <summary>
        /// The position is ignored here; Unity plays the clip from a temporary object placed there.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip oneShot, Vector3 position)
        {
            if (oneShot != null) Host.oneShots.Add((null, oneShot));
        }
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        string playing;

        public AnimationState this[string clipName]
        {
            get
            {
                if (!states.TryGetValue(clipName, out AnimationState state)) states[clipName] = state = new AnimationState();
                return state;
            }
        }

        public bool Play(string clipName) { playing = clipName; return true; }

        public void CrossFade(string clipName) { playing = clipName; }

        /// <summary>
        /// fadeLength is ignored and the clip counts as playing at once, whereas Unity blends over
        /// that time.
        /// </summary>
        public void CrossFade(string clipName, float fadeLength) { playing = clipName; }

        public bool IsPlaying(string clipName) { return playing == clipName; }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> values = new Dictionary<string, bool>();

        /// <summary>
        /// A trigger stays true until it is set otherwise; Unity resets a trigger once a transition
        /// consumes it.
        /// </summary>
        public void SetTrigger(string name) { values[name] = true; }

        public void SetBool(string name, bool value) { values[name] = value; }

        public bool GetBool(string name) { return values.TryGetValue(name, out bool v) && v; }
    }

    public class Material
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>(), scales = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string name, Vector2 value) { offsets[name] = value; }
        public void SetTextureScale(string name, Vector2 value) { scales[name] = value; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
        public Vector2 GetTextureScale(string name) { return scales.TryGetValue(name, out Vector2 v) ? v : new Vector2(1, 1); }
    }

    public class Renderer : Component
    {
        Material own;
        public Material material { get { return own ?? (own = new Material()); } }
    }

    /// <summary>A straight line between two keys, held flat past the ends.</summary>
    public class AnimationCurve
    {
        float startTime, startValue, endTime, endValue;

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve { startTime = timeStart, startValue = valueStart, endTime = timeEnd, endValue = valueEnd };
        }

        public float Evaluate(float time)
        {
            float t = Math.Clamp((time - startTime) / (endTime - startTime), 0f, 1f);
            return startValue + (endValue - startValue) * t;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        float fill = 1;
        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0f, 1f); } }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
