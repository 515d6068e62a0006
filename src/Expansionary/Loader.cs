/*
 * A BepInEx plugin. When it wakes, it waits until the ServiceLocator and the save-loader service
 * exist, then starts SLMALoader and UManager and applies this assembly's Harmony patches. It sends
 * every loaded GameObject and UnitBlueprint through the matching UManager setters, based on the
 * components each carries, and then refreshes workshop blueprints. A sceneLoaded handler gives
 * each Water in a new scene an ExpansionaryWaterModifier copied from it, and in one named scene it
 * enlarges the map radius and moves the sun sphere.
 */
using System;
using System.Collections;
using BepInEx;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using DM;
using Landfall.TABS.UnitEditor;
using Landfall.TABS;
using HarmonyLib;
using Landfall.TABS.Workshop;
using AddonExpansionary;

namespace Expansionary
{
	[BepInPlugin("CaltaRia.Expansionary", "Expansionary", "1.2.6")]
    class Loader : BaseUnityPlugin
    {
        public bool debug = true;
        /// <summary>
        /// The work runs in a coroutine so that the waits below can last across frames without
        /// blocking.
        /// </summary>
        void Awake() => StartCoroutine(Call());
        IEnumerator Call()
        {
            yield return new WaitUntil(() => FindObjectOfType<ServiceLocator>() != null);
            yield return new WaitUntil(() => ServiceLocator.GetService<ISaveLoaderService>() != null);
            Debug.Log("Loading Expansionary!");
            SLMALoader.GetInstance();
            // The handler is subscribed before the scan, so it only handles scenes loaded after
            // this point.
            SceneManager.sceneLoaded += SceneLoaded;
            LandfallContentDatabase cd = ContentDatabase.Instance().LandfallContentDatabase;
            UManager.Init(cd);

            // PatchAll applies the Harmony patch classes in this assembly under the id
            // Expansionary.
            Harmony harmony = new Harmony("Expansionary");
            harmony.PatchAll();

            // FindObjectsOfTypeAll also returns assets and inactive objects, so prefabs are edited
            // as well as scene objects.
            GameObject[] goArray = Resources.FindObjectsOfTypeAll<GameObject>();
            for (int i = 0; i < goArray.Length; i++)
            {
                if (debug) Debug.Log("Current Debugged Game Object : " + goArray[i].name);


                // These checks are separate ifs, so an object with several of these components
                // goes through every matching setter, in this order.
                if (goArray[i].GetComponent<Explosion>())
                {
                    if (debug) Debug.Log("Currently editing Explosion : " + goArray[i].name);
                    UManager.SetExplosion(goArray[i]);
                }

                if (goArray[i].GetComponent<WeaponItem>())
                {
                    if (debug) Debug.Log("Currently editing Weapon : " + goArray[i].name);
                    UManager.SetWeapon(
                        goArray[i], 
                        goArray[i].GetComponent<HoldingHandler.HandType>(),
                        goArray[i].GetComponent<Team>(), 
                        goArray[i].GetComponent<Unit>(), 
                        goArray[i].GetComponent<MeleeWeapon>(), 
                        goArray[i].GetComponent<RangeWeapon>(), 
                        cd);
                    // Validate runs on the child component after the setter, and only when the
                    // root object itself has that weapon type.
                    if (goArray[i].GetComponent<MeleeWeapon>())
                        goArray[i].GetComponentInChildren<MeleeWeapon>().Validate();
                    if (goArray[i].GetComponent<RangeWeapon>())
                        goArray[i].GetComponentInChildren<RangeWeapon>().Validate();
                }

                if (goArray[i].GetComponent<ProjectileHit>())
                {
                    if (debug) Debug.Log("Currently editing Projectile : " + goArray[i].name);
                    UManager.SetProjectile(goArray[i], goArray[i].GetComponent<ProjectileHit>(), cd);
                }

                if (goArray[i].GetComponent<PlaySoundEffect>())
                {
                    if (debug) Debug.Log("Currently editing Effect : " + goArray[i].name);
                    UManager.SetEffects(goArray[i]);
                }

                if (goArray[i].GetComponent<Unit>())
                {
                    if (debug) Debug.Log("Currently editing Unit : " + goArray[i].name);
                    UManager.SetUnits(goArray[i].GetComponent<Unit>(), cd);
                }

                if (goArray[i].GetComponent<SpecialAbility>())
                {
                    if (debug) Debug.Log("Currently editing Movement : " + goArray[i].name);
                    UManager.SetCombatMove(
                        goArray[i], 
                        goArray[i].GetComponent<DodgeMove>(), 
                        goArray[i].GetComponent<BlockMove>(), 
                        goArray[i].GetComponentInChildren<SpawnObject>(), 
                        goArray[i].GetComponent<Cost>(), 
                        goArray[i].GetComponent<Wings>(), 
                        goArray[i].GetComponent<ReaperWings>(),
                        cd);
                }

                if (goArray[i].GetComponent<PropItem>())
                {
                    if (debug) Debug.Log("Currently editing Clothing : " + goArray[i].name);
                    UManager.SetClothes(
                        goArray[i],
                        goArray[i].GetComponent<CharacterItem>(), 
                        goArray[i].GetComponent<Renderer>(), 
                        goArray[i].GetComponent<MeshRenderer>(), 
                        goArray[i].GetComponent<SkinnedMeshRenderer>(), 
                        cd);
                }

                // Every object goes through SetAllGameObject, whatever components it has.
                UManager.SetAllGameObject(goArray[i], cd);

                // Unlike the root-only checks above, this looks in child objects too, so nested
                // sound effects are validated as well.
                if (goArray[i].GetComponentInChildren<PlaySoundEffect>())
                {
                    if (debug) Debug.Log("Current Validated Sound Effect : " + goArray[i].name);
                    foreach (PlaySoundEffect soundEffect in goArray[i].GetComponentsInChildren<PlaySoundEffect>())
                        soundEffect.Validate();
                }
            }
            // Blueprints are edited after all GameObjects, and each one is validated right after
            // its setter.
            UnitBlueprint[] blueprints = Resources.FindObjectsOfTypeAll<UnitBlueprint>();
            for (int l = 0; l < blueprints.Length; l++)
            {
                if (debug) Debug.Log("Blueprint currently debugged : " + blueprints[l].Entity.Name);
                UManager.SetBlueprint(blueprints[l], cd);
                blueprints[l].Validate();
            }
            // Once every blueprint has been edited, the workshop content loader refreshes its
            // blueprint entries.
            ServiceLocator.GetService<CustomContentLoaderModIO>().QuickRefresh(WorkshopContentType.Blueprint);
            Debug.Log("Successfully loaded Expansionary!");
            yield break;
        }
        /// <summary>
        /// Runs on each scene load, covering every root object in the scene.
        /// </summary>
        public void SceneLoaded(Scene scene, LoadSceneMode loadSceneMode)
        {
            foreach (GameObject root in scene.GetRootGameObjects())
            {
                Water[] waters = root.GetComponentsInChildren<Water>();
                for (int i = 0; i < waters.Length; i++)
                {
					ExpansionaryWaterModifier expansionaryWater = waters[i].gameObject.AddComponent<ExpansionaryWaterModifier>();

                    expansionaryWater.deadForce = waters[i].deadForce;
                    expansionaryWater.force = waters[i].force;
                    // The water's damageOverTime is copied into healOverTime, and waterSinkOffset
                    // into offet.
                    expansionaryWater.healOverTime = waters[i].damageOverTime;
                    expansionaryWater.offet = waters[i].waterSinkOffset;
                    expansionaryWater.streamForce = waters[i].streamForce;
                    // m_killMask is read from the Water by name through SLMA.s.GetField.
                    expansionaryWater.m_killMask = (LayerMask)SLMA.s.GetField<Water>(waters[i], "m_killMask");
                }
            }
            // Only this scene gets map changes: each root whose name contains Map has its radius
            // multiplied by 1000 and its sun sphere moved.
            if (scene.name == "09_Lvl1_Western_VC")
            {

                foreach (var obj in scene.GetRootGameObjects())
                {
                    if (obj.gameObject.name.Contains("Map"))
                    {
                        var mapSettings = obj.GetComponentInChildren<MapSettings>();
                        mapSettings.m_mapRadius *= 1000;

                        Material material = new Material((Material)SLMALoader.SDic["materials"]["Glow_OrangeFantasy"]);
                        // Each step of the path Map, Directional Light, SM_Sun, Sphere has to
                        // exist below this root for the next lookup to work.
                        var map = obj.transform.FindChild("Map");
                        var mapLight = map.transform.FindChild("Directional Light");
                        var mapLightSphere = mapLight.transform.FindChild("SM_Sun");
                        var mapLightSphereBrighterSphere = mapLightSphere.transform.FindChild("Sphere");
                        // The Sphere is placed at local z -500, relative to SM_Sun.
                        mapLightSphereBrighterSphere.transform.localPosition = new Vector3(0, 0, -500);
                    }

                }

            }
        }
    }
}
