/*
 * Exercises the plug-in's weapon components in a shared booted world. Each test spawns a unit at
 * its own far spot from Place and gives it a sword or gun built by Sword or Gun. It then adds the
 * component under test to the held copy, steps the engine and checks trails, spawned copies,
 * sounds and weapon settings. Spawned finds copies by clone name, Pool makes sure a pooled effect
 * exists, and Dispose deletes every root object a test added.
 */
using System.Collections.Generic;
using System.Linq;
using AddonExpansionary;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using UnityEngine;
using Xunit;
using static GameFixture;

[Xunit.Collection("World")]
public class WeaponTests : System.IDisposable
{
    // What a test builds in the scene is removed after it, so that later tests step fewer objects.
    readonly HashSet<GameObject> before = new HashSet<GameObject>(UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects());
    /// <summary>
    /// Only root objects are compared, so anything a test parents under an object that already
    /// existed is left in place.
    /// </summary>
    public void Dispose()
    {
        foreach (GameObject go in UnityEngine.SceneManagement.SceneManager.GetActiveScene().GetRootGameObjects())
            if (!before.Contains(go)) Object.DestroyImmediate(go);
    }

    /// <summary>
    /// Shared by all tests and never reset, so Place moves 200 units further along negative x on
    /// each call: the first call gives (-6000, 0, 3000), the second (-6200, 0, 3000).
    /// </summary>
    static int slot;
    // Each test builds its scene at its own far place.
    static Vector3 Place() => new Vector3(-6000f - 200f * slot++, 0, 3000f);

    /// <summary>
    /// Creates a named object, registers it through Engine.MakeAsset and adds the given component
    /// types in order. Tests hand it to components as the thing they spawn, and Spawned later finds
    /// its copies by this name.
    /// </summary>
    static GameObject Asset(string name, params System.Type[] components)
    {
        var go = new GameObject(name);
        Engine.MakeAsset(go);
        foreach (var t in components) go.AddComponent(t);
        return go;
    }

    /// <summary>
    /// A melee weapon asset with a ForcePoint child one unit above its root. Several tests compare
    /// spawn positions and trail placement against this ForcePoint.
    /// </summary>
    static GameObject Sword(string name)
    {
        var w = new GameObject(name);
        Engine.MakeAsset(w);
        w.AddComponent<MeleeWeapon>();
        var fp = new GameObject("ForcePoint");
        fp.AddComponent<ForcePoint>();
        fp.transform.SetParent(w.transform, false);
        fp.transform.localPosition = new Vector3(0, 1, 0);
        return w;
    }

    /// <summary>
    /// The default cooldown of 2 matters to the DistanceBasedAmmo test, which expects this value
    /// back when the target is far.
    /// </summary>
    static GameObject Gun(string name, float cooldown = 2f)
    {
        var w = new GameObject(name);
        Engine.MakeAsset(w);
        w.AddComponent<RangeWeapon>().internalCooldown = cooldown;
        return w;
    }

    /// <summary>
    /// Each call uses a fresh blueprint with only the right weapon set, and takes the Unit from the
    /// first spawned object. Passing no weapon gives an unarmed unit, as used for targets.
    /// </summary>
    static Unit Spawn(Vector3 at, Team team, GameObject weapon = null)
    {
        var bp = ScriptableObject.CreateInstance<UnitBlueprint>();
        bp.RightWeapon = weapon;
        return bp.Spawn(at, Quaternion.identity, team)[0].GetComponent<Unit>();
    }

    /// <summary>
    /// Returns the copy the unit actually holds, not the asset given to Spawn. Components are added
    /// to this copy so they act on the live weapon.
    /// </summary>
    static GameObject Held(Unit u) => u.holdingHandler.rightObject.gameObject;

    /// <summary>The pooled object, with the components that the plug-in's Set* passes give it added where missing.</summary>
    static GameObject Pool(string name, params System.Type[] components)
    {
        // An object already pooled under the name is reused; otherwise a fresh Asset is registered
        // with DontSave flags. A component type is added to the root only when no child, active or
        // inactive, already has one.
        GameObject o = SLMA.UPool.MyPool.GetObject(name) ?? SLMA.UPool.MyPool.AddObject(name, Asset(name), false, HideFlags.DontSave);
        foreach (var t in components) if (!o.GetComponentInChildren(t, true)) o.AddComponent(t);
        return o;
    }

    /// <summary>The Super Boxer's trail, which several components copy.</summary>
    static TrailRenderer BoxerTrail() => ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>();

    /// <summary>
    /// Matches by name prefix, so copies from earlier tests also count. Tests therefore filter by
    /// distance from their own spot or by spawnerUnit.
    /// </summary>
    static List<TeamHolder> Spawned(string prefab) =>
        Object.FindObjectsOfType<TeamHolder>().Where(t => t.name.StartsWith(prefab + "(Clone)")).ToList();

    /// <summary>
    /// The game is booted before the lookup so that the SoundPlayer service is there. Tests then
    /// search its played list by clip name and position.
    /// </summary>
    static SoundPlayer Sounds()
    {
        Boot();
        return ServiceLocator.GetService<SoundPlayer>();
    }

    /// <summary>
    /// Fires one melee attack with no target. Tests step the engine afterwards before checking any
    /// effect.
    /// </summary>
    static void Swing(GameObject weapon) => weapon.GetComponent<MeleeWeapon>().Attack(null);

    [Fact]
    public void Laser_stops_at_what_it_hits_and_lights_the_spot()
    {
        // Uses a bare object rather than a unit; the line's second point is checked in local space
        // along z.
        var gun = new GameObject("laser");
        gun.transform.position = new Vector3(1000, 0, 0);
        var lr = gun.AddComponent<LineRenderer>();
        gun.AddComponent<Laser>();
        Engine.Step();
        // With nothing in front, the line is expected to end 200 units ahead and the light to stay
        // off.
        Assert.Equal(new Vector3(0, 0, 200), lr.GetPosition(1));
        Assert.False(gun.GetComponentInChildren<Light>(true).enabled);

        // A BoxCollider defaults to a unit cube, so a wall centred at z 10 has its near face at
        // 9.5. The line's end point and the light's world position should both land there, with
        // the light on at intensity 8.
        var wall = new GameObject("wall");
        wall.transform.position = new Vector3(1000, 0, 10);
        wall.AddComponent<BoxCollider>();
        Engine.Step();
        Assert.Equal(9.5f, lr.GetPosition(1).z, 3);
        Light light = gun.GetComponentInChildren<Light>();
        Assert.True(light.enabled);
        Assert.Equal(8f, light.intensity);
        Assert.Equal(new Vector3(1000, 0, 9.5f), light.transform.position);
        // Only the wall is removed here; the laser object is left for Dispose.
        Object.DestroyImmediate(wall);
    }

    [Fact]
    public void SwingSummon_shows_its_trail_and_spawns_at_the_force_point_while_swinging()
    {
        // Touches the boxer weapon's trail first, since SwingSummon copies it onto the ForcePoint.
        BoxerTrail();
        Unit unit = Spawn(Place(), Team.Red, Sword("SummonSword"));
        GameObject w = Held(unit);
        w.AddComponent<SwingSummon>().objectToSpawn = Asset("SummonBolt");
        // After one frame the copied trail is on the ForcePoint but hidden, with its colour set.
        Engine.Step();
        TrailRenderer trail = w.GetComponentInChildren<ForcePoint>().GetComponent<TrailRenderer>();
        Assert.False(trail.enabled);
        Assert.Equal(new Color(0, 2, 3, 0.7f), trail.material.color);
        Swing(w);
        // One frame after the swing the trail shows, and one bolt sits exactly at the ForcePoint
        // on the wielder's red team.
        Engine.Step();
        Assert.True(trail.enabled);
        List<TeamHolder> bolts = Spawned("SummonBolt");
        Assert.Single(bolts);
        Assert.Equal(w.GetComponentInChildren<ForcePoint>().transform.position, bolts[0].transform.position);
        Assert.Equal(Team.Red, bolts[0].team);
        // Twelve more frames bring the total to three bolts, so spawning repeats during the swing.
        Engine.Step(12);
        Assert.Equal(3, Spawned("SummonBolt").Count);
        // Twenty further frames end the swing, and the trail is hidden again.
        Engine.Step(20);
        Assert.False(trail.enabled);
    }

    [Fact]
    public void SwingSummonDivineSun_strikes_each_enemy_in_range_once_per_cooldown()
    {
        // The pooled sun must exist before the component looks it up.
        Pool("E_DivineSun");
        Vector3 at = Place();
        Unit unit = Spawn(at, Team.Red, Sword("SunSword"));
        // The near enemy, 6 units away, is inside the 15-unit range; the far one, at 40, is
        // outside it.
        Unit near = Spawn(at + new Vector3(6, 0, 0), Team.Blue);
        Unit far = Spawn(at + new Vector3(40, 0, 0), Team.Blue);
        GameObject w = Held(unit);
        w.AddComponent<SwingSummonDivineSun>().range = 15f;
        Engine.Step();
        int before = Spawned("E_DivineSun").Count;
        Swing(w);
        Engine.Step();
        // Only suns within 50 units of this test's spot are counted, because suns from other tests
        // may remain.
        var suns = Spawned("E_DivineSun").Where(t => Vector3.Distance(t.transform.position, at) < 50).ToList();
        Assert.Single(suns);
        // The single sun lands on the near enemy's main rig and belongs to the red team.
        Assert.Equal(near.data.mainRig.position, suns[0].transform.position);
        Assert.Equal(Team.Red, suns[0].team);
        // A second swing 30 frames later must still leave just one sun near this spot.
        Engine.Step(30);
        Swing(w);
        Engine.Step();
        Assert.Single(Spawned("E_DivineSun"), t => Vector3.Distance(t.transform.position, at) < 50);
    }

    [Fact]
    public void SwingSummonWaveDash_spawns_one_dash_per_swing_that_drags_the_wielder()
    {
        // The pooled dash as the plug-in's SetExplosion leaves it: it drags, and its blast spares the team.
        foreach (Explosion e in Pool("E_WaveDash", typeof(DragUnit)).GetComponentsInChildren<Explosion>(true)) e.ignoreTeamMates = true;
        // A blue wielder, so the dash is expected to take the blue team.
        Unit unit = Spawn(Place(), Team.Blue, Sword("DashSword"));
        GameObject w = Held(unit);
        w.AddComponent<SwingSummonWaveDash>();
        Engine.Step();
        // The hip height is recorded before the swing, so that the drag shows up as a rise.
        float hipY = unit.data.hip.position.y;
        Swing(w);
        Engine.Step();
        // Dashes are filtered by spawnerUnit so that other units' dashes are ignored.
        List<TeamHolder> dashes = Spawned("E_WaveDash").Where(t => t.spawnerUnit == unit).ToList();
        Assert.Single(dashes);
        Assert.Equal(Team.Blue, dashes[0].team);
        // The dash's DragUnit points at the wielder, and the dash starts at the ForcePoint.
        Assert.Same(unit, dashes[0].GetComponent<DragUnit>().unitToTeleport);
        Assert.Equal(w.GetComponentInChildren<ForcePoint>().transform.position, dashes[0].transform.position);
        Engine.Step(3);
        // Three frames later the wielder's hip is higher than before the swing.
        Assert.True(unit.data.hip.position.y > hipY);
        Engine.Step(30);
        Swing(w);
        Engine.Step();
        // A second swing 30 frames later makes two dashes in total for this unit, one per swing.
        Assert.Equal(2, Spawned("E_WaveDash").Count(t => t.spawnerUnit == unit));
    }

    [Fact]
    public void SwingTrail_draws_a_trail_per_swing_and_leaves_it_behind_to_fade()
    {
        Unit unit = Spawn(Place(), Team.Red, Sword("TrailSword"));
        GameObject w = Held(unit);
        // The sword gets a CollisionWeapon with damage 500 alongside the SwingTrail.
        w.AddComponent<CollisionWeapon>().damage = 500f;
        var st = w.AddComponent<SwingTrail>();
        st.swingMaterial = new Material(Shader.Find("Standard"));
        Engine.Step();
        Transform fp = w.GetComponentInChildren<ForcePoint>().transform;
        // No trail exists under the ForcePoint before the first swing.
        Assert.Empty(fp.GetComponentsInChildren<TrailRenderer>());
        Swing(w);
        // After the swing, a trail under the ForcePoint shows with width 2 and the given material.
        Engine.Step();
        TrailRenderer trail = fp.GetComponentInChildren<TrailRenderer>();
        Assert.True(trail.enabled);
        Assert.Equal(2f, trail.widthMultiplier);
        Assert.Same(st.swingMaterial, trail.material);
        // Thirty frames later the trail has no parent and carries a shrinking RemoveAfterSeconds
        // set to 3.
        Engine.Step(30);
        Assert.Null(trail.transform.parent);
        var rm = trail.GetComponent<RemoveAfterSeconds>();
        Assert.True(rm.shrink);
        Assert.Equal(3f, rm.seconds);
        // After 160 more frames the trail object is gone. Unity's overloaded bool makes a
        // destroyed object test false.
        Engine.Step(160);
        Assert.False(trail);
    }

    [Fact]
    public void SwingTrailCyberpunk_copies_the_boxer_trail_and_shows_it_while_swinging()
    {
        // Only minVertexDistance is expected to come from this source trail; the rest comes from
        // the component's fields.
        TrailRenderer source = BoxerTrail();
        Unit unit = Spawn(Place(), Team.Red, Sword("CyberSword"));
        GameObject w = Held(unit);
        var c = w.AddComponent<SwingTrailCyberpunk>();
        c.material = new Material(Shader.Find("Standard"));
        c.widthMultiplier = 4f;
        c.time = 0.8f;
        Engine.Step();
        TrailRenderer trail = w.GetComponentInChildren<ForcePoint>().GetComponent<TrailRenderer>();
        // Material, width 4 and time 0.8 are taken from the component, and the trail stays hidden
        // until a swing.
        Assert.Same(c.material, trail.material);
        Assert.Equal(4f, trail.widthMultiplier);
        Assert.Equal(0.8f, trail.time);
        Assert.Equal(source.minVertexDistance, trail.minVertexDistance);
        Assert.False(trail.enabled);
        Swing(w);
        Engine.Step();
        Assert.True(trail.enabled);
    }

    [Fact]
    public void SwingEnlarge_grows_the_weapon_while_swinging_and_shrinks_it_after()
    {
        // Boots the game and keeps the sound service so that played clips can be searched.
        SoundPlayer sounds = Sounds();
        Unit unit = Spawn(Place(), Team.Red, Sword("BigSword"));
        GameObject w = Held(unit);
        w.AddComponent<SwingEnlarge>().transformSpeed = 12f;
        Engine.Step();
        Swing(w);
        // Twenty frames into the swing the weapon is three times its size, with a Log sound at its
        // position.
        Engine.Step(20);
        Assert.Equal(Vector3.one * 3f, w.transform.localScale);
        Assert.Contains(sounds.played, p => p.name == "Effects/Log" && Vector3.Distance(p.position, w.transform.position) < 0.01f);
        // Thirty frames later it is back to scale one, with a CactusPoof sound at its position.
        Engine.Step(30);
        Assert.Equal(Vector3.one, w.transform.localScale);
        Assert.Contains(sounds.played, p => p.name == "Effects/CactusPoof" && Vector3.Distance(p.position, w.transform.position) < 0.01f);
    }

    [Fact]
    public void SwingEnableCollision_arms_the_colliders_and_spawns_at_them_while_swinging()
    {
        SoundPlayer sounds = Sounds();
        Unit unit = Spawn(Place(), Team.Blue, Sword("Whip"));
        GameObject w = Held(unit);
        var chain = new GameObject("chain");
        chain.transform.SetParent(w.transform, false);
        chain.transform.localPosition = new Vector3(0, 2, 0);
        var mc = chain.AddComponent<MeshCollider>();
        // The collider starts disabled, so that being switched on during the swing can be seen.
        mc.enabled = false;
        var sec = w.AddComponent<SwingEnableCollision>();
        sec.objectToFollow = chain;
        sec.objectToSpawn = Asset("ChainBlast");
        Engine.Step();
        Swing(w);
        // Fourteen frames into the swing the collider is on. One blast for this unit sits at the
        // chain on the blue team, and a Pitchfork sound has played there.
        Engine.Step(14);
        Assert.True(mc.enabled);
        var blasts = Spawned("ChainBlast").Where(t => t.spawnerUnit == unit).ToList();
        Assert.Single(blasts);
        Assert.Equal(Team.Blue, blasts[0].team);
        Assert.Equal(chain.transform.position, blasts[0].transform.position);
        Assert.Contains(sounds.played, p => p.name == "Farmer Hits/Pitchfork" && p.position == chain.transform.position);
        // The collider is still on 12 frames later and off after 40 more.
        Engine.Step(12);
        Assert.True(mc.enabled);
        Engine.Step(40);
        Assert.False(mc.enabled);
    }

    [Fact]
    public void ThunderstruckSwing_leaves_thunder_on_the_ground_below_while_swinging()
    {
        Pool("TrailThunderstruck");
        Vector3 at = Place();
        var ground = new GameObject("ground");
        // A box 1 high centred at y -0.5 has its top at y 0, so the marks should land at height 0.
        ground.transform.position = at + new Vector3(0, -0.5f, 0);
        ground.AddComponent<BoxCollider>().size = new Vector3(20, 1, 20);
        Unit unit = Spawn(at, Team.Red, Sword("ThunderSword"));
        GameObject w = Held(unit);
        var ts = w.AddComponent<ThunderstruckSwing>();
        ts.meleeWeapon = w.GetComponent<MeleeWeapon>();
        // Mask value 1 selects layer 0, which is the layer a new GameObject such as the ground is
        // on.
        ts.mask = 1;
        Engine.Step(2);
        // No marks from this unit before the swing.
        Assert.DoesNotContain(Spawned("TrailThunderstruck"), t => t.spawnerUnit == unit);
        Swing(w);
        Engine.Step(3);
        var marks = Spawned("TrailThunderstruck").Where(t => t.spawnerUnit == unit).ToList();
        // Three frames of swinging leave three marks, placed at the weapon's x and on the ground.
        Assert.Equal(3, marks.Count);
        Assert.Equal(0f, marks[0].transform.position.y, 3);
        Assert.Equal(w.transform.position.x, marks[0].transform.position.x, 3);
        Assert.Equal(Team.Red, marks[0].team);
    }

    [Fact]
    public void HunterLongswordTrail_stacks_fading_trails_per_swing_and_releases_them()
    {
        // The ice material is looked up through Mat before the component starts; its return value
        // is not used.
        Mat("M_viking_ice_Transparent");
        Unit unit = Spawn(Place(), Team.Red, Sword("HunterSword"));
        GameObject w = Held(unit);
        var ht = w.AddComponent<HunterLongswordTrail>();
        ht.length = 4;
        ht.startingPoint = w.GetComponentInChildren<ForcePoint>().gameObject;
        Engine.Step();
        Assert.Empty(w.GetComponentsInChildren<TrailRenderer>());
        Swing(w);
        Engine.Step();
        TrailRenderer[] trails = w.GetComponentsInChildren<TrailRenderer>();
        // A length of 4 gives four trails. The third has time 0.5, alpha 0.5, width 1.5 and sits
        // 0.2 above the starting point.
        Assert.Equal(4, trails.Length);
        Assert.Equal(0.5f, trails[2].time);
        Assert.Equal(0.5f, trails[2].material.color.a);
        Assert.Equal(1.5f, trails[2].widthMultiplier);
        Assert.Equal(ht.startingPoint.transform.position.y + 0.2f, trails[2].transform.position.y, 3);
        // Thirty frames later none remain under the weapon; each is detached and set to remove
        // itself after 10 seconds.
        Engine.Step(30);
        Assert.Empty(w.GetComponentsInChildren<TrailRenderer>());
        Assert.Null(trails[3].transform.parent);
        Assert.Equal(10f, trails[3].GetComponent<RemoveAfterSeconds>().seconds);
    }

    [Fact]
    public void SawBladeFunction_spins_faster_each_frame_and_whirrs()
    {
        // Boots the game and keeps the sound service to check for the whirr.
        SoundPlayer sounds = Sounds();
        var saw = new GameObject("saw");
        saw.transform.position = Place();
        var sb = saw.AddComponent<SawBladeFunction>();
        sb.spinAmount = 120f;
        Engine.Step(13);
        // spinAmount is multiplied by 1.005 each frame: 120 × 1.005^13 ≈ 128.04 after 13 frames.
        Assert.Equal(120f * Mathf.Pow(1.005f, 13), sb.spinAmount, 2);
        Assert.NotEqual(0f, saw.transform.eulerAngles.z);
        Assert.Contains(sounds.played, p => p.name == "Effects/HammerUp" && p.position == saw.transform.position);
    }

    [Fact]
    public void WeaponCreateSubAscend_raises_a_column_of_trails_lit_only_while_swinging()
    {
        TrailRenderer source = BoxerTrail();
        // The pooled thunder mark is ensured because each trail in the column carries a
        // ThunderstruckSwing.
        Pool("TrailThunderstruck");
        Unit unit = Spawn(Place(), Team.Red, Sword("AscendSword"));
        GameObject w = Held(unit);
        w.AddComponent<WeaponCreateSubAscend>().countSet = 3;
        Engine.Step();
        Transform fp = w.transform.Find("ForcePoint");
        // A countSet of 3 gives four children under the ForcePoint, with the top one at local
        // height 4.
        Assert.Equal(4, fp.childCount);
        Transform top = fp.GetChild(3);
        Assert.Equal(new Vector3(0, 4, 0), top.localPosition);
        TrailRenderer trail = top.GetComponent<TrailRenderer>();
        // The top trail's time is 1.6 times the boxer's and its width is 10. Its
        // ThunderstruckSwing is tied to this weapon and uses the same mask as the dark king
        // sword's EvilBossSwing.
        Assert.Equal(source.time * 1.6f, trail.time, 4);
        Assert.Equal(10f, trail.widthMultiplier);
        Assert.Same(w.GetComponent<MeleeWeapon>(), top.GetComponent<ThunderstruckSwing>().meleeWeapon);
        Assert.Equal(((GameObject)SLMALoader.SDic["weapons"]["Darkkingsword"]).GetComponentInChildren<EvilBossSwing>().mask.value, top.GetComponent<ThunderstruckSwing>().mask.value);
        Assert.False(trail.enabled);
        Swing(w);
        Engine.Step();
        Assert.True(trail.enabled);
    }

    [Fact]
    public void RukyrionDivider_stacks_trails_above_the_blade_and_blasts_from_each_while_swinging()
    {
        TrailRenderer source = BoxerTrail();
        Unit unit = Spawn(Place(), Team.Blue, Sword("Divider"));
        GameObject w = Held(unit);
        var rd = w.AddComponent<RukyrionDivider>();
        rd.countSet = 2;
        rd.explosion = Asset("DividerBlast");
        Engine.Step();
        Transform fp = w.GetComponentInChildren<ForcePoint>().transform;
        TrailRenderer[] trails = fp.GetComponentsInChildren<TrailRenderer>();
        // A countSet of 2 gives three trails. The top one is 3.3 above the ForcePoint with 0.28
        // times the boxer's time (1.4 × 0.2) and alpha 0.55, while the middle one has 1.4 times.
        Assert.Equal(3, trails.Length);
        Assert.Equal(fp.position + Vector3.up * 3.3f, trails[2].transform.position);
        Assert.Equal(source.time * 1.4f * 0.2f, trails[2].time, 4);
        Assert.Equal(source.time * 1.4f, trails[1].time, 4);
        Assert.Equal(0.55f, trails[2].material.color.a, 3);
        Assert.False(trails[0].enabled);
        Swing(w);
        Engine.Step(3);
        Assert.True(trails[0].enabled);
        var blasts = Spawned("DividerBlast").Where(t => t.spawnerUnit == unit).ToList();
        // Three frames of swinging give three blasts for this unit, on the blue team, one of them
        // at the top trail.
        Assert.Equal(3, blasts.Count);
        Assert.Equal(Team.Blue, blasts[0].team);
        Assert.Contains(blasts, b => b.transform.position == trails[2].transform.position);
    }

    [Fact]
    public void ReloadGesture_brings_the_left_hand_to_the_gun_for_a_second_after_each_shot()
    {
        Unit unit = Spawn(Place(), Team.Red, Gun("Musket"));
        GameObject w = Held(unit);
        w.AddComponent<ReloadGesture>();
        Engine.Step(2);
        HoldingHandler hh = unit.holdingHandler;
        // Before any shot the gun is not marked as held and the left hand is idle.
        Assert.False(hh.rightObject.held);
        Assert.Equal(HoldingHandler.HandActivity.None, hh.leftHandActivity);
        // One shot makes the left hand hold the same object as the right; 50 frames later it is
        // idle again.
        w.GetComponent<RangeWeapon>().Attack(null);
        Engine.Step();
        Assert.Same(hh.rightObject, hh.leftObject);
        Assert.Equal(HoldingHandler.HandActivity.Hold, hh.leftHandActivity);
        Engine.Step(50);
        Assert.Equal(HoldingHandler.HandActivity.None, hh.leftHandActivity);
    }

    [Fact]
    public void DamageBasedUnitsWeapon_scales_damage_and_tint_with_the_units_on_the_field()
    {
        // Both metal materials are fetched first, and the dark one is expected as the blade's
        // first material.
        Mat("Axemetal");
        Material dark = Mat("DarkMetal");
        var axe = new GameObject("CountAxe");
        Engine.MakeAsset(axe);
        axe.AddComponent<MeleeWeapon>();
        axe.AddComponent<CollisionWeapon>().damage = 20f;
        var blade = new GameObject("blade");
        blade.transform.SetParent(axe.transform, false);
        blade.AddComponent<MeshRenderer>();
        Unit unit = Spawn(Place(), Team.Red, axe);
        GameObject w = Held(unit);
        w.AddComponent<DamageBasedUnitsWeapon>();
        Engine.Step(2);
        // The count comes from the team system after stepping, so units left by earlier tests are
        // included. Damage is 20 per unit and the second material's blue is 0.10 per unit: for
        // example, 5 units give 100 damage and blue 0.5.
        int count = Unity.Entities.World.Active.GetOrCreateManager<TeamSystem>().GetAllUnits().Count;
        Assert.Equal(20f * count, w.GetComponent<CollisionWeapon>().damage);
        Material[] mats = w.GetComponentInChildren<MeshRenderer>().materials;
        Assert.Same(dark, mats[0]);
        Assert.Equal(0.10f * count, mats[1].color.b, 3);
    }

    [Fact]
    public void DistanceShootAmount_shoots_more_arrows_at_close_targets()
    {
        Unit unit = Spawn(Place(), Team.Red, Gun("Longbow"));
        GameObject w = Held(unit);
        w.AddComponent<DistanceShootAmount>().range = 6f;
        RangeWeapon rw = w.GetComponent<RangeWeapon>();
        // distanceToTarget is set directly. At 4, inside the range of 6, the bow fires 3 objects;
        // at 20 it falls back to 1.
        unit.data.distanceToTarget = 4f;
        Engine.Step();
        Assert.Equal(3, rw.numberOfObjects);
        unit.data.distanceToTarget = 20f;
        Engine.Step();
        Assert.Equal(1, rw.numberOfObjects);
    }

    [Fact]
    public void DistanceBasedAmmo_swaps_ammo_sound_and_cooldown_by_target_distance()
    {
        Unit unit = Spawn(Place(), Team.Red, Gun("IonGun", 2f));
        GameObject w = Held(unit);
        var dba = w.AddComponent<DistanceBasedAmmo>();
        dba.Distance = 5f;
        dba.CDMelee = 1.5f;
        dba.MeleeAmmo = Asset("Flames");
        dba.RangedAmmo = Asset("Plasma");
        RangeWeapon rw = w.GetComponent<RangeWeapon>();
        // At 3, under the Distance of 5, the gun uses the melee ammo, the 1.5 cooldown and the fan
        // sound.
        unit.data.distanceToTarget = 3f;
        Engine.Step();
        Assert.Same(dba.MeleeAmmo, rw.ObjectToSpawn);
        Assert.Equal(1.5f, rw.internalCooldown);
        Assert.Equal("Effects/FanBlow", rw.SoundRef);
        // At 12 it uses the ranged ammo, its own cooldown of 2 and the wizard sound.
        unit.data.distanceToTarget = 12f;
        Engine.Step();
        Assert.Same(dba.RangedAmmo, rw.ObjectToSpawn);
        Assert.Equal(2f, rw.internalCooldown);
        Assert.Equal("Effects/WizardShoot", rw.SoundRef);
    }

    /// <summary>A red gunner and a blue unit at the distance; moving the blue one away flips the setting back.</summary>
    static void NearThenFar<T>(System.Action<T> setUp, System.Action<RangeWeapon, bool> check) where T : MonoBehaviour
    {
        // The enemy starts 4 units away and is then moved to 34, so check is called first with
        // true and then with false. setUp runs on the newly added component before the first
        // frame, so its fields are set before Start.
        Vector3 at = Place();
        Unit unit = Spawn(at, Team.Red, Gun("Gunner" + typeof(T).Name));
        Unit enemy = Spawn(at + new Vector3(4, 0, 0), Team.Blue);
        GameObject w = Held(unit);
        setUp(w.AddComponent<T>());
        Engine.Step();
        check(w.GetComponent<RangeWeapon>(), true);
        // Only the enemy's root transform is moved, and the component is expected to see the new
        // distance after one frame.
        enemy.transform.position += new Vector3(30, 0, 0);
        Engine.Step();
        check(w.GetComponent<RangeWeapon>(), false);
    }

    [Fact]
    public void ShootAmountBasedDist_shoots_more_when_the_nearest_enemy_is_close()
    {
        // An activationRange of 10 means 4 units counts as near (3 objects) and 34 as far (1).
        NearThenFar<ShootAmountBasedDist>(c => c.activationRange = 10f, (rw, near) => Assert.Equal(near ? 3 : 1, rw.numberOfObjects));
    }

    [Fact]
    public void ChangeShootAmountBasedDist_shoots_more_when_the_nearest_enemy_is_close()
    {
        // Near gives the configured 5 objects; far gives 1.
        NearThenFar<ChangeShootAmountBasedDist>(c => c.numWhenClose = 5, (rw, near) => Assert.Equal(near ? 5 : 1, rw.numberOfObjects));
    }

    [Fact]
    public void ChangeAmmoType_swaps_ammo_cooldown_and_sound_by_the_nearest_enemy()
    {
        GameObject close = Asset("Buckshot"), far = Asset("Slug");
        // The ammo objects and sounds are set here, but the expected cooldowns of 0.1 and 1.4 are
        // not set by the test.
        NearThenFar<ChangeAmmoType>(c => { c.closeAmmunition = close; c.farAmmunition = far; c.closeAmmoSound = "near"; c.farAmmoSound = "far"; },
            (rw, near) =>
            {
                Assert.Same(near ? close : far, rw.ObjectToSpawn);
                Assert.Equal(near ? 0.1f : 1.4f, rw.internalCooldown);
                Assert.Equal(near ? "near" : "far", rw.soundRef);
            });
    }

    [Fact]
    public void SoulforgeSwords_hover_at_their_points_and_throw_one_at_the_target()
    {
        Vector3 at = Place();
        Unit unit = Spawn(at, Team.Red);
        Unit enemy = Spawn(at + new Vector3(0, 0, 8), Team.Blue);
        var sword = new GameObject("SoulSword");
        Engine.MakeAsset(sword);
        // A small projectile asset: no gravity, hit radius 0.5, a disabled RaycastTrail, a
        // renderer and a CodeAnimation child that later checks read.
        sword.AddComponent<MoveTransform>().gravity = 0f;
        sword.AddComponent<ProjectileHit>().radius = 0.5f;
        sword.AddComponent<RaycastTrail>().enabled = false;
        sword.AddComponent<MeshRenderer>();
        new GameObject("anim").AddComponent<Landfall.TABC.CodeAnimation>().transform.SetParent(sword.transform, false);
        var move = new GameObject("SwordCasting");
        move.transform.SetParent(unit.transform, false);
        // Two ShootPosition points: i * 2 - 1 gives x -1 and then 1, at height 3 and z -1.
        for (int i = 0; i < 2; i++)
        {
            var p = new GameObject("point" + i).AddComponent<ShootPosition>();
            p.transform.SetParent(move.transform, false);
            p.transform.localPosition = new Vector3(i * 2 - 1, 3, -1);
        }
        var ss = move.AddComponent<SoulforgeSwords>();
        ss.sourceSword = sword;
        ss.attackRate = 2f;
        ss.throwSpeed = 20f;
        ss.followSpeed = 30f;
        ss.throwCurve = AnimationCurve.Constant(0, 1, 1);
        int attacks = 0;
        ss.Attacked += (target, id) => attacks++;
        // This multiplier of 1.5 is expected to reach each sword's CodeAnimation speedMultiplier.
        unit.WeaponHandler.attackSpeedMultiplier = 1.5f;
        Engine.Step(60);
        List<TeamHolder> swords = Spawned("SoulSword");
        // Without a target, two swords hover near the unit. One sits exactly at the first point,
        // on the red team, and is listed in the unit's renderersToShowHide.
        Assert.Equal(2, swords.Count(s => Vector3.Distance(s.transform.position, at) < 10));
        TeamHolder first = swords.OrderBy(s => Vector3.Distance(s.transform.position, move.transform.GetChild(0).position)).First();
        Assert.Equal(move.transform.GetChild(0).position, first.transform.position);
        Assert.Equal(Team.Red, first.team);
        Assert.Contains(first.GetComponent<MeshRenderer>(), unit.renderersToShowHide);
        // With a target 8 units away, 60 frames give exactly one attack, 50 damage to the enemy,
        // and two swords near the unit again.
        unit.data.targetMainRig = enemy.data.mainRig;
        unit.data.distanceToTarget = 8f;
        Engine.Step(60);
        Assert.Equal(1, attacks);
        Assert.Equal(50f, enemy.data.maxHealth - enemy.data.health);
        Assert.Equal(2, Spawned("SoulSword").Count(s => Vector3.Distance(s.transform.position, at) < 10));
        Assert.Contains(Spawned("SoulSword"), s => s.GetComponentInChildren<Landfall.TABC.CodeAnimation>().speedMultiplier == 1.5f);
        // Destroying the component's object is expected to clear its swords within one frame.
        Object.Destroy(move);
        Engine.Step();
        Assert.DoesNotContain(Spawned("SoulSword"), s => Vector3.Distance(s.transform.position, at) < 10);
    }

    [Fact]
    public void GunsCycler_swaps_in_another_gun_every_six_seconds_held_in_both_hands()
    {
        // Boots the game and keeps the sound service to check for the equip sound.
        SoundPlayer sounds = Sounds();
        Unit unit = Spawn(Place(), Team.Red, Gun("StartGun"));
        GameObject old = Held(unit);
        var move = new GameObject("GunsCycler");
        move.transform.SetParent(unit.transform, false);
        move.AddComponent<GunsCycler>();
        // After 302 frames the starting gun is destroyed and a new RangeWeapon is held in both
        // hands. It is aligned Left, has five times the unit's attack distance as range, is
        // jointed to the left hand, and an equip sound has played at the main rig.
        Engine.Step(302);
        Assert.False(old);
        var gun = (RangeWeapon)unit.WeaponHandler.rightWeapon;
        Assert.Equal(gun.maxRange, unit.m_AttackDistance * 5f);
        Assert.Equal(Weapon.WeaponAlignment.Left, gun.weaponAlignment);
        Assert.Same(gun.GetComponent<Holdable>(), unit.holdingHandler.rightObject);
        Assert.Same(gun.GetComponent<Holdable>(), unit.holdingHandler.leftObject);
        Assert.Same(unit.data, gun.connectedData);
        Assert.Equal(HoldingHandler.HandActivity.WeaponReady, unit.holdingHandler.leftHandActivity);
        Assert.Contains(gun.GetComponents<Joint>(), j => j.connectedBody == unit.data.leftHand.GetComponent<Rigidbody>());
        Assert.Contains(sounds.played, p => p.name == "UI/EquipWeapon" && p.position == unit.data.mainRig.position);
    }

    [Fact]
    public void LongSwordTrail_lines_the_blade_with_team_trails_lit_while_swinging()
    {
        BoxerTrail();
        // The red-team materials that every trail is expected to use; the blue glow is fetched as
        // well.
        Material[] red = { Mat("Glow_Red"), Mat("MusketSmokeBlack"), Mat("CompleteBlack") };
        Mat("Glow_Blue");
        Unit unit = Spawn(Place(), Team.Red, Sword("LongSword"));
        GameObject w = Held(unit);
        MeleeWeapon mw = w.GetComponent<MeleeWeapon>();
        // canDealDamage is switched off first so that the test can see the component turn it back
        // on.
        mw.canDealDamage = false;
        w.AddComponent<LongSwordTrail>();
        Engine.Step();
        TrailRenderer[] trails = w.GetComponentsInChildren<TrailRenderer>();
        // Twenty-six trails line the blade with the last at local height 5.2, each with a red
        // material, and they stay hidden until a swing.
        Assert.Equal(26, trails.Length);
        Assert.Equal(5.2f, trails[25].transform.localPosition.y, 3);
        Assert.All(trails, t => Assert.Contains(t.material, red));
        Assert.True(mw.canDealDamage);
        Assert.False(trails[0].enabled);
        Swing(w);
        Engine.Step();
        Assert.True(trails[0].enabled);
    }
}
