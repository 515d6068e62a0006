/*
 * Small components that adjust particle effects on their object. ParticleSetRainbow cycles the
 * colour of every particle renderer below it through the hues. The box and shape-type changers set
 * the first ParticleSystem's emission shape once at start. ParticleSizeBasedDamage scales
 * billboard particle renderers each frame to match the projectile's damage.
 */
using System;
using HarmonyLib;

namespace AddonExpansionary
{
    using UnityEngine;
    public class ParticleSetRainbow : MonoBehaviour
    {
        private float hue;
        private float sat;
        private float bri;
        private Color rainbowColor;

        private void Start()
        {
            this.hue = UnityEngine.Random.Range(0.0f, 1f);
            this.sat = 1f;
            // A brightness of 2 gives colour components up to 2, brighter than the usual 0 to 1
            // range.
            this.bri = 2f;
            this.rainbowColor = Color.HSVToRGB(this.hue, this.sat, this.bri);
        }

        public void Update()
        {
            // Hue, saturation and brightness are read back from the stored colour each frame. Hue
            // then advances 0.25 per second, a full cycle every four seconds.
            Color.RGBToHSV(this.rainbowColor, out this.hue, out this.sat, out this.bri);
            this.rainbowColor = Color.HSVToRGB(this.hue + Time.deltaTime * 0.25f, this.sat, this.bri);
            foreach (ParticleSystemRenderer particleRenderer in this.GetComponentsInChildren<ParticleSystemRenderer>())
            {
                // Sets the colour on the renderer's material, on its trail material when one is
                // set, and on the first entry of its materials array.
                particleRenderer.material.color = this.rainbowColor;
                if (particleRenderer.trailMaterial != null)
                    particleRenderer.trailMaterial.color = this.rainbowColor;
                particleRenderer.materials[0].color = this.rainbowColor;
            }
        }
    }

    public class ParticleShapeBoxChanger : MonoBehaviour
    {
        private ParticleSystem.ShapeModule shape;
        public float xvalue;
        public float zvalue;
        public float yvalue;

        public void Start()
        {
            this.shape = this.GetComponentInChildren<ParticleSystem>().shape;
            // ShapeModule is a handle onto the particle system, so assigning box changes the live
            // shape. Its x, y and z come from the matching fields.
            this.shape.box = new Vector3(this.xvalue, this.yvalue, this.zvalue);
            ParticleSystem.ShapeModule shape = this.GetComponentInChildren<ParticleSystem>().shape;
        }
    }

    public class ParticleShapeTypeChanger : MonoBehaviour
    {
        private ParticleSystem.ShapeModule shape;
        public ParticleSystemShapeType shapeType;

        public void Start()
        {
            this.shape = this.GetComponentInChildren<ParticleSystem>().shape;
            this.shape.shapeType = this.shapeType;
        }
    }

    public class ParticleSizeBasedDamage : MonoBehaviour
    {
        private GameObject projectile;
        private ProjectileHit projectileHit;
        private float damage;

        private void Update()
        {
            // Looked up every frame, so later changes to the projectile's damage show up in the
            // size.
            this.projectile = this.gameObject;
            this.projectileHit = this.projectile.gameObject.GetComponentInChildren<ProjectileHit>();
            // Damage divided by 400 sets the scale: damage 200 gives a uniform scale of 0.5, and
            // 800 gives 2.
            this.damage = this.projectileHit.damage / 400f;
            ParticleSystemRenderer[] componentsInChildren = this.projectile.GetComponentsInChildren<ParticleSystemRenderer>();
            for (int index = 0; index < componentsInChildren.Length; ++index)
            {
                if (componentsInChildren[index].renderMode == ParticleSystemRenderMode.Billboard)
                    componentsInChildren[index].transform.localScale = new Vector3(this.damage, this.damage, this.damage);
            }
        }
    }
}
