/*
 * Gives a unit bursts of teleporting slashes during battle. Each frame Update finds the nearest
 * enemy. Once the cooldown counter is full and that enemy is within range, it calls Move at most
 * every 0.05 seconds. After sliceMax slashes it resets both the slash count and the cooldown. Move
 * uses the unit and melee weapon cached in Start, and SetNewDirection supplies the landing point
 * beside the target.
 */
using System;
using System.Collections.Generic;
using Unity.Entities;
using UnityEngine;
using Landfall.TABS;
using Landfall.TABS.AI;
using Landfall.TABS.GameState;
using Landfall.TABS.AI.Systems;

namespace AddonExpansionary
{
	public class ComboSlash : GameStateListener
	{
		public float range = 5;
		public float cooldown = 16;
		private Unit unit;
        private  TeamSystem m_teamSystem;
 		/// <summary>
 		/// Seconds since the last burst ended. It is not reset per slash, so once full it stays
 		/// full for the whole burst.
 		/// </summary>
 		private float counter;
		private bool onBattle;
		private MeleeWeapon meleeWeapon;
		/// <summary>
		/// Seconds since the last slash, giving the 0.05 s gap between slashes.
		/// </summary>
		private float timer;
		public int sliceMax = 20;
		/// <summary>
		/// Slashes dealt in the current burst.
		/// </summary>
		private int instance;
		public void Update()
		{
			if (onBattle && !unit.data.Dead)
			{
				List<Unit> listTeam;
                // Enemies are Team1 when this unit is Team2, and Team2 otherwise.
                if (unit.Team == Team.Team2)
                {
					 listTeam = m_teamSystem.GetTeamUnits(Team.Team1);
				}
                else
                {
					 listTeam = m_teamSystem.GetTeamUnits(Team.Team2);
				}
				counter += Time.deltaTime;
				timer += Time.deltaTime;
				if (listTeam.Count>0)
				{
					// Sorts nearest-first by main-rig distance, so listTeam[0] is the closest
					// enemy.
					listTeam.Sort((Unit x,Unit y)=> Vector3.Distance(unit.data.mainRig.position,x.data.mainRig.position).CompareTo(Vector3.Distance(unit.data.mainRig.position, y.data.mainRig.position)));
					// This reset runs only while an enemy exists. With sliceMax 20, the burst ends
					// after the 20th slash and the full 16 s cooldown restarts.
					if(instance>=this.sliceMax)
                    {
						instance = 0;
						counter = 0;
                    }
					if (counter >= cooldown && Vector3.Distance(unit.data.mainRig.position,listTeam[0].data.mainRig.position)<=range&&timer>=0.05f&& instance < this.sliceMax)
					{
						timer = 0;
						instance += 1;
						Move(listTeam[0]);
					}
				}
			}
		}
		public void Start()
		{
			this.unit = base.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
			this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
            if (unit.data.weaponHandler.rightWeapon != null && unit.data.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<MeleeWeapon>()!=null)
            {
				meleeWeapon = unit.data.weaponHandler.rightWeapon.gameObject.GetComponentInChildren<MeleeWeapon>();
			}
			else if(unit.data.weaponHandler.leftWeapon != null && unit.data.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<MeleeWeapon>() != null)
            {
				meleeWeapon = unit.data.weaponHandler.leftWeapon.gameObject.GetComponentInChildren<MeleeWeapon>();
			}
			// Starts half full, so with the default cooldown of 16 the first burst can begin 8
			// seconds into battle.
			counter = cooldown / 2;
		}
		protected override void Awake()
		{
			base.Awake();
		}


		public override void OnEnterBattleState()
		{
			this.onBattle = true;
		}

		
		public override void OnEnterPlacementState()
		{
		}

		/// <summary>
		/// Picks a point 2.5 to either side of the target on x and z, each side chosen by a coin
		/// flip, and 1 to 2.5 above it. For a target at (0, 0, 0), one result is (2.5, 1.7, -2.5).
		/// </summary>
		public Vector3 SetNewDirection(Vector3 targetPos)
        {
			float distanceModifierX = 2.5f;
			float x;
			if (UnityEngine.Random.Range(0, 2) == 0)
            {
				x = targetPos.x+distanceModifierX;
            }
            else
            {
				x = targetPos.x - distanceModifierX;
			}
			float y = targetPos.y + UnityEngine.Random.Range(1,distanceModifierX);
			float z;

			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				z = targetPos.z + distanceModifierX;
			}
			else
			{
				z = targetPos.z - distanceModifierX;
			}
			return new Vector3(x, y, z);
			
        }
		public void Move(Unit target)
		{
			if (meleeWeapon)
			{
				meleeWeapon.isSwinging = true;
			}
			// Marks the unit as freshly grounded and gives it 0.3 s of immunity before its rigs
			// are moved.
			this.unit.data.isGrounded = true;
			this.unit.data.sinceGrounded = 0f;
			this.unit.data.immunityForSeconds = 0.3f;
			// Lifts every rig of the target by 1.5 units, so the whole body rises together.
			for(int i =0;i<target.data.allRigs.AllRigs.Length;i++)
            {
				target.data.allRigs.AllRigs[i].position += UnityEngine.Vector3.up *1.5f;
            }
			Vector3 targetPos = SetNewDirection(target.data.mainRig.position);
            // Every rig gets the same position, so the unit's body is gathered onto one point
            // beside the target.
            for (int i = 0; i< unit.data.allRigs.AllRigs.Length; i++)
            {
				unit.data.allRigs.AllRigs[i].position = targetPos;
            }
			// Deals 100 to 200 cold damage credited to this unit.
			target.data.healthHandler.TakeDamage(UnityEngine.Random.Range(100f, 200f), Vector3.up, this.unit, DamageType.Cold);
			ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/Slice", 1f, this.unit.data.mainRig.position);
		}
	}
}
