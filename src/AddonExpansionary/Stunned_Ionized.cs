/*
 * Knocks a unit back, holds it spinning in the air, then drops it. DoEffect jitters the stun and
 * force values and caches the unit's bodies, main rig and health handler, then calls Ping. Ping
 * restarts DoStun and rewinds currentTime for the colour tint in Update.
 */
using System;
using System.Collections;
using Landfall.TABS;
using SLMA;
using UnityEngine;
using Landfall.TABS.AI.Systems;
using Unity.Entities;

namespace AddonExpansionary
{
    public class Stunned_Ionized : UnitEffectBase
    {

		
		public Material material;
		public float stunTime = 0.5f;
		public float damage = 50f;
		public float force;
		public float forceUp;
		public float scalingForce;
		public UnitColorInstance unitColorInstance;
		public Gradient gradient;
		public AnimationCurve colorCurve;
		private float currentColorValue;
		private float currentTime = 1f;
		private float speed = 1;
		private Rigidbody[] rigs;
		private Rigidbody mainRig;
		private HealthHandler health;
		private UnitColorHandler colorHandler;

		public override void DoEffect()
		{
			speed *= UnityEngine.Random.Range(0.85f, 1.5f);
			stunTime *= UnityEngine.Random.Range(0.85f, 1.5f);
			force *= UnityEngine.Random.Range(0.5f, 3f);
			forceUp *= UnityEngine.Random.Range(0.5f, 3f);
			scalingForce *= UnityEngine.Random.Range(0.5f, 3f);
			colorHandler = base.transform.root.GetComponentInChildren<UnitColorHandler>();
			rigs = base.transform.root.GetComponentsInChildren<Rigidbody>();
			mainRig = base.transform.root.GetComponent<Unit>().data.mainRig;
			health = base.transform.root.GetComponent<Unit>().data.healthHandler;
			Ping();
		}

		public override void Ping()
		{
			base.StopAllCoroutines();
			base.StartCoroutine(this.DoStun());
			this.currentTime = 0f;
		}

		private IEnumerator DoStun()
		{
			// Applies a velocity change forward and up, then an impulse. Each acts at a random
			// point within 0.3 units of the main rig, so the body also gets spin.
			this.mainRig.AddForceAtPosition(transform.forward * this.force + Vector3.up * this.forceUp, this.mainRig.position + UnityEngine.Random.insideUnitSphere * 0.3f, ForceMode.VelocityChange);
			this.mainRig.AddForceAtPosition(transform.forward * this.scalingForce, this.mainRig.position + UnityEngine.Random.insideUnitSphere * 0.3f, ForceMode.Impulse);
			this.health.TakeDamage(this.damage, transform.forward, null, 0);
			// Gravity handling stays off for the whole stun and is turned back on at the end of
			// DoStun. A Ping mid-stun restarts the coroutine, so it stays off until the new run
			// finishes.
			this.health.GetComponent<GravityHandler>().enabled = false;
			this.health.GetComponent<DataHandler>().fallTime = 0.5f;
			
			float time = 0f;
			// For stunTime seconds, each fixed step zeroes velocity, sets the same fixed spin,
			// disables gravity and sets every body to scale 1.5.
			while (time < this.stunTime)
			{
				time += Time.fixedDeltaTime;
				yield return new WaitForFixedUpdate();
				for (int i = 0; i < this.rigs.Length; i++)
				{
					this.rigs[i].velocity = new Vector3(0f, 0f, 0f);
					this.rigs[i].angularVelocity = new Vector3(2, -3, 2);
					this.rigs[i].useGravity = false;
					this.rigs[i].transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				}
			}
			float time2 = 0f;
			while (time2 < 1f)
			{
				time2 += Time.fixedDeltaTime; 
				yield return new WaitForFixedUpdate();
				for (int i = 0; i < this.rigs.Length; i++)
				{
					// Multiplying by time2 damps hardest early. With a 0.02 s fixed step, the
					// first step keeps 2% of the velocity and the last keeps nearly all of it.
					this.rigs[i].velocity *= time2;
					this.rigs[i].angularVelocity *= time2;
					this.rigs[i].transform.localScale = new Vector3(0.35f, 0.35f, 0.35f);
				}
			}
			for (int i = 0; i < this.rigs.Length; i++)
			{
				this.rigs[i].useGravity = true;
				// Bodies end at scale 0.8 whatever their scale was before the stun.
				this.rigs[i].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			}
			this.health.GetComponent<GravityHandler>().enabled = true;
			this.mainRig.velocity = new Vector3(0f, -0.1f, 0f);
			yield break;
		}

		private void Update()
		{
			this.currentTime += (Time.deltaTime * this.speed);
			this.currentColorValue = Mathf.Lerp(this.currentColorValue, this.colorCurve.Evaluate(this.currentTime), Time.deltaTime * 5f);
			if (colorHandler)
			{
				if (currentTime < 0.35f)
				{
					unitColorInstance.color = this.gradient.Evaluate(this.currentTime);
					this.colorHandler.SetColor(this.unitColorInstance, this.colorCurve.Evaluate(this.currentTime));
					// The material is reapplied on every frame of the tint window, not just once.
					this.colorHandler.SetMaterial(this.material);
				}
			}
		}
	}
}
