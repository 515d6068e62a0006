/*
 * Turns an object about the world Y axis at speed degrees per second; 100 gives a full turn in 3.6
 * s.
 */
using Landfall.TABS;
using Landfall.TABS.GameState;
using UnityEngine;

namespace AddonExpansionary
{
    public class RotateYTurn : MonoBehaviour
    {
        public GameObject objectToSpin;
        public float speed = 100f;
        public void Update() => objectToSpin.transform.Rotate(0f, speed * Time.deltaTime, 0f, Space.World);
    }
}
