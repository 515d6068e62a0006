/*
 * Turns a unit into a hovering flier that, once battle starts, keeps flying its whole ragdoll
 * toward random points around the nearest enemy and drops heavy projectiles on that enemy when it
 * is close. Start lifts every rig 5 units and makes it kinematic, gives each rig a dark trail, and
 * picks a first destination around the unit itself. While the unit is alive, Update keeps the rigs
 * kinematic. After OnEnterBattleState sets onBattle, Update steers the rigs, re-rolls the
 * destination on arrival and calls Shoot at a fixed cadence. After death, the rigs are handed back
 * to physics every frame so the body falls.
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
    public class AirhoundTechnics : GameStateListener
    {
        protected override void Awake()
        {
            base.Awake();
        }

        /// <summary>
        /// Only sets onBattle. Nothing here clears it again, and the placement-state override does
        /// nothing.
        /// </summary>
        public override void OnEnterBattleState()
        {
            this.onBattle = true;
        }

        public override void OnEnterPlacementState()
        {
        }

        public void Update()
        {
            // The rigs are forced kinematic every frame while the unit is alive, so gravity and
            // hits cannot move them between the scripted position updates below.
            if (!this.unit.data.Dead)
            {
                for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
                {
                    this.unit.data.allRigs.AllRigs[i].isKinematic = true;
                }
                if (this.onBattle)
                {
                    // counter builds up over frames and is reset only when a shot fires. That
                    // limits shots to at most one per 0.05 s, which is about one every third frame
                    // at 60 fps.
                    this.counter += Time.deltaTime;
                    // This sound is requested on every battle frame, not only when a shot fires.
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/HammerUp", 3f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.None, null, 0.6f);
                    for (int j = 0; j < this.unit.data.allRigs.AllRigs.Length; j++)
                    {
                        // Each rig is turned toward the destination and moved toward it on its own
                        // at 20 units per second. At 60 fps that is at most about 0.33 units per
                        // frame, so all rigs drift toward the same point.
                        this.unit.data.allRigs.AllRigs[j].gameObject.transform.LookAt(this.destination);
                        this.unit.data.allRigs.AllRigs[j].position = Vector3.MoveTowards(this.unit.data.allRigs.AllRigs[j].position, this.destination, 20f * Time.deltaTime);
                    }
                    // Only Blue and Red are looked up. A unit on any team other than Blue gets the
                    // Blue list as its enemies.
                    List<Unit> list = (this.unit.Team == Team.Blue) ? this.m_teamSystem.GetTeamUnits(Team.Red) : this.m_teamSystem.GetTeamUnits(Team.Blue);
                    if (list.Count != 0)
                    {
                        // Sorts the returned list in place, nearest first, measured from the main
                        // rig, so list[0] is the closest enemy.
                        list.Sort((Unit x, Unit y) => Vector3.Distance(this.unit.data.mainRig.position, x.data.mainRig.position).CompareTo(Vector3.Distance(this.unit.data.mainRig.position, y.data.mainRig.position)));
                        // A new destination is rolled only when the unit gets within 5 units of
                        // the current one. It is centred on where the nearest enemy is at that
                        // moment.
                        if (Vector3.Distance(this.unit.data.mainRig.position, this.destination) <= 5f)
                        {
                            this.destination = this.SetRandomDestination(list[0].data.mainRig.position);
                        }
                        // All three conditions must hold: at least 0.05 s since the last shot, the
                        // nearest enemy within 12 units, and a spawn manager found in Start.
                        if (this.counter >= 0.05f && Vector3.Distance(this.unit.data.mainRig.position, list[0].data.mainRig.position) < 12f && this.m_spawnManager != null)
                        {
                            this.counter = 0f;
                            this.Shoot(list[0]);
                        }
                    }
                    else
                    {
                        // With no enemies left, the unit keeps wandering around its own transform
                        // position instead.
                        if (Vector3.Distance(this.unit.data.mainRig.position, this.destination) <= 5f)
                        {
                            this.destination = this.SetRandomDestination(base.gameObject.transform.position);
                        }
                    }
                }
            }
            // This check runs every frame, so after death each rig is set non-kinematic again and
            // again.
            bool dead = this.unit.data.Dead;
            if (dead)
            {
                for (int k = 0; k < this.unit.data.allRigs.AllRigs.Length; k++)
                {
                    this.unit.data.allRigs.AllRigs[k].isKinematic = false;
                }
            }
        }

        public void Start()
        {
            this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
            // The Unit is looked up from the hierarchy root, so this component can sit on any
            // child of the unit.
            this.unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
            this.m_spawnManager = ServiceLocator.GetService<ProjectilesSpawnManager>();
            this.destination = this.SetRandomDestination(base.gameObject.transform.position);
            // The width curve tapers from 0.3 at the head to 0 at the tail. With widthMultiplier 3
            // the trail starts 0.9 wide and narrows to nothing.
            AnimationCurve animationCurve = new AnimationCurve();
            animationCurve.AddKey(0f, 0.3f);
            animationCurve.AddKey(1f, 0f);
            for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
            {
                Rigidbody rigidbody = this.unit.data.allRigs.AllRigs[i];
                // Each rig is lifted before it is made kinematic, so the unit starts 5 units up
                // and stays there.
                rigidbody.position += Vector3.up * 5f;
                this.unit.data.allRigs.AllRigs[i].isKinematic = true;
                TrailRenderer trailRenderer = this.unit.data.allRigs.AllRigs[i].gameObject.AddComponent<TrailRenderer>();
                // Each rig gets its own copy of the loaded transparent material, tinted dark grey
                // at 75% alpha.
                trailRenderer.material = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"])
                {
                    color = new Color(0.2f, 0.2f, 0.2f, 0.75f)
                };
                trailRenderer.widthCurve = animationCurve;
                trailRenderer.widthMultiplier = 3f;
                trailRenderer.time = 3f;
            }
        }

        /// <summary>
        /// y is 4 to 8 units above the base. x and z each get a random offset in [-55, 55], added
        /// or subtracted at random. The range is symmetric, so the result always stays within 55
        /// units of the base on each axis. Example: base (0,0,0), roll 20, subtract branch gives x
        /// = -20.
        /// </summary>
        public Vector3 SetRandomDestination(Vector3 basePosition)
        {
            float y = basePosition.y + UnityEngine.Random.Range(4f, 8f);
            float num = -55f;
            float num2 = 55f;
            float x;
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                x = basePosition.x + UnityEngine.Random.Range(num, num2);
            }
            else
            {
                x = basePosition.x - UnityEngine.Random.Range(num, num2);
            }
            float z;
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                z = basePosition.z + UnityEngine.Random.Range(num, num2);
            }
            else
            {
                z = basePosition.z - UnityEngine.Random.Range(num, num2);
            }
            return new Vector3(x, y, z);
        }

        /// <summary>
        /// Spawns objectToSpawn 2.5 units below the main rig, pitched 90 degrees to point down,
        /// aimed at the target's main rig. It then triples its size, tags it with this unit's team,
        /// gives it a dark grey Standard material and sets its hit values. objectToSpawn must
        /// contain a MeshRenderer and a ProjectileHit, or these lookups return null and the
        /// assignments throw.
        /// </summary>
        public void Shoot(Unit target)
        {
            TFBGames.Projectile projectile2 = null;
            // The out projectile is not used. Only the returned GameObject is changed.
            GameObject gameObject = this.m_spawnManager.SpawnProjectile(this.objectToSpawn, this.unit.data.mainRig.position + Vector3.down * 2.5f, Quaternion.Euler(90f, 0f, 0f), this.unit, 0, Vector3.down * 2f, target.data.mainRig.position, target.data.mainRig, Vector3.down, out projectile2, false, null);
            gameObject.transform.localScale *= 3f;
            gameObject.AddComponent<TeamHolder>().team = this.unit.Team;
            gameObject.GetComponentInChildren<MeshRenderer>().material = new Material(Shader.Find("Standard"))
            {
                color = new Color(0.2f, 0.2f, 0.2f)
            };
            ProjectileHit projectileHit = gameObject.GetComponentInChildren<ProjectileHit>();
            projectileHit.damage = 200f;
            projectileHit.force = 3f;
            projectileHit.shakeAmount = 1.3f;
            projectileHit.ignoreTeamMates = false;
        }

        private Unit unit;

        private TeamSystem m_teamSystem;

        /// <summary>
        /// Seconds since the last shot. It counts only during battle.
        /// </summary>
        private float counter;

        private bool onBattle;

        /// <summary>
        /// Current world-space point the rigs fly toward.
        /// </summary>
        private Vector3 destination;

        public GameObject objectToSpawn;

        private ProjectilesSpawnManager m_spawnManager;
    }
}
