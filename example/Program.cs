// The host's part: Unity would load the game's scenes, run its frames and hand it the player's taps
// and the truck's contacts. This console program does that on the engine stand-in (stubs/): it adds
// the scenes (Scenes.cs), loads the first and reads one command a line until quit.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Application.LoadLevel(0);
        // EndFrame performs pending scene loads, so scene 0 is built before the first command is
        // read.
        Engine.EndFrame();
        string line;
        // Stops when the game has quit, when input ends, or on a line that is quit with any
        // surrounding spaces.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
            Commands.Run(line);
    }
}

public static class Commands
{
    const string Usage = "commands: send OBJECT METHOD [ARG] | enter OBJECT OTHER | hit OBJECT OTHER | wait SECONDS | show | quit";

    /// <summary>Runs one command, then finishes the frame so its loads and Destroy calls show at once.</summary>
    public static void Run(string line)
    {
        // Empty entries are dropped, so runs of spaces still separate single words, and a blank
        // line does nothing and prints no echo.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Console.WriteLine("> " + line.Trim());
        // Words after the method become one argument: send X M 3 passes the int 3, while send X M
        // 1 2 passes the string "1 2". An object that is not found skips the send.
        if (words[0] == "send" && words.Length >= 3)
            Find(words[1])?.SendMessage(words[2], words.Length > 3 ? Parse(string.Join(" ", words.Skip(3))) : null);
        else if ((words[0] == "enter" || words[0] == "hit") && words.Length == 3)
            Contact(words[0] == "enter", words[1], words[2]);
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            Engine.RunFor(seconds);
        else if (words[0] == "show" && words.Length == 1)
            Show();
        else
            Console.WriteLine("Unknown command. " + Usage);
        // This runs after an unknown command too, so any loads or Destroy calls that a send
        // started take effect before the next command.
        Engine.EndFrame();
    }

    static GameObject Find(string name)
    {
        var go = GameObject.Find(name);
        if (go == null) Console.WriteLine("No active object named " + name);
        return go;
    }

    /// <summary>
    /// Types are tried narrowest first: 3 stays an int, 2.5 becomes a float and True a bool. The
    /// string 2,5 fails both number parses under the invariant culture, so it stays a string.
    /// </summary>
    static object Parse(string arg)
    {
        if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) return i;
        if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) return f;
        if (bool.TryParse(arg, out bool b)) return b;
        return arg;
    }

    /// <summary>
    /// Both objects must be found active. The collider comes from OTHER and goes to OBJECT, and for
    /// hit it is wrapped in a Collision.
    /// </summary>
    static void Contact(bool trigger, string name, string otherName)
    {
        var go = Find(name);
        var other = Find(otherName);
        if (go == null || other == null) return;
        var collider = other.GetComponent<Collider>();
        if (collider == null) Console.WriteLine(otherName + " has no collider");
        else if (trigger) go.SendMessage("OnTriggerEnter", collider);
        else go.SendMessage("OnCollisionEnter", new Collision(collider));
    }

    static void Show()
    {
        Console.WriteLine("Scene " + Engine.LoadedSceneName + " (" + Application.loadedLevel + "), timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        foreach (var root in Engine.RootObjects) Show(root, "  ");
        Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
    }

    static void Show(GameObject go, string indent)
    {
        // An inactive object hides its whole subtree, because its children are never visited.
        if (!go.activeSelf) return;
        var text = go.GetComponent<Text>();
        var slider = go.GetComponent<Slider>();
        var button = go.GetComponent<Button>();
        Console.WriteLine(indent + go.name
            + (text != null ? " \"" + text.text + "\"" : "")
            + (slider != null ? " slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture) : "")
            + (button != null ? (button.interactable ? " button" : " button (not interactable)") : ""));
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }
}
