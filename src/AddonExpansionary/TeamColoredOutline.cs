/*
 * On Start, outlines this object in the colour of its unit's team. The Unit is found under the
 * transform root. Blue gets dark blue, and any other team gets dark red. Both cases use width 7 in
 * OutlineVisible mode.
 */
using Landfall.TABS;
using UnityEngine;
namespace AddonExpansionary
{
    public class TeamColoredOutline : MonoBehaviour
    {
        Unit unit;
        public void Start()
        {
            unit = base.transform.root.GetComponentInChildren<Unit>();
            if (unit.Team == Team.Blue)
            {
                base.gameObject.AddComponent<Outline>().OutlineMode = Outline.Mode.OutlineVisible;
                // GetComponentInChildren checks this object itself first, so it finds the Outline
                // just added.
                base.gameObject.GetComponentInChildren<Outline>().OutlineWidth = 7;
                base.gameObject.GetComponentInChildren<Outline>().OutlineColor = new Color(0f, 0f, 0.3f);
                return;
            }
            base.gameObject.AddComponent<Outline>().OutlineMode = Outline.Mode.OutlineVisible;
            base.gameObject.GetComponentInChildren<Outline>().OutlineWidth = 7;
            base.gameObject.GetComponentInChildren<Outline>().OutlineColor = new Color(0.3f, 0f, 0f);
        }
    }
}
