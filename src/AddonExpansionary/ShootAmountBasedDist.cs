/*
 * Switches the numberOfObjects of the right weapon's RangeWeapon between numWhenFar and
 * numWhenClose, depending on whether the nearest enemy is within activationRange. Each frame it
 * looks up the unit and team system again and sorts the other team's units to find the nearest
 * one. It changes the count only when the count currently equals the opposite value.
 */
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using Unity.Entities;
using UnityEngine;

namespace AddonExpansionary
{
    public class ShootAmountBasedDist : MonoBehaviour
    {
        public float activationRange = 10f;
        public int numWhenFar = 1;
        public int numWhenClose = 3;
        private Unit unit;
        private Vector3 unitPos;
        private TeamSystem m_teamSystem;
        private Vector3 targetPos;
        public void Update()
        {
            // The unit and team system are looked up every frame, not cached.
            this.unit = base.gameObject.transform.root.GetComponent<Unit>();
            this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
            var data = (this.unit.Team == Team.Blue) ? this.m_teamSystem.GetTeamUnits(Team.Red) : this.m_teamSystem.GetTeamUnits(Team.Blue);
            if (data.Count != 0)
            {
                data.Sort(this.CompareByDistance);
                this.targetPos = data[0].data.mainRig.position;
                // Nothing inside depends on i, so each pass repeats the same test; after the first
                // pass the count already matches.
                for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
                {
                    this.unitPos = this.unit.data.mainRig.position;
                    // Only a count equal to numWhenFar is changed, so a weapon with any other
                    // value is left alone, and a target exactly at the origin is ignored. For
                    // example, with range 10 and an enemy 8 away, a count of 1 becomes 3.
                    if (Vector3.Distance(this.unitPos, this.targetPos) <= this.activationRange && this.targetPos != new Vector3(0, 0, 0) && this.unit.WeaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().numberOfObjects == this.numWhenFar)
                        this.unit.WeaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().numberOfObjects = this.numWhenClose;
                    if (Vector3.Distance(this.unitPos, this.targetPos) > this.activationRange && this.targetPos != new Vector3(0, 0, 0) && this.unit.WeaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().numberOfObjects == this.numWhenClose)
                        this.unit.WeaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().numberOfObjects = this.numWhenFar;
                }
            }
        }

        /// <summary>
        /// Sorts so the enemy nearest this transform comes first.
        /// </summary>
        private int CompareByDistance(Unit x, Unit y) => Vector3.Distance(base.transform.position, x.data.mainRig.position).CompareTo(Vector3.Distance(base.transform.position, y.data.mainRig.position));
    }
}
