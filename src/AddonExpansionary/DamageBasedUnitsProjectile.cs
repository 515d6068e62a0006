/*
 * Scales a projectile's hit damage, explosion damage and color with the number of units the team
 * system reports. Start records the base damage of the ProjectileHit and Explosion below it and
 * makes a material copy. Update recomputes both damages from those bases each frame, so the growth
 * never compounds, and recolors the particles. OnDestroy frees the copied material.
 */
using Landfall.TABS.AI.Systems;
using Landfall.TABS;
using UnityEngine;
using Unity.Entities;
using SLMA;

namespace AddonExpansionary
{
    public class DamageBasedUnitsProjectile: MonoBehaviour
    {
        private float damageProj;
        private float damageExp;
        private Explosion explosion;
        private Landfall.TABS.AI.Systems.TeamSystem teamSystem;
        private GameObject projectile;
        private ProjectileHit projectilehit;
        private Material myExpMat;

        //UPDATE
        public void Update()
        {
            // Damage equals the base times the unit count: a base of 20 with 30 units gives 600,
            // and zero units give zero.
            projectilehit.damage = damageProj * teamSystem.GetAllUnits().Count;
            explosion.damage = damageExp * teamSystem.GetAllUnits().Count;
            // Multiplying the color by the count scales all four channels, alpha included. For
            // example, 10 units give (0.5, 0.5, 1, 10), and larger counts push values past 1.
            myExpMat.color = new Color(0.05f, 0.05f, 0.10f) * teamSystem.GetAllUnits().Count;
            var childrenParticlesColor = projectile.GetComponentsInChildren<ParticleSystem>();
            for (int i = 0; i < childrenParticlesColor.Length; i++)
            {
                childrenParticlesColor[i].startColor = new Color(0.05f, 0.05f, 0.10f) * teamSystem.GetAllUnits().Count;
            }
            var childrenParticles = projectile.GetComponentsInChildren<ParticleSystemRenderer>();
            for (int i = 0; i < childrenParticles.Length; i++)
            {
                childrenParticles[i].material = myExpMat;
            }
        }

        //CONSTRUCT
        public void Start()
        {
            projectile = gameObject;
            projectilehit = projectile.GetComponentInChildren<ProjectileHit>();
            teamSystem = World.Active.GetOrCreateManager<Landfall.TABS.AI.Systems.TeamSystem>();
            damageProj = projectilehit.damage;
            explosion = projectile.GetComponentInChildren<Explosion>();
            damageExp = explosion.damage;
            // The material is created once and reused.
            myExpMat = new Material(SLMALoader.SDic["materials"]["1 M_Tabs_Blue"] as Material);
        }

        private void OnDestroy()
        {
            if (myExpMat != null)
            {
                // A material made with new Material is not freed along with the GameObject, so it
                // is destroyed here.
                Destroy(myExpMat);
            }
        }
    }
}
