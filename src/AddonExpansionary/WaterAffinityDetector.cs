/*
 * Finds the Unit at the root of this object's hierarchy at Start and stores it. Nothing shown here
 * reads it.
 */
using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary
{
    public class WaterAffinityDetector : MonoBehaviour
    {
        private void Start()
        {
            this.unit = base.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
        }

        private Unit unit;
    }
}
