/*
 * Runs a grappling projectile: each frame the rope is stretched between the projectile and the
 * weapon that fired it. While the projectile is attached, the firing unit is pulled toward it and
 * kept from counting as falling. After removeSeconds attached, the rope is marked done.
 */
using UnityEngine;
using Landfall.TABS;

namespace AddonExpansionary;

public class GrappleStick : MonoBehaviour
{
	private Rope rope;

	private TeamHolder team;

	private ProjectileStick stick;

	private float counter;

	private Landfall.TABS.Unit unit;

	public float speed;

	public float maxDistance = 2f;

	public float removeSeconds = 5f;

	private void Start()
	{
		rope = GetComponentInChildren<Rope>();
		team = GetComponentInChildren<TeamHolder>();
		stick = GetComponentInChildren<ProjectileStick>();
		// The unit that owns the firing weapon is the one that gets pulled.
		unit = team.spawnerWeapon.transform.root.gameObject.GetComponentInChildren<Landfall.TABS.Unit>();
	}

	public bool CanPull()
	{
		if (team != null && team.spawnerWeapon != null)
		{
			return !unit.data.Dead;
		}
		return false;
	}

	private void LateUpdate()
	{
		Transform transform = ((team != null && team.spawnerWeapon != null) ? team.spawnerWeapon.transform : null);
		if (transform == null)
		{
			return;
		}
		if ((bool)rope && transform != null)
		{
			rope.position1 = base.transform.position;
			rope.Position2 = transform.position;
		}
		if ((bool)stick.targetRig || (stick.stuck && CanPull()))
		{
			// Marking the unit grounded every frame keeps it out of a falling state while it hangs
			// from the rope.
			unit.data.isGrounded = true;
			unit.data.sinceGrounded = 0f;
			unit.data.cantFallForSeconds = 1f;
			if (Vector3.Distance(base.transform.position, transform.position) >= maxDistance)
			{
				Grapple();
			}
			counter += Time.deltaTime;
			if (counter > removeSeconds)
			{
				rope.done = true;
			}
		}
	}

	public void Grapple()
	{
		ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Misc Effects/RopeStretch", 0.4f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.None, null, 0.8f);
		// Beyond maxDistance the pull speed is 1.1 times the distance, so a gap of 20 gives 22
		// units a second; nearer than that it is 12.
		speed = ((!(Vector3.Distance(unit.data.mainRig.position, rope.position1) >= maxDistance)) ? 12f : (Vector3.Distance(unit.data.mainRig.position, rope.position1) * 1.1f));
		for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
		{
			unit.data.allRigs.AllRigs[i].position = Vector3.MoveTowards(unit.data.allRigs.AllRigs[i].position, rope.position1, speed * Time.deltaTime);
		}
	}
}
