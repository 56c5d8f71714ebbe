using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays from play/'s first start on a fresh save folder.</summary>
public abstract class Play : System.IDisposable
{
    readonly string folder = Directory.CreateTempSubdirectory().FullName;

    protected Play()
    {
        System.Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        Host.Start();
    }

    public void Dispose() => Directory.Delete(folder, true);

    /// <summary>Types the commands and returns the last screen.</summary>
    protected static string Do(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands) screen = Host.Do(command);
        return screen;
    }

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>Opens the fight with opponent level, unlocked, after saving the hero's stats and skills.</summary>
    protected static string Fight(int level, params int[] mikeStat)
    {
        if (mikeStat.Length > 0) ES2.Save<int>(mikeStat, "mikeStat");
        ES2.Save<int>(new[] { level, level, 1 }, "mikeOption");
        return Do("click Shop", "click Play", "click Play");
    }

    /// <summary>The next int rolls come in this order; after them each int roll is its maximum and each float roll 0.</summary>
    protected static void Rolls(params int[] rolls) => UnityEngine.Random.source = new FixedRolls(rolls);

    class FixedRolls : System.Random
    {
        readonly Queue<int> rolls;
        public FixedRolls(int[] rolls) { this.rolls = new Queue<int>(rolls); }
        public override int Next(int minValue, int maxValue) => rolls.Count > 0 ? rolls.Dequeue() : maxValue - 1;
        public override double NextDouble() => 0;
    }
}
