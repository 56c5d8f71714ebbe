// Stand-in for the Unity engine's UI module (UnityEngine.UI): Text, Image, Slider and Button.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Sprite sprite;
        /// <summary>
        /// fillAmount is not clamped in this stub, unlike Unity, which keeps it between 0 and 1.
        /// </summary>
        public float fillAmount = 1;
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Image image => GetComponent<Image>();
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();
            public void AddListener(Action call) => calls.Add(call);
            public void Invoke() => calls.ForEach(call => call());
        }
    }
}
