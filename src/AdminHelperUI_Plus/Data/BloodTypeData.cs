using System.Collections.Generic;

namespace AdminHelperUI_Plus.Data;

/// <summary>
/// Blood type labels and the names that the server's .bp and .cspwn commands take.
/// </summary>
public static class BloodTypeData
{
    public static readonly Dictionary<string, string> bloodTypes = new()
    {
        { "蛮徒", "Brute" },
        { "生物", "Creature" },
        { "德拉库林", "Draculin" },
        { "变异生物", "Mutant" },
        { "无赖", "Rogue" },
        { "学者", "Scholar" },
        { "战士", "Warrior" },
        { "工人", "Worker" },
        { "腐蚀", "Corrupted" },
        { "贫弱", "Frailed" },
    };
}
