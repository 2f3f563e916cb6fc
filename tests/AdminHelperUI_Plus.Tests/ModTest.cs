using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AdminHelperUI_Plus.API;
using AdminHelperUI_Plus;
using Engine.Console;
using Host;
using ProjectM;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdminHelperUI_Plus.Tests;

/// <summary>
/// Drives the mod as the host does. The plugin is loaded once per process; each test starts from a
/// server switch (which resets the menu) with Alice, Bob and Carol connected.
/// </summary>
public abstract class ModTest
{
    protected const string Main = "管理员控制台模组主面板";

    protected ModTest() : this("Alice", "Bob", "Carol") { }

    protected ModTest(params string[] players)
    {
        HostSession.LoadPlugin();
        Config.MenuKey.Value = KeyCode.F1;
        Config.BuildKey.Value = KeyCode.F2;
        Run("users " + string.Join(" ", players), "connect 1 2 3", "disconnect", "connect 1 2 3");
        Console.Clear();
        Chat.Clear();
        // Text fields start from their defaults, as in a fresh game.
        ((IDictionary)typeof(CustomInput).GetField("_inputStates", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
    }

    protected static List<string> Console => StunConsole.Commands.History;
    protected static List<string> Chat => GameServer.Chat;

    protected static void Run(params string[] lines)
    {
        foreach (string line in lines) Assert.True(HostSession.Execute(line), line);
    }

    /// <summary>Clicks "window / text" for each argument, in order.</summary>
    protected static void Click(params string[] targets)
    {
        foreach (string target in targets) Run("click " + target);
    }

    /// <summary>Focuses the field that shows `shown`, clears it and types the value.</summary>
    protected static void Fill(string window, string shown, string value)
    {
        Click($"{window} / {shown}");
        for (int i = 0; i < 12; i++) Run("key Backspace");
        if (value != "") Run("type " + value);
    }

    protected static WindowRecord Window(string title) => HostLoop.Screen.LastOrDefault(w => w.Title == title);

    protected static string[] Texts(string title) => Window(title).Controls.Select(c => c.Text).ToArray();
}
