/*
 * Sets its object's local rotation once at Start from three Euler angles in degrees, which
 * Quaternion.Euler applies around z, then x, then y.
 */
using Landfall.TABS;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class ChangeLRotationXYZ: MonoBehaviour
    {
        public float xscale;
        public float yscale;
        public float zscale;

        public void Start()
        {
            gameObject.transform.localRotation = Quaternion.Euler(xscale, yscale, zscale);
        }
    }
}
