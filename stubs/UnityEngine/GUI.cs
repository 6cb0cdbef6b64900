// Stand-in for the Unity engine (not the engine): immediate-mode GUI that draws nothing and keeps, for the
// host to read, what each frame showed.
using System;

namespace UnityEngine
{
    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public int fontSize { get; set; }
        public Font font { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();

        public GUIStyle() { }

        public GUIStyle(GUIStyle other)
        {
            fontSize = other.fontSize;
            font = other.font;
        }
    }

    public class GUISkin
    {
        public GUIStyle button { get; } = new GUIStyle();
        public GUIStyle window { get; } = new GUIStyle();
    }

    /// <summary>One thing a frame showed: a label, button or window title, with its rect on the screen.</summary>
    public class GuiItem
    {
        public string kind;
        public string text;
        public Rect rect;
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);

        /// <summary>Where the window being drawn sits on the screen.</summary>
        private static Vector2 origin;

        public static GUISkin skin { get; } = new GUISkin();
        public static int depth { get; set; }

        public static void Label(Rect position, string text, GUIStyle style) => Show("label", position, text);

        public static bool Button(Rect position, string text) => Button(position, text, skin.button);

        /// <summary>True on a mouse up inside the button.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            Show("button", position, text);
            return Event.current.type == EventType.MouseUp && position.Contains(Event.current.mousePosition);
        }

        /// <summary>Calls the window's function at once, in coordinates local to the window.</summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
        {
            Show("window", clientRect, text);
            Event e = Event.current;
            Vector2 savedMouse = e.mousePosition, savedOrigin = origin;
            origin = new Vector2(origin.x + clientRect.x, origin.y + clientRect.y);
            e.mousePosition = new Vector2(savedMouse.x - clientRect.x, savedMouse.y - clientRect.y);
            try
            {
                func(id);
            }
            finally
            {
                e.mousePosition = savedMouse;
                origin = savedOrigin;
            }
            return clientRect;
        }

        public static void DrawTexture(Rect position, Texture image) { }
        public static void SetNextControlName(string name) { }

        private static void Show(string kind, Rect position, string text) =>
            Host.Drawn.Add(new GuiItem { kind = kind, text = text, rect = new Rect(position.x + origin.x, position.y + origin.y, position.width, position.height) });
    }
}
