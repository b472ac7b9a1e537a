// Stand-in for Unity's Application, Screen, Time, Input, PlayerPrefs (in memory), Resources (blank
// PNGs beside the build), Debug, and the Android Java bridge, whose calls are printed.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static bool isEditor { get { return false; } }
        public static int loadedLevel { get; internal set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Screen
    {
        public static int width = 800, height = 480;
        public static ScreenOrientation orientation;
    }

    /// <summary>Scaled time, counted exactly so that whole seconds stay whole.</summary>
    public static class Time
    {
        public static float timeScale = 1;
        internal static decimal now, levelStart, delta;

        public static float time { get { return (float)now; } }
        public static float deltaTime { get { return (float)delta; } }
        public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }

        internal static void Reset()
        {
            timeScale = 1;
            now = levelStart = delta = 0;
        }

        internal static void Advance(float seconds)
        {
            delta = (decimal)seconds * (decimal)timeScale;
            now += delta;
        }

        internal static void LevelLoaded()
        {
            levelStart = now;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        static bool mouseDown, escapeDown;
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static Vector3 mousePosition { get; private set; }

        /// <summary>
        /// Only the left button reports presses in this stub. Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == KeyCode.Escape && escapeDown;
        }

        /// <summary>
        /// The axis returns exactly the value held by SetAxis, at once. Unity's keyboard axes ease
        /// toward their target, and an axis name Unity does not know throws there but gives 0 here.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value;
            return axes.TryGetValue(axisName, out value) ? value : 0;
        }

        /// <summary>A touch at this screen point during the next frame.</summary>
        public static void Tap(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            mouseDown = true;
        }

        /// <summary>The back key down during the next frame.</summary>
        public static void PressEscape()
        {
            escapeDown = true;
        }

        /// <summary>Holds the axis (Horizontal or Vertical) at this value.</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            mouseDown = escapeDown = false;
        }

        internal static void Reset()
        {
            EndFrame();
            axes.Clear();
            mousePosition = new Vector3();
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        /// <summary>
        /// Prefs live only in memory here and are cleared by Engine.Reset. Unity's Save writes them
        /// to disk.
        /// </summary>
        public static void Save()
        {
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Resources
    {
        /// <summary>Resources/PATH.png beside the build, or null where there is none.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (!File.Exists(file))
                return null;
            byte[] header = new byte[24];
            using (FileStream stream = File.OpenRead(file))
                stream.ReadExactly(header);
            string name = Path.GetFileName(path);
            // The PNG header's IHDR chunk holds width and height, big-endian, from byte 16.
            Texture2D texture = new Texture2D
            {
                name = name,
                width = header[16] << 24 | header[17] << 16 | header[18] << 8 | header[19],
                height = header[20] << 24 | header[21] << 16 | header[22] << 8 | header[23]
            };
            if (systemTypeInstance == typeof(GUISkin))
            {
                GUISkin skin = new GUISkin { name = name };
                skin.button.active.background = texture;
                return skin;
            }
            if (systemTypeInstance == typeof(Sprite))
                return new Sprite { name = name };
            return texture;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>An object on the device's Java side; its calls are printed.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("android: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            // This stub returns a new AndroidJavaObject or a default value without calling Java.
            // Unity's CallStatic runs the Java method and returns its result.
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default(T);
        }
    }
}
