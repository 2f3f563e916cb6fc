/*
 * Draws the status panel as a vertical stack of buttons and toggles. A repair button runs a
 * console command directly through StunConsole instead of queueing it through MessageService.
 * Eight toggle buttons drive the shared AdminHelpUIMenu flags that open sub-windows, and each
 * toggle, once on, clears the other seven flags so that at most one of those sub-windows stays
 * open. Three two-state toggles keep their state in this class's static fields and issue console
 * commands. The close button hides only this panel.
 */
using AdminHelperUI_Plus.API;
using Engine.Console;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.StatusAdjustWindows;

public static class StatusAdjustWindow
{
    /// <summary>
    /// These three flags are passed by ref to Custom.CustomToggle, and being static lets each state
    /// survive from one frame to the next.
    /// </summary>
    private static bool isHideUI;
    private static bool isShowFPS;
    private static bool isShowPositions;

    public static void Draw(int windowID)
    {
        GUILayout.BeginVertical();

        GUILayout.Space(20);
        if (Custom.CustomButton("修理自已全身装备"))
        {
            // Runs locally in the same frame through the console's TryCommand; the argument string
            // is sent as written.
            StunConsole.Commands.TryCommand($"ChangeDurability 99999 all");
        }

        GUILayout.Space(20);
        
        // Each flag block runs right after its toggle is drawn, in screen order. If Repair was
        // open and Break is clicked, Break's block clears Repair in that same frame. If Break was
        // open and Repair is clicked, Repair's block clears Break before the Break toggle is
        // drawn, so that toggle appears off.
        AdminHelpUIMenu.ShowRepairUserWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowRepairUserWindow, "修理指定玩家装备  ▶");
        // Clears the other seven sub-window flags, which do not include this panel's own
        // StatusAdjust_UI_Show.
        if (AdminHelpUIMenu.ShowRepairUserWindow)
        {
            AdminHelpUIMenu.ShowBloodTypeWindow = false;
            AdminHelpUIMenu.ShowQuestUserWindow = false;
            AdminHelpUIMenu.ShowBreakUserWindow = false;
            AdminHelpUIMenu.ShowResetCooldownWindow = false;
            AdminHelpUIMenu.ShowGodModeWindow = false;
            AdminHelpUIMenu.ShowSpectateUserWindow = false;
            AdminHelpUIMenu.ShowOperateUserStatusWindow = false;
            AdminHelpUIMenu.ShowClearUserStatusWindow = false;
        }
        
        GUILayout.Space(20);
        
        AdminHelpUIMenu.ShowBreakUserWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowBreakUserWindow, "破碎指定玩家装备  ▶");
        if (AdminHelpUIMenu.ShowBreakUserWindow)
        {
            AdminHelpUIMenu.ShowBloodTypeWindow = false;
            AdminHelpUIMenu.ShowQuestUserWindow = false;
            AdminHelpUIMenu.ShowRepairUserWindow = false;
            AdminHelpUIMenu.ShowResetCooldownWindow = false;
            AdminHelpUIMenu.ShowGodModeWindow = false;
            AdminHelpUIMenu.ShowSpectateUserWindow = false;
            AdminHelpUIMenu.ShowOperateUserStatusWindow = false;
            AdminHelpUIMenu.ShowClearUserStatusWindow = false;
        }
        
        GUILayout.Space(20);
        
        // Unlike its siblings, this toggle uses Unity's GUILayout.Toggle drawn in the button skin
        // rather than Custom.UpdateToggle, but it follows the same clearing pattern.
        AdminHelpUIMenu.ShowBloodTypeWindow = GUILayout.Toggle(AdminHelpUIMenu.ShowBloodTypeWindow, "设置自身角色血质  ▶", GUI.skin.button);
        if (AdminHelpUIMenu.ShowBloodTypeWindow)
        {
            AdminHelpUIMenu.ShowQuestUserWindow = false;
            AdminHelpUIMenu.ShowRepairUserWindow = false;
            AdminHelpUIMenu.ShowBreakUserWindow = false;
            AdminHelpUIMenu.ShowResetCooldownWindow = false;
            AdminHelpUIMenu.ShowGodModeWindow = false;
            AdminHelpUIMenu.ShowSpectateUserWindow = false;
            AdminHelpUIMenu.ShowOperateUserStatusWindow = false;
            AdminHelpUIMenu.ShowClearUserStatusWindow = false;
        }
        
        GUILayout.Space(20);
        
         // Same exclusive pattern; adding a new sub-window flag means adding it to every one of
         // these eight clearing blocks.
         AdminHelpUIMenu.ShowQuestUserWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowQuestUserWindow, "解锁玩家当前任务  ▶");
         if (AdminHelpUIMenu.ShowQuestUserWindow)
         {
             AdminHelpUIMenu.ShowBloodTypeWindow = false;
             AdminHelpUIMenu.ShowRepairUserWindow = false;
             AdminHelpUIMenu.ShowBreakUserWindow = false;
             AdminHelpUIMenu.ShowResetCooldownWindow = false;
             AdminHelpUIMenu.ShowGodModeWindow = false;
             AdminHelpUIMenu.ShowSpectateUserWindow = false;
             AdminHelpUIMenu.ShowOperateUserStatusWindow = false;
             AdminHelpUIMenu.ShowClearUserStatusWindow = false;
         }
          
        GUILayout.Space(20);
        // Passes the field by ref so the helper can flip it; two label texts and two command
        // strings are given, one per state.
        Custom.CustomToggle(ref isHideUI, "显示游戏窗口UI", "隐藏游戏窗口UI", "ShowHud","HideHud", "");
         
        GUILayout.Space(20);
        // Both state commands are the same console command, so the command string does not change
        // with the toggle's state.
        Custom.CustomToggle(ref isShowFPS, "隐藏窗口FPS值", "在窗口显示FPS值", "ToggleDebugViewCategory Fps", "ToggleDebugViewCategory Fps", "");

        GUILayout.Space(20);
        // Also repeats one command for both states; its sixth argument is the FPS command string
        // used by the toggle above.
        Custom.CustomToggle(ref isShowPositions, "隐藏坐标数据", "显示坐标数据",
            "ToggleDebugViewCategory Positions", "ToggleDebugViewCategory Positions",
            "ToggleDebugViewCategory Fps");
        
        GUILayout.Space(20);
        
        // Same exclusive pattern, with every sub-window flag except this one set to false.
        AdminHelpUIMenu.ShowResetCooldownWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowResetCooldownWindow, "重置玩家技能冷却  ▶");
        if (AdminHelpUIMenu.ShowResetCooldownWindow)
        {
            AdminHelpUIMenu.ShowRepairUserWindow = false;
            AdminHelpUIMenu.ShowBloodTypeWindow = false;
            AdminHelpUIMenu.ShowQuestUserWindow = false;
            AdminHelpUIMenu.ShowBreakUserWindow = false;
            AdminHelpUIMenu.ShowGodModeWindow = false;
            AdminHelpUIMenu.ShowSpectateUserWindow = false;
            AdminHelpUIMenu.ShowOperateUserStatusWindow = false;
            AdminHelpUIMenu.ShowClearUserStatusWindow = false;
        }

        GUILayout.Space(20);
        
        AdminHelpUIMenu.ShowGodModeWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowGodModeWindow, "设置指定玩家上帝模式  ▶");
        if (AdminHelpUIMenu.ShowGodModeWindow)
        {
            AdminHelpUIMenu.ShowRepairUserWindow = false;
            AdminHelpUIMenu.ShowBloodTypeWindow = false;
            AdminHelpUIMenu.ShowQuestUserWindow = false;
            AdminHelpUIMenu.ShowBreakUserWindow = false;
            AdminHelpUIMenu.ShowResetCooldownWindow = false;
            AdminHelpUIMenu.ShowSpectateUserWindow = false;
            AdminHelpUIMenu.ShowOperateUserStatusWindow = false;
            AdminHelpUIMenu.ShowClearUserStatusWindow = false;
        }
        
        GUILayout.Space(20);
        
        AdminHelpUIMenu.ShowSpectateUserWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowSpectateUserWindow, "设置指定玩家为旁观者  ▶");
        if (AdminHelpUIMenu.ShowSpectateUserWindow)
        {
            AdminHelpUIMenu.ShowRepairUserWindow = false;
            AdminHelpUIMenu.ShowBloodTypeWindow = false;
            AdminHelpUIMenu.ShowQuestUserWindow = false;
            AdminHelpUIMenu.ShowBreakUserWindow = false;
            AdminHelpUIMenu.ShowResetCooldownWindow = false;
            AdminHelpUIMenu.ShowGodModeWindow = false;
            AdminHelpUIMenu.ShowOperateUserStatusWindow = false;
            AdminHelpUIMenu.ShowClearUserStatusWindow = false;
        }
        GUILayout.Space(20);

        AdminHelpUIMenu.ShowOperateUserStatusWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowOperateUserStatusWindow, "调整玩家属性状态  ▶");
        if (AdminHelpUIMenu.ShowOperateUserStatusWindow)
        {
            AdminHelpUIMenu.ShowRepairUserWindow = false;
            AdminHelpUIMenu.ShowBloodTypeWindow = false;
            AdminHelpUIMenu.ShowQuestUserWindow = false;
            AdminHelpUIMenu.ShowBreakUserWindow = false;
            AdminHelpUIMenu.ShowResetCooldownWindow = false;
            AdminHelpUIMenu.ShowGodModeWindow = false;
            AdminHelpUIMenu.ShowSpectateUserWindow = false;
            AdminHelpUIMenu.ShowClearUserStatusWindow = false;
        }

        GUILayout.Space(20);

        AdminHelpUIMenu.ShowClearUserStatusWindow = Custom.UpdateToggle(AdminHelpUIMenu.ShowClearUserStatusWindow, "清除指定玩家所有增强  ▶");
        if (AdminHelpUIMenu.ShowClearUserStatusWindow)
        {
            AdminHelpUIMenu.ShowRepairUserWindow = false;
            AdminHelpUIMenu.ShowBloodTypeWindow = false;
            AdminHelpUIMenu.ShowQuestUserWindow = false;
            AdminHelpUIMenu.ShowBreakUserWindow = false;
            AdminHelpUIMenu.ShowResetCooldownWindow = false;
            AdminHelpUIMenu.ShowGodModeWindow = false;
            AdminHelpUIMenu.ShowSpectateUserWindow = false;
            AdminHelpUIMenu.ShowOperateUserStatusWindow = false;
        }
        
        // The flexible space pushes the close button to the bottom of the panel.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
        {
            // Only hides this panel; any sub-window flag that is set stays as it is.
            AdminHelpUIMenu.StatusAdjust_UI_Show = false;
        }
        GUILayout.EndVertical();
    }
}
