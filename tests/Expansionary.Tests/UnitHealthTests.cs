/*
 * Spawns Red and Blue units from fresh blueprints or from the plug-in's named units, and attaches
 * one of the plug-in's health, death or spawn components. It then steps the engine and compares
 * health, weapon damage, rig states, played sounds and spawned units against worked values. Sdic
 * and Pool register objects in SLMALoader.SDic or the SLMA pool only when the name is absent, so
 * an existing entry stays. Dispose removes every root object left in the test band and then steps
 * once.
 */
using System.Collections.Generic;
using System.Linq;
using AddonExpansionary;
using Landfall.TABS;
using UnityEngine;
using UnityEngine.Events;
using Xunit;
using static GameFixture;

/// <summary>Units, health, death and spawns: each test builds its scene at its own x offset between 20000
/// and 23000, and what is left there is removed after the test.</summary>
[Xunit.Collection("World")]
public class UnitHealthTests : System.IDisposable
{
    public void Dispose()
    {
        // Only root objects are destroyed, and their children go with them. The final step lets
        // the deferred Destroy calls finish before the next test.
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
            if (t && !t.parent && t.position.x >= 20000f && t.position.x < 23000f) Object.Destroy(t.gameObject);
        Engine.Step();
    }

    /// <summary>
    /// Health defaults to 100, the value most expected numbers below start from. y lets a unit
    /// start below ground.
    /// </summary>
    static Unit Spawn(float x, Team team = Team.Red, float health = 100f, GameObject rightWeapon = null, float y = 0f)
    {
        var bp = ScriptableObject.CreateInstance<UnitBlueprint>();
        bp.health = health;
        bp.RightWeapon = rightWeapon;
        return bp.Spawn(new Vector3(x, y, 0), Quaternion.identity, team)[0].GetComponent<Unit>();
    }

    static void Sdic(string category, string name, object value)
    {
        GameFixture.Boot(); // the game's own content first, so that a stand-in never takes its place
        if (!SLMALoader.SDic.TryGetValue(category, out var d)) SLMALoader.SDic[category] = d = new Dictionary<string, object>();
        if (!d.ContainsKey(name)) d[name] = value;
    }

    static void Pool(string name)
    {
        // Truth test on the pooled object: an empty GameObject is added only when the pool has
        // none under that name.
        if (!SLMA.UPool.MyPool.GetObject(name)) SLMA.UPool.MyPool.AddObject(name, new GameObject(name), false, HideFlags.DontSave);
    }

    /// <summary>
    /// True if any sound played so far has this name, including sounds played by earlier tests.
    /// </summary>
    static bool Played(string sound) => ServiceLocator.GetService<SoundPlayer>().played.Any(p => p.name == sound);

    [Fact]
    public void HealAlly_raises_health_once_by_105_percent()
    {
        Unit u = Spawn(20000);
        var heal = new GameObject("heal");
        heal.transform.SetParent(u.data.head);
        heal.AddComponent<HealAlly>();
        Engine.Step(3);
        // 100 plus 105 percent of 100 gives 205. It is still 205 after three steps, so the heal is
        // applied once.
        Assert.Equal(205f, u.data.health, 3);
    }

    [Fact]
    public void HealthRegeneration_adds_its_amount_each_frame_and_Degeneration_drains_per_second()
    {
        Unit up = Spawn(20100);
        up.gameObject.AddComponent<HealthRegeneration>().addAmount = 2f;
        Unit down = Spawn(20110);
        down.gameObject.AddComponent<HealthDegeneration>().decreaseAmm = 5f;
        Engine.Step(10);
        // Regeneration adds 2 per step, so 10 steps give 120. Degeneration takes 5 per second; at
        // 0.02 s per step, 10 steps take 1, leaving 99.
        Assert.Equal(120f, up.data.health, 3);
        Assert.Equal(100f - 5f * 0.02f * 10, down.data.health, 3);
    }

    [Fact]
    public void HealthRegenerationCritical_heals_the_Ancestral_Conquerer_and_speeds_its_sword_below_300()
    {
        Boot();
        Unit u = ((UnitBlueprint)SLMA.SLMATool.SLMADic["Ancestral Conquerer"]).Spawn(new Vector3(20200, 0, 0), Quaternion.identity, Team.Red)[0].GetComponent<Unit>();
        u.data.health = 250f;
        Engine.Step();
        // At 250 health, one step adds 1.5 and sets the sword's internal cooldown to 1. At 500,
        // above 300, health is left alone and the cooldown is 4.
        Assert.Equal(251.5f, u.data.health, 3);
        Assert.Equal(1f, u.data.weaponHandler.rightWeapon.internalCooldown);
        Assert.True(Played("Effects/Pharaoh"));
        u.data.health = 500f;
        Engine.Step();
        Assert.Equal(500f, u.data.health);
        Assert.Equal(4f, u.data.weaponHandler.rightWeapon.internalCooldown);
    }

    [Fact]
    public void DamageBasedHealth_sets_weapon_damage_to_starting_health()
    {
        var weapon = Prefab("dbh_weapon", typeof(MeleeWeapon));
        new GameObject("blade").AddComponent<CollisionWeapon>().transform.SetParent(weapon.transform);
        Unit u = Spawn(20300, health: 700f, rightWeapon: weapon);
        u.gameObject.AddComponent<DamageBasedHealth>();
        Engine.Step();
        // The weapon keeps 700, the starting health, even after the unit has dropped to 400.
        u.data.healthHandler.TakeDamage(300f, Vector3.zero);
        Engine.Step();
        Assert.Equal(700f, u.data.weaponHandler.rightWeapon.GetComponentInChildren<CollisionWeapon>().damage);
    }

    [Fact]
    public void HungerDebuff_takes_a_tenth_of_health_on_each_hit()
    {
        Unit u = Spawn(20400, health: 400f);
        u.gameObject.AddComponent<HungerDebuff>();
        Engine.Step();
        u.data.healthHandler.TakeDamage(100f, Vector3.zero);
        // The 100 damage takes 400 to 300, and a further tenth of that, 30, leaves 270.
        Assert.Equal(270f, u.data.health, 3);
    }

    [Fact]
    public void Unfalling_pushes_a_unit_up_once_it_is_below_its_start_line()
    {
        Boot();
        Unit u = Spawn(20500);
        var marker = new GameObject("ptc");
        marker.AddComponent<ParticleTeamColor>();
        marker.transform.SetParent(u.transform);
        // The ParticleTeamColor child is set 10 up while the unit stands at 0. One step must then
        // give the hip an upward speed, 2 s of cantFallForSeconds and the FanBlow sound.
        marker.transform.position = new Vector3(20500, 10f, 0);
        u.gameObject.AddComponent<Unfalling>();
        Engine.Step();
        Assert.True(u.data.mainRig.velocity.y > 0f);
        Assert.Equal(2f, u.data.cantFallForSeconds);
        Assert.True(Played("Effects/FanBlow"));
    }

    [Fact]
    public void NeverFallsFromMap_pushes_a_unit_below_the_minimum_level_up()
    {
        Boot();
        Unit low = Spawn(20600, y: -20f);
        low.gameObject.AddComponent<NeverFallsFromMap>();
        Unit high = Spawn(20610);
        high.gameObject.AddComponent<NeverFallsFromMap>();
        Engine.Step();
        Assert.True(low.data.mainRig.velocity.y > 0f);
        // Exactly zero: the unit at ground level gets no push on that step.
        Assert.Equal(0f, high.data.mainRig.velocity.y);
    }

    [Fact]
    public void KinematicFar_turns_to_stone_while_enemies_are_far_and_wakes_when_near()
    {
        Boot();
        Unit u = Spawn(20700, health: 200f);
        u.gameObject.AddComponent<KinematicFar>();
        // With the enemy 20 units away, every rig turns kinematic, the unit loses some health and
        // TombStonePush plays. Once the enemy is moved to 2 units away, the rigs are dynamic again
        // after one step.
        Unit enemy = Spawn(20720, Team.Blue);
        Engine.Step(2);
        Assert.All(u.data.allRigs.AllRigs, r => Assert.True(r.isKinematic));
        Assert.True(u.data.health < 200f);
        Assert.True(Played("Effects/TombStonePush"));
        enemy.transform.position = new Vector3(20702, 0, 0);
        Engine.Step();
        Assert.All(u.data.allRigs.AllRigs, r => Assert.False(r.isKinematic));
    }

    static GameObject ExplosionPrefab(string name)
    {
        var boom = Prefab(name, typeof(Explosion));
        boom.GetComponent<Explosion>().damage = 30f;
        // ignoreTeamMates keeps the blasts off Red units, which the ally1 check relies on.
        boom.GetComponent<Explosion>().ignoreTeamMates = true;
        return boom;
    }

    [Fact]
    public void OnDeathExplosion_and_OnHitExplosion_blow_up_on_the_unit_for_its_team()
    {
        Unit dying = Spawn(20800);
        dying.gameObject.AddComponent<OnDeathExplosion>().explosion = ExplosionPrefab("death_boom");
        Unit hit = Spawn(20850);
        hit.gameObject.AddComponent<OnHitExplosion>().explosion = ExplosionPrefab("hit_boom");
        // Each explosion deals 30. enemy1, 1 unit from the dying unit, drops from 100 to 70 from
        // the single death blast. enemy2, 1 unit from the hit unit, drops to 40 because each of
        // the two hits sets off a blast. ally1 stays at 100.
        Unit enemy1 = Spawn(20801, Team.Blue), ally1 = Spawn(20799);
        Unit enemy2 = Spawn(20851, Team.Blue);
        Engine.Step();
        dying.data.healthHandler.Die();
        hit.data.healthHandler.TakeDamage(10f, Vector3.zero);
        hit.data.healthHandler.TakeDamage(10f, Vector3.zero);
        Engine.Step();
        Assert.Equal(70f, enemy1.data.health, 3);
        Assert.Equal(100f, ally1.data.health);
        Assert.Equal(40f, enemy2.data.health, 3);
        // The death blast carries the dying unit's team, Red.
        Assert.Equal(Team.Red, GameObject.Find("death_boom(Clone)").GetComponent<TeamHolder>().team);
    }

    [Fact]
    public void OnDeathFreeze_freezes_colours_and_sinks_the_dead_unit()
    {
        Boot();
        // E_IceStorm is registered as an empty prefab under explosions.
        Sdic("explosions", "E_IceStorm", Prefab("E_IceStorm"));
        Unit u = Spawn(20900);
        var freeze = u.gameObject.AddComponent<OnDeathFreeze>();
        freeze.material = new Material(Shader.Find("Standard"));
        freeze.color = new UnitColorInstance();
        Engine.Step();
        u.data.healthHandler.Die();
        var colors = u.GetComponent<UnitColorHandler>();
        // Assert.Same requires the handler to use the component's own material and colour
        // instances.
        Assert.Same(freeze.material, colors.currentMaterial);
        Assert.Same(freeze.color, colors.currentColor);
        Assert.All(u.data.allRigs.AllRigs, r => Assert.True(r.isKinematic));
        Assert.True(Played("Effects/IceArrowEffect"));
        Assert.NotNull(u.GetComponent<SinkOnDeath>());
    }

    [Fact]
    public void OnDeathSpawn_and_MultiUnitSpawn_spawn_their_blueprints_on_the_units_team()
    {
        var small = ScriptableObject.CreateInstance<UnitBlueprint>();
        small.Name = "death_spawned";
        var a = ScriptableObject.CreateInstance<UnitBlueprint>();
        var b = ScriptableObject.CreateInstance<UnitBlueprint>();
        Unit dying = Spawn(21000, Team.Blue);
        var ods = dying.gameObject.AddComponent<OnDeathSpawn>();
        ods.unitToSpawn = small; ods.spawnAmount = 2;
        Unit spawner = Spawn(21100, Team.Blue);
        new GameObject("spawner").transform.SetParent(spawner.data.head, false);
        // GetChild(0) expects the new spawner to be the head's first child.
        spawner.data.head.GetChild(0).gameObject.AddComponent<MultiUnitSpawn>().unitsToSpawn = new[] { a, b };
        Engine.Step();
        dying.data.healthHandler.Die();
        var units = Object.FindObjectsOfType<Unit>();
        // Two death_spawned units must appear, on Blue and at the dying hip. MultiUnitSpawn makes
        // one a and one b, and b stands at the head position.
        var spawned = units.Where(x => x.unitBlueprint == small).ToList();
        Assert.Equal(2, spawned.Count);
        Assert.All(spawned, x => Assert.Equal(Team.Blue, x.Team));
        Assert.All(spawned, x => Assert.Equal(dying.data.mainRig.position, x.transform.position));
        Assert.Equal(Team.Blue, units.Single(x => x.unitBlueprint == a).Team);
        Assert.Equal(spawner.data.head.position, units.Single(x => x.unitBlueprint == b).transform.position);
    }

    [Fact]
    public void OnHitGetBuff_strengthens_collision_weapons_once_per_hit()
    {
        Boot();
        var weapon = Prefab("buff_weapon", typeof(MeleeWeapon), typeof(CollisionWeapon));
        weapon.GetComponent<CollisionWeapon>().damage = 100f;
        Unit u = Spawn(21200, rightWeapon: weapon);
        u.gameObject.AddComponent<OnHitGetBuff>();
        Engine.Step(3);
        u.data.healthHandler.TakeDamage(10f, Vector3.zero);
        var cw = u.GetComponentInChildren<CollisionWeapon>();
        // Damage grows by a factor of 1.2 per hit, 100 to 120 to 144, and the impact multiplier
        // becomes 1.2 after the first hit.
        Assert.Equal(120f, cw.damage, 3);
        Assert.Equal(1.2f, cw.impactMultiplier, 3);
        u.data.healthHandler.TakeDamage(10f, Vector3.zero);
        Assert.Equal(144f, cw.damage, 3);
    }

    [Fact]
    public void NeverShowHealthBar_keeps_the_health_bar_off()
    {
        Unit u = Spawn(21300);
        u.gameObject.AddComponent<NeverShowHealthBar>();
        Engine.Step();
        // Forcing the bar on and then stepping must turn it off again.
        u.SetHealthBarActive(true);
        Engine.Step();
        Assert.False(u.healthBarActive);
    }

    [Fact]
    public void RangeDamageSelf_hurts_the_shooter_once_per_shot()
    {
        Pool("E_SelfDamageIndication");
        Unit u = Spawn(21400, rightWeapon: Prefab("rds_gun", typeof(RangeWeapon)));
        u.gameObject.AddComponent<RangeDamageSelf>().damageAmount = 15f;
        Engine.Step(3);
        // Attack(null) fires once; 100 minus 15 gives 85, and the indication prefab is spawned
        // from the pool.
        u.data.weaponHandler.rightWeapon.Attack(null);
        Assert.Equal(85f, u.data.health, 3);
        Assert.NotNull(GameObject.Find("E_SelfDamageIndication(Clone)"));
    }

    [Fact]
    public void DamageAndRemove_hurts_enemies_fully_and_allies_by_half_then_goes()
    {
        Pool("Exp_SoulDeathPray");
        Unit owner = Spawn(21500, rightWeapon: Prefab("dar_weapon", typeof(MeleeWeapon)));
        Unit enemy = Spawn(21511, Team.Blue), ally = Spawn(21508), farAlly = Spawn(21520);
        var blast = new GameObject("dar");
        blast.transform.position = owner.transform.position;
        // The TeamHolder ties the blast to the owner's weapon, so the blast belongs to the owner.
        TeamHolder.AddTeamHolder(blast, owner.data.weaponHandler.rightWeapon.gameObject).spawnerWeapon = owner.data.weaponHandler.rightWeapon.gameObject;
        blast.AddComponent<DamageAndRemove>().damageAmount = 40f;
        Engine.Step();
        // The enemy 11 units away takes the full 40, leaving 60. The ally 8 units away takes half,
        // 20, leaving 80. The ally 20 units away and the owner are untouched, and the blast object
        // is destroyed.
        Assert.Equal(60f, enemy.data.health, 3);
        Assert.Equal(80f, ally.data.health, 3);
        Assert.Equal(100f, farAlly.data.health);
        Assert.Equal(100f, owner.data.health);
        Assert.False(blast);
    }

    [Fact]
    public void HeavenOrHellMechanic_multiplies_weapon_damage_at_full_health_and_reverts()
    {
        Boot();
        var weapon = Prefab("hoh_weapon", typeof(MeleeWeapon), typeof(CollisionWeapon));
        weapon.GetComponent<CollisionWeapon>().damage = 10f;
        Unit u = Spawn(21600, rightWeapon: weapon);
        var hoh = u.gameObject.AddComponent<HeavenOrHellMechanic>();
        hoh.heavenlyColor = new UnitColorInstance();
        hoh.hellishColor = new UnitColorInstance();
        var cw = u.GetComponentInChildren<CollisionWeapon>();
        // After 80 steps at full health the sword's 10 damage becomes 100, ten times as much, and
        // the unit shows the heavenly colour. After 50 damage the sword is back to 10 and the
        // colour amount is 0.
        Engine.Step(80);
        Assert.Equal(100f, cw.damage, 3);
        Assert.Same(hoh.heavenlyColor, u.GetComponent<UnitColorHandler>().currentColor);
        u.data.healthHandler.TakeDamage(50f, Vector3.zero);
        Engine.Step();
        Assert.Equal(10f, cw.damage, 3);
        Assert.Equal(0f, u.GetComponent<UnitColorHandler>().currentAmount);
    }

    [Fact]
    public void BloatedBlood_restores_a_quarter_of_missing_health_every_12_seconds()
    {
        Boot();
        Unit u = Spawn(21700, health: 500f);
        u.gameObject.AddComponent<BloatedBlood>();
        Engine.Step();
        u.data.healthHandler.TakeDamage(200f, Vector3.zero);
        // 200 damage leaves 300. At 590 steps (11.8 s at 0.02 s per step) nothing has changed yet.
        // By 610 steps (12.2 s) a quarter of the 200 missing, 50, has been restored, giving 350.
        Engine.Step(590);
        Assert.Equal(300f, u.data.health, 3);
        Engine.Step(20);
        Assert.Equal(350f, u.data.health, 3);
    }

    [Fact]
    public void FillOnBattle_adds_children_with_frozen_rotation_up_to_the_minimum()
    {
        var holder = new GameObject("fill");
        holder.transform.position = new Vector3(21800, 0, 0);
        // The holder starts with no children and must have 3 after 5 steps, the third carrying
        // FreezeRotation.
        holder.AddComponent<FillOnBattle>().minChildAmount = 3;
        Engine.Step(5);
        Assert.Equal(3, holder.transform.childCount);
        Assert.NotNull(holder.transform.GetChild(2).GetComponent<FreezeRotation>());
    }

    [Fact]
    public void ToTheMax_raises_range_on_a_shot()
    {
        var gun = new GameObject("ttm_gun");
        gun.transform.position = new Vector3(21900, 0, 0);
        var rw = gun.AddComponent<RangeWeapon>();
        rw.maxRange = 50f;
        gun.AddComponent<ToTheMax>();
        // One shot raises maxRange by 1, from 50 to 51.
        Engine.Step(50);
        rw.Attack(null);
        Assert.Equal(51f, rw.maxRange, 3);
    }

    [Fact]
    public void DeadLineAbility_grows_projectile_damage_inside_its_band()
    {
        var proj = new GameObject("deadline");
        proj.transform.position = new Vector3(22000, 500, 0);
        var hit = new GameObject("hit").AddComponent<ProjectileHit>();
        hit.transform.SetParent(proj.transform);
        hit.damage = 2000f;
        proj.AddComponent<DeadLineAbility>();
        Engine.Step();
        // At height 500, one step turns the 2000 damage into 2020.
        Assert.Equal(2020f, hit.damage, 2);
    }

    [Fact]
    public void DuelRite_freezes_all_enemies_but_the_nearest()
    {
        Unit u = Spawn(22100);
        u.gameObject.AddComponent<DuelRite>();
        // Enemies stand 2, 4 and 6 units away. The nearest keeps every rig dynamic, and the other
        // two have all their rigs kinematic.
        Unit near = Spawn(22102, Team.Blue), mid = Spawn(22104, Team.Blue), far = Spawn(22106, Team.Blue);
        Engine.Step();
        Assert.DoesNotContain(near.data.allRigs.AllRigs, r => r.isKinematic);
        Assert.True(mid.data.allRigs.AllRigs[1].isKinematic);
        Assert.True(far.data.allRigs.AllRigs[2].isKinematic);
        Assert.All(mid.data.allRigs.AllRigs.Concat(far.data.allRigs.AllRigs), r => Assert.True(r.isKinematic));
    }

    [Fact]
    public void BetrayalRogue_replaces_a_weak_unit_with_a_defector_on_the_other_team()
    {
        Pool("E_RogueSmoke");
        Sdic("bases", "Humanoid", UnitBases.Humanoid);
        Unit u = Spawn(22200, rightWeapon: Prefab("rogue_weapon", typeof(MeleeWeapon)));
        u.gameObject.AddComponent<BetrayalRogue>();
        // The hip is lifted 3 units and its position kept. 75 damage leaves 25 of 100. After that
        // the unit is gone, and a Blue unit stands on that point with 1 health,
        // FriendlyLeastHealthTargeting, and exclusion from the win condition.
        u.data.mainRig.position += Vector3.up * 3f;
        Vector3 hip = u.data.mainRig.position;
        Engine.Step();
        Assert.Equal(Team.Red, u.Team);
        u.data.healthHandler.TakeDamage(75f, Vector3.zero);
        Engine.Step();
        Assert.False(u);
        Unit rogue = Object.FindObjectsOfType<Unit>().Single(x => Vector3.Distance(x.data.mainRig.position, hip) < 0.01f);
        Assert.Equal(Team.Blue, rogue.Team);
        Assert.Equal(1f, rogue.data.health);
        Assert.IsType<Landfall.TABS.AI.Components.Tags.FriendlyLeastHealthTargeting>(rogue.unitBlueprint.TargetingComponent);
        Assert.True(rogue.unitBlueprint.excludeFromWinCondition);
    }

    [Fact]
    public void Kissy_bites_the_target_and_adds_ChangeTeam()
    {
        Boot();
        Sdic("bases", "Celestial", Prefab("Celestial"));
        Unit kisser = Spawn(22300), target = Spawn(22300.5f, Team.Blue);
        var kiss = kisser.gameObject.AddComponent<Kissy>();
        // The colour curve falls to 0 at 0.1 s. After Kiss is called, no damage event fires in 24
        // steps, then exactly one fires within 5 more. The target loses 10 and gets ChangeTeam.
        kiss.colorCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.1f, 0f));
        kiss.color = new UnitColorInstance();
        kiss.dmgEvent = new UnityEvent();
        int events = 0;
        kiss.dmgEvent.AddListener(() => events++);
        kisser.data.targetData = target.data;
        Engine.Step();
        kiss.Kiss();
        Engine.Step(24);
        Assert.Equal(0, events);
        Assert.True(Engine.StepUntil(() => events == 1, 5));
        Assert.Equal(90f, target.data.health, 3);
        Assert.NotNull(target.GetComponent<ChangeTeam>());
    }

    [Fact]
    public void FireCarnage_spawns_fire_where_the_unit_dies()
    {
        Pool("Fiery");
        Unit u = Spawn(22400);
        u.gameObject.AddComponent<FireCarnage>();
        Engine.Step();
        // The hip is moved 2 units on z before death, and a Fiery clone must sit exactly on it.
        u.data.mainRig.position += Vector3.forward * 2f;
        u.data.healthHandler.Die();
        Assert.Contains(Object.FindObjectsOfType<Transform>(), t => t.name == "Fiery(Clone)" && t.position == u.data.mainRig.position);
    }

    [Fact]
    public void UnitSpawnChangeTeam_replaces_the_unit_with_the_blueprint_on_the_other_team()
    {
        var copy = ScriptableObject.CreateInstance<UnitBlueprint>();
        copy.objectsToSpawnAsChildren = new[] { Prefab("holder", typeof(SpawnerBlueprintHolder)) };
        Unit u = Spawn(22500);
        var child = new GameObject("usct");
        child.transform.SetParent(u.transform, false);
        child.AddComponent<UnitSpawnChangeTeam>().unitBlueprint = copy;
        Unit strong = Spawn(22550, health: 500f);
        new GameObject("usct2").transform.SetParent(strong.transform, false);
        // The new child is the last one under the unit.
        strong.transform.GetChild(strong.transform.childCount - 1).gameObject.AddComponent<UnitSpawnChangeTeam>().unitBlueprint = copy;
        Vector3 at = u.data.mainRig.position;
        // The 100-health unit is replaced at its hip by a Blue unit built from copy, whose
        // SpawnerBlueprintHolder keeps the old blueprint. The 500-health unit stays and is at 300.
        Engine.Step();
        Assert.False(u);
        Unit turned = Object.FindObjectsOfType<Unit>().Single(x => x.unitBlueprint == copy && x.transform.position == at);
        Assert.Equal(Team.Blue, turned.Team);
        Assert.Same(u.unitBlueprint, turned.GetComponentInChildren<SpawnerBlueprintHolder>().unitBlueprint);
        Assert.True(strong);
        Assert.Equal(300f, strong.data.health, 3);
    }

    [Fact]
    public void PuppetFunctionality_ties_the_Puppeteers_two_puppets_to_its_hands()
    {
        Boot();
        // Spawn returns the puppeteer first and then its two puppets. dad has four times the
        // master's health and 9 strings, the first ending at the left weapon; mom's first string
        // ends at the right weapon. After the master dies, dad's strings are gone and mom gets
        // KillAfterSeconds.
        Unit[] u = ((UnitBlueprint)SLMA.SLMATool.SLMADic["Puppeteer"]).Spawn(new Vector3(22600, 0, 0), Quaternion.identity, Team.Blue).Select(g => g.GetComponent<Unit>()).ToArray();
        Unit master = u[0], dad = u[1], mom = u[2];
        Engine.Step();
        Assert.Equal(master.data.health * 4f, dad.data.health);
        LineRenderer[] strings = dad.GetComponentsInChildren<LineRenderer>();
        Assert.Equal(9, strings.Length);
        Assert.Equal(master.data.weaponHandler.leftWeapon.transform.position, strings[0].GetPosition(1));
        Assert.Equal(master.data.weaponHandler.rightWeapon.transform.position, mom.GetComponentInChildren<LineRenderer>().GetPosition(1));
        Assert.Equal(new Color(0.1f, 0.1f, 0.6f, 0.5f), strings[0].material.color);
        master.data.healthHandler.Die();
        Engine.Step();
        Assert.Empty(dad.GetComponentsInChildren<LineRenderer>());
        Assert.NotNull(mom.GetComponent<KillAfterSeconds>());
    }
}
