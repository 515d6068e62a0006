/*
 * Swings objectToSpin back and forth around its local x axis between a tracked angle of -50 and
 * 50, playing a hit sound at each reversal. Start tilts it to +50 and sets it moving backward.
 * Update then steps the angle each frame and flips direction at the limits.
 */
using Landfall.TABS;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class ChompyChomp: MonoBehaviour
    {
        public GameObject objectToSpin;
        public float spinAmount = 10;
        private float curAngle;
        private bool farBack;
        private bool farFront;



        //UPDATE
        public void Update()
        {
            if (farFront)
            {
                // Steps are taken per frame and scaled by time scale, not by frame time. With
                // spinAmount 10 at time scale 1, a full 100-degree sweep takes 10 frames, and at
                // time scale 0 it stops.
                objectToSpin.transform.Rotate(-spinAmount * Time.timeScale, 0f, 0f);
                curAngle -= spinAmount * Time.timeScale;
            }
            if(farBack)
            {
                objectToSpin.transform.Rotate(spinAmount * Time.timeScale, 0f, 0f);
                curAngle += spinAmount * Time.timeScale;
            }

            // The limits are checked after the step, so Start's initial 50 does not trigger the
            // sound on the first frame.
            if(curAngle >= 50)
            {
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Fantasy Dark Hits/EvilTank", 1.2f, objectToSpin.transform.position, SoundEffectVariations.MaterialType.Default, this.gameObject.transform, 0.5f);
                farFront = true;
                farBack = false;
            }
            if (curAngle <= -50)
            {
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Fantasy Dark Hits/EvilTank", 1.2f, objectToSpin.transform.position, SoundEffectVariations.MaterialType.Default, this.gameObject.transform, 0.5f);
                farFront = false;
                farBack = true;
            } 

        }

        //CHECK
        public void Start()
        {
            objectToSpin.transform.Rotate(50f, 0f, 0f);
            curAngle = 50;
            farFront = true;
        }
    }
}
