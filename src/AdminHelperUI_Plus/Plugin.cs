using AdminHelperUI_Plus.UI;
using BepInEx;
using BepInEx.Unity.IL2CPP;
using Il2CppInterop.Runtime.Injection;
using Unity.Entities;
using UnityEngine;

namespace AdminHelperUI_Plus;

/// <summary>
/// The mod loader's entry. It binds the config and adds the menu, and follows the game's client
/// world so the menu is reset when the world goes away and reopened when the next one is ready.
/// </summary>
[BepInPlugin(MyPluginInfo.PLUGIN_GUID, MyPluginInfo.PLUGIN_NAME, MyPluginInfo.PLUGIN_VERSION)]
public class Plugin : BasePlugin
{
    // 客户端世界，不存在时为 null
    public static World _client;
    // 本地玩家角色，不存在时为 Entity.Null
    public static Entity LocalCharacter = Entity.Null;

    public override void Load()
    {
        AdminHelperUI_Plus.Config.Bind(Config);
        ClassInjector.RegisterTypeInIl2Cpp<ClientWorldWatcher>();
        ClassInjector.RegisterTypeInIl2Cpp<AdminHelpUIMenu>();
        AddComponent<ClientWorldWatcher>();
        AddComponent<AdminHelpUIMenu>();
        Log.LogInfo($"Plugin {MyPluginInfo.PLUGIN_GUID} {MyPluginInfo.PLUGIN_VERSION} is loaded!");
    }

    /// <summary>
    /// Checks the client world once a frame, before the menu's own Update runs.
    /// </summary>
    private class ClientWorldWatcher : MonoBehaviour
    {
        private void Update()
        {
            World world = null;
            foreach (World w in World.s_AllWorlds)
                if (w.Name == "Client_0") world = w;
            // 断开或切换服务器：旧的客户端世界已不存在
            if (_client != null && _client != world)
            {
                LocalCharacter = Entity.Null;
                AdminHelpUIMenu.ResetUIState();
            }
            _client = world;
            if (world == null || LocalCharacter != Entity.Null) return;
            EntityQuery query = world.EntityManager.CreateEntityQuery(ComponentType.ReadOnly<ProjectM.LocalCharacter>());
            if (query.CalculateEntityCount() == 0) return;
            // 本地角色就绪，即服务器就绪
            LocalCharacter = query.GetSingletonEntity();
            AdminHelpUIMenu.OnServerReadyAfterSwitch();
        }
    }
}
