// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIUtility, GUIStyle, GUISkin) and
// textures. Nothing is rendered: each label and texture drawn in a frame is recorded for the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    /// <summary>A blank placeholder of a size.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class GUIStyle
    {
        public int fontSize;
        public bool wordWrap;
    }

    public class GUISkin : ScriptableObject { }

    public class GUILayoutOption { }

    public static class GUI
    {
        /// <summary>One label or texture drawn in the last frame.</summary>
        public class Draw
        {
            public string owner, kind, what;
            public Rect rect;
            public int depth;
            public Color color;
            public override string ToString() { return kind + " " + what.Replace("\n", "\\n") + " [" + owner + "] " + rect + " depth " + depth + " alpha " + color.a.ToString("0.00"); }
        }

        static string owner;
        public static Color color;
        public static int depth;
        public static Matrix4x4 matrix;
        public static GUISkin skin;
        public static bool enabled;

        internal static void Begin(MonoBehaviour b)
        {
            owner = b.name;
            color = Color.white; depth = 0; matrix = Matrix4x4.identity; skin = null; enabled = true;
        }

        internal static void Record(string kind, string what, Rect r)
        {
            Engine.Drawn.Add(new Draw { owner = owner, kind = kind, what = what, rect = matrix.Apply(r), depth = depth, color = color });
        }

        public static void Label(Rect r, string text, GUIStyle style) { Record("label", text, r); }
        public static void Box(Rect r, string text) { Record("label", text, r); }
        public static void DrawTexture(Rect r, Texture t) { Record("texture", t == null ? "null" : t.name, r); }
        /// <summary>
        /// The scale mode and alpha flag are ignored here, so the recorded rect is the one passed
        /// in, whereas Unity fits the texture into the rect by the scale mode.
        /// </summary>
        public static void DrawTexture(Rect r, Texture t, ScaleMode mode, bool alphaBlend) { DrawTexture(r, t); }
    }

    public static class GUIUtility
    {
        /// <summary>Scales what follows about a pivot, on top of the current matrix.</summary>
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
        {
            var m = GUI.matrix;
            GUI.matrix = new Matrix4x4
            {
                sx = m.sx * scale.x, sy = m.sy * scale.y,
                tx = pivot.x + scale.x * (m.tx - pivot.x), ty = pivot.y + scale.y * (m.ty - pivot.y)
            };
        }
    }

    /// <summary>Layout calls record like GUI, stacked down the area; buttons are never pressed.</summary>
    public static class GUILayout
    {
        static Rect area;
        static float y;

        static void Next(string text)
        {
            GUI.Record("label", text, new Rect(area.x, area.y + y, area.width, 20));
            y += 20;
        }

        public static void BeginArea(Rect r) { area = r; y = 0; }
        public static void EndArea() { }
        public static void Space(float pixels) { y += pixels; }
        /// <summary>
        /// Does nothing in this stub, unlike Unity, where it takes up the free space and pushes
        /// later controls down.
        /// </summary>
        public static void FlexibleSpace() { }
        public static void Label(string text) { Next(text); }
        public static void Label(string text, GUIStyle style) { Next(text); }
        /// <summary>
        /// Always returns the value passed in, whereas Unity returns the flipped state on the frame
        /// the toggle is clicked.
        /// </summary>
        public static bool Toggle(bool value, string text) { Next(text); return value; }
        public static bool Button(string text, params GUILayoutOption[] options) { Next(text); return false; }
        public static GUILayoutOption MaxHeight(float height) { return new GUILayoutOption(); }
    }
}
