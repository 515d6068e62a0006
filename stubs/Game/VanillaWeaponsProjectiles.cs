// Stand-in for the game's weapon and projectile parts that the plug-in's pass over the vanilla
// prefabs (UManager.SetWeapon, UManager.SetProjectile) reads and sets: the weapons' and projectiles'
// tuning values, the weapon force animation and its steps, the melee spawns and sticks, the sound
// holders, the projectile bounce, rotation, sticks and trails. Mostly plain holders of their values;
// the blink dagger blinks its unit to the target, and Transform.FindChildRecursive searches the
// hierarchy.
using System;
using Landfall.TABS;
using UnityEngine;

public partial class Weapon
{
    public enum PossessionAimingMode { FirstPerson }
    public enum WeaponTargetType { Default }
    public PossessionAimingMode possessionAimingMode;
    public WeaponTargetType m_weaponTargetType;
}

public partial class MeleeWeapon
{
    public float requiredPowerToParry = 1f, attackSpeedM = 1f, directionContiniousLerp = 1f;
    public bool setDirectionContinious, setDirectionContiniousDuringWindup;
    public Vector3 swingDirection = Vector3.forward;
    public AttackEffect[] attackEffects = new AttackEffect[0];
}

public partial class RangeWeapon
{
    public enum SpawnRotation { WithPlayer }
    public float charge, force = 1f, delayPerSpawn, spawnDelay, extraCDInMelee, extraSpreadInMelee, projectileSpeedSpread,
        randomPosition, reloadTime = 1f, shootRecoil = 1f, torsoRecoil = 1f, minRandom, clampRange;
    public int magSize = 1, maxProjectilesPerFrane = 1;
    public bool onlyCountInRange, reTargetPerShot = true, startOnCooldown, useRandomDelay, useSpawnDelayForEveryShot, useTargetingWhenPossessed = true;
    public UnitBlueprint unitToSpawn;
}

public partial class CollisionWeapon
{
    public bool ignoreTeamMates;
}

public partial class Holdable
{
    public bool ignoreDissarm;
}

public partial class ProjectileHit
{
    public string SoundRef = "";
    public float blockPoweredNeeded = 1f, hitStop;
    public int allowedHits = 1;
    public bool stopAditionalHitsOnArmor = true, allowRepeat, stopOnMapHit, destroyOnRefect = true, alwaysHitTeamMates;
}

public partial class RemoveAfterSeconds
{
    public float extraRandom;
}

public partial class Rope
{
    public float lerpSpeed = 1f, dragMultiplier = 1f;
}

public partial class RaycastTrail
{
    public float radius;
    public bool ignoreArmor, useSphereCastOnUnits;
}

public partial class MeleeWeaponAddEffect
{
    public bool ignoreTeamMates = true;
}

public partial class EvilBossSwing
{
    public GameObject spawnedObj;
}

/// <summary>A melee weapon's force animation: the steps it pushes the unit's rigs through as it attacks.</summary>
public partial class WeaponForceAnimation : MonoBehaviour
{
    public SpellAnimation[] animations = { new SpellAnimation() };
    public float immunityTime, upwardsModifier;
}

/// <summary>One step of a force animation: which rig is pushed, how hard, after what delay, along which curves.</summary>
[Serializable]
public partial class SpellAnimation
{
    public enum AnimationRig { Feet, Torso }
    public AnimationCurve rangeMultiplierCurve = AnimationCurve.Constant(0f, 1f, 1f);
    public AnimationCurve rigAnimationCurve = AnimationCurve.Constant(0f, 1f, 1f);
    public AnimationRig animationRig;
    public bool setDirectionContinious;
    public RangeWeapon.SpawnRotation animationDirection;
    public float animationDelay, rigAnimationForce;
}

public partial class MeleeWeaponSpawn
{
    public enum Pos { Top, Middle, Bottom }
    public Pos pos;
}

public partial class CollisionSound : MonoBehaviour { public string SoundEffectRef = ""; }
public partial class ProjectileSound : MonoBehaviour { public string SoundRef = ""; }
public partial class ProjectileBounce : MonoBehaviour { public float minVel = 1f, maxBounce = 1f, minBounce = 1f; }
public partial class AddUnitEffectToTarget : MonoBehaviour { }
public partial class Whip : MonoBehaviour { public float midGrav, topGrav; }
public partial class StickPosition : MonoBehaviour { public float radius; public bool lockRotation; }
public partial class ProjectileRotate : MonoBehaviour { public bool self; }
public partial class LightCurve : MonoBehaviour { public AnimationCurve curve = AnimationCurve.Constant(0f, 1f, 1f); }
public partial class ChainLightning : MonoBehaviour { public bool disableIfNoTarget = true, onlyTargetAlive = true, spawnMore; }
public partial class TrailRendererOverTime : MonoBehaviour { public float time = 1f; }
public partial class PushStick : MonoBehaviour { public float force = 1f, lowMass = 1f; }
public partial class PullStick : MonoBehaviour { public float maxDistance = 1f; }
public partial class MeleeWeaponDissarm : MonoBehaviour { }
public partial class LoopHandler : MonoBehaviour { }
public partial class LineEffect : MonoBehaviour { public float damageMultiplier = 1f, t = 1f; }
public partial class Compensation : MonoBehaviour { public float forwardCompensation = 1f, upwardsRangeCompensation = 1f; }
public partial class WarMachineSounds : MonoBehaviour { }
public partial class SurfaceBlock : MonoBehaviour { }
public partial class ShowProjectile : MonoBehaviour { }
public partial class MovingWeaponPart : MonoBehaviour { public float m_force = 1f; }
public partial class MeleeWeaponMultiplierPoint : MonoBehaviour { public float multiplier = 1f; }
public partial class HarpoonLoop : MonoBehaviour { }
public partial class CollisionDamage : MonoBehaviour { }
public partial class AddTargetableEffect : MonoBehaviour { public UnitEffectBase EffectPrefab; }

/// <summary>The dagger's attack effect: blinks the weapon's unit to the target.</summary>
public partial class BlinkDagger : AttackEffect
{
    public override void DoEffect(Rigidbody target, Vector3 targetDir)
    {
        Weapon weapon = GetComponentInParent<Weapon>() ?? GetComponentInChildren<Weapon>();
        DataHandler data = weapon ? weapon.connectedData : null;
        BlinkEffect.Blink(data, target, weapon);
    }
}

public static partial class GameTransformExtensions
{
    /// <summary>The first descendant of the transform (depth first, children in order) with the name, or null.</summary>
    public static Transform FindChildRecursive(this Transform t, string name)
    {
        foreach (Transform child in t)
        {
            if (child.name == name) return child;
            Transform found = child.FindChildRecursive(name);
            if (found != null) return found;
        }
        return null;
    }
}


public partial class CodeAnimation : MonoBehaviour
{
    public bool loopIn;
}

public partial class WeaponForceAnimation { }

public partial class MeleeWeaponSpawn : MonoBehaviour
{
    public GameObject objectToSpawn;
}


public partial class SetTeamColorOnStart : MonoBehaviour { }
public partial class Rotate : MonoBehaviour { }

