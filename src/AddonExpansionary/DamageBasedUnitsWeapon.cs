/*
 * Scales the unit's right-hand weapon damage and tint with the unit count from the team system.
 * Start caches the unit, the weapon, its base damage and a copy of an SLMA-loaded material. Each
 * frame, Update sets damage to the base times the count. It also gives every mesh renderer on the
 * weapon DarkMetal in material slot 0 and the tinted copy in slot 1.
 */
using Landfall.TABS;
using UnityEngine;
using SLMA;
using Unity.Entities;

namespace AddonExpansionary
{
    public class DamageBasedUnitsWeapon: MonoBehaviour
    {
        private Unit unit;
        private float damage;
        private Landfall.TABS.AI.Systems.TeamSystem teamSystem;
        private GameObject rightWeapon;
        private Material myWeaponMat;

        //UPDATE
        public void Update()
        {
            // Damage is recomputed from the cached base, so it does not compound: a base of 15
            // with 40 units gives 600.
            rightWeapon.GetComponentInChildren<CollisionWeapon>().damage = damage * teamSystem.GetAllUnits().Count;
            myWeaponMat.color = new Color(0.05f, 0.05f, 0.10f) * teamSystem.GetAllUnits().Count;
            Material[] myMaterials = {(Material)SLMALoader.SDic["materials"]["DarkMetal"], myWeaponMat};
            var childrenMeshes = rightWeapon.GetComponentsInChildren<MeshRenderer>();
            for (int i = 0; i < childrenMeshes.Length; i++)
            {
                childrenMeshes[i].materials = myMaterials;
            }
        }

        //CHECK
        public void Start()
        {
            unit = gameObject.transform.root.GetComponent<Unit>();
            teamSystem = World.Active.GetOrCreateManager<Landfall.TABS.AI.Systems.TeamSystem>();
            rightWeapon = unit.data.weaponHandler.rightWeapon.gameObject;
            damage = rightWeapon.GetComponentInChildren<CollisionWeapon>().damage;
            myWeaponMat = new Material((Material)SLMALoader.SDic["materials"]["Axemetal"]);
        }

        public void OnDestroy()
        {
            if (myWeaponMat != null)
            {
                // The copied material is not freed along with the GameObject, so it is destroyed
                // here.
                Destroy(myWeaponMat);
            }
        }
    }
}
