/*
 * Sets the collision damage of the unit's right-hand weapon to the unit's health every frame.
 */
using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary
{
    public class DamageBasedHealth : MonoBehaviour
    {
        private float health;
        private Unit unit;
        private Weapon weapon;
        public void Start()
        {
            this.unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
            this.weapon = this.unit.WeaponHandler.rightWeapon;
            // Health is copied only here, so later changes to the unit's health never reach the
            // weapon damage.
            this.health = this.unit.data.health;
        }

        public void Update()
        {
            this.weapon.gameObject.GetComponentInChildren<CollisionWeapon>().damage = this.health;
        }
    }
}
