// Stand-in for the game's parts that the battle-state listeners use: the game mode service with
// its current game mode (win conditions and the declared winner), the head marker, the screen
// shake, team colours, a spell's target rig, and the rope parts of EXP_CombatMoves.cs.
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
        public Team? Winner, AnnouncedWinner;
        public string WinnerMessage;
        public void OnWinnerDecided(Team team, string message)
        {
            AnnouncedWinner = team;
            WinnerMessage = message;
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
    public void SetTeamColor(Team team)
    {
        Material m = team == Team.Red ? redMaterial : blueMaterial;
        foreach (Renderer r in GetComponents<Renderer>()) r.sharedMaterial = m;
    }
}

public partial class SpellTarget
{
    /// <summary>The rigidbody a spell or a homing projectile goes for.</summary>
    public Rigidbody rig;
}

/// <summary>Keeps its object on a body part of the unit it sits in.</summary>
public partial class GoToBodyPart : MonoBehaviour
{
    public enum TargetPart { MainRig, Head, Torso, Hip, RightHand, LeftHand }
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

/// <summary>The game's disarm effect on a hitting object; the plug-in only removes it.</summary>
public partial class Disarm : MonoBehaviour { }
