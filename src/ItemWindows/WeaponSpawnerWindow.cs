/*
 * Draws one row with a weapon list, three stat-mod lists and a generate button. A click turns the
 * chosen labels into prefab names and runs CreateLegendaryWeapon through the debug console.
 * Opening or closing a list changes weaponSpawnerWindowHeight by that list's height.
 */
using System.Linq;
using AdminHelperUI_Plus.API;
using AdminHelperUI_Plus.Data;
using Engine.Console;
using UnityEngine;
using static UnityEngine.GUILayout;

namespace AdminHelperUI_Plus.UI.ItemWindows;

/// <summary>
/// Creates a legendary weapon with three chosen stat mods through the game's debug console.
/// </summary>
public static class WeaponSpawnerWindow
{
    public static void DrawWeaponSpawnerWindow(int windowID)
    {
        var statMods = ItemData.StatMods.Keys.ToArray();
        BeginVertical();
        Space(10);
        BeginHorizontal(GUIContent.none, MenuTheme.BoxStyle);
        BeginVertical();
        Custom.CustomHeader("1、选择武器");
        // The chosen weapon label is turned into its prefab through LegendaryWeapons when the
        // command is built.
        var weapon = Custom.CustomComboBox("LegendaryWeapon", ItemData.LegendaryWeapons.Keys.ToArray(), addHeight => { AdminHelpUIMenu.weaponSpawnerWindowHeight += addHeight; });
        EndVertical();
        var mods = new string[3];
        // Default indices 0, 1 and 2 give three different stat mods at first: 攻击速度, 物理强度 and 法术强度.
        for (int i = 0; i < mods.Length; i++)
        {
            BeginVertical();
            Custom.CustomHeader($"{i + 2}、选择词条{i + 1}");
            // 默认选择不同的词条
            mods[i] = Custom.CustomComboBox($"WeaponStatMod{i + 1}", statMods, addHeight => { AdminHelpUIMenu.weaponSpawnerWindowHeight += addHeight; }, i);
            EndVertical();
        }
        BeginVertical();
        Space(30);
        // With the defaults, the command is "CreateLegendaryWeapon Item_Weapon_Sword_Legendary_T08
        // StatMod_AttackSpeed StatMod_PhysicalPower StatMod_SpellPower".
        if (Custom.CustomButton("生成"))
            StunConsole.Commands.TryCommand($"CreateLegendaryWeapon {ItemData.LegendaryWeapons[weapon]} {string.Join(" ", mods.Select(mod => ItemData.StatMods[mod]))}", false);
        EndVertical();
        EndHorizontal();
        FlexibleSpace();
        BeginHorizontal();
        // The flexible space pushes the close button to the right of its row.
        FlexibleSpace();
        if (Custom.CustomButton("关闭", Width(100)))
            AdminHelpUIMenu.ShowWeaponSpawnerWindow = false;
        EndHorizontal();
        EndVertical();
    }
}
