using System.Collections.Generic;
using System.Linq;
using AddonExpansionary;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    static int slot;
    // Each test builds its scene at its own far place.
    static Vector3 Place() => new Vector3(-6000f - 200f * slot++, 0, 3000f);

    static GameObject Asset(string name, params System.Type[] components)
    {
        var go = new GameObject(name);
        foreach (var t in components) go.AddComponent(t);
        Engine.MakeAsset(go);
        return go;
    }

    static GameObject Sword(string name)
    {
        var w = new GameObject(name);
        w.AddComponent<MeleeWeapon>();
        var fp = new GameObject("ForcePoint");
        fp.AddComponent<ForcePoint>();
        fp.transform.SetParent(w.transform, false);
        fp.transform.localPosition = new Vector3(0, 1, 0);
        Engine.MakeAsset(w);
        return w;
    }

    static GameObject Gun(string name, float cooldown = 2f)
    {
        var w = new GameObject(name);
        var rw = w.AddComponent<RangeWeapon>();
        rw.internalCooldown = cooldown;
        Engine.MakeAsset(w);
        return w;
    }

    static Unit Spawn(Vector3 at, Team team, GameObject weapon = null)
    {
        var bp = ScriptableObject.CreateInstance<UnitBlueprint>();
        bp.RightWeapon = weapon;
        return bp.Spawn(at, Quaternion.identity, team)[0].GetComponent<Unit>();
    }

    static GameObject Held(Unit u) => u.holdingHandler.rightObject.gameObject;

    static void Sdic(string cat, string name, object o)
    {
        if (!SLMALoader.SDic.TryGetValue(cat, out var d)) SLMALoader.SDic[cat] = d = new Dictionary<string, object>();
        if (!d.ContainsKey(name)) d[name] = o;
    }

    static GameObject Pool(string name, params System.Type[] components)
    {
        if (!SLMA.UPool.MyPool.GetObject(name)) SLMA.UPool.MyPool.AddObject(name, Asset(name, components), false, HideFlags.DontSave);
        return SLMA.UPool.MyPool.GetObject(name);
    }

    static Material Mat(string name)
    {
        Sdic("materials", name, new Material(Shader.Find("Standard")) { name = name });
        return (Material)SLMALoader.SDic["materials"][name];
    }

    /// <summary>The Super Boxer's trail, which several components copy.</summary>
    static TrailRenderer BoxerTrail()
    {
        var w = new GameObject("Leg_SuperBoxer_W");
        var t = w.AddComponent<TrailRenderer>();
        t.time = 0.5f; t.widthMultiplier = 0.3f;
        Engine.MakeAsset(w);
        Sdic("weapons", "Leg_SuperBoxer_W", w);
        return ((GameObject)SLMALoader.SDic["weapons"]["Leg_SuperBoxer_W"]).GetComponentInChildren<TrailRenderer>();
    }

    static List<TeamHolder> Spawned(string prefab) =>
        Object.FindObjectsOfType<TeamHolder>().Where(t => t.name.StartsWith(prefab + "(Clone)")).ToList();

    static SoundPlayer Sounds()
    {
        GameContent.Boot();
        Engine.StepUntil(() => ServiceLocator.GetService<ISaveLoaderService>() != null, 20);
        return ServiceLocator.GetService<SoundPlayer>();
    }

    static void Swing(GameObject weapon) => weapon.GetComponent<MeleeWeapon>().Attack(null);

    [Fact]
    public void Laser_stops_at_what_it_hits_and_lights_the_spot()
    {
        var gun = new GameObject("laser");
        gun.transform.position = new Vector3(1000, 0, 0);
        var lr = gun.AddComponent<LineRenderer>();
        gun.AddComponent<Laser>();
        Engine.Step();
        Assert.Equal(new Vector3(0, 0, 200), lr.GetPosition(1));
        Assert.False(gun.GetComponentInChildren<Light>(true).enabled);

        var wall = new GameObject("wall");
        wall.transform.position = new Vector3(1000, 0, 10);
        wall.AddComponent<BoxCollider>();
        Engine.Step();
        Assert.Equal(9.5f, lr.GetPosition(1).z, 3);
        Light light = gun.GetComponentInChildren<Light>();
        Assert.True(light.enabled);
        Assert.Equal(8f, light.intensity);
        Assert.Equal(new Vector3(1000, 0, 9.5f), light.transform.position);
        Object.DestroyImmediate(wall);
    }

    [Fact]
    public void SwingSummon_shows_its_trail_and_spawns_at_the_force_point_while_swinging()
    {
        BoxerTrail();
        Unit unit = Spawn(Place(), Team.Red, Sword("SummonSword"));
        GameObject w = Held(unit);
        w.AddComponent<SwingSummon>().objectToSpawn = Asset("SummonBolt");
        Engine.Step();
        TrailRenderer trail = w.GetComponentInChildren<ForcePoint>().GetComponent<TrailRenderer>();
        Assert.False(trail.enabled);
        Assert.Equal(new Color(0, 2, 3, 0.7f), trail.material.color);
        Swing(w);
        Engine.Step();
        Assert.True(trail.enabled);
        List<TeamHolder> bolts = Spawned("SummonBolt");
        Assert.Single(bolts);
        Assert.Equal(w.GetComponentInChildren<ForcePoint>().transform.position, bolts[0].transform.position);
        Assert.Equal(Team.Red, bolts[0].team);
        Engine.Step(12);
        Assert.Equal(3, Spawned("SummonBolt").Count);
        Engine.Step(20);
        Assert.False(trail.enabled);
    }

    [Fact]
    public void SwingSummonDivineSun_strikes_each_enemy_in_range_once_per_cooldown()
    {
        Pool("E_DivineSun");
        Vector3 at = Place();
        Unit unit = Spawn(at, Team.Red, Sword("SunSword"));
        Unit near = Spawn(at + new Vector3(6, 0, 0), Team.Blue);
        Unit far = Spawn(at + new Vector3(40, 0, 0), Team.Blue);
        GameObject w = Held(unit);
        w.AddComponent<SwingSummonDivineSun>().range = 15f;
        Engine.Step();
        int before = Spawned("E_DivineSun").Count;
        Swing(w);
        Engine.Step();
        var suns = Spawned("E_DivineSun").Where(t => Vector3.Distance(t.transform.position, at) < 50).ToList();
        Assert.Single(suns);
        Assert.Equal(near.data.mainRig.position, suns[0].transform.position);
        Assert.Equal(Team.Red, suns[0].team);
        Engine.Step(30);
        Swing(w);
        Engine.Step();
        Assert.Single(Spawned("E_DivineSun"), t => Vector3.Distance(t.transform.position, at) < 50);
    }

    [Fact]
    public void SwingSummonWaveDash_spawns_one_dash_per_swing_that_drags_the_wielder()
    {
        Pool("E_WaveDash", typeof(DragUnit));
        Unit unit = Spawn(Place(), Team.Blue, Sword("DashSword"));
        GameObject w = Held(unit);
        w.AddComponent<SwingSummonWaveDash>();
        Engine.Step();
        float hipY = unit.data.hip.position.y;
        Swing(w);
        Engine.Step();
        List<TeamHolder> dashes = Spawned("E_WaveDash").Where(t => t.spawnerUnit == unit).ToList();
        Assert.Single(dashes);
        Assert.Equal(Team.Blue, dashes[0].team);
        Assert.Same(unit, dashes[0].GetComponent<DragUnit>().unitToTeleport);
        Assert.Equal(w.GetComponentInChildren<ForcePoint>().transform.position, dashes[0].transform.position);
        Engine.Step(3);
        Assert.True(unit.data.hip.position.y > hipY);
        Engine.Step(30);
        Swing(w);
        Engine.Step();
        Assert.Equal(2, Spawned("E_WaveDash").Count(t => t.spawnerUnit == unit));
    }

    [Fact]
    public void SwingTrail_draws_a_trail_per_swing_and_leaves_it_behind_to_fade()
    {
        Unit unit = Spawn(Place(), Team.Red, Sword("TrailSword"));
        GameObject w = Held(unit);
        w.AddComponent<CollisionWeapon>().damage = 500f;
        var st = w.AddComponent<SwingTrail>();
        st.swingMaterial = new Material(Shader.Find("Standard"));
        Engine.Step();
        Transform fp = w.GetComponentInChildren<ForcePoint>().transform;
        Assert.Empty(fp.GetComponentsInChildren<TrailRenderer>());
        Swing(w);
        Engine.Step();
        TrailRenderer trail = fp.GetComponentInChildren<TrailRenderer>();
        Assert.True(trail.enabled);
        Assert.Equal(2f, trail.widthMultiplier);
        Assert.Same(st.swingMaterial, trail.material);
        Engine.Step(30);
        Assert.Null(trail.transform.parent);
        var rm = trail.GetComponent<RemoveAfterSeconds>();
        Assert.True(rm.shrink);
        Assert.Equal(3f, rm.seconds);
        Engine.Step(160);
        Assert.False(trail);
    }

    [Fact]
    public void SwingTrailCyberpunk_copies_the_boxer_trail_and_shows_it_while_swinging()
    {
        TrailRenderer source = BoxerTrail();
        Unit unit = Spawn(Place(), Team.Red, Sword("CyberSword"));
        GameObject w = Held(unit);
        var c = w.AddComponent<SwingTrailCyberpunk>();
        c.material = new Material(Shader.Find("Standard"));
        c.widthMultiplier = 4f;
        c.time = 0.8f;
        Engine.Step();
        TrailRenderer trail = w.GetComponentInChildren<ForcePoint>().GetComponent<TrailRenderer>();
        Assert.Same(c.material, trail.material);
        Assert.Equal(4f, trail.widthMultiplier);
        Assert.Equal(0.8f, trail.time);
        Assert.Equal(source.minVertexDistance, trail.minVertexDistance);
        Assert.False(trail.enabled);
        Swing(w);
        Engine.Step();
        Assert.True(trail.enabled);
    }
}
