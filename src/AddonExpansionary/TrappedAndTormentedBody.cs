/*
 * Holds a unit in place below itself. Start moves this object 23 units beneath the unit's main
 * rig. Each frame the x and y of every rig drag entry are halved, and the hip is placed at this
 * object. Every 0.12 seconds, every rig whose name lacks "Knee" and "Leg" gets a random uniform
 * scale between 0.98 and 1.02.
 */
using Landfall.TABS;
using System;
using System.Linq;
using UnityEngine;
namespace AddonExpansionary
{
    public class TrappedAndTormentedBody : MonoBehaviour
    {
        Unit unit;
        float counter;
        public void Start()
        {
            unit = base.gameObject.GetComponentInChildren<Unit>();
            base.gameObject.transform.position = new Vector3(unit.data.mainRig.position.x, unit.data.mainRig.position.y-23, unit.data.mainRig.position.z);
        }
        public void Update()
        {
            for (int i = 0; i < unit.data.allRigs.AllDrags.Length; i++)
            {
                // Halving repeats every frame and compounds: after 3 frames a value is an eighth
                // of where it started.
                unit.data.allRigs.AllDrags[i].x = unit.data.allRigs.AllDrags[i].x/2;
                unit.data.allRigs.AllDrags[i].y = unit.data.allRigs.AllDrags[i].y / 2;
            }
            unit.data.hip.gameObject.transform.position = base.gameObject.transform.position;
            counter += Time.deltaTime; 
            // The counter resets to 0 rather than carrying over, so the interval is at least 0.12
            // seconds.
            if (counter >= 0.12f)
            {
                counter = 0;
                for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
                {
                    if (!unit.data.allRigs.AllRigs[i].gameObject.name.Contains("Knee") && !unit.data.allRigs.AllRigs[i].gameObject.name.Contains("Leg"))
                        unit.data.allRigs.AllRigs[i].transform.localScale = Vector3.one * UnityEngine.Random.Range(0.98f, 1.02f);
                }
            }
        }
    }
}
