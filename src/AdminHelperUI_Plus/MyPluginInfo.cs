/*
 * Constant GUID, display name and version string identifying the plugin.
 */
namespace AdminHelperUI_Plus;

public static class MyPluginInfo
{
    public const string PLUGIN_GUID = "AdminHelperUI_Plus";
    public const string PLUGIN_NAME = "AdminHelperUI_Plus";
    public const string PLUGIN_VERSION = "0.1.10";
}
