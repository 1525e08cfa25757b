// Stand-in for the Unity engine's static services: time, saved preferences (kept in
// PlayerPrefs.txt in the working directory), quality, screen, random numbers, input, audio and
// the device's application calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float timeScale = 1f;
    }

    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static readonly Dictionary<string, (bool isFloat, float value)> values = Load();

        static Dictionary<string, (bool, float)> Load()
        {
            var d = new Dictionary<string, (bool, float)>();
            if (File.Exists(file))
                foreach (var parts in File.ReadAllLines(file).Select(l => l.Split(' ')).Where(p => p.Length == 3))
                    d[parts[0]] = (parts[1] == "float", float.Parse(parts[2], CultureInfo.InvariantCulture));
            return d;
        }

        /// <summary>
        /// Each Set writes the whole file at once; Unity keeps changes in memory until Save or
        /// quit.
        /// </summary>
        static void Save() => File.WriteAllLines(file, values.OrderBy(kv => kv.Key, StringComparer.Ordinal)
            .Select(kv => kv.Key + (kv.Value.isFloat ? " float " : " int ") + kv.Value.value.ToString(CultureInfo.InvariantCulture)));

        public static int GetInt(string key) => values.TryGetValue(key, out var v) && !v.isFloat ? (int)v.value : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out var v) && v.isFloat ? v.value : 0f;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void SetInt(string key, int value) { values[key] = (false, value); Save(); }
        public static void SetFloat(string key, float value) { values[key] = (true, value); Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }
    }

    public static class QualitySettings
    {
        static int level;
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => level = index;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keyDown == key;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public static class Application
    {
        /// <summary>
        /// OpenURL and Quit only print a line, and Quit sets the flag the host checks; in Unity
        /// they open the link and end the player.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quitRequested = true;
        }
    }

    public class HideInInspectorAttribute : Attribute { }
}
