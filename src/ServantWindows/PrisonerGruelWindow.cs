/*
 * Draws a boxed form with three fields for probability, minimum and maximum, and queues one
 * `.prisoner gruel` command when all three parse as integers. The three strings are static, so
 * typed values survive each redraw, and the guide text below the form gives example values. There
 * is no drag call, and the close button only clears the menu's flag.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class PrisonerGruelWindow
{
    /// <summary>
    /// These three fields hold raw text; they are converted to integers only when the set button is
    /// clicked.
    /// </summary>
    private static string gruel_probability = "";
    private static string min_quality = "";
    private static string max_quality = "";
    public static void DrawPrisonerGruelWindow(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        Custom.CustomHeader("给囚犯喂食辐射液体时变异概率设置：", 200);
        GUILayout.BeginHorizontal();
        Custom.CustomHeader("设置变异概率:", 165);
        GUILayout.Space(40);
        // The third arguments ("35", "1", "3") are passed to the input helper alongside each field
        // key.
        gruel_probability = CustomInput.DrawInputField("PrisonerGruelProbability", "变异概率", "35", 25, 60);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        Custom.CustomHeader("设置成功后的提升最小值：", 165);
        GUILayout.Space(40);
        min_quality = CustomInput.DrawInputField("PrisonerGruelMinQuality", "最小值", "1", 25, 60);
        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        Custom.CustomHeader("设置成功后的提升最大值：", 165);
        GUILayout.Space(40);
        max_quality = CustomInput.DrawInputField("PrisonerGruelMaxQuality", "最大值", "3", 25, 60);
        GUILayout.EndHorizontal();
        GUILayout.Space(20);

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("设置", GUILayout.Width(100)))
        {
            // The `&&` chain stops at the first value that fails to parse, and if any one fails,
            // no command is sent and no error is shown. int.TryParse accepts surrounding spaces
            // and a sign, so " 35" and "1" and "+3" produce the command `.prisoner gruel 35 1 3`.
            if (int.TryParse(gruel_probability, out var probability) &&
                int.TryParse(min_quality, out var minVal) &&
                int.TryParse(max_quality, out var maxVal))
            {
                MessageService.EnqueueMessage(
                    $".prisoner gruel {probability} {minVal} {maxVal}");
            }
        }

        GUILayout.Space(40);
        GUILayout.EndHorizontal();
        GUILayout.Space(20);

        Custom.CustomHeader("设置提示：");
        Custom.CustomHeader("官方标准参数为：变异概率 35，成功最小值 1，成功最大值 2");
        Custom.CustomHeader("如果输入：概率值 0，成功最小值：10，成功最大值：30");
        Custom.CustomHeader("则表示：每次喂食100%成功，血质增加值取10-30之间的随机值");
        GUILayout.EndVertical();
        GUILayout.Space(20);

        GUILayout.BeginHorizontal();
        // A fixed 250-pixel indent places the close button instead of using flexible space.
        GUILayout.Space(250);
        if (Custom.CustomButton("关闭", GUILayout.Width(150)))
        {
            AdminHelpUIMenu.ShowPrisonerGruelWindow = false;
        }

        GUILayout.EndHorizontal();

        GUILayout.EndVertical();
    }
}
