// Stand-in for the game's systems and services: the entity world with its team system (the live
// units of each team), the service locator, the game-state manager and its listeners, time,
// sound, particles and settings.
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.GameState;
using UnityEngine;

namespace Unity.Entities
{
    public abstract partial class ComponentSystemBase { }
    public partial class World
    {
        public static World Active { get; } = new World();
        readonly Dictionary<Type, object> managers = new Dictionary<Type, object>();
        public T GetOrCreateManager<T>() where T : class, new()
        {
            if (!managers.TryGetValue(typeof(T), out object m)) managers[typeof(T)] = m = new T();
            return (T)m;
        }
    }
}

namespace Landfall.TABS
{
    /// <summary>The live units of each team, as the game's team system keeps them.</summary>
    public static partial class TeamSystemRegistry
    {
        internal static readonly List<Unit> units = new List<Unit>();
        public static void Add(Unit u) { if (!units.Contains(u)) units.Add(u); }
        public static void Remove(Unit u) => units.Remove(u);
        internal static List<Unit> Live() { units.RemoveAll(u => !u || u.data == null || u.data.Dead); return units; }
    }
}

namespace Landfall.TABS.AI.Systems
{
    public partial class TeamSystem : Unity.Entities.ComponentSystemBase
    {
        public List<Unit> GetTeamUnits(Team team) => TeamSystemRegistry.Live().Where(u => u.Team == team).ToList();
        public List<Unit> GetAllUnits() => TeamSystemRegistry.Live().ToList();
    }
}

// The game keeps its service locator, sound and particle players in the global namespace.
/// <summary>The game's service locator: a live object that serves the game's services by type.</summary>
public partial class ServiceLocator : MonoBehaviour
{
    static readonly Dictionary<Type, object> services = new Dictionary<Type, object>();
    public static T GetService<T>() where T : class
    {
        if (!FindObjectOfType<ServiceLocator>()) return null;
        if (services.TryGetValue(typeof(T), out object s) && s != null && !(s is UnityEngine.Object o && !o)) return (T)s;
        return services.Values.OfType<T>().FirstOrDefault();
    }
    public static void AddService<T>(T service) where T : class => services[typeof(T)] = service;
}

public partial class SoundEffectVariations
{
    public enum MaterialType { Default, None, Mixed, Metal, Wood, Flesh, Common, Stone, Cloth, Air, Energy }
}

/// <summary>Plays named sound effects; nothing is heard, each request is kept.</summary>
public partial class SoundPlayer : MonoBehaviour
{
    public readonly List<(string name, float volume, Vector3 position)> played = new List<(string, float, Vector3)>();
    public void PlaySoundEffect(string name, float volume, Vector3 position, SoundEffectVariations.MaterialType material = SoundEffectVariations.MaterialType.Default, Transform parent = null, float pitch = 1f)
        => played.Add((name, volume, position));
}

/// <summary>The game's particle effect player; nothing is drawn.</summary>
public partial class ParticlePlayer : MonoBehaviour
{
}

namespace Landfall.TABS
{
    public partial class SettingsInstance
    {
        public string m_settingsKey;
        public int currentValue;
        public event Action<int> OnValueChanged;
        public void SetValue(int v) { currentValue = v; OnValueChanged?.Invoke(v); }
    }

    public partial class GlobalSettingsHandler : MonoBehaviour
    {
        readonly Dictionary<string, SettingsInstance> settings = new Dictionary<string, SettingsInstance>();
        public SettingsInstance GetSettingsInstance(string key)
        {
            if (!settings.TryGetValue(key, out var s)) settings[key] = s = new SettingsInstance { m_settingsKey = key };
            return s;
        }
    }
}

namespace Landfall.TABS.Services
{
    public interface ITimeService
    {
        float TimeScale { get; }
        void SetState(float timeScale, float duration, bool locked);
        void UnPause();
        void Unlock();
        void ResetAudioMixer();
        void AllowZeroTimeScaleForMultiplayer();
    }
}

namespace Landfall.TABS.GameState
{
    public enum GameStateEnum { MainMenu, Placement, BattleLoading, Battle }

    /// <summary>The game's state: placement and battle, with the listeners it calls on each change.</summary>
    public partial class GameStateManager : MonoBehaviour
    {
        internal static readonly List<GameStateListener> listeners = new List<GameStateListener>();
        public GameStateEnum GameState { get; private set; } = GameStateEnum.MainMenu;
        public void EnterPlacementState()
        {
            GameState = GameStateEnum.Placement;
            foreach (var l in listeners.Where(l => l).ToList()) l.OnEnterPlacementState();
        }
        public void EnterBattleState()
        {
            GameState = GameStateEnum.Battle;
            foreach (var l in listeners.Where(l => l).ToList()) l.OnEnterBattleState();
        }
    }

    public abstract partial class GameStateListener : MonoBehaviour
    {
        protected virtual void Awake() => GameStateManager.listeners.Add(this);
        protected virtual void OnDestroy() => GameStateManager.listeners.Remove(this);
        public abstract void OnEnterPlacementState();
        public abstract void OnEnterBattleState();
    }
}
