/*
 * BepInEx plugin whose Awake hands the unit database to UManager and then walks every loaded
 * GameObject. Each object goes to the UManager registration calls that match the components it
 * carries, and then all blueprints follow. One object can go through several of these calls, and
 * every object also goes through SetAllGameObject. Awake also subscribes SceneLoaded, which
 * adjusts the map of one named scene whenever that scene loads.
 */
using UnityEngine;
using BepInEx;
using Expansionary;
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.AI.Components;
using SLMAcore.Giverclasses;

namespace Expansionary
{
    [BepInPlugin("org.bepinex.plugins.Expansionary", "Expansionary", "1.0.0")]
    public class Main : BaseUnityPlugin
    {
        public LandfallUnitDatabase db;

        public void Awake()
        {
            Debug.Log("Loading Expansionary!");
            // This one database instance goes to UManager.Init and to every later registration
            // call.
            var databse = LandfallUnitDatabase.GetDatabase();
            // The loader instance is fetched first; SceneLoaded later reads its SDic material
            // table.
            SLMALoader.GetInstance();
            UManager.Init(databse);
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += SceneLoaded;
            // FindObjectsOfTypeAll also returns assets and inactive objects, not only objects in
            // open scenes, so prefabs are included.
            GameObject[] objArray = Resources.FindObjectsOfTypeAll<GameObject>();
            for (int i = 0; i < objArray.Length; i++)
            {
                if (objArray[i].GetComponent<Explosion>())
                    UManager.SetExplosion(objArray[i]);
                // GetComponent yields null where a component is missing, and such nulls are passed
                // on to UManager as they are.
                if (objArray[i].GetComponent<WeaponItem>())
                    UManager.SetWeapon(objArray[i],
                        objArray[i].GetComponent<HoldingHandler.HandType>(),
                        objArray[i].GetComponent<Team>(),
                        objArray[i].GetComponent<Unit>(),
                        objArray[i].GetComponent<MeleeWeapon>(),
                        objArray[i].GetComponent<RangeWeapon>(),
                        databse);
                if (objArray[i].GetComponent<ProjectileHit>())
                    UManager.SetProjectile(objArray[i],
                        objArray[i].GetComponent<ProjectileHit>(),
                        databse);
                if (objArray[i].GetComponent<PlaySoundEffect>())
                    UManager.SetEffects(objArray[i]);
                if (objArray[i].GetComponent<Unit>())
                    UManager.SetUnits(objArray[i].GetComponent<Unit>(),
                        databse);
                if (objArray[i].GetComponent<Landfall.TABS.UnitEditor.SpecialAbility>())
                    UManager.SetCombatMove(objArray[i],
                        objArray[i].GetComponent<DodgeMove>(),
                        objArray[i].GetComponent<BlockMove>(),
                        objArray[i].GetComponentInChildren<SpawnObject>(),
                        objArray[i].GetComponent<Cost>(),
                        objArray[i].GetComponent<Wings>(),
                        objArray[i].GetComponent<ReaperWings>(), 
                        databse);
                if (objArray[i].GetComponent<PropItem>())
                    UManager.SetClothes(objArray[i],
                        objArray[i].GetComponent<CharacterItem>(),
                        objArray[i].GetComponent<Renderer>(),
                        objArray[i].GetComponent<MeshRenderer>(),
                        objArray[i].GetComponent<SkinnedMeshRenderer>(),
                        databse);
                UManager.SetAllGameObject(objArray[i], databse);
            }

            // Blueprints are registered only after every GameObject has been handled.
            foreach (UnitBlueprint unitBlueprint in Resources.FindObjectsOfTypeAll<UnitBlueprint>())
            {
                UManager.SetBlueprint(unitBlueprint, databse);
            }
            Debug.Log("Successfully loaded Expansionary!");
        }

        public void SceneLoaded(UnityEngine.SceneManagement.Scene scene, UnityEngine.SceneManagement.LoadSceneMode loadSceneMode)
        {
            // Only the scene with exactly this name is modified; other scenes pass through
            // untouched.
            if (scene.name == "09_Lvl1_Western_VC")
            {
                GameObject[] obj = scene.GetRootGameObjects();

                foreach (GameObject go in obj)
                    if (go.gameObject.name.Contains("Map"))
                    {
                        // Multiplies the map radius by 1000, so a radius of 100 becomes 100000.
                        go.GetComponentInChildren<MapSettings>().m_mapRadius *= 1000;
                        Material mat = new Material((Material)SLMALoader.SDic["materials"]["Glow_OrangeFantasy"]);
                        // The path is walked by child name. FindChild returns null when a step is
                        // missing, and the next member access then throws.
                        go.transform.FindChild("Map").transform.FindChild("Directional Light").transform.FindChild("SM_Sun").transform.FindChild("Sphere").transform.localPosition = new Vector3(0, 0, -500);
                        go.transform.FindChild("SM_Western_Mine_Entrance").gameObject.SetActive(false);
                    }
            }
        }
    }
}
