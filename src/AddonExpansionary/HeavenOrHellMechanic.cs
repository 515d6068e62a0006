/*
 * Once 1.5 seconds have passed, it checks the unit's health every frame. At full health, or at or
 * below 20% of maximum, it tints the unit with the heavenly or hellish colour, plays a sound and
 * multiplies collision-weapon damage by ten. When health later lies between those bounds, it
 * clears the tint and scales damage back by 0.1. The converted flag makes boosts and reductions
 * alternate, so each ×10 is paired with one ×0.1.
 */
using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary
{
	// Token: 0x0200000E RID: 14
	public class HeavenOrHellMechanic : MonoBehaviour
	{
		// Token: 0x06000022 RID: 34 RVA: 0x0000238C File Offset: 0x0000058C
		private void Start()
		{
			this.unit = base.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
			this.colorHandler = this.unit.gameObject.transform.root.GetComponentInChildren<UnitColorHandler>();
		}

		// Token: 0x06000023 RID: 35 RVA: 0x000023D4 File Offset: 0x000005D4
		private void Update()
		{
			this.counter += Time.deltaTime;
			// counter is never reset, so after the first 1.5 seconds this check runs on every
			// frame.
			if (this.counter >= 1.5f)
			{
				if ((this.unit.data.health == this.unit.data.maxHealth || this.unit.data.health <= this.unit.data.maxHealth * 0.2f) && !this.converted)
				{
					if (this.unit.data.health == this.unit.data.maxHealth)
					{
						ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/PriestHeal", 2f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, base.gameObject.transform, 0.8f);
						this.colorHandler.SetColor(this.heavenlyColor, this.value);
					}
					if (this.unit.data.health <= this.unit.data.maxHealth * 0.2f)
					{
						ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/FireArrowEffect", 2f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, base.gameObject.transform, 0.8f);
						this.colorHandler.SetColor(this.hellishColor, this.value);
					}
					foreach (CollisionWeapon collisionWeapon in this.unit.gameObject.GetComponentsInChildren<CollisionWeapon>())
					{
						// For example, damage 20 becomes 200 here, and the ×0.1 below brings it
						// back to 20.
						collisionWeapon.damage *= 10f;
					}
					this.converted = true;
					// Returning here keeps the restore check from running in the same frame.
					return;
				}
				if (this.unit.data.health != this.unit.data.maxHealth && this.unit.data.health > this.unit.data.maxHealth * 0.2f && this.converted)
				{
					// A value of 0 removes the tint.
					this.colorHandler.SetColor(this.heavenlyColor, 0f);
					ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/Poof", 2.5f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, base.gameObject.transform, 0.6f);
					foreach (CollisionWeapon collisionWeapon in this.unit.gameObject.GetComponentsInChildren<CollisionWeapon>())
					{
						collisionWeapon.damage *= 0.1f;
					}
					this.converted = false;
				}
			}
		}

		// Token: 0x0400003E RID: 62
		private Unit unit;

		// Token: 0x0400003F RID: 63
		private bool converted;

		// Token: 0x04000040 RID: 64
		public UnitColorInstance heavenlyColor;

		// Token: 0x04000041 RID: 65
		public UnitColorInstance hellishColor;

		// Token: 0x04000042 RID: 66
		public float value = 0.25f;

		// Token: 0x04000043 RID: 67
		private UnitColorHandler colorHandler;

		// Token: 0x04000044 RID: 68
		private float counter;
	}
}
