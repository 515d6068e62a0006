using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using Unity.Entities;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AddonExpansionary
{
    public class SlashCombo : Landfall.TABS.GameState.GameStateListener
    {
        private Unit unit;                              //the unit the addon is attached to
        private TeamSystem m_teamSystem;                //for targeting
        public float range;                             //the range needed to initiate the slash, default to 5
        public float distance = 2.5f;                   //how far it goes on a given axis every slice
        private float counter;                          //counts the time passed
        private bool onBattle;                          //checks if the player is in battle mode. If not, it does nothing.
        private MeleeWeapon meleeWeapon;                //the melee weapon of the unit the script is attached to
        public float cooldown;                          //cooldown of the weapon
        private int sliceAmount;                        //how many slices it did so far
        public int sliceMax;                            //how many slices it has to do to finish the attack


        public SlashCombo()
        {
            this.range = 5f;
            this.cooldown = 16f;

            this.sliceMax = 20;
        }

        public void Update()
        {
            if (this.onBattle && !this.unit.data.Dead)
            {
                List<Unit> list;
                if (this.unit.Team == Team.Blue)
                    list = m_teamSystem.GetTeamUnits(Team.Red);
                else
                    list = m_teamSystem.GetTeamUnits(Team.Blue);

                this.counter += Time.deltaTime;

                // Nothing happens while the enemy team is empty, but the counter above keeps
                // growing.
                if (list.Count != 0)
                {
                    // The list is sorted nearest first every frame, so list[0] may be a different
                    // enemy on each strike.
                    list.Sort((Unit x, Unit y) => Vector3.Distance(this.unit.data.mainRig.position, x.data.mainRig.position).
                        CompareTo(Vector3.Distance(this.unit.data.mainRig.position, y.data.mainRig.position)));

                    // This check runs before the strike branch, so the frame after the last strike
                    // only lands on the target and starts over. It also resets the counter, so the
                    // next combo waits the full cooldown.
                    if (this.sliceAmount >= this.sliceMax)
                    {
                        this.sliceAmount = 0;
                        this.counter = 0;
                        //It kinda tps to the target constantly, but it helps so the usnit don't suddenly fall to the ground
                        for(int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
                            this.unit.data.allRigs.AllRigs[i].position = list[0].data.mainRig.position;
                        return;
                    }

                    if (this.counter >= this.cooldown && this.sliceAmount < this.sliceMax 
                        && Vector3.Distance(this.unit.data.mainRig.position, list[0].data.mainRig.position) <= this.range)
                    {
                        // Gets next slashing position & plays sound
                        this.counter = cooldown - 0.05f;
                        this.meleeWeapon.isSwinging = true;

                        for (int i = 0; i < list[0].data.allRigs.AllRigs.Length; i++)
                            list[0].data.allRigs.AllRigs[i].position = list[0].data.allRigs.AllRigs[i].position + Vector3.up * 1.5f;

                        list[0].data.healthHandler.TakeDamage(UnityEngine.Random.Range(30f, 60f), Vector3.up, this.unit, DamageType.Slice);
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/Slice", 1f, this.unit.data.mainRig.position);

                        // Marking the unit as grounded and giving it 0.3 s of immunity keeps it
                        // from counting as airborne or taking damage right after it teleports.
                        this.unit.data.isGrounded = true;
                        this.unit.data.sinceGrounded = 0.0f;
                        this.unit.data.immunityForSeconds = 0.3f;

                        Vector3 nextDir = SetNewDirection(list[0].data.mainRig.position);

                        //teleport to the next position
                        for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
                            this.unit.data.allRigs.AllRigs[i].position = nextDir;

                        this.sliceAmount += 1;
                    }
                }
            }
        }

        /// <summary>
        /// Each call returns one of four diagonal corners around the target, offset by distance on
        /// x and z. For example, a target at (0,0,0) can give (2.5, 1..2.5, -2.5).
        /// </summary>
        public Vector3 SetNewDirection(Vector3 targetPos)
        {
            float xDir;
            // With the integer overload of Range the upper bound is exclusive, so this is a coin
            // flip between 0 and 1.
            if (UnityEngine.Random.Range(0, 2) == 0)
                xDir = targetPos.x + distance;
            else
                xDir = targetPos.x - distance;

            // The height is always between 1 and distance above the target. If distance is below
            // 1, Range gets its bounds reversed.
            float yDir = targetPos.y + UnityEngine.Random.Range(1f, distance);

            float zDir;
            if (UnityEngine.Random.Range(0, 2) == 0)
                zDir = targetPos.z + distance;
            else
                zDir = targetPos.z - distance;

            return new Vector3(xDir, yDir, zDir);
        }

        public void Start()
        {
            // Starting halfway through the cooldown means the first combo can begin after 8 s with
            // the default 16 s cooldown.
            counter = this.cooldown / 2;
            this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
            this.meleeWeapon = this.gameObject.GetComponentInChildren<MeleeWeapon>();
            // The unit is read from the melee weapon, so Start expects a MeleeWeapon somewhere
            // among the children.
            this.unit = this.meleeWeapon.connectedData.unit;
        }
        protected override void Awake()
        {
            base.Awake();
        }

        public override void OnEnterBattleState() => this.onBattle = true;

        public override void OnEnterPlacementState()
        {
        }
    }
}
