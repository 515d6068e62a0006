// Stand-in for the game's parts that the plug-in's effect and explosion pass (UManager.SetEffects,
// UManager.SetExplosion) reads and sets on the vanilla effect and explosion prefabs: the unit effects
// (damage over time, potion, fear, assassinate, ice arrow, attack speed over time), the effect helpers
// (delays, counters, screen shake, spell sequences, body freezes, spawners), and the explosion's
// force settings. Sound, screen shake and animation parts are plain holders of their values.
using System;
using System.Collections.Generic;
using Landfall.TABS;
using UnityEngine;

/// <summary>Helpers of the unit effects below: the unit an effect sits on (effects are added as children of the unit).</summary>
static class VanillaEffectTarget
{
    public static DataHandler Of(Component c) => c.transform.root.GetComponentInChildren<DataHandler>();
}

/// <summary>Damage over time: each stack deals damagePerStack (times damageMultiplier) a second for effectTime
/// seconds and pushes the unit by forcePerStack; a ping adds a stack and restarts the time.</summary>
public partial class DamageOverTimeEffect : UnitEffectBase
{
    public float damagePerStack = 10f, effectTime = 3f, effectDuration = 3f, forcePerStack;
    public bool ShouldSkipDeadTests;
    public UnitColorInstance color = new UnitColorInstance();
    public AnimationCurve colorCurve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
    int stacks;
    float sinceApplied;

    public override void DoEffect() { stacks = 1; sinceApplied = 0f; Push(); }
    public override void Ping() { stacks++; sinceApplied = 0f; Push(); }

    void Push()
    {
        DataHandler d = VanillaEffectTarget.Of(this);
        if (d && d.mainRig && forcePerStack != 0f) d.mainRig.AddForce(Vector3.up * forcePerStack, ForceMode.Acceleration);
    }

    void Update()
    {
        if (stacks == 0 || sinceApplied >= effectTime) return;
        sinceApplied += Time.deltaTime;
        DataHandler d = VanillaEffectTarget.Of(this);
        if (d && (ShouldSkipDeadTests || !d.Dead) && d.healthHandler)
            d.healthHandler.TakeDamage(damagePerStack * damageMultiplier * stacks * Time.deltaTime, Vector3.zero);
    }
}

/// <summary>A potion's mark: colours the unit with its colour while it lasts.</summary>
public partial class PotionEffect : UnitEffectBase
{
    public UnitColorInstance color = new UnitColorInstance();
    public override void DoEffect() => Ping();
    public override void Ping()
    {
        DataHandler d = VanillaEffectTarget.Of(this);
        UnitColorHandler ch = d ? d.GetComponentInChildren<UnitColorHandler>() ?? d.transform.root.GetComponentInChildren<UnitColorHandler>() : null;
        if (ch) ch.SetColor(color, 1f);
    }
}

/// <summary>Fear: pushes the unit back (force times multiplier) and damages it by damageMultiplier.</summary>
public partial class FearEffect : UnitEffectBase
{
    public float force = 500f, torque = 500f, multiplier = 1f;
    public override void DoEffect() => Ping();
    public override void Ping()
    {
        DataHandler d = VanillaEffectTarget.Of(this);
        if (!d || d.Dead) return;
        if (d.mainRig) d.mainRig.AddForce(-d.transform.root.forward * force * multiplier, ForceMode.Acceleration);
        if (d.healthHandler && damageMultiplier != 0f) d.healthHandler.TakeDamage(damageMultiplier, Vector3.zero);
    }
}

/// <summary>Assassinate: each application deals damagePerStack (times damageMultiplier) at once.</summary>
public partial class AssassEffect : UnitEffectBase
{
    public float damagePerStack = 50f;
    public override void DoEffect() => Ping();
    public override void Ping()
    {
        DataHandler d = VanillaEffectTarget.Of(this);
        if (d && d.healthHandler) d.healthHandler.TakeDamage(damagePerStack * damageMultiplier, Vector3.zero);
    }
}

/// <summary>The ice arrow's frost: each application adds amount; at effectAmount the unit freezes (its rigs held).</summary>
public partial class Effect_IceArrow : UnitEffectBase
{
    public float amount = 50f, effectAmount = 100f;
    float current;
    bool frozen;
    public bool ShouldSkipDeadTests;
    public Material iceMaterial;
    public Color fostColor = Color.cyan;
    public UnitColorInstance color = new UnitColorInstance();
    public override void DoEffect() => Ping();
    public override void Ping()
    {
        DataHandler d = VanillaEffectTarget.Of(this);
        if (!d || (!ShouldSkipDeadTests && d.Dead)) return;
        current += amount;
        if (current >= effectAmount && !frozen)
        {
            frozen = true;
            if (d.allRigs) foreach (Rigidbody r in d.allRigs.AllRigs) r.isKinematic = true;
        }
    }
}

/// <summary>Attack speed over time: each application adds attackSpeedToAdd to the unit's attack speed; the bonus
/// decays by decaySpeed a second (scaled by scalingDecaySpeed as it goes).</summary>
public partial class AttackSpeedOverTimeEffect : UnitEffectBase
{
    public float attackSpeedToAdd = 1f, decaySpeed = 1f, scalingDecaySpeed = 1f;
    float bonus;
    float decayFor;
    public override void DoEffect() => Ping();
    public override void Ping() { Apply(attackSpeedToAdd); decayFor = 0f; }
    void Apply(float delta)
    {
        DataHandler d = VanillaEffectTarget.Of(this);
        WeaponHandler wh = d ? d.weaponHandler ?? d.transform.root.GetComponentInChildren<WeaponHandler>() : null;
        bonus += delta;
        if (wh) wh.attackSpeedMultiplier += delta;
    }
    void Update()
    {
        if (bonus <= 0f) return;
        decayFor += Time.deltaTime;
        Apply(-Mathf.Min(bonus, (decaySpeed + scalingDecaySpeed * decayFor) * Time.deltaTime));
    }
}

/// <summary>Shakes the screen when the effect spawns (no screen in the stand-in: it keeps its values).</summary>
public partial class AddScreensShake : MonoBehaviour
{
    public enum ShakeDirection { Random, Horizontal, Vertical }
    public float amount = 1f;
    public ShakeDirection shakeDirection;
}

/// <summary>Fires events a number of times.</summary>
public partial class CountEvent : MonoBehaviour { }

/// <summary>Puts the object on the ground below it (the first collider on mapMask under it) when it starts.</summary>
public partial class GoToGround : MonoBehaviour
{
    public LayerMask mapMask;
    void Start()
    {
        if (Physics.Raycast(transform.position + Vector3.up * 50f, Vector3.down, out RaycastHit hit, 500f, mapMask)) transform.position = hit.point;
    }
}

/// <summary>The code-driven animation of an effect (a holder of its animations and speed).</summary>
public partial class CodeAnimation : MonoBehaviour
{
    public bool useTimeScale;
    public CodeAnimationInstance[] animations = { new CodeAnimationInstance() };
}
[Serializable] public partial class CodeAnimationInstance { }

/// <summary>A spell that strikes a sequence of instances, spacing metres apart.</summary>
public partial class SpellSequence : MonoBehaviour
{
    public float spacing = 5f;
    public SpellSequenceInstance[] instances = { new SpellSequenceInstance() };
}
[Serializable] public partial class SpellSequenceInstance { }

public partial class SpellTarget
{
    public float damageMultiplier = 1f, distance = 5f;
}

/// <summary>Spins its object (a holder of its settings).</summary>
public partial class Rotate : MonoBehaviour
{
    public float randomMultiplier = 1f;
    public bool unsacled;
}

/// <summary>The vampire bite move: its colour and colour curve.</summary>
public partial class VapireBite : MonoBehaviour
{
    public UnitColorInstance color = new UnitColorInstance();
    public AnimationCurve colorCurve = AnimationCurve.Linear(0f, 1f, 1f, 0f);
}

/// <summary>A lightning line's look (a holder of its width).</summary>
public partial class LineEffects : MonoBehaviour { public float currentWidth = 1f; }

/// <summary>Freezes the unit's body (its rigs held in place) while the effect is on it.</summary>
public partial class FreezeBody : MonoBehaviour
{
    public bool freezePosisiton, unFreezeWeaponsOnDeath = true;
    void Start()
    {
        DataHandler d = VanillaEffectTarget.Of(this);
        if (freezePosisiton && d && d.allRigs) foreach (Rigidbody r in d.allRigs.AllRigs) r.isKinematic = true;
    }
}

/// <summary>Keeps the unit from walking for time seconds.</summary>
public partial class UnitDontWalkFor : MonoBehaviour { public float time = 1f; }

/// <summary>Keeps the unit from falling for seconds.</summary>
public partial class UnitDontFallForSeconds : MonoBehaviour
{
    public float seconds = 1f;
    void Start() { DataHandler d = VanillaEffectTarget.Of(this); if (d) d.cantFallForSeconds = Mathf.Max(d.cantFallForSeconds, seconds); }
}

/// <summary>Makes the unit immune to damage for seconds.</summary>
public partial class UnitDontTakeDamageForSeconds : MonoBehaviour
{
    void Start() { DataHandler d = VanillaEffectTarget.Of(this); if (d) d.immunityForSeconds = Mathf.Max(d.immunityForSeconds, seconds); }
}

/// <summary>Multiplies the unit's attack speed when it starts.</summary>
public partial class SetAttackSpeed : MonoBehaviour
{
    public float attackSpeedMultiplier = 1f;
    void Start()
    {
        DataHandler d = VanillaEffectTarget.Of(this);
        WeaponHandler wh = d ? d.weaponHandler ?? d.transform.root.GetComponentInChildren<WeaponHandler>() : null;
        if (wh) wh.attackSpeedMultiplier *= attackSpeedMultiplier;
    }
}

public partial class CombatMoveDataInstance
{
    public enum ForceDirection { None, Towards, Away, Up, Shield }
    public ForceDirection forceDirection;
}

/// <summary>On a projectile: adds its effect to the unit it hits.</summary>
public partial class ProjectileHitAddEffectWithSize : ProjectileHitEffect
{
    public UnitEffectBase EffectPrefab;
    public bool ignoreArmor;
    public override bool DoEffect(HitData hit) { if (hit.unit) UnitEffects.AddEffectToTarget(hit.unit.gameObject, EffectPrefab); return false; }
}

/// <summary>Colours particles by the team of their unit: a material and/or a colour for each team.</summary>
public partial class ParticleTeamColor : MonoBehaviour
{
    public Material redMat, blueMat;
    public Color redColor = Color.red, blueColor = Color.blue;
    public bool useMaterial, useColor;
}

public partial class Explosion
{
    public enum ForceDirection { Up, ExplosionPosition }
    public ForceDirection forceDirection;
    public bool randomForce, forceOnlyOncePerRig = true;
}

public partial class UnitColorInstance { public bool acceptWhenDead; }
