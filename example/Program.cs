// The host: loads a scene by name, then runs frames and feeds the typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Printed once at the start and again after any line that Command turns down; S is seconds of
    /// play, and a missing S runs a single frame.
    /// </summary>
    const string Usage = "commands: wait S | touch X Y [S] | key Escape | button NAME [S] | axis NAME V [S] | click NAME | show | quit";

    public static void Main(string[] args)
    {
        // Must come before LoadScene, which looks the name up among the registered builders and
        // throws when none has it.
        Scenes.Register();
        bool loaded = false;
        // Raised by every load, also the ones the engine makes at the end of a frame, so the flag
        // tells the loop below to give the new scene one more frame.
        Engine.SceneLoaded += name => { Console.WriteLine("== scene " + name); loaded = true; };
        Engine.LoadScene(args.Length > 0 ? args[0] : "Main_menu");
        Console.WriteLine(Usage);
        string line;
        // Stops when the engine's quit flag is up or the input ends, which ReadLine signals with
        // null.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Runs of spaces give no empty words, so "touch  3   4" still reads as three words.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            if (!Command(words)) Console.WriteLine(Usage);
            // A scene that a command loaded gets its first frame, so its scripts have started.
            while (loaded && !Engine.quit) { loaded = false; Engine.Frame(); }
        }
    }

    /// <summary>
    /// A missing word gives the default. The text is read with the invariant culture, so the
    /// decimal mark is a dot; text that is no number throws FormatException, which Command catches.
    /// For example, wait 0.5 gives 0.5 and plain wait gives 0.
    /// </summary>
    static float Number(string[] words, int index, float otherwise) =>
        words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : otherwise;

    static bool Command(string[] words)
    {
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Run rounds the seconds to frames of a thirtieth of a second, one at the
                    // least: wait 1 runs 30 frames, wait 0.01 runs one.
                    Engine.Run(Number(words, 1, 0));
                    return true;
                case "touch":
                    // The touch is held for every frame of the run and cleared after it, so touch
                    // 3 4 alone lasts one frame.
                    Engine.touch = new Vector2(Number(words, 1, 0), Number(words, 2, 0));
                    Engine.Run(Number(words, 3, 0));
                    Engine.touch = null;
                    return true;
                case "key":
                    // A name that is no KeyCode member returns false and prints the usage. The
                    // engine clears pressed keys at the end of each frame, so the key counts for
                    // this one frame only.
                    if (!Enum.TryParse(words[1], out KeyCode key)) return false;
                    Engine.keysDown.Add(key);
                    Engine.Frame();
                    return true;
                case "button":
                    Engine.buttons.Add(words[1]);
                    Engine.Run(Number(words, 2, 0));
                    Engine.buttons.Remove(words[1]);
                    return true;
                case "axis":
                    // A missing value holds the axis at 0 for the run; the axis is removed
                    // afterwards.
                    Engine.axes[words[1]] = Number(words, 2, 0);
                    Engine.Run(Number(words, 3, 0));
                    Engine.axes.Remove(words[1]);
                    return true;
                case "click":
                    // The rest of the words are joined again, so a name with spaces works.
                    string name = string.Join(" ", words.Skip(1));
                    // A UI button is invoked at once, but a GUI button is only marked for the next
                    // OnGUI, so the frame after this delivers that click.
                    if (!Engine.Click(name)) Console.WriteLine("no button " + name);
                    Engine.Frame();
                    return true;
                case "show":
                    Show();
                    return true;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { }
        return false;
    }

    /// <summary>Each active object with its place, and what its texts, images, buttons and lines show.</summary>
    static void Show()
    {
        Console.WriteLine("-- " + Engine.sceneName + ", time " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + ", time scale " + Time.timeScale);
        // Only objects active in the hierarchy show, so the children of a hidden panel are left
        // out.
        foreach (GameObject g in Engine.Objects().Where(g => g.activeInHierarchy))
        {
            string line = g.name + " " + g.transform.position;
            Text text = g.GetComponent<Text>();
            if (text != null) line += " text \"" + text.text + "\"" + (text.enabled ? "" : " (hidden)");
            RawImage image = g.GetComponent<RawImage>();
            if (image != null) line += " image" + (image.enabled ? "" : " (hidden)");
            Button button = g.GetComponent<Button>();
            if (button != null) line += " button" + (button.interactable ? "" : " (locked)");
            LineRenderer lineRenderer = g.GetComponent<LineRenderer>();
            if (lineRenderer != null) line += " line " + lineRenderer.GetPosition(0) + " -> " + lineRenderer.GetPosition(1);
            Console.WriteLine(line);
        }
        // These lists hold what the last frame's OnGUI drew.
        foreach (string label in Engine.guiButtons) Console.WriteLine("GUI button: " + label);
        foreach (string label in Engine.guiLabels) Console.WriteLine("GUI label: " + label);
    }
}
