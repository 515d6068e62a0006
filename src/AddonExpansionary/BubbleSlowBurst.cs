/*
 * Projectile behaviour that brakes its MoveTransform to a stop and, once more than a second has
 * passed since it started, bursts. The burst plays a sound and spawns an explosion carrying this
 * object's team. With about a 40% chance, it also spawns a weakened, all-black copy of the unit
 * that fired it, then destroys itself. The firing unit is found in Start through the TeamHolder's
 * spawnerWeapon, so a TeamHolder with that weapon must already be present when Start runs.
 */
using System;
using System.Linq;
using Landfall.TABS;
using UnityEngine;
using SLMA;
using UPool = SLMA.UPool;
using TFBGames;

namespace AddonExpansionary
{
    public class BubbleSlowBurst : MonoBehaviour
    {
        public void Update()
        {
            float deltaTime = Time.deltaTime;
            this.counter += deltaTime;
            // Speed drops by up to 150 units per second each second. Example: a speed of 30
            // reaches zero after 0.2 s.
            this.moveTransform.velocity = Vector3.MoveTowards(this.moveTransform.velocity, Vector3.zero, 150f * deltaTime);
            // The object is destroyed at the end of this block, so the burst happens once, on the
            // first frame counter passes 1.
            if (this.counter > 1f)
            {
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/GhostScreamLift", 2f, base.transform.position, SoundEffectVariations.MaterialType.None, base.gameObject.transform, 1.4f);
                GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.explosion, base.transform.position, Quaternion.identity);
                TeamHolder.AddTeamHolder(gameObject, base.gameObject);
                if (UnityEngine.Random.Range(0f, 1f) <= 0.4f)
                {
                    // The blueprint is copied before it is edited, so the firing unit's own
                    // blueprint is left unchanged. Health is divided by 1.5, so 600 becomes 400.
                    UnitBlueprint unitBlueprint = UnityEngine.Object.Instantiate<UnitBlueprint>(this.unit.unitBlueprint);
                    unitBlueprint.Mount = null;
                    unitBlueprint.excludeFromWinCondition = true;
                    unitBlueprint.health = this.unit.unitBlueprint.health / 1.5f;
                    unitBlueprint.massMultiplier = 20f;
                    unitBlueprint.damageMultiplier = 0.3f;
                    // The copy's right weapon is taken from the pool by name and held with both
                    // hands.
                    unitBlueprint.RightWeapon = UPool.MyPool.GetObject("Backfacing_Katana");
                    unitBlueprint.holdinigWithTwoHands = true;
                    Material material = new Material(Shader.Find("Standard"))
                    {
                        color = new Color(0f, 0f, 0f)
                    };
                    Material material2 = new Material(Shader.Find("Standard"))
                    {
                        color = new Color(0f, 0f, 0f)
                    };
                    Material material3 = new Material(Shader.Find("Standard"))
                    {
                        color = new Color(0f, 0f, 0f)
                    };
                    Material material4 = new Material(Shader.Find("Standard"))
                    {
                        color = new Color(0f, 0f, 0f)
                    };
                    Material material5 = new Material(Shader.Find("Standard"))
                    {
                        color = new Color(0f, 0f, 0f)
                    };
                    Material material6 = new Material(Shader.Find("Standard"))
                    {
                        color = new Color(0f, 0f, 0f)
                    };
                    Material material7 = new Material(Shader.Find("Standard"))
                    {
                        color = new Color(0f, 0f, 0f)
                    };
                    // Seven separate black materials. Each renderer of the spawned unit has its
                    // material list replaced with this same seven-entry array.
                    Material[] newmats = new Material[]
                    {
                        material,
                        material2,
                        material3,
                        material4,
                        material5,
                        material6,
                        material7
                    };
                    // Spawn returns an array and only its first object is recoloured. The "where
                    // true" filter keeps every renderer.
                    foreach (Renderer renderer in from i in unitBlueprint.Spawn(base.gameObject.transform.position, Quaternion.identity, this.team.team, 1f, null)[0].GetComponentsInChildren<Renderer>()
                                                  where true
                                                  select i)
                    {
                        renderer.materials = newmats;
                    }
                }
                Destroy(base.gameObject);
            }
        }

        public void Start()
        {
            this.team = base.GetComponentInChildren<TeamHolder>();
            this.unit = this.team.spawnerWeapon.gameObject.transform.root.gameObject.GetComponentInChildren<Unit>();
            this.moveTransform = base.gameObject.GetComponentInChildren<MoveTransform>();
        }

        /// <summary>
        /// Seconds since Start, compared against the one-second burst threshold.
        /// </summary>
        private float counter;

        public GameObject explosion;

        private MoveTransform moveTransform;

        public Unit unit;

        public TeamHolder team;
    }
}
