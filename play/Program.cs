// The start: does the engine's part that the stand-in in stubs/ leaves to its host. It builds the scenes
// (Scenes.cs), turns typed lines into keys, runs the frames and shows the screen as text.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        PlayerPrefs.Open("playerprefs.txt");
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Start()
    {
        Engine.Start(Scenes.Build);
    }

    /// <summary>
    /// One typed line: a key (held one frame, then released one), "hold KEY N", "wait N" or "show".
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault()?.ToLowerInvariant();
        if (command == "show")
        {
            Show();
        }
        else if (command == "wait")
        {
            Frames(Count(words, 1));
        }
        else if (command == "hold" && words.Length > 1)
        {
            Frames(Count(words, 2), Key(words[1]));
            Frames(1);
        }
        else if (command != null)
        {
            Frames(1, Key(words[0]));
            Frames(1);
        }
    }

    static int Count(string[] words, int at) => words.Length > at && int.TryParse(words[at], out int n) ? n : 1;

    static KeyCode[] Key(string name)
    {
        if (new[] { "up", "down", "left", "right" }.Contains(name.ToLowerInvariant()))
        {
            name += "Arrow";
        }
        if (Enum.TryParse(name, true, out KeyCode key) && Enum.IsDefined(key))
        {
            return new[] { key };
        }
        Console.WriteLine("unknown key: " + name);
        return new KeyCode[0];
    }

    static void Frames(int count, params KeyCode[] keys)
    {
        for (int i = 0; i < count && !Engine.quit; i++)
        {
            Engine.Frame(keys);
        }
    }

    /// <summary>
    /// A line for each active scene object: its name, x and y, and its text or slider value.
    /// </summary>
    static void Show()
    {
        foreach (GameObject g in Engine.Objects())
        {
            Vector3 p = g.transform.position;
            string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", g.name, p.x, p.y);
            if (g.GetComponent<TextMeshPro>() != null)
            {
                line += " \"" + g.GetComponent<TextMeshPro>().text + "\"";
            }
            if (g.GetComponent<Slider>() != null)
            {
                line += " " + g.GetComponent<Slider>().value.ToString(CultureInfo.InvariantCulture);
            }
            Console.WriteLine(line);
        }
    }
}
