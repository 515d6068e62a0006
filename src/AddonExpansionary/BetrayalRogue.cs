/*
 * When the unit's health falls to 30 or below, replaces it with a copy on the opposite team that
 * stands exactly where it stood. Update destroys the right-hand weapon, clones the blueprint and
 * edits the clone: no mount, friendly-least-health targeting, the humanoid base, and exclusion
 * from the win condition. It spawns the clone 1000 units up, copies each rig's pose, scale and
 * velocity onto it, and then destroys the old unit.
 */
using System.Runtime.ConstrainedExecution;
using Expansionary;
using Landfall.TABS;
using Landfall.TABS.AI.Components.Tags;
using UnityEngine;

namespace AddonExpansionary
{
    public class BetrayalRogue : MonoBehaviour
    {
        private Unit unit;

        public void Start()
        {
            this.unit = base.gameObject.transform.root.GetComponent<Unit>();
        }

        public void Update()
        {
            if(this.unit.data.health <= 30f)
            {
                Destroy(unit.WeaponHandler.rightWeapon.gameObject);
                // The edits below change this clone, not the unit's own blueprint object.
                UnitBlueprint a = Instantiate(this.unit.unitBlueprint);

                Instantiate(SLMA.UPool.MyPool.GetObject("E_RogueSmoke"), unit.data.mainRig.position, Quaternion.identity);
                
                a.Mount = null;
                a.TargetingComponent = default(FriendlyLeastHealthTargeting);
                a.UnitBase = (GameObject)SLMALoader.SDic["bases"]["Humanoid"];
                a.excludeFromWinCondition = true;
                // The first spawned object is used; spawning high up keeps it clear of the battle
                // until the rig copy below moves it into place.
                GameObject g = a.Spawn(unit.data.mainRig.position + Vector3.up * 1000, unit.data.mainRig.rotation, OppositeTeam(unit.Team), 1, null)[0];
                Unit b = g.GetComponentInChildren<Unit>();
                Rigidbody[] oldRigs = unit.data.allRigs.AllRigs;
                Rigidbody[] newRigs = b.data.allRigs.AllRigs;
                b.data.health = 1f;
                g.transform.localScale = this.unit.transform.localScale;
                // Rigs are paired by index, so the old unit needs at least as many rigs as the new
                // one.
                for(int i = 0; i < newRigs.Length; i++)
                {
                    newRigs[i].transform.position = oldRigs[i].transform.position;
                    newRigs[i].transform.rotation = oldRigs[i].transform.rotation;
                    newRigs[i].transform.localScale = oldRigs[i].transform.localScale;
                    newRigs[i].velocity = oldRigs[i].velocity;
                }
                Destroy(unit.gameObject);
            }
        }
        /// <summary>
        /// Blue maps to Red and Red to Blue; any other team maps to Red.
        /// </summary>
        public Team OppositeTeam(Team originalTeam)
        {
            Team opposite = Team.Red; // Default to Red in case neither condition is met
            if (originalTeam == Team.Blue)
            {
                opposite = Team.Red;
            }
            else if (originalTeam == Team.Red)
            {
                opposite = Team.Blue;
            }
            return opposite;
        }
    }
}
