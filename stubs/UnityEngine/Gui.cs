// Plain stand-in for the Unity engine's immediate-mode GUI: each control is recorded with its
// rect for the start to show, and a button takes the frame's click when the click falls in it.
namespace UnityEngine
{
    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector3 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;

        public override string ToString() => "(" + x + ", " + y + ", " + width + ", " + height + ")";
    }

    public class GUISkin : Object { }

    public class GUIStyle
    {
        public string name;
    }

    public static class GUI
    {
        public static GUISkin skin;

        public static bool Button(Rect position, Texture image) => Host.Control("Button", image?.name, position);
        public static void Box(Rect position, string text) => Host.Control("Box", text, position);
    }

    public static class GUILayout
    {
        static Rect area;

        public static void BeginArea(Rect screenRect) => area = screenRect;
        public static void EndArea() { }
        public static bool Button(string text, GUIStyle style) => Host.Control("Button", text == "" ? style.name : text, area);
        public static void Box(string text, GUIStyle style) => Host.Control("Box", text == "" ? style.name : text, area);
    }
}
