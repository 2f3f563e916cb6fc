/*
 * Maps the labels shown on buttons and lists to the prefab names put into commands. Kits maps a
 * kit name to (prefab, amount) pairs, and the set window both lists and gives these pairs.
 * JewelSpellMods is keyed by ability-group prefab names, which the jewel window shows as they
 * stand, and each array holds the spell mods offered for that ability.
 */
using System.Collections.Generic;

namespace AdminHelperUI_Plus.Data;

/// <summary>
/// Item labels and the prefab names that .give and the debug console's item commands take.
/// </summary>
public static class ItemData
{
    /// <summary>
    /// The ingredient window shows the keys as buttons and sends ".give {value} {count}", so 石块
    /// with amount 5 becomes ".give Item_Ingredient_Stone 5".
    /// </summary>
    public static readonly Dictionary<string, string> Ingredients = new()
    {
        { "石块", "Item_Ingredient_Stone" },
        { "木板", "Item_Ingredient_Plank" },
        { "木材", "Item_Ingredient_Wood_Standard" },
        { "铜锭", "Item_Ingredient_Mineral_CopperIngot" },
        { "铁锭", "Item_Ingredient_Mineral_IronBar" },
        { "暗银锭", "Item_Ingredient_Mineral_DarkSilverBar" },
        { "皮革", "Item_Ingredient_Leather" },
        { "骨头", "Item_Ingredient_Bone" },
        { "煤炭", "Item_Ingredient_Coal" },
        { "宝石粉尘", "Item_Ingredient_Gemdust" },
        { "蓟草", "Item_Ingredient_Plant_Thistle" },
    };

    // 组合名 → (物品, 数量)
    public static readonly Dictionary<string, (string Prefab, int Amount)[]> Kits = new()
    {
        { "建城材料", new[] { ("Item_Ingredient_Stone", 500), ("Item_Ingredient_Plank", 300), ("Item_Ingredient_Wood_Standard", 500) } },
        { "金属锭", new[] { ("Item_Ingredient_Mineral_CopperIngot", 100), ("Item_Ingredient_Mineral_IronBar", 100), ("Item_Ingredient_Mineral_DarkSilverBar", 50) } },
        { "工艺材料", new[] { ("Item_Ingredient_Leather", 100), ("Item_Ingredient_Bone", 200), ("Item_Ingredient_Coal", 100), ("Item_Ingredient_Gemdust", 50) } },
    };

    /// <summary>
    /// The weapon list shows the keys, and the chosen key is looked up here to get the prefab for
    /// CreateLegendaryWeapon.
    /// </summary>
    public static readonly Dictionary<string, string> LegendaryWeapons = new()
    {
        { "传说长剑", "Item_Weapon_Sword_Legendary_T08" },
        { "传说长矛", "Item_Weapon_Spear_Legendary_T08" },
        { "传说双刃", "Item_Weapon_Slashers_Legendary_T08" },
    };

    /// <summary>
    /// The three stat lists default to indices 0, 1 and 2, so their defaults differ only while this
    /// table has at least three entries. The weapon window turns each chosen label back into its
    /// StatMod_ value.
    /// </summary>
    public static readonly Dictionary<string, string> StatMods = new()
    {
        { "攻击速度", "StatMod_AttackSpeed" },
        { "物理强度", "StatMod_PhysicalPower" },
        { "法术强度", "StatMod_SpellPower" },
        { "最大生命值", "StatMod_MaxHealth" },
        { "移动速度", "StatMod_MovementSpeed" },
        { "物理暴击率", "StatMod_CriticalStrikePhysical" },
        { "武器技能冷却缩减", "StatMod_WeaponCooldownReduction" },
    };

    // 珠宝技能 → 可选的法术词条
    public static readonly Dictionary<string, string[]> JewelSpellMods = new()
    {
        { "AB_Blood_BloodRite_AbilityGroup", new[] { "SpellMod_BloodRite_BonusDamage", "SpellMod_BloodRite_HealOnTrigger", "SpellMod_BloodRite_Stealth", "SpellMod_BloodRite_IncreaseLifetime" } },
        { "AB_Blood_Shadowbolt_AbilityGroup", new[] { "SpellMod_Shadowbolt_ExplodeOnHit", "SpellMod_Shadowbolt_ForkOnHit", "SpellMod_Shadowbolt_LeechBonusDamage", "SpellMod_Shadowbolt_VampiricCurse" } },
    };
}
