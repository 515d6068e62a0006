// Stand-in for the parts of the game that the plug-in's unit, health, death and spawn components
// use: more ways to spawn a blueprint, unit targeting tags, rig types, mounts, riders, spawner
// blueprint holders, objects that kill a unit after a time or sink it, frozen rotation, and the
// team-coloured particle marker.
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

namespace Landfall.TABS
{
    /// <summary>Where a pooled unit came from; spawning from a pool hands it over.</summary>
    public partial struct UnitPoolInfo
    {
    }

    public partial class UnitBlueprint
    {
        /// <summary>How units spawned from the blueprint pick their targets.</summary>
        public AI.Components.Tags.IUnitTargetingComponent TargetingComponent;

        /// <summary>Spawns the unit (and its mount) of the team; returns the spawned roots.</summary>
        public GameObject[] Spawn(Vector3 position, Quaternion rotation, Team team, float ma, UnitPoolInfo? poolInfo = null)
        {
            GameObject[] spawned = Spawn(position, rotation, team);
            spawned[0].GetComponentInChildren<Unit>(true).targetingComponent = TargetingComponent;
            return spawned;
        }

        /// <summary>Spawns the unit (and its mount) of the team and hands out the unit.</summary>
        public GameObject[] Spawn(Vector3 position, Quaternion rotation, Team team, out Unit unit, float ma = 1f)
        {
            GameObject[] spawned = Spawn(position, rotation, team, ma);
            unit = spawned[0].GetComponentInChildren<Unit>(true);
            return spawned;
        }
    }

    public partial class Unit
    {
        public bool dead;
        /// <summary>How the unit picks its targets, from its blueprint.</summary>
        public AI.Components.Tags.IUnitTargetingComponent targetingComponent;
    }

    /// <summary>On a rider: the mount position of the vehicle it rides.</summary>
    public partial class Mount : MonoBehaviour
    {
        private MountPos myMountPos;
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
        public enum RigType { humanoid, humanoidLarge, humanoidOld, horse, vehicle, other }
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

/// <summary>Destroys its object once the given seconds have passed.</summary>
public partial class KillAfterSeconds : MonoBehaviour
{
    public float seconds = 5f;
    float elapsed;

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed >= seconds) Destroy(gameObject);
    }
}

public partial class SinkOnDeath : MonoBehaviour
{
    /// <summary>Sinks the body at once: its rigs turn kinematic, it moves down half a metre a second for
    /// three seconds and is then removed.</summary>
    public void Sink()
    {
        DataHandler data = transform.root.GetComponentInChildren<DataHandler>();
        if (data && data.allRigs) data.allRigs.setKinematic(true);
        StartCoroutine(Sinking());
    }

    System.Collections.IEnumerator Sinking()
    {
        for (float sunk = 0f; sunk < 3f; sunk += Time.deltaTime)
        {
            transform.root.position += Vector3.down * 0.5f * Time.deltaTime;
            yield return null;
        }
        Destroy(transform.root.gameObject);
    }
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
