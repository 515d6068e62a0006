// Stand-in for the game's units: Unit, its DataHandler, health and death, rigs, teams and
// blueprints that spawn units of a team.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Landfall.TABS
{
    public enum Team { Red = 0, Blue = 1, Team1 = 0, Team2 = 1 }
    public enum DamageType { Default, Physical, Blunt, Slice, Piercing, Fire, Cold, Energy, True, Magic, Poison, None }

    public partial class Unit : MonoBehaviour
    {
        public enum UnitType { Warrior, Vehicle, Bird, Special, Warmachine }
        public DataHandler data;
        public Team Team;
        public UnitBlueprint unitBlueprint;
        public HoldingHandler holdingHandler;
        public WeaponHandler WeaponHandler;
        public UnitType unitType;
        public Stitcher.TransformCatalog.RigType RigType;
        public bool IsSpawnedInBlindPlacement;
        public bool IsRemotelyControlled;
        public bool healthBarActive = true;
        public readonly List<Renderer> renderersToShowHide = new List<Renderer>();

        /// <summary>Damage dealt by this unit's attacks; recorded on the unit as the game tracks it.</summary>
        public float damageDealt;
        public void DealDamage(float damage) => damageDealt += damage;
        public void SetHealthBarActive(bool active) => healthBarActive = active;
        public void AddRenderersToShowHide(Renderer[] renderers, bool hidden) => renderersToShowHide.AddRange(renderers);
    }

    public partial class DataHandler : MonoBehaviour
    {
        public Unit unit;
        public Team team;
        public HealthHandler healthHandler;
        public WeaponHandler weaponHandler;
        public RigidbodyHolder allRigs;
        public Rigidbody mainRig;
        public Transform head, torso, hip, rightHand, leftHand, rightArm, leftArm, legRight, legLeft, footRight, footLeft;
        public float health = 100f, maxHealth = 100f;
        public bool dead;
        public bool Dead { get => dead; set => dead = value; }
        public float sinceGrounded, immunityForSeconds, distanceToTarget = float.PositiveInfinity, cantFallForSeconds, fallTime;
        public bool isGrounded = true;
        public DataHandler targetData;
        public Rigidbody targetMainRig;

        /// <summary>A moment's immunity wears off as time passes.</summary>
        void Update() { if (immunityForSeconds > 0f) immunityForSeconds = Mathf.Max(0f, immunityForSeconds - Time.deltaTime); }
    }

    public partial class HealthHandler : MonoBehaviour
    {
        DataHandler Data => GetComponent<DataHandler>() ?? GetComponentInParent<DataHandler>() ?? transform.root.GetComponentInChildren<DataHandler>();
        readonly List<Action> dieActions = new List<Action>();
        readonly List<Action> damageActions = new List<Action>();
        public Unit lastDamager;

        public void AddDieAction(Action a) => dieActions.Add(a);
        public void AssignDamageAction(Action a) => damageActions.Add(a);

        /// <summary>Lowers health by the amount (a negative amount heals, up to the maximum); dies at zero.</summary>
        public void TakeDamage(float damage, Vector3 direction, Unit damager = null, DamageType damageType = DamageType.Default)
        {
            DataHandler d = Data;
            if (d == null || d.Dead) return;
            if (damage > 0f && d.immunityForSeconds > 0f) return;
            d.health = Mathf.Min(d.health - damage, d.maxHealth);
            if (damager != null) lastDamager = damager;
            if (damage > 0f) foreach (Action a in damageActions.ToList()) a();
            if (d.health <= 0f) Die(damager);
        }

        public void Die(Unit damager = null)
        {
            DataHandler d = Data;
            if (d == null || d.Dead) return;
            d.Dead = true;
            d.health = Mathf.Min(d.health, 0f);
            foreach (Action a in dieActions.ToList()) a();
            d.unit?.OnDied();
        }
    }

    public partial class Unit
    {
        internal void OnDied()
        {
            TeamSystemRegistry.Remove(this);
        }
        void OnDestroy() => TeamSystemRegistry.Remove(this);
    }

    public partial class RigidbodyHolder : MonoBehaviour
    {
        public Rigidbody[] AllRigs = new Rigidbody[0];
        /// <summary>Each rig's drag (x) and angular drag (y).</summary>
        public Vector2[] AllDrags = new Vector2[0];
        /// <summary>When set, the holder makes every rig kinematic as it starts.</summary>
        public bool setKinematic;
        void Start() { if (setKinematic) foreach (Rigidbody r in AllRigs) r.isKinematic = true; }
    }

    /// <summary>Who spawned an object: its team and the unit or weapon behind it.</summary>
    public partial class TeamHolder : MonoBehaviour
    {
        public Team team;
        public GameObject spawner;
        public Unit spawnerUnit;
        public GameObject spawnerWeapon;

        public static TeamHolder AddTeamHolder(GameObject target, GameObject spawner)
        {
            Unit unit = spawner ? spawner.GetComponentInParent<Unit>() ?? spawner.transform.root.GetComponentInChildren<Unit>() : null;
            TeamHolder from = spawner ? spawner.GetComponentInParent<TeamHolder>() : null;
            return AddTeamHolder(target, unit, from, spawner);
        }
        public static TeamHolder AddTeamHolder(GameObject target, Unit unit, TeamHolder from) => AddTeamHolder(target, unit, from, unit ? unit.gameObject : null);
        public static TeamHolder AddTeamHolder(GameObject target, Unit unit, Team team)
        {
            TeamHolder th = target.GetComponent<TeamHolder>() ?? target.AddComponent<TeamHolder>();
            th.team = team; th.spawnerUnit = unit; th.spawner = unit ? unit.gameObject : null;
            return th;
        }
        static TeamHolder AddTeamHolder(GameObject target, Unit unit, TeamHolder from, GameObject spawner)
        {
            TeamHolder th = target.GetComponent<TeamHolder>() ?? target.AddComponent<TeamHolder>();
            th.spawner = spawner;
            th.spawnerUnit = unit ? unit : from ? from.spawnerUnit : null;
            th.team = unit ? unit.Team : from ? from.team : th.team;
            th.spawnerWeapon = from ? from.spawnerWeapon : null;
            return th;
        }
    }
}
