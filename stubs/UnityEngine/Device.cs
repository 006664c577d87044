// Stand-in for the Unity engine's device and player services (PlayerPrefs, Input, Application,
// Time, Debug, Resources): not Unity. PlayerPrefs live in a plain text file when the host names one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { None, Escape }

    public enum RuntimePlatform { Android, IPhonePlayer, WindowsPlayer, OSXPlayer, LinuxPlayer, WebGLPlayer }

    public static class Input
    {
        /// <summary>True in the one frame after the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && Host.keyDown == key; }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = Host.Step;
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }

        /// <summary>
        /// Draws nothing here, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Resources
    {
        public static Object Load(string path) { return Host.ResourceFiles.TryGetValue(path, out Object o) ? o : null; }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string bundleIdentifier = "com.example.zombieshooter";

        /// <summary>Loads the scene at the end of this frame.</summary>
        public static void LoadLevel(int index) { Host.Load(index); }

        /// <summary>
        /// Only records the URL as an event, while Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Host.Events.Add("opened " + url); }

        /// <summary>
        /// Records the quit and sets Host.HasQuit, which ends Host.Wait, while Unity closes the
        /// player.
        /// </summary>
        public static void Quit() { Host.Events.Add("quit"); Host.HasQuit = true; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        /// <summary>Uses the file (read now, written on each change), or memory alone when null.</summary>
        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length == 2) values[parts[0]] = parts[1];
            }
        }

        static string Get(string key, string type)
        {
            return values.TryGetValue(key, out string v) && v.StartsWith(type + ":") ? v.Substring(type.Length + 1) : null;
        }

        static void Set(string key, string type, string value)
        {
            values[key] = type + ":" + value;
            // Rewrites the whole file on every change, while Unity keeps values in memory until
            // PlayerPrefs.Save or quitting.
            if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v); }
        public static float GetFloat(string key, float defaultValue = 0) { string v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, "string") ?? defaultValue; }
        public static void SetInt(string key, int value) { Set(key, "int", value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, "float", value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, "string", value.Replace('\t', ' ').Replace('\n', ' ')); }
    }
}
