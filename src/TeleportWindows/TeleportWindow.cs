/*
 * Draws the main teleport panel, made of buttons that send fixed console commands, three toggles
 * that open the waypoint, bring-player and go-to-player windows, and a two-dropdown form that
 * teleports one listed player to another. The toggles write shared flags on AdminHelpUIMenu, and
 * each is followed by a check that clears the other two, so one side window at a time stays open.
 * The form reads AdminHelpUIMenu.USERLIST and shows a notice instead when it is null.
 */
using AdminHelperUI_Plus.API;
using Engine.Console;
using System;
using System.Linq;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.TeleportWindows
{
    public static class TeleportWindow
    {
        /// <summary>
        /// These hold the current dropdown selections. They are static so they outlive a single
        /// draw call, and each draw overwrites them with the combo box result.
        /// </summary>
        private static string player1;
        private static string player2;
        public static void Draw(int windowID)
        {
            GUILayout.BeginVertical();
            GUILayout.Space(10);
            GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
            Custom.CustomHeader("注意：\n\t被传送对象如果离线，\n则传送其尸体。部分指令传\n送目的地为鼠标所在位置，\n可拖动模组主面板以便适应\n落地点。");
            GUILayout.EndVertical();
            GUILayout.Space(20f);

            if (GUILayout.Button("传送至出生点"))
            {
                StunConsole.Commands.TryCommand("TeleportToNether");
            }

            GUILayout.Space(20f);

            AdminHelpUIMenu.ShowWayPointWindow = GUILayout.Toggle(AdminHelpUIMenu.ShowWayPointWindow, "传送至指定传送门  ▶", GUI.skin.button);

            // Each check runs right after its own toggle, so the toggle just switched on wins:
            // with the waypoint window open, clicking the next toggle sets its flag true, and its
            // check then clears the waypoint flag.
            if (AdminHelpUIMenu.ShowWayPointWindow)
            {
                AdminHelpUIMenu.ShowTeleportUserWindow = false;
                AdminHelpUIMenu.ShowUserTeleportWindow = false;
            }

            GUILayout.Space(20f);

            AdminHelpUIMenu.ShowTeleportUserWindow = GUILayout.Toggle(AdminHelpUIMenu.ShowTeleportUserWindow, "传送指定玩家到身边  ▶", GUI.skin.button);

            if (AdminHelpUIMenu.ShowTeleportUserWindow)
            {
                AdminHelpUIMenu.ShowWayPointWindow = false;
                AdminHelpUIMenu.ShowUserTeleportWindow = false;
            }

            GUILayout.Space(20f);

            AdminHelpUIMenu.ShowUserTeleportWindow = GUILayout.Toggle(AdminHelpUIMenu.ShowUserTeleportWindow, "传送到指定玩家身边  ▶", GUI.skin.button);

            if (AdminHelpUIMenu.ShowUserTeleportWindow)
            {
                AdminHelpUIMenu.ShowWayPointWindow = false;
                AdminHelpUIMenu.ShowTeleportUserWindow = false;
            }

            GUILayout.Space(20f);

            if (GUILayout.Button("传送所有玩家到鼠标位置"))
            {
                StunConsole.Commands.TryCommand("GatherAllPlayersExceptMe");
            }

            GUILayout.Space(20f);

            if (GUILayout.Button("传送血族成员到鼠标位置"))
            {
                StunConsole.Commands.TryCommand("GatherAllAlliesExceptMe");
            }

            GUILayout.Space(20f);
            GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
            Custom.CustomHeader("将玩家1传送到玩家2身边，\n先分别选择玩家1和玩家2，\n再点击传送按钮即可实现传\n送。");

            if (AdminHelpUIMenu.USERLIST != null)
            {
                // Display names strip USER_PREFIX and double quotes only. Their positions match
                // USERLIST, which lets the selections be mapped back to raw entries below.
                var userNames = AdminHelpUIMenu.USERLIST.Select(user => user.Replace(AdminHelpUIMenu.USER_PREFIX, "").Trim('"')).ToArray();

                GUILayout.BeginHorizontal();
                GUILayout.Label("玩家1：", GUILayout.Width(55));
                // The callback adds any height change the combo box reports to
                // TeleportWindowHeight.
                player1 = Custom.CustomComboBox("玩家1", userNames, (deltaHeight) => AdminHelpUIMenu.TeleportWindowHeight += deltaHeight);
                GUILayout.EndHorizontal();
                GUILayout.Space(10);

                GUILayout.BeginHorizontal();
                GUILayout.Label("玩家2：", GUILayout.Width(55));
                player2 = Custom.CustomComboBox("玩家2", userNames, (deltaHeight) => AdminHelpUIMenu.TeleportWindowHeight += deltaHeight);
                GUILayout.EndHorizontal();
                GUILayout.Space(10);

                if (Custom.CustomButton("传送"))
                {
                    // The button does nothing while either selection is the empty string.
                    if (player1 != string.Empty && player2 != string.Empty)
                    {
                        // Array.IndexOf finds the first matching display name, so the raw USERLIST
                        // entry at that position, prefix and quotes included, is what the Teleport
                        // command receives, first player then second.
                        int player1Index = Array.IndexOf(userNames, player1);
                        player1 = AdminHelpUIMenu.USERLIST[player1Index];
                        int player2Index = Array.IndexOf(userNames, player2);
                        player2 = AdminHelpUIMenu.USERLIST[player2Index];
                        StunConsole.Commands.TryCommand("Teleport " + player1 + " " + player2);
                    }
                }
            }
            else
            {
                GUILayout.Label("管理员权限未开启，已自动开启权限，重新打开面板");
            }
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();

            if (Custom.CustomButton("关闭"))
            {
                AdminHelpUIMenu.Teleport_UI_Show = false;
            }
            GUILayout.EndVertical();
        }
    }
}
