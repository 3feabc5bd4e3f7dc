// Stands in for Unity's engine services and leaf components (Random, Debug, Screen, Handheld, Texture2D, Sprite, AudioClip,
// AudioSource, renderers, ParticleSystem, Camera, Canvas, Gizmos, attributes, RectTransformUtility): a plain stand-in
// written from the game's calls. There is no display: the frame is blank, the screen 1080 x 1920.
using System;
using SkiaSharp;

namespace UnityEngine
{
    public static class Random
    {
        static System.Random rng = Make();

        static System.Random Make()
        {
            string seed = Environment.GetEnvironmentVariable("RANDOM_SEED");
            return seed != null ? new System.Random(int.Parse(seed)) : new System.Random();
        }

        // The driver calls this on Reset, so a seeded run repeats from its start.
        public static void Reseed()
        {
            rng = Make();
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)rng.NextDouble() * (maxInclusive - minInclusive);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return rng.Next(minInclusive, maxExclusive);
        }

        public static float value => (float)rng.NextDouble();
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Handheld.Vibrate");
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3
    }

    public class Texture2D : Object
    {
        readonly SKBitmap bitmap;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            bitmap = new SKBitmap(width, height);
        }

        // Copies the rect of the frame (always blank, black) to (destX, destY), counted from the bottom as Unity does.
        public void ReadPixels(Rect source, int destX, int destY)
        {
            using var canvas = new SKCanvas(bitmap);
            using var paint = new SKPaint { Color = SKColors.Black };
            canvas.DrawRect(SKRect.Create(destX, bitmap.Height - destY - source.height, source.width, source.height), paint);
        }

        public void Apply()
        {
        }

        public byte[] EncodeToJPG()
        {
            using var image = SKImage.FromBitmap(bitmap);
            using var data = image.Encode(SKEncodedImageFormat.Jpeg, 75);
            return data.ToArray();
        }
    }

    // A blank placeholder: there is no art.
    public class Sprite : Object
    {
        public Sprite()
        {
        }
    }

    public class AudioClip : Object
    {
        public AudioClip()
        {
        }

        public float length => 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play()
        {
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;

        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main => FindObjectOfType<Camera>();
    }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }

    public static class Gizmos
    {
        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent)
        {
        }
    }

    public sealed class SerializeField : Attribute
    {
    }

    public static class RectTransformUtility
    {
        // The rect is taken as covering the screen: the local point is the offset from the screen centre.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f);
            return true;
        }
    }
}
