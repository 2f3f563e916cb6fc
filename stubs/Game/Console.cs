// Stand-in for the game's debug console (Engine.Console): every command is recorded and printed as
// "console: <command>", admin auth is tracked, and the auto-completion of the "Teleport user"
// argument lists the connected players while authed, since the command is admin-only.
using System;
using System.Collections.Generic;
using ProjectM;

namespace Engine.Console
{
    public static class StunConsole
    {
        public static ConsoleCommands Commands { get; } = new();
    }

    public sealed class ConsoleCommands
    {
        /// <summary>Every command run since the host started, in order.</summary>
        public List<string> History { get; } = new();
        public bool IsAdmin { get; internal set; }

        public bool TryCommand(string command, bool addToHistory = true)
        {
            History.Add(command);
            System.Console.WriteLine($"console: {command}");
            if (command == "AdminAuth") IsAdmin = GameServer.Client != null;
            else if (command == "AdminDeAuth") IsAdmin = false;
            return true;
        }
    }
}

namespace Engine.Console.GameEngineImplementation
{
    public sealed class AutoCompletionSuggestion
    {
        public string SuggestionDescription;
    }

    public sealed class AutoCompletionSuggestions
    {
        public Il2CppSystem.Collections.Generic.List<AutoCompletionSuggestion> Suggestions = new();
    }

    public static class ConsoleUIHelper
    {
        public static AutoCompletionSuggestions GetAutoCompletionSuggestion(string input, out string command, out string argument, out int argumentStart, out string completion)
        {
            string[] words = input.Split(' ');
            command = words[0];
            argument = words.Length > 1 ? words[^1] : "";
            argumentStart = input.Length - argument.Length;
            completion = "";
            if (command != "Teleport" || !StunConsole.Commands.IsAdmin) return null;
            var result = new AutoCompletionSuggestions();
            if ("user".StartsWith(argument, StringComparison.Ordinal))
                foreach (string player in GameServer.Players)
                    result.Suggestions.Add(new AutoCompletionSuggestion { SuggestionDescription = $"user:\"{player}\"" });
            return result;
        }
    }
}
