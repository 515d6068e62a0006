/*
 * Each shot multiplies maxRange by 1.02, and the growth compounds: after 10 shots the range is
 * about 1.219 times the original.
 */
using System;
using UnityEngine;
namespace AddonExpansionary
{
    public class ToTheMax : MonoBehaviour
    {
        RangeWeapon rangeWeapon;
        public void Start()
        {
            rangeWeapon = base.GetComponentInChildren<RangeWeapon>();
            rangeWeapon.AddShootAction(new Action(() => rangeWeapon.maxRange *= 1.02f));
        }
    }
}
