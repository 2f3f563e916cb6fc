/*
 * Draws a single-line text box with Unity's immediate-mode GUI and keeps each box's text, focus
 * and caret state between calls in a static dictionary keyed by a caller-chosen id. The caller
 * must pass the same id on every GUI event and use the returned string as the current value. Mouse
 * clicks set the focus, and key events then edit the focused buffer. Adding a new id beyond 128
 * stored states evicts whichever states were used longest ago.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AdminHelperUI_Plus.API
{
    public static class CustomInput
    {
        /// <summary>
        /// Per-field state. LastUsed holds a millisecond tick count that eviction sorts on.
        /// </summary>
        private class InputState
        {
            public string Buffer = "";
            public bool Focused = false;
            public float CaretTimer = 0f;
            public bool CaretVisible = false;
            public long LastUsed = 0;
        }

        /// <summary>
        /// All fields share this map, which lets a click in one field clear the focus of every
        /// other field.
        /// </summary>
        private static readonly Dictionary<string, InputState> _inputStates = [];
        private const int MaxStates = 128;
        /// <summary>
        /// defaultValue is applied only the first time an id is seen, and later values are ignored.
        /// Every edit goes to the end of the buffer because there is no caret position.
        /// </summary>
        public static string DrawInputField(string id, string placeholder, string defaultValue, int height = 25, int width = 60)
        {
            if (!_inputStates.TryGetValue(id, out var state))
            {
                state = new InputState { Buffer = defaultValue, LastUsed = Environment.TickCount64 };
                _inputStates[id] = state;
                // The new state carries the latest tick, so older states are evicted before it.
                TrimStates();
            }
            else
            {
                state.LastUsed = Environment.TickCount64;
            }

            // Advanced on the repaint pass alone, which comes once a frame. Toggles every half
            // second of real time, so the caret blinks at 1 Hz even when the game's time scale is
            // zero.
            if (Event.current.type == EventType.Repaint) state.CaretTimer += Time.unscaledDeltaTime;
            if (state.CaretTimer >= 0.5f)
            {
                state.CaretVisible = !state.CaretVisible;
                state.CaretTimer = 0f;
            }

            Rect rect = GUILayoutUtility.GetRect(GUIContent.none, GUI.skin.box, GUILayout.Height(height), GUILayout.Width(width), GUILayout.ExpandWidth(false));
            GUI.Box(rect, GUIContent.none, GUI.skin.box);

            string content = state.Buffer;
            // The dimmed placeholder shows only while the box is empty and unfocused. A focused
            // empty box shows just the caret.
            if (string.IsNullOrEmpty(state.Buffer) && !state.Focused)
            {
                GUIStyle style = new GUIStyle(GUI.skin.label);
                style.normal.textColor = new Color(1f, 1f, 1f, 0.35f);
                style.alignment = TextAnchor.MiddleLeft;
                style.padding.left = 6;
                GUI.Label(rect, placeholder, style);
            }
            else
            {
                if (state != null && state.Focused && state.CaretVisible)
                    content += "|";
                GUIStyle style = new GUIStyle(GUI.skin.label);
                style.alignment = TextAnchor.MiddleLeft;
                style.padding.left = 6;
                GUI.Label(rect, content, style);
            }

            if (Event.current.type == EventType.MouseDown)
            {
                // Any mouse-down event clears focus when it lands outside this box, and a click
                // inside it unfocuses every other field, drawn before or after this one.
                state.Focused = rect.Contains(Event.current.mousePosition);
                if (state.Focused)
                {
                    foreach (var other in _inputStates.Values) other.Focused = other == state;
                    // The click is consumed so that controls drawn after this one do not also
                    // react to it.
                    Event.current.Use();
                }
            }

            if (state.Focused && Event.current.type == EventType.KeyDown)
            {
                Event e = Event.current;

                if (e?.control == true && e.keyCode == KeyCode.V)
                {
                    if (GUIUtility.systemCopyBuffer != null)
                    {
                        state.Buffer += GUIUtility.systemCopyBuffer;
                    }
                    // The event is consumed even when the clipboard is null.
                    e.Use();
                }
                else if (e?.control == true && e.keyCode == KeyCode.C)
                {
                    GUIUtility.systemCopyBuffer = state.Buffer;
                    e.Use();
                }
                else if (e?.control == true && e.keyCode == KeyCode.X)
                {
                    GUIUtility.systemCopyBuffer = state.Buffer;
                    state.Buffer = "";
                    e.Use();
                }
                else if (e.keyCode == KeyCode.Backspace)
                {
                    if (state.Buffer.Length > 0)
                        state.Buffer = state.Buffer[..^1];
                }
                else if (!char.IsControl(e.character))
                {
                    state.Buffer += e.character;
                }

                // Every key press reaching a focused field is marked used, including keys left
                // unhandled, so later GUI code sees it as consumed.
                e.Use();
            }

            return state.Buffer;
        }
        private static void TrimStates()
        {
            // With 129 states, one entry is removed, which is the one with the smallest LastUsed.
            if (_inputStates.Count <= MaxStates) return;
            // trim least recently used by timestamp
            var toRemove = _inputStates.OrderBy(kv => kv.Value.LastUsed).Take(_inputStates.Count - MaxStates).Select(kv => kv.Key).ToList();
            foreach (var k in toRemove) _inputStates.Remove(k);
        }
    }
}
