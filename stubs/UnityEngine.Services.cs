// Stand-in for the Unity engine: its static services (Time, Debug, PlayerPrefs, Resources, Input,
// Application, GUILayout, Random, Mathf, layers) and the yield and contact types the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // the top is excluded
        public static int Range(int min, int max) => random.Next(min, max);
    }

    // Writes to standard output. A line repeated at once is printed once with its count, as Unity's
    // console collapses it; so a line waits for the next different one, or for Flush.
    public static class Debug
    {
        static string last;
        static int count;

        public static void Log(object message)
        {
            string line = message + "";
            if (line == last)
            {
                count++;
                return;
            }
            Flush();
            last = line;
            count = 1;
        }

        public static void LogError(object message) => Log("Error: " + message);
        public static void LogException(Exception e) => Log("Exception: " + e.GetType().Name + ": " + e.Message + " in " + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name);

        internal static void Flush()
        {
            if (last != null) Console.WriteLine(count > 1 ? last + " (x" + count + ")" : last);
            last = null;
        }
    }

    // Kept in a plain text file of key=value lines, written on every change, so that it outlives a
    // restart. The file is PLAYERPREFS_FILE, else playerprefs.txt in the user's local data folder.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        public static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "playerprefs.txt");

        static Dictionary<string, string> Prefs => prefs ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void Save() => File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value));

        public static void DeleteAll()
        {
            prefs = new Dictionary<string, string>();
            Save();
        }

        internal static void Reload() => prefs = null;
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        // the host's part: the object leaves the scene and becomes a prefab loaded by this path
        public static GameObject Add(string path, GameObject prefab)
        {
            prefab.inScene = false;
            Engine.roots.Remove(prefab);
            return prefabs[path] = prefab;
        }

        public static Object Load(string path) => prefabs.TryGetValue(path, out var p) ? p : null;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Application
    {
        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.quit = true;
        }

        // printed; nothing is opened
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
    }

    public struct LayerMask
    {
        public int value;

        // Unity's own layers, then this game's
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Enemy" };

        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
    }

    public class Collision
    {
        public GameObject gameObject { get; }

        public Collision(GameObject other)
        {
            gameObject = other;
        }
    }

    // the labels of the last frame are kept for the host to show; a button is pressed by the host
    public static class GUILayout
    {
        public static void Label(string text) => Engine.guiLabels.Add(text);

        public static bool Button(string text)
        {
            Engine.guiLabels.Add("[" + text + "]");
            return text == Engine.guiPress;
        }

        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }
}
