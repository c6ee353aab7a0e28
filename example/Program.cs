/*
 * Runs the game headless from standard input. It boots the scenes, loads scene 0, then reads one
 * command per line until input ends or the game quits. Only frames advances the engine. tap and
 * key just stage input that the next Host.Frame consumes, while aim, load and pref act at once.
 * screen prints what the last frame's GUI repaint recorded.
 */
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The game's start, as Unity would run it: scene 0 first, then frames, with a player's input
/// read from standard input, one command a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // Parsing and printing use '.' as the decimal mark on any machine, so "tap 640.5 400"
        // reads the same everywhere.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Boot();
        Console.WriteLine("Frame time " + Host.frameTime + " s. Commands: frames N, tap X Y, key Escape, aim X Y Z, load N, pref KEY [VALUE], screen.");
        Host.Load(0);
        string line;
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) continue;
            switch (w[0])
            {
                case "frames":
                    // Stops early once a frame sets Host.quit, for example through
                    // Application.Quit.
                    for (var i = 0; i < int.Parse(w[1]) && !Host.quit; ++i) Host.Frame();
                    break;
                case "tap":
                    // Kept for one frame only: a button hit clears it, and Host.Frame clears it
                    // after OnGUI in any case.
                    Host.tap = new Vector2(float.Parse(w[1]), float.Parse(w[2]));
                    break;
                case "key":
                    // Host.Frame copies it into Input.down for that frame and then clears it, so
                    // GetKeyDown sees it once.
                    Host.key = Enum.Parse<KeyCode>(w[1]);
                    break;
                case "aim":
                    GameObject.Find("Character").transform.LookAt(new Vector3(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3])));
                    break;
                case "load":
                    Host.Load(int.Parse(w[1]));
                    break;
                case "pref":
                    if (w.Length > 2) PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                    else Console.WriteLine(w[1] + (PlayerPrefs.HasKey(w[1]) ? " = " + PlayerPrefs.GetInt(w[1], 0) : " is not set"));
                    break;
                case "screen":
                    // draws holds only the last frame's repaint pass.
                    foreach (Host.Draw d in Host.draws)
                        if (d.alpha > 0)
                            Console.WriteLine(d.kind + " \"" + d.text + "\" " + (d.style ?? "-") + " (" + d.rect.x + ", " + d.rect.y + ", " + d.rect.width + ", " + d.rect.height + ")" + (d.alpha < 1 ? " alpha " + d.alpha : ""));
                    break;
                default:
                    Console.WriteLine("Unknown command: " + line);
                    break;
            }
        }
        if (Host.quit) Console.WriteLine("The game quit.");
    }
}
