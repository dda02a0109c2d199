// Stand-in for the Unity engine, not the engine itself: the platform's side (application, screen,
// input, time, log, saved preferences, device information) and the attributes the scripts use.
// What a device would tell, the host sets here; what it would show or do is recorded in Host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public enum SystemLanguage
    {
        English,
        French,
        German,
        Spanish
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum DeviceType
    {
        Desktop
    }

    public enum KeyCode
    {
        C,
        Escape,
        LeftArrow,
        RightArrow,
        DownArrow
    }

    public enum TouchPhase
    {
        Began,
        Ended,
        Canceled
    }

    public enum LogType
    {
        Error,
        Warning,
        Log,
        Exception
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public static class Application
    {
        static readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-data-" + Environment.ProcessId);

        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor;
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>A writable folder of this machine, made on first use.</summary>
        public static string persistentDataPath
        {
            // This is a fresh temporary folder for each process, created on read, unlike Unity's
            // fixed folder for each application, which keeps its files across runs.
            get { return Directory.CreateDirectory(dataPath).FullName; }
        }

        public static void OpenURL(string url)
        {
            // Nothing opens here; the URL is only recorded in Host, unlike Unity, which hands it
            // to the system.
            Host.Record(Host.openedUrls, "Application.OpenURL: " + url, url);
        }

        public static void Quit()
        {
            // The process keeps running and only the flag is set, unlike a Unity player, which
            // closes.
            Host.quitRequested = true;
            Host.Record(null, "Application.Quit", null);
        }
    }

    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static bool isDebugBuild = true;

        public static void Log(object message)
        {
            Host.Log(LogType.Log, message);
        }

        public static void Log(object message, Object context)
        {
            // The context is ignored, unlike Unity, which uses it to select the object in the
            // editor.
            Host.Log(LogType.Log, message);
        }

        public static void LogWarning(object message)
        {
            Host.Log(LogType.Warning, message);
        }

        public static void LogError(object message)
        {
            Host.Log(LogType.Error, message);
        }

        public static void LogException(Exception exception)
        {
            Host.Log(LogType.Exception, exception);
        }
    }

    /// <summary>Saved preferences, kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    /// <summary>Read from this machine; a console host has no graphics memory.</summary>
    public static class SystemInfo
    {
        public static int graphicsMemorySize
        {
            get { return 0; }
        }

        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        /// <summary>
        /// This gives the architecture name, not the processor's name as Unity does.
        /// </summary>
        public static string processorType
        {
            get { return RuntimeInformation.ProcessArchitecture.ToString(); }
        }

        public static int processorFrequency
        {
            // This is always 0, unlike Unity, which reports the frequency in MHz.
            get { return 0; }
        }

        public static int processorCount
        {
            get { return Environment.ProcessorCount; }
        }

        public static string operatingSystem
        {
            get { return RuntimeInformation.OSDescription; }
        }

        public static string deviceModel
        {
            get { return RuntimeInformation.OSArchitecture + " " + RuntimeInformation.RuntimeIdentifier; }
        }

        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        public static DeviceType deviceType
        {
            get { return DeviceType.Desktop; }
        }
    }

    public static class QualitySettings
    {
        static int level = 3;

        public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };

        public static int GetQualityLevel()
        {
            return level;
        }

        public static void SetQualityLevel(int index)
        {
            level = Mathf.Clamp(index, 0, names.Length - 1);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped, unlike Unity's attribute, which keeps it in its header
        /// field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// The bounds are dropped, unlike Unity's attribute, which keeps them in its min and max
        /// fields.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    /// <summary>AddComponent adds the required component first when the object lacks it.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        internal readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
        }
    }
}
