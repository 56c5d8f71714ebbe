// Stand-in for the Easy Save 2 plug-in: every key in one plain-text file, es2.txt, in
// Application.persistentDataPath, written at each save, so a save outlives the run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class ES2
{
    static string FilePath => Path.Combine(Application.persistentDataPath, "es2.txt");

    static Dictionary<string, string> Read() => !File.Exists(FilePath) ? new Dictionary<string, string>()
        : File.ReadAllLines(FilePath).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1]);

    static void Write(string key, string value)
    {
        Dictionary<string, string> all = Read();
        all[key] = value;
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllLines(FilePath, all.Select(pair => pair.Key + "=" + pair.Value));
    }

    static string Format<T>(T value) => Convert.ToString(value, CultureInfo.InvariantCulture);

    static T Parse<T>(string text) => (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);

    public static bool Exists(string key) => Read().ContainsKey(key);

    public static void Save<T>(T value, string key) => Write(key, Format(value));

    public static void Save<T>(T[] value, string key) => Write(key, string.Join(",", value.Select(Format)));

    /// <summary>Throws when the key was never saved.</summary>
    public static T Load<T>(string key) => Parse<T>(Read()[key]);

    public static T[] LoadArray<T>(string key)
    {
        string text = Read()[key];
        return text.Length == 0 ? new T[0] : text.Split(',').Select(Parse<T>).ToArray();
    }
}
