// Stand-in for the game engine's immediate-mode GUI: each call records what it drew; a click that
// the host queued makes the first Button under it return true once.
namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    [System.Serializable]
    public class GUIStyleState
    {
        public Color textColor = new Color(0, 0, 0, 1);
    }

    [System.Serializable]
    public class GUIStyle
    {
        public int fontSize;
        public TextAnchor alignment;
        public GUIStyleState normal = new GUIStyleState();
    }

    public enum EventType { Repaint }

    /// <summary>The GUI event that an OnGUI pass handles; the stand-in's one pass a frame is the repaint.</summary>
    public class Event
    {
        public static Event current = new Event();
        public EventType type = EventType.Repaint;
    }

    public static class GUI
    {
        public static int depth;
        public static Color color = Color.white;

        static void Record(string kind, Rect r, string text, Texture tex)
        {
            Drawn d = new Drawn();
            d.Kind = kind;
            d.Rect = r;
            d.Text = text;
            d.Texture = kind == "DrawTexture" ? (tex == null ? "" : tex.name) : null;
            Host.drawing.Add(d);
        }

        public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, null, image); }

        public static void Label(Rect position, string text) { Record("Label", position, text, null); }
        public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, null); }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Record("Button", position, text, null);
            if (Host.click.HasValue && position.Contains(Host.click.Value))
            {
                Host.click = null;
                return true;
            }
            return false;
        }

        /// <summary>True while the host holds the pointer on it.</summary>
        public static bool RepeatButton(Rect position, string text, GUIStyle style)
        {
            Record("RepeatButton", position, text, null);
            return Host.hold.HasValue && position.Contains(Host.hold.Value);
        }
    }

    public static class GUILayout
    {
        public static void Label(string text) { GUI.Label(new Rect(0, 0, 0, 0), text); }
    }
}
