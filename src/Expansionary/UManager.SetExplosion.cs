/*
 * Tunes pooled effect prefabs in place. SetExplosion takes one GameObject and compares it, name by
 * name, with objects returned by SLMA.UPool.MyPool.GetObject, then edits the one that matches. The
 * edits change damage, force, radius and team filters on Explosion components. They also restyle
 * particle systems and renderers with materials taken from SLMALoader.SDic, copied from it or
 * built on the Standard shader, and swap meshes and sounds. Every check is a separate if, not an
 * else-if, so an object named in a shared potion check (fire, ice, tree) gets the shared block
 * first and then its own. Additions guarded by TryGetComponent happen once, while multiplications
 * and unguarded AddComponent calls repeat on each call; a missing child or component throws and
 * ends the call early.
 */
using UnityEngine;
using AddonExpansionary;
using SLMA;
using System.Linq;
using Landfall.TABS;

namespace Expansionary
{
    public static partial class UManager
    {
        /// <summary>
        /// Adjusts a pooled effect prefab by name. Each block compares the object passed in with
        /// one named pool entry, so only that entry's blocks run, once for each call on it.
        /// </summary>
        public static void SetExplosion(GameObject explosion)
        {
            // The comparison uses Unity's overloaded == on objects, which for live objects is
            // identity. A block runs only when the argument is the very object GetObject returns
            // for that name, and testing continues with the later names either way.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_BubbleBurst"))
            {
                // GetComponentInChildren searches the GameObject itself first, then its children
                // depth first, and returns only the first match. If there is none it returns null
                // and this assignment throws, which ends the whole call before any later edits.
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/FanBlow";
                // GetComponentsInChildren without an includeInactive argument skips components on
                // inactive GameObjects. Particle systems already switched off are therefore left
                // with their prefab settings.
                foreach(ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    // The three-argument Color constructor sets alpha to 1, so these particles
                    // start opaque black.
                    ps.startColor = new Color(0f, 0f, 0f);
                    ps.startSpeed = 15f;
                    ps.startLifetime = 0.5f;
                    // A gravity modifier of 1 applies the full scene gravity to every particle of
                    // each system.
                    ps.gravityModifier = 1f;
                }
                // All Explosion components under the object get the same four values. Many blocks
                // further down use GetComponentInChildren<Explosion>() instead, which reaches only
                // the first one.
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.damage = 3.6f;
                    exp.force = 110f;
                    exp.radius = 3.5f;
                    exp.ignoreTeamMates = true;
                }
                // A one-line foreach: each DelayEvent found under the object has its delay
                // overwritten with 0, whatever the prefab held.
                foreach (DelayEvent de in explosion.GetComponentsInChildren<DelayEvent>()) de.delay = 0f;
            }
            if (explosion == SLMA.UPool.MyPool.GetObject("E_GreatHammer"))
            {
                // Object.Destroy is deferred to the end of the current frame, so the
                // AddObjectEffect still exists for the rest of this call. A call in a later frame
                // no longer finds it.
                Object.Destroy(explosion.GetComponentInChildren<AddObjectEffect>());
                // Only the first AddScreensShake found is changed; the amount is set outright, so
                // repeat calls leave it at 20.
                explosion.GetComponentInChildren<AddScreensShake>().amount = 20f;
                // Unlike the E_BubbleBurst block, ignoreTeamMates is set to false here. Force is
                // aimed with ForceDirection.ExplosionPosition at 1000.
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.forceDirection = Explosion.ForceDirection.ExplosionPosition;
                    exp.force = 1000f;
                    exp.radius = 4f;
                    exp.damage = 30f;
                    exp.ignoreTeamMates = false;
                }
                foreach (DelayEvent de in explosion.GetComponentsInChildren<DelayEvent>()) de.delay = 0f;
                // The array is filled once before the loop. Deactivating objects inside the loop
                // does not remove entries, so every system found at this moment is visited.
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                // Splits the particle systems by the name of their GameObject. A name containing
                // "Torus", for example "Torus (1)", is kept and retuned; every other system is
                // deactivated. string.Contains is ordinal and case-sensitive, so "torus" would not
                // match.
                for (int i = 0; i < pss.Length; i++) if(pss[i].gameObject.name.Contains("Torus"))
                    {
                        // A start delay of 0 makes the ring start emitting as soon as the system
                        // plays.
                        pss[i].startDelay = 0f;
                        pss[i].startLifetime = 1.2f;
                        // Color stores components above 1 as given, without clamping. Alpha 0.5
                        // gives the start color half opacity.
                        pss[i].startColor = new Color(2f, 2f, 2f, 0.5f);
                        // The 0.2 scale applies to the ring's own GameObject and its children
                        // only, not to the rest of the effect.
                        pss[i].gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                        // This AddComponent has no TryGetComponent guard. Each call on this prefab
                        // adds one more ChangeRotationVector to every Torus object; non-Torus
                        // objects are inactive by then and are skipped by later calls.
                        pss[i].gameObject.AddComponent<AddonExpansionary.ChangeRotationVector>();
                    }
                    else pss[i].gameObject.SetActive(false);
            }
            // A short block: the whole prefab is scaled up and every Explosion under it is given
            // the same damage and radius.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_F22DeathExplosion"))
            {
                // The scale is set, not multiplied, so any number of calls leaves it at 20 on each
                // axis.
                explosion.transform.localScale = new Vector3(20f, 20f, 20f);
                // Sets the first AddScreensShake to 30, the largest value used by any of the
                // ground punch blocks.
                explosion.GetComponentInChildren<AddScreensShake>().amount = 30f;
                // All Explosions are visited by index. Each one gets damage 200 and radius 20,
                // while force and team settings keep their prefab values.
                Explosion[] Explosions = explosion.GetComponentsInChildren<Explosion>();
                for (int i = 0; i < Explosions.Length; i++)
                {
                    Explosions[i].damage = 200f;
                    Explosions[i].radius = 20f;
                }
            }
            // Builds a single ground slam from a spell sequence prefab: one sequence instance, one
            // Explosion with large damage, and hand-shaped particles colored per team.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_BigGroundPunch"))
            {
                GoToGround goToGround;
                // The guard adds GoToGround and sets its mapMask only the first time. Later calls
                // keep the existing component and its mask. The mask is read from the
                // EvilBossSwing under the weapon stored as "Darkkingsword" in SLMALoader.SDic, and
                // the cast throws if that entry is not a GameObject.
                if (!explosion.TryGetComponent<GoToGround>(out goToGround)) explosion.AddComponent<GoToGround>().mapMask = ((GameObject)SLMALoader.SDic["weapons"]["Darkkingsword"]).GetComponentInChildren<EvilBossSwing>().mask;
                explosion.GetComponentInChildren<AddScreensShake>().amount = 10f;
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/GroundSlam";
                // With spacing 0, damageMultiplier 1 and distance 0 set below, the sequence stays
                // at one spot. The E_GroundPunchs block sets the same three fields to 30, 1.4 and
                // 30.
                explosion.GetComponentInChildren<SpellSequence>().spacing = 0f;
                explosion.GetComponentInChildren<SpellTarget>().damageMultiplier = 1f;
                explosion.GetComponentInChildren<SpellTarget>().distance = 0f;
                // Each GetComponentInChildren<Explosion>() call repeats the search and returns the
                // same first Explosion. These five lines therefore all edit one component, and any
                // further Explosion under the object keeps its prefab values.
                explosion.GetComponentInChildren<Explosion>().damage = 600f;
                explosion.GetComponentInChildren<Explosion>().force = 4000f;
                explosion.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.ExplosionPosition;
                explosion.GetComponentInChildren<Explosion>().radius = 5f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                // Builds a new one-element array from the first sequence instance. A sequence of,
                // for example, three instances is cut to one. An empty instances array would throw
                // IndexOutOfRangeException here.
                SpellSequenceInstance[] ssi = new SpellSequenceInstance[] { explosion.GetComponentInChildren<SpellSequence>().instances[0] };
                // The new array replaces the old reference. The dropped instances are no longer
                // reachable through this SpellSequence.
                explosion.GetComponentInChildren<SpellSequence>().instances = ssi;
                // new Material(source) copies the source. Recoloring the copy leaves the material
                // stored in SLMALoader.SDic unchanged for every other user.
                Material redEmissionParticleBallMat = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                redEmissionParticleBallMat.color = new Color(0.4f, 0f, 0f);
                Material blueEmissionParticleBallMat = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                blueEmissionParticleBallMat.color = new Color(0f, 0f, 0.4f);
                // These copies are made on every call. They are only handed out below when a
                // ParticleTeamColor is newly added, so on a repeat call they go unused.
                Material redTABSMat = new Material((Material)SLMALoader.SDic["materials"]["TABS_Red"]);
                Material blueTABSMat = new Material((Material)SLMALoader.SDic["materials"]["TABS_Blue"]);
                // Lower channels give muted tints; the red copy keeps 0.5 on red against 0.3 on
                // green and blue.
                redTABSMat.color = new Color(0.5f, 0.3f, 0.3f);
                blueTABSMat.color = new Color(0.3f, 0.3f, 0.5f);
                // Read once before the name split; the order of entries follows the hierarchy
                // depth first.
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                // Names are tested for "Big" first, so a name containing both "Big" and "Small"
                // takes the Big settings. A name with neither only gets a gravity modifier of 0.4
                // and keeps its size and particle cap.
                for (int i = 0; i < pss.Length; i++) if(pss[i].gameObject.name.Contains("Big"))
                    {
                        // One particle of size 200 for Big systems, against up to three of size
                        // 100 for Small ones below.
                        pss[i].startSize = 200f;
                        pss[i].maxParticles = 1;
                    }
                    else if(pss[i].gameObject.name.Contains("Small"))
                    {
                        pss[i].startSize = 100f;
                        pss[i].maxParticles = 3;
                    }
                    else pss[i].gravityModifier = 0.4f;
                // Each ParticleSystemRenderer sits on the GameObject of its ParticleSystem. The
                // same name tests used above therefore select the same objects here.
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < pssr.Length; i++)
                {
                    // ptc only serves as the out target for TryGetComponent; its value is never
                    // read.
                    ParticleTeamColor ptc;
                    if(pssr[i].gameObject.name.Contains("Big") || pssr[i].gameObject.name.Contains("Small"))
                    {
                        // LoadBundleGameObject is called once per matching renderer. The mesh of
                        // the first MeshFilter under "WobblithHand" becomes the particle mesh.
                        pssr[i].mesh = Utility.LoadBundleGameObject("WobblithHand").GetComponentInChildren<MeshFilter>().mesh;
                        // Only when the GameObject has no ParticleTeamColor yet. AddComponent
                        // returns the new component for redMat, and the following lines fetch it
                        // again with GetComponentInChildren, which checks the GameObject itself
                        // before its children and so reaches the component just added.
                        if (!pssr[i].gameObject.TryGetComponent<ParticleTeamColor>(out ptc))
                        {
                            pssr[i].gameObject.AddComponent<ParticleTeamColor>().redMat = redTABSMat;
                            pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().blueMat = blueTABSMat;
                            // Materials on, colors off for the hand particles; the Leaves branch
                            // below turns both on.
                            pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().useMaterial = true;
                            pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().useColor = false;
                        }
                    }
                    // A separate if, not an else. A name containing both "Big" and "Leaves"
                    // already got its ParticleTeamColor in the branch above, so the
                    // TryGetComponent test makes it skip this one.
                    if(pssr[i].gameObject.name.Contains("Leaves") && !pssr[i].gameObject.TryGetComponent<ParticleTeamColor>(out ptc))
                    {
                        pssr[i].gameObject.AddComponent<ParticleTeamColor>().redMat = redEmissionParticleBallMat;
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().blueMat = blueEmissionParticleBallMat;
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().useMaterial = true;
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().useColor = true;
                        // The red and blue colors copy the colors of the two emissive materials,
                        // 0.4 on the team's channel, so color and material stay in step.
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().redColor = redEmissionParticleBallMat.color;
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().blueColor = blueEmissionParticleBallMat.color;
                    }
                }
            }
            // Has the same shape as the E_BigGroundPunch block, with other numbers, its own sound
            // and different particle handling. Its instances array is not trimmed.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_GroundPunchs"))
            {
                GoToGround goToGround;
                // Guarded like the other ground punch: the GoToGround and its mask from
                // "Darkkingsword" are set only when the component is first added.
                if (!explosion.TryGetComponent<GoToGround>(out goToGround)) explosion.AddComponent<GoToGround>().mapMask = ((GameObject)SLMALoader.SDic["weapons"]["Darkkingsword"]).GetComponentInChildren<EvilBossSwing>().mask;
                explosion.GetComponentInChildren<AddScreensShake>().amount = 10f;
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/MinerExpl";
                // Spacing 30 and distance 30 replace the 0 and 0 used by the single ground punch;
                // damageMultiplier 1.4 is set beside them.
                explosion.GetComponentInChildren<SpellSequence>().spacing = 30f;
                explosion.GetComponentInChildren<SpellTarget>().damageMultiplier = 1.4f;
                explosion.GetComponentInChildren<SpellTarget>().distance = 30f;
                // As in the other ground punch, these lines all reach the first Explosion only,
                // here with damage 100, force 1000 and radius 4.
                explosion.GetComponentInChildren<Explosion>().damage = 100f;
                explosion.GetComponentInChildren<Explosion>().force = 1000f;
                explosion.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.ExplosionPosition;
                explosion.GetComponentInChildren<Explosion>().radius = 4f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                // The same four copied materials as in the other ground punch, again remade on
                // each call.
                Material redEmissionParticleBallMat = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                redEmissionParticleBallMat.color = new Color(0.4f, 0f, 0f);
                Material blueEmissionParticleBallMat = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                blueEmissionParticleBallMat.color = new Color(0f, 0f, 0.4f);
                Material redTABSMat = new Material((Material)SLMALoader.SDic["materials"]["TABS_Red"]);
                Material blueTABSMat = new Material((Material)SLMALoader.SDic["materials"]["TABS_Blue"]);
                redTABSMat.color = new Color(0.5f, 0.3f, 0.3f);
                blueTABSMat.color = new Color(0.3f, 0.3f, 0.5f);
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                // Here "Big" systems are deactivated instead of resized. Because the renderer
                // array below is gathered after this, their renderers are skipped. In practice
                // only "Small" objects reach the mesh and team color branch.
                for (int i = 0; i < pss.Length; i++) if(pss[i].gameObject.name.Contains("Big")) pss[i].gameObject.SetActive(false);
                    else if (pss[i].gameObject.name.Contains("Small")) pss[i].startSize = 50f;
                    else
                    {
                        // Systems whose names contain neither word are made small and fast: size
                        // 1, speed 200, gravity 0.4.
                        pss[i].startSize = 1f;
                        pss[i].startSpeed = 200f;
                        pss[i].gravityModifier = 0.4f;
                    }
                // Gathered after the Big objects were switched off, so they are missing from this
                // array.
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < pssr.Length; i++)
                {
                    ParticleTeamColor ptc;
                    if (pssr[i].gameObject.name.Contains("Big") || pssr[i].gameObject.name.Contains("Small"))
                    {
                        pssr[i].mesh = Utility.LoadBundleGameObject("WobblithHand").GetComponentInChildren<MeshFilter>().mesh;
                        // As in the other ground punch, the component is set up only when it is
                        // newly added. Repeat calls leave an existing ParticleTeamColor unchanged.
                        if (!pssr[i].gameObject.TryGetComponent<ParticleTeamColor>(out ptc))
                        {
                            pssr[i].gameObject.AddComponent<ParticleTeamColor>().redMat = redTABSMat;
                            pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().blueMat = blueTABSMat;
                            pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().useMaterial = true;
                            pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().useColor = false;
                        }
                    }
                    // Leaves renderers get the emissive copies with both material and color
                    // switching, exactly as in the other ground punch.
                    if (pssr[i].gameObject.name.Contains("Leaves") && !pssr[i].gameObject.TryGetComponent<ParticleTeamColor>(out ptc))
                    {
                        pssr[i].gameObject.AddComponent<ParticleTeamColor>().redMat = redEmissionParticleBallMat;
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().blueMat = blueEmissionParticleBallMat;
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().useMaterial = true;
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().useColor = true;
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().redColor = redEmissionParticleBallMat.color;
                        pssr[i].gameObject.GetComponentInChildren<ParticleTeamColor>().blueColor = blueEmissionParticleBallMat.color;
                    }
                }
            }
            // Turns the effect into a silent push. The sound component is removed, all Explosions
            // get wide, weak, repeated force, and the particles are restyled except Shockwave
            // objects, which are switched off.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_HumanoidGrowl"))
            {
                // Destroy is deferred to the end of the frame. The PlaySoundEffect is gone for
                // later calls, not for the rest of this one.
                Object.Destroy(explosion.GetComponentInChildren<PlaySoundEffect>());
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.forceDirection = Explosion.ForceDirection.ExplosionPosition;
                    // With forceOnlyOncePerRig false, force is no longer limited to once per rig.
                    // stopAttacksFor 1 is set in the same pass.
                    exp.forceOnlyOncePerRig = false;
                    exp.stopAttacksFor = 1f;
                    exp.force = 630f;
                    // Radius 80 is the widest in the method apart from Exp_IceAge, paired with
                    // damage of only 0.3.
                    exp.radius = 80f;
                    exp.damage = 0.3f;
                    exp.ignoreTeamMates = false;
                }
                // Both are copies, so the alpha 0.78 grey applied here does not change the shared
                // source materials.
                Material EmissiveParticleBallMat = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                EmissiveParticleBallMat.color = new Color(0.4f, 0.4f, 0.4f, 0.78f);
                Material TransparentMWobblithMat = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                TransparentMWobblithMat.color = new Color(0.4f, 0.4f, 0.4f, 0.78f);
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                // Every system whose name lacks "Shockwave" gets the same settings. Shockwave
                // systems are left as they are and deactivated in the renderer loop below.
                for (int i = 0; i < pss.Length; i++) if(!pss[i].gameObject.name.Contains("Shockwave"))
                    {
                        pss[i].startSize = 0.45f;
                        pss[i].startDelay = 0f;
                        pss[i].startSpeed = 23f;
                        // A negative gravity modifier of -0.4 makes the particles accelerate
                        // upward.
                        pss[i].gravityModifier = -0.4f;
                        pss[i].startLifetime = 0.4f;
                        // With World simulation space, emitted particles stay where they were
                        // emitted instead of moving with the GameObject.
                        pss[i].simulationSpace = ParticleSystemSimulationSpace.World;
                    }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < pssr.Length; i++)
                {
                    // The two tests are complementary, so each renderer either gets both copied
                    // materials or has its GameObject deactivated. The pssr array was filled
                    // before the loop, so deactivating does not shorten it.
                    if (!pssr[i].gameObject.name.Contains("Shockwave"))
                    {
                        pssr[i].material = EmissiveParticleBallMat;
                        pssr[i].trailMaterial = TransparentMWobblithMat;
                    }
                    if (pssr[i].gameObject.name.Contains("Shockwave")) pssr[i].gameObject.SetActive(false);
                }
            }
            // Turns an explosion into a harmless marker. A DisableParticleTrail is added once, the
            // Explosion and shake are removed, the sound is swapped, and every particle system
            // gets a small, short, bright burst.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_EffectImmunityIndication"))
            {
                DisableParticleTrail dpt;
                // Guarded so repeat calls do not add a second DisableParticleTrail to the root.
                if (!explosion.TryGetComponent<DisableParticleTrail>(out dpt)) explosion.AddComponent<DisableParticleTrail>();
                // Both removals are deferred to the end of the frame; nothing else in this block
                // touches either component.
                Object.Destroy(explosion.GetComponentInChildren<Explosion>());
                Object.Destroy(explosion.GetComponentInChildren<AddScreensShake>());
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/PriestHeal";
                // A copy of EmberBrighter recolored white. All renderers below share this one
                // copy.
                Material bright = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter"]);
                bright.color = new Color(1f, 1f, 1f);
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < pss.Length; i++)
                {
                    pss[i].startSize = 1f;
                    pss[i].startDelay = 0f;
                    pss[i].startSpeed = 10f;
                    // maxParticles 5 caps each system at five live particles.
                    pss[i].maxParticles = 5;
                    pss[i].gravityModifier = 1f;
                    pss[i].startLifetime = 0.8f;
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    // Every renderer, including Shockwave ones, is given the material first; only
                    // then are the Shockwave objects switched off.
                    pssr[i].material = bright;
                    if (pssr[i].gameObject.name.Contains("Shockwave")) pssr[i].gameObject.SetActive(false);
                }
            }
            // Built like the immunity marker but with no sound at all and a dark red, partly
            // transparent swirl material with a matching red trail.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_SelfDamageIndication"))
            {
                // All three removals are deferred to the end of the frame. The particle and
                // renderer edits below do not depend on them.
                Object.Destroy(explosion.GetComponentInChildren<Explosion>());
                Object.Destroy(explosion.GetComponentInChildren<AddScreensShake>());
                Object.Destroy(explosion.GetComponentInChildren<PlaySoundEffect>());
                Material METransparent = new Material(Shader.Find("Standard"));
                METransparent = new Material((Material)SLMALoader.SDic["materials"]["ExpotionSwirl"]);
                // Alpha 0.98 keeps the swirl almost opaque once alpha blending is turned on below.
                METransparent.color = new Color(0.3f, 0.11f, 0.11f, 0.98f);
                // These calls switch the copy to alpha blending: the RenderType tag, source factor
                // SrcAlpha, destination factor OneMinusSrcAlpha, the blend keyword and queue 3000.
                // With alpha 0.98 a pixel becomes 0.98 of the swirl color plus 0.02 of what lies
                // behind it.
                METransparent.SetOverrideTag("RenderType", "Transparent");
                METransparent.SetFloat("_Mode", 3);
                METransparent.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                METransparent.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                METransparent.EnableKeyword("_ALPHABLEND_ON");
                METransparent.renderQueue = 3000;
                Material redMat = new Material((Material)SLMALoader.SDic["materials"]["1 M_Tabs_Red"]);
                redMat.color = new Color(0.3f, 0.11f, 0.11f, 0.98f);
                // The shader is switched to Standard before the blend settings, so the _Mode,
                // blend factors and keyword below are set against Standard's properties.
                redMat.shader = Shader.Find("Standard");
                redMat.SetOverrideTag("RenderType", "Transparent");
                redMat.SetFloat("_Mode", 3);
                redMat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                redMat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                redMat.EnableKeyword("_ALPHABLEND_ON");
                redMat.renderQueue = 3000;
                // Every particle system, Shockwave ones included, gets the same values as in the
                // immunity marker; the Shockwave ones are switched off afterwards.
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < pss.Length; i++)
                {
                    pss[i].startSize = 1f;
                    pss[i].startDelay = 0f;
                    pss[i].startSpeed = 10f;
                    pss[i].maxParticles = 5;
                    pss[i].gravityModifier = 1f;
                    pss[i].startLifetime = 0.8f;
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < pssr.Length; i++)
                {
                    // Each renderer gets the swirl copy as material and the red copy as trail;
                    // Shockwave objects are then deactivated.
                    pssr[i].material = METransparent;
                    pssr[i].trailMaterial = redMat;
                    if (pssr[i].gameObject.name.Contains("Shockwave")) pssr[i].gameObject.SetActive(false);
                }
            }
            // Makes a short, faint cyan puff. The Explosion and the AddObjectEffect are removed,
            // the object shrinks away over one second, and the smoke renderers are hidden.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_Camouflage"))
            {
                Object.Destroy(explosion.GetComponentInChildren<Explosion>());
                Object.Destroy(explosion.GetComponentInChildren<AddObjectEffect>());
                // shrink true with seconds 1, both set outright, so repeat calls keep the same
                // one-second lifetime.
                explosion.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                explosion.GetComponentInChildren<RemoveAfterSeconds>().seconds = 1f;
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < pss.Length; i++)
                {
                    pss[i].startSize = 2f;
                    pss[i].startDelay = 0f;
                    pss[i].startLifetime = 0.25f;
                    // Alpha 0.1 makes the start color almost fully transparent.
                    pss[i].startColor = new Color(0.5f, 1f, 1f, 0.1f);
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    // A renderer whose name contains "Smoke" is hidden by disabling only the
                    // renderer. "Smoke (1)" matches both tests, so its renderer is disabled and
                    // its whole GameObject is also deactivated.
                    if (pssr[i].gameObject.name.Contains("Smoke")) pssr[i].enabled = false;
                    if (pssr[i].gameObject.name.Contains("Smoke (1)")) pssr[i].gameObject.SetActive(false);
                }
            }
            // Turns the effect into a looping, shrinking vortex. The three helper components are
            // added once under guards, event counters are removed, delays zeroed, rotation sped
            // up, and all Explosions get a negative force over a wide radius.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_WhirlpoolSummon"))
            {
                // shrink is set on the first RemoveAfterSeconds only; its seconds keep the prefab
                // value.
                explosion.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                PlaySoundLoop psl;
                // The sound loop is added and configured only when missing. Later calls keep the
                // volume 5, pitch 0.8 and 0.8 second spacing set the first time.
                if (!explosion.TryGetComponent<PlaySoundLoop>(out psl))
                {
                    explosion.AddComponent<PlaySoundLoop>().volume = 5f;
                    explosion.GetComponentInChildren<PlaySoundLoop>().pitch = 0.8f;
                    explosion.GetComponentInChildren<PlaySoundLoop>().delayPerSound = 0.8f;
                    explosion.GetComponentInChildren<PlaySoundLoop>().soundIndication = "UI/Swosh";
                }
                // animationSpeed 0.01 is set on the first CodeAnimation only.
                explosion.GetComponentInChildren<CodeAnimation>().animationSpeed = 0.01f;
                LoopExplosion le;
                // Both guards check the root only, so at most one LoopExplosion and one
                // LockRotation are ever added there. LockRotation is pointed at the explosion's
                // own GameObject.
                if (!explosion.TryGetComponent<LoopExplosion>(out le)) explosion.AddComponent<LoopExplosion>();
                LockRotation lr;
                if (!explosion.TryGetComponent<LockRotation>(out lr)) explosion.AddComponent<LockRotation>().objectToLock = explosion;
                // Every CountEvent is destroyed; the removal is deferred to the end of the frame,
                // and nothing later in this block reads them.
                foreach (CountEvent ce in explosion.GetComponentsInChildren<CountEvent>()) Object.Destroy(ce);
                foreach (DelayEvent de in explosion.GetComponentsInChildren<DelayEvent>()) de.delay = 0f;
                // Multiplied, so the rotation is 1.6 times faster than the prefab's.
                foreach (Rotate r in explosion.GetComponentsInChildren<Rotate>()) r.randomMultiplier *= 1.6f;
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    // The force is negative, -2000, unlike the positive forces in most blocks;
                    // radius 30 and damage 1 go with it.
                    exp.force = -2000f;
                    exp.radius = 30f;
                    exp.damage = 1f;
                    exp.ignoreTeamMates = true;
                }
                // A hard-coded path: the root must have a direct child "Tornado" with a direct
                // child "Particles (1)". If either is missing, FindChild returns null and
                // .gameObject throws NullReferenceException. The scale stretches x and z by 15 and
                // leaves y at 1.
                explosion.transform.FindChild("Tornado").gameObject.transform.FindChild("Particles (1)").gameObject.transform.localScale = new Vector3(15f, 1f, 15f);
                // The test is on the parent's name, not the system's own. A system sitting under a
                // "Spark" object, for example "BigSparks", gets scale 5 on every axis.
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>()) if (ps.gameObject.transform.parent.gameObject.name.Contains("Spark")) ps.gameObject.transform.localScale = new Vector3(5f, 5f, 5f);
                // A fresh Standard material rather than a copy. Its color has alpha 0.2, so with
                // the blend set below a trail pixel is 0.2 of this green plus 0.8 of the
                // background.
                Material METransparent = new Material(Shader.Find("Standard"));
                METransparent.color = new Color(0f, 0.3f, 0f, 0.2f);
                METransparent.SetOverrideTag("RenderType", "Transparent");
                METransparent.SetFloat("_Mode", 3);
                METransparent.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                METransparent.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                METransparent.EnableKeyword("_ALPHABLEND_ON");
                METransparent.renderQueue = 3000;
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < pssr.Length; i++)
                {
                    // Only Leaves renderers get EmberBrighter_Neon_Green, assigned directly from
                    // SDic without copying. Every renderer, Leaves or not, gets the transparent
                    // trail material.
                    if (pssr[i].gameObject.name.Contains("Leaves")) pssr[i].material = (Material)SLMALoader.SDic["materials"]["EmberBrighter_Neon_Green"];
                    pssr[i].trailMaterial = METransparent;
                }
            }
            // A looping, dragging wave. LoopExplosion and a quieter sound loop are added once, a
            // DragUnit is attached to the first Explosion's object, and the wave removes itself
            // after 1.1 seconds while shrinking.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_WaveDash"))
            {
                LoopExplosion le;
                if (!explosion.TryGetComponent<LoopExplosion>(out le)) explosion.AddComponent<LoopExplosion>();
                PlaySoundLoop psl;
                // Guarded like the whirlpool's loop, with volume 0.8, pitch 0.8, 1.2 second
                // spacing and the "Effects/Storm" sound.
                if (!explosion.TryGetComponent<PlaySoundLoop>(out psl))
                {
                    explosion.AddComponent<PlaySoundLoop>().volume = 0.8f;
                    explosion.GetComponentInChildren<PlaySoundLoop>().pitch = 0.8f;
                    explosion.GetComponentInChildren<PlaySoundLoop>().delayPerSound = 1.2f;
                    explosion.GetComponentInChildren<PlaySoundLoop>().soundIndication = "Effects/Storm";
                }
                DragUnit du;
                // The DragUnit goes on the GameObject of the first Explosion, not on the root, and
                // the guard checks that same object. A speed of 8 is set only when the component
                // is added.
                if (!explosion.GetComponentInChildren<Explosion>().gameObject.TryGetComponent<DragUnit>(out du)) explosion.GetComponentInChildren<Explosion>().gameObject.AddComponent<DragUnit>().speed = 8f;
                foreach (DelayEvent de in explosion.GetComponentsInChildren<DelayEvent>()) de.delay = 0f;
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.force = exp.force * 1f;
                    // Every Explosion gets damage 30 and ignores team mates.
                    exp.damage = 30f;
                    exp.ignoreTeamMates = true;
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < pssr.Length; i++)
                {
                    // As in the whirlpool: Leaves renderers get the shared neon material, and here
                    // every renderer also uses it, uncopied, as its trail.
                    if(pssr[i].gameObject.name.Contains("Leaves")) pssr[i].material = (Material)SLMALoader.SDic["materials"]["EmberBrighter_Neon_Green"];
                    pssr[i].trailMaterial = (Material)SLMALoader.SDic["materials"]["EmberBrighter_Neon_Green"];
                }
                // Lifetime and shrink are set outright on the first RemoveAfterSeconds, so repeat
                // calls give the same 1.1 seconds.
                explosion.GetComponentInChildren<RemoveAfterSeconds>().seconds = 1.1f;
                explosion.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
            }
            // Small, soft burst: the particle shape is changed to a sphere, the Explosions are
            // weakened, the particles drift slowly, and every renderer gets a shared white
            // material.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_MapUsed"))
            {
                // Unguarded AddComponent: each call on this prefab adds one more
                // ParticleShapeTypeChanger to the root.
                explosion.AddComponent<ParticleShapeTypeChanger>().shapeType = ParticleSystemShapeType.Sphere;
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.damage = 2f;
                    exp.force = 100f;
                    exp.radius = 2f;
                    exp.ignoreTeamMates = true;
                }
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startLifetime = 1f;
                    ps.gravityModifier = 0.1f;
                    ps.startSpeed = 10f;
                    // Scale is reset to 1, so any earlier scaling of these systems is undone on
                    // each call.
                    ps.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                }
                // The material comes straight from SDic without a copy, so every renderer shares
                // the one M_Western_white001.
                foreach (ParticleSystemRenderer pssr in explosion.GetComponentsInChildren<ParticleSystemRenderer>()) pssr.material = (Material)SLMALoader.SDic["materials"]["M_Western_white001"];
                // Multiplied, so each call cuts the first shake to 30 percent of its current
                // value. An amount of 10 becomes 3, and a second call makes it 0.9.
                explosion.GetComponentInChildren<AddScreensShake>().amount *= 0.3f;
            }
            // A lightning strike. Two helpers are added once, the light and line are recolored,
            // the first Explosion gets heavy fixed force, and particles under "T1" objects are
            // switched off.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_Ragnarok_Thunder"))
            {
                LocalRotationVector3 lrv3;
                // Added once, with xscale 90 set only when the component is created.
                if (!explosion.TryGetComponent<LocalRotationVector3>(out lrv3)) explosion.AddComponent<LocalRotationVector3>().xscale = 90f;
                ThunderChangeHeight tch;
                if (!explosion.TryGetComponent<ThunderChangeHeight>(out tch))
                {
                    // The height bounds of -60000 and 60000 are set only when ThunderChangeHeight
                    // is first added.
                    explosion.AddComponent<ThunderChangeHeight>().lowestY = -60000f;
                    explosion.GetComponentInChildren<ThunderChangeHeight>().highestY = 60000f;
                }
                // Range, intensity and color go to the first Light only. Its color has a blue
                // channel of 2 and alpha 2, kept unclamped by Color.
                explosion.GetComponentInChildren<Light>().range = 2f;
                explosion.GetComponentInChildren<Light>().intensity = 0.7f;
                explosion.GetComponentInChildren<Light>().color = new Color(0f, 1f, 2f, 2f);
                // All six settings reach the first Explosion only. randomForce false together with
                // force 8000 gives a fixed push, and stopAttacksFor is 2.
                explosion.GetComponentInChildren<Explosion>().radius = 4f;
                explosion.GetComponentInChildren<Explosion>().damage = 120f;
                explosion.GetComponentInChildren<Explosion>().force = 8000f;
                explosion.GetComponentInChildren<Explosion>().randomForce = false;
                explosion.GetComponentInChildren<Explosion>().stopAttacksFor = 2f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                // widthMultiplier scales the line's whole width curve by 2.5; both ends get the
                // same translucent cyan color.
                explosion.GetComponentInChildren<LineRenderer>().widthMultiplier = 2.5f;
                explosion.GetComponentInChildren<LineRenderer>().endColor = new Color(0f, 2f, 3f, 0.7f);
                explosion.GetComponentInChildren<LineRenderer>().startColor = new Color(0f, 2f, 3f, 0.7f);
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/HammerExplosion";
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                // The test is on the parent's name. Any system whose parent's name contains "T1"
                // is deactivated, while a system on the T1 object itself is not.
                for(int i = 0; i < pss.Length; i++) if(pss[i].gameObject.transform.parent.gameObject.name.Contains("T1")) pss[i].gameObject.SetActive(false);
            }
            // A slow spore cloud. One direct child is switched off, every remaining system gets
            // big, long-lived white particles, and every renderer uses a shared ColorParticle 2
            // material.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_SporeTransform"))
            {
                // FindChild looks only at direct children of the root; it returns null if
                // "BigSparks (3)" is absent, and the chained .gameObject then throws.
                explosion.transform.FindChild("BigSparks (3)").gameObject.SetActive(false);
                // Gathered after the deactivation, so the systems under BigSparks (3) are not in
                // this array and keep their settings.
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < pss.Length; i++)
                {
                    pss[i].startSize = 4f;
                    pss[i].startLifetime = 7f;
                    pss[i].startColor = new Color(1f, 1f, 1f);
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    // Both material and trail take the same shared SDic material, without copying.
                    pssr[i].material = (Material)SLMALoader.SDic["materials"]["ColorParticle 2"];
                    pssr[i].trailMaterial = (Material)SLMALoader.SDic["materials"]["ColorParticle 2"];
                }
            }
            // A harmless spore burst. It adds, once, an ExplosionAddEffect carrying the pool's
            // Eff_SporingEffect, zeroes the first Explosion's damage and gives it a light push,
            // and restyles the particles as fine grey streaks.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_SporesBlast"))
            {
                ExplosionAddEffect exae;
                // The effect prefab is the first UnitEffectBase under the pool object
                // "Eff_SporingEffect", and it is assigned only when the ExplosionAddEffect is
                // first added.
                if (!explosion.TryGetComponent<ExplosionAddEffect>(out exae)) explosion.AddComponent<ExplosionAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_SporingEffect").GetComponentInChildren<UnitEffectBase>();
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Gas";
                // A negative shake amount, -2, set outright.
                explosion.GetComponentInChildren<AddScreensShake>().amount = -2f;
                explosion.GetComponentInChildren<Explosion>().damage = 0f;
                explosion.GetComponentInChildren<Explosion>().force = 50f;
                explosion.GetComponentInChildren<Explosion>().radius = 5.5f;
                // ignoreTeamMates true and onlyTeamMates false are both set, so neither keeps a
                // prefab value.
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                explosion.GetComponentInChildren<Explosion>().onlyTeamMates = false;
                // A copied additive material in light grey, shared by all renderers below.
                Material grayMat = new Material((Material)SLMALoader.SDic["materials"]["AddativeParticleBall"]);
                grayMat.color = new Color(0.9f, 0.9f, 0.9f);
                foreach(ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startSize = 0.1f;
                    ps.startLifetime = 2f;
                    // emissionRate 100 makes each system emit up to 100 particles per second.
                    ps.emissionRate = 100f;
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    // Stretch mode draws each particle stretched along its motion, which suits the
                    // small 0.1 size set above.
                    pssr[i].renderMode = ParticleSystemRenderMode.Stretch;
                    pssr[i].material = grayMat;
                }
            }
            // A shield summon. The prefab is shrunk, its team coloring removed, and the Maceshield
            // mesh put on its MeshFilter with a transparent material and a new animator
            // controller. A collider matching that mesh and a rotation helper are added once.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_GuardianMagicShield"))
            {
                explosion.transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
                // Deferred destroy: SetTeamColorOnStart disappears at the end of the frame, so
                // later calls no longer find it.
                Object.Destroy(explosion.GetComponentInChildren<SetTeamColorOnStart>());
                Material transparentMat = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                transparentMat.color = new Color(2f, 2f, 1f, 0.1f);
                // Four references to the one transparent copy, so every material slot of the
                // renderer shares it. With color (2, 2, 1, 0.1) it is pale and nearly see-through.
                Material[] mates = new Material[] { transparentMat, transparentMat, transparentMat, transparentMat};
                // The ShieldController loaded from the bundle replaces the first Animator's
                // controller.
                explosion.GetComponentInChildren<Animator>().runtimeAnimatorController = Utility.LoadBundleController("ShieldController");
                // The mesh comes from the first MeshFilter under the "Maceshield" weapon in SDic.
                explosion.GetComponentInChildren<MeshFilter>().mesh = ((GameObject)SLMALoader.SDic["weapons"]["Maceshield"]).GetComponentInChildren<MeshFilter>().mesh;
                explosion.GetComponentInChildren<MeshRenderer>().materials = mates;
                explosion.GetComponentInChildren<MeshRenderer>().gameObject.transform.localScale = new Vector3(3f, 3f, 3f);
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Pharaoh";
                // E_Shockwave is switched on before the component searches below because
                // GetComponentsInChildren skips inactive objects. Its Explosions, DelayEvents and
                // RemoveAfterSeconds are then edited along with the rest, and the object is
                // switched off again afterwards.
                explosion.transform.FindChild("E_Shockwave").gameObject.SetActive(true);
                explosion.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.Vertical;
                explosion.GetComponentInChildren<AddScreensShake>().amount = 2f;
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.damage = 50f;
                    // Force 10000 with ignoreTeamMates true and onlyTeamMates false, set on every
                    // Explosion, including those under E_Shockwave.
                    exp.force = 10000f;
                    exp.onlyTeamMates = false;
                    exp.ignoreTeamMates = true;
                }
                // Every DelayEvent is destroyed, deferred to the end of the frame, instead of
                // having its delay zeroed.
                foreach (DelayEvent de in explosion.GetComponentsInChildren<DelayEvent>()) Object.Destroy(de);
                RemoveAfterSeconds[] rmas = explosion.GetComponentsInChildren<RemoveAfterSeconds>();
                for(int i = 0; i < rmas.Length; i++)
                {
                    // Every RemoveAfterSeconds, including those under E_Shockwave, gets four
                    // seconds and shrinks away.
                    rmas[i].seconds = 4f;
                    rmas[i].shrink = true;
                }
                // E_Shockwave is deactivated again, so it stays hidden while keeping the settings
                // just applied.
                explosion.transform.FindChild("E_Shockwave").gameObject.SetActive(false);
                LocalRotationVector3 lrv3;
                // Both additions depend on the MeshRenderer's GameObject lacking
                // LocalRotationVector3, so repeat calls add neither the rotation helper nor the
                // MeshCollider again.
                if (!explosion.GetComponentInChildren<MeshRenderer>().gameObject.TryGetComponent<LocalRotationVector3>(out lrv3))
                {
                    explosion.GetComponentInChildren<MeshRenderer>().gameObject.AddComponent<LocalRotationVector3>().yscale = 90f;
                    // The collider goes on the first MeshFilter's GameObject and uses the same
                    // Maceshield mesh that was assigned above, so its shape matches what is drawn.
                    explosion.GetComponentInChildren<MeshFilter>().gameObject.AddComponent<MeshCollider>().sharedMesh = ((GameObject)SLMALoader.SDic["weapons"]["Maceshield"]).GetComponentInChildren<MeshFilter>().mesh;
                }
            }
            // A large, long-lived blue puff: scaled by 5, kept for 50 seconds, with big fast
            // particles that live 15 seconds.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_SoulforgingPoof"))
            {
                explosion.transform.localScale = new Vector3(5f, 5f, 5f);
                // Seconds is set outright to 50 on the first RemoveAfterSeconds only.
                explosion.GetComponentInChildren<RemoveAfterSeconds>().seconds = 50f;
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < pss.Length; i++)
                {
                    pss[i].startSize = 4f;
                    pss[i].startSpeed = 50f;
                    pss[i].startLifetime = 15f;
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    // Material and trail both use the shared EmberBrighter_Blue from SDic, not a
                    // copy.
                    pssr[i].material = (Material)SLMALoader.SDic["materials"]["EmberBrighter_Blue"];
                    pssr[i].trailMaterial = (Material)SLMALoader.SDic["materials"]["EmberBrighter_Blue"];
                }
            }
            // Turns the effect into a small, invisible area that only reaches team mates and hands
            // out the pool's Eff_DivineHeal effect.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_ForestHealing"))
            {
                // Radius 0.8 and onlyTeamMates true go to the first Explosion only.
                explosion.GetComponentInChildren<Explosion>().radius = 0.8f;
                explosion.GetComponentInChildren<Explosion>().onlyTeamMates = true;
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Pharaoh";
                // The effect prefab is the first UnitEffectBase under the pool object
                // "Eff_DivineHeal".
                explosion.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_DivineHeal").GetComponentInChildren<UnitEffectBase>();
                // Every active particle system is deactivated, so the effect shows no particles.
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>()) ps.gameObject.SetActive(false);
            }
            // A grey, harmless smoke cloud: all Explosions are zeroed and every particle renderer
            // gets one translucent Standard material for both material and trail.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_RogueSmoke"))
            {
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Gas";
                // Alpha 0.8 with SrcAlpha and OneMinusSrcAlpha blending gives 0.8 of the grey plus
                // 0.2 of the background.
                Material transparentMat = new Material(Shader.Find("Standard"));
                transparentMat.color = new Color(0.5f, 0.5f, 0.5f, 0.8f);
                transparentMat.SetOverrideTag("RenderType", "Transparent");
                transparentMat.SetFloat("_Mode", 3);
                transparentMat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                transparentMat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                transparentMat.EnableKeyword("_ALPHABLEND_ON");
                transparentMat.renderQueue = 3000;
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    // Damage, force and radius are all zero on every Explosion.
                    exp.damage = 0f;
                    exp.force = 0f;
                    exp.radius = 0f;
                    exp.ignoreTeamMates = true;
                }
                foreach(Renderer r in explosion.GetComponentsInChildren<Renderer>())
                {
                    for (int i = 0; i < r.materials.Length; i++) r.materials[i] = transparentMat;
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    // Both slots get the one shared translucent material built above.
                    pssr[i].material = transparentMat;
                    pssr[i].trailMaterial = transparentMat;
                }
                // Start size 2.2 for every particle system, set outright.
                foreach(ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>()) ps.startSize = 2.2f;
            }
            // A fiery teleport swirl. Its Explosions get a negative force, every renderer's
            // materials are tinted red-orange, the maelstrom's start and continuous systems are
            // resized, two of them get rotation helpers, and the fog and fire objects are switched
            // off.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_Fire_Teleport"))
            {
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.damage = 6f;
                    // Force -200, negative like the whirlpool's, with damage 6 and radius 4.5.
                    exp.force = -200f;
                    exp.radius = 4.5f;
                    exp.ignoreTeamMates = true;
                }
                Renderer[] rs = explosion.GetComponentsInChildren<Renderer>();
                for(int i = 0; i < rs.Length; i++)
                {
                    // Renderer.materials hands back the renderer's own material instances, so
                    // tinting them does not change shared assets. (3, 1.2, 1) keeps red strongest,
                    // and values above 1 are stored unclamped.
                    for (int j = 0; j < rs[i].materials.Length; j++) rs[i].materials[j].color = new Color(3f, 1.2f, 1f);
                }
                // A fixed path through E_Shockwave, Mealstrom and Start; each FindChild looks at
                // direct children only, and a missing name makes the chained .gameObject throw.
                foreach (ParticleSystem ps in explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Start").gameObject.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startSize = 10f;
                    ps.startLifetime = 6f;
                    ps.startSpeed = 5f;
                }
                // RotationParticle is added to Embers and BigSparks (2) with no guard, so each
                // call adds another. The GetComponentInChildren that follows checks the object
                // itself first and so reaches a component on that same object.
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("Embers").gameObject.AddComponent<RotationParticle>().multiplier = 2f;
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("Embers").gameObject.GetComponentInChildren<RotationParticle>().id = 0;
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("BigSparks (2)").gameObject.AddComponent<RotationParticle>().multiplier = 2f;
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("BigSparks (2)").gameObject.GetComponentInChildren<RotationParticle>().id = 0;
                // Embers systems start at once, live 10 seconds and have size 2; BigSparks (2)
                // below only gets delay 0 and size 5.
                foreach (ParticleSystem ps in explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("Embers").gameObject.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startDelay = 0f;
                    ps.startLifetime = 10f;
                    ps.startSize = 2f;
                }
                foreach (ParticleSystem ps in explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("BigSparks (2)").gameObject.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startDelay = 0f;
                    ps.startSize = 5f;
                }
                // Fog Particle and both fire objects under Continous are deactivated; the same
                // three are switched off in the Exp_FireArena block.
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("Fog Particle").gameObject.SetActive(false);
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("Fire_New").gameObject.SetActive(false);
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("Fire_New (1)").gameObject.SetActive(false);
            }
            // A frightening shout. GoToGround and a low-pitched sound loop are added once, the
            // first Explosion keeps force but loses damage, the object lives six seconds, and
            // particles rise slowly in blue.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_Intimidation"))
            {
                GoToGround goToGround;
                if (!explosion.TryGetComponent<GoToGround>(out goToGround)) explosion.AddComponent<GoToGround>().mapMask = ((GameObject)SLMALoader.SDic["weapons"]["Darkkingsword"]).GetComponentInChildren<EvilBossSwing>().mask;
                PlaySoundLoop psl;
                if (!explosion.TryGetComponent<PlaySoundLoop>(out psl))
                {
                    explosion.AddComponent<PlaySoundLoop>().volume = 1f;
                    explosion.GetComponentInChildren<PlaySoundLoop>().pitch = 0.6f;
                    // delayPerSound is multiplied, unlike the other loops, which set it outright.
                    // Whatever value the new component starts with is cut to 60 percent, for
                    // example 1 becomes 0.6. It runs only when the component is first added.
                    explosion.GetComponentInChildren<PlaySoundLoop>().delayPerSound *= 0.6f;
                }
                explosion.GetComponentInChildren<Explosion>().damage = 0f;
                explosion.GetComponentInChildren<Explosion>().force = 300f;
                explosion.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                explosion.GetComponentInChildren<RemoveAfterSeconds>().seconds = 6f;
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Shout";
                // The first AddObjectEffect gets the first UnitEffectBase under the pool object
                // "Eff_Intimidation".
                explosion.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_Intimidation").GetComponentInChildren<UnitEffectBase>();
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    // A small negative gravity makes the particles drift upward over their 2.5
                    // second lifetime.
                    ps.gravityModifier = -0.1f;
                    ps.startLifetime = 2.5f;
                    ps.startColor = new Color(0f, 0f, 1f);
                }
                // new Material inside the loop gives each renderer its own copy of Glow_Blue, made
                // fresh on every call.
                foreach (ParticleSystemRenderer pssr in explosion.GetComponentsInChildren<ParticleSystemRenderer>()) pssr.material = new Material((Material)SLMALoader.SDic["materials"]["Glow_Blue"]);
            }
            // A white sky strike: a rotation helper and ThunderChangeHeight are added once, the
            // light, line and first Explosion are retuned, and all particle systems are switched
            // off.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_SkyStrike"))
            {
                RandomRotationLR rlr;
                // Both flags are set only when RandomRotationLR is first added.
                if(!explosion.TryGetComponent<RandomRotationLR>(out rlr))
                {
                    explosion.AddComponent<RandomRotationLR>().UseLocalRotation = true;
                    explosion.GetComponentInChildren<RandomRotationLR>().UseRotation = true;
                }
                explosion.GetComponentInChildren<Light>().range = 4f;
                explosion.GetComponentInChildren<Light>().intensity = 2f;
                explosion.GetComponentInChildren<Light>().color = new Color(1f, 1f, 1f, 0.5f);
                explosion.GetComponentInChildren<Explosion>().radius = 3.5f;
                explosion.GetComponentInChildren<Explosion>().damage = 120f;
                // Force 25000 with randomForce false and ForceDirection.ExplosionPosition, the
                // largest push set on this first Explosion's group of blocks after
                // Exp_CondensedEnergy.
                explosion.GetComponentInChildren<Explosion>().force = 25000f;
                explosion.GetComponentInChildren<Explosion>().randomForce = false;
                explosion.GetComponentInChildren<Explosion>().stopAttacksFor = 2f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                explosion.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.ExplosionPosition;
                // Multiplied, so the width is 1.6 times the prefab's.
                explosion.GetComponentInChildren<LineEffects>().currentWidth *= 1.6f;
                // Both ends are 8 wide and white, so the line has no taper or color change.
                explosion.GetComponentInChildren<LineRenderer>().endWidth = 8f;
                explosion.GetComponentInChildren<LineRenderer>().startWidth = 8f;
                explosion.GetComponentInChildren<LineRenderer>().endColor = new Color(1f, 1f, 1f);
                explosion.GetComponentInChildren<LineRenderer>().startColor = new Color(1f, 1f, 1f);
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Reap";
                // Every active particle system is deactivated; only the line, light and sound
                // remain visible or audible.
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>()) ps.gameObject.SetActive(false);
                ThunderChangeHeight tch;
                // Same bounds as the Ragnarok strike, set only when the component is first added.
                if (!explosion.TryGetComponent<ThunderChangeHeight>(out tch))
                {
                    explosion.AddComponent<ThunderChangeHeight>().lowestY = -60000f;
                    explosion.GetComponentInChildren<ThunderChangeHeight>().highestY = 60000f;
                }
            }
            // A dark red energy strike: the light, first Explosion and line are retuned, and a
            // fixed set of children under "Storm" is switched on or off by name.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_TrailedEnergy"))
            {
                explosion.GetComponentInChildren<Light>().range = 6f;
                explosion.GetComponentInChildren<Light>().intensity = 3f;
                explosion.GetComponentInChildren<Light>().color = new Color(0.3f, 0f, 0f);
                explosion.GetComponentInChildren<Explosion>().radius = 5.6f;
                explosion.GetComponentInChildren<Explosion>().damage = 100f;
                explosion.GetComponentInChildren<Explosion>().force = 8000f;
                explosion.GetComponentInChildren<Explosion>().forceDirection = Explosion.ForceDirection.ExplosionPosition;
                explosion.GetComponentInChildren<Explosion>().randomForce = false;
                explosion.GetComponentInChildren<Explosion>().stopAttacksFor = 1f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                // Multiplied, so each call halves the current width: 4 becomes 2, and a second
                // call makes it 1.
                explosion.GetComponentInChildren<LineEffects>().currentWidth *= 0.5f;
                explosion.GetComponentInChildren<LineRenderer>().endWidth = 3f;
                // The line widens from 2 at the start to 3 at the end and darkens from 0.3 red to
                // 0.1 red.
                explosion.GetComponentInChildren<LineRenderer>().startWidth = 2f;
                explosion.GetComponentInChildren<LineRenderer>().endColor = new Color(0.1f, 0f, 0f);
                explosion.GetComponentInChildren<LineRenderer>().startColor = new Color(0.3f, 0f, 0f);
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/HammerExplosion";
                // Each path must exist exactly as named. Storm, LineEffect, T1 and Expl are looked
                // up as direct children one level at a time, and a missing one makes the chain
                // throw.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T1").gameObject.transform.FindChild("Particle System (2)").gameObject.SetActive(false);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Particle System (2)").gameObject.SetActive(false);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Particle System (3)").gameObject.SetActive(false);
                // Pebbles is the only child switched on here; the others in this group are
                // switched off.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Pebbles").gameObject.SetActive(true);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Smoke").gameObject.SetActive(false);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Shockwave").gameObject.SetActive(false);
            }
            // A large red energy blast. The light, first Explosion and line are scaled up,
            // ThunderChangeHeight is added once, and named particle objects under "Storm" are
            // recolored red with copied materials.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_CondensedEnergy"))
            {
                // A red copy shared by both Shockwave renderers below, so those two draw with the
                // same material object.
                Material shockW = new Material((Material)SLMALoader.SDic["materials"]["LitCuttoffEmiss"]);
                shockW.color = new Color(1f, 0f, 0f, 0.8f);
                explosion.GetComponentInChildren<Light>().range = 30f;
                explosion.GetComponentInChildren<Light>().intensity = 12f;
                explosion.GetComponentInChildren<Light>().color = new Color(1f, 0f, 0f, 0.8f);
                explosion.GetComponentInChildren<Explosion>().radius = 14f;
                // Damage 800, radius 14 and force 35000 on the first Explosion, the largest values
                // in this method.
                explosion.GetComponentInChildren<Explosion>().damage = 800f;
                explosion.GetComponentInChildren<Explosion>().force = 35000f;
                explosion.GetComponentInChildren<Explosion>().randomForce = false;
                explosion.GetComponentInChildren<Explosion>().stopAttacksFor = 4f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                // Multiplied, so each call doubles the current width: 2 becomes 4, then 8.
                explosion.GetComponentInChildren<LineEffects>().currentWidth *= 2f;
                explosion.GetComponentInChildren<LineRenderer>().endWidth = 5f;
                explosion.GetComponentInChildren<LineRenderer>().startWidth = 15f;
                explosion.GetComponentInChildren<LineRenderer>().endColor = new Color(0.3f, 0f, 0f);
                explosion.GetComponentInChildren<LineRenderer>().startColor = new Color(0.9f, 0.1f, 0f);
                ThunderChangeHeight tch;
                // Unlike the two strikes above, no lowestY or highestY is set; the component keeps
                // its own defaults.
                if (!explosion.TryGetComponent<ThunderChangeHeight>(out tch)) explosion.AddComponent<ThunderChangeHeight>();
                // Each assignment to comment stores a label string. Later assignments overwrite
                // it, and nothing in this method reads it.
                comment = "=========================================== Particle System (2) ==========================================";
                // The four edits to "Particle System (2)" under LineEffect/T1 repeat the full path
                // lookup each time; the first ParticleSystem and renderer found there are changed.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T1").gameObject.transform.FindChild("Particle System (2)").gameObject.GetComponentInChildren<ParticleSystem>().startLifetime = 3f;
                // A gravity modifier of -1.5 makes these particles rise, over a three-second
                // lifetime.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T1").gameObject.transform.FindChild("Particle System (2)").gameObject.GetComponentInChildren<ParticleSystem>().gravityModifier = -1.5f;
                // Material and trail each get their own new copy of EmberBrighter_Red.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T1").gameObject.transform.FindChild("Particle System (2)").gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"]);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T1").gameObject.transform.FindChild("Particle System (2)").gameObject.GetComponentInChildren<ParticleSystemRenderer>().trailMaterial = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"]);
                comment = "=========================================== Shockwave ==========================================";
                // The Shockwave nested under that particle object takes the shared red copy and a
                // red start color with alpha 0.8.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T1").gameObject.transform.FindChild("Particle System (2)").gameObject.transform.FindChild("Shockwave").gameObject.GetComponentInChildren<ParticleSystem>().startColor = new Color(1f, 0f, 0f, 0.8f);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T1").gameObject.transform.FindChild("Particle System (2)").gameObject.transform.FindChild("Shockwave").gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = shockW;
                comment = "=========================================== Embers ==========================================";
                // Embers is switched on first because GetComponentInChildren only returns
                // components on active GameObjects. The two edits after it would otherwise find
                // nothing and throw.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Embers").gameObject.SetActive(true);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Embers").gameObject.GetComponentInChildren<ParticleSystem>().startColor = new Color(0.75f, 0f, 0f);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Embers").gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"]);
                comment = "=========================================== Particle System (2) ==========================================";
                // Each new Material call makes a separate copy of EmberBrighter_Red, so these
                // renderers share no material with each other.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Particle System (2)").gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"]);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Particle System (2)").gameObject.GetComponentInChildren<ParticleSystemRenderer>().trailMaterial = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"]);
                comment = "=========================================== Particle System (3) ==========================================";
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Particle System (3)").gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"]);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Particle System (3)").gameObject.GetComponentInChildren<ParticleSystemRenderer>().trailMaterial = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"]);
                comment = "=========================================== Shockwave 2 ==========================================";
                // The second Shockwave, under Expl, uses the same color and shared copy as the
                // first.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Shockwave").gameObject.GetComponentInChildren<ParticleSystem>().startColor = new Color(1f, 0f, 0f, 0.8f);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Shockwave").gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = shockW;
                comment = "=========================================== Smoke & Pebbles ==========================================";
                // Smoke and Pebbles are enlarged, to 30 and 40 on each axis, while Smoke's first
                // system also gets start speed 4.
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Smoke").gameObject.transform.localScale = new Vector3(30f, 30f, 30f);
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Smoke").gameObject.GetComponentInChildren<ParticleSystem>().startSpeed = 4f;
                explosion.transform.FindChild("Storm").gameObject.transform.FindChild("Expl").gameObject.transform.FindChild("Pebbles").gameObject.transform.localScale = new Vector3(40f, 40f, 40f);
            }
            // An acid splash. It adds, once, an AddObjectEffect carrying the pool's
            // Eff_TurnToSlime, gives the first Explosion a small negative force and light damage,
            // and draws green stretched particles.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_AcidSplash"))
            {
                AddObjectEffect aoe;
                // The guard checks the root only, so an AddObjectEffect sitting on a child does
                // not stop this one being added.
                if (!explosion.TryGetComponent<AddObjectEffect>(out aoe)) explosion.AddComponent<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_TurnToSlime").GetComponentInChildren<UnitEffectBase>();
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Log";
                explosion.GetComponentInChildren<AddScreensShake>().amount = -2f;
                explosion.GetComponentInChildren<Explosion>().damage = 3f;
                // Force -40 and damage 3 on the first Explosion, with a radius of 6.1.
                explosion.GetComponentInChildren<Explosion>().force = -40f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                explosion.GetComponentInChildren<Explosion>().radius = 6.1f;
                Material greenMat = new Material((Material)SLMALoader.SDic["materials"]["AddativeParticleBall"]);
                // A copied additive material; the 1.1 green channel is stored unclamped.
                greenMat.color = new Color(0.4f, 1.1f, 0.4f);
                foreach(ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startSize = 1f;
                    ps.startLifetime = 2f;
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    pssr[i].renderMode = ParticleSystemRenderMode.Stretch;
                    pssr[i].material = greenMat;
                }
            }
            // A quiet, rising soul image. The shake is removed, every Explosion is zeroed, and
            // each particle system emits a single particle drawn with the bundle's DSIMaterial.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_SoulDeathPray"))
            {
                Object.Destroy(explosion.GetComponentInChildren<AddScreensShake>());
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Fear";
                explosion.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.damage = 0f;
                    exp.force = 0f;
                }
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < pss.Length; i++)
                {
                    // Gravity -1 makes the particles accelerate upward at full scene gravity.
                    pss[i].gravityModifier = -1f;
                    pss[i].startSpeed = 10f;
                    pss[i].startSize = 1f;
                    // maxParticles 1 with size 1 keeps one visible particle per system.
                    pss[i].maxParticles = 1;
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    // Utility.LoadBundleMaterial("DSIMaterial") is called for both the material
                    // and the trail of each renderer.
                    pssr[i].material = Utility.LoadBundleMaterial("DSIMaterial");
                    pssr[i].trailMaterial = Utility.LoadBundleMaterial("DSIMaterial");
                }
            }
            // Rising sword blades. LockRotation is added once, two children are placed at mirrored
            // world positions, every MeshFilter and MeshCollider takes the King Sword mesh, all
            // renderers share a transparent ice material, and every CodeAnimation keeps only one
            // animation.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_GroundSoulSword"))
            {
                LockRotation lr;
                if (!explosion.TryGetComponent<LockRotation>(out lr)) explosion.AddComponent<LockRotation>().objectToLock = explosion;
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Candlehead";
                explosion.GetComponentInChildren<AddScreensShake>().amount = 10f;
                // position and rotation are world-space values. The first and third children of
                // the first child are pinned at x 2.65 and -2.65 with yaw 113 and -113, mirror
                // images of each other. The second child is left unchanged.
                explosion.transform.GetChild(0).gameObject.transform.GetChild(0).transform.position = new Vector3(2.65f, -3f, -1.6f);
                explosion.transform.GetChild(0).gameObject.transform.GetChild(2).transform.position = new Vector3(-2.65f, -3f, -1.6f);
                explosion.transform.GetChild(0).gameObject.transform.GetChild(0).transform.rotation = Quaternion.Euler(2f, 113f, 2f);
                explosion.transform.GetChild(0).gameObject.transform.GetChild(2).transform.rotation = Quaternion.Euler(2f, -113f, 2f);
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    // Every Explosion gets damage 30, force 500 and radius 8, and ignores team
                    // mates.
                    exp.damage = 30f;
                    exp.force = 500f;
                    exp.radius = 8f;
                    exp.ignoreTeamMates = true;
                }
                explosion.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                MeshFilter[] mfs = explosion.GetComponentsInChildren<MeshFilter>();
                for(int i = 0; i < mfs.Length; i++)
                {
                    // The King Sword mesh is looked up again for each MeshFilter through
                    // "CP_Crusader_King_Sword", a direct child of the weapon.
                    mfs[i].mesh = ((GameObject)SLMALoader.SDic["weapons"]["KingSword"]).transform.FindChild("CP_Crusader_King_Sword").GetComponentInChildren<MeshFilter>().mesh;
                    mfs[i].gameObject.transform.localRotation = Quaternion.Euler(0f, -90f, 0f);
                    // A scale of -0.4 on all three axes shrinks the blade and negates every axis;
                    // localPosition lifts it 3 units.
                    mfs[i].gameObject.transform.localScale = new Vector3(-0.4f, -0.4f, -0.4f);
                    mfs[i].gameObject.transform.localPosition = new Vector3(0f, 3f, 0f);
                }
                // Colliders get the same sword mesh, so their shape follows the new blades.
                foreach (MeshCollider mc in explosion.GetComponentsInChildren<MeshCollider>()) mc.sharedMesh = ((GameObject)SLMALoader.SDic["weapons"]["KingSword"]).transform.FindChild("CP_Crusader_King_Sword").GetComponentInChildren<MeshFilter>().mesh;
                // Three references to the shared M_viking_ice_Transparent from SDic, not copies.
                // Every Renderer, particle renderers included, receives this array.
                Material[] materials = new Material[] { (Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"], (Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"], (Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"] };
                foreach (Renderer r in explosion.GetComponentsInChildren<Renderer>()) r.materials = materials;
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>()) ps.gravityModifier = -0.4f;
                // A one-element array holding the first animation of the first CodeAnimation
                // found.
                CodeAnimationInstance[] cai = new CodeAnimationInstance[] { explosion.GetComponentInChildren<CodeAnimation>().animations[0] };
                CodeAnimation[] cas = explosion.GetComponentsInChildren<CodeAnimation>();
                for(int i = 0; i < cas.Length; i++)
                {
                    cas[i].useTimeScale = true;
                    // Every CodeAnimation receives that same array, so all of them end up with
                    // just that one animation; useTimeScale is turned on for each.
                    cas[i].animations = cai;
                }
            }
            // A black cage shaped like a humanoid. The shake is halved, the lifetime is stretched
            // and ends with a shrink, every MeshFilter and MeshCollider takes a low-detail body
            // mesh, and all Explosions and AddObjectEffects are removed.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_Unnamed_Peasants_Cage"))
            {
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/PriestHeal";
                // Multiplied, so each call halves the current shake: 8 becomes 4, then 2.
                explosion.GetComponentInChildren<AddScreensShake>().amount *= 0.5f;
                explosion.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                // Multiplied, so the lifetime is 4 times the prefab's, for example 2 to 8 seconds.
                explosion.GetComponentInChildren<RemoveAfterSeconds>().seconds *= 4f;
                // Every MeshRenderer gets the shared CompleteBlack material from SDic.
                foreach (MeshRenderer mr in explosion.GetComponentsInChildren<MeshRenderer>()) mr.material = (Material)SLMALoader.SDic["materials"]["CompleteBlack"];
                // Walks a fixed path in the "Humanoid" base: Rigidbodies, Mesh, its first child,
                // then TabsUnit_LOD3. The sharedMesh of the first SkinnedMeshRenderer there is
                // used, and any missing step throws.
                foreach (MeshFilter mf in explosion.GetComponentsInChildren<MeshFilter>()) mf.mesh = ((GameObject)SLMALoader.SDic["bases"]["Humanoid"]).gameObject.transform.FindChild("Rigidbodies").gameObject.transform.FindChild("Mesh").gameObject.transform.GetChild(0).gameObject.transform.FindChild("TabsUnit_LOD3").gameObject.GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh;
                MeshCollider[] mcs = explosion.GetComponentsInChildren<MeshCollider>();
                for(int i = 0; i < mcs.Length; i++)
                {
                    mcs[i].sharedMesh = ((GameObject)SLMALoader.SDic["bases"]["Humanoid"]).gameObject.transform.FindChild("Rigidbodies").gameObject.transform.FindChild("Mesh").gameObject.transform.GetChild(0).gameObject.transform.FindChild("TabsUnit_LOD3").gameObject.GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh;
                    // Each collider's GameObject is doubled in scale, which also doubles any mesh
                    // drawn on that object.
                    mcs[i].gameObject.transform.localScale = new Vector3(2f, 2f, 2f);
                }
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startColor = new Color(0f, 0f, 0f);
                    ps.startLifetime = 0.5f;
                    ps.startSpeed = 5f;
                }
                // All Explosions and AddObjectEffects are destroyed at the end of the frame, so
                // the cage neither damages nor applies effects.
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>()) Object.Destroy(exp);
                foreach (AddObjectEffect aoe in explosion.GetComponentsInChildren<AddObjectEffect>()) Object.Destroy(aoe);
            }
            // A giant ice punch with a horizontal shake, a strong first Explosion and long-lived
            // particles. The first particle renderer gets a copied ice material.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_GiantGlacierPunch"))
            {
                // The shake is multiplied, so it is 3.5 times the prefab's.
                explosion.GetComponentInChildren<AddScreensShake>().amount *= 3.5f;
                explosion.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.Horizontal;
                // Damage 575, radius 10 and force 1200, set outright on the first Explosion only.
                explosion.GetComponentInChildren<Explosion>().damage = 575f;
                explosion.GetComponentInChildren<Explosion>().radius = 10f;
                explosion.GetComponentInChildren<Explosion>().force = 1200f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                Material thing = new Material((Material)SLMALoader.SDic["materials"]["IceArrowIce"]);
                ParticleSystem[] parts = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < parts.Length; i++)
                {
                    parts[i].startLifetime = 4.5f;
                    // Multiplied, so each call grows each system's scale by 0.3 percent: 1 becomes
                    // 1.003, and a second call about 1.006.
                    parts[i].gameObject.transform.localScale *= 1.003f;
                }
                // Only the first ParticleSystemRenderer in hierarchy order gets the copied
                // IceArrowIce material; the others keep theirs.
                explosion.GetComponentsInChildren<ParticleSystemRenderer>()[0].material = thing;
            }
            // A volcano eruption: a rotation helper is added, every Explosion's radius is widened,
            // and the particles fall hard and are enlarged.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_VulcanoEruption"))
            {
                // Unguarded AddComponent, so each call adds one more LocalRotationVector3 with
                // xscale -90 to the root.
                explosion.AddComponent<AddonExpansionary.LocalRotationVector3>().xscale = -90f;
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>()) exp.radius = 14f;
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < pss.Length; i++)
                {
                    // A gravity modifier of 5 pulls particles down at five times scene gravity;
                    // scale is set outright to 1.6.
                    pss[i].gravityModifier = 5f;
                    pss[i].gameObject.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
                }
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Explosion";
            }
            // Three axes placed like the sword blades above: mirrored child positions, the
            // Berserker axe mesh and materials on every mesh and renderer, and time-scaled
            // animation.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_AxeTrio"))
            {
                // The same world positions and yaw of 113 and -113 as in the sword block, on the
                // first and third children of the first child.
                explosion.transform.GetChild(0).gameObject.transform.GetChild(0).transform.position = new Vector3(2.65f, -3f, -1.6f);
                explosion.transform.GetChild(0).gameObject.transform.GetChild(2).transform.position = new Vector3(-2.65f, -3f, -1.6f);
                explosion.transform.GetChild(0).gameObject.transform.GetChild(0).transform.rotation = Quaternion.Euler(2f, 113f, 2f);
                explosion.transform.GetChild(0).gameObject.transform.GetChild(2).transform.rotation = Quaternion.Euler(2f, -113f, 2f);
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.ignoreTeamMates = true;
                    // Heavy damage, 100, with almost no push, 20, over a radius of 2.
                    exp.damage = 100f;
                    exp.force = 20f;
                    exp.radius = 2f;
                }
                // Multiplied, so each call doubles the current shake: 5 becomes 10, then 20.
                explosion.GetComponentInChildren<AddScreensShake>().amount *= 2f;
                explosion.GetComponentInChildren<RemoveAfterSeconds>().shrink = true;
                MeshFilter[] mfs = explosion.GetComponentsInChildren<MeshFilter>();
                for(int i = 0; i < mfs.Length; i++)
                {
                    // The axe mesh is read from the first MeshFilter under "CP_Viking_Axe001", a
                    // direct child of the "Berserker_axe" weapon, again for each MeshFilter.
                    mfs[i].mesh = ((GameObject)SLMALoader.SDic["weapons"]["Berserker_axe"]).transform.FindChild("CP_Viking_Axe001").GetComponentInChildren<MeshFilter>().mesh;
                    mfs[i].gameObject.transform.localRotation = Quaternion.Euler(0f, 90f, 0f);
                    mfs[i].gameObject.transform.localScale = new Vector3(2f, 2f, 2f);
                    mfs[i].gameObject.transform.localPosition = new Vector3(0f, 2f, 0f);
                }
                foreach (MeshCollider mc in explosion.GetComponentsInChildren<MeshCollider>()) mc.sharedMesh = ((GameObject)SLMALoader.SDic["weapons"]["Berserker_axe"]).transform.FindChild("CP_Viking_Axe001").GetComponentInChildren<MeshFilter>().mesh;
                Material thing = new Material((Material)SLMALoader.SDic["materials"]["IceArrowIce"]);
                // Every renderer, particle renderers included, receives the material array read
                // from the first MeshRenderer under CP_Viking_Axe001.
                foreach (Renderer r in explosion.GetComponentsInChildren<Renderer>()) r.materials = ((GameObject)SLMALoader.SDic["weapons"]["Berserker_axe"]).transform.FindChild("CP_Viking_Axe001").GetComponentInChildren<MeshRenderer>().materials;
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>()) ps.gravityModifier = -0.4f;
                foreach (CodeAnimation ca in explosion.GetComponentsInChildren<CodeAnimation>()) ca.useTimeScale = true;
            }
            // A map-wide freeze. Every AddObjectEffect gets the pool's Eff_GlacingFreeze, every
            // Explosion reaches radius 1000, and the particle systems are scaled and timed by the
            // words in their names.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_IceAge"))
            {
                foreach (AddObjectEffect aoe in explosion.GetComponentsInChildren<AddObjectEffect>()) aoe.EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_GlacingFreeze").GetComponentInChildren<UnitEffectBase>();
                // Radius 1000 is set on every Explosion, far beyond any other radius in this
                // method.
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>()) exp.radius = 1000f;
                ParticleSystem[] parts = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < parts.Length; i++)
                {
                    // The name tests are separate ifs, not else-ifs. A name containing two of the
                    // words, such as "Continous Embers", gets both sets, and the later test's
                    // values win where they overlap.
                    if(parts[i].gameObject.name.Contains("Start"))
                    {
                        parts[i].startSize = 1f;
                        parts[i].startSpeed = 10f;
                        parts[i].startLifetime = 60f;
                        // Start, Continous and Embers systems are scaled to 40 on each axis; Snow
                        // and Fog below use 6.
                        parts[i].gameObject.transform.localScale = new Vector3(40f, 40f, 40f);
                    }
                    if(parts[i].gameObject.name.Contains("Continous"))
                    {
                        parts[i].startSize = 0.1f;
                        parts[i].startSpeed = 20f;
                        parts[i].startLifetime = 50f;
                        parts[i].gameObject.transform.localScale = new Vector3(40f, 40f, 40f);
                    }
                    if(parts[i].gameObject.name.Contains("Embers"))
                    {
                        parts[i].startDelay = 0f;
                        parts[i].startSize = 1f;
                        parts[i].startSpeed = 10f;
                        parts[i].startLifetime = 20f;
                        parts[i].gameObject.transform.localScale = new Vector3(40f, 40f, 40f);
                    }
                    if(parts[i].gameObject.name.Contains("Snow"))
                    {
                        parts[i].startDelay = 0f;
                        parts[i].startLifetime = 100f;
                        // Vector3.one multiplied by 6 gives (6, 6, 6).
                        parts[i].gameObject.transform.localScale = (Vector3.one) * 6f;
                    }
                    if(parts[i].gameObject.name.Contains("Fog"))
                    {
                        parts[i].startDelay = 0f;
                        parts[i].startSize = 10f;
                        parts[i].startLifetime = 2f;
                        // Alpha 0.08 makes the fog color barely visible; the blue channel of 2 is
                        // stored unclamped.
                        parts[i].startColor = new Color(0f, 1f, 2f, 0.08f);
                        parts[i].gameObject.transform.localScale = (Vector3.one) * 6f;
                    }
                }
            }
            // A preaching wave aimed at team mates. Each GameObject in the effect gets a rotation
            // helper, every Explosion is limited to team mates with negative damage and a slight
            // negative force, and the particles are recolored with a glow material.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_Preaching"))
            {
                // GetComponentsInChildren<Transform>() returns the root's own Transform and each
                // active descendant. Every one of those GameObjects gets a ChangeRotationVector
                // with no guard, so each call adds another.
                foreach(GameObject go in explosion.GetComponentsInChildren<Transform>().Select(t => t.gameObject))
                {
                    go.AddComponent<ChangeRotationVector>().xscale = -0.9f;
                    // GetComponentInChildren on go checks go itself first, so it reaches a
                    // ChangeRotationVector on that same object.
                    go.GetComponentInChildren<ChangeRotationVector>().yscale = 0f;
                    go.GetComponentInChildren<ChangeRotationVector>().zscale = 0f;
                }
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.ignoreTeamMates = false;
                    exp.onlyTeamMates = true;
                    // Damage is -70, with ignoreTeamMates false and onlyTeamMates true set just
                    // above.
                    exp.damage = -70f;
                    exp.force = -1f;
                    // Multiplied, so the radius is 10 percent larger than the prefab's.
                    exp.radius *= 1.1f;
                }
                foreach (DelayEvent de in explosion.GetComponentsInChildren<DelayEvent>()) de.delay = 0f;
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Halloween Attack Vocals/SkeletonWarrior";
                explosion.GetComponentInChildren<AddScreensShake>().amount = 5f;
                // A copy of Glow_OrangeFantasyGlaive, shared by all renderers below for both
                // material and trail.
                Material glowMat = new Material((Material)SLMALoader.SDic["materials"]["Glow_OrangeFantasyGlaive"]);
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < pss.Length; i++)
                {
                    // Components of 3, alpha included, are stored unclamped by Color.
                    pss[i].startColor = new Color(3f, 3f, 3f, 3f);
                    pss[i].gravityModifier = 2f;
                }
                for(int i = 0; i < pssr.Length; i++)
                {
                    pssr[i].renderMode = ParticleSystemRenderMode.Stretch;
                    pssr[i].material.color = new Color(3f, 3f, 3f, 3f);
                    pssr[i].material = glowMat;
                    pssr[i].trailMaterial = glowMat;
                }
            }
            // A spinning slash. The CodeAnimation is removed, every Explosion gets damage, no
            // force and a once-only slashing effect, the first Rotate spins faster, a
            // RotationParticle is added to the root, and the particles use a copied Turnado 2
            // material.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_SlashSlash"))
            {
                Object.Destroy(explosion.GetComponentInChildren<CodeAnimation>());
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.damage = 15f;
                    exp.force = 0f;
                    exp.radius = 8.5f;
                    exp.forceDirection = Explosion.ForceDirection.ExplosionPosition;
                    AddObjectEffect aoe;
                    // The guard is per Explosion GameObject, so each one gets at most one
                    // AddObjectEffect, carrying the first UnitEffectBase under the pool object
                    // "Eff_SlashingClashing".
                    if (!exp.gameObject.TryGetComponent<AddObjectEffect>(out aoe)) exp.gameObject.AddComponent<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_SlashingClashing").GetComponentInChildren<UnitEffectBase>();
                }
                Material trans = new Material((Material)SLMALoader.SDic["materials"]["Turnado 2"]);
                trans.color = new Color(3f, 3f, 3f, 3f);
                // unsacled and randomMultiplier 3 go to the first Rotate only; randomMultiplier is
                // set outright here, unlike the multiplied versions in the vortex blocks.
                explosion.GetComponentInChildren<Rotate>().unsacled = true;
                explosion.GetComponentInChildren<Rotate>().randomMultiplier = 3f;
                // Unguarded, so each call adds one more RotationParticle to the root. The
                // GetComponentInChildren that follows checks the root first.
                explosion.AddComponent<RotationParticle>().id = 0;
                explosion.GetComponentInChildren<RotationParticle>().multiplier = 4f;
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < pss.Length; i++) pss[i].startColor = new Color(3f, 3f, 3f, 3f);
                ParticleSystemRenderer[] pssrs = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssrs.Length; i++)
                {
                    // Stretch rendering with the shared Turnado 2 copy for both material and
                    // trail.
                    pssrs[i].renderMode = ParticleSystemRenderMode.Stretch;
                    pssrs[i].material.color = new Color(3f, 3f, 3f, 3f);
                    pssrs[i].material = trans;
                    pssrs[i].trailMaterial = trans;
                    if(i != 0) pss[i].gameObject.SetActive(false);
                }
            }
            // A smaller blood burst. The object is shrunk, given a weak horizontal shake and the
            // pool's Eff_BloodDrag effect, and its particles turn red, fall fast and use a
            // translucent red swirl copy.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_BloodExplode"))
            {
                // Multiplied, so each call scales the current size by 0.65: 1 becomes 0.65, and a
                // second call about 0.42.
                explosion.gameObject.transform.localScale *= 0.65f;
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/WizardShoot";
                // Unguarded AddComponent on the root. The next line's GetComponentInChildren
                // checks the root first, so it changes a root AddScreensShake before any in the
                // children.
                explosion.AddComponent<AddScreensShake>().amount = 0.5f;
                explosion.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.Horizontal;
                // The first AddObjectEffect gets the first UnitEffectBase under the pool object
                // "Eff_BloodDrag".
                explosion.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_BloodDrag").GetComponentInChildren<UnitEffectBase>();
                Material mat = new Material(Shader.Find("Standard"));
                mat = new Material((Material)SLMALoader.SDic["materials"]["ExpotionSwirl"]);
                // Alpha 0.89 with the blend set below gives 0.89 of the swirl color over 0.11 of
                // the background.
                mat.color = new Color(1f, 0.31f, 0.31f, 0.89f);
                mat.SetOverrideTag("RenderType", "Transparent");
                mat.SetFloat("_Mode", 3);
                mat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                mat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                mat.EnableKeyword("_ALPHABLEND_ON");
                mat.renderQueue = 3000;
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startColor = Color.red;
                    // Gravity 10 makes the particles fall at ten times scene gravity.
                    ps.gravityModifier = 10f;
                    // Multiplied, so start speed is 0.6 times the prefab's.
                    ps.startSpeed *= 0.6f;
                }
                ParticleSystemRenderer[] pssr = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    pssr[i].material.color = Color.red;
                    // Each renderer ends up using the shared swirl copy for both material and
                    // trail.
                    pssr[i].material = mat;
                    pssr[i].trailMaterial = mat;
                }
            }
            // A small pink heart burst. The shake is removed, particles turn magenta, speed up and
            // shrink, renderers use the shared Heart material, and the whole object is scaled
            // down.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_TransformLove"))
            {
                Object.Destroy(explosion.GetComponentInChildren<AddScreensShake>());
                foreach(ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startColor = Color.magenta;
                    // Multiplied, so each call raises the current start speed by 20 percent: 10
                    // becomes 12, then 14.4.
                    ps.startSpeed *= 1.2f;
                    // Each system's scale is halved on each call, on top of the root scaling
                    // below.
                    ps.gameObject.transform.localScale *= 0.5f;
                }
                foreach (ParticleSystemRenderer pssr in explosion.GetComponentsInChildren<ParticleSystemRenderer>()) pssr.material = (Material)SLMALoader.SDic["materials"]["Heart"];
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/CupidKiss";
                // Combined with the halving above, a system that started at scale 1 under a root
                // of scale 1 ends 0.5 × 0.7 = 0.35 of its size relative to the root's parent.
                explosion.transform.localScale *= 0.7f;
            }
            // A larger druid burst that also hits team mates. Size, damage and radius grow, the
            // first AddObjectEffect takes the potion effect, and every renderer's materials are
            // tinted bright green.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_DruidLastHurrah"))
            {
                // Multiplied, so each call grows the current scale by 10 percent.
                explosion.gameObject.transform.localScale *= 1.1f;
                // Damage and radius are multiplied, so they are 1.5 times the prefab's, for
                // example 10 to 15.
                explosion.GetComponentInChildren<Explosion>().damage *= 1.5f;
                explosion.GetComponentInChildren<Explosion>().radius *= 1.5f;
                // ignoreTeamMates is set to false on the first Explosion only.
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = false;
                // GetComponent, not GetComponentInChildren, so the UnitEffectBase must sit on the
                // root of the "E_PotionEffect" object from SDic["effects"].
                explosion.GetComponentInChildren<AddObjectEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_PotionEffect"]).GetComponent<UnitEffectBase>();
                foreach (Renderer r in explosion.GetComponentsInChildren<Renderer>())
                {
                    // Renderer.materials gives this renderer's own material instances, so the
                    // green tint, with channels above 1, stays on this effect.
                    foreach (Material mat in r.materials) mat.color = new Color(1.85f, 3.8f, 1.4f);
                }
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < pss.Length; i++)
                {
                    pss[i].startColor = new Color(0f, 3f, 0f, 3f);
                    pss[i].gravityModifier = 0.8f;
                }
                ParticleSystemRenderer[] pssrs = explosion.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssrs.Length; i++)
                {
                    // Each renderer ends up with the shared ExpotionSwirl material from SDic, not
                    // a copy, in Stretch mode.
                    pssrs[i].renderMode = ParticleSystemRenderMode.Stretch;
                    pssrs[i].material.color = new Color(3f, 3f, 3f, 3f);
                    pssrs[i].material = (Material)SLMALoader.SDic["materials"]["ExpotionSwirl"];
                }
            }
            // A spark with little damage. The first particle system's object is enlarged, damage
            // on the first Explosion drops and reaches team mates too, and all renderers use the
            // shared ExplosionEmber material.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_BombSpark"))
            {
                // Multiplied, so each call makes the first particle system's object four times its
                // current size: 1 becomes 4, then 16.
                explosion.GetComponentInChildren<ParticleSystem>().transform.localScale *= 4f;
                // Multiplied, so damage drops to a tenth of the prefab's.
                explosion.GetComponentInChildren<Explosion>().damage *= 0.1f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = false;
                foreach (ParticleSystemRenderer pssr in explosion.GetComponentsInChildren<ParticleSystemRenderer>()) pssr.material = (Material)SLMALoader.SDic["materials"]["ExplosionEmber"];
            }
            // A pink swirl burst. The first Explosion gets damage 200, a negative force and a
            // small radius, the sound and shake direction change, and every renderer shares a
            // translucent swirl copy.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_AnomalyHeal"))
            {
                explosion.GetComponentInChildren<Explosion>().force = -400f;
                explosion.GetComponentInChildren<Explosion>().damage = 200f;
                explosion.GetComponentInChildren<Explosion>().radius = 2f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                explosion.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/BatTransform";
                explosion.GetComponentInChildren<AddScreensShake>().shakeDirection = AddScreensShake.ShakeDirection.Vertical;
                // The copy has its RenderType tag set, its color set with alpha 0.89, its shader
                // switched to Standard and its blend settings applied. The alpha gives 0.89 of the
                // swirl color over 0.11 of the background.
                Material swirlMat = new Material((Material)SLMALoader.SDic["materials"]["ExpotionSwirl"]);
                swirlMat.SetOverrideTag("RenderType", "Transparent");
                swirlMat.color = new Color(1f, 0.2f, 1f, 0.89f);
                swirlMat.shader = Shader.Find("Standard");
                swirlMat.EnableKeyword("_ALPHABLEND_ON");
                swirlMat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                swirlMat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                swirlMat.SetFloat("_Mode", 3f);
                swirlMat.renderQueue = 3000;
                ParticleSystem[] pss = explosion.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < pss.Length; i++)
                {
                    pss[i].startColor = new Color(1f, 0.2f, 1f);
                    pss[i].gravityModifier = 0.8f;
                }
                foreach (ParticleSystemRenderer pssr in explosion.GetComponentsInChildren<ParticleSystemRenderer>()) pssr.material = swirlMat;
            }
            // A fiery shadow-puppet burst. The object is resized, damage cut to 80 percent, and
            // the first AddObjectEffect borrows the fire effect of the "Bow_Fire" projectile. The
            // first particle renderer is hidden and the second tinted orange.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_FieryWayang"))
            {
                explosion.transform.localScale = new Vector3(1.4f, 1.4f, 1.4f);
                // Multiplied, so each call leaves 80 percent of the current damage: 100 becomes
                // 80, then 64.
                explosion.GetComponentInChildren<Explosion>().damage *= 0.8f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                // The chain takes the root RangeWeapon of "Bow_Fire", the object it spawns, and
                // the EffectPrefab of the first ProjectileHitAddEffectWithSize in it; any missing
                // link throws.
                explosion.GetComponentInChildren<AddObjectEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["weapons"]["Bow_Fire"]).GetComponent<RangeWeapon>().ObjectToSpawn.GetComponentInChildren<ProjectileHitAddEffectWithSize>().EffectPrefab;
                // Index-based: there must be at least two particle renderers, or
                // IndexOutOfRangeException is thrown. Disabling a renderer does not remove it from
                // GetComponentsInChildren results, so repeat calls see the same order.
                explosion.GetComponentsInChildren<ParticleSystemRenderer>()[0].enabled = false;
                explosion.GetComponentsInChildren<ParticleSystemRenderer>()[1].materials[0].color = new Color(4f, 1f, 0f);
            }
            // A divine sun. One child object is switched off and another shrunk, the spell
            // sequence is cut to its first instance, the first Explosion is retuned, and the
            // remaining particles are colored yellow with flat-lying renderers.
            if (explosion == SLMA.UPool.MyPool.GetObject("E_DivineSun"))
            {
                // GetChild(0) is the root's first child by index; under it, "Small" is deactivated
                // and "Big" is scaled to 0.25.
                explosion.transform.GetChild(0).transform.FindChild("Small").gameObject.SetActive(false);
                explosion.transform.GetChild(0).transform.FindChild("Big").transform.localScale = new Vector3(0.25f, 0.25f, 0.25f);
                // The first grandchild by index gets scale 5, and the edits below to
                // GetChild(0).GetChild(0) act on that same object.
                explosion.transform.GetChild(0).transform.GetChild(0).transform.localScale = new Vector3(5f, 5f, 5f);
                // The same single-spot spell settings as the E_BigGroundPunch block: spacing 0,
                // multiplier 1, distance 0.
                explosion.GetComponentInChildren<SpellSequence>().spacing = 0f;
                explosion.GetComponentInChildren<SpellTarget>().damageMultiplier = 1f;
                explosion.GetComponentInChildren<SpellTarget>().distance = 0f;
                explosion.GetComponentInChildren<Explosion>().damage = 4f;
                explosion.GetComponentInChildren<Explosion>().force = -10f;
                explosion.GetComponentInChildren<Explosion>().radius = 10f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                // Cut to the first instance; an empty instances array would throw here.
                SpellSequenceInstance[] ssi = new SpellSequenceInstance[] { explosion.GetComponentInChildren<SpellSequence>().instances[0] };
                explosion.GetComponentInChildren<SpellSequence>().instances = ssi;
                // A copy of ColorParticle 2 switched to Standard and made alpha blended. Its (4,
                // 4, 0) yellow has no alpha argument, so it is opaque.
                Material yellowMat = new Material((Material)SLMALoader.SDic["materials"]["ColorParticle 2"]);
                yellowMat.shader = Shader.Find("Standard");
                yellowMat.color = new Color(4f, 4f, 0f);
                yellowMat.SetOverrideTag("RenderType", "Transparent");
                yellowMat.SetFloat("_Mode", 3);
                yellowMat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                yellowMat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                yellowMat.EnableKeyword("_ALPHABLEND_ON");
                yellowMat.renderQueue = 3000;
                // Only the first renderer under the first grandchild gets the shared EmberBrighter
                // material.
                explosion.transform.GetChild(0).transform.GetChild(0).GetComponentInChildren<ParticleSystemRenderer>().material = (Material)SLMALoader.SDic["materials"]["EmberBrighter"];
                foreach (ParticleSystem ps in explosion.transform.GetChild(0).transform.GetChild(0).GetComponentsInChildren<ParticleSystem>())
                {
                    // Gravity 0 and a five-second lifetime, so these particles float without
                    // falling.
                    ps.gravityModifier = 0f;
                    ps.startLifetime = 5f;
                    ps.startColor = Color.yellow;
                }
                foreach (ParticleSystem ps in explosion.transform.GetChild(0).transform.FindChild("Big").GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startLifetime = 2f;
                    ps.startColor = Color.yellow;
                }
                // Renderers under "Big" use HorizontalBillboard, which draws each particle as a
                // quad lying flat in the horizontal plane, with the yellow copy.
                ParticleSystemRenderer[] pssr = explosion.transform.GetChild(0).transform.FindChild("Big").GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < pssr.Length; i++)
                {
                    pssr[i].renderMode = ParticleSystemRenderMode.HorizontalBillboard;
                    pssr[i].material = yellowMat;
                }
            }
            // Stores a section label in comment; this assignment and the next four run on every
            // call, so the last label set is always the ground potion one.
            comment = "==================================================== Air Potion =====================================================";
            // A looping wind wall built like the whirlpool: looping and rotation lock added once,
            // animation slowed, counters removed, delays zeroed and rotation sped up, with a
            // negative force and no damage.
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_WindyWall"))
            {
                LoopExplosion le;
                if(!explosion.TryGetComponent<LoopExplosion>(out le)) explosion.AddComponent<LoopExplosion>();
                LockRotation lr;
                // LockRotation is pointed at the explosion's own GameObject and added only when
                // the root lacks one.
                if(!explosion.TryGetComponent<LockRotation>(out lr)) explosion.AddComponent<LockRotation>().objectToLock = explosion;
                explosion.GetComponentInChildren<CodeAnimation>().animationSpeed = 0.01f;
                foreach (CountEvent ce in explosion.GetComponentsInChildren<CountEvent>()) Object.Destroy(ce);
                foreach (DelayEvent de in explosion.GetComponentsInChildren<DelayEvent>()) de.delay = 0f;
                // Multiplied, so each call raises each Rotate's current randomMultiplier by 60
                // percent: 1 becomes 1.6, then 2.56.
                foreach (Rotate r in explosion.GetComponentsInChildren<Rotate>()) r.randomMultiplier *= 1.6f;
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.force = -1000f;
                    exp.radius = 10f;
                    exp.damage = 0f;
                    exp.ignoreTeamMates = true;
                }
                // Tornado/Particles (1) is stretched to 6 on x and z and 2 on y, smaller than the
                // whirlpool's 15 by 1 by 15.
                explosion.transform.FindChild("Tornado").gameObject.transform.FindChild("Particles (1)").gameObject.transform.localScale = new Vector3(6f, 2f, 6f);
                // A deeper fixed path down to Leaves; its first renderer gets the shared
                // Ember_Witch material.
                explosion.transform.FindChild("Tornado").gameObject.transform.FindChild("Particles (1)").gameObject.transform.FindChild("BigSparks").gameObject.transform.FindChild("Leaves").gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = (Material)SLMALoader.SDic["materials"]["Ember_Witch"];
            }
            comment = "==================================================== Fire Potion =====================================================";
            // Shared by the two fire explosions: it runs when the object passed in is either one.
            if(explosion == SLMA.UPool.MyPool.GetObject("Exp_FireSparkerStarter") || explosion == SLMA.UPool.MyPool.GetObject("Exp_FireArena"))
            {
                // Runs before the Exp_FireArena and Exp_FireSparkerStarter blocks below, which
                // leave these Explosion values untouched.
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.damage = 40f;
                    exp.force = 300f;
                    exp.radius = 3.4f;
                    exp.ignoreTeamMates = true;
                }
            }
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_FireArena"))
            {
                // Multiplied, so each call scales the arena's current size by 0.65.
                explosion.transform.localScale *= 0.65f;
                Renderer[] ss = explosion.GetComponentsInChildren<Renderer>();
                for(int i = 0; i < ss.Length; i++)
                {
                    // The same red-orange tint on each renderer's own material instances as in the
                    // Exp_Fire_Teleport block.
                    for (int j = 0; j < ss[i].materials.Length; j++) ss[i].materials[j].color = new Color(3f, 1.2f, 1f);
                }
                // The same three objects under E_Shockwave/Mealstrom/Continous are deactivated as
                // in the Exp_Fire_Teleport block.
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("Fog Particle").gameObject.SetActive(false);
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("Fire_New").gameObject.SetActive(false);
                explosion.transform.FindChild("E_Shockwave").gameObject.transform.FindChild("Mealstrom").gameObject.transform.FindChild("Continous").gameObject.transform.FindChild("Fire_New (1)").gameObject.SetActive(false);
            }
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_FireSparkerStarter"))
            {
                // "Shockwave" and "Embers" must be direct children of the root; their systems turn
                // big and red, and their trails use the shared EmberBrighter_Red.
                foreach(ParticleSystem ps in explosion.transform.FindChild("Shockwave").gameObject.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startSize = 8f;
                    ps.startLifetime = 1f;
                    ps.startColor = Color.red;
                }
                foreach (ParticleSystemRenderer pssr in explosion.transform.FindChild("Embers").gameObject.GetComponentsInChildren<ParticleSystemRenderer>()) pssr.trailMaterial = (Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"];
            }
            comment = "==================================================== Ice Potion =====================================================";
            // Shared by the two ice explosions; each also sets its own values below.
            if(explosion == SLMA.UPool.MyPool.GetObject("Exp_Freeze") || explosion == SLMA.UPool.MyPool.GetObject("Exp_EvenMoreFreeze"))
            {
                // Shared by both ice blocks, which add their own effect and rendering afterwards:
                // every Explosion gets no damage and force 20.
                foreach(Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.damage = 0f;
                    exp.force = 20f;
                    exp.ignoreTeamMates = true;
                }
            }
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_Freeze"))
            {
                // The first AddObjectEffect gets the first Effect_IceArrow under "E_IceUllrEffect"
                // from SDic["effects"].
                explosion.GetComponentInChildren<AddObjectEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_IceUllrEffect"]).GetComponentInChildren<Effect_IceArrow>();
                // Index-based, as in the fiery block: the first particle renderer is hidden and
                // the second's first material tinted icy blue, so at least two renderers are
                // required.
                explosion.GetComponentsInChildren<ParticleSystemRenderer>()[0].enabled = false;
                explosion.GetComponentsInChildren<ParticleSystemRenderer>()[1].materials[0].color = new Color(1.1f, 1.7f, 2.7f);
            }
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_EvenMoreFreeze"))
            {
                explosion.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                // The first AddObjectEffect gets the first DamageOverTimeEffect under
                // "E_ColdSnap".
                explosion.GetComponentInChildren<AddObjectEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_ColdSnap"]).GetComponentInChildren<DamageOverTimeEffect>();
                // A fresh translucent Standard material: alpha 0.6 gives 0.6 of the icy color over
                // 0.4 of the background.
                Material coldThing = new Material(Shader.Find("Standard"));
                coldThing.color = new Color(1.1f, 1.7f, 2.7f, 0.6f);
                coldThing.SetOverrideTag("RenderType", "Transparent");
                coldThing.SetFloat("_Mode", 3);
                coldThing.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                coldThing.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                coldThing.EnableKeyword("_ALPHABLEND_ON");
                coldThing.renderQueue = 3000;
                Material[] coldMaterials = new Material[] { coldThing };
                explosion.GetComponentsInChildren<ParticleSystemRenderer>()[0].enabled = false;
                // The one-element array replaces the whole materials array of the second particle
                // renderer, leaving it with a single material.
                explosion.GetComponentsInChildren<ParticleSystemRenderer>()[1].materials = coldMaterials;
                // emissionRate 100 on the first particle system only.
                explosion.GetComponentInChildren<ParticleSystem>().emissionRate = 100f;
            }
            comment = "==================================================== Tree Potion =====================================================";
            // Shared by the two tree explosions, like the two above.
            if(explosion == SLMA.UPool.MyPool.GetObject("Exp_TreeLeavy") || explosion == SLMA.UPool.MyPool.GetObject("Exp_TreeConfuse"))
            {
                // Shared by both tree blocks, which each add their own settings afterwards: every
                // Explosion gets damage 200, force -400 and radius 2.6.
                foreach (Explosion exp in explosion.GetComponentsInChildren<Explosion>())
                {
                    exp.damage = 200f;
                    exp.force = -400f;
                    exp.radius = 2.6f;
                    exp.ignoreTeamMates = true;
                }
            }
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_TreeLeavy"))
            {
                // Unguarded, so each call adds one more ParticleShapeTypeChanger to the root, as
                // in the E_MapUsed block.
                explosion.AddComponent<ParticleShapeTypeChanger>().shapeType = ParticleSystemShapeType.Sphere;
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startLifetime = 1f;
                    ps.gravityModifier = 0f;
                    ps.startSpeed = 2f;
                    // Scale is set outright to 5 on every system's GameObject.
                    ps.gameObject.transform.localScale = new Vector3(5f, 5f, 5f);
                }
            }
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_TreeConfuse"))
            {
                explosion.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
                // The first AddObjectEffect gets the first DamageOverTimeEffect under "E_Blowdart"
                // from SDic["effects"].
                explosion.GetComponentInChildren<AddObjectEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_Blowdart"]).GetComponentInChildren<DamageOverTimeEffect>();
                // Only the second particle renderer's first material is tinted green; there must
                // be at least two renderers.
                explosion.GetComponentsInChildren<ParticleSystemRenderer>()[1].materials[0].color = new Color(1f, 2.7f, 1f);
            }
            comment = "==================================================== Ground Potion =====================================================";
            if (explosion == SLMA.UPool.MyPool.GetObject("Exp_Grounding"))
            {
                // Rotation lock pointed at the root itself; its rotation of (-90, 0, 0) is set
                // only when the component is first added.
                LockRotation lr;
                if (!explosion.TryGetComponent<LockRotation>(out lr))
                {
                    explosion.AddComponent<LockRotation>().objectToLock = explosion;
                    explosion.GetComponentInChildren<LockRotation>().rotation = new Vector3(-90f, 0f, 0f);
                }
                // Smoke is switched on and Embers off before the particle loop below, so Smoke's
                // systems are included in it and Embers' are not.
                explosion.transform.FindChild("Smoke").gameObject.SetActive(true);
                explosion.transform.FindChild("Embers").gameObject.SetActive(false);
                // Shake 120, the largest amount set in this method, on the first AddScreensShake.
                explosion.GetComponentInChildren<AddScreensShake>().amount = 120f;
                explosion.GetComponentInChildren<Explosion>().damage = 100f;
                explosion.GetComponentInChildren<Explosion>().force = 400f;
                explosion.GetComponentInChildren<Explosion>().radius = 12f;
                explosion.GetComponentInChildren<Explosion>().ignoreTeamMates = true;
                // Every active system gets a two-second lifetime, full gravity and a scale of 6.
                foreach(ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startLifetime = 2f;
                    ps.gravityModifier = 1f;
                    ps.gameObject.transform.localScale = new Vector3(6f, 6f, 6f);
                }
            }
        }
    }
}
