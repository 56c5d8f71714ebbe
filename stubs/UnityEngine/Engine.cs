// Stand-in for the Unity engine's player loop, the part that play/ drives: scenes registered in build
// order, frames on a fixed 0.02 s step of scaled game time, coroutines, invokes, animator clips, and the
// notes (urls, ads, logs, exceptions) that play/ prints.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int? pendingLevel;
        static double now;
        public static readonly List<string> notes = new List<string>();
        public static bool quit;

        internal class Routine
        {
            public MonoBehaviour owner; public string name; public IEnumerator body; public double due;
        }

        internal class Timer
        {
            public readonly MonoBehaviour owner; public readonly string method; public double due; public readonly float repeat;
            public Timer(MonoBehaviour owner, string method, float time, float repeat)
            {
                this.owner = owner; this.method = method; due = now + time; this.repeat = repeat;
            }
        }

        /// <summary>Ends every object and registered scene, and sets the clock and the statics back.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) o.Remove();
            scenes.Clear(); routines.Clear(); timers.Clear(); notes.Clear();
            pendingLevel = null; now = 0; quit = false;
            Time.timeScale = 1; AudioListener.volume = 1; Input.down = null;
            Random.source = new System.Random();
            AndroidJavaObject.installed.Clear();
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        public static void Press(KeyCode key) => Input.down = key;

        public static void Note(string kind, string text) => notes.Add(kind + ": " + text);

        /// <summary>Runs a script's code; an exception is logged and the frame goes on, as in Unity.</summary>
        public static void Do(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException t) e = t.InnerException;
                Note("exception", e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void Send(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, Any, Type.EmptyTypes);
            if (m != null) Do(() => m.Invoke(b, null));
        }

        internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, name = name, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more = false;
            Do(() => more = r.body.MoveNext());
            if (!more) routines.Remove(r);
            else r.due = now + ((r.body.Current as WaitForSeconds)?.seconds ?? 0);
        }

        static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        /// <summary>One frame: Start, Update, invokes, coroutines, clips, then a pending scene load.
        /// Returns whether a scene was loaded.</summary>
        public static bool Frame()
        {
            // Each frame moves the game clock a fixed 0.02 s times Time.timeScale, whatever real
            // time has passed; in Unity the step follows the real frame time.
            now += 0.02 * Time.timeScale;
            routines.RemoveAll(r => !Live(r.owner));
            timers.RemoveAll(t => t.owner.destroyed);
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
                if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in Object.FindObjectsOfType<MonoBehaviour>())
                if (b.started && Live(b)) Send(b, "Update");
            foreach (Timer t in timers.ToArray())
            {
                if (t.due > now + 1e-6 || !timers.Contains(t)) continue;
                if (t.repeat < 0) timers.Remove(t); else t.due += t.repeat;
                Send(t.owner, t.method);
            }
            foreach (Routine r in routines.ToArray())
                if (r.due <= now + 1e-6 && routines.Contains(r) && Live(r.owner)) Step(r);
            foreach (Animator a in Object.FindObjectsOfType<Animator>())
                if (Live(a)) a.Advance(0.02f * Time.timeScale);
            Input.down = null;
            if (pendingLevel is not int level) return false;
            pendingLevel = null;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToArray()) o.Remove();
            Application.loadedLevel = level;
            scenes[level].build();
            return true;
        }
    }
}
