using System;
using System.Collections.Generic;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.GameState;
using UnityEngine;
using Unity.Entities;

namespace AddonExpansionary
{
	// Token: 0x0200000B RID: 11
	public class HunterMarkMechanic : GameStateListener
	{
		// Token: 0x06000019 RID: 25 RVA: 0x00002390 File Offset: 0x00000590
		public void Update()
		{
			// The candidate targets are always the opposing team's units: Red for a Blue unit,
			// Blue otherwise.
			List<Unit> list = this.unit.Team == Team.Blue ? this.m_teamSystem.GetTeamUnits(Team.Red) : this.m_teamSystem.GetTeamUnits(Team.Blue);
			// The right-hand weapon's melee weapon is preferred, with any melee weapon on the unit
			// as the fallback. The lookup repeats every frame, so a swapped weapon is picked up.
			if (this.unit.data.weaponHandler.rightWeapon != null && this.unit.data.weaponHandler.rightWeapon.GetComponentInChildren<MeleeWeapon>() != null)
			{
				this.meleeWeapon = this.unit.data.weaponHandler.rightWeapon.GetComponentInChildren<MeleeWeapon>();
			}
			else if (this.unit.GetComponentInChildren<MeleeWeapon>() != null)
			{
				this.meleeWeapon = this.unit.GetComponentInChildren<MeleeWeapon>();
			}
			this.counter += Time.deltaTime;
			if (this.meleeWeapon != null && this.onBattle && this.counter >= this.cooldown)
			{
				if (list.Count != 0 && !this.unit.data.Dead)
				{
					ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/FanBlow", 2f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 0.5f);
					ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/MeteorHazardImpact", 2f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 0.8f);
					float lowestHealth = float.PositiveInfinity;
					Unit unit = null;
					foreach (Unit enemy in list)
					{
						// The distance here is planar in x and y, while the check below uses full
						// 3D distance, so a chosen target can still be rejected.
						if (Vector2.Distance(enemy.data.mainRig.position, this.unit.data.mainRig.position) <= this.range && enemy != null && enemy.data.health < lowestHealth && !enemy.data.Dead)
						{
							lowestHealth = enemy.data.health;
							unit = enemy;
						}
					}
					// The execution only fires during a swing. Otherwise the counter stays above
					// the cooldown and the check repeats on every frame.
					if (unit != null && Vector3.Distance(this.unit.data.mainRig.position, unit.data.mainRig.position) <= this.range && this.meleeWeapon.isSwinging)
					{
						this.DoExecution(unit);
						this.counter = 0f;
					}
				}
			}
		}

		// Token: 0x0600001A RID: 26 RVA: 0x0000262C File Offset: 0x0000082C
		public void Start()
		{
			this.unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
			this.m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
			// Starting at half the cooldown makes the first execution possible after 9 seconds
			// with the default cooldown of 18.
			this.counter = this.cooldown / 2f;
		}

		// Token: 0x0600001B RID: 27 RVA: 0x00002003 File Offset: 0x00000203
		protected override void Awake()
		{
			base.Awake();
		}

		// Token: 0x0600001C RID: 28 RVA: 0x00002667 File Offset: 0x00000867
		public override void OnEnterBattleState()
		{
			this.onBattle = true;
		}

		// Token: 0x0600001D RID: 29 RVA: 0x00002006 File Offset: 0x00000206
		public override void OnEnterPlacementState()
		{
		}

		// Token: 0x0600001E RID: 30 RVA: 0x000025EA File Offset: 0x000007EA
		public void DoExecution(Unit target)
		{
			for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length && i < target.data.allRigs.AllRigs.Length; i++)
			{
				// Fall timers are cleared so the unit is not treated as falling while it is
				// pushed.
				this.unit.data.fallTime = 0f;
				this.unit.data.sinceGrounded = 0f;
				this.unit.data.cantFallForSeconds = 1f;
				float d = 1000f;
				// Each force takes its direction from the target's rig index i, so only the rigs
				// both units have are pushed.
				Vector3 vector = target.data.mainRig.position - target.data.allRigs.AllRigs[i].position;
				vector.Normalize();
				this.unit.data.allRigs.AllRigs[i].AddForce(vector * d);
			}
			// Damage is 1.5 times the health the target has lost: with maxHealth 500 and health
			// 100 that is 600, enough to kill. A target at full health takes zero damage.
			target.data.healthHandler.TakeDamage((target.data.maxHealth - target.data.health) * 1.5f, this.unit.data.mainRig.position, this.unit, DamageType.Physical);
		}

		// Token: 0x0400002B RID: 43
		public float range = 5f;

		// Token: 0x0400002C RID: 44
		public float cooldown = 18f;

		// Token: 0x0400002D RID: 45
		private Unit unit;

		// Token: 0x0400002E RID: 46
		private TeamSystem m_teamSystem;

		// Token: 0x0400002F RID: 47
		private float counter;

		// Token: 0x04000030 RID: 48
		private bool onBattle;

		// Token: 0x04000031 RID: 49
		private MeleeWeapon meleeWeapon;
	}
}
