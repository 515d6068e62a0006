/*
 * Multiplies its object's local scale uniformly by size once at Start, so 2 doubles it and 1
 * leaves it unchanged.
 */
using Landfall.TABS;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class ChangeSizeMultiplied : MonoBehaviour
    {
        public void Start()
        {
            gameObject.transform.localScale *= size;
        }
        public float size = 1f;
    }
}
