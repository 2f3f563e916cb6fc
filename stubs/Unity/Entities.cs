// Stand-in for Unity.Entities: worlds (with the list of live worlds the game's mods read), an
// in-memory EntityManager, entities, component types and queries.
using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Collections;

namespace Unity.Entities
{
    public struct Entity : IEquatable<Entity>
    {
        public int Index;
        public int Version;
        public static Entity Null => default;
        public bool Equals(Entity other) => Index == other.Index && Version == other.Version;
        public override bool Equals(object obj) => obj is Entity other && Equals(other);
        public override int GetHashCode() => HashCode.Combine(Index, Version);
        public static bool operator ==(Entity a, Entity b) => a.Equals(b);
        public static bool operator !=(Entity a, Entity b) => !a.Equals(b);
        public override string ToString() => $"Entity({Index}:{Version})";
    }

    public struct ComponentType
    {
        public Type TypeIndex;
        /// <summary>
        /// ReadOnly and ReadWrite give the same value here, and TypeIndex holds the System.Type
        /// itself, whereas Unity's ReadOnly marks the access mode as read-only.
        /// </summary>
        public static ComponentType ReadWrite<T>() => new() { TypeIndex = typeof(T) };
        public static ComponentType ReadOnly<T>() => new() { TypeIndex = typeof(T) };
    }

    public sealed class EntityManager
    {
        private readonly Dictionary<Entity, Dictionary<Type, object>> _entities = new();
        private int _next = 1;

        public Entity CreateEntity(params ComponentType[] types)
        {
            // Indices only count up from 1 and are never reused, so Version is always 1; Unity
            // reuses the indices of destroyed entities and raises their Version.
            var entity = new Entity { Index = _next++, Version = 1 };
            _entities[entity] = types.ToDictionary(t => t.TypeIndex, t => Activator.CreateInstance(t.TypeIndex));
            return entity;
        }

        public void DestroyEntity(Entity entity) => _entities.Remove(entity);

        public bool HasComponent<T>(Entity entity) => _entities.TryGetValue(entity, out var components) && components.ContainsKey(typeof(T));

        public T GetComponentData<T>(Entity entity) where T : struct =>
            HasComponent<T>(entity) ? (T)_entities[entity][typeof(T)] : throw new ArgumentException($"{entity} has no {typeof(T).Name}");

        public void SetComponentData<T>(Entity entity, T data) where T : struct
        {
            if (!HasComponent<T>(entity)) throw new ArgumentException($"{entity} has no {typeof(T).Name}");
            _entities[entity][typeof(T)] = data;
        }

        public EntityQuery CreateEntityQuery(params ComponentType[] types) => new(this, types);

        internal Entity[] With(ComponentType[] types) =>
            _entities.Where(e => types.All(t => e.Value.ContainsKey(t.TypeIndex))).Select(e => e.Key).ToArray();
    }

    public sealed class EntityQuery
    {
        private readonly EntityManager _manager;
        private readonly ComponentType[] _types;
        internal EntityQuery(EntityManager manager, ComponentType[] types) { _manager = manager; _types = types; }

        public int CalculateEntityCount() => _manager.With(_types).Length;
        /// <summary>
        /// The allocator is ignored: the result is a managed copy of the matching entities, taken
        /// when the call is made.
        /// </summary>
        public NativeArray<Entity> ToEntityArray(Allocator allocator) => new(_manager.With(_types));

        public Entity GetSingletonEntity()
        {
            Entity[] found = _manager.With(_types);
            return found.Length == 1 ? found[0] : throw new InvalidOperationException($"GetSingletonEntity() requires exactly one entity but there are {found.Length}.");
        }
    }

    public sealed class World : IDisposable
    {
        /// <summary>The live worlds, as the game's mods read them.</summary>
        public static readonly List<World> s_AllWorlds = new();
        internal readonly List<Action> Systems = new();

        public World(string name)
        {
            Name = name;
            s_AllWorlds.Add(this);
        }

        public string Name { get; }
        public EntityManager EntityManager { get; } = new();
        public bool IsCreated => s_AllWorlds.Contains(this);

        /// <summary>
        /// Only takes the world off the live list; its EntityManager and entities stay in memory.
        /// </summary>
        public void Dispose() => s_AllWorlds.Remove(this);

        /// <summary>The player loop updates each live world's systems once a frame.</summary>
        internal static void UpdateAll()
        {
            foreach (World world in s_AllWorlds.ToArray())
                foreach (Action system in world.Systems) system();
        }
    }
}
