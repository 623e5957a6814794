// Stand-in for the Unity engine: its static services, and Engine, the host side that the example
// and the tests drive in the engine's place (frames, scene loading, input, what was opened and drawn).
namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly List<string> Opened = new List<string>();
        public static bool Quitted;
        public static (Rect position, float angle) Drawn;
        internal static int? pending;

        // One frame, of 1/60 s unless another device's frame rate is played: Start where due, then
        // Update, FixedUpdate, timers and OnGUI for active objects; a level asked for in the frame is
        // loaded at its end.
        public static void Frame(float seconds = 1 / 60f)
        {
            Time.deltaTime = Time.timeScale * seconds;
            Time.now += Time.deltaTime;
            StartAll();
            Each(b => b.Call("Update"));
            // FixedUpdate runs once a frame here, after Update, whatever fixedDeltaTime is. Unity
            // runs it before Update on its fixed step, so zero or several times a frame.
            Each(b => b.Call("FixedUpdate"));
            Each(b => b.RunTimers());
            Each(b => b.Call("OnGUI"));
            Input.down.Clear();
            Input.buttonDown = Input.buttonUp = false;
            if (pending is int level)
            {
                pending = null;
                Load(level);
            }
        }

        static void StartAll() => Each(b => { if (!b.started) { b.started = true; b.Call("Start"); } });

        static void Each(Action<MonoBehaviour> message)
        {
            foreach (var behaviour in GameObject.all.ToArray().SelectMany(o => o.GetComponents<MonoBehaviour>()))
                if (behaviour.gameObject.activeSelf && !behaviour.destroyed) message(behaviour);
        }

        // Destroys what DontDestroyOnLoad did not keep and builds the scene registered for the level.
        public static void Load(int level)
        {
            if (!Scenes.TryGetValue(level, out var build))
            {
                Console.WriteLine("Scene " + level + " couldn't be loaded: it is not in the build");
                return;
            }
            foreach (var o in GameObject.all.ToArray()) if (!o.kept) Object.Destroy(o);
            Application.loadedLevel = level;
            build();
            StartAll();
        }

        // A clean engine for the next test: no objects, kept ones included, and the settings at start.
        public static void Reset()
        {
            foreach (var o in GameObject.all.ToArray()) Object.Destroy(o);
            Time.now = 0;
            Time.timeScale = 1;
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            AudioListener.volume = 1;
            Opened.Clear();
            Quitted = false;
            pending = null;
            Input.held.Clear();
            Input.axes.Clear();
        }

        public static void Key(KeyCode key, bool held)
        {
            if (!held) Input.held.Remove(key);
            else if (Input.held.Add(key)) Input.down.Add(key);
        }

        public static void Pointer(Vector3 position, bool down, bool up)
        {
            Input.mousePosition = position;
            Input.buttonDown = down;
            Input.buttonUp = up;
        }

        public static void Axis(string name, float value) => Input.axes[name] = value;
    }

    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Engine.pending = index;
        public static void OpenURL(string url) => Engine.Opened.Add(url);
        public static void Quit() => Engine.Quitted = true;
    }

    public enum KeyCode { Space, D, G, Escape, LeftControl, LeftAlt }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool buttonDown, buttonUp;

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Only the left button is tracked; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
        /// <summary>
        /// An axis never set reads 0 here, whereas Unity throws ArgumentException for an axis not
        /// set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 1920 by 1080 screen, where Unity reports the real display or window size.
        /// </summary>
        public static int width = 1920, height = 1080;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    // No renderer: a draw is recorded in Engine.Drawn with the rotation of GUI.matrix.
    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static void DrawTexture(Rect position, Texture2D image) =>
            Engine.Drawn = (position, MathF.Atan2(matrix.m10, matrix.m00) * 180 / MathF.PI);
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot)
        {
            float radians = angle * MathF.PI / 180, cos = MathF.Cos(radians), sin = MathF.Sin(radians);
            GUI.matrix = new Matrix4x4
            {
                m00 = cos, m01 = -sin, m03 = pivot.x - cos * pivot.x + sin * pivot.y,
                m10 = sin, m11 = cos, m13 = pivot.y - sin * pivot.x - cos * pivot.y
            } * GUI.matrix;
        }
    }
}
