/*
 * Defines MonoBehaviours and effects for unit prefabs, each of which changes its unit at runtime:
 * swapping guns on a timer, draining or restoring health, reflecting projectiles, freezing a
 * unit's ragdoll while enemies are far away, drawing sword trails, repeating explosions, pushing
 * units around, revealing enemies and spawning extra units. Most components find their Unit in
 * Start or Awake by searching from the transform root and then act on it every frame in Update.
 * Prefabs, materials and effects are looked up by string key in SLMALoader.SDic or SLMA.UPool, so
 * those keys must exist when the component runs. Sounds go through the SoundPlayer service.
 */
using Landfall.TABS;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitBlueprint = Landfall.TABS.UnitBlueprint;

//Project namespace for all mono behaviours used inside of unit prefabs
namespace AddonExpansionary
{
    /// <summary>
    /// Every six seconds, removes the unit's held weapons and equips a random gun from a list of
    /// five, never the same one twice in a row.
    /// </summary>
    public class GunsCycler : MonoBehaviour
    {
        private Unit unit;
        /// <summary>
        /// Seconds since the last gun swap; it resets to zero at each swap.
        /// </summary>
        private float counter;
        private Transform rightHandTransform;
        private Transform leftHandTransform;
        /// <summary>
        /// Index of the gun last chosen. It starts at 0, so the first swap can never pick index 0
        /// (Ppsh).
        /// </summary>
        private int random = 0;
        /// <summary>
        /// Set once in Start to one world unit along +Z from the torso, so new guns spawn there
        /// rather than next to the torso's current position.
        /// </summary>
        public Vector3 spawnPos;
        /// <summary>
        /// Relies on Start having set unit, because Unity calls Start before the first Update.
        /// </summary>
        public void Update()
        {
            if (!unit.data.Dead)
            {
                counter += Time.deltaTime;
                if (counter >= 6f)
                {
                    counter = 0f;
                    DeleteGuns();
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("UI/EquipWeapon", 1f, unit.data.mainRig.position, default(SoundEffectVariations.MaterialType), null, 0f);
                    // Draws again until the index differs from the previous one. With five
                    // choices, each swap picks uniformly among the other four.
                    int tempRandom = UnityEngine.Random.Range(0, 5); while (random == tempRandom) tempRandom = UnityEngine.Random.Range(0, 5); random = tempRandom;
                    // Each prefab is parented to the unit's root object and given the right hand's
                    // rotation before SetGun attaches it.
                    if (random == 0) SetGun(Instantiate((GameObject)SLMALoader.SDic["weapons"]["Ppsh"], spawnPos, unit.data.rightHand.rotation, unit.gameObject.transform));
                    if (random == 1) SetGun(Instantiate((GameObject)SLMALoader.SDic["weapons"]["Mg-42"], spawnPos, unit.data.rightHand.rotation, unit.gameObject.transform));
                    if (random == 2) SetGun(Instantiate((GameObject)SLMALoader.SDic["weapons"]["AWP"], spawnPos, unit.data.rightHand.rotation, unit.gameObject.transform));
                    if (random == 3) SetGun(Instantiate((GameObject)SLMALoader.SDic["weapons"]["M2-Browning"], spawnPos, unit.data.rightHand.rotation, unit.gameObject.transform));
                    if (random >= 4) SetGun(Instantiate((GameObject)SLMALoader.SDic["weapons"]["Barrett"], spawnPos, unit.data.rightHand.rotation, unit.gameObject.transform));
                }
            }
        }
        public void Start()
        {
            unit = gameObject.transform.root.GetComponentInChildren<Unit>();
            rightHandTransform = unit.GetComponentInChildren<HandRight>().transform;
            leftHandTransform = unit.GetComponentInChildren<HandLeft>().transform;
            spawnPos = unit.data.torso.position + Vector3.forward;
        }
        /// <summary>
        /// Destroys whole weapon objects rather than only the components, so no old gun stays in
        /// the scene after a swap.
        /// </summary>
        public void DeleteGuns()
        {
            if (unit.WeaponHandler.rightWeapon != null) Destroy(unit.WeaponHandler.rightWeapon.gameObject);
            if (unit.WeaponHandler.leftWeapon != null) Destroy(unit.WeaponHandler.leftWeapon.gameObject);
        }
        /// <summary>
        /// Wires a freshly spawned gun into both hands. The prefab must contain a RangeWeapon, a
        /// Holdable, and HandLeft and HandRight children that mark the grip points.
        /// </summary>
        public void SetGun(GameObject weapon)
        {
            Weapon weaponComponent = weapon.GetComponentInChildren<RangeWeapon>();
            weaponComponent.weaponAlignment = Weapon.WeaponAlignment.Left;
            Holdable holdable = weapon.GetComponentInChildren<Holdable>();
            holdable.WasGrabbed(unit.data, rightHandTransform);
            // The gun is registered as the right-hand weapon, but both holding slots point at the
            // same Holdable, so the unit carries it two-handed.
            unit.WeaponHandler.SetWeapon(weaponComponent, HoldingHandler.HandType.right);
            unit.holdingHandler.GrabObject(holdable, true);
            unit.holdingHandler.leftObject = holdable;
            unit.holdingHandler.rightObject = holdable;
            unit.holdingHandler.rightHandActivity = HoldingHandler.HandActivity.WeaponReady;
            unit.holdingHandler.leftHandActivity = HoldingHandler.HandActivity.WeaponReady;
            // The hand joint fields are written through SLMA.s.SetField by name, and each joint
            // anchors to the grip marker's position and rotation inside the gun.
            SLMA.s.SetField(unit.holdingHandler, "leftHandJoint", JointActions.AttachJoint(leftHandTransform.GetComponentInParent<Rigidbody>(), holdable, weapon.GetComponentInChildren<HandLeft>().transform.position, weapon.GetComponentInChildren<HandLeft>().transform.rotation, false, 0f));
            SLMA.s.SetField(unit.holdingHandler, "rightHandJoint", JointActions.AttachJoint(rightHandTransform.GetComponentInParent<Rigidbody>(), holdable, weapon.GetComponentInChildren<HandRight>().transform.position, weapon.GetComponentInChildren<HandRight>().transform.rotation, false, 0f));
            // The AI's attack distance takes the weapon's original range before that range is
            // multiplied by five. For example, a range of 30 makes the unit close to 30 while its
            // shots reach 150.
            unit.m_AttackDistance = weaponComponent.maxRange;
            weaponComponent.maxRange *= 5;
            holdable.holdingHandler = unit.holdingHandler;
        }
    }
    /// <summary>
    /// Deals energy damage to its own unit every frame, scaled by frame time.
    /// </summary>
    public class HealthDegeneration : MonoBehaviour
    {
        /// <summary>
        /// Damage per second. The default of 0.5 removes about 30 health per minute.
        /// </summary>
        public float decreaseAmm = 0.5f;
        private Unit unit;
        public void Start()
        {
            unit = gameObject.transform.root.GetComponentInChildren<Unit>();
        }
        public void Update()
        {
            // The unit is passed as the damage source, so it is credited with hurting itself.
            unit.data.healthHandler.TakeDamage(decreaseAmm * Time.deltaTime, unit.data.mainRig.position, unit, DamageType.Energy);
        }
    }
    /// <summary>
    /// While the unit's health is below 300, adds health every frame and shortens the right
    /// weapon's cooldown. Otherwise it sets a longer cooldown.
    /// </summary>
    public class HealthRegenerationCritical : MonoBehaviour
    {
        private Unit unit;
        private float curHealth;
        /// <summary>
        /// Added once per frame and not scaled by deltaTime. At 60 frames per second, 1 gives about
        /// 60 health per second.
        /// </summary>
        public float addAmount = 1f;
        public void Update()
        {
            curHealth = unit.gameObject.GetComponentInChildren<DataHandler>().health;
            if (curHealth < 300f)
            {
                unit.gameObject.GetComponentInChildren<DataHandler>().health += addAmount;
                // Needs a right-hand weapon. The cooldown is 1 while health is low and 4 once it
                // reaches 300.
                unit.gameObject.GetComponentInChildren<WeaponHandler>().rightWeapon.internalCooldown = 1f;
                // Runs on every frame spent below 300 health, so the sound repeats for as long as
                // health stays low.
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/Pharaoh", 1.5f, unit.data.mainRig.position, default(SoundEffectVariations.MaterialType), null, 0.6f);
            }
            else
            {
                unit.gameObject.GetComponentInChildren<WeaponHandler>().rightWeapon.internalCooldown = 4f;
            }
        }
        public void Start()
        {
            unit = gameObject.transform.root.GetComponentInChildren<Unit>();
        }
    }
    /// <summary>
    /// A surface effect that switches the team of every projectile hitting it and, while the unit's
    /// health is at most 500, also recolors the projectile, heals the unit and sends the projectile
    /// back stronger.
    /// </summary>
    public class HellishDrawer : ProjectileSurfaceEffect
    {
        public Unit unit;
        /// <summary>
        /// Both renderer fields are overwritten by the TryGetComponent calls in DoEffect, so values
        /// set in the inspector do not survive a hit.
        /// </summary>
        public MeshRenderer mesh;
        public SkinnedMeshRenderer mesh2;

        public override bool DoEffect(HitData hit, GameObject projectile)
        {
            // A disabled component reports no effect. Otherwise DoEffect always returns true,
            // whether or not the reflection branch runs.
            if (!enabled) return false;
            MoveTransform mtr = projectile.GetComponent<MoveTransform>();
            TeamHolder businessPartner = projectile.GetComponent<TeamHolder>();
            ProjectileHit prh = projectile.GetComponent<ProjectileHit>();
            // The team switch happens before the health check, so it applies even when the unit is
            // above 500 health.
            if (businessPartner) businessPartner.SwitchTeam();
            if (unit.data.health <= 500)
            {
                // Child renderers are recolored only when the projectile's root has no
                // MeshRenderer. If the root has one, nothing is recolored.
                if(!projectile.TryGetComponent<MeshRenderer>(out mesh))
                {
                    MeshRenderer[] meshes = projectile.GetComponentsInChildren<MeshRenderer>();
                    foreach(MeshRenderer mesh in meshes)
                    {
                        List<Material> newMats = new List<Material>();
                        foreach(Material mat in mesh.materials)
                        {
                            // Every material slot gets the same glow material, which keeps the
                            // slot count unchanged.
                            newMats.Add((Material)SLMALoader.SDic["materials"]["Glow_OrangeFantasyGlaive"]);
                        }
                        mesh.materials = newMats.ToArray();
                    }
                }
                if (!projectile.TryGetComponent<SkinnedMeshRenderer>(out mesh2))
                {
                    SkinnedMeshRenderer[] meshes = projectile.GetComponentsInChildren<SkinnedMeshRenderer>();
                    foreach (SkinnedMeshRenderer mesh in meshes)
                    {
                        List<Material> newMats = new List<Material>();
                        foreach (Material mat in mesh.materials)
                        {
                            newMats.Add((Material)SLMALoader.SDic["materials"]["Glow_OrangeFantasyGlaive"]);
                        }
                        mesh.materials = newMats.ToArray();
                    }
                }
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Moves/Gunslinger Spin", 1f, unit.data.mainRig.position, default(SoundEffectVariations.MaterialType), null, 0.5f);
                // Healing uses the damage before the 1.5 boost below. A hit of 100 heals 66, and
                // the reflected projectile then carries 150.
                unit.data.health += projectile.GetComponentInChildren<ProjectileHit>().damage * 0.66f;
                // Reverses the projectile and speeds it up by half.
                mtr.velocity *= -1.5f;
                prh.damage *= 1.5f;
                // Lets the reflected projectile hit the unit that fired it.
                prh.canHitOrgUnit = true;
                projectile.GetComponent<RaycastTrail>().ignoredFrames = 2;
            }
            return true;
        }
    }
    /// <summary>
    /// Registers a damage action on the unit that removes 10 percent of its current health, for
    /// example 200 to 180, each time the action runs.
    /// </summary>
    public class HungerDebuff : MonoBehaviour
    {
        private Unit unit;
        public void Start()
        {
            // Searches this object's own children rather than starting from the root, so the
            // component must sit at or above the Unit.
            unit = gameObject.GetComponentInChildren<Unit>();
            unit.data.healthHandler.AssignDamageAction(new System.Action(() => unit.data.health -= unit.data.health * 0.1f));
        }
    }
    /// <summary>
    /// Freezes the unit's ragdoll while the nearest enemy is beyond activationRange and releases it
    /// once the enemy comes close. A sound plays on each change of state.
    /// </summary>
    public class KinematicFar : MonoBehaviour
    {
        private Unit unit;
        private Vector3 unitPos;
        private Landfall.TABS.AI.Systems.TeamSystem m_teamSystem;
        private Vector3 targetPos;
        public float activationRange;
        public float decreaseAmount;
        /// <summary>
        /// The two flags alternate so that each sound plays once per transition rather than every
        /// frame.
        /// </summary>
        private bool stonedMusicPlayed;
        private bool reanimatedSoundPlayed;

        public void Update()
        {
            // The unit, team system and enemy list are fetched again every frame. The Unit must be
            // on the root object itself, because GetComponent does not search children.
            unit = gameObject.transform.root.GetComponent<Unit>();
            unitPos = unit.data.mainRig.position;
            m_teamSystem = Unity.Entities.World.Active.GetOrCreateManager<Landfall.TABS.AI.Systems.TeamSystem>();
            var list = unit.Team == Team.Red ? m_teamSystem.GetTeamUnits(Team.Blue) : m_teamSystem.GetTeamUnits(Team.Red);
            if (list.Count != 0)
            {
                // Enemies are sorted by distance from this transform, but the range tests below
                // measure from the unit's main rig.
                list.Sort((Unit x, Unit y) => Vector3.Distance(transform.position, x.data.mainRig.position).CompareTo(Vector3.Distance(transform.position, y.data.mainRig.position)));
                targetPos = list[0].data.mainRig.position;

                // Both range tests repeat for each rig. Apart from the kinematic flag, their
                // effects (the immunity refresh and the health drain) therefore happen once per
                // rig per frame.
                for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
                {
                    // A target at exactly the world origin is treated as no target, and the rigs
                    // are left as they are.
                    if (Vector3.Distance(unitPos, targetPos) <= activationRange && targetPos != new Vector3(0, 0, 0))
                    {
                        if (!reanimatedSoundPlayed)
                        {
                            ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/TombStoneImpact", 3f, unit.data.mainRig.position, default(SoundEffectVariations.MaterialType), null, 1f);
                            reanimatedSoundPlayed = true;
                            stonedMusicPlayed = false;
                        }
                        unit.data.allRigs.AllRigs[i].isKinematic = false;
                    }
                    if (Vector3.Distance(unitPos, targetPos) > activationRange && targetPos != new Vector3(0, 0, 0))
                    {
                        if (!stonedMusicPlayed)
                        {
                            ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/TombStonePush", 3f, unit.data.mainRig.position, default(SoundEffectVariations.MaterialType), null, 1f);
                            reanimatedSoundPlayed = false;
                            stonedMusicPlayed = true;
                        }
                        unit.data.allRigs.AllRigs[i].isKinematic = true;
                        // Immunity is renewed for one second on every frame spent out of range, so
                        // a frozen unit stays immune.
                        unit.data.immunityForSeconds = 1f;
                        // The drain stops at 100 health and pauses when the game runs below 0.8
                        // time scale. Each pass removes decreaseAmount, so with 20 rigs about
                        // 0.008 is lost per frame.
                        if(unit.gameObject.GetComponentInChildren<DataHandler>().health > 100f && Time.timeScale >= 0.8f)
                        {
                            float yes = unit.gameObject.GetComponentInChildren<DataHandler>().health - decreaseAmount;
                            unit.gameObject.GetComponentInChildren<DataHandler>().health = yes;
                        }
                    }
                }
            }

        }
        /// <summary>
        /// Sets the defaults of 0.0004 for the drain and 4 for the range. Values serialized on the
        /// prefab override them.
        /// </summary>
        public KinematicFar()
        {
            decreaseAmount = 0.0004f;
            activationRange = 4f;
        }
        private void Start()
        {
            // With these starting values, the first out-of-range frame plays the push sound, while
            // a unit that starts in range plays no impact sound.
            reanimatedSoundPlayed = true;
            stonedMusicPlayed = false;
        }
    }

    /// <summary>
    /// Keeps this transform at no more than maxChildAmount children by destroying the extras each
    /// frame and spawning an immunity indicator for each one removed.
    /// </summary>
    public class LimitChildAmount : MonoBehaviour
    {
        public int maxChildAmount;
        public Unit unit;
        private void Update()
        {
            if(transform.childCount > maxChildAmount)
            {
                // Destroy takes effect at the end of the frame, so childCount stays the same
                // during the loop. With a limit of 3 and 5 children, indices 3 and 4 are removed
                // and two indicators spawn.
                for(int i = maxChildAmount; i < transform.childCount; i++)
                {
                    Instantiate(SLMA.UPool.MyPool.GetObject("E_EffectImmunityIndication"), unit.data.mainRig.transform.position, Quaternion.identity, unit.data.rightHand.gameObject.transform);
                    Destroy(transform.GetChild(i).gameObject);
                }
            }
        }
        public void Start()
        {
            unit = gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
        }
    }

    /// <summary>
    /// Sets the local rotation once at start from the three Euler angles, given in degrees despite
    /// the field names.
    /// </summary>
    public class LocalRotationVector3 : MonoBehaviour
    {
        public float xscale;
        public float yscale;
        public float zscale;

        public void Start()
        {
            Quaternion a = Quaternion.Euler(this.xscale, this.yscale, this.zscale);
            gameObject.transform.localRotation = a;
        }
    }

    /// <summary>
    /// Forces objectToLock to a fixed orientation every frame. Because the localRotation assignment
    /// runs last, the result is rotation relative to the object's parent.
    /// </summary>
    public class LockRotation : MonoBehaviour
    {
        public GameObject objectToLock;
        public Vector3 rotation = Vector3.zero;

        public void Update()
        {
            if (objectToLock != null)
            {
                objectToLock.transform.rotation = Quaternion.Euler(rotation);
                objectToLock.transform.localRotation = Quaternion.Euler(rotation);
            }
        }
    }

    /// <summary>
    /// Adds 26 trail renderers along the melee weapon that show only while it swings. It also keeps
    /// the weapon able to deal damage.
    /// </summary>
    public class LongSwordTrail : UnityEngine.MonoBehaviour
    {
        private MeleeWeapon meleeWeapon;
        public void Start()
        {
            this.meleeWeapon = base.transform.root.GetComponentInChildren<MeleeWeapon>();
            // Trails are spaced 0.2 apart along local Y, starting from yPosOffset. With the
            // default of 0.2, they span 0.2 to 5.2.
            for (int i = 0; i < 26; i++)
            {
                GameObject traily = new GameObject("LSTrail"+i);
                traily.transform.SetParent(meleeWeapon.gameObject.transform);
                traily.transform.localPosition = new Vector3(0, yPosOffset, 0);
                yPosOffset += 0.2f;
                TrailRenderer trail = traily.AddComponent<TrailRenderer>();
                // Each trail copies the settings of a TrailRenderer in the named prefab before
                // material, time and width are overridden.
                SLMA.s.DeepCopyOf<TrailRenderer>(trail, ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                // For Red, a trail gets Glow_Red with a 1 in 4 chance, MusketSmokeBlack with 1 in
                // 4 (3/4 × 1/3) and CompleteBlack otherwise. Any other team uses the same odds
                // with Glow_Blue.
                if (meleeWeapon.connectedData.team == Team.Red) if (UnityEngine.Random.Range(0, 4) == 0) trail.material = (Material)SLMALoader.SDic["materials"]["Glow_Red"]; else if (UnityEngine.Random.Range(0, 3) == 0) trail.material = (Material)SLMALoader.SDic["materials"]["MusketSmokeBlack"]; else trail.material = (Material)SLMALoader.SDic["materials"]["CompleteBlack"];
                else if (UnityEngine.Random.Range(0, 4) == 0) trail.material = (Material)SLMALoader.SDic["materials"]["Glow_Blue"]; else if (UnityEngine.Random.Range(0, 3) == 0) trail.material = (Material)SLMALoader.SDic["materials"]["MusketSmokeBlack"]; else trail.material = (Material)SLMALoader.SDic["materials"]["CompleteBlack"];
                // Trail lifetime grows with the index from 0 to 0.25 seconds, and half the trails,
                // on average, get half that.
                trail.time = i/100f;
                if(UnityEngine.Random.Range(0,2) == 0) trail.time /= 2;
                trail.widthMultiplier = 1f;
                trail.receiveShadows = false;
                trail.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            }
        }

        public void Update()
        {
            // Overrides the weapon's canDealDamage flag every frame.
            this.meleeWeapon.canDealDamage = true;
            if (this.meleeWeapon.isSwinging)
            {
                foreach(TrailRenderer trail in meleeWeapon.gameObject.GetComponentsInChildren<TrailRenderer>()) trail.enabled = true;
            }
            else
            {
                TrailRenderer[] trails = meleeWeapon.gameObject.GetComponentsInChildren<TrailRenderer>();
                for(int i = 0; i < trails.Length; i++){
                    trails[i].enabled = false;
                    // Clearing the trails on disable stops the next swing from drawing a streak
                    // back to where the last one ended.
                    trails[i].Clear();
                }
                
            }
        }
        /// <summary>
        /// Read and increased during Start, so an inspector value sets the first trail's height.
        /// </summary>
        public float yPosOffset = 0.2f;
    }
    
    /// <summary>
    /// Triggers every Explosion in its children on start and then again every delay seconds.
    /// </summary>
    public class LoopExplosion : MonoBehaviour
    {
        public float delay = 0.1f;
        private float counter;
        private void Start()
        {
            // Infinity plus deltaTime stays Infinity, so the first Update also fires, right after
            // the explosions in Start, and then resets the timer.
            counter = Mathf.Infinity;
            foreach (Explosion explosion in transform.GetComponentsInChildren<Explosion>())
            {
                explosion.Explode();
            }
        }

        private void Update()
        {
            counter += Time.deltaTime;
            if (counter >= delay)
            {
                counter = 0;
                foreach (Explosion explosion in transform.GetComponentsInChildren<Explosion>())
                {
                    explosion.Explode();
                }
            }
        }
    }

    /// <summary>
    /// A unit effect that tints its unit and, every 2 seconds up to pushes times, damages it, plays
    /// a sound and shoves its main rig. After the last push it destroys itself.
    /// </summary>
    public class MageForceEffectBase : UnitEffectBase
    {
        public UnitColorInstance color;
        public float damage = 1;
        public float force = 30;
        /// <summary>
        /// With the 2-second interval, the default of 5 makes the effect last about 10 seconds.
        /// </summary>
        public int pushes = 5;
        private bool removedColor;
        private float currentColorValue;
        HealthHandler health;
        DataHandler data;
        UnitColorHandler colorHandler;
        Unit unit;

        public float counter = 0;
        /// <summary>
        /// Counts the pushes done so far and is compared against pushes to end the effect.
        /// </summary>
        int temp = 0;

        private void Awake()
        {
            this.unit = base.transform.root.GetComponent<Unit>();
            if ((bool)this.unit)
            {
                this.data = unit.GetComponentInChildren<DataHandler>();
                this.health = unit.GetComponentInChildren<HealthHandler>();
                this.colorHandler = base.transform.root.GetComponentInChildren<UnitColorHandler>();
                // The tint strength is 200 divided by health, kept between 0.35 and 1. Health 400
                // gives 0.5, health 100 gives 1 and health 1000 gives 0.35.
                float amount = Mathf.Clamp(200f / this.data.health, 0.35f, 1f);
                this.colorHandler.SetColor(color, amount);
            }
        }

        public override void DoEffect()
        {
            Ping();
        }

        public override void Ping()
        {

        }

        public void Update()
        {
            counter += Time.deltaTime;
            // The push count is incremented before the data check, so a tick that returns early
            // still uses up one of the pushes.
            if(counter >= 2 && temp < pushes)
            {
                temp++;
                counter = 0;
                if (!this.data) return;

                if ((bool)this.unit)
                {
                    // Damage is applied twice per tick, once through the unit and once directly
                    // through its health handler.
                    unit.DealDamage(damage * damageMultiplier);
                    this.health.TakeDamage(damage * damageMultiplier, Vector3.zero, null);
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/Candlehead", 2f, unit.data.mainRig.position, default(SoundEffectVariations.MaterialType), null, 1f);
                    // Adds one random force to the main rig for each rig the unit has, each scaled
                    // by frame time and force.
                    for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++) unit.data.mainRig.AddForce(new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)) * Time.deltaTime * this.force, ForceMode.Force);

                    if ((bool)this.colorHandler)
                    {
                        float amount = Mathf.Clamp(200f / this.data.health, 0.35f, 1f);
                        this.colorHandler.SetColor(color, amount);
                    }
                }
                if (this.removedColor == false)
                {
                    // Removes list entries named like this effect's color from the handler,
                    // checked on every tick.
                    for (int j = 0; j < this.colorHandler.colors.Count; j++)
                    {
                        if (this.color.colorName == this.colorHandler.colors[j].colorName) this.colorHandler.colors.RemoveAt(j);
                    }
                }
            }
            // Checked every frame, so when pushes is 0 the object is destroyed on its first
            // Update.
            if(temp == pushes) Destroy(gameObject);
        }

    }

    public class MapFunctionality : MonoBehaviour
    {
        // Turns the attached weapon object into a map whose use reveals the nearest enemy unit and halves its health
        private RangeWeapon rangeWeapon;
        private Unit unit;
        private Landfall.TABS.AI.Systems.TeamSystem teamSystem;
        private bool done;
        private bool shootActionAdded;
        private Unit nearest;
        /// <summary>
        /// The unit, the RangeWeapon and the team system must all be found here, because Update
        /// uses them without checks.
        /// </summary>
        public void Start()
        {
            unit = transform.root.transform.root.GetComponentInChildren<Unit>();
            rangeWeapon = transform.root.GetComponentInChildren<RangeWeapon>();
            teamSystem = Unity.Entities.World.Active.GetOrCreateManager<Landfall.TABS.AI.Systems.TeamSystem>();
        }
        public void Update()
        {
            // The nearest enemy is recomputed every frame, so the shoot action hits whoever is
            // closest at the moment of firing.
            var list = unit.Team == Team.Red ? teamSystem.GetTeamUnits(Team.Blue) : teamSystem.GetTeamUnits(Team.Red);
            if (list.Count != 0)
            {
                list.Sort((Unit x, Unit y) => Vector3.Distance(transform.position, x.data.mainRig.position).CompareTo(Vector3.Distance(transform.position, y.data.mainRig.position)));
                nearest = list[0];
                // The shoot action is registered only once, on the first frame that has an enemy.
                if (shootActionAdded) return;
                shootActionAdded = true;
                rangeWeapon.AddShootAction(delegate
                {
                    // done makes the map work only once, even if the weapon fires again before the
                    // object is destroyed.
                    if (!done)
                    {
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/Poof", 1f, unit.data.mainRig.position, default(SoundEffectVariations.MaterialType), null, 1f);
                        done = true;
                        // Requires the enemy to have an Outline component in its children.
                        nearest.gameObject.GetComponentInChildren<Outline>().enabled = true;
                        // Damage is half the enemy's current health, so 400 health drops to 200.
                        nearest.data.healthHandler.TakeDamage(nearest.data.health * 0.5f, Vector3.zero, null, DamageType.Default);
                        // When the map is the left-hand weapon, both hands return to WeaponReady.
                        // Otherwise both switch to holding a right-hand weapon. In both cases a
                        // used-map effect spawns with this object's team and the map is destroyed.
                        if (unit.WeaponHandler.leftWeapon != null && unit.WeaponHandler.leftWeapon.gameObject == rangeWeapon.gameObject)
                        {
                            unit.holdingHandler.rightHandActivity = HoldingHandler.HandActivity.WeaponReady;
                            unit.holdingHandler.leftHandActivity = HoldingHandler.HandActivity.WeaponReady;
                            TeamHolder.AddTeamHolder(Instantiate(SLMA.UPool.MyPool.GetObject("E_MapUsed"), gameObject.transform.position, Quaternion.identity), gameObject);
                            Destroy(gameObject);
                        }
                        else 
                        {
                            unit.holdingHandler.rightHandActivity = HoldingHandler.HandActivity.HoldingWeaponRight;
                            unit.holdingHandler.leftHandActivity = HoldingHandler.HandActivity.HoldingWeaponRight;
                            TeamHolder.AddTeamHolder(Instantiate(SLMA.UPool.MyPool.GetObject("E_MapUsed"), gameObject.transform.position, Quaternion.identity), gameObject);
                            Destroy(gameObject); 
                        }
                    }
                });
            }
        }
    }

    /// <summary>
    /// On start, spawns one unit for each blueprint at this object's position and rotation, on the
    /// team of the Unit found under the root.
    /// </summary>
    public class MultiUnitSpawn : MonoBehaviour
    {
        public UnitBlueprint[] unitsToSpawn;
        private void Start()
        {
            for (int i = 0; i < unitsToSpawn.Length; i++)
            {
                Unit unit = null;
                // The spawned unit returned through out is not used afterwards.
                this.unitsToSpawn[i].Spawn(this.transform.position, this.transform.rotation, transform.root.gameObject.GetComponentInChildren<Unit>().Team, out unit, 1f, false, true, 0, null);
            }
        }
    }
}
