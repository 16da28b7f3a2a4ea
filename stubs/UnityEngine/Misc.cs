// Stand-in for the Unity engine (not the engine itself): time, logging, saved settings, text, sound,
// animation and attributes. Nothing is drawn or played: what would show is printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Both scaled by timeScale.
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }

        /// <summary>
        /// This stub draws nothing and ignores every argument. Unity shows the line in the Scene
        /// view for the given duration.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
        {
        }
    }

    public static class GUI
    {
        private static string shown;

        // prints the text when it changes
        public static void Label(Rect position, string text)
        {
            if (text != shown)
            {
                shown = text;
                Console.WriteLine(text);
            }
        }
    }

    // Kept in PlayerPrefs.txt in the working folder: read at first use, written on each set.
    public static class PlayerPrefs
    {
        private const string fileName = "PlayerPrefs.txt";
        private static Dictionary<string, string> values;

        private static Dictionary<string, string> load()
        {
            if (values == null)
            {
                values = File.Exists(fileName) ? File.ReadAllLines(fileName).Select(l => l.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
            }
            return values;
        }

        private static void set(string key, string value)
        {
            load()[key] = value;
            File.WriteAllLines(fileName, values.Select(p => p.Key + "\t" + p.Value));
        }

        public static int GetInt(string key)
        {
            string value;
            return load().TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
        }

        public static void SetInt(string key, int value)
        {
            set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetString(string key, string value)
        {
            set(key, value);
        }

        public static bool HasKey(string key)
        {
            return load().ContainsKey(key);
        }

        public static void DeleteAll()
        {
            load().Clear();
            File.Delete(fileName);
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, int> integers = new Dictionary<string, int>();

        public void SetInteger(string name, int value)
        {
            integers[name] = value;
        }

        public int GetInteger(string name)
        {
            int value;
            return integers.TryGetValue(name, out value) ? value : 0;
        }
    }

    public class AudioClip : Object
    {
    }

    // prints the clip's name
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("Sound: " + clip.name);
        }
    }

    public class HideInInspector : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is dropped, so adding a script never brings the required component with it.
        /// Unity's AddComponent adds it for this attribute.
        /// </summary>
        public RequireComponent(Type requiredComponent)
        {
        }
    }
}
