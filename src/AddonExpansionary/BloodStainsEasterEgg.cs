/*
 * Dresses the unit when it starts: usually in three nurse clothing props, and with a 1-in-50
 * chance also in a dark-red shirt, skirt and shoes. Start looks up the clothing prefabs in
 * SLMALoader.SDic, gives the shirt, skirt and shoe renderers the tinted materials on every run,
 * and then replaces the blueprint's prop list.
 */
using System;
using BepInEx;
using Landfall.TABS;
using Landfall.TABS.AI;
using TFBGames;
using UnityEngine;

namespace AddonExpansionary
{
    public class BloodStainsEasterEgg : MonoBehaviour
    {
        public void Start()
        {
            GameObject Shirt = (GameObject)SLMALoader.SDic["clothes"]["ShirtRolled001"];
            GameObject Skirt = (GameObject)SLMALoader.SDic["clothes"]["Skirt001"];
            GameObject Shoes = (GameObject)SLMALoader.SDic["clothes"]["Western_shoes001"];
            // Every renderer below receives this same array of three materials.
            Material[] materials = new Material[]
            {
                new Material(Shader.Find("Standard")) { color = new Color(0.4f, 0.1f, 0.1f) },
                new Material(Shader.Find("Standard")) { color = new Color(0.4f, 0.1f, 0.1f) },
                new Material(Shader.Find("Standard")) { color = new Color(0.4f, 0.1f, 0.1f) }
            };
            // The objects from the dictionary are edited in place, not copied.
            foreach (var renderer in Shirt.GetComponentsInChildren<Renderer>())
                renderer.materials = materials;
            foreach (var renderer in Skirt.GetComponentsInChildren<Renderer>())
                renderer.materials = materials;
            foreach(var renderer in Shoes.GetComponentsInChildren<Renderer>())
                renderer.materials = materials;
            // The prop list is assigned to the unit's blueprint object itself.
            UnitBlueprint a = base.gameObject.GetComponentInChildren<Unit>().unitBlueprint;
            // Random.Range with integers excludes the upper bound, so this picks from 0 to 49.
            if (UnityEngine.Random.Range(0, 50) == 0)
            {
                a.m_props = new GameObject[]
                {
                    Shirt,
                    Skirt,
                    Shoes,
                    (GameObject)SLMALoader.SDic["clothes"]["NurseHair001"],
                    (GameObject)SLMALoader.SDic["clothes"]["NurseOutfit001"],
                    (GameObject)SLMALoader.SDic["clothes"]["Sneaker002"]
                };
            }
            else
            {
                a.m_props = new GameObject[]
                {
                    (GameObject)SLMALoader.SDic["clothes"]["NurseHair001"],
                    (GameObject)SLMALoader.SDic["clothes"]["NurseOutfit001"],
                    (GameObject)SLMALoader.SDic["clothes"]["Sneaker002"]
                };
            }
        }
    }
}
