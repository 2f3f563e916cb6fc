/*
 * Draws one row that picks a blood type from BloodTypeData.bloodTypes and reads a count and a
 * quality as text. When the generate button is pressed, it queues a .bp command through
 * MessageService.
 */
using System.Linq;
using AdminHelperUI_Plus.API;
using AdminHelperUI_Plus.Data;
using UnityEngine;
using static UnityEngine.GUILayout;

namespace AdminHelperUI_Plus.UI.ItemWindows;

public static class SpawnerBloodpotionWindow
{
    public static void DrawSpawnerBloodpotionWindow(int windowID)
    {
        BeginVertical();
        Space(30);
        BeginHorizontal();
        
        Custom.CustomHeader("选择血质类型:");

        // The options are the dictionary's own keys, so the chosen label can be looked up in the
        // same dictionary to get the command argument.
        var bloodType = Custom.CustomComboBox(
            "生成的血质瓶类型", 
            BloodTypeData.bloodTypes.Keys.ToArray(), 
            deltaHeight => { AdminHelpUIMenu.spawnerBloodPotionWindowHeight += deltaHeight; }, 
            0, 
            100, 
            "点击选择"
        );
        
        Space(20);
        Custom.CustomHeader("输入生成数量：");
        var countText = CustomInput.DrawInputField("PotionCount", "输入数量", "1");
        
        Space(20);
        Custom.CustomHeader("输入血质质量：");
        var qualityText = CustomInput.DrawInputField("BloodQuality", "输入质量", "100");
        
        Space(20);
        if (Custom.CustomButton("生成", Width(100)))
        {
            // Both texts must parse as int or nothing is queued, and neither value is
            // range-checked. The command puts quality before count: count 3 and quality 80 give
            // .bp <type> 80 3.
            if (int.TryParse(countText, out int count) &&
                int.TryParse(qualityText, out int quality))
            {
                API.MessageService.EnqueueMessage($".bp {BloodTypeData.bloodTypes[bloodType]} {quality} {count}");
                
            }
        }
        FlexibleSpace();
        EndHorizontal();
        Label(
            "由于官方25年12月17日第10次1.1版本修改补丁，在部分架构的服务端中生成的不死之血血质瓶可能不能正常增加BUFF。");
        Space(20);
        BeginHorizontal();
        FlexibleSpace();
        if (Custom.CustomButton("关闭", Width(100)))
            AdminHelpUIMenu.ShowSpawnerBloodpotionWindow = false;
        EndHorizontal();
        EndVertical();
    }
}
