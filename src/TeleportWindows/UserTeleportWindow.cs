/*
 * Draws the same column grid of player buttons as the bring-player window, but each click sends
 * Teleport self followed by the chosen entry, the reverse argument order, which moves the admin to
 * that player. Data comes from AdminHelpUIMenu.USERLIST, and both close buttons clear
 * ShowUserTeleportWindow. A null or empty list shows only a waiting message and a close button.
 */
using AdminHelperUI_Plus.API;
using Engine.Console;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.TeleportWindows
{
    public static class UserTeleportWindow
    {
        public static void DrawUserTeleportWindow(int windowID)
        {
            var userList = AdminHelpUIMenu.USERLIST;
            if (userList == null || userList.Count == 0)
            {
                GUILayout.BeginVertical();
                GUILayout.Space(30f);
                GUILayout.Label("请确认管理员资格后重新打开面板，正在加载玩家列表...", GUILayout.ExpandWidth(true));
                GUILayout.FlexibleSpace();
                if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Height(30)))
                {
                    AdminHelpUIMenu.ShowUserTeleportWindow = false;
                }
                GUILayout.EndVertical();
                // The early branch calls GUI.DragWindow so the placeholder window can be dragged,
                // then returns before any grid layout group is begun, keeping Begin and End calls
                // paired.
                GUI.DragWindow();
                return;
            }

            int columns = Mathf.Max(AdminHelpUIMenu.MIN_COLUMNS, Mathf.CeilToInt(userList.Count / (float)AdminHelpUIMenu.PLAYERS_PER_COLUMN));

            GUILayout.BeginVertical();
            GUILayout.Space(10);
            GUILayout.BeginHorizontal();

            for (int column = 0; column < columns; column++)
            {
                GUILayout.BeginVertical(GUILayout.Width(150));
                GUILayout.Space(10);

                int startIndex = column * AdminHelpUIMenu.PLAYERS_PER_COLUMN;
                // Mathf.Min clips the last column: with 23 users at 10 per column, the third
                // column spans indices 20 to 22. A column whose start lies past the list draws
                // nothing.
                int endIndex = Mathf.Min(startIndex + AdminHelpUIMenu.PLAYERS_PER_COLUMN, userList.Count);

                for (int i = startIndex; i < endIndex; i++)
                {
                    var info = userList[i];
                    string user_name = info.Replace(AdminHelpUIMenu.USER_PREFIX, "").Trim('"', '\'');
                    if (Custom.CustomButton(user_name, GUILayout.ExpandWidth(true), GUILayout.Height(25)))
                    {
                        StunConsole.Commands.TryCommand("Teleport self " + info);
                    }
                    GUILayout.Space(AdminHelpUIMenu.BUTTON_SPACING);
                }

                GUILayout.EndVertical();

                // Spacing goes only between columns, not after the last one.
                if (column < columns - 1)
                {
                    GUILayout.Space(AdminHelpUIMenu.COLUMN_SPACING);
                }
            }

            GUILayout.EndHorizontal();

            GUILayout.Space(10);

            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Width(150), GUILayout.Height(25)))
            {
                AdminHelpUIMenu.ShowUserTeleportWindow = false;
            }
            GUILayout.EndVertical();

            GUILayout.EndVertical();
        }
    }
}
