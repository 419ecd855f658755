// Stand-in for UnityEngine's services: Time, Input, Debug, Application, PlayerPrefs, JsonUtility, Resources,
// Screen, Cursor, Gizmos, Random and KeyCode. Not Unity: values live in memory and move on the stand-in's clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
        }
        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = fixedTime = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
        }
    }

    public enum KeyCode
    {
        None = 0, Ampersand = 38, A = 97, C = 99, E = 101,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadDivide = 267, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter,
        Mouse0 = 323, Mouse1
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        public static string inputString { get; set; } = "";

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        /// <summary>
        /// An axis that was never set reads 0 here, where Unity throws for an axis missing from its
        /// input settings; GetAxisRaw gives the same value, as no smoothing is applied.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
        public static float GetAxisRaw(string name) => GetAxis(name);

        internal static void SetKey(KeyCode key, bool pressed)
        {
            if (pressed) { if (held.Add(key)) down.Add(key); }
            else if (held.Remove(key)) up.Add(key);
        }
        internal static void SetButton(int button, bool pressed) => SetKey(KeyCode.Mouse0 + button, pressed);
        internal static void EndFrame() { down.Clear(); up.Clear(); mouseScrollDelta = Vector2.zero; }
        internal static void Reset()
        {
            held.Clear(); down.Clear(); up.Clear(); axes.Clear();
            mousePosition = Vector3.zero; mouseScrollDelta = Vector2.zero; inputString = "";
        }
    }

    public static class Debug
    {
        /// <summary>Every message logged, kept so that a test can read what the player's console would show.</summary>
        public static readonly List<string> Lines = new List<string>();

        static void Write(string kind, object message)
        {
            string line = kind + (message == null ? "Null" : message.ToString());
            Lines.Add(line);
            if (Lines.Count > 2000) Lines.RemoveRange(0, 1000);
            if (Console) System.Console.Error.WriteLine(line);
        }
        /// <summary>Whether log lines are printed too (the player turns this off to keep its screen clean).</summary>
        public static bool Console = true;

        public static void Log(object message) => Write("", message);
        public static void Log(object message, Object context) => Write("", message);
        public static void LogWarning(object message) => Write("Warning: ", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogError(object message, Object context) => Write("Error: ", message);
        public static void LogException(Exception exception) => Write("Exception: ", exception);
    }

    public enum NetworkReachability { NotReachable }

    public static class Application
    {
        public static bool isPlaying => true;
        public static bool isEditor => false;
        public static bool isFocused => true;
        public static bool runInBackground { get; set; }
        public static NetworkReachability internetReachability => NetworkReachability.NotReachable;
        /// <summary>The page address that a WebGL build is opened with; empty here unless a test sets it.</summary>
        public static string absoluteURL { get; set; } = "";
        public static string dataPath => System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Program", "Data");
        public static string persistentDataPath
        {
            get
            {
                string p = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Program", "persistent");
                System.IO.Directory.CreateDirectory(p);
                return p;
            }
        }

        public static event Func<bool> wantsToQuit;
        public static event Action<string> deepLinkActivated;
        /// <summary>Set once Quit has gone through: the stand-in's player then ends.</summary>
        public static bool HasQuit { get; private set; }

        public static void Quit() => Quit(0);
        /// <summary>
        /// exitCode is ignored here; Unity ends the process with it.
        /// </summary>
        public static void Quit(int exitCode)
        {
            if (wantsToQuit != null)
                foreach (Func<bool> ask in wantsToQuit.GetInvocationList())
                    if (!ask()) return;
            HasQuit = true;
        }
        /// <summary>The page or link that was asked to open, kept for the start and the tests: no browser runs here.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        public static void OpenURL(string url) => OpenedUrls.Add(url);
        internal static void Reset() { HasQuit = false; wantsToQuit = null; deepLinkActivated = null; OpenedUrls.Clear(); absoluteURL = ""; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void DeleteKey(string key) => values.Remove(key);
        public static void DeleteAll() => values.Clear();
        /// <summary>
        /// Nothing is written: values last only while the process runs, where Unity keeps them on
        /// disk.
        /// </summary>
        public static void Save() { }
    }

    /// <summary>Serialises the public and [SerializeField] fields of plain [Serializable] classes, as Unity's JsonUtility.</summary>
    public static class JsonUtility
    {
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var buffer = new System.IO.MemoryStream();
            using (var w = new Utf8JsonWriter(buffer, new JsonWriterOptions { Indented = prettyPrint, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
                WriteObject(w, obj);
            return Encoding.UTF8.GetString(buffer.ToArray());
        }
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            object target = type.IsValueType ? Activator.CreateInstance(type) : Create(type);
            using (JsonDocument doc = JsonDocument.Parse(json)) return Fill(target, doc.RootElement);
        }

        /// <summary>
        /// A ScriptableObject type is created and filled here; Unity's FromJson throws for types
        /// derived from MonoBehaviour or ScriptableObject.
        /// </summary>
        static object Create(Type type) => typeof(ScriptableObject).IsAssignableFrom(type) ? ScriptableObject.CreateInstance(type) : Activator.CreateInstance(type, true);

        internal static IEnumerable<FieldInfo> Fields(Type t)
        {
            var list = new List<FieldInfo>();
            for (; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject); t = t.BaseType)
                list.InsertRange(0, t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), true) && !f.IsInitOnly && !f.IsLiteral));
            return list;
        }
        static bool Serializable(Type t) => t.IsPrimitive || t == typeof(string) || t.IsEnum || t.IsArray || IsList(t) || t.IsDefined(typeof(SerializableAttribute), false) || typeof(Object).IsAssignableFrom(t);
        static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

        static void WriteObject(Utf8JsonWriter w, object obj)
        {
            w.WriteStartObject();
            foreach (FieldInfo f in Fields(obj.GetType()))
            {
                if (!Serializable(f.FieldType) || typeof(Object).IsAssignableFrom(f.FieldType)) continue;
                w.WritePropertyName(f.Name);
                WriteValue(w, f.GetValue(obj), f.FieldType);
            }
            w.WriteEndObject();
        }
        static void WriteValue(Utf8JsonWriter w, object v, Type t)
        {
            if (t == typeof(string)) w.WriteStringValue((string)v ?? "");
            else if (t == typeof(bool)) w.WriteBooleanValue((bool)v);
            else if (t.IsEnum) w.WriteNumberValue(Convert.ToInt64(v));
            else if (t == typeof(float)) w.WriteNumberValue((float)v);
            else if (t == typeof(double)) w.WriteNumberValue((double)v);
            else if (t.IsPrimitive) w.WriteNumberValue(Convert.ToInt64(v));
            else if (t.IsArray || IsList(t))
            {
                Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                w.WriteStartArray();
                if (v != null) foreach (object item in (IEnumerable)v) WriteValue(w, item, e);
                w.WriteEndArray();
            }
            else if (v == null) WriteObject(w, Activator.CreateInstance(t, true));
            else WriteObject(w, v);
        }

        static object Fill(object target, JsonElement e)
        {
            if (e.ValueKind != JsonValueKind.Object) throw new ArgumentException("JSON must represent an object type.");
            foreach (FieldInfo f in Fields(target.GetType()))
                if (e.TryGetProperty(f.Name, out JsonElement value) && Serializable(f.FieldType) && !typeof(Object).IsAssignableFrom(f.FieldType))
                    f.SetValue(target, Read(value, f.FieldType, f.GetValue(target)));
            return target;
        }
        static object Read(JsonElement e, Type t, object existing)
        {
            if (t == typeof(string)) return e.ValueKind == JsonValueKind.String ? e.GetString() : e.ValueKind == JsonValueKind.Null ? null : e.GetRawText();
            if (t == typeof(bool)) return e.ValueKind == JsonValueKind.True || (e.ValueKind == JsonValueKind.Number && e.GetDouble() != 0);
            if (t.IsEnum) return Enum.ToObject(t, e.ValueKind == JsonValueKind.Number ? e.GetInt64() : 0);
            if (t.IsPrimitive)
            {
                double d = e.ValueKind == JsonValueKind.Number ? e.GetDouble()
                    : e.ValueKind == JsonValueKind.String && double.TryParse(e.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out double p) ? p : 0d;
                return t == typeof(float) || t == typeof(double) ? Convert.ChangeType(d, t) : Convert.ChangeType(Math.Truncate(d), t);
            }
            if (t.IsArray || IsList(t))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                var items = new List<object>();
                if (e.ValueKind == JsonValueKind.Array) foreach (JsonElement item in e.EnumerateArray()) items.Add(Read(item, et, null));
                if (t.IsArray)
                {
                    Array arr = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++) arr.SetValue(items[i], i);
                    return arr;
                }
                var list = (IList)Activator.CreateInstance(t);
                foreach (object item in items) list.Add(item);
                return list;
            }
            if (e.ValueKind != JsonValueKind.Object) return existing ?? (t.IsValueType ? Activator.CreateInstance(t) : null);
            return Fill(existing ?? Activator.CreateInstance(t, true), e);
        }
    }

    /// <summary>The project ships no asset files here, so nothing is found, as in a build without them.</summary>
    public static class Resources
    {
        public static Object Load(string path) => null;
        public static T Load<T>(string path) where T : Object => null;
        public static Object Load(string path, Type type) => null;
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here; in Unity width and height are read-only and report the real window.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static Rect safeArea => new Rect(0, 0, width, height);
    }

    public enum CursorMode { Auto }
    public static class Cursor
    {
        public static Texture2D texture { get; private set; }
        public static void SetCursor(Texture2D tex, Vector2 hotspot, CursorMode mode) { texture = tex; }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        /// <summary>
        /// This can never return max, since NextDouble stays below 1; Unity's float Range includes
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)rng.NextDouble() * (max - min);
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }
}
