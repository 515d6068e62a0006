/*
 * Sets its object's local rotation once at Start, using the four fields directly as quaternion
 * components x, y, z and w rather than as angles. They need to form a unit quaternion for a proper
 * rotation.
 */
using Landfall.TABS;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class ChangeRotationVector: MonoBehaviour
    {
        public float xscale;
        public float yscale;
        public float zscale;
        public float wscale;

        public void Start()
        {
            gameObject.transform.localRotation = new Quaternion(xscale, yscale, zscale, wscale);
        }
    }
}
