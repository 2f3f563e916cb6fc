/*
 * Checks the servant and prisoner windows by the chat commands their buttons send. The servant
 * code typed in the add window is also used by the change window. The gruel chance sends its three
 * default numbers and nothing once one field holds text.
 */
using Xunit;

namespace AdminHelperUI_Plus.Tests;

public class ServantTests : ModTest
{
    private const string Menu = "仆从功能面板";

    public ServantTests() => Click($"{Main} / 仆从、囚犯管理面板 ▶");

    [Theory]
    [InlineData("立即转化仆人", "仆从转换功能面板", "转化", ".servant c")]
    [InlineData("设置仆人属性完美", "设置仆从完美属性功能面板", "设置", ".servant p")]
    [InlineData("治疗棺材中的仆从", "仆从治疗功能面板", "治愈", ".servant heal")]
    [InlineData("复活棺材中的仆从", "仆从复活功能面板", "复活", ".servant revive")]
    [InlineData("仆从立即完成任务", "仆从任务完成功能面板", "完成任务", ".servant completemission")]
    public void ServantCoffinButtons(string toggle, string window, string button, string expected)
    {
        // Each window's single button sends one fixed command.
        Click($"{Menu} / {toggle} ▶", $"{window} / {button}");
        Assert.Equal(new[] { expected }, Chat);
    }

    [Fact]
    public void AddAndChangeNeedAServantCode()
    {
        // 添加 with no code sends nothing.
        Click($"{Menu} / 仆从棺材添加仆从 ▶", "仆从添加功能面板 / 添加");
        Fill("仆从添加功能面板", "输入仆从代码（数字）", "-1234");
        // The change window reuses the code typed in the add window without it being typed again.
        Click("仆从添加功能面板 / 添加", $"{Menu} / 更改棺材中的仆从 ▶", "仆从修改功能面板 / 更改");
        Assert.Equal(new[] { ".servant add -1234", ".servant ch -1234" }, Chat);
    }

    [Fact]
    public void GruelChanceNeedsThreeNumbers()
    {
        const string window = "囚犯变异设置功能面板";
        // The first 设置 sends the defaults 35 1 3. With "many" in the field showing 3, the second
        // sends nothing.
        Click($"{Menu} / 囚犯变异概率设置 ▶", $"{window} / 设置");
        Fill(window, "3", "many");
        Click($"{window} / 设置");
        Assert.Equal(new[] { ".prisoner gruel 35 1 3" }, Chat);
    }

    [Fact]
    public void GruelTransformAndSettingsQuery()
    {
        Click($"{Menu} / 囚犯变异生成怪设置 ▶", "设置囚犯变异转化功能面板 / 设置", $"{Menu} / 查询当前囚犯变异设置");
        Assert.Equal(new[] { ".prisoner grueltransform -1025552087", ".prisoner gruelsettings" }, Chat);
    }
}
