/*
 * Draws a panel with three text fields for a horse's speed, acceleration and rotation speed.
 * Clicking the generate button queues one .sh command built from them. Closing clears
 * AdminHelpUIMenu.ShowSpawnerHorseWindow.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.MonsterSpawnerWindows;

public static class SpawnerHorseWindow
{
    /// <summary>
    /// The starting values match the defaults passed to DrawInputField below: 20, 10 and 14.
    /// </summary>
    private static string speed = "20";
    private static string acceleration = "10";
    private static string rotation_speed = "14";

    public static void DrawSpawnerHorseWindow(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        Custom.CustomHeader("生成自定义属性的马:", 180);
        GUILayout.BeginHorizontal(GUIContent.none, MenuTheme.BoxStyle);
        GUILayout.BeginVertical();
        Custom.CustomHeader("输入生成马的速度：");
        speed = CustomInput.DrawInputField("输入生成马的速度", "默认：20", "20", 25, 80);
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        Custom.CustomHeader("输入生成马的加速度：");
        acceleration = CustomInput.DrawInputField("输入生成马的加速度", "默认：10", "10", 25, 80);
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        Custom.CustomHeader("输入生成马的旋转速度：");
        rotation_speed = CustomInput.DrawInputField("输入生成马的旋转速度", "默认：14", "14", 25, 80);
        GUILayout.EndVertical();
        GUILayout.BeginVertical();
        GUILayout.Space(30);
        if (Custom.CustomButton("生成"))
        {
            // Values go in the order speed, acceleration, rotation speed, followed by a literal 1,
            // exactly as typed. With the defaults the text is ".sh 20 10 14 1".
            MessageService.EnqueueMessage($".sh {speed} {acceleration} {rotation_speed} 1");
        }
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭", GUILayout.Width(100)))
            AdminHelpUIMenu.ShowSpawnerHorseWindow = false;
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
    }
}
