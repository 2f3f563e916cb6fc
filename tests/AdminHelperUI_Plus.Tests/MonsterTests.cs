/*
 * Checks the monster, boss and horse spawn windows by the chat commands they send. Count and level
 * are typed into fields found by their shown text. The level and blood-type switches are toggled
 * on and off between spawn clicks, and each switch adds or drops arguments.
 */
using Xunit;

namespace AdminHelperUI_Plus.Tests;

public class MonsterTests : ModTest
{
    private const string Menu = "怪物生成功能面板";

    public MonsterTests() => Click($"{Main} / 怪物生成面板 ▶");

    [Fact]
    public void MonsterWithCountLevelAndBloodType()
    {
        // The sub-window has the same title as the menu it opens from.
        const string window = "怪物生成功能面板";
        Click($"{Menu} / 小怪生成功能 ▶");
        Fill(window, "1", "2");
        Click($"{window} / 森林狼");
        Fill(window, "1", "30");
        // With level on, the same wolf click appends the typed 30.
        Click($"{window} / 指定等级", $"{window} / 森林狼");
        // With blood type on, the spawn becomes .cspwn and uses the last type chosen, 战士. The
        // typed count 2 does not appear in it.
        Click($"{window} / 指定血质", $"{window} / 蛮徒", $"{window} / 战士", $"{window} / 民兵守卫");
        // Turning level off drops the trailing 30.
        Click($"{window} / 指定等级", $"{window} / 民兵守卫");
        Click($"{window} / 指定血质");
        Assert.Equal(new[]
        {
            ".spwn CHAR_Forest_Wolf 2", ".spwn CHAR_Forest_Wolf 2 30",
            ".cspwn CHAR_Militia_Guard Warrior 100 true -1 30", ".cspwn CHAR_Militia_Guard Warrior 100 true -1",
        }, Chat);
    }

    [Fact]
    public void BossWithAndWithoutLevel()
    {
        const string window = "BOSS生成功能面板";
        Click($"{Menu} / BOSS生成功能 ▶", $"{window} / 德古拉");
        Fill(window, "1", "80");
        // The last click switches level off again and sends nothing.
        Click($"{window} / 指定等级", $"{window} / 阿尔法狼", $"{window} / 指定等级");
        Assert.Equal(new[] { ".spwn CHAR_Vampire_Dracula_VBlood 1", ".spwn CHAR_Forest_Wolf_VBlood 1 80" }, Chat);
    }

    [Fact]
    public void HorseWithDefaultsThenTypedSpeed()
    {
        const string window = "马生成功能面板";
        // The first click uses the defaults. Fill then replaces the speed field showing 20 with
        // 35.
        Click($"{Menu} / 马生成功能 ▶", $"{window} / 生成");
        Fill(window, "20", "35");
        Click($"{window} / 生成");
        Assert.Equal(new[] { ".sh 20 10 14 1", ".sh 35 10 14 1" }, Chat);
    }
}
