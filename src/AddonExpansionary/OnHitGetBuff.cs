/*
 * Makes a unit's collision weapons stronger each time it loses health. Start records the health
 * and registers a damage callback. On a drop, the callback raises damage, impact force and impact
 * multiplier on every CollisionWeapon under the unit, plays a sound and stores the new health.
 */
using System;
using HarmonyLib;
using Landfall.TABS;

namespace AddonExpansionary
{
    using UnityEngine;

    public class OnHitGetBuff : MonoBehaviour
    {
        private Unit unit;
        private float previousHealth;

        public void Start()
        {
            unit = this.gameObject.transform.root.GetComponentInChildren<Unit>();
            previousHealth = unit.data.health;
            unit.data.healthHandler.AssignDamageAction(() =>
            {
                // previousHealth changes only on a drop, so a callback without lost health grants
                // nothing.
                if (unit.data.health < previousHealth)
                {
                    foreach (CollisionWeapon weapon in unit.gameObject.GetComponentsInChildren<CollisionWeapon>())
                    {
                        // Each buff adds multiplier times the current value, so the buffs
                        // compound: with 0.2, damage 100 becomes 120, then 144.
                        weapon.damage += weapon.damage * multiplier;
                        weapon.onImpactForce += weapon.onImpactForce * multiplier;
                        weapon.impactMultiplier += weapon.impactMultiplier * multiplier;
                    }
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("UI/EquipWeapon", 2f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Mixed, null, 0.5f);
                    previousHealth = unit.data.health;
                }
            });
        }
        public float multiplier = 0.2f;
    }
}
