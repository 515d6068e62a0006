/*
 * Switches a unit's wing flight curve between a low one while its target is near and a high one
 * while it is far, slowing or restoring the wing animators to match. Start caches the unit's
 * DataHandler, its Wings and the starting curve. FixedUpdate first waits enabledTime_Max seconds
 * while that starting curve is still in place, then picks a curve from distanceToTarget. After a
 * switch to the low curve, the disabling flag holds it for timedelay seconds, cleared by a
 * coroutine, before the high curve can return.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Landfall.TABS;

namespace AddonExpansionary
{
    public class AddWingsCurvy : MonoBehaviour
    {
        public float distance = 30f;
        public float timedelay = 1f; 
        public float enabledTime_Max = 1f;
        public float wingsdown = 1f;
        public float wingsdowncurve = 1f;
        public float wingsup = 30f;
        public float wingsupcurve = 3f;
        private DataHandler data;
        private Wings wings;
        private bool disabling;
        private AnimationCurve originalflightcurve;
        float enabledTime_Current;

        void Start()
        {
            data = transform.root.GetComponentInChildren<DataHandler>();
            wings = transform.root.GetComponentInChildren<Wings>();
            originalflightcurve = wings.flightCurve;
        }
        void FixedUpdate()
        {
            //Wing enable logic
            if(wings.flightCurve == originalflightcurve && enabledTime_Current < enabledTime_Max)
            {
                //Incremental increase to have a delay after this has turned on
                enabledTime_Current += Time.fixedDeltaTime;
                return;
            }
            if(data.distanceToTarget < distance)
            {
                // While the hold is running, the low curve stays and no second coroutine starts;
                // returning also keeps the far branch from running.
                if (disabling)
                    return;
                disabling = true;
                wings.flightCurve = new AnimationCurve(new Keyframe(wingsdown, wingsdowncurve));
                // The same keyframe is passed to SLMA.s.SetField under the name
                // flightCurveLastKeyFrame, so it matches the new one-key curve.
                SLMA.s.SetField<Wings>(wings, "flightCurveLastKeyFrame", new Keyframe(wingsdown, wingsdowncurve));
                foreach (Animator a in wings.gameObject.GetComponentsInChildren<Animator>())
                    a.speed = 0.1f;
                // With timedelay 1, the far branch can restore the high curve one second after
                // this switch at the earliest.
                StartCoroutine(DisableAfterDelay());
            }
            else
            if(!disabling)
            {
                wings.flightCurve = new AnimationCurve(new Keyframe(wingsup, wingsupcurve));
                SLMA.s.SetField<Wings>(wings, "flightCurveLastKeyFrame", new Keyframe(wingsup, wingsupcurve));
                foreach (Animator a in wings.gameObject.GetComponentsInChildren<Animator>())
                    a.speed = 1f;
                enabledTime_Current = 0f;
            }
        }
        IEnumerator DisableAfterDelay()
        {
            yield return new WaitForSeconds(timedelay);
            disabling = false;
        }
    }
}
