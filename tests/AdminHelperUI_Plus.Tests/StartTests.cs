/*
 * Checks start-up and session handling. The main window is drawn, and the menu hotkey hides it,
 * shows it and can be rebound through Config. A server disconnect clears the screen and player
 * list, and a reconnect shows the main window again with AdminAuth sent and the list refetched.
 * Chat queued through MessageService waits for a connection and is sent once.
 */
using AdminHelperUI_Plus.API;
using AdminHelperUI_Plus.UI;
using UnityEngine;
using Xunit;

namespace AdminHelperUI_Plus.Tests;

public class StartTests : ModTest
{
    [Fact]
    public void PluginLoadsAndDrawsTheMainWindow()
    {
        Assert.Contains("管理功能面板  ▶", Texts(Main));
        Assert.Contains("面板热键：", Texts(Main));
    }

    [Fact]
    public void MenuHotkeyHidesShowsAndCanBeRebound()
    {
        Run("key F1");
        Assert.Null(Window(Main));
        Run("key F1");
        Assert.NotNull(Window(Main));

        // Clicking the F1 button starts a rebind, and the next key pressed, F5, becomes the menu
        // key. F1 then no longer toggles.
        Click($"{Main} / F1");
        Run("key F5");
        Assert.Equal(KeyCode.F5, Config.MenuKey.Value);
        Run("key F1");
        Assert.NotNull(Window(Main));
        Run("key F5");
        Assert.Null(Window(Main));
        Run("key F5");
        Click($"{Main} / 关闭");
        Assert.Null(Window(Main));
    }

    [Fact]
    public void ServerSwitchHidesAndResetsThenShowsAgainWithAuthAndPlayers()
    {
        Click($"{Main} / 管理功能面板 ▶");
        Assert.NotNull(Window("管理功能面板"));
        // A disconnect removes every window and the player list.
        Run("users Dave", "disconnect");
        Assert.Empty(HostLoop.Screen);
        Assert.Null(AdminHelpUIMenu.USERLIST);

        // Reconnecting shows the main window but not the panel that was open.
        Run("connect 5 5 5");
        Assert.NotNull(Window(Main));
        Assert.Null(Window("管理功能面板"));
        Assert.Equal("AdminAuth", Console[^1]);
        // Players are stored as user:"Name" strings.
        Assert.Equal(new[] { "user:\"Dave\"" }, AdminHelpUIMenu.USERLIST);
    }

    [Fact]
    public void QueuedChatWaitsWhileDisconnectedAndIsSentOnce()
    {
        Run("disconnect");
        // Three frames while disconnected do not send the queued message. After connecting it is
        // sent exactly once.
        MessageService.EnqueueMessage(".hello");
        Run("frames 3");
        Assert.Empty(Chat);
        Run("connect", "frames 3");
        Assert.Equal(new[] { ".hello" }, Chat);
    }
}
