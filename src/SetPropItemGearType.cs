/*
 * On Start, overwrites the gear type of the first PropItem found here or in children.
 */
using Landfall.TABS;
using UnityEngine;

public class SetPropItemGearType : MonoBehaviour
{
    public UnitRig.GearType gearTypeIs;
    public void Start()
    {
        var propItem = GetComponentInChildren<PropItem>();
        var gearType = propItem.GearT;

        propItem.GearT = gearTypeIs;
    }

}
