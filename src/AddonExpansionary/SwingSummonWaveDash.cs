/*
 * Spawns one pooled wave dash object per swing at the weapon's ForcePoint, facing the same way as
 * the weapon, and points its DragUnit at the owning unit. The swinged flag marks a swing already
 * handled and is cleared when isSwinging turns false, so the next swing spawns again.
 */
using System;

using Landfall.TABS;
using UnityEngine;
using static Landfall.TABC.CodeAnimation;
using SLMA;

namespace AddonExpansionary
{
    public class SwingSummonWaveDash : MonoBehaviour
    {
        private MeleeWeapon meleeWeapon;
        private bool swinged;
        private Unit unit;
        private TeamHolder team;
        private ForcePoint forcePoint;

        public void Start()
        {
            this.meleeWeapon = gameObject.GetComponentInChildren<MeleeWeapon>();
            this.forcePoint = this.meleeWeapon.gameObject.GetComponentInChildren<ForcePoint>();
            this.unit = base.gameObject.transform.root.GetComponentInChildren<Landfall.TABS.Unit>();
            this.team = new Landfall.TABS.TeamHolder();
            // The team is read only once here, so a later team change does not reach spawned
            // objects.
            this.team.team = this.unit.Team;
        }

        public void Update()
        {
            if (this.meleeWeapon.isSwinging == true && this.swinged == false)
            {
                this.swinged = true;
                GameObject gameObject = UnityEngine.Object.Instantiate(SLMA.UPool.MyPool.GetObject("E_WaveDash"), this.forcePoint.gameObject.transform.position, base.gameObject.transform.rotation);
                Landfall.TABS.TeamHolder.AddTeamHolder(gameObject, this.unit, this.team);
                // The spawned object must contain a DragUnit, which is given this unit.
                gameObject.GetComponentInChildren<DragUnit>().unitToTeleport = this.unit;
            }
            else
            {
                if (this.meleeWeapon.isSwinging == false && this.swinged == true)
                {
                    this.swinged = false;
                }
            }
        }
    }
}
