/*
 * Draws a window listing every entry of AdminHelpUIMenu.USERLIST as a grid of buttons, and
 * clicking one sends a console Teleport command that brings that player to the admin's own
 * position. The list is split into columns of PLAYERS_PER_COLUMN buttons each. When the list is
 * null or empty, only a waiting message and a close button are drawn. Both close buttons hide the
 * window by clearing ShowTeleportUserWindow.
 */
using AdminHelperUI_Plus.API;
using Engine.Console;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.TeleportWindows
{
    public static class TeleportUsersWindow
    {
        public static void DrawTeleportUsersWindow(int windowID)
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
                    AdminHelpUIMenu.ShowTeleportUserWindow = false;
                }
                GUILayout.EndVertical();
                GUI.DragWindow();
                return;
            }

            // The float cast keeps the fraction before rounding up: 23 users at 10 per column
            // gives 2.3, so 3 columns, whereas integer division would give 2 and drop the last
            // three users. MIN_COLUMNS sets a floor, and any column past the end of the list draws
            // empty because its start index is not below the count.
            int columns = Mathf.Max(AdminHelpUIMenu.MIN_COLUMNS, Mathf.CeilToInt(userList.Count / (float)AdminHelpUIMenu.PLAYERS_PER_COLUMN));

            GUILayout.BeginVertical();
            GUILayout.Space(10);
            GUILayout.BeginHorizontal();

            for (int column = 0; column < columns; column++)
            {
                GUILayout.BeginVertical(GUILayout.Width(150));
                GUILayout.Space(10);

                int startIndex = column * AdminHelpUIMenu.PLAYERS_PER_COLUMN;
                int endIndex = Mathf.Min(startIndex + AdminHelpUIMenu.PLAYERS_PER_COLUMN, userList.Count);

                for (int i = startIndex; i < endIndex; i++)
                {
                    var info = userList[i];
                    // The prefix and surrounding quotes are dropped for the label only, and the
                    // command below still receives the raw entry.
                    string user_name = info.Replace(AdminHelpUIMenu.USER_PREFIX, "").Trim('"', '\'');
                    if (Custom.CustomButton(user_name, GUILayout.ExpandWidth(true), GUILayout.Height(25)))
                    {
                        StunConsole.Commands.TryCommand("Teleport " + info + " self");
                    }
                    GUILayout.Space(AdminHelpUIMenu.BUTTON_SPACING);
                }

                GUILayout.EndVertical();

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
                AdminHelpUIMenu.ShowTeleportUserWindow = false;
            }
            GUILayout.EndVertical();

            GUILayout.EndVertical();
        }
    }
}
