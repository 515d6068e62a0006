/*
 * Checks, once the game and the plug-in have loaded, which objects the unit blueprints reference.
 * The plug-in's units (Headhunter, Drunken Master, Snakeeye) should point at pooled bodies,
 * weapons, props and moves, and the checks compare each one by reference with MyPool.GetObject.
 * The game's own Deadeye, read from SLMALoader.SDic, should keep its Humanoid base and Winchester
 * and gain no props or spawned children. A spawned Headhunter is then checked for its pooled
 * body's child count and a held copy of the longsword.
 */
using Landfall.TABS;
using SLMA;
using SLMA.UPool;
using UnityEngine;
using Xunit;

[Xunit.Collection("World")]
public class BlueprintTests
{
    [Fact]
    public void SetBlueprint_gives_the_plugins_units_their_pooled_bodies_and_gear_and_leaves_the_games_own()
    {
        GameFixture.Init();
        var deadeye = (UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_WESTERN_DEADEYE"];
        // the game's own blueprint keeps what the game's content gave it
        var vanillaBase = (GameObject)SLMALoader.SDic["bases"]["Humanoid"];

        var headhunter = (UnitBlueprint)SLMATool.SLMADic["Headhunter"];
        Assert.Same(MyPool.GetObject("Headhunter_Base"), headhunter.UnitBase);
        Assert.NotSame(SLMALoader.SDic["bases"]["Humanoid"], headhunter.UnitBase);
        Assert.Same(MyPool.GetObject("HunterLongsword"), headhunter.RightWeapon);
        Assert.NotSame(SLMALoader.SDic["weapons"]["FlamingSword"], headhunter.RightWeapon);
        Assert.Contains(MyPool.GetObject("Headhunter_Helmet"), headhunter.m_props);

        var drunken = (UnitBlueprint)SLMATool.SLMADic["Drunken Master"];
        Assert.Same(MyPool.GetObject("DrunkenPunches_Left"), drunken.LeftWeapon);
        Assert.Contains(MyPool.GetObject("Move_KickDrunk"), drunken.objectsToSpawnAsChildren);

        // Snakeeye, the Deadeye's copy, keeps the Deadeye body and gets the snake rifle.
        var snakeeye = (UnitBlueprint)SLMATool.SLMADic["Snakeeye"];
        Assert.Same(vanillaBase, snakeeye.UnitBase);
        Assert.Same(MyPool.GetObject("Snake_Winchester"), snakeeye.RightWeapon);

        // The spawned Headhunter stands on its pooled body and holds a copy of the longsword.
        GameObject spawned = headhunter.Spawn(new Vector3(91000f, 0f, 0f), Quaternion.identity, Team.Red)[0];
        Assert.StartsWith("Headhunter_Base", spawned.name);
        Assert.Equal(MyPool.GetObject("Headhunter_Base").transform.childCount, spawned.transform.childCount);
        Holdable held = spawned.GetComponentInChildren<HoldingHandler>().rightObject;
        Assert.StartsWith("HunterLongsword", held.name);
        // The hand holds a new copy, not the pooled weapon itself, so spawning leaves the pooled
        // object as it was.
        Assert.NotSame(MyPool.GetObject("HunterLongsword"), held.gameObject);

        // The Deadeye is checked only after Snakeeye was read and a unit spawned, so these checks
        // also show that neither changed the game's own blueprint.
        Assert.Same(vanillaBase, deadeye.UnitBase);
        Assert.Same(SLMALoader.SDic["weapons"]["Winchester"], deadeye.RightWeapon);
        Assert.Null(deadeye.LeftWeapon);
        Assert.Empty(deadeye.m_props);
        Assert.Empty(deadeye.objectsToSpawnAsChildren);
    }
}
