/*
 * Each frame, switches the projectile, cooldown and firing sound of the range weapon held in the
 * unit's right hand, depending on whether the nearest enemy is within activationRange of the unit.
 * Update looks up the owning unit and the team system and gathers the opposing team's units. It
 * sorts them by distance from this component's transform and takes the first as the target, then
 * writes either the close or the far settings into the weapon.
 */
using System.Collections.Generic;
using UnityEngine;
using Landfall.TABS.AI.Systems;
using Landfall.TABS.AI;
using Landfall.TABS;
using Unity.Entities;

public class ChangeAmmoType : MonoBehaviour
{
    /// <summary>
    /// An enemy at exactly this distance still counts as close, because the test uses &lt;=.
    /// </summary>
    public float activationRange = 5f;

    public float closeCooldown = 0.1f;

    public float farCooldown = 1.4f;

    private Unit unit;

    private Vector3 unitPos;

    private TeamSystem m_teamSystem;

    private Vector3 targetPos;

    public GameObject closeAmmunition;

    public GameObject farAmmunition;

    public string closeAmmoSound;

    public string farAmmoSound;

    // Opdaterer ammo som enheden skyder og dens fire rate samt skyde-lyd alt efter hvor tæt en fjende er på den respektive enhed
    public void Update()
    {
        unit = gameObject.transform.root.GetComponent<Unit>();
        m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();
        List<Unit> list = (unit.Team == Team.Blue) ? m_teamSystem.GetTeamUnits(Team.Red) : m_teamSystem.GetTeamUnits(Team.Blue);
        // With no enemies left, the weapon keeps whatever settings it last received.
        if (list.Count == 0) return;
        // Sorting measures from this component's transform, but the close/far test below measures
        // from the unit's main rig, so the two reference points can differ.
        list.Sort((Unit x, Unit y) => Vector3.Distance(base.transform.position, x.data.mainRig.position).CompareTo(Vector3.Distance(base.transform.position, y.data.mainRig.position)));
        targetPos = list[0].data.mainRig.position;
        for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
        {
            unitPos = unit.data.mainRig.position;
            // A target position of exactly the origin counts as no target, so neither branch
            // changes the weapon then.
            if (Vector3.Distance(unitPos, targetPos) <= activationRange && targetPos != new Vector3(0f, 0f, 0f))
            {
                unit.holdingHandler.rightObject.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn = closeAmmunition;
                unit.holdingHandler.rightObject.gameObject.GetComponentInChildren<RangeWeapon>().internalCooldown = closeCooldown;
                unit.holdingHandler.rightObject.gameObject.GetComponentInChildren<RangeWeapon>().soundRef = closeAmmoSound;
            }
            if (Vector3.Distance(unitPos, targetPos) > activationRange && targetPos != new Vector3(0f, 0f, 0f))
            {
                unit.holdingHandler.rightObject.gameObject.GetComponentInChildren<RangeWeapon>().ObjectToSpawn = farAmmunition;
                unit.holdingHandler.rightObject.gameObject.GetComponentInChildren<RangeWeapon>().internalCooldown = farCooldown;
                unit.holdingHandler.rightObject.gameObject.GetComponentInChildren<RangeWeapon>().soundRef = farAmmoSound;
            }
        }
    }
}
