/*
 * Shows the player names from AdminHelpUIMenu.USERLIST as buttons arranged in fixed-width columns,
 * and pressing one queues a .revealmap command for that player through MessageService. While the
 * list is null or empty, it shows a waiting message and a close button instead.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;
using static UnityEngine.GUILayout;

namespace AdminHelperUI_Plus.UI.ManageWindows;

public static class RevealMapWindow
{
    public static void DrawRevealMapWindow(int windowID)
    {
        var users = AdminHelpUIMenu.USERLIST;
        
        if (users is null || users.Count == 0)
        {
            BeginVertical();
            Space(30);
            Label("请确认管理员资格后重新打开面板，正在加载玩家列表...", ExpandWidth(true));
            FlexibleSpace();
            if (Custom.CustomButton("关闭", ExpandWidth(true), Height(30)))
                AdminHelpUIMenu.ShowRevealMapWindow = false;
            EndVertical();
            // Only this waiting branch calls GUI.DragWindow, and the early return keeps the grid
            // code from indexing a missing list.
            GUI.DragWindow();
            return;
        }
        
        // Counts full and partial columns but never fewer than MIN_COLUMNS. For example, with 10
        // players per column, 23 players give ceil(2.3) = 3 columns.
        var columns = Mathf.Max(AdminHelpUIMenu.MIN_COLUMNS, Mathf.CeilToInt(users.Count / (float)AdminHelpUIMenu.PLAYERS_PER_COLUMN));
            
        BeginVertical();
        Space(10);
        BeginHorizontal();
        
        for (int col = 0; col < columns; col++)
        {
            BeginVertical(Width(150));
            Space(10);
            int startIndex = col * AdminHelpUIMenu.PLAYERS_PER_COLUMN;
            // Min stops the last column at the end of the list. Extra columns forced by
            // MIN_COLUMNS get an empty range and draw only their top spacing.
            int endIndex = Mathf.Min(startIndex + AdminHelpUIMenu.PLAYERS_PER_COLUMN, users.Count);
            for (int i = startIndex; i < endIndex; i++)
            {
                // Removing the prefix and trimming surrounding quotes leaves the bare name, which
                // serves as both the button label and the command argument.
                string btnName = users[i].Replace(AdminHelpUIMenu.USER_PREFIX, "");
                btnName = btnName.Trim('"', '\'');
                if (Custom.CustomButton(btnName, ExpandWidth(true), Height(25)))
                    MessageService.EnqueueMessage(".revealmap " + btnName);
                Space(AdminHelpUIMenu.BUTTON_SPACING);
            }
            EndVertical();
            if (col < columns - 1) Space(AdminHelpUIMenu.COLUMN_SPACING);
        }
        EndHorizontal();
        
        Space(10);
        BeginVertical();
        FlexibleSpace();
        if (Custom.CustomButton("关闭", ExpandWidth(true), Width(150), Height(25))) 
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        EndVertical();
        EndVertical();
    }
}
