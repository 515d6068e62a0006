/*
 * Dismembers a unit when the effect fires. DoEffect randomizes the push strength, finds the Unit
 * under the same root and calls Ping, which starts DoStun. DoStun runs to its end in a single
 * step: it first strips the arms of a unit at or under 1000 health, then kills a unit at or under
 * 200 health that still has a head but no arms, and then destroys the effect's own object.
 * HaveHands and HaveHead read the rigs' local scales, so a part counts as lost once its scale has
 * been set to zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.GameState;
using HarmonyLib;
using Expansionary;
using UnityEngine;

namespace AddonExpansionary
{
    public class MutilationEffect : UnitEffectBase
    {
        public override void DoEffect()
        {
            // Scales the configured force by a random factor, so a force of 10 becomes anything
            // from 5 to 30.
            this.force *= UnityEngine.Random.Range(0.5f, 3f);
            this.unit = this.transform.root.GetComponentInChildren<Unit>();
            this.Ping();
        }

        public override void Ping()
        {
            base.StartCoroutine(this.DoStun());
        }

        private IEnumerator DoStun()
        {
            // The arm pass runs before the head pass, so one call can do both. A unit at 300
            // health that takes 150 damage here drops to 150, and its arm rigs now have zero
            // scale. HaveHands then returns false, and the head check below kills it.
            if (this.unit.data.health <= 1000f && this.HaveHands())
            {
                this.unit.data.mainRig.drag += 2f;
                this.unit.data.mainRig.velocity += Vector3.up * 2f;
                this.unit.data.healthHandler.TakeDamage(UnityEngine.Random.Range(130f, 220f), this.transform.forward);
                this.unit.data.mainRig.AddForceAtPosition(this.transform.forward * this.force + Vector3.up, this.unit.data.mainRig.position + UnityEngine.Random.insideUnitSphere * 0.3f, ForceMode.VelocityChange);
                // Drops held weapons before the arm rigs are shrunk away.
                this.unit.holdingHandler.LetGoOfAll();
                for (int index = 0; index < this.unit.data.allRigs.AllRigs.Length; ++index)
                {
                    string name = this.unit.data.allRigs.AllRigs[index].gameObject.name;
                    if (name.Contains("Arm") || name.Contains("Elbow"))
                    {
                        // Zero scale hides the limb and is also the marker that HaveHands checks.
                        // The sound plays once for each matching rig.
                        this.unit.data.allRigs.AllRigs[index].transform.localScale = Vector3.zero;
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Asia Hits/Katana", 1.4f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Mixed, this.gameObject.transform);
                    }
                }
            }
            if (this.unit.data.health <= 200f && this.HaveHead() && !this.HaveHands())
            {
                this.unit.data.healthHandler.Die();
                for (int index = 0; index < this.unit.data.allRigs.AllRigs.Length; ++index)
                {
                    if (this.unit.data.allRigs.AllRigs[index].gameObject.name.Contains("Head"))
                    {
                        this.unit.data.allRigs.AllRigs[index].transform.localScale = Vector3.zero;
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Asia Hits/Katana", 2f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Mixed, this.gameObject.transform);
                    }
                }
            }
            // Removes the effect object after one pass, so each instance acts only once.
            UnityEngine.Object.Destroy(this.gameObject);
            yield break;
        }

        private void Start()
        {
        }

        /// <summary>
        /// Copies the local scale of each rig whose name contains Arm or Elbow into all four
        /// fields, so the last such rig decides the answer. With no matching rig, the fields keep
        /// their earlier values, which start at zero and give false.
        /// </summary>
        public bool HaveHands()
        {
            for (int index = 0; index < this.unit.data.allRigs.AllRigs.Length; ++index)
            {
                string name = this.unit.data.allRigs.AllRigs[index].gameObject.name;
                if (name.Contains("Arm") || name.Contains("Elbow"))
                {
                    this.leftArm = this.unit.data.allRigs.AllRigs[index].transform.localScale;
                    this.leftHand = this.unit.data.allRigs.AllRigs[index].transform.localScale;
                    this.rightArm = this.unit.data.allRigs.AllRigs[index].transform.localScale;
                    this.rightHand = this.unit.data.allRigs.AllRigs[index].transform.localScale;
                }
            }
            return !(this.leftArm == Vector3.zero && this.leftHand == Vector3.zero && this.rightArm == Vector3.zero && this.rightHand == Vector3.zero);
        }

        /// <summary>
        /// As in HaveHands, the last rig whose name contains Head decides the result. With no such
        /// rig, head keeps its earlier value.
        /// </summary>
        public bool HaveHead()
        {
            for (int index = 0; index < this.unit.data.allRigs.AllRigs.Length; ++index)
            {
                if (this.unit.data.allRigs.AllRigs[index].gameObject.name.Contains("Head"))
                    this.head = this.unit.data.allRigs.AllRigs[index].transform.localScale;
            }
            return this.head != Vector3.zero;
        }

        public float force;
        public Vector3 leftArm;
        public Vector3 leftHand;
        public Vector3 rightArm;
        public Vector3 rightHand;
        public Vector3 head;
        private Unit unit;
    }
}
