/*
 * Draws the player status window: one section toggles a named status on a chosen player, one
 * applies a numeric attribute boost, one clears a boosted attribute, and two rows list boosted
 * players or show one player's boosts. Every action is sent as a .boost chat command through
 * MessageService. Each command is built from the player picked in a combo box and a token looked
 * up from StatusDict or NumValueDict by the chosen label. Selections live in static fields so they
 * survive Unity's per-frame immediate-mode redraws, and each combo box reports height changes that
 * are added to AdminHelpUIMenu.Operate_user_status_window_height.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using AdminHelperUI_Plus.API;
using Unity.Collections;

namespace AdminHelperUI_Plus.UI.StatusAdjustWindows;

public static class OperateUserStatusWindow
{

    /// <summary>
    /// These static fields keep each combo-box and input value between frames, since the draw
    /// method rebuilds the whole layout on every GUI event; name and status feed the status toggle,
    /// num_* the attribute boost, clear_* the clearing row and check_user the state display.
    /// </summary>
    private static string name = "";

    private static string num_name = "";

    private static string clear_name = "";

    private static string status = "";

    private static string num_add = "";

    private static string num_type = "";

    private static string clear_type = "";

    private static string check_user = "";

    /// <summary>
    /// Maps each status label shown in the combo box to the token placed after .boost; the options
    /// are these keys, so a status not listed here cannot be chosen.
    /// </summary>
    private static readonly Dictionary<string, string> StatusDict = new()
        {
            {"无仇恨","Noaggro"},
            {"无血质消耗","Noblooddrain"},
            {"技能无冷却","NoCooldown"},
            {"无持久消耗","Nodurability"},
            {"隐身","immaterial"},
            {"无敌","Invincible"},
            {"无森林迷雾诅咒","Shrouded"},
            {"无阳光伤害","Suninvulnerable"},
            {"蝙蝠视力","Batvision"}
        };

    /// <summary>
    /// Maps attribute labels to the short tokens used both for boosting and, with an r in front,
    /// for clearing.
    /// </summary>
    private static readonly Dictionary<string, string> NumValueDict = new()
    {
            {"攻击速度","as"},
            {"攻击力","d"},
            {"生命值","h"},
            {"移动速度","s"},
            {"资源产量","y"}
    };

    /// <summary>
    /// Built from USERLIST on every use, so players who join later appear in these combo boxes,
    /// and no player is listed while the list is not loaded; the "user:" prefix and surrounding
    /// quotes are stripped the same way as in the list windows.
    /// </summary>
    private static string[] user_list => AdminHelpUIMenu.USERLIST?.Select(user => user.Replace(AdminHelpUIMenu.USER_PREFIX, "").Trim('"', '\'')).ToArray() ?? [];
    /// <summary>
    /// Built once from the dictionary keys, so every option the combo boxes offer can be looked up
    /// again in the same dictionary when a button is pressed.
    /// </summary>
    private static readonly string[] status_list = StatusDict.Keys.ToArray();
    private static readonly string[] num_type_list = NumValueDict.Keys.ToArray();

    public static void DrawOperateUserStatusWindow(int windowID)
    {

        //玩家状态调整
        GUILayout.BeginVertical();
        GUILayout.Space(20);

        Custom.CustomHeader("本窗口所有对状态或属性数值的调整，都可以通过上级窗口中的 清除指定玩家所有增强 功能清除所有状态和属性", 660f);

        GUILayout.Space(20);
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        GUILayout.Label("给指定的玩家增加指定状态：");

        GUILayout.BeginHorizontal();
        GUILayout.Label("选择玩家：");
        // The callback adds whatever height change the combo box reports to the window height kept
        // in AdminHelpUIMenu, so the window size follows the combo box.
        name = Custom.CustomComboBox("状态增强玩家", user_list, deltaHeight => AdminHelpUIMenu.Operate_user_status_window_height += deltaHeight);

        GUILayout.Space(20);

        GUILayout.Label("选择要增强的状态：");
        status = Custom.CustomComboBox("增强的状态", status_list, deltaHeight => AdminHelpUIMenu.Operate_user_status_window_height += deltaHeight);

        GUILayout.Space(20);

        if (Custom.CustomButton("增加/去除状态", GUILayout.ExpandWidth(expand: true), GUILayout.Width(150), GUILayout.Height(25)))
        {
            // Both a player and a status must be chosen; the same command is sent on every click,
            // so picking the label mapped to Invincible for player P sends .boost Invincible P
            // each time.
            if (name != "" && status != "")
            {
                MessageService.EnqueueMessage($".boost {StatusDict[status]} {name}");
            }
        }
        GUILayout.EndHorizontal();

        GUILayout.Label("状态设置说明：首次为增加状态，再次点击为去除状态。");

        GUILayout.EndVertical();

        GUILayout.Space(20);
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        GUILayout.Label("给指定玩家增加数值属性：");

        GUILayout.BeginHorizontal();
        GUILayout.Label("选择玩家：");
        num_name = Custom.CustomComboBox("属性增加玩家", user_list, deltaHeight => AdminHelpUIMenu.Operate_user_status_window_height += deltaHeight);

        GUILayout.Space(20);

        GUILayout.Label("选择要增加的类型：");
        num_type = Custom.CustomComboBox("增加的类型", num_type_list, deltaHeight => AdminHelpUIMenu.Operate_user_status_window_height += deltaHeight);

        GUILayout.Space(20);

        GUILayout.Label("数值：");
        // The typed text goes into the command unchanged, with no parsing here; the field starts
        // at 0.
        num_add = CustomInput.DrawInputField("增加的数值", "输入数值", "0");

        GUILayout.Space(20);

        if (Custom.CustomButton("应用数值调整", GUILayout.ExpandWidth(expand: true), GUILayout.Width(150), GUILayout.Height(25)))
        {
            // The token replaces num_type itself, so the combo box may no longer show the label;
            // ContainsKey makes a second click with the token still stored send nothing.
            if (NumValueDict.ContainsKey(num_type))
            {
                num_type = NumValueDict[num_type];
                // For the label mapped to h, value 100000 and player P, this sends .boost h 100000
                // P.
                MessageService.EnqueueMessage($".boost {num_type} {num_add} {num_name}");
            }
        }

        GUILayout.EndHorizontal();

        GUILayout.Label("类型及参数设置样例说明：");
        GUILayout.Label("当类型选择为 攻速 时，数值设置为 3 时，即代表攻速为 300%。引擎上限值为10，不受版本上限限制。");
        GUILayout.Label("当类型选择为 攻击力 时，数值设置为 1000 时，即代表物理和法术攻击力增加1000。");
        GUILayout.Label("当类型选择为 生命值 时，数值设置为 100000 时，即代表生命值设置为 100000，引擎上限为100000，不受版本上限限制");
        GUILayout.Label("当类型选择为 移动速度 时，数值设置为 8 时，即代表移动速度设置为 8，参考值：10，无加成时初始速移为 4");
        GUILayout.Label("当类型选择为 资源产量 时，数值设置为 6 时，即代表资源产量倍率为6倍，不宜设置过高，参考值10倍");

        GUILayout.EndVertical();


        GUILayout.Space(20);
        GUILayout.BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        GUILayout.Label("清除玩家已增强的指定属性：");

        GUILayout.BeginHorizontal();
        GUILayout.Label("选择玩家：");
        clear_name = Custom.CustomComboBox("属性清除玩家", user_list, deltaHeight => AdminHelpUIMenu.Operate_user_status_window_height += deltaHeight);


        GUILayout.Space(20);

        GUILayout.Label("选择要清除的类型：");
        clear_type = Custom.CustomComboBox("清除的类型", num_type_list, deltaHeight => AdminHelpUIMenu.Operate_user_status_window_height += deltaHeight);


        GUILayout.Space(20);

        if (Custom.CustomButton("清除数值调整", GUILayout.ExpandWidth(expand: true), GUILayout.Width(150), GUILayout.Height(25)))
        {
            if (NumValueDict.ContainsKey(clear_type))
            {
                clear_type = NumValueDict[clear_type];
                // The r prefix turns the attribute token into its clearing form, so h for player P
                // becomes .boost rh P.
                MessageService.EnqueueMessage($".boost r{clear_type} {clear_name}");
            }
        }

        GUILayout.EndHorizontal();

        GUILayout.EndVertical();


        GUILayout.Space(20);

        GUILayout.BeginHorizontal(GUIContent.none, MenuTheme.BoxStyle);

        GUILayout.Label("列出所有已增强的玩家：");
        GUILayout.Space(20);
        if (Custom.CustomButton("列出", GUILayout.ExpandWidth(expand: false), GUILayout.Width(100), GUILayout.Height(25)))
        {
            // Needs no selection, so this command is sent on every click.
            MessageService.EnqueueMessage(".boost players");
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();


        GUILayout.Space(20);

        GUILayout.BeginHorizontal(GUIContent.none, MenuTheme.BoxStyle);

        GUILayout.Label("显示指定玩家的所有增强状态和属性：");
        GUILayout.Space(20);

        check_user = Custom.CustomComboBox("要显示的玩家", user_list, deltaHeight => AdminHelpUIMenu.Operate_user_status_window_height += deltaHeight, labelWidth: 100);

        GUILayout.Space(20);
        if (Custom.CustomButton("显示", GUILayout.ExpandWidth(expand: false), GUILayout.Width(100), GUILayout.Height(25)))
        {
            // Unlike the status toggle, this row sends whatever check_user holds, including an
            // empty selection.
            MessageService.EnqueueMessage($".boost state {check_user}");
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();


        // The flexible space pushes the close row to the bottom; the EndVertical below closes the
        // group opened at the top of the method, and every Begin call here must stay paired with
        // its End.
        GUILayout.FlexibleSpace();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭", GUILayout.ExpandWidth(expand: true), GUILayout.Width(150), GUILayout.Height(25)))
        {
            AdminHelpUIMenu.ShowOperateUserStatusWindow = false;
        }
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();
    }
}
