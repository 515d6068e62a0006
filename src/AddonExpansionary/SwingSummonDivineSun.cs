/*
 * Spawns a pooled divine sun object on every enemy within range when a swing happens with the
 * nearest enemy in range, then waits out a cooldown. Each frame, Update reads the opposing team's
 * units from the team system and sorts them by distance from this weapon.
 */
using System;
using System.Collections.Generic;

using Landfall.TABS;
using UnityEngine;
using static Landfall.TABC.CodeAnimation;
using Unity.Entities;
using Landfall.TABS.AI.Systems;

namespace AddonExpansionary
{
    public class SwingSummonDivineSun : MonoBehaviour
    {
        private MeleeWeapon weapon;
        private Unit unit;
        private TeamSystem m_teamSystem;

        public void Start()
        {
            this.weapon = this.GetComponentInChildren<MeleeWeapon>();
            this.unit = base.gameObject.transform.root.GetComponentInChildren<Landfall.TABS.Unit>();
            this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
            this.summon = true;
        }
        private bool summon;
        private float countdown;
        public float range;

        public void Update()
        {
            // A unit on any team other than Blue targets Blue.
            List<Unit> units = this.unit.Team == Team.Blue ? this.m_teamSystem.GetTeamUnits(Team.Red) : this.m_teamSystem.GetTeamUnits(Team.Blue);
            units.Sort((Unit x, Unit y) => Vector3.Distance(base.transform.position, x.data.mainRig.position).CompareTo(Vector3.Distance(base.transform.position, y.data.mainRig.position)));
            if (this.countdown > 0)
            {
                // Drops by 30 per second, so the 300 set below gives a 10 s cooldown.
                this.countdown -= 30 * Time.deltaTime;
                this.summon = true;
            }
            // The range test measures from the owner's main rig, while the sort measures from this
            // transform. So units[0] is the enemy nearest the weapon.
            if (this.weapon.isSwinging == true && countdown <= 0 && units.Count > 0 && Vector3.Distance(this.unit.data.mainRig.position, units[0].data.mainRig.position) <= range)
            {
                countdown = 300;
                if(this.summon == true)
                {
                    this.summon = false;
                    for(int i = 0; i < units.Count; i++)
                    { 
                        if (Vector3.Distance(this.unit.data.mainRig.position, units[i].data.mainRig.position) <= range)
                        {
                            // Units whose main rig sits exactly at the origin are skipped.
                            if(units[i].data.mainRig.position != new Vector3(0, 0, 0))
                            {
                                Landfall.TABS.TeamHolder.AddTeamHolder(UnityEngine.Object.Instantiate(SLMA.UPool.MyPool.GetObject("E_DivineSun"), units[i].data.mainRig.position, Quaternion.identity), gameObject);
                            }
                        }
                    }
                }
            }
        }
    }
}
