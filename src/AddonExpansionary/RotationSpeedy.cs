/*
 * Enables rotation over lifetime on the particle system at index id under this object and gives it
 * a constant z rate.
 */
using UnityEngine;

namespace AddonExpansionary

{
    public class RotationSpeedy : MonoBehaviour
    {
        public float constantValue;
        public int id;
        public void Start()
        {
            ParticleSystem system = base.GetComponentsInChildren<ParticleSystem>()[id];
            ParticleSystem.RotationOverLifetimeModule rotationOverLifetimeModule = system.rotationOverLifetime;
            rotationOverLifetimeModule.enabled = true;
            // With separate axes on, only the z curve is set here, taking constantValue as a
            // constant curve.
            rotationOverLifetimeModule.separateAxes = true;
            rotationOverLifetimeModule.z = constantValue;

        }
    }
}
