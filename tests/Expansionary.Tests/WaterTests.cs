/*
 * Puts a trigger box with an ExpansionaryWaterModifier far from the rest of the scene and spawns
 * two red units at health 10 inside it. One comes from the plug-in's Marina Seagal blueprint and
 * one from an empty blueprint. After three frames the test checks that only the Marina gained
 * health and has about one second of immunity, then destroys all three objects.
 */
using AddonExpansionary;
using Landfall.TABS;
using UnityEngine;
using Xunit;

[Xunit.Collection("World")]
public class WaterTests
{
    [Fact]
    public void The_water_modifier_heals_a_hurt_Marina_in_it_and_no_other_unit()
    {
        var water = new GameObject("water");
        water.transform.position = new Vector3(30000f, 0f, 0f);
        var volume = water.AddComponent<BoxCollider>();
        volume.isTrigger = true;
        // The box spans x 29990 to 30010 and y -5 to 5 around its centre, so both units, at y -3
        // and at x 29997 or 30003, start inside it.
        volume.size = new Vector3(20f, 10f, 20f);
        water.AddComponent<ExpansionaryWaterModifier>().healOverTime = 2f;

        Unit Hurt(UnitBlueprint bp, float x)
        {
            Unit u = bp.Spawn(new Vector3(x, -3f, 0f), Quaternion.identity, Team.Red)[0].GetComponent<Unit>();
            // Health is set to 10 so that any healing shows up as a value above 10, while the
            // other unit must stay at exactly 10.
            u.data.health = 10f;
            return u;
        }
        // the plug-in's Marina stands on its Marina_Base body, whose name the modifier looks for
        Unit marina = Hurt((UnitBlueprint)SLMA.SLMATool.SLMADic["Marina Seagal"], 29997f), other = Hurt(ScriptableObject.CreateInstance<UnitBlueprint>(), 30003f);
        Engine.Step(3);
        Assert.True(marina.data.health > 10f);
        Assert.Equal(10f, other.data.health);
        Assert.InRange(marina.data.immunityForSeconds, 0.9f, 1f);
        foreach (var o in new Object[] { water, marina.gameObject, other.gameObject }) Object.DestroyImmediate(o);
    }
}
