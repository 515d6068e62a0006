/*
 * Gives an object a random orientation once, at start, choosing world or local rotation by two
 * flags.
 */
using Landfall.TABS;
using Landfall.TABS.GameState;
using System;
using UnityEngine;

namespace AddonExpansionary
{
    public class RandomRotationLR : MonoBehaviour
    {
        public bool UseRotation;
        public bool UseLocalRotation;
        public void Start()
        {
            // When both flags are set, the local rotation is assigned last and decides the final
            // orientation.
            if(UseRotation&&UseLocalRotation)
            {
                base.gameObject.transform.rotation = UnityEngine.Random.rotation;
                base.gameObject.transform.localRotation = UnityEngine.Random.rotation;
            }
            else if(UseRotation&&!UseLocalRotation)
            {
                base.gameObject.transform.rotation = UnityEngine.Random.rotation;
            }
            else
            {
                // Reached whenever UseRotation is false, including when both flags are off.
                base.gameObject.transform.localRotation = UnityEngine.Random.rotation;
            }
        }
    }
}
