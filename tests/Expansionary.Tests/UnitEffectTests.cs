/*
 * Each test spawns one Blue unit with Blue, builds an effect prefab with Effect, and delivers it
 * with Blast or Shoot. It then steps the engine and reads health, rigs, colours or components on
 * that unit. Units stand 50 apart on x from 60000. Dispose destroys what Blue spawned and anything
 * else added to made.
 */
using System.Linq;
using AddonExpansionary;
using Landfall.TABS;
using UnityEngine;
using Xunit;

// Unit effects: a red blast or shot hands the effect to a blue unit through the game's add-effect
// paths; each test checks what the effect changed on that unit.
[Xunit.Collection("World")]
public class UnitEffectTests : System.IDisposable
{
    readonly System.Collections.Generic.List<GameObject> made = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// The Unity null check skips units their effect already destroyed, such as the one ChangeTeam
    /// replaces.
    /// </summary>
    public void Dispose() { foreach (GameObject g in made) if (g) Object.DestroyImmediate(g); }

    Unit Blue(float x, float health)
    {
        // The time scale is reset to 1 so per-second effects run at the rate the numbers assume.
        // The spawn then waits up to 20 steps for the save-loader service.
        Time.timeScale = 1f;
        GameContent.Boot();
        Engine.StepUntil(() => ServiceLocator.GetService<ISaveLoaderService>() != null, 20);
        var bp = ScriptableObject.CreateInstance<UnitBlueprint>();
        bp.health = health;
        GameObject go = bp.Spawn(new Vector3(x, 0, 0), Quaternion.identity, Team.Blue)[0];
        made.Add(go);
        return go.GetComponent<Unit>();
    }

    // The effect prefab, kept as an asset as the plug-in's pool keeps it.
    static T Effect<T>(System.Action<T> set = null) where T : UnitEffectBase
    {
        var go = new GameObject("Eff_" + typeof(T).Name);
        Engine.MakeAsset(go);
        T e = go.AddComponent<T>();
        set?.Invoke(e);
        return e;
    }

    // A red explosion (no damage, no push) at the unit, carrying the effect.
    static void Blast(Unit target, UnitEffectBase effect, bool objectEffect = false)
    {
        var go = new GameObject("blast");
        go.transform.position = target.data.mainRig.position;
        TeamHolder.AddTeamHolder(go, null, Team.Red);
        var ex = go.AddComponent<Explosion>();
        ex.damage = 0f; ex.force = 0f; ex.radius = 1f;
        // objectEffect picks AddObjectEffect instead of ExplosionAddEffect, the two hand-over
        // paths under test.
        if (objectEffect) go.AddComponent<AddObjectEffect>().EffectPrefab = effect;
        else go.AddComponent<ExplosionAddEffect>().EffectPrefab = effect;
        // One step lets the explosion apply its effect. Destroy is deferred, so the blast is gone
        // after the next frame.
        Engine.Step();
        Object.Destroy(go);
    }

    // A red projectile (no damage, no push) that hits the unit, carrying the effect.
    static void Shoot(Unit target, UnitEffectBase effect)
    {
        var go = new GameObject("shot");
        go.transform.position = target.data.mainRig.position;
        TeamHolder.AddTeamHolder(go, null, Team.Red);
        // The shot sits on the hip with zero damage and force, so only the effect changes the
        // unit.
        var hit = go.AddComponent<ProjectileHit>();
        hit.damage = 0f; hit.force = 0f;
        go.AddComponent<ProjectileHitAddEffect>().EffectPrefab = effect;
        Engine.Step();
    }

    static Rigidbody Rig(Unit u, string name) => u.data.allRigs.AllRigs.First(r => r.name == name);

    [Fact]
    public void ShadowyDisintegration_hurts_a_strong_unit_leaves_a_cube_per_rig_and_tints_it()
    {
        Unit u = Blue(60000, 2000f);
        Blast(u, Effect<ShadowyDisintegrationEffect>(e => e.color = new UnitColorInstance()));
        // On a 2000-health unit the effect takes between 640 and 950.
        Assert.InRange(u.data.health, 2000f - 950f, 2000f - 640f);
        // Counts RemoveAfterSeconds objects within 5 units of x 60000, where the unit stands, and
        // expects one per rig.
        Assert.Equal(u.data.allRigs.AllRigs.Length, Object.FindObjectsOfType<RemoveAfterSeconds>().Count(r => Mathf.Abs(r.transform.position.x - 60000) < 5));
        // The tint amount is 2000 * 0.1 / (health + 1); at 1500 health that is 200 / 1501, about
        // 0.133.
        Assert.Equal(2000f * 0.1f / (u.data.health + 1f), u.GetComponent<UnitColorHandler>().currentAmount, 4);
        Assert.Null(u.GetComponentInChildren<ShadowyDisintegrationEffect>());
    }

    [Fact]
    public void BioChemical_deals_its_damage_every_half_second_until_its_time_is_up()
    {
        Unit u = Blue(60050, 500f);
        Shoot(u, Effect<BioChemicalEffectBase>(e => { e.damage = 10f; e.force = 0f; e.timeMax = 2f; }));
        // The effect deals 10 every half second for 2 s, at 0.02 s per step. 50 steps (1 s) give
        // two ticks, 500 to 480. By 120 more steps the 2 s are over after four ticks, leaving 460,
        // and the effect is gone.
        Engine.Step(50);
        Assert.Equal(480f, u.data.health);
        Engine.Step(70);
        Assert.Equal(460f, u.data.health);
        Assert.Null(u.GetComponentInChildren<BioChemicalEffectBase>());
    }

    [Fact]
    public void Rusted_takes_a_fifth_of_health_once_and_throws_the_unit_up()
    {
        Unit u = Blue(60100, 500f);
        // The extra step lets the added effect run: 500 loses a fifth, 100, to 400.
        Blast(u, Effect<RustedEffectBase>(), objectEffect: true);
        Engine.Step();
        Assert.Equal(400f, u.data.health);
        Assert.True(u.data.mainRig.velocity.y > 0f);
        Assert.Null(u.GetComponentInChildren<RustedEffectBase>());
    }

    [Fact]
    public void Mutilation_cuts_the_arms_off_and_hurts()
    {
        Unit u = Blue(60150, 500f);
        Shoot(u, Effect<MutilationEffect>());
        Assert.Equal(Vector3.zero, Rig(u, "Arm_Right").transform.localScale);
        Assert.Equal(Vector3.zero, Rig(u, "Arm_Left").transform.localScale);
        // Between 130 and 220 of the 500 is taken, not enough to kill.
        Assert.InRange(u.data.health, 500f - 220f, 500f - 130f);
        Assert.False(u.data.Dead);
    }

    [Fact]
    public void Discombobulate_lightens_a_limb_frees_its_joint_and_shuts_the_eyes()
    {
        Unit u = Blue(60200, 500f);
        // Each rig gets a ConfigurableJoint so that a freed joint can be found afterwards.
        foreach (Rigidbody r in u.data.allRigs.AllRigs) r.gameObject.AddComponent<ConfigurableJoint>();
        GooglyEye eye = u.data.head.gameObject.AddComponent<GooglyEye>();
        Blast(u, Effect<DiscombobulateEffect>());
        // Exactly one rig must weigh 0.6 afterwards.
        Assert.Single(u.data.allRigs.AllRigs, r => Mathf.Approximately(r.mass, 0.6f));
        Assert.Contains(u.GetComponentsInChildren<ConfigurableJoint>(), j => j.angularXMotion == ConfigurableJointMotion.Free && j.angularZMotion == ConfigurableJointMotion.Free);
        Assert.Equal(GooglyEye.EyeState.WideShut, eye.currentState);
        Assert.Null(u.GetComponentInChildren<DiscombobulateEffect>());
    }

    [Fact]
    public void Stunned_Ionized_hurts_holds_the_body_weightless_and_big_then_gives_gravity_back()
    {
        Unit u = Blue(60250, 500f);
        GravityHandler gravity = u.gameObject.AddComponent<GravityHandler>();
        // A 50-damage shot: 500 drops to 450 at once and the gravity handler is off. After 5 steps
        // every rig ignores gravity at 1.5 scale. After 120 more, gravity is back on the handler
        // and the rigs, and the rigs are at 0.8 scale.
        Shoot(u, Effect<Stunned_Ionized>(e => { e.damage = 50f; e.forceUp = 1f; e.gradient = new Gradient(); e.colorCurve = AnimationCurve.Linear(0, 1, 1, 0); e.unitColorInstance = new UnitColorInstance(); }));
        Assert.Equal(450f, u.data.health);
        Assert.False(gravity.enabled);
        Engine.Step(5);
        Assert.All(u.data.allRigs.AllRigs, r => { Assert.False(r.useGravity); Assert.Equal(Vector3.one * 1.5f, r.transform.localScale); });
        Engine.Step(120);
        Assert.True(gravity.enabled);
        Assert.All(u.data.allRigs.AllRigs, r => { Assert.True(r.useGravity); Assert.Equal(Vector3.one * 0.8f, r.transform.localScale); });
    }

    [Fact]
    public void Chomping_bites_adds_drag_and_takes_the_legs_of_a_weak_unit()
    {
        Unit u = Blue(60300, 100f);
        ChompingEffect chomp = Effect<ChompingEffect>(e => e.damage = 40f);
        // The first bite takes 40, 100 to 60, sets hip drag to 2 and leaves the right leg intact.
        // Shooting the same prefab again must not add a second component; health falls to 20 and
        // the right leg is scaled to zero.
        Blast(u, chomp);
        Assert.Equal(60f, u.data.health);
        Assert.Equal(2f, u.data.mainRig.drag);
        Assert.NotEqual(Vector3.zero, Rig(u, "Leg_Right").transform.localScale);
        Shoot(u, chomp);
        Assert.Single(u.GetComponentsInChildren<ChompingEffect>());
        Assert.Equal(20f, u.data.health);
        Assert.Equal(Vector3.zero, Rig(u, "Leg_Right").transform.localScale);
    }

    [Fact]
    public void Stoned_petrifies_kills_and_sinks_the_unit()
    {
        Unit u = Blue(60350, 300f);
        float y = u.transform.position.y;
        // The effect deals 10 on contact, 300 to 290, and the unit is still alive. With stunDelay
        // 0.5 (25 steps) it is dead by step 40, every rig is kinematic, it has one SinkOnDeath and
        // it is grey at 0.5. 150 steps later it is below its start height and has shrunk.
        Blast(u, Effect<StonedEffect>(e => { e.damage = 10f; e.stunDelay = 0.5f; e.healthmin = 0f; e.healthmax = 1000f; e.gradient = new Gradient(); e.colorCurve = AnimationCurve.Linear(0, 1, 1, 0); e.color = new UnitColorInstance(); e.colorInst = new UnitColorInstance(); }));
        Assert.Equal(290f, u.data.health);
        Assert.False(u.data.Dead);
        Engine.Step(40);
        Assert.True(u.data.Dead);
        Assert.All(u.data.allRigs.AllRigs, r => Assert.True(r.isKinematic));
        Assert.Single(u.GetComponentsInChildren<SinkOnDeath>());
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), u.GetComponent<UnitColorHandler>().currentColor.color);
        Engine.Step(150);
        Assert.True(u.transform.position.y < y);
        Assert.True(u.transform.localScale.x < 1f);
    }

    [Fact]
    public void ChangeTeam_brings_the_dead_unit_back_for_the_other_team()
    {
        // A Celestial base is added only if none is registered, so an earlier entry stays.
        if (!SLMALoader.SDic.TryGetValue("bases", out var bases)) SLMALoader.SDic["bases"] = bases = new System.Collections.Generic.Dictionary<string, object>();
        if (!bases.ContainsKey("Celestial")) { var c = new GameObject("Celestial"); Engine.MakeAsset(c); bases["Celestial"] = c; }
        Unit u = Blue(60400, 500f);
        Vector3 at = u.data.mainRig.position;
        // ChangeTeam.ConvenientInstance(101f) supplies the effect. If the effect has not killed
        // the unit, Die is called. Within 50 steps the Blue unit is gone and a living Red unit
        // stands within 1 unit of its hip.
        Blast(u, ChangeTeam.ConvenientInstance(101f).GetComponent<UnitEffectBase>(), objectEffect: true);
        Engine.Step();
        if (!u.data.Dead) u.data.healthHandler.Die();
        Engine.Step(50);
        Assert.False(u);
        Unit undead = Object.FindObjectsOfType<Unit>().Single(x => Vector3.Distance(x.data.mainRig.position, at) < 1f);
        // The new unit is tracked so that Dispose removes it.
        made.Add(undead.gameObject);
        Assert.Equal(Team.Red, undead.Team);
        Assert.False(undead.data.Dead);
    }

    [Fact]
    public void MageForce_hurts_every_two_seconds_for_its_pushes_and_drops_its_colour()
    {
        Unit u = Blue(60450, 500f);
        UnitColorHandler colors = u.GetComponent<UnitColorHandler>();
        // A colour named mageForce is preset on the handler so its removal can be seen.
        colors.colors.Add(new UnitColorInstance { colorName = "mageForce" });
        Shoot(u, Effect<MageForceEffectBase>(e => { e.damage = 10f; e.force = 0f; e.pushes = 2; e.color = new UnitColorInstance { colorName = "mageForce" }; }));
        // At 0.02 s per step, 110 steps is 2.2 s. That gives one push of 10 damage, leaving 490,
        // and an emptied colour list. After 220 steps the second push leaves 480, and with pushes
        // at 2 the effect is removed.
        Engine.Step(110);
        Assert.Equal(490f, u.data.health);
        Assert.Empty(colors.colors);
        Engine.Step(110);
        Assert.Equal(480f, u.data.health);
        Assert.Null(u.GetComponentInChildren<MageForceEffectBase>());
    }
}
