/*
 * Checks the plug-in's start and its scene hook by reading the captured log, the unit dictionary,
 * the object pool and the loaded scenes. The first test looks at the log order, the absence of
 * errors and one built unit. The second loads the western map and then a registered scene, to see
 * which changes reach any map and which reach only the western one.
 */
using System.Linq;
using AddonExpansionary;
using Landfall.TABS;
using SLMA;
using SLMA.UPool;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The plug-in's start (Loader.cs), run once through the BepInEx stand-in by the fixture, and its scene hook.</summary>
[Xunit.Collection("World")]
public class StartTests
{
    [Fact]
    public void The_start_runs_to_its_end_and_the_units_get_their_bodies_and_weapons()
    {
        GameFixture.Init();
        // IndexOf returns -1 when the success line is missing, and -1 fails the first ordering
        // check below.
        Assert.Equal("Loading Expansionary!", Debug.Lines.First(l => l.text.Contains("Expansionary!")).text);
        var lines = Debug.Lines.Select(l => l.text).ToList();
        int done = lines.IndexOf("Successfully loaded Expansionary!");
        // the start's log ends with its success, after every prefab and blueprint pass
        Assert.True(done > lines.FindLastIndex(t => t.StartsWith("Blueprint currently debugged")));
        Assert.True(lines.FindLastIndex(t => t.StartsWith("Blueprint currently debugged")) > lines.FindLastIndex(t => t.StartsWith("Currently editing")));
        Assert.DoesNotContain(Debug.Lines, l => l.type == LogType.Error || l.type == LogType.Exception);
        // Assert.Same requires the blueprint to reference the pooled objects themselves, not
        // copies.
        var marina = (UnitBlueprint)SLMATool.SLMADic["Marina Seagal"];
        Assert.Same(MyPool.GetObject("Marina_Base"), marina.UnitBase);
        Assert.Same(MyPool.GetObject("SunkenMarinaAnchor"), marina.RightWeapon);
        // the anchor pass destroys only its SpawnObject child: the weapon itself stays
        Assert.True(marina.RightWeapon);
        Assert.True(marina.validations > 0);
        // The workshop content loader must be refreshed exactly once by the whole start.
        Assert.Equal(1, ServiceLocator.GetService<Landfall.TABS.Workshop.CustomContentLoaderModIO>().refreshes);
    }

    [Fact]
    public void Loading_the_western_map_modifies_its_water_widens_it_and_moves_the_sun()
    {
        GameFixture.Init();
        SceneManager.LoadScene(GameContent.WesternMap);
        Scene scene = SceneManager.GetActiveScene();
        Water water = scene.GetRootGameObjects().SelectMany(g => g.GetComponentsInChildren<Water>()).Single();
        ExpansionaryWaterModifier modifier = water.GetComponent<ExpansionaryWaterModifier>();
        // Each modifier field must equal the water's own value. The kill mask is compared as an
        // int on both sides.
        Assert.Equal(water.force, modifier.force);
        Assert.Equal(water.deadForce, modifier.deadForce);
        Assert.Equal(water.damageOverTime, modifier.healOverTime);
        Assert.Equal(water.waterSinkOffset, modifier.offet);
        Assert.Equal((int)(LayerMask)SLMA.s.GetField(water, "m_killMask"), (int)modifier.m_killMask);
        GameObject map = scene.GetRootGameObjects().Single(g => g.name.Contains("Map"));
        // The western map's radius becomes 120000, and the sun sphere sits 500 behind its light on
        // z.
        Assert.Equal(120000f, map.GetComponentInChildren<MapSettings>().m_mapRadius);
        Assert.Equal(new Vector3(0, 0, -500), map.transform.Find("Map/Directional Light/SM_Sun/Sphere").localPosition);

        // another map: its water is modified too, its map settings are left alone
        SceneManager.RegisterScene("Other_Map", () =>
        {
            new GameObject("Map_Other").AddComponent<MapSettings>().m_mapRadius = 80f;
            new GameObject("Lake").AddComponent<Water>();
        });
        SceneManager.LoadScene("Other_Map");
        GameObject[] roots = SceneManager.GetActiveScene().GetRootGameObjects();
        Assert.NotNull(roots.Single(g => g.name == "Lake").GetComponent<ExpansionaryWaterModifier>());
        Assert.Equal(80f, roots.Single(g => g.name == "Map_Other").GetComponent<MapSettings>().m_mapRadius);
    }
}
