/*
 * Grows the melee weapon toward becomeMultiplier times its starting scale while it swings and
 * shrinks it back afterwards. A sound plays on each frame the scale changes.
 */
using UnityEngine;
using static Landfall.TABC.CodeAnimation;

namespace AddonExpansionary
{
    public class SwingEnlarge : MonoBehaviour
    {
        public MeleeWeapon meleeWeapon;

        public float becomeMultiplier = 3;
        private Vector3 originalSize;
        private Vector3 becomeSize;
        public float transformSpeed = 10;
        public void Start()
        {
            // Replaces any value set on the field with the first MeleeWeapon found at or below
            // this object.
            this.meleeWeapon = this.GetComponentInChildren<MeleeWeapon>();
            this.originalSize = base.gameObject.transform.localScale;
            // Both target sizes come from this object's scale but are applied to the weapon's
            // transform.
            this.becomeSize = this.originalSize * this.becomeMultiplier;
        }

        public void Update()
        {
            if (this.meleeWeapon.isSwinging == true && this.meleeWeapon.gameObject.transform.localScale != becomeSize)
            {
                // MoveTowards limits the change of the whole scale vector. From (1,1,1) to (3,3,3)
                // is about 3.46, so at transformSpeed 10 the change takes about 0.35 s.
                this.meleeWeapon.gameObject.transform.localScale = Vector3.MoveTowards(this.meleeWeapon.gameObject.transform.localScale, this.becomeSize, this.transformSpeed * Time.deltaTime);
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/Log", 1f, this.meleeWeapon.gameObject.transform.position, default(SoundEffectVariations.MaterialType), null, 0.75f);
            }
            else
            {
                if (!this.meleeWeapon.isSwinging && this.meleeWeapon.gameObject.transform.localScale != originalSize)
                {
                    this.meleeWeapon.gameObject.transform.localScale = Vector3.MoveTowards(this.meleeWeapon.gameObject.transform.localScale, this.originalSize, this.transformSpeed * Time.deltaTime);
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/CactusPoof", 1f, this.meleeWeapon.gameObject.transform.position, default(SoundEffectVariations.MaterialType), null, 1.35f);
                }
            }
        }


    }
}
