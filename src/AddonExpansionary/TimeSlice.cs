/*
 * On each attack that connects with a rigidbody, fires a homing "P_Crescent" projectile from the
 * weapon's ForcePoint at the struck unit. The projectile is spawned through
 * ProjectilesSpawnManager aimed at the target's main rig. It then gets a TrackProjCustomized with
 * triple force, a TeamHolder carrying the wielder's team, and its SpellTarget rig set to the
 * target's main rig, which is the rig the tracker steers toward.
 */
using Landfall.TABS;
using Landfall.TABS.Services;
using TFBGames;
using UnityEngine;
namespace AddonExpansionary
{
    public class TimeSlice : AttackEffect
    {
        /// <summary>
        /// This initializer reads SLMALoader.SDic whenever an instance is constructed, so the
        /// loader's dictionary must already hold "projectiles"/"P_Crescent".
        /// </summary>
        public GameObject projectile = (GameObject)SLMALoader.SDic["projectiles"]["P_Crescent"];
        ITimeService timeService;
        MeleeWeapon meleeWeapon;
        ProjectilesSpawnManager m_spawnManager;
        void Start()
        {
            m_spawnManager = ServiceLocator.GetService<ProjectilesSpawnManager>();
            meleeWeapon = base.GetComponentInChildren<MeleeWeapon>();
            timeService = ServiceLocator.GetService<ITimeService>();
        }
        public override void DoEffect(Rigidbody target, Vector3 targetDir)
        {
            // Nothing is fired unless the weapon has connected unit data and a target was hit.
            if (!meleeWeapon.connectedData || target == null)
            {
                return;
            }
            Unit unit = target.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
            Projectile p;
            GameObject go = m_spawnManager.SpawnProjectile(projectile, meleeWeapon.gameObject.GetComponentInChildren<ForcePoint>().gameObject.transform.position, Quaternion.identity, unit, 0, Vector3.down, unit.data.mainRig.position, unit.data.mainRig, Vector3.forward, out p, false, null);
            // With the tracker's default force of 50, this gives 150.
            go.AddComponent<TrackProjCustomized>().force *= 3;
            go.AddComponent<TeamHolder>().team = meleeWeapon.connectedData.unit.Team;
            go.GetComponentInChildren<SpellTarget>().rig = unit.data.mainRig;
        }
    }
}
