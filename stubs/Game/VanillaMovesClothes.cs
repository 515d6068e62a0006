// Stand-in for the game's combat-move and clothing parts that UManager.SetCombatMove and
// UManager.SetClothes read and set on the vanilla prefabs: dodges, blocks, parries, spawners,
// conditional events, wings, body-part followers, googly-eye spawners. Plain holders of the
// values the plug-in tunes, except SetTeamColorOnStart, which colours its item on Start.
using System;
using System.Collections.Generic;
using Landfall.TABS;
using UnityEngine;
using UnityEngine.Events;

/// <summary>A dodge move: its moves (each a force), their speed, strength and range.</summary>
public partial class DodgeMove : MonoBehaviour
{
    public CombatMoveDataInstance[] moves = { new CombatMoveDataInstance(), new CombatMoveDataInstance() };
    public float animationSpeed = 1f, forceMultiplier = 1f, maxRange = 5f;
}

/// <summary>One move of a dodge: its force and whether it keeps turning towards its target.</summary>
[Serializable]
public partial class CombatMoveDataInstance
{
    public float force = 1f;
    public bool setDirectionContiniouiouss;
}

/// <summary>Spawns objectToSpawn numberToSpawn times, timeBetweenSpawns apart, with a spread.</summary>
public partial class SpawnObject : MonoBehaviour
{
    public GameObject objectToSpawn;
    public int numberToSpawn = 1;
    public float timeBetweenSpawns, spread, maxRandom = 1f;
    public bool useRandom, useAlternatingSpawnPos, followMe;
}

/// <summary>A flying unit's wings: the flight force, height and its variation, the wing animators.</summary>
public partial class Wings : MonoBehaviour
{
    public float flightForce = 1f, heightVariance = 1f, rotationTorque = 1f, variationSpeed = 1f, legForceMultiplier = 1f;
    public Animator animator1, animator2;
}

/// <summary>A reaper's wings.</summary>
public partial class ReaperWings : MonoBehaviour { }

namespace Landfall.TABS
{
    /// <summary>The cost an item adds to its unit.</summary>
    public partial class Cost : MonoBehaviour { }
}

public partial class BlockMove
{
    public bool reflect, blockFriendlyProjectiles;
    public float blockPower = 1f, blockAngle = 90f, blockMoveImpulse = 1f, goodReflectChance = 0.5f, timeBetweenMeleeBlocks = 0.5f;
    public int projectilesPerBlock = 1;
}

public partial class CollisionWeapon
{
    public float screenShakeMultiplier = 1f;
    public bool hitFasterAfterDealDamage;
}

public partial class Explosion
{
    public bool onlyTeamMates;
    public float stopAttacksFor;
}

public partial class GoToBodyPart
{
    public bool playOnStart;
}

public partial class GooglyEye
{
    public float drag = 1f, spring = 1f, inheritedMovement = 1f;
    public Vector3 velocity;
}

public partial class PlaySoundEffect
{
    public string SoundRef;
}

/// <summary>Scales the speed of the animation on its object.</summary>
public partial class AnimationSpeedMultiplier : MonoBehaviour
{
    public float speed = 1f;
}

/// <summary>Adds an effect to its own unit.</summary>
public partial class AddEffectToSelf : MonoBehaviour
{
    public UnitEffectBase EffectPrefab;
}

/// <summary>A force the object gets.</summary>
public partial class AddForce : MonoBehaviour
{
    public float force = 1f;
}

/// <summary>The poof an assassin leaves.</summary>
public partial class AssassinPoofEffect : MonoBehaviour
{
    public bool useRandom;
}

/// <summary>A code-driven animation, with its speed.</summary>
public partial class CodeAnimation : MonoBehaviour
{
    public float animationSpeed = 1f;
}

/// <summary>One condition of a conditional event: what it counts, against which value, how often.</summary>
[Serializable]
public partial class EventCondition
{
    public enum ConditionType { Distance, Health, TotalHealthPercentLost, UnitCount }
    public enum RangeType { AttackRange, RealRange }
    public enum ValueType { Percent, Total }
    public enum WhichRange { Target, Owner }
    public ConditionType conditionType;
    public RangeType rangeType;
    public ValueType valueType;
    public WhichRange whichRange;
    public float value, cooldownRange, counter, extraRandomCooldown;
    public bool alwaysResetCounter, startOnCD, onlyCountWhenUnitInRange = true;
}

/// <summary>A move's trigger: events, each with its conditions and delay (by default one event of three conditions).</summary>
public partial class ConditionalEvent : MonoBehaviour
{
    [Serializable]
    public partial class ConditionalEventInstance
    {
        public EventCondition[] conditions = new EventCondition[0];
        public float delay;
    }
    public ConditionalEventInstance[] events =
    {
        new ConditionalEventInstance { conditions = new[] { new EventCondition(), new EventCondition(), new EventCondition() } }
    };
    public bool controllableByPlayer = true, ignoreDead, isStunnable;
    public float extraRange = 1f;
}

/// <summary>The cooldown of a move.</summary>
public partial class Cooldown : MonoBehaviour
{
    public float cooldown = 1f;
}

/// <summary>Runs its event after a delay.</summary>
public partial class DelayEvent : MonoBehaviour
{
    public float delay = 1f;
}

/// <summary>Destroys its root object.</summary>
public partial class DestroyRootObject : MonoBehaviour { }

/// <summary>Spawns the googly eyes of a head item.</summary>
public partial class EyeSpawner : MonoBehaviour
{
    public GameObject eyeObject;
    public bool randomizeEyes = true;
}

/// <summary>Follows a transform.</summary>
public partial class FollowTransform : MonoBehaviour { }

/// <summary>A parry: its force, power and sound.</summary>
public partial class Parry : MonoBehaviour
{
    public float force = 1f, parryPower = 1f;
    public string soundRef;
}

/// <summary>Pulls its rigidbody towards a body part of its unit.</summary>
public partial class PhysicsFollowBodyPart : MonoBehaviour
{
    public enum TargetPart { Head, Body, Hip, LeftFoot, RightFoot, LeftLowLeg, RightLowLeg, LeftShoulder, RightShoulder, Weapon1, Weapon2 }
    public TargetPart targetPart;
    public float force = 1f, angularForce = 1f, drag = 1f;
    public bool useCenterOfMass;
}

/// <summary>A riposte: the seconds before its attack.</summary>
public partial class Riposte : MonoBehaviour
{
    public float secondsTilAttack = 1f;
}

/// <summary>Parents its object.</summary>
public partial class SetParent : MonoBehaviour { }

/// <summary>Gives its item's TeamColor slots the colour of the team of the unit it sits in, on Start.</summary>
public partial class SetTeamColorOnStart : MonoBehaviour
{
    void Start()
    {
        Unit unit = transform.root.GetComponentInChildren<Unit>();
        TeamHolder holder = transform.root.GetComponentInChildren<TeamHolder>();
        if (!unit && !holder) return;
        Team team = unit ? unit.Team : holder.team;
        foreach (TeamColor tc in GetComponentsInChildren<TeamColor>()) tc.SetTeamColor(team);
    }
}

/// <summary>A spin move: its direction, force and start/end events.</summary>
public partial class SpinToWinBehaviour : MonoBehaviour
{
    public enum SpinDirection { left, right }
    public SpinDirection spinDir;
    public float spinForce = 1f;
    public UnityEvent turnadoStartEvent = new UnityEvent(), turnadoEndEvent = new UnityEvent();
}

/// <summary>Spooky swords: the curve of their throw.</summary>
public partial class SpookySwords : MonoBehaviour
{
    public AnimationCurve throwCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f));
}

/// <summary>Pushes a target from a surface.</summary>
public partial class SurfaceAddForceToTarget : MonoBehaviour { }

/// <summary>A blocking surface.</summary>
public partial class SurfaceBlock : MonoBehaviour { }

/// <summary>Scrolls its material's texture.</summary>
public partial class UVAnimation : MonoBehaviour
{
    public Vector2 offsetPerFrame;
}

/// <summary>Keeps its unit standing for some seconds.</summary>
public partial class UnitDontFallForSeconds : MonoBehaviour { }

/// <summary>Keeps its unit from taking damage for some seconds.</summary>
public partial class UnitDontTakeDamageForSeconds : MonoBehaviour
{
    public float seconds = 1f;
}

/// <summary>Stops its unit walking for a while.</summary>
public partial class UnitDontWalkFor : MonoBehaviour { }

/// <summary>Spawns units of a blueprint, with a poof.</summary>
public partial class UnitSpawner : MonoBehaviour
{
    public UnitBlueprint unitBlueprint;
    public GameObject poofEffect;
    public int amountToSpawn = 1;
    public bool addRemoveAfterSecons = true, switchIfRanged, transferHp = true;
}

/// <summary>Unparents its object.</summary>
public partial class Unparent : MonoBehaviour { }

/// <summary>A vampire's bite.</summary>
public partial class VapireBite : MonoBehaviour { }
