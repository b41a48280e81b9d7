// Stand-in for Unity's engine API: Debug, Application, PlayerPrefs, Time, Screen, Input, SystemInfo, Network, QualitySettings.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace UnityEngine
{
    /// <summary>
    /// Platform state is held in memory and changed through public setters, so nothing is read from
    /// a device, display or disk. Internal Reset methods restore defaults, and Time and Input move
    /// on only when their BeginFrame and EndFrame methods are called.
    /// </summary>
    public static class Debug
    {
        /// <summary>
        /// Writes to standard output instead of Unity's log.
        /// </summary>
        public static void Log(object message) { Console.WriteLine(message ?? "Null"); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + (message ?? "Null")); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogError(object message) { Console.WriteLine("Error: " + (message ?? "Null")); }
        public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception); }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        public static RuntimePlatform platform { get; set; }
        /// <summary>
        /// Always true here; Unity gives false in the editor outside Play mode.
        /// </summary>
        public static bool isPlaying { get { return true; } }
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; }
        public static NetworkReachability internetReachability { get; set; }
        public static string streamingAssetsPath { get { return System.IO.Path.Combine(Resources.AssetsFolder ?? AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string LastOpenedURL { get; private set; }
        public static readonly List<string> OpenedURLs = new List<string>();
        static Application() { Reset(); }

        /// <summary>
        /// Only logs and records the URL; Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("Application.OpenURL: " + url);
            LastOpenedURL = url;
            OpenedURLs.Add(url);
        }
        internal static void Reset()
        {
            LastOpenedURL = null; OpenedURLs.Clear(); platform = RuntimePlatform.LinuxPlayer; targetFrameRate = -1; runInBackground = false;
            backgroundLoadingPriority = ThreadPriority.BelowNormal; internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }
    }

    /// <summary>
    /// Values are kept only in memory and lost when the process ends, and Save does nothing; Unity
    /// writes them to persistent storage.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        public static void SetInt(string key, int value) { store[key] = value; }
        public static void SetString(string key, string value) { store[key] = value; }
        public static int GetInt(string key, int defaultValue = 0) { return store.TryGetValue(key, out var v) && v is int i ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return store.TryGetValue(key, out var v) && v is string s ? s : defaultValue; }
        public static bool HasKey(string key) { return store.ContainsKey(key); }
        public static void DeleteKey(string key) { store.Remove(key); }
        public static void DeleteAll() { store.Clear(); }
        public static void Save() { }
    }

    public static class Time
    {
        static readonly Queue<float> recent = new Queue<float>();
        static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; private set; } = 1f / 60f;
        public static float smoothDeltaTime { get { return recent.Count == 0 ? deltaTime : recent.Average(); } }
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            deltaTime = dt;
            recent.Enqueue(dt);
            if (recent.Count > 10) recent.Dequeue();
        }
        internal static void EndFrame() { now += deltaTime; }
        internal static void Reset() { now = 0; frameCount = 0; deltaTime = 1f / 60f; recent.Clear(); }
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    /// <summary>
    /// Reset fixes the size at 1280x720 and dpi at 96 instead of reading the display as Unity does.
    /// </summary>
    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        public static float dpi { get; set; }
        public static Resolution currentResolution { get; set; }
        static Screen() { Reset(); }
        public static void SetResolution(int w, int h, bool fullscreen)
        {
            width = w; height = h;
            currentResolution = new Resolution { width = w, height = h };
        }
        internal static void Reset() { SetResolution(1280, 720, false); dpi = 96f; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12 }

    /// <summary>
    /// State comes from SetMouseButton and ReleaseKey calls instead of a device, and the down and
    /// up sets hold until the next EndFrame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int button) { return buttons.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed && buttons.Add(button)) buttonsDown.Add(button);
            if (!pressed && buttons.Remove(button)) buttonsUp.Add(button);
        }
        public static void ReleaseKey(KeyCode key) { keysUp.Add(key); }
        internal static void EndFrame() { buttonsDown.Clear(); buttonsUp.Clear(); keysUp.Clear(); }
        internal static void Reset() { EndFrame(); buttons.Clear(); mousePosition = Vector3.zero; }
    }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class SystemInfo
    {
        public static DeviceType deviceType { get; set; } = DeviceType.Desktop;
        public static string deviceUniqueIdentifier { get; set; } = BitConverter.ToString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "").ToLowerInvariant();
        public static string deviceModel { get; set; } = Environment.MachineName;
        public static string operatingSystem { get; set; } = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
    }

    public struct NetworkPlayer { public string ipAddress { get; set; } }

    public static class Network
    {
        public static NetworkPlayer player
        {
            get
            {
                IPAddress ip = null;
                try { ip = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a)); }
                catch (SocketException) { }
                return new NetworkPlayer { ipAddress = (ip ?? IPAddress.Loopback).ToString() };
            }
        }
    }

    public static class QualitySettings
    {
        public static string[] names { get; } = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static int Level { get; private set; } = 3;
        public static void SetQualityLevel(int index) { Level = Mathf.Clamp(index, 0, names.Length - 1); }
    }
}
