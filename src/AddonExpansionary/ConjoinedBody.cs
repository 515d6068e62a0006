/*
 * Keeps an attached unit glued to a host unit and keeps it immune while the host lives. Start
 * finds the attached unit and reads its mount position. It then finds the host unit under that
 * position's root, scales the attached unit's health and switches off its gravity. Every frame,
 * Update re-grants immunity, zeroes drag and moves the attached unit's hip onto the matching host
 * body part.
 */
using Landfall.TABS;
using System;
using System.Linq;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class ConjoinedBody: MonoBehaviour
    {
        public Unit wretchedEmmisarry;
        public Unit conjoinedUnit;
        public MountPos mountPos;
        public float offset = 3.2f;

        //CHECK
        public void Start()
        {
            conjoinedUnit = gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
            // The Mount's myMountPos value is read through SLMA and cast to MountPos. Its name and
            // its parent's name decide which host part the hip follows.
            mountPos = (MountPos)SLMA.s.GetField<Mount>(gameObject.transform.root.gameObject.GetComponentInChildren<Mount>(), "myMountPos");
            wretchedEmmisarry = mountPos.gameObject.gameObject.transform.root.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
            // Health becomes 50 times the host's current health, so a host at 100 gives 5000.
            conjoinedUnit.data.health = wretchedEmmisarry.data.health * 50f;
            for (int i = 0; i < conjoinedUnit.data.allRigs.AllRigs.Length; i++)
            {
                // Gravity is turned off for every rig once here, and Update never turns it back
                // on.
                conjoinedUnit.data.allRigs.AllRigs[i].useGravity = false;
            }
        }
        //UPDATE
        public void Update()
        {
            if(wretchedEmmisarry.data.Dead == false)
            {
                // Immunity is refreshed to 1 second every frame, so it lasts until about a second
                // after the host dies.
                conjoinedUnit.data.immunityForSeconds = 1;
            }

            for (int i = 0; i < conjoinedUnit.data.allRigs.AllDrags.Length; i++)
            {
                // Drag is reset to zero every frame, overriding any drag added elsewhere.
                conjoinedUnit.data.allRigs.AllDrags[i].Set(0f,0f);
            }
            // Only this first check looks at the mount position's parent name; the others look at
            // the mount position's own name. Elbow names are tested before the broader Arm match,
            // and if nothing matches, the hip is not moved.
            if (mountPos.gameObject.transform.parent.gameObject.name.Contains("Torso"))
            {
                // Torso mounts place the hip offset units straight above the host torso, 3.2 by
                // default.
                conjoinedUnit.data.hip.gameObject.transform.position = new Vector3(wretchedEmmisarry.data.torso.gameObject.transform.position.x, wretchedEmmisarry.data.torso.gameObject.transform.position.y + offset, wretchedEmmisarry.data.torso.gameObject.transform.position.z);
            }
            else if (mountPos.gameObject.name.Contains("Elbow_Left"))
            {
                conjoinedUnit.data.hip.gameObject.transform.position = wretchedEmmisarry.data.leftHand.gameObject.transform.position;
            }
            else if (mountPos.gameObject.name.Contains("Elbow_Right"))
            {
                conjoinedUnit.data.hip.gameObject.transform.position = wretchedEmmisarry.data.rightHand.gameObject.transform.position;
            }
            else if (mountPos.gameObject.name.Contains("Arm"))
            {
                conjoinedUnit.data.hip.gameObject.transform.position = wretchedEmmisarry.data.rightArm.gameObject.transform.position;
            }
        }
    }
}
