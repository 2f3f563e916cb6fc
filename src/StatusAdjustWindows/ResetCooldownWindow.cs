/*
 * Draws a window listing every loaded player as a button in columns; clicking a name queues a
 * .resetcooldown chat command for that player through MessageService. AdminHelpUIMenu provides the
 * player list, column sizes, spacing and the visibility flag that both close buttons clear. Until
 * the list holds at least one player, a waiting message replaces the buttons.
 */
using UnityEngine;
using AdminHelperUI_Plus.API;
using System.Linq;

namespace AdminHelperUI_Plus.UI.StatusAdjustWindows;

public static class ResetCooldownWindow
{

    public static void DrawResetCooldownWindow(int windowID)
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
                AdminHelpUIMenu.ShowResetCooldownWindow = false;
            }
            GUILayout.EndVertical();
            // The waiting view is draggable by its whole area; the list view does not call
            // DragWindow.
            GUI.DragWindow();
        }
        else
        {
            // Rounds the column count up so a partial column is still drawn, then raises it to
            // MIN_COLUMNS; 23 players at 10 per column gives 3.
            int pageCount = Mathf.Max(AdminHelpUIMenu.MIN_COLUMNS, Mathf.CeilToInt(userList.Count / (float)AdminHelpUIMenu.PLAYERS_PER_COLUMN));

            GUILayout.BeginVertical();

            GUILayout.Space(10);

            GUILayout.BeginHorizontal();

            for (int page = 0; page < pageCount; page++)
            {
                GUILayout.BeginVertical(GUILayout.Width(150));
                GUILayout.Space(10);

                int startIndex = page * AdminHelpUIMenu.PLAYERS_PER_COLUMN;
                // Clamps the slice to the list, so the final column takes the remainder and
                // surplus columns stay empty.
                int endIndex = Mathf.Min(startIndex + AdminHelpUIMenu.PLAYERS_PER_COLUMN, userList.Count);

                for (int i = startIndex; i < endIndex; i++)
                {
                    // Strips USER_PREFIX and quote marks at either end, giving the bare name used
                    // for both the label and the command.
                    string userName = userList[i].Replace(AdminHelpUIMenu.USER_PREFIX, "");
                    userName = userName.Trim('"', '\'');

                    if (Custom.CustomButton(userName, GUILayout.ExpandWidth(true), GUILayout.Height(25)))
                    {
                        //以下是发送聊天栏文本的代码
                        MessageService.EnqueueMessage($".resetcooldown {userName}");
                    }

                    // 添加小间距
                    GUILayout.Space(AdminHelpUIMenu.BUTTON_SPACING);
                }

                GUILayout.EndVertical();

                // Column spacing is added only between columns, not after the last.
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
                AdminHelpUIMenu.ShowResetCooldownWindow = false;
            }
            GUILayout.EndVertical();
        }
    }
}
