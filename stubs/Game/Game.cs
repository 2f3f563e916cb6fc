// Stand-in for the game (ProjectM): the client world with the local character, the chat event the
// client sends, and the server side that receives chat. The host controls the connected players and
// connects (a client world "Client_0" with a local character at a position) or disconnects.
using System;
using System.Collections.Generic;
using Engine.Console;
using Unity.Collections;
using Unity.Entities;
using Unity.Mathematics;
using Unity.Transforms;
using ProjectM.Network;

namespace ProjectM
{
    /// <summary>Marks the character that the local player controls in the client world.</summary>
    public struct LocalCharacter { }

    public static class GameServer
    {
        /// <summary>The players connected to the server, by name.</summary>
        public static List<string> Players { get; } = new();
        /// <summary>Every chat message the server received, in order.</summary>
        public static List<string> Chat { get; } = new();
        public static World Client { get; private set; }

        public static void Connect(float3 position)
        {
            Disconnect();
            var world = new World("Client_0");
            EntityManager em = world.EntityManager;
            Entity character = em.CreateEntity(ComponentType.ReadWrite<LocalCharacter>(), ComponentType.ReadWrite<LocalToWorld>());
            em.SetComponentData(character, new LocalToWorld { Position = position });
            world.Systems.Add(() => SendNetworkEvents(em));
            Client = world;
        }

        public static void Disconnect()
        {
            Client?.Dispose();
            Client = null;
            StunConsole.Commands.IsAdmin = false;
        }

        /// <summary>The client's network send: chat events tagged for the server reach it and are consumed.</summary>
        private static void SendNetworkEvents(EntityManager em)
        {
            NativeArray<Entity> events = em.CreateEntityQuery(ComponentType.ReadOnly<SendNetworkEventTag>(), ComponentType.ReadOnly<ChatMessageEvent>()).ToEntityArray(Allocator.Temp);
            for (int i = 0; i < events.Length; i++)
            {
                string message = em.GetComponentData<ChatMessageEvent>(events[i]).MessageText.ToString();
                em.DestroyEntity(events[i]);
                Chat.Add(message);
                Console.WriteLine($"chat: {message}");
            }
        }
    }
}

namespace ProjectM.Network
{
    public enum ChatMessageType { Global, Team, Local, Whisper, System }

    public struct ChatMessageEvent
    {
        public FixedString512Bytes MessageText;
        public ChatMessageType MessageType;
    }

    public struct FromCharacter
    {
        public Entity Character;
    }

    /// <summary>Marks an event entity that the client sends to the server.</summary>
    public struct SendNetworkEventTag { }
}
