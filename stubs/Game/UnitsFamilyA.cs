// Stand-in for the parts of the game that the plug-in's unit, health, death and spawn components
// use: a blueprint's targeting, unit targeting tags, rig types, riders, spawner blueprint
// holders, frozen rotation, and the team-coloured particle marker (the spawn overloads,
// KillAfterSeconds and SinkOnDeath are in BattleStateFamily.cs and UnitEffectsFamily.cs, the
// seating of riders in Mounting.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

namespace Landfall.TABS
{
    public partial class UnitBlueprint
    {
        /// <summary>How units spawned from the blueprint pick their targets.</summary>
        public AI.Components.Tags.IUnitTargetingComponent TargetingComponent;
    }

    public partial class Unit
    {
        public bool dead;
    }

    /// <summary>On a unit that carries riders: the rider objects it spawned with.</summary>
    public partial class RiderHolder : MonoBehaviour
    {
        public List<GameObject> riders = new List<GameObject>();
    }

    /// <summary>The effect object a unit shows when it is placed.</summary>
    public partial class PlacementSpawnEffects : MonoBehaviour
    {
    }
}

namespace Landfall.TABS.AI.Components.Tags
{
    public partial interface IUnitTargetingComponent { }

    /// <summary>Targeting tag: the unit goes for the friendly unit with the least health.</summary>
    public partial struct FriendlyLeastHealthTargeting : IUnitTargetingComponent { }
}

namespace Stitcher
{
    public partial class TransformCatalog
    {
        public enum RigType { humanoid, humanoidLarge, humanoidOld }
    }
}

/// <summary>On the ice giant's unit base.</summary>
public partial class IceGiant : MonoBehaviour
{
}

/// <summary>On a unit that spawns others: the blueprint it spawns from.</summary>
public partial class SpawnerBlueprintHolder : MonoBehaviour
{
    public UnitBlueprint unitBlueprint;
}

/// <summary>Keeps its object's world rotation as it was when it started.</summary>
public partial class FreezeRotation : MonoBehaviour
{
    Quaternion frozen;
    void Start() => frozen = transform.rotation;
    void LateUpdate() => transform.rotation = frozen;
}

/// <summary>Marks a particle system that takes its team's colour.</summary>
public partial class ParticleTeamColor : MonoBehaviour
{
}

public partial class Weapon
{
    public bool isRange;
}

public partial class CollisionWeapon
{
    public float onImpactForce = 1f;
}
