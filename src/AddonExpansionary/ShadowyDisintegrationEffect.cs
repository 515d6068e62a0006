/*
 * When triggered, the effect shatters a unit into black physics cubes trailing black smoke, then
 * tints the unit and removes itself. DoEffect caches the unit and colour handler and then calls
 * Ping, which starts the coroutine. Ping needs those cached fields, so DoEffect must run first.
 * The coroutine never yields before it ends, so its whole body runs within the frame it starts.
 */
using System.Collections;
using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary
{
	// Token: 0x02000008 RID: 8
	public class ShadowyDisintegrationEffect : UnitEffectBase
	{
		// Token: 0x0600000F RID: 15 RVA: 0x00002164 File Offset: 0x00000364
		public override void DoEffect()
		{
			this.unit = base.transform.root.GetComponentInChildren<Unit>();
			this.colorHandler = this.unit.gameObject.transform.root.GetComponentInChildren<UnitColorHandler>();
			this.Ping();
		}

		// Token: 0x06000010 RID: 16 RVA: 0x000021AD File Offset: 0x000003AD
		public override void Ping()
		{
			// The coroutine ends by destroying this GameObject.
			base.StartCoroutine(this.DoDisintegratiom());
		}

		// Token: 0x06000011 RID: 17 RVA: 0x00002006 File Offset: 0x00000206
		private void Start()
		{
		}

		// Token: 0x06000012 RID: 18 RVA: 0x000021BC File Offset: 0x000003BC
		private void CreateCuber(Vector3 position)
		{
			GameObject gameObject = GameObject.CreatePrimitive(PrimitiveType.Cube);
			Rigidbody rigidbody = gameObject.AddComponent<Rigidbody>();
			// Each cube is a free rigid body of mass 6 that falls under gravity and is random in
			// size from 0.4 to 0.8.
			rigidbody.mass = 6f;
			rigidbody.useGravity = true;
			gameObject.transform.localScale = Vector3.one * Random.Range(0.4f, 0.8f);
			gameObject.transform.position = position;
			gameObject.GetComponentInChildren<MeshRenderer>().materials = new Material[]
			{
				new Material(Shader.Find("Standard"))
				{
					color = new Color(0f, 0f, 0f)
				}
			};
			GameObject smoke = new GameObject("Smoke");
			// The smoke is a child object, so it moves with its cube.
			smoke.transform.SetParent(gameObject.transform, false);
			ParticleSystem particleSystem = smoke.AddComponent<ParticleSystem>();
			particleSystem.startLifetime = 1f;
			particleSystem.gravityModifier = -0.5f;
			particleSystem.startSize = 0.3f;
			particleSystem.startColor = new Color(0f, 0f, 0f);
			// World simulation space leaves the smoke particles behind as the cube moves.
			particleSystem.simulationSpace = ParticleSystemSimulationSpace.World;
			ParticleSystem.ShapeModule shape = particleSystem.shape;
			// A zero radius makes the particles emit from a single point.
			shape.radius = 0f;
			shape.radiusSpread = 0f;
			shape.radiusThickness = 0f;
			// The cube's search finds the smoke child's renderer, because the cube itself has no
			// ParticleSystemRenderer.
			gameObject.GetComponentInChildren<ParticleSystemRenderer>().materials = new Material[]
			{
				new Material(Shader.Find("Standard"))
				{
					color = new Color(0f, 0f, 0f)
				}
			};
			RemoveAfterSeconds removeAfterSeconds = gameObject.AddComponent<RemoveAfterSeconds>();
			// The cube is removed after 10 seconds, shrinking away.
			removeAfterSeconds.seconds = 10f;
			removeAfterSeconds.shrink = true;
		}

		private IEnumerator DoDisintegratiom()
		{
			ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/GhostScreamLift", 2f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, base.gameObject.transform, 1f);
			// Units at 1000 health or less get two cubes per rig and no damage.
			if (this.unit.data.health <= 1000f)
			{
				ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/GhostScreamLift", 3f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, base.gameObject.transform, 0.6f);
				for (int i = 0; i < this.unit.data.allRigs.AllRigs.Length; i++)
				{
					for (int j = 0; j < 2; j++)
					{
						this.CreateCuber(this.unit.data.allRigs.AllRigs[i].position);
					}
				}
			}
			else if (this.unit.data.health > 1000f)
			{
				ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/GhostScreamLift", 2f, this.unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, base.gameObject.transform, 2f);
				for (int k = 0; k < this.unit.data.allRigs.AllRigs.Length; k++)
				{
					this.CreateCuber(this.unit.data.allRigs.AllRigs[k].position);
				}
				// Units above 1000 health get one cube per rig and take 640 to 950 damage, with no
				// attacker given.
				this.unit.data.healthHandler.TakeDamage(Random.Range(640f, 950f), this.unit.data.mainRig.position, null, DamageType.Default);
			}
			if (this.colorHandler)
			{
				// Health is read after any damage. With maxHealth 1000: health 99 gives 100/100 =
				// 1, while full health gives 100/1001, about 0.1. The +1 keeps the divisor
				// non-zero at 0 health.
				float value = this.unit.data.maxHealth * 0.1f / (this.unit.data.health + 1f);
				this.colorHandler.SetColor(this.color, value);
			}
			Object.Destroy(base.gameObject);
			yield break;
		}

		private Unit unit;

		/// <summary>
		/// This tint is applied with a strength that rises as health falls.
		/// </summary>
		public UnitColorInstance color;

		private UnitColorHandler colorHandler;
	}
}
