/*
 * Each frame, sets how many objects the weapon fires per shot: ammoClose when the wielder's target
 * is within range, ammoFar beyond it.
 */
using UnityEngine;

namespace AddonExpansionary;

public class DistanceShootAmount : MonoBehaviour
{
	public float range = 10f;

	public int ammoFar = 1;

	public int ammoClose = 3;

	private Landfall.TABS.Unit unit;

	private RangeWeapon rangeWeapon;

	public void Update()
	{
		// The wielder is read again from the weapon's connected data every frame instead of being
		// cached.
		unit = rangeWeapon.connectedData.unit;
		if (unit.data.distanceToTarget <= range)
		{
			rangeWeapon.numberOfObjects = ammoClose;
		}
		if (unit.data.distanceToTarget > range)
		{
			rangeWeapon.numberOfObjects = ammoFar;
		}
	}

	public void Start()
	{
		rangeWeapon = base.gameObject.GetComponentInChildren<RangeWeapon>();
	}
}
