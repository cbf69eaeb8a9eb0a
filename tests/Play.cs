using System.Linq;
using UnityEngine;

/// <summary>Plays the game from the start through example/'s host, as a player would.</summary>
static class Play
{
    /// <summary>The first start on this machine: nothing stored yet.</summary>
    public static void Menu(string url = null)
    {
        PlayerPrefs.DeleteAll();
        Restart(url);
    }

    /// <summary>The game started again, with what PlayerPrefs stored.</summary>
    public static void Restart(string url = null)
    {
        Host.Boot(url);
        Run("frames 40");
    }

    /// <summary>From the menu, button_play into the arena, and the pistol made ready.</summary>
    public static void Arena()
    {
        Menu();
        Run("click 180 330", "frames 40");
    }

    public static void Run(params string[] commands)
    {
        foreach (var c in commands) Host.Command(c);
    }

    public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    public static bool Drawn(string what) { return Engine.Drawn.Any(d => d.what == what); }

    public static bool Logged(string line) { return Engine.Logs.Contains(line); }
}
