// Stand-in for the Unity engine's services: the device's input, time, screen, log, saved values and
// scene loading. The device values have setters, for the host that plays the device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Input
    {
        public static Gyroscope gyro { get; private set; }
        public static Vector3 acceleration { get; set; }
        public static Touch[] touches { get; set; }
        public static readonly HashSet<string> keysHeld = new HashSet<string>();

        static Input() => Reset();

        internal static void Reset()
        {
            gyro = new Gyroscope();
            acceleration = Vector3.zero;
            touches = new Touch[0];
            keysHeld.Clear();
        }

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(string name) => keysHeld.Contains(name);
    }

    public class Gyroscope
    {
        // Whether the device has a gyroscope: enabling one that is not there reads back false.
        public bool present = true;
        private bool on;

        public bool enabled
        {
            get => on;
            set => on = value && present;
        }

        public Vector3 rotationRate;
        public Quaternion attitude = Quaternion.identity;
        public Vector3 gravity;
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 0.02f;
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        // The keys set so far, sorted.
        public static IEnumerable<string> keys => ints.Keys;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Each scene asked for, in order, as the engine queues every load; the scenes themselves are not
        // part of this stand-in.
        public static readonly List<string> requestedScenes = new List<string>();

        public static string requestedScene => requestedScenes.LastOrDefault();

        public static void LoadSceneAsync(string sceneName) => requestedScenes.Add(sceneName);
    }
}
