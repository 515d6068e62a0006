/*
 * Serializable record of a spawned sword object, its MoveTransform and seconds since spawn.
 */
using System;
using UnityEngine;
using Landfall.TABS;

namespace AddonExpansionary

{
    [Serializable]
    public class SoulforgeSword
    {
        public GameObject gameObject;
        public MoveTransform move;
        public float sinceSpawn;
    }
}
