/*
 * Draws a draggable window with one complete-mission button that queues a fixed `.servant
 * completemission` command, needing no input.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class CompletemissionRect
{
    public static void DrawCompletemissionRect(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        
        Custom.CustomHeader("拖动此窗口：\n1、使下方\"完成任务\"按钮与仆人棺材重合，\n2、点击\"完成任务\"按钮仆人即可立即完成任务");
        // Pushes the action button down, away from the header text.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("完成任务"))
        {
            MessageService.EnqueueMessage(".servant completemission");
        }

        GUILayout.Space(20);
        if (Custom.CustomButton("关闭"))
        {
            AdminHelpUIMenu.ShowCompletemissionRect = false;
        }
        GUILayout.EndVertical();
        // Kept after every control so button clicks are not taken as drags.
        GUI.DragWindow();
    }
}
