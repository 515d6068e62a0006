// Stand-in for the game's weapons, projectiles and effects as data with the events the plug-in
// hooks: weapons held in hands that attack and swing, projectiles that move and hit units or
// surfaces, unit effects added to a hit unit once and pinged when added again.
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

namespace TFBGames
{
    public partial class Projectile
    {
        public GameObject gameObject;
        public ProjectileHit hit;
        public MoveTransform move;
    }
}

// The game keeps its weapons, projectiles and effects in the global namespace.
    public partial class HitData
    {
        public Vector3 point, normal;
        public Rigidbody rigidbody;
        public Transform transform;
        public Unit unit;
        public DataHandler data;
        public float damage;
        public Collider collider;
    }

    public partial class Weapon : MonoBehaviour
    {
        public DataHandler connectedData;
        public Unit unit => connectedData ? connectedData.unit : null;
        public float internalCooldown = 1f, maxRange = 5f, cooldownMultiplier = 1f;
        public bool isSwinging;
        public int validations;
        public float lastAttackTime = float.NegativeInfinity;
        public void Validate() => validations++;
        /// <summary>The cooldown is over and the unit's weapon handler is not holding its attacks back.</summary>
        public virtual bool CanAttack() => Time.time - lastAttackTime >= internalCooldown * cooldownMultiplier
            && !(connectedData && connectedData.weaponHandler && Time.time < connectedData.weaponHandler.stopAttacksUntil);

        /// <summary>Attacks the target: runs the weapon's attack effects.</summary>
        public virtual void Attack(Rigidbody target, int attackID = 0)
        {
            lastAttackTime = Time.time;
            Vector3 dir = target ? (target.position - transform.position).normalized : transform.forward;
            foreach (AttackEffect e in GetComponentsInChildren<AttackEffect>()) e.DoEffect(target, dir);
        }
    }

    public partial class MeleeWeapon : Weapon
    {
        public bool canDealDamageOutSideOfSwing, canDealDamage = true;
        public float swingTime = 0.5f;
        float swingLeft;
        public override void Attack(Rigidbody target, int attackID = 0)
        {
            isSwinging = true;
            swingLeft = swingTime;
            base.Attack(target, attackID);
        }
        void Update()
        {
            if (!isSwinging) return;
            swingLeft -= Time.deltaTime;
            if (swingLeft <= 0f) isSwinging = false;
        }
    }

    public partial class RangeWeapon : Weapon
    {
        public GameObject ObjectToSpawn;
        public int numberOfObjects = 1;
        public float spread, shootForce = 50f;
        public string soundRef = "";
        readonly List<Action> shootActions = new List<Action>();
        public void AddShootAction(Action a) => shootActions.Add(a);

        /// <summary>Shoots numberOfObjects projectiles at the target, then runs the shoot actions.</summary>
        public override void Attack(Rigidbody target, int attackID = 0)
        {
            base.Attack(target, attackID);
            Transform from = GetComponentInChildren<ShootPosition>()?.transform ?? transform;
            Vector3 dir = target ? (target.position - from.position).normalized : from.forward;
            var spawner = ServiceLocator.GetService<ProjectilesSpawnManager>() ?? new ProjectilesSpawnManager();
            for (int i = 0; i < numberOfObjects && ObjectToSpawn; i++)
            {
                spawner.SpawnProjectile(ObjectToSpawn, from.position, Quaternion.LookRotation(dir), unit, 0, dir * shootForce, target ? target.position : from.position + dir, target, dir, out _, false, gameObject);
            }
            foreach (Action a in shootActions.ToList()) a();
        }
    }

    public partial class CollisionWeapon : MonoBehaviour
    {
        public float damage = 10f, impactMultiplier = 1f;
    }

    public partial class ShootPosition : MonoBehaviour { }
    public partial class ForcePoint : MonoBehaviour { }
    public partial class MountPos : MonoBehaviour { }
    public partial class SpellTarget : MonoBehaviour { }

    public partial class WeaponHandler : MonoBehaviour
    {
        public Weapon rightWeapon, leftWeapon;
        public float attackSpeedMultiplier = 1f;
        public float stopAttacksUntil;
        public void StopAttacksFor(float seconds) => stopAttacksUntil = Time.time + seconds;
    }

    public partial class Holdable : MonoBehaviour { public bool held; }

    public partial class HoldingHandler : MonoBehaviour
    {
        public enum HandType { Right, Left, right = Right }
        public enum HandActivity { None, Hold, WeaponReady, HoldingWeaponRight }
        public Transform rightHand, leftHand;
        public Holdable rightObject, leftObject;
        public HandActivity rightHandActivity = HandActivity.WeaponReady, leftHandActivity = HandActivity.WeaponReady;

        /// <summary>Puts the holdable in the free hand (right first) and makes it the unit's weapon there.</summary>
        public void GrabObject(Holdable holdable, bool right)
        {
            HandType hand = right && !rightObject ? HandType.Right : !leftObject ? HandType.Left : HandType.Right;
            Hold(holdable, hand);
        }

        public GameObject SpawnAndGrab(GameObject prefab, HandType hand)
        {
            Transform at = hand == HandType.Right ? rightHand : leftHand;
            GameObject w = Instantiate(prefab, at ? at.position : transform.position, at ? at.rotation : transform.rotation);
            Holdable h = w.GetComponent<Holdable>() ?? w.AddComponent<Holdable>();
            Hold(h, hand);
            return w;
        }

        void Hold(Holdable h, HandType hand)
        {
            Transform at = hand == HandType.Right ? rightHand : leftHand;
            if (at) h.transform.SetParent(at, true);
            h.held = true;
            DataHandler data = GetComponent<DataHandler>() ?? transform.root.GetComponentInChildren<DataHandler>();
            Weapon weapon = h.GetComponent<Weapon>();
            if (data && data.weaponHandler) data.weaponHandler.SetWeapon(weapon, hand);
            else if (weapon) weapon.connectedData = data;
            TeamHolder.AddTeamHolder(h.gameObject, data ? data.unit : null, data ? data.team : Team.Red).spawnerWeapon = h.gameObject;
            if (hand == HandType.Right) rightObject = h; else leftObject = h;
        }

        public void LetGoOfAll()
        {
            DataHandler data = GetComponent<DataHandler>();
            foreach (Holdable h in new[] { rightObject, leftObject }.Where(h => h))
            {
                h.transform.SetParent(null, true);
                h.held = false;
                Weapon w = h.GetComponent<Weapon>();
                if (w) w.connectedData = null;
            }
            rightObject = leftObject = null;
            if (data && data.weaponHandler) data.weaponHandler.rightWeapon = data.weaponHandler.leftWeapon = null;
        }
    }

    // ---- projectiles ----
    public partial class MoveTransform : MonoBehaviour
    {
        public Vector3 velocity;
        public float gravity = 9.81f, drag;
        public bool useYDrag;
        void Update()
        {
            velocity += Vector3.down * gravity * Time.deltaTime;
            if (drag > 0f) velocity *= Mathf.Max(0f, 1f - drag * Time.deltaTime);
            transform.position += velocity * Time.deltaTime;
        }
    }

    public partial class ProjectileHit : MonoBehaviour
    {
        public float damage = 50f, force = 100f, shakeAmount, radius = 0.3f;
        public bool ignoreTeamMates = true, canHitOrgUnit, done, destroyOnHit = true;
        public Unit ownUnit;
        public int hits;

        // What this projectile has hit (units and surfaces), kept outside the component so that a copy starts afresh.
        static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ProjectileHit, HashSet<object>> struckBy = new System.Runtime.CompilerServices.ConditionalWeakTable<ProjectileHit, HashSet<object>>();
        HashSet<object> struck => struckBy.GetValue(this, _ => new HashSet<object>());

        void Update()
        {
            if (done) return;
            RaycastTrail trail = GetComponent<RaycastTrail>();
            if (trail && trail.ignoredFrames > 0) { trail.ignoredFrames--; return; }
            foreach (Collider c in Physics.OverlapSphere(transform.position, radius))
            {
                if (c.transform.IsChildOf(transform) || struck.Contains(c)) continue;
                DataHandler d = c.transform.root.GetComponentInChildren<DataHandler>();
                if (d && struck.Contains(d)) continue;
                if (Hit(c)) return;
            }
        }

        /// <summary>The projectile reaches a collider: a unit takes damage and the hit effects run;
        /// anything else is a surface and the surface effects run. An effect that answers true
        /// keeps the projectile alive. Each unit and surface is hit once; answers whether the
        /// projectile hit (false where it passes by: its own unit while on its team, a team mate, the dead).
        /// Its team is the one its last TeamHolder gives: a caller's own, added after the spawn.</summary>
        public bool Hit(Collider c)
        {
            DataHandler data = c.transform.root.GetComponentInChildren<DataHandler>();
            TeamHolder th = GetComponents<TeamHolder>().LastOrDefault();
            Unit owner = ownUnit ? ownUnit : th ? th.spawnerUnit : null;
            var hit = new HitData { point = c.ClosestPoint(transform.position), normal = -transform.forward, rigidbody = c.attachedRigidbody, transform = c.transform, collider = c, damage = damage };
            bool keep = false;
            if (data)
            {
                if (data.unit == owner && !canHitOrgUnit && (!th || data.team == th.team)) return false;
                if (ignoreTeamMates && th && data.team == th.team && data.unit != owner) return false;
                if (data.Dead) return false;
                // A surface effect on the struck collider (a shield, a body part) that answers
                // true handles the hit: the unit takes no damage.
                foreach (ProjectileSurfaceEffect e in c.GetComponents<ProjectileSurfaceEffect>()) keep |= e.DoEffect(hit, gameObject);
                if (keep) { struck.Add(c); hits++; return true; }
                struck.Add(data);
                hit.unit = data.unit; hit.data = data;
                foreach (ProjectileHitEffect e in GetComponents<ProjectileHitEffect>()) keep |= e.DoEffect(hit);
                data.healthHandler.TakeDamage(hit.damage, transform.forward, owner);
                if (owner) owner.DealDamage(hit.damage);
                if (c.attachedRigidbody) c.attachedRigidbody.AddForce(transform.forward * force, ForceMode.Impulse);
            }
            else
            {
                struck.Add(c);
                foreach (ProjectileSurfaceEffect e in c.GetComponentsInParent<ProjectileSurfaceEffect>()) keep |= e.DoEffect(hit, gameObject);
            }
            SpawnObjects(hit);
            hits++;
            // A projectile that is not kept is done: it hits nothing more, and goes when it is destroyed on hit.
            if (!keep) { done = true; if (destroyOnHit) Destroy(gameObject); }
            return true;
        }
    }

    public abstract partial class ProjectileHitEffect : MonoBehaviour
    {
        public abstract bool DoEffect(HitData hit);
    }

    /// <summary>On a surface (a shield, a wall): runs when a projectile hits the collider it sits on.</summary>
    public abstract partial class ProjectileSurfaceEffect : MonoBehaviour
    {
        public abstract bool DoEffect(HitData hit, GameObject projectile);
    }

    public abstract partial class AttackEffect : MonoBehaviour
    {
        public abstract void DoEffect(Rigidbody target, Vector3 targetDir);
    }

    public partial class ProjectilesSpawnManager : MonoBehaviour
    {
        public GameObject SpawnProjectile(GameObject prefab, Vector3 position, Quaternion rotation, Unit unit, int id, Vector3 velocity, Vector3 targetPosition, Rigidbody targetRig, Vector3 direction, out TFBGames.Projectile projectile, bool isMultiplayer = false, GameObject spawnerWeapon = null)
        {
            GameObject go = Instantiate(prefab, position, rotation);
            TeamHolder th = TeamHolder.AddTeamHolder(go, unit, unit ? unit.Team : Team.Red);
            th.spawnerWeapon = spawnerWeapon;
            MoveTransform move = go.GetComponentInChildren<MoveTransform>();
            if (move) move.velocity = velocity;
            ProjectileHit hit = go.GetComponentInChildren<ProjectileHit>();
            if (hit) hit.ownUnit = unit;
            SpellTarget spellTarget = go.GetComponentInChildren<SpellTarget>();
            if (spellTarget) spellTarget.rig = targetRig;
            projectile = new TFBGames.Projectile { gameObject = go, hit = hit, move = move };
            return go;
        }
    }

    // ---- unit effects ----
    public abstract partial class UnitEffectBase : MonoBehaviour
    {
        public string effectID = "";
        public abstract void DoEffect();
        public abstract void Ping();
    }

    /// <summary>Adds an effect to a unit once (as a child of the unit), and pings the one it has when added again.</summary>
    public static partial class UnitEffects
    {
        public static UnitEffectBase AddEffectToTarget(GameObject target, UnitEffectBase effectPrefab)
        {
            Unit unit = target.GetComponentInParent<Unit>() ?? target.transform.root.GetComponentInChildren<Unit>();
            if (!unit || !effectPrefab) return null;
            string id = effectPrefab.effectID.Length > 0 ? effectPrefab.effectID : effectPrefab.GetType().FullName + ":" + effectPrefab.name;
            foreach (UnitEffectBase e in unit.GetComponentsInChildren<UnitEffectBase>())
                if ((e.effectID.Length > 0 ? e.effectID : e.GetType().FullName + ":" + e.name.Replace("(Clone)", "")) == id) { e.Ping(); return e; }
            GameObject go = UnityEngine.Object.Instantiate(effectPrefab.gameObject, unit.transform);
            go.name = effectPrefab.name;
            UnitEffectBase added = go.GetComponent(effectPrefab.GetType()) as UnitEffectBase;
            added.effectID = id;
            added.DoEffect();
            return added;
        }
    }

    public partial class AddObjectEffect : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
        public bool forceSkipDeadTests;
        public void Apply(GameObject target)
        {
            DataHandler d = target.transform.root.GetComponentInChildren<DataHandler>();
            if (d && (forceSkipDeadTests || !d.Dead)) UnitEffects.AddEffectToTarget(target, EffectPrefab);
        }
    }

    public partial class ProjectileHitAddEffect : ProjectileHitEffect
    {
        public UnitEffectBase EffectPrefab;
        public override bool DoEffect(HitData hit) { if (hit.unit) UnitEffects.AddEffectToTarget(hit.unit.gameObject, EffectPrefab); return false; }
    }

    public partial class MeleeWeaponAddEffect : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
    }

    public partial class ExplosionAddEffect : MonoBehaviour
    {
        public UnitEffectBase EffectPrefab;
        public void Apply(GameObject target) => UnitEffects.AddEffectToTarget(target, EffectPrefab);
    }

    public partial class Explosion : MonoBehaviour
    {
        public float damage = 100f, force = 1000f, radius = 3f;
        public bool ignoreTeamMates, explodeOnStart = true;
        public readonly List<Unit> hitUnits = new List<Unit>();
        void Start() { if (explodeOnStart) Explode(); }

        /// <summary>Damages and pushes every unit within the radius (team mates spared when asked), and hands them the explosion's effects.</summary>
        public void Explode()
        {
            TeamHolder th = GetComponent<TeamHolder>();
            foreach (Unit u in UnityEngine.Object.FindObjectsOfType<Unit>())
            {
                if (u.data == null || u.data.Dead || hitUnits.Contains(u)) continue;
                if (Vector3.Distance(u.data.mainRig.position, transform.position) > radius * transform.lossyScale.x) continue;
                if (ignoreTeamMates && th && u.Team == th.team) continue;
                if (onlyTeamMates && th && u.Team != th.team) continue;
                hitUnits.Add(u);
                if (stopAttacksFor > 0f && u.data.weaponHandler) u.data.weaponHandler.StopAttacksFor(stopAttacksFor);
                u.data.healthHandler.TakeDamage(damage, u.data.mainRig.position - transform.position, th ? th.spawnerUnit : null);
                u.data.mainRig.AddExplosionForce(force, transform.position, radius * transform.lossyScale.x, 0f, ForceMode.Impulse);
                foreach (ExplosionAddEffect e in GetComponents<ExplosionAddEffect>()) e.Apply(u.gameObject);
                foreach (AddObjectEffect e in GetComponents<AddObjectEffect>()) e.Apply(u.gameObject);
            }
        }
    }

    // ---- looks ----
    [Serializable]
    public partial class UnitColorInstance
    {
        public Color color = Color.white;
    }

    public partial class UnitColorHandler : MonoBehaviour
    {
        public List<UnitColorInstance> colors = new List<UnitColorInstance>();
        public UnitColorInstance currentColor;
        public float currentAmount;
        public Material currentMaterial;
        public void SetColor(UnitColorInstance color, float amount) { currentColor = color; currentAmount = amount; }
        public void SetMaterial(Material material)
        {
            currentMaterial = material;
            foreach (Renderer r in GetComponentsInChildren<Renderer>()) r.sharedMaterial = material;
        }
    }
