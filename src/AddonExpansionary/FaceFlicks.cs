/*
 * Blinks the renderers on a two-second cycle: in the first second each MeshRenderer gets the
 * normal set, in the second it gets the glowing set, and then the counter resets.
 */
using UnityEngine;

namespace AddonExpansionary;

public class FaceFlicks : MonoBehaviour
{
	private float counter;

	private Material[] glowMaterials;

	private Material[] normalMaterials;

	public void Update()
	{
		counter += Time.deltaTime;
		if (counter >= 1f)
		{
			MeshRenderer[] componentsInChildren = GetComponentsInChildren<MeshRenderer>();
			foreach (MeshRenderer meshRenderer in componentsInChildren)
			{
				meshRenderer.materials = glowMaterials;
			}
			if (counter >= 2f)
			{
				counter = 0f;
			}
		}
		else
		{
			MeshRenderer[] componentsInChildren = GetComponentsInChildren<MeshRenderer>();
			foreach (MeshRenderer meshRenderer2 in componentsInChildren)
			{
				meshRenderer2.materials = normalMaterials;
			}
		}
	}

	public void Start()
	{
		// An invisible Standard material in transparent alpha-blend mode, drawn in render queue
		// 3000, fills slots 0 and 2, so only slot 1 shows, as gold or as neon orange.
		Material material = new Material(Shader.Find("Standard"));
		material.color = new Color(0f, 0f, 0f, 0f);
		material.SetOverrideTag("RenderType", "Transparent");
		material.SetFloat("_Mode", 3f);
		material.SetInt("_SrcBlend", 5);
		material.SetInt("_DstBlend", 10);
		material.EnableKeyword("_ALPHABLEND_ON");
		material.renderQueue = 3000;
		normalMaterials = new Material[3]
		{
			material,
			SLMALoader.SDic["materials"]["M_Pirate_Metal_Gold"] as Material,
			material
		};
		glowMaterials = new Material[3]
		{
			material,
			SLMALoader.SDic["materials"]["Glow_Neon_Orange"] as Material,
			material
		};
	}
}
