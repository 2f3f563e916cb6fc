/*
 * Draws a window of ten buttons, each of which runs a fixed ConsumeBlood console command for one
 * blood type, plus a close button. It is a window callback, so each pass lays out every button in
 * one vertical group, and a button that reports a click sends its command string to the console
 * command handler straight away.
 */
using AdminHelperUI_Plus.API;
using Engine.Console;
using UnityEngine;

namespace AdminHelperUI_Plus.UI.StatusAdjustWindows;

public static class BloodTypesWindow
{
    public static void DrawBloodTypesWindow(int windowID)
    {
        // This BeginVertical is matched by the EndVertical at the bottom, so new buttons belong
        // between the two; an unbalanced pair breaks the layout.
        GUILayout.BeginVertical();
        GUILayout.Space(20);

        if (Custom.CustomButton("蛮徒"))
        {
            // The argument after ConsumeBlood is the blood type identifier, and each button passes
            // a different one.
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_Brute");
        }

        GUILayout.Space(10);
        if (Custom.CustomButton("生物"))
        {
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_Creature");
        }

        GUILayout.Space(10);
        if (Custom.CustomButton("德拉库林"))
        {
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_Draculin");
        }

        GUILayout.Space(10);
        if (Custom.CustomButton("变异生物"))
        {
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_Mutant");
        }

        GUILayout.Space(10);
        if (Custom.CustomButton("无赖"))
        {
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_Rogue");
        }

        GUILayout.Space(10);
        if (Custom.CustomButton("学者"))
        {
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_Scholar");
        }

        GUILayout.Space(10);
        if (Custom.CustomButton("战士"))
        {
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_Warrior");
        }

        GUILayout.Space(10);
        if (Custom.CustomButton("工人"))
        {
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_Worker");
        }

        GUILayout.Space(10);
        if (Custom.CustomButton("腐蚀"))
        {
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_Corrupted");
        }

        GUILayout.Space(10);
        if (Custom.CustomButton("贫弱"))
        {
            // BloodType_None is sent the same way as the others, as an ordinary ConsumeBlood
            // argument.
            StunConsole.Commands.TryCommand("ConsumeBlood BloodType_None");
        }

        // FlexibleSpace takes up the leftover height, pushing the close button to the bottom of
        // the window.
        GUILayout.FlexibleSpace();
        if (Custom.CustomButton("关闭"))
        {
            // Closing only clears the ShowBloodTypeWindow flag on AdminHelpUIMenu; no command is
            // sent.
            AdminHelpUIMenu.ShowBloodTypeWindow = false;
        }

        GUILayout.EndVertical();
    }
}
