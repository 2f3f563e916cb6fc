/*
 * Draws the castle heart buttons from a table of label and chat command pairs. A click queues the
 * command through MessageService. It is sent as chat once a client world and local character
 * exist.
 */
using AdminHelperUI_Plus.API;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.CastleWindows;

/// <summary>
/// Castle heart commands: for the heart the admin stands next to, or listings of all territories.
/// </summary>
public static class DrawCastleWindow
{
    /// <summary>
    /// Each command goes out as written, with no argument, so any target or listing comes from the
    /// server side of the command.
    /// </summary>
    private static readonly (string Text, string Command)[] Buttons =
    {
        ("认领身边的城堡之心", ".claim"),
        ("冻结身边城堡之心衰减", ".freezeheart"),
        ("恢复身边城堡之心衰减", ".thawheart"),
        ("列出已冻结的城堡之心", ".frozenhearts"),
        ("列出即将衰败的领地", ".incomingdecay"),
        ("列出空置或衰败的地块", ".openplots"),
        ("列出各玩家拥有的地块", ".plotsowned"),
        ("重置身边城堡搬迁计时", ".relocatereset"),
    };

    public static void Draw(int windowID)
    {
        GUILayout.BeginVertical();
        GUILayout.Space(20);
        foreach (var (text, command) in Buttons)
        {
            // The message is only queued, and it waits in the queue while there is no local
            // character.
            if (Custom.CustomButton(text))
                MessageService.EnqueueMessage(command);
            GUILayout.Space(20);
        }
        // The flexible space pushes the close button to the bottom of the window.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
            AdminHelpUIMenu.Castle_UI_Show = false;
        GUILayout.EndVertical();
    }
}
