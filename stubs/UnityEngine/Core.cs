// Stand-in for the Unity engine's small types: vectors, Time, Random, Input, Application, audio, Debug,
// WaitForSeconds, the inspector attributes, sprites, and the Android device that Shop.IsAppInstalled asks.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Random
    {
        /// <summary>The generator behind every roll; a test may put its own in.</summary>
        public static System.Random source = new System.Random();
        public static int Range(int min, int max) => source.Next(min, max);
        /// <summary>
        /// This never returns max, because NextDouble stays below 1; Unity's float Range can return
        /// max.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * value;
        public static float value => (float)source.NextDouble();
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static KeyCode? down;
        public static Vector3 mousePosition;
        public static bool GetKeyDown(KeyCode key) => down == key;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName => Engine.scenes[loadedLevel].name;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void LoadLevel(string name)
        {
            int index = Engine.scenes.FindIndex(s => s.name == name);
            // An unknown name throws here; Unity logs an error and loads nothing.
            if (index < 0) throw new ArgumentException("no scene named " + name);
            LoadLevel(index);
        }

        /// <summary>
        /// This opens nothing: the url only becomes a note on the printed screen.
        /// </summary>
        public static void OpenURL(string url) => Engine.Note("url", url);

        public static void Quit() => Engine.quit = true;

        /// <summary>
        /// The path is read from PERSISTENT_DATA_PATH or a folder in the user's home, not Unity's
        /// per-platform data folder.
        /// </summary>
        public static string persistentDataPath => Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fightgame");
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Note("log", message.ToString());
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspectorAttribute : Attribute { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        /// <summary>What played, in order.</summary>
        public readonly List<AudioClip> played = new List<AudioClip>();
        /// <summary>
        /// This plays no sound; the clip is only recorded in played.
        /// </summary>
        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>The stand-in device: a package has a launch intent when its id is in installed.</summary>
    public class AndroidJavaObject : System.IDisposable
    {
        public static readonly HashSet<string> installed = new HashSet<string>();
        readonly string javaName;

        public AndroidJavaObject(string javaName) { this.javaName = javaName; }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(javaName + "." + fieldName);

        public T Call<T>(string methodName, params object[] args) =>
            methodName == "getLaunchIntentForPackage" && !installed.Contains((string)args[0])
                ? default : (T)(object)new AndroidJavaObject(javaName + "." + methodName);

        /// <summary>Releases the Java reference; the stand-in holds none.</summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
