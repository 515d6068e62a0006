/*
 * Turns off the trails module of every particle system under it, once at Start. Systems added
 * later keep their trails.
 */
using Landfall.TABS;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class DisableParticleTrail: MonoBehaviour
    {
        public void Start()
        {
            ParticleSystem[] array = base.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < array.Length; i++)
            {
                ParticleSystem.TrailModule trails = base.GetComponentsInChildren<ParticleSystem>()[i].trails;
                trails.enabled = false;
            }
        }
    }
}
