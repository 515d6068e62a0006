/*
 * Picks the prop list for the first Unit found below this object when it starts, by overwriting
 * that unit blueprint's m_props. A rare variant adds three extra pooled props on top of the usual
 * face prop and three clothes.
 */
using Landfall.TABS;
using SLMA;
using SLMA.UPool;
using UnityEngine;

namespace AddonExpansionary
{
    public class BloodStainsChances : MonoBehaviour
    {
        public void Start()
        {
            UnitBlueprint blueprint = base.gameObject.GetComponentInChildren<Unit>().unitBlueprint;
            // Random.Range with int bounds excludes the maximum, so 0 is one of 100 values: about
            // a 1 in 100 chance.
            if (UnityEngine.Random.Range(0, 100) == 0)
            {
                blueprint.m_props = new GameObject[]
                {
                    MyPool.GetObject("FaceBlurred"),
                    MyPool.GetObject("BloodyDress"),
                    MyPool.GetObject("BloodySkirt"),
                    MyPool.GetObject("BloodyShoe"),
                    (GameObject)SLMALoader.SDic["clothes"]["NurseHair001"],
                    (GameObject)SLMALoader.SDic["clothes"]["NurseOutfit001"],
                    (GameObject)SLMALoader.SDic["clothes"]["Sneaker002"]
                };
            }
            else
            {
                // Common case: only the pooled face prop plus the three entries looked up in the
                // loader's clothes dictionary.
                blueprint.m_props = new GameObject[]
                {
                    MyPool.GetObject("FaceBlurred"),
                    (GameObject)SLMALoader.SDic["clothes"]["NurseHair001"],
                    (GameObject)SLMALoader.SDic["clothes"]["NurseOutfit001"],
                    (GameObject)SLMALoader.SDic["clothes"]["Sneaker002"]
                };
            }
        }
    }
}
