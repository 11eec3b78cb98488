// Stand-in for Unity's engine (UnityEngine.dll): the built-in components the scripts use. Audio,
// rendering, cameras, particles, textures and legacy GUI keep the values set on them; nothing is
// heard or drawn. The Animator is a parameter store with the state the host plays (there is no
// controller, no blending).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>
        /// Every clip reports a length of 1 s in this stub; in Unity, length is the clip's actual
        /// duration.
        /// </summary>
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        internal bool paused;
        internal List<AudioClip> oneShots = new List<AudioClip>();
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; paused = false; }
        public void Stop() { isPlaying = false; paused = false; }
        public void Pause() { if (isPlaying) { isPlaying = false; paused = true; } }
        public void UnPause() { if (paused) { isPlaying = true; paused = false; } }
        public void PlayOneShot(AudioClip clip, float volumeScale = 1f) => oneShots.Add(clip);
    }

    public static class AudioListener
    {
        public static float volume = 1f;
        public static bool pause;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Texture : Object
    {
        public virtual int width { get; set; } = 64;
        public virtual int height { get; set; } = 64;
    }

    public class Texture2D : Texture
    {
        // A blank 1x1 PNG: what stands for any image here.
        internal static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, name = texture?.name };
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class Camera : Behaviour
    {
        public float nearClipPlane = 0.3f;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
        public bool isPlaying { get; private set; } = true;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    // Legacy animation: a clip plays for its length (1 s unless the host says otherwise).
    public class Animation : Behaviour
    {
        public float clipLength = 1f;
        string playing;
        float left;
        public bool isPlaying => playing != null;
        public bool IsPlaying(string name) => playing == name;
        /// <summary>
        /// Any name plays for clipLength seconds and true is returned; in Unity, Play returns false
        /// when the component has no clip of that name.
        /// </summary>
        public bool Play(string name) { playing = name; left = clipLength; return true; }
        public void Stop() => playing = null;
        internal void Advance(float dt)
        {
            if (playing == null || !enabledFlag) return;
            left -= dt;
            if (left <= 0) playing = null;
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;

        // The screen rectangle: the transform's position is the centre in viewport units, its
        // scale the size as a share of the screen.
        public bool HitTest(Vector3 screenPosition)
        {
            Vector3 p = transform.position, s = transform.localScale;
            float w = Screen.width, h = Screen.height;
            return enabled && gameObject.activeInHierarchy &&
                new Rect(p.x * w - s.x * w / 2, p.y * h - s.y * h / 2, s.x * w, s.y * h).Contains(screenPosition);
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class WWW : IDisposable
    {
        readonly int frame = Time.frameCount;
        public string url { get; }
        public WWW(string url) { this.url = url; }
        public bool isDone => Time.frameCount > frame;
        public string error => null;
        public string text => "";
        // Nothing is downloaded: the picture is a blank texture of the usual profile size.
        public Texture2D texture => new Texture2D(128, 128) { name = url };
        public void Dispose() { }
    }

    public struct AnimatorStateInfo
    {
        internal string path;
        internal float time;
        internal float len;
        public int fullPathHash => path == null ? 0 : Animator.StringToHash(path);
        public int shortNameHash => path == null ? 0 : Animator.StringToHash(path.Substring(path.IndexOf('.') + 1));
        public int nameHash => fullPathHash;
        public float normalizedTime => len > 0 ? time / len : 0;
        public float length => len;
        public bool IsName(string name) => path != null && (name == path || name == path.Substring(path.IndexOf('.') + 1));
    }

    public struct AnimatorTransitionInfo
    {
        internal string name;
        internal float time;
        public int fullPathHash => name == null ? 0 : Animator.StringToHash(name);
        public int nameHash => fullPathHash;
        public float normalizedTime => time;
    }

    public class Animator : Behaviour
    {
        internal class Parameters
        {
            internal Dictionary<string, object> values = new Dictionary<string, object>();
            internal Parameters Copy() => new Parameters { values = new Dictionary<string, object>(values) };
        }

        internal Parameters parameters = new Parameters();
        public float speed = 1f;
        /// <summary>
        /// All states last stateLength (1 s by default), so at speed 1 normalizedTime reaches 1
        /// after one second. In Unity, each state's length comes from its clip.
        /// </summary>
        public float stateLength = 1f;
        string state, next;
        float stateTime, transitionTime, transitionDuration, nextOffset;

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }

        T Get<T>(string name) => parameters.values.TryGetValue(name, out var v) && v is T t ? t : default;
        public bool GetBool(string name) => Get<bool>(name);
        public int GetInteger(string name) => Get<int>(name);
        public float GetFloat(string name) => Get<float>(name);
        public void SetBool(string name, bool value) => parameters.values[name] = value;
        public void SetInteger(string name, int value) => parameters.values[name] = value;
        public void SetFloat(string name, float value) => parameters.values[name] = value;
        /// <summary>
        /// A trigger is a bool left true until ResetTrigger, and nothing here clears it on its own.
        /// In Unity, a transition that fires on a trigger clears it.
        /// </summary>
        public void SetTrigger(string name) => parameters.values[name] = true;
        public void ResetTrigger(string name) => parameters.values[name] = false;

        static string Path(string name) => name.Contains('.') ? name : "Base Layer." + name;

        /// <summary>
        /// The layer argument is ignored; only one state is tracked.
        /// </summary>
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f)
        {
            state = Path(stateName); next = null;
            stateTime = normalizedTime * stateLength;
        }

        public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = 0f)
        {
            if (state == null) { Play(stateName, layer, normalizedTime); return; }
            next = Path(stateName);
            transitionTime = 0;
            this.transitionDuration = transitionDuration * stateLength;
            nextOffset = normalizedTime * stateLength;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { path = state, time = stateTime, len = stateLength };
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layer) => new AnimatorStateInfo { path = next, time = nextOffset + transitionTime, len = stateLength };
        public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layer) =>
            next == null ? default : new AnimatorTransitionInfo { name = state + " -> " + next, time = transitionDuration > 0 ? transitionTime / transitionDuration : 1 };
        public bool IsInTransition(int layer) => next != null;

        internal void Advance(float dt)
        {
            if (!enabledFlag || !gameObject.activeInHierarchy || state == null) return;
            dt *= speed;
            stateTime += dt;
            if (next == null) return;
            transitionTime += dt;
            if (transitionTime >= transitionDuration)
            {
                state = next; next = null;
                stateTime = nextOffset + transitionTime;
            }
        }
    }
}
