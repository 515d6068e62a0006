// Stand-in for the game's mounting: a blueprint's riders spawn with it, each seated on the next of
// the vehicle's MountPos through a Mount on the rider and a RiderHolder on the vehicle. A seated
// rider is held at its seat while the vehicle lives, lets go once an enemy comes within the seat's
// dropMountWithinRange unless the seat never lets go, and dies with the vehicle (or the vehicle
// with it) as the seat says. The seat's other settings are data.
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;

namespace Landfall.TABS
{
    public partial class UnitBlueprint
    {
        /// <summary>The units that spawn seated on this one, one a MountPos.</summary>
        public UnitBlueprint[] Riders = new UnitBlueprint[0];

        /// <summary>Spawns each rider on the team, seated on the vehicle's next MountPos; returns what they spawned.</summary>
        List<GameObject> SpawnRiders(GameObject vehicle, Vector3 position, Quaternion rotation, Team team)
        {
            var spawned = new List<GameObject>();
            MountPos[] seats = vehicle.GetComponentsInChildren<MountPos>();
            for (int i = 0; i < Riders.Length; i++)
            {
                GameObject[] rider = Riders[i].Spawn(position, rotation, team);
                rider[0].AddComponent<Mount>().Seat(seats[i]);
                (vehicle.GetComponent<RiderHolder>() ?? vehicle.AddComponent<RiderHolder>()).riders.Add(rider[0]);
                spawned.AddRange(rider);
            }
            return spawned;
        }
    }
}

/// <summary>A rider's mount: the mount position it sits on, and whether it has let go of it.</summary>
public partial class Mount : MonoBehaviour
{
    private MountPos myMountPos;
    DataHandler rider, vehicle;
    bool letGo;

    internal void Seat(MountPos seat)
    {
        myMountPos = seat;
        rider = GetComponentInChildren<DataHandler>();
        vehicle = seat.transform.root.GetComponentInChildren<DataHandler>();
        Hold();
        vehicle.healthHandler.AddDieAction(() => { if (this && !letGo && seat.killRiderIfVehicleDies) rider.healthHandler.Die(); });
        rider.healthHandler.AddDieAction(() => { if (this && !letGo && seat.killVehicleIfRiderDies) vehicle.healthHandler.Die(); });
    }

    void FixedUpdate()
    {
        if (letGo || !myMountPos || vehicle.Dead) return;
        letGo = !myMountPos.neverLetGo && TeamSystemRegistry.Live().Any(u => u.Team != rider.unit.Team
            && Vector3.Distance(u.data.mainRig.position, rider.mainRig.position) <= myMountPos.dropMountWithinRange);
        if (!letGo) Hold();
    }

    /// <summary>Moves the rider so that its main rig sits on the seat.</summary>
    void Hold() => transform.position += myMountPos.transform.position - rider.mainRig.position;
}
