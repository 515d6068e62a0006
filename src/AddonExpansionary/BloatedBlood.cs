/*
 * Every 12 seconds, heals the unit by a quarter of the health it has lost since start, and plays a
 * sound when it does. Start records the starting health from the root's DataHandler; Update counts
 * time and rereads the current health on each tick.
 */
using UnityEngine;
using Landfall.TABS;

namespace AddonExpansionary
{
    public class BloatedBlood : MonoBehaviour
    {
        public float pitch = 1f;
        public float volume = 1.5f;
        public string soundIndication = "Halloween Hits/VampireBiter";
        private Unit unit;
        private float curHealth;
        private float originHealth;
        private float healthHealAmmount;
        private float curTime;

        public void Start()
        {
            unit = gameObject.transform.root.GetComponent<Unit>();
            originHealth = unit.gameObject.GetComponentInChildren<DataHandler>().health;
            curHealth = originHealth;
        }
        public void Update()
        {
            if (curTime < 12f)
                curTime += 1f * Time.deltaTime;

            if (curTime >= 12f)
            {
                curTime = 0f;
                curHealth = unit.gameObject.GetComponentInChildren<DataHandler>().health;
                if(originHealth > curHealth)
                {
                    // For example, with a starting health of 500 and a current health of 300, the
                    // heal is 50.
                    healthHealAmmount = (originHealth - curHealth) * 0.25f;
                    unit.gameObject.GetComponentInChildren<DataHandler>().health += healthHealAmmount;
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect(soundIndication, volume, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, gameObject.transform, pitch);
                }
                if(originHealth < curHealth)
                    curHealth = originHealth;

            }
        }
    }
}
