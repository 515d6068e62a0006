/*
 * Spins a saw blade ever faster about the world Z axis. Every quarter second it plays a sound
 * whose second argument grows with the spin.
 */
using UnityEngine;
using Landfall.TABS;

namespace AddonExpansionary
{
	public class SawBladeFunction : MonoBehaviour
	{
		public float spinAmount = 80;
		public float maxSpinSpeed=2500f;
		public GameObject explosion;

		private float counter;

		public void Update()
		{
		counter += Time.deltaTime;
			if(spinAmount<=maxSpinSpeed)
			spinAmount *= 1.005f;
			base.gameObject.transform.Rotate(0f, 0f, spinAmount * Time.deltaTime, Space.World);
			if (counter >= 0.25f)
			{
				counter = 0f;
				ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/HammerUp", spinAmount / 1500f, base.gameObject.transform.position, SoundEffectVariations.MaterialType.Common, null, 0.8f);
			}

		}
	}
}
