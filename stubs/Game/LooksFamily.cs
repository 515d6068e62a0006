// Stand-in for the game's parts the looks-and-motion components use: prop items and their gear
// type, the outline effect (a holder of its mode, width and colour) and the water post that keeps
// the water colliders.
using System.Collections.Generic;
using UnityEngine;

namespace Landfall.TABS
{
    public partial class UnitRig
    {
        public enum GearType { Default, Head }
    }

    public partial class CharacterItem : MonoBehaviour
    {
        public UnitRig.GearType GearT;
    }

    public partial class PropItem : CharacterItem { }
}

/// <summary>The outline effect: nothing is drawn, it keeps its settings.</summary>
public partial class Outline : MonoBehaviour
{
    public enum Mode { OutlineAll, OutlineVisible }
    public Mode OutlineMode;
    public Color OutlineColor = Color.white;
    public float OutlineWidth = 2f;
}

/// <summary>The water post: keeps the colliders that count as water.</summary>
public partial class WaterPost : MonoBehaviour
{
    public static WaterPost instance;
    public readonly List<Collider> waterColliders = new List<Collider>();
    void Awake() => instance = this;
    public void AddWaterCollider(Collider collider) { if (!waterColliders.Contains(collider)) waterColliders.Add(collider); }
}
