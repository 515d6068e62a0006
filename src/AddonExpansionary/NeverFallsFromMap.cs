/*
 * Lifts a unit back up when its main rig drops below yLevelMin. It adds upward force and plays a
 * sound on every frame the rig stays below.
 */
using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary
{
    public class NeverFallsFromMap : MonoBehaviour
    {
        public float upwardForce = 500f;
        public float yLevelMin = -5f;
        private Unit unit;
        private Vector3 unitPos;
        public void Start()
        {
            // GetComponent on the root means the Unit must sit on the root object itself.
            this.unit = base.gameObject.transform.root.GetComponent<Unit>();
        }

        public void Update()
        {
            this.unitPos = this.unit.data.mainRig.position;
            if (this.unitPos.y < this.yLevelMin)
            {
                // The loop runs once per rig, so the main rig gets the force again on every pass
                // and the sound starts once per rig per frame.
                for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
                {
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/FanBlow", 5f, this.unitPos, SoundEffectVariations.MaterialType.Default, null, 1f);
                    this.unit.data.mainRig.AddForce(Vector3.up * this.upwardForce * Time.deltaTime);
                    this.unit.data.allRigs.AllRigs[i].AddForce(Vector3.up * this.upwardForce * Time.deltaTime);
                }
            }
        }
    }
}
