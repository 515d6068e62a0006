/*
 * Sets its object's local position once at Start to the three field values, relative to the
 * parent, replacing the prefab's offset.
 */
using Landfall.TABS;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class ChangePositionVector: MonoBehaviour
    {
        public float xscale;
        public float yscale;
        public float zscale;

        public void Start()
        {
            gameObject.transform.localPosition = new Vector3(xscale, yscale, zscale);
        }
    }
}
