/*
 * Reads the local player's world position from the client ECS world, and runs a fixed-height
 * scrolling region for Unity IMGUI layout. Begin reserves the region's layout rect, applies
 * mouse-wheel input and opens a clipped group. GetRect then stacks rows downward, shifted by the
 * scroll offset. End closes the group, clamps the offset and draws a draggable thumb. Scroll and
 * drag state persist per id across frames, but the current state and heights live in shared static
 * fields, so each Begin must be paired with End before another region begins.
 */
using System.Collections.Generic;
using Unity.Entities;
using Unity.Mathematics;
using Unity.Transforms;
using UnityEngine;

namespace AdminHelperUI_Plus.API;

public static class PlayerPosition
{
    /// <summary>
    /// Falls back to the zero vector when there is no client world, no local character, or the
    /// character lacks LocalToWorld; otherwise it returns that component's position.
    /// </summary>
    public static float3 GetLocalPlayerPosition()
    {
        World clientWorld = Plugin._client;
        if (clientWorld == null) return Vector3.zero;

        EntityManager em = clientWorld.EntityManager;
        Entity character = Plugin.LocalCharacter;

        if (character == Entity.Null) return Vector3.zero;
        if (!em.HasComponent<LocalToWorld>(character)) return Vector3.zero;

        LocalToWorld l2w = em.GetComponentData<LocalToWorld>(character);
        return l2w.Position;
    }
}

public static class GUILayoutScrollAPI
{
    // id → state
    private static readonly Dictionary<string, State> States = new();

    // currently active state
    private static State _current = null;

    /// <summary>
    /// Kept per id in States so the offset and drag state survive between OnGUI passes.
    /// </summary>
    private class State
    {
        public float Offset;     // current scroll offset
        public Rect LayoutRect;  // outer layout rectangle
        public bool Dragging;
        /// <summary>
        /// Distance from the thumb's top to the mouse at grab time, so dragging keeps the grab
        /// point under the cursor instead of snapping the thumb's top to it.
        /// </summary>
        public float DragOffsetY;
    }

    private static float _viewHeight;
    private static float _contentHeight;

    private const float ScrollbarWidth = 10f;
    private const float ScrollSpeed = 35f;

    // ============================================================
    //                       PUBLIC API
    // ============================================================

    public static void Begin(string id, float height)
    {
        // Ensure state exists
        if (!States.TryGetValue(id, out var st))
        {
            st = new State();
            States[id] = st;
        }

        // GetRect, End and the input handlers all read _current, so they are only valid after
        // Begin.
        _current = st;

        _viewHeight = height;
        // Rebuilt from zero by this pass's GetRect calls; End uses the total to size the thumb.
        _contentHeight = 0;

        Rect r = GUILayoutUtility.GetRect(0, height, GUILayout.ExpandWidth(true));
        st.LayoutRect = r;

        // Runs before BeginGroup, so the mouse position is in the same outer coordinates as r.
        HandleScrollWheel(r);

        GUI.BeginGroup(r);
    }

    public static Rect GetRect(float itemHeight = 30f)
    {
        // In group-local coordinates: the third 30px row with offset 40 gets y = 60 - 40 = 20, and
        // rows outside the group are clipped.
        float y = _contentHeight - _current.Offset;

        // Narrowed by ScrollbarWidth so rows stay clear of the thumb.
        Rect rr = new(
            0,
            y,
            _current.LayoutRect.width - ScrollbarWidth,
            itemHeight);

        _contentHeight += itemHeight;
        return rr;
    }

    public static void End()
    {
        // The group is closed first because the thumb is placed in outer coordinates taken from
        // LayoutRect.
        GUI.EndGroup();
        DrawScrollbar();
    }

    // ============================================================
    //                     SCROLL WHEEL HANDLING
    // ============================================================

    private static void HandleScrollWheel(Rect r)
    {
        Event e = Event.current;
        if (e.type != EventType.ScrollWheel) return;
        if (!r.Contains(e.mousePosition)) return;

        // Wheel delta 3 adds 105px; the offset is only clamped later in DrawScrollbar.
        _current.Offset += e.delta.y * ScrollSpeed;
        e.Use();
    }

    // ============================================================
    //                     SCROLLBAR RENDERING
    // ============================================================

    private static void DrawScrollbar()
    {
        float contentH = _contentHeight;
        float viewH = _viewHeight;

        // Content fits in the view, so the offset resets and no thumb is drawn.
        if (contentH <= viewH)
        {
            _current.Offset = 0;
            return;
        }

        float maxOffset = contentH - viewH;
        _current.Offset = Mathf.Clamp(_current.Offset, 0, maxOffset);

        // Thumb height proportional to content
        float visibleRatio = viewH / contentH;

        // Example: view 200, content 800 gives ratio 0.25, thumb 50, maxOffset 600; offset 300
        // gives norm 0.5 and thumbY 75.
        float thumbHeight = viewH * visibleRatio;

        // Thumb position
        float norm = _current.Offset / maxOffset;
        float thumbY = norm * (viewH - thumbHeight);

        Rect barRect = new Rect(
            _current.LayoutRect.xMax - ScrollbarWidth,
            _current.LayoutRect.y + thumbY,
            ScrollbarWidth,
            thumbHeight);

        // The thumb rect is computed before the drag updates the offset, so this pass draws it at
        // its previous position.
        HandleDrag(barRect, maxOffset, thumbHeight);

        // Draw translucent thumb
        var prevColor = GUI.color;
        GUI.color = new Color(1f, 1f, 1f, 0.45f);
        GUI.DrawTexture(barRect, Texture2D.whiteTexture);
        GUI.color = prevColor;
    }

    // ============================================================
    //                 SCROLLBAR DRAG / CLICK HANDLING
    // ============================================================

    private static void HandleDrag(Rect barRect, float maxOffset, float barHeight)
    {
        Event e = Event.current;

        switch (e.type)
        {
            case EventType.MouseDown:
                if (barRect.Contains(e.mousePosition))
                {
                    _current.Dragging = true;
                    _current.DragOffsetY = e.mousePosition.y - barRect.y;
                    e.Use();
                }
                break;

            case EventType.MouseDrag:
                if (_current.Dragging)
                {
                    // Inverts the thumb mapping: with range 150, a thumb top of 75 gives norm 0.5
                    // and offset 0.5 × maxOffset.
                    float relY = e.mousePosition.y - _current.LayoutRect.y;
                    float top = relY - _current.DragOffsetY;

                    float range = _viewHeight - barHeight;
                    top = Mathf.Clamp(top, 0, range);

                    float norm = top / range;
                    _current.Offset = norm * maxOffset;

                    e.Use();
                }
                break;

            case EventType.MouseUp:
                // Clears dragging on any mouse release, even one outside the thumb.
                _current.Dragging = false;
                break;
        }
    }
}
