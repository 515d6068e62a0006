/*
 * Per-unit behaviours placed on a unit's object and its hierarchy. Once battle starts,
 * OnBattleInvisibility hides a living unit whose distance to its target is over activationRange:
 * it turns off the renderers and colliders and glides the kinematic rigs toward the nearest enemy.
 * Inside that range it restores them. NeverShowHealthBar hides the health bar every frame. The
 * remaining classes register callbacks with the unit's health handler in Start. On death they
 * spawn an explosion, freeze the body in ice or spawn new units, and on damage they spawn an
 * explosion.
 */
using System;
using HarmonyLib;
using System.Collections.Generic;
using Landfall.TABS;
using Landfall.TABS.GameState;
using Unity.Entities;
using SLMA.UPool;
using Expansionary;
using UnityEngine;

namespace AddonExpansionary
{
    public class NeverShowHealthBar : MonoBehaviour
    {
        private Unit unit;
        /// <summary>
        /// Searches only below this object, not from the root as the other classes here do.
        /// </summary>
        public void Start() => unit = gameObject.GetComponentInChildren<Unit>();
        public void Update() => unit.SetHealthBarActive(false);
    }
    public class OnBattleInvisibility : GameStateListener
    {
        private Unit unit;
        private Landfall.TABS.AI.Systems.TeamSystem m_teamSystem;
        private Vector3 targetPos;
        public float activationRange;
        public float speed;
        private float counter;
        private bool onBattle;

        /// <summary>
        /// Defaults: move one unit of distance per second, and reveal within 4 units of the target.
        /// </summary>
        public OnBattleInvisibility()
        {
            this.speed = 1f;
            this.activationRange = 4f;
        }

        public void Update()
        {
            // onBattle is set on entering battle and never cleared, so once battle begins the
            // effect stays active while the unit lives.
            if (!this.onBattle || this.unit.data.Dead)
                return;
            // Timer for the camouflage effect. It keeps counting while the unit is visible and is
            // reset only when an effect spawns.
            this.counter += Time.deltaTime;
            List<Unit> unitList;
            if (this.unit.Team == Team.Red)
            {
                this.m_teamSystem = World.Active.GetOrCreateManager<Landfall.TABS.AI.Systems.TeamSystem>();
                unitList = this.m_teamSystem.GetTeamUnits(Team.Blue);
            }
            else
            {
                this.m_teamSystem = World.Active.GetOrCreateManager<Landfall.TABS.AI.Systems.TeamSystem>();
                unitList = this.m_teamSystem.GetTeamUnits(Team.Red);
            }
            if (unitList.Count == 0)
                return;
            // Sorts the returned list by distance from this transform to each enemy's main rig, so
            // index 0 is the nearest. For example, enemies 12 and 5 units away put the 5-unit one
            // first.
            unitList.Sort((x, y) => Vector3.Distance(this.transform.position, x.data.mainRig.position).CompareTo(Vector3.Distance(this.transform.position, y.data.mainRig.position)));
            this.targetPos = unitList[0].data.mainRig.position;
            for (int index = 0; index < this.unit.data.allRigs.AllRigs.Length; ++index)
            {
                // A nearest enemy exactly at the origin leaves the unit as it is.
                if (this.targetPos != new Vector3(0.0f, 0.0f, 0.0f))
                {
                    // The choice uses the unit's own distanceToTarget, not the nearest enemy found
                    // above. With the default range of 4, a distance of 4.5 hides the unit and 3.9
                    // reveals it.
                    if (this.unit.data.distanceToTarget > this.activationRange)
                    {
                        // The grounded flags and the 0.1 s immunity are renewed every frame, and
                        // only while the unit stays hidden.
                        this.unit.data.isGrounded = true;
                        this.unit.data.sinceGrounded = 0.0f;
                        this.unit.data.immunityForSeconds = 0.1f;
                        for (int allRigIndex = 0; allRigIndex < this.unit.data.allRigs.AllRigs.Length; ++allRigIndex)
                        {
                            // Kinematic rigs are moved straight toward a point one unit above the
                            // target, at speed units per second and without physics. For example,
                            // speed 1 at 50 fps moves a rig at most 0.02 per step.
                            this.unit.data.allRigs.AllRigs[allRigIndex].position = Vector3.MoveTowards(this.unit.data.allRigs.AllRigs[allRigIndex].position, new Vector3(this.targetPos.x, this.targetPos.y + 1f, this.targetPos.z), this.speed * Time.deltaTime);
                            this.unit.data.allRigs.AllRigs[allRigIndex].isKinematic = true;
                        }
                        foreach (Renderer renderer in this.unit.gameObject.GetComponentsInChildren<Renderer>())
                            renderer.enabled = false;
                        // Spawns a camouflage effect at most about every 0.15 s while hidden.
                        if (this.counter >= 0.150000005960464)
                        {
                            this.counter = 0.0f;
                            UnityEngine.Object.Instantiate(MyPool.GetObject("E_Camouflage"), this.unit.data.mainRig.position, Quaternion.identity);
                        }
                        foreach (Collider collider in this.unit.gameObject.GetComponentsInChildren<Collider>())
                            collider.enabled = false;
                    }
                    else
                    {
                        // Inside range, rigs return to physics and renderers and colliders are
                        // switched back on.
                        for (int rigIndex = 0; rigIndex < this.unit.data.allRigs.AllRigs.Length; ++rigIndex)
                            this.unit.data.allRigs.AllRigs[rigIndex].isKinematic = false;
                        foreach (Renderer renderer in this.unit.gameObject.GetComponentsInChildren<Renderer>())
                            renderer.enabled = true;
                        foreach (Collider collider in this.unit.gameObject.GetComponentsInChildren<Collider>())
                            collider.enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Searches from the root, so this component may sit anywhere in the unit's hierarchy.
        /// </summary>
        public void Start() => this.unit = this.gameObject.transform.root.GetComponentInChildren<Unit>();

        protected override void Awake() => base.Awake();

        public override void OnEnterBattleState() => this.onBattle = true;

        public override void OnEnterPlacementState()
        {
        }
    }

    public class OnDeathExplosion : MonoBehaviour
  {
    private Unit unit;
    public GameObject explosion;

    public void Start()
    {
      // GetComponent on the root needs the Unit to be on the root object itself, unlike the
      // GetComponentInChildren lookups elsewhere.
      this.unit = this.gameObject.transform.root.GetComponent<Unit>();
      // The Unit is looked up again when the callback runs, so the explosion appears where the
      // main rig is at the moment of death.
      this.unit.data.healthHandler.AddDieAction(() => TeamHolder.AddTeamHolder(UnityEngine.Object.Instantiate<GameObject>(this.explosion, this.gameObject.transform.root.GetComponent<Unit>().data.mainRig.transform.position, Quaternion.identity), this.gameObject));
    }
  }

  public class OnDeathFreeze : MonoBehaviour
  {
    private Unit unit;
    public Material material;
    public UnitColorInstance color;
    private UnitColorHandler colorHandler;

    public void Start()
    {
      this.unit = this.gameObject.transform.root.GetComponent<Unit>();
      this.colorHandler = this.unit.gameObject.GetComponentInChildren<UnitColorHandler>();
      // colorHandler is found in Start, so a UnitColorHandler must already exist under the unit at
      // that point.
      this.unit.data.healthHandler.AddDieAction(() =>
      {
        // The ice effect comes from the loader's explosions table and is rotated 270 degrees about
        // X.
        TeamHolder.AddTeamHolder(UnityEngine.Object.Instantiate<GameObject>((GameObject) SLMALoader.SDic["explosions"]["E_IceStorm"], this.unit.data.mainRig.position, Quaternion.Euler(270f, 0.0f, 0.0f)), this.unit.gameObject);
        this.unit.gameObject.AddComponent<SinkOnDeath>().Sink();
        this.colorHandler.SetColor(this.color, 100f);
        this.colorHandler.SetMaterial(this.material);
        // Making every rig kinematic freezes the body in the pose it died in.
        foreach (Rigidbody allRig in this.unit.data.allRigs.AllRigs)
          allRig.isKinematic = true;
        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/IceArrowEffect", 1.3f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Mixed, null);
      });
    }
  }

  public class OnDeathSpawn : MonoBehaviour
  {
    private Unit unit;
    public UnitBlueprint unitToSpawn;
    public int spawnAmount;

    public void Start()
    {
      this.unit = this.gameObject.transform.root.GetComponentInChildren<Unit>();
      this.unit.data.healthHandler.AddDieAction(() =>
      {
        // Spawns spawnAmount units at the dead unit's position and rotation, on its team. A value
        // of zero or less spawns none.
        for (int index = 0; index < this.spawnAmount; ++index)
          this.unitToSpawn.Spawn(this.unit.data.mainRig.position, this.unit.data.mainRig.rotation, this.unit.Team, out Unit spawned, 1f);
      });
    }
  }

  public class OnHitExplosion : MonoBehaviour
  {
    private Unit unit;
    public GameObject explosion;

    public void Start()
    {
      this.unit = this.gameObject.transform.root.GetComponent<Unit>();
      // Registered as a damage callback, so an explosion spawns on each hit taken rather than
      // once.
      this.unit.data.healthHandler.AssignDamageAction(() => TeamHolder.AddTeamHolder(UnityEngine.Object.Instantiate<GameObject>(this.explosion, this.gameObject.transform.root.GetComponent<Unit>().data.mainRig.transform.position, Quaternion.identity), this.gameObject));
    }
  }
}
