/*
 * Draws the menu that picks which spawning sub-window is open: ordinary monsters, bosses or
 * horses. The three AdminHelpUIMenu flags are kept mutually exclusive. The close button hides only
 * this menu by clearing Monster_Spawner_UI_Show.
 */
using UnityEngine;
using AdminHelperUI_Plus.API;

namespace AdminHelperUI_Plus.UI.MonsterSpawnerWindows;

public static class MonsterSpawnerWindow
{
    public static void Draw(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        AdminHelpUIMenu.ShowMonsterWindow = GUILayout.Toggle(AdminHelpUIMenu.ShowMonsterWindow, "小怪生成功能  ▶");
        // A toggle that is on clears the other two before they are drawn, and a clicked toggle
        // flips from that cleared value, so the newest click wins. For example, with monsters
        // open, clicking the boss toggle turns bosses on, and its block then clears monsters.
        if (AdminHelpUIMenu.ShowMonsterWindow)
        {
            AdminHelpUIMenu.ShowVBloodWindow = false;
            AdminHelpUIMenu.ShowSpawnerHorseWindow = false;
        }
        GUILayout.Space(30);
        AdminHelpUIMenu.ShowVBloodWindow = GUILayout.Toggle(AdminHelpUIMenu.ShowVBloodWindow, "BOSS生成功能  ▶");
        if (AdminHelpUIMenu.ShowVBloodWindow)
        {
            AdminHelpUIMenu.ShowMonsterWindow = false;
            AdminHelpUIMenu.ShowSpawnerHorseWindow = false;
        }
        GUILayout.Space(30);
        AdminHelpUIMenu.ShowSpawnerHorseWindow = GUILayout.Toggle(AdminHelpUIMenu.ShowSpawnerHorseWindow, "马生成功能  ▶");
        if (AdminHelpUIMenu.ShowSpawnerHorseWindow)
        {
            AdminHelpUIMenu.ShowMonsterWindow = false;
            AdminHelpUIMenu.ShowVBloodWindow = false;
        }
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.Monster_Spawner_UI_Show = false;
        GUILayout.EndVertical();
    }
}
