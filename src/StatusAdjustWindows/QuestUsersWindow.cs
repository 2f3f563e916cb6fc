/*
 * Draws a window listing every loaded player as a button, laid out in columns. Clicking a name
 * completes that player's current journal quest by running a console command. AdminHelpUIMenu
 * supplies the player list, column sizes, spacing and the visibility flag cleared by the close
 * button. While the list is null or empty, only a waiting message and a close button are drawn.
 */
using UnityEngine;
using AdminHelperUI_Plus.API;
using Engine.Console;

namespace AdminHelperUI_Plus.UI.StatusAdjustWindows;

public static class QuestUsersWindow
{

    public static void DrawQuestUsersWindow(int windowID)
    {
        var userList = AdminHelpUIMenu.USERLIST;

        if (userList == null || userList.Count == 0)
        {
            GUILayout.BeginVertical();
            GUILayout.Space(30);
            GUILayout.Label("请确认管理员资格后重新打开面板，正在加载玩家列表...", GUILayout.ExpandWidth(expand: true));
            GUILayout.FlexibleSpace();
            if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(expand: true), GUILayout.Height(30)))
            {
                AdminHelpUIMenu.ShowQuestUserWindow = false;
            }
            GUILayout.EndVertical();
            // Only this waiting view makes the window draggable; the list view below never calls
            // DragWindow.
            GUI.DragWindow();
        }
        else
        {
            // With, say, 23 players and PLAYERS_PER_COLUMN at 10, 23/10f = 2.3 rounds up to 3
            // columns, unless MIN_COLUMNS asks for more; the float cast keeps the fraction that
            // integer division would drop.
            int pageCount = Mathf.Max(AdminHelpUIMenu.MIN_COLUMNS, Mathf.CeilToInt(userList.Count / (float)AdminHelpUIMenu.PLAYERS_PER_COLUMN));
            // The trailing space separates the command from the name appended on click.
            string command = "CompleteCurrentJournalQuest ";

            GUILayout.BeginVertical();

            GUILayout.Space(10);

            GUILayout.BeginHorizontal();

            for (int page = 0; page < pageCount; page++)
            {
                GUILayout.BeginVertical(GUILayout.Width(150));
                GUILayout.Space(10);

                int startIndex = page * AdminHelpUIMenu.PLAYERS_PER_COLUMN;
                // In that example the third column covers indices 20 to 22; a column beyond the
                // players gets endIndex below startIndex, so the loop draws nothing and the column
                // stays empty.
                int endIndex = Mathf.Min(startIndex + AdminHelpUIMenu.PLAYERS_PER_COLUMN, userList.Count);

                for (int i = startIndex; i < endIndex; i++)
                {
                    // Drops USER_PREFIX and any quotes at either end, so the button shows the bare
                    // name and the command uses it.
                    string userName = userList[i].Replace(AdminHelpUIMenu.USER_PREFIX, "");
                    userName = userName.Trim('"', '\'');

                    if (Custom.CustomButton(userName, GUILayout.ExpandWidth(true), GUILayout.Height(25)))
                    {
                        // Runs the command through the console directly instead of queuing a chat
                        // message; for player P the text is CompleteCurrentJournalQuest P.
                        StunConsole.Commands.TryCommand(command + userName, false);
                    }

                    // 添加小间距
                    GUILayout.Space(AdminHelpUIMenu.BUTTON_SPACING);
                }

                GUILayout.EndVertical();

                if (page < pageCount - 1)
                {
                    // 添加列与列之间的较大间距
                    GUILayout.Space(AdminHelpUIMenu.COLUMN_SPACING);
                }
            }

            GUILayout.EndHorizontal();
            GUILayout.Space(10);

            GUILayout.EndVertical();

            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(expand: true), GUILayout.Width(150), GUILayout.Height(25)))
            {
                AdminHelpUIMenu.ShowQuestUserWindow = false;
            }
            GUILayout.EndVertical();
        }
    }
}
