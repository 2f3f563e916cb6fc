using AdminHelperUI_Plus.UI;
using UnityEngine;

namespace AdminHelperUI_Plus.API;

/// <summary>
/// The size a player-list window needs: columns of 150-wide, 25-high buttons, as the list windows
/// draw them, or the loading notice when there is no list.
/// </summary>
public static class CalculateUserWindowSize
{
    private const float BUTTON_WIDTH = 150f;
    private const float BUTTON_HEIGHT = 25f;
    // 标题栏、边距、列表上下间距与底部关闭按钮
    private const float FRAME_WIDTH = 20f;
    private const float FRAME_HEIGHT = 100f;
    private const float LOADING_WIDTH = 400f;
    private const float LOADING_HEIGHT = 150f;

    public static Vector2 WindowSize()
    {
        var users = AdminHelpUIMenu.USERLIST;
        if (users == null || users.Count == 0) return new Vector2(LOADING_WIDTH, LOADING_HEIGHT);
        int columns = Mathf.Max(AdminHelpUIMenu.MIN_COLUMNS, Mathf.CeilToInt(users.Count / (float)AdminHelpUIMenu.PLAYERS_PER_COLUMN));
        int rows = Mathf.Min(users.Count, AdminHelpUIMenu.PLAYERS_PER_COLUMN);
        return new Vector2(
            columns * BUTTON_WIDTH + (columns - 1) * AdminHelpUIMenu.COLUMN_SPACING + FRAME_WIDTH,
            rows * (BUTTON_HEIGHT + AdminHelpUIMenu.BUTTON_SPACING) + FRAME_HEIGHT);
    }
}
