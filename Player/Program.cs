using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// dotnet run --project Player [-- --save DIR --seed N]: builds the scene, then reads one command a line:
/// run N, key K, click PATH, rclick PATH, down PATH, hover PATH, leave PATH, drag FROM TO,
/// type PATH TEXT, set PATH VALUE, show PATH, tree PATH [DEPTH], quit. A path with spaces is quoted
/// where another argument follows it.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string save = "save";
        int seed = Environment.TickCount;
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--save") save = args[i + 1];
            else if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
        }
        Host.Start(save, seed);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            int space = line.IndexOf(' ');
            string command = space < 0 ? line : line.Substring(0, space);
            // The whole remainder is a path; where a second argument follows, a path with spaces is quoted.
            string all = space < 0 ? "" : line.Substring(space + 1).Trim();
            string arg = all, rest = "";
            if (all.StartsWith("\""))
            {
                int close = all.IndexOf('"', 1);
                arg = all.Substring(1, close - 1);
                rest = all.Substring(close + 1).Trim();
            }
            else if (all.Contains(' '))
            {
                arg = all.Substring(0, all.IndexOf(' '));
                rest = all.Substring(arg.Length + 1).Trim();
            }
            string path = all.StartsWith("\"") ? arg : all;
            try
            {
                switch (command)
                {
                    case "run": Engine.Run(int.Parse(arg)); break;
                    case "key": Input.PressKey(Input.ParseKey(all)); Engine.Frame(); break;
                    case "click": Host.Click(path); break;
                    case "rclick": Host.RightClick(path); break;
                    case "down": Host.Down(path); break;
                    case "hover": Host.Hover(path); break;
                    case "leave": Host.Leave(path); break;
                    case "drag": Host.Drag(arg, rest.Trim('"')); break;
                    case "type": Host.Type(arg, rest); break;
                    case "set": Host.Set(arg, rest); break;
                    case "show": Console.Write(Host.Show(path)); break;
                    case "tree": Console.Write(Host.Tree(arg, rest == "" ? 3 : int.Parse(rest, CultureInfo.InvariantCulture))); break;
                    case "quit": return 0;
                    default: Console.WriteLine("unknown command: " + command); break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
                Console.Error.WriteLine(e);
            }
        }
        return 0;
    }
}
