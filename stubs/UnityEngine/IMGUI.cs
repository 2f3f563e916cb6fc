// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUIStyle, Event, ...). It lays controls
// out in one deterministic pass (groups stack their children, Width/Height/ExpandWidth are
// honoured, a control without a size gets one from its text, FlexibleSpace takes no room), feeds
// the host's mouse and key events to the controls, clips by window and group, and records what a
// person would see: each window and each control drawn in it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum EventType { MouseDown, MouseUp, MouseDrag, KeyDown, KeyUp, ScrollWheel, Repaint, Layout, Used }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public class Event
    {
        public static Event current { get; set; } = new() { type = EventType.Repaint };
        public EventType type;
        /// <summary>Where the host put the mouse, in screen coordinates.</summary>
        internal Vector2 screenMouse;
        /// <summary>In the coordinates of the window or group being drawn.</summary>
        public Vector2 mousePosition => screenMouse - GUIState.Offset;
        public Vector2 delta;
        public KeyCode keyCode;
        public char character;
        public bool control;
        public void Use() => type = EventType.Used;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
    }

    public class GUIStyleState
    {
        public Color textColor = Color.white;
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new(), hover = new();
        public RectOffset padding = new();
        public TextAnchor alignment;
        public bool wordWrap;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            normal = new GUIStyleState { textColor = other.normal.textColor, background = other.normal.background };
            hover = new GUIStyleState { textColor = other.hover.textColor, background = other.hover.background };
            padding = new RectOffset(other.padding.left, other.padding.right, other.padding.top, other.padding.bottom);
            alignment = other.alignment;
            wordWrap = other.wordWrap;
        }
    }

    public class GUISkin
    {
        public GUIStyle button = new() { alignment = TextAnchor.MiddleCenter };
        public GUIStyle box = new();
        public GUIStyle label = new();
        public GUIStyle toggle = new();
        public GUIStyle window = new() { padding = new RectOffset(6, 6, 20, 6) };
    }

    public class GUIContent
    {
        public static readonly GUIContent none = new("");
        public string text;
        public GUIContent(string text) { this.text = text; }
    }

    public sealed class GUILayoutOption
    {
        internal enum Kind { Width, Height, ExpandWidth }
        internal readonly Kind kind;
        internal readonly float value;
        internal GUILayoutOption(Kind kind, float value) { this.kind = kind; this.value = value; }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// A plain in-memory string that starts empty, not the system clipboard that Unity reads
        /// and writes.
        /// </summary>
        public static string systemCopyBuffer { get; set; } = "";
    }

    /// <summary>One window as drawn in the last frame, with the controls seen in it.</summary>
    public sealed class WindowRecord
    {
        public string Title;
        public Rect Rect;
        public readonly List<ControlRecord> Controls = new();
    }

    /// <summary>A control as a person sees it: kind, text, rect on the screen, toggle state.</summary>
    public sealed class ControlRecord
    {
        public string Kind;
        public string Text;
        public Rect Rect;
        public bool On;
        public override string ToString() => Kind == "toggle" ? $"toggle[{(On ? "on" : "off")}] {Text} {Rect}" : $"{Kind} {Text} {Rect}";
    }

    /// <summary>A layout group: a vertical one stacks its children down, a horizontal one right.</summary>
    internal sealed class LayoutGroup
    {
        public bool Horizontal;
        public float X, Y, CursorX, CursorY, Width, UsedW, UsedH;
        public float? FixedW, FixedH;
        public LayoutGroup Parent;

        public float Available => Horizontal ? Math.Max(0, Width - (CursorX - X)) : Width;

        public Rect Place(float w, float h)
        {
            Rect r = Horizontal ? new Rect(CursorX, Y, w, h) : new Rect(X, CursorY, w, h);
            Advance(w, h);
            return r;
        }

        public void Advance(float w, float h)
        {
            if (Horizontal) { CursorX += w; UsedW = CursorX - X; UsedH = Math.Max(UsedH, h); }
            else { CursorY += h; UsedH = CursorY - Y; UsedW = Math.Max(UsedW, w); }
        }
    }

    internal static class GUIState
    {
        public static Vector2 Offset;
        public static Rect Clip;
        public static LayoutGroup Group;
        public static WindowRecord Window;
        /// <summary>The record being built; set only during the repaint pass.</summary>
        public static List<WindowRecord> Screen;
        private static readonly Stack<(Vector2, Rect, LayoutGroup)> Saved = new();

        public static void Reset()
        {
            Offset = default;
            Clip = new Rect(0, 0, 100000, 100000);
            Group = Root(0, 0, 1920);
            Window = null;
            Saved.Clear();
        }

        public static LayoutGroup Root(float x, float y, float width) => new() { X = x, Y = y, CursorX = x, CursorY = y, Width = width };

        public static void Push(Rect screenRect, LayoutGroup group)
        {
            Saved.Push((Offset, Clip, Group));
            Offset = screenRect.position;
            float x = Math.Max(Clip.x, screenRect.x), y = Math.Max(Clip.y, screenRect.y);
            Clip = new Rect(x, y, Math.Max(0, Math.Min(Clip.xMax, screenRect.xMax) - x), Math.Max(0, Math.Min(Clip.yMax, screenRect.yMax) - y));
            Group = group;
        }

        public static void Pop() => (Offset, Clip, Group) = Saved.Pop();

        public static void Record(string kind, string text, Rect local, bool on = false)
        {
            if (Screen == null || Window == null) return;
            Rect r = new(local.x + Offset.x, local.y + Offset.y, local.width, local.height);
            if (Clip.Contains(r.center))
                Window.Controls.Add(new ControlRecord { Kind = kind, Text = text, Rect = r, On = on });
        }

        /// <summary>A mouse-down inside the rect and inside the visible area reaches the control.</summary>
        public static bool Hit(Rect local)
        {
            Event e = Event.current;
            return e.type == EventType.MouseDown && local.Contains(e.mousePosition) && Clip.Contains(e.screenMouse);
        }

        public static Vector2 Measure(string text)
        {
            string[] lines = (text ?? "").Split('\n');
            // The width is estimated at 7 px per character, or 12 from U+2E80 up, with 8 px added;
            // the height is 18 px per line plus 6. Unity measures with the style's font instead.
            // "OK" gives 22x24, and "a\nbc" gives 22x42.
            float width = lines.Max(line => line.Sum(c => c >= 0x2E80 ? 12f : 7f));
            return new Vector2(width + 8, lines.Length * 18 + 6);
        }

        public static void Options(GUILayoutOption[] options, out float? width, out float? height, out bool expand)
        {
            width = null; height = null; expand = false;
            foreach (GUILayoutOption o in options ?? Array.Empty<GUILayoutOption>())
            {
                if (o.kind == GUILayoutOption.Kind.Width) width = o.value;
                else if (o.kind == GUILayoutOption.Kind.Height) height = o.value;
                else expand = o.value != 0;
            }
        }

        public static Rect Layout(Vector2 size, GUILayoutOption[] options)
        {
            Options(options, out float? width, out float? height, out bool expand);
            // Places the control at once in a single pass, with no Layout event before Repaint as
            // Unity has. With ExpandWidth and no Width, the control takes the group's remaining
            // width.
            return Group.Place(width ?? (expand ? Group.Available : size.x), height ?? size.y);
        }

        public static void BeginGroup(bool horizontal, GUILayoutOption[] options)
        {
            Options(options, out float? width, out float? height, out _);
            LayoutGroup parent = Group;
            float x = parent.Horizontal ? parent.CursorX : parent.X;
            float y = parent.Horizontal ? parent.Y : parent.CursorY;
            Group = new LayoutGroup
            {
                Horizontal = horizontal, X = x, Y = y, CursorX = x, CursorY = y,
                Width = width ?? parent.Available, FixedW = width, FixedH = height, Parent = parent,
            };
        }

        public static void EndGroup()
        {
            LayoutGroup g = Group;
            Group = g.Parent ?? throw new InvalidOperationException("EndLayoutGroup: BeginLayoutGroup must be called first.");
            Group.Advance(g.FixedW ?? g.UsedW, g.FixedH ?? g.UsedH);
        }
    }

    public static class GUI
    {
        public static GUISkin skin { get; set; } = new();
        public static Color color { get; set; } = Color.white;

        /// <summary>Draws a window: its function gets window-local coordinates and is clipped to it.</summary>
        public static Rect Window(int id, Rect clientRect, Action<int> func, GUIContent title, GUIStyle style)
        {
            var record = new WindowRecord { Title = title.text, Rect = clientRect };
            GUIState.Screen?.Add(record);
            WindowRecord outer = GUIState.Window;
            GUIState.Push(clientRect, GUIState.Root(style.padding.left, style.padding.top, clientRect.width - style.padding.left - style.padding.right));
            GUIState.Window = record;
            try { func(id); }
            finally { GUIState.Pop(); GUIState.Window = outer; }
            return clientRect;
        }

        public static Rect Window(int id, Rect clientRect, Action<int> func, string title, GUIStyle style) => Window(id, clientRect, func, new GUIContent(title), style);

        /// <summary>
        /// Neither overload does anything, so windows cannot be dragged and the rect passed to
        /// GUI.Window is never moved.
        /// </summary>
        public static void DragWindow() { }
        public static void DragWindow(Rect position) { }

        public static void BeginGroup(Rect position) =>
            GUIState.Push(new Rect(position.x + GUIState.Offset.x, position.y + GUIState.Offset.y, position.width, position.height), GUIState.Root(0, 0, position.width));

        public static void EndGroup() => GUIState.Pop();

        public static bool Button(Rect position, string text, GUIStyle style)
        {
            GUIState.Record("button", text, position);
            if (!GUIState.Hit(position)) return false;
            // Reacts to mouse-down and consumes the event, while Unity's Button returns true when
            // the mouse is released over it.
            Event.current.Use();
            return true;
        }

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
        {
            GUIState.Record("toggle", text, position, value);
            if (!GUIState.Hit(position)) return value;
            Event.current.Use();
            // As with Button, the value flips on mouse-down here, not on mouse-up as in Unity.
            return !value;
        }

        /// <summary>
        /// The style is ignored: only the kind, the text and the screen rect are recorded.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) => GUIState.Record("label", text, position);

        public static void Box(Rect position, GUIContent content, GUIStyle style)
        {
            // A box with empty text is not recorded at all, and its style and background draw
            // nothing.
            if (!string.IsNullOrEmpty(content.text)) GUIState.Record("box", content.text, position);
        }

        /// <summary>
        /// Draws and records nothing, so textures never show up in the screen record.
        /// </summary>
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float width) => new(GUILayoutOption.Kind.Width, width);
        public static GUILayoutOption Height(float height) => new(GUILayoutOption.Kind.Height, height);
        public static GUILayoutOption ExpandWidth(bool expand) => new(GUILayoutOption.Kind.ExpandWidth, expand ? 1 : 0);

        public static void BeginVertical(params GUILayoutOption[] options) => GUIState.BeginGroup(false, options);
        public static void BeginVertical(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => GUIState.BeginGroup(false, options);
        public static void EndVertical() => GUIState.EndGroup();
        public static void BeginHorizontal(params GUILayoutOption[] options) => GUIState.BeginGroup(true, options);
        public static void BeginHorizontal(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => GUIState.BeginGroup(true, options);
        public static void EndHorizontal() => GUIState.EndGroup();

        public static void Space(float pixels) => GUIState.Group.Advance(GUIState.Group.Horizontal ? pixels : 0, GUIState.Group.Horizontal ? 0 : pixels);
        /// <summary>
        /// Takes no room, where Unity's FlexibleSpace shares out the group's spare space, so later
        /// controls are not pushed to the far edge.
        /// </summary>
        public static void FlexibleSpace() { }

        public static bool Button(string text, params GUILayoutOption[] options) => Button(text, GUI.skin.button, options);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) =>
            GUI.Button(GUIState.Layout(GUIState.Measure(text), options), text, style);

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => Toggle(value, text, GUI.skin.toggle, options);
        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) =>
            GUI.Toggle(GUIState.Layout(GUIState.Measure(text), options), value, text, style);

        public static void Label(string text, params GUILayoutOption[] options) => Label(text, GUI.skin.label, options);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) =>
            GUI.Label(GUIState.Layout(GUIState.Measure(text), options), text, style);
    }

    public static class GUILayoutUtility
    {
        public static Rect GetRect(float width, float height, params GUILayoutOption[] options) => GUIState.Layout(new Vector2(width, height), options);
        /// <summary>
        /// The style is ignored: its padding is not added to the text's measured size.
        /// </summary>
        public static Rect GetRect(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => GUIState.Layout(GUIState.Measure(content.text), options);
    }
}
