/*
 * Sets the emission rate of the first ParticleSystem under this object to rate particles per
 * second when it starts. The rate curve is a struct copy, so it is edited and then assigned back
 * through the emission module to take effect.
 */
using HarmonyLib;

namespace AddonExpansionary
{
    using UnityEngine;
    public class ParticleEmmisionRateChanger : MonoBehaviour
    {
        private ParticleSystem.EmissionModule emission;
        private ParticleSystem.MinMaxCurve minMaxCurve;
        public ParticleSystem particleSystem;
        public float rate = 10f;

        public void Start()
        {
            // Overwrites any particleSystem assigned in the inspector.
            this.particleSystem = this.GetComponentInChildren<ParticleSystem>();
            this.emission = this.particleSystem.emission;
            this.minMaxCurve = this.emission.rateOverTime;
            this.minMaxCurve.constant = this.rate;
            this.emission.rateOverTime = this.minMaxCurve;
        }
    }
}
