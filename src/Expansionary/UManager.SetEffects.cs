/*
 * Configures a fixed set of named effect prefabs held in SLMA.UPool.MyPool. It adds behaviour
 * components, retunes fields of components the prefabs already carry, and swaps sounds, particle
 * settings, lights and materials. SetEffects is one pass of independent blocks: each block stores
 * the pooled object in the effect parameter and runs only when Unity's bool conversion says that
 * object exists. Materials, blueprints and source effects are looked up by key in SLMALoader.SDic
 * and SLMATool.SLMADic during the call, so the pool and those tables are read as they stand at
 * that moment.
 */
using System;
using UnityEngine;
using Landfall.TABS;
using SLMA;
using System.Runtime.CompilerServices;
using static UnityEngine.Random;
using static Landfall.TABS.UnitBlueprint;

using AddonExpansionary;

namespace Expansionary
{
    public static partial class UManager
    {
        
        /// <summary>
        /// The blocks run in order with no early return. A name missing from the pool only skips
        /// its block, but a prefab that lacks something a block reads (a named child, a second
        /// particle system, an expected component) throws, and the remaining blocks never run. The
        /// value passed in is replaced by the first pool lookup.
        /// </summary>
        public static void SetEffects(GameObject effect)
        {
            // This is an assignment inside the condition: the pooled GameObject goes into effect
            // and is then tested through UnityEngine.Object's bool conversion, which is false for
            // null or destroyed objects. The same pattern opens every block below.
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_Shadows_Disintegration")) {
                // ShadowyDisintegrationEffect gets a brand-new UnitColorInstance, not a template
                // taken from another component; translucent black with acceptWhenDead true are its
                // only settings here.
                var uc = effect.AddComponent<ShadowyDisintegrationEffect>();
                uc.color = new UnitColorInstance()
                {
                    acceptWhenDead = true,
                    colorName = "shadow_disintegration",
                    color = new Color(0f, 0f, 0f, 0.75f)
                };
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_Discombobulate")) { effect.AddComponent<DiscombobulateEffect>(); }
            // Zeroing localScale hides the object's own geometry and its scaled children, while
            // the added MutilationEffect stays attached to the object.
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_Mutilation")) { effect.AddComponent<MutilationEffect>(); effect.transform.localScale *= 0f; }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_BeeBooBeep"))
            {

                // uc is a new instance handed to SLMA.s.DeepCopyOf together with the component's
                // current color. The color assignment that follows writes to uc alone, not to the
                // component's existing color instance, until uc replaces it further down.
                var uc = new UnitColorInstance();
                SLMA.s.DeepCopyOf<UnitColorInstance>(uc, effect.GetComponentInChildren<DamageOverTimeEffect>().color);
                uc.color = new Color(1f, 0.2f, 1f, 0.6f);

                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/CactusPoof";

                effect.GetComponentInChildren<DamageOverTimeEffect>().color = uc;
                // EffectPrefab points at the DamageOverTimeEffect found under whatever object the
                // pool returns for the same key, Eff_BeeBooBeep.
                effect.GetComponentInChildren<AddObjectEffect>().forceSkipDeadTests = true;
                effect.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_BeeBooBeep").GetComponentInChildren<DamageOverTimeEffect>();
                // One tinted copy of the loaded Note material is shared by every particle renderer
                // of this effect.
                var m = new Material((Material)SLMALoader.SDic["materials"]["Note"]);
                m.color = new UnityEngine.Color(1f, 0.2f, 1f);
                var parts = effect.GetComponentsInChildren<ParticleSystem>();
                // Every system gets the same size and magenta start color, and a negative gravity
                // modifier so that gravity pushes its particles upward rather than down.
                for (int i = 0; i < parts.Length; i++) { parts[i].startSize = 1f; parts[i].gravityModifier = -1.5f; parts[i].startColor = new UnityEngine.Color(1f, 0.2f, 1f); }
                var rends = effect.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < rends.Length; i++) { rends[i].renderMode = ParticleSystemRenderMode.Stretch; rends[i].material = m; }
            }
            // The stock damage-over-time component is removed first. Destroy takes effect only at
            // the end of the frame, but nothing later in this block reads that component.
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_Rusted")) { GameObject.Destroy(effect.GetComponentInChildren<DamageOverTimeEffect>()); 
                // TryGetComponent checks the root object only. RustedEffectBase, with a force of
                // 1,000,000, is therefore added once even if this block runs again; a
                // RustedEffectBase on a child would not count.
                if (!effect.TryGetComponent(out RustedEffectBase usb)) { effect.AddComponent<RustedEffectBase>().force = 1000000f; };
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Telekanesis";
                // All particle GameObjects are deactivated, so this effect keeps its sound and
                // added behaviour without particle visuals.
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.gameObject.SetActive(false); } }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_BionicalChemics")) 
            {
                // The color template comes from the DamageOverTimeEffect that this block destroys
                // at its end, so this read has to stay ahead of that Destroy call.
                var uc = new UnitColorInstance();
                SLMA.s.DeepCopyOf<UnitColorInstance>(uc, effect.GetComponentInChildren<DamageOverTimeEffect>().color);
                uc.color = new Color(0f, 0.6f, 0f, 0.8f);
                // The green uc is applied only when the component is first added. Damage and force
                // below are set on every run, on the first BioChemicalEffectBase found from the
                // root down.
                if (!effect.TryGetComponent(out BioChemicalEffectBase bio)) { effect.AddComponent<BioChemicalEffectBase>().color = uc; };
                effect.GetComponentInChildren<BioChemicalEffectBase>().damage = 1f;
                effect.GetComponentInChildren<BioChemicalEffectBase>().force = 200000f;
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Telekanesis";
                effect.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Head;
                // The green channel of 1.2 is above the usual 0–1 range; UnityEngine.Color stores
                // it unclamped.
                var m = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                m.color = new Color(0.1f, 1.2f, 0.1f, 0.75f);
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.gravityModifier = 0.4f; }
                foreach (var i in effect.GetComponentsInChildren<ParticleSystemRenderer>()) { i.material = m; }
                // Removed last, after the color template above was taken from it.
                GameObject.Destroy(effect.GetComponentInChildren<DamageOverTimeEffect>());


            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_SoulFire"))
            {
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Fear";
                var uc = new UnitColorInstance();
                // Here PotionEffect, not DamageOverTimeEffect, supplies the color template, and
                // its damageMultiplier is set to 3.
                SLMA.s.DeepCopyOf<UnitColorInstance>(uc, effect.GetComponentInChildren<PotionEffect>().color);
                uc.color = new Color(0.1f, 0.1f, 0.6f);
                effect.GetComponentInChildren<PotionEffect>().color = uc;
                effect.GetComponentInChildren<PotionEffect>().damageMultiplier = 3f;


                var m = new Material((Material)SLMALoader.SDic["materials"]["fire3"]);
                m.color = new Color(0f, 1f, 1f);
                // _EmissionColor is set next to the main color so that emission carries the same
                // cyan as the albedo in shaders that read that property.
                m.SetColor("_EmissionColor", new Color(0f, 1f, 1f));

                // Indices 0 and 1 are used directly, so the prefab needs at least two
                // ParticleSystems here, and two ParticleSystemRenderers below. With fewer,
                // IndexOutOfRangeException is thrown. GetComponentsInChildren lists them in
                // hierarchy order, starting at the root.
                var parts = effect.GetComponentsInChildren<ParticleSystem>();
                var main = parts[0];
                main.startSize = 1f;
                main.startLifetime = 0.4f;
                main.gravityModifier = -0.8f;
                // The follow-up GetComponentInChildren starts at the same GameObject that just
                // received the ParticleEmmisionRateChanger, so it reaches that changer unless that
                // object already carried one.
                main.gameObject.AddComponent<RotationParticle>().multiplier = 0f;
                main.gameObject.AddComponent<ParticleEmmisionRateChanger>().particleSystem = main;
                main.gameObject.GetComponentInChildren<ParticleEmmisionRateChanger>().rate = 10f;

                var sec = parts[1];
                sec.startSpeed = 30f;
                sec.gravityModifier = 0.5f;
                // Renderer 0 gets the cyan fire copy. Renderer 1 gets the loaded ice material
                // itself, not a copy, so it shares that asset with anything else that uses it.
                effect.GetComponentsInChildren<ParticleSystemRenderer>()[0].material = m;
                effect.GetComponentsInChildren<ParticleSystemRenderer>()[1].material = (Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"];
                // The Light is added only when the root has none. Because GetComponentInChildren
                // checks the root before its children, the two lines after AddComponent reach the
                // new Light.
                if (!effect.TryGetComponent(out Light l))
                {
                    effect.AddComponent<Light>().range = 3f;
                    effect.GetComponentInChildren<Light>().intensity = 1f;
                    effect.GetComponentInChildren<Light>().color = new Color(0f, 1f, 1f);
                }
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_RandomForces")) { 
                var uc = new UnitColorInstance();
                SLMA.s.DeepCopyOf<UnitColorInstance>(uc, effect.GetComponentInChildren<DamageOverTimeEffect>().color);
                uc.color = new Color(1f, 1f, 1f);
                // MageForceEffectBase is created inside the Light guard, so it is added with the
                // white color only on a run where the root had no Light yet.
                if(!effect.TryGetComponent(out Light l)) {
                    effect.AddComponent<Light>().range = 2f;
                    effect.GetComponentInChildren<Light>().intensity = 0.6f;
                    effect.GetComponentInChildren<Light>().color = new Color(1f, 1f, 1f);
                    effect.AddComponent<MageForceEffectBase>().color = uc; }
                // The template color was already taken above, and Destroy removes the component
                // only at the end of the frame.
                GameObject.Destroy(effect.GetComponentInChildren<DamageOverTimeEffect>());
                // Damage 100 and force 8,000,000 are written on every run, to whichever
                // MageForceEffectBase is found first from the root.
                effect.GetComponentInChildren<MageForceEffectBase>().damage = 100f;
                effect.GetComponentInChildren<MageForceEffectBase>().force = 8000000f;
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Telekanesis";
                effect.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Head;
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.gameObject.SetActive(false); } 

            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_TotemIndication"))
            {
                var uc = new UnitColorInstance();
                SLMA.s.DeepCopyOf<UnitColorInstance>(uc, effect.GetComponentInChildren<DamageOverTimeEffect>().color);
                // Alpha 0.1 leaves this overlay almost fully transparent.
                uc.color = new Color(1.2f, 1.2f, 1.2f, 0.1f);
                // Multiplying by zero turns both damage fields into 0 for any finite starting
                // value, while the timing fields stay as the prefab had them.
                effect.GetComponentInChildren<DamageOverTimeEffect>().damagePerStack *= 0f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier *= 0f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().ShouldSkipDeadTests = true;
                effect.GetComponentInChildren<DamageOverTimeEffect>().color = uc;
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_DivineHeal"))
            {
                var uc = new UnitColorInstance();
                SLMA.s.DeepCopyOf<UnitColorInstance>(uc, effect.GetComponentInChildren<DamageOverTimeEffect>().color);
                uc.color = new Color(0.3f, 1.2f, 0.3f, 0.8f);
                // damageMultiplier is set outright to 0.9 rather than scaled, so the result does
                // not depend on the prefab's value.
                effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 0.9f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().ShouldSkipDeadTests = true;
                effect.GetComponentInChildren<DamageOverTimeEffect>().color = uc;
            }

            if (effect = SLMA.UPool.MyPool.GetObject("Eff_FlamingSalt")) {
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { 
                    // A red channel of 1.2 is stored unclamped; the effect is then sent to the
                    // Body part instead of the default target.
                    i.startColor = new Color(1.2f, 0f, 0f); }
                effect.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Body;
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_SporingEffect"))
            {

                // The guard covers the whole respawn setup. Both blueprints point at the same
                // Myconid entry, and the old UnitSpawner is destroyed in the same branch, so that
                // removal happens only alongside the first addition.
                if(!effect.TryGetComponent(out UnitSpawnChangeTeam ust))
                {
                    effect.AddComponent<UnitSpawnChangeTeam>().spawnWithRootScaleAndMass = true;
                    effect.GetComponentInChildren<UnitSpawnChangeTeam>().unitBlueprint = (UnitBlueprint)SLMATool.SLMADic["Myconid"];
                    effect.GetComponentInChildren<UnitSpawnChangeTeam>().rangedUnitBlueprint = (UnitBlueprint)SLMATool.SLMADic["Myconid"];
                    GameObject.Destroy(effect.GetComponentInChildren<UnitSpawner>());
                }
                // objectToSpawn is replaced on every run with the pooled E_SporeTransform object.
                effect.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_SporeTransform");
                var uc = new UnitColorInstance();
                SLMA.s.DeepCopyOf<UnitColorInstance>(uc, effect.GetComponentInChildren<DamageOverTimeEffect>().color);
                uc.color = new Color(1f, 1f, 1f);
                effect.GetComponentInChildren<DamageOverTimeEffect>().color = uc;
                // FindChild looks up a direct child by name. If BigSparks is absent it returns
                // null and the SetActive call throws.
                effect.transform.FindChild("BigSparks").gameObject.SetActive(false);
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_GlacingFreeze"))
            {
                effect.GetComponentInChildren<CodeAnimation>().animationSpeed = 0.5f;
                // Walks IceBlock and then SM_coldsnap_iceblock001, each as a direct child by name,
                // and sets the inner object to a local scale of 4 on every axis.
                effect.transform.FindChild("IceBlock").transform.FindChild("SM_coldsnap_iceblock001").transform.localScale = new Vector3(4f, 4f, 4f);
                // startSpeed is scaled from the prefab value (5 becomes 6), while lifetime, size,
                // gravity and emission rate are set outright. Each system's GameObject scale is
                // set to 5.
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.startLifetime = 10f; i.startSize = 0.2f; i.gravityModifier = 0f; i.emissionRate = 2f; i.startSpeed *= 1.2f; i.gameObject.transform.localScale = new Vector3(5f, 5f, 5f); }
                foreach (var i in effect.GetComponentsInChildren<FreezeBody>()) { i.unFreezeWeaponsOnDeath = false; }
                // Every UnitDontWalkFor under the effect gets 120 seconds, and every FreezeBody
                // above keeps weapons frozen on death.
                foreach (var i in effect.GetComponentsInChildren<UnitDontWalkFor>()) { i.time = 120f; }

            }
            if(effect = SLMA.UPool.MyPool.GetObject("Eff_LosingLeg")) { effect.AddComponent<ChompingEffect>(); effect.transform.localScale *= 0f; }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_Stunned_Ion"))
            {
                // A transparent Standard-shader material is built by hand. _Mode 3 is the Standard
                // shader's Transparent mode index, but setting it alone changes nothing at
                // runtime. The blend factors, the _ALPHABLEND_ON keyword and render queue 3000,
                // the Transparent queue, are what make it alpha-blend.
                Material m = new Material(Shader.Find("Standard"));
                m.color = new Color(0.1f, 1.5f, 2f, 0.85f);
                m.SetOverrideTag("RenderType", "Transparent");
                m.SetFloat("_Mode", 3);
                m.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                m.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                m.EnableKeyword("_ALPHABLEND_ON");
                m.renderQueue = 3000;
                // Stunned_Ionized is added without a guard and then reached through
                // GetComponentInChildren. Its color instance is taken from the Effect_IceArrow of
                // the loaded E_IceUllrEffect, and acceptWhenDead is then set on the object that
                // property returns.
                effect.AddComponent<Stunned_Ionized>().stunTime = 1.2f;
                effect.GetComponentInChildren<Stunned_Ionized>().scalingForce = 1.1f;
                effect.GetComponentInChildren<Stunned_Ionized>().damage = 1.1f;
                effect.GetComponentInChildren<Stunned_Ionized>().unitColorInstance = ((GameObject)SLMALoader.SDic["effects"]["E_IceUllrEffect"]).GetComponentInChildren<Effect_IceArrow>().color;
                effect.GetComponentInChildren<Stunned_Ionized>().unitColorInstance.acceptWhenDead = true;
                effect.GetComponentInChildren<Stunned_Ionized>().material = m;
                // Zero scale hides the pooled object while its Stunned_Ionized stays attached.
                effect.transform.localScale *= 0f;
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_Intimidation"))
            {
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Viking Attack Vocals/Jarl";
                // FearEffect damageMultiplier is set to 0 outright, while multiplier, torque and
                // force are scaled to a tenth of the prefab values, for example a force of 50
                // becomes 5.
                effect.GetComponentInChildren<FearEffect>().damageMultiplier = 0f;
                effect.GetComponentInChildren<FearEffect>().multiplier *= 0.1f;
                effect.GetComponentInChildren<FearEffect>().torque *= 0.1f;
                effect.GetComponentInChildren<FearEffect>().force *= 0.1f;
                // The first two children are hidden; the prefab needs at least two children or
                // GetChild throws.
                effect.transform.GetChild(0).gameObject.SetActive(false);
                effect.transform.GetChild(1).gameObject.SetActive(false);
            } 
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_EnergyBlight"))
            {
                if (!effect.TryGetComponent(out Light lt))
                {
                    var l = effect.AddComponent<Light>();
                    l.intensity = 1f;
                    l.range = 5f;
                    l.color = new Color(1f, 0f, 0f);
                }
                // SetAttackSpeed is added without a TryGetComponent check, with its multiplier at
                // 0.25.
                effect.AddComponent<SetAttackSpeed>().attackSpeedMultiplier = 0.25f;
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/WizardShoot";
                effect.GetComponentInChildren<AssassEffect>().damageMultiplier = 90f;
                effect.GetComponentInChildren<AssassEffect>().damagePerStack = 85f;
                // Particle systems and renderers are fetched as two separate arrays and looped
                // separately, so the two counts do not have to match.
                var parts = effect.GetComponentsInChildren<ParticleSystem>();
                var renderer = effect.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < parts.Length; i++)
                {
                    parts[i].startSpeed = 100f;
                    parts[i].startLifetime = 2f;
                    parts[i].startSize = 0.5f;
                    parts[i].gravityModifier = -0.5f;
                }
                for (int i = 0; i < renderer.Length; i++) { 
                    // Each renderer gets two fresh copies of EmberBrighter_Red, one for particles
                    // and one for trails, so no two renderers or slots share a Material instance.
                    renderer[i].material = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"]);
                    renderer[i].trailMaterial = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Red"]);
                }
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_EnergyOverdrive"))
            {
                if (!effect.TryGetComponent(out Light lt))
                {
                    var l = effect.AddComponent<Light>();
                    l.intensity = 1f;
                    l.range = 5f;
                    l.color = new Color(1f, 0f, 0f);
                }
                effect.AddComponent<PlaySoundEffect>().SoundRef = "Effects/WizardShoot";
                GameObject.Destroy(effect.GetComponentInChildren<UnitDontTakeDamageForSeconds>());
                // The first ParticleSystem and the first ParticleSystemRenderer under the effect
                // are passed to SLMA.s.DeepCopyOf, with the matching components of the Leg_DarkP_W
                // weapon as the second argument. The startSpeed and startColor overrides come
                // after the copy, so they are the last values written.
                SLMA.s.DeepCopyOf<ParticleSystem>(effect.GetComponentInChildren<ParticleSystem>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_DarkP_W"]).GetComponentInChildren<ParticleSystem>());
                SLMA.s.DeepCopyOf<ParticleSystemRenderer>(effect.GetComponentInChildren<ParticleSystemRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_DarkP_W"]).GetComponentInChildren<ParticleSystemRenderer>());
                // A RotationParticle is added with multiplier 2, and its id is set to 0 on the
                // first one found.
                effect.AddComponent<RotationParticle>().multiplier = 2f;
                effect.GetComponentInChildren<RotationParticle>().id = 0;
                effect.GetComponentInChildren<ParticleSystem>().startSpeed = 80f;
                effect.GetComponentInChildren<ParticleSystem>().startColor = Color.red;
                // UnitDontFallForSeconds stays attached but disabled, while
                // UnitDontTakeDamageForSeconds was destroyed above.
                effect.GetComponentInChildren<UnitDontFallForSeconds>().enabled = false;
                // SetAttackSpeed and DamageOverTimeEffect must already be in the prefab: only
                // Light, PlaySoundEffect and RotationParticle are added in this block.
                effect.GetComponentInChildren<SetAttackSpeed>().attackSpeedMultiplier = 0.5f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().ShouldSkipDeadTests = false;
                effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 66f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().damagePerStack = 77f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 20f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().effectTime = 40f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().forcePerStack = 45f;
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_SpeedWorld"))
            {
                // A PlaySoundEffect with the Deadeye sound is added only when the root has none;
                // an existing one keeps its own SoundRef.
                if(!effect.TryGetComponent(out PlaySoundEffect ps))
                {
                    effect.AddComponent<PlaySoundEffect>().SoundRef = "Western Hits/Deadeye";
                }
                
                // scalingDecaySpeed and decaySpeed are scaled from their prefab values, to 10% and
                // 70%. attackSpeedToAdd is set to 12 and damageMultiplier to -30 outright.
                effect.GetComponentInChildren<AttackSpeedOverTimeEffect>().scalingDecaySpeed *= 0.1f;
                effect.GetComponentInChildren<AttackSpeedOverTimeEffect>().attackSpeedToAdd = 12f;
                effect.GetComponentInChildren<AttackSpeedOverTimeEffect>().damageMultiplier = -30f;
                effect.GetComponentInChildren<AttackSpeedOverTimeEffect>().decaySpeed *= 0.7f;

                // One red-tinted copy of Deadeye_Crosshair is shared by every renderer of this
                // effect.
                var m = new Material((Material)SLMALoader.SDic["materials"]["Deadeye_Crosshair"]);
                m.color = new Color(2f, 0.1f, 0.1f);
                // For each system: lifetime is scaled by 1.5 (2 s becomes 3 s), emission is set to
                // 100, and the system's GameObject is scaled to 2. A ParticleEmmisionRateChanger
                // with rate 20 is also added to that GameObject.
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.startColor = new Color(2f, 0.1f, 0.1f); i.startLifetime *= 1.5f; i.gravityModifier = 0f; i.emissionRate = 100f; i.gameObject.transform.localScale = new Vector3(2f, 2f, 2f);
                    i.gameObject.AddComponent<AddonExpansionary.ParticleEmmisionRateChanger>().rate = 20f;
                }
                foreach (var i in effect.GetComponentsInChildren<ParticleSystemRenderer>()) { i.material = m; }
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_SlashingClashing")) {
                // FreezeBody and UnitDontWalkFor are removed at the end of the frame; neither is
                // read afterward in this block.
                GameObject.Destroy(effect.GetComponentInChildren<UnitDontWalkFor>());
                GameObject.Destroy(effect.GetComponentInChildren<FreezeBody>());
                // These timings are all short: removal after 1.2 seconds, a 0.01-second event
                // delay, and 0.5 for both effectTime and effectDuration.
                effect.GetComponentInChildren<RemoveAfterSeconds>().seconds = 1.2f;
                effect.GetComponentInChildren<DelayEvent>().delay = 0.01f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().effectTime = 0.5f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().effectDuration = 0.5f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().damagePerStack = 5f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 2f;
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.startColor = new Color(1.2f, 1.2f, 1.2f); }
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_MillionSlicer")) {
                // localScale is assigned outright rather than multiplied, so the prefab's own
                // scale is discarded.
                effect.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
                effect.AddComponent<DisableColorOverLifeTime>();
                effect.GetComponentInChildren<DamageOverTimeEffect>().damagePerStack = 100f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier = 2f;
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/HammerUp";
                // One untinted copy of Default-ParticleSystem is shared by all renderers, which
                // are switched to Billboard mode.
                var m = new Material((Material)SLMALoader.SDic["materials"]["Default-ParticleSystem"]);
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.startSize= 1f; }
                var rends = effect.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i  = 0; i < rends.Length; i++) { rends[i].renderMode = ParticleSystemRenderMode.Billboard; rends[i].material = m; }
                // The Light is added only when the root has none; GetComponentInChildren checks
                // the root first, so the lines below reach the new Light.
                if(!effect.TryGetComponent(out Light l)) {
                    effect.AddComponent<Light>().range = 4f;
                    effect.GetComponentInChildren<Light>().color = new Color(1.15f, 1.15f, 1.15f);
                    effect.GetComponentInChildren<Light>().intensity = 0.6f;
                }
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_Drunken")) {
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/WaterStorm";
                // One green copy of ExpotionSwirl is shared by all renderers of this effect.
                var m = new Material((Material)SLMALoader.SDic["materials"]["ExpotionSwirl"]);
                m.color = new Color(0f, 1.1f, 0f);
                foreach(var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.startLifetime = 1f; i.gravityModifier = 0.5f; i.startSize = 1f; i.startSpeed = 0.5f; }
                foreach(var i in effect.GetComponentsInChildren<ParticleSystemRenderer>()) { i.material = m; }
            }
            if(effect = SLMA.UPool.MyPool.GetObject("Eff_TreeStab")) 
            {
                effect.GetComponentInChildren<FreezeBody>().freezePosisiton = true; 
                // The mesh comes from the TreeSword weapon, found by walking TreeWeapon,
                // SM_ForestCliff_Tree_7 and LOD0 by name, and goes to the first MeshFilter under
                // the effect. Any missing name makes FindChild return null, and the chain throws.
                effect.GetComponentInChildren<MeshFilter>().mesh = ((GameObject)SLMALoader.SDic["weapons"]["TreeSword"]).transform.FindChild("TreeWeapon").gameObject.transform.FindChild("SM_ForestCliff_Tree_7").gameObject.transform.FindChild("LOD0").gameObject.GetComponentInChildren<MeshFilter>().mesh;
                // The first child's first child is destroyed at the end of the frame. The first
                // child is then rescaled and placed at (0, -6, 0) in world space, since position
                // is world space unlike localScale.
                GameObject.Destroy(effect.transform.GetChild(0).gameObject.transform.GetChild(0).gameObject);
                effect.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1.4f, 1.6f, 1.4f);
                effect.transform.GetChild(0).gameObject.transform.position = new Vector3(0f, -6, 0f);
                // Materials map to submeshes by index, so wood goes to submesh 0 and leaves to
                // submesh 1 of the first MeshRenderer found.
                effect.GetComponentInChildren<MeshRenderer>().materials = new Material[2] {
                    (Material)SLMALoader.SDic["materials"]["M_Medieval_Archer_Wood001"], (Material)SLMALoader.SDic["materials"]["M_ForestCliff_Tree_leafs 1"] };
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_MotivationalNoise")) {
                effect.AddComponent<PlaySoundEffect>().SoundRef = "Farmer Hits/Banjo";
                effect.GetComponentInChildren<AttackSpeedOverTimeEffect>().scalingDecaySpeed *= 0.1f;
                // A tiny relative increase: an attackSpeedToAdd of 2 becomes 2.001. Particle
                // lifetimes below double, and their GameObject scale grows by 0.5%.
                effect.GetComponentInChildren<AttackSpeedOverTimeEffect>().attackSpeedToAdd *= 1.0005f;
                var m = new Material((Material)SLMALoader.SDic["materials"]["Note"]);
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.startLifetime *= 2f; i.gameObject.transform.localScale *= 1.005f; }
                foreach (var i in effect.GetComponentsInChildren<ParticleSystemRenderer>()) { i.material = m; }
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_DeadSpaces")) {
                var uc = new UnitColorInstance();
                // Effect_IceArrow supplies the color template here. The block then makes its ice
                // material a black Turnado 3 copy and sets effectAmount and amount to very large
                // values.
                SLMA.s.DeepCopyOf<UnitColorInstance>(uc, effect.GetComponentInChildren<Effect_IceArrow>().color);
                uc.color = new Color(0f, 0f, 0f, 1f);
                var m = new Material((Material)SLMALoader.SDic["materials"]["Turnado 3"]);
                m.color = Color.black;
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/ReaperDeath";
                effect.GetComponentInChildren<Effect_IceArrow>().ShouldSkipDeadTests = true;
                effect.GetComponentInChildren<Effect_IceArrow>().iceMaterial = m;
                effect.GetComponentInChildren<Effect_IceArrow>().color = uc;
                effect.GetComponentInChildren<Effect_IceArrow>().fostColor = Color.black;
                effect.GetComponentInChildren<Effect_IceArrow>().effectAmount = 99999f;
                effect.GetComponentInChildren<Effect_IceArrow>().amount = 999999f;
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_BloodDrag")) {
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/WizardShoot";
                effect.GetComponentInChildren<UnitDontFallForSeconds>().seconds = 0.5f;
                // DodgeMove needs at least two moves; the first is turned Towards and the second
                // to Shield.
                effect.GetComponentInChildren<DodgeMove>().moves[0].forceDirection = CombatMoveDataInstance.ForceDirection.Towards;
                effect.GetComponentInChildren<DodgeMove>().moves[1].forceDirection = CombatMoveDataInstance.ForceDirection.Shield;
                // Color and colorCurve are both read from the VapireBite component of the loaded
                // Vampirebite move, so the tint and its curve come from the same source.
                effect.GetComponentInChildren<DamageOverTimeEffect>().color = ((GameObject)SLMALoader.SDic["moves"]["Vampirebite"]).GetComponentInChildren<VapireBite>().color;
                effect.GetComponentInChildren<DamageOverTimeEffect>().colorCurve = ((GameObject)SLMALoader.SDic["moves"]["Vampirebite"]).GetComponentInChildren<VapireBite>().colorCurve;
                var m = new Material((Material)SLMALoader.SDic["materials"]["ExpotionSwirl"]);
                m.color = new Color(0.3f, 0.11f, 0.11f);
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.gravityModifier = 0.35f; i.gameObject.transform.localScale *= 1.2f; }
                var rends = effect.GetComponentsInChildren<ParticleSystemRenderer>();
                // The same dark-red swirl copy serves as both particle and trail material on every
                // renderer.
                for(int i = 0; i < rends.Length; i++) { rends[i].material = m; rends[i].trailMaterial = m; }
            }
            if (effect = SLMA.UPool.MyPool.GetObject("Eff_BloodSuck")) {
                effect.GetComponentInChildren<DamageOverTimeEffect>().color = ((GameObject)SLMALoader.SDic["moves"]["Vampirebite"]).GetComponentInChildren<VapireBite>().color;
                effect.GetComponentInChildren<DamageOverTimeEffect>().colorCurve = ((GameObject)SLMALoader.SDic["moves"]["Vampirebite"]).GetComponentInChildren<VapireBite>().colorCurve;
                effect.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/WizardShoot";
                // This swirl copy is left untinted; the red here comes from each particle system's
                // start color.
                var m = new Material((Material)SLMALoader.SDic["materials"]["ExpotionSwirl"]);
                foreach (var i in effect.GetComponentsInChildren<ParticleSystem>()) { i.startColor = Color.red;  i.gravityModifier = 0.35f; i.gameObject.transform.localScale *= 1.2f; }
                var rends = effect.GetComponentsInChildren<ParticleSystemRenderer>();
                for(int i = 0; i < rends.Length; i++) { rends[i].material.color = Color.red; rends[i].material = m; }
            }
            // StonedEffect gets a 2-second stun, scaling force 1.5 and damage 5. Its health band
            // runs from 0 to positive infinity, so any finite non-negative health lies inside it.
            if(effect = SLMA.UPool.MyPool.GetObject("Eff_Golded")) { effect.AddComponent<StonedEffect>().stunTime = 2f; 
                effect.GetComponentInChildren<StonedEffect>().scalingForce = 1.5f; effect.GetComponentInChildren<StonedEffect>().damage = 5f;
                effect.GetComponentInChildren<StonedEffect>().healthmin = 0f; effect.GetComponentInChildren<StonedEffect>().healthmax = Mathf.Infinity;
                effect.GetComponentInChildren<StonedEffect>().coloroverlay = Color.yellow;
                // colorInst comes from the DamageOverTimeEffect of the loaded 1_E_Heal effect, and
                // acceptWhenDead is then set false on the instance that property returns.
                effect.GetComponentInChildren<StonedEffect>().colorInst = ((GameObject)SLMALoader.SDic["effects"]["1_E_Heal"]).GetComponentInChildren<DamageOverTimeEffect>().color;
                effect.GetComponentInChildren<StonedEffect>().colorInst.acceptWhenDead = false;
                // M_Crusader_Gold is assigned directly, so this effect uses the loaded material
                // asset rather than a copy.
                effect.GetComponentInChildren<StonedEffect>().material = (Material)SLMALoader.SDic["materials"]["M_Crusader_Gold"];
                effect.transform.localScale *= 0f;
            }
            if(effect = SLMA.UPool.MyPool.GetObject("Eff_TurnToSlime"))
            {
                // The same hand-built transparent Standard setup as Eff_Stunned_Ionized, here
                // half-transparent green.
                Material m = new Material(Shader.Find("Standard"));
                m.color = new Color(0.1f, 1.5f, 0f, 0.5f);
                m.SetOverrideTag("RenderType", "Transparent");
                m.SetFloat("_Mode", 3);
                m.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                m.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                m.EnableKeyword("_ALPHABLEND_ON");
                m.renderQueue = 3000;
                // healthmin and healthmax are not set here, unlike in Eff_Golded, so they keep
                // whatever the added component starts with.
                effect.AddComponent<StonedEffect>().stunTime = 3f;
                effect.GetComponentInChildren<StonedEffect>().scalingForce = 1f;
                effect.GetComponentInChildren<StonedEffect>().damage = 5f;
                effect.GetComponentInChildren<StonedEffect>().coloroverlay = new Color(0.1f, 0.9f, 0.1f);
                // The color instance comes from the DamageOverTimeEffect of the loaded
                // E_Ghostscream_Effect, with acceptWhenDead set true on the returned instance.
                effect.GetComponentInChildren<StonedEffect>().colorInst = ((GameObject)SLMALoader.SDic["effects"]["E_Ghostscream_Effect"]).GetComponentInChildren<DamageOverTimeEffect>().color;
                effect.GetComponentInChildren<StonedEffect>().colorInst.acceptWhenDead = true;
                effect.GetComponentInChildren<StonedEffect>().material = m;
                effect.transform.localScale *= 0f;
            }
            if(effect = SLMA.UPool.MyPool.GetObject("Eff_FireChaos")) {
                // damagePerStack and effectTime are set outright, while damageMultiplier is scaled
                // to 80%: 1.5 becomes 1.2.
                effect.GetComponentInChildren<DamageOverTimeEffect>().damagePerStack = 2f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().effectTime = 4f;
                effect.GetComponentInChildren<DamageOverTimeEffect>().damageMultiplier *= 0.8f;
                // Only the first ParticleSystem's transform is doubled, and its children scale
                // with it.
                effect.GetComponentInChildren<ParticleSystem>().transform.localScale *= 2f;
                // Reading Renderer.materials gives each renderer its own material instances, so
                // this dark translucent tint does not reach other objects that share the original
                // assets.
                foreach(var i in effect.GetComponentsInChildren<Renderer>()) { foreach(var m in i.materials) { m.color = new Color(0.2f, 0.2f, 0.2f, 0.8f); } }
            }
        }
    }
}
