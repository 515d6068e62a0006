/*
 * A unit effect that pulses every half second for timeMax seconds. Each pulse plays a poof sound,
 * damages the root unit, pushes its main rig down, randomly rescales its rigs and tints it. Awake
 * fetches the unit and its DataHandler, HealthHandler and UnitColorHandler from the root. DoEffect
 * only calls the empty Ping, so all the timing lives in Update. Once time reaches timeMax, the
 * effect object destroys itself.
 */
using UnityEngine;
using Landfall.TABS;
using AddonExpansionary;

namespace AddonExpansionary
{
    public class BioChemicalEffectBase : UnitEffectBase
    {
        public UnitColorInstance color;
        public float damage = 1;
        public float force = 30;
        public float timeMax = 10;
        private float currentColorValue;
        private HealthHandler health;
        private DataHandler data;
        private UnitColorHandler colorHandler;
        private Unit unit = null;
        public float counter = 0;
        private float time;

        private void Awake()
        {
            this.unit = base.transform.root.GetComponent<Unit>();
            if(unit)
            {
                this.data = unit.GetComponentInChildren<DataHandler>();
                this.health = unit.GetComponentInChildren<HealthHandler>();
                this.colorHandler = base.transform.root.GetComponentInChildren<UnitColorHandler>();
            }
        }
        public override void DoEffect()
        {
            this.Ping();
        }
        public override void Ping()
        {
        }
        public void Update()
        {
            counter += Time.deltaTime;
            time += Time.deltaTime;
            // With timeMax 10, this gives about 20 pulses, one each time counter passes 0.5.
            if (time <= timeMax)
            {
                if(counter >= .5f)
                {
                    counter = 0;
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/CactusPoof", 1f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, gameObject.transform, 1f);
                    // The sound plays before this check, so it is heard even when there is no
                    // DataHandler.
                    if (!data)
                        return;
                    if(unit)
                    {
                        // Damage goes through both unit.DealDamage and HealthHandler.TakeDamage,
                        // each scaled by the inherited damageMultiplier.
                        unit.DealDamage(damage * damageMultiplier);
                        this.health.TakeDamage(damage * this.damageMultiplier, Vector3.zero, null, DamageType.Default);
                        // The loop runs once per rig; each pass pushes the main rig and scales one
                        // randomly chosen rig by 0.9 to 1.1, so the same rig can be scaled more
                        // than once.
                        for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
                        {
                            unit.data.mainRig.AddForce(Vector3.down * force * Time.deltaTime, ForceMode.Force);
                            unit.data.allRigs.AllRigs[UnityEngine.Random.Range(0, unit.data.allRigs.AllRigs.Length)].transform.localScale *= UnityEngine.Random.Range(0.9f, 1.1f);
                        }

                        if (colorHandler)
                        {
                            // The tint grows stronger as health falls: health 400 gives 0.5,
                            // health 100 gives 2 clamped to 1, and health 800 gives 0.25 raised to
                            // 0.35.
                            float num = Mathf.Clamp(200f / this.data.health, 0.35f, 1f);
                            this.colorHandler.SetColor(this.color, num);
                        }
                    }
                }
            }
            if (time >= timeMax)
                Destroy(base.gameObject);
        }
    }
}
