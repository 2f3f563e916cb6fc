/*
 * Draws a grid of player-name buttons from AdminHelpUIMenu.USERLIST, and clicking one queues a
 * `.god` command with the cleaned name. A null or empty list shows a waiting message and a close
 * button instead.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.StatusAdjustWindows;

public static class UserGodModeWindow
{
    public static void DrawUserGodModeWindow(int windowID)
    {
        var users = AdminHelpUIMenu.USERLIST;
        // The property pattern covers both null and a Count of zero in one test.
        if (users is not { Count: > 0 })
        {
            GUILayout.BeginVertical();
            GUILayout.Space(30);
            GUILayout.Label("请确认管理员资格后重新打开面板，正在加载玩家列表...", GUILayout.ExpandWidth(true));
            GUILayout.FlexibleSpace();
            if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Height(30)))
            {
                AdminHelpUIMenu.ShowGodModeWindow = false;
            }
            GUILayout.EndVertical();
            GUI.DragWindow();
        }
        else
        {
            // The float cast keeps the fraction, so with, for example, 23 users and 10 per column,
            // CeilToInt(2.3) gives 3 columns, where integer division would have given 2 and
            // dropped three users. MIN_COLUMNS sets a lower bound on the column count.
            var columns = Mathf.Max(AdminHelpUIMenu.MIN_COLUMNS, Mathf.CeilToInt(users.Count / (float)AdminHelpUIMenu.PLAYERS_PER_COLUMN));
            GUILayout.BeginVertical();
            GUILayout.Space(10);
            GUILayout.BeginHorizontal();
            for (var col = 0; col < columns; col++)
            {
                GUILayout.BeginVertical(GUILayout.Width(150));
                GUILayout.Space(10);
                var start = col * AdminHelpUIMenu.PLAYERS_PER_COLUMN;
                // The Min clamps the last column, which then holds 20 to 22 in that example.
                // Columns added only by the MIN_COLUMNS bound have start ≥ Count, so they draw
                // empty.
                var end = Mathf.Min(start + AdminHelpUIMenu.PLAYERS_PER_COLUMN, users.Count);
                for (var i = start; i < end; i++)
                {
                    // Removes every occurrence of the prefix, not only a leading one, then trims
                    // quote characters from both ends; the cleaned name is both the label and the
                    // command argument.
                    var userName = users[i].Replace(AdminHelpUIMenu.USER_PREFIX, "");
                    userName = userName.Trim('"', '\'');
                    if (Custom.CustomButton(userName, GUILayout.ExpandWidth(true), GUILayout.Height(25)))
                    {
                        MessageService.EnqueueMessage($".god {userName}");
                    }
                    GUILayout.Space(AdminHelpUIMenu.BUTTON_SPACING);
                }
                GUILayout.EndVertical();
                // Spacing goes only between columns, never after the last one.
                if (col < columns - 1)
                {
                    GUILayout.Space(AdminHelpUIMenu.COLUMN_SPACING);
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.Space(10);
            GUILayout.EndVertical();
            
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Width(150), GUILayout.Height(25)))
            {
                AdminHelpUIMenu.ShowGodModeWindow = false;
            }
            GUILayout.EndVertical();
        }
    }
}
