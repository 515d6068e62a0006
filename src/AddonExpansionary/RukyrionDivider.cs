/*
 * Gives a melee weapon a fan of stacked, red, see-through swing trails and spawns an explosion
 * prefab at each trail while the weapon swings. Start builds one template material. It then
 * creates countSet + 1 trail objects above the weapon's ForcePoint and parents each one to the
 * ForcePoint so it follows the blade. Each frame, Update reads the weapon's isSwinging flag:
 * during a swing it enables the trails and fires explosion bursts on a timer, and otherwise it
 * turns every TrailRenderer under the weapon off.
 */
using System;
using BepInEx;
using Landfall.TABS;
using Unity.Entities;
using TFBGames;
using UnityEngine;

using HarmonyLib;
using Object = UnityEngine.Object;

namespace AddonExpansionary
{
    public class RukyrionDivider : MonoBehaviour
    {
        /// <summary>
        /// The trail loop includes its upper bound, so the default of 20 gives 21 trails.
        /// </summary>
        public int countSet = 20;
        MeleeWeapon meleeWeapon;
        /// <summary>
        /// Seconds gathered since the last explosion burst; a burst sets it back to zero.
        /// </summary>
        float counter;
        public GameObject explosion;

        public void Start()
        {
            meleeWeapon = transform.root.GetComponentInChildren<MeleeWeapon>();

            // The Standard shader is switched to transparent use with the alpha blend keyword,
            // SrcAlpha/OneMinusSrcAlpha blending and render queue 3000, so the colour's 0.6 alpha
            // shows through. The red channel works out to 1.1.
            Material mat = new Material(Shader.Find("Standard"));
            mat.SetOverrideTag("RenderType", "Transparent");
            mat.color = new Color(1.7f - 0.6f, 0f, 0f, 0.6f);
            mat.EnableKeyword("_ALPHABLEND_ON");
            mat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            mat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            mat.SetFloat("_Mode", 3);
            mat.renderQueue = 3000;

            // The position is read once and moved 1.1 units up before each trail is placed. Trail
            // 0 sits 1.1 above the ForcePoint and trail 20 sits 23.1 above it.
            Vector3 forcePoint = meleeWeapon.gameObject.GetComponentInChildren<ForcePoint>().gameObject.transform.position;

            

            for (var count = 0; count <= countSet; count++)
            {

                var trail = new GameObject("SwingTrailDivider" + count.ToString());
                forcePoint += Vector3.up * 1.1f;
                trail.transform.localPosition = forcePoint;

                // A new TrailRenderer and the TrailRenderer of a weapon asset, looked up by key in
                // SLMALoader.SDic, are passed to SLMA.s.DeepCopyOf. The renderer it returns is the
                // one set up below.
                var copyRenderer = SLMA.s.DeepCopyOf<TrailRenderer>(trail.AddComponent<TrailRenderer>(),((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                

              
                copyRenderer.time = copyRenderer.time * 1.4f;

                copyRenderer.shadowBias = 0;
                
                // Every channel drops by 0.025 per trail. Trail 0 keeps red 1.1 and alpha 0.6,
                // while trail 20 ends at red 0.6 and alpha 0.1.
                float fade = count * 0.025f;


                // Each trail gets its own copy of the template, so changing its colour leaves the
                // shared template and the other trails alone.
                copyRenderer.material = new Material(mat);
                copyRenderer.material.color = new Color(mat.color.r - fade, mat.color.g -  fade, mat.color.b- fade, mat.color.a- fade);
                 

                
                
                copyRenderer.widthMultiplier = 10f;

                copyRenderer.receiveShadows=false;
                copyRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;

                // Even-numbered trails keep a fifth of the longer lifetime (1.4 × 0.2 = 0.28 of
                // the asset's time), so long and short trails alternate.
                if(count % 2 == 0)
                copyRenderer.time *= 0.2f;

                
                // With no parent, localPosition acts as a world position. SetParent keeps that
                // world position by default, so each trail stays at its stacked offset on the
                // ForcePoint.
                trail.transform.SetParent(meleeWeapon.gameObject.GetComponentInChildren<ForcePoint>().gameObject.transform);
            }
        }

        public void Update()
        {
            // The timer runs whether or not the weapon is swinging.
            counter += Time.deltaTime;

            if (meleeWeapon.isSwinging)
            {
                // Collects every TrailRenderer under the weapon, including the ones made in Start.
                var TList = meleeWeapon.gameObject.GetComponentsInChildren<TrailRenderer>();

                // Once 0.05 s has built up, a burst spawns one explosion per trail, so 21 trails
                // give 21 explosions at each trail's position.
                if (counter >= 0.05f)
                {
                    for (var t = 0; t < TList.Length; t++)
                    {

                        counter = 0;


                        TList[t].enabled = true;


                        var swingExp = Instantiate(explosion, TList[t].gameObject.transform.position, Quaternion.identity);



                        // Each explosion is linked to this GameObject through
                        // TeamHolder.AddTeamHolder.
                        TeamHolder.AddTeamHolder(swingExp, gameObject);
                    }
                }
            }
            else
            {
                // Outside a swing every trail under the weapon is switched off, so the trails only
                // draw while swinging.
                foreach(TrailRenderer t in meleeWeapon.gameObject.GetComponentsInChildren<TrailRenderer>())
		{
                     t.enabled = false;
		}
            }
        }
    }
}
