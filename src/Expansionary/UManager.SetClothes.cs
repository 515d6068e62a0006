/*
 * Rebuilds the look and fit of pooled clothing props by comparing one incoming object, in turn,
 * against a long list of objects fetched from MyPool by key, and changing the hierarchy of
 * whichever ones match. A matching block may swap in meshes taken from bundle objects or from
 * SLMALoader.SDic, give renderers new material arrays (shared dictionary materials, tinted copies
 * or fully transparent Standard materials), set up TeamColor red and blue materials, and add
 * helper components that receive position, rotation or size values. The eye blocks instead pass
 * the current EyeSpawner.eyeObject to MyPool.AddObject, adjust the object that call returns, and
 * store it back on the spawner. The only state used is what MyPool and SDic hold; nothing is
 * returned.
 */
using System;
using System.Collections.Generic;
using AddonExpansionary;
using DM;
using Landfall.TABS;
using Landfall.TABS.AI;
using SLMA.UPool;
using UnityEngine;

namespace Expansionary
{
	
	public static partial class UManager
	{
		
		/// <summary>
		/// Every block is a plain if, not else-if, so each key is looked up with MyPool.GetObject
		/// on every call, and a block runs only when cloth is that very object, since
		/// UnityEngine.Object == compares object identity. Each block changes only cloth's own
		/// hierarchy and the objects it creates or fetches. The one planned overlap is
		/// SnakeWestAmmo: the shared block at 806 runs first, then exactly one of the per-variant
		/// blocks at 822, 830 or 838 finishes the same object.
		/// </summary>
		public static void SetClothes(GameObject cloth, CharacterItem ci, Renderer render, MeshRenderer mesh, SkinnedMeshRenderer skinnedMesh, LandfallContentDatabase db)
		{
			// Swordguard: replaces every filter's mesh, adds team colour and offset helpers to
			// each filter, then gives all renderers a two-slot metal and black array.
			if (cloth == MyPool.GetObject("Headhunter_Swordguard"))
			{
				// One array is assigned to every MeshRenderer below, and its entries are the
				// dictionary's own materials rather than copies, so any later edit to them would
				// show wherever else they are used.
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"],
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"]
				};
				// GetComponentsInChildren also returns a matching component on cloth itself, and
				// by default skips objects that are inactive.
				MeshFilter[] componentsInChildren = cloth.GetComponentsInChildren<MeshFilter>();
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					// The mesh is read from the first MeshFilter found under the bundle object,
					// once per filter, so every filter in cloth ends up with that one mesh.
					componentsInChildren[i].mesh = Utility.LoadBundleGameObject("HunterSwordguard").gameObject.GetComponentInChildren<MeshFilter>().mesh;
					// Scale is set outright, not multiplied, so whatever scale the filter's object
					// had before is discarded.
					componentsInChildren[i].gameObject.transform.localScale = new Vector3(1.2f, 1.2f, 2f);
					// The TeamColor is added before the lookup at 42, so that lookup finds it and
					// gives it materials; materialID 1 matches the index of CompleteBlack in the
					// array at 21.
					componentsInChildren[i].gameObject.AddComponent<TeamColor>().materialID = 1;
					componentsInChildren[i].gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 45f;
					// GetComponentInChildren checks the object itself before its children, so it
					// returns the ChangeLRotationXYZ added on the line above as long as that
					// object held none before.
					componentsInChildren[i].gameObject.GetComponentInChildren<ChangeLRotationXYZ>().yscale = 270f;
					componentsInChildren[i].gameObject.GetComponentInChildren<ChangeLRotationXYZ>().zscale = 90f;
					componentsInChildren[i].gameObject.AddComponent<ChangePositionVector>().yscale = 0.25f;
					componentsInChildren[i].gameObject.GetComponentInChildren<ChangePositionVector>().zscale = -0.12f;
				}
				foreach (MeshRenderer meshRenderer in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer.materials = materials;
				}
				// This runs after the filter loop on purpose: both the TeamColors already in the
				// prefab and the ones just added are collected, so every one of them gets red and
				// blue materials.
				TeamColor[] teamColors = cloth.GetComponentsInChildren<TeamColor>();
				for (int i = 0; i < teamColors.Length; i++)
				{
					// new Material(source) copies the dictionary material, so tinting it to dark
					// red (0.35, 0, 0) does not change the shared original; the blue one below
					// gets (0, 0, 0.35) the same way.
					teamColors[i].redMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0.35f, 0f, 0f)
					};
					teamColors[i].blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0f, 0f, 0.35f)
					};
				}
				// Added last, after every TeamColor in the hierarchy already has both materials.
				cloth.AddComponent<SetTeamColorOnStart>();
			}
			// Chestplate: the same pattern as the swordguard, but the array puts CompleteBlack
			// first, and the new TeamColors use materialID 0, which is CompleteBlack's index in
			// this order.
			if (cloth == MyPool.GetObject("Headhunter_Chestplate"))
			{
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"],
					(Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"]
				};
				MeshFilter[] filters = cloth.GetComponentsInChildren<MeshFilter>();
				for (int k = 0; k < filters.Length; k++)
				{
					filters[k].mesh = Utility.LoadBundleGameObject("HunterChestplate").gameObject.GetComponentInChildren<MeshFilter>().mesh;
					Transform transform = filters[k].gameObject.transform;
					// Multiplying keeps the prefab's proportions: a scale of (1, 2, 1) becomes
					// (1.2, 2.4, 1.2).
					transform.localScale *= 1.2f;
					filters[k].gameObject.AddComponent<TeamColor>().materialID = 0;
					filters[k].gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 270f;
					filters[k].gameObject.AddComponent<ChangePositionVector>().yscale = 0.2f;
					filters[k].gameObject.GetComponentInChildren<ChangePositionVector>().zscale = 0.04f;
				}
				foreach (MeshRenderer meshRenderer in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer.materials = materials;
				}
				TeamColor[] teamColors = cloth.GetComponentsInChildren<TeamColor>();
				for (int k = 0; k < teamColors.Length; k++)
				{
					teamColors[k].redMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0.35f, 0f, 0f)
					};
					teamColors[k].blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0f, 0f, 0.35f)
					};
				}
				cloth.AddComponent<SetTeamColorOnStart>();
			}
			// Belt: TeamColors are set up first and none are added in this block, so only those
			// already in the prefab change, each switched to materialID 1.
			if (cloth == MyPool.GetObject("Headhunter_Belt"))
			{
				TeamColor[] teamColors = cloth.GetComponentsInChildren<TeamColor>();
				for (int k = 0; k < teamColors.Length; k++)
				{
					teamColors[k].materialID = 1;
					teamColors[k].redMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0.35f, 0f, 0f)
					};
					teamColors[k].blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0f, 0f, 0.35f)
					};
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"],
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"]
				};
				MeshFilter[] componentsInChildren = cloth.GetComponentsInChildren<MeshFilter>();
				for (int j = 0; j < componentsInChildren.Length; j++)
				{
					componentsInChildren[j].mesh = Utility.LoadBundleGameObject("HunterBelt").gameObject.GetComponentInChildren<MeshFilter>().mesh;
					// The scale is set outright and is uneven, so the belt mesh is stretched most
					// along z (1.6) and narrowed along x (0.8).
					componentsInChildren[j].gameObject.transform.localScale = new Vector3(0.8f, 0.9f, 1.6f);
					componentsInChildren[j].gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 270f;
					componentsInChildren[j].gameObject.GetComponentInChildren<ChangeLRotationXYZ>().yscale = 180f;
					componentsInChildren[j].gameObject.AddComponent<ChangePositionVector>().yscale = 0.1f;
					componentsInChildren[j].gameObject.GetComponentInChildren<ChangePositionVector>().zscale = 0.05f;
				}
				foreach (MeshRenderer meshRenderer in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer.materials = materials;
				}
				cloth.AddComponent<SetTeamColorOnStart>();
			}
			// Shoulder: re-IDs the existing TeamColors, then swaps meshes, enlarges them and adds
			// offset helpers before applying the shared two-slot array.
			if (cloth == MyPool.GetObject("Headhunter_Shoulder"))
			{
				TeamColor[] teamColors = cloth.GetComponentsInChildren<TeamColor>();
				for (int k = 0; k < teamColors.Length; k++)
				{
					teamColors[k].materialID = 1;
					teamColors[k].redMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0.35f, 0f, 0f)
					};
					teamColors[k].blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0f, 0f, 0.35f)
					};
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"],
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"]
				};
				MeshFilter[] componentsInChildren = cloth.GetComponentsInChildren<MeshFilter>();
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					componentsInChildren[i].mesh = Utility.LoadBundleGameObject("HunterShoulder").gameObject.GetComponentInChildren<MeshFilter>().mesh;
					Transform transform = componentsInChildren[i].gameObject.transform;
					// Multiplies the existing scale by 40, so a filter at (0.025, 0.025, 0.025)
					// ends at (1, 1, 1).
					transform.localScale *= 40f;
					componentsInChildren[i].gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 180f;
					componentsInChildren[i].gameObject.AddComponent<ChangePositionVector>().xscale = -0.1f;
					componentsInChildren[i].gameObject.GetComponentInChildren<ChangePositionVector>().yscale = 0.05f;
					componentsInChildren[i].gameObject.GetComponentInChildren<ChangePositionVector>().zscale = 0.05f;
				}
				foreach (MeshRenderer meshRenderer in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer.materials = materials;
				}
				cloth.AddComponent<SetTeamColorOnStart>();
			}
			// Gloves: unlike the chestplate and swordguard, each TeamColor is created and given
			// its materials inside the filter loop, so no later TeamColor pass is needed.
			if (cloth == MyPool.GetObject("Headhunter_Gloves"))
			{
				MeshFilter[] componentsInChildren = cloth.GetComponentsInChildren<MeshFilter>();
				for (int j = 0; j < componentsInChildren.Length; j++)
				{
					componentsInChildren[j].mesh = Utility.LoadBundleGameObject("HunterHand").gameObject.GetComponentInChildren<MeshFilter>().mesh;
					Transform transform3 = componentsInChildren[j].gameObject.transform;
					transform3.localScale *= 40f;
					componentsInChildren[j].gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 180f;
					componentsInChildren[j].gameObject.AddComponent<ChangePositionVector>().xscale = -0.2f;
					componentsInChildren[j].gameObject.GetComponentInChildren<ChangePositionVector>().yscale = -0.01f;
					componentsInChildren[j].gameObject.GetComponentInChildren<ChangePositionVector>().zscale = -0.05f;
					// A fresh TeamColor is added on each filter's object; materialID 1 matches the
					// CompleteBlack slot in the array built at 188.
					TeamColor teamColor = componentsInChildren[j].gameObject.AddComponent<TeamColor>();
					teamColor.materialID = 1;
					teamColor.redMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0.35f, 0f, 0f)
					};
					teamColor.blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0f, 0f, 0.35f)
					};
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"],
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"]
				};
				foreach (MeshRenderer meshRenderer5 in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer5.materials = materials;
				}
				cloth.AddComponent<SetTeamColorOnStart>();
			}
			// Helmet: the mesh swap comes first, then materials, then a pass that sets materialID
			// 1 on TeamColors already in the prefab, since this block adds none.
			if (cloth == MyPool.GetObject("Headhunter_Helmet"))
			{
				MeshFilter[] componentsInChildren = cloth.GetComponentsInChildren<MeshFilter>();
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					componentsInChildren[i].mesh = Utility.LoadBundleGameObject("HunterHelmet").gameObject.GetComponentInChildren<MeshFilter>().mesh;
					Transform transform4 = componentsInChildren[i].gameObject.transform;
					// Uniform factor of 3.5 on the existing scale, so (0.2, 0.2, 0.2) becomes
					// (0.7, 0.7, 0.7).
					transform4.localScale *= 3.5f;
					componentsInChildren[i].gameObject.AddComponent<ChangeLRotationXYZ>().xscale = 250f;
					componentsInChildren[i].gameObject.AddComponent<ChangePositionVector>().yscale = -0.05f;
					componentsInChildren[i].gameObject.GetComponentInChildren<ChangePositionVector>().zscale = 0.05f;
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"],
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"]
				};
				foreach (MeshRenderer meshRenderer6 in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer6.materials = materials;
				}
				TeamColor[] teamColors = cloth.GetComponentsInChildren<TeamColor>();
				for (int i = 0; i < teamColors.Length; i++)
				{
					teamColors[i].materialID = 1;
					teamColors[i].redMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0.35f, 0f, 0f)
					};
					teamColors[i].blueMaterial = new Material((Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"])
					{
						color = new Color(0f, 0f, 0.35f)
					};
				}
				cloth.AddComponent<SetTeamColorOnStart>();
			}
			// Kitsune mask: the offset helper goes on cloth's root object here instead of on each
			// filter, and every TeamColor is set to materialID 2, the index of the last
			// CompleteBlack in the three-slot array.
			if (cloth == MyPool.GetObject("Kitsune_Mask"))
			{
				cloth.AddComponent<ChangePositionVector>().yscale = -0.03f;
				// Reads back the component just added at 237, which is the first
				// ChangePositionVector found on cloth itself as long as cloth held none before.
				cloth.GetComponentInChildren<ChangePositionVector>().zscale = 0.01f;
				foreach (TeamColor teamColor2 in cloth.GetComponentsInChildren<TeamColor>())
				{
					teamColor2.materialID = 2;
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["Eye"],
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"],
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"]
				};
				MeshFilter[] componentsInChildren = cloth.GetComponentsInChildren<MeshFilter>();
				for (int i = 0; i < componentsInChildren.Length; i++)
				{
					componentsInChildren[i].mesh = Utility.LoadBundleGameObject("FoxMask").gameObject.GetComponentInChildren<MeshFilter>().mesh;
					Transform transform5 = componentsInChildren[i].gameObject.transform;
					// A factor of 19 on the existing scale, so (0.05, 0.05, 0.05) becomes (0.95,
					// 0.95, 0.95).
					transform5.localScale *= 19f;
				}
				foreach (MeshRenderer meshRenderer7 in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer7.materials = materials;
				}
			}
			// Kitsune skirt: the team materials are the dictionary's own red and blue materials,
			// assigned without copying.
			if (cloth == MyPool.GetObject("Kitsune_Skirt"))
			{
				TeamColor[] teamColors = cloth.GetComponentsInChildren<TeamColor>();
				for (int k = 0; k < teamColors.Length; k++)
				{
					teamColors[k].redMaterial = (Material)SLMALoader.SDic["materials"]["0 M_Tabs_Red"];
					teamColors[k].blueMaterial = (Material)SLMALoader.SDic["materials"]["0 M_Tabs_Blue"];
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"],
					(Material)SLMALoader.SDic["materials"]["Eye"]
				};
				SkinnedMeshRenderer[] renderers = cloth.GetComponentsInChildren<SkinnedMeshRenderer>();
				for (int k = 0; k < renderers.Length; k++)
				{
					// A SkinnedMeshRenderer has no MeshFilter, so the bundle mesh goes into its
					// sharedMesh, and the two-slot array is assigned in the same loop.
					renderers[k].sharedMesh = Utility.LoadBundleGameObject("KitsuneSkirt").gameObject.GetComponentInChildren<MeshFilter>().mesh;
					renderers[k].materials = materials;
				}
			}
			// Heart eyes: builds a glossy magenta copy of the Heart material and puts it on the
			// second renderer of a new eye object that the spawner then uses.
			if (cloth == MyPool.GetObject("Heart_Eyes"))
			{
				// Working on a copy keeps the colour, float values and keyword change below off
				// the shared Heart material; the float names are passed as given and only take
				// effect if the shader has those properties.
				Material material = new Material((Material)SLMALoader.SDic["materials"]["Heart"]);
				material.color = Color.magenta;
				material.SetFloat("_Metallic", 0.9f);
				material.SetFloat("_Glossines", 0.8f);
				material.SetFloat("_SpecularHighlights", 1f);
				material.DisableKeyword("_SPECULARHIGHLIGHTS_OFF");
				// Pattern shared by the eye blocks: the spawner's current eyeObject is handed to
				// MyPool.AddObject under a new key, the object that call returns is adjusted, and
				// it is stored back as eyeObject at 297, so eyeObject must be read before it is
				// replaced.
				GameObject gameObject = MyPool.AddObject("Heart_Eye", cloth.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
				gameObject.GetComponentInChildren<GooglyEye>().drag = 0f;
				gameObject.GetComponentInChildren<GooglyEye>().spring = 0f;
				// Multiplying by zero sets every component of the velocity to 0.
				gameObject.GetComponentInChildren<GooglyEye>().velocity *= 0f;
				gameObject.GetComponentInChildren<GooglyEye>().inheritedMovement = 0f;
				// Index [1] needs at least two MeshRenderers under the eye object;
				// GetComponentsInChildren lists them in hierarchy order with the root first, and
				// the query is repeated on each of these three lines.
				gameObject.GetComponentsInChildren<MeshRenderer>()[1].material = material;
				// Transform.Rotate uses local space by default, so this turns the second
				// renderer's object -90 degrees about its own y axis.
				gameObject.GetComponentsInChildren<MeshRenderer>()[1].transform.Rotate(0f, -90f, 0f);
				// The y scale of 0.0008 against 0.036 on x and z flattens that renderer into a
				// thin disc.
				gameObject.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.036f, 0.0008f, 0.036f);
				cloth.GetComponentInChildren<EyeSpawner>().eyeObject = gameObject;
				cloth.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
			}
			// Vengeful eyes: adds eye behaviour components, stills the GooglyEye, gives the first
			// renderer glowing red and blue team materials and hides the second.
			if (cloth == MyPool.GetObject("Vengeful_Eyes"))
			{
				GameObject gameObject2 = MyPool.AddObject("Vengeful_Eye", cloth.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
				gameObject2.AddComponent<VengefulEye>();
				gameObject2.AddComponent<EyeKeepOpened>();
				gameObject2.GetComponentInChildren<GooglyEye>().drag = 0f;
				gameObject2.GetComponentInChildren<GooglyEye>().spring = 0f;
				gameObject2.GetComponentInChildren<GooglyEye>().velocity *= 0f;
				gameObject2.GetComponentInChildren<GooglyEye>().inheritedMovement = 0f;
				Material material2 = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
				// Unity's Color does not clamp, so components above 1, such as 2 here, are kept as
				// given.
				material2.color = new Color(2f, 0f, 0f);
				material2.SetColor("_EmissionColor", new Color(2f, 0f, 0f));
				Material material3 = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
				// The blue copy's base colour is (0, 1, 2) while its emission is (0, 0, 2), so the
				// two are not the same.
				material3.color = new Color(0f, 1f, 2f);
				material3.SetColor("_EmissionColor", new Color(0f, 0f, 2f));
				// The TeamColor is added to the first renderer's object and, on the next line,
				// fetched again with GetComponent, which returns that same component if it is the
				// only one there.
				gameObject2.GetComponentsInChildren<MeshRenderer>()[0].gameObject.AddComponent<TeamColor>().redMaterial = material2;
				gameObject2.GetComponentsInChildren<MeshRenderer>()[0].gameObject.GetComponent<TeamColor>().blueMaterial = material3;
				// The second renderer's object is deactivated; any later GetComponentsInChildren
				// call on this eye without includeInactive would skip it.
				gameObject2.GetComponentsInChildren<MeshRenderer>()[1].gameObject.SetActive(false);
				// Scaling the spawner's z to 0.001 flattens it while leaving x and y unchanged.
				cloth.GetComponentInChildren<EyeSpawner>().gameObject.transform.localScale = new Vector3(1f, 1f, 0.001f);
				cloth.GetComponentInChildren<EyeSpawner>().eyeObject = gameObject2;
				cloth.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
			}
			// Dead eyes: the eye is put in GooglyEye's Mad state and gets EyeKeepOpened, with no
			// material changes.
			if (cloth == MyPool.GetObject("Dead_Eyes"))
			{
				GameObject gameObject3 = MyPool.AddObject("Dead_Eye", cloth.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
				gameObject3.GetComponentInChildren<GooglyEye>().SetState(GooglyEye.EyeState.Mad);
				gameObject3.AddComponent<EyeKeepOpened>();
				cloth.GetComponentInChildren<EyeSpawner>().eyeObject = gameObject3;
				cloth.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
			}
			// Maximus eyes: both renderers get shared dictionary materials without copies, and the
			// second is shrunk to a thin (0.008, 0.002, 0.008) disc.
			if (cloth == MyPool.GetObject("Maximus_Eyes"))
			{
				GameObject gameObject4 = MyPool.AddObject("Maximus_Eye", cloth.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
				gameObject4.GetComponentsInChildren<MeshRenderer>()[0].material = (Material)SLMALoader.SDic["materials"]["Eye"];
				gameObject4.GetComponentsInChildren<MeshRenderer>()[1].material = (Material)SLMALoader.SDic["materials"]["EyeBlack"];
				gameObject4.GetComponentsInChildren<MeshRenderer>()[1].transform.localScale = new Vector3(0.008f, 0.002f, 0.008f);
				gameObject4.AddComponent<EyeKeepOpened>();
				cloth.GetComponentInChildren<EyeSpawner>().eyeObject = gameObject4;
				cloth.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
			}
			// Sherlock eyes: unlike the others, it keeps the GooglyEye drag and only zeroes
			// spring, velocity and inheritedMovement.
			if (cloth == MyPool.GetObject("Sherlock_Eyes"))
			{
				GameObject gameObject5 = MyPool.AddObject("Sherlock_Eye", cloth.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
				gameObject5.AddComponent<ThinkingEye>();
				gameObject5.GetComponentInChildren<GooglyEye>().spring = 0f;
				gameObject5.GetComponentInChildren<GooglyEye>().velocity *= 0f;
				gameObject5.GetComponentInChildren<GooglyEye>().inheritedMovement = 0f;
				// Both materials are new Standard materials built from scratch; white uses 1.2 per
				// channel, which Color keeps unclamped.
				Material material4 = new Material(Shader.Find("Standard"));
				material4.color = new Color(1.2f, 1.2f, 1.2f);
				Material material5 = new Material(Shader.Find("Standard"));
				material5.color = new Color(0f, 0f, 0f);
				gameObject5.GetComponentsInChildren<MeshRenderer>()[0].material = material4;
				gameObject5.GetComponentsInChildren<MeshRenderer>()[1].material = material5;
				cloth.GetComponentInChildren<EyeSpawner>().eyeObject = gameObject5;
				cloth.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
				// Here the spawner's z is scaled to 0.003 after the eye object is replaced, a
				// later step than in the Vengeful block.
				cloth.GetComponentInChildren<EyeSpawner>().gameObject.transform.localScale = new Vector3(1f, 1f, 0.003f);
			}
			// Angry eyes: the same shape as Sherlock, but both materials are copies of the Slice
			// material with matching colour and emission values.
			if (cloth == MyPool.GetObject("Angry_Eyes"))
			{
				GameObject gameObject6 = MyPool.AddObject("Angry_Eye", cloth.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
				gameObject6.AddComponent<AngeryEye>();
				gameObject6.GetComponentInChildren<GooglyEye>().spring = 0f;
				gameObject6.GetComponentInChildren<GooglyEye>().velocity *= 0f;
				gameObject6.GetComponentInChildren<GooglyEye>().inheritedMovement = 0f;
				Material material6 = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
				material6.color = new Color(0.8f, 0.8f, 0.8f);
				material6.SetColor("_EmissionColor", new Color(0.8f, 0.8f, 0.8f));
				Material material7 = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
				material7.color = new Color(0f, 0f, 0f);
				material7.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
				gameObject6.GetComponentsInChildren<MeshRenderer>()[0].material = material6;
				gameObject6.GetComponentsInChildren<MeshRenderer>()[1].material = material7;
				cloth.GetComponentInChildren<EyeSpawner>().eyeObject = gameObject6;
				cloth.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
				cloth.GetComponentInChildren<EyeSpawner>().gameObject.transform.localScale = new Vector3(1f, 1f, 0.003f);
			}
			// Evicted eyes: adds a particle system that leaves a trail of dark particles from the
			// eye, paints the first renderer black and hides the second.
			if (cloth == MyPool.GetObject("Evicted_Eyes"))
			{
				GameObject gameObject7 = MyPool.AddObject("Evicted_Eye", cloth.GetComponentInChildren<EyeSpawner>().eyeObject, true, HideFlags.DontSave, null, 0, false);
				// A ParticleSystem brings its required ParticleSystemRenderer with it, which is
				// what the lookup at 395 finds on this same object.
				ParticleSystem particleSystem = gameObject7.AddComponent<ParticleSystem>();
				particleSystem.startColor = new Color(0f, 0f, 0f, 0.75f);
				particleSystem.startLifetime = 1f;
				particleSystem.gravityModifier = 0.02f;
				particleSystem.startSize = 0.07f;
				particleSystem.startSpeed = 0f;
				// World simulation space lets particles stay where they were emitted instead of
				// following the moving eye.
				particleSystem.simulationSpace = ParticleSystemSimulationSpace.World;
				// ShapeModule is a struct, but it acts as a handle to the particle system, so
				// writing its properties through this local copy changes the system itself.
				ParticleSystem.ShapeModule shape = particleSystem.shape;
				shape.radius = 0f;
				shape.radiusSpread = 0f;
				shape.radiusThickness = 0f;
				// A copy of EmissiveParticleBall tinted dark grey with alpha 0.75, the same alpha
				// as the particle start colour.
				Material material8 = new Material((Material)SLMALoader.SDic["materials"]["EmissiveParticleBall"]);
				material8.color = new Color(0.1f, 0.1f, 0.1f, 0.75f);
				Material material9 = new Material(Shader.Find("Standard"));
				material9.color = new Color(0f, 0f, 0f);
				gameObject7.AddComponent<EyeKeepOpened>();
				gameObject7.GetComponentInChildren<ParticleSystemRenderer>().material = material8;
				gameObject7.GetComponentsInChildren<MeshRenderer>()[0].material = material9;
				gameObject7.GetComponentsInChildren<MeshRenderer>()[1].gameObject.SetActive(false);
				cloth.GetComponentInChildren<EyeSpawner>().eyeObject = gameObject7;
				cloth.GetComponentInChildren<EyeSpawner>().randomizeEyes = false;
			}
			// Avira helmet: root offset and rotation helpers, removal of the prefab's TeamColors,
			// a mesh swap, and a four-slot array with two team-coloured glow slots on each
			// renderer.
			if (cloth == MyPool.GetObject("Avira_Helmet"))
			{
				cloth.AddComponent<ChangePositionVector>().yscale = -0.1f;
				cloth.GetComponentInChildren<ChangePositionVector>().xscale = 0f;
				cloth.GetComponentInChildren<ChangePositionVector>().zscale = 0.06f;
				cloth.AddComponent<ChangeLRotationXYZ>().xscale = -90f;
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					// Destroy takes effect at the end of the frame, so these TeamColors still
					// exist for the rest of this call; the block then adds fresh ones directly on
					// each renderer's object.
					UnityEngine.Object.Destroy(teamColor);
				}
				Material[] materials = new Material[]
				{
					new Material((Material)SLMALoader.SDic["materials"]["Axemetal"])
					{
						color = new Color(0.15f, 0.15f, 0.15f)
					},
					(Material)SLMALoader.SDic["materials"]["Axemetal"],
					(Material)SLMALoader.SDic["materials"]["Glow_Blue"],
					(Material)SLMALoader.SDic["materials"]["Glow_Blue"]
				};
				foreach (MeshFilter meshFilter in cloth.GetComponentsInChildren<MeshFilter>())
				{
					// Every filter gets the same AviraHelmet mesh, read from the first MeshFilter
					// under the bundle object.
					meshFilter.mesh = Utility.LoadBundleGameObject("AviraHelmet").gameObject.GetComponentInChildren<MeshFilter>().mesh;
				}
				MeshRenderer[] renderers = cloth.GetComponentsInChildren<MeshRenderer>();
				for (int k = 0; k < renderers.Length; k++)
				{
					renderers[k].materials = materials;
					// Two TeamColors per renderer, with materialID 2 and 3, matching the indices
					// of the two Glow_Blue entries in the array at 411.
					TeamColor teamColor3 = renderers[k].gameObject.AddComponent<TeamColor>();
					teamColor3.materialID = 2;
					teamColor3.redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
					teamColor3.blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
					TeamColor teamColor4 = renderers[k].gameObject.AddComponent<TeamColor>();
					teamColor4.materialID = 3;
					teamColor4.redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
					teamColor4.blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
					// Scale is set outright to (0.5, 0.6, 0.7), replacing the prefab's scale on
					// every renderer's object.
					renderers[k].gameObject.transform.localScale = new Vector3(0.5f, 0.6f, 0.7f);
				}
			}
			// Avira shoulder: rotation uses ChangeRotationVector, a different component from the
			// ChangeLRotationXYZ used on the helmet.
			if (cloth == MyPool.GetObject("Avira_Shoulder"))
			{
				cloth.AddComponent<ChangeRotationVector>().xscale = -90f;
				foreach (MeshFilter meshFilter in cloth.GetComponentsInChildren<MeshFilter>())
				{
					meshFilter.mesh = Utility.LoadBundleGameObject("AviraShoulder").gameObject.GetComponentInChildren<MeshFilter>().mesh;
				}
				MeshRenderer[] renderers = cloth.GetComponentsInChildren<MeshRenderer>();
				for (int k = 0; k < renderers.Length; k++)
				{
					// A new array and a new dark Axemetal copy are made for each renderer, so no
					// two renderers share that darkened material.
					renderers[k].materials = new Material[]
					{
						new Material((Material)SLMALoader.SDic["materials"]["Axemetal"])
						{
							color = new Color(0.15f, 0.15f, 0.15f)
						},
						(Material)SLMALoader.SDic["materials"]["Axemetal"],
						(Material)SLMALoader.SDic["materials"]["Glow_Blue"]
					};
					Transform transform = renderers[k].gameObject.transform;
					// A factor of 1.8 on the existing scale, so (0.5, 0.5, 0.5) becomes (0.9, 0.9,
					// 0.9).
					transform.localScale *= 1.8f;
				}
				TeamColor[] teamColors = cloth.GetComponentsInChildren<TeamColor>();
				for (int k = 0; k < teamColors.Length; k++)
				{
					// materialID 2 is the index of Glow_Blue in the three-slot array, and the
					// prefab's existing TeamColors keep their components here rather than being
					// replaced.
					teamColors[k].materialID = 2;
					teamColors[k].redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
					teamColors[k].blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_Blue"];
				}
			}
			// Wendigo head: destroys the head's EyeSpawner, stretches the piece, and hides the
			// first two material slots with a fully transparent material.
			if (cloth == MyPool.GetObject("Wendigo_Head"))
			{
				UnityEngine.Object.Destroy(cloth.GetComponentInChildren<EyeSpawner>());
				// Standard shader transparent setup: _Mode 3 is Transparent, SrcBlend 5 is
				// SrcAlpha, DstBlend 10 is OneMinusSrcAlpha, and queue 3000 is the transparent
				// queue; with alpha 0 each pixel becomes 0 × source + 1 × destination, so whatever
				// is behind shows unchanged.
				Material material10 = new Material(Shader.Find("Standard"));
				material10.color = new Color(0f, 0f, 0f, 0f);
				material10.SetOverrideTag("RenderType", "Transparent");
				material10.SetFloat("_Mode", 3f);
				material10.SetInt("_SrcBlend", 5);
				material10.SetInt("_DstBlend", 10);
				material10.EnableKeyword("_ALPHABLEND_ON");
				material10.renderQueue = 3000;
				// ChangeSizeVector3 is given (1, 0.8, 1.5); the next two lines fetch the same
				// component with GetComponent.
				cloth.AddComponent<ChangeSizeVector3>().xscale = 1f;
				cloth.GetComponent<ChangeSizeVector3>().yscale = 0.8f;
				cloth.GetComponent<ChangeSizeVector3>().zscale = 1.5f;
				// Slots 0 and 1 use the invisible material and slots 2 to 5 the shared bone
				// material, so the array holds six entries.
				Material[] materials = new Material[]
				{
					material10,
					material10,
					(Material)SLMALoader.SDic["materials"]["M_Tribal_Bone001"],
					(Material)SLMALoader.SDic["materials"]["M_Tribal_Bone001"],
					(Material)SLMALoader.SDic["materials"]["M_Tribal_Bone001"],
					(Material)SLMALoader.SDic["materials"]["M_Tribal_Bone001"]
				};
				foreach (MeshRenderer meshRenderer8 in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer8.materials = materials;
				}
			}
			// Gallant helmet: offset and rotation helpers on the root, removal of the prefab's
			// TeamColors, then the EvictedHelmet bundle mesh with plain Axemetal.
			if (cloth == MyPool.GetObject("Gallant_Helmet"))
			{
				cloth.AddComponent<ChangePositionVector>().yscale = -0.007f;
				cloth.GetComponentInChildren<ChangePositionVector>().xscale = 0f;
				cloth.GetComponentInChildren<ChangePositionVector>().zscale = 0f;
				cloth.AddComponent<ChangeLRotationXYZ>().xscale = -75f;
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["Axemetal"],
					(Material)SLMALoader.SDic["materials"]["Axemetal"]
				};
				foreach (MeshFilter meshFilter in cloth.GetComponentsInChildren<MeshFilter>())
				{
					meshFilter.mesh = Utility.LoadBundleGameObject("EvictedHelmet").gameObject.GetComponentInChildren<MeshFilter>().mesh;
				}
				MeshRenderer[] renderers = cloth.GetComponentsInChildren<MeshRenderer>();
				for (int k = 0; k < renderers.Length; k++)
				{
					renderers[k].materials = materials;
					// Each renderer's object is set to a scale of 10 on every axis, replacing its
					// prefab scale.
					renderers[k].gameObject.transform.localScale = new Vector3(10f, 10f, 10f);
				}
			}
			// Frost helmet: only the materials change, with no mesh swap, helpers or TeamColor
			// changes.
			if (cloth == MyPool.GetObject("Forst_Helmet"))
			{
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["CatapultMetal_Halloween"],
					(Material)SLMALoader.SDic["materials"]["CatapultMetal_Halloween"],
					(Material)SLMALoader.SDic["materials"]["Glow_Ice"]
				};
				foreach (MeshRenderer meshRenderer in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer.materials = materials;
				}
			}
			// Frost legguard: the TeamColors are removed and a four-slot array is set on the
			// skinned renderers only, so plain MeshRenderers keep their own materials.
			if (cloth == MyPool.GetObject("Forst_Legguard"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["CatapultMetal_Halloween"],
					(Material)SLMALoader.SDic["materials"]["CatapultMetal_Halloween"],
					(Material)SLMALoader.SDic["materials"]["MusketSmokeBlack"],
					(Material)SLMALoader.SDic["materials"]["Glow_Ice"]
				};
				foreach (SkinnedMeshRenderer skinnedMeshRenderer in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
				{
					skinnedMeshRenderer.materials = materials;
				}
			}
			// Frost wrist: the TeamColors are removed and every MeshRenderer gets a two-slot metal
			// and ice array.
			if (cloth == MyPool.GetObject("Forst_Wrist"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["CatapultMetal_Halloween"],
					(Material)SLMALoader.SDic["materials"]["Glow_Ice"]
				};
				foreach (MeshRenderer meshRenderer in cloth.GetComponentsInChildren<MeshRenderer>())
				{
					meshRenderer.materials = materials;
				}
			}
			// Puppet rotater: objects whose names contain "LOD" get a RotatePuppetry that points
			// at its own object, then every renderer gets two catapult metals.
			if (cloth == MyPool.GetObject("PuppetConnectRotater"))
			{
				MeshFilter[] componentsInChildren = cloth.GetComponentsInChildren<MeshFilter>();
				for (int j = 0; j < componentsInChildren.Length; j++)
				{
					// string.Contains is ordinal and case-sensitive, so "LOD0" matches but "lod0"
					// does not.
					if (componentsInChildren[j].gameObject.name.Contains("LOD"))
					{
						componentsInChildren[j].gameObject.AddComponent<RotatePuppetry>().objectToSpin = componentsInChildren[j].gameObject;
					}
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["CatapultMetal"],
					(Material)SLMALoader.SDic["materials"]["CatapultMetal2"]
				};
				// Renderer covers every renderer type, so skinned and particle renderers also get
				// this two-slot array, not just mesh renderers.
				foreach (Renderer renderer in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer.materials = materials;
				}
			}
			// Puppeteer shirt: slot 0 is a new translucent Standard material, purple with alpha
			// 0.9, in front of two black slots and a grey slot on the skinned renderers.
			if (cloth == MyPool.GetObject("PuppeterShirt"))
			{
				Material material11 = new Material(Shader.Find("Standard"));
				material11.color = new Color(1.5f, 0.4f, 1.5f, 0.9f);
				material11.SetOverrideTag("RenderType", "Transparent");
				material11.SetFloat("_Mode", 3f);
				material11.SetInt("_SrcBlend", 5);
				material11.SetInt("_DstBlend", 10);
				material11.EnableKeyword("_ALPHABLEND_ON");
				material11.renderQueue = 3000;
				Material[] materials = new Material[]
				{
					material11,
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"],
					(Material)SLMALoader.SDic["materials"]["CompleteBlack"],
					(Material)SLMALoader.SDic["materials"]["grey4"]
				};
				foreach (SkinnedMeshRenderer skinnedMeshRenderer2 in cloth.GetComponentsInChildren<SkinnedMeshRenderer>())
				{
					skinnedMeshRenderer2.materials = materials;
				}
			}
			// Bear trap: every filter gets the BearTrapHat001 mesh, but only the objects named
			// with "LOD" get ChompyChomp aimed at themselves.
			if (cloth == MyPool.GetObject("ChompingBearTrap"))
			{
				MeshFilter[] componentsInChildren = cloth.GetComponentsInChildren<MeshFilter>();
				for (int j = 0; j < componentsInChildren.Length; j++)
				{
					// This mesh comes from the SDic "clothes" group cast to GameObject, not from a
					// bundle loaded with Utility.
					componentsInChildren[j].mesh = ((GameObject)SLMALoader.SDic["clothes"]["BearTrapHat001"]).GetComponentInChildren<MeshFilter>().mesh;
					if (componentsInChildren[j].gameObject.name.Contains("LOD"))
					{
						componentsInChildren[j].gameObject.AddComponent<ChompyChomp>().objectToSpin = componentsInChildren[j].gameObject;
					}
				}
				cloth.AddComponent<ChangePositionVector>().yscale = -0.15f;
				cloth.GetComponentInChildren<ChangePositionVector>().xscale = 0f;
				cloth.GetComponentInChildren<ChangePositionVector>().zscale = 0f;
				// ChangeSizeVector3 is given (1, -1, 1); the negative y is passed as it stands.
				cloth.AddComponent<ChangeSizeVector3>().yscale = -1f;
				cloth.GetComponent<ChangeSizeVector3>().xscale = 1f;
				cloth.GetComponent<ChangeSizeVector3>().zscale = 1f;
			}
			// Ionic helmet: slot 0 gets the transparent setup with alpha 0.4; the third slot is a
			// separate new Standard material that only has its colour set, with alpha 0.6.
			if (cloth == MyPool.GetObject("Ionic_Helmet"))
			{
				Material material12 = new Material(Shader.Find("Standard"));
				material12.color = new Color(0.1f, 1.5f, 2f, 0.4f);
				material12.SetOverrideTag("RenderType", "Transparent");
				material12.SetFloat("_Mode", 3f);
				material12.SetInt("_SrcBlend", 5);
				material12.SetInt("_DstBlend", 10);
				material12.EnableKeyword("_ALPHABLEND_ON");
				material12.renderQueue = 3000;
				Material material13 = new Material(Shader.Find("Standard"));
				material13.color = new Color(0.1f, 1.5f, 2f, 0.6f);
				Material[] materials = new Material[]
				{
					material12,
					(Material)SLMALoader.SDic["materials"]["Metal2"],
					material13
				};
				foreach (Renderer renderer2 in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer2.materials = materials;
				}
			}
			// Ionic belt: the TeamColors are removed, then every renderer gets a five-slot array
			// whose last slot is a new cyan Standard material.
			if (cloth == MyPool.GetObject("Ionic_Belt"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				Material material14 = new Material(Shader.Find("Standard"));
				material14.color = new Color(0.1f, 1.5f, 2f, 0.9f);
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["Metal2"],
					(Material)SLMALoader.SDic["materials"]["M_Pirate_Hook_Metal002"],
					(Material)SLMALoader.SDic["materials"]["Metal2"],
					(Material)SLMALoader.SDic["materials"]["grey4"],
					material14
				};
				foreach (Renderer renderer3 in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer3.materials = materials;
				}
			}
			// Punks chest gear: slot 0 is a new yellow Standard material built inside the array
			// initializer, followed by two shared metal materials.
			if (cloth == MyPool.GetObject("Punks_Chestgear"))
			{
				Material[] materials = new Material[]
				{
					new Material(Shader.Find("Standard"))
					{
						color = new Color(1.8f, 1.8f, 0.1f, 1.8f)
					},
					(Material)SLMALoader.SDic["materials"]["M_Renaissance_Metal002"],
					(Material)SLMALoader.SDic["materials"]["M_FootballChestGear_Detail001"]
				};
				foreach (Renderer renderer in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer.materials = materials;
				}
			}
			// Punks shoes: red and blue are set to the same riot-shield metal, so the TeamColors
			// have no difference between teams.
			if (cloth == MyPool.GetObject("Punks_Shoes"))
			{
				Material material15 = new Material(Shader.Find("Standard"));
				material15.color = new Color(1.8f, 1.8f, 0.1f, 1.8f);
				TeamColor[] teamColors = cloth.GetComponentsInChildren<TeamColor>();
				for (int k = 0; k < teamColors.Length; k++)
				{
					teamColors[k].redMaterial = (Material)SLMALoader.SDic["materials"]["M_RiotShield001_Metal001"];
					teamColors[k].blueMaterial = (Material)SLMALoader.SDic["materials"]["M_RiotShield001_Metal001"];
				}
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["M_RiotShield001_Metal001"],
					material15
				};
				foreach (Renderer renderer5 in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer5.materials = materials;
				}
			}
			// Punks goggles: only the middle slot is translucent, yellow with alpha 0.6, between
			// two shared metal materials.
			if (cloth == MyPool.GetObject("Punks_Googles"))
			{
				Material material16 = new Material(Shader.Find("Standard"));
				material16.color = new Color(1.8f, 1.8f, 0.1f, 0.6f);
				material16.SetOverrideTag("RenderType", "Transparent");
				material16.SetFloat("_Mode", 3f);
				material16.SetInt("_SrcBlend", 5);
				material16.SetInt("_DstBlend", 10);
				material16.EnableKeyword("_ALPHABLEND_ON");
				material16.renderQueue = 3000;
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["Axemetal"],
					material16,
					(Material)SLMALoader.SDic["materials"]["M_Ancient_RomanShield_Metal"]
				};
				foreach (Renderer renderer6 in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer6.materials = materials;
				}
			}
			// Earl helmet: only the materials change, to a three-slot array of shared dictionary
			// materials.
			if (cloth == MyPool.GetObject("EarlHelmet"))
			{
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["M_Winchester_Metal002"],
					(Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal3"],
					(Material)SLMALoader.SDic["materials"]["IceArrowIce"]
				};
				foreach (Renderer renderer in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer.materials = materials;
				}
			}
			// Statue teams 1 to 4 are handled the same way: their TeamColors are removed (at frame
			// end) and a GameObjectMapper is added to the root.
			if (cloth == MyPool.GetObject("StatueTeam1"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				cloth.AddComponent<GameObjectMapper>();
			}
			if (cloth == MyPool.GetObject("StatueTeam2"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				cloth.AddComponent<GameObjectMapper>();
			}
			if (cloth == MyPool.GetObject("StatueTeam3"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				cloth.AddComponent<GameObjectMapper>();
			}
			if (cloth == MyPool.GetObject("StatueTeam4"))
			{
				foreach (TeamColor teamColor in cloth.GetComponentsInChildren<TeamColor>())
				{
					UnityEngine.Object.Destroy(teamColor);
				}
				cloth.AddComponent<GameObjectMapper>();
			}
			// Statue cloths 1 to 5 only get a GameObjectMapper; their TeamColors are left in
			// place.
			if (cloth == MyPool.GetObject("StatueCloth1"))
			{
				cloth.AddComponent<GameObjectMapper>();
			}
			if (cloth == MyPool.GetObject("StatueCloth2"))
			{
				cloth.AddComponent<GameObjectMapper>();
			}
			if (cloth == MyPool.GetObject("StatueCloth3"))
			{
				cloth.AddComponent<GameObjectMapper>();
			}
			if (cloth == MyPool.GetObject("StatueCloth4"))
			{
				cloth.AddComponent<GameObjectMapper>();
			}
			if (cloth == MyPool.GetObject("StatueCloth5"))
			{
				cloth.AddComponent<GameObjectMapper>();
			}
			// Hellglow fedora: red and blue get the same glow material, and no renderer materials
			// change.
			if (cloth == MyPool.GetObject("HellglowFedora"))
			{
				TeamColor[] teamColors = cloth.GetComponentsInChildren<TeamColor>();
				for (int k = 0; k < teamColors.Length; k++)
				{
					teamColors[k].redMaterial = (Material)SLMALoader.SDic["materials"]["Glow_OrangeFantasyGlaive"];
					teamColors[k].blueMaterial = (Material)SLMALoader.SDic["materials"]["Glow_OrangeFantasyGlaive"];
				}
			}
			// Shared part for all three snake ammo pieces: it swaps the skinned snake for a static
			// mesh on the arrow tube and rebuilds every renderer's materials; the per-variant
			// block that follows then places the tube.
			if (cloth == MyPool.GetObject("SnakeWestAmmo1") || cloth == MyPool.GetObject("SnakeWestAmmo2") || cloth == MyPool.GetObject("SnakeWestAmmo3"))
			{
				// Destroy is deferred to frame end, so this SkinnedMeshRenderer is still found by
				// the renderer loop at 811 and gets the new materials too.
				UnityEngine.Object.Destroy(cloth.GetComponentInChildren<SkinnedMeshRenderer>());
				// Transform.FindChild searches only direct children by exact name and returns null
				// when none matches, so the chained calls need that exact two-level path; the mesh
				// is always taken from "Snake_Without_Armature", for all three variants.
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.AddComponent<MeshFilter>().mesh = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature").GetComponentInChildren<MeshFilter>().mesh;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.AddComponent<MeshRenderer>();
				foreach (Renderer renderer in cloth.GetComponentsInChildren<Renderer>())
				{
					// Each existing slot adds two entries, so the slot count doubles: one slot
					// becomes [Tongue, sandals], and two slots become [Tongue, sandals, Tongue,
					// sandals].
					List<Material> materials = new List<Material>();
					foreach (Material slot in renderer.materials)
					{
						materials.Add((Material)SLMALoader.SDic["materials"]["M_SnakeHat_Tongue"]);
						materials.Add((Material)SLMALoader.SDic["materials"]["Belmelia_sandals_brown"]);
					}
					renderer.materials = materials.ToArray();
				}
			}
			// Variant 1 copies scale, rotation, position and local position from its snake child
			// onto the tube, in that order.
			if (cloth == MyPool.GetObject("SnakeWestAmmo1"))
			{
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localScale = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature").gameObject.transform.localScale;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.rotation = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature").gameObject.transform.rotation;
				// The snake is a child of the tube, so the world position read here already
				// reflects the scale and rotation written to the tube on the lines above.
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.position = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature").gameObject.transform.position;
				// This localPosition write replaces the position set on the line above, because
				// both set the same transform.
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature").gameObject.transform.localPosition;
				// Keeps x and z and forces y to 0.2: a copied local position of (0.1, 0.5, -0.3)
				// ends as (0.1, 0.2, -0.3).
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition = new Vector3(cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition.x, 0.2f, cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition.z);
			}
			// Variant 2 follows the same order as variant 1, but copies from the "(1)" child.
			if (cloth == MyPool.GetObject("SnakeWestAmmo2"))
			{
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localScale = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature (1)").gameObject.transform.localScale;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.rotation = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature (1)").gameObject.transform.rotation;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.position = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature (1)").gameObject.transform.position;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature (1)").gameObject.transform.localPosition;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition = new Vector3(cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition.x, 0.2f, cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition.z);
			}
			// Variant 3 follows the same order as variant 1, but copies from the "(2)" child.
			if (cloth == MyPool.GetObject("SnakeWestAmmo3"))
			{
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localScale = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature (2)").gameObject.transform.localScale;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.rotation = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature (2)").gameObject.transform.rotation;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.position = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature (2)").gameObject.transform.position;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition = cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.FindChild("Snake_Without_Armature (2)").gameObject.transform.localPosition;
				cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition = new Vector3(cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition.x, 0.2f, cloth.transform.FindChild("CP_Ancient_Arrowtube001").gameObject.transform.localPosition.z);
			}
			// Glacier shard: the mesh comes from the E_ColdSnap effect in SDic, and each material
			// slot becomes the transparent viking ice material.
			if (cloth == MyPool.GetObject("GlacierStuckGlace"))
			{
				foreach (MeshFilter meshFilter in cloth.GetComponentsInChildren<MeshFilter>())
				{
					meshFilter.mesh = ((GameObject)SLMALoader.SDic["effects"]["E_ColdSnap"]).GetComponentInChildren<MeshFilter>().mesh;
				}
				foreach (Renderer renderer in cloth.GetComponentsInChildren<Renderer>())
				{
					List<Material> materials = new List<Material>();
					// One entry per existing slot keeps the count unchanged: a renderer with 2
					// slots gets 2 ice materials.
					foreach (Material slot in renderer.materials)
					{
						materials.Add((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
					}
					renderer.materials = materials.ToArray();
				}
				cloth.AddComponent<ChangeSizeMultiplied>().size = 0.025f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = 0.018f;
				cloth.GetComponent<ChangePositionVector>().zscale = -0.004f;
			}
			// Boat shard: LOD0, LOD1 and LOD2 all receive the LOD0 mesh found by walking the
			// VikingBoat base down through Rigidbodies, Base and two VikingBoat levels.
			if (cloth == MyPool.GetObject("BoatStuckGlace"))
			{
				cloth.transform.FindChild("LOD0").GetComponentInChildren<MeshFilter>().mesh = ((GameObject)SLMALoader.SDic["bases"]["VikingBoat"]).gameObject.transform.FindChild("Rigidbodies").gameObject.transform.FindChild("Base").gameObject.transform.FindChild("VikingBoat").gameObject.transform.FindChild("VikingBoat").gameObject.transform.FindChild("LOD0").GetComponentInChildren<MeshFilter>().mesh;
				cloth.transform.FindChild("LOD1").GetComponentInChildren<MeshFilter>().mesh = ((GameObject)SLMALoader.SDic["bases"]["VikingBoat"]).gameObject.transform.FindChild("Rigidbodies").gameObject.transform.FindChild("Base").gameObject.transform.FindChild("VikingBoat").gameObject.transform.FindChild("VikingBoat").gameObject.transform.FindChild("LOD0").GetComponentInChildren<MeshFilter>().mesh;
				cloth.transform.FindChild("LOD2").GetComponentInChildren<MeshFilter>().mesh = ((GameObject)SLMALoader.SDic["bases"]["VikingBoat"]).gameObject.transform.FindChild("Rigidbodies").gameObject.transform.FindChild("Base").gameObject.transform.FindChild("VikingBoat").gameObject.transform.FindChild("VikingBoat").gameObject.transform.FindChild("LOD0").GetComponentInChildren<MeshFilter>().mesh;
				// Every slot of every renderer becomes the shared farmer wood material, keeping
				// each renderer's slot count.
				foreach (Renderer renderer in cloth.GetComponentsInChildren<Renderer>())
				{
					List<Material> materials = new List<Material>();
					foreach (Material slot in renderer.materials)
					{
						materials.Add((Material)SLMALoader.SDic["materials"]["M_Farmer_Wood002"]);
					}
					renderer.materials = materials.ToArray();
				}
				cloth.AddComponent<ChangeSizeMultiplied>().size = 0.05f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = 0.018f;
				cloth.GetComponent<ChangePositionVector>().zscale = -0.004f;
				// LocalRotationVector3 is given (10, 50, 20); the two lines after it fetch the
				// same component with GetComponent.
				cloth.AddComponent<LocalRotationVector3>().xscale = 10f;
				cloth.GetComponent<LocalRotationVector3>().yscale = 50f;
				cloth.GetComponent<LocalRotationVector3>().zscale = 20f;
			}
			// Excalibur top cover: every slot is made invisible with the alpha-blend setup, then
			// size, offset and rotation helpers are added.
			if (cloth == MyPool.GetObject("Excalibur_HelmetCoverTop"))
			{
				Material material17 = new Material(Shader.Find("Standard"));
				material17.color = new Color(0f, 0f, 0f, 0f);
				material17.SetOverrideTag("RenderType", "Transparent");
				material17.SetFloat("_Mode", 3f);
				material17.SetInt("_SrcBlend", 5);
				material17.SetInt("_DstBlend", 10);
				material17.EnableKeyword("_ALPHABLEND_ON");
				material17.renderQueue = 3000;
				foreach (Renderer renderer11 in cloth.GetComponentsInChildren<Renderer>())
				{
					List<Material> materials = new List<Material>();
					foreach (Material slot in renderer11.materials)
					{
						materials.Add(material17);
					}
					renderer11.materials = materials.ToArray();
				}
				// The size is set outright to 1.03, while the Up and Knight covers multiply the
				// component's starting value instead.
				cloth.AddComponent<ChangeSizeMultiplied>().size = 1.03f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0.005f;
				cloth.GetComponent<ChangePositionVector>().yscale = -0.03f;
				cloth.GetComponent<ChangePositionVector>().zscale = -0.02f;
				cloth.AddComponent<LocalRotationVector3>().xscale = 10f;
				// GetComponentInChildren returns only the first TeamColor found, so just that one
				// gets crowbar metal, and cloth must contain at least one.
				cloth.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["M_Crowbar_Metal002"];
				cloth.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Crowbar_Metal002"];
			}
			// Excalibur up cover: the same as the top cover except for its size factor, y offset
			// and rotation of 50.
			if (cloth == MyPool.GetObject("Excalibur_HelmetCoverUp"))
			{
				Material material18 = new Material(Shader.Find("Standard"));
				material18.color = new Color(0f, 0f, 0f, 0f);
				material18.SetOverrideTag("RenderType", "Transparent");
				material18.SetFloat("_Mode", 3f);
				material18.SetInt("_SrcBlend", 5);
				material18.SetInt("_DstBlend", 10);
				material18.EnableKeyword("_ALPHABLEND_ON");
				material18.renderQueue = 3000;
				foreach (Renderer renderer12 in cloth.GetComponentsInChildren<Renderer>())
				{
					List<Material> materials = new List<Material>();
					foreach (Material slot in renderer12.materials)
					{
						materials.Add(material18);
					}
					renderer12.materials = materials.ToArray();
				}
				// *= scales whatever value the size field holds right after AddComponent, so the
				// result depends on that starting value: a start of 1 gives 1.1.
				cloth.AddComponent<ChangeSizeMultiplied>().size *= 1.1f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0.005f;
				cloth.GetComponent<ChangePositionVector>().yscale = -0.05f;
				cloth.GetComponent<ChangePositionVector>().zscale = -0.02f;
				cloth.AddComponent<LocalRotationVector3>().xscale = 50f;
				cloth.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["M_Crowbar_Metal002"];
				cloth.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Crowbar_Metal002"];
			}
			// Excalibur down cover: ChangeSizeVector3 with (1.2, -1.2, 1.2) replaces
			// ChangeSizeMultiplied, and the rotation is 340.
			if (cloth == MyPool.GetObject("Excalibur_HelmetCoverDown"))
			{
				Material material19 = new Material(Shader.Find("Standard"));
				material19.color = new Color(0f, 0f, 0f, 0f);
				material19.SetOverrideTag("RenderType", "Transparent");
				material19.SetFloat("_Mode", 3f);
				material19.SetInt("_SrcBlend", 5);
				material19.SetInt("_DstBlend", 10);
				material19.EnableKeyword("_ALPHABLEND_ON");
				material19.renderQueue = 3000;
				foreach (Renderer renderer13 in cloth.GetComponentsInChildren<Renderer>())
				{
					List<Material> materials = new List<Material>();
					foreach (Material slot in renderer13.materials)
					{
						materials.Add(material19);
					}
					renderer13.materials = materials.ToArray();
				}
				cloth.AddComponent<ChangeSizeVector3>().yscale = -1.2f;
				cloth.GetComponent<ChangeSizeVector3>().xscale = 1.2f;
				cloth.GetComponent<ChangeSizeVector3>().zscale = 1.2f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0.005f;
				cloth.GetComponent<ChangePositionVector>().yscale = -0.05f;
				cloth.GetComponent<ChangePositionVector>().zscale = -0.02f;
				cloth.AddComponent<LocalRotationVector3>().xscale = 340f;
				cloth.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["M_Crowbar_Metal002"];
				cloth.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Crowbar_Metal002"];
			}
			// Canopy hat: only a ChangeSizeMultiplied with size 1.6 is added.
			if (cloth == MyPool.GetObject("CanopyHat"))
			{
				cloth.AddComponent<ChangeSizeMultiplied>().size = 1.6f;
			}
			// Volcanic chain: enlarges the root, strengthens its force, doubles every renderer's
			// slots into metal and orange glow, and turns gravity on.
			if (cloth == MyPool.GetObject("Vulcanic_Chain"))
			{
				Transform transform7 = cloth.transform;
				// A factor of 1.4 on the root scale, so (1, 1, 1) becomes (1.4, 1.4, 1.4).
				transform7.localScale *= 1.4f;
				// This needs an AddForce in the hierarchy and multiplies only the first one found
				// by 5.
				cloth.GetComponentInChildren<AddForce>().force *= 5f;
				Material material20 = new Material((Material)SLMALoader.SDic["materials"]["Note"]);
				material20.color = new Color(2f, 0.8f, 0f, 2f);
				foreach (Renderer renderer14 in cloth.GetComponentsInChildren<Renderer>())
				{
					List<Material> materials = new List<Material>();
					// As with the snake ammo, two entries per existing slot double the slot count.
					foreach (Material slot in renderer14.materials)
					{
						materials.Add((Material)SLMALoader.SDic["materials"]["M_Crusader_Helmet001_Metal"]);
						materials.Add(material20);
					}
					renderer14.materials = materials.ToArray();
				}
				// Without includeInactive, Rigidbodies on inactive objects are skipped and keep
				// their gravity setting.
				foreach (Rigidbody rigidbody in cloth.GetComponentsInChildren<Rigidbody>())
				{
					rigidbody.useGravity = true;
				}
			}
			// Knight helmet cover: the same hide-and-offset steps as the Excalibur up cover, at
			// size factor 1.15, with crusader knight metal on the first TeamColor.
			if (cloth == MyPool.GetObject("KnightHelmetCover"))
			{
				Material material21 = new Material(Shader.Find("Standard"));
				material21.color = new Color(0f, 0f, 0f, 0f);
				material21.SetOverrideTag("RenderType", "Transparent");
				material21.SetFloat("_Mode", 3f);
				material21.SetInt("_SrcBlend", 5);
				material21.SetInt("_DstBlend", 10);
				material21.EnableKeyword("_ALPHABLEND_ON");
				material21.renderQueue = 3000;
				foreach (Renderer renderer15 in cloth.GetComponentsInChildren<Renderer>())
				{
					List<Material> materials = new List<Material>();
					foreach (Material slot in renderer15.materials)
					{
						materials.Add(material21);
					}
					renderer15.materials = materials.ToArray();
				}
				cloth.AddComponent<ChangeSizeMultiplied>().size *= 1.15f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0.005f;
				cloth.GetComponent<ChangePositionVector>().yscale = -0.05f;
				cloth.GetComponent<ChangePositionVector>().zscale = -0.02f;
				cloth.AddComponent<LocalRotationVector3>().xscale = 50f;
				cloth.GetComponentInChildren<TeamColor>().redMaterial = (Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"];
				cloth.GetComponentInChildren<TeamColor>().blueMaterial = (Material)SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"];
			}
			// Cigarette: stretches and tilts the root, uses a wooden material, red glowing
			// particles, and a thin cylinder mesh in place of each filter's mesh.
			if (cloth == MyPool.GetObject("Cigarette"))
			{
				cloth.AddComponent<ChangeSizeVector3>().xscale = 0.15f;
				cloth.GetComponent<ChangeSizeVector3>().yscale = 0.3f;
				cloth.GetComponent<ChangeSizeVector3>().zscale = 0.15f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = -0.12f;
				cloth.GetComponent<ChangePositionVector>().zscale = 0.056f;
				cloth.AddComponent<ChangeLRotationXYZ>().yscale = 80f;
				cloth.GetComponent<ChangeLRotationXYZ>().zscale = 80f;
				// The single-slot array goes to every renderer, including the particle renderers,
				// and those are then set again at 1048.
				Material[] materials = new Material[]
				{
					(Material)SLMALoader.SDic["materials"]["M_WW2_Grenade_Wood001"]
				};
				foreach (Renderer renderer16 in cloth.GetComponentsInChildren<Renderer>())
				{
					renderer16.materials = materials;
				}
				foreach (ParticleSystem particleSystem2 in cloth.GetComponentsInChildren<ParticleSystem>())
				{
					particleSystem2.startColor = new Color(1.5f, 1f, 0.8f);
					Transform transform8 = particleSystem2.gameObject.transform;
					// Each particle object's scale is cut to a tenth, so (1, 1, 1) becomes (0.1,
					// 0.1, 0.1).
					transform8.localScale *= 0.1f;
				}
				foreach (ParticleSystemRenderer particleSystemRenderer in cloth.GetComponentsInChildren<ParticleSystemRenderer>())
				{
					particleSystemRenderer.material = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
				}
				MeshFilter[] componentsInChildren = cloth.GetComponentsInChildren<MeshFilter>();
				for (int j = 0; j < componentsInChildren.Length; j++)
				{
					// The cylinder comes from Utility.PrimitiveHelper, and the fixed (0.1, 0.41,
					// 0.1) scale makes it long and thin.
					componentsInChildren[j].mesh = Utility.PrimitiveHelper.GetPrimitiveMesh(PrimitiveType.Cylinder);
					componentsInChildren[j].gameObject.transform.localScale = new Vector3(0.1f, 0.41f, 0.1f);
				}
			}
			// Cigarette smoke: slows and greys the particles, hides three of the particle
			// renderers, and gives the remaining one a translucent grey material.
			if (cloth == MyPool.GetObject("CigFire"))
			{
				Material material22 = new Material((Material)SLMALoader.SDic["materials"]["EyeBlack"]);
				material22.color = new Color(0.3f, 0.3f, 0.3f, 0.5f);
				// The copy keeps EyeBlack's properties, and this shader switch to Standard comes
				// before the transparent setup so that setup targets Standard's properties.
				material22.shader = Shader.Find("Standard");
				material22.SetOverrideTag("RenderType", "Transparent");
				material22.SetFloat("_Mode", 3f);
				material22.SetInt("_SrcBlend", 5);
				material22.SetInt("_DstBlend", 10);
				material22.EnableKeyword("_ALPHABLEND_ON");
				material22.renderQueue = 3000;
				cloth.AddComponent<ChangeSizeMultiplied>().size = 0.1f;
				foreach (ParticleSystem particleSystem3 in cloth.GetComponentsInChildren<ParticleSystem>())
				{
					// Both values are cut to a tenth: a playback speed of 1 and a start speed of 2
					// become 0.1 and 0.2.
					particleSystem3.playbackSpeed = particleSystem3.playbackSpeed * 0.1f;
					particleSystem3.startSpeed = particleSystem3.startSpeed * 0.1f;
					particleSystem3.startColor = new Color(0.3f, 0.3f, 0.3f);
					Transform transform9 = particleSystem3.gameObject.transform;
					transform9.localScale *= 0.85f;
				}
				// These indices need at least four ParticleSystemRenderers in hierarchy order; 0,
				// 2 and 3 are disabled and only index 1 keeps drawing, with the smoke material.
				cloth.GetComponentsInChildren<ParticleSystemRenderer>()[0].enabled = false;
				cloth.GetComponentsInChildren<ParticleSystemRenderer>()[2].enabled = false;
				cloth.GetComponentsInChildren<ParticleSystemRenderer>()[3].enabled = false;
				cloth.GetComponentsInChildren<ParticleSystemRenderer>()[1].material = material22;
				cloth.AddComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = -0.071f;
				cloth.GetComponent<ChangePositionVector>().zscale = 0.18f;
			}
			// Spooky eye fire: adds a colour-over-lifetime helper, shrinks the root, and makes the
			// particles live one second, start still, play twice as fast and grow threefold.
			if (cloth == MyPool.GetObject("SpookyEyeFire"))
			{
				cloth.AddComponent<SoulforgeColorOverLifeTime>();
				cloth.AddComponent<ChangeSizeMultiplied>().size = 0.15f;
				foreach (ParticleSystem particleSystem4 in cloth.GetComponentsInChildren<ParticleSystem>())
				{
					particleSystem4.startLifetime = 1f;
					particleSystem4.startSpeed = 0f;
					particleSystem4.playbackSpeed = particleSystem4.playbackSpeed * 2f;
					Transform transform10 = particleSystem4.gameObject.transform;
					transform10.localScale *= 3f;
				}
				cloth.AddComponent<ChangePositionVector>().zscale = 0.08f;
			}
			// Head moss 1: reading Renderer.materials gives this renderer its own material
			// instances, so the green tint changes only those copies and never the shared assets.
			if (cloth == MyPool.GetObject("Head_Moss1"))
			{
				foreach (Renderer renderer17 in cloth.GetComponentsInChildren<Renderer>())
				{
					foreach (Material material23 in renderer17.materials)
					{
						material23.color = new Color(0f, 0.3f, 0.1f);
					}
				}
				// The size helper is added after the tint, at 2.
				cloth.AddComponent<ChangeSizeMultiplied>().size = 2f;
			}
			// Head moss 2: the size -2 is passed as it stands, with a y offset of -0.4, and then
			// the same green tint as moss 1.
			if (cloth == MyPool.GetObject("Head_Moss2"))
			{
				cloth.AddComponent<ChangeSizeMultiplied>().size = -2f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = -0.4f;
				cloth.GetComponent<ChangePositionVector>().zscale = 0f;
				foreach (Renderer renderer18 in cloth.GetComponentsInChildren<Renderer>())
				{
					foreach (Material material24 in renderer18.materials)
					{
						material24.color = new Color(0f, 0.3f, 0.1f);
					}
				}
			}
			// Head moss 3: only the green tint, with no size or offset helpers.
			if (cloth == MyPool.GetObject("Head_Moss3"))
			{
				foreach (Renderer renderer19 in cloth.GetComponentsInChildren<Renderer>())
				{
					foreach (Material material25 in renderer19.materials)
					{
						material25.color = new Color(0f, 0.3f, 0.1f);
					}
				}
			}
			// Backing bombs: size -1 with a y offset of 0.3, and no material changes.
			if (cloth == MyPool.GetObject("Backing_Bombs"))
			{
				cloth.AddComponent<ChangeSizeMultiplied>().size = -1f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = 0.3f;
				cloth.GetComponent<ChangePositionVector>().zscale = 0f;
			}
			// Golem mushrooms: the three blocks differ only in size (0.1, 0.04, 0.01) and small y
			// offsets; the second has no offset helper.
			if (cloth == MyPool.GetObject("GOLEM_MUSHROOM_1"))
			{
				cloth.AddComponent<ChangeSizeMultiplied>().size = 0.1f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = -0.005f;
				cloth.GetComponent<ChangePositionVector>().zscale = 0f;
			}
			if (cloth == MyPool.GetObject("GOLEM_MUSHROOM_2"))
			{
				cloth.AddComponent<ChangeSizeMultiplied>().size = 0.04f;
			}
			if (cloth == MyPool.GetObject("GOLEM_MUSHROOM_3"))
			{
				cloth.AddComponent<ChangeSizeMultiplied>().size = 0.01f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = 0.005f;
				cloth.GetComponent<ChangePositionVector>().zscale = 0f;
			}
			// Black flame: shrinks the root to 0.1, gives the particles a warm start colour and
			// triples their scale, then puts shared Glow_Red on every particle renderer.
			if (cloth == MyPool.GetObject("Behemoth_FlammeNoire"))
			{
				cloth.AddComponent<ChangeSizeMultiplied>().size = 0.1f;
				foreach (ParticleSystem particleSystem5 in cloth.GetComponentsInChildren<ParticleSystem>())
				{
					particleSystem5.startColor = new Color(1.8f, 1.4f, 0.3f);
					Transform transform11 = particleSystem5.gameObject.transform;
					transform11.localScale *= 3f;
				}
				foreach (ParticleSystemRenderer particleSystemRenderer2 in cloth.GetComponentsInChildren<ParticleSystemRenderer>())
				{
					particleSystemRenderer2.material = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
				}
			}
			// Wayang mask: adds FaceFlicks, stretches the root to (1, 1.8, 1) and offsets it by
			// 0.08 in y.
			if (cloth == MyPool.GetObject("Wayang_FaceMask"))
			{
				cloth.AddComponent<FaceFlicks>();
				cloth.AddComponent<ChangeSizeVector3>().xscale = 1f;
				cloth.GetComponent<ChangeSizeVector3>().yscale = 1.8f;
				cloth.GetComponent<ChangeSizeVector3>().zscale = 1f;
				cloth.AddComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = 0.08f;
				cloth.GetComponent<ChangePositionVector>().zscale = 0f;
			}
			// Both horn blocks write the colour on each instanced slot, then replace that slot
			// with the shared Glow_Red; the array is assigned back because the getter returns a
			// copy.
			if (cloth == MyPool.GetObject("Behemoth_Horn1"))
			{
				foreach (Renderer renderer20 in cloth.GetComponentsInChildren<Renderer>())
				{
					Material[] materials6 = renderer20.materials;
					for (int j = 0; j < materials6.Length; j++)
					{
						materials6[j].color = new Color(2.5f, 1.5f, 1.5f, 2f);
						materials6[j] = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
					}
					renderer20.materials = materials6;
				}
				// The two horns differ only in size: 1.6 here and -1.95 for the second.
				cloth.AddComponent<ChangeSizeMultiplied>().size = 1.6f;
			}
			if (cloth == MyPool.GetObject("Behemoth_Horn2"))
			{
				foreach (Renderer renderer21 in cloth.GetComponentsInChildren<Renderer>())
				{
					Material[] materials7 = renderer21.materials;
					for (int j = 0; j < materials7.Length; j++)
					{
						materials7[j].color = new Color(2.5f, 1.5f, 1.5f, 2f);
						materials7[j] = (Material)SLMALoader.SDic["materials"]["Glow_Red"];
					}
					renderer21.materials = materials7;
				}
				cloth.AddComponent<ChangeSizeMultiplied>().size = -1.95f;
			}
			// Witch hat: each TeamColor's red and blue materials are copied before being darkened
			// to 0.1 grey, which keeps the shared originals unchanged; both must already be set,
			// since each serves as the copy source.
			if (cloth == MyPool.GetObject("Brewer_WitchHat"))
			{
				foreach (TeamColor teamColor5 in cloth.GetComponentsInChildren<TeamColor>())
				{
					teamColor5.redMaterial = new Material(teamColor5.redMaterial);
					teamColor5.blueMaterial = new Material(teamColor5.blueMaterial);
					teamColor5.redMaterial.color = new Color(0.1f, 0.1f, 0.1f);
					teamColor5.blueMaterial.color = new Color(0.1f, 0.1f, 0.1f);
				}
				// The renderers' own material instances are darkened to the same grey, so slots
				// outside TeamColor's control match as well.
				foreach (Renderer renderer22 in cloth.GetComponentsInChildren<Renderer>())
				{
					foreach (Material material26 in renderer22.materials)
					{
						material26.color = new Color(0.1f, 0.1f, 0.1f);
					}
				}
				// Added without a value and then fetched with GetComponent, which returns this
				// component as long as cloth held no ChangeSizeVector3 before; the same goes for
				// ChangePositionVector at 1233.
				cloth.AddComponent<ChangeSizeVector3>();
				cloth.GetComponent<ChangeSizeVector3>().xscale = 1f;
				cloth.GetComponent<ChangeSizeVector3>().yscale = 2.5f;
				cloth.GetComponent<ChangeSizeVector3>().zscale = 1f;
				cloth.AddComponent<ChangePositionVector>();
				cloth.GetComponent<ChangePositionVector>().xscale = 0f;
				cloth.GetComponent<ChangePositionVector>().yscale = 0.1f;
				cloth.GetComponent<ChangePositionVector>().zscale = -0.02f;
			}
		}
	}
}
