// Stand-in for the Unity engine's static services: Time, Input, PlayerPrefs (in memory), Application, Screen, Random and Debug.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1;
        // A frame is a sixtieth of a second of game time.
        public static float deltaTime => timeScale / 60;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public enum KeyCode
    {
        LeftArrow,
        RightArrow,
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static Vector3 acceleration { get; internal set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        // True on the first frame it is held only.
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int number ? number : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        internal static bool quitCalled;

        public static int targetFrameRate { get; set; }

        // The level replaces the running one at the end of the frame.
        public static void LoadLevel(string name) => EngineHost.loading = name;
        public static void Quit() => quitCalled = true;
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // Without its upper bound.
        public static int Range(int min, int max) => random.Next(min, max);
        // With its upper bound.
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }
}
