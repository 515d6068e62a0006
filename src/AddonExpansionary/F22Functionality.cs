/*
 * Makes a unit fly. At Start every rig becomes kinematic and gets a trail. During battle, Update
 * moves all rigs toward a random point high above and rolls a new point on arrival. Every 0.8
 * seconds it also spawns objectToSpawn at the main rig, aimed at the enemy nearest this transform,
 * but only while the unit's target is farther than activationRange. OnEnterBattleState sets the
 * battle flag, and on death the rigs are returned to physics.
 */
using System;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.GameState;
using TFBGames;
using Unity.Entities;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class F22Functionality : GameStateListener
    {
        private Unit unit;
        private TeamSystem m_teamSystem;
        /// <summary>
        /// Spawning only happens while unit.data.distanceToTarget exceeds this value; the
        /// constructor sets it to 40.
        /// </summary>
        public float activationRange;
        public float speed;
        private float counter;
        private bool onBattle;
        /// <summary>
        /// flightMin and flightMax bound the random offset on each horizontal axis when a new
        /// destination is rolled.
        /// </summary>
        public float flightMin = 10f;
        public float flightMax = 600f;
        private Vector3 destination;
        public F22Functionality() : base()
        {
            this.speed = 300f;
            this.activationRange = 40f;
        }
        public GameObject objectToSpawn;
        private ProjectilesSpawnManager m_spawnManager;
        protected override void Awake() => base.Awake();

        /// <summary>
        /// Only this flag changes, and nothing in the class clears it, so flight continues once
        /// battle has started.
        /// </summary>
        public override void OnEnterBattleState() => this.onBattle = true;

        public override void OnEnterPlacementState()
        {

        }

        public void Update()
        {
            if (!this.unit.data.Dead)
            {
                // This check ignores onBattle, so while alive the sound plays at every rig
                // position each frame, even before battle.
                for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++) ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/HammerUp", 2f, this.unit.data.allRigs.AllRigs[i].position, SoundEffectVariations.MaterialType.Default, null, 0.8f);
            }
            if (this.onBattle && !this.unit.data.Dead)
            {
                // Within 5 units of the destination, a new one is rolled around this object's
                // current position, so the flight chains from point to point.
                if (Vector3.Distance(this.unit.data.mainRig.position, this.destination) <= 5)
                {
                    this.destination = this.SetRandomDestination(base.gameObject.transform.position);
                }

                for (int j = 0; j < this.unit.data.allRigs.AllRigs.Length; j++)
                {
                    this.unit.data.allRigs.AllRigs[j].gameObject.transform.LookAt(this.destination);
                    // MoveTowards never overshoots. At speed 300 and a 1/60 s frame, each rig
                    // steps at most 5 units, the same as the arrival radius.
                    this.unit.data.allRigs.AllRigs[j].position = Vector3.MoveTowards(this.unit.data.allRigs.AllRigs[j].position, this.destination, this.speed * Time.deltaTime);
                    // Kinematic rigs are not moved by physics, so only these direct position
                    // writes move them.
                    this.unit.data.allRigs.AllRigs[j].isKinematic = true;
                }

                this.counter += Time.deltaTime;
                // A Blue unit takes Red as enemies; any other team takes Blue.
                var data = (this.unit.Team == Team.Blue) ? this.m_teamSystem.GetTeamUnits(Team.Red) : this.m_teamSystem.GetTeamUnits(Team.Blue);
                // counter has already grown, so if it passed 0.8 while there were no enemies, a
                // shot can fire on the first frame enemies exist.
                if (data.Count == 0)
                {
                    return;
                }

                // CompareByDistance puts the enemy nearest this transform at data[0].
                data.Sort(this.CompareByDistance);
                Projectile projectile = default(Projectile);

                // counter resets only when a shot fires, so it keeps growing while the target is
                // within range or no spawn manager was found.
                if (this.counter >= 0.8f && this.unit.data.distanceToTarget > this.activationRange && this.m_spawnManager != null)
                {
                    this.counter = 0f;
                    var gameObject = this.m_spawnManager.SpawnProjectile(this.objectToSpawn, this.unit.data.mainRig.position, Quaternion.identity, data[0], 0, Vector3.down, data[0].data.mainRig.position, data[0].data.mainRig, Vector3.forward, out projectile);
                    // Tags the spawned object with this unit's team and sets its SpellTarget rig
                    // to the nearest enemy's main rig, which homing code such as TrackProj reads.
                    gameObject.AddComponent<TeamHolder>().team = this.unit.Team;
                    gameObject.GetComponentInChildren<SpellTarget>().rig = data[0].data.mainRig;
                }
            }
            else if (this.onBattle && this.unit.data.Dead)
            {
                // Reached only after death in battle; the rigs become non-kinematic so the body
                // falls under physics.
                for (int k = 0; k < this.unit.data.allRigs.AllRigs.Length; k++) this.unit.data.allRigs.AllRigs[k].isKinematic = false;
            }
        }

        public void Start()
        {
            this.destination = this.SetRandomDestination(base.gameObject.transform.position);
            this.unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
            this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
            this.m_spawnManager = ServiceLocator.GetService<ProjectilesSpawnManager>();
            // new Material makes a copy, so recolouring it leaves the loader's material untouched;
            // every rig trail shares this grey, 0.75-alpha copy.
            Material mat = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            mat.color = new Color(0.35f, 0.35f, 0.35f, 0.75f);
            for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
            {

                this.unit.data.allRigs.AllRigs[i].isKinematic = true;
                // Adds a TrailRenderer to each rig and passes it, with the loader's
                // Leg_SuperBoxer_W trail, to SLMA.s.DeepCopyOf; the returned renderer then gets
                // the material, width 5 and time 6.
                var trailRend = SLMA.s.DeepCopyOf<TrailRenderer>(this.unit.data.allRigs.AllRigs[i].gameObject.AddComponent<TrailRenderer>(),
               ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                trailRend.material = mat;
                trailRend.widthMultiplier = 5;
                trailRend.time = 6;
            }
        }
        /// <summary>
        /// Sorts ascending by distance from this transform to each unit's main rig, so the nearest
        /// comes first.
        /// </summary>
        private int CompareByDistance(Unit x, Unit y) => Vector3.Distance(base.transform.position, x.data.mainRig.position).CompareTo(Vector3.Distance(base.transform.position, y.data.mainRig.position));

        public Vector3 SetRandomDestination(Vector3 basePosition)
        {
            // Each horizontal axis gets a coin flip for sign and an offset between flightMin and
            // flightMax. For example, base x 0 gives x in 10..600 or -600..-10. Height is always
            // 140 to 300 above the base.
            var minBase = UnityEngine.Random.Range(0, 2) == 0 ? (basePosition.x + UnityEngine.Random.Range(this.flightMin, this.flightMax)) : (basePosition.x - UnityEngine.Random.Range(this.flightMin, this.flightMax));
            var minHight = basePosition.y + UnityEngine.Random.Range(140f, 300f);
            var topBase = UnityEngine.Random.Range(0, 2) == 0 ? (basePosition.z + UnityEngine.Random.Range(this.flightMin, this.flightMax)) : (basePosition.z - UnityEngine.Random.Range(this.flightMin, this.flightMax));

            return new Vector3(minBase, minHight, topBase);
        }
    }
}
