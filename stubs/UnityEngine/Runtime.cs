// Stand-in for the Unity engine: time, audio, logging, input, scene loading and saved preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    /// <summary>Yielded from a coroutine: resumes it once that much game time has passed.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>What the host set for the current frame.</summary>
    public static class Input
    {
        internal static bool mouseButtonDown;
        internal static Touch[] touches = Array.Empty<Touch>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>Returns at once; the level loads at the end of the frame.</summary>
        public static void LoadLevel(int index) => UnityPlayer.levelToLoad = index;

        public static void LoadLevel(string name)
        {
            int index = UnityPlayer.IndexOf(name);
            if (index < 0) Debug.LogError($"Level '{name}' couldn't be loaded because it is not in the build's scene list.");
            else LoadLevel(index);
        }

        public static void Quit() => UnityPlayer.quitRequested = true;
    }

    /// <summary>
    /// Written through to a plain text file of key=value lines, PlayerPrefs.txt in the working directory or the file
    /// that the environment variable PLAYERPREFS_PATH names, so saved progress outlives the program.
    /// </summary>
    public static class PlayerPrefs
    {
        static string Path => Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => !File.Exists(Path) ? new Dictionary<string, int>() :
            File.ReadLines(Path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]));

        static void Write(Dictionary<string, int> prefs) => File.WriteAllLines(Path, prefs.Select(pair => pair.Key + "=" + pair.Value));

        public static int GetInt(string key) => Read().GetValueOrDefault(key);

        public static void SetInt(string key, int value)
        {
            var prefs = Read();
            if (prefs.TryGetValue(key, out int saved) && saved == value) return;
            prefs[key] = value;
            Write(prefs);
        }

        public static void DeleteAll() => Write(new Dictionary<string, int>());
    }
}
