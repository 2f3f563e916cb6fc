/*
 * Drives the item generator panel through the host and checks the exact commands it sends. Some
 * outputs go to server chat and some to the console. Each test opens one sub-window, picks options
 * or types into fields with Fill, presses a button and compares the logs. Several tests also check
 * that a field holding non-numeric text sends nothing.
 */
using Xunit;

namespace AdminHelperUI_Plus.Tests;

public class ItemTests : ModTest
{
    private const string Menu = "物品生成器功能面板";

    /// <summary>
    /// Runs after the base constructor has reset the menu and cleared both logs, so every test
    /// starts with the item panel open and empty logs.
    /// </summary>
    public ItemTests() => Click($"{Main} / 物品生成面板 ▶");

    [Fact]
    public void PresetKitGivesEachItemOfTheChosenKit()
    {
        const string window = "官方预设物品组合";
        // Choosing a group and then a kit sends one .give per item of that kit, in kit order, each
        // with its own amount.
        Click($"{Menu} / 官方预设物品组合 ▶", $"{window} / 建城材料", $"{window} / 金属锭", $"{window} / 生成");
        Assert.Equal(new[] { ".give Item_Ingredient_Mineral_CopperIngot 100", ".give Item_Ingredient_Mineral_IronBar 100", ".give Item_Ingredient_Mineral_DarkSilverBar 50" }, Chat);
    }

    [Fact]
    public void PresetItemGivesTheTypedAmountAndNothingForText()
    {
        const string window = "官方预设物品";
        Click($"{Menu} / 官方预设物品 ▶", $"{window} / 铁锭");
        // Fill addresses a field by the text it currently shows. The amount field is "1" here and
        // "20" after this call.
        Fill(window, "1", "20");
        Click($"{window} / 蓟草");
        // "x" replaces the 20, so the next 铁锭 click sends nothing and only two commands reach
        // chat.
        Fill(window, "20", "x");
        Click($"{window} / 铁锭");
        Assert.Equal(new[] { ".give Item_Ingredient_Mineral_IronBar 1", ".give Item_Ingredient_Plant_Thistle 20" }, Chat);
    }

    [Fact]
    public void WeaponWithThreeStatMods()
    {
        const string window = "指定词条武器生成";
        Click($"{Menu} / 指定词条武器生成 ▶", $"{window} / 传说长剑", $"{window} / 传说双刃", $"{window} / 法术强度", $"{window} / 最大生命值", $"{window} / 生成");
        Assert.Equal("CreateLegendaryWeapon Item_Weapon_Slashers_Legendary_T08 StatMod_AttackSpeed StatMod_PhysicalPower StatMod_MaxHealth", Console[^1]);
    }

    [Fact]
    public void JewelWithFourSpellModsOfTheChosenAbility()
    {
        const string window = "指定词条珠宝生成";
        Click($"{Menu} / 指定词条珠宝生成 ▶", $"{window} / AB_Blood_BloodRite_AbilityGroup", $"{window} / AB_Blood_Shadowbolt_AbilityGroup", $"{window} / 生成");
        Assert.Equal("CreateJewel AB_Blood_Shadowbolt_AbilityGroup SpellMod_Shadowbolt_ExplodeOnHit SpellMod_Shadowbolt_ForkOnHit SpellMod_Shadowbolt_LeechBonusDamage SpellMod_Shadowbolt_VampiricCurse", Console[^1]);
    }

    [Fact]
    public void MixedBloodPotionNeedsTwoDifferentTypes()
    {
        const string window = "混合血瓶功能面板";
        Click($"{Menu} / 混合血质瓶 ▶", $"{window} / 生成");
        // With only one blood type chosen, 生成 sends nothing.
        Assert.Empty(Console);
        Click($"{window} / 蛮徒 #2");
        // Opening the second picker grows the window to 375. After generating it is back to 150.
        Assert.Equal(375, Window(window).Rect.height);
        Click($"{window} / 腐蚀", $"{window} / 1", $"{window} / 3", $"{window} / 生成");
        Assert.Equal(new[] { "GenerateBloodPotion BloodType_Brute 100 BloodType_Corrupted 100 3" }, Console);
        Assert.Equal(150, Window(window).Rect.height);
    }

    [Fact]
    public void GiveByCodeNeedsACodeAndANumericAmount()
    {
        const string window = "指定GUID物品生成";
        Click($"{Menu} / 指定代码生成物品 ▶", $"{window} / 生成");
        // The first 生成 had no code and sent nothing. The second has a code but amount "x", so it
        // also sends nothing.
        Fill(window, "输入数字代码：", "-1531666018");
        Fill(window, "1", "x");
        Click($"{window} / 生成");
        Fill(window, "x", "5");
        Click($"{window} / 生成");
        Assert.Equal(new[] { ".give -1531666018 5" }, Chat);
    }

    [Fact]
    public void BloodPotionOfTheChosenType()
    {
        const string window = "血质血瓶生成";
        // 学者 replaces 蛮徒. The later "high" amount makes 生成 send nothing, leaving one command.
        Click($"{Menu} / 指定血质生成血瓶 ▶", $"{window} / 蛮徒", $"{window} / 学者");
        Fill(window, "1", "3");
        Click($"{window} / 生成");
        Fill(window, "100", "high");
        Click($"{window} / 生成");
        Assert.Equal(new[] { ".bp Scholar 100 3" }, Chat);
    }
}
