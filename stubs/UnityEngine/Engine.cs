// Plain stand-in of the Unity engine (UnityEngine): the host's side. It keeps the loaded scene,
// runs frames (Awake, Start, 2D triggers, mouse events, Update, invokes, coroutines, tweens,
// destroys, scene loads), takes the pointer and keys, and holds the scenes and prefabs that the
// host registers. Nothing is rendered.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        internal static readonly List<Action<float>> tickers = new List<Action<float>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static int frame;
        internal static string pendingLoad;
        static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static GameObject pressed;

        /// <summary>Seconds of real time a frame lasts.</summary>
        public static float FrameTime = 1f / 60;
        public static string CurrentScene { get; private set; }
        public static readonly List<string> LoadedScenes = new List<string>();
        public static readonly List<string> Log = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static bool QuitRequested { get; internal set; }
        /// <summary>Called with each line the game logs; the example prints them.</summary>
        public static Action<string> OnLog;

        /// <summary>Empties the engine: no scene, no objects, fresh time, input, prefs and seed.</summary>
        public static void Reset(int seed = 0)
        {
            objects = new List<GameObject>();
            destroyQueue = new List<(Object, float)>();
            contacts = new HashSet<(Collider2D, Collider2D)>();
            foreach (var reset in resets) reset();
            scenes.Clear(); prefabs.Clear(); LoadedScenes.Clear(); Log.Clear(); Errors.Clear();
            frame = 0; pendingLoad = null; pressed = null; CurrentScene = null; QuitRequested = false;
            Time.Reset(); Input.Reset(); PlayerPrefs.DeleteAll(); Random.InitState(seed);
            Screen.width = 960; Screen.height = 640;
            AudioListener.pause = false;
        }
        internal static readonly List<Action> resets = new List<Action>();

        /// <summary>The host's look-up: a scene object by name, active or not.</summary>
        public static GameObject Find(string name) => objects.FirstOrDefault(o => !o.destroyed && o.name == name);

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        /// <summary>Makes the object an asset: out of the scene, never updated or found.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (var t in go.transform.Hierarchy()) { t.gameObject.asset = true; objects.Remove(t.gameObject); }
            return go;
        }
        public static void RegisterPrefab(string name, GameObject go) { prefabs[name] = Prefab(go); }

        /// <summary>Loads a registered scene now, as the engine does on start.</summary>
        public static void LoadScene(string name)
        {
            foreach (var go in objects.ToList())
                if (!go.keep && go.transform.parent == null) DestroyNow(go);
            CurrentScene = name;
            LoadedScenes.Add(name);
            Debug.Log("Scene loaded: " + name);
            scenes[name]();
        }

        /// <summary>Runs one frame of FrameTime seconds.</summary>
        public static void Step()
        {
            frame++;
            Time.Advance(FrameTime);
            Input.BeginFrame();
            foreach (var go in objects.ToList()) if (!go.destroyed) go.AwakeAll();
            foreach (var b in Live<Behaviour>().Where(b => b.awoken && !b.started && b.enabled).ToList())
                if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Messages.Call(b, "Start"); }
            Physics();
            Mouse();
            foreach (var b in Live<Behaviour>().ToList())
                if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Messages.Call(b, "Update");
            Delayed();
            foreach (var t in tickers.ToList()) t(Time.deltaTime);
            EndOfFrame();
        }

        /// <summary>Runs frames for this many seconds of real time.</summary>
        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Ceiling(seconds / FrameTime - 1e-4); i < n; i++) Step();
        }

        // The pointer, in world units of the main camera or in screen pixels.
        public static void Press(Vector3 world) { PressPixels(ToScreen(world)); }
        public static void Move(Vector3 world) { MovePixels(ToScreen(world)); }
        public static void Release() { Input.up = true; Step(); }
        public static void PressPixels(Vector3 px) { Input.mousePosition = px; Input.down = true; Input.held = true; Step(); }
        public static void MovePixels(Vector3 px) { Input.mousePosition = px; Step(); }
        /// <summary>Press and release at one place.</summary>
        public static void Tap(Vector3 world) { Press(world); Release(); }
        /// <summary>Press, move in steps of one frame each, release.</summary>
        public static void Drag(Vector3 from, Vector3 to, int steps = 10)
        {
            Press(from);
            for (int i = 1; i <= steps; i++) Move(Vector3.Lerp(from, to, (float)i / steps));
            Release();
        }
        public static void Key(KeyCode key) { Input.keys.Add(key); Step(); }
        static Vector3 ToScreen(Vector3 world) => Camera.main.WorldToScreenPoint(world);

        /// <summary>Runs a library's call into the game; an exception is logged, as the engine does.</summary>
        internal static void Guard(Action a)
        {
            try { a(); }
            catch (Exception ex) { Debug.LogError(ex.ToString()); }
        }

        internal static IEnumerable<T> Live<T>() where T : Component =>
            objects.ToList().Where(o => !o.destroyed).SelectMany(o => o.components.OfType<T>().ToList()).Where(c => !c.destroyed);

        static void Send(GameObject go, string message, params object[] args)
        {
            if (go.destroyed) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed) Messages.Call(b, message, args);
        }

        static void Physics()
        {
            var live = Live<Collider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if (live[i].gameObject != live[j].gameObject && live[i].Overlaps(live[j])) now.Add((live[i], live[j]));
            foreach (var (a, b) in contacts.Where(p => !now.Contains(p)).ToList())
            {
                if (a.gameObject.activeInHierarchy) Send(a.gameObject, "OnTriggerExit2D", b);
                if (b.gameObject.activeInHierarchy) Send(b.gameObject, "OnTriggerExit2D", a);
            }
            foreach (var p in now)
            {
                var message = contacts.Contains(p) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(p.Item1.gameObject, message, p.Item2);
                Send(p.Item2.gameObject, message, p.Item1);
            }
            contacts = now;
        }

        static void Mouse()
        {
            var cam = Camera.main;
            GameObject hit = null;
            if (cam != null)
            {
                var p = cam.ScreenToWorldPoint(Input.mousePosition);
                hit = Live<Collider2D>().Where(c => c.enabled && c.gameObject.activeInHierarchy && c.OverlapPoint(p))
                    .OrderBy(c => c.transform.position.z).Select(c => c.gameObject).FirstOrDefault();
            }
            if (Input.down) { pressed = hit; if (hit != null) Send(hit, "OnMouseDown"); }
            else if (Input.held && pressed != null) Send(pressed, "OnMouseDrag");
            if (Input.up && pressed != null)
            {
                var p = pressed;
                pressed = null;
                Send(p, "OnMouseUp");
                if (hit == p) Send(p, "OnMouseUpAsButton");
            }
        }

        static void Delayed()
        {
            foreach (var b in Live<MonoBehaviour>().ToList())
            {
                foreach (var inv in b.invokes.Where(i => i.at <= Time.time).ToList())
                {
                    if (b.destroyed || !b.invokes.Remove(inv)) continue;
                    if (!Messages.Call(b, inv.name)) Debug.LogError("Invoke: no method " + inv.name + " on " + b.GetType().Name);
                }
                if (b.gameObject.activeInHierarchy)
                    foreach (var c in b.coroutines.ToList())
                        if (c.Ready && !b.destroyed && b.coroutines.Contains(c)) c.Advance();
                b.coroutines.RemoveAll(c => c.done);
            }
        }

        static void EndOfFrame()
        {
            var due = destroyQueue.Where(d => d.at <= Time.time).ToList();
            destroyQueue.RemoveAll(d => d.at <= Time.time);
            foreach (var (o, _) in due)
            {
                if (o.destroyed) continue;
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c && !(c is Transform)) { c.destroyed = true; c.gameObject.components.Remove(c); CallDestroy(c); }
                else if (!(o is Component)) o.destroyed = true;
            }
            if (pendingLoad != null) { var name = pendingLoad; pendingLoad = null; LoadScene(name); }
            Input.EndFrame();
        }

        static void DestroyNow(GameObject root)
        {
            root.transform.SetParent(null, false);
            var gone = root.transform.Hierarchy().Select(t => t.gameObject).ToHashSet();
            foreach (var (a, b) in contacts.Where(p => gone.Contains(p.Item1.gameObject) || gone.Contains(p.Item2.gameObject)).ToList())
            {
                contacts.Remove((a, b));
                if (!gone.Contains(a.gameObject)) Send(a.gameObject, "OnTriggerExit2D", b);
                if (!gone.Contains(b.gameObject)) Send(b.gameObject, "OnTriggerExit2D", a);
            }
            foreach (var t in root.transform.Hierarchy().ToList())
            {
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
                foreach (var c in t.gameObject.components) { c.destroyed = true; CallDestroy(c); }
            }
        }
        static void CallDestroy(Component c)
        {
            if (c is MonoBehaviour b) { b.invokes.Clear(); b.coroutines.Clear(); if (b.awoken) Messages.Call(b, "OnDestroy"); }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        internal static void Reset() { timeScale = 1; time = 0; deltaTime = 0; unscaledTime = 0; }
        internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; unscaledTime += dt; }
    }

    /// <summary>
    /// Only None and Escape exist here, while Unity's KeyCode names every key and mouse button.
    /// </summary>
    public enum KeyCode { None, Escape }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool down, up, held, frameDown, frameUp;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), frameKeys = new HashSet<KeyCode>();
        internal static void Reset() { mousePosition = Vector3.zero; down = up = held = frameDown = frameUp = false; keys.Clear(); frameKeys.Clear(); }
        internal static void BeginFrame() { frameDown = down; frameUp = up; frameKeys = new HashSet<KeyCode>(keys); keys.Clear(); }
        internal static void EndFrame() { if (up) held = false; down = up = false; }
        /// <summary>
        /// Only button 0 is ever reported pressed or released here; Unity also reports the right
        /// (1) and middle (2) buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && frameDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && frameUp;
        public static bool GetKeyDown(KeyCode key) => frameKeys.Contains(key);
    }

    public static class Screen
    {
        /// <summary>
        /// These are plain fields fixed at 960 by 640 unless the host changes them; in Unity they
        /// are read-only and give the real window size in pixels.
        /// </summary>
        public static int width = 960, height = 640;
    }

    public static class Application
    {
        /// <summary>Loads at the end of the frame; an unknown scene is reported and nothing loads.</summary>
        public static void LoadLevel(string name)
        {
            if (name != null && Engine.scenes.ContainsKey(name)) Engine.pendingLoad = name;
            else Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered");
        }
        public static void Quit() { Engine.QuitRequested = true; Debug.Log("Application.Quit"); }
        /// <summary>The app's own writable folder: here one under this machine's temp folder, made on first use.</summary>
        public static string persistentDataPath => System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "persistentData")).FullName;
    }

    /// <summary>
    /// Values live only in memory and Engine.Reset clears them; Unity writes them to disk so they
    /// survive between runs, and it also stores floats and strings.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => ints.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static bool HasKey(string key) => ints.ContainsKey(key);
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Resources
    {
        /// <summary>
        /// Only prefabs the host registered are found, looked up by exact name; Unity loads assets
        /// from the project's Resources folders.
        /// </summary>
        public static Object Load(string path) => Engine.prefabs.TryGetValue(path, out var go) ? go : null;
        /// <summary>
        /// The type argument is ignored here, so any registered prefab comes back; Unity returns
        /// only an asset of that type.
        /// </summary>
        public static Object Load(string path, Type type) => Load(path);
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message?.ToString()); }
        public static void LogError(object message) { Engine.Errors.Add(message?.ToString()); Write("ERROR " + message); }
        static void Write(string line) { Engine.Log.Add(line); Engine.OnLog?.Invoke(line); }
    }
}
