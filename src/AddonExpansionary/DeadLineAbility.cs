using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary
{
    public class DeadLineAbility: MonoBehaviour
    {
        public void Update()
        {
            // Only grows 1% per frame (at normal time scale) while the result stays within 1500 to 5000; below 1500 it
            // never starts.
            if (base.GetComponentInChildren<ProjectileHit>().damage * (1f + 0.01f * Time.timeScale) >= 1500f && base.GetComponentInChildren<ProjectileHit>().damage * (1f + 0.01f * Time.timeScale) <= 5000f)
                base.GetComponentInChildren<ProjectileHit>().damage = base.GetComponentInChildren<ProjectileHit>().damage * (1f + 0.01f * Time.timeScale);
        }
    }
}
