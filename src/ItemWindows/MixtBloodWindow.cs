/*
 * Builds the mixed blood potion form. Three combo boxes pick a primary blood type, a secondary
 * blood type and a secondary trait number from 1 to 3. The generate button turns these into a
 * GenerateBloodPotion command and runs it through StunConsole.Commands.TryCommand.
 */
using System.Collections.Generic;
using Engine.Console;
using AdminHelperUI_Plus.API;
using UnityEngine;
using static UnityEngine.GUILayout;

namespace AdminHelperUI_Plus.UI.ItemWindows;

public static class MixtBloodWindow
{
    /// <summary>
    /// Maps each display label to the blood type identifier the console command expects. The combo
    /// arrays below must use exactly these keys, because the lookup uses the indexer and an unknown
    /// key throws KeyNotFoundException.
    /// </summary>
    private static readonly Dictionary<string, string> bloodTypesDict = new()
    {
        { "蛮徒", "BloodType_Brute" },
        { "生物", "BloodType_Creature" },
        { "德拉库林", "BloodType_Draculin" },
        { "变异生物", "BloodType_Mutant" },
        { "无赖", "BloodType_Rogue" },
        { "学者", "BloodType_Scholar" },
        { "战士", "BloodType_Warrior" },
        { "工人", "BloodType_Worker" },
        { "腐蚀", "BloodType_Corrupted" },
    };
    public static void DrawMixtBloodWindow(int windowID)
    {
        BeginVertical();
        Space(10);
        BeginHorizontal(GUIContent.none, MenuTheme.BoxStyle);
        BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        Custom.CustomHeader("1、选择主血质类型");
        // Each combo box reports height changes through its callback, and the callback adds them
        // to the shared mixtBloodWindowHeight value.
        var mainBlood = Custom.CustomComboBox("MainBlood", new[] { "蛮徒", "生物", "德拉库林", "变异生物", "无赖", "学者", "战士", "工人","腐蚀" }, addHeight => { AdminHelpUIMenu.mixtBloodWindowHeight += addHeight; });
        EndVertical();
        BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        Custom.CustomHeader("2、选择副血质类型");
        var subBlood = Custom.CustomComboBox("SubBlood", new[] { "蛮徒", "生物", "德拉库林", "变异生物", "无赖", "学者", "战士", "工人","腐蚀" }, addHeight => { AdminHelpUIMenu.mixtBloodWindowHeight += addHeight; });
        EndVertical();
        BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        Custom.CustomHeader("3、选择副血质词条编号");
        var subBloodNumber = Custom.CustomComboBox("SubBloodIndex", new[] { "1", "2", "3" }, addHeight => { AdminHelpUIMenu.mixtBloodWindowHeight += addHeight; });
        EndVertical();
        BeginVertical();
        Space(30);
        if (Custom.CustomButton("生成"))
        {
            // Choosing the same type twice is ignored, with only the note at the bottom as
            // feedback. For example, 战士, 学者 and 2 produce GenerateBloodPotion BloodType_Warrior
            // 100 BloodType_Scholar 100 2, with both qualities fixed at 100.
            if(mainBlood != subBlood)
                StunConsole.Commands.TryCommand($"GenerateBloodPotion {bloodTypesDict[mainBlood]} 100 {bloodTypesDict[subBlood]} 100 {subBloodNumber}", false);
        }
        EndVertical();
        Space(10);
        BeginVertical();
        Space(30);
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.ShowMixtBloodWindow = false;
        EndVertical();
        EndHorizontal();
        Custom.CustomHeader("注意：主、副血质不能选择同一类型！");
        EndVertical();
    }
}
