/*
 * Doubles the damage on the projectile's ProjectileHit each time this hit effect runs, so damage
 * grows with every hit: 50 becomes 100, then 200, then 400. It always returns true.
 */
using Landfall.TABS;
using Landfall.TABS.GameState;
using HarmonyLib;

namespace AddonExpansionary
{
    using UnityEngine;
    public class PierceCrease : ProjectileHitEffect
    {
        public GameObject projectile;
        public ProjectileHit projectileHit;
        public float damage;

        public override bool DoEffect(HitData hit)
        {
            this.projectile = this.gameObject;
            this.projectileHit = this.projectile.GetComponentInChildren<ProjectileHit>();
            this.damage = this.projectileHit.damage;
            this.projectile.GetComponentInChildren<ProjectileHit>().damage = this.damage + this.damage;
            return true;
        }
    }
}
