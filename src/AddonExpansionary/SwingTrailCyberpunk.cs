/*
 * Adds a TrailRenderer to the weapon's ForcePoint and deep-copies its settings from the trail in
 * the prefab stored under "weapons"/"Leg_SuperBoxer_W" in SLMALoader.SDic. Material, width
 * multiplier and time are then overridden from this component's fields. Each frame the trail is
 * shown only while the weapon is swinging, or all the time if it can deal damage outside a swing.
 */
using UnityEngine;
namespace AddonExpansionary
{
    public class SwingTrailCyberpunk : MonoBehaviour
    {
        public float widthMultiplier = 1f;
        public float time = 1f;
        MeleeWeapon weapon;
        public Material material;
        public void Start()
        {
            weapon = base.GetComponentInChildren<MeleeWeapon>();
            Component component = base.GetComponentInChildren<ForcePoint>().gameObject.AddComponent<TrailRenderer>();
            SLMA.s.DeepCopyOf<TrailRenderer>((TrailRenderer)component, ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
            // These overrides apply to the first TrailRenderer found under the weapon's object.
            weapon.gameObject.GetComponentInChildren<TrailRenderer>().material = material;
            weapon.gameObject.GetComponentInChildren<TrailRenderer>().widthMultiplier = widthMultiplier;
            weapon.gameObject.GetComponentInChildren<TrailRenderer>().time = time;
        }
        public void Update()
        {
            if (weapon.isSwinging || weapon.canDealDamageOutSideOfSwing)
            {
                base.GetComponentInChildren<TrailRenderer>().enabled = true;
                return;
            }
            base.GetComponentInChildren<TrailRenderer>().enabled = false;
        }
    }
}
