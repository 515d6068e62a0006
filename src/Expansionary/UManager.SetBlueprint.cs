/*
 * Finishes the plug-in's own unit blueprints: SetBlueprint takes one blueprint, returns at once
 * unless SLMADic holds it as a value, and otherwise runs a fixed chain of checks. Each check
 * compares the blueprint with the SLMADic entry under one unit name and, on a match, writes pooled
 * objects from UPool.MyPool into UnitBase, RightWeapon, LeftWeapon, objectsToSpawnAsChildren,
 * m_props or Riders. The checks are separate ifs, not an else chain, so each block's test is
 * evaluated on every call that gets past the first check, and a unit named by two blocks gets the
 * fields of both. Rider blocks read other SLMADic entries, so those names must be registered
 * before this runs.
 */
using DM;
using Landfall.TABS;
using SLMA;
using UnityEngine;

namespace Expansionary
{
    public static partial class UManager
    {
        //SetBlueprint:

        /// <summary>
        /// Gives each unit that Init created its pooled body, weapons, abilities and clothes. Each
        /// block finds its unit by name in SLMADic and edits that blueprint. A piece is set only
        /// where its pool name ties it to the unit; everything else keeps what CreateUnit gave it.
        /// The weapons, bodies and moves read here were already edited by the prefab passes.
        /// </summary>
        public static void SetBlueprint(UnitBlueprint unit, LandfallContentDatabase db)
        {
            // The game's own blueprints, and copies made of the plug-in's units, pass through as
            // they are.
            if (!SLMATool.SLMADic.ContainsValue(unit)) return;

            #region Tropical

            // Each test looks up the blueprint stored under the name, casts it, and enters the
            // block only when that is the very object passed in. A match here does not stop the
            // later tests from running.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Hermit"])
            {
                // The left hand is not written, so it keeps whatever the blueprint held before
                // this call.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Throw_HermitStick");
                // Assigning a fresh one-element array drops any child objects the blueprint held
                // before, so the Hermit ends with Move_Barrel_Hermit as its only spawned child.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Barrel_Hermit") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Titanoboa"])
            {
                // Only the body is replaced; weapons, child moves and props stay as they were.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Titanoboa_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Fisherman"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Fishingrod");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Totem"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Totem_Base");
                // The body and the child move are separate fields, so the order of these two
                // writes does not matter.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Indicate_TotemInRange") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Wayang"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Wayang_Base");
                // m_props becomes a one-item array, so the face mask is the only prop the unit has
                // after this call.
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("Wayang_FaceMask") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Vulcan Imperator"])
            {
                // This block writes four different fields, the body, the right weapon, one child
                // move and one prop, and each write replaces the old value outright.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Vulcan_Imp_Base");
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("VulcanicSword");
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Vulcan_Teleport") };
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("Vulcanic_Chain") };
            }

            #endregion

            #region Great Forest

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Elven"])
            {
                // Body and bow are set together; the left hand and the props are not touched.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Elf_Base");
                // The bow shoots P_ElvenBouncyFruit.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("FruitBow");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Myconid"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Myconid_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Golem"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Golem_Base");
                // The three mushrooms are stored in pool-name order, 1 to 3, and replace the old
                // props array as a whole.
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("GOLEM_MUSHROOM_1"),
                    SLMA.UPool.MyPool.GetObject("GOLEM_MUSHROOM_2"),
                    SLMA.UPool.MyPool.GetObject("GOLEM_MUSHROOM_3")
                };
            }

            // The Bug is the Bug Fanatic's bug: Bug_Spawner spawns Bug units.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Bug"])
            {
                // The Bug and the Bug Fanatic are separate blueprints edited by separate calls, so
                // it does not matter which of the two is passed in first.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Bug_Fanatic_Bug_Base");
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Bug_Wings") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Bug Fanatic"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Bug_Fanatic_Base");
                // Only the right hand is set; the Fanatic's left hand and props are not touched.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Bug_Spawner");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Conjurer"])
            {
                // The Conjurer keeps its body and gets only a new right weapon.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Conjuring_Staff");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Druid"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Druid_Base");
            }

            #endregion

            #region Primeval Kingdom

            // Goblins and its subunit MoreGoblins share the goblin body and spear.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Goblins"] || unit == (UnitBlueprint)SLMATool.SLMADic["MoreGoblins"])
            {
                // A MoreGoblins blueprint reaches this block through the second half of the ||, so
                // both kinds end with the same body and spear. For Goblins the first half already
                // matches, so the MoreGoblins lookup is skipped by short-circuit.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Goblins_Base");
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Goblin_Small_Spear");
            }

            // The goblin body's block adds four seats on the arms and hands: one MoreGoblins on each.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Goblins"])
            {
                // Goblins has already passed the block above, so after this call it has the body,
                // the spear and these riders. MoreGoblins gets no riders of its own, so the
                // seating stops one level down.
                UnitBlueprint more = (UnitBlueprint)SLMATool.SLMADic["MoreGoblins"];
                // The four seats hold the same blueprint object four times, not copies. Because
                // the array keeps a reference, MoreGoblins's own edits appear on every seat,
                // whichever of the two calls runs first.
                unit.Riders = new UnitBlueprint[] { more, more, more, more };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Throne Keeper"])
            {
                // Body only; the Throne Keeper's weapons are left as they were.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Thronekeeper_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["MageSword"])
            {
                // The summoned unit gets its body here and keeps its earlier weapons.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("SwordMage_Sword_Base");
            }

            // The summoner spawns MageSword units.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Swordmage"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("SwordMage_Base");
                // Summoner and summoned are edited in separate calls; the Swordmage block does not
                // touch the MageSword blueprint.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Sword_Mordul_Summoner");
            }

            // The golden touch applies Eff_Golded; the Midas body turns projectiles to gold.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Midas"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Midas_Base");
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("TheGoldenTouch");
            }

            // Move_SoulsForging spawns the Revenge Swordcaster, and Move_GiantSwordCast throws
            // SoulforgeSwords.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Soulforge Swordcaster"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Soulforge_Base");
                // Two moves, kept in the listed order. Any earlier child objects are dropped when
                // the array is replaced.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Move_SoulsForging"),
                    SLMA.UPool.MyPool.GetObject("Move_GiantSwordCast")
                };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Revenge Swordcaster"])
            {
                // Body only. This is a separate call from its summoner's, since each call matches
                // one blueprint.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("SoulforgeRevenge_Base");
            }

            // HealthRegenerationCritical on the body sets the right weapon's cooldown to 1 below 300
            // health and back to 4 above: the sword is the one weapon SetWeapon gives a cooldown of 4.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Ancestral Conquerer"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Ancestral_Conqueror_Base");
                // Changing this weapon changes which weapon the health-based cooldown switch
                // described above acts on.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Rukyrion_Sword");
                // Twelve wing moves, numbered 1 to 12, go into a single array, so the unit spawns
                // twelve children from it.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing1"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing2"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing3"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing4"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing5"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing6"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing7"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing8"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing9"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing10"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing11"),
                    SLMA.UPool.MyPool.GetObject("Move_ConquerorWing12")
                };
            }

            #endregion

            #region Far North

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Wendigo"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Wendigo_Base");
                // The head is stored as a prop in m_props, not as a child move.
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("Wendigo_Head") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Chompion"])
            {
                // The weapon and the prop come from two different pool names. The body is not
                // written, so the Chompion keeps its earlier UnitBase.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("BearTrap_Chomper");
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("ChompingBearTrap") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Earl"])
            {
                // The Earl gets one child move and one prop, but no new body or weapon.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_IntimidationEarl") };
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("EarlHelmet") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Forstenad"])
            {
                // Two moves and three props, each array built in the listed order. No UnitBase is
                // set, so the earlier body stays.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Move_ForstThunderEmerges"),
                    SLMA.UPool.MyPool.GetObject("Move_Forstenad_Wings")
                };
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Forst_Helmet"),
                    SLMA.UPool.MyPool.GetObject("Forst_Legguard"),
                    SLMA.UPool.MyPool.GetObject("Forst_Wrist")
                };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Time Queen"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("TimeQueen_Base");
                // One child move replaces the old list along with the new body.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_TimePass") };
            }

            // The punch spawns E_GiantGlacierPunch.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Glacier Giant"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("GlacierGiant_Base");
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("AvalanchePunch");
                // A body, a right weapon and one prop are set; the left hand is untouched.
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("GlacierStuckGlace") };
            }

            #endregion

            #region Forgotten Communion

            // The prayer shoots P_Prayesth.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Prayeth"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Desperate_Prayer");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Sacrificer"])
            {
                // Right hand only; the body, props and child moves stay as they were.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("SelfHarm_Sacrificer");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Foul Soul"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("FoulSoul_Base");
                // The body and the punch weapon are replaced together.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Foul_Punch");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Behemoth"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Behemoth_Base");
                // Three props in the listed order; no weapon is written.
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Behemoth_FlammeNoire"),
                    SLMA.UPool.MyPool.GetObject("Behemoth_Horn1"),
                    SLMA.UPool.MyPool.GetObject("Behemoth_Horn2")
                };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Evicted Gallant"])
            {
                // Props only: the body, weapons and moves are left alone.
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Gallant_Helmet"),
                    SLMA.UPool.MyPool.GetObject("Evicted_Eyes")
                };
            }

            // The three Wretched bodies: back, subs and main.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["BackwardHumanoid"])
            {
                // BackwardHumanoid and SubanoidHumanoid are seated as riders on the Wretched
                // Emissary below, so the bodies set here are the ones those seats use.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Wretched_Back_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["SubanoidHumanoid"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Wretched_Subs_Base");
            }

            // The back and subs bodies carry ConjoinedBody, whose wretchedEmmisarry is the unit they
            // are seated on.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Wretched Emissary"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Wretched_Main_Base");
                // The Emissary's right weapon is a summon punch; the left hand is left as it was.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Summon_GroundWretchedPunch");
                // The riders are the back unit first, then the subs unit. Both are the SLMADic
                // blueprints from the two blocks above, held by reference, so their bodies show on
                // the seats whichever call runs first.
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["BackwardHumanoid"], (UnitBlueprint)SLMATool.SLMADic["SubanoidHumanoid"] };
            }

            // The cage move spawns E_Unnamed_Peasants_Cage.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Unnamed Peasant"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Unnamed_Peasant_Base");
                // The body is replaced, and the cage move becomes the only spawned child.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Spawn_UnnamedCage") };
            }

            #endregion

            #region Dark Age

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Rogue"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Rogue_Base");
                // The body and the knife are set; props and moves are not touched.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Rogue_Knife");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Dead Mourner"])
            {
                // Only the child moves change; the new array holds Move_Heal_Mourn alone.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Heal_Mourn") };
            }

            // Move_SpawnPhantomHorseHordes spawns HorsePhantomon units.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["HorsePhantomon"])
            {
                // This is the spawned horse unit, and only its body is set here.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("HorseHordes_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["GravebatsSkeleton"])
            {
                // The skeleton and the Gravebats below each get their own body from their own
                // block, in separate calls.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("GravebatsSkeleton_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Gravebats"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Gravebats_Base");
            }

            // The dead villager body carries RandomSkeletonWeapon.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["ReanimatedSkeleton"])
            {
                // No weapon is written here, so RightWeapon keeps its earlier value.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("DeadVillager_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Gravedigger"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("GraveDigger_Base");
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Gravedigger_Shovel");
                // Three fields at once: body, shovel and one wing move.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_GraveWingsDigger") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Bloodwalker"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Bloodwalker_Base");
                // Body and blade are replaced; the unit gets no child moves or props here.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("BloodlettingBlade");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Headless Rider"])
            {
                // Headless Rider is seated on the Headless Horseman below, so this body is the one
                // seen in that seat.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("HeadlessHorseRider_Base");
            }

            // Headless Rider, the subunit next to it in Init's order, rides the horse.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Headless Horseman"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("HeadlessHorse_Base");
                // A single seat holding the Headless Rider blueprint object, so the body set in
                // the block above reaches it through the reference.
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["Headless Rider"] };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Undertaker"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Undertaker_Base");
                // Three props in the listed order replace the old props array.
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Cigarette"),
                    SLMA.UPool.MyPool.GetObject("CigFire"),
                    SLMA.UPool.MyPool.GetObject("SpookyEyeFire")
                };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Brewer"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Throw_BrewedElementalPotion");
                // A thrown weapon in the right hand and one hat prop; the body is not changed.
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("Brewer_WitchHat") };
            }

            #endregion

            #region Chaotic Line

            // The big west snake spawns LilSnakewestern units on death.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Snakewestern"])
            {
                // Body only; the little snakes it spawns are edited in their own block below.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("WestSnake_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["LilSnakewestern"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("LilWestSnake_Base");
            }

            // Snakeeye is a copy of the Deadeye; its Winchester becomes the snake rifle, whose
            // P_WildSnake spawns Snakewestern units.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Snakeeye"])
            {
                // Only the right weapon is replaced, so the rest of the copied blueprint stays as
                // it was.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Snake_Winchester");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Huntervulture"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Vulture_Base");
                // The vulture gets a body and a wing move; it is seated on the Bounty Hunter
                // below.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Vulture_Wings") };
            }

            // Huntervulture, the subunit next to it in Init's order, rides the hunter.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Bounty Hunter"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Bounty_Hunter_Base");
                // One seat holding the Huntervulture blueprint edited in the block above.
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["Huntervulture"] };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Excavator"])
            {
                // Right hand only.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Excavation_Shovel");
            }

            // The bomb shooter fires P_RumblingBomb.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Rumbler"])
            {
                // Right hand only; the Rumbler keeps its earlier body.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("HeavyGiantBombShooter");
            }

            // The Helldraw body gets HellishDrawer; the revolver and fedora are the hellish pieces.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Helldraw"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Helldraw_Base");
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Hellish_Revolver");
                // One prop replaces the old props list.
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("HellglowFedora") };
            }

            // The saw's handle takes the McSaw mesh.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["McDeth"])
            {
                // McDeth's right weapon is set here. It is the rider of the Dark Huntsman below,
                // so it carries this saw into that seat.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("VengefulSaw");
            }

            // No unit holds the bike body; McDeth, next to Dark Huntsman in Init's order, holds the
            // VengefulSaw and rides it.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Dark Huntsman"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Vengeful_Bike_Base");
                // The bike body goes on the Dark Huntsman, and McDeth is its only rider.
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["McDeth"] };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Maximus"])
            {
                // Props only: a single eyes prop.
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("Maximus_Eyes") };
            }

            #endregion

            #region Clash Siege

            // The hammer takes the Greathammer mesh.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Greathammer"])
            {
                // Right hand only; the Greathammer keeps its earlier body.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("TramplingHammer");
            }

            // Mongol Archer, the subunit next to it in Init's order, rides the horse.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Mongolian"])
            {
                // The horse body goes on the Mongolian, and Mongol Archer is seated as its only
                // rider.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("MongolHorse_Base");
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["Mongol Archer"] };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Mage"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Mage_Base");
                // A body and a wand are set; the left hand is left as it was.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Mage_Magic_Wand");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Guardian"])
            {
                // Both hands are set from separate pool names, a sword on the right and a shield
                // on the left.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Guardian_Sword");
                unit.LeftWeapon = SLMA.UPool.MyPool.GetObject("Guardian_Shield");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Excalibur"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Sword_Excalibur");
                // One child move, then three helmet props stored in the order Top, Down, Up.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Excalibur_Killaura") };
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Excalibur_HelmetCoverTop"),
                    SLMA.UPool.MyPool.GetObject("Excalibur_HelmetCoverDown"),
                    SLMA.UPool.MyPool.GetObject("Excalibur_HelmetCoverUp")
                };
            }

            #endregion

            #region Modern Warfare

            // The Airhound's seat lets the pilot outlive it, and its death is when
            // Move_OnVehicleDeathParachute gives the pilot the parachute.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["AirhoundPilot"])
            {
                // The pilot keeps its body and weapons; only its child moves are replaced, by the
                // parachute move.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_OnVehicleDeathParachute") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Airhound"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Airhound_Base");
                // A single seat holding the AirhoundPilot blueprint edited above.
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["AirhoundPilot"] };
            }

            // The submarine's and the jet's seats kill the rider with the vehicle, as the invisible
            // rider's TeleportsRiderToVehicles with killRider does.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Submarine"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Submarine_Base");
                // The Submarine and the F22 Jet seat the same InvisibleVehicleRider blueprint
                // object, whose body is set in the last region of this method.
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["InvisibleVehicleRider"] };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["F22 Jet"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("F22_Jet_Base");
                // The same rider blueprint as the Submarine's; an edit to that blueprint is seen
                // in both vehicles.
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["InvisibleVehicleRider"] };
            }

            #endregion

            #region Dystopian

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Droid"])
            {
                // Body only.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Droid_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Cyber Punk"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Metal_Punk_Bat");
                // One parry move and three props, each in its own freshly built array.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Parry_Punk") };
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Punks_Googles"),
                    SLMA.UPool.MyPool.GetObject("Punks_Chestgear"),
                    SLMA.UPool.MyPool.GetObject("Punks_Shoes")
                };
            }

            // The liquigun sprays P_BionicSprays.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Biomaniac"])
            {
                // Right hand only.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("BioliquivierLiquigun");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Avira"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Avira_ChargedPositronLongsword");
                // A right weapon and two props; Avira keeps its earlier body and left hand.
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Avira_Helmet"),
                    SLMA.UPool.MyPool.GetObject("Avira_Shoulder")
                };
            }

            // No unit holds the two puppet bodies: the corpses on them carry PuppetFunctionality,
            // whose puppeter is the unit they are seated on.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["PuppetCorpse1"])
            {
                // The Dad and Mom bodies go on PuppetCorpse1 and PuppetCorpse2, which the
                // Puppeteer below seats in that order.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("PuppetDad_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["PuppetCorpse2"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("PuppetMom_Base");
            }

            // PuppetFunctionality ties the Dad puppet's strings to the puppeteer's left weapon.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Puppeteer"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("SasoriPuppeteer_Base");
                // Both hands ask the pool for the same name, PuppetController. Whether they end up
                // with one object or two depends on what GetObject returns for each call.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("PuppetController");
                unit.LeftWeapon = SLMA.UPool.MyPool.GetObject("PuppetController");
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("PuppeterShirt") };
                // PuppetCorpse1 is seated first and PuppetCorpse2 second, so the Dad body takes
                // the first seat.
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["PuppetCorpse1"], (UnitBlueprint)SLMATool.SLMADic["PuppetCorpse2"] };
            }

            // DubcoreArtillery_Rider, the subunit next to it in Init's order, rides the cannon.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Dubcore Artillery"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("DubcoreCannon_Base");
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Dubcore_DJ_Cannon");
                // One seat holding the DubcoreArtillery_Rider blueprint. The cannon body and the
                // DJ cannon weapon are set alongside it.
                unit.Riders = new UnitBlueprint[] { (UnitBlueprint)SLMATool.SLMADic["DubcoreArtillery_Rider"] };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Ionic Tyrant"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Ion_Lancegun");
                // The Tyrant gets both hands, two moves and two props, but its body is not
                // changed.
                unit.LeftWeapon = SLMA.UPool.MyPool.GetObject("Ion_ForceShield");
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Move_IonGround"),
                    SLMA.UPool.MyPool.GetObject("Move_Bubble_Ionic")
                };
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Ionic_Helmet"),
                    SLMA.UPool.MyPool.GetObject("Ionic_Belt")
                };
            }

            #endregion

            #region Experiment

            if (unit == (UnitBlueprint)SLMATool.SLMADic["M0D"])
            {
                // Body only.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("M0D_Base");
            }

            #endregion

            #region Secretly Added Units

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Headhunter"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Headhunter_Base");
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("HunterLongsword");
                // Six props in the listed order, from swordguard to helmet, replace the old props
                // array.
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Headhunter_Swordguard"),
                    SLMA.UPool.MyPool.GetObject("Headhunter_Chestplate"),
                    SLMA.UPool.MyPool.GetObject("Headhunter_Belt"),
                    SLMA.UPool.MyPool.GetObject("Headhunter_Shoulder"),
                    SLMA.UPool.MyPool.GetObject("Headhunter_Gloves"),
                    SLMA.UPool.MyPool.GetObject("Headhunter_Helmet")
                };
            }

            // Clint Eastwood.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Eastwood"])
            {
                // Body only.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Clint_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Marina Seagal"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Marina_Base");
                // The body and the anchor weapon are replaced together.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("SunkenMarinaAnchor");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Sherlock"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("SherlockFist");
                // A fist weapon and one eyes prop; the body stays as it was.
                unit.m_props = new GameObject[] { SLMA.UPool.MyPool.GetObject("Sherlock_Eyes") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Drunken Master"])
            {
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Drunken_Master_Base");
                // Each hand takes its own pool name, unlike the Puppeteer, which takes both hands
                // from one name.
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("DrunkenPunches_Right");
                unit.LeftWeapon = SLMA.UPool.MyPool.GetObject("DrunkenPunches_Left");
                // Three moves in the listed order replace any earlier child objects.
                unit.objectsToSpawnAsChildren = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Move_DrunkAndDrunk"),
                    SLMA.UPool.MyPool.GetObject("Move_SpinDodgeDrunk"),
                    SLMA.UPool.MyPool.GetObject("Move_KickDrunk")
                };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Kitsune"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("KitsuneBrush");
                // A brush weapon and two props; no body is set.
                unit.m_props = new GameObject[]
                {
                    SLMA.UPool.MyPool.GetObject("Kitsune_Mask"),
                    SLMA.UPool.MyPool.GetObject("Kitsune_Skirt")
                };
            }

            // The ground shield carries GeomancerShieldCollider.
            if (unit == (UnitBlueprint)SLMATool.SLMADic["Geomancer"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("Geomancy_Staff");
                // The staff and a single ground-shield move; the body stays as it was.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_Ground_Shield") };
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["Hangman"])
            {
                unit.RightWeapon = SLMA.UPool.MyPool.GetObject("HangmanEntanglement");
                // A weapon and one child move; no body or props are written.
                unit.objectsToSpawnAsChildren = new GameObject[] { SLMA.UPool.MyPool.GetObject("Move_HangedBody") };
            }

            #endregion

            #region Subunits for Support Units

            if (unit == (UnitBlueprint)SLMATool.SLMADic["InstantDeadUnit"])
            {
                // Body only. No block in this method seats this unit as a rider.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Instant_Dead_Base");
            }

            if (unit == (UnitBlueprint)SLMATool.SLMADic["InvisibleVehicleRider"])
            {
                // Both the Submarine and the F22 Jet seat this blueprint object, so this single
                // body assignment reaches both vehicles' riders.
                unit.UnitBase = SLMA.UPool.MyPool.GetObject("Invisible_Humanoid_Base");
            }

            #endregion
        }
    }
}
