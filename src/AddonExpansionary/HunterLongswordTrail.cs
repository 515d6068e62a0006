/*
 * Draws a stack of trails on a melee weapon for each swing. On the first frame
 * MeleeWeapon.isSwinging is true, it creates length child objects stacked 0.1 units apart above
 * startingPoint, each with a TrailRenderer whose alpha and lifetime grow with its index. doneSwing
 * blocks any more from being made until the swing ends. When the swing ends, ReleaseTrails
 * unparents the trails and schedules them and their materials to be removed after 10 s.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

namespace AddonExpansionary
{
    public class HunterLongswordTrail : MonoBehaviour
    {
        public void Start()
        {
            this.meleeWeapon = base.gameObject.GetComponentInChildren<MeleeWeapon>();
            this.curTrails = new List<GameObject>();
        }

        public void Update()
        {
            if (this.meleeWeapon.isSwinging && !this.doneSwing)
            {
                for (int i = 0; i < this.length; i++)
                {
                    // Example with length 48: i = 24 sits 2.4 units up, with alpha and trail time
                    // 0.5. i = 0 has alpha 0 and time 0.
                    float num = i;
                    float num2 = i / (float)this.length;
                    // An empty object is made only to be cloned, then destroyed. The clone under
                    // this object holds the trail.
                    GameObject template = new GameObject();
                    GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(template, this.startingPoint.transform.position + Vector3.up * (num * 0.1f), Quaternion.identity, base.gameObject.transform);
                    UnityEngine.Object.Destroy(template);
                    TrailRenderer trailRenderer = gameObject.AddComponent<TrailRenderer>();
                    trailRenderer.widthCurve = this.animationCurve;
                    trailRenderer.material = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"])
                    {
                        color = new Color(0f, 0f, 0f, num2)
                    };
                    trailRenderer.time = num2;
                    trailRenderer.widthMultiplier = this.widthSize;
                    trailRenderer.shadowCastingMode = ShadowCastingMode.On;
                    this.curTrails.Add(gameObject);
                }
                this.doneSwing = true;
            }
            // Releases only once the swing is over and trails exist, then resets doneSwing for the
            // next swing.
            if (!this.meleeWeapon.isSwinging && this.doneSwing && this.curTrails.Count != 0)
            {
                this.ReleaseTrails();
                this.doneSwing = false;
            }
        }

        public void ReleaseTrails()
        {
            foreach (GameObject gameObject in this.curTrails)
            {
                // Unparenting leaves the trails where they are in the world instead of following
                // the blade.
                gameObject.transform.SetParent(null);
                RemoveAfterSeconds removeAfterSeconds = gameObject.AddComponent<RemoveAfterSeconds>();
                removeAfterSeconds.seconds = 10f;
                // Each trail's own material copy is destroyed after the same 10 s as the trail
                // object.
                UnityEngine.Object.Destroy(gameObject.GetComponent<TrailRenderer>().sharedMaterial, removeAfterSeconds.seconds);
                removeAfterSeconds.shrink = true;
            }
            this.curTrails.Clear();
        }

        /// <summary>
        /// Number of trail objects created per swing.
        /// </summary>
        public int length = 48;

        private MeleeWeapon meleeWeapon;

        public AnimationCurve animationCurve;

        public float widthSize = 1.5f;

        private List<GameObject> curTrails;

        private bool doneSwing;

        public GameObject startingPoint;
    }
}
