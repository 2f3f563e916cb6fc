/*
 * Gathers the suggestion descriptions that the engine console's autocompletion returns for the
 * partial text "Teleport user", after first running "AdminAuth" through the console, and returns
 * the non-empty ones as a list, or null when there are no suggestions.
 */
using Engine.Console;
using System.Linq;
using static Engine.Console.GameEngineImplementation.ConsoleUIHelper;
using System.Collections.Generic;

namespace AdminHelperUI_Plus.API
{
    public static class ConsoleArgumentHelper
    {
        public static List<string> GetUserList()
        {
            StunConsole.Commands.TryCommand("AdminAuth", false);

            string commandArgs = "Teleport user";
            var list = new List<string>();

            var suggestions = GetAutoCompletionSuggestion(commandArgs, out var command, out var arg, out int startIndex, out string str);
            // Null comes back here rather than an empty list, so callers must check for both
            // cases.
            if (suggestions?.Suggestions == null) return null;

            // The suggestions come back as an IL2CPP collection, so they are copied into an array
            // first to allow a plain foreach.
            var suggestionsArray = Il2CppSystem.Linq.Enumerable.ToArray(suggestions.Suggestions);

            foreach (var suggestion in suggestionsArray)
            {
                if (suggestion == null) continue;

                string sd = suggestion.SuggestionDescription;
                if (!string.IsNullOrEmpty(sd))
                {
                    list.Add(sd);
                }
            }
            return list;
        }
    }
}
