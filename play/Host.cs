// The start: does Unity's part for the game. It registers the scenes that Scenes builds, loads 0Main,
// and plays the game from typed commands, one a line, printing the screen after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Prints the first screen, then handles one command per input line until input ends or a
    /// script calls Application.Quit.
    /// </summary>
    public static void Main()
    {
        Console.WriteLine(Start());
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.WriteLine(Do(line));
    }

    public static string Start()
    {
        // Reset comes first because it also empties the scene list; registering before it would
        // leave 0Main unknown to LoadLevel.
        Engine.Reset();
        Scenes.Register();
        // This only marks the level as pending; the scene is built inside Step's frames.
        Application.LoadLevel("0Main");
        Step();
        return Screen();
    }

    /// <summary>click NAME, drag N X Y, key escape, wait S, install ID.</summary>
    public static string Do(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A command of fewer than two words matches no case and only advances the game.
        switch (words.Length > 1 ? words[0] : "")
        {
            case "click": Click(words[1]); break;
            case "drag": Drag(words[1], Number(words[2]), Number(words[3])); break;
            case "key": if (words[1] == "escape") Engine.Press(KeyCode.Escape); break;
            // Seconds become 0.02 s frames less one, as Step adds at least one more: wait 1 gives
            // Round(50) = 50, the loop runs 49 frames and Step the 50th.
            case "wait": for (int n = (int)Math.Round(Number(words[1]) / 0.02f); n > 1; n--) Engine.Frame(); break;
            case "install": AndroidJavaObject.installed.Add(words[1]); break;
        }
        Step();
        return Screen();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>One frame, and one more after a scene load so that its scripts start.</summary>
    static void Step()
    {
        // Frame reports whether it loaded a scene, so the loop keeps going for as long as each
        // frame loads one.
        while (Engine.Frame()) { }
    }

    static void Click(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        // A missing, non-interactable or covered button is ignored without a note; Engine.Do turns
        // an exception in the handler into a note.
        if (button != null && button.interactable && !Scenes.Covered(button.gameObject)) Engine.Do(button.onClick.Invoke);
    }

    static void Drag(string number, float x, float y)
    {
        RectTransform icon = GameObject.Find("SkillIcon" + number)?.GetComponent<RectTransform>();
        if (icon == null || Scenes.Covered(icon.gameObject)) return;
        ShopSkills skills = GameObject.Find("ShopManager").GetComponent<ShopSkills>();
        // All four calls run in one Do, with the mouse moved to x,y between DragStart and
        // Dragging, so Dragging and Drop see the new position.
        Engine.Do(() =>
        {
            skills.DragStart(icon);
            Input.mousePosition = new Vector3(x, y, 0);
            skills.Dragging(icon);
            skills.Drop(icon);
        });
    }

    static string Format(float value) => value.ToString("0.###", CultureInfo.InvariantCulture);

    static string Screen()
    {
        List<string> lines = new List<string> { "scene: " + Application.loadedLevelName };
        foreach (Text text in Object.FindObjectsOfType<Text>())
            lines.Add(text.gameObject.name + ": " + text.text);
        foreach (Button button in Object.FindObjectsOfType<Button>())
            if (!button.interactable || Scenes.Covered(button.gameObject)) lines.Add(button.gameObject.name + ": disabled");
        foreach (Slider slider in Object.FindObjectsOfType<Slider>())
            lines.Add(slider.gameObject.name + ": " + Format(slider.value));
        foreach (Image image in Object.FindObjectsOfType<Image>())
            if (image.fillAmount < 1) lines.Add(image.gameObject.name + ": " + Format(image.fillAmount));
        lines.AddRange(Engine.notes);
        // Clearing after each print keeps each note on the screen of the command that caused it.
        Engine.notes.Clear();
        return string.Join(Environment.NewLine, lines);
    }
}
