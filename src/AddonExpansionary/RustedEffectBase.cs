/*
 * Applies a one-shot effect to the unit on this root. On its first Update it deals damage scaled
 * to the unit's current health, plays a sound, pushes the main rig upward and destroys its own
 * object. Awake caches the handlers, and DoEffect only calls the empty Ping.
 */
using Landfall.TABS;
using Landfall.TABS.GameState;
using UnityEngine;

namespace AddonExpansionary
{
	public class RustedEffectBase :UnitEffectBase
    {
		private void Awake()
		{
			this.unit = base.transform.root.GetComponent<Unit>();
			if (this.unit)
			{
				this.data = this.unit.GetComponentInChildren<DataHandler>();
				this.health = this.unit.GetComponentInChildren<HealthHandler>();
				this.colorHandler = base.transform.root.GetComponentInChildren<UnitColorHandler>();
			}
		}
		public override void DoEffect()
		{
			Ping();
		}
        public override void Ping()
        {

        }
		private float damage;
		private bool removedColor;
		private float currentColorValue;
		private HealthHandler health;
		private DataHandler data;
		private UnitColorHandler colorHandler;
		private Unit unit;

		public float force = 30000;
        public void Update()
        {
			// Without a unit found in Awake, the effect stays and does nothing.
			if (!data)
			{
				return;
			}
			// Damage is 20% of current health, dealt through both DealDamage and TakeDamage. At
			// 500 health and a multiplier of 1, each call takes 100.
			damage = data.health * 0.2f;
			unit.DealDamage(damage * damageMultiplier);
			health.TakeDamage(damage* damageMultiplier, Vector3.zero);
			ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/GhostScreamLift", 1.5f, unit.data.mainRig.position);
			// The upward push is added once per rig, all to the main rig, so its size grows with
			// the rig count.
			for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
            {
				this.unit.data.mainRig.AddForce(Vector3.up * Time.deltaTime * force);
            }
			Destroy(base.gameObject);
		}
		

	
	}
}
