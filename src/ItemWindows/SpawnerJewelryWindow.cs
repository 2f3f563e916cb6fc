/*
 * Draws one list for the ability and four lists for its spell mods. The generate button runs a
 * CreateJewel command through the debug console. Opening or closing any list adds or removes that
 * list's height on jewelryWindowHeight.
 */
using System.Linq;
using AdminHelperUI_Plus.API;
using AdminHelperUI_Plus.Data;
using Engine.Console;
using UnityEngine;
using static UnityEngine.GUILayout;

namespace AdminHelperUI_Plus.UI.ItemWindows;

/// <summary>
/// Creates a jewel for a chosen ability with four of its spell mods through the game's debug console.
/// </summary>
public static class SpawnerJewelryWindow
{
    public static void DrawJewelryWindow(int windowID)
    {
        BeginVertical();
        Space(10);
        BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        Custom.CustomHeader("1、选择技能");
        // The list shows the raw ability-group keys, and the chosen key selects which spell-mod
        // array the four lists below offer.
        var ability = Custom.CustomComboBox("JewelAbility", ItemData.JewelSpellMods.Keys.ToArray(), addHeight => { AdminHelpUIMenu.jewelryWindowHeight += addHeight; }, 0, 300f);
        Space(10);
        var mods = new string[4];
        // Even i opens a row and odd i closes it, so the four lists form two rows of two. This
        // pairing needs an even count.
        for (int i = 0; i < mods.Length; i++)
        {
            // 每行两个词条，默认选择不同的词条
            if (i % 2 == 0) BeginHorizontal();
            BeginVertical();
            Custom.CustomHeader($"{i + 2}、选择词条{i + 1}");
            // The default index i gives the mods 0 to 3. A list's picked index is kept per id, so
            // after the ability changes, that same index points into the new ability's array.
            mods[i] = Custom.CustomComboBox($"JewelSpellMod{i + 1}", ItemData.JewelSpellMods[ability], addHeight => { AdminHelpUIMenu.jewelryWindowHeight += addHeight; }, i, 300f);
            EndVertical();
            if (i % 2 == 0) Space(20);
            else EndHorizontal();
        }
        EndVertical();
        Space(10);
        BeginHorizontal();
        if (Custom.CustomButton("生成", Width(100)))
            StunConsole.Commands.TryCommand($"CreateJewel {ability} {string.Join(" ", mods)}", false);
        FlexibleSpace();
        if (Custom.CustomButton("关闭", Width(100)))
            AdminHelpUIMenu.ShowJewelryWindow = false;
        EndHorizontal();
        EndVertical();
    }
}
