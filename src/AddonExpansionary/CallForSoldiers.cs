/*
 * Drops reinforcements around its unit at intervals during battle. Start finds the unit and primes
 * the timer, and OnEnterBattleState turns the battle flag on. Update counts time only while that
 * flag is on and the unit is alive. Each time the count passes 40 seconds, it spawns a wave of
 * four unitToSpawn copies on the unit's team.
 */
using Landfall.TABS.GameState;
using System;
using UnityEngine;
using SLMA;
using Landfall.TABS;
using TFBGames;

namespace AddonExpansionary
{
    public class CallForSoldiers: GameStateListener
    {
        /// <summary>
        /// Horizontal distance on both x and z from the main rig to each spawn point. With 3.5, the
        /// four units appear at (±3.5, y, ±3.5).
        /// </summary>
        public float offset = 3.5f;
        /// <summary>
        /// These two fields bound the random height above the main rig. The height is drawn
        /// separately for each of the four spawns.
        /// </summary>
        public float minYOffset = 20f; 
        public float maxYOffset = 23;

        private Unit unit;
        public UnitBlueprint unitToSpawn;
        private float counter;

        bool onBattle = false;
        //CHECK
        public void Start()
        {
            unit = transform.root.gameObject.GetComponentInChildren<Unit>();
            // Starting at 36 rather than 0 brings the first wave about 4 seconds after battle
            // begins. After that, waves come every 40 seconds.
            counter = 36;
        }
        //UPDATE
        public void Update()
        {
            if (onBattle && !unit.data.Dead)
            {
                counter += Time.deltaTime;
                if (counter > 40)
                {
                        // Resetting to 0 instead of subtracting 40 discards the part of the last
                        // frame that overshot 40.
                        counter = 0;
                        unitToSpawn.Spawn(unit.data.mainRig.position + new Vector3(offset, UnityEngine.Random.Range(minYOffset, maxYOffset), offset), Quaternion.identity, unit.Team, 1.2f);
                        unitToSpawn.Spawn(unit.data.mainRig.position + new Vector3(-offset, UnityEngine.Random.Range(minYOffset, maxYOffset), offset), Quaternion.identity, unit.Team, 1.2f);
                        unitToSpawn.Spawn(unit.data.mainRig.position + new Vector3(offset, UnityEngine.Random.Range(minYOffset, maxYOffset), -offset), Quaternion.identity, unit.Team, 1.2f);
                        unitToSpawn.Spawn(unit.data.mainRig.position + new Vector3(-offset, UnityEngine.Random.Range(minYOffset, maxYOffset), -offset), Quaternion.identity, unit.Team, 1.2f);

                }
            }
        }

        //OVERRIDES
        protected override void Awake()
        {
            base.Awake();
        }
        public override void OnEnterBattleState()
        {
            onBattle = true;
        }
        public override void OnEnterPlacementState()
        {
        }
    }
}
