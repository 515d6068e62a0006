/*
 * Placed on a rider. At start it finds the unit of the mount the rider sits on and registers a
 * death action on it. When that unit dies, every prefab in objectToSpawns is spawned at the
 * rider's main rig, parented to the rider, and given this object's team. The mount position is
 * read from the Mount component's myMountPos field through SLMA.s.GetField.
 */
using System;
using Landfall.TABS;
using UnityEngine;

namespace AddonExpansionary
{
    public class OnVehicleDeathInstantiateOnRider : MonoBehaviour
    {
        public void Start()
        {
            this.rider = base.gameObject.transform.root.GetComponentInChildren<Unit>();
            this.mountPos = (MountPos)SLMA.s.GetField<Mount>(base.gameObject.transform.root.GetComponentInChildren<Mount>(), "myMountPos");
            // The vehicle unit is the Unit found from the root of the mount position's hierarchy.
            this.vehicle = this.mountPos.gameObject.gameObject.transform.root.gameObject.transform.root.GetComponentInChildren<Unit>();
            this.vehicle.data.healthHandler.AddDieAction(delegate
            {
                foreach (GameObject objectToSpawn in this.objectToSpawns)
                {
                    GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(objectToSpawn, this.rider.data.mainRig.transform.position, Quaternion.identity);
                    gameObject.transform.SetParent(this.rider.gameObject.transform);
                    TeamHolder.AddTeamHolder(gameObject, base.gameObject);
                }
            });
        }

        private Unit rider;

        public GameObject[] objectToSpawns;

        private Unit vehicle;

        private MountPos mountPos;
    }
}
