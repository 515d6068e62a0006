/*
 * Spawns objectToSpawn at the weapon's ForcePoint every 0.1 s of a swing and shows a trail only
 * while swinging. Start gives the ForcePoint a TrailRenderer copied from a loaded weapon prefab,
 * plus an alpha-blended material built at runtime.
 */
using System;
using Landfall.TABS;
using UnityEngine;
using static Landfall.TABC.CodeAnimation;
using SLMA;

namespace AddonExpansionary
{
    public class SwingSummon : MonoBehaviour
    {
        private MeleeWeapon weapon;
        public GameObject objectToSpawn;
        private float counter = 1f;
        private float spawnDelay = 0.1f;

        public void Start()
        {
            weapon = GetComponentInChildren<MeleeWeapon>();
            // These Standard shader settings switch the material to alpha blending in the
            // transparent render queue, so the trail's 0.7 alpha is used.
            Material material = new Material(Shader.Find("Standard"));
            material.color = new Color(0, 2, 3, 0.7f);
            material.SetOverrideTag("RenderType", "Transparent");
            material.SetFloat("_Mode", 3);
            material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            material.EnableKeyword("_ALPHABLEND_ON");
            material.renderQueue = 3000;
            SLMA.s.DeepCopyOf(GetComponentInChildren<ForcePoint>().gameObject.AddComponent<TrailRenderer>(), (SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"] as GameObject).GetComponentInChildren<TrailRenderer>());
            base.gameObject.GetComponentInChildren<TrailRenderer>().material = material;
        }

        public void Update()
        {
            // The counter starts at 1 and keeps running between swings. A swing therefore spawns
            // on its first frame if at least 0.1 s has passed since the last spawn.
            counter += Time.deltaTime;
            if (weapon.isSwinging == true)
            {
                base.gameObject.GetComponentInChildren<TrailRenderer>().enabled = true;
                if(counter >= spawnDelay)
                {
                    counter = 0;
                    Landfall.TABS.TeamHolder.AddTeamHolder(UnityEngine.Object.Instantiate(this.objectToSpawn, this.GetComponentInChildren<ForcePoint>().gameObject.transform.position, Quaternion.identity), gameObject); 
                }
            }
            else
            {
                base.gameObject.GetComponentInChildren<TrailRenderer>().enabled = false;
            }
        }
    }
}
