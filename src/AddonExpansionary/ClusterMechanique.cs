/*
 * Cluster shell that launches at five times its spawned velocity, slows down, then bursts. The
 * burst releases 25 to 31 sub-projectiles aimed at the nearest enemy of its unit. It bursts when
 * its velocity reaches zero with an enemy present, or after 2 seconds. The unit, team system and
 * spawn manager can be injected before Start, as SubmarineTechnics does; Start fills in only the
 * ones still null. The burst also spawns spark and explosion effects with this object's team, then
 * destroys the shell, so it bursts once.
 */
using System;
using System.Collections.Generic;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using TFBGames;
using Unity.Entities;
using UnityEngine;

namespace AddonExpansionary
{
    public class ClusterMechanique : MonoBehaviour
    {
        public void Update()
        {
            // The opposing team's list is fetched every frame. Any team other than Blue targets
            // Blue.
            List<Unit> list = (this.unit.Team == Team.Blue) ? this.m_teamSystem.GetTeamUnits(Team.Red) : this.m_teamSystem.GetTeamUnits(Team.Blue);
            // Velocity drops by 10 units per second each second. Example: a launch speed of 50
            // (already multiplied by 5) needs 5 s to stop, so the 2 s timer fires first.
            this.moveTransform.velocity = Vector3.MoveTowards(this.moveTransform.velocity, Vector3.zero, 10f * Time.deltaTime);
            this.counter += Time.deltaTime;
            // With no enemies, neither trigger is checked, so the shell stays in the scene even
            // after 2 s.
            if (list.Count != 0)
            {
                list.Sort((Unit x, Unit y) => Vector3.Distance(this.unit.data.mainRig.position, x.data.mainRig.position).CompareTo(Vector3.Distance(this.unit.data.mainRig.position, y.data.mainRig.position)));
                // && binds tighter than ||. The burst fires if the shell has stopped and a nearest
                // enemy exists, or if 2 s have passed.
                if (this.moveTransform.velocity == Vector3.zero && list[0] != null || this.counter >= 2f)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.spark, base.transform.position, Quaternion.identity);
                    TeamHolder.AddTeamHolder(gameObject, base.gameObject);
                    // The integer Range excludes its upper bound, so the count is 25 to 31.
                    int num = UnityEngine.Random.Range(25, 32);
                    for (int i = 0; i < num; i++)
                    {
                        // Each sub-projectile is spawned with a random rotation, so the cluster
                        // spreads in all directions.
                        GameObject shot = this.Shoot(list[0]);
                        shot.transform.localScale *= 0.8f;
                        // Each shot gets a TrackProjCustomized with timer 1, and its SpellTarget
                        // is set to the nearest enemy's main rig.
                        shot.AddComponent<TrackProjCustomized>().timer = 1f;
                        shot.GetComponentInChildren<SpellTarget>().rig = list[0].data.mainRig;
                        shot.AddComponent<TeamHolder>().team = this.unit.Team;
                        // The loop below replaces this on every MeshRenderer, this one included,
                        // with a single darker material.
                        shot.GetComponentInChildren<MeshRenderer>().material = new Material(Shader.Find("Standard"))
                        {
                            color = new Color(0.2f, 0.2f, 0.2f)
                        };
                        ProjectileHit projectileHit = shot.GetComponentInChildren<ProjectileHit>();
                        projectileHit.damage = 100f;
                        projectileHit.force = 1f;
                        projectileHit.shakeAmount = 1f;
                        projectileHit.ignoreTeamMates = true;
                        foreach (MeshRenderer meshRenderer in shot.GetComponentsInChildren<MeshRenderer>())
                        {
                            meshRenderer.materials = new Material[]
                            {
                                new Material(Shader.Find("Standard"))
                                {
                                    color = new Color(0.1f, 0.1f, 0.1f)
                                }
                            };
                        }
                        // A sound and an explosion are produced for each sub-projectile, so 25 to
                        // 31 of each per burst.
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("UI/DequipItem", 2f, base.transform.position, SoundEffectVariations.MaterialType.None, base.gameObject.transform, 0.8f);
                        GameObject shotBlast = UnityEngine.Object.Instantiate<GameObject>(this.explosion, base.transform.position, Quaternion.identity);
                        TeamHolder.AddTeamHolder(shotBlast, base.gameObject);
                    }
                    GameObject endSpark = UnityEngine.Object.Instantiate<GameObject>(this.spark, base.transform.position, Quaternion.identity);
                    TeamHolder.AddTeamHolder(endSpark, base.gameObject);
                    GameObject endBlast = UnityEngine.Object.Instantiate<GameObject>(this.explosion, base.transform.position, Quaternion.identity);
                    TeamHolder.AddTeamHolder(endBlast, base.gameObject);
                    Destroy(base.gameObject);
                }
            }
        }

        public void Start()
        {
            this.moveTransform = base.GetComponentInChildren<MoveTransform>();
            // Multiplied once at Start. The deceleration in Update then works down from this
            // larger speed.
            this.moveTransform.velocity *= 5f;
            this.team = base.GetComponentInChildren<TeamHolder>();
            // The null checks keep values that a spawner assigned before Start ran.
            if (this.unit == null)
            {
                this.unit = this.team.spawnerWeapon.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
            }
            if (this.m_teamSystem == null)
            {
                this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
            }
            if (this.m_spawnManager == null)
            {
                this.m_spawnManager = ServiceLocator.GetService<ProjectilesSpawnManager>();
            }
        }

        public GameObject Shoot(Unit target)
        {
            TFBGames.Projectile projectile2 = null;
            // Spawns the projectile at the shell's position with random angles on all three axes,
            // passing the target's main rig.
            return this.m_spawnManager.SpawnProjectile(this.projectile, base.gameObject.transform.position, Quaternion.Euler(this.RandomProjRange(), this.RandomProjRange(), this.RandomProjRange()), this.unit, 0, Vector3.down * 2f, target.data.mainRig.position, target.data.mainRig, Vector3.down, out projectile2, false, null);
        }

        public float RandomProjRange()
        {
            // A float in 0 to 359, used as an Euler angle in degrees.
            return UnityEngine.Random.Range(0f, 359f);
        }

        public GameObject spark;

        public GameObject explosion;

        private MoveTransform moveTransform;

        private TeamHolder team;

        public Unit unit;

        public TeamSystem m_teamSystem;

        public GameObject projectile;

        public ProjectilesSpawnManager m_spawnManager;

        private float counter;
    }
}
