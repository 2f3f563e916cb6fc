/*
 * Draws the dropped-item controls. A radius field drives the two ranged clear buttons, two buttons
 * clear everything, and a seconds field sets the lifetime. Each action queues one .dropitems chat
 * command.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.DropItemWindows;

/// <summary>
/// Clears dropped items and shards, and sets how long dropped items last.
/// </summary>
public static class DropItemWindow
{
    public static void Draw(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        GUILayout.BeginHorizontal();
        Custom.CustomHeader("清除半径：");
        // The field's text is read again each frame, and the radius is parsed from it below.
        string radius = CustomInput.DrawInputField("DropItemRadius", "半径", "10", 25, 60);
        GUILayout.EndHorizontal();
        // 半径不是整数时不发送
        bool isRadius = int.TryParse(radius, out int r);
        GUILayout.BeginHorizontal();
        // The button is evaluated before isRadius, so it is drawn every frame even while the text
        // is not a number. A click then does nothing, and a radius of 15 sends ".dropitems clear
        // 15".
        if (Custom.CustomButton("清除范围内掉落物") && isRadius)
            MessageService.EnqueueMessage($".dropitems clear {r}");
        if (Custom.CustomButton("清除范围内碎片") && isRadius)
            MessageService.EnqueueMessage($".dropitems clearshards {r}");
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        GUILayout.Space(10);
        GUILayout.BeginHorizontal();
        if (Custom.CustomButton("清除所有掉落物"))
            MessageService.EnqueueMessage(".dropitems clearall");
        if (Custom.CustomButton("清除所有碎片"))
            MessageService.EnqueueMessage(".dropitems clearallshards");
        GUILayout.EndHorizontal();
        GUILayout.Space(10);
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        GUILayout.BeginHorizontal();
        Custom.CustomHeader("存在时间（秒）：");
        string seconds = CustomInput.DrawInputField("DropItemLifetime", "秒数", "300", 25, 60);
        // Here too the button is drawn first, and the seconds are parsed only on a click. "300"
        // gives ".dropitems lifetime 300", while non-numeric text sends nothing.
        if (Custom.CustomButton("设置存在时间") && int.TryParse(seconds, out int s))
            MessageService.EnqueueMessage($".dropitems lifetime {s}");
        GUILayout.EndHorizontal();
        if (Custom.CustomButton("移除存在时间设置"))
            MessageService.EnqueueMessage(".dropitems removelifetime");
        GUILayout.EndVertical();
        // The flexible space keeps the close button at the foot of the window.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.DropItem_UI_Show = false;
        GUILayout.EndVertical();
    }
}
