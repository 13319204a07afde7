/*
 * Drives the game from text commands. Start resets the engine, registers the scenes, loads
 * MainMenu and runs one frame. Run then passes each input line to Execute until the engine quits
 * or the input ends. Execute turns a command into simulated keys, axes, clicks or waiting, each
 * followed by frames, and then calls ReportScene. ReportScene prints the scene name when the
 * loaded scene is new or was reloaded, and uses the static scene and sceneObject fields to keep
 * that state between commands, so Start clears them first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the main menu, then turns each command line into input and frames.
/// </summary>
public static class Host
{
    /// <summary>
    /// Name of the scene last reported, compared with the loaded level after every command.
    /// </summary>
    static string scene;
    /// <summary>
    /// First active object seen when the scene was last reported; once it reads as null, a scene
    /// with the same name is reported again as a fresh load.
    /// </summary>
    static GameObject sceneObject;

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        scene = null;
        sceneObject = null;
        Application.LoadLevel("MainMenu");
        Engine.Frame();
        ReportScene();
    }

    public static void Run(TextReader input)
    {
        string line;
        // Quit is checked before each read, so the lines after the command that quits are never
        // read.
        while (!Engine.Quit && (line = input.ReadLine()) != null)
            Execute(line);
    }

    public static void Execute(string line)
    {
        // Text after '#' is dropped and repeated spaces give no empty words, so "key Space  #
        // jump" becomes ["key", "Space"] and a blank or comment-only line does nothing.
        var w = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "click" when w.Length >= 3:
                Click(w.Skip(1).ToArray());
                Engine.Frame();
                break;
            // Press runs a frame after each change, so key takes two frames: one with the key down
            // and one with it up.
            case "key" when w.Length == 2:
                Press(w[1], true);
                Press(w[1], false);
                break;
            case "hold" when w.Length == 2:
                Press(w[1], true);
                break;
            case "release" when w.Length == 2:
                Press(w[1], false);
                break;
            case "axis" when w.Length >= 3:
                // Every word between the command and the last word forms the axis name, so "axis
                // Mouse X 5" sets "Mouse X" to 5 for one frame and then back to 0.
                string axis = string.Join(" ", w[1..^1]);
                Engine.SetAxis(axis, Number(w[^1]));
                Engine.Frame();
                Engine.SetAxis(axis, 0);
                break;
            case "joystick" when w.Length == 3:
                PlayerPrefs.SetFloat("joystickXval", Number(w[1]));
                PlayerPrefs.SetFloat("joystickYval", Number(w[2]));
                Engine.Frame();
                break;
            case "wait" when w.Length == 2:
                Engine.Run(Number(w[1]));
                break;
            case "show" when w.Length == 1:
                Show();
                break;
            // Also reached by known commands with the wrong word count, because their when guards
            // fail.
            default:
                Console.WriteLine("Unknown command: " + line.Trim());
                break;
        }
        // Runs after every line that had words, unknown commands included.
        ReportScene();
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on every machine; text that is not a number
    /// throws FormatException.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Press(string key, bool down)
    {
        // Key names ignore case, so "space" works; an unknown name makes Enum.Parse throw.
        Engine.SetKey(Enum.Parse<KeyCode>(key, true), down);
        Engine.Frame();
    }

    // The object's name may hold spaces; a whole number at the end is the method's argument.
    static void Click(string[] w)
    {
        // For ["Level", "Button", "Pick", "2"], hasArg is true and methodAt is 2, giving object
        // "Level Button", method "Pick" and argument 2. With only two words, the second word is
        // the method even if it is a number.
        bool hasArg = w.Length >= 3 && int.TryParse(w[^1], out _);
        int methodAt = w.Length - (hasArg ? 2 : 1);
        string name = string.Join(" ", w.Take(methodAt));
        var target = GameObject.Find(name);
        if (target == null)
            Console.WriteLine("No active object " + name);
        else if (hasArg)
            target.SendMessage(w[methodAt], int.Parse(w[^1]));
        else
            target.SendMessage(w[methodAt]);
    }

    // A newly loaded or reloaded scene gets its first frame, so that its scripts have started.
    static void ReportScene()
    {
        if (Application.loadedLevelName == scene && sceneObject != null) return;
        scene = Application.loadedLevelName;
        sceneObject = Engine.ActiveObjects.FirstOrDefault();
        Console.WriteLine("Scene " + scene);
        Engine.Frame();
    }

    static void Show()
    {
        Console.WriteLine("Scene " + Application.loadedLevelName);
        foreach (var g in Engine.ActiveObjects)
        {
            var parts = new List<string> { g.name };
            var text = g.GetComponent<Text>();
            var camera = g.GetComponent<Camera>();
            var image = g.GetComponent<Image>();
            var animation = g.GetComponent<Animation>();
            var animator = g.GetComponent<Animator>();
            var audio = g.GetComponent<AudioSource>();
            if (text != null) parts.Add("\"" + text.text + "\"");
            // "0.#" prints 60 as "60" and 37.5 as "37.5".
            if (camera != null && camera.enabled) parts.Add("camera, field of view " + camera.fieldOfView.ToString("0.#", CultureInfo.InvariantCulture));
            if (image != null && image.enabled) parts.Add("image");
            if (animation != null && animation.playing != null) parts.Add("playing " + animation.playing);
            if (animator != null && animator.enabled) parts.Add("animator on");
            // Shows only the last clip recorded; ?. covers a play that had no clip.
            if (audio != null && audio.played.Count > 0) parts.Add("played " + audio.played[^1]?.name);
            Console.WriteLine("  " + string.Join(" | ", parts));
        }
    }
}
