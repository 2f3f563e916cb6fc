/*
 * Covers the hotkey panel, the castle panel and the dropped-items panel. The build key sends a
 * console Teleport whose middle number follows the typed height. The castle and dropped-item
 * buttons each send one chat command, and the radius buttons send nothing for a non-numeric
 * radius.
 */
using System.Linq;
using Xunit;

namespace AdminHelperUI_Plus.Tests;

public class PanelTests : ModTest
{
    [Fact]
    public void BuildKeyRaisesByTheHotkeyPanelsHeightAndCanBeRebound()
    {
        const string panel = "快捷键功能面板";
        Click($"{Main} / 快捷功能键设置 ▶");
        // With height 2.5 the build key sends 4.5. After "high" is typed it sends 5.
        Fill(panel, "3", "2.5");
        Run("key F2");
        Click($"{panel} / F2");
        // Clicking the F2 button starts a rebind, so F6 becomes the build key. F2 then sends
        // nothing and F6 sends the command.
        Run("key F6", "key F2", "key F6");
        Fill(panel, "2.5", "high");
        Run("key F6");
        Assert.Equal(new[]
        {
            "Teleport ClosestUnitToCursor WorldPosition 1 4.5 3", "Teleport ClosestUnitToCursor WorldPosition 1 4.5 3",
            "Teleport ClosestUnitToCursor WorldPosition 1 5 3",
        }, Console);
    }

    [Fact]
    public void CastleButtons()
    {
        const string panel = "城堡管理功能面板";
        Click($"{Main} / 城堡管理面板 ▶");
        // Reads the panel's own buttons, so the expected list is their display order minus 关闭.
        foreach (var button in Window(panel).Controls.Where(c => c.Text != "关闭").Select(c => c.Text).ToArray())
            Click($"{panel} / {button}");
        Assert.Equal(new[] { ".claim", ".freezeheart", ".thawheart", ".frozenhearts", ".incomingdecay", ".openplots", ".plotsowned", ".relocatereset" }, Chat);
    }

    [Fact]
    public void DroppedItemsAndARadiusThatIsNotANumber()
    {
        const string panel = "掉落物品管理面板";
        Click($"{Main} / 掉落物品管理面板 ▶");
        Click($"{panel} / 清除范围内掉落物", $"{panel} / 清除范围内碎片", $"{panel} / 清除所有掉落物", $"{panel} / 清除所有碎片",
            $"{panel} / 设置存在时间", $"{panel} / 移除存在时间设置");
        // With radius "far" both radius buttons send nothing. The earlier clicks used the default
        // 10.
        Fill(panel, "10", "far");
        Click($"{panel} / 清除范围内掉落物", $"{panel} / 清除范围内碎片");
        Assert.Equal(new[]
        {
            ".dropitems clear 10", ".dropitems clearshards 10", ".dropitems clearall", ".dropitems clearallshards",
            ".dropitems lifetime 300", ".dropitems removelifetime",
        }, Chat);
    }
}
