// Stand-in for the game's parts that the unit effects use: an effect's damage multiplier, colour
// names, RemoveAfterSeconds, SinkOnDeath, GravityHandler, FootSupport and GooglyEye. Below them, what
// the other classes of the plug-in's SpecialMovementScripts.cs call (hand markers, weapon
// alignment, grabbing and hand joints, team switching, RaycastTrail, Outline, the blueprint's full
// Spawn), so that the file compiles.
using System;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

public abstract partial class UnitEffectBase
{
    /// <summary>Scales the damage the effect deals.</summary>
    public float damageMultiplier = 1f;
}

public partial class UnitColorInstance
{
    public string colorName = "";
}

/// <summary>Destroys its object after the given seconds; with shrink, the object shrinks to nothing over the last second.</summary>
public partial class RemoveAfterSeconds : MonoBehaviour
{
    public float seconds = 1f;
    public bool shrink;
    float elapsed;
    Vector3 startScale;

    void Start() => startScale = transform.localScale;

    void Update()
    {
        elapsed += Time.deltaTime;
        if (shrink && seconds - elapsed < 1f) transform.localScale = startScale * Mathf.Clamp01(seconds - elapsed);
        if (elapsed >= seconds) Destroy(gameObject);
    }
}

/// <summary>Sinks a dead unit: time seconds after its death the body moves down (moveMultiplier metres
/// a second) and, with scale, shrinks to nothing over the second after secUntilScale.</summary>
public partial class SinkOnDeath : MonoBehaviour
{
    public float moveMultiplier = 1f, time = 3f, secUntilScale = 3f;
    public bool scale;
    float sinceDeath = -1f;
    Vector3 startScale;

    void Update()
    {
        DataHandler data = transform.root.GetComponentInChildren<DataHandler>();
        if (!data || !data.Dead) return;
        Transform body = transform.root;
        if (sinceDeath < 0f) { sinceDeath = 0f; startScale = body.localScale; }
        sinceDeath += Time.deltaTime;
        if (sinceDeath >= time) body.position += Vector3.down * moveMultiplier * Time.deltaTime;
        if (scale && sinceDeath >= secUntilScale) body.localScale = startScale * Mathf.Clamp01(1f - (sinceDeath - secUntilScale));
    }
}

/// <summary>The unit's own gravity; the stand-in's units keep their place, so it holds only whether it is enabled.</summary>
public partial class GravityHandler : MonoBehaviour { }

/// <summary>A foot's grip: the materials and support times the unit's balance reads.</summary>
public partial class FootSupport : MonoBehaviour
{
    public PhysicMaterial foot, slippery;
    public float extraSupportTime, extraNoSupportTime;
}

/// <summary>A googly eye; it keeps the state it is set to.</summary>
public partial class GooglyEye : MonoBehaviour
{
    public enum EyeState { NEUTRAL, ANGRY, SCARED, Mad, WideOpen, WideShut }
    public EyeState currentState;
    public void SetState(EyeState state) => currentState = state;
}

// ---- for the other classes of SpecialMovementScripts.cs ----
public partial class HandRight : MonoBehaviour { }
public partial class HandLeft : MonoBehaviour { }

public partial class Weapon
{
    public enum WeaponAlignment { Right, Left }
    public WeaponAlignment weaponAlignment;
}

public partial class Holdable
{
    public HoldingHandler holdingHandler;

    /// <summary>The holdable is now held by the unit of that data: its weapon belongs to that unit.</summary>
    public void WasGrabbed(DataHandler data, Transform hand)
    {
        held = true;
        Weapon weapon = GetComponentInChildren<Weapon>();
        if (weapon) weapon.connectedData = data;
        if (data) holdingHandler = data.unit ? data.unit.holdingHandler : null;
    }
}

public partial class WeaponHandler
{
    /// <summary>Makes the weapon the unit's weapon in that hand.</summary>
    public void SetWeapon(Weapon weapon, HoldingHandler.HandType hand)
    {
        DataHandler data = GetComponent<DataHandler>() ?? transform.root.GetComponentInChildren<DataHandler>();
        if (weapon) weapon.connectedData = data;
        if (hand == HoldingHandler.HandType.Right) rightWeapon = weapon; else leftWeapon = weapon;
    }
}

public partial class HoldingHandler
{
    // The joints that hold a weapon in the hands; private, as in the game, where they are set by name.
#pragma warning disable CS0169
    ConfigurableJoint leftHandJoint, rightHandJoint;
#pragma warning restore CS0169
}

public static partial class JointActions
{
    /// <summary>Joins the body to the holdable at the given point: a joint on the body's object, connected to the holdable's rigidbody.</summary>
    public static ConfigurableJoint AttachJoint(Rigidbody rig, Holdable holdable, Vector3 position, Quaternion rotation, bool ignoreCollision, float breakForce)
    {
        ConfigurableJoint joint = rig.gameObject.AddComponent<ConfigurableJoint>();
        joint.connectedBody = holdable.GetComponentInChildren<Rigidbody>();
        joint.anchor = rig.transform.InverseTransformPoint(position);
        return joint;
    }
}

/// <summary>The projectile's hit check between frames; it skips the next ignoredFrames frames.</summary>
public partial class RaycastTrail : MonoBehaviour
{
    public int ignoredFrames;
}

public partial class Outline : MonoBehaviour { }

namespace Landfall.TABS
{
    public partial class Unit
    {
        public float m_AttackDistance;
    }

    public partial class TeamHolder
    {
        /// <summary>The object now fights for the other team.</summary>
        public void SwitchTeam() => team = team == Team.Red ? Team.Blue : Team.Red;
    }

    public partial class UnitBlueprint
    {
        /// <summary>Spawns the unit of the team, scaled by sizeMultiplier, with its mount when asked; hands out the unit.</summary>
        public GameObject[] Spawn(Vector3 position, Quaternion rotation, Team team, out Unit unit, float sizeMultiplier, bool isNetworked, bool spawnMount, int unitID, object poolInfo)
        {
            UnitBlueprint mount = Mount;
            if (!spawnMount) Mount = null;
            GameObject[] spawned;
            try { spawned = Spawn(position, rotation, team); }
            finally { Mount = mount; }
            spawned[0].transform.localScale *= sizeMultiplier;
            unit = spawned[0].GetComponentInChildren<Unit>();
            return spawned;
        }
    }
}
