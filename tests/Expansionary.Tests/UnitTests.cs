using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AddonExpansionary;
using Landfall.TABS;
using UnityEngine;
using Xunit;

public class UnitTests
{
    [Fact]
    public void AngeryEye_turns_both_eyes_by_its_parent_name()
    {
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
        Assert.Equal(105f, one.transform.GetChild(0).localEulerAngles.y, 3);
        Assert.Equal(105f, one.transform.GetChild(1).localEulerAngles.y, 3);
        Assert.Equal(75f, other.transform.GetChild(1).localEulerAngles.y, 3);
    }

    // ---- helpers: units far from other tests (x = 70000 and up), services, registered content ----
    static Unit Spawn(float x, Team team = Team.Red, float health = 100f)
    {
        var bp = ScriptableObject.CreateInstance<UnitBlueprint>();
        bp.health = health;
        return bp.Spawn(new Vector3(x, 0, 0), Quaternion.identity, team)[0].GetComponent<Unit>();
    }
    static void Services()
    {
        GameContent.Boot();
        Engine.StepUntil(() => ServiceLocator.GetService<ISaveLoaderService>() != null, 20);
    }
    static T Content<T>(string category, string name, System.Func<T> make) where T : Object
    {
        if (!SLMALoader.SDic.TryGetValue(category, out var d)) SLMALoader.SDic[category] = d = new Dictionary<string, object>();
        if (!d.TryGetValue(name, out object o) || !(o is T)) d[name] = o = make();
        return (T)o;
    }
    static Material Mat(string name) => Content("materials", name, () => new Material(Shader.Find("Standard")) { name = name });
    static GameObject Prefab(string name, params System.Type[] components)
    {
        var go = new GameObject(name, components);
        Engine.MakeAsset(go);
        return go;
    }
    static GameObject Pooled(string name) => SLMA.UPool.MyPool.GetObject(name) ?? SLMA.UPool.MyPool.AddObject(name, new GameObject(name), false, HideFlags.DontSave);
    static void Mounted(Unit rider, MountPos pos) => SLMA.s.SetField(rider.gameObject.AddComponent<Mount>(), "myMountPos", pos);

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
        Transform one = Eye("1"), other = Eye("2");
        Engine.Step();
        Assert.Equal(135f, one.localEulerAngles.y, 3);
        Assert.Equal(45f, other.localEulerAngles.y, 3);
    }

    [Fact]
    public void ThinkingEye_colours_and_turns_the_eyes_under_parent_1()
    {
        Material slice = Mat("Slice");
        var head = new GameObject("eyes"); head.transform.SetParent(new GameObject("1").transform);
        var eyes = Enumerable.Range(0, 2).Select(i => { var e = new GameObject("eye" + i); e.transform.SetParent(head.transform); return e.AddComponent<MeshRenderer>(); }).ToArray();
        head.AddComponent<ThinkingEye>();
        Engine.Step();
        Assert.Equal(new Color(0.8f, 0.8f, 0.8f), eyes[0].material.color);
        Assert.Equal(Color.black, eyes[1].material.color);
        Assert.NotSame(slice, eyes[0].material);
        Assert.Equal(90f, eyes[1].transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void FaceFlicks_switches_gold_and_glow_every_second()
    {
        Material gold = Mat("M_Pirate_Metal_Gold"), glow = Mat("Glow_Neon_Orange");
        var face = new GameObject("face");
        var mr = new GameObject("mesh").AddComponent<MeshRenderer>(); mr.transform.SetParent(face.transform);
        face.AddComponent<FaceFlicks>();
        Time.timeScale = 1f;
        Engine.Step();
        Assert.Same(gold, mr.sharedMaterials[1]);
        Assert.Equal(3000, mr.sharedMaterials[0].renderQueue);
        Engine.Step(50);
        Assert.Same(glow, mr.sharedMaterials[1]);
        Engine.Step(51);
        Assert.Same(gold, mr.sharedMaterials[1]);
    }

    [Fact]
    public void WaterAffinityDetector_finds_its_unit()
    {
        Unit unit = Spawn(70000);
        var d = new GameObject("water sense"); d.transform.SetParent(unit.transform);
        var w = d.AddComponent<WaterAffinityDetector>();
        Engine.Step();
        Assert.Same(unit, SLMA.s.GetField(w, "unit"));
    }

    [Fact]
    public void DragUnit_pulls_the_rigs_toward_the_point_above_it()
    {
        Unit unit = Spawn(7100);
        var drag = new GameObject("drag"); drag.transform.position = new Vector3(7110, 0, 0);
        drag.AddComponent<DragUnit>().unitToTeleport = unit;
        unit.data.allRigs.setKinematic = true;
        Time.timeScale = 1f;
        Vector3 target = new Vector3(7110, 4, 0);
        float before = Vector3.Distance(unit.data.hip.position, target);
        Engine.Step(10);
        Assert.Equal(before - 0.6f, Vector3.Distance(unit.data.hip.position, target), 2);
    }

    [Fact]
    public void ChompyChomp_swings_between_the_limits_and_bites()
    {
        Services();
        Time.timeScale = 1f;
        var jaw = new GameObject("jaw"); jaw.transform.position = new Vector3(70200, 0, 0);
        var spin = new GameObject("spin"); spin.transform.SetParent(jaw.transform, false);
        jaw.AddComponent<ChompyChomp>().objectToSpin = spin;
        var sounds = ServiceLocator.GetService<SoundPlayer>().played;
        Engine.Step();
        Assert.Equal(40f, spin.transform.localEulerAngles.x, 2);
        Engine.Step(9);
        Assert.Equal(310f, spin.transform.localEulerAngles.x, 2);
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
        Time.timeScale = 1f;
        Engine.Step(10);
        Assert.True(unit.data.mainRig.velocity.y > 0f);
        Assert.All(unit.data.allRigs.AllRigs, r => Assert.False(r.useGravity));
        Engine.Step(360);
        Assert.All(unit.data.allRigs.AllRigs, r => Assert.True(r.useGravity));
        Assert.True(chute == null);
    }

    [Fact]
    public void RandomSkeletonWeapon_gives_the_blueprint_one_of_the_loadouts()
    {
        GameObject W(string n) => Content("weapons", n, () => Prefab(n));
        var torch = Pooled("TorchStick");
        var loadouts = new Dictionary<GameObject, (GameObject left, bool twoHands)>
        {
            [torch] = (null, true), [W("Pitchfork")] = (null, true), [W("Stick")] = (W("Lasso"), false),
            [W("Tool_02")] = (W("Tool_01"), false), [W("Necromancer_knife")] = (W("Necromancer_knife"), false),
        };
        for (int i = 0; i < 6; i++)
        {
            Unit unit = Spawn(70400 + i * 10);
            unit.unitBlueprint.LeftWeapon = Prefab("old left");
            unit.gameObject.AddComponent<RandomSkeletonWeapon>();
            Engine.Step();
            Assert.True(loadouts.TryGetValue(unit.unitBlueprint.RightWeapon, out var l));
            Assert.Same(l.left, unit.unitBlueprint.LeftWeapon);
            Assert.Equal(l.twoHands, unit.unitBlueprint.holdinigWithTwoHands);
        }
    }

    [Fact]
    public void RandomPotions_fills_the_potion_with_one_of_the_effects()
    {
        var colours = new Dictionary<string, (string second, Color? colour)>
        {
            ["Exp_TreeConfuse"] = ("Exp_TreeLeavy", new Color(0.5f, 3.8f, 0f)), ["Exp_Freeze"] = ("Exp_EvenMoreFreeze", new Color(0.7f, 0.9f, 1.45f)),
            ["Exp_FireSparkerStarter"] = ("Exp_FireArena", new Color(2, 1, 0.2f)), ["Exp_WindyWall"] = (null, new Color(2, 2, 2)), ["Exp_Grounding"] = (null, null),
        };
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
            var picked = colours[spawns[0].objectToSpawn.name];
            Assert.Equal(picked.second == null ? 1 : 2, spawns.Length);
            if (picked.second != null) Assert.Same(Pooled(picked.second), spawns[1].objectToSpawn);
            Assert.Equal(picked.colour ?? Color.white, mr.sharedMaterial.color);
            Assert.Equal(picked.colour == null, potion.GetComponent<GameObjectMapper>() != null);
        }
    }
}
