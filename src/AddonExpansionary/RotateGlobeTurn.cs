/*
 * Each frame plays a push sound and spins objectToSpin about its own axes. Each axis gets a fresh
 * random speed of 100 to 180 degrees per second, so the spin wobbles.
 */
using System;
using UnityEngine;

namespace AddonExpansionary
{
    public class RotateGlobeTurn : MonoBehaviour
    {
        public void Update()
        {
            // This sound is requested every frame.
            ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/TombStonePush", 2f, base.transform.position, SoundEffectVariations.MaterialType.None, base.gameObject.transform, 0.65f);
            this.objectToSpin.transform.Rotate(UnityEngine.Random.Range(100f, 180f) * Time.deltaTime, UnityEngine.Random.Range(100f, 180f) * Time.deltaTime, UnityEngine.Random.Range(100f, 180f) * Time.deltaTime, Space.Self);
        }

        public GameObject objectToSpin;
    }
}
