/*
 * Picks one of five weapon loadouts for a unit at start. It writes the weapon prefabs and the
 * two-handed flag straight into the unit's blueprint.
 */
using UnityEngine;
using Landfall.TABS;

namespace AddonExpansionary
{
    public class RandomSkeletonWeapon : MonoBehaviour
    {
        public void Start()
        {
            Unit unit = base.gameObject.GetComponent<Unit>();
            // Integer Range excludes 5, so values 0 to 4 each map to one loadout.
            int randomValue = UnityEngine.Random.Range(0, 5);
            if (randomValue == 0)
            {
                // The two-handed loadouts clear the left slot and hold one weapon in the right.
                unit.unitBlueprint.holdinigWithTwoHands = true;
                unit.unitBlueprint.LeftWeapon = null;
                // Only this loadout comes from the SLMA pool; the others are looked up by name in
                // SLMALoader's weapons table.
                unit.unitBlueprint.RightWeapon = SLMA.UPool.MyPool.GetObject("Torches");
            }
            if (randomValue == 1)
            {
                unit.unitBlueprint.holdinigWithTwoHands = true;
                unit.unitBlueprint.LeftWeapon = null;
				unit.unitBlueprint.RightWeapon = (GameObject)SLMALoader.SDic["weapons"]["Pitchfork"];
            }
            if (randomValue == 2)
            {
                unit.unitBlueprint.holdinigWithTwoHands = false;
				unit.unitBlueprint.LeftWeapon = (GameObject)SLMALoader.SDic["weapons"]["Lasso"];
                unit.unitBlueprint.RightWeapon = (GameObject)SLMALoader.SDic["weapons"]["Stick"];
            }
            if (randomValue == 3)
            {
                unit.unitBlueprint.holdinigWithTwoHands = false;
				unit.unitBlueprint.LeftWeapon = (GameObject)SLMALoader.SDic["weapons"]["Tool_01"];
                unit.unitBlueprint.RightWeapon = (GameObject)SLMALoader.SDic["weapons"]["Tool_02"];
            }
            if (randomValue == 4)
            {
                unit.unitBlueprint.holdinigWithTwoHands = false;
				// Both hands get the same knife prefab.
				unit.unitBlueprint.LeftWeapon = (GameObject)SLMALoader.SDic["weapons"]["Necromancer_knife"];

				unit.unitBlueprint.RightWeapon = (GameObject)SLMALoader.SDic["weapons"]["Necromancer_knife"];
            }
        }
    }
}
