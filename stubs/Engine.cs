// Stand-in for the Unity engine (UnityEngine): the frame loop, scene loading and the engine's static services.
// The host drives it: it gives the scene builder and the placeholder maker, and runs the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> behaviours = new List<Component>();
        internal static readonly HashSet<Component> started = new HashSet<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        static readonly List<Component> toAwake = new List<Component>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool deferAwake;
        static double fixedTime;
        internal static bool makingAssets;
        internal static bool sceneToLoad;
        public static double time { get; private set; }
        static int frameCount;
        static bool inFrame;

        /// <summary>Builds scene 0; called at the start and for SceneManager.LoadScene(0).</summary>
        public static Action sceneBuilder;
        /// <summary>Makes the placeholder asset for a Resources path and type, or null.</summary>
        public static Func<string, Type, Object> assetMaker;
        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;

        /// <summary>The scene's objects, in creation order.</summary>
        public static IEnumerable<GameObject> sceneObjects { get { return objects.Where(o => o.alive); } }

        /// <summary>Forgets everything, as a new start of the program would.</summary>
        public static void Reset()
        {
            Unload();
            Resources.cache.Clear();
            DG.Tweening.Tweener.active.Clear();
            Input.held.Clear();
            Input.pressed.Clear();
            Input.mouseHeld = Input.mousePressed = false;
            Time.timeScale = 1;
            Application.targetFrameRate = -1;
            quit = sceneToLoad = false;
            frameCount = 0;
            time = fixedTime = 0;
        }

        static void Unload()
        {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            behaviours.Clear();
            started.Clear();
            coroutines.Clear();
            toDestroy.Clear();
        }

        /// <summary>Destroys every scene object and builds scene 0; Awake runs once the scene is whole.</summary>
        public static void LoadScene()
        {
            Unload();
            deferAwake = true;
            try { sceneBuilder(); }
            finally { deferAwake = false; }
            AwakeAll();
        }

        static void AwakeAll()
        {
            var list = toAwake.ToArray();
            toAwake.Clear();
            foreach (var c in list) Call(c, "Awake");
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour) behaviours.Add(c);
            if (deferAwake) toAwake.Add(c);
            else Call(c, "Awake");
        }

        // A deep copy: components copied with their public fields; Awake of the copies once the copy is whole.
        internal static GameObject Copy(GameObject original)
        {
            bool defer = deferAwake;
            deferAwake = true;
            var copy = CopyTree(original);
            copy.name = original.name + "(Clone)";
            deferAwake = defer;
            if (!defer) AwakeAll();
            return copy;
        }

        static GameObject CopyTree(GameObject original)
        {
            var copy = new GameObject(original.name) { layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            copy.transform.localScale = original.transform.localScale;
            foreach (var c in original.components)
            {
                if (c is Transform) continue;
                var n = copy.AddComponent(c.GetType());
                // Only public instance fields are copied, and references still point at the
                // original's objects. Unity's Instantiate copies serialized fields, including
                // private ones marked SerializeField, and points references within the copied
                // hierarchy at the copies.
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    f.SetValue(n, f.GetValue(c));
            }
            foreach (var child in original.transform.children.ToArray())
                CopyTree(child.gameObject).transform.parent = copy.transform;
            return copy;
        }

        static bool Runs(Component c)
        {
            return c.alive && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        }

        /// <summary>One frame: Start, Update, FixedUpdate per 0.02 s, coroutines, tweens, then destroys and a scene load.</summary>
        public static void Frame()
        {
            frameCount++;
            inFrame = true;
            // With no target frame rate, each frame is a fixed 1/60 s of game time scaled by
            // timeScale, whereas Unity measures the real time between frames.
            float dt = (Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60) * Time.timeScale;
            time += dt;
            Time.deltaTime = dt;
            var list = behaviours.ToArray();
            foreach (var c in list)
                if (!started.Contains(c) && Runs(c)) { started.Add(c); Call(c, "Start"); }
            foreach (var c in list)
                if (started.Contains(c) && Runs(c)) Call(c, "Update");
            // FixedUpdate runs after Update within a frame here; Unity runs its fixed steps before
            // Update.
            fixedTime += dt;
            while (fixedTime >= 0.02 - 1e-7)
            {
                fixedTime -= 0.02;
                Time.deltaTime = 0.02f;
                foreach (var c in behaviours.ToArray())
                    if (started.Contains(c) && Runs(c)) Call(c, "FixedUpdate");
                Time.deltaTime = dt;
            }
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (!co.owner.alive || !co.owner.gameObject.activeInHierarchy) co.done = true;
                else if (frameCount >= co.frame && time >= co.until - 1e-6) Step(co);
            }
            coroutines.RemoveAll(co => co.done);
            DG.Tweening.Tweener.StepAll(dt);
            EndOfFrame();
            inFrame = false;
        }

        static void EndOfFrame()
        {
            foreach (var go in toDestroy.ToArray())
            {
                if (!(go.transform.parent is null)) go.transform.parent.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            toDestroy.Clear();
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(c => !c.alive);
            if (sceneToLoad)
            {
                sceneToLoad = false;
                LoadScene();
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (var child in go.transform.children) MarkDestroyed(child.gameObject);
        }

        // Runs the coroutine to its next yield: null or a number waits a frame, WaitForSeconds that much game time.
        // Started by a command between frames, it waits past the frame that comes next, as a button's handler runs inside it.
        internal static void Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext()) { co.done = true; return; }
            }
            catch (Exception e)
            {
                co.done = true;
                Report(co.owner.GetType().Name + "." + co.name, e);
                return;
            }
            co.frame = frameCount + (inFrame ? 1 : 2);
            co.until = co.routine.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        internal static void Call(Component c, string name)
        {
            var key = (c.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (m != null) Call(c, m, null);
        }

        /// <summary>Calls a script's method; an exception is printed and the frame goes on, as Unity's console does.</summary>
        public static void Call(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Report(m.DeclaringType.Name + "." + m.Name, e.InnerException); }
        }

        internal static void Report(string where, Exception e)
        {
            Console.WriteLine("exception in " + where + ": " + e.Message);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Only a Chinese UI culture on the machine gives ChineseSimplified and anything else gives
        /// English, whereas Unity reports the system language itself.
        /// </summary>
        public static SystemLanguage systemLanguage = CultureInfo.CurrentUICulture.Name.StartsWith("zh") ? SystemLanguage.ChineseSimplified : SystemLanguage.English;
        public static void Quit() { Engine.quit = true; }
    }

    public enum SystemLanguage { English, ChineseSimplified, ChineseTraditional }

    public static class Screen
    {
        /// <summary>
        /// The screen is a fixed 800 × 1280 here; Unity reports the real size.
        /// </summary>
        public static int width = 800;
        public static int height = 1280;
    }

    /// <summary>
    /// Only five keys exist here; Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { A, Q, S, Space, Escape }

    /// <summary>Keys and the pointer, set by the host for each frame.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        public static bool mouseHeld, mousePressed;
        public static Vector3 mousePosition = new Vector3(400, 640);
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
        /// <summary>
        /// Only button 0 is ever down here; Unity reports the other mouse buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mousePressed; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public static class RenderSettings
    {
        public static Color fogColor;
    }

    /// <summary>Kept in memory, and in a file when the host names one (read at start, written on each change).</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);
        static string file;

        public static IEnumerable<KeyValuePair<string, object>> all { get { return values; } }

        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t');
                if (p.Length < 3) continue;
                values[p[0]] = p[1] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                    : p[1] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
            }
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            // Each change is written to the file at once, whereas Unity writes on PlayerPrefs.Save
            // or when quitting.
            Save();
        }

        static void Save()
        {
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s")
                + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        public static int GetInt(string key) { return values.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out var v) && v is float f ? f : 0f; }
        public static string GetString(string key) { return values.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        // Text from Resources/PATH.txt next to the program; anything else from the host's placeholder maker.
        public static T Load<T>(string path) where T : Object
        {
            if (!cache.TryGetValue(path, out var asset))
            {
                if (typeof(T) == typeof(TextAsset))
                {
                    string f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                    asset = File.Exists(f) ? new TextAsset(File.ReadAllText(f)) : null;
                }
                else
                {
                    Engine.makingAssets = true;
                    try { asset = Engine.assetMaker?.Invoke(path, typeof(T)); }
                    finally { Engine.makingAssets = false; }
                }
                cache[path] = asset;
            }
            return asset as T;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Only scene 0 exists; it is loaded at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) { Engine.sceneToLoad = true; }
    }
}
