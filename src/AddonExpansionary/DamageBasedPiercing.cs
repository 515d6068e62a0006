/*
 * Raises a projectile's damage while its ProjectileHit reports done. Each frame in that state,
 * damage is multiplied by 1.5, so 10 becomes 15, then 22.5, compounding frame after frame.
 */
using Landfall.TABS;
using System;
using System.Runtime.CompilerServices;
using Unity;
using UnityEngine;
using Random = UnityEngine.Random;

namespace AddonExpansionary
{
    public class DamageBasedPiercing: MonoBehaviour
    {
        GameObject projectile;
        ProjectileHit projectileHit;

        void Start()
        {
            projectile = gameObject;
            projectileHit = projectile.gameObject.GetComponentInChildren<ProjectileHit>();
        }

        void Update()
        {
            if (projectileHit.done)
            {
                projectileHit.damage *= 1.5f;
            }
        }
    }
}
