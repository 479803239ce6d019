// The host: stands in for the Unity player. It builds the scene in code, reads input lines from
// standard input, runs one second of frames after each, and prints the screen on request.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Whole frames in one second; the cast truncates, so a frame time that doesn't divide a second
    /// evenly rounds down, e.g. 0.03 gives 33.
    /// </summary>
    private const int FramesPerSecond = (int)(1f / Engine.FrameTime);

    public static int Main(string[] args)
    {
        Scene.Build();
        // One step after the scene is built and before any input is read.
        Engine.Step();
        string line;
        // Runs until standard input ends, when ReadLine returns null, and handles each line in
        // order.
        while ((line = Console.ReadLine()) != null)
        {
            Handle(line.Trim());
        }
        return 0;
    }

    public static void Handle(string line)
    {
        // Splits at the first space only, so the argument keeps its own spaces, e.g. "type hello
        // world" passes "hello world".
        string[] parts = line.Split(' ', 2);
        string argument = parts.Length > 1 ? parts[1] : string.Empty;
        int frames = FramesPerSecond;
        switch (parts[0])
        {
            case "click":
                GameObject target = Find(argument);
                if (target == null || !ExecuteEvents.Click(target))
                    Console.WriteLine("nothing to click: " + argument);
                break;
            case "key":
                // Enum.Parse throws on a name that isn't a KeyCode member, and the exception ends
                // the host.
                Input.PressKey(Enum.Parse<KeyCode>(argument));
                break;
            case "type":
                Input.Type(argument);
                break;
            case "net":
                Application.internetReachability = Enum.Parse<NetworkReachability>(argument);
                break;
            case "frames":
                // Replaces the one-second step for this input only, e.g. "frames 5" advances five
                // frames.
                frames = int.Parse(argument);
                break;
            case "screen":
                foreach (GameObject root in Engine.Roots)
                    Print(root, 0);
                break;
            // Empty lines and unknown commands return before stepping, so no frames pass for them.
            case "":
                return;
            default:
                Console.WriteLine("unknown input: " + line);
                return;
        }
        Engine.Step(frames);
    }

    private static GameObject Find(string name)
    {
        // Searches every root's hierarchy and takes the first object with exactly this name, so of
        // two objects with the same name only the earlier one can be reached.
        return Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>())
            .Select(t => t.gameObject).FirstOrDefault(go => go.name == name);
    }

    private static void Print(GameObject go, int depth)
    {
        // Returning here also skips the whole subtree, so children of hidden or inactive objects
        // are never printed.
        if (!go.activeInHierarchy || go.hideFlags.HasFlag(HideFlags.HideInHierarchy))
            return;
        Text text = go.GetComponent<Text>();
        // Indents two spaces per depth and adds any Text's content after a colon, e.g. a Text
        // named Title two levels down with "Hi" prints "    Title: Hi".
        Console.WriteLine(new string(' ', depth * 2) + go.name + (text != null ? ": " + text.text : string.Empty));
        for (int i = 0; i < go.transform.childCount; i++)
            Print(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
