/*
 * Replaces its object's local scale once at Start with the three field values. The defaults of 1
 * give unit scale, not the prefab's scale.
 */
using Landfall.TABS;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class ChangeSizeVector3 : MonoBehaviour
    {
        public void Start()
        {
            gameObject.transform.localScale = new Vector3(xscale, yscale, zscale);
        }
        public float xscale = 1f;
        public float yscale = 1f;
        public float zscale = 1f;
    }
}
