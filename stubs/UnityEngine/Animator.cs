// Stand-in for the Unity engine's Animator and animation clips. A clip starts on a trigger, on an int
// parameter set to a value, or, with neither, when its object is switched on; it lasts its length
// divided by the animator's speed on the game clock, calls functions by name on its own object at set
// times (animation events), may switch its object off at its end, and stops when its object is switched off.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
    }

    public class AnimationClip : Object
    {
        public float length = 1;
        public readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public string trigger;
        public string intParameter;
        public int intValue;
        public bool deactivateAtEnd;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => name == state;
    }

    public class Animator : Component
    {
        public float speed = 1;
        public readonly List<AnimationClip> clips = new List<AnimationClip>();
        readonly Dictionary<string, int> parameters = new Dictionary<string, int>();
        AnimationClip playing;
        float elapsed;
        int nextEvent;

        public void SetTrigger(string name)
        {
            parameters[name] = 1;
            Play(c => c.trigger == name);
        }

        public void SetBool(string name, bool value) => parameters[name] = value ? 1 : 0;

        public void SetInteger(string name, int value)
        {
            parameters[name] = value;
            Play(c => c.intParameter == name && c.intValue == value);
        }

        public bool GetBool(string name) => parameters.GetValueOrDefault(name) == 1;

        /// <summary>The playing clip's name, or "Idle" when none plays.</summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(playing?.name ?? "Idle");

        void Play(Func<AnimationClip, bool> startsOn)
        {
            AnimationClip clip = clips.FirstOrDefault(startsOn);
            if (clip == null || !gameObject.activeInHierarchy) return;
            playing = clip;
            elapsed = 0;
            nextEvent = 0;
        }

        internal void Switched(bool on)
        {
            playing = null;
            if (on) Play(c => c.trigger == null && c.intParameter == null);
        }

        internal void Advance(float step)
        {
            AnimationClip clip = playing;
            if (clip == null) return;
            elapsed += step * speed;
            while (playing == clip && nextEvent < clip.events.Count && clip.events[nextEvent].time <= elapsed + 1e-4f)
                gameObject.SendMessage(clip.events[nextEvent++].functionName);
            if (playing != clip || elapsed < clip.length - 1e-4f) return;
            playing = null;
            if (clip.deactivateAtEnd) gameObject.SetActive(false);
        }
    }
}
