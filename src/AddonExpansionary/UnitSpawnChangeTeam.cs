/*
 * Replaces the unit it sits on with a new unit spawned from unitBlueprint on the other team, at
 * the old unit's main rig. Start caches the root Unit, its data and any IceGiant or
 * SpawnerBlueprintHolder on the root. It then either hits a unit above 300 health and removes
 * itself, or calls Spawn. Spawn can switch to rangedUnitBlueprint when the old unit holds a ranged
 * weapon. For humanoids it can also lend the old unit's size, mass, movement multipliers and
 * weapons to the blueprint for the Spawn call only, then write the blueprint's values back.
 * Finally it removes riders and placement effects from the new unit and destroys the old one.
 */
using System;
using BepInEx;
using Landfall.TABS;
using Unity.Entities;
using Stitcher;
using TFBGames;
using UnityEngine;

using HarmonyLib;
using Object = UnityEngine.Object;

namespace AddonExpansionary
{
    public class UnitSpawnChangeTeam : MonoBehaviour
    {
        public UnitBlueprint unitBlueprint;
        public Team team;

        private DataHandler rootData;
        private Unit rootUnit;

        public UnitBlueprint rangedUnitBlueprint;

        /// <summary>
        /// When set, a humanoid holding a ranged weapon in either hand is replaced from
        /// rangedUnitBlueprint instead.
        /// </summary>
        public bool switchIfRanged = false;
        /// <summary>
        /// When set on a humanoid, the blueprint takes the old unit's scale, mass, movement
        /// multipliers and weapons just for the spawn.
        /// </summary>
        public bool spawnWithRootScaleAndMass = false;
        public bool useRootWeapon = false;

        public bool useSpawnerBlueprint = false;
        /// <summary>
        /// Once a ranged weapon has been found this stays true, and later Spawn calls do not check
        /// again.
        /// </summary>
        private bool isRangedUnit = false;

        private GameObject originalRightWeapon;
        private GameObject originalLeftWeapon;
        /// <summary>
        /// Only checked for presence; it changes the size and mass factors in Spawn.
        /// </summary>
        private IceGiant isIceGiant;
        private SpawnerBlueprintHolder blueprintHolder;
        private void Start()
        {
            rootUnit = transform.root.GetComponentInChildren<Unit>();
            rootData = rootUnit.data;
            isIceGiant = transform.root.GetComponentInChildren<IceGiant>();
            blueprintHolder = transform.root.GetComponentInChildren<SpawnerBlueprintHolder>();


            // Any rig type other than the three humanoid types clears isHumanoid. That turns off
            // both the ranged switch and the path that copies from the root in Spawn.
            if (rootUnit && !(rootUnit.RigType == Stitcher.TransformCatalog.RigType.humanoid || rootUnit.RigType == Stitcher.TransformCatalog.RigType.humanoidLarge || rootUnit.RigType == Stitcher.TransformCatalog.RigType.humanoidOld))
                isHumanoid = false;


            // Units above 300 health are hit for 200 instead of being replaced. A unit at 301 is
            // hit, while a unit at exactly 300 is replaced.
            if (rootUnit.data.health > 300)
            {
                rootUnit.data.healthHandler.TakeDamage(200 , Vector3.forward, null);

                Destroy(gameObject);
            }
            else
            {
                Spawn();
            }
        }
        /// <summary>
        /// Backup slots for blueprint values that Spawn overwrites and then writes back.
        /// </summary>
        float originalSize = 1;
        float originalMass = 1;
        float sizeMultiplier = 1;
        float massMultiplier = 1;
        private bool originalHoldingWithTwoHands = true;
        float originalanimationMultiplier = 1;
        float originalStepMultiplier = 1;
        float originalBalanceMultiplier = 1;
        float originalBalanceForceMultiplier =1;

        public float time = 1f;
        private bool isHumanoid = true;
        public Unit Spawn()
        {
            // The right weapon is checked first; the left weapon only matters if the right one is
            // missing or not ranged.
            if (switchIfRanged && isHumanoid)
            {
                if (rootData.weaponHandler.rightWeapon != null && isRangedUnit == false)
                {
                    if (rootData.weaponHandler.rightWeapon.isRange)
                        isRangedUnit = true;
                }

                if (rootData.weaponHandler.leftWeapon != null && isRangedUnit == false)
                {
                    if (rootData.weaponHandler.leftWeapon.isRange)
                        isRangedUnit = true;
                }

                if (isRangedUnit)
                    unitBlueprint = rangedUnitBlueprint;


            }


            // Blue becomes Red and every other team becomes Blue.
            if (rootUnit)
            {
                if (rootUnit.Team == Team.Blue)
                    team = Team.Red;
                else
                    team = Team.Blue;
            }


            // An IceGiant root triples the scale: a root x scale of 1.2 gives a size of 3.6, and
            // mass gets a 1.5 factor. Otherwise the size is the root's x scale and the mass factor
            // keeps its current value, 1 at first.
            if (isIceGiant != null)
            {
                sizeMultiplier = transform.root.localScale.x * 3;
                massMultiplier = 1.5f;
            }
            else
                sizeMultiplier = transform.root.localScale.x;

            Unit unit = null;

            // Every blueprint field changed in this branch is saved first and restored right after
            // Spawn, so the blueprint leaves this method with the values it came in with.
            if (spawnWithRootScaleAndMass && isHumanoid == true)
            {
                originalSize = unitBlueprint.sizeMultiplier;
                originalMass = unitBlueprint.massMultiplier;

                originalanimationMultiplier = unitBlueprint.animationMultiplier;
                originalStepMultiplier = unitBlueprint.stepMultiplier;
                originalBalanceMultiplier = unitBlueprint.balanceMultiplier;
                originalBalanceForceMultiplier = unitBlueprint.balanceForceMultiplier;



                unitBlueprint.sizeMultiplier = sizeMultiplier;
                // Mass follows the old unit's blueprint, scaled by 1.5 for an IceGiant root.
                unitBlueprint.massMultiplier = rootUnit.unitBlueprint.massMultiplier * massMultiplier;


                unitBlueprint.animationMultiplier = rootUnit.unitBlueprint.animationMultiplier;
                unitBlueprint.stepMultiplier = rootUnit.unitBlueprint.stepMultiplier;
                unitBlueprint.balanceMultiplier = rootUnit.unitBlueprint.balanceMultiplier;
                unitBlueprint.balanceForceMultiplier = rootUnit.unitBlueprint.balanceForceMultiplier;

             
                    originalRightWeapon = unitBlueprint.RightWeapon;
                    originalLeftWeapon = unitBlueprint.LeftWeapon;

                    originalHoldingWithTwoHands = unitBlueprint.holdinigWithTwoHands;
               



                // Weapons come from the old unit's blueprint, but only for hands that currently
                // hold a weapon. An empty hand gives the new unit an empty hand too.
                if (rootData.weaponHandler.rightWeapon)
                {
                    unitBlueprint.RightWeapon = rootUnit.unitBlueprint.RightWeapon;
                }
                else
                {
                    unitBlueprint.RightWeapon = null;
                }

                if (rootData.weaponHandler.leftWeapon)
                {
                    unitBlueprint.LeftWeapon = rootUnit.unitBlueprint.LeftWeapon;
                }
                else
                {
                    unitBlueprint.LeftWeapon = null;
                }

                unitBlueprint.holdinigWithTwoHands = rootUnit.unitBlueprint.holdinigWithTwoHands;

                // Spawns at the old unit's main rig, facing this component's rotation; the new
                // unit comes back through the out parameter.
                unitBlueprint.Spawn(rootUnit.data.mainRig.position, transform.rotation, team, out unit);



                unitBlueprint.sizeMultiplier = originalSize;
                unitBlueprint.massMultiplier = originalMass;

                unitBlueprint.animationMultiplier = originalanimationMultiplier;
                unitBlueprint.stepMultiplier = originalStepMultiplier;
                unitBlueprint.balanceMultiplier = originalBalanceMultiplier;
                unitBlueprint.balanceForceMultiplier = originalBalanceForceMultiplier;

                // Puts the saved weapon back, or null when none was saved.
                if (originalRightWeapon)
                {
                    unitBlueprint.RightWeapon = originalRightWeapon;
                }
                else
                {
                    unitBlueprint.RightWeapon = null;
                }

                if (originalLeftWeapon)
                {
                    unitBlueprint.LeftWeapon = originalLeftWeapon;
                }
                else
                {
                    unitBlueprint.LeftWeapon = null;
                }

              
                   unitBlueprint.holdinigWithTwoHands = originalHoldingWithTwoHands;
                


            }
            else
            {
                unitBlueprint.Spawn(rootUnit.data.mainRig.position, transform.rotation, team, out unit);
            }

            // Any riders listed in the new unit's RiderHolder are destroyed.
            if (unit.GetComponent<RiderHolder>())
            {
                foreach (GameObject rider in unit.GetComponent<RiderHolder>().riders)
                    Destroy(rider);
            }


            // The new unit's placement spawn effects object is removed.
            PlacementSpawnEffects fx = unit.GetComponentInChildren<PlacementSpawnEffects>();

            if (fx)
                Destroy(fx.gameObject);


            // The new unit's SpawnerBlueprintHolder, if it has one, is pointed at the old unit's
            // blueprint.
            SpawnerBlueprintHolder holder = unit.transform.root.GetComponentInChildren<SpawnerBlueprintHolder>();

            if (rootUnit && holder)
                holder.unitBlueprint = rootUnit.unitBlueprint;

            // The old unit is destroyed only after the new one has been spawned and set up.
            Destroy(rootUnit.gameObject);

            return unit;
        }
    }
}
