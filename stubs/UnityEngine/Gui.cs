// Stands in for Unity's immediate-mode GUI, which can't run here: nothing is rendered; each draw
// is recorded in screen coordinates for the host, and a tap makes the first button it hits true.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Font : Object
    {
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public string name;
        public int fontSize;
        public Font font;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles;

        public GUIStyle GetStyle(string styleName) { return System.Array.Find(customStyles, s => s.name == styleName); }
    }

    public static class GUI
    {
        static Vector2 origin;
        static readonly Stack<Vector2> groups = new Stack<Vector2>();
        internal static bool repaint;

        public static Matrix4x4 matrix;
        public static Color color;
        public static GUISkin skin;

        internal static void Reset()
        {
            matrix = Matrix4x4.identity;
            color = Color.white;
            origin = new Vector2(0, 0);
            groups.Clear();
        }

        public static void BeginGroup(Rect position)
        {
            groups.Push(origin);
            origin = new Vector2(origin.x + position.x, origin.y + position.y);
        }

        public static void EndGroup() { origin = groups.Pop(); }

        public static bool Button(Rect position, string text, GUIStyle style) { return Draw("Button", position, text, style); }
        /// <summary>
        /// This stub returns true only in the frame of a tap. Unity's RepeatButton stays true every
        /// frame while it is held.
        /// </summary>
        public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Draw("RepeatButton", position, text, style); }
        public static void Label(Rect position, string text, GUIStyle style) { Draw("Label", position, text, style); }
        public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, image.name, null); }

        static bool Draw(string kind, Rect r, string text, GUIStyle style)
        {
            Vector3 a = matrix.MultiplyPoint(new Vector3(origin.x + r.x, origin.y + r.y, 0));
            Vector3 b = matrix.MultiplyPoint(new Vector3(origin.x + r.x + r.width, origin.y + r.y + r.height, 0));
            Rect screen = new Rect(a.x, a.y, b.x - a.x, b.y - a.y);
            if (repaint) Host.draws.Add(new Host.Draw { kind = kind, text = text, style = style == null ? null : style.name, rect = screen, alpha = color.a });
            if (!kind.EndsWith("Button") || Host.tap == null || !screen.Contains(Host.tap.Value)) return false;
            Host.tap = null;
            return true;
        }
    }

    public enum EventType { Layout, Repaint }

    public class Event
    {
        public EventType type;

        // The event that OnGUI is handling: each frame a layout, then a repaint.
        public static Event current { get { return new Event { type = GUI.repaint ? EventType.Repaint : EventType.Layout }; } }
    }

    public static class GUILayout
    {
        public static void BeginArea(Rect screenRect) { GUI.BeginGroup(screenRect); }
        public static void EndArea() { GUI.EndGroup(); }
        /// <summary>
        /// These do nothing here. In Unity they lay out the controls inside them in a row.
        /// </summary>
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
    }
}
