/*
 * Builds the menu's shared GUIStyles from the current GUI skin, once, and gives each a flat colour
 * background. SetupDarkTheme does nothing while _initialized is set. ForceReinitialize clears that
 * flag, so the next SetupDarkTheme call rebuilds every style and makes new textures.
 */
using UnityEngine;

namespace AdminHelperUI_Plus.API;

/// <summary>
/// The dark styles of the menu, built once on the first OnGUI.
/// </summary>
public static class MenuTheme
{
    public static GUIStyle WindowStyle;
    public static GUIStyle BoxStyle;
    public static GUIStyle ButtonStyle;
    public static GUIStyle HeaderStyle;
    private static bool _initialized;

    public static void SetupDarkTheme()
    {
        if (_initialized) return;
        // RectOffset takes left, right, top and bottom, so windows get 24 on top against 8 on the
        // other sides.
        WindowStyle = new GUIStyle(GUI.skin.window) { padding = new RectOffset(8, 8, 24, 8) };
        WindowStyle.normal.background = MakeTexture(new Color(0.1f, 0.1f, 0.12f, 0.95f));
        BoxStyle = new GUIStyle(GUI.skin.box) { padding = new RectOffset(4, 4, 4, 4) };
        BoxStyle.normal.background = MakeTexture(new Color(0.16f, 0.16f, 0.2f, 0.9f));
        ButtonStyle = new GUIStyle(GUI.skin.button);
        ButtonStyle.normal.background = MakeTexture(new Color(0.22f, 0.22f, 0.28f));
        ButtonStyle.hover.background = MakeTexture(new Color(0.3f, 0.3f, 0.4f));
        HeaderStyle = new GUIStyle(GUI.skin.label) { wordWrap = true };
        HeaderStyle.normal.textColor = new Color(0.9f, 0.8f, 0.5f);
        _initialized = true;
    }

    /// <summary>
    /// Clearing the flag leaves the existing styles in place until SetupDarkTheme runs again.
    /// </summary>
    public static void ForceReinitialize() => _initialized = false;

    private static Texture2D MakeTexture(Color color)
    {
        // One pixel is enough, because a style background stretches over the whole control. Apply
        // uploads the pixel set by SetPixel, and without it the colour would not show.
        var texture = new Texture2D(1, 1);
        texture.SetPixel(0, 0, color);
        texture.Apply();
        return texture;
    }
}
