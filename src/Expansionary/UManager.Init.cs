/*
 * Registers a whole content pack in one call. Init loads an asset bundle and creates eleven
 * factions, keeping each in a local. It then creates units that take those locals as their
 * faction, and adds named entries to MyPool for weapons, projectiles, clothing, moves, effects,
 * explosions and unit bases. Nearly every pool entry starts from an existing object fetched from
 * SLMALoader.SDic by a category key and an item key and cast to GameObject; the exceptions are
 * seven empty GameObjects and one slice effect read from a component. The method has no branches,
 * so the order of the calls is the order of registration, and the faction block must stay above
 * the unit block that uses its locals.
 */
using System;
using UnityEngine;
using DM;
using Landfall.TABS;
using Landfall.TABS.AI;
using SLMA;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UManager = Expansionary.UManager;
using static SLMA.SLMATool;
using static SLMA.UPool.MyPool;
using MyPool = SLMA.UPool.MyPool;
using UObject = UnityEngine.Object;

#pragma warning disable BepInEx001

namespace Expansionary
{
    public static partial class UManager
    {
        #region Code

        /// <summary>
        /// Runs as one straight sequence with no branches, loops, try blocks or return value. Every
        /// step is an ordinary call, so the first exception thrown by a dictionary lookup, a cast
        /// or a helper ends Init at that point. Factions, units and pool entries made before it are
        /// not undone here, and the ones after it are never reached. Calling Init a second time
        /// repeats every creation call with the same names and numbers; whatever happens to
        /// duplicates is decided inside the helpers, not here.
        /// </summary>
        public static void Init(LandfallContentDatabase db)
        {
            // Sits ahead of every Utility.LoadBundleTextureToSprite call in Init, the first of
            // which is the Tropical faction icon a few lines down. If this load is moved, it has
            // to stay above those sprite lookups so the order they run in now is kept. The bundle
            // is named by a string literal, so this argument is the only place in the method where
            // that name appears.
            LoadBundle("expansionarybundle");

            #region Create Custom Factions

            // Each of these three assignments overwrites the comment member, so only the last one
            // survives. The same happens at every later section marker, so once Init returns,
            // comment holds the closing dashed line of the Custom Game Objects block. The strings
            // act only as labels for the region that follows; nothing else in this method reads
            // them between assignments.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Create Custom Factions";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            // CreateFaction receives the display name, null as its second argument, a sprite and
            // an integer. Across the eleven factions the integers are 1 to 12 with 6 left out,
            // each used once, so a new faction added here keeps them distinct only with 6 or a
            // value above 12. The returned Faction is stored in a local because the unit calls
            // further down pass it as overrideFaction; dropping the local would break every unit
            // line of this faction.
            Faction tropical = CreateFaction("Tropical", null, Utility.LoadBundleTextureToSprite("factionicon_tropical"), 1);
            // The three-argument Color constructor sets alpha to 1, so every faction colour in
            // this block is fully opaque. Only red, green and blue are chosen here, written as
            // floats on a 0 to 1 scale rather than as byte values; for example, 0.76 red is about
            // 194 out of 255.
            tropical.m_FactionColor = new Color(0.76f, 0.8f, 0f);
            // index is assigned after the faction exists rather than passed to CreateFaction. The
            // values are not unique in this block: 0 appears twice, here and on greatForest, and
            // 11 appears three times. Changing one faction's index therefore does not move it away
            // from a shared value unless the partners are changed too.
            tropical.index = 0;

            // The CreateFaction integers are not given in creation order: Tropical has 1, Great
            // Forest 5, Primeval Kingdom 9, Far North 10, and so on. Reading them top to bottom
            // gives no running sequence, so the position of a faction in this listing says nothing
            // about its integer.
            Faction greatForest = CreateFaction("Great Forest", null, Utility.LoadBundleTextureToSprite("factionicon_greatforest"), 5);
            greatForest.m_FactionColor = new Color(0.2f, 0.5f, 0.25f);
            // Reuses the index value 0 already set on tropical. The two factions then differ in
            // name, sprite, colour and CreateFaction integer, but not in index.
            greatForest.index = 0;

            // This local is later passed to seven units. Three more entries in its unit block go
            // to the Subunits faction instead, so the block holds ten CreateUnit calls in all.
            Faction primevalKingdom = CreateFaction("Primeval Kingdom", null, Utility.LoadBundleTextureToSprite("factionicon_primevalkingdom"), 9);
            primevalKingdom.m_FactionColor = new Color(0.44f, 0.6f, 0.44f);
            // index 1 is used by this faction only. From here the values climb unevenly in
            // creation order: 4, 6, 8, 9, 11, 11, 11, 12. The jump from 1 to 4 and the gaps after
            // it come straight from these literals; no counter produces them.
            primevalKingdom.index = 1;

            // Far North's seven units in the unit block all receive this local, and none of its
            // entries is routed to Subunits. That makes it one of the two faction blocks, with
            // Tropical, that have no helper units between their own.
            Faction farNorth = CreateFaction("Far North", null, Utility.LoadBundleTextureToSprite("factionicon_farnorth"), 10);
            farNorth.m_FactionColor = new Color(0.5f, 0.68f, 0.84f);
            // index 4 is held by this faction alone. Its colour, 0.5, 0.68, 0.84, has blue as the
            // strongest channel, unlike the factions created before it.
            farNorth.index = 4;

            // The local is named communion while the display name is Forgotten Communion. The unit
            // block refers only to the local, so changing the display string leaves every unit
            // call of this faction untouched; renaming the local means editing each of its seven
            // unit lines as well.
            Faction communion = CreateFaction("Forgotten Communion", null, Utility.LoadBundleTextureToSprite("factionicon_communion"), 2);
            communion.m_FactionColor = new Color(0.3f, 0.32f, 0.4f);
            // index 6 is unique in the block. Note that 6 is also the one integer missing from the
            // CreateFaction arguments; the two fields are set separately and this method keeps no
            // link between them.
            communion.index = 6;

            // Dark Age's colour, 0.1, 0.1, 0.11, is the lowest set of channels among the eleven
            // factions. Its unit block mixes seven darkAge units with five Subunits entries, the
            // most helper units of any block.
            Faction darkAge = CreateFaction("Dark Age", null, Utility.LoadBundleTextureToSprite("factionicon_darkage"), 12);
            darkAge.m_FactionColor = new Color(0.1f, 0.1f, 0.11f);
            // index 8 belongs to this faction only. Because every index is a plain assignment
            // after CreateFaction, swapping two factions' values needs only these two lines
            // changed.
            darkAge.index = 8;

            // Chaotic Line's block holds seven units passed this local and four routed to
            // Subunits, including the only unit in the file created with a vanillaBaseOverride.
            Faction chaoticLine = CreateFaction("Chaotic Line", null, Utility.LoadBundleTextureToSprite("factionicon_chaoticline"), 3);
            chaoticLine.m_FactionColor = new Color(0.68f, 0.42f, 0.45f);
            // index 9 sits between Dark Age's 8 and the three factions that share 11. No value 10
            // is assigned to any faction in this block.
            chaoticLine.index = 9;

            // Clash Siege gets CreateFaction integer 7. Six units in its block use this local and
            // one helper goes to Subunits.
            Faction clashSiege = CreateFaction("Clash Siege", null, Utility.LoadBundleTextureToSprite("factionicon_clashsiege"), 7);
            clashSiege.m_FactionColor = new Color(0.2f, 0.2f, 0.25f);
            // First of the three factions given index 11. The others are modernWarfare and
            // dystopian, so this value is shared by three factions with different colours and
            // names.
            clashSiege.index = 11;

            // The colour 0.5, 0.5, 0.5 is an even grey with all three channels equal. Four units
            // in its block take this local and two helpers go to Subunits.
            Faction modernWarfare = CreateFaction("Modern Warfare", null, Utility.LoadBundleTextureToSprite("factionicon_modernwarfare"), 4);
            modernWarfare.m_FactionColor = new Color(0.5f, 0.5f, 0.5f);
            // Second use of index 11. Any change to the meaning of 11 affects clashSiege, this
            // faction and dystopian together.
            modernWarfare.index = 11;

            // Dystopian's block holds seven units passed this local and three Subunits entries,
            // two of them next to each other.
            Faction dystopian = CreateFaction("Dystopian", null, Utility.LoadBundleTextureToSprite("factionicon_dystopian"), 11);
            // Green is given as 1.8, above the 0 to 1 range used by every other channel in this
            // block. Color's constructor stores the floats as given and does not clamp them, so
            // the value 1.8 is what m_FactionColor holds.
            dystopian.m_FactionColor = new Color(1f, 1.8f, 0f);
            // Third and last faction given index 11.
            dystopian.index = 11;

            // Experiment receives one unit, so its local is read by a single CreateUnit call
            // further down.
            Faction experiment = CreateFaction("Experiment", null, Utility.LoadBundleTextureToSprite("factionicon_experiment"), 8);
            experiment.m_FactionColor = new Color(1f, 0.67f, 0.64f);
            // index 12 is the highest value set in this block. Experiment also has the highest
            // channel values apart from dystopian's green, with red at 1.
            experiment.index = 12;

            #endregion

            #region Create Custom Units

            // Section marker for the unit block; like the faction marker, each line replaces the
            // comment member's previous value.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Create Custom Units";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            #region Tropical

            comment = "--------- Tropical ----------";

            // CreateUnit is called with named arguments, so the order written here does not need
            // to match the parameter order. The return value is discarded for every call in the
            // faction blocks; only the five calls wrapped in AddUnitToFaction further down use it.
            // Each unit in these blocks passes null for vanillaBaseOverride, except Snakeeye in
            // Chaotic Line.
            CreateUnit("Hermit",                        vanillaBaseOverride: null,                                             overrideFaction: tropical, icon: Utility.LoadBundleTextureToSprite("icon_hermit"));
            // Tropical's block holds seven units, and every one is passed the tropical local. None
            // is routed to Subunits and none uses the shared logo as its icon.
            CreateUnit("Titanoboa",                     vanillaBaseOverride: null,                                             overrideFaction: tropical, icon: Utility.LoadBundleTextureToSprite("icon_titanoboa"));
            CreateUnit("Fisherman",                     vanillaBaseOverride: null,                                             overrideFaction: tropical, icon: Utility.LoadBundleTextureToSprite("icon_fisherman"));
            CreateUnit("Totem",                         vanillaBaseOverride: null,                                             overrideFaction: tropical, icon: Utility.LoadBundleTextureToSprite("icon_totem"));
            CreateUnit("Succubus",                      vanillaBaseOverride: null,                                             overrideFaction: tropical, icon: Utility.LoadBundleTextureToSprite("icon_succubus"));
            CreateUnit("Wayang",                        vanillaBaseOverride: null,                                             overrideFaction: tropical, icon: Utility.LoadBundleTextureToSprite("icon_wayang"));
            CreateUnit("Vulcan Imperator",              vanillaBaseOverride: null,                                             overrideFaction: tropical, icon: Utility.LoadBundleTextureToSprite("icon_vulcanimperator"));

            #endregion
            #region Great Forest


            comment = "--------- Great Forest ----------";

            // Each unit's icon key is a separate literal from its unit name. For example, unit
            // "Forest Archer" uses key "icon_forestarcher". Renaming a unit does not rename its
            // icon, so the two strings have to be edited separately.
            CreateUnit("Elven",                         vanillaBaseOverride: null,                                             overrideFaction: greatForest, icon: Utility.LoadBundleTextureToSprite("icon_elven"));
            CreateUnit("Myconid",                       vanillaBaseOverride: null,                                             overrideFaction: greatForest, icon: Utility.LoadBundleTextureToSprite("icon_myconid"));
            CreateUnit("Forest Archer",                 vanillaBaseOverride: null,                                             overrideFaction: greatForest, icon: Utility.LoadBundleTextureToSprite("icon_forestarcher"));
            CreateUnit("Golem",                         vanillaBaseOverride: null,                                             overrideFaction: greatForest, icon: Utility.LoadBundleTextureToSprite("icon_golem"));
            // Bug is filed under the Subunits faction rather than greatForest and gets the shared
            // expansionary_logo sprite instead of its own icon. Every Subunits entry in the unit
            // blocks uses that same sprite, and no unit passed a faction local uses it. The
            // faction is fetched and cast again on every such call: nothing caches
            // SLMALoader.SDic["factions"]["Subunits"], so each line does its own two-level lookup
            // and cast.
            CreateUnit("Bug",                           vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Bug Fanatic",                   vanillaBaseOverride: null,                                             overrideFaction: greatForest, icon: Utility.LoadBundleTextureToSprite("icon_bugfanatic"));
            CreateUnit("Conjurer",                      vanillaBaseOverride: null,                                             overrideFaction: greatForest, icon: Utility.LoadBundleTextureToSprite("icon_conjurer"));
            CreateUnit("Druid",                         vanillaBaseOverride: null,                                             overrideFaction: greatForest, icon: Utility.LoadBundleTextureToSprite("icon_druid"));

            #endregion
            #region Primeval Kingdom

            comment = "--------- Primeval Kingdom ----------";

            // The first unit of Primeval Kingdom. The line right after it sends MoreGoblins to
            // Subunits; placing a helper next to a faction unit only groups the calls in the
            // source and is not a link the code makes.
            CreateUnit("Goblins",                       vanillaBaseOverride: null,                                             overrideFaction: primevalKingdom, icon: Utility.LoadBundleTextureToSprite("icon_goblins"));
            CreateUnit("MoreGoblins",                   vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Throne Keeper",                 vanillaBaseOverride: null,                                             overrideFaction: primevalKingdom, icon: Utility.LoadBundleTextureToSprite("icon_thronekeeper"));
            CreateUnit("Assassin",                      vanillaBaseOverride: null,                                             overrideFaction: primevalKingdom, icon: Utility.LoadBundleTextureToSprite("icon_enforcer"));
            // MageSword goes to Subunits and comes before Swordmage. The same layout, a helper
            // placed just above or below a faction unit, repeats across the later blocks.
            CreateUnit("MageSword",                     vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Swordmage",                     vanillaBaseOverride: null,                                             overrideFaction: primevalKingdom, icon: Utility.LoadBundleTextureToSprite("icon_swordmage"));
            CreateUnit("Midas",                         vanillaBaseOverride: null,                                             overrideFaction: primevalKingdom, icon: Utility.LoadBundleTextureToSprite("icon_kingmidas"));
            CreateUnit("Soulforge Swordcaster",         vanillaBaseOverride: null,                                             overrideFaction: primevalKingdom, icon: Utility.LoadBundleTextureToSprite("icon_soulforgeswordcaster"));
            // Revenge Swordcaster goes to Subunits between Soulforge Swordcaster and Ancestral
            // Conquerer. It is the third and last Primeval Kingdom helper.
            CreateUnit("Revenge Swordcaster",           vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Ancestral Conquerer",           vanillaBaseOverride: null,                                             overrideFaction: primevalKingdom, icon: Utility.LoadBundleTextureToSprite("icon_conqueror"));

            #endregion
            #region Far North

            comment = "--------- Far North ----------";

            // Far North's block starts here and runs for seven calls. Every one passes farNorth
            // and a unit-specific icon key.
            CreateUnit("Raider",                        vanillaBaseOverride: null,                                             overrideFaction: farNorth, icon: Utility.LoadBundleTextureToSprite("icon_raider"));
            CreateUnit("Wendigo",                       vanillaBaseOverride: null,                                             overrideFaction: farNorth, icon: Utility.LoadBundleTextureToSprite("icon_wendigo"));
            CreateUnit("Chompion",                      vanillaBaseOverride: null,                                             overrideFaction: farNorth, icon: Utility.LoadBundleTextureToSprite("icon_chompion"));
            CreateUnit("Earl",                          vanillaBaseOverride: null,                                             overrideFaction: farNorth, icon: Utility.LoadBundleTextureToSprite("icon_earl"));
            CreateUnit("Forstenad",                     vanillaBaseOverride: null,                                             overrideFaction: farNorth, icon: Utility.LoadBundleTextureToSprite("icon_frostenad"));
            CreateUnit("Time Queen",                    vanillaBaseOverride: null,                                             overrideFaction: farNorth, icon: Utility.LoadBundleTextureToSprite("icon_ticksaber"));
            CreateUnit("Glacier Giant",                 vanillaBaseOverride: null,                                             overrideFaction: farNorth, icon: Utility.LoadBundleTextureToSprite("icon_glaciergiant"));

            #endregion
            #region Forgotten Communion

            comment = "--------- Forgotten Communion ----------";

            // Forgotten Communion's units take the communion local. The block interleaves them
            // with three Subunits entries, so counting lines in the region does not give the
            // faction's unit count.
            CreateUnit("Prayeth",                       vanillaBaseOverride: null,                                             overrideFaction: communion, icon: Utility.LoadBundleTextureToSprite("icon_praythomb"));
            CreateUnit("Sacrificer",                    vanillaBaseOverride: null,                                             overrideFaction: communion, icon: Utility.LoadBundleTextureToSprite("icon_sacrificer"));
            CreateUnit("Foul Soul",                     vanillaBaseOverride: null,                                             overrideFaction: communion, icon: Utility.LoadBundleTextureToSprite("icon_foulsoul"));
            CreateUnit("Behemoth",                      vanillaBaseOverride: null,                                             overrideFaction: communion, icon: Utility.LoadBundleTextureToSprite("icon_behemoth"));
            CreateUnit("Evicted Gallant",               vanillaBaseOverride: null,                                             overrideFaction: communion, icon: Utility.LoadBundleTextureToSprite("icon_evictedgallant"));
            // BackwardHumanoid and SubanoidHumanoid are created back to back, both in Subunits
            // with the logo sprite. They sit between Evicted Gallant and Wretched Emissary in
            // creation order.
            CreateUnit("BackwardHumanoid",              vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("SubanoidHumanoid",              vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Wretched Emissary",             vanillaBaseOverride: null,                                             overrideFaction: communion, icon: Utility.LoadBundleTextureToSprite("icon_emmisary"));
            // HelpingHand is the third Communion helper and the last Subunits entry in this block.
            CreateUnit("HelpingHand",                   vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Unnamed Peasant",               vanillaBaseOverride: null,                                             overrideFaction: communion, icon: Utility.LoadBundleTextureToSprite("icon_unnamedpeasant"));

            #endregion
            #region Dark Age

            comment = "--------- Dark Age ----------";

            // Dark Age opens with two faction units before a run of four helpers. The block also
            // has one more helper placed just above Headless Horseman.
            CreateUnit("Rogue",                         vanillaBaseOverride: null,                                             overrideFaction: darkAge, icon: Utility.LoadBundleTextureToSprite("icon_rogue"));
            CreateUnit("Dead Mourner",                  vanillaBaseOverride: null,                                             overrideFaction: darkAge, icon: Utility.LoadBundleTextureToSprite("icon_deadmourner"));
            // Four consecutive Subunits entries: HorsePhantomon, GravebatsSkeleton, Gravebats and
            // ReanimatedSkeleton. This is the longest run of helpers in the unit section; each
            // repeats the same Subunits lookup and logo sprite.
            CreateUnit("HorsePhantomon",                vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("GravebatsSkeleton",             vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Gravebats",                     vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("ReanimatedSkeleton",            vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Gravedigger",                   vanillaBaseOverride: null,                                             overrideFaction: darkAge, icon: Utility.LoadBundleTextureToSprite("icon_gravedigger"));
            CreateUnit("Bloodwalker",                   vanillaBaseOverride: null,                                             overrideFaction: darkAge, icon: Utility.LoadBundleTextureToSprite("icon_bloodwalker"));
            // Headless Rider is created just before Headless Horseman and, like the other helpers,
            // goes to Subunits rather than darkAge.
            CreateUnit("Headless Rider",                vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Headless Horseman",             vanillaBaseOverride: null,                                             overrideFaction: darkAge, icon: Utility.LoadBundleTextureToSprite("icon_headlesshorseman"));
            CreateUnit("Undertaker",                    vanillaBaseOverride: null,                                             overrideFaction: darkAge, icon: Utility.LoadBundleTextureToSprite("icon_soulcollector"));
            CreateUnit("Brewer",                        vanillaBaseOverride: null,                                             overrideFaction: darkAge, icon: Utility.LoadBundleTextureToSprite("icon_brewer"));

            #endregion
            #region Chaotic Line

            comment = "--------- Chaotic Line ----------";

            // Chaotic Line opens with two helpers, Snakewestern and LilSnakewestern, before any
            // chaoticLine unit is created.
            CreateUnit("Snakewestern",                  vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("LilSnakewestern",               vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            // The only CreateUnit call in the file with a non-null vanillaBaseOverride. The object
            // is fetched from the "blueprints" category by the key UNIT_WESTERN_DEADEYE and cast
            // directly to UnitBlueprint. A direct cast throws InvalidCastException if the stored
            // object is of another type and yields null if the stored value is null, so changing
            // the key needs a blueprint entry of the right type.
            CreateUnit("Snakeeye",                      vanillaBaseOverride: (UnitBlueprint)SLMALoader.SDic["blueprints"]["UNIT_WESTERN_DEADEYE"], overrideFaction: chaoticLine, icon: Utility.LoadBundleTextureToSprite("icon_snakeeye"));
            CreateUnit("Huntervulture",                 vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Bounty Hunter",                 vanillaBaseOverride: null,                                             overrideFaction: chaoticLine, icon: Utility.LoadBundleTextureToSprite("icon_bountyhunter"));
            CreateUnit("Excavator",                     vanillaBaseOverride: null,                                             overrideFaction: chaoticLine, icon: Utility.LoadBundleTextureToSprite("icon_excavator"));
            CreateUnit("Rumbler",                       vanillaBaseOverride: null,                                             overrideFaction: chaoticLine, icon: Utility.LoadBundleTextureToSprite("icon_rumbler"));
            CreateUnit("Helldraw",                      vanillaBaseOverride: null,                                             overrideFaction: chaoticLine, icon: Utility.LoadBundleTextureToSprite("icon_helldraw"));
            // McDeth is the fourth Chaotic Line helper, placed between Helldraw and Dark Huntsman.
            CreateUnit("McDeth",                        vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Dark Huntsman",                 vanillaBaseOverride: null,                                             overrideFaction: chaoticLine, icon: Utility.LoadBundleTextureToSprite("icon_darkhuntsman"));
            CreateUnit("Maximus",                       vanillaBaseOverride: null,                                             overrideFaction: chaoticLine, icon: Utility.LoadBundleTextureToSprite("icon_maximus"));

            #endregion
            #region Clash Siege

            comment = "--------- Clash Siege ----------";

            // Clash Siege's block has six faction units, and only one helper between them.
            CreateUnit("Venturer",                      vanillaBaseOverride: null,                                             overrideFaction: clashSiege, icon: Utility.LoadBundleTextureToSprite("icon_venturer"));
            CreateUnit("Greathammer",                   vanillaBaseOverride: null,                                             overrideFaction: clashSiege, icon: Utility.LoadBundleTextureToSprite("icon_greathammer"));
            // Mongol Archer goes to Subunits and is created just before Mongolian, the faction
            // unit that follows it.
            CreateUnit("Mongol Archer",                 vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Mongolian",                     vanillaBaseOverride: null,                                             overrideFaction: clashSiege, icon: Utility.LoadBundleTextureToSprite("icon_mongolian"));
            CreateUnit("Mage",                          vanillaBaseOverride: null,                                             overrideFaction: clashSiege, icon: Utility.LoadBundleTextureToSprite("icon_mage"));
            CreateUnit("Guardian",                      vanillaBaseOverride: null,                                             overrideFaction: clashSiege, icon: Utility.LoadBundleTextureToSprite("icon_guardian"));
            CreateUnit("Excalibur",                     vanillaBaseOverride: null,                                             overrideFaction: clashSiege, icon: Utility.LoadBundleTextureToSprite("icon_excalibur"));
            #endregion
            #region Modern Warfare
            comment = "--------- Modern Warfare ----------";

            // Modern Warfare opens with the helper AirhoundPilot, created before Airhound itself.
            CreateUnit("AirhoundPilot",                 vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Airhound",                      vanillaBaseOverride: null,                                             overrideFaction: modernWarfare, icon: Utility.LoadBundleTextureToSprite("icon_airhound"));
            // FrontierSoldiers is the second Modern Warfare helper, placed before Sergeant.
            CreateUnit("FrontierSoldiers",              vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Sergeant",                      vanillaBaseOverride: null,                                             overrideFaction: modernWarfare, icon: Utility.LoadBundleTextureToSprite("icon_sergeant"));
            CreateUnit("Submarine",                     vanillaBaseOverride: null,                                             overrideFaction: modernWarfare, icon: Utility.LoadBundleTextureToSprite("icon_submarine"));
            CreateUnit("F22 Jet",                       vanillaBaseOverride: null,                                             overrideFaction: modernWarfare, icon: Utility.LoadBundleTextureToSprite("icon_f22jet"));

            #endregion
            #region Dystopian
            comment = "--------- Dystopian ----------";

            // Dystopian's block: seven units take the dystopian local, including this first one.
            CreateUnit("Droid",                         vanillaBaseOverride: null,                                             overrideFaction: dystopian, icon: Utility.LoadBundleTextureToSprite("icon_droid"));
            CreateUnit("Cyber Punk",                    vanillaBaseOverride: null,                                             overrideFaction: dystopian, icon: Utility.LoadBundleTextureToSprite("icon_cyberpunk"));
            CreateUnit("Biomaniac",                     vanillaBaseOverride: null,                                             overrideFaction: dystopian, icon: Utility.LoadBundleTextureToSprite("icon_biomaniac"));
            CreateUnit("Avira",                         vanillaBaseOverride: null,                                             overrideFaction: dystopian, icon: Utility.LoadBundleTextureToSprite("icon_avira"));
            // PuppetCorpse1 and PuppetCorpse2 are two separate helper units with numbered names.
            // Both go to Subunits, just above Puppeteer.
            CreateUnit("PuppetCorpse1",                 vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("PuppetCorpse2",                 vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Puppeteer",                     vanillaBaseOverride: null,                                             overrideFaction: dystopian, icon: Utility.LoadBundleTextureToSprite("icon_puppeteer"));
            // DubcoreArtillery_Rider is written with an underscore, while the faction unit after
            // it is "Dubcore Artillery" with a space. The two names are distinct strings, and each
            // is passed to CreateUnit as it stands.
            CreateUnit("DubcoreArtillery_Rider",        vanillaBaseOverride: null,                               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("Dubcore Artillery",             vanillaBaseOverride: null,                                             overrideFaction: dystopian, icon: Utility.LoadBundleTextureToSprite("icon_dubcoreartilerry"));
            CreateUnit("Ionic Tyrant",                  vanillaBaseOverride: null,                                             overrideFaction: dystopian, icon: Utility.LoadBundleTextureToSprite("icon_ionictyrant"));
            #endregion
            #region Experiment
            comment = "--------- Experiment ----------";

            // The single Experiment unit; its faction local is read nowhere else in Init.
            CreateUnit("M0D",                           vanillaBaseOverride: null,                                             overrideFaction: experiment, icon: Utility.LoadBundleTextureToSprite("icon_modd3r"));
            #endregion

            #region Add Secretly Units

            // Marks the units that join existing factions rather than the ones created above. Like
            // every marker, it only overwrites the comment member.
            comment = "--------- Secretly Added Units ----------";

            // These three calls omit vanillaBaseOverride, leaving it at CreateUnit's declared
            // default, and place the unit in an existing faction through overrideFaction. The
            // faction comes from the "factions" category of SLMALoader.SDic by its key, so each
            // key must already be present there when Init runs.
            CreateUnit("Headhunter",             overrideFaction: (Faction)SLMALoader.SDic["factions"]["Medieval"], icon: Utility.LoadBundleTextureToSprite("icon_headhunter"));
            CreateUnit("Eastwood",               overrideFaction: (Faction)SLMALoader.SDic["factions"]["Western"], icon: Utility.LoadBundleTextureToSprite("icon_eastwood"));
            CreateUnit("Marina Seagal",          overrideFaction: (Faction)SLMALoader.SDic["factions"]["Pirate"], icon: Utility.LoadBundleTextureToSprite("icon_marinaseagal"));

            // A second route into an existing faction: CreateUnit runs with neither a faction nor
            // a base override, and its return value goes to AddUnitToFaction. C# evaluates
            // arguments left to right, so the unit is fully created before the "Renaissance"
            // lookup and cast run. If that lookup throws, the unit already exists but was never
            // added.
            AddUnitToFaction(CreateUnit("Sherlock", icon: Utility.LoadBundleTextureToSprite("icon_sherlock")), (Faction)SLMALoader.SDic["factions"]["Renaissance"], 6);
            AddUnitToFaction(CreateUnit("Drunken Master", icon: Utility.LoadBundleTextureToSprite("icon_drunkenmaster")), (Faction)SLMALoader.SDic["factions"]["Farmer"], 6);
            // The integer passed to AddUnitToFaction is 6 for Renaissance, Farmer and Tribal, and
            // 4 for Asia and Halloween. What it selects is decided inside AddUnitToFaction, so a
            // new call here should copy the value used for the matching faction.
            AddUnitToFaction(CreateUnit("Kitsune", icon: Utility.LoadBundleTextureToSprite("icon_kitsune")), (Faction)SLMALoader.SDic["factions"]["Asia"], 4);
            AddUnitToFaction(CreateUnit("Geomancer", icon: Utility.LoadBundleTextureToSprite("icon_geomancer")), (Faction)SLMALoader.SDic["factions"]["Tribal"], 6);
            // Last of the five AddUnitToFaction calls. After it, eight units in all have been
            // placed into existing factions by the two routes in this region.
            AddUnitToFaction(CreateUnit("Hangman", icon: Utility.LoadBundleTextureToSprite("icon_hangman")), (Faction)SLMALoader.SDic["factions"]["Halloween"], 4);

            #endregion

            #region Subunits for Support Units

            comment = "--------- Subunits for Support Units ----------";

            // These two omit vanillaBaseOverride instead of passing null as the earlier helper
            // calls do. They match those calls only if that parameter's declared default is null.
            // Both go to Subunits with the logo sprite.
            CreateUnit("InstantDeadUnit", overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));
            CreateUnit("InvisibleVehicleRider", overrideFaction: (Faction)SLMALoader.SDic["factions"]["Subunits"], icon: Utility.LoadBundleTextureToSprite("expansionary_logo"));

            #endregion

            #endregion

            #region Custom Weapons

            // Section marker for the weapon pool entries.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Custom Weapons";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            // Every AddObject in this region takes a new name, a prototype read from the "weapons"
            // category and cast to GameObject, true, HideFlags.DontSave, the shared logo sprite,
            // an integer and true. DontSave combines DontSaveInEditor, DontSaveInBuild and
            // DontUnloadUnusedAsset, so an object carrying it is not written to a scene and
            // Resources.UnloadUnusedAssets leaves it alone. FlamingSword is the prototype here and
            // for three more weapons below.
            MyPool.AddObject("HunterLongsword", (GameObject)SLMALoader.SDic["weapons"]["FlamingSword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 43543453, true);
            // Leg_WizardStaff is the prototype for this entry and again for Conjuring_Staff. Two
            // pool names can share one source, and the source object is only read, not replaced,
            // by this line.
            MyPool.AddObject("Geomancy_Staff", (GameObject)SLMALoader.SDic["weapons"]["Leg_WizardStaff"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 785634534, true);
            MyPool.AddObject("KitsuneBrush", (GameObject)SLMALoader.SDic["weapons"]["Witch_Staff"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 6433453, true);
            // Fantasy_Wand serves as the prototype three times: here, for Desperate_Prayer and for
            // Mage_Magic_Wand.
            MyPool.AddObject("HangmanEntanglement", (GameObject)SLMALoader.SDic["weapons"]["Fantasy_Wand"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 7563543, true);
            MyPool.AddObject("SherlockFist", (GameObject)SLMALoader.SDic["weapons"]["Leg_Boxer"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 643234342, true);
            MyPool.AddObject("TramplingHammer", (GameObject)SLMALoader.SDic["weapons"]["Halberd"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 532413217, true);
            // Katana is the prototype for this entry and for Backfacing_Katana. The two calls
            // differ only in name and integer.
            MyPool.AddObject("Avira_ChargedPositronLongsword", (GameObject)SLMALoader.SDic["weapons"]["Katana"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 532556311, true);
            MyPool.AddObject("MoonFlower_Rapier", (GameObject)SLMALoader.SDic["weapons"]["Zorro_rapier"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 84525212, true);
            // GiantPunch is used here and again for AvalanchePunch. Both calls take the same
            // category and key, so a missing GiantPunch key would stop Init at this first use.
            MyPool.AddObject("Summon_GroundWretchedPunch", (GameObject)SLMALoader.SDic["weapons"]["GiantPunch"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 471829484, true);
            MyPool.AddObject("Throws_RandomPunch", (GameObject)SLMALoader.SDic["weapons"]["Leg_DarkP_W"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 832682541, true);
            MyPool.AddObject("VengefulSaw", (GameObject)SLMALoader.SDic["weapons"]["Executioner_Axe"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 412341242, true);
            MyPool.AddObject("Goblin_Small_Spear", (GameObject)SLMALoader.SDic["weapons"]["SpearRaptorrider"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 123421323, true);
            // A left and right pair, each from its own prototype: WolverineClaws for the left
            // entry and WolverineClaws_right for the next. Their integers differ only in the last
            // digit.
            MyPool.AddObject("Sharpened_Claws_L", (GameObject)SLMALoader.SDic["weapons"]["WolverineClaws"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 65425321, true);
            MyPool.AddObject("Sharpened_Claws_R", (GameObject)SLMALoader.SDic["weapons"]["WolverineClaws_right"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 65425322, true);
            MyPool.AddObject("SunkenMarinaAnchor", (GameObject)SLMALoader.SDic["weapons"]["Pickaxe"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490802343, true);
            MyPool.AddObject("RustingChainblade", (GameObject)SLMALoader.SDic["weapons"]["Whip"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 123451234, true);
            MyPool.AddObject("RiotMetalShield", (GameObject)SLMALoader.SDic["weapons"]["Ballistic Shield"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 122131231, true);
            // Thrown_CandleFire is the prototype for four entries in this region: this one,
            // SelfHarm_Sacrificer, Dubcore_DJ_Cannon and Throw_AcidDroplet.
            MyPool.AddObject("Scroll_Of_Mapper", (GameObject)SLMALoader.SDic["weapons"]["Thrown_CandleFire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 531232452, true);
            MyPool.AddObject("BioliquivierLiquigun", (GameObject)SLMALoader.SDic["weapons"]["MGL"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490800225, true);
            MyPool.AddObject("Desperate_Prayer", (GameObject)SLMALoader.SDic["weapons"]["Fantasy_Wand"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490800224, true);
            MyPool.AddObject("SelfHarm_Sacrificer", (GameObject)SLMALoader.SDic["weapons"]["Thrown_CandleFire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490800223, true);
            MyPool.AddObject("Mage_Magic_Wand", (GameObject)SLMALoader.SDic["weapons"]["Fantasy_Wand"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490800222, true);
            MyPool.AddObject("Valheimion_Shield", (GameObject)SLMALoader.SDic["weapons"]["CenturionShield"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490800226, true);
            MyPool.AddObject("Aetherial_Thunder_Spear", (GameObject)SLMALoader.SDic["weapons"]["Spear_Cavalry"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490800221, true);
            MyPool.AddObject("Backfacing_Katana", (GameObject)SLMALoader.SDic["weapons"]["Katana"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490800220, true);
            // Throw_Knife is shared by this entry and Homemade_Knife. Cutlery_Knife, a different
            // key, is used for the backward-held variant.
            MyPool.AddObject("Throw_TeleportDagger", (GameObject)SLMALoader.SDic["weapons"]["Throw_Knife"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490800219, true);
            MyPool.AddObject("TrueSoulKingSword", (GameObject)SLMALoader.SDic["weapons"]["FlamingSword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490800218, true);
            MyPool.AddObject("Homemade_BackwardHeld_Knife", (GameObject)SLMALoader.SDic["weapons"]["Cutlery_Knife"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 355651554, true);
            MyPool.AddObject("Homemade_Knife", (GameObject)SLMALoader.SDic["weapons"]["Throw_Knife"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 548894592, true);
            MyPool.AddObject("Homemade_Shotgun", (GameObject)SLMALoader.SDic["weapons"]["Mp-40"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 272711652, true);
            // MinoTaurGrab is the prototype three times: PuppetController, TheGoldenTouch and
            // Foul_Punch.
            MyPool.AddObject("PuppetController", (GameObject)SLMALoader.SDic["weapons"]["MinoTaurGrab"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 272711657, true);
            MyPool.AddObject("DarkFist_Seek", (GameObject)SLMALoader.SDic["weapons"]["Leg_SuperP_W"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 807359952, true);
            MyPool.AddObject("Throw_GrapplingHook", (GameObject)SLMALoader.SDic["weapons"]["Thrown_Bomb"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 543670212, true);
            // Leg_Boxer is reused here after SherlockFist earlier in the region.
            MyPool.AddObject("BearTrap_Chomper", (GameObject)SLMALoader.SDic["weapons"]["Leg_Boxer"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 452307716, true);
            MyPool.AddObject("Ion_ForceShield", (GameObject)SLMALoader.SDic["weapons"]["RiotShield"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 895604932, true);
            MyPool.AddObject("Ion_Lancegun", (GameObject)SLMALoader.SDic["weapons"]["HarpoonGun"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 444878129, true);
            MyPool.AddObject("Metal_Punk_Bat", (GameObject)SLMALoader.SDic["weapons"]["Baseball_Bat_02"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 542957162, true);
            MyPool.AddObject("BigIceFlail", (GameObject)SLMALoader.SDic["weapons"]["Flail_Large"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 646603676, true);
            MyPool.AddObject("Rukyrion_Sword", (GameObject)SLMALoader.SDic["weapons"]["TrainingSword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 591614194, true);
            MyPool.AddObject("Stone_Khopesh", (GameObject)SLMALoader.SDic["weapons"]["Khopesh"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 358557846, true);
            MyPool.AddObject("Torches", (GameObject)SLMALoader.SDic["weapons"]["BombOnAStick"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 540454205, true);
            // DrunkenPunches_Left and DrunkenPunches_Right come from two different prototypes,
            // Leg_SuperBoxer_W and Leg_SuperBoxer_W_R. So, unlike reused single sources, changing
            // one side's key leaves the other side untouched.
            MyPool.AddObject("DrunkenPunches_Left", (GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 269860543, true);
            MyPool.AddObject("DrunkenPunches_Right", (GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W_R"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 519068254, true);
            MyPool.AddObject("SnipingGun_EagleEye", (GameObject)SLMALoader.SDic["weapons"]["Mg-42"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 890258454, true);
            // Shovel is the prototype here and for Excavation_Shovel.
            MyPool.AddObject("Gravedigger_Shovel", (GameObject)SLMALoader.SDic["weapons"]["Shovel"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 451975448, true);
            MyPool.AddObject("Conjuring_Staff", (GameObject)SLMALoader.SDic["weapons"]["Leg_WizardStaff"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 493353346, true);
            MyPool.AddObject("VulcanicSword", (GameObject)SLMALoader.SDic["weapons"]["Darkkingsword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 710720824, true);
            MyPool.AddObject("ScytheOfReaping", (GameObject)SLMALoader.SDic["weapons"]["Scythe"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 894330958, true);
            MyPool.AddObject("Sword_Mordul_Summoner", (GameObject)SLMALoader.SDic["weapons"]["MagicMissile"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 859302431, true);
            MyPool.AddObject("Sword_Mordul", (GameObject)SLMALoader.SDic["weapons"]["Swift Sword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 200808912, true);
            // Sword_Squire is used for ClosedFist and again for Sword_PureSilver. Barbarian Sword
            // is likewise shared by Sword_Excalibur and Guardian_Sword.
            MyPool.AddObject("ClosedFist", (GameObject)SLMALoader.SDic["weapons"]["Sword_Squire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 241992868, true);
            MyPool.AddObject("Sword_Excalibur", (GameObject)SLMALoader.SDic["weapons"]["Barbarian Sword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 532833620, true);
            MyPool.AddObject("LaneClearerMachineGun", (GameObject)SLMALoader.SDic["weapons"]["Minigun"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 721658164, true);
            MyPool.AddObject("Dubcore_DJ_Cannon", (GameObject)SLMALoader.SDic["weapons"]["Thrown_CandleFire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 226781861, true);
            MyPool.AddObject("Snake_Winchester", (GameObject)SLMALoader.SDic["weapons"]["Winchester"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 148275964, true);
            MyPool.AddObject("BloodlettingBlade", (GameObject)SLMALoader.SDic["weapons"]["FlamingSword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 881821868, true);
            MyPool.AddObject("TheGoldenTouch", (GameObject)SLMALoader.SDic["weapons"]["MinoTaurGrab"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 376573688, true);
            MyPool.AddObject("ChantHeartFist", (GameObject)SLMALoader.SDic["weapons"]["Banjo"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 725273790, true);
            MyPool.AddObject("PeacemakerColt", (GameObject)SLMALoader.SDic["weapons"]["Quickdraw_Revolver_AgainstHip"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 736941309, true);
            MyPool.AddObject("AvalanchePunch", (GameObject)SLMALoader.SDic["weapons"]["GiantPunch"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 471829004, true);
            MyPool.AddObject("ForgedGiant_Handlock", (GameObject)SLMALoader.SDic["weapons"]["Handlock"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 572710785, true);
            MyPool.AddObject("Guardian_Shield", (GameObject)SLMALoader.SDic["weapons"]["KnightShieldNew"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 594737098, true);
            MyPool.AddObject("Guardian_Sword", (GameObject)SLMALoader.SDic["weapons"]["Barbarian Sword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 177699802, true);
            // KnightShieldNew is the prototype for both PhantomRiderShield and Guardian_Shield,
            // just above.
            MyPool.AddObject("PhantomRiderShield", (GameObject)SLMALoader.SDic["weapons"]["KnightShieldNew"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 123329919, true);
            MyPool.AddObject("DarkDoubleSword", (GameObject)SLMALoader.SDic["weapons"]["DoubleSword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 437714921, true);
            MyPool.AddObject("Rogue_Knife", (GameObject)SLMALoader.SDic["weapons"]["Butchering_Knife"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 285567525, true);
            MyPool.AddObject("Bug_Spawner", (GameObject)SLMALoader.SDic["weapons"]["CheerStaff"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 880957670, true);
            MyPool.AddObject("Throw_AcidDroplet", (GameObject)SLMALoader.SDic["weapons"]["Thrown_CandleFire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 411142971, true);
            // Bow is the prototype for FruitBow and for Poison_Longbow.
            MyPool.AddObject("FruitBow", (GameObject)SLMALoader.SDic["weapons"]["Bow"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 582754103, true);
            MyPool.AddObject("Sword_PureSilver", (GameObject)SLMALoader.SDic["weapons"]["Sword_Squire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 444071776, true);
            MyPool.AddObject("Sword_Keris", (GameObject)SLMALoader.SDic["weapons"]["Quan"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 720995111, true);
            MyPool.AddObject("FlammerstSword", (GameObject)SLMALoader.SDic["weapons"]["FlamingSword"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 142560196, true);
            // PriestStaff is used for Fishingrod and again for Tree_Grower.
            MyPool.AddObject("Fishingrod", (GameObject)SLMALoader.SDic["weapons"]["PriestStaff"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 295296385, true);
            MyPool.AddObject("Throw_BrewedElementalPotion", (GameObject)SLMALoader.SDic["weapons"]["Throw_Potion"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 408389666, true);
            MyPool.AddObject("Foul_Punch", (GameObject)SLMALoader.SDic["weapons"]["MinoTaurGrab"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 513737919, true);
            MyPool.AddObject("Excavation_Shovel", (GameObject)SLMALoader.SDic["weapons"]["Shovel"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 253460803, true);
            MyPool.AddObject("Hellish_Revolver", (GameObject)SLMALoader.SDic["weapons"]["Revolver_Python"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 752661716, true);
            MyPool.AddObject("Poison_Longbow", (GameObject)SLMALoader.SDic["weapons"]["Bow"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 805521825, true);
            MyPool.AddObject("RunCommand_Seamless", (GameObject)SLMALoader.SDic["weapons"]["Leg_Flag_Run"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 476437022, true);
            MyPool.AddObject("HeavyGiantBombShooter", (GameObject)SLMALoader.SDic["weapons"]["Blunderbuss"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 684591230, true);
            MyPool.AddObject("Tree_Grower", (GameObject)SLMALoader.SDic["weapons"]["PriestStaff"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 625809352, true);
            // Last weapon entry. Its prototype key Thrown_Spear is distinct from the P_Spear
            // projectile key used for the matching P_HermitStick projectile below.
            MyPool.AddObject("Throw_HermitStick", (GameObject)SLMALoader.SDic["weapons"]["Thrown_Spear"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 89391868, true);

            #endregion

            #region Custom Projectiles

            // Section marker for the projectile pool entries.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Custom Projectiles";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            // Same argument layout as the weapons, but the prototype comes from the "projectiles"
            // category. Every projectile call passes true, DontSave, the logo sprite, a nonzero
            // integer and true.
            MyPool.AddObject("P_ClusterRockets", (GameObject)SLMALoader.SDic["projectiles"]["P_Firework"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 643543523, true);
            // P_Knockback is the prototype for three projectiles: this one, P_InkBubble and
            // P_GaiaSpirit.
            MyPool.AddObject("P_GeomancerGrab", (GameObject)SLMALoader.SDic["projectiles"]["P_Knockback"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 532324324, true);
            MyPool.AddObject("P_InkBubble", (GameObject)SLMALoader.SDic["projectiles"]["P_Knockback"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 643563453, true);
            MyPool.AddObject("P_Entanglement", (GameObject)SLMALoader.SDic["projectiles"]["P_Knife"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 561326586, true);
            // P_Spear is used here and for P_HermitStick at the end of the region.
            MyPool.AddObject("P_SeveredPunches", (GameObject)SLMALoader.SDic["projectiles"]["P_Spear"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 998931373, true);
            MyPool.AddObject("P_BionicSprays", (GameObject)SLMALoader.SDic["projectiles"]["p_Necromancer_skull"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 617861231, true);
            // P_SoulThrow and P_BloodDrop share the P_FireBall prototype. In this method the two
            // calls differ only in name and integer.
            MyPool.AddObject("P_SoulThrow", (GameObject)SLMALoader.SDic["projectiles"]["P_FireBall"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 561786423, true); // Bluecolor
            MyPool.AddObject("P_Prayesth", (GameObject)SLMALoader.SDic["projectiles"]["P_Knife"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 561786586, true);
            MyPool.AddObject("P_BloodDrop", (GameObject)SLMALoader.SDic["projectiles"]["P_FireBall"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 561786587, true); // Redcolor
            // P_Musket is the prototype for P_KineticRay and P_Ionized_Plasma.
            MyPool.AddObject("P_KineticRay", (GameObject)SLMALoader.SDic["projectiles"]["P_Musket"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 561786589, true);
            MyPool.AddObject("P_TeleportDagger", (GameObject)SLMALoader.SDic["projectiles"]["P_Knife"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 561786588, true);
            // P_Knife is the prototype for four projectiles: P_Entanglement, P_Prayesth,
            // P_TeleportDagger and this one.
            MyPool.AddObject("P_Homemade_Knife", (GameObject)SLMALoader.SDic["projectiles"]["P_Knife"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 238242745, true);
            // P_Harpoon is shared by P_GrappleHook and P_FishingHook.
            MyPool.AddObject("P_GrappleHook", (GameObject)SLMALoader.SDic["projectiles"]["P_Harpoon"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 779519556, true);
            // Fetched from the "projectiles" category even though the key uses the E_ prefix seen
            // in the effects and explosions keys. It is the category string, not the key prefix,
            // that picks which inner dictionary is read.
            MyPool.AddObject("P_Ionized_Flames", (GameObject)SLMALoader.SDic["projectiles"]["E_FireRay_Blue"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 768355245, true);
            MyPool.AddObject("P_Ionized_Plasma", (GameObject)SLMALoader.SDic["projectiles"]["P_Musket"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 261302193, true);
            // P_Winchester is the prototype four times: P_SniperBullet, P_BulletFarmer,
            // P_SingleSoldierBullet and P_Hellfox_Bullet.
            MyPool.AddObject("P_SniperBullet", (GameObject)SLMALoader.SDic["projectiles"]["P_Winchester"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 746138588, true);
            MyPool.AddObject("P_WildSnake", (GameObject)SLMALoader.SDic["projectiles"]["P_Snake"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 870905369, true);
            MyPool.AddObject("P_GaiaSpirit", (GameObject)SLMALoader.SDic["projectiles"]["P_Knockback"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 652314690, true);
            MyPool.AddObject("P_BulletFarmer", (GameObject)SLMALoader.SDic["projectiles"]["P_Winchester"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 813777079, true);
            MyPool.AddObject("P_SongOfVictory", (GameObject)SLMALoader.SDic["projectiles"]["P_Zeus"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 785390213, true);
            MyPool.AddObject("P_SingleSoldierBullet", (GameObject)SLMALoader.SDic["projectiles"]["P_Winchester"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 158921162, true);
            MyPool.AddObject("P_GiantSoulSwordcast", (GameObject)SLMALoader.SDic["projectiles"]["E_Swordcastspell"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 525776294, true);
            MyPool.AddObject("P_ElvenBouncyFruit", (GameObject)SLMALoader.SDic["projectiles"]["P_Apple"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 688682186, true);
            MyPool.AddObject("P_AcidDroplet", (GameObject)SLMALoader.SDic["projectiles"]["p_CandleFire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 978462579, true);
            MyPool.AddObject("P_RumblingBomb", (GameObject)SLMALoader.SDic["projectiles"]["P_Bomb"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 985391447, true);
            MyPool.AddObject("P_BrewedElementalPotion", (GameObject)SLMALoader.SDic["projectiles"]["P_Potion"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 235335075, true);
            MyPool.AddObject("P_FishingHook", (GameObject)SLMALoader.SDic["projectiles"]["P_Harpoon"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 734688861, true);
            MyPool.AddObject("P_Hellfox_Bullet", (GameObject)SLMALoader.SDic["projectiles"]["P_Winchester"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 796455339, true);
            MyPool.AddObject("P_VitalPoison_Arrow", (GameObject)SLMALoader.SDic["projectiles"]["P_Bow"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 553039698, true);
            // Last projectile. The integer here has fewer digits than most others in the file; it
            // is passed as written, like the rest.
            MyPool.AddObject("P_HermitStick", (GameObject)SLMALoader.SDic["projectiles"]["P_Spear"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 12648217, true);

            #endregion

            #region Custom Clothing

            // Section marker for the clothing pool entries.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Custom Clothing";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            /* Medieval: Headhunter */

            MyPool.AddObject("Headhunter_Swordguard", (GameObject)SLMALoader.SDic["clothes"]["raptorrider_necklace001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 535433534, true);
            // Headhunter_Chestplate uses the same raptorrider_necklace001 prototype as
            // Headhunter_Swordguard just above it. The remaining Headhunter pieces each use a
            // different clothes key.
            MyPool.AddObject("Headhunter_Chestplate", (GameObject)SLMALoader.SDic["clothes"]["raptorrider_necklace001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 523423432, true);
            MyPool.AddObject("Headhunter_Belt", (GameObject)SLMALoader.SDic["clothes"]["Asia_Belt004"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 53243432, true);
            MyPool.AddObject("Headhunter_Shoulder", (GameObject)SLMALoader.SDic["clothes"]["Ancient_ShoulderPad001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 54354345, true);
            MyPool.AddObject("Headhunter_Gloves", (GameObject)SLMALoader.SDic["clothes"]["good_gauntlet_glove001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 64354353, true);
            // Misc_Mask001 is the prototype here and again for Kitsune_Mask, Avira_Helmet and
            // Gallant_Helmet, four entries in all.
            MyPool.AddObject("Headhunter_Helmet", (GameObject)SLMALoader.SDic["clothes"]["Misc_Mask001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 54352342, true);

            /* Asia: Kitsune */

            MyPool.AddObject("Kitsune_Mask", (GameObject)SLMALoader.SDic["clothes"]["Misc_Mask001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 65132121, true);
            // The second Kitsune entry; the mask above it uses its own prototype.
            MyPool.AddObject("Kitsune_Skirt", (GameObject)SLMALoader.SDic["clothes"]["evil_stormwizard_skirt001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 421311234, true);

            // Seven entries in a row, from Heart_Eyes to Evicted_Eyes, all use
            // SpawnEyes_DarkPeasant as the prototype. They differ only in name and integer.
            MyPool.AddObject("Heart_Eyes", (GameObject)SLMALoader.SDic["clothes"]["SpawnEyes_DarkPeasant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 93827892, true);
            MyPool.AddObject("Vengeful_Eyes", (GameObject)SLMALoader.SDic["clothes"]["SpawnEyes_DarkPeasant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 12454217, true);
            MyPool.AddObject("Dead_Eyes", (GameObject)SLMALoader.SDic["clothes"]["SpawnEyes_DarkPeasant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 833254217, true);
            MyPool.AddObject("Maximus_Eyes", (GameObject)SLMALoader.SDic["clothes"]["SpawnEyes_DarkPeasant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 236243032, true);
            MyPool.AddObject("Sherlock_Eyes", (GameObject)SLMALoader.SDic["clothes"]["SpawnEyes_DarkPeasant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 523423412, true);
            MyPool.AddObject("Angry_Eyes", (GameObject)SLMALoader.SDic["clothes"]["SpawnEyes_DarkPeasant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 441234512, true);
            MyPool.AddObject("Evicted_Eyes", (GameObject)SLMALoader.SDic["clothes"]["SpawnEyes_DarkPeasant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 643512123, true);

            // Avira_Shoulder uses Ancient_ShoulderPad001, the same key as Headhunter_Shoulder.
            MyPool.AddObject("Avira_Helmet", (GameObject)SLMALoader.SDic["clothes"]["Misc_Mask001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 605284342, true);
            MyPool.AddObject("Avira_Shoulder", (GameObject)SLMALoader.SDic["clothes"]["Ancient_ShoulderPad001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 605284343, true);

            // Wendigo_Head is the only entry built from Tribal_Helmet003.
            MyPool.AddObject("Wendigo_Head", (GameObject)SLMALoader.SDic["clothes"]["Tribal_Helmet003"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 123412325, true);

            MyPool.AddObject("Gallant_Helmet", (GameObject)SLMALoader.SDic["clothes"]["Misc_Mask001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 651321341, true);

            // The three Forst pieces each use a different prototype: a helmet, a cleric legguard
            // and a wrist piece.
            MyPool.AddObject("Forst_Helmet", (GameObject)SLMALoader.SDic["clothes"]["Viking_Helmet008"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 605284819, true);
            MyPool.AddObject("Forst_Legguard", (GameObject)SLMALoader.SDic["clothes"]["Cp_good_cleric_legguards001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 605284818, true);
            MyPool.AddObject("Forst_Wrist", (GameObject)SLMALoader.SDic["clothes"]["Viking_Wrist002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 605284817, true);

            // PuppeterShirt and PuppetConnectRotater come from unrelated clothes keys,
            // Ottoman_Torso002 and Tribal_Braclet001.
            MyPool.AddObject("PuppeterShirt", (GameObject)SLMALoader.SDic["clothes"]["Ottoman_Torso002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 280504343, true);
            MyPool.AddObject("PuppetConnectRotater", (GameObject)SLMALoader.SDic["clothes"]["Tribal_Braclet001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 605284816, true);

            MyPool.AddObject("ChompingBearTrap", (GameObject)SLMALoader.SDic["clothes"]["BearTrapHat001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 776801543, true);

            // The two Ionic pieces take AstronautHelmet001 and Viking_Belt002 as prototypes.
            MyPool.AddObject("Ionic_Helmet", (GameObject)SLMALoader.SDic["clothes"]["AstronautHelmet001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 344672620, true);
            MyPool.AddObject("Ionic_Belt", (GameObject)SLMALoader.SDic["clothes"]["Viking_Belt002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 204598844, true);


            // The three Punks pieces each come from a different key: Goggles001, FootballChestGear
            // and asia_hwacha_shoes001.
            MyPool.AddObject("Punks_Googles", (GameObject)SLMALoader.SDic["clothes"]["Goggles001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 167294521, true);
            MyPool.AddObject("Punks_Chestgear", (GameObject)SLMALoader.SDic["clothes"]["FootballChestGear"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 682562998, true);
            MyPool.AddObject("Punks_Shoes", (GameObject)SLMALoader.SDic["clothes"]["asia_hwacha_shoes001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 752841889, true);

            MyPool.AddObject("EarlHelmet", (GameObject)SLMALoader.SDic["clothes"]["Viking_Helmet010"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 899644714, true);
            MyPool.AddObject("HellglowFedora", (GameObject)SLMALoader.SDic["clothes"]["legacy_poacher_hat001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 292842897, true);
            // BoatStuckGlace and GlacierStuckGlace share western_ammobelt001. Their integers
            // differ by one.
            MyPool.AddObject("BoatStuckGlace", (GameObject)SLMALoader.SDic["clothes"]["western_ammobelt001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 419133722, true);
            MyPool.AddObject("GlacierStuckGlace", (GameObject)SLMALoader.SDic["clothes"]["western_ammobelt001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 419133723, true);

            // Crusader_Knight_Helmet is the prototype four times: the three Excalibur cover
            // entries and KnightHelmetCover.
            MyPool.AddObject("Excalibur_HelmetCoverTop", (GameObject)SLMALoader.SDic["clothes"]["Crusader_Knight_Helmet"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 891947938, true);
            MyPool.AddObject("Excalibur_HelmetCoverDown", (GameObject)SLMALoader.SDic["clothes"]["Crusader_Knight_Helmet"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 683936069, true);
            MyPool.AddObject("Excalibur_HelmetCoverUp", (GameObject)SLMALoader.SDic["clothes"]["Crusader_Knight_Helmet"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 599459317, true);
            MyPool.AddObject("CanopyHat", (GameObject)SLMALoader.SDic["clothes"]["ScarecrowHat"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 947843781, true);

            MyPool.AddObject("Vulcanic_Chain", (GameObject)SLMALoader.SDic["clothes"]["spooky_banshee_chains001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 811869644, true);

            MyPool.AddObject("KnightHelmetCover", (GameObject)SLMALoader.SDic["clothes"]["Crusader_Knight_Helmet"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 759074212, true);



            /* Dark Age: Undertaker */

            MyPool.AddObject("Cigarette", (GameObject)SLMALoader.SDic["clothes"]["halloween_candle_head001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 467071960, true);
            // Blackbeard_Fire is the prototype here, for SpookyEyeFire and for
            // Behemoth_FlammeNoire. The Cigarette entry above uses halloween_candle_head001.
            MyPool.AddObject("CigFire", (GameObject)SLMALoader.SDic["clothes"]["Blackbeard_Fire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 146910436, true);
            MyPool.AddObject("SpookyEyeFire", (GameObject)SLMALoader.SDic["clothes"]["Blackbeard_Fire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 608109939, true);

            // Backing_Bombs is the only entry built from pirate_Queen_bombbelt001.
            MyPool.AddObject("Backing_Bombs", (GameObject)SLMALoader.SDic["clothes"]["pirate_Queen_bombbelt001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 569365349, true);

            /* Dark Age: Brewer */

            MyPool.AddObject("Brewer_WitchHat", (GameObject)SLMALoader.SDic["clothes"]["Farmer_Hat002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 756020167, true);

            // Wayang_FaceMask takes misc_mask_004, a different key from the Misc_Mask001 used for
            // the other masks.
            MyPool.AddObject("Wayang_FaceMask", (GameObject)SLMALoader.SDic["clothes"]["misc_mask_004"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 365824939, true);

            // The first clothing entry to pass 0 and false as its last two arguments; every
            // earlier clothing entry passes a nonzero integer and true. The two Behemoth horns
            // after it switch back to nonzero and true.
            MyPool.AddObject("Behemoth_FlammeNoire", (GameObject)SLMALoader.SDic["clothes"]["Blackbeard_Fire"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("Behemoth_Horn1", (GameObject)SLMALoader.SDic["clothes"]["Horn001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 602041220, true);
            MyPool.AddObject("Behemoth_Horn2", (GameObject)SLMALoader.SDic["clothes"]["Misc_Devilhorns"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 258052552, true);

            // From here to the end of the clothing region every entry passes 0 and false.
            // StatueTeam1 to StatueTeam4 each use a different clothes key.
            MyPool.AddObject("StatueTeam1", (GameObject)SLMALoader.SDic["clothes"]["Renaissance_Cloth"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("StatueTeam2", (GameObject)SLMALoader.SDic["clothes"]["Asia_ShoulderPad002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("StatueTeam3", (GameObject)SLMALoader.SDic["clothes"]["Asia_Scarf001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("StatueTeam4", (GameObject)SLMALoader.SDic["clothes"]["Asia_Belt003"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);

            // StatueCloth1 to StatueCloth5 also each take a separate prototype, from a wrist guard
            // to farmer pants.
            MyPool.AddObject("StatueCloth1", (GameObject)SLMALoader.SDic["clothes"]["Ancient_WristGuard002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("StatueCloth2", (GameObject)SLMALoader.SDic["clothes"]["legacy_pharao_shoes001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("StatueCloth3", (GameObject)SLMALoader.SDic["clothes"]["Crusader_KneeArmor001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("StatueCloth4", (GameObject)SLMALoader.SDic["clothes"]["Durag001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("StatueCloth5", (GameObject)SLMALoader.SDic["clothes"]["Farmer_Pants002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);

            // Head_Moss1 to Head_Moss3 share TribalHair002, and the three GOLEM_MUSHROOM entries
            // below share spooky_witch_headmushrooms001. The numbered names are the only
            // difference between the entries of each set.
            MyPool.AddObject("Head_Moss1", (GameObject)SLMALoader.SDic["clothes"]["TribalHair002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("Head_Moss2", (GameObject)SLMALoader.SDic["clothes"]["TribalHair002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("Head_Moss3", (GameObject)SLMALoader.SDic["clothes"]["TribalHair002"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("GOLEM_MUSHROOM_1", (GameObject)SLMALoader.SDic["clothes"]["spooky_witch_headmushrooms001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("GOLEM_MUSHROOM_2", (GameObject)SLMALoader.SDic["clothes"]["spooky_witch_headmushrooms001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("GOLEM_MUSHROOM_3", (GameObject)SLMALoader.SDic["clothes"]["spooky_witch_headmushrooms001"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);

            // SnakeWestAmmo1 to SnakeWestAmmo3 all use Ancient_Quiver_Snake and close the clothing
            // region.
            MyPool.AddObject("SnakeWestAmmo1", (GameObject)SLMALoader.SDic["clothes"]["Ancient_Quiver_Snake"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("SnakeWestAmmo2", (GameObject)SLMALoader.SDic["clothes"]["Ancient_Quiver_Snake"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            MyPool.AddObject("SnakeWestAmmo3", (GameObject)SLMALoader.SDic["clothes"]["Ancient_Quiver_Snake"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, false);
            #endregion

            #region Custom Abilities

            // Section marker for the move pool entries.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Custom Abilities";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            // Moves come from the "moves" category. CrowWings is the prototype fifteen times: the
            // two AbsoluteEclipse wings, the twelve Conqueror wings and Move_Vulture_Wings.
            MyPool.AddObject("Move_AbsoluteEclipseWing1", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 53243424, true);
            MyPool.AddObject("Move_AbsoluteEclipseWing2", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 65465752, true);
            // Head_up is the most reused move prototype, used for thirteen entries between here
            // and Move_RecycleGuns.
            MyPool.AddObject("Move_AbsoluteEclipseTransformation", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 43535435, true);
            MyPool.AddObject("Move_Heaven_or_Hell", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 53423432, true);
            MyPool.AddObject("Move_Hunter_Mark", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 65465465, true);
            // Fog is the prototype for seven moves: CloudyWeather, WildWestFog,
            // ElderEntityAuraFog, FreezingFog, Fiery_Fog, AbyssFog and Ash_Fog.
            MyPool.AddObject("Move_CloudyWeather", (GameObject)SLMALoader.SDic["moves"]["Fog"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 643546435, true);
            MyPool.AddObject("Move_Water_Affinity", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 64354354, true);
            MyPool.AddObject("Move_OnVehicleDeathParachute", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 6435432, true);
            // Mechanic_Tank is the prototype for fifteen moves, including the ten
            // ForgottenSoulLeak entries.
            MyPool.AddObject("Move_Ground_Shield", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 6435345, true);
            MyPool.AddObject("Move_HangedBody", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 6435123, true);
            MyPool.AddObject("Move_HomeRun", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 5322432, true);
            MyPool.AddObject("Move_ForstThunderEmerges", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 6435312, true);
            MyPool.AddObject("Move_TimePass", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 324323423, true);
            MyPool.AddObject("Move_TankHitBuff", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 531234323, true);
            MyPool.AddObject("Move_ComboSlash", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 531235323, true);
            // SwordArtParry_Piratequeen and, further down, SwordArtParry are two different keys,
            // used by two different parry entries.
            MyPool.AddObject("Move_HandCombatParry", (GameObject)SLMALoader.SDic["moves"]["SwordArtParry_Piratequeen"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 531232454, true);
            MyPool.AddObject("Move_CallSoldier", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 531232453, true);
            MyPool.AddObject("Move_RecycleGuns", (GameObject)SLMALoader.SDic["moves"]["Head_up"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 865643242, true);
            // Small_Hover is shared by Move_Parachute and Move_KeepStanding.
            MyPool.AddObject("Move_Parachute", (GameObject)SLMALoader.SDic["moves"]["Small_Hover"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 985675034, true);
            MyPool.AddObject("Move_GroundPunch", (GameObject)SLMALoader.SDic["moves"]["Move_Thor_Lightning"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 141255214, true);
            MyPool.AddObject("Move_DarkCape", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 708683213, true);
            MyPool.AddObject("Move_WhirlpoolSummon", (GameObject)SLMALoader.SDic["moves"]["Move_RedJade_Tornado"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 12341322, true);
            MyPool.AddObject("Move_CoffinFollows", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 470868411, true);
            MyPool.AddObject("Move_Forstenad_Wings", (GameObject)SLMALoader.SDic["moves"]["Wings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 211296123, true);
            MyPool.AddObject("Move_Barrel_Hermit", (GameObject)SLMALoader.SDic["moves"]["Hay"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 737567205, true);
            MyPool.AddObject("Move_ProtectiveHolyShield", (GameObject)SLMALoader.SDic["moves"]["Move_Shockwave"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 737567204, true);
            MyPool.AddObject("Move_HeadPumpkin_Follow", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 470868430, true);
            // Move_Fear_Giant is the prototype for six moves: FearHordes, Indicate_TotemInRange,
            // VoidOfSoul, LameDeFlamme, ConflictingSpace and TempEnemy.
            MyPool.AddObject("Move_FearHordes", (GameObject)SLMALoader.SDic["moves"]["Move_Fear_Giant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 585927101, true);
            // Move_Spawn_witches is used here and for Move_HelpingHands.
            MyPool.AddObject("Move_SpawnPhantomHorseHordes", (GameObject)SLMALoader.SDic["moves"]["Move_Spawn_witches"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 309579872, true);
            MyPool.AddObject("Move_SoulsForging", (GameObject)SLMALoader.SDic["moves"]["Move_DarkkingTransform"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 753441548, true);
            MyPool.AddObject("Move_HighHover", (GameObject)SLMALoader.SDic["moves"]["Hover"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 618954850, true);
            MyPool.AddObject("Move_Indicate_TotemInRange", (GameObject)SLMALoader.SDic["moves"]["Move_Fear_Giant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 874831338, true);
            MyPool.AddObject("Move_HelpingHands", (GameObject)SLMALoader.SDic["moves"]["Move_Spawn_witches"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 604792564, true);
            MyPool.AddObject("Move_VoidOfSoul", (GameObject)SLMALoader.SDic["moves"]["Move_Fear_Giant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 872209826, true);
            MyPool.AddObject("Move_LameDeFlamme", (GameObject)SLMALoader.SDic["moves"]["Move_Fear_Giant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 585927100, true);
            MyPool.AddObject("Move_WildWestFog", (GameObject)SLMALoader.SDic["moves"]["Fog"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 601755368, true);
            MyPool.AddObject("Move_IonGround", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 151689146, true);
            // Block_Samuraigiant is the prototype for Move_Bubble_Ionic and Move_Block_Energetic.
            // The same key is read again, through a component, by the last entry in Init.
            MyPool.AddObject("Move_Bubble_Ionic", (GameObject)SLMALoader.SDic["moves"]["Block_Samuraigiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 765564011, true);
            MyPool.AddObject("Move_Parry_Punk", (GameObject)SLMALoader.SDic["moves"]["SwordArtParry"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 787208712, true);
            MyPool.AddObject("Move_Block_Energetic", (GameObject)SLMALoader.SDic["moves"]["Block_Samuraigiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 802106482, true);
            MyPool.AddObject("Move_Extra_Charge", (GameObject)SLMALoader.SDic["moves"]["SpinSlashKhopesh"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 127864827, true);
            MyPool.AddObject("Move_IntimidationEarl", (GameObject)SLMALoader.SDic["moves"]["Move_Pharaoh"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 186947973, true);
            MyPool.AddObject("Move_ElderEntityAuraFog", (GameObject)SLMALoader.SDic["moves"]["Fog"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 481737829, true);
            MyPool.AddObject("Move_SkyStrike", (GameObject)SLMALoader.SDic["moves"]["Move_Thor_Lightning"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 693837848, true);
            MyPool.AddObject("Move_EnergyOverdrive", (GameObject)SLMALoader.SDic["moves"]["Move_Vlad_Stakes"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 392245142, true);
            MyPool.AddObject("Move_CondensedEnergy", (GameObject)SLMALoader.SDic["moves"]["GiantFootStomp"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 807130178, true);
            // Twelve Conqueror wing entries, numbered 1 to 12, all from CrowWings. Each has its
            // own integer; adding a thirteenth means another call with a new name.
            MyPool.AddObject("Move_ConquerorWing1", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 211296928, true);
            MyPool.AddObject("Move_ConquerorWing2", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 156189841, true);
            MyPool.AddObject("Move_ConquerorWing3", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 804937406, true);
            MyPool.AddObject("Move_ConquerorWing4", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 133031383, true);
            MyPool.AddObject("Move_ConquerorWing5", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 948745796, true);
            MyPool.AddObject("Move_ConquerorWing6", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 642122763, true);
            MyPool.AddObject("Move_ConquerorWing7", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 492817344, true);
            MyPool.AddObject("Move_ConquerorWing8", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 776110457, true);
            MyPool.AddObject("Move_ConquerorWing9", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 609040597, true);
            MyPool.AddObject("Move_ConquerorWing10", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 540082069, true);
            MyPool.AddObject("Move_ConquerorWing11", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 633463529, true);
            MyPool.AddObject("Move_ConquerorWing12", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 376237449, true);
            MyPool.AddObject("Move_KeepStanding", (GameObject)SLMALoader.SDic["moves"]["Small_Hover"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 985675410, true);
            // Move_Jarl_Enrage is shared by Move_Haste and Move_DrunkAndDrunk.
            MyPool.AddObject("Move_Haste", (GameObject)SLMALoader.SDic["moves"]["Move_Jarl_Enrage"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 688037105, true);
            MyPool.AddObject("Move_FreezingFog", (GameObject)SLMALoader.SDic["moves"]["Fog"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 249436642, true);
            MyPool.AddObject("Move_MagmaticDash", (GameObject)SLMALoader.SDic["moves"]["DragonPunch"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 132134958, true);
            MyPool.AddObject("Move_DrunkAndDrunk", (GameObject)SLMALoader.SDic["moves"]["Move_Jarl_Enrage"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 982305451, true);
            MyPool.AddObject("Move_SpinDodgeDrunk",  (GameObject)SLMALoader.SDic["moves"]["Jester_Dodge"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 727936701, true);
            MyPool.AddObject("Move_KickDrunk", (GameObject)SLMALoader.SDic["moves"]["Kick"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 573462335, true);
            MyPool.AddObject("Move_SniperLayDown", (GameObject)SLMALoader.SDic["moves"]["Lay_Down"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 678421749, true);

            MyPool.AddObject("Move_Vulture_Wings", (GameObject)SLMALoader.SDic["moves"]["CrowWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 792490311, true);
            // VampBatWings is used for two entries, GraveWings and GraveWingsDigger.
            MyPool.AddObject("Move_GraveWings", (GameObject)SLMALoader.SDic["moves"]["VampBatWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 985962457, true);
            MyPool.AddObject("Move_GraveWingsDigger", (GameObject)SLMALoader.SDic["moves"]["VampBatWings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 671494048, true);
            // Three transformation moves share Move_BatTransformation: TransformToDigger,
            // TransformToSkeleton and TransformToGraveBat.
            MyPool.AddObject("Move_TransformToDigger", (GameObject)SLMALoader.SDic["moves"]["Move_BatTransformation"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 616106238, true);
            MyPool.AddObject("Move_TransformToSkeleton", (GameObject)SLMALoader.SDic["moves"]["Move_BatTransformation"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 813462553, true);
            MyPool.AddObject("Move_TransformToGraveBat", (GameObject)SLMALoader.SDic["moves"]["Move_BatTransformation"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 585293131, true);
            MyPool.AddObject("Move_GreatMotivation", (GameObject)SLMALoader.SDic["moves"]["Move_Ability_Run"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 553890143, true);
            MyPool.AddObject("Move_ConflictingSpace", (GameObject)SLMALoader.SDic["moves"]["Move_Fear_Giant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 240265367, true);
            MyPool.AddObject("Move_Spawn_UnnamedCage", (GameObject)SLMALoader.SDic["moves"]["Move_Jarl_IceArena"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 457172358, true);
            MyPool.AddObject("Move_IceAge", (GameObject)SLMALoader.SDic["moves"]["Move_IceStorm"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 751318917, true);
            MyPool.AddObject("Move_Fiery_Fog", (GameObject)SLMALoader.SDic["moves"]["Fog"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 517576652, true);
            MyPool.AddObject("Move_Vulcan_Teleport", (GameObject)SLMALoader.SDic["moves"]["DarkKingDodgeBig"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 619335483, true);
            MyPool.AddObject("Move_Spawn_TrioAxes", (GameObject)SLMALoader.SDic["moves"]["Move_Wall_Necromancer"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 698599863, true);
            MyPool.AddObject("Move_StormBreath", (GameObject)SLMALoader.SDic["moves"]["IceBreath_IceGiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 121872982, true);
            MyPool.AddObject("Move_TrueDeath_Explode", (GameObject)SLMALoader.SDic["moves"]["Move_ReaperDeath"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 625186812, true);
            MyPool.AddObject("Move_Winter_Tornado", (GameObject)SLMALoader.SDic["moves"]["SpinToWin"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 513879338, true);
            MyPool.AddObject("Move_Heal_Mourn", (GameObject)SLMALoader.SDic["moves"]["Move_Shout"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 854496498, true);
            MyPool.AddObject("Move_Excalibur_Killaura", (GameObject)SLMALoader.SDic["moves"]["Move_RedJade_Tornado"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 966874569, true);
            // Ten ForgottenSoulLeak entries, from Torso to RightLateLeg, all use Mechanic_Tank.
            // They differ only in name and integer.
            MyPool.AddObject("Move_ForgottenSoulLeakTorso", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 470868427, true);
            MyPool.AddObject("Move_ForgottenSoulLeakLeft", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 985439939, true);
            MyPool.AddObject("Move_ForgottenSoulLeakLateLeft", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 268457396, true);
            MyPool.AddObject("Move_ForgottenSoulLeakRight", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 756019651, true);
            MyPool.AddObject("Move_ForgottenSoulLeakLateRight", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 448546410, true);
            MyPool.AddObject("Move_ForgottenSoulLeakLateHip", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 588772303, true);
            MyPool.AddObject("Move_ForgottenSoulLeakLeftFoot", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 922146552, true);
            MyPool.AddObject("Move_ForgottenSoulLeakRightFoot", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 490495026, true);
            MyPool.AddObject("Move_ForgottenSoulLeakLeftLateLeg", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 782937383, true);
            MyPool.AddObject("Move_ForgottenSoulLeakRightLateLeg", (GameObject)SLMALoader.SDic["moves"]["Mechanic_Tank"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 885215250, true);
            MyPool.AddObject("Move_BloodyMary", (GameObject)SLMALoader.SDic["moves"]["Move_BansheeScream"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 860736857, true);
            MyPool.AddObject("Move_TempEnemy", (GameObject)SLMALoader.SDic["moves"]["Move_Fear_Giant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 279884119, true);
            MyPool.AddObject("Move_Kiss", (GameObject)SLMALoader.SDic["moves"]["Vampirebite"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 951413831, true);
            MyPool.AddObject("Move_GiantSwordCast", (GameObject)SLMALoader.SDic["moves"]["SwordCasting"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 356612981, true);
            MyPool.AddObject("Move_Bug_Wings", (GameObject)SLMALoader.SDic["moves"]["Wings"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 595901534, true);
            MyPool.AddObject("Move_AbyssFog", (GameObject)SLMALoader.SDic["moves"]["Fog"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 387633475, true);
            MyPool.AddObject("Move_Exotic_Flurry", (GameObject)SLMALoader.SDic["moves"]["Move_Sensei_Tornado"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 139521827, true);
            MyPool.AddObject("Move_Chaotic_Dodge", (GameObject)SLMALoader.SDic["moves"]["ProjectileDodge_Painter"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 178130109, true);
            MyPool.AddObject("Move_Dispose_Dynamike", (GameObject)SLMALoader.SDic["moves"]["Move_PirateQueen_Bombs"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 316894467, true);
            // Last move entry and the seventh built from Fog.
            MyPool.AddObject("Move_Ash_Fog", (GameObject)SLMALoader.SDic["moves"]["Fog"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 372664085, true);

            #endregion

            #region Custom Effect

            // Section marker for the effect pool entries.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Custom Effect";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            // The prototype here is a fresh new GameObject(), which Unity creates at once in the
            // active scene, holding only a Transform. Across the file, the third AddObject
            // argument is false exactly on these freshly made objects and true wherever the
            // prototype comes from SLMALoader.SDic. Every effect entry passes 0 and true at the
            // end.
            MyPool.AddObject("Eff_Shadows_Disintegration", new GameObject(), false, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_Discombobulate", new GameObject(), false, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_Mutilation", new GameObject(), false, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // 6__E_FireArrowEffect is the prototype five times: BeeBooBeep, Rusted,
            // BionicalChemics, RandomForces and MillionSlicer.
            MyPool.AddObject("Eff_BeeBooBeep", (GameObject)SLMALoader.SDic["effects"]["6__E_FireArrowEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true); 
            MyPool.AddObject("Eff_Rusted", (GameObject)SLMALoader.SDic["effects"]["6__E_FireArrowEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_BionicalChemics", (GameObject)SLMALoader.SDic["effects"]["6__E_FireArrowEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // E_PotionEffect is used here and again for Eff_Drunken.
            MyPool.AddObject("Eff_SoulFire", (GameObject)SLMALoader.SDic["effects"]["E_PotionEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true); // Bluecolor
            MyPool.AddObject("Eff_RandomForces", (GameObject)SLMALoader.SDic["effects"]["6__E_FireArrowEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_SporingEffect", (GameObject)SLMALoader.SDic["effects"]["E_Necromancer_SoulSiphon_Damage"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // 1_E_Heal is shared by Eff_TotemIndication and Eff_DivineHeal.
            MyPool.AddObject("Eff_TotemIndication", (GameObject)SLMALoader.SDic["effects"]["1_E_Heal"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);// Friendly
            MyPool.AddObject("Eff_DivineHeal", (GameObject)SLMALoader.SDic["effects"]["1_E_Heal"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true); 
            MyPool.AddObject("Eff_FlamingSalt", (GameObject)SLMALoader.SDic["effects"]["E_FireWhipEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_SlashingClashing", (GameObject)SLMALoader.SDic["effects"]["E_Shogun_Slash"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_GlacingFreeze", (GameObject)SLMALoader.SDic["effects"]["E_ColdSnap"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // Two more entries built on new GameObject(), with the third argument false like the
            // first three effects.
            MyPool.AddObject("Eff_LosingLeg", new GameObject(), false, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_Stunned_Ion", new GameObject(), false, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_Intimidation", (GameObject)SLMALoader.SDic["effects"]["E_Fear"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_EnergyBlight", (GameObject)SLMALoader.SDic["effects"]["14_E_Assassinate"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_EnergyOverdrive", (GameObject)SLMALoader.SDic["effects"]["E_Enrage"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // E_Cheer is the prototype for Eff_SpeedWorld and Eff_MotivationalNoise.
            MyPool.AddObject("Eff_SpeedWorld", (GameObject)SLMALoader.SDic["effects"]["E_Cheer"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_MillionSlicer", (GameObject)SLMALoader.SDic["effects"]["6__E_FireArrowEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_Drunken", (GameObject)SLMALoader.SDic["effects"]["E_PotionEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true); 
            MyPool.AddObject("Eff_TreeStab", (GameObject)SLMALoader.SDic["effects"]["E_Vlad_stake_On_Unit"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_MotivationalNoise", (GameObject)SLMALoader.SDic["effects"]["E_Cheer"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_DeadSpaces", (GameObject)SLMALoader.SDic["effects"]["E_IceArrowEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_BloodDrag", (GameObject)SLMALoader.SDic["effects"]["E_Ghostscream_Effect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_BloodSuck", (GameObject)SLMALoader.SDic["effects"]["E_Blowdart"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true); // Redcolor
            // Eff_Golded and Eff_TurnToSlime are the last two empty-object effects, making seven
            // in all.
            MyPool.AddObject("Eff_Golded", new GameObject(), false, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Eff_TurnToSlime", new GameObject(), false, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // Last effect. E_FireEffect is used by this entry only.
            MyPool.AddObject("Eff_FireChaos", (GameObject)SLMALoader.SDic["effects"]["E_FireEffect"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);

            #endregion

            #region Custom Explosions
            // Section marker for the explosion pool entries.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Custom Explosions";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            // Explosions read the "explosions" category, and every entry in this region passes 0
            // and true as its last two arguments.
            MyPool.AddObject("E_BubbleBurst", (GameObject)SLMALoader.SDic["explosions"]["E_ReaperDeath"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_GreatHammer", (GameObject)SLMALoader.SDic["explosions"]["E_TimeNinjaDeath"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true); // Great Hammer hits
            MyPool.AddObject("E_F22DeathExplosion", (GameObject)SLMALoader.SDic["explosions"]["E_Explosion_MGL"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // E_BoneSpell is the prototype for E_BigGroundPunch, E_GroundPunchs and E_DivineSun.
            MyPool.AddObject("E_BigGroundPunch", (GameObject)SLMALoader.SDic["explosions"]["E_BoneSpell"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_GroundPunchs", (GameObject)SLMALoader.SDic["explosions"]["E_BoneSpell"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // E_FireWork is the prototype five times: HumanoidGrowl, EffectImmunityIndication,
            // SelfDamageIndication, BombSpark and Exp_FireSparkerStarter.
            MyPool.AddObject("E_HumanoidGrowl", (GameObject)SLMALoader.SDic["explosions"]["E_FireWork"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_EffectImmunityIndication", (GameObject)SLMALoader.SDic["explosions"]["E_FireWork"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_SelfDamageIndication", (GameObject)SLMALoader.SDic["explosions"]["E_FireWork"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_Camouflage", (GameObject)SLMALoader.SDic["explosions"]["E_Gas"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // E_RedJade_Tornado is used for four entries: WaveDash, WhirlpoolSummon, SlashSlash
            // and Exp_WindyWall.
            MyPool.AddObject("E_WaveDash", (GameObject)SLMALoader.SDic["explosions"]["E_RedJade_Tornado"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_WhirlpoolSummon", (GameObject)SLMALoader.SDic["explosions"]["E_RedJade_Tornado"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true); // A Tropical water version
            // E_ExplosionTreeGiant is the prototype for E_MapUsed, E_SporesBlast, E_AcidSplash and
            // Exp_TreeLeavy.
            MyPool.AddObject("E_MapUsed", (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionTreeGiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // E_Storm_Thor is the prototype for four entries: this one and Exp_TrailedEnergy,
            // Exp_SkyStrike and Exp_CondensedEnergy.
            MyPool.AddObject("E_Ragnarok_Thunder", (GameObject)SLMALoader.SDic["explosions"]["E_Storm_Thor"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_SporeTransform", (GameObject)SLMALoader.SDic["explosions"]["E_Necromancer_SoulSiphon_Damage_TransformPoof"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_GuardianMagicShield", (GameObject)SLMALoader.SDic["explosions"]["E_HammerShockwave"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_SoulforgingPoof", (GameObject)SLMALoader.SDic["explosions"]["E_DarkKingTransformPoof"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // E_Expotion is used five times: ForestHealing, FieryWayang, Exp_TreeConfuse,
            // Exp_Freeze and Exp_EvenMoreFreeze.
            MyPool.AddObject("E_ForestHealing", (GameObject)SLMALoader.SDic["explosions"]["E_Expotion"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_RogueSmoke", (GameObject)SLMALoader.SDic["explosions"]["E_WitchPoof"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_SporesBlast", (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionTreeGiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // E_Firestorm is shared by Exp_Fire_Teleport and Exp_FireArena. Both names start with
            // Exp_, a second prefix used in this region alongside E_.
            MyPool.AddObject("Exp_Fire_Teleport", (GameObject)SLMALoader.SDic["explosions"]["E_Firestorm"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_Intimidation", (GameObject)SLMALoader.SDic["explosions"]["E_Explosion_Pharaoh"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_TrailedEnergy", (GameObject)SLMALoader.SDic["explosions"]["E_Storm_Thor"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_SkyStrike", (GameObject)SLMALoader.SDic["explosions"]["E_Storm_Thor"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_CondensedEnergy", (GameObject)SLMALoader.SDic["explosions"]["E_Storm_Thor"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_AcidSplash", (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionTreeGiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true); // Green version of Spore Explosion
            // E_Shout is the prototype for Exp_SoulDeathPray and E_Preaching.
            MyPool.AddObject("Exp_SoulDeathPray", (GameObject)SLMALoader.SDic["explosions"]["E_Shout"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // E_Necromancer_Wall is used here and for Exp_AxeTrio.
            MyPool.AddObject("E_GroundSoulSword", (GameObject)SLMALoader.SDic["explosions"]["E_Necromancer_Wall"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_Unnamed_Peasants_Cage", (GameObject)SLMALoader.SDic["explosions"]["E_IceArena"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_GiantGlacierPunch", (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionIceGiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_VulcanoEruption", (GameObject)SLMALoader.SDic["explosions"]["E_Fire_Wave"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_AxeTrio", (GameObject)SLMALoader.SDic["explosions"]["E_Necromancer_Wall"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_IceAge", (GameObject)SLMALoader.SDic["explosions"]["E_IceStorm"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_Preaching", (GameObject)SLMALoader.SDic["explosions"]["E_Shout"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_SlashSlash", (GameObject)SLMALoader.SDic["explosions"]["E_RedJade_Tornado"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_BloodExplode", (GameObject)SLMALoader.SDic["explosions"]["E_Scream"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_TransformLove", (GameObject)SLMALoader.SDic["explosions"]["E_DarkKingTransformPoof"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_DruidLastHurrah", (GameObject)SLMALoader.SDic["explosions"]["E_TimeNinjaDeath"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_BombSpark", (GameObject)SLMALoader.SDic["explosions"]["E_FireWork"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_DivineSun", (GameObject)SLMALoader.SDic["explosions"]["E_BoneSpell"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_FieryWayang", (GameObject)SLMALoader.SDic["explosions"]["E_Expotion"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("E_AnomalyHeal", (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionCrow"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_TreeConfuse", (GameObject)SLMALoader.SDic["explosions"]["E_Expotion"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_TreeLeavy", (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionTreeGiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_FireArena", (GameObject)SLMALoader.SDic["explosions"]["E_Firestorm"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_FireSparkerStarter",  (GameObject)SLMALoader.SDic["explosions"]["E_FireWork"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_Freeze", (GameObject)SLMALoader.SDic["explosions"]["E_Expotion"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_EvenMoreFreeze",  (GameObject)SLMALoader.SDic["explosions"]["E_Expotion"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            MyPool.AddObject("Exp_WindyWall",  (GameObject)SLMALoader.SDic["explosions"]["E_RedJade_Tornado"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            // Last explosion; E_ExplosionSamuraiGiantStomp appears only here.
            MyPool.AddObject("Exp_Grounding",  (GameObject)SLMALoader.SDic["explosions"]["E_ExplosionSamuraiGiantStomp"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);

            #endregion

            #region Custom Unit Bases

            // Section marker for the unit base pool entries.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Custom Unit Bases";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            // Bases come from the "bases" category. Most of them, this one included, take Humanoid
            // as the prototype. Every base passes a nonzero integer, and all but the final one end
            // with true.
            MyPool.AddObject("Headhunter_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 546331232, true);
            // Broom is the prototype for four bases: Submarine_Base, Airhound_Base, M0D_Base and
            // F22_Jet_Base.
            MyPool.AddObject("Submarine_Base", (GameObject)SLMALoader.SDic["bases"]["Broom"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 63453544, true);
            MyPool.AddObject("Airhound_Base", (GameObject)SLMALoader.SDic["bases"]["Broom"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 65435432, true);
            MyPool.AddObject("M0D_Base", (GameObject)SLMALoader.SDic["bases"]["Broom"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 75354352, true);
            // Vengeful_Bike_Base is the only base built from WheelBarrow.
            MyPool.AddObject("Vengeful_Bike_Base", (GameObject)SLMALoader.SDic["bases"]["WheelBarrow"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 875917983, true);
            MyPool.AddObject("F22_Jet_Base", (GameObject)SLMALoader.SDic["bases"]["Broom"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 686578544, true);
            MyPool.AddObject("TimeQueen_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 906284786, true);
            MyPool.AddObject("Wendigo_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 381893878, true);
            MyPool.AddObject("Marina_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 906284774, true);
            MyPool.AddObject("Clint_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 906284773, true);
            MyPool.AddObject("Droid_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 436511241, true);
            MyPool.AddObject("Undertaker_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 555061448, true);
            MyPool.AddObject("Mage_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 555061447, true);
            MyPool.AddObject("Goblins_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 555061445, true);
            MyPool.AddObject("Rogue_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 555061443, true);
            MyPool.AddObject("SasoriPuppeteer_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 436517571, true);
            MyPool.AddObject("PuppetMom_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 436517572, true);
            MyPool.AddObject("PuppetDad_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 436517573, true);
            MyPool.AddObject("Helldraw_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 590160377, true);
            MyPool.AddObject("Myconid_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 938071845, true);
            MyPool.AddObject("Big_Humanoid_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 545439170, true);
            MyPool.AddObject("Thronekeeper_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 798447386, true);
            MyPool.AddObject("Drunken_Master_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 558512571, true);
            MyPool.AddObject("Instant_Dead_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 447254709, true);
            MyPool.AddObject("Ancestral_Conqueror_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 160316514, true);
            // Vulture_Base is the only base from Crow.
            MyPool.AddObject("Vulture_Base", (GameObject)SLMALoader.SDic["bases"]["Crow"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 698471932, true);
            MyPool.AddObject("Bounty_Hunter_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 159814431, true);
            // VampBat is shared by Gravebats_Base and GravebatsSkeleton_Base.
            MyPool.AddObject("Gravebats_Base", (GameObject)SLMALoader.SDic["bases"]["VampBat"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 154738681, true);
            MyPool.AddObject("GravebatsSkeleton_Base", (GameObject)SLMALoader.SDic["bases"]["VampBat"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 968648716, true);
            MyPool.AddObject("GraveDigger_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 567299460, true);
            // Stiffy is the prototype for DeadVillager_Base and Midas_Base.
            MyPool.AddObject("DeadVillager_Base", (GameObject)SLMALoader.SDic["bases"]["Stiffy"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 701030378, true);
            MyPool.AddObject("Totem_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 120602487, true);
            MyPool.AddObject("Vulcan_Imp_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 527940954, true);
            MyPool.AddObject("SwordMage_Sword_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 457615496, true);
            MyPool.AddObject("SwordMage_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 850714727, true);
            MyPool.AddObject("Tainted_Humanoid_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 731930966, true);
            MyPool.AddObject("Unnamed_Peasant_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 103351566, true);
            // Snake is the prototype for three bases: Titanoboa_Base, WestSnake_Base and
            // LilWestSnake_Base.
            MyPool.AddObject("Titanoboa_Base", (GameObject)SLMALoader.SDic["bases"]["Snake"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 279934412, true);
            MyPool.AddObject("WestSnake_Base", (GameObject)SLMALoader.SDic["bases"]["Snake"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 938644308, true);
            MyPool.AddObject("LilWestSnake_Base", (GameObject)SLMALoader.SDic["bases"]["Snake"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 938644309, true);
            MyPool.AddObject("Bloodwalker_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 647563384, true);
            MyPool.AddObject("Midas_Base", (GameObject)SLMALoader.SDic["bases"]["Stiffy"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 136965651, true);
            // IceGiant is used here and for Golem_Base.
            MyPool.AddObject("GlacierGiant_Base", (GameObject)SLMALoader.SDic["bases"]["IceGiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 899084143, true);
            MyPool.AddObject("SoulforgeRevenge_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 783777627, true);
            MyPool.AddObject("Soulforge_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 783777626, true);
            MyPool.AddObject("Bug_Fanatic_Bug_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 770116056, true);
            MyPool.AddObject("Bug_Fanatic_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 378597985, true);
            // GatlingGun and Humanoid_Torso, on this line and the next, each serve a single base.
            MyPool.AddObject("DubcoreCannon_Base", (GameObject)SLMALoader.SDic["bases"]["GatlingGun"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 689862880, true);
            MyPool.AddObject("Druid_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid_Torso"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 573009064, true);
            MyPool.AddObject("Elf_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 679495970, true);
            // Horse is the prototype for three bases: MongolHorse_Base, HorseHordes_Base and
            // HeadlessHorse_Base.
            MyPool.AddObject("MongolHorse_Base", (GameObject)SLMALoader.SDic["bases"]["Horse"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 226935478, true);
            MyPool.AddObject("HorseHordes_Base", (GameObject)SLMALoader.SDic["bases"]["Horse"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 478416693, true);
            MyPool.AddObject("HeadlessHorse_Base", (GameObject)SLMALoader.SDic["bases"]["Horse"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 478416692, true);
            MyPool.AddObject("HeadlessHorseRider_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 238320449, true);
            MyPool.AddObject("Golem_Base", (GameObject)SLMALoader.SDic["bases"]["IceGiant"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 526959500, true);
            MyPool.AddObject("Pale_Humanoid_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 451769426, true);
            MyPool.AddObject("Wayang_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 919464909, true);
            // Humanoid_UpperBody is the prototype for Behemoth_Base and the three Wretched bases.
            MyPool.AddObject("Behemoth_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid_UpperBody"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 315753110, true);
            MyPool.AddObject("FoulSoul_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 435200644, true);
            MyPool.AddObject("Wretched_Back_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid_UpperBody"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 874770246, true);
            MyPool.AddObject("Wretched_Subs_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid_UpperBody"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 874770245, true);
            MyPool.AddObject("Wretched_Main_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid_UpperBody"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 874770244, true);
            // The only call in Init that pairs a nonzero integer with false as its last two
            // arguments. Elsewhere, false at the end appears only with 0.
            MyPool.AddObject("Invisible_Humanoid_Base", (GameObject)SLMALoader.SDic["bases"]["Humanoid"], true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 87461298, false);
            #region Custom Game Objects
            // The last assignments to comment in Init, so the dashed line on the third of them is
            // the value left behind.
            comment = "----------------------------------------------------------------------------------------------------------------------------";
            comment = "Custom Game Objects";
            comment = "----------------------------------------------------------------------------------------------------------------------------";

            // The only entry whose prototype is not an SDic value cast to GameObject. It takes the
            // Block_Samuraigiant move, finds a BlockMove through GetComponentInChildren and passes
            // that component's sliceEffect. GetComponentInChildren checks the object first and
            // then its children, skips inactive ones by default, and returns null if none is
            // found. In that case reading sliceEffect throws NullReferenceException and Init stops
            // here. The explicit cast runs before the call, because the method is invoked on the
            // cast result.
            MyPool.AddObject("EnergeticSlice", ((GameObject)SLMALoader.SDic["moves"]["Block_Samuraigiant"]).GetComponentInChildren<BlockMove>().sliceEffect, true, HideFlags.DontSave, Utility.LoadBundleTextureToSprite("expansionary_logo"), 0, true);
            #endregion
            #endregion
        }
        #endregion
    }
}
