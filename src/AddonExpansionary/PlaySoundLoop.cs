/*
 * Plays a named sound at this object's position once on start, then again every delayPerSound
 * seconds.
 */
using HarmonyLib;

namespace AddonExpansionary
{
    using UnityEngine;
    public class PlaySoundLoop : MonoBehaviour
    {
        private float counter;
        public string soundIndication = "Effects/Fear";
        public float volume = 2f;
        public float delayPerSound = 2f;
        public float pitch = 1f;

        public void Update()
        {
            if (this.counter >= this.delayPerSound)
            {
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect(this.soundIndication, this.volume, this.gameObject.transform.position, SoundEffectVariations.MaterialType.Mixed, null, this.pitch);
                this.counter = 0.0f;
            }
            // The counter advances after the check, so with a 2 s delay the sound repeats at about
            // 0, 2 and 4 s. A delay of zero or less plays it every frame.
            this.counter += Time.deltaTime;
        }

        public void Start() => ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect(this.soundIndication, this.volume, this.gameObject.transform.position, SoundEffectVariations.MaterialType.Mixed, null, this.pitch);
    }
}
