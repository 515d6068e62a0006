/*
 * Turns a projectile gold when it hits a surface and makes it last longer.
 */
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using Landfall.TABS.GameState;
using HarmonyLib;
using Expansionary;

namespace AddonExpansionary
{
    using UnityEngine;
    public class ProjToGold : ProjectileSurfaceEffect
    {
        public override bool DoEffect(HitData hit, GameObject projectile)
        {
            projectile.GetComponentInChildren<Renderer>();
            foreach (Renderer renderer in projectile.GetComponentsInChildren<Renderer>())
            {
                List<Material> materialList = new List<Material>();
                foreach (Material material in renderer.materials)
                    materialList.Add((Material)SLMALoader.SDic["materials"]["M_artemisgold001"]);
                renderer.materials = materialList.ToArray();
            }
            // Multiplies the lifetime by ten, so 5 s becomes 50 s. The check is on the projectile
            // object itself, while the change goes to the first RemoveAfterSeconds found searching
            // from it downward.
            if (projectile.TryGetComponent<RemoveAfterSeconds>(out RemoveAfterSeconds _))
                projectile.GetComponentInChildren<RemoveAfterSeconds>().seconds *= 10f;
            // Returns true only when this component is disabled.
            return !this.enabled;
        }
    }
}
