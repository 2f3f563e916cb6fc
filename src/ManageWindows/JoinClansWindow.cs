/*
 * Shows a window that lists each entry of AdminHelpUIMenu.USERLIST as a button, arranged in
 * fixed-width columns. Clicking a name runs a console command that forces that player into a clan.
 * If the list is null or empty, the window shows only a waiting message and a close button.
 * Closing it clears the flag that the main panel sets.
 */
using System;
using Engine.Console;
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ManageWindows;

public static class JoinClansWindow {
    /// <summary>
    /// The player name is appended after the trailing space, without quotes, for example
    /// "ForceJoinClan OfPlayerWithName Name".
    /// </summary>
    private const string JOIN_COMMAND = "ForceJoinClan OfPlayerWithName ";

    public static void DrawJoinClanWindow(int windowID) {
        // 检查列表是否已加载完成
        if(AdminHelpUIMenu.USERLIST == null || AdminHelpUIMenu.USERLIST.Count == 0) {
            GUILayout.BeginVertical();
            GUILayout.Space(30);
            GUILayout.Label("请确认管理员资格后重新打开面板，正在加载玩家列表...", GUILayout.ExpandWidth(true));
            // 关闭
            GUILayout.FlexibleSpace();
            if(Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Height(30f))) {
                AdminHelpUIMenu.ShowJoinClanWindow = false;
            }
            GUILayout.EndVertical();
            GUI.DragWindow();
            return;
        }

        // Gives the column count, which is never below MIN_COLUMNS. With 25 names and 10 per
        // column, ceil(2.5) gives 3.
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
            // Clamps the column's range to the list length. With 25 names, column 2 covers indexes
            // 20 to 24. Extra columns added by MIN_COLUMNS get end below start, so they draw
            // empty.
            int end = Math.Min(start + AdminHelpUIMenu.PLAYERS_PER_COLUMN, AdminHelpUIMenu.USERLIST.Count);

            for(int j = start; j < end; j++) {
                // Replace removes USER_PREFIX wherever it occurs in the entry, not only at the
                // start. Trim then strips quote characters from both ends, so "\"Name\"" becomes
                // Name.
                string playerName = AdminHelpUIMenu.USERLIST[j].Replace(AdminHelpUIMenu.USER_PREFIX, "");
                playerName = playerName.Trim('"', '\'');  // 清理引号
                if(Custom.CustomButton(playerName, GUILayout.ExpandWidth(true), GUILayout.Height(25f))) {
                    // 执行加入血族命令
                    StunConsole.Commands.TryCommand(JOIN_COMMAND + playerName, false);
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
        // Clears only this window's flag; the shared player list is left loaded.
        if(Custom.CustomButton("关闭", GUILayout.ExpandWidth(true), GUILayout.Width(150f), GUILayout.Height(25f))) {
            AdminHelpUIMenu.ShowJoinClanWindow = false;
        }
        GUILayout.EndVertical();

        GUILayout.EndVertical();
    }
}
