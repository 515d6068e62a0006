// Stand-in for the game's parts that the second half of the unit family (ConjoinedBody ..
// GameObjectMapper) reads: a flying unit's wings, a rider's mount, the map's settings, team-coloured
// material slots, the objects a projectile spawns where it hits, and the blueprint's spawn with a
// size and pool entry.
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

/// <summary>A flying unit's wings: the flight curve (height over distance) and its cached last key.</summary>
public partial class Wings : MonoBehaviour
{
    public AnimationCurve flightCurve = new AnimationCurve(new Keyframe(0f, 5f));
    Keyframe flightCurveLastKeyFrame = new Keyframe(0f, 5f);
}

/// <summary>On a rider: the place on its vehicle (a MountPos in the vehicle's body) it is mounted on.</summary>
public partial class Mount : MonoBehaviour
{
    MountPos myMountPos;
}

/// <summary>A team-coloured material slot of the renderer on this object.</summary>
public partial class TeamColor : MonoBehaviour
{
    public int materialID;
    public Material redMaterial, blueMaterial;

    /// <summary>Puts the team's material in the slot.</summary>
    public void SetTeamColor(Team team)
    {
        Renderer r = GetComponent<Renderer>();
        if (!r) return;
        Material[] mats = r.sharedMaterials;
        if (materialID < 0 || materialID >= mats.Length) return;
        mats[materialID] = team == Team.Red ? redMaterial : blueMaterial;
        r.sharedMaterials = mats;
    }
}

/// <summary>An object a projectile spawns where it hits.</summary>
[Serializable]
public partial class ObjectToSpawn
{
    public GameObject objectToSpawn;
}

public partial class ProjectileHit
{
    public ObjectToSpawn[] objectsToSpawn = new ObjectToSpawn[0];

    /// <summary>Spawns each of objectsToSpawn at the hit point, of the projectile's team.</summary>
    void SpawnObjects(HitData hit)
    {
        foreach (ObjectToSpawn o in objectsToSpawn.Where(o => o != null && o.objectToSpawn))
        {
            GameObject go = Instantiate(o.objectToSpawn, hit.point, transform.rotation);
            TeamHolder.AddTeamHolder(go, gameObject);
        }
    }
}

namespace Landfall.TABS
{
    /// <summary>The loaded map's settings: the live one is the Instance.</summary>
    public partial class MapSettings : MonoBehaviour
    {
        public static MapSettings Instance => FindObjectOfType<MapSettings>();
        public Material mapGroundMaterial;
    }
}

namespace Landfall.TABS
{
    public partial class UnitBlueprint
    {
        /// <summary>Spawns the unit (and its mount) of the team, scaled by sizeMultiplier; the pool entry is not used by the stand-in.</summary>
        public GameObject[] Spawn(Vector3 position, Quaternion rotation, Team team, float sizeMultiplier, object poolInfo = null)
        {
            GameObject[] spawned = Spawn(position, rotation, team);
            spawned[0].transform.localScale *= sizeMultiplier;
            return spawned;
        }
    }
}
