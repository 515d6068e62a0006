/*
 * Turns a unit into a darkened form once per battle, when 900 seconds of battle have passed or its
 * health falls to half of maximum. On that change it plays a sound, blackens every renderer, swaps
 * the team-colour materials and attaches a pooled cloud effect. Separately, while its added audio
 * source is playing and reports a time of exactly zero, it spawns scaled explosions at the head
 * every 0.2 seconds and shakes the screen. Start must run before Update, because it caches the
 * unit and creates the audio source.
 */
using System;
using Landfall.TABS;
using Landfall.TABS.GameState;
using UnityEngine;
using static Expansionary.UManager;
using SLMA.UPool;

namespace AddonExpansionary
{
	// Token: 0x02000010 RID: 16
	public class AbsoluteEclipseTransformationMechannic : GameStateListener
	{
		// Token: 0x0600002E RID: 46 RVA: 0x00002970 File Offset: 0x00000B70
		public void Start()
		{
			// Searches from the hierarchy root, so this component can sit on any child object of
			// the unit.
			this.unit = base.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
			this.audioSource = this.unit.data.torso.gameObject.AddComponent<AudioSource>();
		}

		// Token: 0x0600002F RID: 47 RVA: 0x000029C4 File Offset: 0x00000BC4
		public void Update()
		{
			// Pitch tracks time scale at half rate: time scale 1 gives 0.5, slow motion at 0.5
			// gives 0.25.
			this.audioSource.pitch = Time.timeScale * 0.5f;
			if (this.onBattle && !this.unit.data.Dead)
			{
				this.counter += Time.deltaTime;
				// Either trigger is enough; with maxHealth 1000 it fires at health 500 or below,
				// and transformed keeps it to once.
				if ((this.counter >= 900f || this.unit.data.health <= this.unit.data.maxHealth / 2f) && !this.transformed)
				{
					this.audioSource.PlayOneShot(Utility.LoadBundleAudioClip("Wretched_Sounds (1)"), 2f);
					foreach (Renderer component in this.unit.gameObject.GetComponentsInChildren<Renderer>())
					{
						Material[] blackMaterials = new Material[0];
						// Each material is copied with its colour set to black, and the copies
						// replace the renderer's array.
						foreach (Material original in component.materials)
						{
							Array.Resize<Material>(ref blackMaterials, blackMaterials.Length + 1);
							blackMaterials[blackMaterials.Length - 1] = new Material(original)
							{
								color = new Color(0f, 0f, 0f)
							};
						}
						component.materials = blackMaterials;
					}
					foreach (TeamColor teamColor in this.unit.gameObject.GetComponentsInChildren<TeamColor>())
					{
						// The replacement materials are applied right away by calling SetTeamColor
						// again for the unit's team.
						teamColor.redMaterial = this.redMat;
						teamColor.blueMaterial = this.blueMat;
						teamColor.SetTeamColor(this.unit.Team);
					}
					GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(MyPool.GetObject("Move_CloudyWeather"), this.unit.data.mainRig.transform.position, Quaternion.identity);
					// Parenting makes the effect follow the unit, and TeamHolder ties it to the
					// unit's team.
					gameObject.transform.SetParent(this.unit.gameObject.transform);
					TeamHolder.AddTeamHolder(gameObject, this.unit, this.unit.gameObject.GetComponentInChildren<TeamHolder>());
					this.transformed = true;
				}
			}
			// This block ignores the battle flag and death; it needs only the playing sound with a
			// time of exactly 0.
			if (this.audioSource.isPlaying && this.audioSource.time == 0.0)
			{
				this.spawnCounter += Time.deltaTime;
				// At 60 frames per second, one explosion comes about every 12 frames.
				if (this.spawnCounter >= 0.2f)
				{
					this.spawnCounter = 0f;
					GameObject blast = UnityEngine.Object.Instantiate<GameObject>(this.explosion, this.unit.data.head.position, Quaternion.identity, null);
					// Each blast is scaled by a random factor from 1 to 3.
					blast.transform.localScale *= UnityEngine.Random.Range(1f, 3f);
					foreach (Explosion explosion in blast.GetComponentsInChildren<Explosion>())
					{
						explosion.ignoreTeamMates = true;
					}
					TeamHolder.AddTeamHolder(blast, this.unit, this.unit.gameObject.GetComponentInChildren<TeamHolder>());
				}
				if (ScreenShake.Instance)
				{
					float x = UnityEngine.Random.Range(-2f, 2f);
					float y = UnityEngine.Random.Range(-2f, 2f);
					float z = UnityEngine.Random.Range(-2f, 2f);
					// Each axis is random in the range -2 to 2, times 100 and deltaTime, so the
					// force scales with frame time.
					ScreenShake.Instance.AddForce(new Vector3(x, y, z) * 100f * Time.deltaTime, base.transform.position);
				}
			}
		}

		// Token: 0x06000030 RID: 48 RVA: 0x00002006 File Offset: 0x00000206
		protected override void Awake()
		{
			base.Awake();
		}

		// Token: 0x06000031 RID: 49 RVA: 0x00002CC4 File Offset: 0x00000EC4
		public override void OnEnterBattleState()
		{
			// Nothing resets onBattle, since OnEnterPlacementState is empty.
			this.onBattle = true;
		}

		// Token: 0x06000032 RID: 50 RVA: 0x00002006 File Offset: 0x00000206
		public override void OnEnterPlacementState()
		{
		}

		// Token: 0x04000057 RID: 87
		private float spawnCounter;

		// Token: 0x04000058 RID: 88
		private Unit unit;

		// Token: 0x04000059 RID: 89
		public GameObject explosion;

		// Token: 0x0400005A RID: 90
		private float counter;

		// Token: 0x0400005B RID: 91
		private AudioSource audioSource;

		// Token: 0x0400005C RID: 92
		public Material redMat;

		// Token: 0x0400005D RID: 93
		public Material blueMat;

		// Token: 0x0400005E RID: 94
		private bool onBattle;

		// Token: 0x0400005F RID: 95
		private bool transformed;
	}
}
