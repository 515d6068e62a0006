/*
 * Stuns a unit once: it plays a sound at the unit's main rig, makes the unit drop whatever it
 * holds, lightens and loosens one random rig, sometimes strips its footing, shuts its googly eyes,
 * and then destroys the effect object. DoEffect finds and caches the unit before calling Ping,
 * because the coroutine reads that field.
 */
using System.Collections;
using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary;

public class DiscombobulateEffect : UnitEffectBase
{
	private Unit unit;

	public override void DoEffect()
	{
		unit = base.transform.root.GetComponentInChildren<Unit>();
		Ping();
	}

	public override void Ping()
	{
		StartCoroutine(DoStun());
	}

	/// <summary>
	/// All the work happens before the first yield, so the whole stun is applied in the same frame
	/// that Ping starts it.
	/// </summary>
	private IEnumerator DoStun()
	{
		ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/Log", 1f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.None, base.gameObject.transform, 1.2f);
		unit.holdingHandler.LetGoOfAll();
		int a = UnityEngine.Random.Range(0, unit.data.allRigs.AllRigs.Length - 1);
		// The chosen rig keeps 60% of its mass, so 10 becomes 6, and its joint is freed on all
		// three angular axes so that part swings loosely.
		unit.data.allRigs.AllRigs[a].mass *= 0.6f;
		ConfigurableJoint componentInChildren = unit.data.allRigs.AllRigs[a].gameObject.GetComponentInChildren<ConfigurableJoint>();
		componentInChildren.angularXMotion = ConfigurableJointMotion.Free;
		componentInChildren.angularYMotion = ConfigurableJointMotion.Free;
		componentInChildren.angularZMotion = ConfigurableJointMotion.Free;
		PhysicMaterial physicMaterial = new PhysicMaterial();
		physicMaterial.bounciness = 0f;
		physicMaterial.staticFriction = 0f;
		physicMaterial.dynamicFriction = 0f;
		physicMaterial.frictionCombine = PhysicMaterialCombine.Minimum;
		physicMaterial.bounceCombine = PhysicMaterialCombine.Average;
		// Range(0, 11) on ints returns 0 to 10, so the foot change has a 1 in 11 chance and only
		// applies at 600 health or less; the frictionless, non-bouncy material then replaces both
		// foot materials.
		if (UnityEngine.Random.Range(0, 11) == 0 && unit.data.health <= 600f)
		{
			FootSupport[] componentsInChildren = unit.gameObject.GetComponentsInChildren<FootSupport>();
			foreach (FootSupport footSupport in componentsInChildren)
			{
				footSupport.foot = physicMaterial;
				footSupport.extraSupportTime = 0f;
				footSupport.extraNoSupportTime = 100f;
				footSupport.slippery = physicMaterial;
			}
		}
		GooglyEye[] eyes = unit.gameObject.GetComponentsInChildren<GooglyEye>();
		foreach (GooglyEye googlyEye in eyes)
		{
			googlyEye.SetState(GooglyEye.EyeState.WideShut);
		}
		Object.Destroy(base.gameObject);
		yield break;
	}

	private void Start()
	{
	}
}
