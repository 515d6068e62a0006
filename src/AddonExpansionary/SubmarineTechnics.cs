/*
 * Turns a unit into a submarine that circles its starting point and launches cluster shells at
 * intervals. Start lowers the rigs 1.5 units, makes them kinematic with trails, and records the
 * main rig position as the circle centre. After OnEnterBattleState, Update moves the angle
 * forward, snaps every rig onto the circle, and fires at the nearest enemy every 10 s. Each launch
 * passes this unit, its team system and its spawn manager into the shell's ClusterMechanique.
 * After death, the rigs are released to physics.
 */
using System;
using System.Collections.Generic;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.GameState;
using TFBGames;
using Unity.Entities;
using UnityEngine;

namespace AddonExpansionary
{
    public class SubmarineTechnics : GameStateListener
    {
        protected override void Awake()
        {
            base.Awake();
        }

        public override void OnEnterBattleState()
        {
            this.onBattle = true;
        }

        public override void OnEnterPlacementState()
        {
        }

        public void Update()
        {
            if (!this.unit.data.Dead)
            {
                if (this.onBattle)
                {
                    // The angle advances at speed degrees per second and wraps at 360. Example:
                    // speed 10 gives one lap every 36 s.
                    this.angle += this.speed * Time.deltaTime;
                    if (this.angle >= 360f)
                    {
                        this.angle -= 360f;
                    }
                    float y = this.centerPosition.y;
                    // 0.017453292 is π/180, converting degrees to radians. Example: radius 6 at
                    // angle 90 gives x = centre.x + 6 and z = centre.z.
                    float x = this.centerPosition.x + Mathf.Sin(this.angle * 0.017453292f) * this.radius;
                    float z = this.centerPosition.z + Mathf.Cos(this.angle * 0.017453292f) * this.radius;
                    // A point 45 degrees further round the circle, used only to face the rigs
                    // along the direction of travel.
                    float x2 = this.centerPosition.x + Mathf.Sin((this.angle + 45f) * 0.017453292f) * this.radius;
                    float z2 = this.centerPosition.z + Mathf.Cos((this.angle + 45f) * 0.017453292f) * this.radius;
                    for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
                    {
                        this.unit.data.allRigs.AllRigs[i].gameObject.transform.LookAt(new Vector3(x2, y, z2));
                        // With a step of float.MaxValue, MoveTowards lands exactly on the target,
                        // so each rig is teleported onto the circle every frame.
                        this.unit.data.allRigs.AllRigs[i].position = Vector3.MoveTowards(this.unit.data.allRigs.AllRigs[i].position, new Vector3(x, y, z), float.MaxValue);
                        this.unit.data.allRigs.AllRigs[i].isKinematic = true;
                    }
                    this.counter += Time.deltaTime;
                    List<Unit> list = (this.unit.Team == Team.Blue) ? this.m_teamSystem.GetTeamUnits(Team.Red) : this.m_teamSystem.GetTeamUnits(Team.Blue);
                    if (list.Count != 0)
                    {
                        list.Sort((Unit x3, Unit y3) => Vector3.Distance(this.unit.data.mainRig.position, x3.data.mainRig.position).CompareTo(Vector3.Distance(this.unit.data.mainRig.position, y3.data.mainRig.position)));
                        // counter was preloaded to 8 in Start, so the first launch comes 2 s into
                        // battle, then one every 10 s.
                        if (this.counter >= 10f && this.m_spawnManager != null)
                        {
                            this.counter = 0f;
                            ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/HammerUp", 2f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.None, null, 0.8f);
                            GameObject gameObject = this.Shoot(list[0]);
                            gameObject.AddComponent<TeamHolder>().team = this.unit.Team;
                            // objectToSpawn must contain a ClusterMechanique. These values are set
                            // before the shell's Start runs, so its null checks keep them.
                            gameObject.GetComponentInChildren<ClusterMechanique>().unit = this.unit;
                            gameObject.GetComponentInChildren<ClusterMechanique>().m_teamSystem = this.m_teamSystem;
                            gameObject.GetComponentInChildren<ClusterMechanique>().m_spawnManager = this.m_spawnManager;
                        }
                    }
                }
            }
            bool dead = this.unit.data.Dead;
            if (dead)
            {
                for (int j = 0; j < this.unit.data.allRigs.AllRigs.Length; j++)
                {
                    this.unit.data.allRigs.AllRigs[j].isKinematic = false;
                }
            }
        }

        public void Start()
        {
            this.unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
            this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
            this.m_spawnManager = ServiceLocator.GetService<ProjectilesSpawnManager>();
            // Head start toward the 10-second launch interval.
            this.counter = 8f;
            AnimationCurve animationCurve = new AnimationCurve();
            animationCurve.AddKey(0f, 0.3f);
            animationCurve.AddKey(1f, 0f);
            for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
            {
                this.unit.data.allRigs.AllRigs[i].isKinematic = true;
                Rigidbody rigidbody = this.unit.data.allRigs.AllRigs[i];
                // Each rig is lowered before the circle centre is recorded below, so the circle
                // runs at the lowered height.
                rigidbody.position += Vector3.down * 1.5f;
                TrailRenderer trailRenderer = this.unit.data.allRigs.AllRigs[i].gameObject.AddComponent<TrailRenderer>();
                trailRenderer.material = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"])
                {
                    color = new Color(0.35f, 0.35f, 0.35f, 0.75f)
                };
                trailRenderer.widthCurve = animationCurve;
                trailRenderer.widthMultiplier = 3f;
                trailRenderer.time = 1f;
            }
            // The circle centre is fixed here and never updated, so the unit orbits its spawn
            // point.
            this.centerPosition = this.unit.data.mainRig.position;
        }

        public GameObject Shoot(Unit target)
        {
            TFBGames.Projectile projectile2 = null;
            // Spawned one unit above the main rig and rotated to point upward, with the nearest
            // enemy's main rig passed as the target.
            return this.m_spawnManager.SpawnProjectile(this.objectToSpawn, this.unit.data.mainRig.position + Vector3.up, Quaternion.Euler(270f, 0f, 0f), this.unit, 0, Vector3.up * 5f, Vector3.up, target.data.mainRig, Vector3.up, out projectile2, false, null);
        }

        /// <summary>
        /// Orbit speed in degrees per second.
        /// </summary>
        public float speed = 10f;

        /// <summary>
        /// Orbit radius in world units around centerPosition.
        /// </summary>
        public float radius = 6f;

        private Vector3 centerPosition;

        private float angle;

        private Unit unit;

        private TeamSystem m_teamSystem;

        private float counter;

        private bool onBattle;

        public GameObject objectToSpawn;

        private ProjectilesSpawnManager m_spawnManager;
    }
}
