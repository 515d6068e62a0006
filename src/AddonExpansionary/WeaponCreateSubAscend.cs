/*
 * At Start, builds a column of trail points above the ForcePoint child. Each point gets a red
 * transparent trail and a ThunderstruckSwing linked to the unit's melee weapon. Update then
 * enables every trail under that weapon only while it swings. The ThunderstruckSwing mask comes
 * from the loader's Darkkingsword EvilBossSwing. Each trail is passed with the Leg_SuperBoxer_W
 * trail to SLMA.s.DeepCopyOf before its settings are overridden.
 */
using SLMA;
using UnityEngine;

namespace AddonExpansionary
{
    public class WeaponCreateSubAscend : MonoBehaviour
    {
        private float yPos;

        public float yPosOffset = 1;

        public int countSet = 20;

        private MeleeWeapon meleeWeapon;
        public void Start()
        {
            // The weapon is searched from the root, so it may sit on another object than this one.
            this.meleeWeapon = base.transform.root.GetComponentInChildren<MeleeWeapon>();
            Material mat = new Material(Shader.Find("Standard"));
            // These settings put the Standard shader in its transparent mode: source-alpha
            // blending and render queue 3000.
            mat.SetOverrideTag("RenderType", "Transparent");    
            mat.color = new Color(1.5f, 0, 0f, 0.6f);
            mat.EnableKeyword("_ALPHABLEND_ON");
            mat.SetFloat("_Mode", 3f);
            mat.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            mat.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            mat.renderQueue = 3000;
            // The loop uses <=, so countSet 20 makes 21 points at local heights yPosOffset + 0
            // through yPosOffset + 20, for example 1 to 21.
            for (int i = 0; i <= this.countSet; i++)
            {
                GameObject trailPoint = new GameObject("GmObj" + i);
                // Find-by-name without a path looks only at direct children of this object.
                trailPoint.transform.SetParent(base.transform.FindChild("ForcePoint").transform);
                this.yPos = this.yPosOffset + i;
                trailPoint.transform.localPosition = new Vector3(0, this.yPos, 0);
                trailPoint.AddComponent<ThunderstruckSwing>().mask = ((GameObject)SLMALoader.SDic["weapons"]["Darkkingsword"]).GetComponentInChildren<EvilBossSwing>().mask;
                // Each point's ThunderstruckSwing reads isSwinging from this weapon.
                trailPoint.GetComponentInChildren<ThunderstruckSwing>().meleeWeapon = this.meleeWeapon;
                SLMA.s.DeepCopyOf<TrailRenderer>(trailPoint.AddComponent<TrailRenderer>(),
               ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>());
                trailPoint.GetComponentInChildren<TrailRenderer>().material = mat;
                // Trail time becomes 1.6 times the value the renderer holds after the copy step.
                trailPoint.GetComponentInChildren<TrailRenderer>().time *= 1.6f;
                trailPoint.GetComponentInChildren<TrailRenderer>().widthMultiplier = 10;
                trailPoint.GetComponentInChildren<TrailRenderer>().receiveShadows = false;
                trailPoint.GetComponentInChildren<TrailRenderer>().shadowBias = 0;
                trailPoint.GetComponentInChildren<TrailRenderer>().shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            }
        }
        public void Update()
        {
            if (this.meleeWeapon.isSwinging)
            {
                // This toggles every TrailRenderer under the weapon object, not only the ones made
                // in Start.
                foreach (TrailRenderer i in this.meleeWeapon.gameObject.GetComponentsInChildren<TrailRenderer>()) i.enabled = true;
            }
            else
            {
                foreach (TrailRenderer i in this.meleeWeapon.gameObject.GetComponentsInChildren<TrailRenderer>()) i.enabled = false;
            }
        }
    }
}
