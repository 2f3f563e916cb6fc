/*
 * Draws a draggable window whose single button queues the fixed `.servant revive` command, plus a
 * close button that clears the menu's flag.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class ReviveRect
{
    public static void DrawReviveRect(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        
        Custom.CustomHeader("拖动此窗口：\n1、使下方\"复活\"按钮与仆人棺材重合，\n2、点击\"复活\"按钮即可立即复活仆人");
        // The flexible gap pushes the buttons toward the bottom edge.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("复活"))
        {
            MessageService.EnqueueMessage($".servant revive");
        }

        GUILayout.Space(20);
        if (Custom.CustomButton("关闭"))
        {
            AdminHelpUIMenu.ShowReviveRect = false;
        }
        GUILayout.EndVertical();
        // Drawn last so it does not steal clicks from the buttons.
        GUI.DragWindow();
    }
}
