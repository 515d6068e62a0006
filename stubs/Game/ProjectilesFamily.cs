// Stand-in for the game's projectile parts that the projectile components use: the rope drawn
// between a grapple and its shooter, the sticking projectile, the raycast trail's ignored frames,
// the missile mover's curves, the team switch of a
// projectile and the blink. Also the members that the other components of
// SpecialMovementScripts.cs (guns swap, map, multi spawn, mage force effect) call.
using System;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

/// <summary>A rope drawn between two points; nothing is drawn, the ends and its done state are kept.</summary>
public partial class Rope : MonoBehaviour
{
    public Vector3 position1;
    public Vector3 Position2 { get; set; }
    public bool done;
}

/// <summary>A projectile that sticks in the unit it hits: it stops, follows the struck rig and
/// hits nothing more.</summary>
public partial class ProjectileStick : ProjectileHitEffect
{
    public Rigidbody targetRig;
    public bool stuck;

    public override bool DoEffect(HitData hit)
    {
        if (stuck) return true;
        stuck = true;
        targetRig = hit.rigidbody;
        MoveTransform move = GetComponentInChildren<MoveTransform>();
        if (move) { move.velocity = Vector3.zero; move.enabled = false; }
        ProjectileHit projectileHit = GetComponentInChildren<ProjectileHit>();
        if (projectileHit) projectileHit.done = true;
        if (targetRig) transform.SetParent(targetRig.transform, true);
        return true;
    }
}

/// <summary>The projectile's hit trail: while it has ignored frames left, the projectile's hit
/// check skips a frame (ProjectileHit counts them down).</summary>
public partial class RaycastTrail : MonoBehaviour
{
    public int ignoredFrames;
}

/// <summary>The magic missile's mover: the curves and the up target its homing reads.</summary>
public partial class MoveTransformMissile : MonoBehaviour
{
    public Transform upTarget;
    public AnimationCurve upForceOverRange = AnimationCurve.Constant(0f, 1f, 1f);
    public AnimationCurve upForceOverTimes = AnimationCurve.Constant(0f, 1f, 1f);
    public AnimationCurve dragOverTime = AnimationCurve.Constant(0f, 1f, 1f);
    public AnimationCurve forceOverTime = AnimationCurve.Constant(0f, 1f, 1f);
}

/// <summary>Blinks a unit to its target.</summary>
public static partial class BlinkEffect
{
    /// <summary>Moves every rig of the unit so that its main rig lands one unit short of the target, on the line from the unit.</summary>
    public static void Blink(DataHandler data, Rigidbody target, Weapon weapon)
    {
        if (!data || !target) return;
        Vector3 from = data.mainRig.position;
        Vector3 dir = target.position - from;
        Vector3 destination = target.position - (dir.magnitude > 0f ? dir.normalized : Vector3.zero);
        Vector3 delta = destination - from;
        Vector3[] moved = data.allRigs.AllRigs.Select(r => r.position + delta).ToArray();
        for (int i = 0; i < moved.Length; i++) data.allRigs.AllRigs[i].position = moved[i];
    }
}

// ---- for the other components of SpecialMovementScripts.cs ----
public partial class HandRight : MonoBehaviour { }
public partial class HandLeft : MonoBehaviour { }

/// <summary>An outline drawn around a unit's renderers; nothing is drawn, it is on or off.</summary>
public partial class Outline : MonoBehaviour { }

public partial class Weapon
{
    public enum WeaponAlignment { Right, Left }
    public WeaponAlignment weaponAlignment;
}

public partial class Holdable
{
    public HoldingHandler holdingHandler;

    /// <summary>Taken by a unit's hand: held, its weapon connected to the unit, and carried by the hand.</summary>
    public void WasGrabbed(DataHandler data, Transform hand)
    {
        held = true;
        Weapon weapon = GetComponentInChildren<Weapon>();
        if (weapon) weapon.connectedData = data;
        if (data) holdingHandler = data.unit ? data.unit.holdingHandler : null;
        if (hand) transform.SetParent(hand, true);
    }
}

public partial class WeaponHandler
{
    /// <summary>Makes the weapon this unit's weapon in the hand given.</summary>
    public void SetWeapon(Weapon weapon, HoldingHandler.HandType hand)
    {
        if (hand == HoldingHandler.HandType.Right) rightWeapon = weapon; else leftWeapon = weapon;
        if (weapon) weapon.connectedData = GetComponent<DataHandler>() ?? transform.root.GetComponentInChildren<DataHandler>();
    }
}

public partial class HoldingHandler
{
    // The hands' joints; the game keeps them private and the plug-in sets them by name.
#pragma warning disable CS0169
    ConfigurableJoint leftHandJoint, rightHandJoint;
#pragma warning restore CS0169
}

/// <summary>Joins a hand's rigidbody to a holdable.</summary>
public static partial class JointActions
{
    public static ConfigurableJoint AttachJoint(Rigidbody body, Holdable holdable, Vector3 anchorPosition, Quaternion anchorRotation, bool swapBodies, float breakForce)
    {
        ConfigurableJoint joint = holdable.gameObject.AddComponent<ConfigurableJoint>();
        joint.connectedBody = body;
        joint.anchor = holdable.transform.InverseTransformPoint(anchorPosition);
        if (breakForce > 0f) joint.breakForce = breakForce;
        return joint;
    }
}

namespace Landfall.TABS
{
    public partial class TeamHolder
    {
        /// <summary>Changes sides: red becomes blue and blue red.</summary>
        public void SwitchTeam() => team = team == Team.Red ? Team.Blue : Team.Red;
    }

    public partial class Unit
    {
        public float m_AttackDistance;
    }
}
