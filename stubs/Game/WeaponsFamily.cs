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
    Joint leftHandJoint, rightHandJoint;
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
