/*
 * Two tables that map a shown label to a CHAR_ prefab name: common monsters in MonsterDict and V
 * Blood bosses in VBloodDict.
 */
using System.Collections.Generic;

namespace AdminHelperUI_Plus.Data;

/// <summary>
/// Monster and boss labels and the CHAR_ prefab names that .spwn and .cspwn take.
/// </summary>
public static class MonsterData
{
    /// <summary>
    /// Keys are the labels a player sees, and values are passed on as prefab names unchanged.
    /// </summary>
    public static readonly Dictionary<string, string> MonsterDict = new()
    {
        { "土匪暴徒", "CHAR_Bandit_Thug" },
        { "土匪神射手", "CHAR_Bandit_Deadeye" },
        { "森林狼", "CHAR_Forest_Wolf" },
        { "森林熊", "CHAR_Forest_Bear_Standard" },
        { "农场男村民", "CHAR_Farmlands_Villager_Male" },
        { "民兵守卫", "CHAR_Militia_Guard" },
        { "骷髅士兵", "CHAR_Undead_SkeletonSoldier_Base" },
    };

    /// <summary>
    /// Bosses have a table of their own with the same label to prefab shape.
    /// </summary>
    public static readonly Dictionary<string, string> VBloodDict = new()
    {
        { "阿尔法狼", "CHAR_Forest_Wolf_VBlood" },
        { "霜箭基拉", "CHAR_Bandit_Frostarrow_VBlood" },
        { "碎石者", "CHAR_Bandit_StoneBreaker_VBlood" },
        { "土匪工头", "CHAR_Bandit_Foreman_VBlood" },
        { "恐怖巨熊", "CHAR_Forest_Bear_Dire_Vblood" },
        { "死亡主教", "CHAR_Undead_BishopOfDeath_VBlood" },
        { "德古拉", "CHAR_Vampire_Dracula_VBlood" },
    };
}
