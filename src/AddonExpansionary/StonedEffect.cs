/*
 * Damages a unit and, after a delay, may turn it to stone and kill it. DoEffect jitters the timing
 * and force values, caches the unit's parts and calls Ping. Ping replays the particles at the main
 * rig, restarts DoStun and rewinds currentTime so Update replays the colour tint.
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
	public class StonedEffect : UnitEffectBase
	{
		public float healthmin = 50;
		public float healthmax = 500;
		public UnitColorInstance color;

		private RigidbodyHolder rigHolder;
		private DataHandler data;
		private UnitColorHandler colorHandler;
		public float stunDelay;
		public float stunTime;
		public float damage;
		public float force;
		public float forceUp;
		public float scalingForce;
		public Gradient gradient;
		public AnimationCurve colorCurve;
		private float currentColorValue;
		private float currentTime;
		private Rigidbody[] rigs;
		private Rigidbody mainRig;
		private HealthHandler health;
		private ParticleSystem[] part;
		private float speed;

		public UnitColorInstance colorInst;
		public Color coloroverlay;
		public Material material;

		public StonedEffect()
		{
			this.coloroverlay = new Color(0.5f, 0.5f, 0.5f);
			stunTime = 0.5f;
			this.damage = 100f;
			// Starting at 1 keeps Update's tint off until Ping rewinds it to 0, because the tint
			// only runs below 0.35.
			this.currentTime = 1f;
			this.speed = 1;
		}

		public override void DoEffect()
		{

			// Each DoEffect multiplies the stored values again, so the jitter compounds if it runs
			// more than once.
			speed *= UnityEngine.Random.Range(0.85f, 1.5f);
			stunTime *= UnityEngine.Random.Range(0.85f, 1.5f);
			stunDelay *= UnityEngine.Random.Range(0.85f, 1.5f);
			force *= UnityEngine.Random.Range(0.5f, 3f);
			forceUp *= UnityEngine.Random.Range(0.5f, 3f);
			scalingForce *= UnityEngine.Random.Range(0.5f, 3f);

			colorHandler = base.transform.root.GetComponentInChildren<UnitColorHandler>();
			part = GetComponentsInChildren<ParticleSystem>();
			rigs = base.transform.root.GetComponentsInChildren<Rigidbody>();
			mainRig = base.transform.root.GetComponent<Unit>().data.mainRig;
			health = base.transform.root.GetComponent<Unit>().data.healthHandler;
			rigHolder = transform.root.GetComponentInChildren<RigidbodyHolder>();
			data = rigHolder.GetComponent<DataHandler>();
			Ping();
		}

		public override void Ping()
		{
			for(int i = 0; i < part.Length; i++)
			{
				part[i].transform.position = mainRig.transform.position;
				part[i].Play();
			}
			base.StopAllCoroutines();
			base.StartCoroutine(this.DoStun());
			this.currentTime = 0f;
		}

		private void Update()
		{
			this.currentTime += (Time.deltaTime * this.speed);
			// The tint follows gradient and colorCurve only while scaled time is under 0.35. With
			// speed 1.2 that lasts about 0.29 s after Ping.
			this.currentColorValue = Mathf.Lerp(this.currentColorValue, this.colorCurve.Evaluate(this.currentTime), Time.deltaTime * 5f);
			if (colorHandler)
			{
      	        if (currentTime < 0.35f)
				{
					color.color = this.gradient.Evaluate(this.currentTime);
					this.colorHandler.SetColor(this.color, this.colorCurve.Evaluate(this.currentTime));
				}
			}
		}

		private IEnumerator DoStun()
		{
			this.health.TakeDamage(this.damage, transform.forward, null, 0);
			yield return new WaitForSeconds(stunDelay);
			// Petrifying needs two things: the unit's health, read after the damage, at or below
			// healthmax, and a 0–100 roll at or above healthmin. With healthmin 50 that is a
			// one-in-two chance.
			float matchhealth = UnityEngine.Random.Range(0f, 100f);
			if(transform.root.GetComponent<Unit>().data.health <= healthmax && matchhealth >= healthmin)
            {
				for (int i = 0; i < this.rigs.Length; i++)
				{
					// Kinematic bodies freeze the current pose. The SinkOnDeath settings below are
					// applied before Die is called.
					this.rigs[i].isKinematic = true;
				}
				this.health.gameObject.AddComponent<SinkOnDeath>().moveMultiplier = 1f;
				this.health.gameObject.GetComponentInChildren<SinkOnDeath>().time = 2;
				this.health.gameObject.GetComponentInChildren<SinkOnDeath>().scale = true;
				this.health.gameObject.GetComponentInChildren<SinkOnDeath>().secUntilScale = 2;
				if (colorHandler)
                {
					colorInst.color = coloroverlay;
					colorHandler.SetColor(colorInst, 2);
					colorHandler.SetMaterial(material);
                }
				this.data.healthHandler.Die();
				// Removes the effect itself once the unit is killed.
				Destroy(this.gameObject);
			}
			yield break;
		}

		void Start()
		{
		}
	}
}
