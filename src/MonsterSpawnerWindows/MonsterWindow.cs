/*
 * Draws the ordinary-monster spawner. The admin sets a count, an optional blood type and quality,
 * and an optional level, then clicks a monster name to queue a spawn command through
 * MessageService. The inputs live in static fields so they persist between IMGUI redraws. Height
 * changes reported by the combo box are added to AdminHelpUIMenu.MonsterWindowHeight.
 */
using System.Linq;
using AdminHelperUI_Plus.Data;
using UnityEngine;
using AdminHelperUI_Plus.API;

namespace AdminHelperUI_Plus.UI.MonsterSpawnerWindows;

public static class MonsterWindow
{
    /// <summary>
    /// These fields keep their values across frames. count starts at "1" and is set back to "1"
    /// after each spawn click.
    /// </summary>
    private static string count = "1";
    private static bool blood_flag = false;
    private static bool level_flag = false;
    private static string blood_type;
    private static string level;
    private static string blood_quality;

    public static void DrawMonsterWindow(int windowID)
    {
        GUILayout.BeginVertical();
        Custom.CustomHeader("先设置生成数量（默认：1）");
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        GUILayout.BeginHorizontal();
        Custom.CustomHeader("生成数量");
        count = CustomInput.DrawInputField("普通小怪生成数量", "默认：1", "1", 25, 80);
        GUILayout.EndHorizontal();
        Custom.CustomHeader("是否指定血质");
        GUILayout.BeginHorizontal();
        blood_flag = Custom.CustomToggle(blood_flag, "指定血质");
        // Returns a key of BloodTypeData.bloodTypes. The spawn command later looks up that key's
        // value instead of using the displayed key.
        blood_type = Custom.CustomComboBox("小怪的血质类型", BloodTypeData.bloodTypes.Keys.ToArray(), (deltaHeight) =>
             {
                 // 调整UI
                 AdminHelpUIMenu.MonsterWindowHeight += deltaHeight;
             });
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        Custom.CustomHeader("指定血质质量");
        blood_quality = CustomInput.DrawInputField("指定小怪血质质量", "默认：100", "100", 25, 60);
        GUILayout.EndHorizontal();
        Custom.CustomHeader("是否指定等级");
        GUILayout.BeginHorizontal();
        level_flag = Custom.CustomToggle(level_flag, "指定等级");
        level = CustomInput.DrawInputField("指定的小怪的等级", "默认：1", "1", 25, 60);
        GUILayout.EndHorizontal();
        GUILayout.EndVertical();
        Custom.CustomHeader("点击对应按钮即可生成：");
        GUILayout.Space(10);
        // Each button takes its rect from GUILayoutScrollAPI.GetRect, so the whole loop must sit
        // between Begin and End.
        GUILayoutScrollAPI.Begin("Monsters", 470);
        // 开始绘制按钮
        foreach (var kvp in MonsterData.MonsterDict)
        {
            Rect rect = GUILayoutScrollAPI.GetRect();
            if (GUI.Button(rect, kvp.Key, MenuTheme.ButtonStyle))
            {
                // 检查是否被按下
                if (blood_flag)
                {
                    if (level_flag)
                    {
                        MessageService.EnqueueMessage(
                            $".cspwn {kvp.Value} {BloodTypeData.bloodTypes[blood_type]} {blood_quality} true -1 {level}");
                    }
                    else
                    {
                        MessageService.EnqueueMessage(
                            $".cspwn {kvp.Value} {BloodTypeData.bloodTypes[blood_type]} {blood_quality} true -1");
                    }
                }
                else
                {
                    // Without a blood type, the .spwn form carries the monster value and the
                    // count, with the level appended when requested. All fields are inserted as
                    // typed, without parsing.
                    if (level_flag)
                    {
                        MessageService.EnqueueMessage($".spwn {kvp.Value} {count} {level}");
                    }
                    else
                    {
                        MessageService.EnqueueMessage(".spwn " + kvp.Value + " " + count);
                    }
                }

                count = "1";
            }
        }

        GUILayoutScrollAPI.End();
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.ShowMonsterWindow = false;
        GUILayout.EndVertical();
    }
}
