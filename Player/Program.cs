using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// dotnet run --project Player [-- --save DIR --seed N]: builds the scene, then reads one command a line:
/// run N, key K, click PATH, rclick PATH, down PATH, hover PATH, leave PATH, drag FROM TO,
/// type PATH TEXT, set PATH VALUE, show PATH, tree PATH, quit.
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
            string[] parts = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || parts[0].StartsWith("#")) continue;
            string arg = parts.Length > 1 ? parts[1] : "";
            string rest = parts.Length > 2 ? parts[2] : "";
            try
            {
                switch (parts[0])
                {
                    case "run": Engine.Run(int.Parse(arg)); break;
                    case "key": Input.PressKey(Input.ParseKey(arg + (rest == "" ? "" : " " + rest))); Engine.Frame(); break;
                    case "click": Host.Click(arg); break;
                    case "rclick": Host.RightClick(arg); break;
                    case "down": Host.Down(arg); break;
                    case "hover": Host.Hover(arg); break;
                    case "leave": Host.Leave(arg); break;
                    case "drag": Host.Drag(arg, rest); break;
                    case "type": Host.Type(arg, rest); break;
                    case "set": Host.Set(arg, rest); break;
                    case "show": Console.Write(Host.Show(arg)); break;
                    case "tree": Console.Write(Host.Tree(arg, rest == "" ? 3 : int.Parse(rest, CultureInfo.InvariantCulture))); break;
                    case "quit": return 0;
                    default: Console.WriteLine("unknown command: " + parts[0]); break;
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
