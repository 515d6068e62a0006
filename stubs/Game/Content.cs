// Stand-in for the game's content: the content database with its factions, units and prefabs,
// the save loader and workshop loader services, and the game's boot.
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

namespace Landfall.TABS
{
    public partial class Faction : ScriptableObject
    {
        public DatabaseEntity Entity = new DatabaseEntity();
        public Color m_FactionColor = Color.white;
        public int index;
        public UnitBlueprint[] Units = new UnitBlueprint[0];
        public bool m_displayFaction = true;
    }
}

// The save loader service is in the global namespace, as the game keeps it.
public partial interface ISaveLoaderService
{
    bool HasUnlockedSecret(string secret);
    void UnlockSecret(string secret);
}

/// <summary>The player's save: it starts with nothing unlocked.</summary>
public partial class SaveLoaderService : ISaveLoaderService
{
    readonly HashSet<string> unlockedSecrets = new HashSet<string>();
    public bool HasUnlockedSecret(string secret) => unlockedSecrets.Contains(secret);
    public void UnlockSecret(string secret) => unlockedSecrets.Add(secret);
}

namespace Landfall.TABS.Workshop
{
    public enum WorkshopContentType { Blueprint }
    public partial class CustomContentLoaderModIO
    {
        public int refreshes;
        public void QuickRefresh(WorkshopContentType type) => refreshes++;
    }
}

namespace DM
{
    /// <summary>The game's database: factions, unit blueprints and prefabs (weapons, projectiles,
    /// moves, props, effects, explosions, unit bases), each registered under its id.</summary>
    public partial class LandfallContentDatabase
    {
        public readonly List<Faction> Factions = new List<Faction>();
        public readonly List<UnitBlueprint> UnitBlueprints = new List<UnitBlueprint>();
        public readonly Dictionary<DatabaseID, UnityEngine.Object> Assets = new Dictionary<DatabaseID, UnityEngine.Object>();
        public void AddFaction(Faction f) { if (!Factions.Contains(f)) Factions.Add(f); }
        public void AddUnit(UnitBlueprint u) { if (!UnitBlueprints.Contains(u)) UnitBlueprints.Add(u); }
    }

    public partial class ContentDatabase
    {
        static ContentDatabase instance;
        public LandfallContentDatabase LandfallContentDatabase { get; } = new LandfallContentDatabase();
        public static ContentDatabase Instance() => instance ?? (instance = new ContentDatabase());
    }
}

namespace Landfall.TABS
{
    /// <summary>
    /// The game's vanilla content that the plug-in names, read from the plain data file content.txt
    /// and built into prefabs when the game boots, and the boot itself.
    /// </summary>
    public static partial class GameContent
    {
        public static readonly List<(string category, string name, UnityEngine.Object prefab)> Prefabs = new List<(string, string, UnityEngine.Object)>();
        static bool booted;

        /// <summary>Boots the game: content first; the service locator comes a few frames after start, as in the game.</summary>
        public static void Boot()
        {
            if (booted) return;
            booted = true;
            BuildContent();
            RegisterScenes();
            var boot = new GameObject("GameBoot").AddComponent<GameBoot>();
            UnityEngine.Object.DontDestroyOnLoad(boot.gameObject);
        }

        static partial void BuildContent();
    }

    /// <summary>The game's start-up object: after a few frames it brings up the service locator and its services.</summary>
    public partial class GameBoot : MonoBehaviour
    {
        public int framesBeforeServices = 3;
        System.Collections.IEnumerator Start()
        {
            for (int i = 0; i < framesBeforeServices; i++) yield return null;
            var go = new GameObject("ServiceLocator");
            DontDestroyOnLoad(go);
            go.AddComponent<ServiceLocator>();
            ServiceLocator.AddService<ISaveLoaderService>(new SaveLoaderService());
            ServiceLocator.AddService(new Landfall.TABS.Workshop.CustomContentLoaderModIO());
            ServiceLocator.AddService(go.AddComponent<SoundPlayer>());
            ServiceLocator.AddService(go.AddComponent<ParticlePlayer>());
            ServiceLocator.AddService(go.AddComponent<ProjectilesSpawnManager>());
            ServiceLocator.AddService(go.AddComponent<GlobalSettingsHandler>());
            ServiceLocator.AddService(go.AddComponent<Landfall.TABS.GameState.GameStateManager>());
            ServiceLocator.AddService<Landfall.TABS.Services.ITimeService>(new TimeService { runner = this });
            ServiceLocator.AddService(go.AddComponent<Landfall.TABS.GameMode.GameModeService>());
        }
    }

    /// <summary>The game's time service: it drives the engine's time scale.</summary>
    public partial class TimeService : Landfall.TABS.Services.ITimeService
    {
        public float TimeScale => Time.timeScale;
        public bool allowZeroTimeScaleForMultiplayer;
        public void AllowZeroTimeScaleForMultiplayer() => allowZeroTimeScaleForMultiplayer = true;
        public bool locked;
        /// <summary>Runs the countdowns of timed states.</summary>
        public MonoBehaviour runner;
        int states;

        /// <summary>Sets the time scale; a state with a duration ends after that many real seconds, unless another came since.</summary>
        public void SetState(float timeScale, float duration, bool locked)
        {
            Time.timeScale = timeScale;
            this.locked = locked;
            int state = ++states;
            if (duration > 0f && runner) runner.StartCoroutine(EndState(state, duration));
        }

        System.Collections.IEnumerator EndState(int state, float duration)
        {
            yield return new WaitForSecondsRealtime(duration);
            if (state == states) { Time.timeScale = 1f; locked = false; }
        }
        public void UnPause() { if (Time.timeScale == 0f) Time.timeScale = 1f; }
        public void Unlock() => locked = false;
        public void ResetAudioMixer() { }
    }
}
