/*
 * Draws the body of the main admin panel window; IMGUI calls it every frame with the window ID.
 * The toggle states and the hour text live in static fields so they last from one frame to the
 * next. The ten sub-window flags live on AdminHelpUIMenu, and this method keeps at most one of
 * them open. Actions reach the game in two ways: dot-prefixed commands queued through
 * MessageService.EnqueueMessage, and plain console commands passed to
 * StunConsole.Commands.TryCommand. Every BeginVertical and BeginHorizontal must be matched before
 * the method returns, or Unity's layout pass reports errors for the window.
 */
using System;
using AdminHelperUI_Plus.API;
using Engine.Console;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ManageWindows;

/// <summary>
/// Static state with no instance: every field is shared by all calls to Draw, so reopening the
/// panel shows the toggles as they were last left.
/// </summary>
public static class DrawManageWindow {
    // 管理员开关
    public static bool isAdmin;
    // 是否启用无敌
    private static bool isInvincible = false;
    // 启用监察模式
    private static bool isAdminMode1;
    // 启用观察模式
    private static bool isAdminMode2;
    // 自定义时间
    private static string hours = "1";
    // 开启玩家免疫阳光
    private static bool isDaywalker;

    /// <summary>
    /// Lays out one control per row with 10-pixel gaps. Toggles receive their flag by ref so
    /// Custom.CustomToggle can flip it in place.
    /// </summary>
    public static void Draw(int windowID) {
        // Paired with the EndVertical at the bottom of the method; early returns must not be added
        // between them.
        GUILayout.BeginVertical();
        // 内边距
        GUILayout.Space(10);

        // 管理员权限
        Custom.CustomToggle(ref isAdmin, "管理员权限开启中", "管理员权限已关闭", "AdminDeAuth", "AdminAuth");

        GUILayout.Space(10);
        // 刷新管理员名单
        if(Custom.CustomButton("刷新管理员名单")) {
            MessageService.EnqueueMessage(".reloadadmin");
        }

        // The two commands passed to each toggle differ only in their argument, 0 or 1 here; which
        // one is sent on which change is decided inside Custom.CustomToggle.
        GUILayout.Space(10);
        // 启用无敌
        Custom.CustomToggle(ref isInvincible, "无敌模式开启中", "无敌模式已关闭", "toggleinvulnerable 0", "toggleinvulnerable 1");

        GUILayout.Space(10);
        // 监察模式
        Custom.CustomToggle(ref isAdminMode1, "监察模式开启中", "监察模式已关闭", "toggleobserve 0", "toggleobserve 1");

        // Shares "toggleobserve 0" with the supervision toggle above, but the two flags are
        // separate fields, and this method does not clear one when the other changes.
        GUILayout.Space(10);
        // 观察模式
        Custom.CustomToggle(ref isAdminMode2, "观察模式开启中", "观察模式已关闭", "toggleobserve 0", "toggleobserve 2");

        GUILayout.Space(10);
        // 游戏时间
        // 跳过时间
        GUILayout.BeginHorizontal();
        Custom.CustomHeader("游戏时间");

        // Only whole numbers from 1 to 12 pass. For example, "5" sends "AddTime 5", while "0",
        // "13" or "abc" send nothing. The command uses the stored text, not parsedValue.
        if(Custom.CustomButton("跳过")) {
            // 数字转换
            if(int.TryParse(hours, out int parsedValue) && parsedValue > 0 && parsedValue < 13) {
                // 跳过时间
                StunConsole.Commands.TryCommand("AddTime " + hours, false);
            }
        }
        // 自定义小时输入框
        hours = CustomInput.DrawInputField("input_hours", hours, "1", 25, 30);
        // 标题
        Custom.CustomHeader("小时");
        GUILayout.EndHorizontal();

        // 强制加入血族
        GUILayout.Space(10);
        // Custom.UpdateToggle returns the new state of the flag. When a flag is true, its block
        // clears the other nine sub-window flags, so after this method at most one sub-window flag
        // is set.
        AdminHelpUIMenu.ShowJoinClanWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowJoinClanWindow, "强制加入血族  ▶");
        // Blocks run in drawing order. If the user clicks the ban toggle while the join window is
        // open, the join block runs first with nothing to clear. The ban block then turns ban on
        // and clears join, so ban wins. If two flags were already set before the frame, the one
        // drawn earlier wins.
        if(AdminHelpUIMenu.ShowJoinClanWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowKickUserWindow = false;
            AdminHelpUIMenu.ShowBanUserWindow = false;
            AdminHelpUIMenu.ShowDeleteUserWindow = false;
            AdminHelpUIMenu.ShowSwapPlayersWindow = false;
            AdminHelpUIMenu.ShowPlayerInfoWindow = false;
            AdminHelpUIMenu.ShowUnlockWindow = false;
            AdminHelpUIMenu.ShowKillUserWindow = false;
            AdminHelpUIMenu.ShowReviveWindow = false;
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        }

        // No target is given: the command runs for the local player, with a trailing space after
        // the command name.
        GUILayout.Space(10);
        // 离开现有血族
        if(Custom.CustomButton("离开现有血族")) {
            StunConsole.Commands.TryCommand("ClanLeave ", false);
        }

        GUILayout.Space(10);
        // 封禁玩家
        AdminHelpUIMenu.ShowBanUserWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowBanUserWindow, "封禁玩家功能  ▶");
        // Same exclusion pattern as the join-clan block; each of the ten blocks lists every flag
        // except its own.
        if(AdminHelpUIMenu.ShowBanUserWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowJoinClanWindow = false;
            AdminHelpUIMenu.ShowKickUserWindow = false;
            AdminHelpUIMenu.ShowDeleteUserWindow = false;
            AdminHelpUIMenu.ShowSwapPlayersWindow = false;
            AdminHelpUIMenu.ShowPlayerInfoWindow = false;
            AdminHelpUIMenu.ShowUnlockWindow = false;
            AdminHelpUIMenu.ShowKillUserWindow = false;
            AdminHelpUIMenu.ShowReviveWindow = false;
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        }

        GUILayout.Space(10);
        // 踢玩家下线
        AdminHelpUIMenu.ShowKickUserWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowKickUserWindow, "踢玩家下线功能  ▶");
        if(AdminHelpUIMenu.ShowKickUserWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowJoinClanWindow = false;
            AdminHelpUIMenu.ShowBanUserWindow = false;
            AdminHelpUIMenu.ShowDeleteUserWindow = false;
            AdminHelpUIMenu.ShowSwapPlayersWindow = false;
            AdminHelpUIMenu.ShowPlayerInfoWindow = false;
            AdminHelpUIMenu.ShowUnlockWindow = false;
            AdminHelpUIMenu.ShowKillUserWindow = false;
            AdminHelpUIMenu.ShowReviveWindow = false;
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        }

        GUILayout.Space(10);
        // 删除玩家
        AdminHelpUIMenu.ShowDeleteUserWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowDeleteUserWindow, "删除玩家功能  ▶");
        if(AdminHelpUIMenu.ShowDeleteUserWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowJoinClanWindow = false;
            AdminHelpUIMenu.ShowKickUserWindow = false;
            AdminHelpUIMenu.ShowBanUserWindow = false;
            AdminHelpUIMenu.ShowSwapPlayersWindow = false;
            AdminHelpUIMenu.ShowPlayerInfoWindow = false;
            AdminHelpUIMenu.ShowUnlockWindow = false;
            AdminHelpUIMenu.ShowKillUserWindow = false;
            AdminHelpUIMenu.ShowReviveWindow = false;
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        }

        GUILayout.Space(10);
        // 交换玩家角色
        AdminHelpUIMenu.ShowSwapPlayersWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowSwapPlayersWindow, "交换玩家角色  ▶");
        if(AdminHelpUIMenu.ShowSwapPlayersWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowJoinClanWindow = false;
            AdminHelpUIMenu.ShowKickUserWindow = false;
            AdminHelpUIMenu.ShowBanUserWindow = false;
            AdminHelpUIMenu.ShowDeleteUserWindow = false;
            AdminHelpUIMenu.ShowPlayerInfoWindow = false;
            AdminHelpUIMenu.ShowUnlockWindow = false;
            AdminHelpUIMenu.ShowKillUserWindow = false;
            AdminHelpUIMenu.ShowReviveWindow = false;
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        }

        GUILayout.Space(10);
        // 玩家信息查询
        AdminHelpUIMenu.ShowPlayerInfoWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowPlayerInfoWindow, "玩家信息查询功能  ▶");
        if(AdminHelpUIMenu.ShowPlayerInfoWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowJoinClanWindow = false;
            AdminHelpUIMenu.ShowKickUserWindow = false;
            AdminHelpUIMenu.ShowBanUserWindow = false;
            AdminHelpUIMenu.ShowDeleteUserWindow = false;
            AdminHelpUIMenu.ShowSwapPlayersWindow = false;
            AdminHelpUIMenu.ShowUnlockWindow = false;
            AdminHelpUIMenu.ShowKillUserWindow = false;
            AdminHelpUIMenu.ShowReviveWindow = false;
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        }

        GUILayout.Space(10);
        // 让指定玩家通关游戏
        AdminHelpUIMenu.ShowUnlockWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowUnlockWindow, "让指定玩家通关游戏  ▶");
        if(AdminHelpUIMenu.ShowUnlockWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowJoinClanWindow = false;
            AdminHelpUIMenu.ShowKickUserWindow = false;
            AdminHelpUIMenu.ShowBanUserWindow = false;
            AdminHelpUIMenu.ShowDeleteUserWindow = false;
            AdminHelpUIMenu.ShowSwapPlayersWindow = false;
            AdminHelpUIMenu.ShowPlayerInfoWindow = false;
            AdminHelpUIMenu.ShowKillUserWindow = false;
            AdminHelpUIMenu.ShowReviveWindow = false;
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        }

        GUILayout.Space(10);
        // 击杀指定玩家
        AdminHelpUIMenu.ShowKillUserWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowKillUserWindow, "击杀指定玩家  ▶");
        if(AdminHelpUIMenu.ShowKillUserWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowJoinClanWindow = false;
            AdminHelpUIMenu.ShowKickUserWindow = false;
            AdminHelpUIMenu.ShowBanUserWindow = false;
            AdminHelpUIMenu.ShowDeleteUserWindow = false;
            AdminHelpUIMenu.ShowSwapPlayersWindow = false;
            AdminHelpUIMenu.ShowPlayerInfoWindow = false;
            AdminHelpUIMenu.ShowUnlockWindow = false;
            AdminHelpUIMenu.ShowReviveWindow = false;
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        }

        GUILayout.Space(10);
        // 复活指定玩家
        AdminHelpUIMenu.ShowReviveWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowReviveWindow, "复活指定玩家  ▶");
        if(AdminHelpUIMenu.ShowReviveWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowJoinClanWindow = false;
            AdminHelpUIMenu.ShowKickUserWindow = false;
            AdminHelpUIMenu.ShowBanUserWindow = false;
            AdminHelpUIMenu.ShowDeleteUserWindow = false;
            AdminHelpUIMenu.ShowSwapPlayersWindow = false;
            AdminHelpUIMenu.ShowPlayerInfoWindow = false;
            AdminHelpUIMenu.ShowUnlockWindow = false;
            AdminHelpUIMenu.ShowKillUserWindow = false;
            AdminHelpUIMenu.ShowRevealMapWindow = false;
        }
        GUILayout.Space(10);
        // 解锁指定玩家地图阴影
        AdminHelpUIMenu.ShowRevealMapWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowRevealMapWindow, "解锁指定玩家地图阴影  ▶");
        // Last exclusive sub-window. A new sub-window needs its own block here and a clearing line
        // in each of the other blocks, or two windows can stay open together.
        if(AdminHelpUIMenu.ShowRevealMapWindow) {
            // 关闭其他管理窗口
            AdminHelpUIMenu.ShowJoinClanWindow = false;
            AdminHelpUIMenu.ShowKickUserWindow = false;
            AdminHelpUIMenu.ShowBanUserWindow = false;
            AdminHelpUIMenu.ShowDeleteUserWindow = false;
            AdminHelpUIMenu.ShowSwapPlayersWindow = false;
            AdminHelpUIMenu.ShowPlayerInfoWindow = false;
            AdminHelpUIMenu.ShowUnlockWindow = false;
            AdminHelpUIMenu.ShowKillUserWindow = false;
            AdminHelpUIMenu.ShowReviveWindow = false;
        }

        // Unlike the per-player window above, this queues a single message that carries no player
        // name.
        GUILayout.Space(10);
        // 解锁所有玩家地图阴影
        if(Custom.CustomButton("解锁所有玩家地图阴影")) {
            // 立即解锁所有玩家的地图阴影
            MessageService.EnqueueMessage(".revealmapforallplayers");
        }
        // Queued with a fixed argument of 500. The radius or amount is not adjustable from the
        // panel.
        GUILayout.Space(10);
        // 附近植物成熟开花
        if(Custom.CustomButton("附近植物成熟开花")) {
            // 使植物生根发芽
            MessageService.EnqueueMessage(".forcerespawn 500");
        }
        // The same ".everyonedaywalker" message is given for both states, so turning it on and
        // turning it off send identical text.
        GUILayout.Space(10);
        // 开启玩家免疫阳光
        Custom.CustomTogglePlus(ref isDaywalker, "全服玩家阳光免疫已开启", "全服玩家阳光免疫已关闭", ".everyonedaywalker", ".everyonedaywalker");
        GUILayout.Space(10);
        // 关闭
        GUILayout.FlexibleSpace();
        if(Custom.CustomButton("关闭")) {
            // Hides only the main panel; any sub-window flag left true on AdminHelpUIMenu is not
            // cleared here.
            AdminHelpUIMenu.Manage_UI_Show = false;
        }

        // Closes the vertical group opened at the start of Draw.
        GUILayout.EndVertical();
    }
}
