/*
 * Offers two combo boxes over the current player names. When the swap button is pressed with two
 * different players chosen, it queues a .swapplayers command naming both through MessageService.
 */
using System.Linq;
using AdminHelperUI_Plus.API;
using UnityEngine;
using static UnityEngine.GUILayout;

namespace AdminHelperUI_Plus.UI.ManageWindows;

using static AdminHelpUIMenu;
using static API.Custom;

public static class SwapPlayersWindow
{
    /// <summary>
    /// These hold the latest selections and are overwritten from the combo boxes on every pass.
    /// </summary>
    static string Player1 = "", Player2 = "";
    public static void DrawSwapPlayersWindow(int windowID)
    {
        // Names are cleaned the same way as in the player-list windows, and a null USERLIST yields
        // an empty array rather than an exception.
        string[] playerNames = USERLIST?.Select(user => user.Replace(USER_PREFIX, "").Trim('"', '\'')).ToArray() ?? [];

        Space(20);
        BeginVertical(GUIContent.none, MenuTheme.BoxStyle);
        Label("交换两个玩家的账号角色：");
        Space(10);
        BeginHorizontal();
        Space(20);
        BeginVertical();
        Label("选择玩家1");
        // Height changes reported by the combo box are added to Swap_players_window_height.
        Player1 = CustomComboBox("选择玩家1", playerNames, addHeight => { Swap_players_window_height += addHeight; }, 0, 200, "点击选择", 20);
        EndVertical();
        Space(20);
        BeginVertical();
        Label("选择玩家2");
        Player2 = CustomComboBox("选择玩家2", playerNames, addHeight => { Swap_players_window_height += addHeight; }, 0, 200, "点击选择", 20);
        EndVertical();
        Space(30);
        BeginVertical();
        Space(20);
        FlexibleSpace();
        if (CustomButton("交换"))
        {
            // The command needs two non-empty, different names. For example, picking A then B
            // queues .swapplayers A B.
            if(Player1 != Player2 && Player1 != "" && Player2 != "")
                API.MessageService.EnqueueMessage(".swapplayers " + Player1 + " " + Player2);
        }
        EndVertical();
        Space(20);
        EndHorizontal();
        Space(30);
        BeginHorizontal();
        FlexibleSpace();
        if (CustomButton("关闭", Width(100))) ShowSwapPlayersWindow = false;
        EndHorizontal();
        EndVertical();
    }
}
