/*
 * Draws a draggable window whose single button queues the fixed `.servant p` command, plus a close
 * button that clears the menu's flag.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class PerfectRect
{
    public static void DrawPerfectRect(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        
        Custom.CustomHeader("拖动此窗口：\n1、使下方\"设置\"按钮与仆人棺材重合，\n2、点击\"设置\"按钮即可立即设置仆人属性完美。");
        // The flexible gap pushes the buttons toward the bottom edge.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("设置"))
        {
            MessageService.EnqueueMessage($".servant p");
        }

        GUILayout.Space(20);
        if (Custom.CustomButton("关闭"))
        {
            AdminHelpUIMenu.ShowPerfectRect = false;
        }
        GUILayout.EndVertical();
        // Drawn last so it does not steal clicks from the buttons.
        GUI.DragWindow();
    }
}
