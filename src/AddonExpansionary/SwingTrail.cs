/*
 * Draws a TrailRenderer behind a melee weapon's ForcePoint object. If the weapon can deal damage
 * outside a swing, Start adds one lasting trail there and Update keeps it enabled every frame.
 * Otherwise each swing creates a child object carrying its own trail. When the swing ends, that
 * object is detached and given to RemoveAfterSeconds, so the streak lingers and shrinks while the
 * next swing starts a fresh one. doneSwing and curTrail hold the per-swing state, and widthSize is
 * recomputed every frame before any new trail reads it.
 */
using System;
using UnityEngine;
namespace AddonExpansionary
{
    public class SwingTrail : MonoBehaviour
    {
        public MeleeWeapon meleeWeapon;
        public AnimationCurve animationCurve;
        public Material swingMaterial;
        GameObject curTrail;
        GameObject summonParentPositionObject;
        bool doneSwing;
        public float widthSize;
        public void Start()
        {
            meleeWeapon = base.GetComponentInChildren<MeleeWeapon>();
            summonParentPositionObject = base.GetComponentInChildren<ForcePoint>().gameObject;
            if (meleeWeapon.canDealDamageOutSideOfSwing)
            {
                TrailRenderer tr = summonParentPositionObject.AddComponent<TrailRenderer>();
                tr.widthCurve = animationCurve;
                tr.material = swingMaterial;
                tr.widthMultiplier= widthSize;
            }
        }
        public void Update()
        {
            if (base.TryGetComponent(out CollisionWeapon collisionWeapon))
            {
                // A damage of 500 gives a width of 2.
                widthSize = base.gameObject.GetComponentInChildren<CollisionWeapon>().damage / 250;
            }
            else
            {
                // Otherwise the width is the mean of the three scale axes. A scale of (1, 2, 3)
                // gives 2.
                widthSize = (base.gameObject.transform.localScale.x + base.gameObject.transform.localScale.y + base.gameObject.transform.localScale.z) / 3;
            }
            // curTrail is null between swings, so this step is skipped then.
            if (curTrail != null)
                curTrail.transform.position = summonParentPositionObject.transform.position;
            if (meleeWeapon.canDealDamageOutSideOfSwing)
            {
                SetTrails(true);
                return;
            }
            if (!meleeWeapon.canDealDamageOutSideOfSwing)
            {
                if (meleeWeapon.isSwinging)
                {
                    SetTrails(true);
                    // doneSwing limits trail creation to one per swing. Without it, a new trail
                    // object would be spawned on every frame of the swing.
                    if (!doneSwing)
                    {
                        // An empty template is cloned at the force point's pose as its child, and
                        // the template itself is then destroyed.
                        GameObject template = new GameObject();
                        curTrail = UnityEngine.Object.Instantiate<GameObject>(template, summonParentPositionObject.transform.position, summonParentPositionObject.transform.rotation, summonParentPositionObject.transform);
                        UnityEngine.Object.Destroy(template);
                        TrailRenderer tr = curTrail.AddComponent<TrailRenderer>();
                        tr.widthCurve = animationCurve;
                        tr.material = swingMaterial;
                        // Each swing's trail gets a random lifetime between 1 and 1.5 seconds.
                        tr.time = UnityEngine.Random.RandomRange(1f, 1.5f);
                        tr.widthMultiplier = widthSize;
                        doneSwing = true;
                    }
                }
                if (!meleeWeapon.isSwinging)
                {
                    // A trail is released only if one was made during this swing. Releasing
                    // unparents it, so the SetTrails(false) call below no longer reaches it.
                    if (doneSwing)
                        ReleaseTrails();
                    SetTrails(false);
                }
            }
        }
        /// <summary>
        /// Toggles every TrailRenderer found under this object. Disabling also clears the stored
        /// points, so a re-enabled trail does not draw a streak from its old position.
        /// </summary>
        public void SetTrails(bool enable)
        {
            foreach (TrailRenderer trailRenderer in base.gameObject.GetComponentsInChildren<TrailRenderer>())
            {
                if (enable)
                {
                    trailRenderer.enabled = true;
                }
                if (!enable)
                {
                    trailRenderer.enabled = false;
                    trailRenderer.Clear();
                }
            }
        }
        /// <summary>
        /// Requires curTrail to be set. It is cleared here and doneSwing is reset, so the next
        /// swing builds a new trail.
        /// </summary>
        public void ReleaseTrails()
        {
            curTrail.transform.SetParent(null);
            RemoveAfterSeconds rm = curTrail.AddComponent<RemoveAfterSeconds>();
            rm.seconds = 3f;
            rm.shrink = true;
            curTrail = null;
            doneSwing = false;
        }
    }
}
