using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

// The start: loads a scene, then reads the host's commands, one a line, and runs the frames.
public static class Program
{
    public static void Main(string[] args)
    {
        Run(args, Console.In, Console.Out);
    }

    public static void Run(string[] args, TextReader input, TextWriter output)
    {
        Engine.Reset();
        Engine.output = output;
        Engine.scenes = Scenes.names;
        Engine.build = Scenes.Build;
        // Scenes reads this when it builds the lobby, so it must be set before Load; with no
        // second argument, play goes to net2d.
        Scenes.playScene = args.Length > 1 ? args[1] : "net2d";
        // The first argument is required and is either a scene name or an index into Scenes.names,
        // so 0 loads lobby.
        Engine.Load(args[0]);
        Engine.Step();
        string line;
        while (!Application.quit && (line = input.ReadLine()) != null)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                output.WriteLine("error: " + line + ": " + e.Message);
            }
        }
    }

    static void Frames(float seconds)
    {
        // The frame count is seconds over the 0.02 s step, rounded to even: wait 0.5 runs 25
        // frames, wait 0.01 runs none, and a quit stops early.
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime) && !Application.quit; i++)
        {
            Engine.Step();
        }
    }

    static GameObject Find(string name)
    {
        return Engine.all.First(g => g.activeInHierarchy && (g.name == name || g.tag == name));
    }

    static Button Button(string name)
    {
        return Engine.all.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Button>())
            .First(b => b != null && (b.name == name || b.GetComponentInChildren<Text>()?.text == name));
    }

    // Runs one command of the host.
    public static void Do(string line)
    {
        string[] c = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var lobby = NetworkManager.singleton as NetworkLobbyManager;
        string rest = string.Join(" ", c.Skip(1));
        switch (c.FirstOrDefault())
        {
            case "wait":
                Frames(float.Parse(c[1]));
                return;
            case "hold":
                // The last word is seconds and the words before it name the button: 'hold Fire123
                // 1' holds it for 50 frames, and no frame runs after release.
                Button b = Button(string.Join(" ", c.Skip(1).SkipLast(1)));
                b.held = true;
                Frames(float.Parse(c.Last()));
                b.held = false;
                return;
            case "key":
                // The key counts as down in the first frame only, because each Step clears
                // Input.down, and as held through all the frames.
                var key = Enum.Parse<KeyCode>(c[1]);
                Input.keys.Add(key);
                Input.down.Add(key);
                Frames(float.Parse(c[2]));
                Input.keys.Remove(key);
                return;
            case "show":
                Show();
                return;
            case "click":
                Button(rest).onClick.Invoke();
                break;
            case "gui":
                // A last number after at least one label word picks which drawing of that label is
                // clicked in the next frame: 'gui Join 2' clicks the second, 'gui Join' the first.
                bool counted = c.Length > 2 && int.TryParse(c.Last(), out int n);
                GUI.clicked = (string.Join(" ", c.Skip(1).SkipLast(counted ? 1 : 0)), counted ? int.Parse(c.Last()) : 1);
                break;
            case "hit":
                Engine.Hit(Find(c[1]), Find(c[2]));
                break;
            case "axis":
                Input.axes[c[1]] = float.Parse(c[2]);
                break;
            case "touch":
                Input.touches.Clear();
                if (c.Length > 2)
                {
                    Input.touches.Add(new Touch { position = new Vector2(float.Parse(c[1]), float.Parse(c[2])) });
                }
                break;
            case "room":
                NetworkDiscovery.Offer(int.Parse(c[1]));
                break;
            case "join":
                lobby.Join();
                break;
            case "ready":
            case "unready":
                lobby.Ready(int.Parse(c[1]), c[0] == "ready");
                break;
            case "leave":
                if (c.Length > 1)
                {
                    lobby.Leave(int.Parse(c[1]));
                }
                else
                {
                    lobby.LeaveRoom();
                }
                break;
            case "cmd":
                lobby.Command(int.Parse(c[1]), c[2]);
                break;
            // An empty or unknown line changes nothing and runs no frame.
            default:
                return;
        }
        Engine.Step();
    }

    static void Show()
    {
        Engine.output.WriteLine("scene " + Engine.scene);
        var lines = Engine.all.Where(g => g.activeInHierarchy).Select(g => $"{g.name} [{g.tag}] {g.transform.position} "
            + (g.GetComponent<Text>()?.text ?? g.GetComponent<Slider>()?.value.ToString("F2")));
        // Lines that are equal after trimming print once with a count, so three identical lines
        // print as one line ending in x3.
        foreach (var same in lines.GroupBy(l => l.TrimEnd()))
        {
            Engine.output.WriteLine(same.Count() > 1 ? same.Key + " x" + same.Count() : same.Key);
        }
        foreach (var drawn in GUI.drawn)
        {
            Engine.output.WriteLine("gui " + drawn);
        }
    }
}
