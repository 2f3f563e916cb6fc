using BepInEx.Configuration;
using UnityEngine;

namespace AdminHelperUI_Plus.API;

/// <summary>
/// A hotkey button: a click makes it wait, and the next key pressed becomes the entry's key.
/// </summary>
public static class MenuBindKeySystem
{
    // 正在等待按键的配置项
    private static ConfigEntry<KeyCode> _waiting;

    public static void KeyBindButton(string label, ConfigEntry<KeyCode> entry)
    {
        Event e = Event.current;
        if (_waiting == entry && e.type == EventType.KeyDown && e.keyCode != KeyCode.None)
        {
            entry.Value = e.keyCode;
            _waiting = null;
            e.Use();
        }
        GUILayout.BeginHorizontal();
        Custom.CustomHeader(label);
        if (Custom.CustomButton(_waiting == entry ? "请按下新按键..." : entry.Value.ToString()))
            _waiting = _waiting == entry ? null : entry;
        GUILayout.EndHorizontal();
    }

    public static void ResetTransientState() => _waiting = null;
}
