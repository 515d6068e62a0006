/*
 * Gives a unit a periodic chain strike. After battle begins and while the unit lives, counter
 * accumulates time. Enemies are sorted nearest first. Once counter reaches cooldown and the
 * nearest enemy is within range, counter resets and the Move coroutine runs through every enemy in
 * that order. Move changes the time service state during the chain and sets it back to 1, 1 at the
 * end. Start primes counter at 23, so with the default cooldown of 40 the first strike can come 17
 * seconds into battle.
 */
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.GameState;
using Landfall.TABS.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace AddonExpansionary
{
    public class TimePassing : GameStateListener
    {
        public float range = 30;
        public float cooldown = 40;
        ITimeService timeService;
        Unit unit;
        TeamSystem m_teamSystem;
        float counter;
        bool onBattle = false;
        public void Update()
        {
            // The enemy list is the opposite team's, where any non-Blue unit counts as Red.
            List<Unit> units = unit.Team == Team.Blue ? m_teamSystem.GetTeamUnits(Team.Red) : m_teamSystem.GetTeamUnits(Team.Blue);
            if (onBattle&&!unit.data.Dead)
            {
                counter += Time.deltaTime;
                if (!(units.Count == 0))
                {
                    units.Sort((x, y) => (Vector3.Distance(unit.data.mainRig.position, x.data.mainRig.position)).CompareTo(Vector3.Distance(unit.data.mainRig.position, y.data.mainRig.position)));
                    // The counter keeps growing past cooldown until an enemy comes within range,
                    // so the strike fires as soon as one does.
                    if (counter >= cooldown)
                    {
                        if (Vector3.Distance(unit.data.mainRig.position, units[0].data.mainRig.position) <= range)
                        {
                            counter = 0f;
                            StartCoroutine(Move(units));
                        }
                    }
                }
            }
        }
        IEnumerator Move(List<Unit> units)
        {
            if (unit.data.Dead)
            {
                yield break;
            }
            // Iterating over a copy means later changes to the passed list cannot disturb the
            // foreach.
            List<Unit> targets = new List<Unit>(units);
            foreach (Unit target in targets)
            {
                // Dead targets are skipped without waiting. If the unit itself dies, every
                // remaining entry is skipped, and the loop ends with time state restored.
                if (target.data.Dead||unit.data.Dead)
                {
                    continue;
                }
                yield return new WaitForSeconds(0.25f);
                // The second argument scales with target count. With 6 targets it is 3.
                timeService.SetState(0.05f, (targets.Count / 2f), false);
                unit.data.isGrounded = true;
                unit.data.sinceGrounded = 0;
                // A negative amount of true damage is passed to the unit itself on each hop.
                unit.data.healthHandler.TakeDamage(-10f, unit.data.mainRig.position, unit, DamageType.True);
                target.data.healthHandler.TakeDamage(UnityEngine.Random.Range(1f, 100f), unit.data.mainRig.position, unit, DamageType.Blunt);
                TeamHolder.AddTeamHolder(UnityEngine.Object.Instantiate<GameObject>((GameObject)SLMALoader.SDic["explosions"]["E_CrescentExplosion"], unit.data.mainRig.position, Quaternion.identity), unit.gameObject);
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/FanBlow", 2f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 1.4f);
                for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
                {
                    // Moving every rig to the target's main rig carries the whole body to that
                    // enemy before the next hop.
                    unit.data.allRigs.AllRigs[i].position = target.data.mainRig.position;
                }
            }
            ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/IceArrowEffect", 2f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 1f);
            timeService.SetState(1f, 1f, false);
            yield break;
        }
        public void Start()
        {
            unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
            m_teamSystem = Unity.Entities.World.Active.GetOrCreateManager<TeamSystem>();
            timeService = ServiceLocator.GetService<ITimeService>();
            timeService.Unlock();
            timeService.UnPause();
            timeService.ResetAudioMixer();
            timeService.AllowZeroTimeScaleForMultiplayer();
            // With the default cooldown of 40, a start value of 23 leaves 17 seconds to the first
            // possible strike.
            counter = 23;
        }
        protected override void Awake()
        {
            base.Awake();
        }
        public override void OnEnterBattleState()
        {
            onBattle = true;
        }
        /// <summary>
        /// Nothing resets onBattle here, so it stays true once set.
        /// </summary>
        public override void OnEnterPlacementState()
        {
        }
    }
}
