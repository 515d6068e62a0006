/*
 * Each frame, switches a unit's ranged weapon between a close setup and a far setup, choosing the
 * spawned object, sound and cooldown from the wielder's distance to its target.
 */
using UnityEngine;

namespace AddonExpansionary;

public class DistanceBasedAmmo : MonoBehaviour
{
	private Landfall.TABS.Unit UnitWielder;

	public float Distance;

	public GameObject MeleeAmmo;

	public GameObject RangedAmmo;

	public string MeleeSound = "Effects/FanBlow";

	public string RangedSound = "Effects/WizardShoot";

	public float CDMelee;

	private float CDRanged;

	private RangeWeapon RangeWeapon;

	public void Update()
	{
		if (UnitWielder.data.distanceToTarget <= Distance)
		{
			RangeWeapon.internalCooldown = CDMelee;
			RangeWeapon.ObjectToSpawn = MeleeAmmo;
			RangeWeapon.SoundRef = MeleeSound;
		}
		else
		{
			RangeWeapon.internalCooldown = CDRanged;
			RangeWeapon.ObjectToSpawn = RangedAmmo;
			RangeWeapon.SoundRef = RangedSound;
		}
	}

	private void Start()
	{
		UnitWielder = base.gameObject.transform.root.gameObject.GetComponentInChildren<Landfall.TABS.Unit>();
		RangeWeapon = base.gameObject.GetComponentInChildren<RangeWeapon>();
		// The weapon's own cooldown is saved as the ranged value before Update first overwrites
		// it, so moving back out of range restores it.
		CDRanged = RangeWeapon.internalCooldown;
	}
}
