// Stand-in for the Unity engine's core types (vectors, rects, colours, input, time, logging and
// MonoBehaviour), holding only what the mod calls. The frame loop lives in HostLoop.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new(a.x - b.x, a.y - b.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new(0, 0, 0);
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public float xMax => x + width;
        public float yMax => y + height;
        public Vector2 position => new(x, y);
        public Vector2 center => new(x + width / 2, y + height / 2);
        public bool Contains(Vector2 p) => p.x >= x && p.x < xMax && p.y >= y && p.y < yMax;
        public override string ToString() => $"({x:0},{y:0} {width:0}x{height:0})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new(1, 1, 1);
    }

    public class Texture { }

    public class Texture2D : Texture
    {
        private readonly Color[] _pixels;
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; _pixels = new Color[width * height]; }
        /// <summary>
        /// Here this is a 1x1 texture whose pixel is the default Color, all zero, so it is not
        /// white as Unity's is.
        /// </summary>
        public static Texture2D whiteTexture { get; } = new(1, 1);
        public void SetPixel(int x, int y, Color color) => _pixels[y * width + x] = color;
        /// <summary>
        /// Does nothing, where Unity uploads the pixels set by SetPixel to the GPU; SetPixel writes
        /// to the array at once.
        /// </summary>
        public void Apply() { }
    }

    public static class Mathf
    {
        public static int Max(int a, int b) => Math.Max(a, b);
        public static int Min(int a, int b) => Math.Min(a, b);
        public static int CeilToInt(float f) => (int)Math.Ceiling(f);
        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine($"[Message:   Unity] {message}");
        public static void LogError(object message) => Console.WriteLine($"[Error  :   Unity] {message}");
    }

    public static class Time
    {
        /// <summary>Advances by HostLoop.FrameStep each frame.</summary>
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> Down = new();
        /// <summary>True during the frame in which the host pressed the key.</summary>
        public static bool GetKeyDown(KeyCode key) => Down.Contains(key);
    }

    /// <summary>
    /// Empty here: there are no enabled flag, gameObject or other members of Unity's MonoBehaviour.
    /// </summary>
    public class MonoBehaviour { }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127,
        UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
    }
}
