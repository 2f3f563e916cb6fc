using BepInEx.Configuration;
using UnityEngine;

namespace AdminHelperUI_Plus;

/// <summary>
/// The hotkeys, kept in the plugin's config file.
/// </summary>
public static class Config
{
    public static ConfigEntry<KeyCode> MenuKey;
    public static ConfigEntry<KeyCode> BuildKey;

    public static void Bind(ConfigFile config)
    {
        MenuKey = config.Bind("热键", "MenuKey", KeyCode.F1, "打开/关闭管理员菜单");
        BuildKey = config.Bind("热键", "BuildKey", KeyCode.F2, "把鼠标处最近的单位传送到自己头顶");
    }
}
