/*
 * When the Unit at this object's root dies, a death action spawns an unrotated copy of the pooled
 * "Fiery" object at that unit's main rig position.
 */
using System;
using Landfall.TABS;
using SLMA;
using UnityEngine;

public class FireCarnage: MonoBehaviour
{

    Unit unit;
    public void Start()
    {
        unit = gameObject.transform.root.GetComponent<Unit>();
        unit.data.healthHandler.AddDieAction(delegate ()
        {
            UnityEngine.Object.Instantiate(SLMA.UPool.MyPool.GetObject("Fiery"), gameObject.transform.root.GetComponent<Unit>().data.mainRig.transform.position, Quaternion.identity);
        });
    }

}
