/*
 * Checks what the plug-in's start left on pooled effect and explosion objects, reading them back
 * from MyPool after GameFixture.Init, whose Lazy value runs that start only once for the whole
 * test run. Each fact fetches pooled objects by name and compares their components, scales, child
 * activity and references with fixed values or with the vanilla objects kept in SLMALoader.SDic.
 * The World collection shares this loaded state with the other test classes, so these facts only
 * read it and change nothing.
 */
using AddonExpansionary;
using Expansionary;
using Landfall.TABS;
using SLMA;
using SLMA.UPool;
using UnityEngine;
using Xunit;

/// <summary>The plug-in's effect and explosion pass, run as Loader runs it: the Set* method once for every
/// GameObject that has the component; then values that different blocks set on the pooled objects.</summary>
[Xunit.Collection("World")]
public class EffectExplosionPassTests
{
    [Fact]
    public void SetEffects_edits_the_pooled_effects()
    {
        GameFixture.Init();
        GameObject mutilation = MyPool.GetObject("Eff_Mutilation");
        Assert.NotNull(mutilation.GetComponent<MutilationEffect>());
        // The pass keeps the MutilationEffect component but shrinks the pooled object to zero
        // scale.
        Assert.Equal(Vector3.zero, mutilation.transform.localScale);
        GameObject soulFire = MyPool.GetObject("Eff_SoulFire");
        Assert.Equal(3f, soulFire.GetComponent<PotionEffect>().damageMultiplier);
        Assert.Equal(3f, soulFire.GetComponent<Light>().range);
        // Single fails if the pass adds a second Light instead of retuning the existing one to
        // range 3.
        Assert.Single(soulFire.GetComponents<Light>());
        GameObject sporing = MyPool.GetObject("Eff_SporingEffect");
        Assert.Same(SLMATool.SLMADic["Myconid"], sporing.GetComponent<UnitSpawnChangeTeam>().unitBlueprint);
        // Same requires a reference to the pooled spore transform object, not a copy of it.
        Assert.Same(MyPool.GetObject("E_SporeTransform"), sporing.GetComponent<SpawnObject>().objectToSpawn);
        Assert.False(sporing.transform.Find("BigSparks").gameObject.activeSelf);
        Assert.Equal("Effects/Telekanesis", MyPool.GetObject("Eff_Rusted").GetComponent<PlaySoundEffect>().SoundRef);
        Assert.Equal(999999f, MyPool.GetObject("Eff_DeadSpaces").GetComponent<Effect_IceArrow>().amount);
        Assert.Equal(new Vector3(1.4f, 1.6f, 1.4f), MyPool.GetObject("Eff_TreeStab").transform.GetChild(0).localScale);
        Assert.Equal(2f, MyPool.GetObject("Eff_FireChaos").GetComponent<DamageOverTimeEffect>().damagePerStack);
    }

    [Fact]
    public void SetExplosion_edits_the_pooled_explosions()
    {
        GameFixture.Init();

        GameObject f22 = MyPool.GetObject("E_F22DeathExplosion");
        Assert.Equal(new Vector3(20f, 20f, 20f), f22.transform.localScale);
        Assert.Equal(200f, f22.GetComponent<Explosion>().damage);
        GameObject hammer = MyPool.GetObject("E_GreatHammer");
        Assert.NotNull(hammer.transform.Find("Torus").GetComponent<ChangeRotationVector>());
        Assert.False(hammer.transform.Find("Sparks").gameObject.activeSelf);
        GameObject punch = MyPool.GetObject("E_BigGroundPunch");
        Assert.Single(punch.GetComponent<SpellSequence>().instances);
        Assert.Equal(600f, punch.GetComponent<Explosion>().damage);
        Assert.True(punch.transform.Find("Spell/Big").GetComponent<ParticleTeamColor>().useMaterial);
        // The explosion's effect prefab must be the very UnitEffectBase found under the pooled
        // sporing effect, so the two pooled objects stay linked.
        Assert.Same(MyPool.GetObject("Eff_SporingEffect").GetComponentInChildren<UnitEffectBase>(),
            MyPool.GetObject("E_SporesBlast").GetComponent<ExplosionAddEffect>().EffectPrefab);
        GameObject grounding = MyPool.GetObject("Exp_Grounding");
        Assert.Equal(12f, grounding.GetComponent<Explosion>().radius);
        Assert.Equal(new Vector3(-90f, 0f, 0f), grounding.GetComponent<LockRotation>().rotation);
        Assert.Equal(120f, grounding.GetComponent<AddScreensShake>().amount);
        // each block runs once, on its own explosion: the hurrah is 1.5 times the vanilla one
        Explosion vanilla = ((GameObject)SLMALoader.SDic["explosions"]["E_TimeNinjaDeath"]).GetComponent<Explosion>();
        // The hurrah is compared to the vanilla explosion at three decimal places: a vanilla
        // damage of 100 must give 150. If the block ran twice, the result would be 225 and the
        // fact would fail.
        Explosion hurrah = MyPool.GetObject("E_DruidLastHurrah").GetComponent<Explosion>();
        Assert.Equal(vanilla.damage * 1.5f, hurrah.damage, 3);
        Assert.Equal(vanilla.radius * 1.5f, hurrah.radius, 3);
    }

    [Fact]
    public void SetAllGameObject_retunes_only_the_pooled_ionized_flames()
    {
        GameFixture.Init();
        // Single shows the component was added once to the pooled flames. The vanilla projectile
        // in SDic must stay without it, so the pass changed only the pooled copy.
        Assert.Single(MyPool.GetObject("P_Ionized_Flames").GetComponents<DisableColorOverLifeTime>());
        Assert.Null(((GameObject)SLMALoader.SDic["projectiles"]["E_FireRay_Blue"]).GetComponent<DisableColorOverLifeTime>());
    }
}
