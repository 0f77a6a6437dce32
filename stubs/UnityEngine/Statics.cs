// Stand-in for Unity's static services and value types (not Unity's code): time, keys and mouse,
// screen, saved settings, levels, files under the data folder, GUI calls kept as a list, and the
// vectors the scripts do sums with.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double Now;
        public static float timeScale = 1;

        public static float time
        {
            get { return (float)Now; }
        }
    }

    public enum KeyCode
    {
        A, D, S, W, Space, Escape, UpArrow, DownArrow, Keypad0, Keypad4, Keypad6, LeftShift, Mouse0
    }

    /// <summary>
    /// Keys by Unity's names ("w", "left shift", "mouse 0", "[4]", ...); a press or release shows
    /// as down or up for the next frame.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<string> Held = new HashSet<string>(), Down = new HashSet<string>(), Up = new HashSet<string>();
        static readonly HashSet<string> Pressed = new HashSet<string>(), Released = new HashSet<string>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKey(string name)
        {
            return Held.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return Down.Contains(name);
        }

        public static bool GetKey(KeyCode key)
        {
            return GetKey(Name(key));
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(Name(key));
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return Up.Contains(Name(key));
        }

        static string Name(KeyCode Key)
        {
            switch (Key)
            {
                case KeyCode.UpArrow: return "up";
                case KeyCode.DownArrow: return "down";
                case KeyCode.Keypad0: return "[0]";
                case KeyCode.Keypad4: return "[4]";
                case KeyCode.Keypad6: return "[6]";
                case KeyCode.LeftShift: return "left shift";
                case KeyCode.Mouse0: return "mouse 0";
                default: return Key.ToString().ToLowerInvariant();
            }
        }

        internal static void Press(string Key)
        {
            if (Held.Add(Key))
                Pressed.Add(Key);
        }

        internal static void Release(string Key)
        {
            if (Held.Remove(Key))
                Released.Add(Key);
        }

        internal static void Begin()
        {
            Down.UnionWith(Pressed);
            Up.UnionWith(Released);
            Pressed.Clear();
            Released.Clear();
        }

        internal static void End()
        {
            Down.Clear();
            Up.Clear();
        }

        internal static void Reset()
        {
            Held.Clear();
            Pressed.Clear();
            Released.Clear();
            End();
            mousePosition = new Vector3(0, 0, 0);
        }
    }

    public static class Screen
    {
        public static bool showCursor = true;

        public static int width { get; private set; }

        public static int height { get; private set; }

        /// <summary>
        /// This stub ignores the fullscreen argument and changes nothing on screen, unlike Unity,
        /// which changes the display. It only keeps the width and height and logs a line.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            SetSize(width, height);
            Engine.Log.Add("screen " + width + "x" + height);
        }

        internal static void SetSize(int Width, int Height)
        {
            width = Width;
            height = Height;
        }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// This stub does nothing, unlike Unity, which switches to the quality level at that index.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges)
        {
        }
    }

    /// <summary>
    /// Saved settings, kept in a small text file in the data folder so they outlast a run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> Values = new Dictionary<string, int>();

        static string Store
        {
            get { return Path.Combine(Application.dataPath, "PlayerPrefs.txt"); }
        }

        internal static void Load()
        {
            Values.Clear();
            if (File.Exists(Store))
                foreach (string Line in File.ReadAllLines(Store))
                    Values[Line.Split('=')[0]] = int.Parse(Line.Split('=')[1]);
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            int Value;
            return Values.TryGetValue(key, out Value) ? Value : defaultValue;
        }

        /// <summary>
        /// The whole store is written to disk on each changed value, unlike Unity, which holds
        /// changes until PlayerPrefs.Save or quit.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            int Old;
            if (Values.TryGetValue(key, out Old) && Old == value)
                return;
            Values[key] = value;
            Directory.CreateDirectory(Application.dataPath);
            File.WriteAllLines(Store, Values.Select(P => P.Key + "=" + P.Value));
        }
    }

    public static class Application
    {
        /// <summary>
        /// Unity's rule: the executable's name plus "_Data", beside it; the player is "Player".
        /// </summary>
        public static string dataPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "Player_Data"); }
        }

        public static void LoadLevel(string name)
        {
            Engine.Level = name;
        }

        public static void Quit()
        {
            Engine.Quitting = true;
            Engine.Log.Add("quit");
        }
    }

    /// <summary>
    /// Reads dataPath/Resources/path.*: an image gives a texture, a .prefab a prefab object.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> Loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            Object Found;
            if (Loaded.TryGetValue(path, out Found))
                return Found;
            string Folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path));
            string File = Directory.Exists(Folder) ? Directory.GetFiles(Folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (File != null)
                Found = File.EndsWith(".prefab") ? Engine.Prefab(Path.GetFileName(path)) : new Texture2D(0, 0) { name = path };
            return Loaded[path] = Found;
        }
    }

    /// <summary>
    /// Reads a file:// address at once: a texture, or error when the file is missing.
    /// </summary>
    public class WWW
    {
        /// <summary>
        /// This stub reads the file at once and only checks that it exists, unlike Unity's WWW,
        /// which loads in the background and fills the texture with the image's pixels. Here the
        /// texture is empty and carries just the file name.
        /// </summary>
        public WWW(string url)
        {
            string Found = url.StartsWith("file://") ? url.Substring(7) : url;
            if (File.Exists(Found))
                texture = new Texture2D(0, 0) { name = Path.GetFileName(Found) };
            else
                error = "Couldn't open file " + Found;
        }

        public Texture2D texture { get; private set; }

        public string error { get; private set; }
    }

    public static class Random
    {
        static readonly System.Random Source = new System.Random();

        public static int Range(int min, int max)
        {
            return min < max ? Source.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * (float)(Source.Next() / (double)(int.MaxValue - 1));
        }
    }

    public static class Mathf
    {
        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Log.Add("" + message);
        }
    }

    /// <summary>
    /// Draws nothing: each frame's calls are kept in Engine.Gui, with the alpha of GUI.color.
    /// </summary>
    public static class GUI
    {
        public static Color color = Color.white;
        public static int depth;
        public static GUISkin skin = new GUISkin();

        /// <summary>
        /// This stub returns the text unchanged, so typing never edits it, unlike Unity's field,
        /// which returns the edited text.
        /// </summary>
        public static string TextField(Rect position, string text)
        {
            Engine.Gui.Add(text);
            return text;
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            Draw(image);
        }

        public static void Label(Rect position, Texture image)
        {
            Draw(image);
        }

        static void Draw(Texture Image)
        {
            string Shown = "[" + (Image ? Image.name : "none") + "]";
            if (color.a < 1)
                Shown += " alpha " + Math.Max(0, color.a).ToString("0.0#", CultureInfo.InvariantCulture);
            Engine.Gui.Add(Shown);
        }
    }

    public class GUISkin
    {
        public Font font;
    }

    /// <summary>
    /// GUI coordinates run from the top of the screen, the mouse's from the bottom.
    /// </summary>
    public class Event
    {
        public Vector2 mousePosition;

        public static Event current
        {
            get { return new Event { mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) }; }
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color white
        {
            get { return new Color { r = 1, g = 1, b = 1, a = 1 }; }
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 forward
        {
            get { return new Vector3(0, 0, 1); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }
    }

    /// <summary>
    /// Turns about y only: x and z stay 0, as for any turn about y in Unity.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        public static Quaternion identity
        {
            get { return new Quaternion { w = 1 }; }
        }

        internal static Quaternion Yaw(float Degrees)
        {
            double R = Degrees * Math.PI / 360;
            return new Quaternion { y = (float)Math.Sin(R), w = (float)Math.Cos(R) };
        }

        internal float Degrees()
        {
            return (float)(Math.Atan2(y, w) * 360 / Math.PI);
        }
    }
}
