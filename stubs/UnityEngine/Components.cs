// Stand-in for Unity's sound, animation and drawing components: nothing is heard or drawn;
// PlayOneShot prints the clip it plays and Animation keeps the clip that plays.
using System;
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Console.WriteLine("sound " + clip.name);
        }
    }

    public class AudioListener : Behaviour
    {
    }

    public class Animation : Behaviour
    {
        public string playing;

        public void Play(string clip)
        {
            playing = clip;
        }
    }

    public class Renderer : Component
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
    }

    public class Texture2D : Object
    {
        public int width, height;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color;
    }

    public struct Color
    {
        public float r, g, b, a;

        public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
        }
    }
}
