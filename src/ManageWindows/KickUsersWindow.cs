/*
 * Lists the players from AdminHelpUIMenu.USERLIST as buttons in columns, and kicks the player
 * whose button is clicked through a console command. The layout, column maths and name cleanup are
 * the same as in the other player-list windows. An empty or null list shows a waiting message
 * instead. Closing clears AdminHelpUIMenu.ShowKickUserWindow.
 */
using System;
using Engine.Console;
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ManageWindows;

public static class KickUsersWindow {
    /// <summary>
    /// The trailing space separates the command from the player name appended after it.
    /// </summary>
    private const string KICK_COMMAND = "kick ";

    /// <summary>
    /// Runs every frame while ShowKickUserWindow is true. The window ID is not used inside the
    /// method.
    /// </summary>
    public static void DrawKickUsersWindow(int windowID) {
        // 检查列表是否已加载完成
        if(AdminHelpUIMenu.USERLIST == null || AdminHelpUIMenu.USERLIST.Count == 0) {
            GUILayout.BeginVertical();
            GUILayout.Space(30);
            GUILayout.Label("请确认管理员资格后重新打开面板，正在加载玩家列表...", GUILayout.ExpandWidth(true));
            // 关闭
            GUILayout.FlexibleSpace();
            if(Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Height(30f))) {
                AdminHelpUIMenu.ShowKickUserWindow = false;
            }
            GUILayout.EndVertical();
            GUI.DragWindow();
            return;
        }

        // The column count is at least MIN_COLUMNS, and at least enough for the list: 11 names at
        // 10 per column give ceil(1.1) = 2 columns.
        int totalPages = Math.Max(AdminHelpUIMenu.MIN_COLUMNS, (int)Math.Ceiling(AdminHelpUIMenu.USERLIST.Count / (float)AdminHelpUIMenu.PLAYERS_PER_COLUMN));

        GUILayout.BeginVertical();
        GUILayout.Space(10f);
        GUILayout.BeginHorizontal();

        // 生成所有列
        for(int i = 0; i < totalPages; i++) {
            GUILayout.BeginVertical(GUILayout.Width(150));
            GUILayout.Space(10f);

            // 计算当前列表的范围
            int start = i * AdminHelpUIMenu.PLAYERS_PER_COLUMN;
            int end = Math.Min(start + AdminHelpUIMenu.PLAYERS_PER_COLUMN, AdminHelpUIMenu.USERLIST.Count);

            for(int j = start; j < end; j++) {
                // The entry is cleaned on every frame it is drawn, so the stored list keeps its
                // prefix and quotes.
                string playerName = AdminHelpUIMenu.USERLIST[j].Replace(AdminHelpUIMenu.USER_PREFIX, "");
                playerName = playerName.Trim('"', '\'');  // 清理引号
                // A click sends "kick " followed by the cleaned name. Any spaces inside the name
                // are passed on unchanged.
                if(Custom.CustomButton(playerName, GUILayout.ExpandWidth(true), GUILayout.Height(25f))) {
                    // 执行踢出玩家命令
                    StunConsole.Commands.TryCommand(KICK_COMMAND + playerName, false);
                }
                GUILayout.Space(AdminHelpUIMenu.BUTTON_SPACING);  // 列表间距
            }

            GUILayout.EndVertical();

            // 添加垂直分隔空间（除最后一列外才添加）
            if(i < totalPages - 1)
                GUILayout.Space(AdminHelpUIMenu.COLUMN_SPACING);
        }

        GUILayout.EndHorizontal();

        // 添加间距
        GUILayout.Space(10f);

        // 关闭
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();
        // Only this window's flag is cleared; the main panel stays as it was.
        if(Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Width(150f), GUILayout.Height(25f))) {
            AdminHelpUIMenu.ShowKickUserWindow = false;
        }
        GUILayout.EndVertical();

        GUILayout.EndVertical();
    }
}
