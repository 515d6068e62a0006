/*
 * Makes a surface act as a force field that sends projectiles back. Each hit turns the projectile
 * against the side that fired it and takes 0.1 of scale off each axis. Update regrows the field by
 * half a unit per second until every axis reaches 5.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Landfall.TABS;

namespace AddonExpansionary;

public class ForceFieldSurface : ProjectileSurfaceEffect
{
	public override bool DoEffect(HitData hit, GameObject projectile)
	{
		// A disabled field returns false and leaves the projectile as it is.
		if (!base.enabled)
		{
			return false;
		}
		projectile.transform.localScale *= 0.5f;
		MoveTransform componentInChildren = projectile.GetComponentInChildren<MoveTransform>();
		TeamHolder teamHolder = projectile.GetComponentInChildren<TeamHolder>();
		ProjectileHit projectileHit = projectile.GetComponentInChildren<ProjectileHit>();
		RaycastTrail raycastTrail = projectile.GetComponentInChildren<RaycastTrail>();
		Renderer[] componentsInChildren = projectile.GetComponentsInChildren<Renderer>();
		foreach (Renderer renderer in componentsInChildren)
		{
			List<Material> list = new List<Material>();
			Material[] materials = renderer.materials;
			foreach (Material item in materials)
			{
				// Each material slot is replaced with the ice glow material, and the number of
				// slots stays the same.
				list.Add(SLMALoader.SDic["materials"]["Glow_Ice"] as Material);
			}
			renderer.materials = list.ToArray();
		}
		if ((bool)componentInChildren)
		{
			// Reversing the velocity, switching the team and letting the projectile hit its
			// original unit together aim the projectile at its own shooter; the raycast trail also
			// skips its next two frames.
			componentInChildren.velocity *= -1f;
		}
		if ((bool)teamHolder)
		{
			teamHolder.SwitchTeam();
		}
		if ((bool)projectileHit)
		{
			projectileHit.canHitOrgUnit = true;
		}
		if ((bool)raycastTrail)
		{
			raycastTrail.ignoredFrames = 2;
		}
		UnityEngine.Object.Instantiate(SLMALoader.SDic["explosions"]["E_CrescentExplosion"] as GameObject, projectile.transform.position, Quaternion.identity);
		// The field only shrinks while some axis is above 0.5; growing back from 4.9 to 5 takes
		// 0.2 seconds.
		if (base.gameObject.transform.localScale.x > 0.5f || base.gameObject.transform.localScale.y > 0.5f || base.gameObject.transform.localScale.z > 0.5f)
		{
			base.gameObject.transform.localScale = new Vector3(base.gameObject.transform.localScale.x - 0.1f, base.gameObject.transform.localScale.y - 0.1f, base.gameObject.transform.localScale.z - 0.1f);
		}
		return true;
	}

	public void Update()
	{
		if (base.gameObject.transform.localScale.x < 5f || base.gameObject.transform.localScale.y < 5f || base.gameObject.transform.localScale.z < 5f)
		{
			base.gameObject.transform.localScale = new Vector3(base.gameObject.transform.localScale.x + Time.deltaTime / 2f, base.gameObject.transform.localScale.y + Time.deltaTime / 2f, base.gameObject.transform.localScale.z + Time.deltaTime / 2f);
		}
	}
}
