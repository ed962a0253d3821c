// Stand-in for the Unity engine: Random, Time, Input, KeyCode, Debug and Application. Debug prints
// a line on the console; Application.Quit ends the host's loop and OpenURL prints the address.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random s_random = new System.Random();

        /// <summary>An int between min and max, max excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : s_random.Next(min, max);

        /// <summary>A float between min and max, both included.</summary>
        public static float Range(float min, float max) => min + (float)s_random.NextDouble() * (max - min);
    }

    public static class Time
    {
        private static double s_time;

        public static float time => (float)s_time;
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }

        internal static void Advance(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            s_time += deltaTime;
            frameCount++;
        }
    }

    public enum KeyCode
    {
        None, Escape, Space, Return
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> s_keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<int> s_buttonsDown = new HashSet<int>();

        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => s_keysDown.Contains(key);
        public static bool GetMouseButtonDown(int button) => s_buttonsDown.Contains(button);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine("log: " + message);
        public static void LogError(object message) => Console.WriteLine("error: " + message);
    }

    public static class Application
    {
        /// <summary>The folder PERSISTENT_DATA_PATH names, so that a test can point it elsewhere.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-persistent");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static void Quit()
        {
            Console.WriteLine("application: quit");
            EngineHost.quitRequested = true;
        }

        public static void OpenURL(string url) => Console.WriteLine("open url: " + url);
    }
}
