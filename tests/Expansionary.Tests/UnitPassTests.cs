// Tests of the plug-in's unit pass: what UManager.SetUnits, run by the plug-in's start (Loader.cs)
// over every GameObject that has a Unit, leaves on the pooled unit bodies (*_Base).
using System;
using System.Linq;
using DM;
using Expansionary;
using Landfall.TABS;
using SLMA;
using SLMA.UPool;
using UnityEngine;
using Xunit;

[Xunit.Collection("World")]
public class UnitPassTests
{
    [Fact]
    public void SetUnits_tunes_the_pooled_unit_bodies()
    {
        // Init prepares the world, and one frame lets the plug-in's start pass run before the
        // pooled bodies are read.
        GameFixture.Init();
        Engine.Step();
        // Looks up a pooled body by name and returns its Unit; the checks below read the pool's
        // own instances.
        Unit U(string name) => MyPool.GetObject(name).GetComponent<Unit>();

        Unit head = U("Headhunter_Base");
        Assert.Equal(Vector3.one * 1.8f, head.transform.localScale);
        // The body is scaled 1.8 while its neck is scaled 0.8.
        Assert.Equal(Vector3.one * 0.8f, head.transform.Find("Rigidbodies/Mesh/Armature/M_Neck").localScale);
        Assert.False(head.GetComponentInChildren<EyeSpawner>().randomizeEyes);

        Unit sub = U("Submarine_Base");
        // The submarine gets the highest possible level, takes no fall damage, and explodes on
        // death with the registered MGL explosion.
        Assert.Equal(int.MaxValue, sub.level);
        Assert.False(sub.data.takeFallDamage);
        Assert.Same(SLMALoader.SDic["explosions"]["E_Explosion_MGL"], sub.GetComponent<AddonExpansionary.OnDeathExplosion>().explosion);
        Assert.Equal(10000f, sub.GetComponentInChildren<MountPos>().jointStrength);
        Assert.Equal(2, sub.GetComponentInChildren<TeamColor>().materialID);

        // The bike body carries two TeamColor components, for material slots 2 and 3, and the
        // second glows red.
        TeamColor[] body = U("Vengeful_Bike_Base").transform.Find("CP_Farmer_WheelBarrow_Body_01").GetComponents<TeamColor>();
        Assert.Equal(new[] { 2, 3 }, body.Select(t => t.materialID));
        Assert.Same(SLMALoader.SDic["materials"]["Glow_Red"], body[1].redMaterial);
        // Exactly one seat is left on the bike.
        Assert.Single(U("Vengeful_Bike_Base").GetComponentsInChildren<MountPos>());

        GameObject eye = MyPool.GetObject("TimeQueen_Eye");
        // The pass wires the pooled eye instance itself into the queen's EyeSpawner and gives that
        // eye no spring.
        Assert.Same(eye, U("TimeQueen_Base").GetComponentInChildren<EyeSpawner>().eyeObject);
        Assert.Equal(0f, eye.GetComponentInChildren<GooglyEye>().spring);

        Unit boa = U("Titanoboa_Base");
        Assert.Equal(0.5f, boa.GetComponentInChildren<MeleeWeaponStick>().time);
        Assert.Equal(2.5f, boa.GetComponentInChildren<SnakeBehaviour>().slitherForce);
        Assert.False(boa.GetComponentInChildren<KillAfterSeconds>().enabled);

        Unit wretched = U("Wretched_Main_Base");
        Assert.Equal(Vector3.one * 16f, wretched.transform.localScale);
        Assert.Null(wretched.GetComponentInChildren<Hip>().transform.Find("Chains"));
        // Every seat on the scaled-up body holds on forever with zero joint strength.
        Assert.True(wretched.GetComponentsInChildren<MountPos>().All(m => m.neverLetGo && m.jointStrength == 0f));

        Assert.Equal(8, U("Gravebats_Base").GetComponent<AddonExpansionary.MultiUnitSpawn>().unitsToSpawn.Length);
        var spawn = U("WestSnake_Base").GetComponent<AddonExpansionary.OnDeathSpawn>();
        Assert.Equal(3, spawn.spawnAmount);
        // The snake spawns three of the registered small snakes when it dies.
        Assert.Same(SLMATool.SLMADic["LilSnakewestern"], spawn.unitToSpawn);
    }
}
