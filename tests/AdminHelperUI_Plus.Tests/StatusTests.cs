/*
 * Checks the status panel by the console or chat lines its buttons send. It covers gear repair, a
 * ConsumeBlood per blood type, HUD and debug toggles, and the boost window. That window sends
 * commands for chosen players and rebuilds its player list only when reopened.
 */
using System.Linq;
using Xunit;

namespace AdminHelperUI_Plus.Tests;

public class StatusTests : ModTest
{
    private const string Panel = "状态角色调整功能面板";

    public StatusTests() => Click($"{Main} / 状态角色调整面板 ▶");

    [Fact]
    public void RepairOwnGear()
    {
        Click($"{Panel} / 修理自已全身装备");
        // Repairs all gear with a fixed durability of 99999.
        Assert.Equal(new[] { "ChangeDurability 99999 all" }, Console);
    }

    [Fact]
    public void ConsumeEachBloodType()
    {
        const string window = "血族类型功能面板";
        Click($"{Panel} / 设置自身角色血质 ▶");
        // Each label maps in order to a BloodType_ name, with 贫弱 giving None.
        foreach (string type in new[] { "蛮徒", "生物", "德拉库林", "变异生物", "无赖", "学者", "战士", "工人", "腐蚀", "贫弱" })
            Click($"{window} / {type}");
        Assert.Equal(new[] { "Brute", "Creature", "Draculin", "Mutant", "Rogue", "Scholar", "Warrior", "Worker", "Corrupted", "None" }
            .Select(type => "ConsumeBlood BloodType_" + type), Console);
    }

    [Fact]
    public void HudFpsAndPositionToggles()
    {
        // Six clicks give eight lines, because each coordinate toggle sends Positions followed by
        // Fps.
        Click($"{Panel} / 隐藏游戏窗口UI", $"{Panel} / 显示游戏窗口UI", $"{Panel} / 在窗口显示FPS值", $"{Panel} / 隐藏窗口FPS值",
            $"{Panel} / 显示坐标数据", $"{Panel} / 隐藏坐标数据");
        Assert.Equal(new[]
        {
            "HideHud", "ShowHud", "ToggleDebugViewCategory Fps", "ToggleDebugViewCategory Fps",
            "ToggleDebugViewCategory Positions", "ToggleDebugViewCategory Fps", "ToggleDebugViewCategory Positions", "ToggleDebugViewCategory Fps",
        }, Console);
    }

    [Fact]
    public void BoostStatesValuesAndQueries()
    {
        const string window = "玩家状态操作功能面板";
        // Alice then Carol are chosen. The state toggle names Carol, while the value, clear and
        // show commands name Alice.
        Click($"{Panel} / 调整玩家属性状态 ▶", $"{window} / Alice", $"{window} / Carol", $"{window} / 增加/去除状态");
        Click($"{window} / 攻击速度", $"{window} / 生命值");
        // The value field starts at 0. Choosing 生命值 after 攻击速度 makes the value command use h.
        Fill(window, "0", "100000");
        Click($"{window} / 应用数值调整", $"{window} / 清除数值调整", $"{window} / 列出", $"{window} / 显示");
        Assert.Equal(new[] { ".boost Noaggro Carol", ".boost h 100000 Alice", ".boost ras Alice", ".boost players", ".boost state Alice" }, Chat);

        // A player who joins later can be picked once the window is opened again.
        Chat.Clear();
        Run("users Alice Bob Carol Dave");
        // Closing and reopening fetches Dave. Picking Carol then Dave makes the state command name
        // Dave.
        Click($"{window} / 关闭", $"{Panel} / 调整玩家属性状态 ▶", $"{window} / Carol", $"{window} / Dave", $"{window} / 增加/去除状态");
        Assert.Equal(new[] { ".boost Noaggro Dave" }, Chat);
    }
}
