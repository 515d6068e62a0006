/*
 * Forces every particle system under it to black each frame: trail color, start color and a start
 * size of 4. Setting properties on the trails module copy still changes the system, because
 * Unity's module structs write through to it.
 */
using UnityEngine;

namespace AddonExpansionary
{
    public class DarkOnlyParticle: MonoBehaviour
    {
        public void Update()
        {
            ParticleSystem[] source = base.GetComponentsInChildren<ParticleSystem>();
            for (int z = 0; z < source.Length; z++)
            {
                ParticleSystem.MinMaxGradient colorsOverTrail = default(ParticleSystem.MinMaxGradient);
                colorsOverTrail.mode = ParticleSystemGradientMode.Color;
                colorsOverTrail.color = Color.black;
                colorsOverTrail.colorMax = Color.black;
                colorsOverTrail.colorMin = Color.black;
                ParticleSystem.TrailModule trails = source[z].trails;
                trails.colorOverTrail = colorsOverTrail;
                source[z].startSize = 4f;
                source[z].startColor = Color.black;
            }
        }
    }
}
