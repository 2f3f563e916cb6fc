using System.Collections.Generic;
using ProjectM.Network;
using Unity.Collections;
using Unity.Entities;

namespace AdminHelperUI_Plus.API;

/// <summary>
/// Queues chat messages and sends them as the local player's chat, the way the game's client does.
/// </summary>
public static class MessageService
{
    private static readonly Queue<string> Messages = new();

    public static void EnqueueMessage(string message) => Messages.Enqueue(message);

    /// <summary>
    /// Called every frame. While there is no client world or local character the messages wait.
    /// </summary>
    public static void ProcessAllMessages()
    {
        World client = Plugin._client;
        if (client == null || Plugin.LocalCharacter == Entity.Null) return;
        EntityManager em = client.EntityManager;
        while (Messages.Count > 0)
        {
            // 聊天事件实体：来自本地角色，标记为发往服务器
            Entity chat = em.CreateEntity(
                ComponentType.ReadWrite<FromCharacter>(),
                ComponentType.ReadWrite<ChatMessageEvent>(),
                ComponentType.ReadWrite<SendNetworkEventTag>());
            em.SetComponentData(chat, new FromCharacter { Character = Plugin.LocalCharacter });
            em.SetComponentData(chat, new ChatMessageEvent { MessageText = new FixedString512Bytes(Messages.Dequeue()), MessageType = ChatMessageType.Local });
        }
    }
}
