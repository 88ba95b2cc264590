// Stand-ins for the game engine's static services: time, random numbers, the console log, the
// application (language, frame rate, scene loading, opening an address), saved preferences,
// Resources, layers, and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        // The engine steps fixed frames of 1/60 s.
        public static float deltaTime
        {
            // Unity reports the measured length of the last frame instead of a constant.
            get { return 1f / 60f; }
        }

        public static float time { get; internal set; }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // NextDouble is below 1, so max is reached only through float rounding, whereas
            // Unity's float Range includes max.
            return min + (float)random.NextDouble() * (max - min);
        }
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
    }

    public enum SystemLanguage
    {
        English,
        Japanese
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        // The environment's language: ja gives Japanese, anything else English.
        public static SystemLanguage systemLanguage
        {
            get
            {
                foreach (string name in new[] { "LANGUAGE", "LC_ALL", "LC_MESSAGES", "LANG" })
                {
                    string value = Environment.GetEnvironmentVariable(name);
                    if (!string.IsNullOrEmpty(value))
                    {
                        return value.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
                    }
                }
                return SystemLanguage.English;
            }
        }

        // The scene is built at the start of the next frame.
        public static void LoadLevel(string name)
        {
            Engine.RequestScene(name);
        }

        public static void OpenURL(string url)
        {
            // Only prints the address; Unity hands it to the system to open.
            Console.WriteLine("[open URL] " + url);
        }
    }

    // Kept in a JSON file: GAME_PLAYERPREFS names it, else playerprefs.json in the user's home.
    public static class PlayerPrefs
    {
        static string loadedPath;
        static Dictionary<string, string> values;

        static string Path
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_PLAYERPREFS");
                return string.IsNullOrEmpty(path) ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "playerprefs.json") : path;
            }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (loadedPath != Path)
                {
                    loadedPath = Path;
                    values = File.Exists(loadedPath) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(loadedPath)) : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key)
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static void Save()
        {
            File.WriteAllText(Path, JsonSerializer.Serialize(Values));
        }
    }

    public static class Resources
    {
        // What the start registered under that path; a sprite nothing registered is a blank of that name.
        public static T Load<T>(string path) where T : Object
        {
            Object found = Engine.Resource(path);
            if (found == null && typeof(T) == typeof(Sprite))
            {
                found = new Sprite { name = path };
            }
            return found as T;
        }
    }

    public static class LayerMask
    {
        static List<string> layers = new List<string> { "Default" };

        public static int NameToLayer(string layerName)
        {
            // An unknown name is added as a new layer and its index is returned; Unity returns -1
            // for a name with no layer.
            if (!layers.Contains(layerName))
            {
                layers.Add(layerName);
            }
            return layers.IndexOf(layerName);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MultilineAttribute : Attribute
    {
    }
}
