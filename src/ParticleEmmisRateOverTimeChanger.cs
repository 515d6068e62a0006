/*
 * Once at Start, sets the emission rate over time of the first ParticleSystem on this object or
 * its children to the constant rateFloat.
 */
using UnityEngine;

public class ParticleEmmisRateOverTimeChanger : MonoBehaviour
{
    public float rateFloat = 10f;

    private ParticleSystem.EmissionModule emission;

    private ParticleSystem.MinMaxCurve minMaxCurve;



    public void Start()
    {
        emission = base.GetComponentInChildren<ParticleSystem>().emission;
        // EmissionModule is a handle onto the particle system, so assigning rateOverTime through
        // the stored struct changes the live system.
        minMaxCurve.constant = rateFloat;
        emission.rateOverTime = minMaxCurve;
    }
}
