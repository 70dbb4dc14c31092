// Stand-in for Unity's static services (UnityEngine.Time, Input, PlayerPrefs, Application, Screen, Resources,
// RenderSettings, Debug). Not Unity's code: what a device would show is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time => (float)Host.time;
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { None, Escape, LeftControl }

    /// <summary>Keys and buttons are down for the one frame that Host.Press names them in.</summary>
    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.pressed.Contains(key.ToString());

        public static bool GetKeyDown(KeyCode key) => GetKey(key);

        public static bool GetButtonDown(string buttonName) => Host.pressed.Contains(buttonName);

        public static float GetAxis(string axisName) => Host.axes.GetValueOrDefault(axisName);
    }

    /// <summary>Kept in memory, and in Host.PrefsFile when the host names one.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, string> values = new();

        public static int GetInt(string key) => int.TryParse(GetString(key), out var i) ? i : 0;

        public static string GetString(string key) => values.GetValueOrDefault(key, "");

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (Host.PrefsFile != null) File.WriteAllLines(Host.PrefsFile, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string loadedLevelName { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) => Host.pendingScene = name;

        public static void OpenURL(string url) => Host.Print("url: " + url);
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>Loads the PNGs in the Resources folder beside the build.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance) =>
            systemTypeInstance == typeof(Sprite) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))
                ? new Sprite { name = Path.GetFileName(path) } : null;
    }

    public static class RenderSettings
    {
        public static Material skybox;
        public static bool fog;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Print(message?.ToString());
    }
}
