// Stand-in for the game's parts that the unit effects use: an effect's damage multiplier, colour
// names, RemoveAfterSeconds, SinkOnDeath, GravityHandler, FootSupport and GooglyEye.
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
