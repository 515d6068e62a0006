/*
 * Turns a unit into a flying craft that roams high above the field and bombards enemies. Start
 * makes every rig kinematic, adds a grey trail to each rig and picks a first random destination.
 * Once OnEnterBattleState sets onBattle, Update drags all rigs toward that destination, picks a
 * new one on arrival and fires at the nearest enemy on a timer. If the unit dies during battle,
 * its rigs go back to physics so the body falls.
 */
using System;
using System.Collections.Generic;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.GameState;
using TFBGames;
using UnityEngine;

namespace AddonExpansionary;

public class F22Technics : GameStateListener
{
	private Unit unit;

	private TeamSystem m_teamSystem;

	public float activationRange;

	public float speed;

	/// <summary>
	/// Seconds since the last shot; it keeps growing while firing is blocked, so a shot fires on
	/// the first frame that all conditions hold.
	/// </summary>
	private float counter;

	private bool onBattle;

	private Vector3 destination;

	public GameObject objectToSpawn;

	public float flightMin = 10f;

	public float flightMax = 600f;

	private ProjectilesSpawnManager m_spawnManager;

	public F22Technics()
	{
		speed = 300f;
		activationRange = 40f;
	}

	protected override void Awake()
	{
		base.Awake();
	}

	public override void OnEnterBattleState()
	{
		onBattle = true;
	}

	public override void OnEnterPlacementState()
	{
	}

	public void Update()
	{
		// While the unit lives, a sound plays at every rig on every frame, both before and during
		// battle.
		if (!unit.data.Dead)
		{
			for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
			{
				ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/HammerUp", 2f, unit.data.allRigs.AllRigs[i].position, SoundEffectVariations.MaterialType.None, null, 0.8f);
			}
		}
		if (onBattle && !unit.data.Dead)
		{
			// Within 5 units of the goal the craft gets a new random destination, measured from
			// this object's position rather than from the main rig.
			if (Vector3.Distance(unit.data.mainRig.position, destination) <= 5f)
			{
				destination = SetRandomDestination(base.gameObject.transform.position);
			}
			for (int j = 0; j < unit.data.allRigs.AllRigs.Length; j++)
			{
				unit.data.allRigs.AllRigs[j].gameObject.transform.LookAt(destination);
				unit.data.allRigs.AllRigs[j].position = Vector3.MoveTowards(unit.data.allRigs.AllRigs[j].position, destination, speed * Time.deltaTime);
				// The rigs are placed directly instead of being pushed by forces, so they stay
				// kinematic and physics does not work against the movement.
				unit.data.allRigs.AllRigs[j].isKinematic = true;
			}
			counter += Time.deltaTime;
			// A unit that is not on Blue targets Blue units; a Blue unit targets Red.
			List<Unit> list = ((unit.Team != Team.Blue) ? m_teamSystem.GetTeamUnits(Team.Blue) : m_teamSystem.GetTeamUnits(Team.Red));
			if (list.Count == 0)
			{
				return;
			}
			// After the sort, list[0] is the enemy nearest the main rig; the range check below
			// uses the unit's own distanceToTarget, not that enemy's distance.
			list.Sort((Unit x, Unit y) => Vector3.Distance(unit.data.mainRig.position, x.data.mainRig.position).CompareTo(Vector3.Distance(unit.data.mainRig.position, y.data.mainRig.position)));
			if (counter >= 1.2f && unit.data.distanceToTarget > activationRange && m_spawnManager != null)
			{
				counter = 0f;
				Shoot(list[0]);
			}
		}
		else if (onBattle && unit.data.Dead)
		{
			for (int k = 0; k < unit.data.allRigs.AllRigs.Length; k++)
			{
				unit.data.allRigs.AllRigs[k].isKinematic = false;
			}
		}
	}

	public void Start()
	{
		destination = SetRandomDestination(base.gameObject.transform.position);
		unit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
		m_teamSystem = Unity.Entities.World.Active.GetOrCreateManager<TeamSystem>();
		m_spawnManager = ServiceLocator.GetService<ProjectilesSpawnManager>();
		Material material = new Material(SLMALoader.SDic["materials"]["M_viking_ice_Transparent"] as Material);
		material.color = new Color(0.35f, 0.35f, 0.35f, 0.75f);
		for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
		{
			unit.data.allRigs.AllRigs[i].isKinematic = true;
			TrailRenderer trailRenderer = SLMA.s.DeepCopyOf(unit.data.allRigs.AllRigs[i].gameObject.AddComponent<TrailRenderer>(), (SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"] as GameObject).GetComponentInChildren<TrailRenderer>());
			trailRenderer.material = material;
			trailRenderer.widthMultiplier = 5f;
			trailRenderer.time = 6f;
		}
	}

	/// <summary>
	/// Moves x and z each by a random distance between flightMin and flightMax in a random
	/// direction, and raises y by 140 to 300. From (0, 0, 0) with the defaults, x lands in −600 to
	/// −10 or in 10 to 600.
	/// </summary>
	public Vector3 SetRandomDestination(Vector3 basePosition)
	{
		float x;
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			x = basePosition.x + UnityEngine.Random.Range(flightMin, flightMax);
		}
		else
		{
			x = basePosition.x - UnityEngine.Random.Range(flightMin, flightMax);
		}
		float y = basePosition.y + UnityEngine.Random.Range(140f, 300f);
		float z;
		if (UnityEngine.Random.Range(0, 2) == 0)
		{
			z = basePosition.z + UnityEngine.Random.Range(flightMin, flightMax);
		}
		else
		{
			z = basePosition.z - UnityEngine.Random.Range(flightMin, flightMax);
		}
		return new Vector3(x, y, z);
	}

	public void Shoot(Unit target)
	{
		Projectile projectile = null;
		// The shot starts one unit below the main rig; RotateTowards with float.MaxValue as its
		// step returns the full look rotation toward the target.
		GameObject gameObject = m_spawnManager.SpawnProjectile(objectToSpawn, unit.data.mainRig.position + Vector3.down, Quaternion.RotateTowards(unit.data.mainRig.rotation, Quaternion.LookRotation(target.data.mainRig.position - unit.data.mainRig.position), float.MaxValue), target, 0, unit.data.mainRig.transform.forward, target.data.mainRig.position, target.data.mainRig, Vector3.forward, out projectile);
		gameObject.transform.localScale *= 1.5f;
		gameObject.AddComponent<TrackProjCustomized>().force *= 10f;
		gameObject.GetComponentInChildren<TrackProjCustomized>().prediction *= 10f;
		gameObject.GetComponentInChildren<TrackProjCustomized>().timer = 0.6f;
		gameObject.AddComponent<TeamHolder>().team = unit.Team;
		gameObject.GetComponentInChildren<SpellTarget>().rig = target.data.mainRig;
		// The movement settings are copied from the knockback projectile asset, then the speed is
		// raised tenfold and gravity and vertical drag are turned off, so the shot flies straight.
		SLMA.s.DeepCopyOf(gameObject.GetComponentInChildren<MoveTransform>(), (SLMALoader.SDic["projectiles"]["P_Knockback"] as GameObject).GetComponentInChildren<MoveTransform>());
		gameObject.GetComponentInChildren<MoveTransform>().velocity *= 10f;
		gameObject.GetComponentInChildren<MoveTransform>().gravity = 0f;
		gameObject.GetComponentInChildren<MoveTransform>().useYDrag = false;
		gameObject.GetComponentInChildren<RemoveAfterSeconds>().seconds = 500f;
		SLMA.s.DeepCopyOf(gameObject.GetComponentInChildren<Compensation>(), (SLMALoader.SDic["projectiles"]["P_Knockback"] as GameObject).GetComponentInChildren<Compensation>());
		gameObject.GetComponentInChildren<MeshFilter>().gameObject.transform.localScale *= 3.5f;
		Material material = new Material(Shader.Find("Standard"));
		material.color = new Color(0.2f, 0.2f, 0.2f);
		gameObject.GetComponentInChildren<MeshRenderer>().material = material;
		ProjectileHit componentInChildren = gameObject.GetComponentInChildren<ProjectileHit>();
		componentInChildren.damage = 400f;
		componentInChildren.force = 3.5f;
		componentInChildren.shakeAmount = 2f;
		// With ignoreTeamMates off, the 400-damage hit can also strike units on the shooter's
		// team.
		componentInChildren.ignoreTeamMates = false;
	}
}
