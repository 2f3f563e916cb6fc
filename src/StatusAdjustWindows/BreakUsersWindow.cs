/*
 * Draws a window that lists the players in the shared USERLIST as buttons in columns, and a click
 * queues a gear break chat message naming that player through MessageService. When the list is
 * null or empty, the window shows a waiting label and a close button instead and returns early.
 * Otherwise the column count comes from the list size and the per-column limit, each column takes
 * the next slice of the list, and a close button follows below the grid.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;
using static AdminHelperUI_Plus.UI.AdminHelpUIMenu;

namespace AdminHelperUI_Plus.UI.StatusAdjustWindows;

public static class BreakUsersWindow
{
    public static void DrawBreakUsersWindow(int windowID)
    {
        // 空列表保护机制
        var userList = USERLIST;
        // Reading USERLIST once into a local keeps the null check and the whole layout working on
        // the same list.
        if (userList == null || userList.Count == 0)
        {
            GUILayout.BeginVertical();
            GUILayout.Space(30);
            GUILayout.Label("请确认管理员资格后重新打开面板，正在加载玩家列表...",
                GUILayout.ExpandWidth(true));

            GUILayout.FlexibleSpace();
            if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true),
                    GUILayout.Height(30)))
                ShowBreakUserWindow = false;

            // The early branch closes its own vertical group before returning, so the Begin/End
            // calls still balance.
            GUILayout.EndVertical();
            // DragWindow with no rectangle makes the whole window a drag handle; only this
            // empty-list branch calls it.
            GUI.DragWindow();
            return;
        }

        // The float cast stops integer division from truncating. For example, with a limit of 25
        // and 60 players, 60/25f is 2.4 and CeilToInt gives 3 columns; MIN_COLUMNS raises the
        // count when fewer would do.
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
            // Min clips the last column at the list end, so column 2 of 60 players covers indices
            // 50 to 59. A column added only by MIN_COLUMNS starts past the end and draws no
            // buttons.
            var userEndIndex = Mathf.Min(userStartIndex + PLAYERS_PER_COLUMN, userList.Count);
            for (var i = userStartIndex; i < userEndIndex; i++)
            {
                // Replace removes USER_PREFIX wherever it occurs in the entry, not just at the
                // start.
                var userName = userList[i].Replace(USER_PREFIX, "");
                userName = userName.Trim('\"', '\''); // 去除名称两端的引号

                // The cleaned name goes into the message text as it is, straight after the command
                // word.
                if (Custom.CustomButton(userName,
                        GUILayout.ExpandWidth(true),
                        GUILayout.Height(25)
                    ))
                    MessageService.EnqueueMessage($".gear break {userName}");
                
                GUILayout.Space(BUTTON_SPACING);
            }

            GUILayout.EndVertical();
            // Spacing is added only between columns, never after the last one.
            if (col < requiredColumns - 1) GUILayout.Space(COLUMN_SPACING);
        }

        GUILayout.EndHorizontal();
        GUILayout.Space(10f);
        GUILayout.EndVertical();

        // This second vertical group sits outside the column grid, so its 150-wide close button
        // appears below the columns.
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(true),
                GUILayout.Width(150),
                GUILayout.Height(25)))
            ShowBreakUserWindow = false;

        GUILayout.EndVertical();
    }
}
