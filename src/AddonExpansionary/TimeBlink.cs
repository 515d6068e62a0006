/*
 * On each attack hit, spawns a crescent explosion at the wielder's main rig and starts a
 * coroutine. After delay seconds the coroutine calls BlinkEffect.Blink toward the hit rigidbody,
 * then spawns a second explosion and plays a sound at the wielder's main rig. Start caches the
 * weapon that DoEffect and the coroutine read.
 */
using Landfall.TABS;
using SLMA;
using System.Collections;
using UnityEngine;

namespace AddonExpansionary
{
    public class TimeBlink : AttackEffect
    {
        private MeleeWeapon weapon;
        private ParticlePlayer m_particlePlayer;
        private void Awake() => this.m_particlePlayer = ServiceLocator.GetService<ParticlePlayer>();

        public float delay;
        /// <summary>
        /// The MeleeWeapon must be on this same object.
        /// </summary>
        private void Start() => this.weapon = base.GetComponent<MeleeWeapon>();

        private IEnumerator Go(Rigidbody target)
        {
            // The main rig position is read again after the wait and the blink, so the second
            // explosion follows wherever the wielder ends up.
            yield return new WaitForSeconds(this.delay);
            BlinkEffect.Blink(this.weapon.connectedData, target, this.weapon);
            TeamHolder.AddTeamHolder(Object.Instantiate((GameObject)SLMALoader.SDic["explosions"]["E_CrescentExplosion"], this.weapon.connectedData.mainRig.position, Quaternion.identity), this.gameObject);
            ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/GhostScreamLift", 1, this.weapon.connectedData.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 1);
            yield break;
        }

        public override void DoEffect(Rigidbody target, Vector3 targetDir)
        {
            // Without connected unit data, nothing happens and no coroutine starts.
            if (!this.weapon.connectedData) return;
            TeamHolder.AddTeamHolder(Object.Instantiate((GameObject)SLMALoader.SDic["explosions"]["E_CrescentExplosion"], this.weapon.connectedData.mainRig.position, Quaternion.identity), this.gameObject);
            this.StartCoroutine(Go(target));    
        }

    }
}
