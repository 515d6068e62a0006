/*
 * Each frame, leaves only the enemy nearest to this object free to move: enemies are sorted by the
 * distance from this transform to their main rig, and every one after the first is made kinematic.
 */
using System;
using System.Collections.Generic;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using UnityEngine;

namespace AddonExpansionary;

public class DuelRite : MonoBehaviour
{
	private Unit unit;

	private TeamSystem m_teamSystem;

	public void Update()
	{
		unit = base.gameObject.transform.root.GetComponent<Unit>();
		m_teamSystem = Unity.Entities.World.Active.GetOrCreateManager<TeamSystem>();
		List<Unit> list = ((unit.Team != Team.Blue) ? m_teamSystem.GetTeamUnits(Team.Blue) : m_teamSystem.GetTeamUnits(Team.Red));
		// With one enemy or none there is nothing to freeze.
		if (list.Count <= 1)
		{
			return;
		}
		list.Sort((Unit x, Unit y) => Vector3.Distance(base.transform.position, x.data.mainRig.position).CompareTo(Vector3.Distance(base.transform.position, y.data.mainRig.position)));
		for (int i = 1; i < list.Count; i++)
		{
			// Every rig of the unit is frozen.
			foreach (var rig in list[i].data.allRigs.AllRigs)
			{
				rig.isKinematic = true;
			}
		}
	}
}
