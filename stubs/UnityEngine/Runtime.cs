// Stand-in for the Unity engine's runtime services (Time, Input, PlayerPrefs, Application,
// Resources, Debug, WaitForSeconds). Input is fed by the host through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.now;
    }

    public enum KeyCode
    {
        A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Space, Escape, LeftControl, LeftShift
    }

    public static class Input
    {
        internal static HashSet<KeyCode> wanted = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
        public static bool GetKey(string name) => GetKey(Key(name));
        public static bool GetKeyDown(string name) => GetKeyDown(Key(name));
        public static bool GetKeyUp(string name) => GetKeyUp(Key(name));
        /// <summary>
        /// An axis that was never set reads 0 here, unlike Unity, which throws for an axis name
        /// that is not set up.
        /// </summary>
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;

        /// <summary>
        /// Names are matched to KeyCode members with spaces and case ignored, so "left shift" works
        /// here. Unity's name "left ctrl" throws here, where Unity accepts it.
        /// </summary>
        internal static KeyCode Key(string name) => Enum.Parse<KeyCode>(name.Replace(" ", ""), true);

        internal static void NextFrame()
        {
            before = held;
            held = new HashSet<KeyCode>(wanted);
        }
    }

    // Keys live in a plain text file in the working directory, read at first use and written on
    // each Set.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;

        public static float GetFloat(string key, float defaultValue = 0) =>
            Values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;

        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Set(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName => loadedLevel < 0 ? null : Engine.scenes[loadedLevel].Name;

        public static void LoadLevel(string name) => LoadLevel(Engine.scenes.FindIndex(s => s.Name == name));

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.scenes.Count)
                Debug.LogError("Level " + index + " is not in the build");
            else
                Engine.pendingLevel = index;
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.Quit = true;
        }
    }

    public static class Resources
    {
        public static Object Load(string path) => Engine.resources.TryGetValue(path, out var o) ? o : null;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
