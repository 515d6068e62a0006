// Stand-in for the game's parts that the second half of the unit family (ConjoinedBody ..
// GameObjectMapper) reads: a flying unit's wings, the map's settings and the objects a projectile
// spawns where it hits.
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
