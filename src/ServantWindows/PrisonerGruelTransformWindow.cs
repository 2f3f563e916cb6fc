/*
 * Draws a boxed row with a monster-code field and a set button that queues `.prisoner
 * grueltransform` with that code, followed by a hint line and a right-aligned close button.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class PrisonerGruelTransformWindow
{
    /// <summary>
    /// Static so the entered code persists across redraws; it is overwritten each frame by the
    /// field's return value.
    /// </summary>
    private static string transform_code = "";

    public static void DrawPrisonerGruelTransformWindow(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        GUILayout.BeginHorizontal();
        Custom.CustomHeader("给囚犯喂食辐射液体时，变异转化成的怪物设置：", 310);
        // The third argument matches the value quoted in the hint label below, and the last two
        // values are passed as sizing arguments.
        transform_code = CustomInput.DrawInputField("PrisonerGruelTransform", "点击输入怪物代码", "-1025552087",
            25, 120);
        GUILayout.Space(20);
        if (Custom.CustomButton("设置", GUILayout.Width(100)))
        {
            // The text is placed into the command exactly as typed, with no parsing or empty
            // check, unlike the gruel window's integer checks.
            MessageService.EnqueueMessage($".prisoner grueltransform {transform_code}");
        }
        GUILayout.EndHorizontal();
        GUILayout.Label("怪物代码可用GUID查询器查询，版本默认值为：-1025552087。");
        GUILayout.EndVertical();

        // The flexible space before the button pushes it to the right edge of the row.
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭", GUILayout.Width(100)))
        {
            AdminHelpUIMenu.ShowPrisonerGruelTransformWindow = false;
        }
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }
}
