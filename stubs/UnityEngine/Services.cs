// Stand-in for the Unity engine's services: Input (fed by the host), Screen, Time, Cursor,
// Application, PlayerPrefs (kept in memory for the process, across restarts of the game),
// QualitySettings and Debug (printed and kept).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, E, R, Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum CursorLockMode { None, Locked, Confined }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
        static readonly List<Touch> touches = new List<Touch>();
        public static Vector3 mousePosition;

        static string Name(KeyCode k)
        {
            var s = k.ToString().ToLowerInvariant();
            return s.StartsWith("alpha") ? s.Substring(5) : s;
        }

        public static bool GetKey(string name) { return held.Contains(name); }
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(Name(key)); }
        public static bool GetMouseButton(int button) { return held.Contains("mouse" + button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int i) { return touches[i]; }

        /// <summary>Host: a key or mouse button ("mouse0") goes down this frame, or is held or released.</summary>
        public static void Press(string name) { down.Add(name); held.Add(name); }
        public static void Hold(string name, bool on) { if (on) held.Add(name); else held.Remove(name); }
        /// <summary>
        /// Host: a touch that begins at a screen point (origin bottom left), for one frame. As Unity does by
        /// default (simulateMouseWithTouches), it also moves the mouse there and presses button 0.
        /// </summary>
        public static void Tap(Vector2 position)
        {
            touches.Add(new Touch { phase = TouchPhase.Began, position = position });
            mousePosition = new Vector3(position.x, position.y, 0);
            Press("mouse0");
        }

        internal static void EndFrame() { down.Clear(); touches.Clear(); }
        internal static void Clear() { EndFrame(); held.Clear(); mousePosition = Vector3.zero; }
    }

    public static class Screen
    {
        public static int width = 1500, height = 900;
        public static bool fullScreen;
    }

    public static class Time
    {
        public static float time, deltaTime = 0.02f, timeScale = 1;
    }

    public static class Cursor
    {
        public static bool visible = true;
        public static CursorLockMode lockState;
    }

    public static class QualitySettings
    {
        internal static int level;
        public static void SetQualityLevel(int index) { level = index; }
        public static int GetQualityLevel() { return level; }
    }

    public static class Application
    {
        public static string absoluteURL = "";
        public static string loadedLevelName = "";

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.RequestLevel(name); }

        /// <summary>
        /// Here the address is only recorded in Engine.OpenedUrls and printed; Unity opens it in
        /// the browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Engine.OpenedUrls.Add(url);
            Engine.Output("open " + url);
        }

        /// <summary>
        /// Here this only sets Engine.QuitRequested; Unity closes the running player.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static string GetString(string key) { return prefs.TryGetValue(key, out var v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static int GetInt(string key) { return prefs.TryGetValue(key, out var v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void DeleteKey(string key) { prefs.Remove(key); }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(Convert.ToString(message)); }
        public static void LogError(object message) { Write("error: " + message); }
        public static void LogException(Exception e) { Write("exception: " + e.GetType().Name + ": " + e.Message); }
        /// <summary>
        /// Draws nothing in this stub; Unity draws the ray as a line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }

        static void Write(string line)
        {
            Engine.Logs.Add(line);
            Engine.Output(line);
        }
    }
}
