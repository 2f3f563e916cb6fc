// Plays the host's part: loads the mod as the mod loader does, then runs frames from typed
// commands. One line a command:
//   users Alice Bob          the players connected to the server
//   connect [x y z]          join the server (local character at x y z); disconnect leaves it
//   key F1                   press a key for one frame
//   click <window> / <text>  click the control with that text in that window (as last drawn);
//                            "#n" after the text picks the n-th control with that text
//   type <text>              type into the focused text field
//   frames <n>               run n frames
//   screen                   print every window and control of the last frame
// Each command but screen and frames runs two frames: one in which it acts, one in which the game
// answers (chat queued in a frame is sent in the next).
using System;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using BepInEx;
using BepInEx.Unity.IL2CPP;
using ProjectM;
using Unity.Mathematics;
using UnityEngine;

namespace Host;

public static class HostSession
{
    private static BasePlugin _plugin;

    /// <summary>Finds the [BepInPlugin] class in the mod, creates it and calls Load(), once.</summary>
    public static BasePlugin LoadPlugin()
    {
        if (_plugin != null) return _plugin;
        Assembly mod = Assembly.Load("AdminHelperUI_Plus");
        Type type = mod.GetTypes().Single(t => t.GetCustomAttribute<BepInPlugin>() != null && typeof(BasePlugin).IsAssignableFrom(t));
        _plugin = (BasePlugin)Activator.CreateInstance(type);
        _plugin.Load();
        HostLoop.RunFrame();
        return _plugin;
    }

    /// <summary>Runs one command; false when it could not (no such control or command).</summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string rest = line.Trim()[words[0].Length..].Trim();
        switch (words[0])
        {
            case "users":
                GameServer.Players.Clear();
                GameServer.Players.AddRange(words.Skip(1));
                break;
            case "connect":
                float[] at = words.Skip(1).Select(float.Parse).ToArray();
                GameServer.Connect(at.Length == 3 ? new float3(at[0], at[1], at[2]) : new float3(0, 0, 0));
                break;
            case "disconnect":
                GameServer.Disconnect();
                break;
            case "key":
                HostLoop.PressKey(Enum.Parse<KeyCode>(rest, true));
                break;
            case "click":
                if (!Click(rest)) return false;
                break;
            case "type":
                foreach (char c in rest) HostLoop.Type(c);
                break;
            case "frames":
                for (int i = int.Parse(rest); i > 0; i--) HostLoop.RunFrame();
                return true;
            case "screen":
                PrintScreen();
                return true;
            default:
                Console.WriteLine($"unknown command: {words[0]}");
                return false;
        }
        HostLoop.RunFrame();
        HostLoop.RunFrame();
        return true;
    }

    /// <summary>Queues a click at the centre of the named control, as it was last drawn.</summary>
    private static bool Click(string target)
    {
        Match m = Regex.Match(target, @"^(.+?)\s*/\s*(.+?)(?:\s+#(\d+))?$");
        if (!m.Success)
        {
            Console.WriteLine("usage: click <window> / <text> [#n]");
            return false;
        }
        string window = Normal(m.Groups[1].Value), text = Normal(m.Groups[2].Value);
        int nth = m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 1;
        ControlRecord control = HostLoop.Screen
            .Where(w => Normal(w.Title) == window)
            .SelectMany(w => w.Controls)
            .Where(c => Normal(c.Text) == text)
            .Skip(nth - 1).FirstOrDefault();
        if (control == null)
        {
            Console.WriteLine($"no control \"{text}\" in window \"{window}\"");
            return false;
        }
        HostLoop.Click(control.Rect.center);
        return true;
    }

    /// <summary>White space folded, and the caret of a focused text field left out.</summary>
    private static string Normal(string text) => Regex.Replace(text.Trim(), @"\s+", " ").TrimEnd('|');

    public static void PrintScreen()
    {
        foreach (WindowRecord window in HostLoop.Screen)
        {
            Console.WriteLine($"window {window.Title} {window.Rect}");
            foreach (ControlRecord control in window.Controls)
                Console.WriteLine($"  {control}");
        }
    }
}
