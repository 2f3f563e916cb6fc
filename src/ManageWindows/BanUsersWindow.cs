/*
 * Draws a window of player buttons in columns, where clicking a name sends a ban console command
 * for that player. It reads the shared AdminHelpUIMenu.USERLIST and layout constants, and closes
 * by clearing AdminHelpUIMenu.ShowBanUserWindow. Until the list has entries it shows only a
 * waiting message and a close button.
 */
using AdminHelperUI_Plus.API;
using Engine.Console;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ManageWindows;

public static class BanUsersWindow
{
    /// <summary>
    /// The trailing space separates the command from the name appended at click time, giving
    /// "bancharacter Name".
    /// </summary>
    private const string BAN_COMMAND = "bancharacter ";

    public static void DrawUsersWindow(int windowID)
    {
        var userList = AdminHelpUIMenu.USERLIST;
        // A null or empty list is treated as not loaded yet, and returning early skips the column
        // math below.
        if (userList == null || userList.Count == 0)
        {
            GUILayout.BeginVertical();
            {
                GUILayout.Space(30);
                GUILayout.Label("请确认管理员资格后重新打开面板，正在加载玩家列表...", GUILayout.ExpandWidth(true));
                GUILayout.FlexibleSpace();
                if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Height(30)))
                    AdminHelpUIMenu.ShowBanUserWindow = false;
            }
            GUILayout.EndVertical();
            GUI.DragWindow();
            return;
        }
        
        // The number of columns needed to hold every name, never fewer than MIN_COLUMNS. With 10
        // per column, 23 names give 23/10 = 2.3, which rounds up to 3 columns. The float cast
        // keeps the fraction that integer division would drop.
        var numColumns = Mathf.Max(AdminHelpUIMenu.MIN_COLUMNS, Mathf.CeilToInt(userList.Count / (float)AdminHelpUIMenu.PLAYERS_PER_COLUMN));

        GUILayout.BeginVertical();
        {
            GUILayout.Space(10);
            GUILayout.BeginHorizontal();
            {
                for (var column = 0; column < numColumns; column++)
                {
                    GUILayout.BeginVertical(GUILayout.Width(150));
                    {
                        GUILayout.Space(10);
                        var startIdx = column * AdminHelpUIMenu.PLAYERS_PER_COLUMN;
                        // The last column is cut at the end of the list: with 23 names, column 2
                        // runs from index 20 up to min(30, 23) = 23. Extra columns forced by
                        // MIN_COLUMNS start past the end and stay empty.
                        var endIdx = Mathf.Min(startIdx + AdminHelpUIMenu.PLAYERS_PER_COLUMN, userList.Count);
                        for (var i = startIdx; i < endIdx; i++)
                        {
                            // Every occurrence of USER_PREFIX is removed, then quote marks at
                            // either end are trimmed, so the label shown is the same name that
                            // goes into the command.
                            var username = userList[i].Replace(AdminHelpUIMenu.USER_PREFIX, "");
                            username = username.Trim('"', '\'');
                            if (Custom.CustomButton(username, GUILayout.ExpandWidth(true), GUILayout.Height(25)))
                            {
                                StunConsole.Commands.TryCommand(BAN_COMMAND + username, false);
                            }
                            GUILayout.Space(AdminHelpUIMenu.BUTTON_SPACING);
                        }
                    }
                    GUILayout.EndVertical();
                    if (column < numColumns - 1)
                        GUILayout.Space(AdminHelpUIMenu.COLUMN_SPACING);
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.Space(10);
            GUILayout.BeginVertical();
            {
                GUILayout.FlexibleSpace();
                if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Width(150), GUILayout.Height(25)))
                    AdminHelpUIMenu.ShowBanUserWindow = false;
            }
            GUILayout.EndVertical();
        }
        GUILayout.EndVertical();
    }
}
