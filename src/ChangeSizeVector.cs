/*
 * Sets the object's local scale once at Start from the three per-axis fields, replacing any
 * earlier scale.
 */
using UnityEngine;

public class ChangeSizeVector : MonoBehaviour
{
    public float xscale = 1;
    public float yscale = 1;
    public float zscale = 1;

    public void Start() => base.gameObject.transform.localScale = new Vector3(xscale, yscale, zscale);
}
