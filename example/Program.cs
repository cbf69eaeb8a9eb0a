using System;
using UnityEngine;

/// <summary>
/// The start: runs the game headless on typed commands. Options: --url ADDRESS, the page the game
/// is embedded in.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        int at = Array.IndexOf(args, "--url");
        Engine.Output = Console.WriteLine;
        Host.Boot(at >= 0 && at + 1 < args.Length ? args[at + 1] : null);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Host.Command(line)) break;
        }
        return 0;
    }
}
