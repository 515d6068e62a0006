/*
 * Adds one child with FreezeRotation per frame until this object has minChildAmount children, so
 * going from none to 3 takes three frames.
 */
using System;
using UnityEngine;

namespace AddonExpansionary;

public class FillOnBattle : MonoBehaviour
{
	public int minChildAmount = 1;

	public void Update()
	{
		if (base.transform.childCount < minChildAmount)
		{
			GameObject gameObject = new GameObject(UnityEngine.Random.Range(0f, 9.999999E+06f).ToString());
			gameObject.AddComponent<FreezeRotation>();
			gameObject.transform.SetParent(base.transform);
		}
	}
}
