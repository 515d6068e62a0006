/*
 * Applies the three fields as a constant force over lifetime on the first child particle system.
 */
using UnityEngine;

namespace AddonExpansionary;

public class ForceParticleChanger : MonoBehaviour
{
	public float xvalue;

	public float zvalue;

	public float yvalue;

	public void Start()
	{
		// The module is a struct, but it acts as a handle, so setting this local copy still
		// changes the system.
		ParticleSystem.ForceOverLifetimeModule forceOverLifetime = GetComponentInChildren<ParticleSystem>().forceOverLifetime;
		forceOverLifetime.x = xvalue;
		forceOverLifetime.y = yvalue;
		forceOverLifetime.z = zvalue;
	}
}
