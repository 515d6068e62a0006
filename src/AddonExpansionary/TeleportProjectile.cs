/*
 * When the projectile hits, teleports the unit that fired it. The shooter is found through the
 * TeamHolder's spawnerWeapon root. Pooled "E_RogueSmoke" is spawned at the old position. Every rig
 * is then placed one unit above the hit point, and smoke is spawned again at the new spot. The
 * method returns true.
 */
using System;
using UnityEngine;
using TFBGames;
using Landfall.TABS;
namespace AddonExpansionary
{
    public class TeleportProjectile : ProjectileHitEffect
    {
        public Unit unit;
        public TeamHolder team;
        public override bool DoEffect(HitData hit)
        {
            team = base.GetComponentInChildren<TeamHolder>();
            unit = team.spawnerWeapon.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
            UnityEngine.Object.Instantiate<GameObject>(SLMA.UPool.MyPool.GetObject("E_RogueSmoke"), unit.data.mainRig.position,Quaternion.identity);
            for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
            {
                // All rigs are set to the same point, so the body regroups from there.
                unit.data.allRigs.AllRigs[i].position = new Vector3(hit.point.x, hit.point.y + 1, hit.point.z);
            }
            UnityEngine.Object.Instantiate<GameObject>(SLMA.UPool.MyPool.GetObject("E_RogueSmoke"), unit.data.mainRig.position, Quaternion.identity);
            return true;
        }
    }
}
