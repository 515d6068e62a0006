/*
 * Handles a projectile striking a shield surface. The projectile changes team and, by coin flip,
 * is either bounced back weakened or removed.
 */
using System;
using SLMA.spawnTable;
using UnityEngine;
using Landfall.TABS;



namespace AddonExpansionary
{
    public class ShieldSponge : ProjectileSurfaceEffect
    {
        public override bool DoEffect(HitData hit, GameObject projectile)
        {
            // A disabled effect returns false; every other path returns true.
            if (!base.enabled)
            {
                return false;
            }
            MoveTransform component = projectile.GetComponent<MoveTransform>();
            TeamHolder component2 = projectile.GetComponent<TeamHolder>();
            ProjectileHit projectileHit = projectile.GetComponent<ProjectileHit>();
            if (component2)
            {
                component2.SwitchTeam();
            }
            int randomValue = UnityEngine.Random.Range(0, 2);
            if (randomValue == 0)
            {
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Moves/WallShield_Slam", 1f, projectile.transform.position, SoundEffectVariations.MaterialType.Common);
                // Reverses and slows the projectile, so a velocity of (0, 0, 50) becomes (0, 0,
                // -15). It may then hit its own shooter, and its trail skips two frames of
                // raycasts.
                component.velocity *= -0.3f;
                projectileHit.canHitOrgUnit = true;
                projectile.GetComponent<RaycastTrail>().ignoredFrames = 2;
            }
            else
            {
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("UI/Unit Removed", 1f, projectile.transform.position, SoundEffectVariations.MaterialType.Common);
                UnityEngine.GameObject.Destroy(projectile);
            }
            return true;
        }
    }
}
