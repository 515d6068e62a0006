using AddonExpansionary;
using UnityEngine;
using Xunit;

public class LooksAndMotionTests
{
    static (GameObject root, ParticleSystem[] ps) WithParticles(int count)
    {
        var root = new GameObject("fx");
        var ps = new ParticleSystem[count];
        for (int i = 0; i < count; i++)
        {
            var child = new GameObject("ps" + i);
            child.transform.SetParent(root.transform);
            ps[i] = child.AddComponent<ParticleSystem>();
        }
        return (root, ps);
    }

    [Fact]
    public void ChangeSizeVector_sets_local_scale_at_start()
    {
        var go = new GameObject("sized");
        go.transform.localScale = new Vector3(5, 5, 5);
        var c = go.AddComponent<ChangeSizeVector>();
        c.xscale = 2; c.yscale = 3; c.zscale = 4;
        Engine.Step();
        Assert.Equal(new Vector3(2, 3, 4), go.transform.localScale);
    }

    [Fact]
    public void DrillLanceYVector_spins_faster_each_frame()
    {
        var go = new GameObject("drill");
        var d = go.AddComponent<DrillLanceYVector>();
        Engine.Step();
        float first = go.transform.localEulerAngles.y;
        Engine.Step();
        float second = go.transform.localEulerAngles.y - first;
        Assert.Equal(10f + Time.deltaTime, first, 3);
        Assert.Equal(10f + 2 * Time.deltaTime, second, 3);
    }

    [Fact]
    public void ThunderChangeHeight_pins_both_line_ends()
    {
        var root = new GameObject("thunder");
        var line = new GameObject("LineEffect");
        var storm = new GameObject("Storm");
        storm.transform.SetParent(root.transform);
        line.transform.SetParent(storm.transform);
        var t1 = new GameObject("T1"); t1.transform.SetParent(line.transform);
        var t2 = new GameObject("T2"); t2.transform.SetParent(line.transform);
        var c = root.AddComponent<ThunderChangeHeight>();
        c.highestY = 50;
        Engine.Step();
        Assert.Equal(new Vector3(0, 0, 50), t1.transform.localPosition);
        Assert.Equal(new Vector3(0, 0, -600), t2.transform.localPosition);
    }

    [Fact]
    public void MoveNonStaticGObject_and_its_twin_pin_T1_and_T2()
    {
        var root = new GameObject("storm line");
        var storm = new GameObject("Storm"); storm.transform.SetParent(root.transform);
        var line = new GameObject("LineEffect"); line.transform.SetParent(storm.transform);
        var t1 = new GameObject("T1"); t1.transform.SetParent(line.transform);
        var t2 = new GameObject("T2"); t2.transform.SetParent(line.transform);
        root.AddComponent<MoveNonStaticGObject>();
        root.AddComponent<MYBLOODYFOREHEADNOOAHH>();
        Engine.Step();
        Assert.Equal(new Vector3(0, 0, 400), t1.transform.localPosition);
        Assert.Equal(new Vector3(0, 0, -400), t2.transform.localPosition);
    }

    [Fact]
    public void DarkOnlyParticle_blackens_every_child_system_each_frame()
    {
        var (root, ps) = WithParticles(2);
        root.AddComponent<DarkOnlyParticle>();
        Engine.Step();
        var late = new GameObject("late"); late.transform.SetParent(root.transform);
        var added = late.AddComponent<ParticleSystem>();
        Engine.Step();
        foreach (var p in new[] { ps[0], ps[1], added })
        {
            Assert.Equal(Color.black, p.startColor);
            Assert.Equal(4f, p.startSize);
            Assert.Equal(Color.black, p.trails.colorOverTrail.color);
        }
    }

    [Fact]
    public void DisableColorOverLifeTime_turns_the_module_off_in_every_child()
    {
        var (root, ps) = WithParticles(2);
        ps[0].colorOverLifetime.enabled = ps[1].colorOverLifetime.enabled = true;
        root.AddComponent<DisableColorOverLifeTime>();
        Engine.Step();
        Assert.False(ps[0].colorOverLifetime.enabled);
        Assert.False(ps[1].colorOverLifetime.enabled);
    }

    [Fact]
    public void ForceParticleChanger_sets_force_over_lifetime()
    {
        var (root, ps) = WithParticles(1);
        var c = root.AddComponent<ForceParticleChanger>();
        c.xvalue = 1; c.yvalue = 2; c.zvalue = 3;
        Engine.Step();
        Assert.Equal(2f, ps[0].forceOverLifetime.y.constant);
        Assert.Equal(3f, ps[0].forceOverLifetime.z.constant);
    }

    [Fact]
    public void Emission_rate_changers_set_a_constant_rate()
    {
        var (a, psa) = WithParticles(1);
        a.AddComponent<ParticleEmmisionRateChanger>().rate = 42f;
        var (b, psb) = WithParticles(1);
        b.AddComponent<ParticleEmmisRateOverTimeChanger>().rateFloat = 7f;
        Engine.Step();
        Assert.Equal(42f, psa[0].emission.rateOverTime.constant);
        Assert.Equal(7f, psb[0].emission.rateOverTime.constant);
    }

    [Fact]
    public void RotationParticle_and_RotationSpeedy_edit_the_system_at_their_index()
    {
        var (root, ps) = WithParticles(2);
        var r = root.AddComponent<RotationParticle>();
        r.id = 1; r.multiplier = 3f;
        var s = root.AddComponent<RotationSpeedy>();
        s.id = 0; s.constantValue = 9f;
        Engine.Step();
        Assert.Equal(3f, ps[1].externalForces.multiplier);
        Assert.Equal(1f, ps[0].externalForces.multiplier);
        Assert.True(ps[0].rotationOverLifetime.enabled && ps[0].rotationOverLifetime.separateAxes);
        Assert.Equal(9f, ps[0].rotationOverLifetime.z.constant);
        Assert.False(ps[1].rotationOverLifetime.enabled);
    }
}
