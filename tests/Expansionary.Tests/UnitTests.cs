/*
 * Tests of the plug-in's unit behaviours, each run in a shared scene. Each test builds the
 * smallest set of objects that a component needs, or spawns a registered unit with its riders. It
 * then advances the engine a counted number of frames and asserts what the component did to
 * transforms, rigs, health, materials or spawned clones. Objects a test creates go into the made
 * list, and Dispose destroys them and restores the time scale. Tests place their objects at their
 * own x coordinates so that explosions, nearest-enemy searches and position-filtered
 * FindObjectsOfType queries pick up only that test's objects. The "World" collection keeps xUnit
 * from running these tests in parallel with others in the collection.
 */
using System.Collections.Generic;
using System.Linq;
using AddonExpansionary;
using Landfall.TABS;
using UnityEngine;
using Xunit;
using static GameFixture;

[Xunit.Collection("World")]
public class UnitTests : System.IDisposable
{
    [Fact]
    public void AngeryEye_turns_both_eyes_by_its_parent_name()
    {
        // Builds parent, then "eyes" holder, then two renderer eyes, because the behaviour reads
        // its parent's name to choose the turn.
        GameObject Eyes(string parentName)
        {
            var parent = new GameObject(parentName);
            var head = new GameObject("eyes"); head.transform.SetParent(parent.transform);
            for (int i = 0; i < 2; i++) { var e = new GameObject("eye" + i); e.transform.SetParent(head.transform); e.AddComponent<MeshRenderer>(); }
            head.AddComponent<AngeryEye>();
            return head;
        }
        var one = Eyes("1");
        var other = Eyes("2");
        Engine.Step();
        // The parent named "1" turns both eyes to 105 degrees; the parent named "2" turns them to
        // 75. The last argument is the decimal precision.
        Assert.Equal(105f, one.transform.GetChild(0).localEulerAngles.y, 3);
        Assert.Equal(105f, one.transform.GetChild(1).localEulerAngles.y, 3);
        Assert.Equal(75f, other.transform.GetChild(1).localEulerAngles.y, 3);
    }

    // ---- helpers: units far from other tests (x = 70000 and up), services, registered content ----
    // what a test leaves is removed after it, so that the world stays small for the next ones
    readonly List<GameObject> made = new List<GameObject>();
    /// <summary>
    /// Runs after every test, so a test that raises Time.timeScale cannot speed up the next one.
    /// The truthiness check skips objects a component has already destroyed.
    /// </summary>
    public void Dispose()
    {
        Time.timeScale = 1f;
        foreach (GameObject go in made) if (go) Object.DestroyImmediate(go);
    }
    /// <summary>
    /// Spawns a bare blueprint with only its health set, and records the unit so Dispose removes
    /// it.
    /// </summary>
    Unit Spawn(float x, Team team = Team.Red, float health = 100f)
    {
        var bp = ScriptableObject.CreateInstance<UnitBlueprint>();
        bp.health = health;
        GameObject go = bp.Spawn(new Vector3(x, 0, 0), Quaternion.identity, team)[0];
        made.Add(go);
        return go.GetComponent<Unit>();
    }
    /// <summary>
    /// Fetches a registered asset from SLMALoader.SDic, creating the category or the entry when it
    /// is missing or of another type. Boot runs first so that a later SDic build cannot drop what
    /// the test adds.
    /// </summary>
    static T Content<T>(string category, string name, System.Func<T> make) where T : Object
    {
        Boot(); // SDic is built first, so what a test adds stays
        if (!SLMALoader.SDic.TryGetValue(category, out var d)) SLMALoader.SDic[category] = d = new Dictionary<string, object>();
        if (!d.TryGetValue(name, out object o) || !(o is T)) d[name] = o = make();
        return (T)o;
    }
    /// <summary>
    /// Returns the pooled object of that name, or registers an empty GameObject under it so that
    /// lookups by name succeed.
    /// </summary>
    static GameObject Pooled(string name) => SLMA.UPool.MyPool.GetObject(name) ?? SLMA.UPool.MyPool.AddObject(name, new GameObject(name), false, HideFlags.DontSave);
    // the plug-in's unit of that name, spawned with its riders: the vehicle first, then each rider
    Unit[] Riding(string name, float x, Team team = Team.Red)
    {
        // Spawn returns the vehicle and then every rider, and all of them are recorded for
        // cleanup.
        GameObject[] spawned = ((UnitBlueprint)SLMA.SLMATool.SLMADic[name]).Spawn(new Vector3(x, 0, 0), Quaternion.identity, team);
        made.AddRange(spawned);
        return spawned.Select(g => g.GetComponent<Unit>()).ToArray();
    }

    [Fact]
    public void VengefulEye_turns_the_first_eye_by_its_parent_name()
    {
        Transform Eye(string parentName)
        {
            var head = new GameObject("eyes"); head.transform.SetParent(new GameObject(parentName).transform);
            var e = new GameObject("eye"); e.transform.SetParent(head.transform); e.AddComponent<MeshRenderer>();
            head.AddComponent<VengefulEye>();
            return e.transform;
        }
        // Only the first eye is turned: 135 degrees under parent "1" and 45 under parent "2".
        Transform one = Eye("1"), other = Eye("2");
        Engine.Step();
        Assert.Equal(135f, one.localEulerAngles.y, 3);
        Assert.Equal(45f, other.localEulerAngles.y, 3);
    }

    [Fact]
    public void ThinkingEye_colours_and_turns_the_eyes_under_parent_1()
    {
        // Slice is registered first so the test can check that the eye receives its own material
        // instance and does not share it.
        Material slice = Mat("Slice");
        var head = new GameObject("eyes"); head.transform.SetParent(new GameObject("1").transform);
        var eyes = Enumerable.Range(0, 2).Select(i => { var e = new GameObject("eye" + i); e.transform.SetParent(head.transform); return e.AddComponent<MeshRenderer>(); }).ToArray();
        head.AddComponent<ThinkingEye>();
        Engine.Step();
        // Under parent "1", eye 0 is tinted light grey, eye 1 is tinted black, and eye 1 is turned
        // 90 degrees.
        Assert.Equal(new Color(0.8f, 0.8f, 0.8f), eyes[0].material.color);
        Assert.Equal(Color.black, eyes[1].material.color);
        Assert.NotSame(slice, eyes[0].material);
        Assert.Equal(90f, eyes[1].transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void FaceFlicks_switches_gold_and_glow_every_second()
    {
        // Both materials are registered before the component starts, so it can find them by name.
        Material gold = Mat("M_Pirate_Metal_Gold"), glow = Mat("Glow_Neon_Orange");
        var face = new GameObject("face");
        var mr = new GameObject("mesh").AddComponent<MeshRenderer>(); mr.transform.SetParent(face.transform);
        face.AddComponent<FaceFlicks>();
        // At 0.2 s a frame, the first step is at 0.2 s, Step(5) reaches 1.2 s, past the first
        // switch, and Step(6) reaches 2.4 s, past the second.
        Time.timeScale = 10f; // 0.2 s a frame
        Engine.Step();
        Assert.Same(gold, mr.sharedMaterials[1]);
        // Slot 0 gets render queue 3000 and slot 1 holds the flicking material.
        Assert.Equal(3000, mr.sharedMaterials[0].renderQueue);
        Engine.Step(5);
        Assert.Same(glow, mr.sharedMaterials[1]);
        Engine.Step(6);
        Assert.Same(gold, mr.sharedMaterials[1]);
    }

    [Fact]
    public void DragUnit_pulls_the_rigs_toward_the_point_above_it()
    {
        Unit unit = Spawn(7100);
        var drag = new GameObject("drag"); drag.transform.position = new Vector3(7110, 0, 0);
        drag.AddComponent<DragUnit>().unitToTeleport = unit;
        // The rigs are made kinematic, so gravity and the unit's own movement cannot add to or
        // subtract from the pull.
        unit.data.allRigs.setKinematic = true;
        Time.timeScale = 1f;
        // The pull aims 4 above the drag object, not at it.
        Vector3 target = new Vector3(7110, 4, 0);
        float before = Vector3.Distance(unit.data.hip.position, target);
        Engine.Step(10);
        // 10 frames at 0.02 s make 0.2 s, so a 0.6 drop in distance means the hip approaches at 3
        // units a second.
        Assert.Equal(before - 0.6f, Vector3.Distance(unit.data.hip.position, target), 2);
    }

    [Fact]
    public void ChompyChomp_swings_between_the_limits_and_bites()
    {
        Boot();
        Time.timeScale = 1f;
        var jaw = new GameObject("jaw"); jaw.transform.position = new Vector3(70200, 0, 0);
        var spin = new GameObject("spin"); spin.transform.SetParent(jaw.transform, false);
        jaw.AddComponent<ChompyChomp>().objectToSpin = spin;
        var sounds = ServiceLocator.GetService<SoundPlayer>().played;
        Engine.Step();
        // localEulerAngles reports angles in 0 to 360. After 10 frames, 310 stands for -50, and
        // the next frame moves it 10 back toward the other limit.
        Assert.Equal(40f, spin.transform.localEulerAngles.x, 2);
        Engine.Step(9);
        Assert.Equal(310f, spin.transform.localEulerAngles.x, 2);
        // The bite sound is looked for at the jaw's x, which separates it from sounds that other
        // tests played.
        Assert.Contains(sounds, s => s.name == "Fantasy Dark Hits/EvilTank" && s.position.x == 70200f);
        Engine.Step();
        Assert.Equal(320f, spin.transform.localEulerAngles.x, 2);
    }

    [Fact]
    public void Parachute_Functions_floats_the_unit_then_drops_it_and_goes()
    {
        Unit unit = Spawn(70300);
        var chute = new GameObject("parachute"); chute.transform.SetParent(unit.transform);
        chute.AddComponent<Parachute_Functions>();
        // At 0.2 s a frame, Step(5) covers 1 s of floating with gravity off and the main rig
        // rising, and 37 frames in all reach 7.4 s.
        Time.timeScale = 10f; // 0.2 s a frame
        Engine.Step(5);
        Assert.True(unit.data.mainRig.velocity.y > 0f);
        Assert.All(unit.data.allRigs.AllRigs, r => Assert.False(r.useGravity));
        Engine.Step(32);
        Assert.All(unit.data.allRigs.AllRigs, r => Assert.True(r.useGravity));
        // Unity's == treats a destroyed object as null, which shows that the parachute removed
        // itself after turning gravity back on.
        Assert.True(chute == null);
    }

    [Fact]
    public void RandomSkeletonWeapon_gives_the_blueprint_one_of_the_loadouts()
    {
        GameObject W(string n) => Content("weapons", n, () => Prefab(n));
        // The torch is taken from the pool rather than from Content, so the test compares against
        // the same instance the behaviour picks.
        var torch = SLMA.UPool.MyPool.GetObject("Torches"); // the torch the plug-in's load pooled
        // Maps each possible right weapon to its expected left weapon (null when none) and to its
        // two-handed flag.
        var loadouts = new Dictionary<GameObject, (GameObject left, bool twoHands)>
        {
            [torch] = (null, true), [W("Pitchfork")] = (null, true), [W("Stick")] = (W("Lasso"), false),
            [W("Tool_02")] = (W("Tool_01"), false), [W("Necromancer_knife")] = (W("Necromancer_knife"), false),
        };
        var seen = new HashSet<GameObject>();
        for (int i = 0; i < 40; i++) // every loadout comes up in 40 picks
        {
            Unit unit = Spawn(70400 + i * 10);
            // A stale left weapon is set first, so each assertion shows the pick replacing it,
            // including with null for two-handed loadouts.
            unit.unitBlueprint.LeftWeapon = Prefab("old left");
            unit.gameObject.AddComponent<RandomSkeletonWeapon>();
            Engine.Step();
            Assert.NotNull(unit.unitBlueprint.RightWeapon);
            // A right weapon outside the table fails here, so every pick must be one of the five
            // loadouts.
            Assert.True(loadouts.TryGetValue(unit.unitBlueprint.RightWeapon, out var l));
            Assert.Same(l.left, unit.unitBlueprint.LeftWeapon);
            Assert.Equal(l.twoHands, unit.unitBlueprint.holdinigWithTwoHands);
            seen.Add(unit.unitBlueprint.RightWeapon);
        }
        Assert.Contains(torch, seen);
    }

    [Fact]
    public void RandomPotions_fills_the_potion_with_one_of_the_effects()
    {
        // Maps each first effect to its optional second effect and glass colour. A null colour
        // means the glass keeps white and the potion gets a GameObjectMapper.
        var colours = new Dictionary<string, (string second, Color? colour)>
        {
            ["Exp_TreeConfuse"] = ("Exp_TreeLeavy", new Color(0.5f, 3.8f, 0f)), ["Exp_Freeze"] = ("Exp_EvenMoreFreeze", new Color(0.7f, 0.9f, 1.45f)),
            ["Exp_FireSparkerStarter"] = ("Exp_FireArena", new Color(2, 1, 0.2f)), ["Exp_WindyWall"] = (null, new Color(2, 2, 2)), ["Exp_Grounding"] = (null, null),
        };
        // Pools every effect name so that the behaviour finds each one when it fills
        // ProjectileHit.objectsToSpawn.
        foreach (var kv in colours) { Pooled(kv.Key); if (kv.Value.second != null) Pooled(kv.Value.second); }
        for (int i = 0; i < 6; i++)
        {
            var potion = new GameObject("potion"); potion.transform.position = new Vector3(70500 + i * 10, 50, 0);
            potion.AddComponent<ProjectileHit>();
            var mr = new GameObject("glass").AddComponent<MeshRenderer>(); mr.transform.SetParent(potion.transform, false);
            mr.sharedMaterial = new Material(Shader.Find("Standard"));
            potion.AddComponent<RandomPotions>();
            Engine.Step();
            var spawns = potion.GetComponent<ProjectileHit>().objectsToSpawn;
            // The first spawned effect's name selects the expected entry; an unlisted effect
            // throws on this lookup.
            var picked = colours[spawns[0].objectToSpawn.name];
            Assert.Equal(picked.second == null ? 1 : 2, spawns.Length);
            if (picked.second != null) Assert.Same(Pooled(picked.second), spawns[1].objectToSpawn);
            Assert.Equal(picked.colour ?? Color.white, mr.sharedMaterial.color);
            // Only the colourless choice adds the mapper.
            Assert.Equal(picked.colour == null, potion.GetComponent<GameObjectMapper>() != null);
        }
    }

    [Fact]
    public void BubbleSlowBurst_stops_bursts_and_sometimes_leaves_a_black_clone()
    {
        Boot();
        Time.timeScale = 1f;
        // The owner is Blue with 300 health, so the check below can tell clones' health from the
        // blueprint's.
        Unit unit = Spawn(70600, Team.Blue, 300f);
        var gun = new GameObject("gun"); gun.transform.SetParent(unit.transform);
        var katana = Pooled("Backfacing_Katana");
        // The pooled katana needs a renderer because the clone check below reads renderer
        // materials.
        if (!katana.GetComponentInChildren<Renderer>()) katana.AddComponent<MeshRenderer>();
        GameObject burst = Prefab("UB_BubbleBurst");
        var bubbles = new List<MoveTransform>();
        for (int i = 0; i < 16; i++)
        {
            // Sixteen bubbles from x 70620 to 70770, 10 apart, all inside the [70620, 70800)
            // window that the burst and clone queries filter on.
            var b = new GameObject("bubble"); b.transform.position = new Vector3(70620 + i * 10, 50, 0);
            var move = b.AddComponent<MoveTransform>(); move.gravity = 0f; move.velocity = Vector3.forward * 30f;
            TeamHolder.AddTeamHolder(b, unit, Team.Blue).spawnerWeapon = gun;
            b.AddComponent<BubbleSlowBurst>().explosion = burst;
            bubbles.Add(move);
        }
        Engine.Step(10);
        // After 10 frames the first bubble has stopped moving.
        Assert.Equal(0f, bubbles[0].velocity.magnitude, 3);
        Engine.Step(45);
        Assert.All(bubbles, b => Assert.True(b == null));
        var bursts = Object.FindObjectsOfType<TeamHolder>().Where(t => t.name == "UB_BubbleBurst(Clone)" && t.transform.position.x >= 70620f && t.transform.position.x < 70800f).ToList();
        Assert.Equal(16, bursts.Count);
        Assert.All(bursts, t => Assert.Equal(Team.Blue, t.team));
        var clones = Object.FindObjectsOfType<Unit>().Where(u => u.unitBlueprint && u.unitBlueprint.excludeFromWinCondition && u.transform.position.x >= 70620f && u.transform.position.x < 70800f).ToList();
        // With a 40 % chance per bubble, no clone among 16 has probability 0.6^16, about 0.03 %.
        Assert.NotEmpty(clones); // 40 % each: all 16 missing is 0.03 %
        // Clones are created by the behaviour, not by Spawn, so they are added to made by hand.
        made.AddRange(clones.Select(u => u.gameObject));
        Unit clone = clones[0];
        Assert.Equal(Team.Blue, clone.Team);
        // The clone gets 200 health while the owner's blueprint stays at 300, so making the clone
        // does not change the source blueprint.
        Assert.Equal(200f, clone.data.maxHealth, 3);
        Assert.Equal(300f, unit.unitBlueprint.health);
        Assert.Equal(7, clone.GetComponentInChildren<Renderer>().sharedMaterials.Length);
        // Every one of the clone's seven material slots is black.
        Assert.All(clone.GetComponentInChildren<Renderer>().sharedMaterials, m => Assert.Equal(Color.black, m.color));
    }

    [Fact]
    public void ConjoinedBody_holds_the_Wretched_Emissarys_back_body_above_its_torso()
    {
        Unit[] u = Riding("Wretched Emissary", 70900);
        // Riding's order fixes the roles: the carrier, then the back body, then the third unit.
        Unit carrier = u[0], back = u[1], subs = u[2];
        Engine.Step();
        // The back body's health is the carrier's times 50, and its rigs float without gravity.
        Assert.Equal(carrier.data.health * 50f, back.data.health);
        Assert.All(back.data.allRigs.AllRigs, r => Assert.False(r.useGravity));
        Assert.Equal(1f, subs.data.immunityForSeconds);
        // After one frame, the back body's hip sits 3.2 above the carrier's torso.
        Assert.True(Vector3.Distance(carrier.data.torso.position + Vector3.up * 3.2f, back.data.hip.position) < 0.01f);
    }

    [Fact]
    public void TrappedAndTormentedBody_holds_the_body_below_and_twitches_it()
    {
        Unit unit = Spawn(71000);
        // Gives every rig the drag (0.8, 0.4) so that the halving to (0.4, 0.2) shows.
        unit.data.allRigs.AllDrags = unit.data.allRigs.AllRigs.Select(r => new Vector2(0.8f, 0.4f)).ToArray();
        unit.gameObject.AddComponent<TrappedAndTormentedBody>();
        Engine.Step();
        // The body is sunk to y = -22, and the hip is moved with it.
        Assert.Equal(-22f, unit.transform.position.y, 3);
        Assert.Equal(unit.transform.position, unit.data.hip.position);
        Assert.Equal(new Vector2(0.4f, 0.2f), unit.data.allRigs.AllDrags[0]);
        Engine.Step(7);
        // By frame 8 the legs keep scale 1, while the head's scale moves within 2 % of 1.
        Assert.Equal(Vector3.one, unit.data.legLeft.localScale);
        Assert.InRange(unit.data.head.localScale.x, 0.98f, 1.02f);
        Assert.NotEqual(1f, unit.data.head.localScale.x);
    }

    [Fact]
    public void OnVehicleDeathInstantiateOnRider_gives_the_Airhound_pilot_its_parachute_when_the_Airhound_dies()
    {
        Unit[] u = Riding("Airhound", 71100, Team.Blue);
        Unit vehicle = u[0], rider = u[1];
        Engine.Step();
        Assert.Null(rider.transform.Find("Move_Parachute(Clone)"));
        // No Step follows Die, so the parachute must be attached to the rider during the vehicle's
        // death handling itself.
        vehicle.data.healthHandler.Die();
        Transform chute = rider.transform.Find("Move_Parachute(Clone)");
        Assert.NotNull(chute);
        // The parachute appears at the rider's main rig and carries the rider's team.
        Assert.Equal(rider.data.mainRig.position, chute.position);
        Assert.Equal(Team.Blue, chute.GetComponent<TeamHolder>().team);
    }

    [Fact]
    public void Barrel_Hide_hides_near_its_target_then_comes_out()
    {
        Boot();
        // At 0.2 s a frame, the first frame hides the unit and the next 21 frames reach 4.4 s,
        // after it has come out.
        Time.timeScale = 10f; // 0.2 s a frame
        Unit unit = Spawn(71200);
        var shell = new GameObject("shell"); shell.transform.SetParent(unit.data.torso, false);
        var mc = new GameObject("barrel").AddComponent<MeshCollider>(); mc.transform.SetParent(shell.transform, false);
        var c = new GameObject("hide"); c.transform.SetParent(unit.transform);
        c.AddComponent<Barrel_Hide>();
        // A target 1.5 away is near enough to make the unit hide.
        unit.data.distanceToTarget = 1.5f;
        Engine.Step();
        // While hidden, the rigs are kinematic, the hip is shrunk to 0.1, attacks are held and the
        // barrel collider is convex, with its shell grown tenfold.
        Assert.All(unit.data.allRigs.AllRigs, r => Assert.True(r.isKinematic));
        Assert.Equal(Vector3.one * 0.1f, unit.data.hip.localScale);
        Assert.Equal(1f, unit.data.immunityForSeconds);
        Assert.True(unit.data.weaponHandler.stopAttacksUntil > Time.time);
        Assert.True(mc.convex);
        Assert.Equal(Vector3.one * 10f, shell.transform.localScale);
        Assert.Contains(ServiceLocator.GetService<SoundPlayer>().played, p => p.name == "UI/Unit Removed");
        // Coming out undoes every change: rigs dynamic, hip and shell at scale 1, collider no
        // longer convex.
        Engine.Step(21);
        Assert.All(unit.data.allRigs.AllRigs, r => Assert.False(r.isKinematic));
        Assert.Equal(Vector3.one, unit.data.hip.localScale);
        Assert.False(mc.convex);
        Assert.Equal(Vector3.one, shell.transform.localScale);
    }

    [Fact]
    public void AddWingsCurvy_folds_the_wings_near_the_target_and_spreads_them_far()
    {
        Unit unit = Spawn(71300);
        var wings = new GameObject("wings").AddComponent<Wings>(); wings.transform.SetParent(unit.transform);
        var anim = new GameObject("anim").AddComponent<Animator>(); anim.transform.SetParent(wings.transform);
        var c = new GameObject("curvy"); c.transform.SetParent(unit.transform);
        c.AddComponent<AddWingsCurvy>();
        // A target 100 away is far; 55 frames give the wing curve time to settle before the first
        // check.
        unit.data.distanceToTarget = 100f;
        Engine.Step(55);
        Assert.Equal(30f, wings.flightCurve.keys[0].time);
        Assert.Equal(3f, wings.flightCurve.keys[0].value);
        Assert.Equal(1f, anim.speed);
        // At 5 away, the first curve key drops to time 1, the stored last key's value becomes 1
        // and the animator slows to 0.1.
        unit.data.distanceToTarget = 5f;
        Engine.Step();
        Assert.Equal(1f, wings.flightCurve.keys[0].time);
        Assert.Equal(1f, ((Keyframe)SLMA.s.GetField(wings, "flightCurveLastKeyFrame")).value);
        Assert.Equal(0.1f, anim.speed, 3);
    }

    [Fact]
    public void GeomancerShieldCollider_puts_a_flat_slab_on_the_object()
    {
        // The bundle is loaded only when it lacks the asset, so tests in any order share one load.
        if (Expansionary.UManager.bundle == null || !Expansionary.UManager.bundle.Contains("GeomancerCollision")) Expansionary.UManager.LoadBundle("expansionarybundle");
        var slab = (GameObject)Expansionary.UManager.bundle.LoadAsset("GeomancerCollision");
        // The loaded slab gets a BoxCollider when it has none, so the size check has something to
        // read.
        if (!slab.GetComponentInChildren<BoxCollider>()) slab.AddComponent<BoxCollider>();
        var shield = new GameObject("shield"); shield.transform.position = new Vector3(71400, 0, 0);
        shield.AddComponent<GeomancerShieldCollider>();
        Engine.Step();
        Transform field = shield.transform.Find("GeomancerCollision(Clone)");
        // The clone's box is flattened to 1 × 0.04 × 1.
        Assert.Equal(new Vector3(1f, 0.04f, 1f), field.GetComponentInChildren<BoxCollider>().size);
        // The slab is moved off, and one frame later it is back at the shield's position, so the
        // component holds it there every frame.
        field.localPosition = new Vector3(0, 5, 0);
        Engine.Step();
        Assert.Equal(shield.transform.position, field.position);
    }

    [Fact]
    public void GroundSkinner_and_GameObjectMapper_reskin_with_the_maps_ground()
    {
        // Reuses an existing MapSettings and ground material when another test made them, so the
        // ground the components read is the one compared below.
        var map = MapSettings.Instance ?? new GameObject("map").AddComponent<MapSettings>();
        if (!map.mapGroundMaterial) map.mapGroundMaterial = new Material(Shader.Find("Standard")) { name = "ground" };
        Material ground = map.mapGroundMaterial;
        Unit unit = Spawn(71500);
        var body = new GameObject("body").AddComponent<MeshRenderer>(); body.transform.SetParent(unit.transform);
        body.sharedMaterials = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
        var tc = body.gameObject.AddComponent<TeamColor>();
        unit.gameObject.AddComponent<GroundSkinner>();
        var rock = new GameObject("rock"); rock.transform.position = new Vector3(71510, 0, 0);
        var rockMr = rock.AddComponent<MeshRenderer>(); rockMr.sharedMaterial = new Material(Shader.Find("Standard"));
        rock.AddComponent<GameObjectMapper>();
        Engine.Step();
        // Every slot of the unit's renderer, both team colours and the mapped rock's single slot
        // are replaced by the map's ground material.
        Assert.Equal(new[] { ground, ground }, body.sharedMaterials);
        Assert.Same(ground, tc.redMaterial);
        Assert.Same(ground, tc.blueMaterial);
        Assert.Equal(new[] { ground }, rockMr.sharedMaterials);
    }

    [Fact]
    public void EyeKeepOpened_holds_the_eye_wide_open()
    {
        var face = new GameObject("face");
        var eye = new GameObject("eye").AddComponent<GooglyEye>(); eye.transform.SetParent(face.transform);
        face.AddComponent<EyeKeepOpened>();
        Engine.Step();
        Assert.Equal(GooglyEye.EyeState.WideOpen, eye.currentState);
        // Forcing another state shows that the eye is held wide open frame after frame, not set
        // once at start.
        eye.SetState(GooglyEye.EyeState.ANGRY);
        Engine.Step();
        Assert.Equal(GooglyEye.EyeState.WideOpen, eye.currentState);
    }

    [Fact]
    public void LimitChildAmount_removes_extra_children_and_shows_immunity()
    {
        // The immunity effect is pooled so the component can spawn it by name.
        Pooled("E_EffectImmunityIndication");
        Unit unit = Spawn(71600);
        var holder = new GameObject("effects"); holder.transform.SetParent(unit.transform);
        for (int i = 0; i < 3; i++) new GameObject("effect" + i).transform.SetParent(holder.transform);
        // Three children with a limit of one: the first, effect0, stays.
        holder.AddComponent<LimitChildAmount>().maxChildAmount = 1;
        Engine.Step();
        Assert.Equal(1, holder.transform.childCount);
        Assert.Equal("effect0", holder.transform.GetChild(0).name);
        // Each of the two removed children leaves one immunity marker on the unit's right hand.
        Assert.Equal(2, unit.data.rightHand.Cast<Transform>().Count(t => t.name == "E_EffectImmunityIndication(Clone)"));
    }

    [Fact]
    public void LoopExplosion_explodes_again_after_each_delay()
    {
        Unit first = Spawn(71700), second = Spawn(71800);
        var loop = new GameObject("loop"); loop.transform.position = first.data.mainRig.position;
        var ex = new GameObject("blast").AddComponent<Explosion>(); ex.transform.SetParent(loop.transform, false);
        // With explodeOnStart off, every blast comes from LoopExplosion; zero force keeps bodies
        // in place for the health checks.
        ex.explodeOnStart = false; ex.damage = 10f; ex.force = 0f; ex.radius = 3f;
        loop.AddComponent<LoopExplosion>();
        Engine.Step();
        Assert.Equal(90f, first.data.health);
        // Moving the second unit onto the first after the first blast shows that a later loop,
        // within six frames, strikes again for another 10 damage.
        second.transform.position = first.transform.position;
        Engine.Step(6);
        Assert.Equal(90f, second.data.health);
    }

    [Fact]
    public void MapFunctionality_used_map_halves_the_nearest_enemy_and_is_spent()
    {
        Boot();
        Pooled("E_MapUsed");
        // The map prefab is built with a RangeWeapon and the MapFunctionality component, and it is
        // given as the spawned unit's left weapon.
        GameObject map = Prefab("UB_Map", typeof(RangeWeapon), typeof(MapFunctionality));
        // The enemy at 71905 is nearer to the user at 71900 than the one at 71950, so only it
        // should be hit.
        Unit enemy = Spawn(71905, Team.Blue), far = Spawn(71950, Team.Blue);
        var outline = new GameObject("outline").AddComponent<Outline>(); outline.transform.SetParent(enemy.transform); outline.enabled = false;
        var bp = ScriptableObject.CreateInstance<UnitBlueprint>(); bp.LeftWeapon = map;
        Unit unit = bp.Spawn(new Vector3(71900, 0, 0), Quaternion.identity, Team.Red)[0].GetComponent<Unit>(); made.Add(unit.gameObject);
        Weapon weapon = unit.WeaponHandler.leftWeapon;
        // Two frames let the weapon settle in the hand before Attack is called directly.
        Engine.Step(2);
        weapon.Attack(enemy.data.mainRig);
        Assert.Equal(50f, enemy.data.health);
        Assert.Equal(100f, far.data.health);
        Assert.True(outline.enabled);
        Assert.Equal(HoldingHandler.HandActivity.WeaponReady, unit.holdingHandler.leftHandActivity);
        // A second use leaves health at 50; the next frame destroys the weapon and leaves an
        // E_MapUsed effect on Red near the user.
        weapon.Attack(enemy.data.mainRig);
        Assert.Equal(50f, enemy.data.health);
        Engine.Step();
        Assert.True(weapon == null);
        Assert.Contains(Object.FindObjectsOfType<TeamHolder>(), t => t.name == "E_MapUsed(Clone)" && t.team == Team.Red && t.transform.position.x > 71890f && t.transform.position.x < 71910f);
    }

    [Fact]
    public void GlideDownOnStart_lifts_the_body_22_up()
    {
        Unit unit = Spawn(72000);
        float hip = unit.data.hip.position.y;
        unit.gameObject.AddComponent<GlideDownOnStart>();
        Engine.Step();
        Assert.Equal(hip + 22f, unit.data.hip.position.y, 3);
    }

    [Fact]
    public void UnnamedWhisper_whispers_from_the_head_of_a_living_unit()
    {
        if (Expansionary.UManager.bundle == null || !Expansionary.UManager.bundle.Contains("Unnamed Sound")) Expansionary.UManager.LoadBundle("expansionarybundle");
        Unit unit = Spawn(72100), dead = Spawn(72110);
        dead.data.healthHandler.Die();
        unit.gameObject.AddComponent<UnnamedWhisper>();
        dead.gameObject.AddComponent<UnnamedWhisper>();
        // The whisper's pitch follows the time scale, so 0.5 shows up as pitch 0.5.
        Time.timeScale = 0.5f;
        Engine.Step();
        AudioSource source = unit.data.head.GetComponent<AudioSource>();
        Assert.True(source.isPlaying);
        Assert.True(source.loop);
        Assert.Equal(0.5f, source.pitch);
        // The unit that was already dead gets no playing whisper.
        Assert.False(dead.data.head.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void RandomForstThunder_strikes_three_times_every_4_seconds_around_the_unit()
    {
        Unit unit = Spawn(72200);
        var c = new GameObject("thunder"); c.transform.SetParent(unit.transform);
        c.AddComponent<RandomForstThunder>().explosion = Prefab("UB_Thunder");
        Time.timeScale = 10f; // 0.2 s a frame
        List<GameObject> Strikes() => Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == "UB_Thunder(Clone)").ToList();
        // 15 frames at 0.2 s make 3 s with no strike; 21 frames make 4.2 s, after the first volley
        // of three.
        Engine.Step(15);
        Assert.Empty(Strikes());
        Engine.Step(6);
        var strikes = Strikes();
        made.AddRange(strikes);
        Assert.Equal(3, strikes.Count);
        Assert.All(strikes, g =>
        {
            // Strikes land within 12 of the unit on x and z, at the height of its main rig.
            Assert.InRange(g.transform.position.x - unit.data.mainRig.position.x, -12f, 12f);
            Assert.InRange(g.transform.position.z, -12f, 12f);
            Assert.Equal(unit.data.mainRig.position.y, g.transform.position.y, 3);
        });
    }

    [Fact]
    public void TeleportsRiderToVehicles_keeps_the_F22s_rider_on_and_kills_it_with_the_jet()
    {
        Unit[] u = Riding("F22 Jet", 72300);
        Unit vehicle = u[0], rider = u[1];
        Engine.Step();
        // After one frame, every rider rig sits within 0.01 of the jet's main rig.
        Assert.All(rider.data.allRigs.AllRigs, r => Assert.True(Vector3.Distance(vehicle.data.mainRig.position, r.position) < 0.01f));
        Assert.Equal(1f, rider.data.immunityForSeconds);
        vehicle.data.healthHandler.Die();
        Engine.Step();
        Assert.True(rider.data.Dead);
        // When the jet dies, the rider dies on the next frame and gets a KillAfterSeconds.
        Assert.NotNull(rider.GetComponent<KillAfterSeconds>());
    }

    [Fact]
    public void HangedBodyBase_hangs_the_body_by_a_rope_and_frees_its_joints_in_death()
    {
        Unit unit = Spawn(72400);
        // A FootSupport and a head joint are added so the test can see the component make the foot
        // slippery and lock the joint.
        var foot = unit.data.footLeft.gameObject.AddComponent<FootSupport>();
        var joint = unit.data.head.gameObject.AddComponent<ConfigurableJoint>();
        var rope = new Material(Shader.Find("Standard"));
        var c = new GameObject("hanged"); c.transform.SetParent(unit.transform);
        var hanged = c.AddComponent<HangedBodyBase>(); hanged.ropeMaterial = rope;
        Engine.Step();
        LineRenderer line = unit.data.head.GetComponent<LineRenderer>();
        Assert.Same(rope, line.sharedMaterial);
        Assert.Equal(0.1f, line.startWidth);
        // The rope runs from the head to a point 100 above it.
        Assert.Equal(unit.data.head.position + Vector3.up * 100f, line.GetPosition(1));
        Assert.Equal(0f, foot.foot.dynamicFriction);
        Assert.Same(foot.foot, foot.slippery);
        Assert.Equal(100f, foot.extraNoSupportTime);
        Assert.Equal(ConfigurableJointMotion.Locked, joint.angularXMotion);
        unit.data.healthHandler.Die();
        Engine.Step();
        // Death frees the joint's angular motion.
        Assert.Equal(ConfigurableJointMotion.Free, joint.angularXMotion);
        Assert.Equal(ConfigurableJointMotion.Free, joint.angularZMotion);
    }

    [Fact]
    public void HangEntanglement_hurts_the_attackers_target_and_ties_a_rope_to_it()
    {
        Boot();
        Mat("Mongolian_Brown");
        // The target has 1000 health, so the 890 to 940 range below means 60 to 110 damage.
        Unit attacker = Spawn(72500), target = Spawn(72505, Team.Blue, 1000f);
        attacker.data.targetData = target.data;
        var gun = new GameObject("gun"); gun.transform.SetParent(attacker.transform);
        var shot = new GameObject("entangle");
        TeamHolder.AddTeamHolder(shot, attacker, Team.Red).spawnerWeapon = gun;
        // The lasso effect comes from the registered effects; the spawned copy is looked up by its
        // clone name on the target.
        shot.AddComponent<HangEntanglement>().objectToSpawn = (GameObject)SLMALoader.SDic["effects"]["15_E_Lasso"];
        Engine.Step();
        Assert.InRange(target.data.health, 890f, 940f);
        Assert.True(shot == null);
        Transform rope = target.transform.Find("15_E_Lasso(Clone)");
        Assert.Equal(5f, rope.GetComponent<RemoveAfterSeconds>().seconds);
        // The rope copy carries no Disarm, lasts 5 s and pulls with HangUnitRope.
        Assert.Null(rope.GetComponentInChildren<Disarm>());
        Assert.NotNull(rope.GetComponent<HangUnitRope>());
    }

    [Fact]
    public void HangUnitRope_pulls_the_unit_to_its_destination_and_keeps_it_grounded()
    {
        Boot();
        Material brown = Mat("Mongolian_Brown");
        Unit unit = Spawn(7300), far = Spawn(7360);
        unit.data.isGrounded = false;
        var rope = new GameObject("rope"); rope.transform.SetParent(unit.transform);
        Vector3 dest = new Vector3(7300, 6, 2);
        var pull = rope.AddComponent<HangUnitRope>();
        pull.destination = dest;
        // A second rope at another x with the same offset to its destination must get the same
        // speed, so the speed depends only on the offset.
        var farPull = new GameObject("rope").AddComponent<HangUnitRope>();
        farPull.transform.SetParent(far.transform);
        farPull.destination = new Vector3(7360, 6, 2);
        Engine.Step();
        Assert.Equal(pull.speed, farPull.speed, 3);
        // After 100 frames, the unit is within 0.05 of the destination, marked grounded and kept
        // from falling, with a brown 0.1-wide rope line.
        Engine.Step(100);
        LineRenderer line = rope.GetComponent<LineRenderer>();
        Assert.Same(brown, line.sharedMaterial);
        Assert.Equal(0.1f, line.endWidth, 3);
        Assert.True(unit.data.isGrounded);
        Assert.Equal(1f, unit.data.cantFallForSeconds);
        Assert.True(Vector3.Distance(dest, unit.data.mainRig.position) < 0.05f);
        Assert.Contains(ServiceLocator.GetService<SoundPlayer>().played, p => p.name == "Misc Effects/RopeStretch");
    }

    [Fact]
    public void ClusterMechanique_stops_then_splits_into_homing_shots_at_the_nearest_enemy()
    {
        Boot();
        Unit unit = Spawn(72600), enemy = Spawn(72610, Team.Blue);
        var gun = new GameObject("gun"); gun.transform.SetParent(unit.transform);
        // The shot prefab carries the parts each split shot needs: a hit, a spell target and a
        // renderer.
        GameObject shotPrefab = Prefab("UB_ClusterShot", typeof(ProjectileHit), typeof(SpellTarget), typeof(MeshRenderer));
        GameObject spark = Prefab("UB_ClusterSpark"), blast = Prefab("UB_ClusterBlast");
        var shell = new GameObject("shell"); shell.transform.position = new Vector3(72600, 20, 0);
        var move = shell.AddComponent<MoveTransform>(); move.gravity = 0f; move.velocity = new Vector3(0.2f, 0, 0);
        TeamHolder.AddTeamHolder(shell, unit, Team.Red).spawnerWeapon = gun;
        var cluster = shell.AddComponent<ClusterMechanique>();
        cluster.spark = spark; cluster.explosion = blast; cluster.projectile = shotPrefab;
        Engine.Step();
        // The 0.2 launch speed times five is 1.0; one frame of braking brings it to 0.8.
        Assert.Equal(0.8f, move.velocity.x, 3); // five times the launch, less one frame's braking
        // Fails when the shell has not split and destroyed itself within 20 frames.
        Assert.True(Engine.StepUntil(() => shell == null, 20));
        // Counts objects of a name within 2 of the shell's start, where all the splitting happens.
        List<GameObject> Named(string n) => Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).Where(g => g.name == n && Vector3.Distance(g.transform.position, new Vector3(72600, 20, 0)) < 2f).ToList();
        var shots = Named("UB_ClusterShot(Clone)");
        made.AddRange(shots); made.AddRange(Named("UB_ClusterSpark(Clone)")); made.AddRange(Named("UB_ClusterBlast(Clone)"));
        Assert.InRange(shots.Count, 25, 31);
        // There is one blast per shot plus one, and two sparks.
        Assert.Equal(shots.Count + 1, Named("UB_ClusterBlast(Clone)").Count);
        Assert.Equal(2, Named("UB_ClusterSpark(Clone)").Count);
        Assert.All(shots, g =>
        {
            // Each shot homes on the enemy's main rig with timer 1, deals 100 damage and keeps the
            // firer's Red team.
            Assert.Same(enemy.data.mainRig, g.GetComponent<SpellTarget>().rig);
            Assert.Equal(1f, g.GetComponent<TrackProjCustomized>().timer);
            Assert.Equal(100f, g.GetComponent<ProjectileHit>().damage);
            Assert.Contains(g.GetComponents<TeamHolder>(), t => t.team == Team.Red);
        });
    }
}
