// Stand-in for the engine's runtime (UnityEngine, UnityEngine.SceneManagement): the frame loop that
// the host drives, time, scenes built by the host's builders, PlayerPrefs kept in a file,
// Application, Input, Resources (blank placeholders) and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The engine's player loop, run by the host (and by tests) one frame at a time.</summary>
    public static class EngineLoop
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static int deferWake;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static float fixedClock;
        public static bool QuitRequested { get; internal set; }

        internal class Timer { public float due; public Action action; public Object owner; }

        internal static void Schedule(float delay, bool realtime, Action action, Object owner = null)
        {
            timers.Add(new Timer { due = Time.time + delay, action = action, owner = owner });
        }

        /// <summary>Calls a script's method by name (any access), as the engine's messages do; an
        /// exception is logged and the caller goes on.</summary>
        public static void Send(Behaviour b, string method, object arg = null)
        {
            var key = (b.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null) return;
            try
            {
                var ps = m.GetParameters();
                object r = m.Invoke(b, ps.Length == 0 ? null : new[] { arg != null && !ps[0].ParameterType.IsInstanceOfType(arg) ? Convert.ChangeType(arg, ps[0].ParameterType) : arg });
                if (r is System.Collections.IEnumerator e && b is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException && e.InnerException != null ? e.InnerException : e); }
        }

        internal static IEnumerable<GameObject> AllObjects()
        {
            var stack = new Stack<Transform>(roots.Where(r => !r.destroyed).Select(r => r.transform).Reverse());
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        /// <summary>Runs frames for the given time of game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Round(seconds / FrameTime); i < n && !QuitRequested; i++) Frame();
        }

        /// <summary>One frame: fixed steps, Start, Update, coroutines, Invoke, LateUpdate, then the
        /// destroys and the scene load that are due.</summary>
        public static void Frame()
        {
            // Every frame lasts exactly FrameTime here, while Unity's deltaTime follows the real
            // time each frame took.
            Time.unscaledDeltaTime = FrameTime;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += FrameTime;
            fixedClock += Time.deltaTime;
            while (fixedClock >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedClock -= Time.fixedDeltaTime;
                foreach (var b in Live()) Send(b, "FixedUpdate");
                Physics.Step(Time.fixedDeltaTime);
                foreach (var co in coroutines.ToList()) if (co.fixedWait && !co.done) co.Step(null);
            }
            foreach (var b in Live()) if (!b.started && b.isActiveAndEnabled) { b.started = true; Send(b, "Start"); }
            foreach (var b in Live()) if (b.started) Send(b, "Update");
            foreach (var co in coroutines.ToList())
                if (!co.done && !co.fixedWait && (co.waiting == null || !co.waiting())) co.Step(null);
            coroutines.RemoveAll(c => c.done);
            foreach (var t in timers.ToList())
                if (t.due <= Time.time + 1e-5f && timers.Remove(t)) t.action();
            foreach (var b in Live()) if (b.started) Send(b, "LateUpdate");
            Input.EndFrame();
            SceneManager.LoadPending();
        }

        static List<Behaviour> Live()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.Where(b => b.isActiveAndEnabled).ToList();
        }

        /// <summary>OnApplicationPause to every script, as when the app goes to the background.</summary>
        public static void Pause(bool paused)
        {
            foreach (var b in behaviours.ToList()) if (!b.destroyed) Send(b, "OnApplicationPause", paused);
        }

        internal static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) go.Disable();
                DestroyTree(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go);
                kept.Remove(go);
            }
            else if (obj is Transform t) Destroy(t.gameObject);
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.awoken)
                {
                    if (b.isActiveAndEnabled) Send(b, "OnDisable");
                    Send(b, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (c is Behaviour b && b.awoken) Send(b, "OnDestroy");
                c.destroyed = true;
            }
            go.destroyed = true;
            foreach (var child in go.transform.children.ToList()) DestroyTree(child.gameObject);
        }

        /// <summary>Destroys every object and forgets all state, for a fresh start of the game.</summary>
        public static void Reset()
        {
            foreach (var go in roots.ToList()) Destroy(go);
            roots.Clear(); kept.Clear(); behaviours.Clear(); coroutines.Clear(); timers.Clear();
            deferWake = 0; fixedClock = 0; QuitRequested = false;
            Time.Reset();
            Input.EndFrame();
            SceneManager.Reset();
            Physics.Reset();
            OnePF.OpenIAB.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        internal static void Reset() { deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0; timeScale = 1; }
    }

    public enum RuntimePlatform { WindowsPlayer = 2, OSXPlayer = 1, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// Always false here, while Unity gives true when the game runs inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        /// <summary>
        /// Fixed at "1.0" here, while Unity returns the version set in the project's player
        /// settings.
        /// </summary>
        public static string version { get { return "1.0"; } }
        /// <summary>From the PERSISTENT_DATA_PATH environment variable, else a folder in the user's data.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "pool-game");
                Directory.CreateDirectory(p);
                return p;
            }
        }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
        public static void Quit() { Console.WriteLine("Application.Quit"); EngineLoop.QuitRequested = true; }
    }

    public static class SystemInfo
    {
        /// <summary>The same on one machine from run to run.</summary>
        public static string deviceUniqueIdentifier { get { return Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); } }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1280 by 720 in writable fields, where Unity reports the real display size
        /// through read-only properties.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    /// <summary>Kept in playerprefs.json in Application.persistentDataPath, read again when that
    /// folder changes.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static Dictionary<string, string> Values
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "playerprefs.json");
                if (values == null || loadedFrom != file)
                {
                    loadedFrom = file;
                    values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
                }
                return values;
            }
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        /// <summary>
        /// Each change is written to the file at once, while Unity keeps changes in memory until
        /// Save is called or the app quits.
        /// </summary>
        public static void SetString(string key, string value) { Values[key] = value; Save(); }
        public static void Save() { File.WriteAllText(loadedFrom ?? Path.Combine(Application.persistentDataPath, "playerprefs.json"), JsonSerializer.Serialize(Values)); }
        internal static IReadOnlyDictionary<string, string> All { get { return Values; } }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    /// <summary>The host sets the mouse and keys for the coming frame; down and up last one frame.</summary>
    public static class Input
    {
        /// <summary>
        /// A writable field set by the host, where Unity's mousePosition is read-only and follows
        /// the real pointer.
        /// </summary>
        public static Vector3 mousePosition;
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool GetMouseButton(int button) { return held[button]; }
        public static bool GetMouseButtonDown(int button) { return down[button]; }
        public static bool GetMouseButtonUp(int button) { return up[button]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        internal static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && !held[button]) down[button] = true;
            if (!pressed && held[button]) up[button] = true;
            held[button] = pressed;
        }
        internal static void PressKey(KeyCode key) { keysDown.Add(key); }
        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) down[i] = up[i] = false;
            keysDown.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogException(Exception e)
        {
            string at = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Console.WriteLine(e.GetType().Name + ": " + e.Message + (at == null ? "" : " " + at));
        }
        /// <summary>
        /// The debug drawing calls and Break do nothing here; Unity draws these lines in the
        /// editor's scene view and pauses the editor on Break.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void Break() { }
    }

    /// <summary>Blank placeholders of the asked type, named after the path, one per path.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        /// <summary>
        /// This never returns null: a path with no asset still gives a blank object, while Unity
        /// returns null when nothing is found at the path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string key = typeof(T).Name + ":" + path;
            if (!loaded.TryGetValue(key, out Object o))
            {
                o = typeof(T) == typeof(GameObject) ? new GameObject(path) : (Object)Activator.CreateInstance(typeof(T), true);
                o.name = path;
                loaded[key] = o;
            }
            return (T)o;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal Func<bool> check;
        bool done;
        public bool isDone { get { return done || check != null && (done = check()); } internal set { done = value; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    /// <summary>Scenes are built in code by builders that the host registers by name. A load runs
    /// at the end of the frame: the roots not kept by DontDestroyOnLoad are destroyed, the builder
    /// creates the new objects, then they wake.</summary>
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static AsyncOperation pendingOp;
        public static string ActiveScene { get; private set; }

        public static void Register(string name, Action build) { builders[name] = build; }
        public static void LoadScene(string sceneName) { pending = sceneName; Console.WriteLine("LoadScene " + sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            return pendingOp = new AsyncOperation();
        }

        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            AsyncOperation op = pendingOp;
            pending = null; pendingOp = null;
            if (!builders.TryGetValue(name, out Action build)) { Debug.Log("Scene '" + name + "' is not built yet"); return; }
            foreach (var go in EngineLoop.roots.ToList()) if (!EngineLoop.kept.Contains(go)) EngineLoop.Destroy(go);
            Build(build);
            ActiveScene = name;
            if (op != null) op.isDone = true;
        }

        /// <summary>Runs a builder with waking held back, then wakes what it made, as a scene load
        /// does once every object's fields are set.</summary>
        public static void Build(Action build)
        {
            var before = new HashSet<GameObject>(EngineLoop.roots);
            EngineLoop.deferWake++;
            try { build(); }
            finally { EngineLoop.deferWake--; }
            foreach (var go in EngineLoop.roots.ToList()) if (!before.Contains(go)) go.Wake(true);
        }

        internal static void Reset() { pending = null; pendingOp = null; ActiveScene = null; }
    }
}
