/*
 * Draws the war event panel, where each boxed section pairs dropdowns or text fields with a button
 * that formats and sends one WarEvent console command. Two static dictionaries turn the displayed
 * choices into command arguments: one maps area names to coordinate pairs, and the other maps
 * level names to the Minor, Major and Primal keywords. Every dropdown's height callback adds its
 * change to AdminHelpUIMenu.warEventWindowHeight, and the last button hides the panel by clearing
 * WarEvent_UI_Show.
 */
using AdminHelperUI_Plus.API;
using Engine.Console;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.WarEventWindows
{
    public static class WarEventWindow
    {
        /// <summary>
        /// Keys fill the area dropdowns, and values become the x,y argument. Interpolating the
        /// float 15f yields 15, so an entry of (15, 18) is sent as 15,18.
        /// </summary>
        private static readonly Dictionary<string, Vector2> WarEvent_Position = new()
        {
            { "远古祭祀场", new Vector2(15f, 18f) },
            { "北部要塞废墟", new Vector2(16f, 17f) },
            { "冰封湖泊废墟", new Vector2(17f, 17f) },
            { "德古拉城堡庭院", new Vector2(18f, 16f) },
            { "西部要塞废墟", new Vector2(15f, 16f) },
            { "吸血鬼村庄遗迹", new Vector2(16f, 15f) },
            { "吸血鬼墓地", new Vector2(16f, 14f) }
        };

        /// <summary>
        /// Maps each level label to the keyword placed in the WarEvent_Schedule, WarEvent_Start and
        /// warevent_startinchunk commands.
        /// </summary>
        private static readonly Dictionary<string, string> WarEventDict = new()
        {
            {"一级", "Minor" },
            {"二级", "Major" },
            {"三级", "Primal" },
        };

        public static void Draw(int windowID)
        {
            GUILayout.BeginVertical();
            GUILayout.Space(10);
            GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
            Custom.CustomHeader("关闭指定地块的入侵传送门：");
            GUILayout.BeginHorizontal();
            GUILayout.BeginVertical();
            Custom.CustomHeader("选择地块：", 100f);
            // The selected key indexes WarEvent_Position only when the button is pressed, so the
            // combo box must yield one of the keys it was given.
            string gate = Custom.CustomComboBox("CloseGate", WarEvent_Position.Keys.ToArray(), (deltaHeight) => { AdminHelpUIMenu.warEventWindowHeight += deltaHeight; }, 0, 200f);
            GUILayout.EndVertical();
            GUILayout.BeginVertical();
            GUILayout.Space(30f);
            if (Custom.CustomButton("关闭", GUILayout.Width(100)))
            {
                Vector2 gate_pos = WarEvent_Position[gate];
                // The gate and monster-gate sections differ only in the command name, and both
                // send the chosen area's coordinates as x,y.
                StunConsole.Commands.TryCommand($"WarEvent_CloseGate {gate_pos.x},{gate_pos.y}");
            }
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.Space(20f);
            GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
            Custom.CustomHeader("关闭指定地块的小怪入侵传送点：", 220f);
            GUILayout.BeginHorizontal();
            Custom.CustomHeader("选择地块：", 100f);
            string portal = Custom.CustomComboBox("ClosePortal", WarEvent_Position.Keys.ToArray(), (deltaHeight) => { AdminHelpUIMenu.warEventWindowHeight += deltaHeight; }, 0, 200f);
            GUILayout.Space(30f);
            if (Custom.CustomButton("关闭", GUILayout.Width(100)))
            {
                Vector2 portal_pos = WarEvent_Position[portal];
                StunConsole.Commands.TryCommand($"WarEvent_CloseMonsterGate {portal_pos.x},{portal_pos.y}");
            }
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.Space(20f);
            GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
            Custom.CustomHeader("队列一个入侵事件：", 150f);
            GUILayout.BeginHorizontal();
            GUILayout.BeginVertical();
            Custom.CustomHeader("选择事件：", 100f);
            string war_Level = Custom.CustomComboBox("QueueEvent", WarEventDict.Keys.ToArray(), (deltaHeight) => { AdminHelpUIMenu.warEventWindowHeight += deltaHeight; }, 0, 100f);
            GUILayout.EndVertical();
            GUILayout.Space(20f);
            GUILayout.BeginVertical();
            Custom.CustomHeader("设置时间：", 100f);
            string war_Time = CustomInput.DrawInputField("queueTime", "队列时间", "0", 25, 100);
            GUILayout.EndVertical();
            GUILayout.Space(20f);
            GUILayout.BeginVertical();
            GUILayout.Space(30f);
            if (Custom.CustomButton("队列", GUILayout.Width(100)))
            {
                // The field text is parsed only on click. Anything int.TryParse rejects, such as
                // letters, an empty string or a value beyond the int range, falls back to 0, while
                // a negative number is passed on as is.
                if (!int.TryParse(war_Time, out int war_T)) war_T = 0;
                StunConsole.Commands.TryCommand($"WarEvent_Schedule {WarEventDict[war_Level]} {war_T}");
            }
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.Space(20f);
            GUILayout.BeginHorizontal(GUIContent.none, MenuTheme.BoxStyle);
            Custom.CustomHeader("设置当前事件的剩余时间：", 180f);
            string current_War_Level_time = CustomInput.DrawInputField("time", "剩余时间", "0", 25, 80);
            if (Custom.CustomButton("设置", GUILayout.Width(100)))
            {
                // This uses the same fallback as the queue time: text 12 sends
                // WarEvent_Setremainingtime 12, and text abc sends 0.
                if(!int.TryParse(current_War_Level_time, out int war_T)) war_T = 0;
                StunConsole.Commands.TryCommand($"WarEvent_Setremainingtime {war_T}");
            }
            GUILayout.EndHorizontal();
            GUILayout.Space(20f);
            GUILayout.BeginHorizontal(GUIContent.none, MenuTheme.BoxStyle);
            Custom.CustomHeader("指定一个级别的入侵事件开启：", 220);
            string war_Level_start = Custom.CustomComboBox("war_Level", WarEventDict.Keys.ToArray(), (deltaHeight) => { AdminHelpUIMenu.warEventWindowHeight += deltaHeight; }, 0, 100f);
            if (Custom.CustomButton("开始", GUILayout.Width(100)))
            {
                // This sends only the level keyword with no area. For example, the first label
                // gives WarEvent_Start Minor.
                StunConsole.Commands.TryCommand("WarEvent_Start " + WarEventDict[war_Level_start]);
            }
            GUILayout.EndHorizontal();
            GUILayout.Space(20f);
            GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
            Custom.CustomHeader("指定一个级别的入侵事件从指定的地块开启：", 290f);
            GUILayout.BeginHorizontal();
            string war_Level_level_pos = Custom.CustomComboBox("war_Level_start", WarEventDict.Keys.ToArray(), (deltaHeight) => { AdminHelpUIMenu.warEventWindowHeight += deltaHeight; }, 0, 100f);
            GUILayout.Space(20f);
            string war_Level_pos_location = Custom.CustomComboBox("开始事件位置", WarEvent_Position.Keys.ToArray(), (deltaHeight) => { AdminHelpUIMenu.warEventWindowHeight += deltaHeight; }, 0, 200f);
            if (Custom.CustomButton("开始", GUILayout.Width(100)))
            {
                Vector2 war_Level_position = WarEvent_Position[war_Level_pos_location];
                // Two independent selections feed one command: choosing the second level and the
                // area at (16, 14) sends warevent_startinchunk Major 16,14.
                StunConsole.Commands.TryCommand($"warevent_startinchunk {WarEventDict[war_Level_level_pos]} {war_Level_position.x},{war_Level_position.y}");
            }
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            // This close button only clears WarEvent_UI_Show.
            if (Custom.CustomButton("关闭", GUILayout.Width(100)))
            {
                AdminHelpUIMenu.WarEvent_UI_Show = false;
            }
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
        }
    }
}
