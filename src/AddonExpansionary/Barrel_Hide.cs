/*
 * Hides a unit while its target is within 2 units, then brings it back, in a cycle timed by
 * counter. While close and not done, each frame adds elapsed time to counter, freezes and shrinks
 * the rigs, grants immunity and pauses attacks. Once counter reaches 4, done is set: the rigs are
 * unfrozen and rescaled, and counter drains at half speed. When it reaches 0, done clears. A full
 * hide therefore lasts up to 4 seconds of closeness, and the recovery lasts 8 seconds.
 */
using UnityEngine;
using Landfall.TABS;

namespace AddonExpansionary
{
    public class Barrel_Hide : MonoBehaviour
    {
        private Unit unit;
        private float counter = 0;
        private bool done;

        public void Start()
        {
            this.unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
        }

        public void Update()
        {
            Rigidbody[] allRigs = this.unit.data.allRigs.AllRigs;
            // These two checks form the cycle: done clears only at 0 or below and is set only at 4
            // or above, so it keeps its value in between.
            if (counter <= 0f) done = false;
            if (counter >= 4f) done = true;
            if (unit.data.distanceToTarget <= 2f && !done)
            {
                counter += Time.deltaTime;
                // Immunity and the attack pause are renewed every hiding frame, so they outlast
                // the hide by up to a second.
                unit.data.immunityForSeconds = 1f;
                unit.data.weaponHandler.StopAttacksFor(0.5f);
                for (int i = 0; i < allRigs.Length; i++)
                {
                    // Only rigs that are not yet kinematic are changed, so each rig plays the
                    // removal sound once per hide, not once every frame.
                    if(!allRigs[i].isKinematic)
                    {
                        allRigs[i].isKinematic = true;
                        allRigs[i].gameObject.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("UI/Unit Removed", 1.6f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 1f);
                    }
                }
                MeshCollider[] meshRenderers = unit.data.torso.gameObject.GetComponentsInChildren<MeshCollider>();
                for (int i = 0; i < meshRenderers.Length; i++)
                {
                    meshRenderers[i].convex = true;
                    // Each torso mesh collider is made convex and its parent scaled by 10; the
                    // done branch reverses both.
                    meshRenderers[i].gameObject.transform.parent.gameObject.transform.localScale = new Vector3(10f, 10f, 10f);
                }
            }
            if(done)
            {
                counter -= Time.deltaTime / 2.0f;
                unit.data.allRigs.setKinematic = false;
                for (int i = 0; i < allRigs.Length; i++)
                {
                    if (allRigs[i].isKinematic)
                    {
                        allRigs[i].isKinematic = false;
                        allRigs[i].gameObject.transform.localScale = new Vector3(1f, 1f, 1f); 
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("UI/Unit Placed", 1.6f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 1f);
                    }
                }
                MeshCollider[] meshRenderers = unit.data.torso.gameObject.GetComponentsInChildren<MeshCollider>();
                for (int i = 0; i < meshRenderers.Length; i++)
                {
                    meshRenderers[i].convex = false;
                    meshRenderers[i].gameObject.transform.parent.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                } 
            }
        }
    }
}
