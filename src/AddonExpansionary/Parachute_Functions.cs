/*
 * Holds a unit aloft for 7 seconds after the component starts, then lets it fall. For the first 7
 * s, each frame turns gravity off on every rig and pushes each rig upward. After that, gravity
 * comes back and the object shrinks by 10% per frame, and at 7.2 s it is destroyed.
 */
using System;
using Landfall.TABS;
using Landfall.TABS.GameState;
using HarmonyLib;

namespace AddonExpansionary
{
    using UnityEngine;
    public class Parachute_Functions : MonoBehaviour
    {
        private Unit unit;
        private float counter;
        private float force = 40000f;
        private bool done;

        public void Update()
        {
            // Counted in scaled time from the first Update, with no battle-state check and no
            // reset.
            this.counter += Time.deltaTime;
            if (this.counter > 7.0)
            {
                for (int index = 0; index < this.unit.data.allRigs.AllRigs.Length; ++index)
                    this.unit.data.allRigs.AllRigs[index].useGravity = true;
                // At 60 fps, the 0.2 s before removal is about 12 frames, which leaves roughly
                // 0.9^12 ≈ 0.28 of the size.
                this.transform.localScale *= 0.9f;
            }
            if (this.counter > 7.19999980926514)
                UnityEngine.Object.Destroy(this.gameObject);
            if (this.counter > 7.0)
                return;
            for (int index = 0; index < this.unit.data.allRigs.AllRigs.Length; ++index)
            {
                this.unit.data.allRigs.AllRigs[index].useGravity = false;
                this.unit.data.mainRig.AddForce(Vector3.up * this.force * Time.deltaTime);
                this.unit.data.allRigs.AllRigs[index].AddForce(Vector3.up * this.force * Time.deltaTime);
            }
        }

        public void Start() => this.unit = this.gameObject.transform.root.GetComponentInChildren<Unit>();
    }
}
