/*
 * Draws a teleport window of waypoint buttons grouped by area, each running its command through
 * the console command handler. A static table maps each group key to its list of display names and
 * commands. DrawWayPointWindow looks up eight groups by key, stacks them in two fixed-width
 * columns of four, and hands each list to CreateWayPointGroup, which draws a boxed header and one
 * button per entry. A clicked button runs its stored Teleport command and logs the message of any
 * exception, and a close button at the bottom clears the window's flag on AdminHelpUIMenu.
 */
using System;
using System.Collections.Generic;
using AdminHelperUI_Plus.API;
using Engine.Console;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.TeleportWindows;

public static class WayPointWindow
{
    // 传送点组定义
    private static readonly Dictionary<string, List<WayPointInfo>> WayPointGroups = new Dictionary<string, List<WayPointInfo>>
    {
        ["法尔班森林传送门"] = new List<WayPointInfo>
        {
            new WayPointInfo { DisplayName = "森林左上传送门", Command = "Teleport Self waypoint:6,12" },
            new WayPointInfo { DisplayName = "森林中上传送门", Command = "Teleport Self waypoint:11,11" },
            new WayPointInfo { DisplayName = "森林右上传送门", Command = "Teleport Self waypoint:14,11" },
            new WayPointInfo { DisplayName = "森林左中传送门", Command = "Teleport Self waypoint:9,10" },
            new WayPointInfo { DisplayName = "森林左下传送门", Command = "Teleport Self waypoint:8,8" },
            new WayPointInfo { DisplayName = "森林右下传送门", Command = "Teleport Self waypoint:14,8" }
        },
        ["圣山传送门"] = new List<WayPointInfo>
        {
            new WayPointInfo { DisplayName = "圣山传送门", Command = "Teleport Self waypoint:15,13" }
        },
        ["邓利农场传送门"] = new List<WayPointInfo>
        {
            new WayPointInfo { DisplayName = "邓利左上传送门", Command = "Teleport Self waypoint:9,16" },
            new WayPointInfo { DisplayName = "邓利右上传送门", Command = "Teleport Self waypoint:12,15" },
            new WayPointInfo { DisplayName = "邓利左下传送门", Command = "Teleport Self waypoint:9,13" },
            new WayPointInfo { DisplayName = "邓利右下传送门", Command = "Teleport Self waypoint:13,13" }
        },
        ["银光山丘传送门"] = new List<WayPointInfo>
        {
            new WayPointInfo { DisplayName = "银光山丘传送门", Command = "Teleport Self waypoint:6,16" }
        },
        ["幽腐之地传送门"] = new List<WayPointInfo>
        {
            new WayPointInfo { DisplayName = "幽腐上方传送门", Command = "Teleport Self waypoint:10,20" },
            new WayPointInfo { DisplayName = "幽腐左下传送门", Command = "Teleport Self waypoint:8,18" },
            new WayPointInfo { DisplayName = "幽腐右下传送门", Command = "Teleport Self waypoint:10,18" }
        },
        ["诅咒树林传送门"] = new List<WayPointInfo>
        {
            new WayPointInfo { DisplayName = "树林左边传送门", Command = "Teleport Self waypoint:13,19" },
            new WayPointInfo { DisplayName = "树林右边传送门", Command = "Teleport Self waypoint:16,19" }
        },
        ["奥克维尔林地传送门"] = new List<WayPointInfo>
        {
            new WayPointInfo { DisplayName = "林地上方传送门", Command = "Teleport Self waypoint:6,20" },
            new WayPointInfo { DisplayName = "林地下方传送门", Command = "Teleport Self waypoint:4,18" }
        },
        ["提莫废墟传送门"] = new List<WayPointInfo>
        {
            new WayPointInfo { DisplayName = "废虚左上传送门", Command = "Teleport Self waypoint:15,17" },
            new WayPointInfo { DisplayName = "废虚右上传送门", Command = "Teleport Self waypoint:17,16" },
            new WayPointInfo { DisplayName = "废虚下方传送门", Command = "Teleport Self waypoint:15,15" }
        }
    };
    
    //创建传送点组
    private static void CreateWayPointGroup(string groupName, List<WayPointInfo> wayPoints)
    {
        // Each group is one vertical box in MenuTheme.BoxStyle, closed by the EndVertical after
        // the loop.
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        // The header shows the groupName the caller passes, which is separate from the dictionary
        // key used for lookup.
        Custom.CustomHeader(groupName);

        foreach (var wayPoint in wayPoints)
        {
            // The space comes before every button, so the first button is also set apart from the
            // header.
            GUILayout.Space(10);
            if (Custom.CustomButton(wayPoint.DisplayName))
            {
                try
                {
                    // The command text is taken straight from the table entry. For example, the
                    // button whose command is "Teleport Self waypoint:15,13" runs exactly that
                    // string.
                    StunConsole.Commands.TryCommand(wayPoint.Command);
                }
                catch (Exception e)
                {
                    // Only the exception message is logged. Because the exception is caught,
                    // drawing continues and the remaining buttons still appear.
                    Debug.LogError("传送命令执行失败: " + e.Message);
                }
            }
        }

        // This closes the box opened at the top, keeping each group's layout calls paired.
        GUILayout.EndVertical();
    }

    //主页面绘制
    public static void DrawWayPointWindow(int windowID)
    {
        // 创建水平布局容器
        GUILayout.Space(10f);
        // The outer vertical holds the two-column row followed by the close button, and the
        // horizontal inside it places the columns side by side.
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        
        // 定义各组的排列顺序(2列，每列4组)
        GUILayout.BeginVertical(GUILayout.Width(150));
        // Each lookup uses the dictionary indexer, so a key that differs from a table key by even
        // one character throws KeyNotFoundException during drawing.
        CreateWayPointGroup("法尔班森林地区", WayPointGroups["法尔班森林传送门"]);
        GUILayout.Space(10);
        CreateWayPointGroup("邓利农场地区", WayPointGroups["邓利农场传送门"]);
        GUILayout.Space(10);
        CreateWayPointGroup("圣山地区", WayPointGroups["圣山传送门"]);
        GUILayout.Space(10);
        CreateWayPointGroup("银光山丘地区", WayPointGroups["银光山丘传送门"]);
        GUILayout.EndVertical();
        
        // The second column has the same 150 width as the first, so the two line up as equal
        // columns.
        GUILayout.BeginVertical(GUILayout.Width(150));
        CreateWayPointGroup("幽腐之地地区", WayPointGroups["幽腐之地传送门"]);
        // The right column separates its groups with 30 units, while the left column uses 10.
        GUILayout.Space(30);
        CreateWayPointGroup("诅咒树林地区", WayPointGroups["诅咒树林传送门"]);
        GUILayout.Space(30);
        CreateWayPointGroup("奥克维尔林地区", WayPointGroups["奥克维尔林地传送门"]);
        GUILayout.Space(30);
        CreateWayPointGroup("提莫废墟地区", WayPointGroups["提莫废墟传送门"]);
        GUILayout.EndVertical();
        
        // The row is ended before FlexibleSpace, so the leftover height goes above the close
        // button and pushes it to the bottom.
        GUILayout.EndHorizontal();
        
        // 关闭按钮放在底部
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
        {
            // Closing only clears ShowWayPointWindow; no teleport command runs.
            AdminHelpUIMenu.ShowWayPointWindow = false;
        }
        GUILayout.EndVertical();
    }

    //传送点类
    private class WayPointInfo
    {
        /// <summary>
        /// The init accessor allows this value to be set only during object initialization, as the
        /// table's initializers do.
        /// </summary>
        public string DisplayName { get; init; }
        /// <summary>
        /// This holds the full console command string that TryCommand runs when the button is
        /// clicked.
        /// </summary>
        public string Command { get; init; }
    }
}
