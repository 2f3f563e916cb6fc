/*
 * Draws a window that turns a typed item code and amount into a queued give command, with a hint
 * line and a close button. Its int windowID parameter matches a Unity GUI window function. The
 * input values come back from CustomInput on each draw rather than being stored here. Closing only
 * clears a flag on AdminHelpUIMenu.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;
using Parser = Il2CppSystem.Net.Http.Headers.Parser;

namespace AdminHelperUI_Plus.UI.ItemWindows;

public static class SpawnerGUIDWindow
{
    public static void DrawSpawnerGUIDWindow(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(30);

        // Every Begin call here is closed by a matching End in reverse order; dropping one would
        // unbalance Unity's layout groups.
        GUILayout.BeginHorizontal(GUIContent.none, MenuTheme.BoxStyle);
        Custom.CustomHeader("输入物品代码：", 0);
        var guidCodeInput =
            CustomInput.DrawInputField("GUID", "输入数字代码：", string.Empty, 25, 100);
        GUILayout.Space(20);
        Custom.CustomHeader("输入生成数量：", 0);
        var amountInput = CustomInput.DrawInputField("指定GUID物品数量", "输入物品数量：", "1", 25, 50);
        GUILayout.Space(20);
        if (Custom.CustomButton("生成", GUILayout.Width(100)))
        {
            // Nothing is sent while the code is blank or unless the amount parses as an int. The
            // item code is sent exactly as typed, so code 123 with amount "5" queues ".give 123 5".
            if (!string.IsNullOrWhiteSpace(guidCodeInput) && Parser.Int.TryParse(amountInput, out var amountInt))
            {
                MessageService.EnqueueMessage($".give {guidCodeInput} {amountInt}");
            }
        }
        
        // The trailing flexible space pushes the inputs and the spawn button to the left edge of
        // the row.
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.Space(20);
        Custom.CustomHeader("提示：物品的代码可在开发者提供的 夜族工具GUID查询器 中搜索查找。", 0);
        GUILayout.Space(20);
        GUILayout.BeginHorizontal();
        // The leading flexible space right-aligns the close button.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭", GUILayout.Width(100)))
        {
            // This only clears the visibility flag; hiding the window relies on whatever code
            // reads AdminHelpUIMenu.ShowSpawnerGUIDWindow.
            AdminHelpUIMenu.ShowSpawnerGUIDWindow = false;
        }
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();
    }
}
