/*
 * Draws the boss spawner. A count and an optional level are entered, and clicking a boss name from
 * MonsterData.VBloodDict queues a .spwn command through MessageService. The settings are static so
 * they survive redraws. Closing clears AdminHelpUIMenu.ShowVBloodWindow.
 */
using AdminHelperUI_Plus.Data;
using UnityEngine;
using AdminHelperUI_Plus.API;

namespace AdminHelperUI_Plus.UI.MonsterSpawnerWindows;

public static class VBloodWindow
{
    private static string count = "1";
    private static bool boss_level_flag = false;
    private static string boss_level;

    public static void DrawVBloodWindow(int windowID)
    {
        GUILayout.BeginVertical();
        Custom.CustomHeader("先设置生成数量（默认：1）");
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        Custom.CustomHeader("是否指定等级：");
        GUILayout.BeginHorizontal();
        boss_level_flag = Custom.CustomToggle(boss_level_flag, "指定等级");
        boss_level = CustomInput.DrawInputField("指定的BOSS的等级", "默认：1", "1", 25, 60);
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        Custom.CustomHeader("生成数量");
        count = CustomInput.DrawInputField("BOSS生成数量", "默认：1", "1", 25, 80);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        Custom.CustomHeader("点击对应按钮即可生成：");
        GUILayout.Space(10);
        // Each button's rect comes from GUILayoutScrollAPI.GetRect, so the loop must stay between
        // Begin and End.
        GUILayoutScrollAPI.Begin("VBloods", 560);
        // 开始绘制按钮
        foreach (var kvp in MonsterData.VBloodDict)
        {
            Rect rect = GUILayoutScrollAPI.GetRect();
            if (GUI.Button(rect, kvp.Key, MenuTheme.ButtonStyle))
            {
                // 检查是否被按下
                if (boss_level_flag)
                {
                    MessageService.EnqueueMessage($".spwn {kvp.Value} {count} {boss_level}");
                }
                else
                {
                    MessageService.EnqueueMessage(".spwn " + kvp.Value + " " + count);
                }

                count = "1";
            }
        }

        GUILayoutScrollAPI.End();
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.ShowVBloodWindow = false;
        GUILayout.EndVertical();
    }
}
