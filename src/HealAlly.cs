/*
 * When it starts, adds 105% of the unit's current health once, so 100 health becomes 205; the done
 * flag blocks a repeat.
 */
using Landfall.TABS;
using UnityEngine;

public class HealAlly : MonoBehaviour
{
    private bool done;
    
    Unit unit;

    private void Start()
    {
        if (done)
            return;
        else
        {
            unit = transform.root.GetComponentInChildren<Unit>();
            unit.data.health += unit.data.health * 1.05f;
            done = true;
        }
    }
}
