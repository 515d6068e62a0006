/*
 * Spell projectile that slows to 1% of its launch speed and, when within 3 units of its target
 * unit, grabs it. The grab deals 60 to 110 blunt damage, spawns an explosion, swaps the
 * projectile's mesh to a closed hand and repoints it at the caster. From then on, every rig of the
 * victim is snapped to the projectile each frame. Within 1.5 units of the caster, it spawns a
 * second explosion and destroys itself, which ends the drag. Start reads the target from
 * SpellTarget and the caster from the TeamHolder's spawnerWeapon, so both must be set before
 * Start.
 */
using System;
using Landfall.TABS;
using UnityEngine;
using static Expansionary.UManager;

namespace AddonExpansionary
{
    public class ClickAndDragProjectile : MonoBehaviour
    {
        public void Update()
        {
            if (this.target != null)
            {
                // The !dragging guard makes the grab run only once.
                if (Vector3.Distance(base.transform.position, this.target.data.mainRig.position) < 3f && !this.dragging)
                {
                    this.dragging = true;
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/TombStoneImpact", 3f, base.transform.position, SoundEffectVariations.MaterialType.None, base.gameObject.transform, 0.8f);
                    this.target.data.healthHandler.TakeDamage(UnityEngine.Random.Range(60f, 110f), this.target.data.mainRig.position, this.unit, DamageType.Blunt);
                    // After the projectile turns around, SpellTarget points at the caster's main
                    // rig. The release check below also measures distance to the caster.
                    base.gameObject.AddComponent<TrackProjCustomized>().prediction *= 10f;
                    base.gameObject.GetComponentInChildren<SpellTarget>().rig = this.unit.data.mainRig;
                    GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.explosion, base.gameObject.transform.position, Quaternion.identity, null);
                    TeamHolder.AddTeamHolder(gameObject, this.unit, base.gameObject.GetComponentInChildren<TeamHolder>());
                    foreach (MeshFilter meshFilter in base.gameObject.GetComponentsInChildren<MeshFilter>())
                    {
                        // Every MeshFilter gets the mesh of the bundled closed-hand object, which
                        // is loaded again for each filter.
                        meshFilter.mesh = Utility.LoadBundleGameObject("GeomancerHandClosed").gameObject.GetComponentInChildren<MeshFilter>().mesh;
                    }
                }
                if (this.dragging)
                {
                    // Rig transforms are set straight to the projectile's position every frame, so
                    // the victim's rigs all sit on one point and are dragged along.
                    for (int i = 0; i < this.target.data.allRigs.AllRigs.Length; i++)
                    {
                        this.target.data.allRigs.AllRigs[i].transform.position = base.transform.position;
                    }
                }
                // This check can pass in the same frame as the grab if the caster is already
                // within 1.5 units.
                if (Vector3.Distance(base.transform.position, this.unit.data.mainRig.position) < 1.5f && this.dragging)
                {
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/TombStoneImpact", 3f, base.transform.position, SoundEffectVariations.MaterialType.None, base.gameObject.transform, 0.8f);
                    GameObject blast = UnityEngine.Object.Instantiate<GameObject>(this.explosion, base.gameObject.transform.position, Quaternion.identity, null);
                    TeamHolder.AddTeamHolder(blast, this.unit, base.gameObject.GetComponentInChildren<TeamHolder>());
                    Destroy(base.gameObject);
                }
            }
        }

        public void Start()
        {
            this.target = base.gameObject.GetComponentInChildren<SpellTarget>().rig.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
            this.moveTransform = base.gameObject.GetComponentInChildren<MoveTransform>();
            // Cuts launch speed to 1%. Example: 50 becomes 0.5.
            this.moveTransform.velocity *= 0.01f;
            this.teamHolder = base.GetComponentInChildren<TeamHolder>();
            this.unit = this.teamHolder.spawnerWeapon.transform.root.gameObject.GetComponentInChildren<Unit>();
        }

        private bool dragging;

        private TeamHolder teamHolder;

        private Unit unit;

        public GameObject explosion;

        private MoveTransform moveTransform;

        private Unit target;
    }
}
