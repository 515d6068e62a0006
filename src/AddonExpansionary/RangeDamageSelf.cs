using UnityEngine;
using Landfall.TABS;

using SLMA;

namespace AddonExpansionary
{
    public class RangeDamageSelf : MonoBehaviour
    {
		private RangeWeapon rangeWeapon;
		private Unit unit;
		
		public float damageAmount = 10f;
		private float counter;
		public void Start()
		{
			unit = base.transform.root.transform.root.GetComponentInChildren<Unit>();
			rangeWeapon = base.transform.root.GetComponentInChildren<RangeWeapon>();
			// Starting at infinity lets the very first shot deal self-damage.
			counter = float.PositiveInfinity;
			// The shoot action is registered once, at start; the counter check keeps damage to once
			// per half the weapon's internal cooldown.
			rangeWeapon.AddShootAction(delegate
			{
				if (counter >= rangeWeapon.internalCooldown / 2f)
				{
					counter = 0f;
					unit.data.healthHandler.TakeDamage(damageAmount,Vector3.zero,null,DamageType.Cold);
					Instantiate<GameObject>(SLMA.UPool.MyPool.GetObject("E_SelfDamageIndication"), unit.data.mainRig.position, Quaternion.identity);
				}
			});
		}
        public void Update()
        {
            counter += Time.deltaTime;
		}

    
	}
}
