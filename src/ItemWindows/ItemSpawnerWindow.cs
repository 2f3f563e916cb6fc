/*
 * Draws the item-spawner menu as a column of six toggle buttons and a close button. Each toggle is
 * bound to a static visibility flag on AdminHelpUIMenu, and the sub-windows are drawn elsewhere
 * from those flags. IMGUI calls Draw on every layout and repaint pass, so the flags are read and
 * written on each pass rather than kept locally. Turning one toggle on clears the other five
 * flags, which makes the choices mutually exclusive: when Draw returns, at most one of the six
 * flags is true.
 */
using UnityEngine;
using static UnityEngine.GUILayout;

namespace AdminHelperUI_Plus.UI.ItemWindows;

public static class ItemSpawnerWindow
{
    public static void Draw(int windowID)
    {
        BeginVertical();
        Space(30);
        // Toggle takes the current flag and returns the new value, so clicking an active button
        // turns it off and clicking an inactive one turns it on; the GUI.skin.button style only
        // changes how the toggle looks.
        AdminHelpUIMenu.ShowSpawnerSetterWindow = Toggle(AdminHelpUIMenu.ShowSpawnerSetterWindow, "官方预设物品组合  ▶", GUI.skin.button);
        // Clearing happens right after each toggle is drawn, so a click further down still wins.
        // With this flag on and the jewelry button clicked, this block runs first, then the
        // jewelry block clears this flag in the same pass.
        if (AdminHelpUIMenu.ShowSpawnerSetterWindow)
        {
            AdminHelpUIMenu.ShowIngredientWindow = false;
            AdminHelpUIMenu.ShowMixtBloodWindow = false;
            AdminHelpUIMenu.ShowWeaponSpawnerWindow = false;
            AdminHelpUIMenu.ShowJewelryWindow = false;
            AdminHelpUIMenu.ShowSpawnerGUIDWindow = false;
            AdminHelpUIMenu.ShowSpawnerBloodpotionWindow = false;
        }
        Space(20);
        
        AdminHelpUIMenu.ShowIngredientWindow = Toggle(AdminHelpUIMenu.ShowIngredientWindow, "官方预设物品  ▶", GUI.skin.button);
        if (AdminHelpUIMenu.ShowIngredientWindow)
        {
            AdminHelpUIMenu.ShowSpawnerSetterWindow = false;
            AdminHelpUIMenu.ShowMixtBloodWindow = false;
            AdminHelpUIMenu.ShowWeaponSpawnerWindow = false;
            AdminHelpUIMenu.ShowJewelryWindow = false;
            AdminHelpUIMenu.ShowSpawnerGUIDWindow = false;
            AdminHelpUIMenu.ShowSpawnerBloodpotionWindow = false;
        }
        Space(20);
        
        AdminHelpUIMenu.ShowMixtBloodWindow = Toggle(AdminHelpUIMenu.ShowMixtBloodWindow, "混合血质瓶  ▶", GUI.skin.button);
        if (AdminHelpUIMenu.ShowMixtBloodWindow)
        {
            AdminHelpUIMenu.ShowIngredientWindow = false;
            AdminHelpUIMenu.ShowSpawnerSetterWindow = false;
            AdminHelpUIMenu.ShowWeaponSpawnerWindow = false;
            AdminHelpUIMenu.ShowJewelryWindow = false;
            AdminHelpUIMenu.ShowSpawnerGUIDWindow = false;
            AdminHelpUIMenu.ShowSpawnerBloodpotionWindow = false;
        }
        Space(20);
        
        AdminHelpUIMenu.ShowWeaponSpawnerWindow = Toggle(AdminHelpUIMenu.ShowWeaponSpawnerWindow, "指定词条武器生成  ▶", GUI.skin.button);
        if (AdminHelpUIMenu.ShowWeaponSpawnerWindow)
        {
            AdminHelpUIMenu.ShowIngredientWindow = false;
            AdminHelpUIMenu.ShowMixtBloodWindow = false;
            AdminHelpUIMenu.ShowSpawnerSetterWindow = false;
            AdminHelpUIMenu.ShowJewelryWindow = false;
            AdminHelpUIMenu.ShowSpawnerGUIDWindow = false;
            AdminHelpUIMenu.ShowSpawnerBloodpotionWindow = false;
        }
        Space(20);
        
        AdminHelpUIMenu.ShowJewelryWindow = Toggle(AdminHelpUIMenu.ShowJewelryWindow, "指定词条珠宝生成  ▶", GUI.skin.button);
        if (AdminHelpUIMenu.ShowJewelryWindow)
        {
            AdminHelpUIMenu.ShowIngredientWindow = false;
            AdminHelpUIMenu.ShowMixtBloodWindow = false;
            AdminHelpUIMenu.ShowSpawnerSetterWindow = false;
            AdminHelpUIMenu.ShowWeaponSpawnerWindow = false;
            AdminHelpUIMenu.ShowSpawnerGUIDWindow = false;
            AdminHelpUIMenu.ShowSpawnerBloodpotionWindow = false;
        }
        Space(20);
        
        AdminHelpUIMenu.ShowSpawnerGUIDWindow = Toggle(AdminHelpUIMenu.ShowSpawnerGUIDWindow, "指定代码生成物品  ▶", GUI.skin.button);
        if (AdminHelpUIMenu.ShowSpawnerGUIDWindow)
        {
            AdminHelpUIMenu.ShowIngredientWindow = false;
            AdminHelpUIMenu.ShowMixtBloodWindow = false;
            AdminHelpUIMenu.ShowSpawnerSetterWindow = false;
            AdminHelpUIMenu.ShowWeaponSpawnerWindow = false;
            AdminHelpUIMenu.ShowJewelryWindow = false;
            AdminHelpUIMenu.ShowSpawnerBloodpotionWindow = false;
        }
        Space(20);
        
        // Every block clears all six flags except its own. A new sub-window flag has to be cleared
        // in each existing block, and its own block has to clear these six, or two windows can be
        // open at once.
        AdminHelpUIMenu.ShowSpawnerBloodpotionWindow = Toggle(AdminHelpUIMenu.ShowSpawnerBloodpotionWindow, "指定血质生成血瓶  ▶", GUI.skin.button);
        if (AdminHelpUIMenu.ShowSpawnerBloodpotionWindow)
        {
            AdminHelpUIMenu.ShowIngredientWindow = false;
            AdminHelpUIMenu.ShowMixtBloodWindow = false;
            AdminHelpUIMenu.ShowSpawnerSetterWindow = false;
            AdminHelpUIMenu.ShowWeaponSpawnerWindow = false;
            AdminHelpUIMenu.ShowJewelryWindow = false;
            AdminHelpUIMenu.ShowSpawnerGUIDWindow = false;
        }
        Space(20);
        
        // FlexibleSpace takes up the remaining height, which pushes the close button to the bottom
        // of the window.
        FlexibleSpace();
        // Closing clears only ItemSpawner_UI_Show, so whichever sub-window flag is set keeps its
        // value.
        if (API.Custom.CustomButton("关闭")) 
            AdminHelpUIMenu.ItemSpawner_UI_Show = false;
        EndVertical();
        
    }
}
