/*
 * Checks windows that list the connected players as buttons and send a command naming the one
 * clicked. The player list is fetched when a window opens, not while it stays open. Opening a list
 * window sends AdminAuth to the console. Other classes cover no players, where a loading notice is
 * shown, and 26 players, where a second column appears.
 */
using System.Linq;
using Xunit;

namespace AdminHelperUI_Plus.Tests;

public class PlayerListTests : ModTest
{
    /// <summary>
    /// Each constant holds the main-window button and the panel title, split on '/' by the theory.
    /// The labels carry two spaces before ▶.
    /// </summary>
    private const string Manage = "管理功能面板  ▶/管理功能面板";
    private const string Status = "状态角色调整面板  ▶/状态角色调整功能面板";
    private const string Teleport = "传送功能面板  ▶/传送功能面板";

    [Theory]
    [InlineData(Manage, "强制加入血族", "强制加入血族功能面板", "console: ForceJoinClan OfPlayerWithName Bob")]
    [InlineData(Manage, "封禁玩家功能", "封禁玩家功能面板", "console: bancharacter Bob")]
    [InlineData(Manage, "踢玩家下线功能", "踢玩家下线功能面板", "console: kick Bob")]
    [InlineData(Manage, "删除玩家功能", "删除玩家功能面板", "chat: .unbindplayer Bob")]
    [InlineData(Manage, "玩家信息查询功能", "玩家信息功能面板", "chat: .playerinfo Bob")]
    [InlineData(Manage, "让指定玩家通关游戏", "解锁玩家所有技能、任务", "chat: .unlock Bob")]
    [InlineData(Manage, "击杀指定玩家", "击杀指定玩家功能面板", "chat: .killplayer Bob")]
    [InlineData(Manage, "复活指定玩家", "复活指定玩家功能面板", "chat: .revive Bob")]
    [InlineData(Manage, "解锁指定玩家地图阴影", "解锁指定玩家地图", "chat: .revealmap Bob")]
    [InlineData(Status, "修理指定玩家装备", "修复指定玩家装备功能面板", "chat: .gear repair Bob")]
    [InlineData(Status, "破碎指定玩家装备", "破碎指定玩家装备功能面板", "chat: .gear break Bob")]
    [InlineData(Status, "解锁玩家当前任务", "任务完成功能面板", "console: CompleteCurrentJournalQuest Bob")]
    [InlineData(Status, "重置玩家技能冷却", "重置技能冷却功能面板", "chat: .resetcooldown Bob")]
    [InlineData(Status, "设置指定玩家上帝模式", "玩家上帝模式功能面板", "chat: .god Bob")]
    [InlineData(Status, "设置指定玩家为旁观者", "玩家观察功能面板", "chat: .spectate Bob")]
    [InlineData(Status, "清除指定玩家所有增强", "玩家状态清除功能面板", "chat: .mortal Bob")]
    [InlineData(Teleport, "传送指定玩家到身边", "传送玩家功能面板", "console: Teleport user:\"Bob\" self")]
    [InlineData(Teleport, "传送到指定玩家身边", "玩家传送功能面板", "console: Teleport self user:\"Bob\"")]
    public void ClickingAPlayerSendsTheWindowsCommand(string panel, string toggle, string window, string expected)
    {
        string[] parts = panel.Split('/');
        Click($"{Main} / {parts[0]}", $"{parts[1]} / {toggle}  ▶");
        // The window lists every connected player in connect order, then 关闭.
        Assert.Equal(new[] { "Alice", "Bob", "Carol", "关闭" }, Window(window).Controls.Select(c => c.Text));
        // Clears the AdminAuth sent on opening, so Single sees only the click's command.
        Console.Clear();
        Click($"{window} / Bob");
        // The prefix on expected says which log to read, and Single requires exactly one entry
        // there.
        Assert.Equal(expected, expected.StartsWith("chat: ") ? "chat: " + Chat.Single() : "console: " + Console.Single());
        Click($"{window} / 关闭");
        Assert.Null(Window(window));
    }

    [Fact]
    public void TheListIsFetchedWhenAWindowOpensNotWhileItStaysOpen()
    {
        Click($"{Main} / 管理功能面板 ▶", "管理功能面板 / 封禁玩家功能 ▶");
        Assert.Equal(new[] { "AdminAuth" }, Console);
        Run("users Alice Bob Carol Dave");
        // Dave joined after the window opened, so he is not listed yet.
        Assert.DoesNotContain("Dave", Texts("封禁玩家功能面板"));
        // The first click closes the window and the second reopens it, which fetches the list
        // again and sends a second AdminAuth.
        Click("管理功能面板 / 封禁玩家功能 ▶", "管理功能面板 / 封禁玩家功能 ▶");
        Assert.Equal(new[] { "AdminAuth", "AdminAuth" }, Console);
        Assert.Contains("Dave", Texts("封禁玩家功能面板"));
    }
}

public class NoPlayerTests : ModTest
{
    /// <summary>
    /// Starts with no users connected.
    /// </summary>
    public NoPlayerTests() : base(System.Array.Empty<string>()) { }

    [Fact]
    public void AListWindowWithoutPlayersShowsTheLoadingNoticeAndCloses()
    {
        Click($"{Main} / 管理功能面板 ▶", "管理功能面板 / 踢玩家下线功能 ▶");
        Assert.Equal(new[] { "请确认管理员资格后重新打开面板，正在加载玩家列表...", "关闭" }, Texts("踢玩家下线功能面板"));
        Click("踢玩家下线功能面板 / 关闭");
        Assert.Null(Window("踢玩家下线功能面板"));
    }

    [Fact]
    public void TeleportingPlayerToPlayerWithoutPlayersSendsNothing()
    {
        // Teleporting with no players chosen sends no Teleport command.
        Click($"{Main} / 传送功能面板 ▶", "传送功能面板 / 请选择", "传送功能面板 / 传送");
        Assert.DoesNotContain(Console, c => c.StartsWith("Teleport"));
    }
}

public class ManyPlayersTests : ModTest
{
    /// <summary>
    /// Connects P1 to P26.
    /// </summary>
    public ManyPlayersTests() : base(Enumerable.Range(1, 26).Select(i => $"P{i}").ToArray()) { }

    [Fact]
    public void TwentySixPlayersGetASecondColumnWhoseButtonWorks()
    {
        Click($"{Main} / 管理功能面板 ▶", "管理功能面板 / 踢玩家下线功能 ▶");
        // With 26 players the window is 330 wide for two columns, and P26 in the second column
        // still works. With 25 it is 170 wide.
        Assert.Equal(330, Window("踢玩家下线功能面板").Rect.width);
        Click("踢玩家下线功能面板 / P26");
        Assert.Equal("kick P26", Console[^1]);

        Run("users " + string.Join(" ", Enumerable.Range(1, 25).Select(i => $"P{i}")));
        Click("管理功能面板 / 踢玩家下线功能 ▶", "管理功能面板 / 踢玩家下线功能 ▶");
        Assert.Equal(170, Window("踢玩家下线功能面板").Rect.width);
        Click("踢玩家下线功能面板 / P25");
        Assert.Equal("kick P25", Console[^1]);
    }
}
