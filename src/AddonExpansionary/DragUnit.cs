/*
 * Each frame, pulls every rig of the assigned unit toward a point yOffset above this object, by at
 * most speed × deltaTime; at speed 3 and 60 frames a second that is 0.05 units a frame.
 */
using UnityEngine;

namespace AddonExpansionary;

public class DragUnit : MonoBehaviour
{
	public Landfall.TABS.Unit unitToTeleport;

	public float yOffset = 4f;

	public float speed = 3f;

	public void Update()
	{
		for (int i = 0; i < unitToTeleport.data.allRigs.AllRigs.Length; i++)
		{
			unitToTeleport.data.allRigs.AllRigs[i].position = Vector3.MoveTowards(unitToTeleport.data.allRigs.AllRigs[i].position, new Vector3(base.gameObject.transform.position.x, base.gameObject.transform.position.y + yOffset, base.gameObject.transform.position.z), speed * Time.deltaTime);
		}
	}
}
