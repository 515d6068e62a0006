/*
 * Turns on the mesh colliders under objectToFollow during a melee swing and turns them off when a
 * delay after the swing runs out. While swinging, every 0.25 s it also plays a hit sound and
 * spawns objectToSpawn on the unit's team at each collider.
 */
using System;
using UnityEngine;
using static Landfall.TABC.CodeAnimation;

namespace AddonExpansionary
{
    public class SwingEnableCollision : MonoBehaviour
    {
        public GameObject objectToFollow;
        private MeleeWeapon meleeWeapon;
        private float delay = 0;
        public GameObject objectToSpawn;
        private float counter;
        private Landfall.TABS.Unit unit;

        public void Start()
        {
            this.meleeWeapon = this.GetComponentInChildren<MeleeWeapon>();
            this.unit = base.gameObject.transform.root.GetComponentInChildren<Landfall.TABS.Unit>();
        }

        public void Update()
        {
            if (this.meleeWeapon.isSwinging == true)
            {
                // Refreshed on every swinging frame, so the off delay counts from the end of the
                // swing. An internalCooldown of 3 keeps the colliders on for 2 s afterwards.
                this.delay = this.meleeWeapon.internalCooldown / 1.5f;
                this.counter += Time.deltaTime;
                if (this.counter >= 0.25f)
                {
                    MeshCollider[] cs = this.objectToFollow.GetComponentsInChildren<MeshCollider>();
                    for (int i = 0; i < cs.Length; i++)
                    {
                        cs[i].enabled = true;
                        ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Farmer Hits/Pitchfork", 2f, cs[i].gameObject.transform.position, default(SoundEffectVariations.MaterialType), base.gameObject.transform, 1f);
                        Landfall.TABS.TeamHolder.AddTeamHolder(UnityEngine.Object.Instantiate(this.objectToSpawn, cs[i].gameObject.transform.position, Quaternion.identity), this.unit.gameObject);
                        // The counter is reset inside the loop, but the 0.25 s check ran before
                        // it, so every collider still gets its sound and spawn in this pass.
                        this.counter = 0;
                    }
                }
            }
            else
            {
                this.delay -= Time.deltaTime;
                if(this.delay <= 0)
                {
                    MeshCollider[] cs = this.objectToFollow.GetComponentsInChildren<MeshCollider>();
                    for (int i = 0; i < cs.Length; i++)
                    { 
                        cs[i].enabled = false;
                    }
                }
            }
        }
    }
}
