/*
 * Draws a draggable window with a servant-code field and an add button that queues a `.servant
 * add` command carrying the typed code; a close button hides it through the menu's flag.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class AddRect
{
    /// <summary>
    /// Static so the typed text outlives each redraw, since the whole method runs again every GUI
    /// frame.
    /// </summary>
    private static string ServantCode = "";
    public static void DrawAddRect(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        
        Custom.CustomHeader("1、输入仆从代码，拖动此窗口；\n2、使下方\"添加\"按钮与仆人棺材重合；\n3、点击\"添加\"按钮即可立即添加仆人；\n4、仆从代码可用GUID查询器查询。");
        GUILayout.Space(20);
        ServantCode = CustomInput.DrawInputField("仆从代码", "输入仆从代码（数字）", "");
        GUILayout.Space(20);
        
        if (Custom.CustomButton("添加"))
        {
            // An empty field sends nothing; any other text goes into the command unparsed.
            if (ServantCode != "")
            {
                MessageService.EnqueueMessage($".servant add {ServantCode}");
            }
        }

        GUILayout.Space(20);

        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
        {
            AdminHelpUIMenu.ShowAddRect = false;
        }
        GUILayout.EndVertical();
        // Placed last so the buttons above take their clicks first and any other press in the
        // window starts a drag.
        GUI.DragWindow();
    }
}
