/*
 * Reskins a unit with the map's ground material: every renderer under the unit's data gets it in
 * all slots, and the team color's red and blue materials are set to it as well. The Unit must be
 * on this same object.
 */
using System.Collections.Generic;
using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary;

public class GroundSkinner : MonoBehaviour
{
	private void Start()
	{
		Material material = null;
		if ((bool)MapSettings.Instance)
		{
			material = MapSettings.Instance.mapGroundMaterial;
		}
		if ((bool)material)
		{
			Renderer[] componentsInChildren = GetComponent<Unit>().data.GetComponentsInChildren<Renderer>();
			foreach (Renderer obj in componentsInChildren)
			{
				List<Material> list = new List<Material>();
				Material[] materials = obj.materials;
				foreach (Material item in materials)
				{
					list.Add(material);
				}
				obj.materials = list.ToArray();
			}
			GetComponent<Unit>().data.GetComponentInChildren<TeamColor>().redMaterial = material;
			GetComponent<Unit>().data.GetComponentInChildren<TeamColor>().blueMaterial = material;
		}
	}
}
