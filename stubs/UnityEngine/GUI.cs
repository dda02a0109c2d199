// Stand-in for the Unity engine, not the engine itself: the immediate-mode GUI. Nothing is drawn;
// the texts of the Labels, Boxes and Buttons of each OnGUI pass are kept in Host.gui, and a Button
// returns true once after the host queued a click on its text (Host.Click).
using System;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft
    }

    public enum ScaleMode
    {
        ScaleAndCrop
    }

    public class GUIStyleState
    {
        public Color textColor = Color.white;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUILayoutOption
    {
    }

    public static class GUI
    {
        public static Color backgroundColor = Color.white;
        public static Color contentColor = Color.white;

        internal static bool Draw(string text, GUIStyle style)
        {
            if (Host.drawing != null)
                Host.drawing.Add((text, style != null ? style.normal.textColor : contentColor));
            return Host.clicks.Remove(text);
        }

        public static void Label(Rect position, string text)
        {
            Draw(text, null);
        }

        public static void Label(Rect position, string text, GUIStyle style)
        {
            Draw(text, style);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
        }

        public class ScrollViewScope : IDisposable
        {
            public ScrollViewScope(Rect position, Vector2 scrollPosition, Rect viewRect)
            {
                // The given scroll position comes back unchanged; in Unity the scope begins a
                // scroll view that the user can scroll, and its Dispose, empty here, ends it.
                this.scrollPosition = scrollPosition;
            }

            public Vector2 scrollPosition { get; private set; }

            public void Dispose()
            {
            }
        }
    }

    public static class GUILayout
    {
        public static bool Button(string text, params GUILayoutOption[] options)
        {
            return GUI.Draw(text, null);
        }

        public static void Box(string text, params GUILayoutOption[] options)
        {
            GUI.Draw(text, null);
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
            GUI.Draw(text, null);
        }

        public static void Space(float pixels)
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        /// <summary>
        /// The size is ignored, here and in Height; Unity's option keeps it for layout.
        /// </summary>
        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }

        public static GUILayoutOption Height(float height)
        {
            return new GUILayoutOption();
        }
    }
}
