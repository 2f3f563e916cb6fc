/*
 * Draws an amount field and one button per ingredient inside a scroll area. Each click queues a
 * .give chat command for that ingredient's prefab.
 */
using AdminHelperUI_Plus.API;
using AdminHelperUI_Plus.Data;
using UnityEngine;
using static UnityEngine.GUILayout;

namespace AdminHelperUI_Plus.UI.ItemWindows;

/// <summary>
/// Gives one of the preset ingredients, in the typed amount, through the server's .give command.
/// </summary>
public static class SpawnerOfficalItemWindow
{
    public static void DrawIngredientSpawnerWindow(int windowID)
    {
        BeginVertical();
        Space(20);
        BeginHorizontal();
        Custom.CustomHeader("生成数量：");
        // The amount is kept as text and parsed only when a button is clicked.
        var amount = CustomInput.DrawInputField("IngredientAmount", "默认：1", "1", 25, 80);
        EndHorizontal();
        Space(10);
        Custom.CustomHeader("点击对应按钮即可生成：");
        Space(10);
        GUILayoutScrollAPI.Begin("Ingredients", 600);
        foreach (var kvp in ItemData.Ingredients)
        {
            // The button uses a rect from the scroll helper instead of a layout slot. It is drawn
            // before the amount is parsed, so non-numeric text only cancels the click. With an
            // amount of 5, 石块 sends ".give Item_Ingredient_Stone 5".
            Rect rect = GUILayoutScrollAPI.GetRect();
            // 数量不是整数时不发送
            if (GUI.Button(rect, kvp.Key, MenuTheme.ButtonStyle) && int.TryParse(amount, out int count))
                MessageService.EnqueueMessage($".give {kvp.Value} {count}");
        }
        // End closes the area that Begin opened above.
        GUILayoutScrollAPI.End();
        FlexibleSpace();
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.ShowIngredientWindow = false;
        EndVertical();
    }
}
