/*
 * Attaches unit behaviours to game objects. Most of them find their Unit in Start, often through
 * the transform root, and act on it in Update, so the cached fields exist only after Start has
 * run. Several move every rig of a unit directly: they lift it at spawn, pin a rider onto its
 * vehicle, or drag a target toward a point. Others recolour particle systems or weapon materials,
 * replay a sound, spawn explosions around the unit on a timer, or draw a vertical rope up from the
 * head. HomeRun waits for the battle state before its cooldown-gated swing can fire.
 * HangEntanglement hands its target to HangUnitRope, which then pulls the target upward each
 * frame.
 */
using UnityEngine;
using Landfall.TABS;
using System.Collections.Generic;
using Unity.Entities;
using System;
using Landfall.TABS.GameState;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.AI;
using HarmonyLib;
using Expansionary;

namespace AddonExpansionary
{
	#region Soulforge
	/// <summary>
	/// Once, in Start, gives every child particle system a colour-over-lifetime gradient that runs
	/// from black toward a tint whose blue channel goes past 1 (1.5).
	/// </summary>
	public class SoulforgeColorOverLifeTime : MonoBehaviour
	{
        public void Start()
        {
			var particleSystems = base.GetComponentsInChildren<ParticleSystem>();

			for (int i = 0; i < particleSystems.Length; i++)
            {
				// colorOverLifetime is a module struct that writes through to its particle system,
				// so setting enabled and color on this local copy changes the live system.
				var col01 = base.GetComponentsInChildren<ParticleSystem>()[i].colorOverLifetime;
				col01.enabled = true;

				// The colour fields of the MinMaxGradient are filled in too, but the Gradient mode
				// set below makes the particles take their colour from g.
				var grad = new ParticleSystem.MinMaxGradient();
				grad.color = new Color(0, 0, 0);
				grad.colorMin = new Color(0, 0, 0);
				grad.colorMax = new Color(0.8f, 1f, 1.5f);

				var g = new Gradient();
				//keys
				g.alphaKeys = new GradientAlphaKey[]
				{
				new GradientAlphaKey() {alpha=1f, time=0f},
				new GradientAlphaKey() {alpha=1f, time=50f}
				};
				g.colorKeys = new GradientColorKey[]
				{
				new GradientColorKey() {color=new Color(0,0,0), time=0f},
				new GradientColorKey() {color=new Color(0.8f,1f,1.5f), time=50f}
				};
				g.mode = GradientMode.Blend;
				//assign gradient
				grad.gradient = g;
				grad.mode = ParticleSystemGradientMode.Gradient;
				col01.color = grad;
			}
		}
	}
	#endregion
	/// <summary>
	/// Raises every rig of the unit by 22 units once, so the unit starts 22 units above where it
	/// was placed.
	/// </summary>
	public class GlideDownOnStart : MonoBehaviour
    {
		private Unit unit;
		public void Start()
		{
			unit = base.gameObject.GetComponentInChildren<Unit>();

			// Each rig gets the same offset, so the ragdoll's pose relative to itself is
			// unchanged.
			for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
			{
				unit.data.allRigs.AllRigs[i].gameObject.transform.position += Vector3.up * 22f;
			}
		}
	}
	/// <summary>
	/// Keeps a clip named Unnamed Sound playing from an AudioSource added to the unit's head while
	/// the unit is alive.
	/// </summary>
	public class UnnamedWhisper : MonoBehaviour
	{
		private Unit unit;
		private AudioSource audioSource;
		public float volume = 2.5f;
		public void Start()
        {
			unit = base.gameObject.GetComponentInChildren<Unit>();
			audioSource = unit.gameObject.GetComponentInChildren<Head>().gameObject.AddComponent<AudioSource>();
			audioSource.loop = true;
        }
		public void Update()
        {
			// Pitch follows Time.timeScale, so the sound slows down or speeds up with the game
			// clock, and at timeScale 0 the pitch is 0.
			audioSource.pitch = Time.timeScale;
			// When the source reports it is not playing and the unit is alive, the clip is loaded
			// through UManager and played again at volume (2.5 by default).
			if (!unit.data.Dead && !audioSource.isPlaying)
				audioSource.PlayOneShot(UManager.Utility.LoadBundleAudioClip("Unnamed Sound"), volume);
		}
	}
	/// <summary>
	/// Every 4 seconds of scaled time, spawns three copies of explosion at random points around the
	/// unit.
	/// </summary>
	public class RandomForstThunder : MonoBehaviour
	{
		private Unit unit;
		private float counter;
		public GameObject explosion;
		public void Start() => unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
		public void Update()
        {
			counter += Time.deltaTime;
			if (counter >= 4f)
			{
				// Resetting to 0 instead of subtracting 4 drops any overshoot. For example, a
				// counter of 4.02 starts the next cycle at 0, so strikes come at least 4 seconds
				// apart.
				counter = 0;
				Instantiate(explosion, RandomVector3Strike(), Quaternion.identity);
				Instantiate(explosion, RandomVector3Strike(), Quaternion.identity);
				Instantiate(explosion, RandomVector3Strike(), Quaternion.identity);
			}
		}
		/// <summary>
		/// Returns a point in a 24 by 24 square centred on the main rig, with x and z each offset
		/// by a random -12 to 12, at the rig's own height.
		/// </summary>
		private Vector3 RandomVector3Strike()
		{
			float positiveRange = 12f;
			float x = unit.data.mainRig.position.x + UnityEngine.Random.Range(-positiveRange, positiveRange);
			float y = unit.data.mainRig.position.y;
			float z = unit.data.mainRig.position.z + UnityEngine.Random.Range(-positiveRange, positiveRange);
			return new Vector3(x, y, z);
		}
	}
	/// <summary>
	/// Once battle starts, builds up a cooldown. When it is ready, the melee weapon glows and an
	/// equip sound plays. The next swing that lands while the nearest enemy is within range throws
	/// both units upward, deals extra damage, removes the glow and restarts the cooldown.
	/// </summary>
	public class HomeRun : GameStateListener
	{
		private Unit unit;
		private TeamSystem m_teamSystem;
		public float range = 2.5f;
		public float upwardForce = 80000f;
		private float counter;
		private bool onBattle;
		public float cooldown = 20f;
		private bool revertColors;
		private MeleeWeapon meleeWeapon;
		public void Update()
        {
			// The melee weapon is looked up again every frame. The right-hand weapon is preferred,
			// then any MeleeWeapon under the unit; if neither is found, the last one found stays
			// in use.
			if (unit.data.weaponHandler.rightWeapon != null && unit.data.weaponHandler.rightWeapon.GetComponentInChildren<MeleeWeapon>() != null)
				meleeWeapon = unit.data.weaponHandler.rightWeapon.GetComponentInChildren<MeleeWeapon>();
			else if (unit.GetComponentInChildren<MeleeWeapon>() != null)
				meleeWeapon = unit.GetComponentInChildren<MeleeWeapon>();
			
			if (meleeWeapon != null && onBattle)
            {
				// Takes the opposing team's units: Team1 fights Team2, and any other team is
				// treated as fighting Team1.
				List<Unit> teamUnits = (unit.Team == Team.Team1) ? m_teamSystem.GetTeamUnits(Team.Team2) : m_teamSystem.GetTeamUnits(Team.Team1);
				counter += Time.deltaTime;
				if (teamUnits.Count != 0 && !unit.data.Dead)
				{
					// Sorting by distance from this unit's main rig puts the nearest enemy at
					// teamUnits[0].
					teamUnits.Sort((Unit x, Unit y) => Vector3.Distance(unit.data.mainRig.position, x.data.mainRig.position).CompareTo(Vector3.Distance(unit.data.mainRig.position, y.data.mainRig.position)));
					// revertColors records that the glow is on, so the brightening and the sound
					// happen once per cooldown and not on every frame after it runs out.
					if (counter >= cooldown && !revertColors)
					{
						SmoothHolyGlowWeaponRendererColors(2f);
						revertColors = true;
						ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("UI/EquipWeapon", 2f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Air);
					}
					// All four must hold in the same frame: the cooldown has run out, the nearest
					// enemy is within range (2.5 by default), the glow is on, and the weapon is
					// mid-swing.
					if (counter >= cooldown && Vector3.Distance(unit.data.mainRig.position, teamUnits[0].data.mainRig.position) <= range && revertColors && meleeWeapon.isSwinging) //proximity
                    {
						// Shifting by -2 cancels the +2 that the ready step added to red and
						// green.
						SmoothHolyGlowWeaponRendererColors(-2f);
						DoHomeRunSwing(teamUnits[0]);
						revertColors = false;
						ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("UI/DequipItem", 2f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Air);
						counter = 0f;
					}
				}
            }
        }
		public void Start()
		{
			unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
			m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
			// Starting at cooldown / 1.8 makes the first charge come sooner. With the default 20,
			// the counter starts near 11.1, so the weapon glows about 8.9 seconds into battle.
			counter = cooldown / 1.8f;
		}
		protected override void Awake() => base.Awake();
		public override void OnEnterBattleState() => onBattle = true;
		public override void OnEnterPlacementState() { }
		/// <summary>
		/// Clears this unit's fall timers, blocks falling for 2 seconds and pushes each of its rigs
		/// up by upwardForce. Each of the target's rigs gets 2.5 times that force (200000 at the
		/// default). The target then takes the weapon's CollisionWeapon damage times a random 1.05
		/// to 1.2 as blunt damage.
		/// </summary>
		public void DoHomeRunSwing(Unit target)
        {
            for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
            {
				unit.data.fallTime = 0f;
				unit.data.sinceGrounded = 0f;
				unit.data.cantFallForSeconds = 2f;
				unit.data.allRigs.AllRigs[i].AddForce(Vector3.up * upwardForce);
			}

			for (int j = 0; j < target.data.allRigs.AllRigs.Length; j++)
				target.data.allRigs.AllRigs[j].AddForce(Vector3.up * upwardForce * 2.5f);

			target.data.healthHandler.TakeDamage(meleeWeapon.GetComponentInChildren<CollisionWeapon>().damage * UnityEngine.Random.Range(1.05f, 1.2f), unit.data.mainRig.position, unit, DamageType.Blunt);
		}
		/// <summary>
		/// Replaces every material on each renderer of the weapon with a copy whose red and green
		/// are shifted by transitionSpeed, leaving blue as it was. For example, red 0.3 becomes 2.3
		/// with +2 and goes back to 0.3 with -2.
		/// </summary>
		public void SmoothHolyGlowWeaponRendererColors(float transitionSpeed)
        {
			var rends = meleeWeapon.gameObject.GetComponentsInChildren<Renderer>();
			for (int i = 0; i < rends.Length; i++)
			{
				var mats = new Material[] { };
				for (int j = 0; j < rends[i].materials.Length; j++)
				{
					// The array grows by one for each source material, so it ends the same length
					// as the renderer's own material list.
					Array.Resize(ref mats, mats.Length+1);
					mats[mats.Length - 1] = new Material(rends[i].materials[j]);
					mats[mats.Length - 1].color = new Color(mats[mats.Length - 1].color.r + transitionSpeed, mats[mats.Length - 1].color.g + transitionSpeed, mats[mats.Length - 1].color.b);
				}
				rends[i].materials = mats;
			}
		}
	}
	/// <summary>
	/// While the vehicle lives, moves all of the rider's rigs to the vehicle's main rig every frame
	/// and renews 1 second of immunity. With killRider set, the rider also dies once the vehicle is
	/// dead.
	/// </summary>
	public class TeleportsRiderToVehicles : MonoBehaviour
    {
		public Unit vehicle;
		public Unit rider;
		public MountPos mountPos;
		public bool killRider;

        public void Start()
        {
			rider = base.gameObject.transform.root.GetComponentInChildren<Unit>();
			// The mount position is the Mount's myMountPos field, read by name through
			// SLMA.s.GetField. The vehicle is the Unit under that mount position's root.
			mountPos = (MountPos)SLMA.s.GetField<Mount>(base.gameObject.transform.root.GetComponentInChildren<Mount>(), "myMountPos");
			vehicle = mountPos.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
        }
		public void Update()
        {
			if (killRider)
            {
				if (!vehicle.data.Dead)
				{
					for (int i = 0; i < rider.data.allRigs.AllRigs.Length; i++)
						rider.data.allRigs.AllRigs[i].position = vehicle.data.mainRig.position;
					// Renewed every frame, the 1-second immunity lasts as long as the vehicle
					// stays alive.
					rider.data.immunityForSeconds = 1f;
				}
				if (vehicle.data.Dead)
				{
					// The vehicle is passed to Die as the cause of the rider's death.
					rider.data.healthHandler.Die(vehicle);
					rider.gameObject.AddComponent<KillAfterSeconds>().seconds = 0.1f;
				}
			}
			if (!killRider && !vehicle.data.Dead)
			{
				for (int i = 0; i < rider.data.allRigs.AllRigs.Length; i++)
					rider.data.allRigs.AllRigs[i].position = vehicle.data.mainRig.position;
				rider.data.immunityForSeconds = 1f;
			}
		}
    }
	#region Infected
	/// <summary>
	/// Every frame, draws a rope from the head to 100 units straight up. In Start it makes the feet
	/// frictionless, and after death it frees every joint's rotation on all three axes.
	/// </summary>
	public class HangedBodyBase : MonoBehaviour
	{
		private Unit unit;
		public Material ropeMaterial;
		public float ropeWidth = 0.1f;
		private LineRenderer ropeRenderer;
		public void Update()
		{
			Vector3[] positions =
			[
				unit.data.head.position,
				unit.data.head.position + Vector3.up * 100f
			];
			ropeRenderer.SetPositions(positions);
			// This runs on every frame after death and sets all joints to free again each time.
			if (unit.data.Dead)
			{
				foreach (ConfigurableJoint configurableJoint in unit.GetComponentsInChildren<ConfigurableJoint>())
				{
					configurableJoint.angularXMotion = ConfigurableJointMotion.Free;
					configurableJoint.angularYMotion = ConfigurableJointMotion.Free;
					configurableJoint.angularZMotion = ConfigurableJointMotion.Free;
				}
			}
		}
		public void Start()
		{
			unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
			ropeRenderer = unit.data.head.gameObject.AddComponent<LineRenderer>();
			ropeRenderer.endWidth = ropeWidth;
			ropeRenderer.startWidth = ropeWidth;
			ropeRenderer.material = ropeMaterial;
			// Zero friction with the Minimum friction combine gives zero contact friction,
			// whatever the other surface's friction is.
			PhysicMaterial physicMaterial = new PhysicMaterial();
			physicMaterial.bounciness = 0;
			physicMaterial.staticFriction = 0;
			physicMaterial.dynamicFriction = 0;
			physicMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
			physicMaterial.bounceCombine = PhysicMaterialCombine.Average;
			foreach (FootSupport supportFeet in unit.GetComponentsInChildren<FootSupport>())
			{
				supportFeet.foot = physicMaterial;
				supportFeet.extraSupportTime = 0f;
				supportFeet.extraNoSupportTime = 100f;
				supportFeet.slippery = physicMaterial;
			}
		}
	}
	/// <summary>
	/// Does its work in the first Update and then destroys its own game object. If the spawning
	/// unit has a target, the target takes 60 to 110 piercing damage and gets a rope object that
	/// pulls it up 2.5 units.
	/// </summary>
	public class HangEntanglement : MonoBehaviour
	{
		private TeamHolder teamHolder;
		private Unit unit;
		public GameObject objectToSpawn;
		public void Update()
        {
			if (unit.data.targetData.unit != null)
            {
				Unit target = unit.data.targetData.unit;
				target.data.healthHandler.TakeDamage(UnityEngine.Random.Range(60f, 110f), target.data.mainRig.position, unit, DamageType.Piercing);
				GameObject ropeObject = UnityEngine.Object.Instantiate<GameObject>(objectToSpawn, target.gameObject.transform);
				// The destination is fixed at this moment, so the pull aims 2.5 units above where
				// the main rig is now, even if the target moves later.
				ropeObject.AddComponent<HangUnitRope>().destination = target.data.mainRig.position + Vector3.up * 2.5f;
				ropeObject.GetComponentInChildren<GoToBodyPart>().targetPart = GoToBodyPart.TargetPart.MainRig;
				ropeObject.AddComponent<RemoveAfterSeconds>().seconds = 5f;
				UnityEngine.Object.Destroy(ropeObject.GetComponentInChildren<Disarm>());
            }
			UnityEngine.Object.Destroy(base.gameObject);
		}
		public void Start()
		{
			teamHolder = base.GetComponentInChildren<TeamHolder>();
			// The owner is found through the spawnerWeapon root of the TeamHolder, so this object
			// has to come from a weapon that fills in TeamHolder.
			unit = teamHolder.spawnerWeapon.transform.root.gameObject.GetComponentInChildren<Unit>();
		}
	}
	/// <summary>
	/// Pulls every rig of the unit at its transform root toward destination and draws a rope up
	/// from the head. Each frame it marks the unit as grounded and blocks falling for 1 second.
	/// </summary>
	public class HangUnitRope : MonoBehaviour
	{
		public float speed = 40f;
		public float ropeWidth = 0.1f;
		private LineRenderer lineRenderer;
		private Unit unit;
		public Vector3 destination;
		private void Start()
		{
			unit = base.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
			lineRenderer = base.gameObject.AddComponent<LineRenderer>();
			lineRenderer.material = (Material)SLMALoader.SDic["materials"]["Mongolian_Brown"];
			// Rope width scales with the unit's z scale; for example, 0.1 at scale 2 becomes 0.2.
			ropeWidth *= unit.gameObject.transform.localScale.z;
			lineRenderer.endWidth = ropeWidth;
			lineRenderer.startWidth = ropeWidth;
		}
		private void Update()
		{
			Vector3[] positions =
			[
				unit.data.head.position,
				unit.data.head.position + Vector3.up * 100f
			];
			lineRenderer.SetPositions(positions);
			unit.data.isGrounded = true;
			unit.data.sinceGrounded = 0f;
			unit.data.cantFallForSeconds = 1f;
			// The pull stops once the main rig is within 0.05 of destination.
			if (Vector3.Distance(unit.data.mainRig.position, destination) >= 0.05f)
			{
				Grapple(destination);
			}
		}
		public void Grapple(Vector3 destination)
		{
			ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Misc Effects/RopeStretch", 0.5f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Air);
			// Speed is reset to 2.5 times the remaining distance, so the pull slows as it gets
			// close. At 4 units and 60 fps, speed is 10 and the rigs move about 0.17 units that
			// frame.
			speed = Vector3.Distance(unit.data.mainRig.position, destination) * 2.5f;
			for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
			{
				// Each rig moves toward the same point, so the body draws together toward
				// destination instead of moving as one piece.
				unit.data.allRigs.AllRigs[i].position = Vector3.MoveTowards(unit.data.allRigs.AllRigs[i].position, destination, speed * Time.deltaTime);
			}
			return;
		}
	}
	#endregion
}
