/*
 * Checks the content the plug-in's start creates: its factions and their units in the game's
 * content database, the unit blueprints registered in SLMATool.SLMADic, and pooled weapons and
 * moves that are renamed copies of vanilla objects.
 */
using System.Linq;
using DM;
using Landfall.TABS;
using SLMA;
using SLMA.UPool;
using UnityEngine;
using Xunit;

[Xunit.Collection("World")]
public class InitTests
{
    [Fact]
    public void Init_creates_the_factions_and_units_and_pools_copies_of_vanilla_content()
    {
        GameFixture.Init();
        var db = ContentDatabase.Instance().LandfallContentDatabase;
        Faction F(string name) => db.Factions.Single(f => f.Entity.Name == name);
        UnitBlueprint U(string name) => (UnitBlueprint)SLMATool.SLMADic[name];

        string[] factions = { "Tropical", "Great Forest", "Primeval Kingdom", "Far North", "Forgotten Communion", "Dark Age",
            "Chaotic Line", "Clash Siege", "Modern Warfare", "Dystopian", "Experiment" };
        // The total of 99 counts every unit in the eleven listed factions, then only those
        // Subunits entries also registered in SLMADic, then the eight secret units that go into
        // vanilla factions.
        int inOwnFactions = factions.Sum(n => F(n).Units.Length);
        int inSubunits = F("Subunits").Units.Count(u => SLMATool.SLMADic.ContainsValue(u));
        string[] secret = { "Headhunter", "Eastwood", "Marina Seagal", "Sherlock", "Drunken Master", "Kitsune", "Geomancer", "Hangman" };
        Assert.Equal(99, inOwnFactions + inSubunits + secret.Length);
        // Every registered blueprint must also be listed in the content database, not only in
        // SLMADic.
        Assert.All(SLMATool.SLMADic.Values, u => Assert.Contains((UnitBlueprint)u, db.UnitBlueprints));

        Assert.Equal(new[] { "Hermit", "Titanoboa", "Fisherman", "Totem", "Succubus", "Wayang", "Vulcan Imperator" },
            F("Tropical").Units.Select(u => u.Entity.Name));
        Assert.Equal(new Color(0.76f, 0.8f, 0f), F("Tropical").m_FactionColor);
        Assert.Contains(U("Bug"), F("Subunits").Units);
        Assert.Contains(U("Headhunter"), F("Medieval").Units);
        // Fixed indexes check where the secret units sit inside the vanilla factions' unit lists,
        // not just that they are there.
        Assert.Same(U("Sherlock"), F("Renaissance").Units[6]);
        Assert.Same(U("Kitsune"), F("Asia").Units[4]);
        // Snakeeye is a separate blueprint object that still carries the vanilla Deadeye's health
        // value.
        Assert.NotSame(SLMALoader.SDic["blueprints"]["UNIT_WESTERN_DEADEYE"], U("Snakeeye"));
        Assert.Equal(((UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_WESTERN_DEADEYE"]).health, U("Snakeeye").health);

        var vanilla = (GameObject)SLMALoader.SDic["weapons"]["FlamingSword"];
        GameObject pooled = MyPool.GetObject("HunterLongsword");
        // The pooled copy gets its own name and its own component instances, the vanilla object
        // keeps its name, and the copy is marked as an asset rather than a live object.
        Assert.NotSame(vanilla, pooled);
        Assert.Equal("HunterLongsword", pooled.name);
        Assert.Equal("FlamingSword", vanilla.name);
        Assert.NotNull(pooled.GetComponent<MeleeWeapon>());
        Assert.NotSame(vanilla.GetComponent<MeleeWeapon>(), pooled.GetComponent<MeleeWeapon>());
        Assert.True(Engine.IsAsset(pooled));
        // The vanilla block move's slice effect must not be swapped for the pooled EnergeticSlice.
        Assert.NotSame(((GameObject)SLMALoader.SDic["moves"]["Block_Samuraigiant"]).GetComponent<BlockMove>().sliceEffect, MyPool.GetObject("EnergeticSlice"));
    }
}
