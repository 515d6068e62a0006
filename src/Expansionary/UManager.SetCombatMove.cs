/*
 * Rewrites pooled combat-move prefabs in place so each one has the look and behaviour the add-on
 * wants. SetCombatMove takes a move GameObject and tests it against the object
 * UPool.MyPool.GetObject returns for each known move name. On each match it edits that object's
 * components, particle systems, materials, transforms or children, or attaches behaviour
 * components from AddonExpansionary. The tests are separate if statements, not an else-if chain,
 * so grouped moves (eclipse wings, conqueror wings, soul leaks) go through a shared block first
 * and a per-name body-part block later. Assets come from SLMALoader.SDic by category and name,
 * unit blueprints from SLMATool.SLMADic, and extra meshes and materials from Utility's bundle
 * loaders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Landfall.TABS;
using AddonExpansionary;
using SLMA;
using System.Security.Cryptography;
using static Expansionary.UManager.Utility;

namespace Expansionary
{
    public static partial class UManager
    {
        /// <summary>
        /// A move is identified by comparing it with pool objects; == on UnityEngine.Object is
        /// Unity's overloaded equality, true only for the same live instance. A move that matches
        /// no name comes back unchanged. Edits land on the object passed in, and many of them
        /// multiply, so running this twice on one move compounds them: an angularForce scaled by 4
        /// on each call ends at 16 times its prefab value. Every block assumes its children and
        /// components exist. A missing one gives a null that throws partway through, and the edits
        /// made before it stay in place.
        /// </summary>
        public static void SetCombatMove(GameObject move, DodgeMove dodge, BlockMove block, SpawnObject spawn, Landfall.TABS.Cost cost, Wings wings, ReaperWings reaper, DM.LandfallContentDatabase db)
        {
            // Settings shared by both eclipse wings. This block must come before the per-wing
            // blocks that follow, which only choose a body part and rely on the scale, flight and
            // material changes made here.
            if (move == SLMA.UPool.MyPool.GetObject("Move_AbsoluteEclipseWing1") || move == SLMA.UPool.MyPool.GetObject("Move_AbsoluteEclipseWing2"))
            {
                // Reaches the wing animators by the exact child path Rot/WingLeft/Anim and
                // Rot2/WingRight/Anim. FindChild returns null when a name is absent, so a renamed
                // child in the prefab throws here. Both sides get the same 0.3 speed so the two
                // wings flap in step.
                move.transform.FindChild("Rot").transform.FindChild("WingLeft").transform.FindChild("Anim").gameObject.GetComponentInChildren<AnimationSpeedMultiplier>().speed = 0.3f;
                move.transform.FindChild("Rot2").transform.FindChild("WingRight").transform.FindChild("Anim").gameObject.GetComponentInChildren<AnimationSpeedMultiplier>().speed = 0.3f;
                // The scale goes on the transform of whichever object carries Wings, not on move
                // itself. GetComponentInChildren searches the root first and then active children
                // depth first, so the first Wings found is the one changed.
                move.GetComponentInChildren<Wings>().transform.localScale = new Vector3(2.9f, 1.5f, 1.5f);
                move.GetComponentInChildren<Wings>().flightForce = 1.3f;
                move.GetComponentInChildren<Wings>().heightVariance = 6f;
                // playOnStart is set so GoToBodyPart acts as soon as the move starts. The target
                // part it moves to is chosen further down, in the block for each wing.
                move.GetComponentInChildren<GoToBodyPart>().playOnStart = true;
                // Object.Destroy is deferred until the end of the current frame, so these Unparent
                // components are still attached for the rest of this call. They are only gone once
                // the engine processes the destruction.
                foreach (Unparent unparent in move.GetComponentsInChildren<Unparent>())
                {
                    GameObject.Destroy(unparent);
                }
                // Reading Renderer.materials gives copies of the current slots, and here they only
                // set the slot count. Each slot is replaced by a new copy of
                // M_viking_ice_Transparent with colour (0,0,0,0). A renderer with three slots ends
                // with three separate alpha-0 materials, and they are written back as one array.
                foreach (var render in move.GetComponentsInChildren<Renderer>())
                {
                    var materials = new List<Material>();
                    foreach (var m in render.materials)
                    {
                        materials.Add(new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]) { color = new Color(0, 0, 0, 0) });
                    }
                    render.materials = materials.ToArray();
                }
                // TeamColor keeps a red and a blue material of its own. Both get separate new
                // alpha-0 copies of the same transparent material, so they look like the renderer
                // slots set just above whichever team the unit joins.
                foreach (var T in move.GetComponentsInChildren<TeamColor>())
                {
                    T.redMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]) { color = new Color(0, 0, 0, 0) };
                    T.blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]) { color = new Color(0, 0, 0, 0) };
                }
            }
            // Runs after the shared eclipse block. The two eclipse wings differ here only in the
            // GoToBodyPart target: the first goes to the left lower leg, the second to the hip.
            if (move == SLMA.UPool.MyPool.GetObject("Move_AbsoluteEclipseWing1"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.LeftLowerLeg;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_AbsoluteEclipseWing2"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Hip;
            }
            // AddComponent attaches a new component on every call, so calling this twice on one
            // move leaves two mechanics. The glow materials and explosion are read from SDic by
            // name, and each cast throws InvalidCastException if the entry holds another type.
            if (move == SLMA.UPool.MyPool.GetObject("Move_AbsoluteEclipseTransformation"))
            {
                var switcher = move.AddComponent<AddonExpansionary.AbsoluteEclipseTransformationMechannic>();
                switcher.redMat = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                switcher.blueMat = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                switcher.explosion = (GameObject)SLMALoader.SDic["explosions"]["E_ReaperDeath"];
            }
            // The two UnitColorInstance values differ in tint and alpha: heavenly is white at 0.35
            // alpha, hellish is dark red at 0.5 alpha. Their colorName strings are set alongside
            // the colours.
            if (move == SLMA.UPool.MyPool.GetObject("Move_Heaven_or_Hell"))
            {
                var mechanic = move.AddComponent<AddonExpansionary.HeavenOrHellMechanic>();
                mechanic.heavenlyColor = new UnitColorInstance { colorName = "heavenlyColor", color = new Color(1, 1, 1, 0.35f) };
                mechanic.hellishColor = new UnitColorInstance { colorName = "hellishColor", color = new Color(0.25f, 0f, 0f, 0.5f) };
            }
            // Only attaches the mechanic component; all of its settings are left at their
            // defaults.
            if (move == SLMA.UPool.MyPool.GetObject("Move_Hunter_Mark"))
            {
                move.AddComponent<AddonExpansionary.HunterMarkMechanic>();
            }
            // Turns the move into a large dark weather layer. The GoToBodyPart destroy is deferred
            // to the end of the frame. The startSize, lifetime, maxParticles and colour lines
            // touch only the first ParticleSystem found, root first, not all of them.
            if (move == SLMA.UPool.MyPool.GetObject("Move_CloudyWeather"))
            {
                UnityEngine.GameObject.Destroy(move.GetComponentInChildren<GoToBodyPart>());
                move.GetComponentInChildren<ParticleSystem>().startSize = 1000;
                move.GetComponentInChildren<ParticleSystem>().startLifetime = 10f;
                move.GetComponentInChildren<ParticleSystem>().maxParticles = 8000;
                move.GetComponentInChildren<ParticleSystem>().startColor = new Color(0.01f, 0.01f, 0.01f, 0.4f);
                // Each changer is added to the root and its remaining axes are then set through
                // GetComponentInChildren. That finds the same component because the root is
                // searched before its children. The emission box ends at 8000 × 0 × 8000, a flat
                // sheet, with zero force on every axis.
                move.AddComponent<AddonExpansionary.ChangePositionVector>().yscale = 140f;
                move.AddComponent<AddonExpansionary.ParticleShapeBoxChanger>().xvalue = 8000f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().yvalue = 0f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().zvalue = 8000f;
                move.AddComponent<AddonExpansionary.ForceParticleChanger>().xvalue = 0f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().yvalue = 0f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().zvalue = 0f;
                // Needs move to have at least one child; GetChild(0) throws otherwise. The spin
                // component is put on that first child and told to spin the same child, at speed
                // 30.
                move.transform.GetChild(0).gameObject.AddComponent<AddonExpansionary.RotateYTurn>().objectToSpin = move.transform.GetChild(0).gameObject;
                move.GetComponentInChildren<AddonExpansionary.RotateYTurn>().speed = 30f;
                // Unlike the first-system edits above, every active ParticleSystem is switched to
                // local simulation, so particles move with the rotating child instead of staying
                // where they were emitted.
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.simulationSpace = ParticleSystemSimulationSpace.Local;
                }
                // Each particle renderer gets its own new material copied from its current one and
                // tinted the same near-black at 0.4 alpha as the start colour. Shadow casting is
                // switched on for every one.
                UnityEngine.ParticleSystemRenderer[] particles = move.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
                    particles[i].material = new Material(particles[i].material) { color = new Color(0.01f, 0.01f, 0.01f, 0.4f) };
                }
            }
            // Only attaches the detector component; all of its fields keep their defaults.
            if (move == SLMA.UPool.MyPool.GetObject("Move_Water_Affinity"))
            {
                move.AddComponent<AddonExpansionary.WaterAffinityDetector>();
            }
            // The one-element array holds the object that GetObject returns for Move_Parachute.
            // GameObject is a reference type, so edits the Move_Parachute block makes to that same
            // object in place are seen through this array.
            if (move == SLMA.UPool.MyPool.GetObject("Move_OnVehicleDeathParachute"))
            {
                move.AddComponent<AddonExpansionary.OnVehicleDeathInstantiateOnRider>().objectToSpawns = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Move_Parachute")
                };
            }
            // Restyles a shield that follows the body. angularForce is multiplied, so a prefab
            // value of 2 becomes 8. The follow point is the body's centre of mass.
            if (move == SLMA.UPool.MyPool.GetObject("Move_Ground_Shield"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().angularForce *= 4f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().useCenterOfMass = true;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.Body;
                // GeomancerShieldCollider is added to the object holding the first FollowTransform
                // found. That need not be move itself.
                move.GetComponentInChildren<FollowTransform>().gameObject.AddComponent<AddonExpansionary.GeomancerShieldCollider>();
                // Sphere objects are deactivated before the later loops on purpose.
                // GetComponentsInChildren skips inactive objects, so particle systems, mesh
                // filters and renderers on or under these spheres are not visited by the loops
                // that follow.
                foreach (SphereCollider sphere in move.GetComponentsInChildren<SphereCollider>())
                {
                    sphere.gameObject.SetActive(false);
                }
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.gameObject.SetActive(false);
                }
                // Two materials: an opaque Standard one and a transparent ice copy at 0.75 alpha,
                // both the same reddish tone. Every shield renderer below is given this same pair.
                var shieldMaterial = new Material[]
                {
                    new Material(Shader.Find("Standard")) { color = new Color(0.5f, 0.3f, 0.3f) },
                    new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]) { color = new Color(0.5f, 0.3f, 0.3f, 0.75f) }
                };
                // Every active MeshFilter takes the mesh of the first MeshFilter in the
                // GroundShield bundle object. The bundle loader is called once per filter.
                foreach (MeshFilter shieldFilter in move.GetComponentsInChildren<MeshFilter>())
                {
                    shieldFilter.mesh = Utility.LoadBundleGameObject("GroundShield").GetComponentInChildren<MeshFilter>().mesh;
                }
                // Each renderer object is scaled up 65 times: a local scale of (1,1,1) becomes
                // (65,65,65). It is force-enabled, given the two shield materials, and gets a
                // globe-turn component set to spin its own object.
                MeshRenderer[] shieldRenderer = move.GetComponentsInChildren<MeshRenderer>();
                for (int i = 0; i < shieldRenderer.Length; i++)
                {
                    shieldRenderer[i].gameObject.transform.localScale = shieldRenderer[i].gameObject.transform.localScale * 65f;
                    shieldRenderer[i].enabled = true;
                    shieldRenderer[i].materials = shieldMaterial;
                    shieldRenderer[i].gameObject.AddComponent<AddonExpansionary.RotateGlobeTurn>().objectToSpin = shieldRenderer[i].gameObject;
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_HangedBody"))
            {
                // Adds the hanged-body base and gives it the Mongolian_Brown material from SDic as
                // its rope material.
                move.AddComponent<AddonExpansionary.HangedBodyBase>().ropeMaterial = (Material)SLMALoader.SDic["materials"]["Mongolian_Brown"];
            }
            // The blocks from here to CallSoldier only attach one AddonExpansionary component
            // each. Their behaviour lives entirely in those components, and this method sets none
            // of their fields.
            if (move == SLMA.UPool.MyPool.GetObject("Move_HomeRun"))
            {
                move.AddComponent<AddonExpansionary.HomeRun>();
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForstThunderEmerges"))
            {
                move.AddComponent<AddonExpansionary.RandomForstThunder>().explosion = (GameObject)SLMALoader.SDic["explosions"]["E_Storm_Thor"];
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_TimePass"))
            {
                move.AddComponent<AddonExpansionary.TimePassing>();
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_TankHitBuff"))
            {
                move.AddComponent<AddonExpansionary.OnHitGetBuff>();
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ComboSlash"))
            {
                move.AddComponent<AddonExpansionary.ComboSlash>();
            }
            // Turns the parry into a hand-to-hand counter. The riposte waits zero seconds, force
            // is scaled by 1.2 and parryPower by 20, so a power of 5 becomes 100. The hit sound is
            // chosen by its string reference.
            if (move == SLMA.UPool.MyPool.GetObject("Move_HandCombatParry"))
            {
                move.GetComponentInChildren<Riposte>().secondsTilAttack = 0f;
                move.GetComponentInChildren<Parry>().force *= 1.2f;
                move.GetComponentInChildren<Parry>().parryPower *= 20f;
                move.GetComponentInChildren<Parry>().soundRef = "Legacy Hits/Boxer";
                // Every active particle system gets the same fixed values: size 10, speed 1,
                // lifetime 2 seconds, at most 3 particles and no gravity. Each one's renderer
                // takes the shared ColorParticle 2 material.
                foreach (ParticleSystem particle in move.GetComponentsInChildren<ParticleSystem>())
                {
                    particle.startSize = 10;
                    particle.startSpeed = 1;
                    particle.startLifetime = 2;
                    particle.maxParticles = 3;
                    particle.gravityModifier = 0;
                    particle.gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = (Material)SLMALoader.SDic["materials"]["ColorParticle 2"];
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_RecycleGuns"))
            {
                move.AddComponent<AddonExpansionary.GunsCycler>();
            }
            // The blueprint comes from SLMADic under FrontierSoldiers. The cast throws
            // InvalidCastException if that entry is not a UnitBlueprint.
            if (move == SLMA.UPool.MyPool.GetObject("Move_CallSoldier"))
            {
                move.AddComponent<AddonExpansionary.CallForSoldiers>().unitToSpawn = (Landfall.TABS.UnitBlueprint)SLMATool.SLMADic["FrontierSoldiers"];
            }
            // Builds the parachute. The root is scaled by 8, then gets behaviour and rotation
            // components, weak flat flight from Wings, and a mesh plus renderer added directly on
            // the root. The mesh comes from the first MeshFilter of the Parachute bundle object.
            if (move == SLMA.UPool.MyPool.GetObject("Move_Parachute"))
            {
                move.transform.localScale *= 8f;
                move.AddComponent<AddonExpansionary.Parachute_Functions>();
                move.AddComponent<AddonExpansionary.ChangeLRotationXYZ>().xscale = -90f;
                move.GetComponentInChildren<Wings>().flightForce = 0.1f;
                move.GetComponentInChildren<Wings>().heightVariance = 0f;
                move.AddComponent<MeshFilter>().sharedMesh = Utility.LoadBundleGameObject("Parachute").GetComponentInChildren<MeshFilter>().mesh;
                // Three material slots in order: the base material, then the same detail material
                // twice. Their order follows the parachute mesh's submesh order.
                move.AddComponent<MeshRenderer>().materials = new Material[]
                {
                    (Material)SLMALoader.SDic["materials"]["M_Famas_Base"],
                    (Material)SLMALoader.SDic["materials"]["M_Famas_Detail002"],
                    (Material)SLMALoader.SDic["materials"]["M_Famas_Detail002"]
                };
            }
            // The delay is removed so the spawn fires at once. Exactly one E_BigGroundPunch object
            // is spawned, taken from the pool.
            if (move == SLMA.UPool.MyPool.GetObject("Move_GroundPunch"))
            {
                move.GetComponentInChildren<DelayEvent>().delay = 0f;
                move.GetComponentInChildren<SpawnObject>().numberToSpawn = 1;
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_BigGroundPunch");
            }
            // Shrinks the cape to 5% of its scale, so 20 units become 1. All colliders are
            // switched off so it cannot hit anything. Force is doubled and angularForce quadrupled
            // toward the head's centre of mass.
            if (move == SLMA.UPool.MyPool.GetObject("Move_DarkCape"))
            {
                move.gameObject.transform.localScale *= 0.05f;
                foreach (Collider col in move.GetComponentsInChildren<Collider>())
                {
                    col.enabled = false;
                }
                move.GetComponentInChildren<PhysicsFollowBodyPart>().force *= 2f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().angularForce *= 4f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().useCenterOfMass = true;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.Head;
                // Needs the path first child / first child / Fire (3). Activating it before the
                // particle loop below puts its particle system into that loop, because
                // GetComponentsInChildren only returns active objects.
                move.transform.GetChild(0).transform.GetChild(0).transform.FindChild("Fire (3)").gameObject.SetActive(true);
                // Every mesh-renderer object is deactivated. This happens before the particle
                // loop, so any particle system on or under one of those objects is skipped there.
                foreach (MeshRenderer mr in move.GetComponentsInChildren<MeshRenderer>())
                {
                    mr.gameObject.SetActive(false);
                }
                // One smoke material, a transparent ice copy tinted black at 0.8 alpha, is shared
                // by every fire particle renderer. Changing it later changes all of them together.
                var smoke = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                smoke.color = new Color(0, 0, 0, 0.8f);
                foreach (ParticleSystem psys in move.GetComponentsInChildren<ParticleSystem>())
                {
                    // Matching uses string.Contains, which is ordinal and case-sensitive, so
                    // "fire" in lower case would not match. The two name checks are independent: a
                    // name holding both words is first styled and then deactivated.
                    if (psys.gameObject.name.Contains("Fire"))
                    {
                        psys.startSize = 20f;
                        psys.startSpeed = 2.5f;
                        psys.gravityModifier = 0.3f;
                        psys.startColor = new Color(0, 0, 0, 0.8f);
                        // Fire systems get bigger, slower, gravity-pulled black particles in world
                        // space. World space lets the smoke trail behind a moving unit instead of
                        // following it. Emission rate and colour-over-lifetime are handed to added
                        // components.
                        psys.gameObject.AddComponent<AddonExpansionary.DisableColorOverLifeTime>();
                        psys.simulationSpace = ParticleSystemSimulationSpace.World;
                        psys.gameObject.AddComponent<AddonExpansionary.ParticleEmmisionRateChanger>().rate = 60f;
                        psys.gameObject.GetComponentInChildren<ParticleSystemRenderer>().material = smoke;

                    }
                    if (psys.gameObject.name.Contains("Tentacle"))
                    {
                        psys.gameObject.SetActive(false);
                    }

                }
            }
            // The dodge force is negated and doubled, so 1 becomes -2. The event cannot be
            // stunned. Condition 0 gets value 7 and cooldownRange 7, and condition 1 gets value
            // 30, so events[0] needs at least two conditions or the indexing throws.
            if (move == SLMA.UPool.MyPool.GetObject("Move_WhirlpoolSummon"))
            {
                move.GetComponentInChildren<DodgeMove>().forceMultiplier = -2f;
                move.GetComponentInChildren<ConditionalEvent>().isStunnable = false;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 7f;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].cooldownRange = 7f;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value = 30f;
                // Three whirlpools are spawned 0.4 s apart from the same point, with no spread, no
                // randomness and no alternating position. The sound is chosen by its string
                // reference.
                move.GetComponentInChildren<SpawnObject>().numberToSpawn = 3;
                move.GetComponentInChildren<SpawnObject>().timeBetweenSpawns = 0.4f;
                move.GetComponentInChildren<SpawnObject>().spread = 0f;
                move.GetComponentInChildren<SpawnObject>().useRandom = false;
                move.GetComponentInChildren<SpawnObject>().useAlternatingSpawnPos = false;
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_WhirlpoolSummon");
                move.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/Gas";
            }
            // The coffin is made heavy with a mass of 20, and its angularForce is scaled by 1.1.
            // The materials below are four slots in a fixed order matching the coffin mesh.
            if (move == SLMA.UPool.MyPool.GetObject("Move_CoffinFollows"))
            {
                move.GetComponentInChildren<Rigidbody>().mass = 20f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().angularForce *= 1.1f;
                Material[] mat = new Material[]
                {
                    (Material)SLMALoader.SDic["materials"]["Mirror"],
                    (Material)SLMALoader.SDic["materials"]["Mirror"],
                    (Material)SLMALoader.SDic["materials"]["M_Famas_Base"],
                    (Material)SLMALoader.SDic["materials"]["Axemetal"],
                };
                // Every filter object moves to local (0,-1.5,0) and takes the Coffin bundle mesh.
                // It gets a MeshCollider that shares the mesh just assigned, so what you see and
                // what collides match.
                foreach (MeshFilter mf in move.GetComponentsInChildren<MeshFilter>())
                {
                    mf.gameObject.transform.localPosition = new Vector3(0, -1.5f, 0);
                    mf.mesh = Utility.LoadBundleGameObject("Coffin").GetComponentInChildren<MeshFilter>().mesh;
                    mf.gameObject.AddComponent<MeshCollider>().sharedMesh = mf.mesh;
                }
                MeshRenderer[] renderers = move.GetComponentsInChildren<MeshRenderer>();
                for (int i = 0; i < renderers.Length; i++)
                {
                    // Each renderer is force-enabled, takes the four coffin materials and gets a
                    // new Light. The following GetComponentInChildren<Light> finds that light as
                    // long as the object had none before. The colour (0,2,3) has parts above 1,
                    // which Color keeps unclamped.
                    renderers[i].enabled = true;
                    renderers[i].materials = mat;
                    renderers[i].gameObject.AddComponent<Light>().range = 5f;
                    renderers[i].gameObject.GetComponentInChildren<Light>().intensity = 3f;
                    renderers[i].gameObject.GetComponentInChildren<Light>().color = new Color(0, 2, 3);
                }
                // Particles start at once at speed 1 and live 1.5 s, in the same overbright blue
                // as the light. Trails across all particle renderers use Glow_Blue.
                foreach (ParticleSystem p in move.GetComponentsInChildren<ParticleSystem>())
                {
                    p.startDelay = 0f;
                    p.startSpeed = 1f;
                    p.startLifetime = 1.5f;
                    p.startColor = new Color(0, 2, 3);
                }
                foreach (ParticleSystemRenderer p in move.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    p.trailMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                }
            }
            // Flattens the wings to half depth on z, and slows every active wing animator to 0.2
            // speed. Every material slot of every renderer is replaced by CatapultMetal2, and the
            // slot count is kept.
            if (move == SLMA.UPool.MyPool.GetObject("Move_Forstenad_Wings"))
            {
                move.transform.localScale = new Vector3(1f, 1f, 0.5f);
                foreach (AnimationSpeedMultiplier w in move.GetComponentsInChildren<AnimationSpeedMultiplier>())
                {
                    w.speed = 0.2f;
                }
                foreach (Renderer renderer in move.GetComponentsInChildren<Renderer>())
                {
                    var materials = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        materials.Add((Material)SLMALoader.SDic["materials"]["CatapultMetal2"]);
                    }
                    renderer.materials = materials.ToArray();
                }
                // flightForce is scaled by 0.8, so 5 becomes 4. The other wing values are set
                // outright. The conditional event and dodge are then destroyed, which takes effect
                // at the end of the frame.
                move.GetComponentInChildren<Wings>().flightForce *= 0.8f;
                move.GetComponentInChildren<Wings>().heightVariance = 0.3f;
                move.GetComponentInChildren<Wings>().rotationTorque = 10f;
                move.GetComponentInChildren<Wings>().variationSpeed = 1f;
                move.GetComponentInChildren<Wings>().legForceMultiplier = 0.001f;
                GameObject.Destroy(move.GetComponentInChildren<ConditionalEvent>());
                GameObject.Destroy(move.GetComponentInChildren<DodgeMove>());
            }
            // Removes the force and reparenting components and adds the hide behaviour. The five
            // materials below fill the BarrelRoller mesh's slots in order.
            if (move == SLMA.UPool.MyPool.GetObject("Move_Barrel_Hermit"))
            {
                GameObject.Destroy(move.GetComponentInChildren<SurfaceAddForceToTarget>());
                GameObject.Destroy(move.GetComponentInChildren<SetParent>());
                move.AddComponent<AddonExpansionary.Barrel_Hide>();
                Material[] Mats = new Material[]
                {
                    (Material)SLMALoader.SDic["materials"]["M_Farmer_Wood001"],
                    (Material)SLMALoader.SDic["materials"]["WoodClub"],
                    (Material)SLMALoader.SDic["materials"]["WoodClub"],
                    (Material)SLMALoader.SDic["materials"]["M_Farmer_Wood001"],
                    (Material)SLMALoader.SDic["materials"]["M_Western_wood001"],
                };
                // The first MeshFilter found takes the mesh of the Wings_Leg_BarrelRoller move
                // from SDic. The next lines change the first MeshRenderer found, which only
                // matches the filter's object if both sit on the same object.
                move.GetComponentInChildren<MeshFilter>().mesh = ((GameObject)SLMALoader.SDic["moves"]["Wings_Leg_BarrelRoller"]).GetComponentInChildren<MeshFilter>().mesh;
                move.GetComponentInChildren<MeshRenderer>().materials = Mats;
                move.GetComponentInChildren<MeshRenderer>().gameObject.transform.localPosition = new Vector3(0f, -0.4f, 0f);
                move.GetComponentInChildren<MeshRenderer>().gameObject.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
                // The renderer object is moved down 0.4 and shrunk to 0.45. A local rotation
                // component with zscale -90 is added to it.
                move.GetComponentInChildren<MeshRenderer>().gameObject.AddComponent<AddonExpansionary.LocalRotationVector3>().zscale = -90f;
                // A non-convex MeshCollider using the barrel mesh goes on the filter's object. The
                // convex line acts on the first MeshCollider in the hierarchy, which is this new
                // one only if none came earlier.
                move.GetComponentInChildren<MeshFilter>().gameObject.AddComponent<MeshCollider>().sharedMesh = ((GameObject)SLMALoader.SDic["moves"]["Wings_Leg_BarrelRoller"]).GetComponentInChildren<MeshFilter>().mesh;
                move.GetComponentInChildren<MeshCollider>().convex = false;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ProtectiveHolyShield"))
            {
                // The only change is the spawned object, swapped to the pooled
                // E_GuardianMagicShield.
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_GuardianMagicShield");
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_HeadPumpkin_Follow"))
            {
                // All colliders are disabled so the floating head cannot hit anything. The pumpkin
                // material pair below is shared by every mesh renderer that gets it.
                foreach (Collider col in move.GetComponentsInChildren<Collider>())
                {
                    col.enabled = false;
                }
                Material[] pumpkin = new Material[]
                {
                    (Material)SLMALoader.SDic["materials"]["E_Witch_Purple"],
                    (Material)SLMALoader.SDic["materials"]["M_Farmer_Wood005"]
                };
                // For each filter the object is scaled by 1.5, its first MeshRenderer gets the two
                // pumpkin materials, and the mesh is taken from the PumpkinHead001 clothing entry.
                foreach (MeshFilter mf in move.GetComponentsInChildren<MeshFilter>())
                {
                    mf.gameObject.transform.localScale *= 1.5f;
                    mf.gameObject.GetComponentInChildren<MeshRenderer>().materials = pumpkin;
                    mf.mesh = ((GameObject)SLMALoader.SDic["clothes"]["PumpkinHead001"]).GetComponentInChildren<MeshFilter>().mesh;
                }
                // Each renderer is force-enabled and given a new purple Light with range 2 and
                // intensity 1. The object is assumed to have had no Light before, so
                // GetComponentInChildren returns the one just added.
                MeshRenderer[] renderers = move.GetComponentsInChildren<MeshRenderer>();
                for (int i = 0; i < renderers.Length; i++)
                {
                    renderers[i].enabled = true;
                    renderers[i].gameObject.AddComponent<Light>().range = 2f;
                    renderers[i].gameObject.GetComponentInChildren<Light>().intensity = 1f;
                    renderers[i].gameObject.GetComponentInChildren<Light>().color = new Color(0.7f, 0f, 0.7f);
                }
                // The head follows more loosely: force times 0.4, so 10 becomes 4, drag times 1.1
                // and angularForce doubled. The target becomes the head.
                move.GetComponentInChildren<PhysicsFollowBodyPart>().force *= 0.4f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().drag *= 1.1f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().angularForce *= 2f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.Head;
                // Particles start at once at speed 10 with light gravity, on objects shrunk to
                // 0.1. Their trails use the E_Witch_Purple material.
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startDelay = 0f;
                    ps.startSpeed = 10f;
                    ps.gravityModifier = 0.05f;
                    ps.gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                }
                foreach (ParticleSystemRenderer ps in move.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    ps.trailMaterial = (Material)SLMALoader.SDic["materials"]["E_Witch_Purple"];
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_SkyStrike"))
            {
                // The delay is removed, and the spawner is set to ten Exp_SkyStrike objects with
                // 0.7 between spawns.
                move.GetComponentInChildren<DelayEvent>().delay = 0f;
                move.GetComponentInChildren<SpawnObject>().numberToSpawn = 10;
                move.GetComponentInChildren<SpawnObject>().timeBetweenSpawns = 0.7f;
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("Exp_SkyStrike");
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_FearHordes"))
            {
                // The explosion radius is set to 6. The event fires for dead units too and cannot
                // be stunned or player-controlled. Its delay is zeroed so the fear pulse goes off
                // as soon as its condition is met.
                move.GetComponentInChildren<Explosion>().radius = 6f;
                move.GetComponentInChildren<ConditionalEvent>().ignoreDead = true;
                move.GetComponentInChildren<ConditionalEvent>().isStunnable = false;
                move.GetComponentInChildren<ConditionalEvent>().controllableByPlayer = false;
                move.GetComponentInChildren<ConditionalEvent>().events[0].delay = 0f;
                // A new EventCondition is passed to s.DeepCopyOf with the event's second
                // condition, then given its own counter and cooldown values. events[0] must have
                // at least two conditions or the [1] index throws.
                EventCondition fearCondition = new EventCondition();
                s.DeepCopyOf(fearCondition, move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1]);
                fearCondition.alwaysResetCounter = false;
                fearCondition.extraRandomCooldown = 0f;
                fearCondition.counter = 0f;
                fearCondition.cooldownRange = 0.1f;
                fearCondition.value = 0.2f;
                // The conditions array is replaced by a one-element array, so whatever conditions
                // the prefab had, for example [A, B], become just [fearCondition].
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions = new List<EventCondition> { fearCondition }.ToArray();
                // The effect prefab is the first UnitEffectBase found under the E_Fear entry of
                // SDic's effects.
                move.GetComponentInChildren<AddObjectEffect>().EffectPrefab = ((GameObject)SLMALoader.SDic["effects"]["E_Fear"]).GetComponentInChildren<UnitEffectBase>();
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_SpawnPhantomHorseHordes"))
            {
                // This assigns the MinotaurCharge prefab's own conditions array, not a copy,
                // because arrays are reference types. Any later change to an element is seen by
                // both moves.
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions = ((GameObject)SLMALoader.SDic["moves"]["MinotaurCharge"]).GetComponentInChildren<ConditionalEvent>().events[0].conditions;
                // Every spawner makes 4 units, and every DelayEvent fires at once.
                foreach (UnitSpawner spawner in move.GetComponentsInChildren<UnitSpawner>())
                {
                    spawner.amountToSpawn = 4;
                }
                foreach (DelayEvent de in move.GetComponentsInChildren<DelayEvent>())
                {
                    de.delay = 0f;
                }
                // transform.position is world space, so the third and fourth children are placed
                // at world x = 1.5 and -1.5, not relative to move. move must have at least four
                // children.
                move.transform.GetChild(2).gameObject.transform.position = new Vector3(1.5f, 0f, 0f);
                move.transform.GetChild(3).gameObject.transform.position = new Vector3(-1.5f, 0f, 0f);
                // GetComponent searches only the child object itself, so each of those two
                // children must carry its own UnitSpawner. Both spawn HorsePhantomon with an E_Gas
                // poof.
                move.transform.GetChild(2).GetComponent<UnitSpawner>().unitBlueprint = (UnitBlueprint)SLMATool.SLMADic["HorsePhantomon"];
                move.transform.GetChild(3).GetComponent<UnitSpawner>().unitBlueprint = (UnitBlueprint)SLMATool.SLMADic["HorsePhantomon"];
                move.transform.GetChild(2).GetComponent<UnitSpawner>().poofEffect = (GameObject)SLMALoader.SDic["explosions"]["E_Gas"];
                move.transform.GetChild(3).GetComponent<UnitSpawner>().poofEffect = (GameObject)SLMALoader.SDic["explosions"]["E_Gas"];
                // Every spawn point follows the unit and spawns one copy of the
                // Move_SpeedExplosions_Jouster entry, which is read from the explosions category.
                foreach (SpawnObject spawnObject in move.GetComponentsInChildren<SpawnObject>())
                {
                    spawnObject.followMe = true;
                    spawnObject.objectToSpawn = (GameObject)SLMALoader.SDic["explosions"]["Move_SpeedExplosions_Jouster"];
                    spawnObject.numberToSpawn = 1;
                }
                // Every particle-system object is deactivated, hiding the original visuals.
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.gameObject.SetActive(false);
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_HighHover"))
            {
                // The move's GoToBodyPart and Wings are each passed to s.DeepCopyOf together with
                // the matching component of the stock Wings move. The lines after that scale and
                // set flight values on top.
                s.DeepCopyOf(move.GetComponentInChildren<GoToBodyPart>(), ((GameObject)SLMALoader.SDic["moves"]["Wings"]).GetComponentInChildren<GoToBodyPart>());
                s.DeepCopyOf(move.GetComponentInChildren<Wings>(), ((GameObject)SLMALoader.SDic["moves"]["Wings"]).GetComponentInChildren<Wings>());
                // flightForce is tripled, so 2 becomes 6. The fixed values replace whatever came
                // before: height variance 1, almost no leg force, torque 10, variation speed 1.
                move.GetComponentInChildren<Wings>().flightForce *= 3f;
                move.GetComponentInChildren<Wings>().heightVariance = 1f;
                move.GetComponentInChildren<Wings>().legForceMultiplier = 0.001f;
                move.GetComponentInChildren<Wings>().rotationTorque = 10f;
                move.GetComponentInChildren<Wings>().variationSpeed = 1f;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_SoulsForging"))
            {
                // The first condition is switched to TotalHealthPercentLost with value 0.2. The
                // spawner makes Revenge Swordcaster units with the E_SoulforgingPoof effect, and
                // the damage immunity lasts 10 seconds.
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.TotalHealthPercentLost;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 0.2f;
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)SLMATool.SLMADic["Revenge Swordcaster"];
                move.GetComponentInChildren<UnitSpawner>().poofEffect = SLMA.UPool.MyPool.GetObject("E_SoulforgingPoof");
                move.GetComponentInChildren<UnitDontTakeDamageForSeconds>().seconds = 10f;
                // Every spawn point takes the same pooled poof. The third child of move is then
                // deactivated, which needs at least three children.
                foreach (SpawnObject spawnObject in move.GetComponentsInChildren<SpawnObject>())
                {
                    spawnObject.objectToSpawn = SLMA.UPool.MyPool.GetObject("E_SoulforgingPoof");
                }
                move.transform.GetChild(2).gameObject.SetActive(false);
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_GiantSwordCast"))
            {
                // SpookySwords is destroyed at the end of the frame. move's scale is multiplied by
                // -2, which mirrors and doubles it: (1,1,1) becomes (-2,-2,-2).
                GameObject.Destroy(move.GetComponentInChildren<SpookySwords>());
                move.transform.localScale *= -2f;
                move.GetComponentInChildren<Wings>().heightVariance *= 2f;
                // SoulforgeSwords is added to the root. Its sourceSword starts as null and is set
                // further down; the lookups between reach this component because
                // GetComponentInChildren searches the root first.
                move.AddComponent<AddonExpansionary.SoulforgeSwords>().sourceSword = null;
                move.GetComponentInChildren<SoulforgeSwords>().attackRate = 2f;
                // counter is given as 1f by field name through s.SetField, next to the public
                // fields set directly.
                SLMA.s.SetField(move.GetComponentInChildren<SoulforgeSwords>(), "counter", 1f);
                move.GetComponentInChildren<SoulforgeSwords>().throwSpeed = 50f;
                move.GetComponentInChildren<SoulforgeSwords>().followSpeed = 30f;
                // AnimationCurve is a class, so this shares the SwordCasting prefab's throwCurve
                // object instead of making its own.
                move.GetComponentInChildren<SoulforgeSwords>().throwCurve = ((GameObject)SLMALoader.SDic["moves"]["SwordCasting"]).GetComponentInChildren<SpookySwords>().throwCurve;
                // This component sits on the root, so its transform is move's. Multiplying by -1
                // after the earlier -2 leaves the scale at +2 times the original, (2,2,2) for a
                // unit prefab.
                move.GetComponentInChildren<SoulforgeSwords>().transform.localScale *= -1f;
                move.GetComponentInChildren<SoulforgeSwords>().sourceSword = SLMA.UPool.MyPool.GetObject("P_GiantSoulSwordcast");
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Indicate_TotemInRange"))
            {
                // The pulse reaches teammates only, within radius 26. It is neither
                // player-controlled nor skipped when dead.
                move.GetComponentInChildren<Explosion>().radius = 26f;
                move.GetComponentInChildren<Explosion>().onlyTeamMates = true;
                move.GetComponentInChildren<Explosion>().ignoreTeamMates = false;
                move.GetComponentInChildren<ConditionalEvent>().controllableByPlayer = false;
                move.GetComponentInChildren<ConditionalEvent>().ignoreDead = false;
                // The lone new condition rechecks every half second: counter and cooldownRange are
                // 0.5, it does not start on cooldown, and its counter resets each time. It is
                // passed to s.DeepCopyOf with condition [1] first, so at least two conditions must
                // exist.
                EventCondition lookForTotemInRangeCondition = new EventCondition();
                s.DeepCopyOf(lookForTotemInRangeCondition, move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1]);
                lookForTotemInRangeCondition.alwaysResetCounter = true;
                lookForTotemInRangeCondition.startOnCD = false;
                lookForTotemInRangeCondition.value = 1f;
                lookForTotemInRangeCondition.extraRandomCooldown = 0f;
                lookForTotemInRangeCondition.cooldownRange = 0.5f;
                lookForTotemInRangeCondition.counter = 0.5f;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions = new List<EventCondition> { lookForTotemInRangeCondition }.ToArray();
                // The applied effect is the pooled Eff_TotemIndication. All particle objects are
                // hidden afterwards, so the move gives no visual sign.
                move.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_TotemIndication").GetComponentInChildren<UnitEffectBase>();
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.gameObject.SetActive(false);
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_HelpingHands"))
            {
                // For every spawner: three HelpingHand units with an E_ReaperDeath poof. Every
                // spawn point follows the unit and spawns that same explosion once.
                move.AddComponent<AddonExpansionary.DarkOnlyParticle>();
                foreach (UnitSpawner unitspawn in move.GetComponentsInChildren<UnitSpawner>())
                {
                    unitspawn.amountToSpawn = 3;
                    unitspawn.unitBlueprint = (UnitBlueprint)SLMATool.SLMADic["HelpingHand"];
                    unitspawn.poofEffect = (GameObject)SLMALoader.SDic["explosions"]["E_ReaperDeath"];
                }
                foreach (SpawnObject spawnObject in move.GetComponentsInChildren<SpawnObject>())
                {
                    spawnObject.followMe = true;
                    spawnObject.objectToSpawn = (GameObject)SLMALoader.SDic["explosions"]["E_ReaperDeath"];
                    spawnObject.numberToSpawn = 1;
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_WildWestFog"))
            {
                // A new Standard material is created and passed to s.DeepCopyOf with the current
                // particle material. It then gets the dusty brown fog colour at 0.15 alpha, which
                // is also used as the particle start colour.
                var WWFog = new Material(Shader.Find("Standard"));
                Color FogColor = new Color(0.35f, 0.14f, 0f, 0.15f);
                s.DeepCopyOf(WWFog, move.GetComponentInChildren<ParticleSystemRenderer>().material);
                WWFog.color = FogColor;
                move.GetComponentInChildren<ParticleSystem>().startColor = FogColor;
                // These touch only the first particle system: lifetime 3, size 130, at most 600
                // particles. The emission box is 120 × 20 × 120, and a -50 force along x drifts
                // the fog sideways.
                move.GetComponentInChildren<ParticleSystem>().startLifetime = 3f;
                move.GetComponentInChildren<ParticleSystem>().startSize = 130f;
                move.GetComponentInChildren<ParticleSystem>().maxParticles = 600;
                move.GetComponentInChildren<ParticleSystemRenderer>().material = WWFog;
                move.AddComponent<AddonExpansionary.ParticleShapeBoxChanger>().xvalue = 120f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().yvalue = 20f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().zvalue = 120f;
                move.AddComponent<AddonExpansionary.ForceParticleChanger>().xvalue = -50f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().yvalue = 0f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().zvalue = 0f;
                // Every active particle object gets its own emission-rate changer at rate 40.
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.gameObject.AddComponent<AddonExpansionary.ParticleEmmisionRateChanger>().rate = 40f;
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_IonGround"))
            {
                // The follower is pulled slightly harder toward the head. The material below uses
                // blend factors 5 and 10, which are SrcAlpha and OneMinusSrcAlpha in Unity's
                // BlendMode, and render queue 3000, the Transparent queue.
                move.GetComponentInChildren<PhysicsFollowBodyPart>().force *= 1.05f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.Head;
                var meltedMetal = new Material(Shader.Find("Standard"));
                meltedMetal.SetOverrideTag("RenderType", "Transparent");
                meltedMetal.color = new Color(0.1f, 1.5f, 2f, 0.7f);
                meltedMetal.EnableKeyword("_ALPHABLEND_ON");
                meltedMetal.SetInt("_DstBlend", 10);
                meltedMetal.SetInt("_SrcBlend", 5);
                meltedMetal.SetFloat("_Mode", 3f);
                meltedMetal.renderQueue = 3000;
                // move is shrunk to 0.05. Particle objects are scaled by 20 further down, so one
                // whose ancestors up to move are at scale 1 ends at 0.05 × 20 = 1, its original
                // world size.
                move.transform.localScale *= 0.05f;
                // The LOD children of the CP_firebat_Tank_001 model under HayPos are hidden by
                // exact name. A missing name throws.
                move.transform.FindChild("HayPos").gameObject.transform.FindChild("CP_firebat_Tank_001").gameObject.transform.FindChild("LOD0").gameObject.SetActive(false);
                move.transform.FindChild("HayPos").gameObject.transform.FindChild("CP_firebat_Tank_001").gameObject.transform.FindChild("LOD2").gameObject.SetActive(false);
                move.transform.FindChild("HayPos").gameObject.transform.FindChild("CP_firebat_Tank_001").gameObject.transform.FindChild("LOD2").gameObject.SetActive(false);
                foreach (Collider col in move.GetComponentsInChildren<Collider>())
                {
                    col.enabled = false;
                }
                // All particles start blue, fast and heavy. Every particle renderer then shares
                // the one meltedMetal material for both particles and trails, and its overbright
                // colour (0.1,1.5,2) stays unclamped.
                foreach (ParticleSystem p in move.GetComponentsInChildren<ParticleSystem>())
                {
                    p.startColor = Color.blue;
                    p.startSpeed = 30f;
                    p.gravityModifier = 5f;
                    p.gameObject.transform.localScale *= 20f;
                }
                UnityEngine.ParticleSystemRenderer[] particles = move.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].material = meltedMetal;
                    particles[i].trailMaterial = meltedMetal;
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Bubble_Ionic"))
            {
                // The root SurfaceBlock is destroyed, but Destroy waits until the end of the
                // frame, so the loop below still finds that component and scales its object to 5
                // as well.
                GameObject.Destroy(move.GetComponentInChildren<SurfaceBlock>());
                // Reflection stays on, but the block's power, angle, impulse, good-reflect chance,
                // projectiles per block and the wait between melee blocks are all set to zero.
                // Friendly projectiles are blocked too.
                move.GetComponentInChildren<BlockMove>().reflect = true;
                move.GetComponentInChildren<BlockMove>().blockPower = 0f;
                move.GetComponentInChildren<BlockMove>().blockAngle = 0f;
                move.GetComponentInChildren<BlockMove>().blockMoveImpulse = 0f;
                move.GetComponentInChildren<BlockMove>().goodReflectChance = 0f;
                move.GetComponentInChildren<BlockMove>().projectilesPerBlock = 0;
                move.GetComponentInChildren<BlockMove>().timeBetweenMeleeBlocks = 0f;
                move.GetComponentInChildren<BlockMove>().blockFriendlyProjectiles = true;
                var bubbleMetal = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                bubbleMetal.color = new Color(0.1f, 1.5f, 2f, 0.15f);
                var bubbleWind = new Material((Material)SLMALoader.SDic["materials"]["Turnado"]);
                // Every mesh renderer is force-enabled and gets a ForceFieldSurface on its object.
                MeshRenderer[] mr = move.GetComponentsInChildren<MeshRenderer>();
                for (int i = 0; i < mr.Length; i++)
                {
                    mr[i].enabled = true;
                    mr[i].gameObject.AddComponent<ForceFieldSurface>();
                }
                foreach (SurfaceBlock surfaceBlock in move.GetComponentsInChildren<SurfaceBlock>())
                {
                    surfaceBlock.gameObject.transform.localScale = new Vector3(5f, 5f, 5f);
                    GameObject.Destroy(surfaceBlock);
                }
                // Indexes the hierarchy order of active mesh renderers, so there must be at least
                // two. The first becomes the translucent bubble. The second takes a copy of
                // Turnado and is set to spin its own object.
                move.GetComponentsInChildren<MeshRenderer>()[0].material = bubbleMetal;
                move.GetComponentsInChildren<MeshRenderer>()[1].material = bubbleWind;
                move.GetComponentsInChildren<MeshRenderer>()[1].gameObject.AddComponent<AddonExpansionary.RotateYTurn>().objectToSpin = move.GetComponentsInChildren<MeshRenderer>()[1].gameObject;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Parry_Punk"))
            {
                // The riposte comes sooner: secondsTilAttack times 0.65, so 1 becomes 0.65. Force
                // rises 1.5 times and parry power halves. The sound is chosen by its string
                // reference.
                move.GetComponentInChildren<Riposte>().secondsTilAttack *= 0.65f;
                move.GetComponentInChildren<Parry>().force *= 1.5f;
                move.GetComponentInChildren<Parry>().parryPower *= 0.5f;
                move.GetComponentInChildren<Parry>().soundRef = "Western Hits/Pickaxe";
                // Particles become small, fast, short sparks: size 1, lifetime 0.1, speed 55. Each
                // renderer gets its own copy of EmberBrighter.
                foreach (ParticleSystem particle in move.GetComponentsInChildren<ParticleSystem>())
                {
                    particle.startSize = 1;
                    particle.startLifetime = 0.1f;
                    particle.startSpeed = 55;
                }
                foreach (ParticleSystemRenderer particle in move.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    particle.material = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter"]);
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Extra_Charge"))
            {
                // The spin goes right with 4.5 times the force. After the assignment,
                // turnadoStartEvent and turnadoEndEvent point to the same event object, so adding
                // a listener to one adds it to the other. The Turnado child is hidden.
                move.GetComponentInChildren<SpinToWinBehaviour>().spinDir = SpinToWinBehaviour.SpinDirection.right;
                move.GetComponentInChildren<SpinToWinBehaviour>().spinForce *= 4.5f;
                move.GetComponentInChildren<SpinToWinBehaviour>().turnadoStartEvent = move.GetComponentInChildren<SpinToWinBehaviour>().turnadoEndEvent;
                move.transform.FindChild("Turnado").gameObject.SetActive(false);
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_IntimidationEarl"))
            {
                // Both movement-lock components are destroyed at the end of the frame. The spawn
                // becomes the pooled Exp_Intimidation, and the child named Particle System is
                // hidden.
                GameObject.Destroy(move.GetComponentInChildren<UnitDontWalkFor>());
                GameObject.Destroy(move.GetComponentInChildren<UnitDontFallForSeconds>());
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("Exp_Intimidation");
                move.transform.FindChild("Particle System").gameObject.SetActive(false);
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ElderEntityAuraFog"))
            {
                // Faint white fog. The material alpha is 0.02 and the start colour alpha is 0.08,
                // both with overbright RGB 2. The particles are small and short-lived, at most
                // 120, in a 1 × 1 × 1 box with no added force.
                var fog = new Material(Shader.Find("Standard"));
                s.DeepCopyOf(fog, move.GetComponentInChildren<ParticleSystemRenderer>().material);
                fog.color = new Color(2, 2, 2, 0.02f);
                move.GetComponentInChildren<ParticleSystem>().startColor = new Color(2, 2, 2, 0.08f);
                move.GetComponentInChildren<ParticleSystem>().startLifetime = 0.5f;
                move.GetComponentInChildren<ParticleSystem>().startSize = 7.5f;
                move.GetComponentInChildren<ParticleSystem>().maxParticles = 120;
                move.GetComponentInChildren<ParticleSystemRenderer>().material = fog;
                move.AddComponent<AddonExpansionary.ParticleShapeBoxChanger>().xvalue = 1f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().yvalue = 1f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().zvalue = 1f;
                move.AddComponent<AddonExpansionary.ForceParticleChanger>().xvalue = 0f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().yvalue = 0f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().zvalue = 0f;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Block_Energetic"))
            {
                // blockAngle and goodReflectChance are multiplied, not set: an angle of 1 becomes
                // 360 and a chance of 0.5 becomes 50. blockPower is PositiveInfinity. The impulse
                // doubles, and up to 10 projectiles count per block.
                move.GetComponentInChildren<BlockMove>().timeBetweenMeleeBlocks = 0f;
                move.GetComponentInChildren<BlockMove>().blockAngle *= 360f;
                move.GetComponentInChildren<BlockMove>().goodReflectChance *= 100f;
                move.GetComponentInChildren<BlockMove>().reflect = true;
                move.GetComponentInChildren<BlockMove>().blockPower = float.PositiveInfinity;
                move.GetComponentInChildren<BlockMove>().blockFriendlyProjectiles = true;
                move.GetComponentInChildren<BlockMove>().blockMoveImpulse *= 2f;
                move.GetComponentInChildren<BlockMove>().projectilesPerBlock = 10;
                // One overbright red Standard material, (4,0,0,4), is made once and shared by
                // every slot of every renderer on the pooled EnergeticSlice object.
                var billionEnergy = new Material(Shader.Find("Standard"));
                billionEnergy.color = new Color(4f, 0, 0, 4);
                // The renderers belong to the object GetObject returns for EnergeticSlice, not to
                // a copy. Anything else that uses that object gets the new material and the 300×
                // scale set below.
                foreach (Renderer re in SLMA.UPool.MyPool.GetObject("EnergeticSlice").GetComponentsInChildren<Renderer>())
                {
                    var mats = new List<Material>();
                    foreach (Material m in re.materials)
                    {
                        mats.Add(billionEnergy);
                    }
                    re.materials = mats.ToArray();
                }
                move.GetComponentInChildren<BlockMove>().sliceEffect = SLMA.UPool.MyPool.GetObject("EnergeticSlice");
                move.GetComponentInChildren<BlockMove>().sliceEffect.transform.localScale = new Vector3(300, 300, 300);
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_EnergyOverdrive"))
            {
                // The no-walk component is destroyed at the end of the frame, and the applied
                // effect becomes the pooled Eff_EnergyOverdrive.
                GameObject.Destroy(move.GetComponentInChildren<UnitDontWalkFor>());
                move.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_EnergyOverdrive").GetComponentInChildren<UnitEffectBase>();
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_CondensedEnergy"))
            {
                move.GetComponentInChildren<ConditionalEvent>().isStunnable = false;
                // The third condition's value is set to PositiveInfinity, so events[0] needs at
                // least three conditions. The event cannot be stunned, and it spawns the pooled
                // Exp_CondensedEnergy.
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[2].value = float.PositiveInfinity;
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("Exp_CondensedEnergy");
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Haste"))
            {
                // The trigger condition comes from the Move_Jarl_Enrage move: a new EventCondition
                // is passed with its first condition to s.DeepCopyOf, then its value is scaled to
                // 0.2 and both cooldowns halved, so a value of 0.5 becomes 0.1.
                EventCondition rage = new EventCondition();
                s.DeepCopyOf(rage, ((GameObject)SLMALoader.SDic["moves"]["Move_Jarl_Enrage"]).GetComponentInChildren<ConditionalEvent>().events[0].conditions[0]);
                rage.value *= 0.2f;
                rage.extraRandomCooldown *= 0.5f;
                rage.cooldownRange *= 0.5f;
                // The move's own conditions are replaced by this single one. The self-effect
                // becomes the pooled Eff_SpeedWorld. The sound on the child named Sound is chosen
                // by its string reference.
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions = new List<EventCondition> { rage }.ToArray();
                move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_SpeedWorld").GetComponentInChildren<UnitEffectBase>();
                move.transform.FindChild("Sound").gameObject.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Moves/Gunslinger Spin";
            }
            // The shared setup for all twelve conqueror wings comes first. The per-wing blocks
            // after it set only the body part, and the twelfth also adds curvature.
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing1") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing2") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing3") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing4") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing5") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing6") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing7") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing8") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing9") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing10") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing11") ||
                  move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing12"))
            {
                // The same wing child path, animation speed, wing scale, flight values and
                // playOnStart as the eclipse wings. A prefab missing Rot/WingLeft/Anim or
                // Rot2/WingRight/Anim throws here.
                move.transform.FindChild("Rot").transform.FindChild("WingLeft").transform.FindChild("Anim").gameObject.GetComponentInChildren<AnimationSpeedMultiplier>().speed = 0.3f;
                move.transform.FindChild("Rot2").transform.FindChild("WingRight").transform.FindChild("Anim").gameObject.GetComponentInChildren<AnimationSpeedMultiplier>().speed = 0.3f;
                move.GetComponentInChildren<Wings>().transform.localScale = new Vector3(2.9f, 1.5f, 1.5f);
                move.GetComponentInChildren<Wings>().flightForce = 1.3f;
                move.GetComponentInChildren<Wings>().heightVariance = 6f;
                move.GetComponentInChildren<GoToBodyPart>().playOnStart = true;
                // A single copy of M_Medieval_Wood001 set to opaque white fills every material
                // slot of every renderer. It is one shared instance, so changing it later
                // recolours all twelve wings at once.
                Material newMetal = new Material((Material)SLMALoader.SDic["materials"]["M_Medieval_Wood001"]);
                newMetal.color = new Color(1, 1, 1, 1);
                foreach (var render in move.GetComponentsInChildren<Renderer>())
                {
                    var materials = new List<Material>();
                    foreach (var m in render.materials)
                    {
                        materials.Add(newMetal);
                    }
                    render.materials = materials.ToArray();
                }
                // Both team materials end as the shared newMetal. Red and blue units get identical
                // wings.
                foreach (var T in move.GetComponentsInChildren<TeamColor>())
                {
                    T.redMaterial = new Material(T.redMaterial);
                    T.blueMaterial = new Material(T.blueMaterial);
                    T.redMaterial = newMetal;
                    T.blueMaterial = newMetal;
                }
            }
            // Each of the twelve wings takes its own GoToBodyPart target, in order: shoulders,
            // elbows, body, hip, knees, both weapons, head, and the left lower leg for the last.
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing1"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.LeftShoulder;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing2"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.RightShoulder;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing3"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.LeftElbow;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing4"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.RightElbow;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing5"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Body;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing6"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Hip;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing7"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.LeftKnee;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing8"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.RightKnee;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing9"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Weapon1;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing10"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Weapon2;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing11"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Head;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ConquerorWing12"))
            {
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.LeftLowerLeg;
                // The twelfth wing also gets AddWingsCurvy with wingsup 50 and wingsupcurve 5.
                move.AddComponent<AddonExpansionary.AddWingsCurvy>().wingsup = 50f;
                move.GetComponentInChildren<AddonExpansionary.AddWingsCurvy>().wingsupcurve = 5f;
                // GetComponent looks only at the root, so Wings must sit on move itself here. A
                // curve with a single key at (50, 5) evaluates to 5 at every time.
                move.GetComponent<Wings>().flightCurve = new AnimationCurve(new Keyframe(50f, 5f));
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_KeepStanding"))
            {
                // Wings are kept as a near-zero lift, force 0.1 and no height variance, so the
                // unit stays upright instead of flying.
                move.GetComponentInChildren<Wings>().heightVariance = 0f;
                move.GetComponentInChildren<Wings>().flightForce = 0.1f;
            }


            if (move == SLMA.UPool.MyPool.GetObject("Move_FreezingFog"))
            {
                // A Standard material is passed to s.DeepCopyOf with the particle material, then
                // tinted cyan at 0.05 alpha, the same as the start colour.
                var snowFogMaterial = new Material(Shader.Find("Standard"));
                s.DeepCopyOf(snowFogMaterial, move.GetComponentInChildren<ParticleSystemRenderer>().material);
                snowFogMaterial.color = new Color(0, 0.95f, 0.95f, 0.05f);
                move.GetComponentInChildren<ParticleSystem>().startColor = new Color(0, 0.95f, 0.95f, 0.05f);
                // The first particle system is shrunk to 0.5, with lifetime 1, slight gravity and
                // at most 250 particles. It fills a 90-unit cube, and a -100 force on y drives the
                // particles downward.
                move.GetComponentInChildren<ParticleSystem>().gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                move.GetComponentInChildren<ParticleSystem>().startLifetime = 1f;
                move.GetComponentInChildren<ParticleSystem>().gravityModifier = 0.01f;
                move.GetComponentInChildren<ParticleSystem>().maxParticles = 250;
                move.GetComponentInChildren<ParticleSystemRenderer>().material = snowFogMaterial;
                move.AddComponent<AddonExpansionary.ParticleShapeBoxChanger>().xvalue = 90f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().yvalue = 90f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().zvalue = 90f;
                move.AddComponent<AddonExpansionary.ForceParticleChanger>().xvalue = 0f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().yvalue = -100f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().zvalue = 0f;
            }

            if (move == SLMA.UPool.MyPool.GetObject("Move_MagmaticDash"))
            {
                // The Effects/Hand/Fire (1) child is scaled to 10 and turned to world rotation
                // (-90,0,0) by setting rotation, which is world space. The path must exist exactly
                // as named.
                move.transform.FindChild("Effects").gameObject.transform.FindChild("Hand").gameObject.transform.FindChild("Fire (1)").gameObject.transform.localScale = new Vector3(10f, 10f, 10f);
                move.transform.FindChild("Effects").gameObject.transform.FindChild("Hand").gameObject.transform.FindChild("Fire (1)").gameObject.transform.rotation = Quaternion.Euler(-90f, 0f, 0f);
                // A negative start speed of -3 sends particles back toward their emitter. The
                // weapon shakes the screen three times as hard and hits faster after dealing
                // damage.
                move.GetComponentInChildren<ParticleSystem>().startSpeed = -3f;
                move.GetComponentInChildren<CollisionWeapon>().screenShakeMultiplier = 3f;
                move.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
                // Only the first dodge entry is changed: its force triples and its direction keeps
                // updating while the dodge lasts. moves must hold at least one entry.
                move.GetComponentInChildren<DodgeMove>().moves[0].force *= 3f;
                move.GetComponentInChildren<DodgeMove>().moves[0].setDirectionContiniouiouss = true;
                // The matching fire under DragonPunch_L is hidden, so only the enlarged hand fire
                // stays visible.
                move.transform.FindChild("DragonPunch_L").gameObject.transform.FindChild("Effects").gameObject.transform.FindChild("Hand").gameObject.transform.FindChild("Fire (1)").gameObject.SetActive(false);
            }

            if (move == SLMA.UPool.MyPool.GetObject("Move_SpinDodgeDrunk"))
            {
                // Multiplying by -1 negates the first dodge entry's force and leaves its size
                // unchanged.
                move.GetComponentInChildren<DodgeMove>().moves[0].force *= -1f;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_DrunkAndDrunk"))
            {
                // Built like Move_Haste from the Jarl enrage condition, but with value scaled to
                // 0.5, not 0.2, and both cooldowns halved. The self-effect becomes the pooled
                // Eff_Drunken, and the sound is chosen by its string reference.
                EventCondition rage = new EventCondition();
                s.DeepCopyOf(rage, ((GameObject)SLMALoader.SDic["moves"]["Move_Jarl_Enrage"]).GetComponentInChildren<ConditionalEvent>().events[0].conditions[0]);
                rage.value *= 0.5f;
                rage.extraRandomCooldown *= 0.5f;
                rage.cooldownRange *= 0.5f;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions = new List<EventCondition> { rage }.ToArray();
                move.GetComponentInChildren<AddEffectToSelf>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_Drunken").GetComponentInChildren<UnitEffectBase>();
                move.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Effects/WaterStorm";
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_SniperLayDown"))
            {
                // Condition 0's cooldown and value are halved. Condition 1's value is multiplied
                // by 333, so 0.3 becomes 99.9. events[0] needs at least two conditions.
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].cooldownRange *= 0.5f;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value *= 0.5f;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1].value *= 333f;
            }

            if (move == SLMA.UPool.MyPool.GetObject("Move_Vulture_Wings"))
            {
                // The wings grow 1.3 times. AddWingsCurvy is added to the root and its wingsup,
                // wingsdown and curve values are set through the root-first lookup.
                move.transform.localScale *= 1.3f;
                move.AddComponent<AddonExpansionary.AddWingsCurvy>();
                move.GetComponentInChildren<AddonExpansionary.AddWingsCurvy>().wingsup = 30f;
                move.GetComponentInChildren<AddonExpansionary.AddWingsCurvy>().wingsdown = 1.5f;
                move.GetComponentInChildren<AddonExpansionary.AddWingsCurvy>().wingsupcurve = 3f;
                // flightForce rises 1.5 times and heightVariance 1.3 times, while variationSpeed
                // drops to a fifth. Every active wing animator runs at speed 1.
                move.GetComponentInChildren<Wings>().flightForce *= 1.5f;
                move.GetComponentInChildren<Wings>().heightVariance *= 1.3f;
                move.GetComponentInChildren<Wings>().variationSpeed *= 0.2f;
                foreach (AnimationSpeedMultiplier w in move.GetComponentsInChildren<AnimationSpeedMultiplier>())
                {
                    w.speed = 1f;
                }
                // Team materials become M_Farmer_Wood005 for both teams, and every renderer slot
                // becomes M_Medieval_Wood001. The renderer and team-colour materials are two
                // different assets.
                foreach (TeamColor tc in move.GetComponentsInChildren<TeamColor>())
                {
                    tc.redMaterial = (Material)SLMALoader.SDic["materials"]["M_Farmer_Wood005"];
                    tc.blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Farmer_Wood005"];
                }
                foreach (Renderer re in move.GetComponentsInChildren<Renderer>())
                {
                    var mats = new List<Material>();
                    foreach (Material m in re.materials)
                    {
                        mats.Add((Material)SLMALoader.SDic["materials"]["M_Medieval_Wood001"]);
                    }
                    re.materials = mats.ToArray();
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_GraveWings"))
            {
                // The wings grow 1.2 times, and both wing animators are set to speed 2. Variation
                // speed and flight force are multiplied by 4 and height variance by 1.5, so a
                // force of 1 becomes 4.
                move.GetComponentInChildren<Wings>().transform.localScale *= 1.2f;
                move.transform.FindChild("Rot").transform.FindChild("WingLeft").transform.FindChild("Anim").gameObject.GetComponentInChildren<AnimationSpeedMultiplier>().speed = 2f;
                move.transform.FindChild("Rot2").transform.FindChild("WingRight").transform.FindChild("Anim").gameObject.GetComponentInChildren<AnimationSpeedMultiplier>().speed = 2f;
                move.GetComponentInChildren<Wings>().variationSpeed *= 4f;
                move.GetComponentInChildren<Wings>().flightForce *= 4f;
                move.GetComponentInChildren<Wings>().heightVariance *= 1.5f;
                // Both team materials become grey2, so the wings look the same on either side.
                foreach (TeamColor tc in move.GetComponentsInChildren<TeamColor>())
                {
                    tc.redMaterial = (Material)SLMALoader.SDic["materials"]["grey2"];
                    tc.blueMaterial = (Material)SLMALoader.SDic["materials"]["grey2"];
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_GraveWingsDigger"))
            {
                // Six trail objects are switched on along the
                // Armature/Bone/Bone.001/Bone.002(/Bone.003) chains of both wings. Each full path
                // must exist or FindChild returns null and the call throws.
                move.transform.FindChild("Rot").transform.FindChild("WingLeft").transform.FindChild("Anim").transform.FindChild("Armature").transform.FindChild("Bone").transform.FindChild("Bone.001").transform.FindChild("Bone.002").transform.FindChild("Trail (1)").gameObject.SetActive(true);
                move.transform.FindChild("Rot").transform.FindChild("WingLeft").transform.FindChild("Anim").transform.FindChild("Armature").transform.FindChild("Bone").transform.FindChild("Bone.001").transform.FindChild("Bone.002").transform.FindChild("Bone.003").transform.FindChild("Trail").gameObject.SetActive(true);
                move.transform.FindChild("Rot").transform.FindChild("WingLeft").transform.FindChild("Anim").transform.FindChild("Armature").transform.FindChild("Bone").transform.FindChild("Bone.001").transform.FindChild("Bone.002").transform.FindChild("Bone.003").transform.FindChild("Trail (1)").gameObject.SetActive(true);
                move.transform.FindChild("Rot2").transform.FindChild("WingRight").transform.FindChild("Anim").transform.FindChild("Armature").transform.FindChild("Bone").transform.FindChild("Bone.001").transform.FindChild("Bone.002").transform.FindChild("Trail (1)").gameObject.SetActive(true);
                move.transform.FindChild("Rot2").transform.FindChild("WingRight").transform.FindChild("Anim").transform.FindChild("Armature").transform.FindChild("Bone").transform.FindChild("Bone.001").transform.FindChild("Bone.002").transform.FindChild("Bone.003").transform.FindChild("Trail").gameObject.SetActive(true);
                move.transform.FindChild("Rot2").transform.FindChild("WingRight").transform.FindChild("Anim").transform.FindChild("Armature").transform.FindChild("Bone").transform.FindChild("Bone.001").transform.FindChild("Bone.002").transform.FindChild("Bone.003").transform.FindChild("Trail (1)").gameObject.SetActive(true);
                // The rest repeats the Move_GraveWings tuning exactly, so the digger variant
                // differs only in the trails switched on above.
                move.GetComponentInChildren<Wings>().transform.localScale *= 1.2f;
                move.transform.FindChild("Rot").transform.FindChild("WingLeft").transform.FindChild("Anim").gameObject.GetComponentInChildren<AnimationSpeedMultiplier>().speed = 2f;
                move.transform.FindChild("Rot2").transform.FindChild("WingRight").transform.FindChild("Anim").gameObject.GetComponentInChildren<AnimationSpeedMultiplier>().speed = 2f;
                move.GetComponentInChildren<Wings>().variationSpeed *= 4f;
                move.GetComponentInChildren<Wings>().flightForce *= 4f;
                move.GetComponentInChildren<Wings>().heightVariance *= 1.5f;
                foreach (TeamColor tc in move.GetComponentsInChildren<TeamColor>())
                {
                    tc.redMaterial = (Material)SLMALoader.SDic["materials"]["grey2"];
                    tc.blueMaterial = (Material)SLMALoader.SDic["materials"]["grey2"];
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_TransformToGraveBat"))
            {

                // DestroyRootObject is disabled rather than destroyed, so it stays attached but
                // inactive. The spawner makes Gravebats, and the unit's health is not carried
                // over.
                move.GetComponentInChildren<DestroyRootObject>().enabled = false;
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)SLMATool.SLMADic["Gravebats"];
                move.GetComponentInChildren<UnitSpawner>().transferHp = false;


            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_TransformToDigger"))
            {
                // The first condition is rewritten field by field into a unit-count check on the
                // owner's real range: total value 10, cooldownRange 10, counter starting at 3. It
                // counts whether or not units are in range, and its counter is not reset each
                // time.
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.UnitCount;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].rangeType = EventCondition.RangeType.RealRange;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Total;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].whichRange = EventCondition.WhichRange.Owner;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].cooldownRange = 10;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].counter = 3;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 10;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].onlyCountWhenUnitInRange = false;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].alwaysResetCounter = false;
                // The spawner switches when ranged, keeps the spawned unit, makes a Gravedigger
                // and does not carry health over.
                move.GetComponentInChildren<UnitSpawner>().switchIfRanged = true;
                move.GetComponentInChildren<UnitSpawner>().addRemoveAfterSecons = false;
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)SLMATool.SLMADic["Gravedigger"];
                move.GetComponentInChildren<UnitSpawner>().transferHp = false;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_TransformToSkeleton"))
            {
                // Same condition rewrite and spawner flags as the digger transform, but the
                // blueprint is ReanimatedSkeleton, and transferHp is left at the prefab's value.
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].conditionType = EventCondition.ConditionType.UnitCount;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].rangeType = EventCondition.RangeType.RealRange;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].valueType = EventCondition.ValueType.Total;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].whichRange = EventCondition.WhichRange.Owner;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].cooldownRange = 10;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].counter = 3;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].value = 10;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].onlyCountWhenUnitInRange = false;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[0].alwaysResetCounter = false;
                move.GetComponentInChildren<UnitSpawner>().switchIfRanged = true;
                move.GetComponentInChildren<UnitSpawner>().addRemoveAfterSecons = false;
                move.GetComponentInChildren<UnitSpawner>().unitBlueprint = (UnitBlueprint)SLMATool.SLMADic["ReanimatedSkeleton"];
            }

            if (move == SLMA.UPool.MyPool.GetObject("Move_GreatMotivation"))
            {
                // Scale rises 1.4 times and the explosion radius 4.35 times, so 2 becomes 8.7.
                // stopAttacksFor times 0 is always 0. Dodging is disabled and the event cannot be
                // stunned.
                move.transform.localScale *= 1.4f;
                move.GetComponentInChildren<Explosion>().radius *= 4.35f;
                move.GetComponentInChildren<Explosion>().stopAttacksFor *= 0f;
                move.GetComponentInChildren<DodgeMove>().enabled = false;
                move.GetComponentInChildren<ConditionalEvent>().isStunnable = false;
                // Explosions apply the pooled Eff_MotivationalNoise. Every renderer slot becomes
                // the Glow material, keeping the slot count.
                move.GetComponentInChildren<ExplosionAddEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_MotivationalNoise").GetComponentInChildren<UnitEffectBase>();
                foreach (Renderer re in move.GetComponentsInChildren<Renderer>())
                {
                    var mats = new List<Material>();
                    foreach (Material m in re.materials)
                    {
                        mats.Add((Material)SLMALoader.SDic["materials"]["Glow"]);
                    }
                    re.materials = mats.ToArray();
                }
                // Every active CodeAnimation runs at 1% of its speed, so a speed of 1 becomes
                // 0.01.
                foreach (CodeAnimation ca in move.GetComponentsInChildren<CodeAnimation>())
                {
                    ca.animationSpeed *= 0.01f;
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_VoidOfSoul"))
            {
                // An infinite radius reaches every unit. Damage is zero and force is -1000, and
                // teammates are not ignored.
                move.GetComponentInChildren<Explosion>().radius = float.PositiveInfinity;
                move.GetComponentInChildren<Explosion>().damage = 0f;
                move.GetComponentInChildren<Explosion>().force = -1000f;
                move.GetComponentInChildren<Explosion>().ignoreTeamMates = false;
                move.GetComponentInChildren<ConditionalEvent>().controllableByPlayer = false;
                move.GetComponentInChildren<ConditionalEvent>().ignoreDead = false;
                // The condition is rebuilt like the totem check, but with value, cooldownRange and
                // counter at 0.2, so it rechecks every fifth of a second. The effect component is
                // destroyed at the end of the frame, and the particle objects are hidden.
                EventCondition lookForTotemInRangeCondition = new EventCondition();
                s.DeepCopyOf(lookForTotemInRangeCondition, move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1]);
                lookForTotemInRangeCondition.alwaysResetCounter = true;
                lookForTotemInRangeCondition.startOnCD = false;
                lookForTotemInRangeCondition.value = 0.2f;
                lookForTotemInRangeCondition.extraRandomCooldown = 0f;
                lookForTotemInRangeCondition.cooldownRange = 0.2f;
                lookForTotemInRangeCondition.counter = 0.2f;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions = new List<EventCondition> { lookForTotemInRangeCondition }.ToArray();
                GameObject.Destroy(move.GetComponentInChildren<AddObjectEffect>());
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.gameObject.SetActive(false);
                }

            }

            if (move == SLMA.UPool.MyPool.GetObject("Move_LameDeFlamme"))
            {
                // Radius 13. Same one-condition rebuild, at 0.5-second intervals, as the totem
                // indicator. The applied effect is the pooled Eff_FlamingSalt, and the particle
                // objects are hidden.
                move.GetComponentInChildren<Explosion>().radius = 13f;
                move.GetComponentInChildren<ConditionalEvent>().controllableByPlayer = false;
                move.GetComponentInChildren<ConditionalEvent>().ignoreDead = false;
                EventCondition lookForTotemInRangeCondition = new EventCondition();
                s.DeepCopyOf(lookForTotemInRangeCondition, move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1]);
                lookForTotemInRangeCondition.alwaysResetCounter = true;
                lookForTotemInRangeCondition.startOnCD = false;
                lookForTotemInRangeCondition.value = 0.5f;
                lookForTotemInRangeCondition.extraRandomCooldown = 0f;
                lookForTotemInRangeCondition.cooldownRange = 0.5f;
                lookForTotemInRangeCondition.counter = 0.5f;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions = new List<EventCondition> { lookForTotemInRangeCondition }.ToArray();
                move.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_FlamingSalt").GetComponentInChildren<UnitEffectBase>();
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.gameObject.SetActive(false);
                }
            }

            if (move == SLMA.UPool.MyPool.GetObject("Move_ConflictingSpace"))
            {
                // Same one-condition rebuild with value 1 and 0.2 cooldown and counter. The
                // applied effect becomes the pooled Eff_DeadSpaces.
                EventCondition lookForTotemInRangeCondition = new EventCondition();
                s.DeepCopyOf(lookForTotemInRangeCondition, move.GetComponentInChildren<ConditionalEvent>().events[0].conditions[1]);
                lookForTotemInRangeCondition.alwaysResetCounter = true;
                lookForTotemInRangeCondition.startOnCD = false;
                lookForTotemInRangeCondition.value = 1f;
                lookForTotemInRangeCondition.extraRandomCooldown = 0f;
                lookForTotemInRangeCondition.cooldownRange = 0.2f;
                lookForTotemInRangeCondition.counter = 0.2f;
                move.GetComponentInChildren<ConditionalEvent>().events[0].conditions = new List<EventCondition> { lookForTotemInRangeCondition }.ToArray();
                move.GetComponentInChildren<AddObjectEffect>().EffectPrefab = SLMA.UPool.MyPool.GetObject("Eff_DeadSpaces").GetComponentInChildren<UnitEffectBase>();
                // A copy of M_Pirate_Gold is moved to the Standard shader and set to black at 0.5
                // alpha, with SrcAlpha/OneMinusSrcAlpha blending and the Transparent render queue
                // 3000.
                var floors = new Material((Material)SLMALoader.SDic["materials"]["M_Pirate_Gold"]);
                floors.shader = Shader.Find("Standard");
                floors.color = new Color(0, 0, 0, 0.5f);
                floors.SetOverrideTag("RenderType", "Transparent");
                floors.SetFloat("_Mode", 3f);
                floors.SetInt("_SrcBlend", 5);
                floors.SetInt("_DstBlend", 10);
                floors.EnableKeyword("_ALPHABLEND_ON");
                floors.renderQueue = 3000;
                // Particle speed is cut to a fifth. Every particle renderer then shares the floors
                // material.
                foreach (ParticleSystem p in move.GetComponentsInChildren<ParticleSystem>())
                {
                    p.startSpeed *= 0.2f;
                }
                foreach (ParticleSystemRenderer p in move.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    p.material = floors;
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Spawn_UnnamedCage"))
            {
                // Every spawn point spawns the pooled cage, with half the time between spawns: 2
                // seconds becomes 1.
                foreach (SpawnObject spawnObject in move.GetComponentsInChildren<SpawnObject>())
                {
                    spawnObject.objectToSpawn = SLMA.UPool.MyPool.GetObject("E_Unnamed_Peasants_Cage");
                    spawnObject.timeBetweenSpawns *= 0.5f;
                }
                Material cageMaterial = new Material(Shader.Find("Standard"));
                // The cage material is a copy of ColorParticle 2 made black at 0.6 alpha, with the
                // same alpha-blend settings and Transparent queue as the floors material.
                cageMaterial = new Material((Material)SLMALoader.SDic["materials"]["ColorParticle 2"]);
                cageMaterial.color = new Color(0, 0, 0, 0.6f);
                cageMaterial.SetOverrideTag("RenderType", "Transparent");
                cageMaterial.SetFloat("_Mode", 3f);
                cageMaterial.SetInt("_SrcBlend", 5);
                cageMaterial.SetInt("_DstBlend", 10);
                cageMaterial.EnableKeyword("_ALPHABLEND_ON");
                cageMaterial.renderQueue = 3000;
                // Particles start black, with 1.5 times the gravity (2 becomes 3) and a fifth of
                // the speed. Every particle renderer shares cageMaterial.
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startColor = Color.black;
                    ps.gravityModifier = ps.gravityModifier * 1.5f;
                    ps.startSpeed = ps.startSpeed * 0.2f;
                }
                foreach (ParticleSystemRenderer ps in move.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    ps.material = cageMaterial;
                }

            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Spawn_TrioAxes"))
            {
                // The spawner makes six Exp_AxeTrio objects with 1 between spawns.
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("Exp_AxeTrio");
                move.GetComponentInChildren<SpawnObject>().numberToSpawn = 6;
                move.GetComponentInChildren<SpawnObject>().timeBetweenSpawns = 1f;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_IceAge"))
            {
                // The spawn becomes the pooled Exp_IceAge. One copy of EmberBrighter_Blue is
                // shared by every particle renderer for both particles and trails, and each
                // particle object is scaled by 3.
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("Exp_IceAge");
                var ice = new Material(Shader.Find("Standard"));
                ice = new Material((Material)SLMALoader.SDic["materials"]["EmberBrighter_Blue"]);
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.gameObject.transform.localScale *= 3f;
                }
                UnityEngine.ParticleSystemRenderer[] particles = move.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].material = ice;
                    particles[i].trailMaterial = ice;
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_StormBreath"))
            {
                // Every active explosion's radius is multiplied by 4, so 3 becomes 12. Every
                // particle system is slowed to speed 0.2 and its object scaled by 2.5.
                foreach (Explosion exp in move.GetComponentsInChildren<Explosion>())
                {
                    exp.radius *= 4f;
                }
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startSpeed = 0.2f;
                    ps.gameObject.transform.localScale *= 2.5f;
                }
            }

            if (move == SLMA.UPool.MyPool.GetObject("Move_Winter_Tornado"))
            {
                // move is scaled by 6. Each of the four Turnado materials below gets its own copy,
                // colour and alpha-blend setup, with alpha falling layer by layer: 0.6, 0.55, 0.5,
                // 0.45.
                move.gameObject.transform.localScale *= 6f;
                var MsnowGiant = new Material(Shader.Find("Standard"));
                MsnowGiant = new Material((Material)SLMALoader.SDic["materials"]["Turnado"]);
                MsnowGiant.color = new Color(0.6f, 0.95f, 0.95f, 0.6f);
                MsnowGiant.SetOverrideTag("RenderType", "Transparent");
                MsnowGiant.SetFloat("_Mode", 3f);
                MsnowGiant.SetInt("_SrcBlend", 5);
                MsnowGiant.SetInt("_DstBlend", 10);
                MsnowGiant.EnableKeyword("_ALPHABLEND_ON");
                MsnowGiant.renderQueue = 3000;
                var MsnowGiant1 = new Material(Shader.Find("Standard"));
                MsnowGiant1 = new Material((Material)SLMALoader.SDic["materials"]["Turnado 1"]);
                MsnowGiant1.color = new Color(0.55f, 0.9f, 0.9f, 0.55f);
                MsnowGiant1.SetOverrideTag("RenderType", "Transparent");
                MsnowGiant1.SetFloat("_Mode", 3f);
                MsnowGiant1.SetInt("_SrcBlend", 5);
                MsnowGiant1.SetInt("_DstBlend", 10);
                MsnowGiant1.EnableKeyword("_ALPHABLEND_ON");
                MsnowGiant1.renderQueue = 3000;
                var MsnowGiant2 = new Material(Shader.Find("Standard"));
                MsnowGiant2 = new Material((Material)SLMALoader.SDic["materials"]["Turnado 2"]);
                MsnowGiant2.color = new Color(0.5f, 0.85f, 0.85f, 0.5f);
                MsnowGiant2.SetOverrideTag("RenderType", "Transparent");
                MsnowGiant2.SetFloat("_Mode", 3f);
                MsnowGiant2.SetInt("_SrcBlend", 5);
                MsnowGiant2.SetInt("_DstBlend", 10);
                MsnowGiant2.EnableKeyword("_ALPHABLEND_ON");
                MsnowGiant2.renderQueue = 3000;
                var MsnowGiant3 = new Material(Shader.Find("Standard"));
                MsnowGiant3 = new Material((Material)SLMALoader.SDic["materials"]["Turnado 3"]);
                MsnowGiant3.color = new Color(0.45f, 0.8f, 0.8f, 0.45f);
                MsnowGiant3.SetOverrideTag("RenderType", "Transparent");
                MsnowGiant3.SetFloat("_Mode", 3f);
                MsnowGiant3.SetInt("_SrcBlend", 5);
                MsnowGiant3.SetInt("_DstBlend", 10);
                MsnowGiant3.EnableKeyword("_ALPHABLEND_ON");
                MsnowGiant3.renderQueue = 3000;
                // The UV scroll applies to every active UVAnimation under Turnado/TurnadoEffect,
                // at 0.01 in x per frame.
                foreach (UVAnimation uv in move.transform.FindChild("Turnado").gameObject.transform.FindChild("TurnadoEffect").gameObject.GetComponentsInChildren<UVAnimation>())
                {
                    uv.offsetPerFrame = new Vector2(0.01f, 0f);
                }
                // TurnadoEffect must have at least four children. Each is doubled in scale, and
                // its first SkinnedMeshRenderer takes the material of the same index.
                move.transform.FindChild("Turnado").gameObject.transform.FindChild("TurnadoEffect").gameObject.transform.GetChild(0).gameObject.transform.localScale *= 2f;
                move.transform.FindChild("Turnado").gameObject.transform.FindChild("TurnadoEffect").gameObject.transform.GetChild(1).gameObject.transform.localScale *= 2f;
                move.transform.FindChild("Turnado").gameObject.transform.FindChild("TurnadoEffect").gameObject.transform.GetChild(2).gameObject.transform.localScale *= 2f;
                move.transform.FindChild("Turnado").gameObject.transform.FindChild("TurnadoEffect").gameObject.transform.GetChild(3).gameObject.transform.localScale *= 2f;
                move.transform.FindChild("Turnado").gameObject.transform.FindChild("TurnadoEffect").gameObject.transform.GetChild(0).gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material = MsnowGiant;
                move.transform.FindChild("Turnado").gameObject.transform.FindChild("TurnadoEffect").gameObject.transform.GetChild(1).gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material = MsnowGiant1;
                move.transform.FindChild("Turnado").gameObject.transform.FindChild("TurnadoEffect").gameObject.transform.GetChild(2).gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material = MsnowGiant2;
                move.transform.FindChild("Turnado").gameObject.transform.FindChild("TurnadoEffect").gameObject.transform.GetChild(3).gameObject.GetComponentInChildren<SkinnedMeshRenderer>().material = MsnowGiant3;
                // Invoke runs the start event's listeners now, while the move is being configured,
                // not when the move is later used.
                move.GetComponentInChildren<SpinToWinBehaviour>().turnadoStartEvent.Invoke();
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Vulcan_Teleport"))
            {
                // The poof effect uses randomness, and the teleport spawns the pooled
                // Exp_Fire_Teleport.
                move.GetComponentInChildren<AssassinPoofEffect>().useRandom = true;
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("Exp_Fire_Teleport");

            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Fiery_Fog"))
            {
                // Every particle system gets a faint overbright red with alpha 0.05, 1.2 times the
                // speed and a fifth of the lifetime. Negative gravity makes the particles rise. At
                // most 10 particles, and the objects shrink to 0.1.
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startColor = new Color(2.5f, 0.2f, 0.2f, 0.05f);
                    ps.startSpeed = ps.startSpeed * 1.2f;
                    ps.startLifetime = ps.startLifetime * 0.2f;
                    ps.gravityModifier = -0.1f;
                    ps.maxParticles = 10;
                    ps.gameObject.transform.localScale *= 0.1f;

                }
                // The emission shape is set to a 90-unit cube. Unlike the other fog moves, no
                // force changer is added.
                move.AddComponent<AddonExpansionary.ParticleShapeBoxChanger>().xvalue = 90f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().yvalue = 90f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().zvalue = 90f;

            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_TrueDeath_Explode"))
            {
                // The explosion material is a black copy of ExpotionSwirl, used for particles and
                // trails on the new spawn template below.
                var trueDeathExplode = new Material((Material)SLMALoader.SDic["materials"]["ExpotionSwirl"]);
                trueDeathExplode.color = new Color(0f, 0f, 0f);
                // new GameObject() creates an empty object in the current scene. It is passed to
                // s.DeepCopyOf with the current spawn object and, after the particle edits,
                // becomes the move's objectToSpawn instead of the original.
                GameObject explosion = new GameObject();
                s.DeepCopyOf(explosion, move.GetComponentInChildren<SpawnObject>().objectToSpawn);
                // Particles start black at half speed, live three times as long and have their
                // objects scaled by 3, so a lifetime of 1 becomes 3.
                foreach (ParticleSystem ps in explosion.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startColor = new Color(0f, 0f, 0f);
                    ps.startSpeed = ps.startSpeed * 0.5f;
                    ps.startLifetime = ps.startLifetime * 3f;
                    ps.gameObject.transform.localScale *= 3f;
                }
                UnityEngine.ParticleSystemRenderer[] particles = explosion.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
                for (int i = 0; i < particles.Length; i++)
                {
                    particles[i].material = trueDeathExplode;
                    particles[i].trailMaterial = trueDeathExplode;
                }
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = explosion;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Heal_Mourn"))
            {
                // The spawn becomes the pooled E_Preaching, fired after a 0.1 delay.
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_Preaching");
                move.GetComponentInChildren<DelayEvent>().delay = 0.1f;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Excalibur_Killaura"))
            {
                // The aura centres on the body. Walking is not locked and dodging is off, the
                // trigger range grows 1.5 times, and the event can be stunned. It spawns the
                // pooled E_SlashSlash after 0.1 with a katana sound.
                move.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.Body;
                move.GetComponentInChildren<UnitDontWalkFor>().enabled = false;
                move.GetComponentInChildren<ConditionalEvent>().extraRange *= 1.5f;
                move.GetComponentInChildren<ConditionalEvent>().isStunnable = true;
                move.GetComponentInChildren<DodgeMove>().enabled = false;
                move.GetComponentInChildren<DelayEvent>().delay = 0.1f;
                move.GetComponentInChildren<PlaySoundEffect>().SoundRef = "Asia Hits/Katana";
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_SlashSlash");
            }
            // Shared setup for the five early soul-leak moves. It must run before the per-name
            // blocks further down, which only choose the followed body part.
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLeftFoot") || move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakRightFoot") ||
                move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakRight") || move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLeft") ||
                move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakTorso"))
            {
                foreach (Collider col in move.GetComponentsInChildren<Collider>())
                {
                    col.enabled = false;
                }
                // Colliders are off and move is shrunk to 0.05. The later ×20 on particle objects
                // brings a directly nested particle object back to 0.05 × 20 = 1 of its world
                // size. angularForce is quadrupled toward the centre of mass.
                move.gameObject.transform.localScale *= 0.05f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().angularForce *= 4f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().useCenterOfMass = true;
                move.transform.FindChild("HayPos").gameObject.transform.FindChild("CP_firebat_Tank_001").gameObject.transform.FindChild("LOD0").gameObject.SetActive(false);
                move.transform.FindChild("HayPos").gameObject.transform.FindChild("CP_firebat_Tank_001").gameObject.transform.FindChild("LOD2").gameObject.SetActive(false);
                move.transform.FindChild("HayPos").gameObject.transform.FindChild("CP_firebat_Tank_001").gameObject.transform.FindChild("LOD2").gameObject.SetActive(false);
                // Particles start black at 1.2 times their speed.
                foreach (ParticleSystem p in move.GetComponentsInChildren<ParticleSystem>())
                {
                    p.startColor = Color.black;
                    p.startSpeed = p.startSpeed * 1.2f;
                    p.gameObject.transform.localScale *= 20f;
                }
                UnityEngine.ParticleSystemRenderer[] particles = move.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
                for (int i = 0; i < particles.Length; i++)
                {
                    // Renderer.materials gives back a copy of the array, so changing its entries
                    // alone does nothing. The edited array is assigned back afterwards. Every slot
                    // takes WearySoulMaterial from the bundle, loaded once per slot.
                    Material[] materials = particles[i].materials;
                    for (int j = 0; j < materials.Length; j++)
                        materials[j] = Utility.LoadBundleMaterial("WearySoulMaterial");
                    particles[i].materials = materials;
                }
            }
            // Shared setup for the five late soul-leak moves. It matches the early group except
            // that drag, force and angularForce are all halved, so a force of 10 becomes 5 and the
            // leak follows more loosely.
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLeftLateLeg") || move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakRightLateLeg") ||
                move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLateRight") || move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLateLeft") ||
                move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLateHip"))
            {
                foreach (Collider col in move.GetComponentsInChildren<Collider>())
                {
                    col.enabled = false;
                }
                move.gameObject.transform.localScale *= 0.05f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().drag *= 0.5f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().force *= 0.5f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().angularForce *= 0.5f;
                move.GetComponentInChildren<PhysicsFollowBodyPart>().useCenterOfMass = true;
                move.transform.FindChild("HayPos").gameObject.transform.FindChild("CP_firebat_Tank_001").gameObject.transform.FindChild("LOD0").gameObject.SetActive(false);
                move.transform.FindChild("HayPos").gameObject.transform.FindChild("CP_firebat_Tank_001").gameObject.transform.FindChild("LOD2").gameObject.SetActive(false);
                move.transform.FindChild("HayPos").gameObject.transform.FindChild("CP_firebat_Tank_001").gameObject.transform.FindChild("LOD2").gameObject.SetActive(false);
                foreach (ParticleSystem p in move.GetComponentsInChildren<ParticleSystem>())
                {
                    p.startColor = Color.black;
                    p.startSpeed = p.startSpeed * 1.2f;
                    p.gameObject.transform.localScale *= 20f;
                }
                UnityEngine.ParticleSystemRenderer[] particles = move.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
                for (int i = 0; i < particles.Length; i++)
                {
                    Material[] materials = particles[i].materials;
                    for (int j = 0; j < materials.Length; j++)
                        materials[j] = Utility.LoadBundleMaterial("WearySoulMaterial");
                    particles[i].materials = materials;
                }
            }
            // Each soul-leak name gets its own PhysicsFollowBodyPart target: feet, lower legs,
            // shoulders, both weapons, hip or body. These blocks run after the shared group
            // blocks.
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLeftFoot"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.LeftFoot;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakRightFoot"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.RightFoot;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLeftLateLeg"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.LeftLowLeg;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakRightLateLeg"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.RightLowLeg;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLateRight"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.Weapon1;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakRight"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.RightShoulder;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLateLeft"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.Weapon2;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLeft"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.LeftShoulder;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakLateHip"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.Hip;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_ForgottenSoulLeakTorso"))
            {
                move.GetComponentInChildren<PhysicsFollowBodyPart>().targetPart = PhysicsFollowBodyPart.TargetPart.Body;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_BloodyMary"))
            {
                // The spawn becomes the pooled E_BloodExplode, and maxRandom rises 1.3 times, so 1
                // becomes 1.3.
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = SLMA.UPool.MyPool.GetObject("E_BloodExplode");
                move.GetComponentInChildren<SpawnObject>().maxRandom *= 1.3f;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_TempEnemy"))
            {
                // move shrinks to 0.8. The effect prefab is the UnitEffectBase on the object
                // ChangeTeam.ConvenientInstance(101f) returns. Particles turn magenta and their
                // objects are scaled to zero, and every particle renderer uses the Heart material.
                move.transform.localScale *= 0.8f;
                move.GetComponentInChildren<AddObjectEffect>().EffectPrefab = ChangeTeam.ConvenientInstance(101f).GetComponent<UnitEffectBase>();
                foreach (ParticleSystem p in move.GetComponentsInChildren<ParticleSystem>())
                {
                    p.startColor = Color.magenta;
                    p.startSpeed = p.startSpeed * 1.2f;
                    p.gameObject.transform.localScale *= 0f;
                }
                foreach (ParticleSystemRenderer ps in move.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    ps.material = (Material)SLMALoader.SDic["materials"]["Heart"];
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Kiss"))
            {
                // GetComponent checks only the root, so a VapireBite on a child is left alone. The
                // destroy happens at the end of the frame.
                GameObject.Destroy(move.GetComponent<VapireBite>());
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Bug_Wings"))
            {
                // The wings shrink to 0.8. Both animators and variationSpeed are sped up ten
                // times, but variationSpeed is then set to 4, so it ends at 4 whatever the prefab
                // held. Force is quadrupled, with a fixed height variance, leg force and torque.
                move.GetComponentInChildren<Wings>().transform.localScale *= 0.8f;
                move.GetComponentInChildren<Wings>().animator1.speed *= 10f;
                move.GetComponentInChildren<Wings>().animator2.speed *= 10f;
                move.GetComponentInChildren<Wings>().variationSpeed *= 10f;
                move.GetComponentInChildren<Wings>().flightForce *= 4f;
                move.GetComponentInChildren<Wings>().heightVariance = 0.5f;
                move.GetComponentInChildren<Wings>().legForceMultiplier = 0.0001f;
                move.GetComponentInChildren<Wings>().rotationTorque = 20f;
                move.GetComponentInChildren<Wings>().variationSpeed = 4f;
                // Two Snake entries are added for each existing slot, so a renderer with 2 slots
                // ends with 4.
                foreach (Renderer re in move.GetComponentsInChildren<Renderer>())
                {
                    var mats = new List<Material>();
                    foreach (Material m in re.materials)
                    {
                        mats.Add((Material)SLMALoader.SDic["materials"]["Snake"]);
                        mats.Add((Material)SLMALoader.SDic["materials"]["Snake"]);
                    }
                    re.materials = mats.ToArray();
                }
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_AbyssFog"))
            {
                // Only the first particle system changes: black at 0.1 alpha, shrunk to 0.1,
                // lifetime 0.2, no gravity, at most 1000 particles. The emission box is a 90-unit
                // cube with zero added force.
                move.GetComponentInChildren<ParticleSystem>().startColor = new Color(0, 0, 0, 0.1f);
                move.GetComponentInChildren<ParticleSystem>().gameObject.transform.localScale *= 0.1f;
                move.GetComponentInChildren<ParticleSystem>().startLifetime = 0.2f;
                move.GetComponentInChildren<ParticleSystem>().gravityModifier = 0f;
                move.GetComponentInChildren<ParticleSystem>().maxParticles = 1000;
                move.AddComponent<AddonExpansionary.ParticleShapeBoxChanger>().xvalue = 90f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().yvalue = 90f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().zvalue = 90f;
                move.AddComponent<AddonExpansionary.ForceParticleChanger>().xvalue = 0f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().yvalue = 0f;
                move.GetComponentInChildren<AddonExpansionary.ForceParticleChanger>().zvalue = 0f;

            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Ash_Fog"))
            {
                // Same first-system pattern as the abyss fog, but fainter at 0.02 alpha, scaled to
                // 0.2, with lifetime 1 and at most 800 particles. No force changer is added.
                move.GetComponentInChildren<ParticleSystem>().startColor = new Color(0, 0, 0, 0.02f);
                move.GetComponentInChildren<ParticleSystem>().gameObject.transform.localScale *= 0.2f;
                move.GetComponentInChildren<ParticleSystem>().startLifetime = 1f;
                move.GetComponentInChildren<ParticleSystem>().maxParticles = 800;
                move.AddComponent<AddonExpansionary.ParticleShapeBoxChanger>().xvalue = 90f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().yvalue = 90f;
                move.GetComponentInChildren<AddonExpansionary.ParticleShapeBoxChanger>().zvalue = 90f;
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Dispose_Dynamike"))
            {
                // The spawner throws ten P_Dynamite projectiles from SDic with 0.3 between spawns.
                move.GetComponentInChildren<SpawnObject>().numberToSpawn = 10;
                move.GetComponentInChildren<SpawnObject>().timeBetweenSpawns = 0.3f;
                move.GetComponentInChildren<SpawnObject>().objectToSpawn = (GameObject)SLMALoader.SDic["projectiles"]["P_Dynamite"];
            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Chaotic_Dodge"))
            {
                // Both lookups use GetComponent, so Cooldown and DodgeMove must be on the root.
                // The cooldown is 0.1, animation speed rises 1.6 times, the force multiplier is
                // 1.89 and the range is 2.1 times longer.
                move.GetComponent<Cooldown>().cooldown = 0.1f;
                move.GetComponent<DodgeMove>().animationSpeed *= 1.6f;
                move.GetComponent<DodgeMove>().forceMultiplier = 1.89f;
                move.GetComponent<DodgeMove>().maxRange *= 2.1f;

            }
            if (move == SLMA.UPool.MyPool.GetObject("Move_Exotic_Flurry"))
            {
                // GetComponentsInChildren reaches the root and active children, and GetComponents
                // only the root. Both loops set the pooled P_BrewedElementalPotion as the spawned
                // projectile.
                foreach (SpawnObject spawnObject in move.GetComponentsInChildren<SpawnObject>())
                {
                    spawnObject.objectToSpawn = SLMA.UPool.MyPool.GetObject("P_BrewedElementalPotion");
                }
                foreach (SpawnObject spawnObject in move.GetComponents<SpawnObject>())
                {
                    spawnObject.objectToSpawn = SLMA.UPool.MyPool.GetObject("P_BrewedElementalPotion");
                }
                foreach (Renderer res in move.GetComponentsInChildren<Renderer>())
                {
                    // Reading res.materials gives that renderer its own material copies, so
                    // turning them black changes only this move's renderers and not the shared
                    // assets.
                    foreach (Material material in res.materials)
                    {
                        material.color = new Color(0, 0, 0);
                    }
                }
                foreach (ParticleSystem ps in move.GetComponentsInChildren<ParticleSystem>())
                {
                    ps.startSize = 3f;
                }
                // Every particle system's start size is 3, and a rainbow component is added to the
                // root. The first two active particle systems in hierarchy order each get a
                // rotation component with multiplier 3, so at least two must exist.
                move.AddComponent<AddonExpansionary.ParticleSetRainbow>();
                move.GetComponentsInChildren<ParticleSystem>()[0].gameObject.AddComponent<AddonExpansionary.RotationParticle>().multiplier = 3f;
                move.GetComponentsInChildren<ParticleSystem>()[1].gameObject.AddComponent<AddonExpansionary.RotationParticle>().multiplier = 3f;
            }
        }
    }
}
