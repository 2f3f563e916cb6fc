/*
 * Draws a draggable window whose change button queues a `.servant ch` command with the typed
 * servant code; closing only clears the menu's flag for this window.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class ChangeRect
{
    /// <summary>
    /// Kept static so the code typed in one frame is still there on the next redraw.
    /// </summary>
    private static string ServantCode = "";
    public static void DrawChangeRect(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        
        Custom.CustomHeader("1、输入仆从代码，拖动此窗口；\n2、使下方\"更改\"按钮与仆人棺材重合；\n3、点击\"更改\"按钮即可立即更改仆人；\n4、仆从代码可用GUID查询器查询。");
        GUILayout.Space(20);
        ServantCode = CustomInput.DrawInputField("仆从代码", "输入仆从代码（数字）", "");
        GUILayout.Space(20);
        
        if (Custom.CustomButton("更改"))
        {
            // Text is not checked as a number here; only the empty case is held back.
            if (ServantCode != "")
            {
                MessageService.EnqueueMessage($".servant ch {ServantCode}");
            }
        }

        GUILayout.Space(20);

        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
        {
            AdminHelpUIMenu.ShowChangeRect = false;
        }
        GUILayout.EndVertical();
        // Last, so the controls above handle their clicks before the window claims the drag.
        GUI.DragWindow();
    }
}
