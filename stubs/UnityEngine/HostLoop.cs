// Stand-in for Unity's player loop: the components that the mod loader added, run frame by frame.
// Each frame calls Update() on each component, updates the ECS worlds, then calls OnGUI() once per
// queued input event and once more for repaint, and keeps what the repaint pass drew as the screen.
using System;
using System.Collections.Generic;
using System.Reflection;
using Unity.Entities;

namespace UnityEngine
{
    public static class HostLoop
    {
        public const float FrameStep = 0.02f;
        private static readonly List<MonoBehaviour> Components = new();
        private static readonly Queue<Event> Pending = new();
        private static readonly HashSet<KeyCode> Pressed = new();

        /// <summary>Every window and control of the last frame, as a person would see it.</summary>
        public static List<WindowRecord> Screen { get; private set; } = new();

        internal static void Add(MonoBehaviour component) => Components.Add(component);

        /// <summary>A mouse-down at a point on the screen, delivered in the next frame.</summary>
        public static void Click(Vector2 screenPosition) =>
            Pending.Enqueue(new Event { type = EventType.MouseDown, screenMouse = screenPosition });

        /// <summary>Presses a key for the next frame: Input.GetKeyDown sees it, and OnGUI gets its key-down event.</summary>
        public static void PressKey(KeyCode key)
        {
            Pressed.Add(key);
            Pending.Enqueue(new Event { type = EventType.KeyDown, keyCode = key });
        }

        /// <summary>A typed character, as a key-down event in the next frame.</summary>
        public static void Type(char character) =>
            Pending.Enqueue(new Event { type = EventType.KeyDown, character = character });

        public static void RunFrame()
        {
            Time.unscaledDeltaTime = FrameStep;
            Input.Down.Clear();
            Input.Down.UnionWith(Pressed);
            Pressed.Clear();
            foreach (MonoBehaviour component in Components.ToArray()) Call(component, "Update");
            World.UpdateAll();
            while (Pending.Count > 0)
            {
                Event.current = Pending.Dequeue();
                foreach (MonoBehaviour component in Components.ToArray()) Call(component, "OnGUI");
            }
            var screen = new List<WindowRecord>();
            GUIState.Screen = screen;
            Event.current = new Event { type = EventType.Repaint };
            foreach (MonoBehaviour component in Components.ToArray()) Call(component, "OnGUI");
            GUIState.Screen = null;
            Screen = screen;
            Input.Down.Clear();
        }

        /// <summary>Update and OnGUI are private, so they are found by reflection, as Unity does.
        /// An exception is logged and the frame goes on.</summary>
        private static void Call(MonoBehaviour component, string name)
        {
            MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            GUIState.Reset();
            try { method.Invoke(component, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }
}
