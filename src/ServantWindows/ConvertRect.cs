/*
 * Draws a draggable window whose single button queues the fixed `.servant c` command, plus a close
 * button that clears the menu's flag.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class ConvertRect
{
    public static void DrawConvertRect(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        
        Custom.CustomHeader("拖动此窗口：\n1、使下方\"转化\"按钮与仆人棺材重合，\n2、点击\"转化\"按钮即可立即转化仆人");
        // The flexible gap pushes the buttons toward the bottom edge.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("转化"))
        {
            MessageService.EnqueueMessage($".servant c");
        }

        GUILayout.Space(20);
        if (Custom.CustomButton("关闭"))
        {
            AdminHelpUIMenu.ShowConvertRect = false;
        }
        GUILayout.EndVertical();
        // Drawn last so it does not steal clicks from the buttons.
        GUI.DragWindow();
    }
}
