/*
 * Spins the object about its Y axis, and the rotation step taken each frame grows by one degree
 * every second.
 */
using UnityEngine;

namespace AddonExpansionary;

public class DrillLanceYVector : MonoBehaviour
{
	public float yscale = 10f;

	public void Update()
	{
		yscale += Time.deltaTime;
		base.gameObject.transform.Rotate(0f, yscale * Time.timeScale, 0f);
	}
}
