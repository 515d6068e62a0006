/*
 * Reskins every renderer under this object with the current map's ground material in every slot,
 * keeping the slot count; without map settings or a ground material nothing changes.
 */
using System.Collections.Generic;
using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary;

public class GameObjectMapper : MonoBehaviour
{
	private void Start()
	{
		Material material = null;
		if ((bool)MapSettings.Instance)
		{
			material = MapSettings.Instance.mapGroundMaterial;
		}
		if (!material)
		{
			return;
		}
		Renderer[] componentsInChildren = GetComponentsInChildren<Renderer>();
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
	}
}
