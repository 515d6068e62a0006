/*
 * Draws a laser along the object's forward direction with a LineRenderer, cut short at the first
 * collider hit. A child point light marks the hit spot. Start creates the light, and Update
 * re-casts the ray every frame.
 */
using UnityEngine;

public class Laser : MonoBehaviour
{
    private void Start()
    {
        this.lr = base.GetComponent<LineRenderer>();
        this.lightonLaser = new GameObject();
        this.lightonLaser.AddComponent<Light>();
        this.lightonLaser.GetComponent<Light>().intensity = 8f;
        this.lightonLaser.GetComponent<Light>().bounceIntensity = 8f;
        this.lightonLaser.GetComponent<Light>().range = 0.5f;
        this.lightonLaser.GetComponent<Light>().color = new Color(2f, 1f, 1f, 2f);
        this.lightonLaser.transform.parent = base.gameObject.transform;
    }

    private void Update()
    {
        RaycastHit raycastHit;
        if (Physics.Raycast(base.transform.position, base.transform.forward, out raycastHit) && raycastHit.collider)
        {
            // The end point is set to the hit distance along z, so the beam stops where the ray
            // struck.
            this.lr.SetPosition(1, new Vector3(0f, 0f, raycastHit.distance));
            this.lightonLaser.GetComponentInChildren<Light>().enabled = true;
            this.lightonLaser.transform.position = raycastHit.point;
            return;
        }
        // If nothing is hit, the beam runs a fixed 200 units and the light is switched off.
        this.lr.SetPosition(1, new Vector3(0f, 0f, 200f));
        this.lightonLaser.GetComponentInChildren<Light>().enabled = false;
    }

    private LineRenderer lr;

    private GameObject lightonLaser;
}
