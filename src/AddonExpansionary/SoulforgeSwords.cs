/*
 * Keeps floating swords, one per ShootPosition child, that trail their anchor points and are
 * thrown at the unit's target. Start spawns the swords and gives their renderers to the unit.
 * Update counts attack time, picks the sword whose anchor best faces the target, and pulls each
 * sword toward its anchor. Attack starts DoAttack for the chosen sword and puts a new sword in its
 * slot. When the unit dies, every held sword is thrown once at the unit's own main rig and updates
 * stop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Landfall.TABS;
using Unity.Entities;
using Landfall.TABS.AI.Systems;
using static Landfall.TABC.CodeAnimation;
using UnityEngine;
using UnityEngine.Events;

namespace AddonExpansionary
{
	public class SoulforgeSwords : MonoBehaviour
	{
		public event AttackedEventHandler Attacked;

		public delegate void AttackedEventHandler(Rigidbody target, int useAttackID);
		public UnityEvent shootEvent;
		private ShootPosition[] swordPoints;
		public GameObject sourceSword;
		public float followSpeed = 1;
		/// <summary>
		/// Matches swordPoints by index: the sword at index i follows point i. Update and Attack
		/// both rely on this.
		/// </summary>
		private List<SoulforgeSword> swords = new List<SoulforgeSword>();
		public float throwSpeed = 100;
		public AnimationCurve throwCurve;
		private float counter;
		private float attackspeedMulti = 1;
		private DataHandler data;
		/// <summary>
		/// Set once the unit is dead and its swords are thrown. After that, Update returns at once
		/// and Attack no longer replaces swords.
		/// </summary>
		private bool done;
		public float attackRate;
		private int attackID;
		void Awake()
		{
			this.swordPoints = this.GetComponentsInChildren<ShootPosition>();
		}

		void Start()
		{
			this.data = base.transform.root.GetComponentInChildren<DataHandler>();
			List<Renderer> extraRends = new List<Renderer>();
			for (int i = 0; i < this.swordPoints.Length; i++)
			{
				// Spawned two units above the anchor, so the follow velocity in Update pulls it
				// down into place.
				SoulforgeSword sword = this.CreateNewSword(this.swordPoints[i].transform.position + Vector3.up * 2, this.swordPoints[i].transform.rotation);

				Renderer[] rends = sword.gameObject.GetComponentsInChildren<Renderer>();
				if (rends != null && rends.Length != 0)
				{
					extraRends.AddRange(rends);
				}

				this.swords.Add(sword);
			}
			if (data != null && data.unit != null)
			{
				data.unit.AddRenderersToShowHide(extraRends.ToArray(), data.unit.IsSpawnedInBlindPlacement);
			}
		}

		void Update()
		{
			if (this.done)
			{ return; }
			// Done is set before the loop, so each Attack here throws the sword at slot i and
			// leaves that slot unreplaced.
			if (this.data && this.data.Dead)
			{
				this.done = true;
				for (int i = 0; i < this.swords.Count; i++)
				{
					this.attackID = i;
					this.Attack(data.mainRig, attackID);
				}
			}

			float deltaTime = Mathf.Clamp(Time.deltaTime, 0f, 0.02F);
			if (this.data.weaponHandler)
			{ this.attackspeedMulti = this.data.weaponHandler.attackSpeedMultiplier; }


			
			bool controlsLocally = this.data.unit == null || !this.data.unit.IsRemotelyControlled;
			// Scaled by the weapon's attack speed: attackRate 2 with a multiplier of 1.5 passes
			// the threshold after about 1.33 s. Out of range the counter keeps growing, so the
			// throw comes on the first frame the target is within 30 units.
			this.counter += Time.deltaTime * this.attackspeedMulti;
			if (controlsLocally && this.data.targetMainRig && this.counter > this.attackRate)
			{
				// Chooses the anchor whose offset from this transform has the smallest angle to
				// the target direction, among swords older than 1.5 s. If no sword qualifies,
				// attackID keeps its previous value.
				float bestAngle = 999f;
				for (int i = 0; i < this.swordPoints.Length; i++)
				{
					float angle = Vector3.Angle(this.data.targetMainRig.position - base.transform.position, this.swordPoints[i].gameObject.transform.position - base.transform.position);
					if (angle < bestAngle && this.swords[i].sinceSpawn > 1.5f)
					{
						bestAngle = angle;
						this.attackID = i;
					}
				}
				if (this.data.targetMainRig && this.data.distanceToTarget < 30)
				{
					this.Attack(this.data.targetMainRig, this.attackID);
				}
			}




			for (int i = 0; i < this.swords.Count; i++)
			{
				if (this.swords[i].gameObject != null)
				{
					this.swords[i].sinceSpawn += deltaTime;
					this.swords[i].move.velocity = (this.swordPoints[i].transform.position - this.swords[i].gameObject.transform.position)*this.followSpeed;
					this.swords[i].gameObject.transform.rotation = Quaternion.LookRotation(Vector3.up, this.swordPoints[i].transform.position - transform.position);
				}
			}

		}

		public void Attack(Rigidbody target, int useAttackID)
		{
			this.counter = 0;
			// An index outside the list falls back to a random sword. Integer Random.Range
			// excludes the upper bound.
			if (useAttackID < 0 || useAttackID >= this.swords.Count)
			{
				useAttackID = UnityEngine.Random.Range(0, this.swords.Count);
			}
			SoulforgeSword sword = this.swords[useAttackID];
			if (sword == null)
			{
				return;
			}
			StartCoroutine(this.DoAttack(sword, target));
			shootEvent.Invoke();
			if (this.done == false)
			{
				// The thrown sword leaves the list and a new one takes its slot at the anchor.
				// After death the thrown sword is instead allowed to hit teammates.
				this.swords[useAttackID] = this.CreateNewSword(this.swordPoints[useAttackID].gameObject.transform.position, this.swordPoints[useAttackID].gameObject.transform.rotation);
			}
			else
			{ sword.gameObject.GetComponent<ProjectileHit>().ignoreTeamMates = false; }
			if (this.Attacked != null)
			{
				this.Attacked(target, useAttackID);
			}
		}

		/// <summary>
		/// Only swords still in the list are destroyed. Thrown swords were already replaced there,
		/// and stopping coroutines ends their steering.
		/// </summary>
		void OnDestroy()
		{
			base.StopAllCoroutines();
			for (int i = 0; i < this.swords.Count; i++)
			{
				Destroy(this.swords[i].gameObject);
				this.swords[i].gameObject = null;
			}
		}

		IEnumerator DoAttack(SoulforgeSword attackSword, Rigidbody targ)
		{
			if (attackSword.gameObject)
			{
				float counter = 0;
				float time = throwCurve.keys[throwCurve.keys.Length - 1].time;
				ProjectileStick stick = attackSword.gameObject.GetComponent<ProjectileStick>();
				attackSword.gameObject.GetComponent<RaycastTrail>().enabled = true;
				while (counter < time && (stick == null || stick.stuck == false))
				{
					if (attackSword.gameObject == null || targ == null)
					{ yield break; }

				float deltaTime = Mathf.Clamp(Time.deltaTime, 0f, 0.02F);
				counter += Time.deltaTime;
				// Steers velocity toward the target at throwSpeed times the curve value. With
				// deltaTime capped at 0.02, the blend factor is at most 0.16 per frame.
				attackSword.move.velocity = Vector3.Lerp(attackSword.move.velocity, (targ.position- attackSword.gameObject.transform.position).normalized * throwSpeed * throwCurve.Evaluate(counter), deltaTime*8);

				attackSword.gameObject.transform.rotation = Quaternion.Lerp(attackSword.gameObject.transform.rotation, Quaternion.LookRotation(targ.position - attackSword.gameObject.transform.position, Vector3.up), deltaTime * 7);
					yield return null;
				}
				counter = 0;
				while (counter < 0.5f && (stick == null || stick.stuck == false))
				{

				float deltaTime = Mathf.Clamp(Time.deltaTime, 0f, 0.02F);
				counter += Time.deltaTime;
				if (attackSword.gameObject != null)
				{
						attackSword.gameObject.transform.rotation = Quaternion.Lerp(attackSword.gameObject.transform.rotation, Quaternion.LookRotation(attackSword.move.velocity, Vector3.up), deltaTime*15);
				}
				yield return null;
				}
			}
			yield break;
		}

		private SoulforgeSword CreateNewSword(Vector3 pos, Quaternion rot)
		{
			// Needs data, which is why Start assigns it before creating swords. Each sword takes
			// the owner's team and the current attack speed for its animation.
			SoulforgeSword tempSword = new SoulforgeSword() { gameObject =  Instantiate(sourceSword, pos, rot) };
			tempSword.move = tempSword.gameObject.GetComponent<MoveTransform>();
			tempSword.gameObject.FetchComponent<TeamHolder>().team = data.team;
			tempSword.gameObject.GetComponentInChildren<Landfall.TABC.CodeAnimation>().speedMultiplier = attackspeedMulti;
			return tempSword;
		}
	}
}
