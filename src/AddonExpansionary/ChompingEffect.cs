/*
 * Applies a bite to the unit it sits on: a forward knock, fixed damage and added drag. When the
 * unit is at or below a fifth of its health, every rigidbody is slowed further and its leg parts
 * collapse. DoEffect randomizes the strength, caches the unit's parts and calls Ping. Ping replays
 * the particles at the main rig and restarts DoStun. DoStun has no wait, so all its work happens
 * inside the StartCoroutine call.
 */
using Landfall.TABS;
using System;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace AddonExpansionary
{
    public class ChompingEffect : UnitEffectBase
    {
        public float force;
        public float scalingForce;
        public float damage = 5;
        private Rigidbody[] rigs;
        private Rigidbody mainRig;
        private HealthHandler health;
        private UnitColorHandler colorHandler;

        ParticleSystem[] part;
        public override void DoEffect()
        {
            // Each call multiplies the current values again, so repeated DoEffect calls compound.
            // For example, a force of 10 becomes anywhere from 5 to 30 on the first call.
            speed *= UnityEngine.Random.Range(0.85f, 1.5f);
            force *= UnityEngine.Random.Range(0.5f, 3f);
            scalingForce *= UnityEngine.Random.Range(0.5f, 3f);
            this.colorHandler = this.transform.root.GetComponentInChildren<UnitColorHandler>();
            this.part = this.GetComponentsInChildren<ParticleSystem>();
            this.rigs = this.transform.root.GetComponentsInChildren<Rigidbody>();
            this.mainRig = this.transform.root.GetComponent<Landfall.TABS.Unit>().data.mainRig;
            this.health = this.transform.root.GetComponent<Landfall.TABS.Unit>().data.healthHandler;
            this.Ping();
        }

        public override void Ping()
        {
            for (int i = 0; i < this.part.Length; i++)
            {
                this.part[i].transform.position = this.mainRig.transform.position;
                this.part[i].Play();
            }
            // Stopping running coroutines before starting DoStun keeps only one stun active on
            // this component.
            this.StopAllCoroutines();
            this.StartCoroutine(this.DoStun());
            this.currentTime = 0f;
        }

        private IEnumerator DoStun()
        {
            // The impulse point is jittered within 0.3 of the main rig's position, which adds some
            // spin. The extra Vector3.up adds one unit of upward impulse.
            this.mainRig.AddForceAtPosition(this.transform.forward * this.force + Vector3.up, this.mainRig.position + UnityEngine.Random.insideUnitSphere * 0.3f, ForceMode.Impulse);
            this.health.TakeDamage(this.damage, this.transform.forward, null, default(DamageType));

            // The threshold is 20% of max health, checked after this hit. With maxHealth 100, it
            // triggers at health 20 or less.
            if (this.transform.root.GetComponent<Unit>().data.health <= this.transform.root.GetComponent<Unit>().data.maxHealth * 0.2f)
            {
                for (int i = 0; i < this.rigs.Length; i++)
                {
                    // The sound plays once per rigidbody, so a unit with 15 rigs plays it 15 times
                    // in the same frame.
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Asia Hits/Katana", 2f, this.mainRig.transform.position, SoundEffectVariations.MaterialType.Metal, this.gameObject.transform, 1f);
                    this.rigs[i].drag += 2f;
                    this.rigs[i].velocity += Vector3.up * 2f;
                    if (this.rigs[i].gameObject.name.Contains("Knee") || this.rigs[i].gameObject.name.Contains("Leg"))
                    {
                        // Parts whose names contain Knee or Leg are scaled to zero.
                        this.rigs[i].transform.localScale = new Vector3(0f, 0f, 0f);
                    }
                }
            }

            // This is applied on every bite regardless of health. If the main rig is among rigs,
            // the low-health branch has already added the same drag and lift to it once.
            this.mainRig.drag += 2f;
            this.mainRig.velocity += Vector3.up * 2f;

            yield break;
        }
        private float currentTime = 1f;
        private float speed = 1f;
        private void Start()
        {
        }
    }
}
