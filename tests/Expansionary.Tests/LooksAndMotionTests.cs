using System.Collections.Generic;
using System.Linq;
using AddonExpansionary;
using Landfall.TABS;
using UnityEngine;
using Xunit;
using static GameFixture;

[Xunit.Collection("World")]
public class LooksAndMotionTests
{
    /// <summary>
    /// Builds a root with count children, each holding one ParticleSystem. The array keeps child
    /// order, so ps[i] sits on child i, which the id-based components below are checked against.
    /// </summary>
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
        // One step runs the start-time setup. The earlier scale of 5 shows the fields replace the
        // scale rather than multiply it.
        Engine.Step();
        Assert.Equal(new Vector3(2, 3, 4), go.transform.localScale);
    }

    [Fact]
    public void DrillLanceYVector_spins_faster_each_frame()
    {
        var go = new GameObject("drill");
        var d = go.AddComponent<DrillLanceYVector>();
        Engine.Step();
        // The first frame turns the object by 10 + deltaTime degrees and the second by 10 +
        // 2·deltaTime, so the step grows by deltaTime each frame. With deltaTime at 0.02 the turns
        // are 10.02 and then 10.04 degrees.
        float first = go.transform.localEulerAngles.y;
        Engine.Step();
        float second = go.transform.localEulerAngles.y - first;
        Assert.Equal(10f + Time.deltaTime, first, 3);
        Assert.Equal(10f + 2 * Time.deltaTime, second, 3);
    }

    [Fact]
    public void ThunderChangeHeight_pins_both_line_ends()
    {
        // The component looks for the path Storm/LineEffect/T1 and T2 under its root, so the
        // hierarchy is built to match that path.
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
        // T1 goes to z = highestY (50 here), while T2 goes to a fixed z of -600 that does not
        // follow highestY.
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
        // With both components on one root, T1 ends at z 400 and T2 at z -400. The fact checks the
        // pair together, not each component on its own.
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
        // This system is added after the first step and is still blackened by the second, so the
        // component looks up child systems every frame rather than once.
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
        // Both modules are switched on first so that switching them off can be seen.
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
        // Only the y and z force constants are checked.
        Assert.Equal(2f, ps[0].forceOverLifetime.y.constant);
        Assert.Equal(3f, ps[0].forceOverLifetime.z.constant);
    }

    [Fact]
    public void Emission_rate_changers_set_a_constant_rate()
    {
        var (a, psa) = WithParticles(1);
        // Two different components are checked here, and both write a constant rateOverTime to the
        // emission module.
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
        // RotationParticle sets the external-forces multiplier only on ps[id], so ps[0] keeps the
        // default of 1. RotationSpeedy turns on separate-axes rotation with a z constant on ps[0]
        // only and leaves ps[1] off.
        Assert.Equal(3f, ps[1].externalForces.multiplier);
        Assert.Equal(1f, ps[0].externalForces.multiplier);
        Assert.True(ps[0].rotationOverLifetime.enabled && ps[0].rotationOverLifetime.separateAxes);
        Assert.Equal(9f, ps[0].rotationOverLifetime.z.constant);
        Assert.False(ps[1].rotationOverLifetime.enabled);
    }

    /// <summary>
    /// Spawns a fresh blueprint for the given team and returns the first object the spawn gives
    /// back.
    /// </summary>
    static GameObject Spawn(Team team, float x) => ScriptableObject.CreateInstance<UnitBlueprint>().Spawn(new Vector3(x, 0, 0), Quaternion.identity, team)[0];

    static void Remove(params GameObject[] objects)
    {
        // Destroys the whole root so no part of a spawned unit survives. The step lets Unity's
        // end-of-frame Destroy take effect before the next fact runs.
        foreach (var o in objects) Object.Destroy(o.transform.root.gameObject);
        Engine.Step();
    }

    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    [Fact]
    public void Local_rotation_setters_apply_euler_angles_or_a_raw_quaternion_at_start()
    {
        var a = new GameObject("lrot a"); var ca = a.AddComponent<ChangeLRotationXYZ>();
        ca.xscale = 10; ca.yscale = 20; ca.zscale = 30;
        var b = new GameObject("lrot b"); var cb = b.AddComponent<ChangeLRotationVector3XYZ>();
        cb.xscale = 40; cb.yscale = 50; cb.zscale = 60;
        var c = new GameObject("lrot c"); var cc = c.AddComponent<ChangeRotationVector>();
        // The raw quaternion (0, √0.5, 0, √0.5) is a 90° turn about y, so this component takes
        // quaternion parts, not Euler angles.
        cc.yscale = Mathf.Sqrt(0.5f); cc.wscale = Mathf.Sqrt(0.5f);
        Engine.Step();
        Assert.True(a.transform.localRotation == Quaternion.Euler(10, 20, 30));
        Assert.True(b.transform.localRotation == Quaternion.Euler(40, 50, 60));
        Assert.Equal(90f, c.transform.localEulerAngles.y, 3);
    }

    [Fact]
    public void Position_and_size_setters_change_the_local_transform_at_start()
    {
        // The parent is placed at x 7100, so the world position 7101 shows the child's offset is
        // local to its parent.
        var root = new GameObject("pos root") { transform = { position = new Vector3(7100, 0, 0) } };
        var p = Child(root, "pos"); var cp = p.AddComponent<ChangePositionVector>();
        cp.xscale = 1; cp.yscale = 2; cp.zscale = 3;
        var m = new GameObject("mul"); m.transform.localScale = new Vector3(1, 2, 3);
        // The existing scale (1,2,3) is multiplied by 2, giving (2,4,6).
        m.AddComponent<ChangeSizeMultiplied>().size = 2f;
        var v = new GameObject("vec"); v.transform.localScale = new Vector3(9, 9, 9);
        // yscale is left unset, and y comes out as 1 rather than the earlier 9, so the whole scale
        // vector is replaced.
        var cv = v.AddComponent<ChangeSizeVector3>(); cv.xscale = 4; cv.zscale = 5;
        Engine.Step();
        Assert.Equal(new Vector3(1, 2, 3), p.transform.localPosition);
        Assert.Equal(new Vector3(7101, 2, 3), p.transform.position);
        Assert.Equal(new Vector3(2, 4, 6), m.transform.localScale);
        Assert.Equal(new Vector3(4, 1, 5), v.transform.localScale);
    }

    [Fact]
    public void RotateGlobeTurn_spins_its_object_and_asks_for_a_sound_each_frame()
    {
        Boot();
        var go = new GameObject("globe") { transform = { position = new Vector3(7200, 0, 0) } };
        var globe = Child(go, "ball");
        go.AddComponent<RotateGlobeTurn>().objectToSpin = globe;
        var sounds = ServiceLocator.GetService<SoundPlayer>().played;
        Engine.Step(3);
        // Three frames must give at least 100° per second of turning and at most 180° per second
        // on each of three axes, hence the √3 bound. Each frame must also request one
        // TombStonePush sound at the holder's position.
        float angle = Quaternion.Angle(Quaternion.identity, globe.transform.localRotation);
        Assert.InRange(angle, 3 * 100f * Time.deltaTime, 3 * 180f * Time.deltaTime * Mathf.Sqrt(3f));
        Assert.Equal(3, sounds.Count(s => s.name == "Effects/TombStonePush" && s.position == go.transform.position));
    }

    [Fact]
    public void RotatePuppetry_and_RotateYTurn_spin_about_world_axes()
    {
        var p = new GameObject("puppetry"); var pz = Child(p, "spin");
        p.AddComponent<RotatePuppetry>().objectToSpin = pz;
        var y = new GameObject("yturn"); var yz = Child(y, "spin");
        y.transform.rotation = Quaternion.Euler(90, 0, 0);
        y.AddComponent<RotateYTurn>().objectToSpin = yz;
        Engine.Step(2);
        // The puppetry child reaches a fixed 20° about x after two frames, whatever deltaTime is.
        // The y-turn child's world rotation is 200·deltaTime degrees about world y, applied on top
        // of its parent's 90° x tilt.
        Assert.True(pz.transform.rotation == Quaternion.Euler(20, 0, 0));
        Assert.True(yz.transform.rotation == Quaternion.Euler(0, 200f * Time.deltaTime, 0) * Quaternion.Euler(90, 0, 0));
    }

    [Fact]
    public void LocalRotationVector3_and_LockRotation_set_rotations()
    {
        var l = new GameObject("lrv3"); var c = l.AddComponent<LocalRotationVector3>();
        c.xscale = 15; c.yscale = 25; c.zscale = 35;
        // The parent is turned 90° about y, yet the locked child's local rotation equals the given
        // Euler angles, so LockRotation writes in local space.
        var parent = new GameObject("locked parent"); parent.transform.rotation = Quaternion.Euler(0, 90, 0);
        var locked = Child(parent, "locked");
        var lr = parent.AddComponent<LockRotation>(); lr.objectToLock = locked; lr.rotation = new Vector3(0, 0, 45);
        Engine.Step();
        Assert.True(l.transform.localRotation == Quaternion.Euler(15, 25, 35));
        Assert.True(locked.transform.localRotation == Quaternion.Euler(0, 0, 45));
    }

    [Fact]
    public void RandomRotationLR_sets_a_random_local_rotation()
    {
        var parent = new GameObject("rr parent"); parent.transform.rotation = Quaternion.Euler(0, 90, 0);
        var a = Child(parent, "rr local"); a.AddComponent<RandomRotationLR>();
        var b = Child(parent, "rr world"); b.AddComponent<RandomRotationLR>().UseRotation = true;
        Engine.Step();
        // The fact relies on random rotations not landing on identity, on the parent's rotation,
        // or on each other. With UseRotation set, b's world rotation must differ from the
        // parent's.
        Assert.False(a.transform.localRotation == Quaternion.identity);
        Assert.False(b.transform.rotation == parent.transform.rotation);
        Assert.False(a.transform.localRotation == b.transform.localRotation);
    }

    [Fact]
    public void ParticleSetRainbow_tints_the_renderer_materials_and_moves_the_hue()
    {
        var (root, ps) = WithParticles(2);
        var r = ps[1].GetComponent<ParticleSystemRenderer>() ?? ps[1].gameObject.AddComponent<ParticleSystemRenderer>();
        var noTrail = ps[0].GetComponent<ParticleSystemRenderer>() ?? ps[0].gameObject.AddComponent<ParticleSystemRenderer>();
        r.material = new Material(Shader.Find("Standard"));
        r.trailMaterial = new Material(Shader.Find("Standard"));
        root.AddComponent<ParticleSetRainbow>();
        Engine.Step();
        Color first = r.material.color;
        Engine.Step();
        Color.RGBToHSV(first, out float h1, out _, out _);
        Color.RGBToHSV(r.material.color, out float h2, out _, out float v2);
        // The first tint must not be white. The trail material must match the main material, and a
        // renderer without a trail material gets the same colour.
        Assert.NotEqual(Color.white, first);
        Assert.Equal(r.material.color, r.trailMaterial.color);
        Assert.Equal(r.material.color, noTrail.material.color);
        // A value of 2 means the tint is brighter than a plain colour. The hue moves by 0.25 per
        // second, so at deltaTime 0.02 it moves 0.005 per frame, and Repeat handles the wrap past
        // 1.
        Assert.Equal(2f, v2, 3);
        Assert.Equal(Time.deltaTime * 0.25f, Mathf.Repeat(h2 - h1, 1f), 3);
    }

    [Fact]
    public void Particle_shape_changers_set_box_scale_and_type()
    {
        var (box, pb) = WithParticles(1);
        var cb = box.AddComponent<ParticleShapeBoxChanger>(); cb.xvalue = 1; cb.yvalue = 2; cb.zvalue = 3;
        var (type, pt) = WithParticles(1);
        type.AddComponent<ParticleShapeTypeChanger>().shapeType = ParticleSystemShapeType.Donut;
        var (scale, psc) = WithParticles(1);
        var cs = scale.AddComponent<ParticleShapeChanger>(); cs.xvalue = 4; cs.yvalue = 5; cs.zvalue = 6;
        Engine.Step();
        // Each changer writes a different shape setting: box size, shape type and shape scale.
        Assert.Equal(new Vector3(1, 2, 3), pb[0].shape.box);
        Assert.Equal(ParticleSystemShapeType.Donut, pt[0].shape.shapeType);
        Assert.Equal(new Vector3(4, 5, 6), psc[0].shape.scale);
    }

    [Fact]
    public void ParticleSizeBasedDamage_scales_billboard_particles_by_damage()
    {
        var proj = new GameObject("dmg proj") { transform = { position = new Vector3(7300, 500, 0) } };
        proj.AddComponent<ProjectileHit>().damage = 200f;
        var bill = Child(proj, "bill"); bill.AddComponent<ParticleSystemRenderer>();
        var mesh = Child(proj, "mesh"); mesh.AddComponent<ParticleSystemRenderer>().renderMode = ParticleSystemRenderMode.Mesh;
        proj.AddComponent<ParticleSizeBasedDamage>();
        Engine.Step();
        // A projectile damage of 200 scales billboard particle children to 0.5, while the child in
        // mesh render mode keeps a scale of 1.
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), bill.transform.localScale);
        Assert.Equal(Vector3.one, mesh.transform.localScale);
    }

    [Fact]
    public void DisableParticleTrail_turns_trails_off_in_every_child()
    {
        var (root, ps) = WithParticles(2);
        // Trails are switched on first so that switching them off can be seen.
        ps[0].trails.enabled = ps[1].trails.enabled = true;
        root.AddComponent<DisableParticleTrail>();
        Engine.Step();
        Assert.False(ps[0].trails.enabled);
        Assert.False(ps[1].trails.enabled);
    }

    [Fact]
    public void SoulforgeColorOverLifeTime_gives_every_child_a_black_to_pale_blue_gradient()
    {
        var (root, ps) = WithParticles(2);
        root.AddComponent<SoulforgeColorOverLifeTime>();
        Engine.Step();
        foreach (var p in ps)
        {
            Assert.True(p.colorOverLifetime.enabled);
            // The gradient's top colour has a blue channel of 1.5, above the usual 0–1 range, and
            // both colorMax and the second colour key carry it.
            Assert.Equal(ParticleSystemGradientMode.Gradient, p.colorOverLifetime.color.mode);
            Assert.Equal(new Color(0.8f, 1f, 1.5f), p.colorOverLifetime.color.colorMax);
            Assert.Equal(new Color(0.8f, 1f, 1.5f), p.colorOverLifetime.color.gradient.colorKeys[1].color);
        }
    }

    [Fact]
    public void TeamColoredOutline_adds_an_outline_in_the_team_colour()
    {
        // The outlined objects are children of spawned units on opposite teams, so the component
        // takes its team from the unit above it.
        var blue = Child(Spawn(Team.Blue, 7400), "outlined"); blue.AddComponent<TeamColoredOutline>();
        var red = Child(Spawn(Team.Red, 7410), "outlined"); red.AddComponent<TeamColoredOutline>();
        Engine.Step();
        // Red gets a dark red (0.3,0,0) and blue a dark blue (0,0,0.3), both drawn in
        // OutlineVisible mode at width 7.
        Assert.Equal(new Color(0.3f, 0f, 0f), red.GetComponent<Outline>().OutlineColor);
        Assert.Equal(Outline.Mode.OutlineVisible, blue.GetComponent<Outline>().OutlineMode);
        Assert.Equal(7f, blue.GetComponent<Outline>().OutlineWidth);
        Assert.Equal(new Color(0f, 0f, 0.3f), blue.GetComponent<Outline>().OutlineColor);
        Remove(blue, red);
    }

    [Fact]
    public void CustomTeamColoring_uses_the_team_material_and_follows_the_flip_setting()
    {
        Boot();
        var holder = new GameObject("team colored"); holder.AddComponent<TeamHolder>().team = Team.Blue;
        var part = Child(holder, "part");
        var r = part.AddComponent<MeshRenderer>();
        var c = part.AddComponent<CustomTeamColoring>();
        c.redMat = new Material(Shader.Find("Standard")); c.blueMat = new Material(Shader.Find("Standard"));
        Engine.Step();
        Assert.Same(c.blueMat, r.material);
        // No step is taken after changing the flip setting, so the material swaps as soon as the
        // setting changes. Setting it back to 0 restores the blue material.
        var flip = ServiceLocator.GetService<GlobalSettingsHandler>().GetSettingsInstance("GAMEPLAY_FLIP_COLORS");
        flip.SetValue(1);
        Assert.Same(c.redMat, r.material);
        flip.SetValue(0);
        Assert.Same(c.blueMat, r.material);
    }

    [Fact]
    public void PlaySoundLoop_plays_at_start_and_again_after_each_delay()
    {
        Boot();
        var go = new GameObject("looping") { transform = { position = new Vector3(7500, 0, 0) } };
        var loop = go.AddComponent<PlaySoundLoop>();
        loop.soundIndication = "Effects/Loop"; loop.delayPerSound = 0.1f;
        var sounds = ServiceLocator.GetService<SoundPlayer>().played;
        // Counts only Loop sounds played at this object's position at volume 2, so sounds from
        // other facts are not counted.
        int Played() => sounds.Count(s => s.name == "Effects/Loop" && s.position == go.transform.position && s.volume == 2f);
        Engine.Step();
        Assert.Equal(1, Played());
        // Twenty more frames with a 0.1 s delay give three or four plays in all; the range allows
        // for frame timing.
        Engine.Step(20);
        Assert.InRange(Played(), 3, 4);
    }

    static GameObject Clothes(string name)
    {
        // Registers a placeholder clothing asset with a MeshRenderer under the name, only when
        // SDic has none. Repeated calls therefore return the same object.
        if (!SLMALoader.SDic.TryGetValue("clothes", out var clothes)) SLMALoader.SDic["clothes"] = clothes = new Dictionary<string, object>();
        if (!clothes.TryGetValue(name, out object o))
        {
            var go = new GameObject(name); go.AddComponent<MeshRenderer>();
            Engine.MakeAsset(go);
            clothes[name] = o = go;
        }
        return (GameObject)o;
    }

    [Fact]
    public void BloodStains_components_dress_the_blueprint_in_the_nurse_props()
    {
        var nurse = new[] { "NurseHair001", "NurseOutfit001", "Sneaker002" }.Select(Clothes).ToArray();
        var shirt = Clothes("ShirtRolled001"); Clothes("Skirt001"); Clothes("Western_shoes001");
        var face = new GameObject("FaceBlurred"); Engine.MakeAsset(face);
        // FaceBlurred is added to the pool only if it is not there yet; the ! relies on Unity's
        // object-to-bool check.
        if (!SLMA.UPool.MyPool.GetObject("FaceBlurred")) SLMA.UPool.MyPool.AddObject("FaceBlurred", face, false, HideFlags.DontSave);
        var egg = Spawn(Team.Red, 7600); egg.AddComponent<BloodStainsEasterEgg>();
        var chances = Spawn(Team.Red, 7610); chances.AddComponent<BloodStainsChances>();
        Engine.Step();
        var eggProps = egg.GetComponentInChildren<Unit>().unitBlueprint.m_props;
        // The last three props must be the nurse items in order, and the rolled shirt's material
        // is tinted dark red.
        Assert.Equal(nurse, eggProps.Skip(eggProps.Length - 3));
        Assert.Equal(new Color(0.4f, 0.1f, 0.1f), shirt.GetComponentInChildren<Renderer>().material.color);
        var props = chances.GetComponentInChildren<Unit>().unitBlueprint.m_props;
        // BloodStainsChances also puts the pooled FaceBlurred first in the props, ahead of the
        // nurse items at the end.
        Assert.Same(SLMA.UPool.MyPool.GetObject("FaceBlurred"), props[0]);
        Assert.Equal(nurse, props.Skip(props.Length - 3));
        Remove(egg, chances);
    }

    [Fact]
    public void SetPropItemGearType_sets_the_prop_gear_type()
    {
        var go = new GameObject("prop holder");
        var prop = Child(go, "prop").AddComponent<PropItem>();
        go.AddComponent<SetPropItemGearType>().gearTypeIs = UnitRig.GearType.Head;
        Engine.Step();
        // The component finds the PropItem on a child and sets its gear type.
        Assert.Equal(UnitRig.GearType.Head, prop.GearT);
    }
}
