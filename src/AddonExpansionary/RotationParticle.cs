/*
 * Sets the external-forces multiplier of the particle system at index id among this object's
 * particle systems.
 */
using UnityEngine;

namespace AddonExpansionary

{
    public class RotationParticle : MonoBehaviour
    {
        public float multiplier = 10f;
        public int id;
        public void Start()
        {
            // An id past the last system throws at start.
            ParticleSystem system = base.GetComponentsInChildren<ParticleSystem>()[id];
            ParticleSystem.ExternalForcesModule externalForces = system.externalForces;
            externalForces.multiplier = multiplier;

        }
    }
}
