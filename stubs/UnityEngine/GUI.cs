// Stand-in for Unity's immediate-mode GUI: nothing is drawn; a button reports this frame's tap
// when it falls inside its rect (GUI y counts from the top of the screen).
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
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public readonly GUIStyleState active = new GUIStyleState();
    }

    public class GUISkin : Object
    {
        public readonly GUIStyle button = new GUIStyle();
    }

    public static class GUI
    {
        public static GUISkin skin;
        public static bool enabled = true;
        public static int depth;

        public static void DrawTexture(Rect position, Texture2D image)
        {
        }

        public static bool Button(Rect position, string text)
        {
            float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
            return enabled && Input.GetMouseButtonDown(0)
                && x >= position.x && x < position.x + position.width
                && y >= position.y && y < position.y + position.height;
        }
    }
}
