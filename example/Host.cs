using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: registers the two scenes, loads zm_menu on a 1500 x 900 screen and plays the
/// typed commands as a player would, one a line.
/// </summary>
public static class Host
{
    /// <summary>A fresh start of the game, embedded in the page url when one is given.</summary>
    public static void Boot(string url = null)
    {
        Engine.Reset();
        Idnet.Reset();
        Engine.Layers[8] = "NPCs";
        Engine.Layers[9] = "PlayerIgnore";
        Application.absoluteURL = url ?? "";
        Scenes.CheckSiteURL = url != null;
        Engine.RegisterScene("zm_menu", Scenes.Menu);
        Engine.RegisterScene("zm_arena", Scenes.Arena);
        Engine.LoadNow("zm_menu");
    }

    static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.QuitRequested; i++) Engine.Frame();
    }

    static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    static void Mouse(string x, string y) { Input.mousePosition = new Vector3(F(x), Screen.height - F(y), 0); }

    static Transform Player { get { return GameObject.Find("Player").transform; } }

    /// <summary>Plays one command; false when the program should end.</summary>
    public static bool Command(string line)
    {
        var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return true;
        switch (w[0])
        {
            case "frames": Frames(int.Parse(w[1])); break;
            case "mouse": Mouse(w[1], w[2]); Frames(1); break;
            case "click":
                Mouse(w[1], w[2]);
                Input.Press("mouse0");
                Frames(1);
                Input.Hold("mouse0", false);
                break;
            case "tap":
                Input.Tap(new Vector2(F(w[1]), Screen.height - F(w[2])));
                Frames(1);
                Input.Hold("mouse0", false);
                break;
            case "key":
            case "hold":
                var keys = w[1].Split('+');
                foreach (var k in keys) Input.Press(k);
                Frames(w[0] == "key" ? 1 : int.Parse(w[2]));
                foreach (var k in keys) Input.Hold(k, false);
                break;
            case "turn": Player.rotation = Quaternion.Euler(0, F(w[1]), 0) * Player.rotation; break;
            case "walk": Player.position += Player.forward * F(w[1]); break;
            case "send": Send(w); break;
            case "idnet": Idnet.FormAnswer = w[1]; break;
            case "screen": PrintScreen(); break;
            case "quit": return false;
            default: Engine.Output("unknown command: " + w[0]); break;
        }
        return !Engine.QuitRequested;
    }

    /// <summary>What a wired UI button or event does: a message, with a number, a flag, a scene object or an asset.</summary>
    static void Send(string[] w)
    {
        var target = Engine.FindAny(w[1]);
        if (target == null) { Engine.Output("no object " + w[1]); return; }
        object arg = null;
        if (w.Length > 3)
        {
            if (float.TryParse(w[3], NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) arg = number;
            else if (bool.TryParse(w[3], out var flag)) arg = flag;
            else arg = (object)Engine.FindAny(w[3]) ?? (Scenes.Assets.TryGetValue(w[3], out var asset) ? asset : w[3]);
        }
        try { target.SendMessage(w[2], arg); }
        catch (Exception e) { Debug.LogException(e); }
    }

    static void PrintScreen()
    {
        Engine.Output("scene " + Application.loadedLevelName + ", fullscreen " + Screen.fullScreen + ", timeScale " + Time.timeScale
            + ", quality " + QualitySettings.GetQualityLevel() + ", volume " + AudioListener.volume
            + ", cursor " + (Cursor.visible ? "visible" : "hidden") + " " + Cursor.lockState);
        foreach (var d in Engine.Drawn) Engine.Output("  " + d);
    }
}
