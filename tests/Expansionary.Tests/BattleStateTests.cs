/*
 * Drives each battle-state listener through one scenario. A test spawns units from fresh
 * blueprints around its own far-off origin and adds the listener component. It steps one frame,
 * enters the battle state through the GameStateManager service, then steps frames, or steps until
 * a condition holds within a frame cap. It then checks health, positions, time scale, spawned
 * objects and sounds. Everything a test spawns or collects goes into made, and Dispose destroys it
 * and resets Time.timeScale, because all tests share one world and run one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AddonExpansionary;
using Landfall.TABS;
using Landfall.TABS.GameMode;
using Landfall.TABS.GameState;
using Landfall.TABS.Services;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static GameFixture;

/// <summary>The battle-state listeners, in the world the plug-in has loaded: a unit of each team,
/// the battle entered, frames stepped. Each test's objects sit at their own far place and are
/// removed when it ends.</summary>
[Xunit.Collection("World")]
public class BattleStateTests : IDisposable
{
    /// <summary>
    /// Shared by all instances, while xUnit builds a new instance for each test, so every test
    /// takes the next slot. Slot 0 puts the origin at (20000, 0, -20000) and slot 1 at (21000, 0,
    /// -20000), so the units of different tests stand 1000 units apart.
    /// </summary>
    static int slot;
    readonly Vector3 at;
    /// <summary>
    /// Holds each GameObject the test spawned or collected from a listener's output, so Dispose can
    /// remove it even when an assertion failed first.
    /// </summary>
    readonly List<GameObject> made = new List<GameObject>();

    public BattleStateTests() => at = new Vector3(20000f + 1000f * slot++, 0f, -20000f);

    public void Dispose()
    {
        // The Unity bool check skips objects already destroyed during the test. Time.timeScale is
        // reset because the XDDDD test leaves it at 0, and a following test would otherwise step
        // in frozen time.
        foreach (GameObject go in made) if (go) Object.DestroyImmediate(go);
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Each unit gets its own new blueprint, so health and weapons set here reach no other test.
    /// The offset is relative to this test's origin. Of the GameObjects the blueprint's Spawn
    /// returns, only the first is used.
    /// </summary>
    Unit Spawn(Vector3 offset, Team team, float health = 100f, GameObject rightWeapon = null, GameObject leftWeapon = null)
    {
        var bp = ScriptableObject.CreateInstance<UnitBlueprint>();
        bp.health = health;
        bp.RightWeapon = rightWeapon;
        bp.LeftWeapon = leftWeapon;
        GameObject go = bp.Spawn(at + offset, Quaternion.identity, team)[0];
        made.Add(go);
        return go.GetComponent<Unit>();
    }

    /// <summary>The plug-in's own bundle, in case a test left another.</summary>
    static void Bundle(string clip)
    {
        // Reloads the plug-in's bundle when none is loaded or the loaded one lacks the named clip.
        // The Contains check avoids a reload when the clip is already there.
        if (!Expansionary.UManager.bundle || !Expansionary.UManager.bundle.Contains(clip)) Expansionary.UManager.LoadBundle("expansionarybundle");
    }

    static GameObject Melee()
    {
        // A melee weapon asset: MeleeWeapon and CollisionWeapon give it a swing and a hit, and the
        // renderer's dark grey (red 0.2) is the colour HomeRun's test expects before and after a
        // charge.
        GameObject w = Prefab("Sword", typeof(MeleeWeapon), typeof(CollisionWeapon), typeof(MeshRenderer));
        // A new Material on each call, so a colour one listener writes onto its sword never shows
        // on another test's sword.
        w.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { color = new Color(0.2f, 0.2f, 0.2f) };
        return w;
    }

    /// <summary>
    /// The listeners react to entering this state, which is why each test steps one frame first, so
    /// the added component has a frame before the battle starts.
    /// </summary>
    static void Battle() => ServiceLocator.GetService<GameStateManager>().EnterBattleState();

    /// <summary>
    /// Finds every live object of type T that passes the filter. The tests use it to collect what a
    /// listener spawned (shells, missiles, units, effects), check it, and add it to made.
    /// </summary>
    static List<T> Spawned<T>(Func<T, bool> which) where T : Object => Object.FindObjectsOfType<T>().Where(which).ToList();

    /// <summary>
    /// The blue unit's nearest enemy is the red one 6 units away; the second red unit at -12 is
    /// farther. The test expects the unit's hip to end exactly on the nearer enemy's hip, the enemy
    /// to lose health, and the time service to report a scale of 0.05.
    /// </summary>
    [Fact]
    public void TimePassing_slows_time_and_jumps_onto_the_nearest_enemy_hitting_it()
    {
        Unit unit = Spawn(Vector3.zero, Team.Blue);
        Unit enemy = Spawn(new Vector3(6f, 0f, 0f), Team.Red);
        Spawn(new Vector3(-12f, 0f, 0f), Team.Red);
        unit.gameObject.AddComponent<TimePassing>().cooldown = 23.05f;
        Engine.Step();
        Battle();
        // StepUntil returns false when the condition hasn't held within 100 frames, so a listener
        // that never strikes fails the test instead of hanging it.
        Assert.True(Engine.StepUntil(() => enemy.data.health < 100f, 100));
        Assert.Equal(0.05f, ServiceLocator.GetService<ITimeService>().TimeScale, 4);
        Assert.Equal(enemy.data.mainRig.position, unit.data.mainRig.position);
    }

    /// <summary>
    /// The bomb prefab comes from the vanilla projectiles in SLMALoader.SDic. Before the battle,
    /// one frame lifts the hip 6 units above the origin. After 5 battle frames, the unit's bombs
    /// exist with 200 damage and can hit team-mates, and the hip is kinematic, carries a trail and
    /// has moved.
    /// </summary>
    [Fact]
    public void AirhoundTechnics_flies_kinematic_with_trails_and_drops_shells_on_the_enemy()
    {
        Unit unit = Spawn(Vector3.zero, Team.Red);
        Spawn(new Vector3(2f, 0f, 0f), Team.Blue);
        var airhound = unit.gameObject.AddComponent<AirhoundTechnics>();
        airhound.objectToSpawn = (GameObject)SLMALoader.SDic["projectiles"]["P_Bomb"];
        Engine.Step();
        Assert.Equal(at.y + 6f, unit.data.mainRig.position.y, 3);
        Vector3 start = unit.data.mainRig.position;
        Battle();
        Engine.Step(5);
        // Shells are matched by ownUnit, so bombs left by other tests or other units don't count.
        List<ProjectileHit> shells = Spawned<ProjectileHit>(p => p.ownUnit == unit);
        made.AddRange(shells.Select(s => s.gameObject));
        Assert.NotEmpty(shells);
        Assert.Equal(200f, shells[0].damage);
        Assert.False(shells[0].ignoreTeamMates);
        Assert.True(unit.data.mainRig.isKinematic);
        Assert.NotNull(unit.data.mainRig.GetComponent<TrailRenderer>());
        Assert.NotEqual(start, unit.data.mainRig.position);
    }

    /// <summary>
    /// The two red units stand 8 units either side, equally far. The test expects the unit to land
    /// on the first spawned one within 2000 frames, with time at 0.05 and immunity set to exactly
    /// 0.4 seconds.
    /// </summary>
    [Fact]
    public void TimeSlicer_teleports_onto_an_enemy_in_range_in_slow_motion()
    {
        Unit unit = Spawn(Vector3.zero, Team.Blue);
        Unit first = Spawn(new Vector3(8f, 0f, 0f), Team.Red);
        Spawn(new Vector3(-8f, 0f, 0f), Team.Red);
        unit.gameObject.AddComponent<TimeSlicer>().secondsDelay = 0.1f;
        Engine.Step();
        Battle();
        Assert.True(Engine.StepUntil(() => Vector3.Distance(unit.data.mainRig.position, first.data.mainRig.position) < 0.01f, 2000));
        Assert.Equal(0.05f, ServiceLocator.GetService<ITimeService>().TimeScale, 4);
        Assert.Equal(0.4f, unit.data.immunityForSeconds);
    }

    /// <summary>
    /// Covers the case of a single enemy, where the unit must still reach it.
    /// </summary>
    [Fact]
    public void TimeSlicer_teleports_onto_a_lone_enemy()
    {
        Unit unit = Spawn(Vector3.zero, Team.Blue);
        Unit enemy = Spawn(new Vector3(8f, 0f, 0f), Team.Red);
        unit.gameObject.AddComponent<TimeSlicer>().secondsDelay = 0.1f;
        Engine.Step();
        Battle();
        Assert.True(Engine.StepUntil(() => Vector3.Distance(unit.data.mainRig.position, enemy.data.mainRig.position) < 0.01f, 2000));
    }

    /// <summary>
    /// The red enemy must die within 500 frames and be deactivated. The blue team must be named the
    /// winner with its win conditions cleared, Time.timeScale must be 0, and a copy of the unit
    /// (same blueprint, another Unit) must stand on the dead enemy's hip.
    /// </summary>
    [Fact]
    public void XDDDD_kills_the_enemy_declares_its_team_the_winner_and_freezes_time()
    {
        var modes = ServiceLocator.GetService<GameModeService>();
        Unit unit = Spawn(Vector3.zero, Team.Blue);
        Unit enemy = Spawn(new Vector3(5f, 0f, 0f), Team.Red);
        unit.gameObject.AddComponent<XDDDD>();
        Engine.Step();
        Battle();
        bool died = Engine.StepUntil(() => enemy.data.Dead, 500);
        // The copies are collected into made before any assertion, so they are removed even when
        // an assertion fails.
        made.AddRange(Spawned<Unit>(u => u.unitBlueprint == unit.unitBlueprint).Select(u => u.gameObject));
        Assert.True(died);
        Assert.False(enemy.gameObject.activeSelf);
        Assert.Equal(Team.Blue, modes.CurrentGameMode.Winner);
        Assert.Empty(modes.CurrentGameMode.WinConditionPropagator.winConditions);
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains(Spawned<Unit>(u => u.unitBlueprint == unit.unitBlueprint && u != unit), u => Vector3.Distance(u.transform.position, enemy.data.mainRig.position) < 0.01f);
    }

    /// <summary>
    /// The eclipse needs the bundle's clip, a renderer child whose colour can change, a TeamColor
    /// on the head, and a red material it hands over. The explosion prefab is built with
    /// explodeOnStart off.
    /// </summary>
    [Fact]
    public void AbsoluteEclipse_transforms_at_half_health_and_spawns_explosions_at_the_head()
    {
        Bundle("Wretched_Sounds (1)");
        Unit unit = Spawn(Vector3.zero, Team.Red);
        Spawn(new Vector3(30f, 0f, 0f), Team.Blue);
        var look = new GameObject("Look");
        look.transform.SetParent(unit.transform, false);
        look.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard"));
        TeamColor teamColor = unit.data.head.gameObject.AddComponent<TeamColor>();
        var eclipse = unit.gameObject.AddComponent<AbsoluteEclipseTransformationMechannic>();
        eclipse.redMat = new Material(Shader.Find("Standard")) { name = "red" };
        GameObject boom = Prefab("Boom", typeof(Explosion));
        boom.GetComponent<Explosion>().explodeOnStart = false;
        eclipse.explosion = boom;
        Engine.Step();
        Battle();
        // 60 damage on the default 100 health leaves 40, below half health.
        unit.data.healthHandler.TakeDamage(60f, Vector3.zero);
        Engine.Step(15);
        // Only explosions whose TeamHolder names this unit as spawner are collected, so leftovers
        // from other tests are left out.
        List<Explosion> booms = Spawned<Explosion>(e => e.GetComponent<TeamHolder>() && e.GetComponent<TeamHolder>().spawnerUnit == unit);
        made.AddRange(booms.Select(e => e.gameObject));
        Assert.Equal(Color.black, look.GetComponent<MeshRenderer>().sharedMaterial.color);
        Assert.Same(eclipse.redMat, teamColor.redMaterial);
        Assert.True(unit.data.torso.GetComponent<AudioSource>().isPlaying);
        Assert.Contains(unit.transform.Cast<Transform>(), t => t.name == "Move_CloudyWeather(Clone)");
        Assert.NotEmpty(booms);
        Assert.True(booms[0].ignoreTeamMates);
    }

    /// <summary>
    /// The enemy's 100000 health keeps it alive through the cut. Within 20 frames it must lose
    /// health and be lifted at least 1.5 units (0.001 tolerance), the unit must stand 2.5 units
    /// from it along x, and the right-hand sword must be swinging.
    /// </summary>
    [Fact]
    public void ComboSlash_teleports_beside_the_nearest_enemy_lifting_and_cutting_it()
    {
        Unit unit = Spawn(Vector3.zero, Team.Team1, rightWeapon: Melee());
        Unit enemy = Spawn(new Vector3(3f, 0f, 0f), Team.Team2, 100000f);
        unit.gameObject.AddComponent<ComboSlash>().cooldown = 0.2f;
        Engine.Step();
        float y = enemy.data.mainRig.position.y;
        Battle();
        Assert.True(Engine.StepUntil(() => enemy.data.health < 100000f, 20));
        Assert.True(enemy.data.mainRig.position.y >= y + 1.5f - 0.001f);
        Assert.Equal(2.5f, Mathf.Abs(unit.data.mainRig.position.x - enemy.data.mainRig.position.x), 3);
        Assert.True(((MeleeWeapon)unit.data.weaponHandler.rightWeapon).isSwinging);
    }

    /// <summary>
    /// Same set-up with the weapon in the left hand only, checking that the left weapon swings.
    /// </summary>
    [Fact]
    public void ComboSlash_swings_the_left_hand_weapon_when_the_right_hand_is_empty()
    {
        Unit unit = Spawn(Vector3.zero, Team.Team1, leftWeapon: Melee());
        Unit enemy = Spawn(new Vector3(3f, 0f, 0f), Team.Team2, 100000f);
        unit.gameObject.AddComponent<ComboSlash>().cooldown = 0.2f;
        Engine.Step();
        Battle();
        Assert.True(Engine.StepUntil(() => enemy.data.health < 100000f, 20));
        Assert.True(((MeleeWeapon)unit.data.weaponHandler.leftWeapon).isSwinging);
    }

    /// <summary>
    /// Here the listener sits on the weapon, not the unit. The cut must take 30 to 60 health and
    /// lift the enemy 1.5 units, and the 2.5-unit gap is measured along z rather than x.
    /// </summary>
    [Fact]
    public void SlashCombo_on_the_weapon_slashes_the_nearest_enemy_and_teleports_beside_it()
    {
        Unit unit = Spawn(Vector3.zero, Team.Blue, rightWeapon: Melee());
        Unit enemy = Spawn(new Vector3(3f, 0f, 0f), Team.Red, 100000f);
        unit.data.weaponHandler.rightWeapon.gameObject.AddComponent<SlashCombo>().cooldown = 0.2f;
        Engine.Step();
        float y = enemy.data.mainRig.position.y;
        Battle();
        Assert.True(Engine.StepUntil(() => enemy.data.health < 100000f, 20));
        Assert.InRange(100000f - enemy.data.health, 30f, 60f);
        Assert.True(enemy.data.mainRig.position.y >= y + 1.5f - 0.001f);
        Assert.Equal(2.5f, Mathf.Abs(unit.data.mainRig.position.z - enemy.data.mainRig.position.z), 3);
    }

    /// <summary>
    /// The enemy starts at 40 of 100 health. After 6 battle frames it must still be alive, so the
    /// mark alone doesn't kill. A forced swing through Attack and one frame must kill it and record
    /// the unit as last damager.
    /// </summary>
    [Fact]
    public void HunterMarkMechanic_executes_the_weakest_enemy_in_range_during_a_swing()
    {
        Unit unit = Spawn(Vector3.zero, Team.Blue, rightWeapon: Melee());
        Unit enemy = Spawn(new Vector3(2f, 0f, 0f), Team.Red);
        enemy.data.healthHandler.TakeDamage(60f, Vector3.zero);
        unit.gameObject.AddComponent<HunterMarkMechanic>().cooldown = 0.2f;
        Engine.Step();
        Battle();
        Engine.Step(6);
        Assert.False(enemy.data.Dead);
        unit.data.weaponHandler.rightWeapon.Attack(enemy.data.mainRig);
        Engine.Step();
        Assert.True(enemy.data.Dead);
        Assert.Same(unit, enemy.data.healthHandler.lastDamager);
    }

    /// <summary>
    /// The missile prefab has only MoveTransform and SpellTarget. After 45 battle frames exactly
    /// one missile must target the enemy's hip and carry a blue TeamHolder, the unit must be over
    /// 30 units up, and its trail width multiplier must be 5.
    /// </summary>
    [Fact]
    public void F22Functionality_flies_off_and_fires_a_homing_missile_at_the_nearest_enemy()
    {
        Unit unit = Spawn(Vector3.zero, Team.Blue);
        Unit enemy = Spawn(new Vector3(20f, 0f, 0f), Team.Red);
        var f22 = unit.gameObject.AddComponent<F22Functionality>();
        f22.objectToSpawn = Prefab("Missile", typeof(MoveTransform), typeof(SpellTarget));
        Engine.Step();
        Battle();
        Engine.Step(45);
        List<SpellTarget> missiles = Spawned<SpellTarget>(s => s.rig == enemy.data.mainRig);
        made.AddRange(missiles.Select(m => m.gameObject));
        Assert.Single(missiles);
        Assert.Contains(missiles[0].GetComponents<TeamHolder>(), t => t.team == Team.Blue);
        Assert.True(unit.data.mainRig.position.y > at.y + 30f);
        Assert.Equal(5f, unit.data.mainRig.GetComponent<TrailRenderer>().widthMultiplier);
    }

    /// <summary>
    /// The vanilla P_Rocket is the prefab. The fired shell is found through its SpellTarget aimed
    /// at the enemy and must have 400 damage, no gravity, a 500-second removal and the tracking
    /// component.
    /// </summary>
    [Fact]
    public void F22Technics_flies_off_and_fires_a_tracking_shell_at_the_nearest_enemy()
    {
        Unit unit = Spawn(Vector3.zero, Team.Red);
        Unit enemy = Spawn(new Vector3(20f, 0f, 0f), Team.Blue);
        var f22 = unit.gameObject.AddComponent<F22Technics>();
        f22.objectToSpawn = (GameObject)SLMALoader.SDic["projectiles"]["P_Rocket"];
        Engine.Step();
        Battle();
        Engine.Step(65);
        List<ProjectileHit> shells = Spawned<ProjectileHit>(p => p.GetComponent<SpellTarget>() && p.GetComponent<SpellTarget>().rig == enemy.data.mainRig);
        made.AddRange(shells.Select(p => p.gameObject));
        Assert.Single(shells);
        Assert.Equal(400f, shells[0].damage);
        Assert.False(shells[0].ignoreTeamMates);
        Assert.Equal(0f, shells[0].GetComponent<MoveTransform>().gravity);
        Assert.Equal(500f, shells[0].GetComponent<RemoveAfterSeconds>().seconds);
        Assert.NotNull(shells[0].GetComponent<TrackProjCustomized>());
        Assert.True(unit.data.mainRig.position.y > at.y + 30f);
        // Placing the shell on the enemy's hip makes the hit happen in one frame; its 400 damage
        // exceeds the enemy's 100 health.
        shells[0].transform.position = enemy.data.mainRig.position;
        Engine.Step();
        Assert.True(enemy.data.Dead);
    }

    /// <summary>
    /// Within 110 frames, a shell owned by the unit must exist with a red TeamHolder and exactly
    /// one more HammerUp sound. The kinematic hip must stand 6 units from the origin on the ground
    /// plane and 0.5 below it.
    /// </summary>
    [Fact]
    public void SubmarineTechnics_circles_its_start_and_fires_a_cluster_shell_at_the_enemy()
    {
        Unit unit = Spawn(Vector3.zero, Team.Red);
        Unit enemy = Spawn(new Vector3(20f, 0f, 0f), Team.Blue);
        GameObject shellPrefab = Prefab("Sub_Shell", typeof(MoveTransform), typeof(ClusterMechanique));
        var sub = unit.gameObject.AddComponent<SubmarineTechnics>();
        sub.objectToSpawn = shellPrefab;
        var sounds = ServiceLocator.GetService<SoundPlayer>().played;
        // SoundPlayer's list is shared across tests, so the count before the battle is the
        // baseline.
        int before = sounds.Count(p => p.name == "Effects/HammerUp");
        Engine.Step();
        Battle();
        List<ClusterMechanique> shells = null;
        // The assignment inside the condition keeps the last query's result, so the shells found
        // are used after the loop.
        Assert.True(Engine.StepUntil(() => (shells = Spawned<ClusterMechanique>(c => c.unit == unit)).Count > 0, 110));
        made.AddRange(shells.Select(c => c.gameObject));
        Assert.Contains(shells[0].GetComponents<TeamHolder>(), t => t.team == Team.Red);
        Assert.Equal(before + 1, sounds.Count(p => p.name == "Effects/HammerUp"));
        Vector3 hip = unit.data.mainRig.position;
        Assert.Equal(6f, new Vector2(hip.x - at.x, hip.z - at.z).magnitude, 2);
        Assert.Equal(at.y - 0.5f, hip.y, 2);
        Assert.True(unit.data.mainRig.isKinematic);
    }

    /// <summary>
    /// After 10 battle frames the torso renderer and the hip collider must be off, the unit must be
    /// closer to the enemy, and a camouflage effect must stand within 20 units of the origin.
    /// </summary>
    [Fact]
    public void OnBattleInvisibility_hides_and_drifts_toward_the_enemy_until_in_range()
    {
        Unit unit = Spawn(Vector3.zero, Team.Red);
        Unit enemy = Spawn(new Vector3(10f, 0f, 0f), Team.Blue);
        MeshRenderer look = unit.data.torso.gameObject.AddComponent<MeshRenderer>();
        unit.gameObject.AddComponent<OnBattleInvisibility>();
        Engine.Step();
        float before = Vector3.Distance(unit.data.mainRig.position, enemy.data.mainRig.position);
        Battle();
        Engine.Step(10);
        Assert.False(look.enabled);
        Assert.False(unit.data.mainRig.GetComponent<Collider>().enabled);
        Assert.True(Vector3.Distance(unit.data.mainRig.position, enemy.data.mainRig.position) < before);
        Assert.NotEmpty(Spawned<Transform>(t => t.name == "E_Camouflage(Clone)" && Vector3.Distance(t.position, at) < 20f));
        // Setting distanceToTarget directly marks the enemy as in range without moving anyone. One
        // frame later the unit must be visible, solid and no longer kinematic.
        unit.data.distanceToTarget = 1f;
        Engine.Step();
        Assert.True(look.enabled);
        Assert.True(unit.data.mainRig.GetComponent<Collider>().enabled);
        Assert.False(unit.data.mainRig.isKinematic);
    }

    /// <summary>
    /// The soldier blueprint is blank, so the spawned soldiers can be matched by blueprint. After
    /// 205 frames there must be four red ones, 20 to 23 units above the unit's hip and exactly 3.5
    /// units from it along x.
    /// </summary>
    [Fact]
    public void CallForSoldiers_drops_four_soldiers_of_its_team_from_above()
    {
        Unit unit = Spawn(Vector3.zero, Team.Red);
        var soldier = ScriptableObject.CreateInstance<UnitBlueprint>();
        unit.gameObject.AddComponent<CallForSoldiers>().unitToSpawn = soldier;
        Engine.Step();
        Battle();
        Engine.Step(205);
        List<Unit> soldiers = Spawned<Unit>(u => u.unitBlueprint == soldier);
        made.AddRange(soldiers.Select(u => u.gameObject));
        Assert.Equal(4, soldiers.Count);
        Assert.All(soldiers, s => Assert.Equal(Team.Red, s.Team));
        Assert.All(soldiers, s => Assert.InRange(s.transform.position.y - unit.data.mainRig.position.y, 20f, 23f));
        Assert.All(soldiers, s => Assert.Equal(3.5f, Mathf.Abs(s.transform.position.x - unit.data.mainRig.position.x), 3));
    }

    /// <summary>
    /// The head's voice must start within 1000 frames. One frame later the hip must be rising, and
    /// 11 more frames must leave a growl effect under the head.
    /// </summary>
    [Fact]
    public void PainedScream_screams_from_the_head_growling_and_lifting_the_body()
    {
        Bundle("Wretched_Sounds (4)");
        Unit unit = Spawn(Vector3.zero, Team.Red);
        unit.gameObject.AddComponent<PainedScream>();
        Engine.Step();
        Battle();
        AudioSource voice = unit.data.head.GetComponent<AudioSource>();
        Assert.True(Engine.StepUntil(() => voice.isPlaying, 1000));
        Engine.Step();
        Assert.True(unit.data.hip.GetComponent<Rigidbody>().velocity.y > 0f);
        Engine.Step(11);
        Assert.Contains(unit.data.head.Cast<Transform>(), t => t.name == "E_HumanoidGrowl(Clone)");
    }

    /// <summary>
    /// With 40 base damage and the enemy 1.5 units away, 8 battle frames charge the blade to a red
    /// of 2.2. The forced swing must then deal 42 to 48 damage (40 × 1.05 to 40 × 1.2), throw the
    /// enemy upward, and bring the red back to 0.2.
    /// </summary>
    [Fact]
    public void HomeRun_charges_then_launches_the_enemy_on_a_swing()
    {
        GameObject sword = Melee();
        sword.GetComponent<CollisionWeapon>().damage = 40f;
        Unit unit = Spawn(Vector3.zero, Team.Team1, rightWeapon: sword);
        Unit enemy = Spawn(new Vector3(1.5f, 0f, 0f), Team.Team2);
        unit.gameObject.AddComponent<HomeRun>().cooldown = 0.2f;
        Engine.Step();
        Battle();
        Engine.Step(8);
        Renderer blade = unit.data.weaponHandler.rightWeapon.GetComponent<Renderer>();
        Assert.Equal(2.2f, blade.sharedMaterial.color.r, 3);
        unit.data.weaponHandler.rightWeapon.Attack(enemy.data.mainRig);
        Engine.Step();
        Assert.InRange(100f - enemy.data.health, 40f * 1.05f, 40f * 1.2f);
        Assert.True(enemy.data.mainRig.velocity.y > 0f);
        Assert.Equal(0.2f, blade.sharedMaterial.color.r, 3);
    }
}
