// Stand-in for the game's parts of a unit body that the plug-in's unit pass (UManager.SetUnits)
// reads and sets on the vanilla unit bases it pools: eye spawners, mounts, movement, animation,
// snake and stick-weapon tuning, possession cameras, and the values of units, their data, rigs and
// weapons that the pass tunes. Plain holders of their values.
using System;
using Landfall.TABS;
using UnityEngine;

/// <summary>Spawns a unit's googly eyes from eyeObject; eyeSetCurve picks the eye set, each set scales the eyes and pupils.</summary>
public partial class EyeSpawner : MonoBehaviour
{
    [Serializable]
    public partial class EyeSet
    {
        public AnimationCurve allEyesScaleCurve = AnimationCurve.Constant(0f, 1f, 1f);
        public AnimationCurve allPupilSize = AnimationCurve.Constant(0f, 1f, 1f);
    }
    public AnimationCurve eyeSetCurve = AnimationCurve.Constant(0f, 1f, 0f);
    public EyeSet[] eyeSets = new EyeSet[] { new EyeSet() };
}

/// <summary>Makes a melee weapon stick in what it hits, for a time, until a force breaks it off.</summary>
public partial class MeleeWeaponStick : MonoBehaviour
{
    public bool hardStick, walkBackwardsWhenStuck;
    public float time = 1f, breakForce = 1000f;
}

/// <summary>A snake's slithering: the forward and upward forces.</summary>
public partial class SnakeBehaviour : MonoBehaviour
{
    public float slitherForce = 1f, upForce = 1f;
}

/// <summary>How a unit moves: the turn speed and whether it stops to turn.</summary>
public partial class MovementHandler : MonoBehaviour
{
    public float lerpSpeed = 1f;
    public bool stopForTurns = true;
}

/// <summary>A unit's animation, with its speed multiplier.</summary>
public partial class AnimationHandler : MonoBehaviour
{
    public float multiplier = 1f;
}

/// <summary>The joint settings a unit's joints take.</summary>
public partial class SetGlobalJointSettings : MonoBehaviour
{
    public float angularDamper = 1f;
}

/// <summary>The camera a player takes when possessing the unit.</summary>
public partial class PossesionCamera : MonoBehaviour
{
    public Vector3 thirdPersonOffset = new Vector3(0f, 1f, -3f);
}

/// <summary>The force animation a weapon plays as it swings.</summary>
public partial class WeaponForceAnimation : MonoBehaviour { }

/// <summary>Spawns an object where a melee weapon hits.</summary>
public partial class MeleeWeaponSpawn : MonoBehaviour { }

/// <summary>Destroys the objects it lists.</summary>
public partial class DestroyObjects : MonoBehaviour { }

/// <summary>Marks a unit's hip.</summary>
public partial class Hip : MonoBehaviour { }

/// <summary>The game's transform helpers.</summary>
public static partial class GameTransformExtensions
{
    /// <summary>Destroys every child of the transform (at the end of the frame, as Destroy does).</summary>
    public static void DestroyAllChildren(this Transform t)
    {
        foreach (Transform child in t) UnityEngine.Object.Destroy(child.gameObject);
    }
}

public partial class CollisionWeapon
{
    public float teamDamage = 1f, selfDamageMultiplier = 1f;
    public bool playSoundWhenHitNonRigidbodies;
}

public partial class MeleeWeapon
{
    public float curveForce = 1f;
    public string SoundRef = "";
}

public partial class Weapon
{
    public bool randomCooldown;
}

/// <summary>A rider's seat on a vehicle or a mount: how the rider is held, let go of and killed.</summary>
public partial class MountPos
{
    public enum MountType { FIRST_PERSON, THIRD_PERSON, POSSESION }
    public MountType mountType;
    public float jointStrength = 1000f, angularJointStrength = 1000f, letGoAngle = 90f, dropMountWithinRange = 1f;
    public bool neverLetGo, EnableCollision = true, removeArmColliders, killRiderIfVehicleDies, killVehicleIfRiderDies,
        inheritVelocity, LockedLegs, overrideInputDirection, overrideInputFull, disablePossession, giveForwardObjectToRider = true, setGrounded;
}

namespace Landfall.TABS
{
    public partial class Unit
    {
        public float targetingPriorityMultiplier = 1f, fleesWithinThisManyMeters;
        public int level;
        public bool neverStopRunning;
    }

    public partial class DataHandler
    {
        public bool takeFallDamage = true;
    }

    public partial class RigidbodyHolder
    {
        public bool randomizeRigidbodySizes = true;
    }
}

