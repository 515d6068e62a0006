/*
 * Turns off color over lifetime on every particle system under it, once at Start. Systems added
 * later are not affected.
 */
using UnityEngine;

namespace AddonExpansionary
{
    public class DisableColorOverLifeTime: MonoBehaviour
    {
        public void Start()
        {
            ParticleSystem[] array = base.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < array.Length; i++)
            {
                ParticleSystem.ColorOverLifetimeModule colorOverLifetime = base.GetComponentsInChildren<ParticleSystem>()[i].colorOverLifetime;
                colorOverLifetime.enabled = false;
            }
        }
    }
}
