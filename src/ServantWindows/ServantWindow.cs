/*
 * Draws the servant and prisoner menu. Nine toggles choose which single sub-panel is open through
 * shared AdminHelpUIMenu flags, a button queries the prisoner settings, and a close button hides
 * the menu. The toggles are read and written in a fixed top-to-bottom order on every redraw. Each
 * toggle that is on clears the other eight, so the last toggle that ends a pass switched on has
 * cleared all the rest, and at most one flag is left set.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.ServantWindows;

public static class ServantWindow
{
    public static void Draw(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        // Example: with the heal panel open, clicking this toggle turns convert on and clears heal
        // here. When the heal toggle is drawn later, it reads false and stays off, so the newest
        // click wins.
        AdminHelpUIMenu.ShowConvertRect = GUILayout.Toggle(AdminHelpUIMenu.ShowConvertRect, "立即转化仆人  ▶");
        if (AdminHelpUIMenu.ShowConvertRect)
        {
            AdminHelpUIMenu.ShowPerfectRect = false;
            AdminHelpUIMenu.ShowAddRect = false;
            AdminHelpUIMenu.ShowChangeRect = false;
            AdminHelpUIMenu.ShowHealRect = false;
            AdminHelpUIMenu.ShowReviveRect = false;
            AdminHelpUIMenu.ShowCompletemissionRect = false;
            AdminHelpUIMenu.ShowPrisonerGruelWindow = false;
            AdminHelpUIMenu.ShowPrisonerGruelTransformWindow = false;
        }
        GUILayout.Space(30);
        AdminHelpUIMenu.ShowPerfectRect = GUILayout.Toggle(AdminHelpUIMenu.ShowPerfectRect, "设置仆人属性完美  ▶");
        // Opening a later panel also works: an earlier toggle that is on clears this one first, a
        // click here flips that cleared value to true, and this block then clears the earlier one.
        if (AdminHelpUIMenu.ShowPerfectRect)
        {
            AdminHelpUIMenu.ShowConvertRect = false;
            AdminHelpUIMenu.ShowAddRect = false;
            AdminHelpUIMenu.ShowChangeRect = false;
            AdminHelpUIMenu.ShowHealRect = false;
            AdminHelpUIMenu.ShowReviveRect = false;
            AdminHelpUIMenu.ShowCompletemissionRect = false;
            AdminHelpUIMenu.ShowPrisonerGruelWindow = false;
            AdminHelpUIMenu.ShowPrisonerGruelTransformWindow = false;
        }
        GUILayout.Space(30);
        AdminHelpUIMenu.ShowAddRect = GUILayout.Toggle(AdminHelpUIMenu.ShowAddRect, "仆从棺材添加仆从  ▶");
        if (AdminHelpUIMenu.ShowAddRect)
        {
            AdminHelpUIMenu.ShowConvertRect = false;
            AdminHelpUIMenu.ShowPerfectRect = false;
            AdminHelpUIMenu.ShowChangeRect = false;
            AdminHelpUIMenu.ShowHealRect = false;
            AdminHelpUIMenu.ShowReviveRect = false;
            AdminHelpUIMenu.ShowCompletemissionRect = false;
            AdminHelpUIMenu.ShowPrisonerGruelWindow = false;
            AdminHelpUIMenu.ShowPrisonerGruelTransformWindow = false;
        }
        GUILayout.Space(30);
        AdminHelpUIMenu.ShowChangeRect = GUILayout.Toggle(AdminHelpUIMenu.ShowChangeRect, "更改棺材中的仆从  ▶");
        if (AdminHelpUIMenu.ShowChangeRect)
        {
            AdminHelpUIMenu.ShowConvertRect = false;
            AdminHelpUIMenu.ShowPerfectRect = false;
            AdminHelpUIMenu.ShowAddRect = false;
            AdminHelpUIMenu.ShowHealRect = false;
            AdminHelpUIMenu.ShowReviveRect = false;
            AdminHelpUIMenu.ShowCompletemissionRect = false;
            AdminHelpUIMenu.ShowPrisonerGruelWindow = false;
            AdminHelpUIMenu.ShowPrisonerGruelTransformWindow = false;
        }
        GUILayout.Space(30);
        AdminHelpUIMenu.ShowHealRect = GUILayout.Toggle(AdminHelpUIMenu.ShowHealRect, "治疗棺材中的仆从  ▶");
        if (AdminHelpUIMenu.ShowHealRect)
        {
            AdminHelpUIMenu.ShowConvertRect = false;
            AdminHelpUIMenu.ShowPerfectRect = false;
            AdminHelpUIMenu.ShowAddRect = false;
            AdminHelpUIMenu.ShowChangeRect = false;
            AdminHelpUIMenu.ShowReviveRect = false;
            AdminHelpUIMenu.ShowCompletemissionRect = false;
            AdminHelpUIMenu.ShowPrisonerGruelWindow = false;
            AdminHelpUIMenu.ShowPrisonerGruelTransformWindow = false;
        }
        GUILayout.Space(30);
        AdminHelpUIMenu.ShowReviveRect = GUILayout.Toggle(AdminHelpUIMenu.ShowReviveRect, "复活棺材中的仆从  ▶");
        if (AdminHelpUIMenu.ShowReviveRect)
        {
            AdminHelpUIMenu.ShowConvertRect = false;
            AdminHelpUIMenu.ShowPerfectRect = false;
            AdminHelpUIMenu.ShowAddRect = false;
            AdminHelpUIMenu.ShowChangeRect = false;
            AdminHelpUIMenu.ShowHealRect = false;
            AdminHelpUIMenu.ShowCompletemissionRect = false;
            AdminHelpUIMenu.ShowPrisonerGruelWindow = false;
            AdminHelpUIMenu.ShowPrisonerGruelTransformWindow = false;
        }
        GUILayout.Space(30);
        AdminHelpUIMenu.ShowCompletemissionRect = GUILayout.Toggle(AdminHelpUIMenu.ShowCompletemissionRect, "仆从立即完成任务  ▶");
        if (AdminHelpUIMenu.ShowCompletemissionRect)
        {
            AdminHelpUIMenu.ShowConvertRect = false;
            AdminHelpUIMenu.ShowPerfectRect = false;
            AdminHelpUIMenu.ShowAddRect = false;
            AdminHelpUIMenu.ShowChangeRect = false;
            AdminHelpUIMenu.ShowHealRect = false;
            AdminHelpUIMenu.ShowReviveRect = false;
            AdminHelpUIMenu.ShowPrisonerGruelWindow = false;
            AdminHelpUIMenu.ShowPrisonerGruelTransformWindow = false;
        }
        GUILayout.Space(30);
        // The two prisoner toggles belong to the same exclusive group as the servant panels, so
        // opening either one closes any open servant panel.
        AdminHelpUIMenu.ShowPrisonerGruelWindow = GUILayout.Toggle(AdminHelpUIMenu.ShowPrisonerGruelWindow, "囚犯变异概率设置  ▶");
        if (AdminHelpUIMenu.ShowPrisonerGruelWindow)
        {
            AdminHelpUIMenu.ShowConvertRect = false;
            AdminHelpUIMenu.ShowPerfectRect = false;
            AdminHelpUIMenu.ShowAddRect = false;
            AdminHelpUIMenu.ShowChangeRect = false;
            AdminHelpUIMenu.ShowHealRect = false;
            AdminHelpUIMenu.ShowReviveRect = false;
            AdminHelpUIMenu.ShowCompletemissionRect = false;
            AdminHelpUIMenu.ShowPrisonerGruelTransformWindow = false;
        }
        GUILayout.Space(30);
        // A new panel needs its flag cleared in every one of these blocks and a block of its own
        // that clears all the others. A missed clear lets two panels stay open together.
        AdminHelpUIMenu.ShowPrisonerGruelTransformWindow =
            GUILayout.Toggle(AdminHelpUIMenu.ShowPrisonerGruelTransformWindow, "囚犯变异生成怪设置  ▶");
        if (AdminHelpUIMenu.ShowPrisonerGruelTransformWindow)
        {
            AdminHelpUIMenu.ShowConvertRect = false;
            AdminHelpUIMenu.ShowPerfectRect = false;
            AdminHelpUIMenu.ShowAddRect = false;
            AdminHelpUIMenu.ShowChangeRect = false;
            AdminHelpUIMenu.ShowHealRect = false;
            AdminHelpUIMenu.ShowReviveRect = false;
            AdminHelpUIMenu.ShowCompletemissionRect = false;
            AdminHelpUIMenu.ShowPrisonerGruelWindow = false;
        }
        GUILayout.Space(30);
        // Sends a fixed query command through MessageService. It changes no flag, so whichever
        // panel is open stays open.
        if (Custom.CustomButton("查询当前囚犯变异设置"))
        {
            MessageService.EnqueueMessage(".prisoner gruelsettings");
        }
        
        GUILayout.FlexibleSpace();
        // Only Servant_UI_Show is cleared here, and the nine panel flags keep their values.
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.Servant_UI_Show = false;
        GUILayout.EndVertical();
    }
}
