using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.HotKeyWindows;

/// <summary>
/// Sets the build key and the height it adds to the local player's position.
/// </summary>
public static class HotKeyWindow
{
    /// <summary>
    /// Read by AdminHelpUIMenu.Update when the build key is pressed; text that is not a number
    /// means the default of 3.
    /// </summary>
    public static string Height = "3";

    public static void Draw(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        Custom.CustomHeader("建造热键：把鼠标处最近的单位传送到自己所在位置的上方。");
        GUILayout.Space(10);
        MenuBindKeySystem.KeyBindButton("建造热键：", Config.BuildKey);
        GUILayout.Space(20);
        GUILayout.BeginHorizontal();
        Custom.CustomHeader("上移高度：");
        Height = CustomInput.DrawInputField("BuildHeight", "默认：3", "3", 25, 60);
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.HotKey_UI_Show = false;
        GUILayout.EndVertical();
    }
}
