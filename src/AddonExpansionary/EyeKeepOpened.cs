/*
 * Sets the first googly eye under this object wide open on every frame.
 */
using UnityEngine;

namespace AddonExpansionary;

public class EyeKeepOpened : MonoBehaviour
{
	public void Update()
	{
		base.gameObject.GetComponentInChildren<GooglyEye>().SetState(GooglyEye.EyeState.WideOpen);
	}
}
