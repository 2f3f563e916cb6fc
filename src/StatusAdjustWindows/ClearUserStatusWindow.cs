/*
 * Draws a window that lists the players in the shared USERLIST as buttons, and a click queues a
 * mortal chat message naming that player through MessageService. When the list is null or empty,
 * it shows a waiting label and a close button and returns. Otherwise it splits the list into
 * consecutive slices, one per column, and puts a close button under the grid.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;
using static AdminHelperUI_Plus.UI.AdminHelpUIMenu;

namespace AdminHelperUI_Plus.UI.StatusAdjustWindows;

public static class ClearUserStatusWindow
{
    public static void DrawClearUserStatusWindow(int windowID)
    {
        // 空列表保护机制
        var userList = USERLIST;
        // The null and empty checks both use the local copy, so the rest of the pass uses the same
        // list they checked.
        if (userList == null || userList.Count == 0)
        {
            GUILayout.BeginVertical();
            GUILayout.Space(30);
            GUILayout.Label("请确认管理员资格后重新打开面板，正在加载玩家列表...",
                GUILayout.ExpandWidth(true));

            GUILayout.FlexibleSpace();
            if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true),
                    GUILayout.Height(30)))
                ShowClearUserStatusWindow = false;

            // Ending this group before the return keeps the layout's Begin/End calls paired.
            GUILayout.EndVertical();
            // Called with no argument, DragWindow lets the window be dragged from anywhere in it,
            // but only while the list is empty.
            GUI.DragWindow();
            return;
        }

        // Dividing as float and rounding up gives one column per started slice. For example, with
        // a limit of 25, 26 players need 2 columns, and MIN_COLUMNS sets a lower bound on the
        // count.
        var requiredColumns =
            Mathf.Max(MIN_COLUMNS, Mathf.CeilToInt(userList.Count / (float)PLAYERS_PER_COLUMN)); //每列最多25行,若超出25，分页逻辑自动创建新列
        GUILayout.BeginVertical();

        GUILayout.Space(10f);
        GUILayout.BeginHorizontal();
        for (var col = 0; col < requiredColumns; col++)
        {
            GUILayout.BeginVertical(GUILayout.Width(150));
            GUILayout.Space(10f);
            var userStartIndex = col * PLAYERS_PER_COLUMN; //起始索引跟随分页逻辑
            // The end index is capped at Count. Columns beyond the data, for example ones forced
            // by MIN_COLUMNS, get a start past the end, so their inner loop is skipped.
            var userEndIndex = Mathf.Min(userStartIndex + PLAYERS_PER_COLUMN, userList.Count);
            for (var i = userStartIndex; i < userEndIndex; i++)
            {
                // Every occurrence of USER_PREFIX is stripped, and the Trim on the next line then
                // drops any double or single quotes at either end.
                var userName = userList[i].Replace(USER_PREFIX, "");
                userName = userName.Trim('\"', '\''); // 去除名称两端的引号

                if (Custom.CustomButton(userName,
                        GUILayout.ExpandWidth(true),
                        GUILayout.Height(25)
                    ))
                    MessageService.EnqueueMessage($".mortal {userName}");

                GUILayout.Space(BUTTON_SPACING);
            }

            GUILayout.EndVertical();
            // Only gaps between columns get COLUMN_SPACING.
            if (col < requiredColumns - 1) GUILayout.Space(COLUMN_SPACING);
        }

        GUILayout.EndHorizontal();
        GUILayout.Space(10f);
        GUILayout.EndVertical();

        // The close button lives in a separate vertical group after the grid, fixed at 150 wide.
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true),
                GUILayout.Width(150),
                GUILayout.Height(25)))
            ShowClearUserStatusWindow = false;

        GUILayout.EndVertical();
    }
}
