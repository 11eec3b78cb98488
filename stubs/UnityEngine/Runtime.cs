// Stand-in for Unity's engine (UnityEngine.dll): the player loop (Awake, OnEnable, Start, Update,
// LateUpdate, coroutines, end-of-frame destruction), scenes, Time, Input, Screen, Application,
// PlayerPrefs and Debug. The host (the program that plays Unity's part) drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // The routine starts even when the object is inactive. Unity logs an error that the
            // coroutine could not be started and does not run it.
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Advance();
            return co;
        }
        public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
        public void StopAllCoroutines()
        {
            foreach (var co in coroutines) co.done = true;
            coroutines.Clear();
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame : YieldInstruction { }

    public class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object waitingFor;
        float resumeAt;
        internal bool atEndOfFrame;
        int yieldedFrame = -1;
        bool yieldedAtEnd;

        // A yield is never resumed in the pass that made it: null waits for the next frame, and
        // WaitForEndOfFrame for the end of this frame (or the next, when yielded at the end).
        internal bool Ready(bool endPass) =>
            Time.frameCount > yieldedFrame || (endPass && !yieldedAtEnd);

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; stack.Push(routine); }

        // Whether what the routine yielded still holds it back this frame.
        internal bool Waiting()
        {
            switch (waitingFor)
            {
                case WaitForSeconds _: return Time.time < resumeAt;
                case Coroutine c: return !c.done;
                case AsyncOperation a: return !a.isDone;
                case WWW w: return !w.isDone;
                default: return false;
            }
        }

        internal void Advance()
        {
            while (!done)
            {
                if (owner.destroyed || !owner.gameObject || owner.gameObject.destroyed) { done = true; return; }
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { done = true; Debug.LogException(e); return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                waitingFor = y;
                yieldedFrame = Time.frameCount;
                yieldedAtEnd = Scene.inEndOfFrame;
                atEndOfFrame = y is WaitForEndOfFrame;
                if (y is WaitForSeconds w) resumeAt = Time.time + w.seconds;
                return;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int framesLeft = 3;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeSinceLevelLoad => time - Scene.levelLoadTime;
        public static int frameCount { get; internal set; }
        static float scale = 1f;
        public static float timeScale { get => scale; set => scale = value < 0 ? 0 : value; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed values that the host sets, not the size of a real screen or window as
        /// Unity reports it.
        /// </summary>
        public static int width { get; internal set; } = 1080;
        public static int height { get; internal set; } = 1920;
    }

    public static class Debug
    {
        public static event Action<string> logged;
        public static void Log(object message) => logged?.Invoke(message?.ToString());
        public static void LogError(object message) => logged?.Invoke("error: " + message);
        public static void LogException(Exception e) { Scene.errors.Add(e); logged?.Invoke("exception: " + e); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the life of the process, and Host.Reset clears them.
        /// Unity saves PlayerPrefs so that they outlast the application.
        /// </summary>
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => store.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => store.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => store.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => store[key] = value;
        public static void SetFloat(string key, float value) => store[key] = value;
        public static void SetString(string key, string value) => store[key] = value;
        public static bool HasKey(string key) => store.ContainsKey(key);
        public static void DeleteKey(string key) => store.Remove(key);
        public static void DeleteAll() => store.Clear();
    }

    public static class Application
    {
        public static int loadedLevel => Scene.current;
        public static string loadedLevelName => Scene.current >= 0 ? Scene.names[Scene.current] : "";
        public static void LoadLevel(string name) => Scene.pendingLoad = Scene.IndexOf(name);
        public static void LoadLevel(int index) => Scene.pendingLoad = index;
        public static AsyncOperation LoadLevelAsync(string name) => LoadLevelAsync(Scene.IndexOf(name));
        public static AsyncOperation LoadLevelAsync(int index)
        {
            var op = new AsyncOperation();
            Scene.asyncLoads.Add((op, index));
            return op;
        }
        // Nothing is rendered: the shot is a blank 1x1 PNG.
        public static void CaptureScreenshot(string filename, int superSize = 0) =>
            File.WriteAllBytes(filename, Texture2D.BlankPng);
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        internal static Touch[] currentTouches = new Touch[0];
        internal static readonly HashSet<string> keysDown = new HashSet<string>();
        public static Touch[] touches => (Touch[])currentTouches.Clone();
        public static int touchCount => currentTouches.Length;
        public static bool simulateMouseWithTouches = true;
        /// <summary>
        /// An unknown key name reads as false in this stub. Unity throws an ArgumentException for a
        /// key name it does not know.
        /// </summary>
        public static bool GetKeyDown(string name) => keysDown.Contains(name);
    }

    // The player loop and the scene list. Internal: the host drives it through Host.
    internal static class Scene
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<string> names = new List<string>();
        internal static readonly List<Action> builders = new List<Action>();
        internal static readonly List<(AsyncOperation op, int index)> asyncLoads = new List<(AsyncOperation, int)>();
        internal static readonly List<Exception> errors = new List<Exception>();
        internal static int current = -1;
        internal static int? pendingLoad;
        internal static bool building;
        internal static bool inEndOfFrame;
        internal static float levelLoadTime;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static int IndexOf(string name)
        {
            int i = names.IndexOf(name);
            // A name not in the build list throws here. Unity instead logs an error that the scene
            // cannot be loaded and goes on.
            if (i < 0) throw new ArgumentException("Scene '" + name + "' is not in the build list");
            return i;
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (Type t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        // Calls a message by its exact name; an IEnumerator result runs as a coroutine.
        internal static void Send(MonoBehaviour mb, string name, object arg = null)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return;
            object result;
            try
            {
                result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : new object[0]);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return;
            }
            if (result is IEnumerator routine && !mb.destroyed) mb.StartCoroutine(routine);
        }

        static List<MonoBehaviour> Live() => objects.Where(g => !g.destroyed && g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => !m.destroyed && m.enabledFlag && m.awoken).ToList();

        internal static void Step(float dt)
        {
            // This frame runs no FixedUpdate, OnGUI or physics step, unlike Unity's player loop.
            Time.frameCount++;
            Time.unscaledTime += dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (var mb in Live()) if (!mb.started && Alive(mb)) { mb.started = true; Send(mb, "Start"); }
            foreach (var mb in Live()) if (mb.started && Alive(mb)) Send(mb, "Update");
            RunCoroutines(false);
            foreach (var a in objects.ToList().Where(g => !g.destroyed).SelectMany(g => g.components.OfType<Animator>()).ToList()) a.Advance(Time.deltaTime);
            foreach (var a in objects.ToList().Where(g => !g.destroyed).SelectMany(g => g.components.OfType<Animation>()).ToList()) a.Advance(Time.deltaTime);
            foreach (var mb in Live()) if (mb.started && Alive(mb)) Send(mb, "LateUpdate");
            RunCoroutines(true);
            ProcessAsyncLoads();
            FlushDestroyed();
            Input.currentTouches = new Touch[0];
            Input.keysDown.Clear();
            if (pendingLoad.HasValue) { int i = pendingLoad.Value; pendingLoad = null; Load(i); }
        }

        static bool Alive(MonoBehaviour mb) => !mb.destroyed && mb.enabledFlag && mb.gameObject.activeInHierarchy;

        static void RunCoroutines(bool endOfFrame)
        {
            inEndOfFrame = endOfFrame;
            foreach (var mb in objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                foreach (var co in mb.coroutines.ToList())
                {
                    if (co.done || co.atEndOfFrame != endOfFrame || !co.Ready(endOfFrame) || co.Waiting()) continue;
                    if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
                    co.atEndOfFrame = false;
                    co.Advance();
                }
            foreach (var mb in objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>()))
                mb.coroutines.RemoveAll(c => c.done);
            inEndOfFrame = false;
        }

        // An asynchronous load reports progress over a few frames, then loads (as Unity, whose
        // progress stops at 0.9 until the scene activates).
        static void ProcessAsyncLoads()
        {
            foreach (var (op, index) in asyncLoads.ToList())
            {
                op.framesLeft--;
                op.progress = Math.Min(0.9f, op.progress + 0.3f);
                if (op.framesLeft <= 0)
                {
                    asyncLoads.Remove((op, index));
                    pendingLoad = index;
                    op.progress = 1f;
                    op.isDone = true;
                }
            }
        }

        internal static void FlushDestroyed()
        {
            while (destroyQueue.Count > 0)
            {
                var batch = destroyQueue.ToList();
                destroyQueue.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                foreach (GameObject child in g.Tree().Reverse().ToList())
                {
                    foreach (var mb in child.components.OfType<MonoBehaviour>().ToList())
                    {
                        if (mb.awoken && mb.enabledFlag && child.activeInHierarchy) Send(mb, "OnDisable");
                        if (mb.awoken) Send(mb, "OnDestroy");
                        mb.StopAllCoroutines();
                        mb.destroyed = true;
                    }
                    foreach (var c in child.components) c.destroyed = true;
                    child.destroyed = true;
                    objects.Remove(child);
                }
                g.transform.SetParentRaw(null);
            }
            else if (o is Component c && !(c is Transform))
            {
                // A script destroyed on its own gets OnDisable but no OnDestroy in this stub,
                // unlike Unity, which calls OnDestroy on it as well.
                if (c is MonoBehaviour mb)
                {
                    if (mb.awoken && mb.enabledFlag && mb.gameObject.activeInHierarchy) Send(mb, "OnDisable");
                    mb.StopAllCoroutines();
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        internal static void Load(int index)
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) destroyQueue.Add(g);
            FlushDestroyed();
            asyncLoads.Clear();
            current = index;
            levelLoadTime = Time.time;
            // Unity sends OnLevelWasLoaded to the scripts after a level loads through this API.
            // This stub sends no such message.
            Build(builders[index]);
        }

        internal static void Build(Action builder)
        {
            building = true;
            var before = new HashSet<GameObject>(objects);
            try { builder(); }
            finally { building = false; }
            foreach (GameObject g in objects.Where(g => !before.Contains(g) && g.transform.parent == null).ToList()) g.Awaken();
        }
    }

    /// <summary>
    /// The host's side of the stand-in: what the program that plays Unity's part (the example
    /// and the tests) uses to register scenes, step frames, and give touches, keys and screen size.
    /// </summary>
    public static class Host
    {
        public static void AddScene(string name, Action build) { Scene.names.Add(name); Scene.builders.Add(build); }

        /// <summary>Loads a scene by build index now (as the player does at launch).</summary>
        public static void LoadScene(int index) => Scene.Load(index);

        /// <summary>Builds objects as part of the current scene: their Awake/OnEnable run after the builder.</summary>
        public static void Build(Action build) => Scene.Build(build);

        /// <summary>Plays one frame of dt seconds (unscaled).</summary>
        public static void Step(float dt = 1f / 60f) => Scene.Step(dt);

        public static void Run(float seconds, float dt = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += dt) Step(dt);
        }

        /// <summary>Makes the object (and its children) a prefab asset: out of the scene, copied by Instantiate.</summary>
        public static GameObject Prefab(GameObject go) { go.MakePrefab(); return go; }

        /// <summary>The clips PlayOneShot played on a source.</summary>
        public static IReadOnlyList<AudioClip> OneShots(AudioSource source) => source.oneShots;

        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }

        /// <summary>The touches Input.touches reports during the next frame.</summary>
        public static void Touch(params Touch[] touches) => Input.currentTouches = touches;

        /// <summary>A key pressed down during the next frame (Input.GetKeyDown).</summary>
        public static void PressKey(string name) => Input.keysDown.Add(name);

        /// <summary>The application pauses or resumes (OnApplicationPause to every script).</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (var mb in Scene.objects.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (mb.enabledFlag && !mb.destroyed) Scene.Send(mb, "OnApplicationPause", paused);
        }

        /// <summary>Exceptions the scripts threw (Unity logs them and goes on).</summary>
        public static List<Exception> Errors => Scene.errors;

        public static IEnumerable<GameObject> Objects => Scene.objects.Where(g => !g.destroyed).ToList();

        /// <summary>Raised by Reset: stand-ins with static state of their own clear it here.</summary>
        public static event Action Resetting;

        /// <summary>Clears everything: objects, scenes, time, input, PlayerPrefs and the stand-ins' state.</summary>
        public static void Reset()
        {
            Resetting?.Invoke();
            foreach (GameObject g in Scene.objects.ToList())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            Scene.objects.Clear(); Scene.destroyQueue.Clear(); Scene.names.Clear(); Scene.builders.Clear();
            Scene.asyncLoads.Clear(); Scene.errors.Clear(); Scene.current = -1; Scene.pendingLoad = null;
            Scene.levelLoadTime = 0;
            Time.time = 0; Time.unscaledTime = 0; Time.deltaTime = 0; Time.frameCount = 0; Time.timeScale = 1;
            Screen.width = 1080; Screen.height = 1920;
            Input.currentTouches = new Touch[0]; Input.keysDown.Clear(); Input.simulateMouseWithTouches = true;
            AudioListener.volume = 1; AudioListener.pause = false;
            EventSystems.EventSystem.current = null;
            PlayerPrefs.DeleteAll();
        }
    }
}
