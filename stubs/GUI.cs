// Stand-in for UnityEngine's immediate-mode GUI: each frame's calls are kept for the host's screen.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScaleMode { StretchToFill }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();

        public static GUIStyle none { get { return new GUIStyle(); } }
    }

    public static class GUI
    {
        static List<string> calls = new List<string>();
        static bool clickUsed;

        public static IList<string> LastFrame { get; private set; } = new List<string>();

        internal static void BeginFrame()
        {
            LastFrame = calls = new List<string>();
            clickUsed = false;
        }

        public static void Label(Rect position, string text, GUIStyle style) { calls.Add("label " + position + " " + text); }

        /// <summary>
        /// Records the call only; scaleMode, alphaBlend and imageAspect are ignored.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            calls.Add("texture " + position + " " + (image ? image.name : "none"));
        }

        // True in the frame whose click, pressed and let go inside it, no button drawn before it took.
        static bool Clicked(Rect position, string what)
        {
            calls.Add("button " + position + " " + what);
            if (clickUsed || !Input.GetMouseButtonUp(0)) return false;
            Vector2 up = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
            Vector2 down = new Vector2(Input.pressedAt.x, Screen.height - Input.pressedAt.y);
            clickUsed = position.Contains(up) && position.Contains(down);
            return clickUsed;
        }

        public static bool Button(Rect position, Texture image, GUIStyle style) { return Clicked(position, image ? image.name : "none"); }

        public static bool Button(Rect position, string text) { return Clicked(position, text); }

        /// <summary>
        /// Returns the scroll position unchanged; Unity's scroll view moves it on drag or scroll
        /// wheel.
        /// </summary>
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical)
        {
            calls.Add("scroll " + position);
            return scrollPosition;
        }

        public static void EndScrollView() { calls.Add("end scroll"); }
    }
}
