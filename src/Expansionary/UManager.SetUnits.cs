/*
 * SetUnits reshapes a freshly built unit by comparing its GameObject name with the name of each
 * base prefab held in SLMA.UPool.MyPool. On a match it rescales the unit, swaps materials,
 * replaces its eye prefab, retunes mount points, weapons and movement, and attaches extra
 * behaviour components. The branches are separate if statements, not an else-if chain, so every
 * check runs for every unit and one name can match two branches, as PuppetMom_Base does. Assets
 * come from SLMALoader.SDic (keyed by category, then asset name), SLMATool.SLMADic blueprints and
 * bundle meshes loaded through UManager.Utility. New eye variants are registered in MyPool through
 * AddObject, edited, then set as the EyeSpawner's eyeObject.
 */
using AddonExpansionary;
using DM;
using Landfall.TABS;
using Landfall.TABS.AI;
using Landfall.TABS.GameMode;
using SLMA;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;



namespace Expansionary
{
    public static partial class UManager
	{
		
		//SetUnit:

		public static void SetUnits(Unit unit, LandfallContentDatabase db) 
		{

            // Matching is exact string equality with the pooled Headhunter_Base prefab's name, so
            // a unit whose name differs by even one character, such as an added suffix, skips this
            // branch. Each branch repeats its own pool lookup on every call. Every
            // GetComponentInChildren below returns null when the component is absent, and the
            // member access after it then throws, ending the method for this unit.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Headhunter_Base").name)
            {
                // The factor multiplies the current root scale, so a root at (1,1,1) becomes
                // (1.8,1.8,1.8). The bone scales set further down are local to their parents and
                // compound with this factor.
                unit.gameObject.transform.localScale *= 1.8f;
                // Both lookups take the first EyeSpawner and first RigidbodyHolder found under the
                // unit, searching the root first and then its children depth-first. Only those two
                // instances have their randomization flags cleared.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Transform.Find follows a slash-separated path from the unit root. If any step of
                // Rigidbodies/Mesh/Armature is missing, armature is null and the first bone lookup
                // throws. The three shape vectors are reused: small shrinks every axis to 0.8,
                // long2 keeps x at full size, broad keeps y at full size.
                Transform armature = unit.gameObject.transform.Find("Rigidbodies/Mesh/Armature");
                Vector3 small = Vector3.one * 0.8f;
                Vector3 long2 = new Vector3(1, 0.8f, 0.8f);
                Vector3 broad = new Vector3(0.8f, 1, 0.8f);
                // Each bone's localScale is replaced outright, not multiplied, so any scale the
                // prefab gave these bones is lost. Under the 1.8 root factor, a bone set to small
                // ends up about 1.8 × 0.8 = 1.44 times its prefab world size, ignoring scale on
                // any transform between the root and the bone.
                armature.Find("M_Neck").localScale = small;
                armature.Find("M_Hip").localScale = long2;
                armature.Find("M_Torso").localScale = broad;
                armature.Find("M_Arm_Left").localScale = small;
                armature.Find("M_Arm_Right").localScale = small;
                armature.Find("M_Elbow_Left").localScale = long2;
                armature.Find("M_Elbow_Right").localScale = long2;
                armature.Find("M_Leg_Left").localScale = small;
                armature.Find("M_Leg_Right").localScale = small;
                armature.Find("M_Knee_Left").localScale = broad;
                armature.Find("M_Knee_Right").localScale = broad;
                // Each TeamColor's red and blue materials are first replaced with new Material
                // copies. Changing color on the copy leaves the shared source asset, and every
                // other unit that renders with it, untouched. The copies are per TeamColor, so two
                // TeamColors end up with four separate materials.
                foreach (TeamColor teamColor in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    teamColor.redMaterial = new Material(teamColor.redMaterial);
                    teamColor.blueMaterial = new Material(teamColor.blueMaterial);
                    // Both tints pull the team colours toward grey: red keeps a little red at
                    // (0.5,0.3,0.3) and blue a little blue at (0.3,0.3,0.5).
                    teamColor.redMaterial.color = new Color(0.5f, 0.3f, 0.3f);
                    teamColor.blueMaterial.color = new Color(0.3f, 0.3f, 0.5f);
                }
            }



            // Submarine branch. It turns the unit into a large vehicle: scale, level and fall
            // damage first, then a death explosion, a spawner behaviour, mount settings, and
            // finally the hull mesh, materials and particles.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Submarine_Base").name)
            {
                // The root grows to six times its current scale. unit.level is then set to
                // int.MaxValue (2147483647), the largest value an int can hold, and the unit no
                // longer takes fall damage.
                unit.gameObject.gameObject.transform.localScale *= 6f;
                unit.level = 2147483647;
                unit.data.takeFallDamage = false;
                // The explicit cast to GameObject throws InvalidCastException if the explosions
                // entry holds another kind of object. The same E_Explosion_MGL entry is reused by
                // the Airhound branch.
                unit.gameObject.AddComponent<AddonExpansionary.OnDeathExplosion>().explosion = (GameObject)SLMALoader.SDic["explosions"]["E_Explosion_MGL"];
                // objectToSpawn for SubmarineTechnics comes from MyPool, not from SDic like the
                // explosion on the previous line, so P_ClusterRockets must already be registered
                // in the pool.
                unit.gameObject.AddComponent<SubmarineTechnics>().objectToSpawn = SLMA.UPool.MyPool.GetObject("P_ClusterRockets");
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                // Every MountPos under the unit gets the same settings. The rider is never
                // released, joint strength is ten times the prefab value (100 becomes 1000),
                // colliders between rider and mount are off and the rider's arm colliders are
                // removed. The rider dies with the vehicle, but the vehicle survives the rider.
                foreach (MountPos mount in unit.GetComponentsInChildren<MountPos>())
                {
                    mount.neverLetGo = true;
                    mount.jointStrength = mount.jointStrength * 10f;
                    mount.EnableCollision = false;
                    mount.removeArmColliders = true;
                    mount.killRiderIfVehicleDies = true;
                    mount.killVehicleIfRiderDies = false;
                }
                // A four-slot array for the hull mesh. Slots 0 to 2 are fresh Axemetal copies
                // tinted black, dark grey and black; slot 3 is the shared Glow asset itself. This
                // one array instance is later assigned to every matching broom renderer.
                Material[] materials = new Material[]
                    {
                        new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) { color = new Color(0f, 0f, 0f) },
                        new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) { color = new Color(0.1f, 0.1f, 0.1f) },
                        new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) { color = new Color(0f, 0f, 0f) },

                        (Material)SLMALoader.SDic["materials"]["Glow"],
                    };
                foreach (TeamColor teamColor in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    // materialID 2 picks slot 2 of the material array on the renderer this
                    // TeamColor drives, here the third Axemetal copy, as the slot swapped per
                    // team. Each TeamColor gets its own half-transparent red and blue Axemetal
                    // copies, built fresh on every loop pass.
                    teamColor.materialID = 2;
                    teamColor.redMaterial = new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) { color = new Color(1f, 0f, 0f, 0.5f) };
                    teamColor.blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]) { color = new Color(0f, 0f, 1f, 0.5f) };
                }



                // Only MeshFilters whose GameObject name contains "broom" are rebuilt. The test is
                // a case-sensitive substring match, so any name with broom anywhere inside it
                // qualifies, and every such filter gets the same treatment.
                foreach (MeshFilter MFMainSub___ in unit.gameObject.GetComponentsInChildren<MeshFilter>())
                {
                    if (MFMainSub___.gameObject.name.Contains("broom"))
                    {
                        // localScale is set to a uniform 3, not multiplied. AddComponent returns
                        // the new LocalRotationVector3 and its xscale is set to 270.
                        // GetComponentInChildren searches the object itself before its children,
                        // so on the next line it returns a LocalRotationVector3 on this same
                        // object, the one just added if it is the only one, and sets yscale to
                        // 180.
                        MFMainSub___.gameObject.transform.localScale = Vector3.one * 3f;
                        MFMainSub___.gameObject.AddComponent<LocalRotationVector3>().xscale = 270f;
                        MFMainSub___.gameObject.GetComponentInChildren<LocalRotationVector3>().yscale = 180f;
                        // A ChangePositionVector is added to the broom object with yscale -0.3.
                        MFMainSub___.gameObject.AddComponent<ChangePositionVector>().yscale = -0.3f;
                        // The first MeshRenderer on the broom object or its children receives the
                        // shared four-slot array. Slot 2 of that array is the one the TeamColors
                        // above were pointed at.
                        MFMainSub___.gameObject.GetComponentInChildren<MeshRenderer>().materials = materials;
                        // LoadBundleGameObject("Submarine") runs again for each matching filter.
                        // The mesh of the first MeshFilter in that bundle object replaces this
                        // filter's mesh; the four materials map onto its submeshes in order.
                        MFMainSub___.mesh = UManager.Utility.LoadBundleGameObject("Submarine").gameObject.GetComponentInChildren<MeshFilter>().mesh;
                    }
                }



                // Every particle system under the unit starts its particles at size 1.2, whatever
                // size its prefab used.
                foreach (ParticleSystem particleSystem in unit.gameObject.GetComponentsInChildren<ParticleSystem>())
                {
                    particleSystem.startSize = 1.2f;
                }



                // The object initializer runs once per loop pass, so each ParticleSystemRenderer
                // gets its own EmissiveParticleBall copy, tinted a dark grey of 0.1 per channel.
                foreach (ParticleSystemRenderer particleSystemRenderer in unit.gameObject.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    particleSystemRenderer.material = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]) { color = new Color(0.1f, 0.1f, 0.1f) };
                }
            }





            // Airhound branch. It is built like the Submarine: a rescale, a spawner behaviour, a
            // death explosion, mount settings, then a broom mesh rebuild and particle changes.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Airhound_Base").name)
            {
                // The root doubles. AirhoundTechnics spawns the P_Bomb projectile from the
                // projectiles category, and death triggers the same E_Explosion_MGL explosion the
                // Submarine uses.
                unit.gameObject.gameObject.transform.localScale *= 2f;
                unit.gameObject.AddComponent<AddonExpansionary.AirhoundTechnics>().objectToSpawn = (GameObject)SLMALoader.SDic["projectiles"]["P_Bomb"];
                unit.gameObject.AddComponent<OnDeathExplosion>().explosion = (GameObject)SLMALoader.SDic["explosions"]["E_Explosion_MGL"];
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Unlike the Submarine, the rider can be released and keeps the mount's velocity.
                // Legs are locked, the mount is third-person, collisions stay on and arm colliders
                // are kept. Both the linear and the angular joint strength are multiplied by ten,
                // and the vehicle dies when its rider dies.
                foreach (MountPos mount in unit.gameObject.GetComponentsInChildren<MountPos>())
                {
                    mount.neverLetGo = false;
                    mount.inheritVelocity = true;
                    mount.LockedLegs = true;
                    mount.mountType = MountPos.MountType.THIRD_PERSON;
                    mount.angularJointStrength = mount.angularJointStrength * 10f;
                    mount.jointStrength = mount.jointStrength * 10f;
                    mount.EnableCollision = true;
                    mount.removeArmColliders = false;
                    mount.killRiderIfVehicleDies = false;
                    mount.killVehicleIfRiderDies = true;
                }

                // These four entries are the shared SDic assets themselves, not copies. Nothing
                // later in this branch edits them, so they stay identical to what other units
                // render with.
                Material[] materials =
                    {
                        (Material)SLMALoader.SDic["materials"]["Axemetal"],
                        (Material)SLMALoader.SDic["materials"]["CatapultMetal_Halloween"],
                        (Material)SLMALoader.SDic["materials"]["M_Asia_Monk_Staff_Metal001"],
                        (Material)SLMALoader.SDic["materials"]["M_Coat_Belt_Metal001"],
                    };

                // The same rebuild as the Submarine, with larger values: uniform scale 8.8,
                // rotation 270 on both x and y, and position offsets of 0.04 on y and 0.3 on z.
                // The second ChangePositionVector write relies on GetComponentInChildren returning
                // the component just added on this object.
                foreach (MeshFilter MFMainHound___ in unit.gameObject.GetComponentsInChildren<MeshFilter>())
                {
                    if (MFMainHound___.gameObject.name.Contains("broom"))
                    {
                        MFMainHound___.gameObject.transform.localScale = Vector3.one * 8.8f;
                        MFMainHound___.gameObject.AddComponent<LocalRotationVector3>().xscale = 270f;
                        MFMainHound___.gameObject.GetComponentInChildren<LocalRotationVector3>().yscale = 270f;
                        MFMainHound___.gameObject.AddComponent<ChangePositionVector>().yscale = 0.04f;
                        MFMainHound___.gameObject.GetComponentInChildren<ChangePositionVector>().zscale = 0.3f;
                        MFMainHound___.gameObject.GetComponentInChildren<MeshRenderer>().materials = materials;
                        // The mesh is taken from the first MeshFilter of the Airhound bundle
                        // object, loaded once per matching broom filter.
                        MFMainHound___.mesh = UManager.Utility.LoadBundleGameObject("Airhound").gameObject.GetComponentInChildren<MeshFilter>().mesh;
                    }
                }

                // The particle size and the dark-grey emissive material per renderer match the
                // Submarine branch exactly.
                foreach (ParticleSystem particleSystem in unit.gameObject.GetComponentsInChildren<ParticleSystem>())
                {
                    particleSystem.startSize = 1.2f;
                }

                foreach (ParticleSystemRenderer particleSystemRenderer in unit.gameObject.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    particleSystemRenderer.material = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]) { color = new Color(0.1f, 0.1f, 0.1f) };
                }
            }




            // Vengeful bike branch. It keeps one mount point, builds shared materials, strips box
            // colliders, adds smoke emitters, then swaps wheel and body meshes before a final
            // rescale.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Vengeful_Bike_Base").name)
            {
                // Every MountPos whose GameObject name lacks "MountPos2" has that whole GameObject
                // destroyed, children included. Object.Destroy takes effect at the end of the
                // frame, so walking the array fetched before the loop is unaffected.
                foreach (MountPos MP2 in unit.gameObject.GetComponentsInChildren<MountPos>())
                {
                    if (!MP2.gameObject.name.Contains("MountPos2"))
                    {
                        UnityEngine.Object.Destroy(MP2.gameObject);
                    }
                    else
                    {
                        // The kept MountPos becomes a third-person seat. The vehicle dies with its
                        // rider, while the rider survives the vehicle; both overrideInput flags
                        // are set, the rider's arm colliders are removed and the legs stay free.
                        MP2.mountType = MountPos.MountType.THIRD_PERSON;
                        MP2.killRiderIfVehicleDies = false;
                        MP2.killVehicleIfRiderDies = true;
                        MP2.removeArmColliders = true;
                        MP2.EnableCollision = false;
                        MP2.neverLetGo = false;
                        MP2.inheritVelocity = true;
                        MP2.LockedLegs = false;
                        MP2.overrideInputDirection = true;
                        MP2.overrideInputFull = true;
                    }
                }

                // These materials are built once and shared by every renderer below. Motor and
                // Wheels are DarkMetal copies in near-black and dark grey. Red1 and Blue1 are
                // plain Standard-shader materials for the team swap. Smoke is a fire3 copy with
                // both its colour and its _EmissionColor set to black.
                Material Motor = new Material((Material)SLMALoader.SDic["materials"]["DarkMetal"]);
                Motor.color = new Color(0.1f, 0.1f, 0.1f);
                Material Wheels = new Material((Material)SLMALoader.SDic["materials"]["DarkMetal"]);
                Wheels.color = new Color(0.2f, 0.2f, 0.2f);
                Material Red1 = new Material(Shader.Find("Standard"));
                Red1.color = new Color(0.5f, 0, 0);
                Material Blue1 = new Material(Shader.Find("Standard"));
                Blue1.color = new Color(0, 0, 0.5f);
                Material Smoke = new Material((Material)SLMALoader.SDic["materials"]["fire3"]);
                Smoke.color = new Color(0, 0, 0);
                Smoke.SetColor("_EmissionColor", new Color(0, 0, 0));
                // The wheels get three slots and the body four. Slot 2 of both arrays starts as
                // TABS_Red until a TeamColor swaps it per team; body slot 3 is swapped by a second
                // TeamColor added below.
                Material[] wheelMaterials = new Material[]
                    {
                        Motor,
                        Wheels,
                        (Material)SLMALoader.SDic["materials"]["TABS_Red"],

                    };
                Material[] bodyMaterials = new Material[]
                    {
                        Motor,
                        Wheels,
                        (Material)SLMALoader.SDic["materials"]["TABS_Red"],
                        (Material)SLMALoader.SDic["materials"]["TABS_Red"],
                    };

                // All BoxColliders under the unit are destroyed at the end of the frame. Later in
                // this branch the body receives a convex MeshCollider built from its new mesh.
                foreach (BoxCollider BCMainBike in unit.gameObject.GetComponentsInChildren<BoxCollider>())
                {
                    UnityEngine.Object.Destroy(BCMainBike);
                }

                // Only MeshColliders on objects whose name contains "CP_Farmer_WheelBarrow_Wheel
                // (" are changed. Their localScale is replaced with a thin disc shape: 0.1 on x
                // and 0.5 on y and z.
                foreach (MeshCollider MCV in unit.gameObject.GetComponentsInChildren<MeshCollider>())
                {
                    if (MCV.gameObject.name.Contains("CP_Farmer_WheelBarrow_Wheel ("))
                    {
                        MCV.gameObject.transform.localScale = new Vector3(0.1f, 0.5f, 0.5f);
                    }
                }

                // A child object named Smoke holding a ParticleSystem is added under every
                // MeshRenderer found here, including ones that are neither wheel nor body. The
                // array was fetched before the loop, and the new objects carry a
                // ParticleSystemRenderer rather than a MeshRenderer, so they are never visited.
                // With worldPositionStays false, the child keeps its local zero position, identity
                // rotation and unit scale under the renderer.
                foreach (MeshRenderer MRV in unit.gameObject.GetComponentsInChildren<MeshRenderer>())
                {
                    GameObject smokeV = new GameObject("Smoke");
                    smokeV.transform.SetParent(MRV.transform, false);
                    ParticleSystem particleSystemV = smokeV.AddComponent<ParticleSystem>();
                    // ShapeModule is a handle onto the particle system, so writing its fields
                    // changes the system directly and the local copy never has to be assigned
                    // back. Radius, spread and thickness of 0 make every particle start from one
                    // point.
                    ParticleSystem.ShapeModule shapeModuleV = particleSystemV.shape;

                    // Particles start black at 0.8 alpha, live 0.5 s and move at 0.1. World
                    // simulation space leaves emitted smoke behind as the bike moves instead of
                    // carrying it along.
                    particleSystemV.startColor = new Color(0, 0, 0, 0.8f);
                    particleSystemV.startLifetime = 0.5f;
                    particleSystemV.startSpeed = 0.1f;
                    particleSystemV.simulationSpace = ParticleSystemSimulationSpace.World;

                    shapeModuleV.radius = 0;
                    shapeModuleV.radiusSpread = 0;
                    shapeModuleV.radiusThickness = 0;

                    // Every emitter shares the black Smoke material, so a later change to that one
                    // material shows on all of them.
                    particleSystemV.GetComponent<ParticleSystemRenderer>().material = Smoke;
                    // Wheel renderers get the three-slot array and larger smoke: size 0.4 with
                    // gravityModifier -0.3, so the particles drift upward. The body branch below
                    // uses the smaller 0.25 and -0.15.
                    if (MRV.gameObject.name.Contains("_Wheel_"))
                    {
                        MRV.materials = wheelMaterials;
                        // Wheels had no TeamColor, so one is added. Slot 2 of array "wheelMaterials" is then
                        // swapped per team.
                        TeamColor TC = MRV.gameObject.AddComponent<TeamColor>();
                        // This TeamColor was just added to the wheel, so it targets slot 2 of the
                        // array assigned two lines above.
                        TC.materialID = 2;
                        TC.redMaterial = Red1;
                        TC.blueMaterial = Blue1;
                        particleSystemV.startSize = 0.4f;
                        particleSystemV.gravityModifier = -0.3f;
                    }
                    // The body reuses its existing TeamColor, found on the object itself or a
                    // child, for slot 2. If there is none, TC is null and the next line throws. A
                    // second TeamColor is then added and pointed at slot 3 with the red and blue
                    // glow pair.
                    if (MRV.gameObject.name.Contains("_Body_"))
                    {
                        MRV.materials = bodyMaterials;
                        TeamColor TC = MRV.gameObject.GetComponentInChildren<TeamColor>();
                        TC.materialID = 2;
                        TC.redMaterial = Red1;
                        TC.blueMaterial = Blue1;
                        particleSystemV.startSize = 0.25f;
                        particleSystemV.gravityModifier = -0.15f;
                        TeamColor TC2 = MRV.gameObject.AddComponent<TeamColor>();
                        TC2.materialID = 3;
                        TC2.redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                        TC2.blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                    }
                }


                // A second pass, this time over MeshFilters, swaps meshes and orientation. The
                // same "_Wheel_" and "_Body_" substring tests as the renderer pass decide which
                // branch runs.
                foreach (MeshFilter MFV in unit.gameObject.GetComponentsInChildren<MeshFilter>())
                {
                    if (MFV.gameObject.name.Contains("_Wheel_"))
                    {
                        // Each wheel lowers its parent's world position by 0.02 on y. Its
                        // localScale is then set to a uniform 2, a ChangeLRotationXYZ with zscale
                        // 90 is added, and its mesh comes from the first MeshFilter of the
                        // VengefulWheel bundle object.
                        MFV.gameObject.transform.parent.gameObject.transform.position -= new Vector3(0, 0.02f, 0);
                        MFV.gameObject.transform.localScale = new Vector3(2, 2, 2);
                        MFV.gameObject.AddComponent<ChangeLRotationXYZ>().zscale = 90f;
                        MFV.mesh = UManager.Utility.LoadBundleGameObject("VengefulWheel").GetComponentInChildren<MeshFilter>().mesh;
                    }
                    if (MFV.gameObject.name.Contains("_Body_"))
                    {
                        // The body grows 8.5 times relative to its current scale. The second
                        // GetComponentInChildren returns a ChangeLRotationXYZ on this same object,
                        // because the object is searched before its children, and sets xscale to
                        // -90.
                        MFV.gameObject.transform.localScale *= 8.5f;
                        MFV.gameObject.AddComponent<ChangeLRotationXYZ>().zscale = -90f;
                        MFV.gameObject.GetComponentInChildren<ChangeLRotationXYZ>().xscale = -90f;
                        MFV.mesh = UManager.Utility.LoadBundleGameObject("VengefulMotor").GetComponentInChildren<MeshFilter>().mesh;
                        // VengefulMotor is loaded a second time for the collider. The render mesh
                        // and the collision mesh both come from that bundle's first MeshFilter.
                        MFV.gameObject.AddComponent<MeshCollider>().sharedMesh = UManager.Utility.LoadBundleGameObject("VengefulMotor").GetComponentInChildren<MeshFilter>().mesh;
                        // Unity only lets a MeshCollider collide as part of a non-kinematic
                        // Rigidbody when it is convex. The lookup returns the first MeshCollider
                        // on this object, which is the one just added unless the object already
                        // had one.
                        MFV.gameObject.GetComponentInChildren<MeshCollider>().convex = true;
                    }
                }

                // This root scale comes after the per-part changes, and the two compound through
                // the hierarchy. The body ends about 8.5 × 1.35 ≈ 11.5 times its original size,
                // ignoring scale on any transform in between.
                unit.gameObject.transform.localScale *= 1.35f;
                // SetTeamColorOnStart is added only after every TeamColor in this branch has been
                // created and configured.
                unit.gameObject.AddComponent<SetTeamColorOnStart>();
            }

            // M0D branch. It replaces every visible mesh with a cube and disables physics contact.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("M0D_Base").name)
            {
                // The root triples, the level is set to int.MaxValue, and immunityForSeconds
                // becomes positive infinity, so any countdown that subtracts from it never reaches
                // zero. XDDDD is then attached to the root.
                unit.gameObject.transform.localScale *= 3f;
                unit.level = 2147483647;
                unit.data.immunityForSeconds = float.PositiveInfinity;
                unit.gameObject.AddComponent<XDDDD>();
                foreach (MeshFilter meshFilter in unit.gameObject.GetComponentsInChildren<MeshFilter>())
                {
                    // Every MeshFilter under the unit, whatever its original shape, gets the cube
                    // mesh returned by UManager.Utility.PrimitiveHelper.
                    meshFilter.mesh = UManager.Utility.PrimitiveHelper.GetPrimitiveMesh(PrimitiveType.Cube);
                }
                foreach (ParticleSystemRenderer particleSystemRenderer in unit.gameObject.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    // The whole GameObject of each particle renderer is deactivated, which also
                    // switches off its children and any other components on it.
                    particleSystemRenderer.gameObject.SetActive(false);
                }
                foreach (Collider collider in unit.gameObject.GetComponentsInChildren<Collider>())
                {
                    // All colliders under the unit are disabled; the GameObjects and rigidbodies
                    // stay in place.
                    collider.enabled = false;
                }
            }

            // TimeQueen branch. It sets up a freeze on death, builds a custom flat eye, and gives
            // the team materials an icy look.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("TimeQueen_Base").name)
            {
                unit.gameObject.gameObject.transform.localScale *= 1.25f;
                // AddComponent puts OnDeathFreeze on the root. The next line's
                // GetComponentInChildren finds it there first and copies in the colour from the
                // Effect_IceArrow component of the E_IceArrowEffect prefab, which must have one.
                unit.gameObject.AddComponent<OnDeathFreeze>().material = (Material)SLMALoader.SDic["materials"]["IceArrowIce"];
                unit.gameObject.GetComponentInChildren<OnDeathFreeze>().color = ((GameObject)SLMALoader.SDic["effects"]["E_IceArrowEffect"]).GetComponentInChildren<Effect_IceArrow>().color;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                // Three Slice copies for the eye. Color accepts components above 1, such as 2;
                // IceRed and IceBlue glow through _EmissionColor, while IceEye is black with no
                // emission. IceBlue's base colour is cyan, but its emission is blue only.
                Material IceRed = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
                IceRed.color = new Color(2, 0, 0);
                IceRed.SetColor("_EmissionColor", new Color(2, 0, 0));
                Material IceBlue = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
                IceBlue.color = new Color(0, 2, 2);
                IceBlue.SetColor("_EmissionColor", new Color(0, 0, 2));
                Material IceEye = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
                IceEye.color = new Color(0, 0, 0);
                IceEye.SetColor("_EmissionColor", new Color(0, 0, 0));



                // The spawner's current eyeObject is registered in MyPool under TimeQueen_Eye, and
                // the returned object is edited. On its first GooglyEye, drag, spring and
                // inheritedMovement are set to zero and velocity is multiplied by zero.
                GameObject eye = SLMA.UPool.MyPool.AddObject("TimeQueen_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                eye.GetComponentInChildren<GooglyEye>().drag = 0f;
                eye.GetComponentInChildren<GooglyEye>().spring = 0f;
                eye.GetComponentInChildren<GooglyEye>().velocity *= 0f;
                eye.GetComponentInChildren<GooglyEye>().inheritedMovement = 0f;
                // Index 0 and 1 follow GetComponentsInChildren order, so the eye object needs at
                // least two MeshRenderers or this throws. Renderer 0 gets the black IceEye;
                // renderer 1 gets a new TeamColor holding IceRed and IceBlue.
                eye.GetComponentsInChildren<MeshRenderer>()[0].material = IceEye;
                eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.AddComponent<TeamColor>().redMaterial = IceRed;
                eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.GetComponent<TeamColor>().blueMaterial = IceBlue;
                // Both renderers turn 270 degrees about their own y axis, since Rotate defaults to
                // local space.
                eye.GetComponentsInChildren<MeshRenderer>()[0].transform.Rotate(0f, 270f, 0f);
                eye.GetComponentsInChildren<MeshRenderer>()[1].transform.Rotate(0f, 270f, 0f);

                // A z scale of 0.001 flattens the spawner object to almost a plane. The edited eye
                // then becomes eyeObject, the reference the spawner holds from here on.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().gameObject.transform.localScale = new Vector3(1, 1, 0.001f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = eye;


                // Every TeamColor under the unit shares this one pair of tinted IceArrowIce
                // copies, unlike the branches that make separate copies per TeamColor.
                Material IceRed1 = new Material((Material)SLMALoader.SDic["materials"]["IceArrowIce"]);
                IceRed1.color = new Color(0.7f, 0.5f, 0.5f);
                Material IceBlue1 = new Material((Material)SLMALoader.SDic["materials"]["IceArrowIce"]);
                IceBlue1.color = new Color(0.5f, 0.5f, 0.7f);
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = IceRed1;
                    TC.blueMaterial = IceBlue1;
                }


            }

            // F22 branch. Its structure follows the Submarine's, with its own explosion,
            // projectile, flame-coloured team materials and mesh.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("F22_Jet_Base").name)
            {
                // The root triples. Death uses the pooled E_F22DeathExplosion, and F22Technics
                // spawns the P_Rocket projectile from the projectiles category.
                unit.gameObject.gameObject.transform.localScale *= 3f;
                unit.gameObject.AddComponent<OnDeathExplosion>().explosion = SLMA.UPool.MyPool.GetObject("E_F22DeathExplosion");
                unit.gameObject.AddComponent<F22Technics>().objectToSpawn = (GameObject)SLMALoader.SDic["projectiles"]["P_Rocket"];
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // The mount settings match the Submarine's exactly: the rider is never released,
                // joints are ten times stronger, collisions are off, and the rider dies with the
                // vehicle.
                foreach (MountPos mount in unit.gameObject.GetComponentsInChildren<MountPos>())
                {
                    mount.neverLetGo = true;
                    mount.jointStrength = mount.jointStrength * 10f;
                    mount.EnableCollision = false;
                    mount.removeArmColliders = true;
                    mount.killRiderIfVehicleDies = true;
                    mount.killVehicleIfRiderDies = false;
                }

                // Two slots, both the same shared CatapultMetal_Halloween asset.
                Material[] materials =
                    {
                        (Material)SLMALoader.SDic["materials"]["CatapultMetal_Halloween"],
                        (Material)SLMALoader.SDic["materials"]["CatapultMetal_Halloween"],
                    };

                // Flame1 and Flame2 are ice copies at alpha 0.88, tinted red and blue, and become
                // the broom TeamColor's team materials. Smoke is a single mid-grey
                // EmissiveParticleBall copy.
                Material Flame1 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                Flame1.color = new Color(0.8f, 0.4f, 0.4f, 0.88f);
                Material Flame2 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                Flame2.color = new Color(0.4f, 0.4f, 0.8f, 0.88f);

                Material Smoke = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                Smoke.color = new Color(0.25f, 0.25f, 0.25f);


                foreach (MeshFilter MFMainSub___ in unit.gameObject.GetComponentsInChildren<MeshFilter>())
                {
                    if (MFMainSub___.gameObject.name.Contains("broom"))
                    {
                        // Broom objects grow 55 times relative to their current scale. The
                        // TeamColor is found on the object or a child and must exist, or the next
                        // line throws.
                        MFMainSub___.gameObject.transform.localScale *= 55f;
                        MFMainSub___.gameObject.GetComponentInChildren<TeamColor>().redMaterial = Flame1;
                        MFMainSub___.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = Flame2;
                        MFMainSub___.gameObject.AddComponent<LocalRotationVector3>().xscale = 270f;
                        // The bundle mesh is assigned before the materials. The renderer receiving
                        // the two-slot array is the first MeshRenderer under the broom object.
                        MFMainSub___.mesh = UManager.Utility.LoadBundleGameObject("F22").gameObject.GetComponentInChildren<MeshFilter>().mesh;
                        MFMainSub___.gameObject.GetComponentInChildren<MeshRenderer>().materials = materials;
                    }
                }



                foreach (ParticleSystem particleSystem in unit.gameObject.GetComponentsInChildren<ParticleSystem>())
                {
                    // As in the Submarine and Airhound branches, every particle system starts its
                    // particles at size 1.2.
                    particleSystem.startSize = 1.2f;
                }



                foreach (ParticleSystemRenderer particleSystemRenderer in unit.gameObject.GetComponentsInChildren<ParticleSystemRenderer>())
                {
                    // Unlike the Submarine and Airhound, one Smoke instance is shared by every
                    // particle renderer here.
                    particleSystemRenderer.material = Smoke;
                }



            }

            // Wendigo branch. It thins the body, recolours it and removes its eyes.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Wendigo_Base").name)
            {
                // The root grows by 1.3, OnBattleInvisibility is attached, and the targeting
                // priority multiplier drops to 0.5.
                unit.gameObject.gameObject.transform.localScale *= 1.3f;
                unit.gameObject.AddComponent<OnBattleInvisibility>();
                unit.targetingPriorityMultiplier = 0.5f;
                // The hip from unit.data is set to a thin (0.2,1,0.2), and both arms are
                // multiplied down to 0.3 of their current size.
                unit.data.hip.transform.localScale = new Vector3(0.2f, 1, 0.2f);
                unit.data.rightArm.transform.localScale *= 0.3f;
                unit.data.leftArm.transform.localScale *= 0.3f;

                // Team materials are copied and then muted, with the same tints as the Headhunter
                // branch.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(0.5f, 0.3f, 0.3f);
                    TC.blueMaterial.color = new Color(0.3f, 0.3f, 0.5f);
                }

                // Only the EyeSpawner component is destroyed, at the end of the frame; its
                // GameObject and any eyes already spawned under it stay.
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<EyeSpawner>());

                // M_Hip is reached by its path through the armature and its scale is replaced with
                // (0.5,1.8,0.5). If this is the same transform as unit.data.hip, this later write
                // overrides the (0.2,1,0.2) set above.
                unit.gameObject.gameObject.transform.FindChild("Rigidbodies").transform.FindChild("Mesh").transform.FindChild("Armature").transform.FindChild("M_Hip").transform.localScale = new Vector3(0.5f, 1.8f, 0.5f);
            }

            // Marina branch. It builds a flat glowing eye and turns the team materials
            // transparent.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Marina_Base").name)
            {
                // The root shrinks to 0.9, the targeting priority multiplier halves, the level
                // becomes int.MaxValue and fall damage is off.
                unit.gameObject.transform.localScale *= 0.9f;
                unit.targetingPriorityMultiplier = 0.5f;
                unit.level = 2147483647;
                unit.data.takeFallDamage = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                // Like TimeQueen, the eye spawner object is flattened to 0.001 in z.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().gameObject.transform.localScale = new Vector3(1, 1, 0.001f);
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                // ClintBlue glows green through both its colour and its emission at (0.6,2,0.6).
                // ClintRed is fully black, with black emission.
                Material ClintBlue = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
                ClintBlue.color = new Color(0.6f, 2, 0.6f);
                ClintBlue.SetColor("_EmissionColor", new Color(0.6f, 2, 0.6f));
                Material ClintRed = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
                ClintRed.color = new Color(0, 0, 0);
                ClintRed.SetColor("_EmissionColor", new Color(0, 0, 0));
                // The Marina_Eye variant has its GooglyEye drag, spring, inheritedMovement and
                // velocity zeroed.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Marina_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentInChildren<GooglyEye>().drag = 0f;
                Clint_Eye.GetComponentInChildren<GooglyEye>().spring = 0f;
                Clint_Eye.GetComponentInChildren<GooglyEye>().velocity *= 0f;
                Clint_Eye.GetComponentInChildren<GooglyEye>().inheritedMovement = 0f;
                // Renderer 0 gets the green glow and renderer 1 the black. Both then turn 90
                // degrees about their local y axis.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material = ClintBlue;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = ClintRed;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].transform.Rotate(0f, 90f, 0f);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.Rotate(0f, 90f, 0f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;

                // For every TeamColor, both team materials are copied, tinted (red 0.8,1.2,0.2 and
                // blue 0.2,1.2,0.8, alpha 0.75) and moved to the Standard shader. Setting the
                // shader after the colour keeps _Color, which Standard also has.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(0.8f, 1.2f, 0.2f, 0.75f);
                    TC.blueMaterial.color = new Color(0.2f, 1.2f, 0.8f, 0.75f);
                    TC.redMaterial.shader = Shader.Find("Standard");
                    TC.blueMaterial.shader = Shader.Find("Standard");

                    TC.redMaterial.SetOverrideTag("RenderType", "Transparent");
                    TC.blueMaterial.SetOverrideTag("RenderType", "Transparent");

                    // _Mode 3 is the Standard shader's Transparent mode. SrcAlpha over
                    // OneMinusSrcAlpha blends by the colour's alpha, so 0.75 shows a quarter of
                    // what lies behind. _ALPHABLEND_ON turns on the shader's blending path.
                    TC.redMaterial.SetFloat("_Mode", 3);
                    TC.blueMaterial.SetFloat("_Mode", 3);
                    TC.redMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                    TC.blueMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                    TC.redMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                    TC.blueMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                    TC.redMaterial.EnableKeyword("_ALPHABLEND_ON");
                    TC.blueMaterial.EnableKeyword("_ALPHABLEND_ON");
                    // Render queue 3000 draws these materials with transparent geometry, after
                    // opaque objects.
                    TC.redMaterial.renderQueue = 3000;
                    TC.blueMaterial.renderQueue = 3000;
                }
            }

            // Droid branch. It turns off fall damage, gives a metallic look and a square,
            // team-coloured eye, and adds a grenade explosion on death.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Droid_Base").name)
            {
                unit.data.takeFallDamage = false;
                // Both teams get the same spear metal on every TeamColor, so the team swap no
                // longer changes what these slots show.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = (Material)SLMALoader.SDic["materials"]["M_Ancient_Spear001_Metal"];
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Ancient_Spear001_Metal"];
                }
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                // Death spawns E_ExplosionGrenade from the explosions category.
                unit.gameObject.AddComponent<OnDeathExplosion>().explosion = (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionGrenade"];

                // The Droid_Eye variant is registered here; the spawner's curves are changed
                // before the eye itself is edited.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Droid_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                // AnimationCurve.Constant(0,1,1) places keys at times 0 and 1, both with value 1,
                // so it evaluates to 1 across that range and, with default clamping, outside it
                // too. The scale and pupil curves of eye set 0 evaluate to 2 the same way. eyeSets
                // must have at least one entry.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSetCurve = AnimationCurve.Constant(0, 1, 1);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allEyesScaleCurve = AnimationCurve.Constant(0, 1, 2);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allPupilSize = AnimationCurve.Constant(0, 1, 2);
                // Renderer 0 gets a new TeamColor with the red and blue glow materials. Renderer
                // 1's material colour is set to black; reading .material gives that renderer its
                // own instance, so the shared source is not changed.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material.color = new Color(0f, 0f, 0f);
                // Both eye renderers grow by 1.2. Renderer 1's mesh becomes a cube, and the parent
                // of the first MeshFilter gets a ChangePositionVector with yscale -0.01.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].transform.localScale *= 1.2f;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale *= 1.2f;
                Clint_Eye.GetComponentsInChildren<MeshFilter>()[1].mesh = UManager.Utility.PrimitiveHelper.GetPrimitiveMesh(PrimitiveType.Cube);
                Clint_Eye.GetComponentsInChildren<MeshFilter>()[0].gameObject.transform.parent.gameObject.AddComponent<ChangePositionVector>().yscale = -0.01f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
            }

            // Undertaker branch. It doubles the unit, then thins every bone and shrinks the eyes
            // to match.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Undertaker_Base").name)
            {
                // The root doubles before the armature bones are rescaled. The path lookup throws
                // if Rigidbodies, Mesh or Armature is missing.
                unit.gameObject.transform.localScale *= 2;

                Transform armature = unit.gameObject.gameObject.transform.FindChild("Rigidbodies").transform.FindChild("Mesh").transform.FindChild("Armature").transform;
                // Each bone's local scale is replaced. Neck, arms and legs shrink to a uniform
                // 0.6; elbows keep x at 1, knees and torso keep y at 1, and the hip becomes
                // (0.8,0.6,0.7). Under the 2× root, a 0.6 bone ends at about 1.2 times its prefab
                // world size.
                armature.FindChild("M_Neck").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                armature.FindChild("M_Hip").transform.localScale = new Vector3(0.8f, 0.6f, 0.7f);
                armature.FindChild("M_Torso").transform.localScale = new Vector3(0.6f, 1f, 0.6f);
                armature.FindChild("M_Arm_Left").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                armature.FindChild("M_Arm_Right").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                armature.FindChild("M_Elbow_Left").transform.localScale = new Vector3(1, 0.6f, 0.6f);
                armature.FindChild("M_Elbow_Right").transform.localScale = new Vector3(1, 0.6f, 0.6f);
                armature.FindChild("M_Leg_Left").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                armature.FindChild("M_Leg_Right").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                armature.FindChild("M_Knee_Left").transform.localScale = new Vector3(0.6f, 1, 0.6f);
                armature.FindChild("M_Knee_Right").transform.localScale = new Vector3(0.6f, 1, 0.6f);
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                // Both the local scale and the local position of the spawner are multiplied by
                // 0.6. A spawner at local (0,0.1,0.2) moves to (0,0.06,0.12), nearer its parent's
                // origin in the same ratio as the shrunken bones.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().gameObject.transform.localScale *= 0.6f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().gameObject.transform.localPosition *= 0.6f;

                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Undertaker_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);


                // Renderer 0 of the Undertaker eye takes the shared Glow_Blue for both teams.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                // Renderer 1's GameObject is deactivated, which hides it and any children.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.SetActive(false);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;


                // Wall is blue-tinted and Wall2 red-tinted ice, both at alpha 0.8. Every TeamColor
                // shares this one pair.
                Material Wall = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                Wall.color = new Color(0.3f, 0.3f, 0.5f, 0.8f);
                Material Wall2 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                Wall2.color = new Color(0.5f, 0.3f, 0.3f, 0.8f);
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.blueMaterial = Wall;
                    TC.redMaterial = Wall2;
                }


            }

            // Mage branch. It only adds child-count limits and a fill component.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Mage_Base").name)
            {
                // LimitChildAmount caps are 11 on the root, 5 on the head, 4 on the torso and 3 on
                // the hip, each on the unit.data transform named.
                unit.gameObject.AddComponent<LimitChildAmount>().maxChildAmount = 11;
                // FillOnBattle on the root uses a minChildAmount of 11, the same number as the
                // root's cap.
                unit.gameObject.AddComponent<FillOnBattle>().minChildAmount = 11;
                unit.data.head.gameObject.AddComponent<LimitChildAmount>().maxChildAmount = 5;
                unit.data.torso.gameObject.AddComponent<LimitChildAmount>().maxChildAmount = 4;
                unit.data.hip.gameObject.AddComponent<LimitChildAmount>().maxChildAmount = 3;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
            }

            // Goblins branch. It shrinks the unit, gives it a green skin and a glowing eye, and
            // makes its arms and hands into possession mount points.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Goblins_Base").name)
            {
                unit.targetingPriorityMultiplier = 0.5f;
                // The root's localScale is set to exactly 0.65 on each axis, not multiplied, so
                // whatever scale the prefab had is discarded.
                unit.gameObject.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Both teams get the same green mask material on every TeamColor.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = (Material)SLMALoader.SDic["materials"]["M_witchdoctormaskgreen"];
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["M_witchdoctormaskgreen"];
                }

                // Goblins_Eye variant: renderer 1 is reshaped to (0.008,0.002,0.028) and given a
                // glow TeamColor, and renderer 0's own material instance turns black.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Goblins_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.008f, 0.002f, 0.028f);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material.color = new Color(0f, 0f, 0f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;



                // Four new MountPos components go on the arms and hands. The loop below fetches
                // every MountPos after these are added, so these four and any from the prefab all
                // receive the same settings.
                unit.data.rightArm.gameObject.AddComponent<MountPos>();
                unit.data.leftArm.gameObject.AddComponent<MountPos>();
                unit.data.rightHand.gameObject.AddComponent<MountPos>();
                unit.data.leftHand.gameObject.AddComponent<MountPos>();

                foreach (MountPos MP2 in unit.gameObject.GetComponentsInChildren<MountPos>())
                {
                    // Possession mount: joint strength and angular strength zero, letGoAngle 360,
                    // and a drop range of 999999. There is no kill link in either direction,
                    // collisions are off, arm colliders are removed, and the rider is set
                    // grounded.
                    MP2.mountType = MountPos.MountType.POSSESION;
                    MP2.letGoAngle = 360;
                    MP2.neverLetGo = false;
                    MP2.killRiderIfVehicleDies = false;
                    MP2.killVehicleIfRiderDies = false;
                    MP2.EnableCollision = false;
                    MP2.removeArmColliders = true;
                    MP2.dropMountWithinRange = 999999f;
                    MP2.angularJointStrength = 0;
                    MP2.jointStrength = 0;
                    MP2.giveForwardObjectToRider = false;
                    MP2.inheritVelocity = false;
                    MP2.setGrounded = true;
                    MP2.LockedLegs = false;
                    MP2.overrideInputDirection = false;
                    MP2.overrideInputFull = false;
                }

                // The whole GameObject holding the first PlacementSpawnEffects under the unit is
                // destroyed, children included; the lookup must find one or this throws.
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<PlacementSpawnEffects>().gameObject);
            }

            // Rogue branch: only BetrayalRogue is attached; nothing else on the unit changes.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Rogue_Base").name)
            {
                unit.gameObject.AddComponent<AddonExpansionary.BetrayalRogue>();
            }

            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("SasoriPuppeteer_Base").name)
            {
                // The root shrinks to 0.7, eye and rigidbody-size randomization are cleared, and a
                // MountPos is added to the right arm.
                unit.gameObject.transform.localScale *= 0.7f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.data.rightArm.gameObject.AddComponent<MountPos>();
                // The loop includes the MountPos just added. letGoAngle is multiplied by 20 (5
                // becomes 100) and both joint strengths by 10. The drop range becomes 1000, and
                // the rider dies when the vehicle dies.
                foreach (MountPos MP2 in unit.gameObject.GetComponentsInChildren<MountPos>())
                {
                    MP2.letGoAngle = MP2.letGoAngle * 20f;
                    MP2.neverLetGo = false;
                    MP2.jointStrength = MP2.jointStrength * 10f;
                    MP2.EnableCollision = false;
                    MP2.removeArmColliders = true;
                    MP2.angularJointStrength = MP2.angularJointStrength * 10f;
                    MP2.dropMountWithinRange = 1000;
                    MP2.killRiderIfVehicleDies = true;
                    MP2.killVehicleIfRiderDies = false;
                }
            }

            // This branch runs for both PuppetDad_Base and PuppetMom_Base. PuppetMom also matches
            // the separate branch right after this one, so it gets every change here plus
            // BloodStainsEasterEgg.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("PuppetDad_Base").name || unit.gameObject.name == SLMA.UPool.MyPool.GetObject("PuppetMom_Base").name)
            {
                // The EyeSpawner component is removed at the end of the frame, and
                // PuppetFunctionality is attached to the root.
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<EyeSpawner>());
                unit.gameObject.AddComponent<PuppetFunctionality>();
                // Only the first MountPos found is edited; any others keep their prefab values.
                // letGoAngle is multiplied by 20, both joint strengths by 10 (a jointStrength of
                // 50 becomes 500), and the drop range becomes 1000.
                MountPos MP2 = unit.gameObject.GetComponentInChildren<MountPos>();
                MP2.letGoAngle = MP2.letGoAngle * 20f;
                MP2.neverLetGo = false;
                MP2.killRiderIfVehicleDies = false;
                MP2.killVehicleIfRiderDies = false;
                MP2.EnableCollision = false;
                MP2.removeArmColliders = true;
                MP2.dropMountWithinRange = 1000;
                MP2.angularJointStrength = MP2.angularJointStrength * 10f;
                MP2.jointStrength = MP2.jointStrength * 10f;
                // As in the Droid branch, both teams render with the same spear metal.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = (Material)SLMALoader.SDic["materials"]["M_Ancient_Spear001_Metal"];
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Ancient_Spear001_Metal"];
                }
            }

            // A separate match for PuppetMom_Base alone. It does not stop the combined branch
            // above from running first.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("PuppetMom_Base").name)
            {
                unit.gameObject.AddComponent<BloodStainsEasterEgg>();
            }

            // Invisible humanoid branch. It removes the eyes and health bar and hides every
            // skinned mesh, while colliders and rigidbodies are left alone.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Invisible_Humanoid_Base").name)
            {
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<EyeSpawner>());
                unit.gameObject.AddComponent<NeverShowHealthBar>();
                // TeleportsRiderToVehicles is added with killRider set.
                unit.gameObject.AddComponent<TeleportsRiderToVehicles>().killRider = true;
                // The first PossesionCamera's third-person offset is multiplied by five, so an
                // offset of (0,1,-2) becomes (0,5,-10).
                unit.gameObject.GetComponentInChildren<PossesionCamera>().thirdPersonOffset *= 5f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                SkinnedMeshRenderer[] skinnedRenderers = unit.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
                for (int i = 0; i < skinnedRenderers.Length; i++)
                {
                    // Only SkinnedMeshRenderers are disabled. Plain MeshRenderers, such as weapons
                    // or eyes, are not touched by this loop.
                    skinnedRenderers[i].enabled = false;
                }

            }

            // Myconid branch. It adds a spore blast on death, a mushroom-coloured look, a wider
            // hip and torso, and a hidden eye set.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Myconid_Base").name)
            {
                // Death spawns the pooled E_SporesBlast. Only the first TeamColor takes the
                // mushroom cap material for both teams; any others keep theirs.
                unit.gameObject.AddComponent<OnDeathExplosion>().explosion = SLMA.UPool.MyPool.GetObject("E_SporesBlast");
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["M_MushroomCap001_Color002"];
                unit.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["M_MushroomCap001_Color002"];

                // Myconid_Eye variant: renderer 0 gets a TABS red and blue TeamColor, and renderer
                // 1 the mushroom cap material.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Myconid_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["TABS_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["TABS_Blue"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = (Material)SLMALoader.SDic["materials"]["M_MushroomCap001_Color002"];
                // Constant(0,0,0) puts both keys at time 0 with value 0, so each of the three
                // curves evaluates to 0 at any time.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSetCurve = AnimationCurve.Constant(0f, 0f, 0f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allEyesScaleCurve = AnimationCurve.Constant(0f, 0f, 0f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allPupilSize = AnimationCurve.Constant(0f, 0f, 0f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;




                // Hip and torso are widened on x and z (1.9 and 1.65) with y left at 1. Each is
                // reached by path through the armature; a missing step makes FindChild return null
                // and the chain throws.
                unit.gameObject.gameObject.transform.FindChild("Rigidbodies").transform.FindChild("Mesh").transform.FindChild("Armature").transform.FindChild("M_Hip").transform.localScale = new Vector3(1.9f, 1f, 1.9f);
                unit.gameObject.gameObject.transform.FindChild("Rigidbodies").transform.FindChild("Mesh").transform.FindChild("Armature").transform.FindChild("M_Torso").transform.localScale = new Vector3(1.65f, 1f, 1.65f);


            }

            // Big humanoid branch: the root grows by 1.25, and eye and rigidbody-size
            // randomization are both cleared.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Big_Humanoid_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.25f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
            }

            // Clint branch. It enlarges the unit slightly and gives it a custom black, box-shaped
            // eye.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Clint_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.2f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // The Clint_Base_Eye variant is registered from the spawner's current eyeObject.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Clint_Base_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                // GooglyEye motion values are zeroed, and renderer 1 gets its own CompleteBlack
                // copy.
                Clint_Eye.GetComponentInChildren<GooglyEye>().drag = 0f;
                Clint_Eye.GetComponentInChildren<GooglyEye>().spring = 0f;
                Clint_Eye.GetComponentInChildren<GooglyEye>().velocity *= 0f;
                Clint_Eye.GetComponentInChildren<GooglyEye>().inheritedMovement = 0f;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = new Material((Material)SLMALoader.SDic["materials"]["CompleteBlack"]);
                // The White and Pupil children of the eye's Open child both get the cube mesh,
                // then thin box scales: the white at (0.008,0.003,0.055) and the pupil narrower at
                // (0.008,0.001,0.035). The eye must contain an Open child holding both White and
                // Pupil.
                Clint_Eye.transform.FindChild("Open").gameObject.transform.FindChild("White").gameObject.GetComponentInChildren<MeshFilter>().mesh = UManager.Utility.PrimitiveHelper.GetPrimitiveMesh(PrimitiveType.Cube);
                Clint_Eye.transform.FindChild("Open").gameObject.transform.FindChild("Pupil").gameObject.GetComponentInChildren<MeshFilter>().mesh = UManager.Utility.PrimitiveHelper.GetPrimitiveMesh(PrimitiveType.Cube);
                Clint_Eye.transform.FindChild("Open").gameObject.transform.FindChild("White").gameObject.transform.localScale = new Vector3(0.008f, 0.003f, 0.055f);
                Clint_Eye.transform.FindChild("Open").gameObject.transform.FindChild("Pupil").gameObject.transform.localScale = new Vector3(0.008f, 0.001f, 0.035f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
            }

            // Thronekeeper branch: the root grows by 1.1, fall damage is off, GroundSkinner is
            // attached and the EyeSpawner is removed.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Thronekeeper_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.1f;
                unit.data.takeFallDamage = false;
                unit.gameObject.AddComponent<GroundSkinner>();
                // KinematicFar is added with activationRange 4.
                unit.gameObject.AddComponent<KinematicFar>().activationRange = 4;
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<EyeSpawner>());
            }

            // Ancestral Conqueror branch. It adds gliding, fall immunity and regeneration, and a
            // black-and-red slit eye.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Ancestral_Conqueror_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.1f;
                unit.data.takeFallDamage = false;
                // GlideDownOnStart and Unfalling are attached, and HealthRegenerationCritical gets
                // an addAmount of 1.5.
                unit.gameObject.AddComponent<GlideDownOnStart>();
                unit.gameObject.AddComponent<Unfalling>();
                unit.gameObject.AddComponent<HealthRegenerationCritical>().addAmount = 1.5f;
                // Only the first TeamColor is changed, to the Eye material for both teams.
                unit.gameObject.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Eye"];
                unit.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Eye"];

                // Ancestral_Conqueror_Eye: GooglyEye motion is zeroed, and renderer 0 becomes a
                // black slit of (0.036,0.005,0.078).
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Ancestral_Conqueror_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentInChildren<GooglyEye>().drag = 0f;
                Clint_Eye.GetComponentInChildren<GooglyEye>().spring = 0f;
                Clint_Eye.GetComponentInChildren<GooglyEye>().velocity *= 0f;
                Clint_Eye.GetComponentInChildren<GooglyEye>().inheritedMovement = 0f;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material = (Material)SLMALoader.SDic["materials"]["CompleteBlack"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].transform.localScale = new Vector3(0.036f, 0.005f, 0.078f);
                // Renderer 1 gets a new Standard material whose red channel is 1.2, above the
                // usual 0–1 range, with alpha 0.6.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = new Material(Shader.Find("Standard")) { color = new Color(1.2f, 0f, 0f, 0.6f) };
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
            }

            // MongolHorse branch. The root shrinks to 0.85, and the unit never stops running and
            // flees within 5.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("MongolHorse_Base").name)
            {
                unit.gameObject.transform.localScale *= 0.85f;
                unit.neverStopRunning = true;
                unit.fleesWithinThisManyMeters = 5;
                // Every line here fetches the same first MountPos. It becomes a third-person mount
                // with collisions off and arm colliders removed, and neither death kills the other
                // unit.
                unit.gameObject.GetComponentInChildren<MountPos>().killVehicleIfRiderDies = false;
                unit.gameObject.GetComponentInChildren<MountPos>().killRiderIfVehicleDies = false;
                unit.gameObject.GetComponentInChildren<MountPos>().mountType = MountPos.MountType.THIRD_PERSON;
                unit.gameObject.GetComponentInChildren<MountPos>().EnableCollision = false;
                unit.gameObject.GetComponentInChildren<MountPos>().removeArmColliders = true;
            }

            // Drunken Master branch. It adds a scared eye, no fall damage, and semi-transparent
            // trails on all eight limb parts.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Drunken_Master_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.1f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Drunken_Master_Base_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                // The registered eye's GooglyEye is set to SCARED before it becomes the spawner's
                // eyeObject.
                Clint_Eye.GetComponentInChildren<GooglyEye>().SetState(GooglyEye.EyeState.SCARED);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                unit.data.takeFallDamage = false;

                // Trail is a Standard material set up for alpha blending just like Marina's team
                // materials: mode 3, SrcAlpha over OneMinusSrcAlpha, the _ALPHABLEND_ON keyword
                // and queue 3000. Its grey colour carries alpha 0.6.
                Material Trail = new Material(Shader.Find("Standard"));
                Trail.color = new Color(0.6f, 0.6f, 0.6f, 0.6f);
                Trail.SetOverrideTag("RenderType", "Transparent");
                Trail.SetFloat("_Mode", 3);
                Trail.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                Trail.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                Trail.EnableKeyword("_ALPHABLEND_ON");
                Trail.renderQueue = 3000;


                // Eight TrailRenderers are added: one on each hand, arm, foot and leg from
                // unit.data. Each new one is passed, together with the TrailRenderer of the
                // Leg_SuperBoxer_W weapon, to SLMA.s.DeepCopyOf; the weapon lookup and cast repeat
                // on every line.
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.leftHand.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.rightHand.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.leftArm.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.rightArm.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.footLeft.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.footRight.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.legLeft.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.legRight.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                // This array holds every TrailRenderer under the unit: the eight just added plus
                // any already present.
                TrailRenderer[] trails = unit.gameObject.GetComponentsInChildren<TrailRenderer>();
                for (int i = 0; i < trails.Length; i++)
                {
                    // All trails share the one Trail material, and each keeps 1.5 times its
                    // current time, so a 0.4 s trail becomes 0.6 s.
                    trails[i].material = Trail;
                    trails[i].time = trails[i].time * 1.5f;
                }

            }

            // Instant Dead branch. The unit is shrunk, hidden and killed shortly after it starts.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Instant_Dead_Base").name)
            {
                // The root drops to a tenth of its scale and the health bar is hidden.
                unit.gameObject.transform.localScale *= 0.1f;
                unit.gameObject.AddComponent<NeverShowHealthBar>();
                // KillAfterSeconds is added with 0.2 seconds.
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 0.2f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                // GetComponent<Unit>().gameObject resolves back to unit.gameObject. Every
                // SkinnedMeshRenderer under it is disabled, so the body is not drawn.
                SkinnedMeshRenderer[] skinnedRenderers = unit.gameObject.GetComponent<Unit>().gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
                for (int i = 0; i < skinnedRenderers.Length; i++)
                {
                    skinnedRenderers[i].enabled = false;
                }
            }

            // Vulture branch. It strips some weapon components, strengthens the melee attack,
            // gives it a wide eye and wooden materials.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Vulture_Base").name)
            {
                // Each Destroy removes only the first component of its type found under the unit,
                // at the end of the frame.
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<MeleeWeaponAddEffect>());
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<MeleeWeaponSpawn>());
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<DestroyObjects>());

                // The root grows by 1.3. Movement lerps twice as fast and no longer stops for
                // turns.
                unit.gameObject.transform.localScale *= 1.3f;
                unit.gameObject.GetComponentInChildren<MovementHandler>().lerpSpeed *= 2f;
                unit.gameObject.GetComponentInChildren<MovementHandler>().stopForTurns = false;
                // curveForce doubles and internalCooldown drops to 0.6 of its value, so 1 s
                // becomes 0.6 s. The weapon can also deal damage outside a swing.
                unit.gameObject.GetComponentInChildren<MeleeWeapon>().curveForce *= 2f;
                unit.gameObject.GetComponentInChildren<MeleeWeapon>().internalCooldown *= 0.6f;
                unit.gameObject.GetComponentInChildren<MeleeWeapon>().canDealDamageOutSideOfSwing = true;
                // The CollisionWeapon's damage is set to 80 with no self damage, and it hits
                // faster after dealing damage.
                unit.gameObject.GetComponentInChildren<CollisionWeapon>().damage = 80;
                unit.gameObject.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier = 0f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.GetComponentInChildren<CollisionWeapon>().hitFasterAfterDealDamage = true;
                // A WeaponForceAnimation is added on the melee weapon's GameObject and passed,
                // with the shogunSword weapon's WeaponForceAnimation, to SLMA.s.DeepCopyOf.
                SLMA.s.DeepCopyOf<WeaponForceAnimation>(unit.gameObject.GetComponentInChildren<MeleeWeapon>().gameObject.AddComponent<WeaponForceAnimation>(), ((GameObject)SLMALoader.SDic["weapons"]["shogunSword"]).GetComponentInChildren<WeaponForceAnimation>());

                // Vulture_Eye: renderer 0 becomes a wide, flat (0.078,0.005,0.055) and renderer 1
                // a smaller (0.048,0.002,0.025). The HeadlessHorse branch uses the same two
                // scales.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Vulture_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].transform.localScale = new Vector3(0.078f, 0.005f, 0.055f);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.048f, 0.002f, 0.025f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;

                foreach (MeshRenderer MR in unit.gameObject.GetComponentsInChildren<MeshRenderer>())
                {
                    // Every MeshRenderer, whatever its submesh count, gets a new two-slot array of
                    // dark spear wood and medieval wood.
                    MR.materials = new Material[2]
                    {
                            (Material)SLMALoader.SDic["materials"]["M_Ancient_Spear001_Wood_Dark"],
                            (Material)SLMALoader.SDic["materials"]["M_Medieval_Wood001"],
                    };
                }

                // Both team materials become the medieval wood on every TeamColor.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = (Material)SLMALoader.SDic["materials"]["M_Medieval_Wood001"];
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Medieval_Wood001"];
                }


            }

            // Bounty Hunter branch. Each line fetches the same first MountPos again, so only that
            // one changes: letGoAngle ×20, both joint strengths ×10, drop range 1000, no
            // collision, arm colliders removed, and no kill link between rider and mount.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Bounty_Hunter_Base").name)
            {
                unit.gameObject.GetComponentInChildren<MountPos>().letGoAngle *= 20f;
                unit.gameObject.GetComponentInChildren<MountPos>().neverLetGo = false;
                unit.gameObject.GetComponentInChildren<MountPos>().jointStrength *= 10f;
                unit.gameObject.GetComponentInChildren<MountPos>().EnableCollision = false;
                unit.gameObject.GetComponentInChildren<MountPos>().removeArmColliders = true;
                unit.gameObject.GetComponentInChildren<MountPos>().angularJointStrength *= 10f;
                unit.gameObject.GetComponentInChildren<MountPos>().dropMountWithinRange = 1000;
                unit.gameObject.GetComponentInChildren<MountPos>().killRiderIfVehicleDies = false;
                unit.gameObject.GetComponentInChildren<MountPos>().killVehicleIfRiderDies = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

            }

            // Gravebats branch. It gives the unit a grey look and a team-coloured eye, and sets it
            // up to spawn skeletons.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Gravebats_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.2f;

                // GraveBats_Eye: both renderers receive new TeamColors. Renderer 0 gets the 2D
                // TABS red and blue pair, renderer 1 the glow pair, and renderer 1 is stretched to
                // a narrow (0.028,0.002,0.005).
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("GraveBats_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["2D M_Tabs_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["2D M_Tabs_Blue"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.028f, 0.002f, 0.005f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;

                // Each renderer's material array is rebuilt with grey2 in every slot. The loop
                // variable only sets the count: a renderer with three materials gets three grey2
                // entries, so slots still line up with submeshes. Reading renderer.materials
                // returns a fresh array, which is why the list is assigned back.
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add((Material)SLMALoader.SDic["materials"]["grey2"]);
                    }
                    renderer.materials = list.ToArray();
                }

                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    // With both team materials set to grey2, the team swap also lands on grey2 and
                    // the unit stays grey for either team.
                    TC.redMaterial = (Material)SLMALoader.SDic["materials"]["grey2"];
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["grey2"];
                }

                // MultiUnitSpawn gets exactly eight entries, all the GravebatsSkeleton blueprint
                // from SLMATool.SLMADic. The cast throws if that key holds a different type.
                unit.gameObject.AddComponent<MultiUnitSpawn>().unitsToSpawn = new UnitBlueprint[]
                {
                        (UnitBlueprint)SLMATool.SLMADic["GravebatsSkeleton"],
                        (UnitBlueprint)SLMATool.SLMADic["GravebatsSkeleton"],
                        (UnitBlueprint)SLMATool.SLMADic["GravebatsSkeleton"],
                        (UnitBlueprint)SLMATool.SLMADic["GravebatsSkeleton"],
                        (UnitBlueprint)SLMATool.SLMADic["GravebatsSkeleton"],
                        (UnitBlueprint)SLMATool.SLMADic["GravebatsSkeleton"],
                        (UnitBlueprint)SLMATool.SLMADic["GravebatsSkeleton"],
                        (UnitBlueprint)SLMATool.SLMADic["GravebatsSkeleton"],

                };
            }

            // GraveDigger branch: the root grows by 1.2 and the targeting priority rises to 1.5.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("GraveDigger_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.2f;
                unit.targetingPriorityMultiplier = 1.5f;

                // GraveDigger_Eye: renderer 1 grows by 1.5, and renderer 0 gets the 2D TABS red
                // and blue TeamColor.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("GraveDigger_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.transform.localScale *= 1.5f;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["2D M_Tabs_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["2D M_Tabs_Blue"];
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;


                // Every TeamColor then takes RedDead for red and BlueDead for blue.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = (Material)SLMALoader.SDic["materials"]["RedDead"];
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["BlueDead"];
                }
            }

            // Skeleton branch: the same grey2 fill as Gravebats on every renderer slot and
            // TeamColor. The eye keeps its prefab look, and RigidbodyHolder is not touched here.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("GravebatsSkeleton_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.2f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;

                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add((Material)SLMALoader.SDic["materials"]["grey2"]);
                    }
                    renderer.materials = list.ToArray();
                }

                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = (Material)SLMALoader.SDic["materials"]["grey2"];
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["grey2"];
                }
            }

            // DeadVillager branch: the root grows by 1.2, RandomSkeletonWeapon is attached, and
            // eye and rigidbody-size randomization are cleared.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("DeadVillager_Base").name)
            {
                unit.gameObject.gameObject.transform.localScale *= 1.2f;
                unit.gameObject.AddComponent<RandomSkeletonWeapon>();
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;

                // Every material slot of every renderer is filled with the tribal bone material,
                // keeping each renderer's slot count.
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add((Material)SLMALoader.SDic["materials"]["M_TribalHelmet_Bone001"]);
                    }
                    renderer.materials = list.ToArray();
                }
            }

            // Totem branch. It removes the eyes, quadruples the root, hides the health bar and
            // adds GroundSkinner.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Totem_Base").name)
            {
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<EyeSpawner>());
                unit.gameObject.transform.localScale *= 4;
                unit.gameObject.AddComponent<NeverShowHealthBar>();
                unit.gameObject.AddComponent<GroundSkinner>();

                // Multiplying by 0 collapses both arms, both hands and the head to zero scale,
                // whatever their earlier size.
                unit.data.rightArm.transform.localScale *= 0f;
                unit.data.leftArm.transform.localScale *= 0f;
                unit.data.rightHand.transform.localScale *= 0f;
                unit.data.leftHand.transform.localScale *= 0f;
                unit.data.head.transform.localScale *= 0f;
                // setKinematic is set to true on unit.data.allRigs.
                unit.data.allRigs.setKinematic = true;
            }

            // Glacier Giant branch. The root grows by 4.5, and a targeting priority multiplier of
            // 10 makes it a far heavier target than the 0.5–2 used elsewhere in this method.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("GlacierGiant_Base").name)
            {
                unit.gameObject.transform.localScale *= 4.5f;
                unit.targetingPriorityMultiplier = 10f;

                // Glacier1 is a cyan ice copy that later fills every renderer slot. Glacier2 is an
                // over-bright ice copy, 3 on red and green, 3.2 on blue and 3 on alpha, used for
                // eye renderer 1.
                Material Glacier1 = new Material((Material)SLMALoader.SDic["materials"]["IceArrowIce"]);
                Glacier1.color = new Color(0.2f, 0.7f, 0.8f);
                Material Glacier2 = new Material((Material)SLMALoader.SDic["materials"]["IceArrowIce"]);
                Glacier2.color = new Color(3, 3, 3.2f, 3);

                // Glacier_Eye: renderer 0 uses the shared IceArrowIce, and renderer 1 uses
                // Glacier2.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Glacier_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material = (Material)SLMALoader.SDic["materials"]["IceArrowIce"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = Glacier2;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;

                // Only the first TeamColor is changed, to IceArrowIce for both teams.
                unit.gameObject.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["IceArrowIce"];
                unit.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["IceArrowIce"];

                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                // Every renderer found under the unit at this point, whatever its current
                // materials, gets Glacier1 in all of its slots.
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add(Glacier1);
                    }
                    renderer.materials = list.ToArray();
                }
            }

            // Vulcan Imp branch. It gives a grey skin and a large, glowing, neutral eye.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Vulcan_Imp_Base").name)
            {
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // The first TeamColor takes M_Evil_Grey for both teams.
                unit.gameObject.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["M_Evil_Grey"];
                unit.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Evil_Grey"];
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Vulcan_Imp_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                // Renderer 1 glows, and renderer 0 becomes a black (0.048,0.002,0.068) shape; the
                // GooglyEye state is set to NEUTRAL.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = (Material)SLMALoader.SDic["materials"]["Glow"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material = (Material)SLMALoader.SDic["materials"]["EyeBlack"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].transform.localScale = new Vector3(0.048f, 0.002f, 0.068f);
                Clint_Eye.GetComponentInChildren<GooglyEye>().SetState(GooglyEye.EyeState.NEUTRAL);
                // Constant(0,0,6) puts both keys at time 0 with value 6, so the set curve, the eye
                // scale curve and the pupil size curve of eye set 0 all evaluate to 6 at any time.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSetCurve = AnimationCurve.Constant(0f, 0f, 6f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allEyesScaleCurve = AnimationCurve.Constant(0f, 0f, 6f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allPupilSize = AnimationCurve.Constant(0, 0f, 6f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
            }

            // Titanoboa branch. It builds a large snake with a biting melee attack, soft sticking,
            // leafy skin and a glowing eye.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Titanoboa_Base").name)
            {
                unit.gameObject.gameObject.transform.localScale *= 4.5f;

                // The melee weapon can deal damage outside a swing, and its curveForce is zeroed.
                // It uses the VampireBiter sound reference and random cooldowns.
                unit.gameObject.GetComponentInChildren<MeleeWeapon>().canDealDamageOutSideOfSwing = true;
                unit.gameObject.GetComponentInChildren<MeleeWeapon>().curveForce *= 0f;
                unit.gameObject.GetComponentInChildren<MeleeWeapon>().SoundRef = "Halloween Attacks/VampireBiter";

                unit.gameObject.GetComponentInChildren<MeleeWeapon>().randomCooldown = true;
                // Sticking is soft and lasts 0.5 s, with 0.8 of the original break force, and the
                // unit walks backwards while stuck.
                unit.gameObject.GetComponentInChildren<MeleeWeaponStick>().hardStick = false;
                unit.gameObject.GetComponentInChildren<MeleeWeaponStick>().time = 0.5f;
                unit.gameObject.GetComponentInChildren<MeleeWeaponStick>().breakForce *= 0.8f;
                unit.gameObject.GetComponentInChildren<MeleeWeaponStick>().walkBackwardsWhenStuck = true;
                // Multiplying by 0 zeroes team damage and self damage whatever their prefab
                // values. Sounds play on hits against objects without a Rigidbody.
                unit.gameObject.GetComponentInChildren<CollisionWeapon>().teamDamage *= 0f;
                unit.gameObject.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier *= 0f;
                unit.gameObject.GetComponentInChildren<CollisionWeapon>().playSoundWhenHitNonRigidbodies = true;


                // The first TeamColor uses the Medusa snake material for both teams. Every
                // renderer slot is then filled with one shared copy of the apple leaf material.
                unit.gameObject.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["M_Ancient_Medusa_Snake"];
                unit.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Ancient_Medusa_Snake"];
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                Material skin = new Material((Material)SLMALoader.SDic["materials"]["M_Apple001_Leaf"]);
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add(skin);
                    }
                    renderer.materials = list.ToArray();
                }

                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                // The prefab's KillAfterSeconds is disabled rather than removed, so its settings
                // stay on the unit.
                unit.gameObject.GetComponentInChildren<KillAfterSeconds>().enabled = false;
                // Slither force ×2.5, up force ×1.1, the animation multiplier set to 2, and the
                // joint angular damper ×1.2.
                unit.gameObject.GetComponentInChildren<SnakeBehaviour>().slitherForce *= 2.5f;
                unit.gameObject.GetComponentInChildren<SnakeBehaviour>().upForce *= 1.1f;
                unit.gameObject.GetComponentInChildren<AnimationHandler>().multiplier = 2f;
                unit.gameObject.GetComponentInChildren<SetGlobalJointSettings>().angularDamper *= 1.2f;

                // Titanoboa_Eye: renderer 0 is disabled rather than deactivated, so only renderer
                // 1 draws, with a glow TeamColor.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Titanoboa_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].enabled = false;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
            }

            // SwordMage branch. The ×1.0 rescale leaves the root scale as it was.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("SwordMage_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.0f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Each TeamColor gets copies of its materials with light tints: red (1,0.8,0.8)
                // and blue (0.8,0.8,1).
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(1, 0.8f, 0.8f);
                    TC.blueMaterial.color = new Color(0.8f, 0.8f, 1);
                }


                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("SwordMage_Base_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                // The eye variant's GooglyEye is set to ANGRY before it becomes eyeObject.
                Clint_Eye.GetComponentInChildren<GooglyEye>().SetState(GooglyEye.EyeState.ANGRY);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
            }

            // SwordMage sword branch. It makes the unit invisible and temporary, and lowers its
            // targeting priority to 0.5.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("SwordMage_Sword_Base").name)
            {
                unit.targetingPriorityMultiplier = 0.5f;
                // The EyeSpawner's whole GameObject is deactivated, which also deactivates its
                // children.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().gameObject.SetActive(false);
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.AddComponent<NeverShowHealthBar>();
                // The sword removes itself through KillAfterSeconds after 40 seconds, and every
                // SkinnedMeshRenderer is disabled.
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 40f;
                SkinnedMeshRenderer[] skinnedRenderers = unit.gameObject.GetComponent<Unit>().gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
                for (int i = 0; i < skinnedRenderers.Length; i++)
                {
                    skinnedRenderers[i].enabled = false;
                }
            }

            // Tainted humanoid branch: it removes the eyes, clears rigidbody-size randomization
            // and mutes the team colours.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Tainted_Humanoid_Base").name)
            {
                // Object.Destroy removes the EyeSpawner only at the end of the frame, so the
                // GetComponentInChildren on the next line still finds it and the flag write goes
                // through.
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<EyeSpawner>());
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(0.5f, 0.3f, 0.3f);
                    TC.blueMaterial.color = new Color(0.3f, 0.3f, 0.5f);
                }
            }

            // Unnamed Peasant branch. It makes the unit invisible and intangible, adds whisper
            // behaviour, and gives it soul trails.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Unnamed_Peasant_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.1f;
                // UnnamedWhisper is attached and the health bar hidden.
                unit.gameObject.AddComponent<UnnamedWhisper>();
                unit.gameObject.AddComponent<NeverShowHealthBar>();
                // DestroyAllChildren runs on the transform of the PossesionCamera child of the
                // head. The FindChild lookup must succeed or the call throws.
                unit.data.head.gameObject.transform.FindChild("PossesionCamera").gameObject.transform.DestroyAllChildren();

                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().gameObject.SetActive(false);
                // Every TeamColor's red and blue become the Hidden/BlitCopy entry from the
                // materials category.
                TeamColor[] teamColors = unit.gameObject.GetComponentsInChildren<TeamColor>();
                for (int i = 0; i < teamColors.Length; i++)
                {
                    teamColors[i].redMaterial = (Material)SLMALoader.SDic["materials"]["Hidden/BlitCopy"];
                    teamColors[i].blueMaterial = (Material)SLMALoader.SDic["materials"]["Hidden/BlitCopy"];
                }

                // All colliders under the unit are disabled, so none of its body parts collide
                // with anything.
                Collider[] colliders = unit.gameObject.GetComponentsInChildren<Collider>();
                for (int i = 0; i < colliders.Length; i++)
                {
                    colliders[i].enabled = false;
                }

                // The same eight-trail setup as the Drunken Master branch.
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.leftHand.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.rightHand.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.leftArm.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.rightArm.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.footLeft.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.footRight.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.legLeft.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                SLMA.s.DeepCopyOf<TrailRenderer>(unit.data.legRight.gameObject.AddComponent<TrailRenderer>(), ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                // Each trail gets the WearySoulMaterial, loaded from the bundle once per trail,
                // and 1.3 times its time, so 0.5 s becomes 0.65 s.
                TrailRenderer[] trails = unit.gameObject.GetComponentsInChildren<TrailRenderer>();
                for (int i = 0; i < trails.Length; i++)
                {
                    trails[i].material = UManager.Utility.LoadBundleMaterial("WearySoulMaterial");
                    trails[i].time = trails[i].time * 1.3f;
                }
            }

            // DubcoreCannon branch: the root grows by 1.2 and every TeamColor takes the red and
            // blue glow pair.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("DubcoreCannon_Base").name)
            {
                unit.gameObject.gameObject.transform.localScale *= 1.2f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                TeamColor[] teamColors = unit.gameObject.GetComponentsInChildren<TeamColor>();
                for (int i = 0; i < teamColors.Length; i++)
                {
                    teamColors[i].redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                    teamColors[i].blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                }

                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    Material[] materials = renderer.materials;
                    for (int n = 0; n < materials.Length; n++)
                    {
                        materials[n] = (Material)SLMALoader.SDic["materials"]["M_Crusader_Metal001"];
                    }
                }

                // Every renderer slot is filled with the crusader metal, keeping each renderer's
                // slot count.
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add((Material)SLMALoader.SDic["materials"]["M_Crusader_Metal001"]);
                    }
                    renderer.materials = list.ToArray();
                }
            }

            // Little western snake branch. The root shrinks to 0.8 and the health bar is hidden.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("LilWestSnake_Base").name)
            {
                unit.gameObject.transform.localScale *= 0.8f;
                unit.gameObject.AddComponent<NeverShowHealthBar>();
                // curveForce doubles; random cooldowns, the Snake projectile sound reference and
                // damage outside a swing are all switched on.
                unit.gameObject.GetComponentInChildren<MeleeWeapon>().curveForce *= 2f;
                unit.gameObject.GetComponentInChildren<MeleeWeapon>().randomCooldown = true;
                unit.gameObject.GetComponentInChildren<MeleeWeapon>().SoundRef = "Projectiles/Snake";

                unit.gameObject.GetComponentInChildren<MeleeWeapon>().canDealDamageOutSideOfSwing = true;
                // A hard stick lasting 85 s, 1.1 times the break force, and walking backwards
                // while stuck. Team damage and self damage are zeroed by multiplying by 0.
                unit.gameObject.GetComponentInChildren<MeleeWeaponStick>().hardStick = true;
                unit.gameObject.GetComponentInChildren<MeleeWeaponStick>().time = 85f;
                unit.gameObject.GetComponentInChildren<MeleeWeaponStick>().breakForce *= 1.1f;
                unit.gameObject.GetComponentInChildren<MeleeWeaponStick>().walkBackwardsWhenStuck = true;
                unit.gameObject.GetComponentInChildren<CollisionWeapon>().teamDamage *= 0f;
                unit.gameObject.GetComponentInChildren<CollisionWeapon>().selfDamageMultiplier *= 0f;
                unit.gameObject.GetComponentInChildren<CollisionWeapon>().playSoundWhenHitNonRigidbodies = true;

                // The first TeamColor takes the brown sandal material for both teams. Every
                // renderer slot then gets one shared copy of M_SnakeHat_Tongue.
                unit.gameObject.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Wilnyl_sandals_brown"];
                unit.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Wilnyl_sandals_brown"];
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                Material skin = new Material((Material)SLMALoader.SDic["materials"]["M_SnakeHat_Tongue"]);
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add(skin);
                    }
                    renderer.materials = list.ToArray();
                }

                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                // KillAfterSeconds is disabled; the animation multiplier becomes 1.5, slither
                // force ×1.6 and up force ×3.
                unit.gameObject.GetComponentInChildren<KillAfterSeconds>().enabled = false;
                unit.gameObject.GetComponentInChildren<AnimationHandler>().multiplier = 1.5f;
                unit.gameObject.GetComponentInChildren<SnakeBehaviour>().slitherForce *= 1.6f;
                unit.gameObject.GetComponentInChildren<SnakeBehaviour>().upForce *= 3f;
            }

            // Western snake branch: a larger snake that splits into small snakes on death.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("WestSnake_Base").name)
            {

                unit.gameObject.transform.localScale *= 1.2f;
                // OnDeathSpawn is added with spawnAmount 3. The next line finds it on the root and
                // sets unitToSpawn to the LilSnakewestern blueprint from SLMATool.SLMADic.
                unit.gameObject.AddComponent<AddonExpansionary.OnDeathSpawn>().spawnAmount = 3;
                unit.gameObject.GetComponentInChildren<AddonExpansionary.OnDeathSpawn>().unitToSpawn = (UnitBlueprint)SLMATool.SLMADic["LilSnakewestern"];

                // The materials and snake tuning match the little snake, except that the animation
                // multiplier keeps its prefab value here.
                unit.gameObject.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Wilnyl_sandals_brown"];
                unit.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Wilnyl_sandals_brown"];
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                Material skin = new Material((Material)SLMALoader.SDic["materials"]["M_SnakeHat_Tongue"]);
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add(skin);
                    }
                    renderer.materials = list.ToArray();
                }

                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<KillAfterSeconds>().enabled = false;
                unit.gameObject.GetComponentInChildren<SnakeBehaviour>().slitherForce *= 1.6f;
                unit.gameObject.GetComponentInChildren<SnakeBehaviour>().upForce *= 3f;
            }

            // Bloodwalker branch: the root grows by 1.2 and BloatedBlood is attached.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Bloodwalker_Base").name)
            {
                unit.gameObject.gameObject.transform.localScale *= 1.2f;
                unit.gameObject.AddComponent<BloatedBlood>();
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Ghostly starts as a copy of 1 M_Tabs_Red and is tinted a dark red at alpha 0.5.
                // It is then moved to the Standard shader with the same alpha-blend setup used for
                // the other transparent materials here.
                Material Ghostly = new Material((Material)SLMALoader.SDic["materials"]["1 M_Tabs_Red"]);
                Ghostly.color = new Color(0.2f, 0.01f, 0.01f, 0.5f);
                Ghostly.shader = Shader.Find("Standard");
                Ghostly.SetOverrideTag("RenderType", "Transparent");
                Ghostly.SetFloat("_Mode", 3);
                Ghostly.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                Ghostly.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                Ghostly.EnableKeyword("_ALPHABLEND_ON");
                Ghostly.renderQueue = 3000;

                // Trail is an alpha-blended Standard material in dark red at alpha 0.7, used only
                // by the eye's TrailRenderer.
                Material Trail = new Material(Shader.Find("Standard"));
                Trail.color = new Color(0.6f, 0f, 0, 0.7f);
                Trail.SetOverrideTag("RenderType", "Transparent");
                Trail.SetFloat("_Mode", 3);
                Trail.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                Trail.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                Trail.EnableKeyword("_ALPHABLEND_ON");
                Trail.renderQueue = 3000;

                // Every renderer slot gets the shared Ghostly material.
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add(Ghostly);
                    }
                    renderer.materials = list.ToArray();
                }

                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                // Bloodwalker_Eye: renderer 1 is scaled by 1.5 and then has its scale set to
                // (0.034,0.002,0.008), so the set value is what remains. It uses the 2D TABS red
                // material.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Bloodwalker_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.transform.localScale *= 1.5f;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = (Material)SLMALoader.SDic["materials"]["2D M_Tabs_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.034f, 0.002f, 0.008f);
                // The TrailRenderer goes on the eye root. Each later GetComponentInChildren
                // returns it, because the root is searched before its children.
                Clint_Eye.AddComponent<TrailRenderer>();
                // The trail remains after emission stops, lasts 0.8 s, and tapers from width 0.04
                // to 0.
                Clint_Eye.GetComponentInChildren<TrailRenderer>().autodestruct = false;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().time = 0.8f;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().endWidth = 0f;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().startWidth = 0.04f;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().material = Trail;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().emitting = true;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().enabled = true;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                // It neither casts nor receives shadows. LineAlignment.View turns it to face the
                // camera, and a new vertex is added only after the eye moves 0.1.
                Clint_Eye.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().allowOcclusionWhenDynamic = true;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().motionVectorGenerationMode = MotionVectorGenerationMode.Object;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().rendererPriority = 0;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().minVertexDistance = 0.1f;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().alignment = LineAlignment.View;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().shadowBias = 0.5f;
                Clint_Eye.GetComponentInChildren<TrailRenderer>().lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.BlendProbes;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
            }

            // Helldraw branch: hellish-draw components on every collider, a smaller hip and an
            // orange-glowing eye.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Helldraw_Base").name)
            {

                // Each collider's GameObject gets its own HellishDrawer holding a reference to
                // this unit.
                foreach (Collider C in unit.gameObject.GetComponentsInChildren<Collider>())
                {
                    C.gameObject.AddComponent<AddonExpansionary.HellishDrawer>().unit = unit;
                }
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                // unit.gameObject.GetComponent<Unit>() is this same unit, so its hip scales by
                // 0.8.
                unit.gameObject.gameObject.GetComponent<Unit>().data.hip.transform.localScale *= 0.8f;
                // The eye is registered as HellishDelish. Renderer 0 is black, and renderer 1 is a
                // thin (0.034,0.002,0.008) shape with the orange glaive glow for both teams.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("HellishDelish", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material = (Material)SLMALoader.SDic["materials"]["EyeBlack"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.034f, 0.002f, 0.008f);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_OrangeFantasyGlaive"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_OrangeFantasyGlaive"];
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
            }

            // Midas branch: the root grows by 1.35 and every renderer slot is set to
            // M_Pirate_Metal_Gold.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Midas_Base").name)
            {
                unit.gameObject.gameObject.transform.localScale *= 1.35f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add((Material)SLMALoader.SDic["materials"]["M_Pirate_Metal_Gold"]);
                    }
                    renderer.materials = list.ToArray();
                }

                // Midas_Base_Eye: renderer 0 is black, and renderer 1 is narrowed to
                // (0.025,0.002,0.005) with the red and blue glow pair.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Midas_Base_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material = (Material)SLMALoader.SDic["materials"]["EyeBlack"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.025f, 0.002f, 0.005f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;

                // One ProjToGold is added per collider, so a GameObject holding two colliders gets
                // two components.
                foreach (Collider Col in unit.gameObject.GetComponentsInChildren<Collider>())
                {
                    Col.gameObject.AddComponent<AddonExpansionary.ProjToGold>();
                }

            }

            // Soulforge branch. It removes the eyes, scales the root to 3.5 and turns off fall
            // damage.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Soulforge_Base").name)
            {
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<EyeSpawner>());
                unit.gameObject.gameObject.transform.localScale *= 3.5f;
                unit.data.takeFallDamage = false;
                // Red uses a reddish ice copy at alpha 0.7, while blue uses the shared base ice
                // material itself.
                Material Wall3 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                Wall3.color = new Color(0.89f, 0.4f, 0.4f, 0.7f);
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = Wall3;
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"];
                }

                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
            }

            // Soulforge revenge branch: the root grows by 2.2 and fall damage is off.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("SoulforgeRevenge_Base").name)
            {
                unit.gameObject.gameObject.transform.localScale *= 2.2f;
                unit.data.takeFallDamage = false;
                Material Wall2 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                Wall2.color = new Color(0.89f, 0.4f, 0.4f, 0.7f);
                // Each TeamColor ends with the reddish Wall2 copy for red and the shared base ice
                // for blue.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial = Wall2;
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"];
                }
                // The eye spawner's GameObject is deactivated, and the unit removes itself through
                // KillAfterSeconds after 40 seconds.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().gameObject.SetActive(false);
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 40f;
            }

            // Fanatic's bug branch: the root shrinks to 0.4, and arms, hands, feet and legs are
            // scaled to zero through unit.data.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Bug_Fanatic_Bug_Base").name)
            {
                unit.gameObject.gameObject.transform.localScale *= 0.4f;
                unit.data.leftArm.transform.localScale *= 0f;
                unit.data.rightArm.transform.localScale *= 0f;
                unit.data.footLeft.transform.localScale *= 0f;
                unit.data.footRight.transform.localScale *= 0f;
                unit.data.leftHand.transform.localScale *= 0f;
                unit.data.rightHand.transform.localScale *= 0f;
                unit.data.legLeft.transform.localScale *= 0f;
                unit.data.legRight.transform.localScale *= 0f;
                // A factor of -0.5 halves the hip and negates every axis of its scale, mirroring
                // it through its own origin.
                unit.data.hip.transform.localScale *= -0.5f;
                // Bug_Fanatic_Bug_Eye: renderer 0's material instance gets 1.5 on every channel,
                // alpha included.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Bug_Fanatic_Bug_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material.color = new Color(1.5f, 1.5f, 1.5f, 1.5f);
                // The spawner is placed at local (0,0,0.35) and its scale multiplied by 3.4.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().gameObject.transform.localPosition = new Vector3(0, 0, 0.35f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().gameObject.transform.localScale *= 3.4f;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                // The bug removes itself through KillAfterSeconds after 60 seconds, and its
                // skinned renderers are disabled.
                unit.gameObject.AddComponent<KillAfterSeconds>().seconds = 60f;
                SkinnedMeshRenderer[] skinnedRenderers = unit.gameObject.GetComponent<Unit>().gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
                for (int i = 0; i < skinnedRenderers.Length; i++)
                {
                    skinnedRenderers[i].enabled = false;
                }
            }

            // Bug Fanatic branch: the root grows by 1.5 and the targeting priority becomes 1.4.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Bug_Fanatic_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.5f;
                unit.targetingPriorityMultiplier = 1.4f;
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Bug_Fanatic_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                // Renderer 0 is brightened as for the bug, and renderer 1's GameObject is
                // deactivated.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material.color = new Color(1.5f, 1.5f, 1.5f, 1.5f);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.SetActive(false);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
            }
            // Wretched back branch. It enlarges the unit, shrinks its legs, adds a
            // dripping-particle eye, and disables colliders under the hip.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Wretched_Back_Base").name)
            {
                // The Chains child of the first Hip's GameObject is destroyed. If there is none,
                // FindChild returns null and the .gameObject access throws.
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<Hip>().gameObject.transform.FindChild("Chains").gameObject);

                // The root grows ten times and the targeting priority is 2. Legs and feet shrink
                // to 0.001 of their size; ConjoinedBody and NeverShowHealthBar are attached.
                unit.gameObject.transform.localScale *= 10f;
                unit.targetingPriorityMultiplier = 2;
                unit.data.legLeft.transform.localScale *= 0.001f;
                unit.data.legRight.transform.localScale *= 0.001f;
                unit.data.footLeft.transform.localScale *= 0.001f;
                unit.data.footRight.transform.localScale *= 0.001f;
                unit.gameObject.AddComponent<AddonExpansionary.ConjoinedBody>();
                unit.gameObject.AddComponent<NeverShowHealthBar>();
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Wretched_Back_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);

                // A ParticleSystem goes directly on the eye root: dark red at 0.8 alpha, 1 s
                // lifetime, gravity 1.5 so particles fall, size 0.4, world space, and a point
                // emitter.
                ParticleSystem particleSystem = Clint_Eye.AddComponent<ParticleSystem>();
                ParticleSystem.ShapeModule shapeModule = particleSystem.shape;
                particleSystem.startColor = new Color(0.4f, 0f, 0f, 0.8f);
                particleSystem.startLifetime = 1f;
                particleSystem.gravityModifier = 1.5f;
                particleSystem.startSize = 0.4f;
                particleSystem.simulationSpace = ParticleSystemSimulationSpace.World;
                shapeModule.radius = 0f;
                shapeModule.radiusSpread = 0f;
                shapeModule.radiusThickness = 0f;
                // Smoke, a dark-red emissive copy, is both the particle renderer's material and
                // ParticleTeamColor's redMat.
                Material Smoke = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                Smoke.color = new Color(0.4f, 0f, 0f);
                Clint_Eye.GetComponentInChildren<ParticleSystemRenderer>().material = Smoke;
                Clint_Eye.AddComponent<ParticleTeamColor>().redMat = Smoke;
                // blueMat is a separate dark-blue copy. ParticleTeamColor also gets red and blue
                // colours at 0.8 alpha, with useMaterial and useColor both set.
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().blueMat = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"])
                {
                    color = new Color(0f, 0f, 0.4f)
                };
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().redColor = new Color(0.4f, 0f, 0f, 0.8f);
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().blueColor = new Color(0f, 0f, 0.4f, 0.8f);
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().useMaterial = true;
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().useColor = true;
                // Renderer 0's GameObject is deactivated, and EyeKeepOpened is attached to the eye
                // root.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.SetActive(false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.SetActive(false);
                Clint_Eye.AddComponent<EyeKeepOpened>();
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Colliders whose direct parent's name contains "Hip" are disabled; colliders
                // anywhere else stay on.
                Collider[] colliders = unit.gameObject.GetComponentsInChildren<Collider>();
                for (int i = 0; i < colliders.Length; i++)
                {
                    if (colliders[i].gameObject.transform.parent.gameObject.name.Contains("Hip"))
                    {
                        colliders[i].enabled = false;
                    }
                }



                // Team materials are copied and muted with the same tints as the Headhunter
                // branch.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(0.5f, 0.3f, 0.3f);
                    TC.blueMaterial.color = new Color(0.3f, 0.3f, 0.5f);
                }
            }

            // Wretched subs branch. Its setup matches the Wretched back branch at a smaller root
            // scale (4 rather than 10) and with particle size 0.3 rather than 0.4.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Wretched_Subs_Base").name)
            {
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<Hip>().gameObject.transform.FindChild("Chains").gameObject);

                unit.gameObject.transform.localScale *= 4f;
                unit.targetingPriorityMultiplier = 2;
                unit.data.legLeft.transform.localScale *= 0.001f;
                unit.data.legRight.transform.localScale *= 0.001f;
                unit.data.footLeft.transform.localScale *= 0.001f;
                unit.data.footRight.transform.localScale *= 0.001f;
                // Here NeverShowHealthBar is named through AddonExpansionary.
                unit.gameObject.AddComponent<AddonExpansionary.ConjoinedBody>();
                unit.gameObject.AddComponent<AddonExpansionary.NeverShowHealthBar>();

                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Wretched_Subs_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);


                ParticleSystem particleSystem = Clint_Eye.AddComponent<ParticleSystem>();
                ParticleSystem.ShapeModule shapeModule = particleSystem.shape;
                particleSystem.startColor = new Color(0.4f, 0f, 0f, 0.8f);
                particleSystem.startLifetime = 1f;
                particleSystem.gravityModifier = 1.5f;
                particleSystem.startSize = 0.3f;
                particleSystem.simulationSpace = ParticleSystemSimulationSpace.World;
                shapeModule.radius = 0f;
                shapeModule.radiusSpread = 0f;
                shapeModule.radiusThickness = 0f;
                Material Smoke = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                Smoke.color = new Color(0.4f, 0f, 0f);
                Clint_Eye.GetComponentInChildren<ParticleSystemRenderer>().material = Smoke;
                Clint_Eye.AddComponent<ParticleTeamColor>().redMat = Smoke;
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().blueMat = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"])
                {
                    color = new Color(0f, 0f, 0.4f)
                };
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().redColor = new Color(0.4f, 0f, 0f, 0.8f);
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().blueColor = new Color(0f, 0f, 0.4f, 0.8f);
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().useMaterial = true;
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().useColor = true;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.SetActive(false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].gameObject.SetActive(false);
                Clint_Eye.AddComponent<EyeKeepOpened>();
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // The same Hip-parent test disables colliders under the hip.
                Collider[] colliders = unit.gameObject.GetComponentsInChildren<Collider>();
                for (int i = 0; i < colliders.Length; i++)
                {
                    if (colliders[i].gameObject.transform.parent.gameObject.name.Contains("Hip"))
                    {
                        colliders[i].enabled = false;
                    }
                }

                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(0.5f, 0.3f, 0.3f);
                    TC.blueMaterial.color = new Color(0.3f, 0.3f, 0.5f);
                }
            }

            // Wretched main branch. It is the largest of the three and adds mount points plus
            // projectile pass-through on every collider.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Wretched_Main_Base").name)
            {
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<Hip>().gameObject.transform.FindChild("Chains").gameObject);

                // The root grows sixteen times with priority 2, and legs and feet shrink to 0.001.
                // PainedScream and TrappedAndTormentedBody are attached.
                unit.gameObject.transform.localScale *= 16f;
                unit.targetingPriorityMultiplier = 2;
                unit.data.legLeft.transform.localScale *= 0.001f;
                unit.data.legRight.transform.localScale *= 0.001f;
                unit.data.footLeft.transform.localScale *= 0.001f;
                unit.data.footRight.transform.localScale *= 0.001f;
                unit.gameObject.AddComponent<AddonExpansionary.PainedScream>();
                unit.gameObject.AddComponent<AddonExpansionary.TrappedAndTormentedBody>();
                // Three MountPos are added, on the right arm and both hands; the last loop of this
                // branch configures them.
                unit.data.rightArm.gameObject.AddComponent<MountPos>();
                unit.data.leftHand.gameObject.AddComponent<MountPos>();
                unit.data.rightHand.gameObject.AddComponent<MountPos>();
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Wretched_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                // The eye particles match the other Wretched branches, except for size 0.5.
                ParticleSystem particleSystem = Clint_Eye.AddComponent<ParticleSystem>();
                ParticleSystem.ShapeModule shapeModule = particleSystem.shape;
                particleSystem.startColor = new Color(0.4f, 0f, 0f, 0.8f);
                particleSystem.startLifetime = 1f;
                particleSystem.gravityModifier = 1.5f;
                particleSystem.startSize = 0.5f;
                particleSystem.simulationSpace = ParticleSystemSimulationSpace.World;
                shapeModule.radius = 0f;
                shapeModule.radiusSpread = 0f;
                shapeModule.radiusThickness = 0f;
                Material Smoke = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
                Smoke.color = new Color(0.4f, 0f, 0f);
                Clint_Eye.GetComponentInChildren<ParticleSystemRenderer>().material = Smoke;
                Clint_Eye.AddComponent<ParticleTeamColor>().redMat = Smoke;
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().useColor = true;
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().useMaterial = true;
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().blueMat = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"])
                {
                    color = new Color(0f, 0f, 0.4f)
                };
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().redColor = new Color(0.4f, 0f, 0f, 0.8f);
                Clint_Eye.GetComponentInChildren<ParticleTeamColor>().blueColor = new Color(0f, 0f, 0.4f, 0.8f);

                // Renderer 0 is black and renderer 1's GameObject is deactivated.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material = (Material)SLMALoader.SDic["materials"]["CompleteBlack"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.SetActive(false);
                Clint_Eye.AddComponent<EyeKeepOpened>();
                // Constant(0,0,10) puts both keys at time 0 with value 10, so all three eye curves
                // evaluate to 10.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allEyesScaleCurve = AnimationCurve.Constant(0f, 0f, 10f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allPupilSize = AnimationCurve.Constant(0, 0f, 10f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSetCurve = AnimationCurve.Constant(0f, 0f, 10f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;

                // Every collider's GameObject gets a ProjPassBody with wretched set.
                foreach (Collider C in unit.gameObject.GetComponentsInChildren<Collider>())
                {
                    C.gameObject.AddComponent<ProjPassBody>().wretched = true;
                }
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(0.5f, 0.3f, 0.3f);
                    TC.blueMaterial.color = new Color(0.3f, 0.3f, 0.5f);
                }
                // The three new MountPos and any from the prefab get zero joint strengths and a
                // third-person mount that never lets go and disables possession. The rider dies
                // with the vehicle, while the vehicle survives the rider.
                foreach (MountPos Mo in unit.gameObject.GetComponentsInChildren<MountPos>())
                {
                    Mo.jointStrength = 0;
                    Mo.angularJointStrength = 0;
                    Mo.mountType = MountPos.MountType.THIRD_PERSON;
                    Mo.neverLetGo = true;
                    Mo.disablePossession = true;
                    Mo.killRiderIfVehicleDies = true;
                    Mo.killVehicleIfRiderDies = false;
                    Mo.EnableCollision = false;
                    Mo.removeArmColliders = true;
                    Mo.giveForwardObjectToRider = false;
                    Mo.inheritVelocity = false;
                    Mo.setGrounded = false;
                    Mo.LockedLegs = false;
                    Mo.overrideInputDirection = false;
                    Mo.overrideInputFull = false;
                }

            }

            // Druid branch: the targeting priority drops to 0.4 and rigidbody-size randomization
            // is cleared.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Druid_Base").name)
            {
                unit.targetingPriorityMultiplier = 0.4f;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Aura is one alpha-blended Standard material, bright green at alpha 0.5, shared
                // by every TeamColor, particle material and particle trail material.
                Material Aura = new Material(Shader.Find("Standard"));
                Aura.color = new Color(0.1f, 1.5f, 0.1f, 0.5f);
                Aura.renderQueue = 3000;
                Aura.SetFloat("_Mode", 3);
                Aura.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
                Aura.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
                Aura.EnableKeyword("_ALPHABLEND_ON");
                Aura.SetOverrideTag("RenderType", "Transparent");
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = Aura;
                    TC.blueMaterial = Aura;
                }
                // Each particle system's startSpeed triples and its GameObject scales by 1.6. A
                // system nested under another system's object is scaled twice through the
                // hierarchy, ending at 1.6 × 1.6 = 2.56.
                foreach (ParticleSystem PS in unit.gameObject.GetComponentsInChildren<ParticleSystem>())
                {
                    PS.startSpeed *= 3f;
                    PS.gameObject.transform.localScale *= 1.6f;
                }
                ParticleSystemRenderer[] particleRenderers = unit.gameObject.GetComponentsInChildren<ParticleSystemRenderer>();
                for (int i = 0; i < particleRenderers.Length; i++)
                {
                    particleRenderers[i].material = Aura;
                    particleRenderers[i].trailMaterial = Aura;
                }

                // Death spawns the pooled E_DruidLastHurrah.
                unit.gameObject.AddComponent<OnDeathExplosion>().explosion = SLMA.UPool.MyPool.GetObject("E_DruidLastHurrah");
            }

            // Elf branch: the targeting priority drops to 0.5.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Elf_Base").name)
            {
                unit.targetingPriorityMultiplier = 0.5f;
                // Elf_Base_Eye: renderer 1's own material instance turns green, and its scale
                // becomes (0.038,0.002,0.025).
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Elf_Base_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material.color = new Color(0.21f, 0.4f, 0.21f);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.038f, 0.002f, 0.025f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Team materials are copies with soft tints, warm for red and cool for blue.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(0.8f, 0.68f, 0.65f);
                    TC.blueMaterial.color = new Color(0.65f, 0.68f, 0.8f);
                }

            }

            // Horse hordes branch. It builds a short-lived, see-through charge that has no eyes
            // and cannot be hit.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("HorseHordes_Base").name)
            {
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<EyeSpawner>());
                // The root grows by 1.3, priority is 2, the health bar is hidden, and
                // RemoveAfterSeconds is set to 1.5.
                unit.gameObject.transform.localScale *= 1.3f;
                unit.targetingPriorityMultiplier = 2f;
                unit.gameObject.AddComponent<NeverShowHealthBar>();
                unit.gameObject.AddComponent<RemoveAfterSeconds>().seconds = 1.5f;
                // Each collider's GameObject gets a ProjPassBody, and the collider itself is
                // disabled.
                Collider[] colliders = unit.gameObject.GetComponentsInChildren<Collider>();
                for (int i = 0; i < colliders.Length; i++)
                {
                    colliders[i].gameObject.AddComponent<AddonExpansionary.ProjPassBody>();
                    colliders[i].enabled = false;
                }
                // Every renderer slot gets one shared pale-blue ice material at alpha 0.5.
                Material Wall = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                Wall.color = new Color(0.5f, 0.5f, 1f, 0.5f);
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add(Wall);
                    }
                    renderer.materials = list.ToArray();
                }
            }

            // Headless horse rider branch: the root grows by 1.25 and the head is scaled to zero.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("HeadlessHorseRider_Base").name)
            {
                unit.gameObject.transform.localScale *= 1.25f;
                unit.data.head.transform.localScale *= 0f;
                // Both team materials become half-transparent tinted ice copies shared by every
                // TeamColor.
                Material Fire1 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"])
                {
                    color = new Color(0.5f, 0.2f, 0.2f, 0.5f)
                };
                Material Fire2 = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"])
                {
                    color = new Color(0.2f, 0.2f, 0.5f, 0.5f)
                };
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = Fire1;
                    TC.blueMaterial = Fire2;
                }
            }

            // Headless horse branch: the root shrinks to 0.9, it flees within 1, and the targeting
            // priority is 2.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("HeadlessHorse_Base").name)
            {
                unit.gameObject.transform.localScale *= 0.9f;
                unit.fleesWithinThisManyMeters = 1f;
                unit.targetingPriorityMultiplier = 2f;
                // The first MountPos holds its rider with locked legs, jointStrength ×1.4 and
                // angularJointStrength ×1.2. Rider and horse each die when the other does.
                unit.gameObject.GetComponentInChildren<MountPos>().neverLetGo = true;
                unit.gameObject.GetComponentInChildren<MountPos>().LockedLegs = true;
                unit.gameObject.GetComponentInChildren<MountPos>().jointStrength *= 1.4f;
                unit.gameObject.GetComponentInChildren<MountPos>().angularJointStrength *= 1.2f;
                unit.gameObject.GetComponentInChildren<MountPos>().killVehicleIfRiderDies = true;
                unit.gameObject.GetComponentInChildren<MountPos>().killRiderIfVehicleDies = true;
                // The body material fills every renderer slot. eyeBall and pupil go to the eye
                // renderers; pupil is a Standard material at 2 on each colour channel.
                Material body = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"])
                {
                    color = new Color(0.3f, 0.13f, 0.13f, 0.7f)
                };
                Material eyeBall = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"])
                {
                    color = new Color(0f, 0f, 0f, 0.6f)
                };
                Material pupil = new Material(Shader.Find("Standard"))
                {
                    color = new Color(2f, 2f, 2f)
                };
                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add(body);
                    }
                    renderer.materials = list.ToArray();
                }
                // HeadlessHorse_Eye uses the Vulture eye scales, with a translucent black eyeball
                // and the bright pupil.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("HeadlessHorse_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].transform.localScale = new Vector3(0.078f, 0.005f, 0.055f);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.048f, 0.002f, 0.025f);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].material = eyeBall;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = pupil;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
            }

            // Golem branch: the root shrinks to 0.8.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Golem_Base").name)
            {
                unit.gameObject.transform.localScale *= 0.8f;
                // Golem_Eye: renderer 1 gets a TABS red and blue TeamColor, and both renderers
                // grow by 1.4.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Golem_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.AddComponent<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["TABS_Red"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].gameObject.GetComponent<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["TABS_Blue"];
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].transform.localScale *= 1.4f;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale *= 1.4f;
                // The eye scale and pupil curves hold 2 and the set curve holds 1, each across
                // times 0 to 1 and, with clamping, beyond them.
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allEyesScaleCurve = AnimationCurve.Constant(0f, 1f, 2f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSets[0].allPupilSize = AnimationCurve.Constant(0, 1f, 2f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeSetCurve = AnimationCurve.Constant(0f, 1f, 1f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                // The first TeamColor gets BrownRock for both teams. Every renderer slot is then
                // filled with the Medusa snake material.
                unit.gameObject.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["BrownRock"];
                unit.gameObject.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["BrownRock"];

                foreach (Renderer renderer in unit.gameObject.GetComponentsInChildren<Renderer>())
                {
                    List<Material> list = new List<Material>();
                    foreach (Material material in renderer.materials)
                    {
                        list.Add((Material)SLMALoader.SDic["materials"]["M_Ancient_Medusa_Snake"]);
                    }
                    renderer.materials = list.ToArray();
                }
            }

            // Pale humanoid branch: a glossy black eye and light-tinted team materials.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Pale_Humanoid_Base").name)
            {
                // A copy of EyeBlack made more metallic (0.85) and glossy. Disabling
                // _SPECULARHIGHLIGHTS_OFF leaves specular highlights on in shaders that use that
                // keyword, such as Standard.
                Material Clint_Eye_Material1 = new Material((Material)SLMALoader.SDic["materials"]["EyeBlack"]);
                Clint_Eye_Material1.SetFloat("_Metallic", 0.85f);
                Clint_Eye_Material1.SetFloat("_Glossines", 0.8f);
                Clint_Eye_Material1.SetFloat("_SpecularHighlights", 1f);
                Clint_Eye_Material1.DisableKeyword("_SPECULARHIGHLIGHTS_OFF");
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Pale_Humanoid_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                // Renderer 1 takes that material and a round (0.036,0.002,0.036) scale.
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = Clint_Eye_Material1;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.036f, 0.002f, 0.036f);
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Team materials become light-tinted copies, the same tints as the SwordMage
                // branch.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(1, 0.8f, 0.8f);
                    TC.blueMaterial.color = new Color(0.8f, 0.8f, 1);
                }
            }

            // Foul soul branch: priority 2, HungerDebuff attached, and no stopping for turns.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("FoulSoul_Base").name)
            {
                unit.targetingPriorityMultiplier = 2f;
                unit.gameObject.AddComponent<HungerDebuff>();
                unit.gameObject.GetComponentInChildren<MovementHandler>().stopForTurns = false;
                // The head is set to (0.5,1.5,0.5) and the hip to (0.7,2,0.7), and the arms are
                // halved.
                unit.data.head.transform.localScale = new Vector3(0.5f, 1.5f, 0.5f);
                unit.data.hip.transform.localScale = new Vector3(0.7f, 2, 0.7f);
                unit.data.rightArm.transform.localScale *= 0.5f;
                unit.data.leftArm.transform.localScale *= 0.5f;

                // Team materials become dark olive and dark teal copies.
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = new Material(TC.redMaterial);
                    TC.blueMaterial = new Material(TC.blueMaterial);
                    TC.redMaterial.color = new Color(0.2f, 0.2f, 0f);
                    TC.blueMaterial.color = new Color(0f, 0.2f, 0.2f);
                }
            }

            // Behemoth branch. It removes the Chains child as the Wretched branches do, doubles
            // the root and sets the targeting priority to 2.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Behemoth_Base").name)
            {
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<Hip>().gameObject.transform.FindChild("Chains").gameObject);

                unit.gameObject.gameObject.transform.localScale *= 2f;
                unit.targetingPriorityMultiplier = 2f;
                // Behemoth_Eye: renderer 0 is disabled, and renderer 1 ends with the shared
                // Glow_Red for both teams.
                GameObject Clint_Eye = SLMA.UPool.MyPool.AddObject("Behemoth_Eye", unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[0].enabled = false;
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material.color = new Color(1.5f, 1.5f, 1.5f, 2f);
                Clint_Eye.GetComponentsInChildren<MeshRenderer>()[1].material = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
                unit.gameObject.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
                unit.gameObject.GetComponentInChildren<EyeSpawner>().eyeObject = Clint_Eye;

                // One shared pale ice Wall at alpha 0.6 serves both teams on every TeamColor.
                Material Wall = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
                Wall.color = new Color(1f, 0.8f, 0.8f, 0.6f);
                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = Wall;
                    TC.blueMaterial = Wall;
                }
            }

            // Wayang branch. The EyeSpawner is removed, the targeting priority is 2 and the unit
            // no longer stops for turns.
            if (unit.gameObject.name == SLMA.UPool.MyPool.GetObject("Wayang_Base").name)
            {
                UnityEngine.Object.Destroy(unit.gameObject.GetComponentInChildren<EyeSpawner>());
                unit.targetingPriorityMultiplier = 2f;
                unit.gameObject.GetComponentInChildren<MovementHandler>().stopForTurns = false;
                unit.gameObject.GetComponentInChildren<RigidbodyHolder>().randomizeRigidbodySizes = false;

                // Death spawns the pooled E_FieryWayang, and both teams use the jester cloth on
                // every TeamColor.
                unit.gameObject.AddComponent<OnDeathExplosion>().explosion = SLMA.UPool.MyPool.GetObject("E_FieryWayang");

                foreach (TeamColor TC in unit.gameObject.GetComponentsInChildren<TeamColor>())
                {
                    TC.redMaterial = (Material)SLMALoader.SDic["materials"]["M_Crusader_Jester_Cloth001"];
                    TC.blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Crusader_Jester_Cloth001"];
                }
            }
        }
    }
}
