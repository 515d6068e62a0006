/*
 * Each frame, finds the enemy nearest this component and sets how many objects the right weapon's
 * RangeWeapon fires. The count is numWhenClose while that enemy is within activationRange of the
 * unit's main rig, and numWhenFar beyond it. Enemies come from the opposing team's list, sorted by
 * distance, with the first entry taken as the target.
 */
using System.Collections.Generic;
using UnityEngine;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.AI;
using Landfall.TABS;
using Unity.Entities;

public class ChangeShootAmountBasedDist : MonoBehaviour
{
    public float activationRange = 10f;

    public int numWhenFar = 1;

    public int numWhenClose = 3;

    private Unit unit;

    private Vector3 unitPos;

    private TeamSystem m_teamSystem;

    private Vector3 targetPos;

    // Opdaterer ammunitions mængden efter om der er en fjende indenfor det bestemte range eller ej
    public void Update()
    {
        unit = gameObject.transform.root.GetComponent<Unit>();
        m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
        List<Unit> list = (unit.Team == Team.Blue) ? m_teamSystem.GetTeamUnits(Team.Red) : m_teamSystem.GetTeamUnits(Team.Blue);
        if (list.Count != 0)
        {
            list.Sort((Unit x, Unit y) => Vector3.Distance(base.transform.position, x.data.mainRig.position).CompareTo(Vector3.Distance(base.transform.position, y.data.mainRig.position)));
            targetPos = list[0].data.mainRig.position;
            for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
            {
                unitPos = unit.data.mainRig.position;
                // The count switches only when its current value equals the opposite setting. A
                // weapon whose count matches neither value is left alone; with the defaults of 1
                // and 3, a count of 2 never changes.
                if (Vector3.Distance(unitPos, targetPos) <= activationRange && targetPos != new Vector3(0f, 0f, 0f) && unit.WeaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().numberOfObjects == numWhenFar)
                {
                    unit.WeaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().numberOfObjects = numWhenClose;
                }
                // Being exactly at activationRange counts as close, so this far branch needs a
                // strictly greater distance; an origin target position is ignored in both
                // branches.
                if (Vector3.Distance(unitPos, targetPos) > activationRange && targetPos != new Vector3(0f, 0f, 0f) && unit.WeaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().numberOfObjects == numWhenClose)
                {
                    unit.WeaponHandler.rightWeapon.gameObject.GetComponentInChildren<RangeWeapon>().numberOfObjects = numWhenFar;
                }
            }
        }
    }
}
