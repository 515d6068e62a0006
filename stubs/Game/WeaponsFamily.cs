// Stand-in for the game's parts that the weapon components use: the code-driven animation
// (Landfall.TABC.CodeAnimation), hand activity and hand joints, trails that remove themselves,
// sticking and trailing projectiles, the boss sword's ground mask, and the weapon members that
// the components read and set.
using Landfall.TABS;
using UnityEngine;

namespace Landfall.TABC
{
    /// <summary>The game's code-driven animation; a plain holder of its speed.</summary>
    public partial class CodeAnimation : MonoBehaviour
    {
        public float speedMultiplier = 1f;
    }
}

public partial class RangeWeapon
{
    /// <summary>The weapon's shot sound (the same value as soundRef).</summary>
    public string SoundRef { get => soundRef; set => soundRef = value; }
}

public partial class HoldingHandler
{
    /// <summary>What a hand is doing, as the game's hand animation reads it.</summary>
    public enum HandActivity { None, Hold, WeaponReady, HoldingWeaponRight }
#pragma warning disable CS0169 // the game's private hand joints, read and set by name
    Joint leftHandJoint, rightHandJoint;
#pragma warning restore CS0169
}

/// <summary>Removes its object after the given seconds; with shrink the object scales down to nothing meanwhile.</summary>
public partial class RemoveAfterSeconds : MonoBehaviour
{
    public float seconds = 1f;
    public bool shrink;
    float counter;
    Vector3 startScale;
    void Start() => startScale = transform.localScale;
    void Update()
    {
        counter += Time.deltaTime;
        if (shrink) transform.localScale = startScale * Mathf.Clamp01(1f - counter / seconds);
        if (counter >= seconds) Destroy(gameObject);
    }
}

/// <summary>On a projectile that sticks into what it hits: whether it has stuck.</summary>
public partial class ProjectileStick : MonoBehaviour
{
    public bool stuck;
}

/// <summary>The projectile's hit test along its path; a plain holder (ProjectileHit does the hits).</summary>
public partial class RaycastTrail : MonoBehaviour { }

/// <summary>The boss sword's swing effect; holds the ground mask its swing casts against.</summary>
public partial class EvilBossSwing : MonoBehaviour
{
    public LayerMask mask;
}

public static partial class GameObjectExtensions
{
    /// <summary>The object's component of the type, added if it has none.</summary>
    public static T FetchComponent<T>(this GameObject go) where T : Component => go.GetComponent<T>() ?? go.AddComponent<T>();
}

/// <summary>Marks the right hand of a unit, or the right grip of a weapon.</summary>
public partial class HandRight : MonoBehaviour { }
/// <summary>Marks the left hand of a unit, or the left grip of a weapon.</summary>
public partial class HandLeft : MonoBehaviour { }

public partial class Weapon
{
    public enum WeaponAlignment { Right, Left }
    public WeaponAlignment weaponAlignment;
}

public partial class Holdable
{
    public HoldingHandler holdingHandler;
    public DataHandler holderData;
    public Transform holderHand;

    /// <summary>Taken by the unit's hand: held, and its weapon now belongs to that unit.</summary>
    public void WasGrabbed(DataHandler data, Transform hand)
    {
        held = true;
        holderData = data;
        holderHand = hand;
        Weapon weapon = GetComponent<Weapon>();
        if (weapon) weapon.connectedData = data;
    }
}

public partial class WeaponHandler
{
    /// <summary>Makes the weapon the unit's weapon in that hand.</summary>
    public void SetWeapon(Weapon weapon, HoldingHandler.HandType hand)
    {
        if (hand == HoldingHandler.HandType.Right) rightWeapon = weapon; else leftWeapon = weapon;
    }
}

public static partial class JointActions
{
    /// <summary>Joins the hand's body to the holdable at the grip: a joint on the hand connected to the holdable's body.</summary>
    public static Joint AttachJoint(Rigidbody hand, Holdable holdable, Vector3 gripPosition, Quaternion gripRotation, bool twoHanded, float breakForce)
    {
        Joint joint = hand.gameObject.AddComponent<Joint>();
        joint.connectedBody = holdable.GetComponent<Rigidbody>();
        joint.anchor = hand.transform.InverseTransformPoint(gripPosition);
        return joint;
    }
}

namespace Landfall.TABS
{
    public partial class Unit
    {
        /// <summary>How close the unit goes before it attacks.</summary>
        public float m_AttackDistance = 1f;
    }
}
