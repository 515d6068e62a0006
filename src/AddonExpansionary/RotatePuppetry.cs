/*
 * Spins an object about the world X axis by spinAmount degrees each frame, scaled by the game's
 * time scale.
 */
using Landfall.TABS;
using Landfall.TABS.GameState;
using UnityEngine;

namespace AddonExpansionary
{
    public class RotatePuppetry: MonoBehaviour
    {
        public GameObject objectToSpin;
        public float spinAmount = 10f;
        public void Update() => objectToSpin.transform.Rotate(spinAmount * Time.timeScale, 0f, 0f, Space.World);
    }
}
