using System;
using System.Collections.Generic;
using AdminHelperUI_Plus.UI;
using Engine.Console;
using UnityEngine;

namespace AdminHelperUI_Plus.API;

/// <summary>
/// The shared widgets that every window draws with.
/// </summary>
public static class Custom
{
    private const float ComboItemHeight = 25f;

    private class ComboState
    {
        public int Picked = -1;
        public bool Open;
        public float AddedHeight;
    }

    // id → 下拉框状态
    private static readonly Dictionary<string, ComboState> Combos = new();

    public static bool CustomButton(string text, params GUILayoutOption[] options) =>
        GUILayout.Button(text, MenuTheme.ButtonStyle, options);

    public static void CustomHeader(string text, float width = 0)
    {
        if (width > 0) GUILayout.Label(text, MenuTheme.HeaderStyle, GUILayout.Width(width));
        else GUILayout.Label(text, MenuTheme.HeaderStyle);
    }

    /// <summary>
    /// A button showing onText while flag is on. A click flips flag and runs, through the game
    /// console, onCommand when it turns on and offCommand when it turns off, then extraCommand.
    /// </summary>
    public static void CustomToggle(ref bool flag, string onText, string offText, string offCommand, string onCommand, string extraCommand = "") =>
        Toggle(ref flag, onText, offText, offCommand, onCommand, extraCommand, command => StunConsole.Commands.TryCommand(command));

    /// <summary>
    /// The same as CustomToggle, with the commands sent to the server as chat.
    /// </summary>
    public static void CustomTogglePlus(ref bool flag, string onText, string offText, string offCommand, string onCommand, string extraCommand = "") =>
        Toggle(ref flag, onText, offText, offCommand, onCommand, extraCommand, MessageService.EnqueueMessage);

    private static void Toggle(ref bool flag, string onText, string offText, string offCommand, string onCommand, string extraCommand, Action<string> send)
    {
        if (!CustomButton(flag ? onText : offText)) return;
        flag = !flag;
        send(flag ? onCommand : offCommand);
        if (!string.IsNullOrEmpty(extraCommand)) send(extraCommand);
    }

    public static bool CustomToggle(bool value, string text) => GUILayout.Toggle(value, text);

    /// <summary>
    /// A toggle drawn as a button; turning it on refreshes the player list.
    /// </summary>
    public static bool UpdateToggle(bool value, string text)
    {
        bool now = GUILayout.Toggle(value, text, MenuTheme.ButtonStyle);
        if (now && !value) AdminHelpUIMenu.USERLIST = ConsoleArgumentHelper.GetUserList();
        return now;
    }

    /// <summary>
    /// A drop-down list whose state lives per id. Returns items[selectedIndex] until another item
    /// is picked, then that item, and "" when there are no items. Opening the list reports its
    /// height through heightChanged, and closing it gives that height back.
    /// </summary>
    public static string CustomComboBox(string id, string[] items, Action<float> heightChanged, int selectedIndex = 0, float width = 150f, string placeholder = "请选择", float labelWidth = 0f)
    {
        if (!Combos.TryGetValue(id, out ComboState state))
        {
            state = new ComboState();
            Combos[id] = state;
        }
        int index = state.Picked >= 0 && state.Picked < items.Length ? state.Picked : selectedIndex;
        string selected = index >= 0 && index < items.Length ? items[index] : "";

        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        if (CustomButton(selected == "" ? placeholder : selected, GUILayout.Width(width)))
        {
            state.Open = !state.Open;
            if (state.Open) state.AddedHeight = items.Length * ComboItemHeight;
            heightChanged(state.Open ? state.AddedHeight : -state.AddedHeight);
        }
        if (labelWidth > 0) GUILayout.Label(state.Open ? "▲" : "▼", GUILayout.Width(labelWidth));
        GUILayout.EndHorizontal();
        if (state.Open)
        {
            for (int i = 0; i < items.Length; i++)
            {
                if (!CustomButton(items[i], GUILayout.Width(width), GUILayout.Height(ComboItemHeight))) continue;
                state.Picked = i;
                selected = items[i];
                state.Open = false;
                heightChanged(-state.AddedHeight);
            }
        }
        GUILayout.EndVertical();
        return selected;
    }

    /// <summary>
    /// Closes open lists and forgets every list's state. The window heights that the lists added
    /// are reset by the caller.
    /// </summary>
    public static void ResetTransientState() => Combos.Clear();
}
