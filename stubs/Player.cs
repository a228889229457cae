// Stand-in for the Unity player loop and its static services: Time, Screen, Input, Application, PlayerPrefs, Resources, Debug.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    // What the host drives: the scene builder, the frames and the reports a user would notice.
    public static class Player
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> waitingAwake = new List<MonoBehaviour>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly HashSet<Renderer> shown = new HashSet<Renderer>();
        static long invocationCount;
        internal static bool building;
        internal static string levelToLoad;

        public static TextWriter Output = Console.Out;
        public static Func<string, bool> SceneBuilder;
        public static bool QuitRequested { get; internal set; }

        class Invocation
        {
            public MonoBehaviour behaviour;
            public string method;
            public double time;
            public long order;
        }

        public static void Report(string line) { Output.WriteLine(line); }

        public static void LoadScene(string name)
        {
            foreach (GameObject go in objects) Object.Destroy(go);
            objects.Clear();
            behaviours.Clear();
            invocations.Clear();
            shown.Clear();
            building = true;
            bool built = SceneBuilder(name);
            building = false;
            if (!built)
            {
                Report("error scene " + name + " is not in the build");
                return;
            }
            Application.loadedLevelName = name;
            foreach (MonoBehaviour behaviour in waitingAwake.ToArray()) behaviour.Send("Awake");
            waitingAwake.Clear();
            foreach (Renderer renderer in VisibleRenderers()) shown.Add(renderer);
            Report("scene " + name + " loaded");
        }

        internal static void Added(MonoBehaviour behaviour)
        {
            foreach (System.Reflection.FieldInfo field in behaviour.GetType().GetFields())
                if (field.FieldType == typeof(GUIStyle) && field.GetValue(behaviour) == null) field.SetValue(behaviour, new GUIStyle());
            behaviours.Add(behaviour);
            if (building) waitingAwake.Add(behaviour);
            else behaviour.Send("Awake");
        }

        // One frame of 1/30 s: Start, Update, the due Invokes, OnGUI, then a level load asked for in it.
        public static void Frame()
        {
            Time.clock += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Running())
            {
                if (behaviour.started) continue;
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (MonoBehaviour behaviour in Running())
                if (behaviour.started) behaviour.Send("Update");
            RunInvocations();
            GUI.BeginFrame();
            foreach (MonoBehaviour behaviour in Running()) behaviour.Send("OnGUI");
            Input.EndFrame();
            if (levelToLoad != null)
            {
                string name = levelToLoad;
                levelToLoad = null;
                LoadScene(name);
            }
            ReportVisibility();
        }

        static List<MonoBehaviour> Running()
        {
            return behaviours.FindAll(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy);
        }

        internal static void Schedule(MonoBehaviour behaviour, string method, float delay)
        {
            invocations.Add(new Invocation { behaviour = behaviour, method = method, time = Time.clock + delay, order = invocationCount++ });
        }

        internal static void Cancel(MonoBehaviour behaviour, string method)
        {
            invocations.RemoveAll(i => i.behaviour == (object)behaviour && (method == null || i.method == method));
        }

        static void RunInvocations()
        {
            long before = invocationCount;
            while (true)
            {
                Invocation next = null;
                foreach (Invocation i in invocations)
                    if (i.order < before && i.time <= Time.clock + 1e-6 && (next == null || i.time < next.time)) next = i;
                if (next == null) return;
                invocations.Remove(next);
                if (!next.behaviour.destroyed) next.behaviour.Send(next.method);
            }
        }

        internal static List<Renderer> VisibleRenderers()
        {
            List<Renderer> visible = new List<Renderer>();
            foreach (GameObject go in objects)
            {
                Renderer renderer = go.renderer;
                if (renderer && renderer.enabled && go.activeInHierarchy) visible.Add(renderer);
            }
            return visible;
        }

        static void ReportVisibility()
        {
            List<Renderer> visible = VisibleRenderers();
            foreach (Renderer renderer in visible)
                if (shown.Add(renderer)) Report("shown " + renderer.path);
            foreach (Renderer renderer in new List<Renderer>(shown))
                if (!visible.Contains(renderer))
                {
                    shown.Remove(renderer);
                    Report("hidden " + renderer.path);
                }
        }
    }

    public static class Time
    {
        internal static double clock;

        /// <summary>
        /// Always 1/30 s; in Unity deltaTime is the measured length of the last frame and varies.
        /// </summary>
        public static float deltaTime { get { return 1f / 30f; } }
        public static float time { get { return (float)clock; } }
    }

    public static class Screen
    {
        /// <summary>
        /// Writable fixed values; Unity's Screen.width and height are read-only and report the real
        /// display size.
        /// </summary>
        public static int width = 1920;
        public static int height = 1080;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public enum KeyCode { None, Escape, Home }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static Touch[] touches = new Touch[0];
        static Vector3 mouse;
        static bool mouseHeld, mouseDown, mouseUp;
        static KeyCode keyDown;
        internal static Vector2 pressedAt;

        // The host's fingers for the next frame; as on a phone, the first one also moves the mouse.
        public static void SetTouches(params Touch[] fingers)
        {
            touches = fingers;
            mouseDown = mouseUp = false;
            if (fingers.Length == 0)
            {
                mouseHeld = false;
                return;
            }
            mouse = fingers[0].position;
            mouseDown = fingers[0].phase == TouchPhase.Began;
            mouseUp = fingers[0].phase == TouchPhase.Ended;
            mouseHeld = !mouseUp;
            if (mouseDown) pressedAt = fingers[0].position;
        }

        public static void SetKeyDown(KeyCode key) { keyDown = key; }

        internal static void EndFrame()
        {
            keyDown = KeyCode.None;
            List<Touch> left = new List<Touch>();
            foreach (Touch t in touches)
                if (t.phase != TouchPhase.Ended) left.Add(new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary });
            SetTouches(left.ToArray());
        }

        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static Vector3 mousePosition { get { return mouse; } }
        /// <summary>
        /// Only button 0 is ever down; in Unity buttons 1 and 2 report the right and middle mouse
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
        public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string loadedLevelName { get; internal set; }
        public static string persistentDataPath { get { return "/data/data/com.velvovio.armagiccards/files"; } }

        public static void LoadLevel(string name) { Player.levelToLoad = name; }

        public static void Quit()
        {
            // Frames keep running after this until the host stops calling Frame; in a Unity build
            // Quit closes the application.
            Player.Report("quit");
            Player.QuitRequested = true;
        }

        /// <summary>
        /// Writes no image, unlike Unity, which saves a screenshot file.
        /// </summary>
        public static void CaptureScreenshot(string filename) { Player.Report("screenshot " + filename); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only, so values are lost when the process ends; Unity's PlayerPrefs
        /// persists them on disk across runs.
        /// </summary>
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

        public static string GetString(string key)
        {
            string value;
            return strings.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value) { strings[key] = value; }
    }

    // The art is not here: each path gives a blank texture named after it.
    public static class Resources
    {
        static readonly Dictionary<string, Texture2D> placeholders = new Dictionary<string, Texture2D>();

        /// <summary>
        /// The type argument is ignored and a path never gives null, unlike Unity, which returns
        /// null when no asset of that type is at the path.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            Texture2D texture;
            if (!placeholders.TryGetValue(path, out texture))
            {
                texture = new Texture2D(2, 2) { name = path };
                placeholders[path] = texture;
            }
            return texture;
        }

        /// <summary>
        /// Empty: nothing is freed, whereas Unity unloads assets that are no longer referenced.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to Player.Output, not to Unity's console.
        /// </summary>
        public static void Log(object message) { Player.Report("log " + message); }
    }
}
