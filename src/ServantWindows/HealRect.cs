/*
 * Draws a draggable window whose single button queues the fixed `.servant heal` command, plus a
 * close button that clears the menu's flag.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class HealRect
{
    public static void DrawHealRect(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        
        Custom.CustomHeader("拖动此窗口：\n1、使下方\"治愈\"按钮与仆人棺材重合，\n2、点击\"治愈\"按钮即可立即治愈仆人");
        // The flexible gap pushes the buttons toward the bottom edge.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("治愈"))
        {
            MessageService.EnqueueMessage($".servant heal");
        }

        GUILayout.Space(20);
        if (Custom.CustomButton("关闭"))
        {
            AdminHelpUIMenu.ShowHealRect = false;
        }
        GUILayout.EndVertical();
        // Drawn last so it does not steal clicks from the buttons.
        GUI.DragWindow();
    }
}
