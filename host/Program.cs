/*
 * Drives the game from text: Main starts it with Boot.Start, then turns each input word into a
 * KeyCode and steps Engine's frames through Press. PrintChanges compares Engine's scene and sound
 * lists, the event system's selection and the enabled Text objects with what it saw last, which it
 * keeps in static fields, and prints only the differences. Its first call comes right after boot,
 * so the output after each key shows only what that key changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The start: boots the title screen, then reads one key word a line from standard input, presses
// it for a frame, lets the game run, and prints what changed on screen. End of input quits.
public static class Program
{
    public const int FramesPerKey = 30;

    /// <summary>
    /// Looked up with the default comparer, so words are case-sensitive: "Up" is rejected, though
    /// surrounding spaces are trimmed.
    /// </summary>
    static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
    {
        { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow },
        { "accept", KeyCode.Return }, { "cancel", KeyCode.Escape }, { "menu", KeyCode.Tab },
    };

    static GameObject selected;
    static Dictionary<Text, string> shown = new Dictionary<Text, string>();
    static int scenesSeen, soundsSeen;

    public static void Main()
    {
        Boot.Start();
        PrintChanges();
        string line;
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
        {
            KeyCode key;
            // An unknown word runs no frame, so nothing changes and nothing else is printed.
            if (!keys.TryGetValue(line.Trim(), out key))
            {
                Console.WriteLine("> unknown key '" + line.Trim() + "': use " + string.Join(", ", keys.Keys));
                continue;
            }
            Console.WriteLine("> " + line.Trim());
            Press(key);
            PrintChanges();
        }
    }

    // Holds the key for one frame, then lets the game run on.
    public static void Press(KeyCode key)
    {
        // The key is in keysHeld for exactly one Frame and is removed before the FramesPerKey
        // frames run, so a word gives one press, not a held key.
        Engine.keysHeld.Add(key);
        Engine.Frame();
        Engine.keysHeld.Remove(key);
        Engine.Frames(FramesPerKey);
    }

    static void PrintChanges()
    {
        // Skip(scenesSeen) prints only entries added since the last call; with 3 scenes seen and 4
        // loaded, only the fourth prints.
        foreach (string scene in Engine.loadedScenes.Skip(scenesSeen)) Console.WriteLine("Scene loaded: " + scene);
        scenesSeen = Engine.loadedScenes.Count;
        foreach (string sound in Engine.soundsPlayed.Skip(soundsSeen)) Console.WriteLine("Sound: " + sound);
        soundsSeen = Engine.soundsPlayed.Count;
        EventSystem eventSystem = EventSystem.current;
        GameObject now = eventSystem == null ? null : eventSystem.currentSelectedGameObject;
        if (now != selected) Console.WriteLine("Selected: " + (now == null ? "nothing" : now.name));
        selected = now;
        // visible replaces shown, so a text that was disabled or emptied drops out and prints
        // again when it comes back, even with the same string.
        Dictionary<Text, string> visible = new Dictionary<Text, string>();
        foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
        {
            if (!text.enabled || string.IsNullOrEmpty(text.text)) continue;
            visible[text] = text.text;
            string before;
            if (!shown.TryGetValue(text, out before) || before != text.text) Console.WriteLine("Text " + text.name + ": " + text.text);
        }
        shown = visible;
    }
}
