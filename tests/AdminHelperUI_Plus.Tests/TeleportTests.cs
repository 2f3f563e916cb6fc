/*
 * Checks the teleport and war-event panels by their console commands. Teleport covers the spawn
 * and gather buttons, a named waypoint, and moving one chosen player to another. War events cover
 * closing gates, scheduling, setting the remaining time and both start buttons.
 */
using Xunit;

namespace AdminHelperUI_Plus.Tests;

public class TeleportTests : ModTest
{
    private const string Panel = "传送功能面板";

    public TeleportTests()
    {
        Click($"{Main} / 传送功能面板 ▶");
        // Clears what opening the panel logged, so each test sees only its own commands.
        Console.Clear();
    }

    [Fact]
    public void SpawnAndGatherButtons()
    {
        Click($"{Panel} / 传送至出生点", $"{Panel} / 传送所有玩家到鼠标位置", $"{Panel} / 传送血族成员到鼠标位置");
        Assert.Equal(new[] { "TeleportToNether", "GatherAllPlayersExceptMe", "GatherAllAlliesExceptMe" }, Console);
    }

    [Fact]
    public void Waypoint()
    {
        Click($"{Panel} / 传送至指定传送门 ▶", "传送点功能面板 / 圣山传送门");
        Assert.Equal(new[] { "Teleport Self waypoint:15,13" }, Console);
    }

    [Fact]
    public void PlayerOneToPlayerTwo()
    {
        // The first pick is the player moved, and the second is the destination.
        Click($"{Panel} / Alice #2", $"{Panel} / Carol", $"{Panel} / 传送");
        Assert.Equal(new[] { "Teleport user:\"Alice\" user:\"Carol\"" }, Console);
    }
}

public class WarEventTests : ModTest
{
    private const string Panel = "入侵事件面板";

    [Fact]
    public void GatesScheduleRemainingTimeAndStarts()
    {
        // Gate windows are opened and closed by their #n-suffixed labels, and each gate choice
        // sends its close command.
        Click($"{Main} / 入侵事件面板 ▶", $"{Panel} / 关闭 #1", $"{Panel} / 远古祭祀场 #2", $"{Panel} / 冰封湖泊废墟", $"{Panel} / 关闭 #2");
        Click($"{Panel} / 一级", $"{Panel} / 三级", $"{Panel} / 队列");
        // With "later" in the field, 队列 still sends 0, the same as the first click.
        Fill(Panel, "0 #1", "later");
        Click($"{Panel} / 队列");
        Fill(Panel, "0", "90");
        // 设置 sends the 90 just typed. The two start buttons send a global start and an in-chunk
        // start.
        Click($"{Panel} / 设置", $"{Panel} / 开始 #1", $"{Panel} / 开始 #2");
        Assert.Equal(new[]
        {
            "WarEvent_CloseGate 15,18", "WarEvent_CloseMonsterGate 17,17", "WarEvent_Schedule Primal 0", "WarEvent_Schedule Primal 0",
            "WarEvent_Setremainingtime 90", "WarEvent_Start Minor", "warevent_startinchunk Minor 15,18",
        }, Console);
    }
}
