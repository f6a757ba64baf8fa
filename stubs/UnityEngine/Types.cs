// Stand-in for the Unity engine (not rebuilt): value types, math, time, input, player prefs,
// logging, application and screen settings, assets (Sprite, AudioClip, TextAsset) and the plain
// components (Camera, Canvas, CanvasGroup, AudioSource) the game's scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;

        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public override bool Equals(object obj) => obj is Vector2 v && this == v;

        public override int GetHashCode() => HashCode.Combine(x, y);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0f)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 right => new Vector3(1, 0, 0);

        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public Vector3 normalized
        {
            get
            {
                float m = magnitude;
                return m > 1e-5f ? this / m : zero;
            }
        }

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 operator *(float d, Vector3 a) => a * d;

        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;

        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object obj) => obj is Vector3 v && this == v;

        public override int GetHashCode() => HashCode.Combine(x, y, z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);

        public static Color black => new Color(0, 0, 0);

        public static Color red => new Color(1, 0, 0);

        public static Color green => new Color(0, 1, 0);

        public static Color Lerp(Color a, Color b, float t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);

        /// <summary>
        /// Colors count as equal when their four channel differences add up to less than 1e-4,
        /// whereas Unity compares them as Vector4 values within about 1e-5.
        /// </summary>
        public static bool operator ==(Color x, Color y) => Math.Abs(x.r - y.r) + Math.Abs(x.g - y.g) + Math.Abs(x.b - y.b) + Math.Abs(x.a - y.a) < 1e-4f;

        public static bool operator !=(Color x, Color y) => !(x == y);

        public override bool Equals(object obj) => obj is Color c && this == c;

        public override int GetHashCode() => HashCode.Combine(r, g, b, a);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public static class ColorUtility
    {
        /// <summary>
        /// Reads "#RRGGBB" or "#RRGGBBAA".
        /// </summary>
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = Color.white;
            string hex = htmlString?.TrimStart('#') ?? "";
            // Only six or eight hex digits are read, with or without a leading '#'; Unity also
            // reads #RGB, #RGBA and named colors such as "red", which fail here.
            if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value))
            {
                return false;
            }
            if (hex.Length == 6)
            {
                value = (value << 8) | 0xff;
            }
            color = new Color((value >> 24 & 0xff) / 255f, (value >> 16 & 0xff) / 255f, (value >> 8 & 0xff) / 255f, (value & 0xff) / 255f);
            return true;
        }
    }

    public static class Mathf
    {
        public static float Sqrt(float f) => (float)Math.Sqrt(f);

        public static float Abs(float f) => Math.Abs(f);

        public static int Abs(int i) => Math.Abs(i);

        public static int CeilToInt(float f) => (int)Math.Ceiling(f);

        public static int FloorToInt(float f) => (int)Math.Floor(f);

        public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        /// <summary>
        /// Integers: max excluded. Floats: max included.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);

        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);

        public static void InitState(int seed) => random = new System.Random(seed);
    }

    public static class Time
    {
        public static float time { get; private set; }

        public static float deltaTime { get; private set; } = EngineLoop.FrameTime;

        public static int frameCount { get; private set; }

        internal static void Reset()
        {
            time = 0;
            frameCount = 0;
        }

        internal static void Advance(float dt)
        {
            deltaTime = dt;
            time += dt;
            frameCount++;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Mouse0 = 323, Mouse1, Mouse2
    }

    /// <summary>
    /// Input the console feeds: a key down for one frame, the left mouse button held with axes.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        internal static void Reset()
        {
            down.Clear();
            held.Clear();
            axes.Clear();
        }

        internal static void EndFrame()
        {
            down.Clear();
        }

        /// <summary>
        /// Presses a key for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            down.Add(key);
        }

        /// <summary>
        /// Holds (or releases) a mouse button with the given "Mouse X"/"Mouse Y" axes.
        /// </summary>
        public static void HoldMouse(int button, bool hold, float axisX = 0f, float axisY = 0f)
        {
            KeyCode key = KeyCode.Mouse0 + button;
            if (hold)
            {
                held.Add(key);
            }
            else
            {
                held.Remove(key);
            }
            // The axes keep the values given with the button and fall to 0 on release, while in
            // Unity "Mouse X" and "Mouse Y" follow mouse movement whatever the buttons.
            axes["Mouse X"] = hold ? axisX : 0f;
            axes["Mouse Y"] = hold ? axisY : 0f;
        }

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
    }

    /// <summary>
    /// Player preferences, kept in PlayerPrefs.json beside the saves and written on Save and quit.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values = new Dictionary<string, string>();

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        internal static void Load()
        {
            values = File.Exists(FilePath)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
                : new Dictionary<string, string>();
        }

        public static void Save()
        {
            if (values.Count > 0 || File.Exists(FilePath))
            {
                File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
            }
        }

        public static void SetInt(string key, int value) => values[key] = value.ToString(CultureInfo.InvariantCulture);

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static void DeleteAll() => values.Clear();
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    /// <summary>
    /// Prints the game's log to standard output; exceptions are kept for the host and tests.
    /// </summary>
    public static class Debug
    {
        private class Logger : ILogger
        {
            public bool logEnabled { get; set; } = true;
        }

        public static readonly List<Exception> Exceptions = new List<Exception>();

        public static ILogger unityLogger { get; } = new Logger();

        public static void Log(object message)
        {
            if (unityLogger.logEnabled)
            {
                Console.WriteLine(message);
            }
        }

        public static void LogWarning(object message) => Log("Warning: " + message);

        /// <summary>
        /// Errors print even when logEnabled is false, unlike Unity, where turning off
        /// unityLogger.logEnabled silences errors too.
        /// </summary>
        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        public static void LogException(Exception exception)
        {
            Exceptions.Add(exception);
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message + Environment.NewLine + exception.StackTrace);
        }
    }

    public static class Application
    {
        public static string persistentDataPath { get; internal set; } = ".";

        /// <summary>
        /// Starts at 30 in this stub, where Unity starts at -1 (the platform default).
        /// </summary>
        public static int targetFrameRate { get; set; } = 30;

        public static bool runInBackground { get; set; }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920; Unity reports the real screen or window.
        /// </summary>
        public static int width => 1080;

        public static int height => 1920;

        public static int sleepTimeout { get; set; }
    }

    public static class Caching
    {
        /// <summary>
        /// Clears nothing and always reports success.
        /// </summary>
        public static bool ClearCache() => true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }

        public string menuName { get; set; }
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>
    /// A curve through its keys, linear between them; no keys gives 0.
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys { get; set; }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys ?? new Keyframe[0];
        }

        /// <summary>
        /// Keys are joined by straight lines; Unity interpolates with the keys' tangents, so values
        /// between keys differ from Unity's.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0)
            {
                return 0f;
            }
            Keyframe[] sorted = keys.OrderBy(k => k.time).ToArray();
            if (time <= sorted[0].time)
            {
                return sorted[0].value;
            }
            for (int i = 1; i < sorted.Length; i++)
            {
                if (time <= sorted[i].time)
                {
                    float t = (time - sorted[i - 1].time) / (sorted[i].time - sorted[i - 1].time);
                    return sorted[i - 1].value + (sorted[i].value - sorted[i - 1].value) * t;
                }
            }
            return sorted[sorted.Length - 1].value;
        }
    }

    [Serializable]
    public class RectOffset
    {
    }

    /// <summary>
    /// A blank sprite placeholder: only its name.
    /// </summary>
    public class Sprite : Object
    {
    }

    /// <summary>
    /// A blank sound placeholder: only its name.
    /// </summary>
    public class AudioClip : Object
    {
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    /// <summary>
    /// main returns the first Camera found, with no check for the MainCamera tag that Unity
    /// requires.
    /// </summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// The first active camera.
        /// </summary>
        public static Camera main => (Camera)Object.FindObjectOfType(typeof(Camera));
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }

        public int sortingOrder { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
    }

    /// <summary>
    /// No sound device: playing prints what would be heard.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool loop { get; set; }

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true until Stop, since no clip ever ends here, while Unity clears it
        /// when a non-looping clip finishes.
        /// </summary>
        public void Play()
        {
            isPlaying = clip != null;
            if (isPlaying)
            {
                Console.WriteLine("[audio] play " + clip.name + (loop ? " (loop)" : ""));
            }
        }

        public void Stop()
        {
            if (isPlaying)
            {
                Console.WriteLine("[audio] stop " + clip?.name);
            }
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null)
            {
                Console.WriteLine("[audio] play " + oneShot.name);
            }
        }
    }
}
