/*
 * Pushes a unit back up whenever its main rig drops more than 5 units below the height of its
 * ParticleTeamColor object at start. That threshold is fixed once in Start, and the push is scaled
 * by the blueprint's mass multiplier.
 */
using Landfall.TABS;
using Landfall.TABS.GameState;
using HarmonyLib;
using Expansionary;
using UnityEngine;

namespace AddonExpansionary
{
    public class Unfalling : MonoBehaviour
    {
        private Unit unit;
        private Vector3 unitPos;
        private Vector3 lowDetection;
        public float upwardForce = 80000f;

        public void Start()
        {
            this.unit = this.gameObject.transform.root.GetComponentInChildren<Unit>();
            this.lowDetection = this.gameObject.GetComponentInChildren<ParticleTeamColor>().gameObject.transform.position + Vector3.down * 5f;
            // Heavier blueprints get proportionally more force: a mass multiplier of 1.5 raises
            // 80000 to 120000.
            this.upwardForce *= this.unit.unitBlueprint.massMultiplier;
        }

        public void Update()
        {
            this.unitPos = this.unit.data.mainRig.position;
            if (this.unitPos.y >= this.lowDetection.y)
                return;
            for (int index = 0; index < this.unit.data.allRigs.AllRigs.Length; ++index)
            {
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/FanBlow", 5f, this.unitPos, SoundEffectVariations.MaterialType.Mixed, null, 0.5f);
                // The force is not scaled by frame time, so it is applied in full every frame the
                // unit is below the line. The sound also plays once for each rig.
                this.unit.data.allRigs.AllRigs[index].AddForce(Vector3.up * this.upwardForce);
                // The fall timers are reset on every pass, so they stay at zero while the unit
                // remains below the line.
                this.unit.data.sinceGrounded = 0.0f;
                this.unit.data.fallTime = 0.0f;
                this.unit.data.cantFallForSeconds = 2f;
            }
        }
    }
}
