/*
 * Configures a weapon GameObject for a particular unit at the moment it is equipped. SetWeapon
 * compares the given object by reference with pool entries fetched by name. The block that matches
 * rescales the model, rewrites stats on the passed MeleeWeapon or RangeWeapon and the weapon's
 * CollisionWeapon, swaps meshes and materials, and attaches behaviour components. Materials and
 * source prefabs come from SLMALoader.SDic lookups, meshes and clips come from Utility bundle
 * loads, and pooled objects and effects come from UPool.MyPool. Many blocks copy the shogunSword's
 * force-animation curves into new SpellAnimation steps. The blocks are separate if statements, so
 * a weapon matched by more than one test, such as the DrunkenPunches pair, runs each matching
 * block in source order.
 */
using System.Collections.Generic;
using AddonExpansionary;
using DM;
using Landfall.TABS;
using SLMA;
using UnityEngine;

namespace Expansionary;

public static partial class UManager
{
    /// <summary>
    /// Each test below compares weapon with the object that UPool.MyPool.GetObject returns for a
    /// name. A weapon that is a different instance, such as a clone of that entry, matches no block
    /// and is left as it was. melee and range are the components a block edits: melee blocks write
    /// to melee, ranged blocks write to range, and a few write to both. Components reached with
    /// GetComponentInChildren are assumed to exist, because a missing one comes back null and the
    /// next member access throws.
    /// </summary>
    public static void SetWeapon(GameObject weapon, HoldingHandler.HandType hand, Team team, Unit unit, MeleeWeapon melee, RangeWeapon range, LandfallContentDatabase db)
    {
        #region ExpansionaryWeapons
        
        // The pool is queried afresh for every test, and the tests are plain ifs rather than
        // else-ifs, so every comparison runs on every call even after an earlier block has
        // matched.
        if (weapon == SLMA.UPool.MyPool.GetObject("HunterLongsword"))
        {
            // The two scale steps compound: a localScale of (1,1,1) ends at 1.8 × 1.2 = 2.16 on
            // every axis.
            weapon.transform.localScale *= 1.8f;
            weapon.transform.localScale *= 1.2f;
            // maxRange and curveForce scale the prefab's own values, so a maxRange of 2 becomes 3.
            // internalCooldown and requiredPowerToParry on the next lines are assigned outright
            // and discard the prefab values.
            melee.maxRange *= 1.5f;
            melee.curveForce *= 1.3f;
            melee.internalCooldown = 2.5f;
            melee.requiredPowerToParry = 800f;
            melee.SoundRef = "Asia Hits/Katana";
            // The trail width curve runs from 0.3 at time 0 down to 0 at time 1, so the
            // HunterLongswordTrail tapers to nothing at its far end. The trail is added on the
            // root here; its starting point is set later, inside the LOD loop.
            var ani = new AnimationCurve();
            ani.AddKey(0, 0.3f); 
            ani.AddKey(1, 0); 
            var lt = weapon.AddComponent<HunterLongswordTrail>();
            lt.animationCurve = ani;
            // GetComponentInChildren checks the weapon root first and then its children in order,
            // and returns the first Rigidbody it meets. If the weapon has several bodies, only
            // that first one gets the mass of 16.
            weapon.GetComponentInChildren<Rigidbody>().mass = 16f;
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            weapon.GetComponentInChildren<CollisionWeapon>().teamDamage = 0.2f;
            // The onImpactForce, impactMultiplier and screenShakeMultiplier changes scale the
            // prefab's figures, so a factor of 1.0 leaves impactMultiplier unchanged. teamDamage,
            // ignoreTeamMates and damage are assigned outright.
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.3f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = false; 
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.0f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 2.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            // Random.Range with float bounds returns a value between 1523.4 and 2112.5 inclusive.
            // It is rolled once, when the weapon is set up, so each configured weapon keeps one
            // fixed damage figure rather than a new roll per hit.
            weapon.GetComponentInChildren<CollisionWeapon>().damage = UnityEngine.Random.Range(1523.4f, 2112.5f);
            // Both effect components receive the ShadowyDisintegrationEffect found under the
            // pooled Eff_Shadows_Disintegration object. The pool lookup runs twice, with the same
            // name each time.
            weapon.GetComponentInChildren<MeleeWeaponAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_Shadows_Disintegration").GetComponentInChildren<ShadowyDisintegrationEffect>();
            weapon.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_Shadows_Disintegration").GetComponentInChildren<ShadowyDisintegrationEffect>();
            // The right-hand grip moves 65% of the way toward the left hand in world space: with
            // RightHand at (0,0,0) and LeftHand at (0,1,0), it lands at (0,0.65,0). FindChild
            // searches direct children only, so both hand objects must sit right under the root.
            var lpos = weapon.gameObject.transform.FindChild("LeftHand").gameObject.transform.position;
            var rhand = weapon.gameObject.transform.FindChild("RightHand").gameObject;
            var rpos = rhand.transform.position;
            rhand.transform.position = Vector3.Lerp(rpos, lpos, 0.65f);
            foreach (var sound in weapon.GetComponentsInChildren<CollisionSound>()) sound.SoundEffectRef = "Asia Hits/Katana";
            // Only box colliders whose object name contains "Cube (1)" are reshaped. Contains also
            // matches longer names that include that text, such as "Cube (1) (2)", but not "Cube
            // (10)".
            foreach (var col in weapon.GetComponentsInChildren<BoxCollider>()) if (col.gameObject.name.Contains("Cube (1)")) {col.center = new Vector3(0, .1f, 0); col.size = new Vector3(1, 1.1f, 1);}
            // Every MeshFilter on an object whose name contains LOD gets the same rework, so each
            // LOD level is rescaled, re-meshed and given its own TeamColor. lt.startingPoint is
            // overwritten on every pass, so the trail ends up starting from the last LOD object
            // the loop visits.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (f.gameObject.name.Contains("LOD")) {
                f.gameObject.transform.localScale = Vector3.one * 15; 
                f.gameObject.AddComponent<ChangePositionVector>().yscale = 6.5f;
                // GetComponentInChildren searches this object before its children, so it returns
                // the ChangePositionVector added on the line above, provided the object had none
                // before. The same applies to the ChangeLRotationXYZ pair below.
                f.gameObject.GetComponentInChildren<ChangePositionVector>().zscale = 0.5f;
                f.gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 90;
                f.gameObject.GetComponentInChildren<ChangeLRotationXYZ>().yscale = 90;
                lt.startingPoint = f.gameObject;
                // The bundle object is loaded once per LOD object, and only the first MeshFilter
                // found inside it supplies the replacement mesh.
                f.mesh = Utility.LoadBundleGameObject("TrueDevilSlicer").GetComponentInChildren<MeshFilter>().mesh;
                // materialID is 2. Both team materials are new copies of Axemetal, so tinting them
                // dark red or dark blue leaves the shared Axemetal asset untouched.
                var tc = f.gameObject.AddComponent<TeamColor>();
                tc.materialID = 2;
                tc.redMaterial = new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]){color = new Color(.35f, 0, 0)};
                tc.blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]){color = new Color(0, 0, .35f)};
            }
            // Every MeshRenderer receives this one three-slot array. Slot 0 is a grey copy of
            // Axemetal, while slots 1 and 2 hold the M_Crusader_Knight_Metal asset itself rather
            // than copies.
            var mats = new Material[] {
                new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) {color = new Color(.3f, .3f, .3f)},
                (Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"],
                (Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"]
            };
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
            // Each particle system starts black, emits at twice its speed, and takes a negative
            // gravity modifier, so particles accelerate upward. Its transform shrinks to 0.28; a
            // system nested under another one compounds to 0.28 × 0.28 ≈ 0.078 in world scale.
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>())
            {
                ps.startColor = Color.black;
                ps.startSpeed *= 2;
                ps.gravityModifier = -0.2f;
                ps.gameObject.transform.localScale *= 0.28f;
            }
            // A copy of the transparent ice material, tinted dark grey at half alpha. Every
            // ParticleSystemRenderer shares this single copy, so a later change to particleMat
            // recolours all of them together.
            var particleMat = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            particleMat.color = new Color(0.1f, 0.1f, 0.1f, 0.5f);
            foreach (var psr in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) psr.material = particleMat;
            // A fresh WeaponForceAnimation is added on the root and handed to DeepCopyOf together
            // with the one on the shogunSword prefab from SDic["weapons"]. Its animations array is
            // replaced at the end of this block.
            SLMA.s.DeepCopyOf<WeaponForceAnimation>(weapon.AddComponent<WeaponForceAnimation>(), ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>());
            // Both curves are new objects passed to DeepCopyOf along with the shogunSword's
            // first-step curves. The two SpellAnimations below hold these same two instances, so
            // editing rangeCurve or rigCurve changes both steps at once, while the prefab keeps
            // its own curve objects.
            var rangeCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rangeCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rangeMultiplierCurve);
            var rigCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rigCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rigAnimationCurve);
            // Two steps on the Feet rig: force -300 at delay 0, then force 500 at delay 0.2, with
            // opposite signs on the two forces.
            var spellAni = new SpellAnimation[]{ new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = 0,
                    rigAnimationForce = -300f
                },
                new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = .2f,
                    rigAnimationForce = 500f
                }
            };
            // GetComponentInChildren checks the root first, so this reaches the
            // WeaponForceAnimation added above, provided the prefab had none on its root already.
            weapon.GetComponentInChildren<WeaponForceAnimation>().animations = spellAni;
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Geomancy_Staff"))
        {
            weapon.transform.localScale *= 1.2f;
            // One P_GeomancerGrab per shot, at three times the prefab range, with a one-second
            // delay per spawn and a five-second internal cooldown.
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_GeomancerGrab");
            range.numberOfObjects = 1;
            range.maxRange *= 3f;
            range.delayPerSpawn = 1f;
            range.internalCooldown = 5f;
            range.reTargetPerShot = true;
            range.useSpawnDelayForEveryShot = true;
            range.SoundRef = "Effects/EarthquakeToolFire";
            // Each renderer's material list is rebuilt with one new greyish-red Standard material
            // per existing slot, so the slot count is kept: a renderer with three materials gets
            // three separate fresh materials. The loop variable mat only sets the count.
            foreach(var renderer in weapon.GetComponentsInChildren<Renderer>()) 
            {
                var mats = new List<Material>();
                foreach(var mat in renderer.materials)
                    mats.Add(new Material(Shader.Find("Standard")){color = new Color(.5f, .3f, .3f)});
                renderer.materials = mats.ToArray();
            }
            // LOD objects are set to an absolute scale of 2.5 and take the GeomancyStaff mesh,
            // with a small downward y value and a -90 x value handed to the two added components.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (f.gameObject.name.Contains("LOD")) {
                f.gameObject.transform.localScale = Vector3.one * 2.5f; 
                f.gameObject.AddComponent<ChangePositionVector>().yscale = -0.15f;
                f.gameObject.AddComponent<ChangeLRotationXYZ>().xscale = -90;
                f.mesh = Utility.LoadBundleGameObject("GeomancyStaff").GetComponentInChildren<MeshFilter>().mesh;
            }
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("KitsuneBrush"))
        {
            weapon.transform.localScale *= 0.8f;
            melee.internalCooldown = 2f;
            melee.SoundRef = "Effects/GhostScreamLift";
            // The swing trail's width curve rises from 0 to 0.15 a quarter of the way along and
            // falls back to 0 at the end, so the trail is widest near its start.
            var ani = new AnimationCurve();
            ani.AddKey(0, 0); 
            ani.AddKey(.25f, 0.15f); 
            ani.AddKey(1, 0); 
            var lt = weapon.AddComponent<SwingTrail>();
            // The SwingTrail is tied to the melee component passed in and gets a black Standard
            // material of its own.
            lt.meleeWeapon = melee;
            lt.swingMaterial = new Material(Shader.Find("Standard")){color = new Color(0, 0, 0)};
            lt.animationCurve = ani;
            // The same brush also carries a RangeWeapon. It is set to first-person aiming when
            // possessed, with no targeting while possessed, and fires one P_InkBubble per shot on
            // a one-second cooldown at 1.2 times the prefab range.
            range.possessionAimingMode = Weapon.PossessionAimingMode.FirstPerson;
            range.m_weaponTargetType = Weapon.WeaponTargetType.Default;
            range.useTargetingWhenPossessed = false;
            range.reTargetPerShot = false;
            range.internalCooldown = 1f;
            range.numberOfObjects = 1;
            range.maxRange *= 1.2f;
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_InkBubble");
            range.SoundRef = "Renaissance Hits/PaintBrush";
            // Damage is assigned outright as 122, while onImpactForce and impactMultiplier grow
            // 20% from the prefab values.
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 122f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.2f;
            // Only the first CollisionSound found under the weapon gets the new sound reference.
            weapon.GetComponentInChildren<CollisionSound>().SoundEffectRef = "Effects/GhostScreamLift";
            // LOD meshes come from the LOD0 child of the PaintBrush prefab in SDic["weapons"].
            // FindChild returns null if that direct child is missing, and the chain then throws.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (f.gameObject.name.Contains("LOD")) {
                f.gameObject.transform.localScale = Vector3.one * 2; 
                f.gameObject.AddComponent<ChangePositionVector>().xscale = -0.05f;
                f.gameObject.GetComponentInChildren<ChangePositionVector>().yscale = 0.5f;
                f.mesh = ((GameObject)SLMALoader.SDic["weapons"]["PaintBrush"]).transform.FindChild("LOD0").gameObject.GetComponentInChildren<MeshFilter>().mesh;
            }
            // Four slots, all Axemetal copies. Slots 2 and 3 are separate copies that share the
            // same light grey.
            var mats = new Material[] {
                new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) {color = new Color(.4f, .4f, .4f)},
                new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) {color = new Color(.14f, .14f, .14f)},
                new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) {color = new Color(.85f, .85f, .85f)},
                new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) {color = new Color(.85f, .85f, .85f)}
            };
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
            // Every TeamColor already in the weapon is pointed at materialID 3 and given two
            // separate black Standard materials, so both teams show the same black.
            var colors = weapon.GetComponentsInChildren<TeamColor>();
            for (var i = 0; i < colors.Length; i++)
            {
                colors[i].materialID = 3;
                colors[i].redMaterial = new Material(Shader.Find("Standard")){color = new Color(0, 0, 0)};
                colors[i].blueMaterial = new Material(Shader.Find("Standard")){color = new Color(0, 0, 0)};
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("HangmanEntanglement"))
        {
            // Scaling by 0 collapses the model on every axis, so the unit shows no weapon while
            // the RangeWeapon still holds its settings. maxRange is a fixed 10 here rather than a
            // multiple of the prefab's range.
            weapon.transform.localScale *= 0;
            range.maxRange = 10;
            range.numberOfObjects = 1;
            range.internalCooldown = 7f;
            range.SoundRef = "Misc Effects/RopeStretch";
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_Entanglement");
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("SherlockFist"))
        {
            melee.curveForce *= 2f;
            melee.internalCooldown = 1f;
            melee.canDealDamageOutSideOfSwing = true;
            // MeleeWeaponAddEffect is added on the root with the DiscombobulateEffect found under
            // the pooled Eff_Discombobulate. A MeleeWeaponDissarm component is added and enabled
            // beside it.
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_Discombobulate").GetComponentInChildren<DiscombobulateEffect>();
            weapon.AddComponent<MeleeWeaponDissarm>().enabled = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 155f;
            // Multiplying by -1.1 reverses the first dodge move's force and enlarges it by a
            // tenth: a force of 100 becomes -110. moves must hold at least one entry, or the index
            // throws.
            weapon.GetComponentInChildren<DodgeMove>().moves[0].force *= -1.1f;
            // Every LOD object is deactivated, which hides the fist model; any other components on
            // those objects go inactive with them.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (f.gameObject.name.Contains("LOD")) {  f.gameObject.SetActive(false); }
            var rangeCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rangeCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rangeMultiplierCurve);
            var rigCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rigCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rigAnimationCurve);
            // Three Feet-rig steps at delays 0, 0.5 and 1, with forces 150, 200 and 180, all
            // sharing the same two copied curves.
            var spellAni = new SpellAnimation[]{
                new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = 0,
                    rigAnimationForce = 150f
                },
                new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = .5f,
                    rigAnimationForce = 200f
                },
                new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = 1,
                    rigAnimationForce = 180f
                }
            };
            // This block adds no WeaponForceAnimation, so the prefab must already carry one; that
            // component receives the two-second immunityTime and the new steps.
            weapon.GetComponentInChildren<WeaponForceAnimation>().immunityTime = 2f;
            weapon.GetComponentInChildren<WeaponForceAnimation>().animations = spellAni;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("TramplingHammer"))
        {
            // Cooldown is fixed at 6.5 seconds, while curveForce grows 2.4-fold from the prefab
            // value.
            melee.curveForce *= 2.4f;
            melee.internalCooldown = 6.5f;
            melee.SoundRef = "Effects/TombStonePush";
            weapon.GetComponentInChildren<Rigidbody>().mass = 10f;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 122f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.6f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.8f;
            weapon.GetComponentInChildren<CollisionSound>().SoundEffectRef = "Effects/TombStoneImpact";
            // Three slots: dark and lighter Axemetal copies around the shared M_Ancient_Wood001
            // asset.
            var mats = new Material[] {
                new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) {color = new Color(.12f, .12f, .12f)},
                (Material)SLMALoader.SDic["materials"]["M_Ancient_Wood001"],
                new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) {color = new Color(.22f, .22f, .22f)}
            };
            // Colliders are picked by name. "Cube (2)" becomes a long 2 × 1.4 × 8 box; "Cube (1)"
            // is lowered 0.2 and set to 1.3 × 1.2 × 1.3. A name containing both texts gets both
            // changes.
            foreach (var col in weapon.GetComponentsInChildren<BoxCollider>()) 
            {
                if (col.gameObject.name.Contains("Cube (2)"))
                    col.size = new Vector3(2, 1.4f, 8);
                if (col.gameObject.name.Contains("Cube (1)")) 
                {
                    col.center = new Vector3(0, -0.2f, 0); 
                    col.size = new Vector3(1.3f, 1.2f, 1.3f);
                }
            }
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (f.gameObject.name.Contains("LOD")) {
                // A uniform scale of -7 enlarges the mesh sevenfold and mirrors it through its
                // pivot on all three axes.
                f.gameObject.transform.localScale = new Vector3(-7, -7, -7);  
                f.gameObject.AddComponent<ChangePositionVector>().yscale = -0.6f;
                f.gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 90f;
                f.mesh = Utility.LoadBundleGameObject("Greathammer").GetComponentInChildren<MeshFilter>().mesh;
            }
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
            // One MeleeWeaponSpawn is added per CollisionWeapon, on that CollisionWeapon's own
            // object, and each spawns the pooled E_GreatHammer at the Bottom position. A hammer
            // with two CollisionWeapons therefore gets two spawners.
            foreach (var c in weapon.GetComponentsInChildren<CollisionWeapon>())
            {
                var spawn = c.gameObject.AddComponent<MeleeWeaponSpawn>();
                spawn.objectToSpawn = SLMA.UPool.MyPool.GetObject("E_GreatHammer");
                spawn.pos = MeleeWeaponSpawn.Pos.Bottom;
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Avira_ChargedPositronLongsword"))
        {
            // Range, curve force and cooldown are set, and damage can land outside the swing. A
            // LongSwordTrail is added on the root.
            melee.maxRange *= 2f;
            melee.curveForce *= 2f;
            melee.internalCooldown = 2f;
            melee.SoundRef = "Effects/Reap";
            melee.canDealDamageOutSideOfSwing = true;
            weapon.AddComponent<LongSwordTrail>();
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 185f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            // A ChangePositionVector goes on the ForcePoint's object with a y value of 5; x and z
            // are written as 0 explicitly.
            var change = weapon.GetComponentInChildren<ForcePoint>().gameObject.AddComponent<ChangePositionVector>();
            change.xscale = 0;
            change.yscale = 5;
            change.zscale = 0;
            // Only the "Cube (4)" box is reshaped, to a tall 4 × 16 × 2 collider centred 7 units
            // up.
            foreach (var col in weapon.GetComponentsInChildren<BoxCollider>()) if (col.gameObject.name.Contains("Cube (4)")) { col.center = new Vector3(0, 7, 0); col.size = new Vector3(4, 16, 2); }
            // One darkened copy of IceArrowIce fills all four slots. The same instance sits in
            // every slot of every renderer, so a colour change to mat reaches them all.
            var mat = new Material((Material)SLMALoader.SDic["materials"]["IceArrowIce"]);
            mat.color = new Color(.15f, .15f, .15f);
            var mats = new Material[] {mat, mat, mat, mat};
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (f.gameObject.name.Contains("LOD")) {
                // tc is fetched before the blade TeamColor is added, so it is the TeamColor the
                // LOD object already had. If that object has none, tc is null and the next line
                // throws. The existing TeamColor takes materialID 2 and the new one takes 3, both
                // with the shared Glow_Red and Glow_Blue assets.
                var tc = f.gameObject.GetComponentInChildren<TeamColor>();
                tc.materialID = 2;
                tc.redMaterial = ((Material)SLMALoader.SDic["materials"]["Glow_Red"]);
                tc.blueMaterial = ((Material)SLMALoader.SDic["materials"]["Glow_Blue"]);
                var blade = f.gameObject.AddComponent<TeamColor>();
                blade.materialID = 3; 
                blade.redMaterial = ((Material)SLMALoader.SDic["materials"]["Glow_Red"]);
                blade.blueMaterial = ((Material)SLMALoader.SDic["materials"]["Glow_Blue"]);
                // The scale change is relative: each LOD object grows to five times its current
                // scale.
                f.gameObject.transform.localScale = f.gameObject.transform.localScale * 5;
                f.gameObject.AddComponent<ChangePositionVector>().yscale = 1f;
                f.gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 90;
                f.gameObject.GetComponentInChildren<ChangeLRotationXYZ>().yscale = 180;
                f.mesh = Utility.LoadBundleGameObject("AviraLongsword").GetComponentInChildren<MeshFilter>().mesh;
                
            }
            // Every MeshRenderer takes the four-slot array after the TeamColors are configured;
            // the two steps touch different components, so their order does not change either one.
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("MoonFlower_Rapier"))
        {
            weapon.transform.localScale *= 1.5f;
            melee.maxRange *= 3f;
            melee.internalCooldown = 1.5f;
            // attackEffects is replaced with a one-element array holding a TimeSlice added to the
            // root, so any attack effects the prefab listed are dropped.
            melee.attackEffects = new AttackEffect[] {weapon.AddComponent<TimeSlice>()};
            var mat = new Material((Material)SLMALoader.SDic["materials"]["IceArrowIce"]);
            mat.color = new Color(.2f, .2f, .4f);
            // Six slots. 0 and 5 are the IceArrowIce asset itself, 2 and 3 are the same tinted
            // copy, and 4 is the TABS_Red asset, the slot index given to the TeamColor below.
            var mats = new Material[] {
                (Material)SLMALoader.SDic["materials"]["IceArrowIce"],
                (Material)SLMALoader.SDic["materials"]["M_Viking_Axe003_Wood"],
                mat, mat,
                (Material)SLMALoader.SDic["materials"]["TABS_Red"],
                (Material)SLMALoader.SDic["materials"]["IceArrowIce"]
            };
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (f.gameObject.name.Contains("LOD")) {
                // The LOD object's scale is multiplied to 30% of its current value, a relative
                // change unlike the absolute scales set in several other blocks.
                f.gameObject.transform.localScale *= 0.3f;
                f.gameObject.AddComponent<ChangePositionVector>().yscale = -0.1f;
                f.gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 270;
                f.gameObject.GetComponentInChildren<ChangeLRotationXYZ>().yscale = 180;
                // materialID is set on the TeamColor returned by AddComponent. Red and blue go
                // through GetComponentInChildren, which returns the first TeamColor on this
                // object, so they reach the new component only if the LOD object had none before.
                f.gameObject.AddComponent<TeamColor>().materialID = 4;
                f.gameObject.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["TABS_Red"];
                f.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["TABS_Blue"];
                f.mesh = Utility.LoadBundleGameObject("MoonSaber").GetComponentInChildren<MeshFilter>().mesh;
            }
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
            // Only "Cube (3)" boxes are resized, to 1 × 2 × 1, and centred 0.3 up.
            foreach (var col in weapon.GetComponentsInChildren<BoxCollider>()) if (col.gameObject.name.Contains("Cube (3)")) { col.center = new Vector3(0, .3f, 0); col.size = new Vector3(1, 2, 1); }
            var rangeCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rangeCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rangeMultiplierCurve);
            var rigCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rigCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rigAnimationCurve);
            var spellAni = new SpellAnimation[]{ new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = 0,
                    rigAnimationForce = 300f
                },
                new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = .25f,
                    rigAnimationForce = -100f
                }
            };
            // Switches a Standard material to transparent at runtime by setting the RenderType
            // tag, _Mode 3 (the Standard shader's Transparent mode), source-alpha blending, the
            // alpha-blend keyword and render queue 3000, the transparent queue. Outside the
            // editor's material inspector these are not applied together automatically, so each
            // one is set by hand. The same sequence recurs in later blocks.
            var trailMat = new Material(Shader.Find("Standard"));
            trailMat.color = new Color(0, 1, 2, 0.7f);
            trailMat.SetOverrideTag("RenderType", "Transparent");
            trailMat.SetFloat("_Mode", 3f);
            trailMat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            trailMat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            trailMat.EnableKeyword("_ALPHABLEND_ON");
            trailMat.renderQueue = 3000;
            // The trail width curve peaks at 0.35 a quarter of the way along and returns to 0 at
            // both ends.
            var ani = new AnimationCurve();
            ani.AddKey(0, 0); 
            ani.AddKey(.25f, 0.35f); 
            ani.AddKey(1, 0); 
            var lt = weapon.AddComponent<SwingTrail>();
            lt.meleeWeapon = melee;
            lt.swingMaterial = trailMat;
            lt.animationCurve = ani;
            // This block adds no WeaponForceAnimation, so the prefab's own one takes the
            // two-second immunityTime and the two new steps.
            weapon.GetComponentInChildren<WeaponForceAnimation>().immunityTime = 2f;
            weapon.GetComponentInChildren<WeaponForceAnimation>().animations = spellAni;
            // The added effect uses the first UnitEffectBase under E_IceUllrEffect from
            // SDic["effects"].
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_IceUllrEffect"]).GetComponentInChildren<UnitEffectBase>();
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 250f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            // Gravity is turned off on the first Rigidbody found only.
            weapon.GetComponentInChildren<Rigidbody>().useGravity = false;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Summon_GroundWretchedPunch"))
        {
            weapon.transform.localScale *= 2f;
            melee.internalCooldown = 1f;
            melee.maxRange *= 4f;
            melee.curveForce *= 2f;
            // The swing is aimed straight down, and maxRange grows fourfold; the E_GroundPunchs
            // spawn replaces the object the existing MeleeWeaponSpawn held.
            melee.swingDirection = Vector3.down;
            melee.canDealDamageOutSideOfSwing = true;
            weapon.GetComponentInChildren<MeleeWeaponSpawn>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_GroundPunchs");
            // Each collider's transform grows by 0.8%. A collider nested under another collider's
            // transform, or two colliders on one object, compound the change: that transform ends
            // at 1.008 × 1.008 ≈ 1.016.
            foreach (var col in weapon.GetComponentsInChildren<Collider>()) col.transform.localScale *= 1.008f;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Throws_RandomPunch"))
        {
            // Object.Destroy takes effect at the end of the frame, so the SphereCollider still
            // exists for the rest of this call.
            Object.Destroy(weapon.GetComponentInChildren<SphereCollider>());
            // Every particle system object under the weapon is switched off.
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>()) ps.gameObject.SetActive(false);
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_SeveredPunches");
            weapon.transform.localScale *= 1.2f;
            // Thirteen P_SeveredPunches per shot, with a spread of 40 and random position offsets
            // of 10, on a fixed three-second cooldown because randomCooldown is off.
            range.randomPosition = 10f;
            range.maxRange *= 1.24f;
            range.spread = 40f;
            range.force *= 3f;
            range.numberOfObjects = 13;
            range.internalCooldown = 3f;
            range.randomCooldown = false;
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("VengefulSaw")) {
            // The third BoxCollider in hierarchy order has its whole GameObject destroyed.
            // Destruction waits for the end of the frame, so GetComponentsInChildren still returns
            // that collider later in this block, and the blade index further down counts it.
            Object.Destroy(weapon.GetComponentsInChildren<BoxCollider>()[2].gameObject);
            Object.Destroy(weapon.GetComponentInChildren<StickPosition>().gameObject);
            Object.Destroy(weapon.GetComponentInChildren<MeleeWeaponStick>());
            // localScale is set to exactly one, which discards any scale the prefab carried.
            weapon.transform.localScale = new Vector3(1, 1, 1);
            melee.maxRange *= 4f;
            melee.curveForce *= 1.2f;
            melee.internalCooldown = 1f;
            melee.requiredPowerToParry = 10f;
            melee.canDealDamageOutSideOfSwing = true;
            weapon.AddComponent<TeamColoredOutline>();
            // Damage is a flat 420. Impact and screen shake grow from the prefab values, and
            // teamDamage is 0.2 with ignoreTeamMates cleared.
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 420f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 2f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 4f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = false;
            weapon.GetComponentInChildren<CollisionWeapon>().teamDamage = 0.2f;
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_Mutilation").GetComponentInChildren<MutilationEffect>();
            // Separate half-intensity red and blue Standard materials, used both by the renderer
            // TeamColors and by the blade.
            var redMat = new Material(Shader.Find("Standard"));
            redMat.color = new Color(.5f, 0, 0);
            var blueMat = new Material(Shader.Find("Standard"));
            blueMat.color = new Color(0, 0, .5f);
            var mat = new Material((Material)SLMALoader.SDic["materials"]["DarkMetal"]);
            mat.color = new Color(.2f, .2f, .2f);
            // Three slots for the blade pieces, and two (bladeMats) for the blade object. redMat is the
            // red tint and sits in the team slot.
            var mats = new Material[] {mat, (Material)SLMALoader.SDic["materials"]["CompleteBlack"], redMat};
            var bladeMats = new Material[] {mat, redMat};
            // Only LOD objects whose name lacks Hand are reworked, so hand meshes keep their
            // models. Each remaining LOD is doubled and mirrored with scale -2 and takes the
            // SawBlade mesh.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) 
                if (!f.gameObject.name.Contains("Hand") && f.gameObject.name.Contains("LOD")) {
                    f.gameObject.transform.localScale = new Vector3(-2, -2, -2); 
                    f.gameObject.AddComponent<ChangePositionVector>().zscale = 0.45f;
                    f.gameObject.AddComponent<ChangeLRotationXYZ>().zscale = 270;
                    f.mesh = Utility.LoadBundleGameObject("SawBlade").GetComponentInChildren<MeshFilter>().mesh;
                }
            // Every renderer gets a TeamColor on slot 2, where redMat sits in the array, so the blue
            // team shows blueMat there.
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) {
                // The renderer array is fetched once, before the blade's MeshRenderer is added
                // below, so the blade is not in this loop and gets its own two-slot set instead.
                mr.materials = mats;
                var teamColor = mr.gameObject.AddComponent<TeamColor>();
                teamColor.materialID = 2;
                teamColor.redMaterial = redMat;
                teamColor.blueMaterial = blueMat;
            }
            // The second BoxCollider becomes the blade. The array is fetched again here, and the
            // third collider destroyed earlier is still in it until the frame ends.
            var blade = weapon.GetComponentsInChildren<BoxCollider>()[1].gameObject;
            blade.transform.localScale = new Vector3(1.5f, 1.5f, 0.75f);
            blade.AddComponent<ChangePositionVector>().xscale = 0;
            blade.GetComponentInChildren<ChangePositionVector>().yscale = 0.7f;
            blade.GetComponentInChildren<ChangePositionVector>().zscale = -0.03f;
            blade.AddComponent<ChangeLRotationXYZ>().yscale = 90f;
            // SawBladeFunction is given a spinAmount of 120, and the blade's collider is cut to a
            // thin 0.5 × 0.5 × 0.2 box.
            blade.AddComponent<SawBladeFunction>().spinAmount = 120f;
            blade.GetComponentInChildren<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.2f);
            // GetComponentInChildren checks the blade object first, so the McSaw mesh goes on the
            // blade's own MeshFilter when it has one, and otherwise on a child's.
            blade.GetComponentInChildren<MeshFilter>().mesh = Utility.LoadBundleGameObject("McSaw").GetComponentInChildren<MeshFilter>().mesh;
            // The blade gets a MeshRenderer with bladeMats; its TeamColor uses materialID 1, the
            // index where redMat sits in that two-slot array.
            blade.AddComponent<MeshRenderer>().materials = bladeMats;
            blade.AddComponent<TeamColor>().materialID = 1;
            blade.GetComponent<TeamColor>().redMaterial = redMat;
            blade.GetComponent<TeamColor>().blueMaterial = blueMat;
            // A new child named Smoke is parented with worldPositionStays false, so it sits at the
            // blade's local origin with identity local rotation and scale. Adding the
            // ParticleSystem also brings a ParticleSystemRenderer onto it.
            var smoke = new GameObject("Smoke");
            smoke.transform.SetParent(blade.transform, false);
            var particleSystem = smoke.AddComponent<ParticleSystem>();
            particleSystem.startColor = new Color(0f, 0f, 0f, 0.8f);
            particleSystem.gravityModifier = -0.1f;
            particleSystem.startLifetime = 0.5f;
            particleSystem.startSpeed = 0.1f;
            particleSystem.startSize = 1.2f;
            // World simulation space leaves emitted particles where they spawned instead of
            // carrying them along as the blade moves.
            particleSystem.simulationSpace = ParticleSystemSimulationSpace.World;
            // shape is a struct view onto the particle system, so writes through the local
            // variable take effect without assigning it back. Zero radius, spread and thickness
            // make every particle start from one point.
            var shape = particleSystem.shape;
            shape.radius = 0f;
            shape.radiusSpread = 0f;
            shape.radiusThickness = 0f;
            var rangeCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rangeCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rangeMultiplierCurve);
            var rigCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rigCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rigAnimationCurve);
            // A single Torso-rig step with force 200 at delay 0.
            var spellAni = new SpellAnimation[]{ new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Torso,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = 0,
                    rigAnimationForce = 200f
                }
            };
            weapon.GetComponentInChildren<WeaponForceAnimation>().animations = spellAni;
            // smokeMat is a black copy of fire3 with black emission. GetComponentInChildren
            // returns the first ParticleSystemRenderer in hierarchy order, which is the Smoke one
            // only if no renderer precedes it under the weapon.
            var smokeMat = new Material((Material)SLMALoader.SDic["materials"]["fire3"]);
            smokeMat.color = new Color(0, 0, 0);
            smokeMat.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
            weapon.GetComponentInChildren<ParticleSystemRenderer>().material = smokeMat;
        }
        // An absolute scale: half width and height, 0.7 depth, regardless of what the prefab had.
        if(weapon == SLMA.UPool.MyPool.GetObject("Goblin_Small_Spear")) weapon.transform.localScale = new Vector3(0.5f, 0.5f, 0.7f);
        if(weapon == SLMA.UPool.MyPool.GetObject("Throw_HermitStick")) 
        {
            // The thrown stick keeps 60% of the prefab range and fires the pooled P_HermitStick.
            range.maxRange *= 0.6f;
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_HermitStick");
        }
        // Both hand variants run the same block; either pooled claw matches the test.
        if(weapon == SLMA.UPool.MyPool.GetObject("Sharpened_Claws_R") || weapon == SLMA.UPool.MyPool.GetObject("Sharpened_Claws_L")) 
        {
            weapon.transform.localScale *= 1.5f;
            melee.maxRange *= 3f;
            melee.curveForce *= 1.2f;
            melee.internalCooldown = 2.5f;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 90f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            // Only the StickPosition component is destroyed here, not its GameObject, and it stays
            // until the frame ends.
            Object.Destroy(weapon.GetComponentInChildren<StickPosition>());
            SLMA.s.DeepCopyOf<WeaponForceAnimation>(weapon.AddComponent<WeaponForceAnimation>(), ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>());
            // FindChild searches direct children only, so the three cubes must sit right under the
            // weapon root; a missing one makes the chain throw.
            weapon.transform.FindChild("Cube (10)").gameObject.AddComponent<TrailRenderer>();
            weapon.transform.FindChild("Cube (11)").gameObject.AddComponent<TrailRenderer>();
            weapon.transform.FindChild("Cube (12)").gameObject.AddComponent<TrailRenderer>();
            // The loop configures every TrailRenderer under the weapon: the three just added and
            // any the prefab already had.
            foreach(var trail in weapon.GetComponentsInChildren<TrailRenderer>())
            {
                trail.time = 0.5f;
                trail.endWidth = 0f;
                trail.emitting = true;
                trail.shadowBias = 0.5f;
                trail.startWidth = 0.1f;
                trail.widthMultiplier = 0.1f;
                trail.autodestruct = false; 
                trail.rendererPriority = 0;
                trail.receiveShadows = false;
                trail.minVertexDistance = 0.1f;
                trail.alignment = LineAlignment.View;
                trail.allowOcclusionWhenDynamic = true;
                trail.endColor = new Color(0.2f, 0.2f, 0.2f);
                trail.startColor = new Color(0.2f, 0.2f, 0.2f);
                trail.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                // trail.material creates and returns this renderer's own instance, so the grey
                // tint stays on each trail's own copy.
                trail.material.color = new Color(0.2f, 0.2f, 0.2f);
                trail.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
                trail.motionVectorGenerationMode = MotionVectorGenerationMode.Object;
            }
            // A one-slot array, so every MeshRenderer is left with the single bone material.
            var handBones = new Material[] {(Material)SLMALoader.SDic["materials"]["M_Tribal_Bone001"]};
            foreach(var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = handBones;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("SunkenMarinaAnchor"))
        {
            melee.maxRange *= 4f;
            melee.curveForce *= 1.2f;
            melee.internalCooldown = 5f;
            melee.requiredPowerToParry = 10f;
            melee.canDealDamageOutSideOfSwing = true;
            // SwingSummonWaveDash is added, and SwingEnlarge gets a transformSpeed of 12.
            weapon.AddComponent<SwingSummonWaveDash>();
            weapon.AddComponent<SwingEnlarge>().transformSpeed = 12f;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 400f;
            // onImpactForce grows fivefold and impactMultiplier 4.4-fold from the prefab values:
            // an impactMultiplier of 1 becomes 4.4.
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 5f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 4.4f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 4f;
            // The right-hand grip moves to the left hand's world position, so both hands hold the
            // same point.
            weapon.GetComponentInChildren<HandRight>().gameObject.transform.position = weapon.GetComponentInChildren<HandLeft>().gameObject.transform.position;
            var greenIce = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            // A copy of the transparent ice material tinted green at half alpha. It fills slot 2
            // of the array below.
            greenIce.color = new Color(0.1f, 1.2f, 0.1f, 0.5f);
            // Hand LOD objects are skipped. The others shrink and mirror through the negative
            // factor, so a scale of 1 becomes -0.15, and they take the Anchor mesh.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (!f.gameObject.name.Contains("Hand") && f.gameObject.name.Contains("LOD")) {
                f.gameObject.transform.localScale *= -0.15f;
                f.mesh = Utility.LoadBundleGameObject("Anchor").GetComponentInChildren<MeshFilter>().mesh;
                f.gameObject.AddComponent<ChangePositionVector>().yscale = -0.4f;
            }
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["CompleteBlack"], (Material)SLMALoader.SDic["materials"]["DarkMetal"], greenIce};
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
            // Destroys the whole GameObject holding the first SpawnObject found, at frame end.
            Object.Destroy(weapon.GetComponentInChildren<SpawnObject>().gameObject);
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("RustingChainblade"))
        {
            melee.maxRange *= 1.2f;
            // Multiplying by -1 keeps curveForce's size and reverses its sign: 10 becomes -10.
            melee.curveForce *= -1f;
            melee.internalCooldown = 2f;
            melee.canDealDamageOutSideOfSwing = true;
            weapon.GetComponentInChildren<Whip>().midGrav = -0.5f;
            weapon.GetComponentInChildren<Whip>().topGrav = -1f;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 200f;
            // The first Explosion found stops attacks for two seconds and has ignoreTeamMates set.
            weapon.GetComponentInChildren<Explosion>().stopAttacksFor = 2f;
            weapon.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
            // SwingEnableCollision goes on the root with the E_BallAndChain explosion from SDic.
            // Its follow target is then set through GetComponentInChildren, which reaches this new
            // component provided the root had none before.
            weapon.AddComponent<SwingEnableCollision>().objectToSpawn = (GameObject)SLMALoader.SDic["explosions"]["E_BallAndChain"];
            weapon.GetComponentInChildren<SwingEnableCollision>().objectToFollow = weapon.GetComponentInChildren<Whip>().gameObject;
            weapon.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_Rusted").GetComponentInChildren<RustedEffectBase>();
            weapon.GetComponentInChildren<LineRenderer>().material = (Material)SLMALoader.SDic["materials"]["Axemetal"];
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["DarkMetal"], (Material)SLMALoader.SDic["materials"]["Axemetal"], (Material)SLMALoader.SDic["materials"]["DarkMetal"]};
            // Unlike most blocks, this loop takes every MeshFilter, not just LOD ones. Each is
            // mirrored and enlarged by -15 and takes the HookSword mesh, a convex MeshCollider
            // with that mesh, and a new CollisionWeapon. The bundle is loaded twice per filter.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>())
            {
                f.gameObject.transform.localScale *= -15f;
                f.mesh = Utility.LoadBundleGameObject("HookSword").GetComponentInChildren<MeshFilter>().mesh;
                // convex is set on the new MeshCollider; Unity requires non-kinematic rigidbodies
                // to use convex mesh colliders.
                f.gameObject.AddComponent<MeshCollider>().convex = true;
                f.gameObject.GetComponentInChildren<MeshCollider>().sharedMesh = Utility.LoadBundleGameObject("HookSword").GetComponentInChildren<MeshFilter>().mesh;
                // The source is looked up on the weapon after a CollisionWeapon has been added on
                // this object; GetComponentInChildren returns the first one in hierarchy order.
                SLMA.s.DeepCopyOf<CollisionWeapon>(f.gameObject.AddComponent<CollisionWeapon>(), weapon.GetComponentInChildren<CollisionWeapon>());
                // Objects whose name contains handle are switched off once the rest of the setup
                // is done, so the collider and CollisionWeapon added to them go inactive too.
                if (f.gameObject.name.Contains("handle")) f.gameObject.SetActive(false);
            }
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
            // Particle systems are handled by name. Tentacle systems are hidden; Shockwave lasts
            // 0.1 seconds and turns black; Ember gets size, speed, gravity and a darker ember
            // material; Miss turns black. A name containing several keywords receives every
            // matching change.
            foreach(var particleSystem in weapon.GetComponentsInChildren<ParticleSystem>())
            {
                if(particleSystem.gameObject.name.Contains("Tentacle")) particleSystem.gameObject.SetActive(false);
                if (particleSystem.gameObject.name.Contains("Shockwave")) 
                {
                    particleSystem.startLifetime = 0.1f;
                    particleSystem.gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = (Material)SLMALoader.SDic["materials"]["CompleteBlack"];
                }               
                if (particleSystem.gameObject.name.Contains("Ember")) 
                {
                    particleSystem.startSize = 1f;
                    particleSystem.startSpeed = 10f;
                    particleSystem.gravityModifier = .1f;
                    particleSystem.gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = (Material)SLMALoader.SDic["materials"]["EmberBrighter_Dark"];
                }
                if (particleSystem.gameObject.name.Contains("Miss")) particleSystem.gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = (Material)SLMALoader.SDic["materials"]["CompleteBlack"];
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("RiotMetalShield")) 
        {
            // Scale shrinks to 90%, curveForce grows 30%, the first Rigidbody weighs 22.5, and
            // damage is fixed at 85.
            weapon.transform.localScale *= 0.9f;
            melee.curveForce *= 1.3f;
            weapon.GetComponentInChildren<Rigidbody>().mass = 22.5f;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 85f;
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["Axemetal"], (Material)SLMALoader.SDic["materials"]["Axemetal"], (Material)SLMALoader.SDic["materials"]["Axemetal"]};
            // Every MeshFilter, LOD or not, takes the PoliceShield mesh and a scale factor of
            // -0.03, so a scale of 1 becomes -0.03: mirrored and shrunk.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) {
                f.mesh = Utility.LoadBundleGameObject("PoliceShield").GetComponentInChildren<MeshFilter>().mesh;
                f.gameObject.transform.localScale *= -0.03f;
            }
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
            // Every SurfaceBlock and the first BlockMove are destroyed at frame end.
            foreach(var block in weapon.GetComponentsInChildren<SurfaceBlock>()) Object.Destroy(block);
            Object.Destroy(weapon.GetComponentInChildren<BlockMove>());
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Scroll_Of_Mapper"))
        {
            range.maxRange *= 1.5f;
            // ObjectToSpawn and SoundRef are set to null, and a MapFunctionality component is
            // added beside the RangeWeapon.
            range.ObjectToSpawn = null;
            range.SoundRef = null;
            weapon.AddComponent<MapFunctionality>();
            // Every MeshFilter takes the Scroll mesh at an absolute half scale.
            // ChangeRotationVector gets x 0 through AddComponent, and y 90 and z 90 through
            // GetComponentInChildren on the same object.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) 
            {
                f.gameObject.transform.localScale =  new Vector3(0.5f, 0.5f, 0.5f); 
                f.gameObject.AddComponent<ChangePositionVector>().yscale = 0.3f;
                f.gameObject.AddComponent<ChangeRotationVector>().xscale = 0f;
                f.gameObject.GetComponentInChildren<ChangeRotationVector>().yscale = 90f;
                f.gameObject.GetComponentInChildren<ChangeRotationVector>().zscale = 90f;
                f.mesh = Utility.LoadBundleGameObject("Scroll").GetComponentInChildren<MeshFilter>().mesh;
            }
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.material = (Material)SLMALoader.SDic["materials"]["M_Western_white001"];
            // Only the first ParticleSystem's object is deactivated, along with anything under it.
            weapon.GetComponentInChildren<ParticleSystem>().gameObject.SetActive(false);
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("BioliquivierLiquigun"))
        {
            // Each shot spawns 30 P_BionicSprays, 0.1 seconds apart, on a ten-second cooldown;
            // both recoils drop to a tenth of the prefab values.
            range.spawnDelay = 0.1f;
            range.torsoRecoil *= 0.1f;
            range.shootRecoil *= 0.1f;
            range.numberOfObjects = 30;
            range.delayPerSpawn = .1f;
            range.internalCooldown = 10f;
            range.SoundRef = "Effects/Balloon_Deflate";
            range.useSpawnDelayForEveryShot = true;
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_BionicSprays");
            // A Standard material with a bright green over 1 and alpha 1.8. It sits only in slot 1
            // of barrelMats.
            var glowMat = new Material(Shader.Find("Standard")){color = new Color(0.1f, 1.8f, 0.1f, 1.8f)};
            var backMats = new Material[] {
                (Material)SLMALoader.SDic["materials"]["DarkMetal"],
                (Material)SLMALoader.SDic["materials"]["DarkMetal"],
                (Material)SLMALoader.SDic["materials"]["DarkMetal"],
                (Material)SLMALoader.SDic["materials"]["DarkMetal"]
            };
            var barrelMats = new Material[] {(Material)SLMALoader.SDic["materials"]["DarkMetal"], glowMat};
            var frontMats = new Material[] {
                (Material)SLMALoader.SDic["materials"]["DarkMetal"],
                (Material)SLMALoader.SDic["materials"]["DarkMetal"],
                (Material)SLMALoader.SDic["materials"]["DarkMetal"],
                (Material)SLMALoader.SDic["materials"]["DarkMetal"]
            };
            var railingMats = new Material[] {
                (Material)SLMALoader.SDic["materials"]["DarkMetal"],
                (Material)SLMALoader.SDic["materials"]["DarkMetal"]
            };
            // Each named part of W_MGL32 gets its own array. Only the barrel (barrelMats) takes the
            // glowing slot.
            foreach (var mr in weapon.transform.FindChild("W_MGL32").gameObject.transform.FindChild("W_MGL32_Back").GetComponentsInChildren<MeshRenderer>()) mr.materials = backMats;
            // FindChild searches direct children only, so W_MGL32 must be a direct child of the
            // root and each part a direct child of W_MGL32.
            foreach (var mr in weapon.transform.FindChild("W_MGL32").gameObject.transform.FindChild("W_MGL32_Barrel").GetComponentsInChildren<MeshRenderer>()) mr.materials = barrelMats;
            foreach (var mr in weapon.transform.FindChild("W_MGL32").gameObject.transform.FindChild("W_MGL32_Front").GetComponentsInChildren<MeshRenderer>()) mr.materials = frontMats;
            foreach (var mr in weapon.transform.FindChild("W_MGL32").gameObject.transform.FindChild("W_MGL32_Railing").GetComponentsInChildren<MeshRenderer>()) mr.materials = railingMats;
            var greenIce = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            greenIce.color = new Color(0.1f, 1.2f, 0.1f, 0.5f);
            // The second particle system's object is deactivated first. GetComponentsInChildren
            // skips inactive objects by default, so that system and anything under it are left out
            // of the size and material changes below.
            weapon.GetComponentsInChildren<ParticleSystem>()[1].gameObject.SetActive(false);
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>())
            {
                ps.startSize = 10;
                ps.startSpeed = 7;
                ps.gravityModifier = .5f;
            }
            // Every active particle renderer shares the single greenIce copy.
            foreach (var psr in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) psr.material = greenIce;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("ScytheOfReaping"))
        {
            weapon.transform.localScale *= 2f;
            // The melee component is flagged isRange, and its range, force and parry threshold are
            // raised.
            melee.isRange = true;
            melee.maxRange *= 1.5f;
            melee.curveForce *= 1.5f;
            melee.internalCooldown = 2f;
            melee.requiredPowerToParry = 20f;
            melee.SoundRef = "Effects/GhostExplode";
            // DamageBasedUnitsWeapon is added on the root, and damage is set to a flat 150.
            weapon.AddComponent<DamageBasedUnitsWeapon>();
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 150f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 2.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 1.4f;
            // A ShootPosition is added on the object that holds the first ForcePoint.
            weapon.GetComponentInChildren<ForcePoint>().gameObject.AddComponent<ShootPosition>();
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["DarkMetal"], (Material)SLMALoader.SDic["materials"]["Glow_Blue"]};
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
            var rangeCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rangeCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rangeMultiplierCurve);
            var rigCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rigCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rigAnimationCurve);
            // A single Feet-rig step with force -250.
            var spellAni = new SpellAnimation[]{ new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = 0,
                    rigAnimationForce = -250f
                }
            };
            weapon.GetComponentInChildren<WeaponForceAnimation>().animations = spellAni;
            // A new RangeWeapon is added on the root; it is separate from the range parameter,
            // which this block leaves alone. It fires seven P_SoulThrow with one second between
            // spawns, counts only targets in range, and has a fixed maxRange of 20.
            var rw = weapon.AddComponent<RangeWeapon>();
            rw.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_SoulThrow");
            rw.numberOfObjects = 7;
            rw.extraCDInMelee = 0;
            rw.maxRange = 20;
            rw.minRandom = 0;
            rw.isRange = true;
            rw.delayPerSpawn = 1;
            rw.onlyCountInRange = true;
            rw.useSpawnDelayForEveryShot = true;
            rw.SoundRef = "Effects/GhostExplode";
            // The trail width curve peaks at 0.1 a quarter of the way along, on a cyan Standard
            // material with channels above 1.
            var ani = new AnimationCurve();
            ani.AddKey(0, 0); 
            ani.AddKey(.25f, 0.1f); 
            ani.AddKey(1, 0); 
            var lt = weapon.AddComponent<SwingTrail>();
            lt.meleeWeapon = melee;
            lt.swingMaterial = new Material(Shader.Find("Standard")){color = new Color(0, 2, 2)};
            lt.animationCurve = ani;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Desperate_Prayer"))
        {
            // Zero scale hides the model. Both recoils multiplied by 0 end at 0 whatever they
            // were, and maxRange is a fixed 8.
            weapon.transform.localScale *= 0;
            range.maxRange = 8;
            range.torsoRecoil *= 0;
            range.shootRecoil *= 0;
            range.numberOfObjects = 1;
            range.internalCooldown = 0.5f;
            range.SoundRef = "Effects/Pharaoh";
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_Prayesth");
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("SelfHarm_Sacrificer"))
        {
            // A new MeleeWeapon is added beside the RangeWeapon passed in. Its curveForce is
            // scaled from the fresh component's own starting value, not from a prefab value.
            var mel = weapon.AddComponent<MeleeWeapon>();
            mel.internalCooldown = 1f;
            mel.maxRange = 2f;
            mel.curveForce *= 2.5f;
            mel.canDealDamageOutSideOfSwing = true;
            mel.SoundRef = "Asia Hits/Katana";
            // The blood-drop shot uses half the force and three times the range, with both recoils
            // fixed at 1 and one projectile per frame.
            range.force *= 0.5f;
            range.maxRange *= 3f;
            range.torsoRecoil = 1;
            range.shootRecoil = 1;
            range.numberOfObjects = 1;
            range.internalCooldown = 5f;
            range.maxProjectilesPerFrane = 1;
            range.SoundRef = "Asia Hits/Katana";
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_BloodDrop");
            // RangeDamageSelf gets a damageAmount of 17, and a ForcePoint is added on the
            // ShootPosition's object.
            weapon.AddComponent<RangeDamageSelf>().damageAmount = 17;
            weapon.GetComponentInChildren<ShootPosition>().gameObject.AddComponent<ForcePoint>();
            // Every MeshFilter takes the CP_Farmer_Knife mesh from the Butchering_Knife_02 prefab
            // at an absolute half scale, with y values of 0.5 and 90 handed to the two added
            // components.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) {
                f.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f); 
                f.gameObject.AddComponent<ChangePositionVector>().yscale = 0.5f;
                f.gameObject.AddComponent<ChangeRotationVector>().yscale = 90f;
                f.mesh = ((GameObject)SLMALoader.SDic["weapons"]["Butchering_Knife_02"]).transform.FindChild("CP_Farmer_Knife").gameObject.GetComponentInChildren<MeshFilter>().mesh;
            }
            // Each renderer receives the materials of the first MeshRenderer under the prefab's
            // CP_Farmer_Knife child.
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = ((GameObject)SLMALoader.SDic["weapons"]["Butchering_Knife_02"]).transform.FindChild("CP_Farmer_Knife").gameObject.GetComponentInChildren<MeshRenderer>().materials;
            weapon.GetComponentInChildren<ParticleSystem>().gameObject.SetActive(false);
            // A BoxCollider is added on the root. The next two lines reach it through
            // GetComponentInChildren, which checks the root first, so they size it to 0.05 × 0.2 ×
            // 1 and give it the knife prefab collider's physic material, provided the root had no
            // BoxCollider before.
            weapon.AddComponent<BoxCollider>().center = new Vector3(0.025f, 0, 0.35f);
            weapon.GetComponentInChildren<BoxCollider>().size = new Vector3(0.05f, 0.2f, 1f);
            weapon.GetComponentInChildren<BoxCollider>().material = ((GameObject)SLMALoader.SDic["weapons"]["Butchering_Knife_02"]).GetComponentInChildren<BoxCollider>().material;
            weapon.AddComponent<CollisionDamage>();
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Mage_Magic_Wand"))
        {
            range.maxRange *= 1.6f;
            range.force *= 0.5f;
            range.torsoRecoil *= 0.1f;
            range.shootRecoil *= 0.1f;
            // Two P_KineticRay per shot, at most two per frame, two seconds apart, on an
            // eight-second cooldown.
            range.numberOfObjects = 2;
            range.internalCooldown = 8f;
            range.maxProjectilesPerFrane = 2;
            range.delayPerSpawn = 2f;
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_KineticRay");
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["M_Ancient_Spear001_Wood_Dark"], (Material)SLMALoader.SDic["materials"]["M_Ancient_Spear001_Wood"], (Material)SLMALoader.SDic["materials"]["M_Ancient_Spear001_Wood_Dark"], (Material)SLMALoader.SDic["materials"]["M_Ancient_Spear001_Wood"]};
            // Renderers are chosen by name. Ones containing Sun get ColorParticle; ones containing
            // CP, but not Sun, take the four-slot wood array; all others keep their materials.
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) 
                if (mr.gameObject.name.Contains("Sun"))
                    mr.material = (Material)SLMALoader.SDic["materials"]["ColorParticle"];
                else if (mr.gameObject.name.Contains("CP"))    
                    mr.materials = mats;
            // Every particle system emits tiny, fast, white particles that live ten seconds, and
            // every particle renderer uses the additive box material for both particles and
            // trails.
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>()) 
            {
                ps.startSize = .05f;
                ps.startSpeed = 10;
                ps.startLifetime = 10;
                ps.startColor = Color.white;
            }
            foreach (var psr in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) 
            {
                psr.material = (Material)SLMALoader.SDic["materials"]["AddativeParticleBox 1"];
                psr.trailMaterial = (Material)SLMALoader.SDic["materials"]["AddativeParticleBox 1"];
            }
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Valheimion_Shield"))
        {
            // An absolute scale that widens the shield to 1.3 on x only.
            weapon.transform.localScale = new Vector3(1.3f, 1, 1);
            melee.curveForce *= 1.3f;
            melee.internalCooldown = 2f;
            melee.requiredPowerToParry = 8f;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 130f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2f;
            // impactMultiplier is assigned 1.8 rather than multiplied, unlike onImpactForce on the
            // line before.
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 1.8f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 2f;
            // The first TeamColor found is given materialID 0; slot 0 of the array below is
            // Glow_Ice.
            weapon.GetComponentInChildren<TeamColor>().materialID = 0;
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["Glow_Ice"], (Material)SLMALoader.SDic["materials"]["Metal"], (Material)SLMALoader.SDic["materials"]["Metal"], (Material)SLMALoader.SDic["materials"]["Glow_Ice"]};
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Aetherial_Thunder_Spear"))
        {
            melee.maxRange *= 2f;
            melee.internalCooldown = 3f;
            melee.requiredPowerToParry = 5f;
            // Damage is a flat 435, and impactMultiplier is assigned 1.4 rather than scaled.
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 435f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.4f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 1.4f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 1.5f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            // SwingSummon is given the pooled E_Ragnarok_Thunder to spawn.
            weapon.AddComponent<SwingSummon>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_Ragnarok_Thunder");
            SLMA.s.DeepCopyOf<WeaponForceAnimation>(weapon.AddComponent<WeaponForceAnimation>(), ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>());
            var rangeCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rangeCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rangeMultiplierCurve);
            var rigCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rigCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rigAnimationCurve);
            // Two Feet-rig steps: force 300 at once, then -150 one second later.
            var spellAni = new SpellAnimation[]{ new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = 0,
                    rigAnimationForce = 300f
                },
                new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = 1,
                    rigAnimationForce = -150f
                }
            };
            weapon.GetComponentInChildren<WeaponForceAnimation>().animations = spellAni;
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["Metal"], (Material)SLMALoader.SDic["materials"]["Glow_Ice"]};
            // MeshFilters on objects whose name contains Cube are destroyed at frame end. Every
            // other one gets a DrillLanceYVector, and the first MeshRenderer found from its object
            // takes the Metal and Glow_Ice pair.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (f.gameObject.name.Contains("Cube")) Object.Destroy(f.gameObject); else
                {f.gameObject.AddComponent<DrillLanceYVector>(); f.gameObject.GetComponentInChildren<MeshRenderer>().materials = mats;}
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Backfacing_Katana"))
        {
            melee.curveForce *= 1.5f;
            melee.internalCooldown = 1f;
            // Multiplying the whole scale by -1 mirrors the katana through its pivot on every axis
            // while keeping its size.
            weapon.transform.localScale *= -1;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 160f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            SLMA.s.DeepCopyOf<WeaponForceAnimation>(weapon.AddComponent<WeaponForceAnimation>(), ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>());
            var rangeCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rangeCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rangeMultiplierCurve);
            var rigCurve = new AnimationCurve();
            SLMA.s.DeepCopyOf<AnimationCurve>(rigCurve, ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>().animations[0].rigAnimationCurve);
            // A single Feet-rig step with a force of only 2, far below the hundreds used in other
            // blocks.
            var spellAni = new SpellAnimation[]{ new SpellAnimation() {
                    rangeMultiplierCurve = rangeCurve,
                    rigAnimationCurve = rigCurve,
                    animationRig = SpellAnimation.AnimationRig.Feet,
                    setDirectionContinious = true,
                    animationDirection = RangeWeapon.SpawnRotation.WithPlayer,
                    animationDelay = 0,
                    rigAnimationForce = 2
                }
            };
            weapon.GetComponentInChildren<WeaponForceAnimation>().animations = spellAni;
            // All TeamColors are removed, so the seven-slot ballista-metal array below is left as
            // set for both teams.
            foreach (var tc in weapon.GetComponentsInChildren<TeamColor>()) Object.Destroy(tc);
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"], (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"], (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"],
            (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"], (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"], (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"],
            (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"]};
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Throw_TeleportDagger"))
        {
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_TeleportDagger");
            range.possessionAimingMode = Weapon.PossessionAimingMode.FirstPerson;
            range.m_weaponTargetType = Weapon.WeaponTargetType.Default;
            range.useTargetingWhenPossessed = false;
            range.reTargetPerShot = false;
            range.internalCooldown = 2f;
            range.numberOfObjects = 1;
            range.maxRange *= 2f;
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("TrueSoulKingSword"))
        {
            // The sword grows 3.5-fold, and the first Explosion's radius grows 60%.
            weapon.transform.localScale *= 3.5f;
            melee.curveForce *= 1.75f;
            melee.maxRange *= 2f;
            melee.internalCooldown = 2f;
            melee.SoundRef = "Effects/Candlehead";
            melee.canDealDamageOutSideOfSwing = true;
            // Infinity sets a parry threshold that no finite power reaches.
            melee.requiredPowerToParry = Mathf.Infinity;
            weapon.GetComponentInChildren<Explosion>().radius *= 1.6f;
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 1200f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.5f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.5f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 2f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            weapon.GetComponentInChildren<CollisionSound>().SoundEffectRef = "Effects/MagicMissileSmite";
            // The two effect components take the first UnitEffectBase under 2_E_CandleFirePush and
            // under E_IceBreathEffect from SDic["effects"].
            weapon.GetComponentInChildren<AddObjectEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["2_E_CandleFirePush"]).GetComponentInChildren<UnitEffectBase>();
            weapon.GetComponentInChildren<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_IceBreathEffect"]).GetComponentInChildren<UnitEffectBase>();
            // The left-hand grip moves to the right hand's world position, so both hands hold the
            // same point.
            weapon.GetComponentInChildren<HandLeft>().gameObject.transform.position = weapon.GetComponentInChildren<HandRight>().gameObject.transform.position;
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"], (Material)SLMALoader.SDic["materials"]["Glow_Blue"], (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"]};
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
            // Every particle system turns blue, stops moving, grows to size 16 for one second with
            // slight lift, and has its transform tripled.
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>()) 
            {
                ps.startColor = Color.blue;
                ps.startSpeed = 0;
                ps.startSize = 16;
                ps.startLifetime = 1;
                ps.gravityModifier = -.1f;
                ps.gameObject.transform.localScale *= 3;
            }
            foreach (var psr in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) psr.material = (Material)SLMALoader.SDic["materials"]["Glow_Ice"];
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Homemade_BackwardHeld_Knife"))
        {
            melee.internalCooldown = 1.5f;
            melee.curveForce *= 1.1f;
            // The negative factor mirrors the knife and enlarges it by 10%: a scale of 1 becomes
            // -1.1.
            weapon.transform.localScale *= -1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Homemade_Knife"))
        {
            // One pooled P_Homemade_Knife per shot, on a one-second cooldown.
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_Homemade_Knife");
            range.numberOfObjects = 1;
            range.reTargetPerShot = true;
            range.internalCooldown = 1f;
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Homemade_Shotgun")) 
        {
            // A six-round magazine with a three-second reload. Each shot spawns 18 p_Deagle
            // projectiles, with up to 18 allowed per frame and 0.1 seconds between spawns; spread
            // and speed spread drop to 60%.
            range.magSize = 6;
            range.spread *= 0.6f;
            range.reloadTime = 3f;
            range.torsoRecoil = 0;
            range.maxRange *= 0.9f;
            range.spawnDelay = 0.2f;
            range.shootRecoil = 0.4f;
            range.extraCDInMelee = 0;
            range.numberOfObjects = 18;
            range.delayPerSpawn = 0.1f;
            range.reTargetPerShot = true;
            range.internalCooldown = 5f;
            range.maxProjectilesPerFrane = 18;
            range.projectileSpeedSpread *= 0.6f;
            range.SoundRef = "Effects/VoidMonarchBigExplosion";
            range.ObjectToSpawn = (GameObject)SLMALoader.SDic["projectiles"]["p_Deagle"];
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("PuppetController"))
        {
            // melee is flagged isRange and its maxRange grows twentyfold. curveForce flips sign
            // and drops to 70%, so 10 becomes -7.
            melee.isRange = true;
            melee.maxRange *= 20;
            melee.curveForce *= -0.7f;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("DarkFist_Seek"))
        {
            // GetChild(8) is the ninth child by sibling index; a weapon with fewer than nine
            // children throws here.
            weapon.transform.GetChild(8).gameObject.SetActive(true);
            weapon.GetComponentInChildren<ParticleSystem>().startColor = Color.black;
            weapon.GetComponentInChildren<TrailRenderer>().time = 2f;
            // A gradient with a single colour key gives black along the whole trail, and its alpha
            // keys stay at the Gradient defaults.
            var gradient = new Gradient();
            var colorKeys = new GradientColorKey[]{new GradientColorKey() {color = Color.black}};
            gradient.colorKeys = colorKeys;
            weapon.GetComponentInChildren<TrailRenderer>().colorGradient = gradient;
            weapon.GetComponentInChildren<TrailRenderer>().startColor = Color.black;
            weapon.GetComponentInChildren<TrailRenderer>().endColor = Color.black;
            weapon.GetComponentInChildren<TrailRenderer>().widthMultiplier = 0.2f;
            weapon.GetComponentInChildren<TrailRenderer>().material = Utility.LoadBundleMaterial("WearySoulMaterial");
            // A one-key curve is flat, so the width curve is 1 everywhere; with the
            // widthMultiplier of 0.2 the trail is 0.2 units wide.
            var widthCurve = new AnimationCurve();
            widthCurve.AddKey(0f, 1f);
            weapon.GetComponentInChildren<TrailRenderer>().widthCurve = widthCurve;
            // selfDamageMultiplier is set to Infinity, and the WarMachineSounds object is switched
            // off.
            weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = Mathf.Infinity;
            weapon.GetComponentInChildren<WarMachineSounds>().gameObject.SetActive(false);
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Throw_GrapplingHook"))
        {
            // The ShowProjectile component is destroyed at frame end; the hook then fires one
            // P_GrappleHook per ten-second cooldown, with first-person possession aiming.
            Object.Destroy(weapon.GetComponentInChildren<ShowProjectile>());
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_GrappleHook");
            range.possessionAimingMode = Weapon.PossessionAimingMode.FirstPerson;
            range.m_weaponTargetType = Weapon.WeaponTargetType.Default;
            range.useTargetingWhenPossessed = false;
            range.useSpawnDelayForEveryShot = true;
            range.reTargetPerShot = false;
            range.internalCooldown = 10f;
            range.numberOfObjects = 1;
            range.maxRange *= 2.3f;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("BearTrap_Chomper"))
        {
            // A 0.4-second cooldown, with damage possible outside the swing. The swing and hit
            // sounds both use the EvilTank reference.
            melee.internalCooldown = 0.4f;
            melee.curveForce *= 1.1f;
            melee.canDealDamageOutSideOfSwing = true;
            melee.SoundRef = "Fantasy Dark Hits/EvilTank";
            weapon.GetComponentInChildren<CollisionSound>().SoundEffectRef = "Fantasy Dark Hits/EvilTank";
            // Hits add the first UnitEffectBase found under the pooled Eff_LosingLeg.
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_LosingLeg").GetComponentInChildren<UnitEffectBase>();
            foreach (var tc in weapon.GetComponentsInChildren<TeamColor>()) Object.Destroy(tc);
            // W_BoxingGloves002 must be a direct child. It gets its own MeshFilter and
            // MeshRenderer carrying the BearTrapHat001 mesh and materials from SDic["clothes"],
            // then a fixed local position and unit scale.
            var trap = weapon.transform.FindChild("W_BoxingGloves002").gameObject;
            trap.AddComponent<MeshFilter>().mesh = ((GameObject)SLMALoader.SDic["clothes"]["BearTrapHat001"]).GetComponentInChildren<MeshFilter>().mesh;
            trap.AddComponent<MeshRenderer>().materials = ((GameObject)SLMALoader.SDic["clothes"]["BearTrapHat001"]).GetComponentInChildren<MeshRenderer>().materials;
            trap.transform.localPosition = new Vector3(0.2f, -0.032f, -0.1f);
            trap.transform.localScale = new Vector3(1f, 1f, 1f);
            // The loop covers every MeshFilter, including the one just added on the trap, and
            // gives each the hat mesh. Only LOD objects are lowered 0.3, flipped on y by the -1
            // scale, and given a ChompyChomp whose objectToSpin is that same object.
            foreach (var mf in weapon.GetComponentsInChildren<MeshFilter>()) 
            {
                mf.mesh = ((GameObject)SLMALoader.SDic["clothes"]["BearTrapHat001"]).GetComponentInChildren<MeshFilter>().mesh;
                if (mf.gameObject.name.Contains("LOD")) 
                {
                    mf.gameObject.transform.localPosition = new Vector3(0f, -0.3f, 0f);
                    mf.gameObject.transform.localScale = new Vector3(1f, -1f, 1f);
                    mf.gameObject.AddComponent<ChompyChomp>().objectToSpin = mf.gameObject;
                }
            }
            foreach (var renderer in weapon.GetComponentsInChildren<MeshRenderer>()) renderer.materials = ((GameObject)SLMALoader.SDic["clothes"]["BearTrapHat001"]).GetComponentInChildren<MeshRenderer>().materials;
            foreach (var r in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) r.material = (Material)SLMALoader.SDic["materials"]["AddativeParticleBox 1"];
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("PeacemakerColt"))
        {
            weapon.transform.localScale *= 1.1f;
            range.internalCooldown = 1f;
            range.spread = 0f;
            // charge multiplied by 0 ends at 0.
            range.charge *= 0f;
            // An 18-round magazine with a six-second reload; each shot spawns one
            // P_SingleSoldierBullet with no spread or speed spread.
            range.magSize = 18;
            range.force *= 1.2f;
            range.maxRange *= 3f;
            range.reloadTime = 6f;
            range.spawnDelay = 0f;
            range.shootRecoil *= 1.2f;
            range.torsoRecoil *= 1.1f;
            range.numberOfObjects = 1;
            range.delayPerSpawn = 0.01f;
            range.useRandomDelay = false;
            range.reTargetPerShot = true;
            range.projectileSpeedSpread = 0;
            range.maxProjectilesPerFrane = 1;
            range.useSpawnDelayForEveryShot = true;
            range.SoundRef = "TABG Attacks/Revolver";
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_SingleSoldierBullet");
            // ReloadGesture is added, the first CodeAnimation is set to loop in, and the force
            // animation's upward modifier grows 30%.
            weapon.AddComponent<ReloadGesture>();
            weapon.GetComponentInChildren<CodeAnimation>().loopIn = true;
            weapon.GetComponentInChildren<WeaponForceAnimation>().upwardsModifier *= 1.3f;
            // Renderer.materials returns this renderer's own material instances, so the dark grey
            // tint lands on this weapon's copies rather than on the shared assets.
            foreach (var rend in weapon.GetComponentsInChildren<MeshRenderer>()) 
            {
                foreach (var mat in rend.materials) mat.color = new Color(.2f, .2f, .2f);
            }
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Ion_Lancegun"))
        {
            range.maxRange *= 2f;
            range.shootRecoil *= 0.1f;
            range.torsoRecoil *= 0.1f;
            range.internalCooldown = 2.5f;
            range.reTargetPerShot = true;
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_Ionized_Plasma");
            melee.curveForce *= 2f;
            melee.internalCooldown = 1f;
            melee.requiredPowerToParry = 30f;
            // With directionContiniousLerp at 0 and both continuous-direction flags off, the melee
            // swing direction is not steered during the windup or the swing.
            melee.directionContiniousLerp = 0f;
            melee.setDirectionContinious = false;
            melee.canDealDamageOutSideOfSwing = true;
            melee.setDirectionContiniousDuringWindup = false;
            // DistanceBasedAmmo gets a Distance of 5, a CDMelee of 1.5, P_Ionized_Plasma (also the
            // range weapon's own projectile) as ranged ammo, and P_Ionized_Flames as melee ammo.
            // The setters after AddComponent reach the new component through
            // GetComponentInChildren.
            weapon.AddComponent<DistanceBasedAmmo>().Distance = 5f;
            weapon.GetComponentInChildren<DistanceBasedAmmo>().CDMelee = 1.5f;
            weapon.GetComponentInChildren<DistanceBasedAmmo>().RangedAmmo = SLMA.UPool.MyPool.GetObject("P_Ionized_Plasma");
            weapon.GetComponentInChildren<DistanceBasedAmmo>().MeleeAmmo = SLMA.UPool.MyPool.GetObject("P_Ionized_Flames");
            // The first MeleeWeaponMultiplierPoint's multiplier is set to 2, and all TeamColors
            // are removed before the six-slot metal array is applied.
            weapon.GetComponentInChildren<MeleeWeaponMultiplierPoint>().multiplier = 2f;
            foreach (var tc in weapon.GetComponentsInChildren<TeamColor>()) Object.Destroy(tc);
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["Metal2"], (Material)SLMALoader.SDic["materials"]["grey4"], (Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal_Executioner"], 
            (Material)SLMALoader.SDic["materials"]["Metal2"], (Material)SLMALoader.SDic["materials"]["M_BrowningM2_Metal004"], (Material)SLMALoader.SDic["materials"]["Metal2"]};
            foreach (var renderer in weapon.GetComponentsInChildren<MeshRenderer>()) renderer.materials = mats;
            // A copy of the transparent ice material tinted bright blue at 85% alpha, used in slot
            // 2 of the spin-blade materials.
            var blue = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            blue.color = new Color(0.1f, 1.5f, 2, 0.85f);
            // Spin is found under the direct child P. It is activated and turned to a world
            // rotation of 34 degrees about y. Its Cube (4) child is hidden, and Cube (5)'s
            // collider grows to 1 × 3 × 3.
            var spin = weapon.transform.FindChild("P").gameObject.transform.FindChild("Spin").gameObject;
            spin.SetActive(true);
            spin.transform.rotation = Quaternion.Euler(0, 34, 0);
            spin.transform.position = new Vector3(0.338f, 0.154f, 1.160f);
            spin.transform.localPosition = new Vector3(0.34f, 0.15f, 1.15f);
            spin.transform.FindChild("Cube (4)").gameObject.SetActive(false);
            spin.transform.FindChild("Cube (5)").gameObject.GetComponentInChildren<BoxCollider>().size = new Vector3(1, 3, 3);
            spin.GetComponentInChildren<MeshFilter>().gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            // The Spin object's first MeshFilter shrinks to 0.2 and takes the CP_Ancient_Sword001
            // 1 mesh from the Gladius prefab.
            spin.GetComponentInChildren<MeshFilter>().mesh = ((GameObject)SLMALoader.SDic["weapons"]["Gladius"]).transform.FindChild("CP_Ancient_Sword001 1").gameObject.GetComponentInChildren<MeshFilter>().mesh;
            var spinMats = new Material[] {(Material)SLMALoader.SDic["materials"]["M_Western_metal004"], (Material)SLMALoader.SDic["materials"]["Metal2"], blue, (Material)SLMALoader.SDic["materials"]["CatapultMetal_Halloween"]};
            spin.GetComponentInChildren<MeshRenderer>().materials = spinMats;
            // The Rotate component on Spin is destroyed at frame end.
            Object.Destroy(spin.GetComponentInChildren<Rotate>());
            var swordMats = new Material[] {(Material)SLMALoader.SDic["materials"]["Metal2"], (Material)SLMALoader.SDic["materials"]["Metal2"], (Material)SLMALoader.SDic["materials"]["Metal2"]};
            // CP_Pirate_Sword001 under P is activated, and its first MeshRenderer gets three
            // Metal2 slots.
            var sword = weapon.transform.FindChild("P").gameObject.transform.FindChild("CP_Pirate_Sword001").gameObject;
            sword.SetActive(true);
            sword.GetComponentInChildren<MeshRenderer>().materials = swordMats;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Ion_ForceShield"))
        {
            weapon.transform.localScale *= 1.35f;
            melee.internalCooldown = 10f;
            // curveForce times 0 is 0, and the cooldown is a long ten seconds.
            melee.curveForce *= 0;
            // Made transparent the same way as the MoonFlower trail, at half alpha.
            var glow = new Material(Shader.Find("Standard"));
            glow.color = new Color(0.1f, 1.5f, 2, 0.5f);
            glow.SetOverrideTag("RenderType", "Transparent");
            glow.SetFloat("_Mode", 3f);
            glow.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            glow.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            glow.EnableKeyword("_ALPHABLEND_ON");
            glow.renderQueue = 3000;
            var mats = new Material[] {glow, (Material)SLMALoader.SDic["materials"]["M_Pirate_Hook_Metal002"]};
            // GetComponentsInChildren<Renderer> also returns particle and trail renderers, so
            // every renderer type under the shield takes the two-slot glow and hook array.
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) r.materials = mats;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Metal_Punk_Bat"))
        {
            weapon.transform.localScale *= 1.05f;
            melee.curveForce *= 1.7f;
            melee.internalCooldown = 3f;
            // The parry threshold scales from the prefab value: 20 becomes 30.
            melee.requiredPowerToParry *= 1.5f;
            var trailMat = new Material(Shader.Find("Standard")){color = new Color(1.8f, 1.8f, 0.1f, 0.7f)};
            trailMat.SetOverrideTag("RenderType", "Transparent");
            trailMat.SetFloat("_Mode", 3f);
            trailMat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            trailMat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            trailMat.EnableKeyword("_ALPHABLEND_ON");
            trailMat.renderQueue = 3000;
            // SwingTrailCyberpunk gets a 1.2-second time and a yellow transparent material built
            // the same way as the other trail materials.
            var t = weapon.AddComponent<SwingTrailCyberpunk>();
            t.time = 1.2f;
            t.material = trailMat;
            weapon.GetComponentInChildren<Rigidbody>().useGravity = false;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 110f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            weapon.GetComponentInChildren<CollisionSound>().SoundEffectRef = "Western Hits/Pickaxe";
            var glow = new Material(Shader.Find("Standard")){color = new Color(1.8f, 1.8f, 0.1f, 1.8f)};
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["Eye"], (Material)SLMALoader.SDic["materials"]["Axemetal"], glow};
            // Every Renderer, particle and trail renderers included, takes the three-slot Eye,
            // Axemetal and glow array.
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) r.materials = mats;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("BigIceFlail"))
        {
            // An absolute, slightly uneven scale of 1.4 × 1.3 × 1.3.
            weapon.transform.localScale = new Vector3(1.4f, 1.3f, 1.3f);
            melee.maxRange *= 1.45f;
            melee.curveForce *= 1.3f;
            melee.internalCooldown = 1;
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_IceUllrEffect"]).GetComponentInChildren<UnitEffectBase>();
            // The direct child Ball loses gravity on its first Rigidbody and gets its own
            // MeleeWeaponAddEffect with the same ice effect as the root.
            weapon.transform.FindChild("Ball").gameObject.GetComponentInChildren<Rigidbody>().useGravity = false;
            weapon.transform.FindChild("Ball").gameObject.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_IceUllrEffect"]).GetComponentInChildren<UnitEffectBase>();
            // For each CollisionWeapon, damage grows 15% (100 becomes 115) and impactMultiplier is
            // set to 1.6. Each also gets its own MeleeWeaponSpawn of the E_PickaxeExplo explosion
            // at Bottom.
            foreach (var c in weapon.GetComponentsInChildren<CollisionWeapon>())
            {
                c.onImpactForce *= 1.2f;
                c.impactMultiplier = 1.6f;
                c.damage *= 1.15f;
                c.screenShakeMultiplier *= 1.5f;
                var spawn = c.gameObject.AddComponent<MeleeWeaponSpawn>();
                spawn.objectToSpawn = (GameObject)SLMALoader.SDic["explosions"]["E_PickaxeExplo"];
                spawn.pos = MeleeWeaponSpawn.Pos.Bottom;
            }
            foreach (var sound in weapon.GetComponentsInChildren<CollisionSound>()) sound.SoundEffectRef = "Tribal Hits/Mammoth";
            // Both team materials point to the same boot material, so red and blue look alike.
            var tcs = weapon.GetComponentsInChildren<TeamColor>();
            for (var i = 0; i < tcs.Length; i++)
            {
                tcs[i].redMaterial = ((Material)SLMALoader.SDic["materials"]["M_ConanBoots001_Base"]);
                tcs[i].blueMaterial = ((Material)SLMALoader.SDic["materials"]["M_ConanBoots001_Base"]);
            }
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["Eye"], (Material)SLMALoader.SDic["materials"]["Axemetal"], (Material)SLMALoader.SDic["materials"]["Axemetal"]};
            // Renderers under CP_Crusader_Flail take the three-slot array; the Ball renderers are
            // handled separately below.
            foreach (var mr in weapon.transform.FindChild("CP_Crusader_Flail").gameObject.GetComponentsInChildren<Renderer>()) mr.materials = mats;
            // Every slot of each Ball renderer becomes IceArrowIce, and the slot count is kept.
            foreach (var iceRend in weapon.transform.FindChild("Ball").gameObject.GetComponentsInChildren<Renderer>()) 
            {
                var iceMats = new List<Material>();
                foreach (var mat in iceRend.materials) iceMats.Add((Material)SLMALoader.SDic["materials"]["IceArrowIce"]);
                iceRend.materials = iceMats.ToArray();
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Rukyrion_Sword"))
        {
            // An absolute scale of 3 × 3.5 × 3, with maxRange fifteen times the prefab value.
            weapon.transform.localScale = new Vector3(3f, 3.5f, 3f);
            melee.maxRange *= 15f;
            melee.curveForce *= 1.3f;
            melee.internalCooldown = 4f;
            melee.requiredPowerToParry = Mathf.Infinity;
            // RukyrionDivider is given the pooled Exp_TrailedEnergy as its explosion.
            weapon.AddComponent<RukyrionDivider>().explosion = SLMA.UPool.MyPool.GetObject("Exp_TrailedEnergy");
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            // Damage grows 60% from the prefab value, so 100 becomes 160; impactMultiplier is
            // assigned 1.2 outright.
            weapon.GetComponentInChildren<CollisionWeapon>().damage *= 1.6f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 2.4f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_EnergyBlight").GetComponentInChildren<UnitEffectBase>();
            // A red copy of the Eye material with alpha 1.4, placed between two crowbar-metal
            // slots on every Renderer.
            var mat = new Material((Material)SLMALoader.SDic["materials"]["Eye"]);
            mat.color = new Color(1.8f, 0.1f, 0.1f, 1.4f);
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["M_Crowbar_Metal002"], mat, (Material)SLMALoader.SDic["materials"]["M_Crowbar_Metal002"]};
            foreach (var r in weapon.transform.GetComponentsInChildren<Renderer>()) r.materials = mats;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Stone_Khopesh"))
        {
            // An absolute scale of 1.5 × 1.8 × 1.5; GameObjectMapper is added, and damage and
            // force grow 10%.
            weapon.transform.localScale = new Vector3(1.5f, 1.8f, 1.5f);
            melee.internalCooldown = 1f;
            melee.curveForce *= 1.5f;
            melee.requiredPowerToParry = 2f;
            weapon.AddComponent<GameObjectMapper>();
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 1.2f;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Torches"))
        {
            melee.canDealDamageOutSideOfSwing = true;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
            // The existing MeleeWeaponSpawn is destroyed at frame end, and hits add the first
            // UnitEffectBase under 6__E_FireArrowEffect.
            Object.Destroy(weapon.GetComponentInChildren<MeleeWeaponSpawn>());
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["6__E_FireArrowEffect"]).GetComponentInChildren<UnitEffectBase>();
            // Each FindChild step looks at direct children only, along Model, Collision, Sphere.
            // The sphere is placed at world position (0,1.1,0) rather than at a local offset, and
            // its collider radius is tripled.
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Collision").gameObject.transform.FindChild("Sphere").gameObject.transform.position = new Vector3(0, 1.1f, 0);
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Collision").gameObject.transform.FindChild("Sphere").gameObject.GetComponentInChildren<SphereCollider>().radius *= 3f;
            // The belt and the bomb model are hidden; the Fire child under Bomb keeps burning with
            // slight lift at unit scale.
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("CP_Ancient_Belt004").gameObject.SetActive(false);
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Bomb").gameObject.transform.FindChild("CP_Pirate_Bomb").gameObject.SetActive(false);
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Bomb").gameObject.transform.FindChild("Fire").gameObject.GetComponentInChildren<ParticleSystem>().gravityModifier = -.1f;
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Bomb").gameObject.transform.FindChild("Fire").gameObject.transform.localScale = new Vector3(1, 1, 1);
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Bomb").gameObject.transform.FindChild("Fire").gameObject.transform.localPosition = new Vector3(0.05f, 0.01f, 0f);
            // A Light is added on Bomb and reached through GetComponentInChildren, which checks
            // Bomb first, then given range 5, a warm colour and intensity 2.
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Bomb").gameObject.AddComponent<Light>();
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Bomb").gameObject.GetComponentInChildren<Light>().range = 5;
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Bomb").gameObject.GetComponentInChildren<Light>().color = new Color(1.5f, 1.3f, 0.4f);
            weapon.transform.FindChild("Model").gameObject.transform.FindChild("Bomb").gameObject.GetComponentInChildren<Light>().intensity = 2;
            // Every slot of the stick's renderers becomes the dark forest wood material, and the
            // slot count is kept.
            foreach (var r in weapon.transform.FindChild("Model").gameObject.transform.FindChild("CP_Farmer_Stick").gameObject.GetComponentsInChildren<Renderer>()) 
            {
                var mats = new List<Material>();
                foreach (var mat in r.materials) mats.Add(((Material)SLMALoader.SDic["materials"]["M_ForestCliff_Wood_Dark 1"]));
                r.materials = mats.ToArray();
            }
        }
        // Both hands run this shared block first. The side-specific blocks that follow run
        // afterwards in the same call, because each test is a separate if.
        if(weapon == SLMA.UPool.MyPool.GetObject("DrunkenPunches_Right") ||  weapon == SLMA.UPool.MyPool.GetObject("DrunkenPunches_Left"))
        {
            var trailMat = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            trailMat.color = new Color(0.6f, 0.6f, 0.6f, 0.6f);
            melee.curveForce *= 1.4f;
            melee.directionContiniousLerp *= 1.5f;
            melee.canDealDamageOutSideOfSwing = true;
            // The first TrailRenderer's time grows by half and takes a translucent grey copy of
            // the transparent ice material.
            weapon.GetComponentInChildren<TrailRenderer>().time *= 1.5f;
            weapon.GetComponentInChildren<TrailRenderer>().material = trailMat;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 80f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 1.6f;
            weapon.GetComponentInChildren<CollisionSound>().SoundEffectRef = "Legacy Hits/Boxer";
            // The first ParticleSystem, the first ParticleSystemRenderer, and the Shockwave object
            // under Particle System are all destroyed at frame end.
            Object.Destroy(weapon.GetComponentInChildren<ParticleSystem>());     
            Object.Destroy(weapon.GetComponentInChildren<ParticleSystemRenderer>());       
            Object.Destroy(weapon.transform.FindChild("Particle System").gameObject.transform.FindChild("Shockwave").gameObject);
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("DrunkenPunches_Right"))
        {
            // Every MeshFilter takes the bottle mesh, the glove child grows fourfold, and every
            // MeshRenderer gets the three bottle materials.
            foreach (var mf in weapon.GetComponentsInChildren<MeshFilter>()) mf.mesh = ((GameObject)SLMALoader.SDic["weapons"]["Bottle"]).transform.FindChild("CP_misc_bottle001").gameObject.GetComponentInChildren<MeshFilter>().mesh;
            weapon.transform.FindChild("W_BoxingGloves002").gameObject.transform.localScale *= 4;
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["M_executioner_black"], (Material)SLMALoader.SDic["materials"]["M_Renaissance_Glass_Green_Halloween"], (Material)SLMALoader.SDic["materials"]["M_White 4"]};
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("DrunkenPunches_Left"))
        {
            // Every MeshFilter object whose name lacks Hand is hidden, leaving only the hands on
            // the left side.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) if (!f.gameObject.name.Contains("Hand")) f.gameObject.SetActive(false);
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("SnipingGun_EagleEye"))
        {
            weapon.transform.localScale *= 1.1f;
            // maxRange grows 333-fold, and both spawn delays grow tenfold, with one round per
            // magazine and no spread.
            range.maxRange *= 333;
            range.numberOfObjects = 1;
            range.magSize = 1;
            range.delayPerSpawn *= 10;
            range.spawnDelay *= 10;
            range.useSpawnDelayForEveryShot = true;
            range.clampRange = 1;
            range.projectileSpeedSpread = 0;
            range.spread = 0;
            range.torsoRecoil = 2f;
            range.reloadTime *= 3f;
            range.internalCooldown = 6f;
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_SniperBullet");
            // A new AddUnitEffectToTarget on the root is handed to DeepCopyOf with the Winchester
            // prefab's one.
            SLMA.s.DeepCopyOf<AddUnitEffectToTarget>(weapon.AddComponent<AddUnitEffectToTarget>(), ((GameObject)SLMALoader.SDic["weapons"]["Winchester"]).GetComponentInChildren<AddUnitEffectToTarget>());
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Gravedigger_Shovel"))
        {
            // Each original slot becomes two, Harpoonmetal then the hook metal, so a renderer with
            // 3 materials ends with 6 in the pattern H, M, H, M, H, M; the original materials only
            // set the count.
            foreach (var renderer in weapon.GetComponentsInChildren<Renderer>()) 
            {
                var mats = new List<Material>();
                foreach (var mat in renderer.materials) 
                {
                    mats.Add((Material)SLMALoader.SDic["materials"]["Harpoonmetal"]);
                    mats.Add((Material)SLMALoader.SDic["materials"]["M_Pirate_Hook_Metal002"]);
                }
                renderer.materials = mats.ToArray();
            }
            // The factor -1.5 mirrors the shovel through its pivot and enlarges it by half.
            weapon.transform.localScale *= -1.5f;
            melee.canDealDamageOutSideOfSwing = true;
            melee.curveForce *= 2f;
            melee.requiredPowerToParry = 30f;
            melee.directionContiniousLerp = 0f;
            melee.setDirectionContinious = true;
            melee.setDirectionContiniousDuringWindup = true;
            melee.internalCooldown = 1f;
            // These lookups start from the melee component's GameObject rather than the weapon
            // root, so they find the CollisionWeapon and CollisionSound at or below the object
            // where melee sits.
            melee.GetComponentInChildren<CollisionWeapon>().damage *= 2.3f;
            melee.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 1.4f;
            melee.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.2f;
            melee.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.2f;
            melee.GetComponentInChildren<CollisionSound>().SoundEffectRef = "Western Hits/Pickaxe";
            SLMA.s.DeepCopyOf<WeaponForceAnimation>(weapon.AddComponent<WeaponForceAnimation>(), ((GameObject)SLMALoader.SDic["weapons"]["Katana"]).GetComponentInChildren<WeaponForceAnimation>());
            // A copy of ExpotionSwirl switched to the Standard shader, tinted purple, and made
            // transparent the same way as the MoonFlower trail.
            var trailmat = new Material((Material)SLMALoader.SDic["materials"]["ExpotionSwirl"]);
            trailmat.shader = Shader.Find("Standard");
            trailmat.color = new Color(0.8f, 0.2f, 0.8f, 0.6f);
			trailmat.SetOverrideTag("RenderType", "Transparent");
			trailmat.SetFloat("_Mode", 3f);
			trailmat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
			trailmat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
			trailmat.EnableKeyword("_ALPHABLEND_ON");
			trailmat.renderQueue = 3000;
            // A TrailRenderer goes on the direct child ForcePoint, and GetComponentInChildren on
            // that object reaches it first. It lasts three seconds, narrows from 0.4 to 0, and
            // fades from 0.6 alpha to clear.
            weapon.transform.FindChild("ForcePoint").gameObject.AddComponent<TrailRenderer>();
            weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().autodestruct = false;
            weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().time = 3;
            weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().endWidth = 0;
            weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().startWidth = .4f;
            weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.8f, 0.2f, 0.8f, 0.6f);
            weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.8f, 0.2f, 0.8f, 0f);
            weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().material = trailmat;
            weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().emitting = true;
			weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
			weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
			weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
			weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
			weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
			weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
			weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
			weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
            // The trail on Cube (4) under Collision is handed to DeepCopyOf with the ForcePoint
            // trail, then every setting is written again, so both trails end with the same values
            // whatever DeepCopyOf carries over.
            SLMA.s.DeepCopyOf<TrailRenderer>(weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.AddComponent<TrailRenderer>(), weapon.transform.FindChild("ForcePoint").gameObject.GetComponentInChildren<TrailRenderer>());
            weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().autodestruct = false;
            weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().time = 3;
            weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().endWidth = 0;
            weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().startWidth = .4f;
            weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.8f, 0.2f, 0.8f, 0.6f);
            weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.8f, 0.2f, 0.8f, 0f);
            weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().material = trailmat;
            weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().emitting = true;
			weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
			weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
			weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
			weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
			weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
			weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
			weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
			weapon.transform.FindChild("Collision").transform.FindChild("Cube (4)").gameObject.GetComponentInChildren<TrailRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Conjuring_Staff"))
        {
            weapon.transform.localScale = new Vector3(1, 1.2f, 1);
            // One pooled P_GaiaSpirit per shot at triple range, one second per spawn, on a
            // five-second cooldown.
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_GaiaSpirit");
            range.numberOfObjects = 1;
            range.maxRange *= 3f;
            range.delayPerSpawn = 1f;
            range.internalCooldown = 5f;
            range.reTargetPerShot = true;
            range.SoundRef = "Effects/FanBlow";
            range.useSpawnDelayForEveryShot = true;
            // Every slot of each renderer becomes the ballista wood material, and the slot count
            // is kept.
            foreach(var renderer in weapon.GetComponentsInChildren<Renderer>()) 
            {
                var mats = new List<Material>();
                foreach(var mat in renderer.materials)
                    mats.Add((Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Wood001"]);
                renderer.materials = mats.ToArray();
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("AvalanchePunch"))
        {
            weapon.transform.localScale *=3.5f;
            // The cooldown is halved, so 2 becomes 1. The E_GiantGlacierPunch spawn replaces the
            // existing MeleeWeaponSpawn's object.
            melee.internalCooldown *=0.5f;
            melee.maxRange *=4f;
            melee.curveForce *= 1.5f;
            melee.canDealDamageOutSideOfSwing = true;
            weapon.GetComponentInChildren<MeleeWeaponSpawn>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_GiantGlacierPunch");
            // Colliders grow 0.8% the same way as in the ground punch above, compounding where
            // transforms nest.
            foreach (var col in weapon.GetComponentsInChildren<Collider>()) col.transform.localScale *= 1.008f;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("VulcanicSword"))
        {
            melee.curveForce *= 1.8f;
            melee.canDealDamageOutSideOfSwing = true;
            melee.requiredPowerToParry = 30f;
            // These lookups start from the melee component's object rather than the root.
            melee.GetComponentInChildren<CollisionWeapon>().teamDamage = 0.1f;
            melee.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            melee.GetComponentInChildren<CollisionSound>().SoundEffectRef = "Fantasy Dark Hits/EvilTank";
            // The EvilBossSwing spawns the pooled Exp_VulcanoEruption.
            weapon.GetComponentInChildren<EvilBossSwing>().spawnedObj = SLMA.UPool.MyPool.GetObject("Exp_VulcanoEruption");
            // A copy of Turnado 1 with a red channel of 4 and alpha 1.8. Every renderer slot pairs
            // with it, and every trail uses it with a ten-second time.
            var lavaMat = new Material((Material)SLMALoader.SDic["materials"]["Turnado 1"]);
            lavaMat.color = new Color(4, 1, 1, 1.8f);
            // Each original slot becomes two, CP_Viking_Metal003 then the lava copy, so 2 slots
            // grow to 4; GetComponentsInChildren<Renderer> includes trails, and the trail loop
            // below then sets their single material.
            foreach (var renderer in weapon.GetComponentsInChildren<Renderer>()) 
            {
                var mats = new List<Material>();
                foreach (var mat in renderer.materials) 
                {
                    mats.Add((Material)SLMALoader.SDic["materials"]["CP_Viking_Metal003"]);
                    mats.Add(lavaMat);
                }
                renderer.materials = mats.ToArray();
            }
            foreach (var renderer in weapon.GetComponentsInChildren<TrailRenderer>()) 
            {
                renderer.material = lavaMat;
                renderer.time = 10;
            }
            weapon.transform.localScale *= 0.8f;
            // Both hand objects under the weapon are hidden.
            weapon.transform.FindChildRecursive("RightHand").gameObject.SetActive(false);
            weapon.transform.FindChildRecursive("LeftHand").gameObject.SetActive(false);
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Sword_Mordul_Summoner"))
        {
            weapon.transform.localScale = new Vector3(2, 2.6f, 2);
            // The RangeWeapon gets the UnitBlueprint stored under MageSword in SLMATool.SLMADic,
            // and ObjectToSpawn is set to null. Each use spawns 25, one second after the first
            // spawn delay and half a second apart, on a 40-second cooldown.
            range.unitToSpawn = (UnitBlueprint)SLMATool.SLMADic["MageSword"];
            range.ObjectToSpawn = null;
            range.internalCooldown = 40;
            range.numberOfObjects = 25;
            range.maxRange *= 3;
            // Spread grows twentyfold from the prefab value.
            range.spread *= 20f;
            range.spawnDelay = 1f;
            range.delayPerSpawn = 0.5f;
            range.useSpawnDelayForEveryShot = true;
            // Every CodeAnimation plays at a tenth of its speed, so 1 becomes 0.1.
            foreach(var anim in weapon.GetComponentsInChildren<CodeAnimation>()) anim.animationSpeed *= 0.1f;
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Wood001"], (Material)SLMALoader.SDic["materials"]["M_Viking_Axe003_Wood"],
            (Material)SLMALoader.SDic["materials"]["M_Ancient_Wood001"], (Material)SLMALoader.SDic["materials"]["M_Renaissance_Palette_Wood"]};
            foreach (var r in weapon.GetComponentsInChildren<MeshRenderer>()) r.materials = mats;
            // Both team materials point to the same palette wood, so red and blue look alike.
            foreach (var t in weapon.GetComponentsInChildren<TeamColor>()) 
            {
                t.blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Renaissance_Palette_Wood"];
                t.redMaterial = (Material)SLMALoader.SDic["materials"]["M_Renaissance_Palette_Wood"];
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Sword_Mordul"))
        {
            melee.curveForce *= 2f;
            melee.directionContiniousLerp = 0f;
            melee.setDirectionContinious = false;
            melee.canDealDamageOutSideOfSwing = true;
            melee.setDirectionContiniousDuringWindup = false;
            weapon.transform.localScale = new Vector3(1, 1.3f, 1);
            // selfDamageMultiplier is 200. With ignoreTeamMates cleared, teamDamage is 0.9.
            weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = 200f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 0.7f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = false;
            weapon.GetComponentInChildren<CollisionWeapon>().teamDamage = 0.9f;
            // Every slot of each MeshRenderer becomes the crusader flail metal, and the slot count
            // is kept.
            foreach (var r in weapon.GetComponentsInChildren<MeshRenderer>()) 
            {
                var mats = new List<Material>();
                foreach (var mat in r.materials) mats.Add((Material)SLMALoader.SDic["materials"]["M_Crusader_Flail_Metal"]);
                r.materials = mats.ToArray();
            }
            // A copy of M_Pirate_White002 switched to the Standard shader and made transparent as
            // in the blocks above.
            var trailMat = new Material((Material)SLMALoader.SDic["materials"]["M_Pirate_White002"]);
            trailMat.shader = Shader.Find("Standard");
            trailMat.SetOverrideTag("RenderType", "Transparent");
			trailMat.SetFloat("_Mode", 3f);
			trailMat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
			trailMat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
			trailMat.EnableKeyword("_ALPHABLEND_ON");
			trailMat.renderQueue = 3000;
            // The TrailRenderer is added on the root, and the lines below reach it through
            // GetComponentInChildren, which checks the root first.
            weapon.AddComponent<TrailRenderer>();
            weapon.GetComponentInChildren<TrailRenderer>().autodestruct = false;
            weapon.GetComponentInChildren<TrailRenderer>().time = 0.4f;
            weapon.GetComponentInChildren<TrailRenderer>().endWidth = 0;
            weapon.GetComponentInChildren<TrailRenderer>().startWidth = .2f;
            // The start alpha is 0 and the end alpha 1, so the trail is clear at the blade and
            // solid at its tail. The material colour is then set on the renderer's own instance at
            // 20% alpha.
            weapon.GetComponentInChildren<TrailRenderer>().startColor = new Color(1, 1, 1, 0);
            weapon.GetComponentInChildren<TrailRenderer>().endColor = new Color(1, 1, 1, 1);
            weapon.GetComponentInChildren<TrailRenderer>().material = trailMat;
            weapon.GetComponentInChildren<TrailRenderer>().material.color = new Color(1, 1, 1, 0.2f);
            weapon.GetComponentInChildren<TrailRenderer>().emitting = true;
            weapon.GetComponentInChildren<TrailRenderer>().enabled = true;
			weapon.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
			weapon.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			weapon.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
			weapon.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
			weapon.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
			weapon.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
			weapon.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
			weapon.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
			weapon.GetComponentInChildren<TrailRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("ClosedFist"))
        {
            // Zero curve force, damage switched off, and zero scale leave the fist inert and
            // invisible.
            melee.curveForce = 0f;
            melee.canDealDamage = false;
            weapon.transform.localScale *= 0;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Sword_Excalibur"))
        {
            weapon.transform.localScale *= 2.6f;
            melee.internalCooldown = 2.5f;
            melee.curveForce *= 2f;
            melee.requiredPowerToParry = 30f;
            melee.directionContiniousLerp = 0f;
            melee.setDirectionContinious = false;
            melee.setDirectionContiniousDuringWindup = false;
            // Hits add the first UnitEffectBase under the pooled Eff_MillionSlicer. Damage
            // doubles, and screenShakeMultiplier is assigned 1.5.
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_MillionSlicer").GetComponentInChildren<UnitEffectBase>();
            weapon.GetComponentInChildren<CollisionWeapon>().damage *= 2f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier = 1.5f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = false;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            // A new WeaponForceAnimation on the root is handed to DeepCopyOf with the BombOnAStick
            // prefab's one.
            SLMA.s.DeepCopyOf<WeaponForceAnimation>(weapon.AddComponent<WeaponForceAnimation>(), ((GameObject)SLMALoader.SDic["weapons"]["BombOnAStick"]).GetComponentInChildren<WeaponForceAnimation>());
            // A MeleeWeaponSpawn on the root spawns the E_BallAndChain explosion from SDic at
            // Bottom.
            var mw = weapon.AddComponent<MeleeWeaponSpawn>();
            mw.objectToSpawn = (GameObject)SLMALoader.SDic["explosions"]["E_BallAndChain"];
            mw.pos = MeleeWeaponSpawn.Pos.Bottom;
            // A copy of Turnado 1 with all four channels at 3.
            var exCore = new Material((Material)SLMALoader.SDic["materials"]["Turnado 1"]);
            exCore.color = new Color(3, 3, 3, 3);
            // Each original slot becomes two, crusader metal then exCore, so 3 slots grow to 6.
            foreach (var renderer in weapon.GetComponentsInChildren<MeshRenderer>()) 
            {
                var mats = new List<Material>();
                foreach (var mat in renderer.materials) 
                {
                    mats.Add((Material)SLMALoader.SDic["materials"]["M_Crusader_Metal001"]);
                    mats.Add(exCore);
                }
                renderer.materials = mats.ToArray();
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("LaneClearerMachineGun"))
        {
            // A ToTheMax component is added on the root, and DoToTheMax is registered as a shoot
            // action on the range component.
            weapon.AddComponent<ToTheMax>();
            range.AddShootAction(DoToTheMax);
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_BulletFarmer");
            range.shootRecoil *= 0.3f;
            range.torsoRecoil *= 0.12f;
            range.maxRange *=4f;
            // Both values scale the prefab's figures: 3 objects become 12, and a cap of 2 per
            // frame becomes 4.
            range.numberOfObjects *= 4;
            range.maxProjectilesPerFrane *= 2;
            range.useSpawnDelayForEveryShot = true;
            // Five seconds per spawn and a spawn delay of 12, applied to every shot.
            range.delayPerSpawn = 5f;
            range.spawnDelay = 12f;
            range.reTargetPerShot = true;
            weapon.transform.localScale *=1.6f;
            // The first MovingWeaponPart's m_force doubles, and a copied AddUnitEffectToTarget
            // from the Winchester is added.
            weapon.GetComponentInChildren<MovingWeaponPart>().m_force *=2;
            SLMA.s.DeepCopyOf<AddUnitEffectToTarget>(weapon.AddComponent<AddUnitEffectToTarget>(), ((GameObject)SLMALoader.SDic["weapons"]["Winchester"]).GetComponentInChildren<AddUnitEffectToTarget>());
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>())
            {
                ps.startColor = new Color(1.2f, 0.8f, 0.8f, 1.2f); 
                ps.startSpeed *= 0.2f;
            }
            // psr.material returns each renderer's own instance, so the grey tint stays off the
            // shared asset.
            foreach (var psr in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) psr.material.color = new Color(0.5f, 0.5f, 0.5f);
        }
        comment = "The Oh Hellos at 3 AM make this possible";
        if(weapon == SLMA.UPool.MyPool.GetObject("Dubcore_DJ_Cannon"))
        {
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_SongOfVictory");
            // The factor -3.6 mirrors the cannon through its pivot and makes it 3.6 times larger.
            weapon.transform.localScale *=-3.6f;
            range.force *= 2f;
            range.spread = 2f;
            range.maxRange *= 6.5f;
            // Five P_SongOfVictory per shot, at most four per frame, with spread 2, extra spread 2
            // in melee, and recoil cut to 5%.
            range.numberOfObjects = 5;
            range.torsoRecoil *= 0.05f;
            range.shootRecoil *= 0.05f;
            range.internalCooldown = 10f;
            range.reTargetPerShot = true;
            range.extraSpreadInMelee = 2f;
            range.maxProjectilesPerFrane = 4;
            range.projectileSpeedSpread = 0.5f;
            range.SoundRef = "Effects/Explosion";
            // LoopHandler is added, then a new AudioSource on the root is handed to DeepCopyOf
            // with the Banjo prefab's one.
            weapon.AddComponent<LoopHandler>();
            SLMA.s.DeepCopyOf<AudioSource>(weapon.AddComponent<AudioSource>(), ((GameObject)SLMALoader.SDic["weapons"]["Banjo"]).GetComponentInChildren<AudioSource>());
            // The settings below reach the new AudioSource through GetComponentInChildren, which
            // checks the root first. Priority 0 is the highest Unity gives an AudioSource, and the
            // three bypass flags keep effects, reverb zones and listener effects off it.
            weapon.GetComponentInChildren<AudioSource>().pitch = 0.8f;
            weapon.GetComponentInChildren<AudioSource>().volume = .8f;
            weapon.GetComponentInChildren<AudioSource>().priority = 0;
            weapon.GetComponentInChildren<AudioSource>().bypassEffects = true;
            weapon.GetComponentInChildren<AudioSource>().bypassReverbZones = true;
            weapon.GetComponentInChildren<AudioSource>().bypassListenerEffects = true;
            weapon.GetComponentInChildren<AudioSource>().maxDistance *= 2f;
            // The clip is the GuitarSoloWeapon audio from the bundle, with maxDistance doubled
            // from the copied value.
            weapon.GetComponentInChildren<AudioSource>().clip = Utility.LoadBundleAudioClip("GuitarSoloWeapon");
            weapon.GetComponentInChildren<WeaponForceAnimation>().upwardsModifier = 0;
            // GetComponentsInChildren<Renderer> includes the particle renderers. They take the
            // crusader metal here only until the loop below gives each one its own Note copy.
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) 
            {
                var mats = new List<Material>();
                foreach (var mat in r.materials) mats.Add((Material)SLMALoader.SDic["materials"]["M_Crusader_Metal001"]);
                r.materials = mats.ToArray();
            }
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>())
            {
                ps.startColor = new Color(0.7f, 0.5f, 0.3f); 
                ps.startSpeed *= 1.2f;
                ps.gravityModifier = 0;
                ps.gameObject.transform.localScale *= 0.8f;
            }
            foreach (var psr in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) 
            {
                // Each particle renderer gets its own tinted copy of Note and the Stretch render
                // mode.
                var mat = new Material((Material)SLMALoader.SDic["materials"]["Note"]);
                mat.color = new Color(0.7f, 0.5f, 0.3f);
                psr.material = mat;
                psr.renderMode = ParticleSystemRenderMode.Stretch;
            }
        }
        if (weapon == SLMA.UPool.MyPool.GetObject("Snake_Winchester"))
        {
            // One P_WildSnake per shot on a 17-second cooldown, with lighter recoil and 10% more
            // force; every renderer's own material instances turn dark grey.
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_WildSnake");
            range.torsoRecoil *= 0.2f;
            range.shootRecoil *= 0.4f;
            range.reTargetPerShot = true;
            range.internalCooldown = 17f;
            range.force *= 1.1f;
            weapon.transform.localScale *= 1.5f;
            foreach (var r in weapon.GetComponentsInChildren<MeshRenderer>()) 
            {
                foreach (var mat in r.materials) mat.color = new Color(0.15f, 0.15f, 0.15f);
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("BloodlettingBlade"))
        {
            // The first Explosion and the first AddObjectEffect are destroyed at frame end.
            Object.Destroy(weapon.GetComponentInChildren<Explosion>());
            Object.Destroy(weapon.GetComponentInChildren<AddObjectEffect>());
            weapon.transform.localScale *=1.56f;
            // Attack speed drops 2%, so 1 becomes 0.98.
            melee.attackSpeedM *= 0.98f;
            melee.requiredPowerToParry = 100f;
            melee.curveForce *= 1.1f;
            melee.internalCooldown = 2f;
            melee.SoundRef = "Effects/ExplosionIceGiant";
            // The new MeleeWeaponStick is set to hardStick for ten seconds with
            // walkBackwardsWhenStuck. A StickPosition on the ForcePoint's object gets a radius of
            // 6 and a locked rotation.
            var stick = weapon.AddComponent<MeleeWeaponStick>();
            stick.hardStick = true;
            stick.time = 10;
            stick.walkBackwardsWhenStuck = true;
            var stickPos = weapon.GetComponentInChildren<ForcePoint>().gameObject.AddComponent<StickPosition>();
            stickPos.radius = 6;
            stickPos.lockRotation = true;
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage *= 1.4f;
            // teamDamage is negative at -1.2, with ignoreTeamMates cleared, while damage grows 40%
            // from the prefab value.
            weapon.GetComponentInChildren<CollisionWeapon>().teamDamage = -1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.3f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = false;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.3f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 2f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            // The existing MeleeWeaponAddEffect takes the first UnitEffectBase under the pooled
            // Eff_BloodSuck.
            weapon.GetComponentInChildren<MeleeWeaponAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_BloodSuck").GetComponentInChildren<UnitEffectBase>();
            // Four slots, all crusader metal; slot 1 is a reddish copy, and the others are the
            // shared asset.
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["M_Crusader_Metal001"], new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Metal001"]){color = new Color(0.5f, 0.3f, 0.3f)},
            (Material)SLMALoader.SDic["materials"]["M_Crusader_Metal001"], (Material)SLMALoader.SDic["materials"]["M_Crusader_Metal001"]};
            foreach (var r in weapon.GetComponentsInChildren<MeshRenderer>()) r.materials = mats;
            // Every particle system turns red, triples its speed, falls gently, and shrinks to 78%
            // scale.
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>())
            {
                ps.startColor = Color.red; 
                ps.startSpeed *= 3;
                ps.gravityModifier = .2f;
                ps.gameObject.transform.localScale *= 0.78f;
            }
            // A copy of "1 M_Tabs_Red" darkened to nearly opaque, switched to Standard, and made
            // transparent as above. Every particle renderer shares it.
            var lava = new Material((Material)SLMALoader.SDic["materials"]["1 M_Tabs_Red"]);
            lava.color = new Color(0.3f, 0.11f, 0.11f, 0.98f);
            lava.shader = Shader.Find("Standard");
            lava.SetOverrideTag("RenderType", "Transparent");
			lava.SetFloat("_Mode", 3f);
			lava.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
			lava.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
			lava.EnableKeyword("_ALPHABLEND_ON");
			lava.renderQueue = 3000;
            foreach (var psr in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) psr.material = lava;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("TheGoldenTouch"))
        {
            // A new WeaponForceAnimation on the root is handed to DeepCopyOf with the
            // shogunSword's one.
            SLMA.s.DeepCopyOf<WeaponForceAnimation>(weapon.AddComponent<WeaponForceAnimation>(), ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>());
            // Colliders grow 0.1%, compounding where collider transforms nest.
            foreach(var col in weapon.GetComponentsInChildren<Collider>()) col.transform.localScale *= 1.001f;
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_Golded").GetComponentInChildren<UnitEffectBase>();
            // The added effect's ignoreTeamMates is cleared. The existing MeleeWeaponStick's time
            // is set to 0, so the prefab must carry one.
            weapon.GetComponentInChildren<MeleeWeaponAddEffect>().ignoreTeamMates = false;
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            weapon.GetComponentInChildren<MeleeWeaponStick>().time = 0;
            melee.internalCooldown = 1f;
            melee.SoundRef = "Effects/PriestHeal";
            melee.canDealDamageOutSideOfSwing = true;
            melee.maxRange *= 3.5f;
            // Damage multiplied by 0 is 0.
            weapon.GetComponentInChildren<CollisionWeapon>().damage *= 0f;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("ChantHeartFist"))
        {
            // A MeleeWeaponSpawn on the root spawns the pooled E_TransformLove at Bottom, and hits
            // add the 8_E_Cupid effect.
            var mw = weapon.AddComponent<MeleeWeaponSpawn>();
            mw.objectToSpawn = SLMA.UPool.MyPool.GetObject("E_TransformLove");
            mw.pos = MeleeWeaponSpawn.Pos.Bottom;
            weapon.AddComponent<MeleeWeaponAddEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["8_E_Cupid"]).GetComponentInChildren<UnitEffectBase>();
            // Zero scale hides the fist, and the cooldown is 0.2 seconds.
            weapon.transform.localScale *= 0f;
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            melee.internalCooldown = 0.2f;
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>())
            {
                ps.startColor = Color.magenta; 
                ps.startSpeed *= 1.2f;
                ps.gameObject.transform.localScale *= 1.3f;
            }
            // After the loop has scaled every particle object by 1.3, the first one is multiplied
            // by 0, which collapses it.
            weapon.GetComponentsInChildren<ParticleSystem>()[0].gameObject.transform.localScale *= 0f;
            // GetComponents looks only at the root, and GetComponentsInChildren at the root and
            // below, so root renderers get the Heart material twice with the same end result.
            foreach (var psr in weapon.GetComponents<ParticleSystemRenderer>()) psr.material = (Material)SLMALoader.SDic["materials"]["Heart"];
            foreach (var psr in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) psr.material = (Material)SLMALoader.SDic["materials"]["Heart"];
            // The first AudioSource is disabled, and the melee sound switches to the CupidKiss
            // reference.
            weapon.GetComponentInChildren<AudioSource>().enabled = false;
            melee.SoundRef = "Effects/CupidKiss";
            melee.canDealDamageOutSideOfSwing = true;
            // The transform of the first CollisionWeapon grows twentyfold.
            weapon.GetComponentInChildren<CollisionWeapon>().transform.localScale *= 20;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("ForgedGiant_Handlock"))
        {
            weapon.transform.localScale *= 3.5f;
            // The first Rigidbody loses gravity and weighs 30, and every MeshRenderer gets three
            // metal and glow slots.
            var body = weapon.GetComponentInChildren<Rigidbody>();
            body.useGravity = false;
            body.mass = 30;
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["Axemetal2_Halloween"], (Material)SLMALoader.SDic["materials"]["Glow_Blue"], (Material)SLMALoader.SDic["materials"]["CatapultMetal"]};
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Guardian_Shield"))
        {
            weapon.transform.localScale *= 1.25f;
            // curveForce drops to 40%, and continuous direction is turned on for both the swing
            // and the windup.
            melee.curveForce *= 0.4f;
            melee.setDirectionContinious = true;
            melee.directionContiniousLerp *= 1.1f;
            melee.setDirectionContiniousDuringWindup = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.1f;
            // A ShieldSponge is added on each BoxCollider's object, so an object with two box
            // colliders gets two.
            foreach (var col in weapon.GetComponentsInChildren<BoxCollider>()) {col.gameObject.AddComponent<ShieldSponge>();}
            // All TeamColors are removed before the tints below.
            foreach (var tc in weapon.GetComponentsInChildren<TeamColor>()) Object.Destroy(tc);
            // Slots 0 to 4 of each renderer's own materials are tinted, so every Renderer in the
            // hierarchy, particle and trail renderers included, needs at least five slots or the
            // index throws. The same five writes run once per slot the renderer has.
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) 
            {
                for (var i = 0; i < r.materials.Length; i++)
                {
                    r.materials[0].color = new Color(.6f, .55f, .5f);
                    r.materials[1].color = new Color(.3f, .25f, .2f);
                    r.materials[2].color = new Color(.4f, .35f, .3f);
                    r.materials[3].color = new Color(2f, 1.5f, 1.5f);
                    r.materials[4].color = new Color(.4f, .35f, .3f);
                }
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Guardian_Sword"))
        {
            weapon.transform.localScale *= 1.4f;
            melee.internalCooldown = 1f;
            melee.requiredPowerToParry = 2f;
            // A Light on the root gets range 10, a warm colour over 1 and intensity 1.1.
            weapon.AddComponent<Light>().range = 10;
            weapon.GetComponentInChildren<Light>().color = new Color(2f, 1.5f, 1.5f);
            weapon.GetComponentInChildren<Light>().intensity = 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 100f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 1.2f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) 
            {
                // Renderer.materials returns a new array, so slot 0 is swapped in the local copy
                // and only takes effect when written back. The slot 1 tint goes to the renderer's
                // own instance, so each renderer needs at least two slots.
                for (var i = 0; i < r.materials.Length; i++)
                {
                    Material[] guardianMaterials = r.materials;
                    guardianMaterials[0] = ((Material)SLMALoader.SDic["materials"]["M_artemisgold001"]);
                    r.materials = guardianMaterials;
                    r.materials[1].color = new Color (2f, 2f, 1);
                }
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("DarkDoubleSword"))
        {
            // A random cooldown, damage outside the swing, a flat 400 damage, and every renderer's
            // own materials tinted dark grey.
            melee.randomCooldown = true;
            melee.canDealDamageOutSideOfSwing = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage= 400f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) 
            {
                foreach (var mat in r.materials) mat.color = new Color(0.15f, 0.15f, 0.15f);
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("PhantomRiderShield"))
        {
            // Scale drops to 70%, curveForce is zeroed, and damage is a flat 200.
            weapon.transform.localScale *= 0.7f;
            melee.curveForce = 0f;
            melee.canDealDamageOutSideOfSwing = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 200f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
            // With the TeamColors removed, all five slots of each renderer turn the same grey.
            // Each renderer needs at least five slots or the index throws.
            foreach (var tc in weapon.GetComponentsInChildren<TeamColor>()) Object.Destroy(tc);
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) 
            {
                for (var i = 0; i < r.materials.Length; i++)
                {
                    r.materials[0].color = new Color(.3f, .3f, .3f);
                    r.materials[1].color = new Color(.3f, .3f, .3f);
                    r.materials[2].color = new Color(.3f, .3f, .3f);
                    r.materials[3].color = new Color(.3f, .3f, .3f);
                    r.materials[4].color = new Color(.3f, .3f, .3f);
                }
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Rogue_Knife"))
        {
            melee.internalCooldown = 2.6f;
            melee.maxRange *= 1.5f;
            melee.curveForce *= 1.1f;
            melee.randomCooldown = false;
            melee.canDealDamageOutSideOfSwing = true;
            melee.setDirectionContiniousDuringWindup = true;
            // attackEffects is replaced with a one-element array holding a new BlinkDagger, so any
            // attack effects from the prefab are dropped.
            melee.attackEffects = new AttackEffect[]{weapon.AddComponent<BlinkDagger>()};
            weapon.transform.localScale *= 1.4f;
            // GetComponent looks only at the root, unlike the GetComponentInChildren calls
            // elsewhere, so the CollisionWeapon must sit on the root itself.
            weapon.GetComponent<CollisionWeapon>().impactMultiplier *= 1.5f;
            // Damage is halved from the prefab value, and a MeleeWeaponDissarm is added and
            // enabled.
            weapon.GetComponent<CollisionWeapon>().damage *= 0.5f;
            weapon.GetComponent<CollisionWeapon>().hitFasterAfterDealDamage = true;
            weapon.GetComponent<CollisionWeapon>().teamDamage = 1f;
            weapon.AddComponent<MeleeWeaponDissarm>().enabled = true;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Bug_Spawner"))
        {
            weapon.transform.localScale = new Vector3(1, 2, 1);
            // The RangeWeapon gets the UnitBlueprint stored under Bug, and ObjectToSpawn is set to
            // null.
            range.unitToSpawn = (UnitBlueprint)SLMATool.SLMADic["Bug"];
            range.ObjectToSpawn = null;
            range.maxRange *= 2;
            // The cooldown is scaled from the prefab value: 5 becomes 16.
            range.internalCooldown *= 3.2f;
            // Each team slot gets its own copy of the leaf material, so the dark green tint
            // changes only these copies; both teams look alike.
            foreach (var t in weapon.GetComponentsInChildren<TeamColor>()) 
            {
                t.redMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Apple001_Leaf"]);
                t.blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Apple001_Leaf"]);
                t.redMaterial.color = new Color(0, .3f, 0);
                t.blueMaterial.color = new Color(0, .3f, 0);
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Throw_AcidDroplet"))
        {
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_AcidDroplet");
            // Six P_AcidDroplet per shot, at most four per frame, with a fixed range of 30. The
            // scale is 0, so the thrower is invisible.
            range.maxRange = 30;
            range.maxProjectilesPerFrane = 4;
            range.numberOfObjects = 6;
            range.spread = 1.5f;
            range.internalCooldown *= 1.3f;
            weapon.transform.localScale *= 0;
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) 
            {
                foreach (var mat in r.materials) mat.color = new Color(0, 2, 0);
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("FruitBow"))
        {
            // Twenty P_ElvenBouncyFruit per shot, at most two per frame, on a cooldown 1.4 times
            // longer than the prefab's.
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_ElvenBouncyFruit");
            range.spread = 2f;
            range.maxRange *= 0.8f;
            range.torsoRecoil *= 0.1f;
            range.shootRecoil *= 0.1f;
            range.numberOfObjects = 20;
            range.extraSpreadInMelee = 2f;
            range.internalCooldown *= 1.4f;
            range.maxProjectilesPerFrane = 2;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Sword_PureSilver"))
        {
            // A MeleeWeaponSpawn on the root spawns the pooled E_ForestHealing at Bottom. Screen
            // shake is multiplied to 0, and teamDamage is negative at -1.1.
            var mw = weapon.AddComponent<MeleeWeaponSpawn>();
            mw.objectToSpawn = SLMA.UPool.MyPool.GetObject("E_ForestHealing");
            mw.pos = MeleeWeaponSpawn.Pos.Bottom;
            melee.requiredPowerToParry = 10f;
            weapon.GetComponentInChildren<CollisionWeapon>().damage *= 1.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 0f;
            weapon.GetComponentInChildren<CollisionWeapon>().teamDamage = -1.1f;
            // The third Renderer in hierarchy order is used; the weapon needs at least three
            // renderers, and that one needs at least three slots.
            weapon.GetComponentsInChildren<Renderer>()[2].materials[0].color = new Color(0.4f, 0.4f, 0.4f);
            weapon.GetComponentsInChildren<Renderer>()[2].materials[1].color = new Color(0.4f, 0.4f, 0.4f);
            weapon.GetComponentsInChildren<Renderer>()[2].materials[2].color = new Color(0.4f, 0.4f, 0.4f);
            // materials returns a new array, so slots 0 to 2 are replaced in this copy with the
            // Halloween silver asset and only apply once the array is assigned back.
            Material[] silverMaterials = weapon.GetComponentsInChildren<Renderer>()[2].materials;
            silverMaterials[0] = ((Material)SLMALoader.SDic["materials"]["M_Halloween_silver"]);
            silverMaterials[1] = ((Material)SLMALoader.SDic["materials"]["M_Halloween_silver"]);
            silverMaterials[2] = ((Material)SLMALoader.SDic["materials"]["M_Halloween_silver"]);
            weapon.GetComponentsInChildren<Renderer>()[2].materials = silverMaterials;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("HeavyGiantBombShooter"))
        {
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_RumblingBomb");
            range.reTargetPerShot = false;
            range.internalCooldown = 5f;
            range.numberOfObjects = 3;
            range.maxProjectilesPerFrane = 1;
            range.spread = 1.5f;
            range.projectileSpeedSpread = 2f;
            range.force *= 0.2f;
            // maxRange is scaled twice, by 1.55 here and by 2 below, for a net 3.1: a prefab range
            // of 10 ends at 31.
            range.maxRange *= 1.55f;
            range.shootRecoil *= 0.4f;
            range.torsoRecoil *= 0.4f;
            range.SoundRef = "Projectiles/Firework";
            range.maxRange *= 2f;
            // The weapon starts on cooldown, and every renderer's own materials turn dark grey.
            range.startOnCooldown = true;
            weapon.transform.localScale *= 1.3f;
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) 
            {
                foreach (var mat in r.materials) mat.color = new Color(0.25f, 0.25f, 0.25f);
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Tree_Grower"))
        {
            var mat = new Material(Shader.Find("Standard"));
            mat.color = new Color(0, 2, 0, 3);
            // The object o returned by AddObject for the name Leafy and the current projectile of
            // the first RangeWeapon under the weapon is edited below, then set as range's
            // ObjectToSpawn.
            var o = SLMA.UPool.MyPool.AddObject("Leafy", weapon.GetComponentInChildren<RangeWeapon>().ObjectToSpawn, true, HideFlags.DontSave);
            // o's first AddTargetableEffect takes the pooled Eff_TreeStab effect, and its
            // LineRenderer takes the bright green material with shadows off.
            o.GetComponentInChildren<AddTargetableEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_TreeStab").GetComponentInChildren<UnitEffectBase>();
            o.GetComponentInChildren<LineRenderer>().material = mat;
            o.GetComponentInChildren<LineRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            o.GetComponentInChildren<LineRenderer>().shadowBias = 0f;
            // LineEffect's damageMultiplier is 5, and its t grows 40% from its current value.
            o.GetComponentInChildren<LineEffect>().damageMultiplier = 5f;
            o.GetComponentInChildren<LineEffect>().t *= 1.4f;
            range.ObjectToSpawn = o;
            range.maxRange *= 2;
            range.reTargetPerShot = true;
            range.internalCooldown = 1.5f;
            range.SoundRef = "Misc Hits/Vlad";
            // Zero scale hides the weapon, which fires the edited Leafy object.
            weapon.transform.localScale *= 0;
        }
        // Zero scale hides this weapon; nothing else changes.
        if(weapon == SLMA.UPool.MyPool.GetObject("RunCommand_Seamless")) weapon.transform.localScale *= 0;
        if(weapon == SLMA.UPool.MyPool.GetObject("Poison_Longbow"))
        {
            // DistanceShootAmount gets a range of 6. Each shot fires one P_VitalPoison_Arrow, with
            // up to six per frame, on a fixed one-second cooldown.
            weapon.AddComponent<DistanceShootAmount>().range = 6;
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_VitalPoison_Arrow");
            range.numberOfObjects = 1;
            range.maxProjectilesPerFrane = 6;
            range.internalCooldown = 1.0f;
            range.randomCooldown = false;
            range.force *= 0.98f;
            range.maxRange *= 1.5f;
            range.shootRecoil *= 1.4f;
            range.torsoRecoil *= 1.2f;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Hellish_Revolver"))
        {
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_Hellfox_Bullet");
            weapon.transform.localScale *= 1.55f;
            range.force *= 2f;
            range.maxRange *= 1.9f;
            range.shootRecoil *= 1.2f;
            range.torsoRecoil *= 1.1f;
            range.internalCooldown *= 1.2f;
            range.reTargetPerShot = true;
            range.maxProjectilesPerFrane = 6;
            range.projectileSpeedSpread = 0f;
            // A 12-round magazine, a seven-second reload, and 0.1 seconds per spawn.
            // extraCDInMelee is negative at -1.5.
            range.magSize = 12;
            range.delayPerSpawn = 0.1f;
            range.reloadTime = 7f;
            range.extraCDInMelee = -1.5f;
            range.SoundRef = "Effects/DarkPeasantHandThrowImpact";
            // Each original slot becomes two, the ottoman metal then DarkMetal, so 3 slots grow to
            // 6.
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) 
            {
                var mats = new List<Material>();
                foreach (var mat in r.materials) 
                {
                    mats.Add((Material)SLMALoader.SDic["materials"]["M_ottomanian_metal001"]);
                    mats.Add((Material)SLMALoader.SDic["materials"]["DarkMetal"]);
                }
                r.materials = mats.ToArray();
            }
            // Every CodeAnimation runs twice as fast.
            foreach (var anim in weapon.GetComponentsInChildren<CodeAnimation>()) anim.animationSpeed *= 2;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Excavation_Shovel"))
        {
            // The local position is set to (0,0,0.36), which moves the shovel 0.36 along its
            // parent's z axis.
            weapon.transform.localPosition = new Vector3(0, 0, 0.36f);
            weapon.transform.localScale = new Vector3(0.85f, 1.5f, 1);
            melee.attackSpeedM *= 1.2f;
            // curveForce grows sixfold, and onImpactForce grows fivefold; impactMultiplier is
            // assigned 2.
            melee.curveForce *= 6f;
            melee.requiredPowerToParry = 10f;
            melee.canDealDamageOutSideOfSwing = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage *= 1.5f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 5f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 2f;
            weapon.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier *= 2f;
            weapon.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
			// A TrailRenderer is added on the direct child ForcePoint. The loop then configures
			// it, along with any other trails under the weapon.
			weapon.transform.FindChild("ForcePoint").gameObject.AddComponent<TrailRenderer>();
            foreach(var t in weapon.GetComponentsInChildren<TrailRenderer>())
            {
                t.time = 0.5f;
                t.endWidth = 0f;
                t.emitting = true;
                t.shadowBias = 0.5f;
                t.startWidth = 0.36f;
                t.autodestruct = false; 
                t.rendererPriority = 0;
                t.receiveShadows = false;
                t.minVertexDistance = 0.1f;
                t.alignment = LineAlignment.View;
                t.allowOcclusionWhenDynamic = true;
                t.endColor = new Color(1f, 1f, 1f);
                t.startColor = new Color(0.3f, 0.3f, 0.3f);
                t.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                // t.material returns each trail's own instance, so the light grey tint stays off
                // the shared asset.
                t.material.color = new Color(0.8f, 0.8f, 0.8f);
                t.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
                t.motionVectorGenerationMode = MotionVectorGenerationMode.Object;
            }
            // Two separate MeleeWeaponSpawn components on the root, one for E_PickaxeExplo and one
            // for E_BallAndChain, both at Bottom.
            var pickaxeSpawn = weapon.AddComponent<MeleeWeaponSpawn>();
            pickaxeSpawn.objectToSpawn = (GameObject)SLMALoader.SDic["explosions"]["E_PickaxeExplo"];
            pickaxeSpawn.pos = MeleeWeaponSpawn.Pos.Bottom;
            var chainSpawn = weapon.AddComponent<MeleeWeaponSpawn>();
            chainSpawn.objectToSpawn = (GameObject)SLMALoader.SDic["explosions"]["E_BallAndChain"];
            chainSpawn.pos = MeleeWeaponSpawn.Pos.Bottom;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Foul_Punch"))
        {
            weapon.transform.localScale *= 2;
            melee.curveForce *= 2.2f;
            melee.internalCooldown = 1;
            melee.requiredPowerToParry = 10f;
            melee.canDealDamageOutSideOfSwing = true;
            weapon.GetComponentInChildren<Holdable>().ignoreDissarm = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 200f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = false;
            // selfDamageMultiplier is negative at -6, with ignoreTeamMates cleared.
            weapon.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = -6f;
            // A MeleeWeaponSpawn on the root spawns the pooled E_AnomalyHeal at Bottom, and every
            // SphereCollider gets an absolute radius of 1.5.
            var mw = weapon.AddComponent<MeleeWeaponSpawn>();
            mw.objectToSpawn = SLMA.UPool.MyPool.GetObject("E_AnomalyHeal");
            mw.pos = MeleeWeaponSpawn.Pos.Bottom;
            foreach (var sphere in weapon.GetComponentsInChildren<SphereCollider>()) sphere.radius = 1.5f;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("FlammerstSword"))
        {
            weapon.transform.localScale *= 1.8f;
            melee.internalCooldown = 1f;
            melee.canDealDamageOutSideOfSwing = true;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 300f;
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce *= 2f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
            // impactMultiplier grows tenfold, so 1.2 becomes 12.
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier *= 10f;
            // The left-hand grip moves to the right hand's world position.
            weapon.GetComponentInChildren<HandLeft>().gameObject.transform.position = weapon.GetComponentInChildren<HandRight>().gameObject.transform.position;
            var exCore = new Material((Material)SLMALoader.SDic["materials"]["Turnado 1"]);
            exCore.color = new Color(2, 1.7f, 0, 3);
            // Each original slot becomes four, three metals then exCore, so a renderer with 2
            // materials ends with 8.
            foreach (var renderer in weapon.GetComponentsInChildren<Renderer>()) 
            {
                var mats = new List<Material>();
                foreach (var mat in renderer.materials) 
                {
                    mats.Add((Material)SLMALoader.SDic["materials"]["M_Pirates_Metal001"]);
                    mats.Add((Material)SLMALoader.SDic["materials"]["M_Pirate_BlackBeard_Metal002"]);
                    mats.Add((Material)SLMALoader.SDic["materials"]["CP_Viking_Metal003"]);
                    mats.Add(exCore);
                }
                renderer.materials = mats.ToArray();
            }
            // Every particle system lives ten seconds at speed 2, capped at 200 particles with no
            // gravity, at a fixed 1.2 scale, and every particle renderer uses ColorParticle.
            foreach (var ps in weapon.GetComponentsInChildren<ParticleSystem>())
            {
                ps.startLifetime = 10;
                ps.startSpeed = 2;
                ps.maxParticles = 200;
                ps.gravityModifier = 0;
                ps.gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            }
            foreach (var psr in weapon.GetComponentsInChildren<ParticleSystemRenderer>()) psr.material = (Material)SLMALoader.SDic["materials"]["ColorParticle"];
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Sword_Keris"))
        {
            weapon.transform.localScale = new Vector3(0.7f, 1.2f, 1f);
            melee.maxRange *= 4f;
            melee.curveForce *= 1.1f;
            melee.internalCooldown = 1f;
            // The parry threshold is a low 0.8, and SwingSummonDivineSun gets a range of 15.
            melee.requiredPowerToParry = 0.8f;
            weapon.AddComponent<SwingSummonDivineSun>().range = 15f;
            weapon.GetComponentInChildren<CollisionWeapon>().damage = 100f;
            // onImpactForce and impactMultiplier are both assigned 0.1 outright.
            weapon.GetComponentInChildren<CollisionWeapon>().onImpactForce = 0.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().impactMultiplier = 0.1f;
            weapon.GetComponentInChildren<CollisionWeapon>().ignoreTeamMates = true;
            foreach (var tc in weapon.GetComponentsInChildren<TeamColor>()) Object.Destroy(tc);
            // Non-hand LOD objects triple in scale, get a LocalRotationVector3 with x 270, and
            // take the KerisSword mesh.
            foreach (var f in weapon.GetComponentsInChildren<MeshFilter>()) 
                if (!f.gameObject.name.Contains("Hand") && f.gameObject.name.Contains("LOD")) 
                {
                    f.gameObject.transform.localScale *= 3; 
                    f.gameObject.AddComponent<LocalRotationVector3>().xscale = 270;
                    f.mesh = Utility.LoadBundleGameObject("KerisSword").GetComponentInChildren<MeshFilter>().mesh;
                }
            var mats = new Material[] {(Material)SLMALoader.SDic["materials"]["M_Crusader_Jester_Cloth001"], (Material)SLMALoader.SDic["materials"]["M_Pirate_Metal_Gold"], (Material)SLMALoader.SDic["materials"]["Glow_Neon_Orange"]};
            foreach (var mr in weapon.GetComponentsInChildren<MeshRenderer>()) mr.materials = mats;
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Fishingrod"))
        {
            // One P_FishingHook per shot, with doubled force and 2.3 times the range, on a
            // six-second cooldown. An absolute slim scale is set, and every renderer's own
            // materials turn brownish.
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_FishingHook");
            range.maxRange *= 2.3f;
            range.internalCooldown = 6f;
            range.numberOfObjects = 1;
            range.force *= 2f;
            range.torsoRecoil = 1.2f;
            range.shootRecoil *= 1.1f;
            weapon.transform.localScale = new Vector3(0.42f, 1.1f, 0.42f);
            foreach (var r in weapon.GetComponentsInChildren<Renderer>()) 
            {
                foreach (var mat in r.materials) mat.color = new Color(0.4f, 0.25f, 0.25f);
            }
        }
        if(weapon == SLMA.UPool.MyPool.GetObject("Throw_BrewedElementalPotion"))
        {
            // One P_BrewedElementalPotion per shot, at most two per frame, with doubled force, on
            // a 3.5-second cooldown.
            range.ObjectToSpawn = SLMA.UPool.MyPool.GetObject("P_BrewedElementalPotion");
            range.internalCooldown = 3.5f;
            range.numberOfObjects = 1;
            range.force *= 2f;
            range.maxProjectilesPerFrane = 2;
        }
        #endregion
    }

    /// <summary>
    /// The machine gun's shoot action, registered beside its ToTheMax component in SetWeapon.
    /// Nothing in the plug-in says more of it than its name; the range growth per shot is
    /// ToTheMax's own, so this adds nothing to it.
    /// </summary>
    static void DoToTheMax() { }
}
