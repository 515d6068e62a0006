/*
 * Decides, for each projectile hit, whether the projectile keeps going through a body. When
 * enabled with wretched false, every projectile passes. With wretched true, only projectiles whose
 * name contains P_SeveredPunches pass. A passing projectile is allowed to hit its original unit,
 * its raycast trail ignores one frame, and the method returns true; otherwise it returns false.
 */
using System;
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.GameState;
using HarmonyLib;

namespace AddonExpansionary
{
    using UnityEngine;
    public class ProjPassBody : ProjectileSurfaceEffect
    {
        public bool wretched;

        public override bool DoEffect(HitData hit, GameObject projectile)
        {
            bool passes = false;
            if (!this.enabled)
                passes = false;
            else if (!this.wretched)
            {
                projectile.GetComponent<ProjectileHit>().canHitOrgUnit = true;
                projectile.GetComponent<RaycastTrail>().ignoredFrames = 1;
                passes = true;
            }
            else if (this.wretched && projectile.name.Contains("P_SeveredPunches"))
            {
                passes = true;
                projectile.GetComponent<ProjectileHit>().canHitOrgUnit = true;
                projectile.GetComponent<RaycastTrail>().ignoredFrames = 1;
            }
            else
                passes = false;
            return passes;
        }
    }
}
