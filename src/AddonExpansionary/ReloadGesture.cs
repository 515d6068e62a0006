/*
 * Makes a ranged unit bring its left hand to the weapon for one second after each shot. The shoot
 * action resets a one-second countdown. Update grips with the left hand while the countdown runs
 * and releases it otherwise.
 */
using System;
using UnityEngine;
using Landfall.TABS;


namespace AddonExpansionary
{
	public class ReloadGesture : MonoBehaviour
	{
		private RangeWeapon rangeWeapon;
		private Unit unit;
		private float counter;
		public void Start()
		{
			unit = base.transform.root.transform.root.GetComponentInChildren<Unit>();
			rangeWeapon = base.GetComponentInChildren<RangeWeapon>();
			rangeWeapon.AddShootAction(() => counter=1f);
			unit.holdingHandler.rightObject.held = false;
		}
		public void Update()
		{
			counter -= Time.deltaTime;
			if(counter>0f)
            {
				// Points the left hand at the right hand's object so both hands hold it.
				unit.holdingHandler.leftObject = unit.holdingHandler.rightObject;
				unit.holdingHandler.leftHandActivity = HoldingHandler.HandActivity.Hold;
			}
            else
            {
				// After the countdown, every frame removes the left-hand joint, fetched by field
				// name, and frees the hand.
				UnityEngine.Object.Destroy((UnityEngine.Object)SLMA.s.GetField<HoldingHandler>(unit.holdingHandler,"leftHandJoint"));
				unit.holdingHandler.leftHandActivity = HoldingHandler.HandActivity.None;
			}
		}

	}

}
