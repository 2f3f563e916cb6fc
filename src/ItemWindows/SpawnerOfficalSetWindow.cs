/*
 * Draws a list of kit names, the chosen kit's contents, and a button that gives the whole kit with
 * one .give chat command per item.
 */
using System.Linq;
using AdminHelperUI_Plus.API;
using AdminHelperUI_Plus.Data;
using UnityEngine;
using static UnityEngine.GUILayout;

namespace AdminHelperUI_Plus.UI.ItemWindows;

/// <summary>
/// Gives every item of a preset kit, one .give command per item.
/// </summary>
public static class SpawnerOfficalSetWindow
{
    public static void DrawSpawnerSetterWindow(int windowID)
    {
        BeginVertical();
        Space(20);
        Custom.CustomHeader("选择物品组合：");
        // The list defaults to index 0 and is built from the Kits keys, so kit always names an
        // entry while Kits is not empty.
        var kit = Custom.CustomComboBox("OfficalSet", ItemData.Kits.Keys.ToArray(), addHeight => { AdminHelpUIMenu.SpawnerSetterWindowHeight += addHeight; });
        Space(10);
        BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        // The chosen kit's contents are listed on every frame, so the list follows each new pick.
        foreach (var (prefab, amount) in ItemData.Kits[kit])
            Label($"{prefab} × {amount}");
        EndVertical();
        Space(10);
        if (Custom.CustomButton("生成"))
        {
            // The items are queued in order, so 建城材料 queues three .give messages for stone, plank
            // and wood.
            foreach (var (prefab, amount) in ItemData.Kits[kit])
                MessageService.EnqueueMessage($".give {prefab} {amount}");
        }
        FlexibleSpace();
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.ShowSpawnerSetterWindow = false;
        EndVertical();
    }
}
