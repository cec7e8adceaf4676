// Plain stand-in of Unity's static services: Time (simulated, advanced by Engine), Input (keys
// pressed in the current frame), Application (an Android device; OpenURL logged and Quit recorded),
// Debug (to Engine.Log), PlayerPrefs (a file in Engine.DataPath), Screen (1080x1920), Resources
// (what the scenes register; blank placeholder sprites and clips) and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return (float)Engine.time; } }
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    public enum KeyCode { None, A, S, W, Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public enum RuntimePlatform { OSXEditor, IPhonePlayer, Android }

    public static class Application
    {
        public static int targetFrameRate;
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isMobilePlatform { get { return true; } }
        public static string persistentDataPath { get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; } }

        public static void OpenURL(string url)
        {
            Debug.Log("[Application] OpenURL " + url);
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
            Debug.Log("[Application] Quit");
        }
    }

    public interface ILogger { bool logEnabled { get; set; } }

    public static class Debug
    {
        sealed class Logger : ILogger { public bool logEnabled { get; set; } = true; }
        public static ILogger logger { get; } = new Logger();
        /// <summary>The game runs here as in Unity's editor, a development build.</summary>
        public static bool isDebugBuild { get { return true; } }

        static void Write(string line) { if (logger.logEnabled) Engine.Log.WriteLine(line); }
        public static void Log(object message) { Write(message?.ToString() ?? "Null"); }
        public static void LogWarning(object message) { Write("Warning: " + message); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogException(Exception e)
        {
            Engine.Errors.Add(e);
            Write("Exception: " + e);
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints;
        static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void Reload() { ints = null; }

        static Dictionary<string, int> Ints()
        {
            if (ints != null) return ints;
            ints = new Dictionary<string, int>();
            if (System.IO.File.Exists(File))
                foreach (string line in System.IO.File.ReadAllLines(File))
                {
                    int eq = line.LastIndexOf('=');
                    if (eq > 0) ints[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                }
            return ints;
        }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return Ints().TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value)
        {
            Ints()[key] = value;
            var lines = new List<string>();
            foreach (KeyValuePair<string, int> p in ints) lines.Add(p.Key + "=" + p.Value);
            // Each SetInt rewrites the whole file at once. Unity keeps changes in memory until
            // PlayerPrefs.Save or a normal quit.
            System.IO.File.WriteAllLines(File, lines);
        }
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        public static Object Load(string path) { return registered.TryGetValue(path, out Object o) ? o : null; }

        public static T Load<T>(string path) where T : Object
        {
            if (registered.TryGetValue(path, out Object o)) return o as T;
            // For an unregistered path, a Sprite or AudioClip comes back as a new blank object,
            // which is then registered under that path. Unity returns null for a path it cannot
            // load.
            if (typeof(T) != typeof(Sprite) && typeof(T) != typeof(AudioClip)) return null;
            var blank = (T)Activator.CreateInstance(typeof(T), true);
            blank.name = path;
            registered[path] = blank;
            return blank;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>
    /// The type passed here is ignored, so AddComponent adds nothing extra. Unity adds the required
    /// components.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
}
