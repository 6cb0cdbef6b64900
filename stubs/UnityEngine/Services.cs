// Stand-in for the Unity engine (not the engine): time, screen, application, resources, log and input,
// as the host sets them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double elapsed;
        public static float time => (float)elapsed;
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Screen
    {
        public static int width { get; set; } = 1024;
        public static int height { get; set; } = 768;
    }

    public static class Application
    {
        private static string persistentPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PersistentData");
        internal static bool levelAsked;

        public static int loadedLevel { get; internal set; }

        /// <summary>A folder for the player's files; the engine makes sure it exists.</summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(persistentPath);
                return persistentPath;
            }
            set => persistentPath = value;
        }

        /// <summary>The game's data folder; Resources lies under it.</summary>
        public static string dataPath { get; set; } = AppContext.BaseDirectory;

        /// <summary>Records the level; after the frame the host empties the scene.</summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            levelAsked = true;
        }

        public static void OpenURL(string url) => Host.OpenedURL = url;
        public static void Quit() => Host.QuitAsked = true;
    }

    /// <summary>Reads the files under dataPath/Resources: each file is an object of the asked type, named after it.</summary>
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : Make(systemTypeInstance, file);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Application.dataPath, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).OrderBy(f => f).Select(f => (T)Make(typeof(T), f)).ToArray();
        }

        private static Object Make(Type type, string file)
        {
            Object asset = (Object)Activator.CreateInstance(type);
            asset.name = Path.GetFileNameWithoutExtension(file);
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public enum KeyCode { A = 97, D = 100 }

    public enum TouchPhase { Began, Moved, Stationary, Ended }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>This frame's input, as the host gave it for the frame.</summary>
    public static class Input
    {
        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        internal static HashSet<int> buttonsDown = new HashSet<int>(), buttonsUp = new HashSet<int>();
        internal static Touch[] touches = new Touch[0];

        /// <summary>The pointer in screen pixels, y counting up from the bottom.</summary>
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
        public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);
        public static bool GetMouseButtonDown(int button) => buttonsDown.Contains(button);
        public static bool GetMouseButtonUp(int button) => buttonsUp.Contains(button);
    }

    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        Repaint = 7,
        mouseDown = MouseDown,
        mouseUp = MouseUp,
    }

    /// <summary>The GUI event being handled; mousePosition is in GUI space, y counting down from the top.</summary>
    public class Event
    {
        public EventType type;
        public Vector2 mousePosition;
        public static Event current { get; internal set; } = new Event { type = EventType.Repaint };
    }
}
