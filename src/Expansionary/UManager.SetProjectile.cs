/*
 * Applies per-projectile customisations. SetProjectile compares the given projectile object with
 * named entries fetched from UPool.MyPool, and for each match it rewrites ProjectileHit values,
 * scale, meshes, materials, particles, sounds and lights, and adds behaviour components. Assets
 * come from SLMALoader.SDic, keyed first by a category such as "materials", "explosions",
 * "projectiles", "weapons" or "effects" and then by a name, and from the bundle loaders on
 * UManager.Utility. Many component additions are guarded by TryGetComponent so a component already
 * on the root is not added again. Edits written as multiplications scale whatever value the object
 * holds at that moment.
 */
using AddonExpansionary;
using DM;
using Landfall.TABS;
using SLMA;
using UPool = SLMA.UPool;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Expansionary
{
    public static partial class UManager
    {
        // utility class I used for placing the implemented behaviors
        public static void SetProjectile(GameObject proj, ProjectileHit projhit, LandfallContentDatabase db)
        {
            // Identity is decided by reference: a block runs when proj is the very object the pool
            // returns for that key, using Unity's == on objects. The checks are separate ifs
            // rather than else-ifs, so every key's pool lookup is made on each call, whatever
            // matched earlier.
            if (proj == UPool.MyPool.GetObject("P_ClusterRockets"))
            {
                // An absolute scale of five on every axis, so unlike the *= scale edits in other
                // blocks, repeating this call gives the same size.
                proj.transform.localScale = Vector3.one * 5f;
                projhit.hitStop = 1f;
                projhit.stopOnMapHit = true;
                ClusterMechanique cluster = null;
                // The cluster behaviour is added only when the root has none, so a second call
                // keeps the one ClusterMechanique and does not reassign its three prefab fields.
                // Those fields point at the SDic assets themselves, not at copies.
                if (!proj.TryGetComponent<ClusterMechanique>(out cluster))
                {
                    ClusterMechanique mechanique = proj.AddComponent<ClusterMechanique>();
                    mechanique.projectile = (GameObject)SLMALoader.SDic["projectiles"]["P_Rocket"];
                    mechanique.spark = (GameObject)SLMALoader.SDic["explosions"]["E_FireWork"];
                    mechanique.explosion = (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionBombDrop"];
                }
                // Every mesh renderer gets three fresh material slots, each built with new
                // Material from the same source so recolouring them leaves the shared source
                // untouched. The first slot is dark grey (0.23) and the other two are black.
                foreach (MeshRenderer mesh in proj.GetComponentsInChildren<MeshRenderer>())
                    mesh.materials = new Material[] { new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) { color = new Color(0.23f, 0.23f, 0.23f) }, new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) { color = new Color(0, 0, 0) }, new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) { color = new Color(0, 0, 0) } };
                // GetComponentInChildren returns the first match, searching proj itself before its
                // children. These four lines therefore need PushStick, RemoveAfterSeconds and
                // ProjectileSound somewhere in the hierarchy: a missing one yields null and the
                // assignment throws NullReferenceException.
                proj.GetComponentInChildren<PushStick>().force = 1000f;
                proj.GetComponentInChildren<PushStick>().lowMass = 1000f;
                proj.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                proj.GetComponentInChildren<ProjectileSound>().SoundRef = "Effects/HammerExplosion";
                // Deactivating the GameObject that holds each particle system also hides
                // everything under that object, not just the particles.
                foreach (ParticleSystem parts in proj.GetComponentsInChildren<ParticleSystem>())
                    parts.gameObject.SetActive(false);
                foreach (TeamColor teamColor in proj.GetComponentsInChildren<TeamColor>())
                {
                    // The name test looks at the TeamColor's parent, not its own object, and the
                    // parent must exist because transform.parent is dereferenced without a check.
                    // The TeamColor itself is still reconfigured below even when its parent gets
                    // switched off.
                    if (teamColor.gameObject.transform.parent.gameObject.name.Contains("Arrow001"))
                        teamColor.gameObject.transform.parent.gameObject.SetActive(false);
                    teamColor.materialID = 1;
                    teamColor.redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                    teamColor.blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                }
            }
            // Unity's Destroy takes effect at the end of the frame, so the references stay usable
            // during this call. projhit is destroyed here, and nothing later in this block reads
            // it.
            if (proj == UPool.MyPool.GetObject("P_GeomancerGrab"))
            {
                UnityEngine.Object.Destroy(proj.GetComponentInChildren<SetTeamColorOnStart>());
                UnityEngine.Object.Destroy(proj.GetComponentInChildren<RaycastTrail>());
                UnityEngine.Object.Destroy(projhit);
                ClickAndDragProjectile clickAndDrag = null;
                // ClickAndDragProjectile gets its explosion prefab only when it is created; a
                // component that already exists keeps whatever explosion it has.
                if (!proj.TryGetComponent<ClickAndDragProjectile>(out clickAndDrag))
                    proj.AddComponent<ClickAndDragProjectile>().explosion = (GameObject)SLMALoader.SDic["explosions"]["E_PickaxeExplo"];
                TrackProjCustomized tracker = null;
                // The multipliers sit inside the guard, so they act once on the new component's
                // starting values: force and prediction become ten times their defaults and timer
                // becomes 0.3. Right after AddComponent, GetComponentInChildren returns that same
                // component, because the root is searched first and the guard has just shown that
                // the root had none.
                if (!proj.TryGetComponent<TrackProjCustomized>(out tracker))
                {
                    proj.AddComponent<TrackProjCustomized>().force *= 10;
                    proj.GetComponentInChildren<TrackProjCustomized>().prediction *= 10;
                    proj.GetComponentInChildren<TrackProjCustomized>().timer = 0.3f;
                }
                LocalRotationVector3 rotation = null;
                // Only the first MeshFilter's object gets the rotation component with zscale 90,
                // while the loop below reshapes every MeshFilter.
                if (!proj.GetComponentInChildren<MeshFilter>().gameObject.TryGetComponent<LocalRotationVector3>(out rotation))
                    proj.GetComponentInChildren<MeshFilter>().gameObject.AddComponent<LocalRotationVector3>().zscale = 90;
                // One array holding one tinted material is built once and handed to every particle
                // renderer below, so those renderers share that material instead of each getting
                // its own.
                Material[] particleMaterials = new Material[] { new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]) { color = new Color(0.5f, 0.3f, 0.3f) } };
                foreach (MeshFilter meshy in proj.GetComponentsInChildren<MeshFilter>())
                {
                    // Each mesh object is scaled to 16 and given the bundle's hand mesh. The
                    // bundle object is loaded again on every pass of the loop.
                    meshy.gameObject.transform.localScale = Vector3.one * 16;
                    meshy.mesh = UManager.Utility.LoadBundleGameObject("GeomancerHandOpened").GetComponentInChildren<MeshFilter>().mesh;
                }
                // The renderers use the Standard shader, tinted (0.5, 0.3, 0.3), the same colour
                // given to the particles, their materials and the trails below.
                foreach (MeshRenderer mesh in proj.GetComponentsInChildren<MeshRenderer>())
                    mesh.materials = new Material[] { new Material(Shader.Find("Standard")) { color = new Color(0.5f, 0.3f, 0.3f) } };
                proj.GetComponentInChildren<ProjectileSound>().SoundRef = "Effects/TombStonePush";
                // float.MaxValue seconds puts the timed removal out of practical reach, while
                // shrink is still enabled.
                proj.GetComponentInChildren<RemoveAfterSeconds>().seconds = float.MaxValue;
                proj.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                proj.GetComponentInChildren<MoveTransform>().useYDrag = false;
                proj.GetComponentInChildren<MoveTransform>().gravity = 0f;
                // startColor is the legacy direct ParticleSystem property, and it sets the main
                // module's start colour.
                foreach (ParticleSystem particle in proj.GetComponentsInChildren<ParticleSystem>())
                    particle.startColor = new Color(0.5f, 0.3f, 0.3f);
                foreach (ParticleSystemRenderer particleRenderer in proj.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    particleRenderer.materials = particleMaterials;
                    particleRenderer.trailMaterial = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]) { color = new Color(0.5f, 0.3f, 0.3f) };
                }
                // Every Explosion in the hierarchy gets fixed small values (damage 1, force 5,
                // radius 2) that overwrite the prefab's numbers rather than scaling them.
                foreach (Explosion explosion in proj.GetComponentsInChildren<Explosion>())
                {
                    explosion.damage = 1;
                    explosion.force = 5;
                    explosion.radius = 2;
                }

            }
            if (proj == UPool.MyPool.GetObject("P_InkBubble"))
            {
                UnityEngine.Object.Destroy(proj.GetComponentInChildren<SetTeamColorOnStart>());
                // Half scale is absolute here, so the bubble stays at 0.5 per axis across repeated
                // calls.
                proj.transform.localScale = Vector3.one * 0.5f;
                projhit.hitStop = 1f;
                projhit.stopOnMapHit = true;
                // Alpha 0.95 on a copy of the transparent ice material gives a nearly opaque
                // black. The single array is shared by every renderer in the loop below.
                Material[] bubbleMaterials = new Material[] { new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]) { color = new Color(0, 0, 0, 0.95f) } };
                BubbleSlowBurst burst = null;
                if (!proj.TryGetComponent<BubbleSlowBurst>(out burst))
                    proj.AddComponent<BubbleSlowBurst>().explosion = UPool.MyPool.GetObject("E_BubbleBurst");
                foreach (MeshFilter mesh in proj.GetComponentsInChildren<MeshFilter>())
                    mesh.mesh = UManager.Utility.PrimitiveHelper.GetPrimitiveMesh(PrimitiveType.Sphere);
                foreach (MeshRenderer renderer in proj.GetComponentsInChildren<MeshRenderer>())
                    renderer.materials = bubbleMaterials;
                proj.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                proj.GetComponentInChildren<ProjectileSound>().SoundRef = "Effects/GhostScreamLift";
                foreach (ParticleSystem particle in proj.GetComponentsInChildren<ParticleSystem>())
                    particle.gameObject.SetActive(false);
                foreach (Explosion explosion in proj.GetComponentsInChildren<Explosion>())
                {
                    // Damage is zeroed, so only force (10) and radius (1) remain non-zero on these
                    // explosions.
                    explosion.damage = 0f;
                    explosion.force = 10f;
                    explosion.radius = 1f;
                }
            }
            if (proj == UPool.MyPool.GetObject("P_Entanglement"))
            {
                // Multiplying by zero collapses the scale to (0, 0, 0), so the projectile's own
                // meshes draw nothing. The added HangEntanglement is given the lasso effect from
                // the "effects" category as its objectToSpawn.
                proj.transform.localScale *= 0;
                HangEntanglement entanglement = null;
                if (!proj.TryGetComponent<HangEntanglement>(out entanglement))
                    proj.AddComponent<HangEntanglement>().objectToSpawn = (GameObject)SLMALoader.SDic["effects"]["15_E_Lasso"];
            }
            if (proj == UPool.MyPool.GetObject("P_SeveredPunches"))
            {
                // The scale multiplies the current value, so each call compounds: two calls give
                // 1.44 times the prefab size.
                proj.transform.localScale *= 1.2f;
                // Damage, force and shakeAmount are set absolutely, and the hit flags are all
                // written together so that none of them keeps its prefab value.
                projhit.damage = 200f;
                projhit.force = 2.5f;
                projhit.shakeAmount = 2f;
                projhit.destroyOnHit = false;
                projhit.canHitOrgUnit = false;
                projhit.ignoreTeamMates = true;
                projhit.alwaysHitTeamMates = false;
                // Adding a ParticleSystem to the root also adds the ParticleSystemRenderer that
                // Unity requires alongside it. That renderer is the one given the red material
                // below, because the root is searched before the children.
                ParticleSystem part = proj.AddComponent<ParticleSystem>();
                part.startColor = new Color(0.4f, 0, 0, 0.8f);
                part.startLifetime = 1f;
                part.gravityModifier = 1.5f;
                part.startSize = 0.4f;
                part.startSpeed = 0;
                // World simulation space leaves emitted particles where they spawned instead of
                // carrying them along with the projectile.
                part.simulationSpace = ParticleSystemSimulationSpace.World;
                // ShapeModule is a struct, but its setters write straight through to the particle
                // system, so editing this local copy is enough. With all three radius settings at
                // zero, particles emit from a single point.
                ParticleSystem.ShapeModule shapeModule = part.shape;
                shapeModule.radius = 0;
                shapeModule.radiusSpread = 0;
                shapeModule.radiusThickness = 0;
                // Two fresh copies of the emissive material give red and blue variants without
                // altering the shared source material.
                Material red = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                red.color = new Color(0.4f, 0, 0);
                Material blue = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                blue.color = new Color(0, 0, 0.4f);
                proj.GetComponentInChildren<ParticleSystemRenderer>().material = red;
                // ParticleTeamColor is added on the root, so the GetComponentInChildren calls that
                // follow reach this new component. It receives both materials and both colours,
                // with both use flags turned on.
                proj.AddComponent<ParticleTeamColor>().redMat = red;
                proj.GetComponentInChildren<ParticleTeamColor>().blueMat = blue;
                proj.GetComponentInChildren<ParticleTeamColor>().redColor = new Color(0.4f, 0, 0, 0.8f);
                proj.GetComponentInChildren<ParticleTeamColor>().blueColor = new Color(0, 0, 0.4f, 0.8f);
                proj.GetComponentInChildren<ParticleTeamColor>().useMaterial = true;
                proj.GetComponentInChildren<ParticleTeamColor>().useColor = true;
                // The hand materials are copies of the team materials, retinted lighter to (0.5,
                // 0.3, 0.3) and (0.3, 0.3, 0.5).
                Material redHandMat = new Material((Material)SLMALoader.SDic["materials"]["TABS_Red"]);
                Material blueHandMat = new Material((Material)SLMALoader.SDic["materials"]["TABS_Blue"]);
                redHandMat.color = new Color(0.5f, 0.3f, 0.3f);
                blueHandMat.color = new Color(0.3f, 0.3f, 0.5f);
                // Each MeshFilter gets the bundle hand mesh at scale 50, an x rotation of 270, and
                // a CustomTeamColoring holding the two hand materials. GetComponent right after
                // AddComponent returns the first CustomTeamColoring on that object, which is the
                // new one when there was none before.
                foreach (MeshFilter meshyy in proj.GetComponentsInChildren<MeshFilter>())
                {
                    meshyy.mesh = UManager.Utility.LoadBundleGameObject("WobblithHand").GetComponentInChildren<MeshFilter>().mesh;
                    meshyy.gameObject.transform.localScale = new Vector3(50, 50, 50);
                    meshyy.gameObject.AddComponent<LocalRotationVector3>().xscale = 270;
                    meshyy.gameObject.AddComponent<CustomTeamColoring>().redMat = redHandMat;
                    meshyy.gameObject.GetComponent<CustomTeamColoring>().blueMat = blueHandMat;
                }
            }
            if (proj == UPool.MyPool.GetObject("P_HermitStick"))
            {
                projhit.damage = 140;
                foreach (MeshFilter meshy in proj.GetComponentsInChildren<MeshFilter>())
                {
                    // FindChild looks only among the direct children of the Stick weapon for
                    // CP_Framer_Stick, then takes the first mesh under it. Each mesh here is then
                    // scaled to 50 and rotated 90 on x.
                    meshy.mesh = ((GameObject)SLMALoader.SDic["weapons"]["Stick"]).transform.FindChild("CP_Framer_Stick").GetComponentInChildren<MeshFilter>().mesh;
                    meshy.gameObject.transform.localScale = new Vector3(50, 50, 50);
                    meshy.gameObject.AddComponent<LocalRotationVector3>().xscale = 90;
                }
                // Every mesh renderer is given the shared ballista metal asset directly, not a
                // copy.
                foreach(MeshRenderer o in proj.GetComponentsInChildren<MeshRenderer>())
                    o.material = (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"];
                // Particles are shortened to a 0.4 second life and greyed at half alpha.
                foreach(ParticleSystem p in proj.GetComponentsInChildren<ParticleSystem>())
                {
                    p.startLifetime = 0.4f;
                    p.startColor = new Color(0.6f, 0.6f, 0.6f, 0.5f);
                }
            }
            if (proj == UPool.MyPool.GetObject("P_BionicSprays"))
            {
                // Color components above 1 are allowed. The green of 2 with alpha 0.7 gives a
                // bright translucent tint, and this one material is reused for the mesh, the
                // particles and the trails.
                Material sprayMat = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]) { color = new Color(0.1f, 2f, 0.1f, 0.7f) };
                projhit.damage = 60f;
                projhit.SoundRef = "Effects/Poof";
                // The effect prefab field holds the component found under the pool's
                // Eff_BionicalChemics object, not a new copy. ProjectileHitAddEffectWithSize must
                // already be in the prefab, since it is not added here.
                proj.GetComponentInChildren<ProjectileHitAddEffectWithSize>().EffectPrefab = UPool.MyPool.GetObject("Eff_BionicalChemics").GetComponentInChildren<AddonExpansionary.BioChemicalEffectBase>();
                // Only the first MeshFilter and the first MeshRenderer are changed: that mesh
                // becomes a sphere at half scale, and that renderer takes sprayMat.
                proj.GetComponentInChildren<MeshFilter>().mesh = UManager.Utility.PrimitiveHelper.GetPrimitiveMesh(PrimitiveType.Sphere);
                proj.GetComponentInChildren<MeshFilter>().gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                proj.GetComponentInChildren<MeshRenderer>().material = sprayMat;
                // Particles last 6 seconds, fall under half gravity, and are sized 0.3 with the
                // same bright green as the material.
                foreach(ParticleSystem par in proj.GetComponentsInChildren<ParticleSystem>())
                {
                    par.startSize = 0.3f;
                    par.startLifetime = 6f;
                    par.gravityModifier = 0.5f;
                    par.startColor = new Color(0.1f, 2f, 0.1f, 0.8f);
                }
                foreach (ParticleSystemRenderer par in proj.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    // Particles and their trails share the one sprayMat material.
                    par.material = sprayMat;
                    par.trailMaterial = sprayMat;
                }
                    
            }
            if (proj == UPool.MyPool.GetObject("P_SoulThrow"))
            {
                DamageBasedUnitsProjectile damageBased = null;
                // DamageBasedUnitsProjectile is added with its default settings, and only when the
                // root lacks one.
                if (!proj.TryGetComponent<DamageBasedUnitsProjectile>(out damageBased))
                    proj.AddComponent<DamageBasedUnitsProjectile>();
                projhit.damage = 50f;
                projhit.ignoreTeamMates = true;
                projhit.SoundRef = "Effects/Fear";
                projhit.stopAditionalHitsOnArmor = false;
                // The same PotionEffect from Eff_SoulFire goes to both AddObjectEffect and
                // ProjectileHitAddEffectWithSize. Both components must already exist in the
                // prefab, because neither is added here.
                proj.GetComponentInChildren<AddObjectEffect>().EffectPrefab = UPool.MyPool.GetObject("Eff_SoulFire").GetComponentInChildren<PotionEffect>();
                proj.GetComponentInChildren<ProjectileHitAddEffectWithSize>().EffectPrefab = UPool.MyPool.GetObject("Eff_SoulFire").GetComponentInChildren<PotionEffect>();
                Material soulMat = new Material((Material)SLMALoader.SDic["materials"]["1 M_Tabs_Blue"]) { color = new Color(0.1f, 2f, 3f, 0.78f) };
                // These are the Standard shader's transparent-mode settings: _Mode 3, blending
                // SrcAlpha and OneMinusSrcAlpha (BlendMode values 5 and 10), the _ALPHABLEND_ON
                // keyword, and render queue 3000, the Transparent queue. The shader is swapped
                // first because the later property writes target the Standard shader's properties.
                soulMat.shader = Shader.Find("Standard");
                soulMat.SetOverrideTag("RenderType", "Transparent");
                soulMat.SetFloat("_Mode", 3f);
                soulMat.SetInt("_SrcBlend", 5);
                soulMat.SetInt("_DstBlend", 10);
                soulMat.EnableKeyword("_ALPHABLEND_ON");
                soulMat.renderQueue = 3000;
                // Zero start speed with size 20 and a gravity modifier of -0.1 makes the particles
                // drift slowly upward from where they spawn.
                foreach (ParticleSystem par in proj.GetComponentsInChildren<ParticleSystem>())
                {
                    par.startSpeed = 0f;
                    par.startSize = 20f;
                    par.startLifetime = 3f;
                    par.gravityModifier = -0.1f;
                    par.startColor = new Color(0.1f, 2f, 3f, 0.78f);
                }
                foreach (ParticleSystemRenderer par in proj.GetComponentsInChildren<ParticleSystemRenderer>())
                    par.material = soulMat;
            }
            if (proj == UPool.MyPool.GetObject("P_Prayesth"))
            {
                // Zero scale hides the projectile's meshes. DamageAndRemove is created with
                // damageAmount 10 only when the root has none.
                proj.transform.localScale *= 0f;
                DamageAndRemove damageAndRemove = null;
                if (!proj.TryGetComponent<DamageAndRemove>(out damageAndRemove))
                    proj.AddComponent<DamageAndRemove>().damageAmount = 10f;
            }
            if (proj == UPool.MyPool.GetObject("P_BloodDrop"))
            {
                projhit.damage = 10f;
                projhit.ignoreTeamMates = true;
                projhit.SoundRef = "Effects/PotionEffect";
                projhit.stopAditionalHitsOnArmor = false;
                // The effect from Eff_BloodSuck is assigned to two components, and both must
                // already be present in the prefab.
                proj.GetComponentInChildren<AddObjectEffect>().EffectPrefab = UPool.MyPool.GetObject("Eff_BloodSuck").GetComponentInChildren<UnitEffectBase>();
                proj.GetComponentInChildren<ProjectileHitAddEffectWithSize>().EffectPrefab = UPool.MyPool.GetObject("Eff_BloodSuck").GetComponentInChildren<UnitEffectBase>();
                // The same transparent Standard setup as the soul material, built on a red source
                // with a dark red tint at alpha 0.98.
                Material bloodMat = new Material((Material)SLMALoader.SDic["materials"]["1 M_Tabs_Red"]) { color = new Color(0.3f, 0.11f, 0.11f, 0.98f) };
                bloodMat.shader = Shader.Find("Standard");
                bloodMat.SetOverrideTag("RenderType", "Transparent");
                bloodMat.SetFloat("_Mode", 3f);
                bloodMat.SetInt("_SrcBlend", 5);
                bloodMat.SetInt("_DstBlend", 10);
                bloodMat.EnableKeyword("_ALPHABLEND_ON");
                bloodMat.renderQueue = 3000;
                // The particle values match the soul block, but the gravity modifier is left
                // alone, so these particles keep the prefab's gravity.
                foreach (ParticleSystem par in proj.GetComponentsInChildren<ParticleSystem>())
                {
                    par.startSpeed = 0f;
                    par.startSize = 20f;
                    par.startLifetime = 3f;
                    par.startColor = new Color(0.3f, 0.11f, 0.11f, 0.98f);
                }
                foreach (ParticleSystemRenderer par in proj.GetComponentsInChildren<ParticleSystemRenderer>())
                    par.material = bloodMat;
                TrackProjCustomized bloodTracker = null;
                // Force and prediction drop to 60 percent of the new component's starting values,
                // once, inside the guard. For example, a starting force of 10 becomes 6.
                if (!proj.TryGetComponent<TrackProjCustomized>(out bloodTracker))
                {
                    proj.AddComponent<TrackProjCustomized>().force *= 0.6f;
                    proj.GetComponentInChildren<TrackProjCustomized>().prediction *= 0.6f;
                }
            }
            if (proj == UPool.MyPool.GetObject("P_KineticRay"))
            {
                ProjectileHitAddEffect hitEffect = null;
                // The hit effect uses the MageForceEffectBase found under the pool's
                // Eff_RandomForces object. It is set only when the root has no
                // ProjectileHitAddEffect yet.
                if (!proj.TryGetComponent<ProjectileHitAddEffect>(out hitEffect))
                    proj.AddComponent<ProjectileHitAddEffect>().EffectPrefab = UPool.MyPool.GetObject("Eff_RandomForces").GetComponentInChildren<AddonExpansionary.MageForceEffectBase>();
                projhit.ignoreTeamMates = true;
                projhit.SoundRef = "Effects/FanBlow";
                projhit.stopAditionalHitsOnArmor = false;
                // PositiveInfinity is greater than every finite float, so no finite power reaches
                // this threshold.
                projhit.blockPoweredNeeded = float.PositiveInfinity;
                // FindChild searches only the direct children, so the prefab needs a child named
                // rock. A missing child gives null, and the SetActive call then throws.
                proj.transform.FindChild("rock").gameObject.SetActive(false);
                // Reading materials gives each renderer its own material instances, so the cyan
                // recolour (0.1, 1.5, 2) stays on this projectile's renderers instead of reaching
                // the shared assets.
                foreach (Renderer rr in proj.GetComponentsInChildren<Renderer>())
                {
                    foreach (Material m in rr.materials)
                        m.color = new Color(0.1f, 1.5f, 2f);
                }
                foreach (ParticleSystem par in proj.GetComponentsInChildren<ParticleSystem>())
                {
                    // Smoke systems are switched off, but the loop still writes their size, life
                    // and colour, so those values apply if the systems are enabled again.
                    if (par.gameObject.name.Contains("Smoke"))
                        par.gameObject.SetActive(false);
                    par.startSize = 0.1f;
                    par.startLifetime = 1f;
                    par.startColor = Color.white;
                }
                // The light is added on the root, and GetComponentInChildren then returns it
                // because the root is searched first. EaseInOut from (0, 1) to (1, 1) starts and
                // ends at 1, so the curve stays flat at 1.
                proj.AddComponent<Light>().type = LightType.Point;
                proj.GetComponentInChildren<Light>().range = 2.5f;
                proj.GetComponentInChildren<Light>().intensity = 1f;
                proj.GetComponentInChildren<Light>().color = new Color(1f, 1f, 1f);
                proj.AddComponent<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);
                // The new root trail is added before the loop, so the loop configures it along
                // with any trails the prefab already had. The trail narrows from a width of 0.04
                // to 0.0185 and lasts 2 seconds.
                proj.AddComponent<TrailRenderer>().autodestruct = false;
                foreach (TrailRenderer trail in proj.GetComponentsInChildren<TrailRenderer>())
                {
                    trail.time = 2f;
                    trail.emitting = true;
                    trail.shadowBias = 0.5f;
                    trail.startWidth = 0.04f;
                    trail.endWidth = 0.0185f;
                    trail.autodestruct = false;
                    trail.rendererPriority = 0;
                    trail.receiveShadows = false;
                    trail.minVertexDistance = 0.1f;
                    trail.alignment = LineAlignment.View;
                    trail.allowOcclusionWhenDynamic = true;
                    trail.endColor = new Color(1f, 1f, 1f);
                    trail.startColor = new Color(1f, 1f, 1f);
                    trail.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    // Reading trail.material gives that trail its own material instance before the
                    // instance is whitened.
                    trail.material.color = new Color(1f, 1f, 1f);
                    trail.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
                    trail.motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                }
                foreach (ProjectileSound sound in proj.GetComponentsInChildren<ProjectileSound>())
                    sound.SoundRef = "Effects/FanBlow";
            }
            if (proj == UPool.MyPool.GetObject("P_TeleportDagger"))
            {
                // GetComponent removes only a ProjectileRotate on the root; copies deeper in the
                // hierarchy are left in place.
                UnityEngine.Object.Destroy(proj.GetComponent<ProjectileRotate>());
                TeleportProjectile teleport = null;
                if (!proj.TryGetComponent<TeleportProjectile>(out teleport))
                    proj.AddComponent<TeleportProjectile>();
                // The scale compounds with each call (1.2, then 1.44). The hit values below are
                // absolute and match the knife block apart from the damage.
                proj.transform.localScale *= 1.2f;
                projhit.ignoreTeamMates = false;
                projhit.allowRepeat = true;
                projhit.destroyOnHit = false;
                projhit.shakeAmount = 2f;
                projhit.damage = 80f;
                projhit.force = 4f;
                projhit.stopAditionalHitsOnArmor = false;
                projhit.SoundRef = "Effects/Slice";
                // Each renderer's own material instances are set to a mid grey (0.3).
                foreach (Renderer rr in proj.GetComponentsInChildren<Renderer>())
                {
                    foreach (Material m in rr.materials)
                        m.color = new Color(0.3f, 0.3f, 0.3f);
                }
            }
            if (proj == UPool.MyPool.GetObject("P_Homemade_Knife"))
            {
                // The same pattern as the teleport dagger, without TeleportProjectile, with damage
                // 150 and a lighter grey of 0.81.
                UnityEngine.Object.Destroy(proj.GetComponent<ProjectileRotate>());
                proj.transform.localScale *= 1.2f;
                projhit.ignoreTeamMates = false;
                projhit.allowRepeat = true;
                projhit.destroyOnHit = false;
                projhit.shakeAmount = 2;
                projhit.damage = 150f;
                projhit.force = 4f;
                projhit.SoundRef = "Effects/Slice";
                projhit.stopAditionalHitsOnArmor = false;
                foreach (Renderer rr in proj.GetComponentsInChildren<Renderer>())
                {
                    foreach (Material m in rr.materials)
                        m.color = new Color(0.81f, 0.81f, 0.81f);
                }
            }
            if (proj == UPool.MyPool.GetObject("P_SingleSoldierBullet"))
            {
                TrackProjCustomized bulletTracker = null;
                // Force becomes sixteen times the new component's default, while prediction keeps
                // its default.
                if (!proj.TryGetComponent<TrackProjCustomized>(out bulletTracker))
                    proj.AddComponent<TrackProjCustomized>().force *= 16f;
                ProjectileBounce bounce = null;
                // Everything tied to the bounce runs only when the root has no ProjectileBounce.
                // The first ProjectileRotate in the hierarchy must exist, and its self flag is
                // turned on here. The bounce range is 3 to 4, with a minimum velocity of 4.
                if (!proj.TryGetComponent<ProjectileBounce>(out bounce))
                {
                    proj.AddComponent<ProjectileBounce>().minVel = 4f;
                    proj.GetComponentInChildren<ProjectileRotate>().self = true;
                    proj.GetComponentInChildren<ProjectileBounce>().minBounce = 3f;
                    proj.GetComponentInChildren<ProjectileBounce>().maxBounce = 4f;
                }
                // The hit can repeat up to 100 times without being destroyed on hit. Force and
                // damage are absolute, at 400 and 250.
                projhit.force = 400f;
                projhit.damage = 250f;
                projhit.shakeAmount = 2f;
                projhit.allowedHits = 100;
                projhit.allowRepeat = true;
                projhit.destroyOnHit = false;
                projhit.ignoreTeamMates = true;
                projhit.stopAditionalHitsOnArmor = false;
                projhit.SoundRef = "Western Hits/Gunslinger";
                projhit.blockPoweredNeeded = float.PositiveInfinity;
                // The trail lasts 4 seconds while the projectile is removed after 2.5, shrinking
                // as it goes.
                proj.GetComponentInChildren<TrailRendererOverTime>().time = 4f;
                proj.GetComponentInChildren<RemoveAfterSeconds>().seconds = 2.5f;
                proj.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                // Index 4 is the fifth entry of the array GetComponentsInChildren returns, so the
                // prefab must hold at least five particle systems or IndexOutOfRangeException is
                // thrown. The array is fetched again on each of these five lines.
                proj.GetComponentsInChildren<ParticleSystem>()[4].startSize = 2f;
                proj.GetComponentsInChildren<ParticleSystem>()[4].startSpeed = 0f;
                proj.GetComponentsInChildren<ParticleSystem>()[4].startLifetime = 2f;
                proj.GetComponentsInChildren<ParticleSystem>()[4].startColor = new Color(2, 0.1f, 0.1f);
                proj.GetComponentsInChildren<ParticleSystem>()[4].transform.localScale = new Vector3(2, 2, 2);
                // The trail takes the shared red asset itself, not a copy, and is widened five
                // times with a 4 second life.
                proj.GetComponentInChildren<TrailRenderer>().material = (Material)SLMALoader.SDic["materials"]["0 M_Tabs_Red"];
                proj.GetComponentInChildren<TrailRenderer>().widthMultiplier = 5f;
                proj.GetComponentInChildren<TrailRenderer>().time = 4f;
                // Only the first MeshFilter's transform is reshaped, to (0.4, 0.6, 0.4).
                proj.GetComponentInChildren<MeshFilter>().transform.localScale = new Vector3(0.4f, 0.6f, 0.4f);
            }
            if (proj == UPool.MyPool.GetObject("P_Ionized_Plasma"))
            {
                // This needs a direct child named rock, the same as the kinetic ray block.
                proj.transform.FindChild("rock").gameObject.SetActive(false);
                foreach (Renderer ren in proj.GetComponentsInChildren<Renderer>())
                {
                    foreach (Material m in ren.materials)
                        m.color = new Color(0.1f, 1.5f, 2f);
                }
                // Every particle system lives 4 seconds and starts at speed 15.
                foreach (ParticleSystem par in proj.GetComponentsInChildren<ParticleSystem>())
                {
                    par.startLifetime = 4f;
                    par.startSpeed = 15f;
                }
                // The trail is added on the root, so every following
                // GetComponentInChildren<TrailRenderer> call reaches it. Any trails deeper in the
                // prefab keep their own settings.
                proj.AddComponent<TrailRenderer>().autodestruct = false;
                proj.GetComponentInChildren<TrailRenderer>().endWidth = 0.04f;
                proj.GetComponentInChildren<TrailRenderer>().time = 0.0185f;
                proj.GetComponentInChildren<TrailRenderer>().startWidth = 0.04f;
                proj.GetComponentInChildren<TrailRenderer>().startColor = new Color(0.1f, 1.5f, 2f, 0.7f);
                proj.GetComponentInChildren<TrailRenderer>().endColor = new Color(0.1f, 1.5f, 2f, 0.7f);
                // The material getter gives this trail its own instance before the instance is
                // tinted.
                proj.GetComponentInChildren<TrailRenderer>().material.color = new Color(0.1f, 1.5f, 2f, 0.7f);
                proj.GetComponentInChildren<TrailRenderer>().emitting = true;
                proj.GetComponentInChildren<TrailRenderer>().enabled = true;
                proj.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                proj.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                proj.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                proj.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                proj.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                proj.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
                proj.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                proj.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                proj.GetComponentInChildren<TrailRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
                // A cyan point light with intensity 2.5 and range 4.75. LightCurve then gets the
                // same flat curve at 1 as the kinetic ray.
                proj.AddComponent<Light>().type = LightType.Point;
                proj.GetComponentInChildren<Light>().intensity = 2.5f;
                proj.GetComponentInChildren<Light>().range = 4.75f;
                proj.GetComponentInChildren<Light>().color = new Color(0.1f, 1.5f, 2f, 0.7f);
                proj.AddComponent<LightCurve>();
                proj.GetComponentInChildren<LightCurve>().curve = AnimationCurve.EaseInOut(0f, 1f, 1f, 1f);
                // A direct child with this exact name must exist, or the lookup returns null and
                // SetActive throws.
                proj.transform.FindChild("Particle System (2)").gameObject.SetActive(false);
                projhit.SoundRef = "Effects/WitchCopy";
                projhit.ignoreTeamMates = true;
                // This multiplies the existing threshold: a prefab value of 1 becomes 20. Damage,
                // by contrast, is set absolutely to 150.
                projhit.blockPoweredNeeded *= 20;
                projhit.damage = 150f;
                projhit.stopAditionalHitsOnArmor = false;
                foreach (ProjectileSound sound in proj.GetComponentsInChildren<ProjectileSound>())
                    sound.SoundRef = "Effects/WitchCopy";
            }
            if (proj == UPool.MyPool.GetObject("P_SniperBullet"))
            {
                // The scale compounds per call (3.1, then 9.61). DeadLineAbility is added without
                // a presence check.
                proj.transform.localScale *= 3.1f;
                proj.AddComponent<DeadLineAbility>();
                proj.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                // The trail time doubles from its current value, and range compensation is set to
                // 0 upward and 2 forward.
                proj.GetComponentInChildren<TrailRendererOverTime>().time *= 2f;
                proj.GetComponentInChildren<Compensation>().upwardsRangeCompensation = 0f;
                proj.GetComponentInChildren<Compensation>().forwardCompensation = 2f;
                projhit.ignoreTeamMates = true;
                projhit.allowRepeat = true;
                projhit.destroyOnHit = false;
                // Shake, force and block power scale the prefab values; for example, a force of
                // 100 becomes 110. Damage is absolute at 1500.
                projhit.shakeAmount *= 2.5f;
                projhit.force *= 1.1f;
                projhit.blockPoweredNeeded *= 10f;
                projhit.damage = 1500f;
            }
            if (proj == UPool.MyPool.GetObject("P_WildSnake"))
            {
                proj.gameObject.transform.localScale *= 1.2f;
                // The spawner's blueprint comes from SLMATool.SLMADic under Snakewestern and is
                // cast to UnitBlueprint.
                proj.gameObject.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)SLMATool.SLMADic["Snakewestern"];
                // Both team materials are the same sandal asset, so the team does not change how
                // this part looks.
                proj.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Wilnyl_sandals_brown"];
                proj.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Wilnyl_sandals_brown"];
                // One copy of the tongue material fills every slot. The inner loop only counts the
                // existing slots, so a renderer with three slots gets three references to this one
                // material.
                Material tongueMat = new Material((Material)SLMALoader.SDic["materials"]["M_SnakeHat_Tongue"]);
                foreach(MeshRenderer o in proj.GetComponentsInChildren<MeshRenderer>())
                {
                    List<Material> tongueMaterials = new List<Material>();
                    foreach(Material slot in o.materials)
                        tongueMaterials.Add(tongueMat);
                    o.materials = tongueMaterials.ToArray();
                }
                // This walks a fixed path: the first child, then its second and third children,
                // then their first and second children; every index must exist. These lines run
                // after the tongue loop, so the Eye and EyeBlack materials replace the tongue
                // material on those renderers.
                proj.transform.GetChild(0).gameObject.transform.GetChild(1).transform.GetChild(0).gameObject.GetComponentInChildren<MeshRenderer>().material = (Material)SLMALoader.SDic["materials"]["Eye"];
                proj.transform.GetChild(0).gameObject.transform.GetChild(1).transform.GetChild(1).gameObject.GetComponentInChildren<MeshRenderer>().material = (Material)SLMALoader.SDic["materials"]["EyeBlack"];
                proj.transform.GetChild(0).gameObject.transform.GetChild(2).transform.GetChild(0).gameObject.GetComponentInChildren<MeshRenderer>().material = (Material)SLMALoader.SDic["materials"]["Eye"];
                proj.transform.GetChild(0).gameObject.transform.GetChild(2).transform.GetChild(1).gameObject.GetComponentInChildren<MeshRenderer>().material = (Material)SLMALoader.SDic["materials"]["EyeBlack"];
            }
            if (proj == UPool.MyPool.GetObject("P_GaiaSpirit"))
            {
                // Mid must be a direct child of the root, and Cp_artemisarrow_001 a direct child
                // of Mid.
                proj.transform.FindChild("Mid").transform.FindChild("Cp_artemisarrow_001").gameObject.SetActive(false);
                proj.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                // TrackProjCustomized is added without a guard, with force at six times its
                // default. PlaySoundEffect and ProjectileSound both use the FanBlow sound.
                proj.AddComponent<TrackProjCustomized>().force *= 6;
                proj.AddComponent<PlaySoundEffect>().SoundRef = "Effects/FanBlow";
                proj.GetComponentInChildren<ProjectileSound>().SoundRef = "Effects/FanBlow";
                // Two RotationSpeedy components are added to the root, each with constantValue 3.
                proj.AddComponent<RotationSpeedy>().constantValue = 3f;
                proj.GetComponentInChildren<RotationSpeedy>().id = 0;
                proj.AddComponent<RotationSpeedy>().constantValue = 3f;
                proj.GetComponentInChildren<RotationSpeedy>().id = 1;
                // Index 0 is the first particle system found, and at least one must exist. It
                // lives 4 seconds at a size of 0.03.
                proj.GetComponentsInChildren<ParticleSystem>()[0].startLifetime = 4f;
                proj.GetComponentsInChildren<ParticleSystem>()[0].startSize = 0.03f;
                // The explosions are scaled rather than set: damage 100 becomes 90, and force 50
                // becomes 35.
                foreach (Explosion explosion in proj.GetComponentsInChildren<Explosion>())
                {
                    explosion.damage = explosion.damage * 0.9f;
                    explosion.force = explosion.force * 0.7f;
                }
            }
            if (proj == UPool.MyPool.GetObject("P_GlacialCore"))
            {
                // The scale compounds per call, and the new tracker's force is six times its
                // default.
                proj.transform.localScale *= 3.5f;
                proj.AddComponent<TrackProjCustomized>().force *= 6f;
                // ProjectileHitAddEffectWithSize must already be in the prefab. It ignores armour
                // and applies the UnitEffectBase found under Eff_GlacingFreeze.
                proj.GetComponentInChildren<ProjectileHitAddEffectWithSize>().ignoreArmor = true;
                proj.GetComponentInChildren<ProjectileHitAddEffectWithSize>().EffectPrefab = UPool.MyPool.GetObject("Eff_GlacingFreeze").GetComponentInChildren<UnitEffectBase>();
            }
            if (proj == UPool.MyPool.GetObject("P_BulletFarmer"))
            {
                // The scale compounds per call (3.4, then 11.56).
                proj.transform.localScale *= 3.4f;
                projhit.ignoreTeamMates = true;
                projhit.stopAditionalHitsOnArmor = false;
                projhit.allowRepeat = true;
                projhit.destroyOnHit = false;
                projhit.shakeAmount *= 2f;
                // Multiplying by zero leaves force at 0 for any finite starting value.
                projhit.force *= 0f;
                projhit.damage = 200f;
                PierceCrease pierce = null;
                if (!proj.TryGetComponent<PierceCrease>(out pierce))
                    proj.AddComponent<PierceCrease>();
                ParticleSizeBasedDamage sizeDamage = null;
                if (!proj.TryGetComponent<ParticleSizeBasedDamage>(out sizeDamage))
                    proj.AddComponent<ParticleSizeBasedDamage>();
                RotationSpeedy rotationSpeedy = null;
                // Everything tied to the rotation runs only when the root has no RotationSpeedy
                // yet, so the fifth particle system's lifetime, scale (times 3.2) and speed (times
                // 0.04) change once rather than compounding. Index 4 requires at least five
                // particle systems.
                if (!proj.TryGetComponent<RotationSpeedy>(out rotationSpeedy))
                {
                    proj.AddComponent<RotationSpeedy>().constantValue = 7500f;
                    proj.GetComponentInChildren<RotationSpeedy>().id = 4;
                    proj.GetComponentsInChildren<ParticleSystem>()[4].startLifetime = 10f;
                    proj.GetComponentsInChildren<ParticleSystem>()[4].transform.localScale *= 3.2f;
                    proj.GetComponentsInChildren<ParticleSystem>()[4].startSpeed *= 0.04f;
                }
                // Every renderer's own material instances are darkened to (0.2, 0.2, 0.2).
                foreach (Renderer rr in proj.GetComponentsInChildren<Renderer>())
                {
                    foreach (Material m in rr.materials)
                        m.color = new Color(0.2f, 0.2f, 0.2f);
                }
                // Only billboard-mode particle renderers are tinted. Their colour has an alpha of
                // 1.2, above the usual 1.
                foreach (ParticleSystemRenderer par in proj.GetComponentsInChildren<ParticleSystemRenderer>())
                    if (par.renderMode == ParticleSystemRenderMode.Billboard)
                        par.material.color = new Color(0.4f, 0.2f, 0.2f, 1.2f);
            }
            if (proj == UPool.MyPool.GetObject("P_SongOfVictory"))
            {
                // Force keeps 80 percent of its prefab value, and damage is set to 100.
                projhit.force *= 0.8f;
                projhit.damage = 100;
                projhit.canHitOrgUnit = false;
                projhit.destroyOnRefect = false;
                projhit.SoundRef = "Effects/Explosion";
                projhit.blockPoweredNeeded = float.PositiveInfinity;
                proj.AddComponent<LoopHandler>();
                // A new AudioSource on the root is passed to SLMA.s.DeepCopyOf together with the
                // Banjo weapon's first AudioSource. The lines after it then tune volume, priority,
                // range and bypasses, and replace the clip with the bundle's GuitarSoloProj.
                SLMA.s.DeepCopyOf<AudioSource>(proj.AddComponent<AudioSource>(), ((GameObject)SLMALoader.SDic["weapons"]["Banjo"]).GetComponentInChildren<AudioSource>());
                proj.GetComponentInChildren<AudioSource>().volume = 0.2f;
                proj.GetComponentInChildren<AudioSource>().pitch = 1f;
                // In Unity, AudioSource priority 0 is the most important, so this source is the
                // last to be dropped when voices run short.
                proj.GetComponentInChildren<AudioSource>().priority = 0;
                proj.GetComponentInChildren<AudioSource>().maxDistance *= 2;
                proj.GetComponentInChildren<AudioSource>().bypassEffects = true;
                proj.GetComponentInChildren<AudioSource>().bypassReverbZones = true;
                proj.GetComponentInChildren<AudioSource>().bypassListenerEffects = true;
                proj.GetComponentInChildren<AudioSource>().clip = UManager.Utility.LoadBundleAudioClip("GuitarSoloProj");
                // A purple point light is added on the root with range 6.2 and intensity 5.
                proj.AddComponent<Light>().range = 6.2f;
                proj.GetComponentInChildren<Light>().color = new Color(0.6f, 0f, 0.6f);
                proj.GetComponentInChildren<Light>().intensity = 5f;
                // RaycastTrail and ChainLightning must already exist in the prefab. The trail
                // radius doubles from its current value.
                proj.GetComponentInChildren<RaycastTrail>().radius *= 2f;
                proj.GetComponentInChildren<RaycastTrail>().ignoredFrames = 2;
                proj.GetComponentInChildren<RaycastTrail>().ignoreArmor = true;
                proj.GetComponentInChildren<RaycastTrail>().useSphereCastOnUnits = true;
                proj.GetComponentInChildren<ChainLightning>().spawnMore = true;
                proj.GetComponentInChildren<ChainLightning>().onlyTargetAlive = false;
                proj.GetComponentInChildren<ChainLightning>().disableIfNoTarget = false;
                // This hides the first MeshRenderer's GameObject and everything under it.
                proj.GetComponentInChildren<MeshRenderer>().gameObject.SetActive(false);
                proj.GetComponentInChildren<ProjectileSound>().SoundRef = "Effects/Explosion";
                ProjectileHitAddEffect hitEffect = null;
                // Both the hit and the explosion use the DamageOverTimeEffect found under the
                // pool's Eff_BeeBooBeep object.
                if (!proj.TryGetComponent<ProjectileHitAddEffect>(out hitEffect))
                    proj.AddComponent<ProjectileHitAddEffect>().EffectPrefab = UPool.MyPool.GetObject("Eff_BeeBooBeep").GetComponentInChildren<DamageOverTimeEffect>();
                AddObjectEffect noteEffect = null;
                // This checks the first Explosion's own GameObject, not the root, for an existing
                // AddObjectEffect.
                if (!proj.GetComponentInChildren<Explosion>().gameObject.TryGetComponent<AddObjectEffect>(out noteEffect))
                    proj.GetComponentInChildren<Explosion>().gameObject.AddComponent<AddObjectEffect>().EffectPrefab = UPool.MyPool.GetObject("Eff_BeeBooBeep").GetComponentInChildren<DamageOverTimeEffect>();
                // A copy of the Note material with an alpha of 2. It is later given to every
                // particle renderer, including their trails.
                Material label = new Material((Material)SLMALoader.SDic["materials"]["Note"]);
                label.color = new Color(0.7f, 0f, 0.7f, 2f);
                // This loop runs before the root ParticleSystem below is added, so the rate
                // changer set to 10 goes only to the prefab's own systems. Their start speed
                // triples, and a gravity modifier of -0.6 makes them rise.
                foreach (ParticleSystem par in proj.GetComponentsInChildren<ParticleSystem>())
                {
                    par.startColor = new Color(0.7f, 0f, 0.6f, 2f);
                    par.startSpeed *= 3f;
                    par.gravityModifier = -0.6f;
                    par.gameObject.AddComponent<ParticleEmmisionRateChanger>().rate = 10f;
                }
                // A new root ParticleSystem is passed to SLMA.s.DeepCopyOf with p_CandleFire's
                // first system. The lines after it reach that root system, because the root is
                // searched first, and give it its own rate changer at 2.
                SLMA.s.DeepCopyOf<ParticleSystem>(proj.AddComponent<ParticleSystem>(), ((GameObject)SLMALoader.SDic["projectiles"]["p_CandleFire"]).GetComponentInChildren<ParticleSystem>());
                proj.GetComponentInChildren<ParticleSystem>().gameObject.AddComponent<ParticleEmmisionRateChanger>().rate = 2f;
                proj.GetComponentInChildren<ParticleSystem>().startSize = 1f;
                proj.GetComponentInChildren<ParticleSystem>().startLifetime = 1f;
                // A negative start speed sends these particles slightly against their emit
                // direction.
                proj.GetComponentInChildren<ParticleSystem>().startSpeed = -0.1f;
                // This covers every particle renderer, including the root one just added,
                // switching all of them to stretched rendering.
                foreach (ParticleSystemRenderer par in proj.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    par.material = label;
                    par.trailMaterial = label;
                    par.renderMode = ParticleSystemRenderMode.Stretch;
                }
            }
            if (proj == UPool.MyPool.GetObject("P_GiantSoulSwordcast"))
            {
                ProjectileHitAddEffect hitEffect = null;
                // The hit effect comes from the "effects" category's 2_E_CandleFirePush, not from
                // the pool, and is set only when the root has none.
                if (!proj.TryGetComponent<ProjectileHitAddEffect>(out hitEffect))
                    proj.AddComponent<ProjectileHitAddEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["2_E_CandleFirePush"]).GetComponentInChildren<UnitEffectBase>();
                Outline outline = null;
                // The outline colour, mode and width are written only when the Outline is created
                // here.
                if (!proj.TryGetComponent<Outline>(out outline))
                {
                    proj.AddComponent<Outline>().OutlineColor = new Color(0f, 1f, 2f, 2f);
                    proj.GetComponentInChildren<Outline>().OutlineMode = Outline.Mode.OutlineVisible;
                    proj.GetComponentInChildren<Outline>().OutlineWidth = 6f;
                }
                // The scale compounds per call (7, then 49). The hit values that follow mix
                // absolute settings with a fourfold force.
                proj.transform.localScale *= 7f;
                projhit.blockPoweredNeeded = 5f;
                projhit.damage = 400f;
                projhit.force *= 4f;
                projhit.shakeAmount = 120f;
                projhit.SoundRef = "Effects/VoidMonarchBigExplosion";
                // This replaces any spawn list with a single entry holding the pool's
                // E_GroundSoulSword object.
                projhit.objectsToSpawn = new ObjectToSpawn[] { new ObjectToSpawn() { objectToSpawn = UPool.MyPool.GetObject("E_GroundSoulSword") } };
                // The negative y scale mirrors the sword mesh on its local y axis. The mesh is
                // shrunk to 0.075 and raised 0.8.
                Vector3 scale = new Vector3(0.075f, -0.075f, 0.075f);
                Vector3 pos = new Vector3(0f, 0.8f, 0f);
                // A transparent Standard material set up the same way as the soul material, pale
                // cyan at alpha 0.2.
                Material trailMat = new Material(Shader.Find("Standard"));
                trailMat.color = new Color(0.6f, 0.95f, 0.95f, 0.2f);
                trailMat.SetOverrideTag("RenderType", "Transparent");
                trailMat.SetFloat("_Mode", 3f);
                trailMat.SetInt("_SrcBlend", 5);
                trailMat.SetInt("_DstBlend", 10);
                trailMat.EnableKeyword("_ALPHABLEND_ON");
                trailMat.renderQueue = 3000;
                // One three-slot array is given to every renderer present at this point, including
                // any particle or trail renderers. Trails are switched to trailMat afterwards.
                Material[] materials = new Material[] { (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"], (Material)SLMALoader.SDic["materials"]["Glow_Blue"], (Material)SLMALoader.SDic["materials"]["M_Ancient_Ballista_Metal005"] };
                foreach (Renderer o in proj.GetComponentsInChildren<Renderer>())
                    o.materials = materials;
                // Anim must be a direct child of the root and cp_swordcaster_sword002 a direct
                // child of Anim. Every mesh under it becomes the KingSword LOD0 mesh.
                foreach (MeshFilter sword in proj.transform.FindChild("Anim").gameObject.transform.FindChild("cp_swordcaster_sword002").gameObject.GetComponentsInChildren<MeshFilter>())
                {
                    sword.mesh = ((GameObject)SLMALoader.SDic["weapons"]["KingSword"]).transform.FindChild("CP_Crusader_King_Sword").gameObject.transform.FindChild("LOD0").gameObject.GetComponentInChildren<MeshFilter>().mesh;
                    sword.gameObject.transform.localScale = scale;
                    sword.gameObject.transform.localPosition = pos;
                }
                // New trails are added on the root, on Anim and on the sword object. Each is
                // passed to SLMA.s.DeepCopyOf with the first trail of Leg_SuperBoxer_W.
                SLMA.s.DeepCopyOf<TrailRenderer>(proj.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(proj.transform.FindChild("Anim").gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(proj.transform.FindChild("Anim").gameObject.transform.FindChild("cp_swordcaster_sword002").gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                // This loop covers those three trails and any the prefab had: each gets trailMat,
                // and a width multiplier of 0.5 becomes 1.05.
                foreach (TrailRenderer trail in proj.GetComponentsInChildren<TrailRenderer>())
                {
                    trail.material = trailMat;
                    trail.widthMultiplier *= 2.1f;
                }
            }
            if (proj == UPool.MyPool.GetObject("P_ElvenBouncyFruit"))
            {
                proj.transform.localScale *= 0.76f;
                // Damage and the allowed hit count scale the prefab values: 100 damage becomes
                // 140, and 2 allowed hits become 20.
                projhit.damage *= 1.4f;
                projhit.allowRepeat = true;
                projhit.allowedHits *= 10;
                foreach (Renderer ren in proj.GetComponentsInChildren<Renderer>())
                {
                    // Changing the returned instances recolours every slot of each renderer to an
                    // olive (0.4, 0.4, 0.2).
                    Material[] fruitMaterials = ren.materials;
                    for (int i = 0; i < fruitMaterials.Length; i++)
                        fruitMaterials[i].color = new Color(0.4f, 0.4f, 0.2f);
                }
                foreach (RemoveAfterSeconds remover in proj.GetComponentsInChildren<RemoveAfterSeconds>())
                {
                    // seconds is first set to 10 and then multiplied, so it ends at 100 whatever
                    // the prefab held. extraRandom, however, is scaled from its prefab value.
                    remover.seconds = 10;
                    remover.seconds *= 10;
                    remover.extraRandom *= 10;
                }
                foreach (ProjectileBounce bounce in proj.GetComponentsInChildren<ProjectileBounce>())
                {
                    // The bounces scale from the prefab values: a range of 2 to 4 becomes 3 to 10,
                    // and the minimum velocity rises by 2.5 times.
                    bounce.maxBounce *= 2.5f;
                    bounce.minBounce *= 1.5f;
                    bounce.minVel *= 2.5f;
                }
            }
            if (proj == UPool.MyPool.GetObject("P_AcidDroplet"))
            {
                foreach (Renderer ren in proj.GetComponentsInChildren<Renderer>())
                {
                    foreach (Material m in ren.materials)
                        m.color = new Color(0f, 2f, 0f);
                }
                // Force keeps a tenth of its prefab value. The spawn list is replaced with just
                // the pool's E_AcidSplash.
                projhit.force *= 0.1f;
                projhit.damage = 250f;
                projhit.objectsToSpawn = new ObjectToSpawn[] { new ObjectToSpawn() { objectToSpawn = UPool.MyPool.GetObject("E_AcidSplash") } };
                // ProjectileHitAddEffect must already be in the prefab. It takes the
                // UnitEffectBase found under Eff_TurnToSlime.
                proj.GetComponentInChildren<ProjectileHitAddEffect>().EffectPrefab = UPool.MyPool.GetObject("Eff_TurnToSlime").GetComponentInChildren<UnitEffectBase>();
            }
            if (proj == UPool.MyPool.GetObject("P_RumblingBomb"))
            {
                // The scale compounds per call (5, then 25).
                proj.transform.localScale *= 5f;
                foreach (RemoveAfterSeconds remover in proj.GetComponentsInChildren<RemoveAfterSeconds>())
                {
                    // seconds ends at 10000, from 100 times 100, while extraRandom is scaled a
                    // hundredfold from its prefab value.
                    remover.seconds = 100;
                    remover.seconds *= 100;
                    remover.extraRandom *= 100;
                }
                foreach (ProjectileBounce bounce in proj.GetComponentsInChildren<ProjectileBounce>())
                {
                    // The bounces scale: a range of 2 to 4 becomes 2.6 to 8, and the minimum
                    // velocity rises by 1.2 times.
                    bounce.maxBounce *= 2;
                    bounce.minBounce *= 1.3f;
                    bounce.minVel *= 1.2f;
                }
                // This covers every ProjectileHit in the hierarchy, not just projhit, multiplying
                // each one's allowed hits by four.
                foreach (ProjectileHit project in proj.GetComponentsInChildren<ProjectileHit>())
                {
                    project.allowedHits *= 4;
                    project.allowRepeat = true;
                }
                // The spawn list is replaced with two entries, in order: the cannon bomb explosion
                // from SDic, then the pool's E_BombSpark.
                projhit.objectsToSpawn = new ObjectToSpawn[] { new ObjectToSpawn() { objectToSpawn = (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionBombCannon"] }, new ObjectToSpawn() { objectToSpawn = UPool.MyPool.GetObject("E_BombSpark") } };
            }
            if (proj == UPool.MyPool.GetObject("P_VitalPoison_Arrow"))
            {
                // The scale compounds per call, and the renderers are tinted a muted green (0.2,
                // 0.5, 0.2).
                proj.transform.localScale *= 1.1f;
                foreach (Renderer ren in proj.GetComponentsInChildren<Renderer>())
                {
                    // The edits here recolour every material slot of each renderer.
                    Material[] arrowMaterials = ren.materials;
                    for (int i = 0; i < arrowMaterials.Length; i++)
                        arrowMaterials[i].color = new Color(0.2f, 0.5f, 0.2f);
                }
                ProjectileHitAddEffect hitEffect = null;
                // The blowdart effect from the "effects" category is used only when the root has
                // no ProjectileHitAddEffect.
                if (!proj.TryGetComponent<ProjectileHitAddEffect>(out hitEffect))
                    proj.AddComponent<ProjectileHitAddEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_Blowdart"]).GetComponentInChildren<UnitEffectBase>();
            }
            if (proj == UPool.MyPool.GetObject("P_Hellfox_Bullet"))
            {
                // The light is added on the root, so GetComponentInChildren reaches it for range,
                // colour and intensity. Its red component of 2.5 lies above 1.
                proj.AddComponent<Light>();
                proj.GetComponentInChildren<Light>().range = 2.2f;
                proj.GetComponentInChildren<Light>().color = new Color(2.5f, 1.3f, 1f);
                proj.GetComponentInChildren<Light>().intensity = 10f;
                // ProjectileHitAddEffect is added without a presence check. It uses the
                // UnitEffectBase found under Eff_FireChaos.
                proj.AddComponent<ProjectileHitAddEffect>().EffectPrefab = UPool.MyPool.GetObject("Eff_FireChaos").GetComponentInChildren<UnitEffectBase>();
                proj.transform.localScale *= 1.3f;
                projhit.destroyOnHit = true;
                projhit.force *= 1.2f;
                // Damage is scaled, so 100 becomes 60, while blockPoweredNeeded is set absolutely
                // to 1.
                projhit.damage *= 0.6f;
                projhit.shakeAmount *= 1.2f;
                projhit.SoundRef = "Misc Hits/GatlingGun";
                projhit.blockPoweredNeeded = 1f;
                // Every renderer's own material instances are set to a bright orange (3, 1.5, 0).
                foreach (Renderer rr in proj.GetComponentsInChildren<Renderer>())
                {
                    foreach (Material m in rr.materials)
                        m.color = new Color(3f, 1.5f, 0f);
                }
            }
            if (proj == UPool.MyPool.GetObject("P_BrewedElementalPotion"))
            {
                // The scale doubles per call. RandomPotions is added without a presence check.
                proj.transform.localScale *= 2;
                projhit.force *= 1.1f;
                projhit.destroyOnHit = true;
                projhit.destroyOnRefect = true;
                proj.AddComponent<RandomPotions>();
            }
            if (proj == UPool.MyPool.GetObject("P_GrappleHook"))
            {
                // All three removals are deferred to the end of the frame, like every Unity
                // Destroy. GrappleStick is added only when the root lacks one.
                UnityEngine.Object.Destroy(proj.GetComponentInChildren<AudioSource>());
                UnityEngine.Object.Destroy(proj.GetComponentInChildren<PullStick>());
                UnityEngine.Object.Destroy(proj.GetComponentInChildren<HarpoonLoop>());
                GrappleStick grapple = null;
                if (!proj.TryGetComponent<GrappleStick>(out grapple))
                    proj.AddComponent<GrappleStick>();
                // The first RemoveAfterSeconds found must exist, and it is given 5 seconds.
                proj.GetComponentInChildren<RemoveAfterSeconds>().seconds = 5f;
                foreach (MeshFilter hook in proj.GetComponentsInChildren<MeshFilter>())
                {
                    // Each hook mesh becomes the first mesh of P_Skewer, using that prefab's
                    // renderer materials. It is shrunk to 0.05, pushed 0.1 forward, and rotated 90
                    // on z and -90 on y.
                    hook.mesh = ((GameObject)SLMALoader.SDic["projectiles"]["P_Skewer"]).GetComponentInChildren<MeshFilter>().mesh;
                    hook.gameObject.GetComponentInChildren<MeshRenderer>().materials = ((GameObject)SLMALoader.SDic["projectiles"]["P_Skewer"]).GetComponentInChildren<MeshRenderer>().materials;
                    hook.gameObject.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
                    hook.gameObject.transform.localPosition = new Vector3(0f, 0f, 0.1f);
                    hook.gameObject.AddComponent<LocalRotationVector3>().zscale = 90f;
                    hook.gameObject.GetComponentInChildren<LocalRotationVector3>().yscale = -90f;
                }
            }
            if (proj == UPool.MyPool.GetObject("P_FishingHook"))
            {
                // PullStick and Rope must already exist in the prefab. An infinite maxDistance is
                // greater than every finite distance.
                proj.GetComponentInChildren<PullStick>().maxDistance = float.PositiveInfinity;
                proj.GetComponentInChildren<Rope>().lerpSpeed *= 1.2f;
                proj.GetComponentInChildren<Rope>().dragMultiplier = 1.2f;
                // The scale compounds per call, and damage keeps 40 percent of its prefab value,
                // so 100 becomes 40.
                proj.transform.localScale *= 0.6f;
                projhit.damage *= 0.4f;
            }
        }
    }
}
