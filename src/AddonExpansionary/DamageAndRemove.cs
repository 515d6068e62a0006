/*
 * Delivers a single blast around the unit that spawned it, then destroys itself. Start finds the
 * TeamHolder below it, the ECS TeamSystem and the unit at the root of the holder's spawner weapon.
 * The first Update damages and lifts nearby units, enemies at full damage within a wider radius
 * and allies at half damage within the base radius. It spawns a pooled effect on each unit hit,
 * then removes the object.
 */
using Landfall.TABS.AI.Systems;
using Landfall.TABS;
using UnityEngine;
using SLMA;
using UPool = SLMA.UPool;
using Unity.Entities;

namespace AddonExpansionary
{
    public class DamageAndRemove: MonoBehaviour
    {
        private Landfall.TABS.AI.Systems.TeamSystem m_teamSystem;
        public float damageAmount;
        public float distance = 10;
        private TeamHolder teamHolder;
        private Unit unit;


        //UPDATE
        public void Update()
        {
            // Every unit from the team system is checked except the owner itself.
            var units = m_teamSystem.GetAllUnits();
            if(units.Count != 0)
            {
                for (int z = 0; z < units.Count; z++)
                {
                    if(units[z] != unit)
                    {
                        // Enemies are hit within distance times 1.25. With distance 10 that is
                        // 12.5, while allies below are hit only within 10.
                        if(units[z].Team != unit.Team && Vector3.Distance(units[z].data.mainRig.position, unit.data.mainRig.position) <= distance * 1.25f)
                        {
                            units[z].data.healthHandler.TakeDamage(damageAmount, Vector3.zero);
                            units[z].data.mainRig.AddForce(Vector3.up * 100f);
                            GameObject.Instantiate(UPool.MyPool.GetObject("Exp_SoulDeathPray"), units[z].data.mainRig.position, Quaternion.identity);
                        }
                        else
                        {
                            if (units[z].Team == unit.Team && Vector3.Distance(units[z].data.mainRig.position, unit.data.mainRig.position) <= distance)
                            {
                                // Allies take half damage, so a damageAmount of 40 deals 20.
                                units[z].data.healthHandler.TakeDamage(damageAmount/2, Vector3.zero);
                                units[z].data.mainRig.AddForce(Vector3.up * 100f);
                                GameObject.Instantiate(UPool.MyPool.GetObject("Exp_SoulDeathPray"), units[z].data.mainRig.position, Quaternion.identity);
                            }
                        }
                    }
                }
            }

            // Destroy takes effect at the end of this frame, so the blast runs only once.
            GameObject.Destroy(gameObject);
        }

        //CHECK
        public void Start()
        {
            teamHolder = GetComponentInChildren<TeamHolder>();
            m_teamSystem = World.Active.GetOrCreateManager<Landfall.TABS.AI.Systems.TeamSystem>();
            unit = teamHolder.spawnerWeapon.transform.root.transform.root.GetComponentInChildren<Unit>();
        }
    }
}
