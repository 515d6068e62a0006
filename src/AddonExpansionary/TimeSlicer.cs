/*
 * Lets a unit warp from enemy to enemy under slowed time during battle. Once counter reaches
 * secondsDelay, it checks the enemy at curUnitInst. If that enemy is within range, every rig is
 * placed on it, time is set to 0.05, and an effect and sound play; if not, only a sound plays.
 * Either way the index moves to the next enemy. Normal time is restored when counter reaches
 * secondsDelay + 0.2, when the enemy list is empty while slowed, or when the unit is dead while
 * slowed.
 */
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.GameState;
using Landfall.TABS.Services;
using SLMA;
using SLMA.UPool;
using Unity.Entities;
using UnityEngine;

namespace AddonExpansionary
{
    public class TimeSlicer : GameStateListener
    {
        /// <summary>
        /// Maximum distance between this unit's main rig and the checked enemy's main rig for a
        /// warp.
        /// </summary>
        public float range = 30;
        public float secondsDelay = 4f;
        private bool onBattle;
        private ITimeService timeService;
        private Unit unit;
        private TeamSystem m_teamSystem;
        private float counter;
        private bool slowed;
        /// <summary>
        /// Index into the enemy list of the next enemy to check.
        /// </summary>
        public int curUnitInst;
        public void Update()
        {
            if (this.onBattle && !this.unit.data.Dead)
            {
                var data = (this.unit.Team == Team.Blue) ? this.m_teamSystem.GetTeamUnits(Team.Red) : this.m_teamSystem.GetTeamUnits(Team.Blue);
                this.counter += Time.deltaTime;
                if (data.Count != 0)
                {
                    // Wraps to 0 once the index passes the last enemy.
                    if (this.curUnitInst >= data.Count) this.curUnitInst = 0;
                    // This runs before the warp test, so a counter past secondsDelay + 0.2 resets
                    // to 0 and restores normal time, and the warp test then fails in the same
                    // frame.
                    if (this.counter >= this.secondsDelay + 0.2f)
                    {
                        this.counter = 0f;
                        this.slowed = false;
                        this.timeService.SetState(1f, 0f, false);
                    }

                    if (this.counter >= this.secondsDelay && Vector3.Distance(this.unit.data.mainRig.position, data[this.curUnitInst].data.mainRig.position) <= this.range)
                    {
                        // Setting counter just below secondsDelay makes the next enemy due after
                        // 0.1 more counter time, so enemies in range are warped to one after
                        // another. For example, with secondsDelay 4, counter becomes 3.9 and the
                        // next check runs once it reaches 4.
                        this.counter = this.secondsDelay - 0.1f;
                        this.unit.data.isGrounded = true;
                        this.unit.data.sinceGrounded = 0f;
                        // The unit is marked grounded and gets 0.4 seconds of immunity around the
                        // warp.
                        this.unit.data.immunityForSeconds = 0.4f;
                        this.timeService.SetState(0.05f, 0f, false);
                        this.slowed = true;
                        // Each rig is set to the enemy's main rig position, moving the whole body
                        // in one step.
                        for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++) this.unit.data.allRigs.AllRigs[i].position = data[this.curUnitInst].data.mainRig.position;
                        TeamHolder.AddTeamHolder(UnityEngine.Object.Instantiate((GameObject)SLMALoader.SDic["explosions"]["E_CrescentExplosion"], this.unit.data.mainRig.position, Quaternion.identity), this.unit.gameObject);
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/IceArrowEffect", 1, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 1);
                        // No bound here; the wrap check resets the index on the next frame that
                        // has enemies.
                        this.curUnitInst++;
                    }
                    else if (this.counter >= this.secondsDelay && Vector3.Distance(this.unit.data.mainRig.position, data[this.curUnitInst].data.mainRig.position) > this.range)
                    {
                        // Out of range: counter is held at secondsDelay, so the next enemy is
                        // checked on the following frame.
                        this.counter = this.secondsDelay;
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/FanBlow", 0.8f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 1);
                        this.curUnitInst++;
                    }
                }
                else if (this.slowed)
                {
                    this.slowed = false;
                    this.timeService.SetState(1f, 0f, false);
                }
            }
            else if (this.onBattle && this.slowed)
            {
                this.slowed = false;
                this.timeService.SetState(1f, 0f, false);
            }
        }

        public void Start()
        {
            this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
            this.unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
            this.timeService = ServiceLocator.GetService<ITimeService>();
            this.timeService.Unlock();
            this.timeService.UnPause();
            this.timeService.ResetAudioMixer();
        }

        protected override void Awake() => base.Awake();

        /// <summary>
        /// Only this flag changes; OnEnterPlacementState leaves it set.
        /// </summary>
        public override void OnEnterBattleState() => this.onBattle = true;

        public override void OnEnterPlacementState()
        {

        }
    }
}
