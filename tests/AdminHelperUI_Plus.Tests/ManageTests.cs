/*
 * Checks the management panel's toggles and buttons by the console or chat lines they produce.
 * Each toggle is clicked by its label, and that label changes once the toggle is on. Some actions
 * are refused for bad input or an incomplete choice. The swap window's height is checked as its
 * pickers open and close.
 */
using Xunit;

namespace AdminHelperUI_Plus.Tests;

public class ManageTests : ModTest
{
    private const string Panel = "管理功能面板";

    public ManageTests() => Click($"{Main} / 管理功能面板 ▶");

    /// <summary>
    /// Each row gives the off label, the on label and the command each click sends. The second
    /// click must use the on label, because the button now shows it.
    /// </summary>
    [Theory]
    [InlineData("管理员权限已关闭", "管理员权限开启中", "AdminAuth", "AdminDeAuth")]
    [InlineData("无敌模式已关闭", "无敌模式开启中", "toggleinvulnerable 1", "toggleinvulnerable 0")]
    [InlineData("监察模式已关闭", "监察模式开启中", "toggleobserve 1", "toggleobserve 0")]
    [InlineData("观察模式已关闭", "观察模式开启中", "toggleobserve 2", "toggleobserve 0")]
    public void ConsoleTogglesSendOnThenOff(string off, string on, string onCommand, string offCommand)
    {
        Click($"{Panel} / {off}");
        Assert.Equal(onCommand, Console[^1]);
        Click($"{Panel} / {on}");
        Assert.Equal(new[] { onCommand, offCommand }, Console);
    }

    [Fact]
    public void ChatButtonsAndDaywalkerToggle()
    {
        // The sunlight-immunity toggle sends the same .everyonedaywalker command whether it is
        // switched on or off.
        Click($"{Panel} / 刷新管理员名单", $"{Panel} / 解锁所有玩家地图阴影", $"{Panel} / 附近植物成熟开花",
            $"{Panel} / 全服玩家阳光免疫已关闭", $"{Panel} / 全服玩家阳光免疫已开启");
        Assert.Equal(new[] { ".reloadadmin", ".revealmapforallplayers", ".forcerespawn 500", ".everyonedaywalker", ".everyonedaywalker" }, Chat);
    }

    [Fact]
    public void LeaveClan() 
    {
        Click($"{Panel} / 离开现有血族");
        // The expected command keeps its trailing space.
        Assert.Equal(new[] { "ClanLeave " }, Console);
    }

    [Fact]
    public void SkipTimeOnlyForOneToTwelveHours()
    {
        // This first click sends AddTime 1 using the field's default value.
        Click($"{Panel} / 跳过");
        string shown = "1";
        // shown follows the field's current text so Fill can find it. 0, 13 and abc are refused;
        // 12 is sent.
        foreach (string hours in new[] { "0", "13", "abc", "12" })
        {
            Fill(Panel, shown, hours);
            Click($"{Panel} / 跳过");
            shown = hours;
        }
        Assert.Equal(new[] { "AddTime 1", "AddTime 12" }, Console);
    }

    [Fact]
    public void SwapPlayersNeedsTwoDifferentPlayers()
    {
        const string swap = "交换玩家位置功能面板";
        // Swapping with no players chosen sends nothing.
        Click($"{Panel} / 交换玩家角色 ▶", $"{swap} / 交换");
        Assert.Empty(Chat);

        Click($"{swap} / Alice #2");
        // The open player picker raises the height to 275, and choosing Bob closes it back to 200.
        Assert.Equal(275, Window(swap).Rect.height);
        Click($"{swap} / Bob");
        Assert.Equal(200, Window(swap).Rect.height);
        Click($"{swap} / 交换");
        Assert.Equal(new[] { ".swapplayers Alice Bob" }, Chat);

        // Opened before the player list has loaded: the window still draws.
        Run("disconnect", "key F1");
        // The disconnect hid the menu and F1 shows it again, so the panel must be reopened along
        // its path.
        Click($"{Main} / 管理功能面板 ▶", $"{Panel} / 交换玩家角色 ▶");
        Assert.Contains("交换", Texts(swap));
    }
}
