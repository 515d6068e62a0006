// Stand-in for the game's parts that the battle-state listeners use: the game mode service with
// its current game mode (win conditions and the declared winner), spawning a blueprint at a size
// or with the spawned unit handed back.
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

namespace Landfall.TABS.GameMode
{
    /// <summary>Serves the game mode the battle runs under.</summary>
    public partial class GameModeService : MonoBehaviour
    {
        public GameMode CurrentGameMode = new GameMode();
    }

    /// <summary>A game mode: its win conditions, and the winner once one is declared.</summary>
    public partial class GameMode
    {
        public WinConditionPropagator WinConditionPropagator = new WinConditionPropagator();
        public Team? Winner;
        public string WinnerMessage;
        public event Action<Team, string> WinnerDecided;
        public void OnWinnerDecided(Team team, string message)
        {
            WinnerDecided?.Invoke(team, message);
        }
        public void DecideWinner(Team team, string message)
        {
            Winner = team;
            WinnerMessage = message;
        }
    }

    /// <summary>The win conditions a battle checks; cleared, none is left to decide a winner.</summary>
    public partial class WinConditionPropagator
    {
        public readonly List<string> winConditions = new List<string> { "AllEnemiesDead" };
        public void ClearAllWinConditions() => winConditions.Clear();
    }
}

namespace Landfall.TABS
{
    public partial class UnitBlueprint
    {
        /// <summary>Spawns the unit of the team, its size scaled by sizeMultiplier.</summary>
        public GameObject[] Spawn(Vector3 position, Quaternion rotation, Team team, float sizeMultiplier, object poolInfo = null)
        {
            GameObject[] spawned = Spawn(position, rotation, team);
            spawned[0].transform.localScale *= sizeMultiplier;
            return spawned;
        }

        /// <summary>Spawns the unit of the team, scaled by sizeMultiplier, with its mount when asked; hands out the unit.</summary>
        public GameObject[] Spawn(Vector3 position, Quaternion rotation, Team team, out Unit unit, float sizeMultiplier = 1f, bool isNetworked = false, bool spawnMount = true, int unitID = 0, object poolInfo = null)
        {
            UnitBlueprint mount = Mount;
            if (!spawnMount) Mount = null;
            GameObject[] spawned;
            try { spawned = Spawn(position, rotation, team); }
            finally { Mount = mount; }
            spawned[0].transform.localScale *= sizeMultiplier;
            unit = spawned[0].GetComponentInChildren<Unit>();
            return spawned;
        }
    }
}

/// <summary>Marks a unit's head.</summary>
public partial class Head : MonoBehaviour { }

/// <summary>The camera's shake: it adds up the forces it is given.</summary>
public partial class ScreenShake : MonoBehaviour
{
    public static ScreenShake Instance;
    public Vector3 shake;
    public int forces;
    void Awake() => Instance = this;
    public void AddForce(Vector3 force, Vector3 position)
    {
        shake += force;
        forces++;
    }
}

/// <summary>Colours its renderers with the material of a team.</summary>
public partial class TeamColor : MonoBehaviour
{
    public Material redMaterial, blueMaterial;
    /// <summary>The renderer's material slot that takes the team's material.</summary>
    public int materialID;
    public void SetTeamColor(Team team)
    {
        Material m = team == Team.Red ? redMaterial : blueMaterial;
        foreach (Renderer r in GetComponents<Renderer>())
        {
            Material[] mats = r.sharedMaterials;
            if (mats.Length <= materialID) System.Array.Resize(ref mats, materialID + 1);
            mats[materialID] = m;
            r.sharedMaterials = mats;
        }
    }
}

public partial class SpellTarget
{
    /// <summary>The rigidbody a spell or a homing projectile goes for.</summary>
    public Rigidbody rig;
}

/// <summary>Kills its unit after the given seconds.</summary>
public partial class KillAfterSeconds : MonoBehaviour
{
    public float seconds = 1f;
    float elapsed;
    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < seconds) return;
        DataHandler data = transform.root.GetComponentInChildren<DataHandler>();
        if (data && !data.Dead) data.healthHandler.Die();
        enabled = false;
    }
}

/// <summary>Keeps its object on a body part of the unit it sits in.</summary>
public partial class GoToBodyPart : MonoBehaviour
{
    public enum TargetPart { MainRig, Head, Torso, Hip, RightHand, LeftHand, Body, LeftShoulder, RightShoulder, LeftElbow, RightElbow, LeftKnee, RightKnee, LeftLowerLeg, Weapon1, Weapon2 }
    public TargetPart targetPart;
    void Update()
    {
        DataHandler data = transform.root.GetComponentInChildren<DataHandler>();
        if (!data) return;
        Transform part = targetPart == TargetPart.Head ? data.head : targetPart == TargetPart.Torso ? data.torso : targetPart == TargetPart.Hip ? data.hip
            : targetPart == TargetPart.RightHand ? data.rightHand : targetPart == TargetPart.LeftHand ? data.leftHand : data.mainRig ? data.mainRig.transform : null;
        if (part) transform.position = part.position;
    }
}

/// <summary>On a hitting object: in the game, the unit it hits lets go of what it holds; here a plain marker.</summary>
public partial class Disarm : MonoBehaviour
{
}

// RemoveAfterSeconds, SinkOnDeath and FootSupport are in UnitEffectsFamily.cs; the battle-state
// listeners also start a sinking by hand.
public partial class SinkOnDeath
{
    public void Sink() => sinceDeath = 0f;
}

/// <summary>The game's aim compensation on a projectile; the plug-in copies it from a vanilla projectile.</summary>
public partial class Compensation : MonoBehaviour { }
