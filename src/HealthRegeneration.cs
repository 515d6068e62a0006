/*
 * Adds addAmount to the unit's health every frame, so regeneration scales with frame rate. At 60
 * fps and addAmount 1, health rises by 60 per second, and no upper limit is applied here.
 */
using Landfall.TABS;
using UnityEngine;

public class HealthRegeneration : MonoBehaviour
{
    public float addAmount = 1;

    private Unit unit;

    // Opdaterer units hp ved + addAmount hver frame
    public void Update()
    {
        unit = gameObject.transform.root.GetComponent<Unit>();
        float num = unit.gameObject.GetComponentInChildren<DataHandler>().health;
        num += addAmount;
        unit.gameObject.GetComponentInChildren<DataHandler>().health = num;
    }
}
