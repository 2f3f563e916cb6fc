// Stand-in for the BepInEx IL2CPP mod loader: the plugin attribute and base class, the config file
// with its entries, the log source, and the IL2CPP type registration that AddComponent needs.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BepInPlugin : Attribute
    {
        public BepInPlugin(string GUID, string Name, string Version) { this.Name = Name; }
        public string Name { get; }
    }
}

namespace BepInEx.Logging
{
    public sealed class ManualLogSource
    {
        public ManualLogSource(string sourceName) { SourceName = sourceName; }
        public string SourceName { get; }
        public void LogInfo(object data) => Console.WriteLine($"[Info   :{SourceName}] {data}");
    }
}

namespace BepInEx.Configuration
{
    public sealed class ConfigEntry<T>
    {
        internal ConfigEntry(T defaultValue) { Value = defaultValue; }
        public T Value { get; set; }
    }

    /// <summary>Keeps the plugin's settings in memory; binding the same key twice gives the same entry.</summary>
    public sealed class ConfigFile
    {
        private readonly Dictionary<(string, string), object> _entries = new();

        public ConfigEntry<T> Bind<T>(string section, string key, T defaultValue, string description)
        {
            if (_entries.TryGetValue((section, key), out object entry)) return (ConfigEntry<T>)entry;
            var created = new ConfigEntry<T>(defaultValue);
            _entries[(section, key)] = created;
            return created;
        }
    }
}

namespace Il2CppInterop.Runtime.Injection
{
    public static class ClassInjector
    {
        internal static readonly HashSet<Type> Registered = new();
        public static void RegisterTypeInIl2Cpp<T>() where T : class => Registered.Add(typeof(T));
    }
}

namespace BepInEx.Unity.IL2CPP
{
    using BepInEx.Configuration;
    using BepInEx.Logging;
    using Il2CppInterop.Runtime.Injection;

    public abstract class BasePlugin
    {
        protected BasePlugin()
        {
            var info = (BepInPlugin)Attribute.GetCustomAttribute(GetType(), typeof(BepInPlugin));
            Log = new ManualLogSource(info?.Name ?? GetType().Name);
        }

        public ManualLogSource Log { get; }
        public ConfigFile Config { get; } = new();

        public abstract void Load();

        /// <summary>Adds a component that the player loop runs; its type must be registered in IL2CPP first.</summary>
        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            if (!ClassInjector.Registered.Contains(typeof(T)))
                throw new InvalidOperationException($"{typeof(T).FullName} is not registered in IL2CPP; call ClassInjector.RegisterTypeInIl2Cpp first.");
            var component = new T();
            HostLoop.Add(component);
            return component;
        }
    }
}
