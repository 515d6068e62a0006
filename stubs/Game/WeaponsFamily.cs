// Stand-in for the game's parts that the weapon components use: the code-driven animation
// (Landfall.TABC.CodeAnimation), the boss sword's ground mask, the range weapon's sound by its
// other name, and FetchComponent. (Hands, grips, hand joints, ProjectileStick and RaycastTrail are
// in ProjectilesFamily.cs; RemoveAfterSeconds in UnitEffectsFamily.cs.)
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
