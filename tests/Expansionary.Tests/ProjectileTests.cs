/*
 * Builds small scenes of units and projectile prefabs, fires shots through the game's
 * ProjectilesSpawnManager, steps the engine, and then checks health, positions, teams, materials
 * and velocities for each projectile or weapon component. Every test calls Boot, spawns its units
 * in its own lane with Spawn, and fires with Fire. Fire starts the shot one unit ahead of the
 * shooter's hip and passes the shooter's gun as the spawning weapon. Objects passed through Made
 * are destroyed in Dispose after each test. Homing and Swordsman hold the shared setup of the
 * tracking and melee-effect tests, and MagicMissile registers the missile the trackers read.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AddonExpansionary;
using Landfall.TABS;
using Landfall.TABS.AI.Systems;
using UnityEngine;
using Xunit;
using static GameFixture;

[Xunit.Collection("World")]
public class ProjectileTests : System.IDisposable
{
    // What a test puts in the scene goes when it ends, so the world stays small for the tests after it.
    readonly List<GameObject> made = new List<GameObject>();
    /// <summary>
    /// Registers the component's GameObject for removal in Dispose and returns the component, so a
    /// spawn can be wrapped inline.
    /// </summary>
    T Made<T>(T o) where T : Component { made.Add(o.gameObject); return o; }
    GameObject Made(GameObject o) { made.Add(o); return o; }
    /// <summary>
    /// The Unity truth test skips objects that were already destroyed during the test.
    /// </summary>
    public void Dispose() { foreach (GameObject o in made) if (o) Object.DestroyImmediate(o); }

    // Each test has its own lane far from the others; shots fly along +x.
    static Vector3 Lane(int i) => new Vector3(60000f, 0f, 2000f * i);

    static GameObject Asset(GameObject go) { Engine.MakeAsset(go); return go; }

    static GameObject Gun() { var g = new GameObject("gun"); g.AddComponent<RangeWeapon>(); return Asset(g); }

    /// <summary>
    /// Spawns a bare blueprint with the given health and right-hand weapon. [0] is the first
    /// spawned object, and its Unit is tracked for cleanup.
    /// </summary>
    Unit Spawn(Vector3 at, Team team, float health = 1000f, GameObject weapon = null)
    {
        var bp = ScriptableObject.CreateInstance<UnitBlueprint>();
        bp.health = health;
        bp.RightWeapon = weapon;
        return Made(bp.Spawn(at, Quaternion.identity, team)[0].GetComponent<Unit>());
    }

    /// <summary>A projectile prefab as the game's: it flies straight, hits without knock-back, and goes after 5 seconds.</summary>
    static GameObject Projectile(string name, float damage = 50f)
    {
        var p = new GameObject(name);
        // Gravity 0 keeps the shot on the straight line Fire aims along. Force 0 keeps hits from
        // pushing units out of the positions later checks read.
        p.AddComponent<MoveTransform>().gravity = 0f;
        var hit = p.AddComponent<ProjectileHit>();
        hit.damage = damage;
        hit.force = 0f;
        p.AddComponent<RaycastTrail>();
        p.AddComponent<RemoveAfterSeconds>().seconds = 5f;
        return Asset(p);
    }

    /// <summary>Fires from the shooter's gun, as RangeWeapon does, from one unit in front of its hip at the point.</summary>
    GameObject Fire(GameObject prefab, Unit shooter, Vector3 at, Vector3? from = null, float speed = 20f, Rigidbody targetRig = null)
    {
        // With no start given, the shot leaves one unit along +x from the shooter's hip. That is
        // in front of it, since every target stands further along +x.
        Vector3 start = from ?? shooter.data.mainRig.position + Vector3.right;
        // Velocity is dir * speed, so the default 20 covers a 10-unit lane in about half a second.
        // The aim point and the optional target rig are handed to the spawn manager, and the out
        // value is discarded.
        Vector3 dir = (at - start).normalized;
        GameObject gun = shooter.data.weaponHandler.rightWeapon.gameObject;
        return Made(ServiceLocator.GetService<ProjectilesSpawnManager>().SpawnProjectile(prefab, start, Quaternion.LookRotation(dir), shooter, 0, dir * speed, at, targetRig, dir, out _, false, gun));
    }

    /// <summary>The magic missile whose curves the trackers copy.</summary>
    static void MagicMissile()
    {
        // The UpTarget child becomes the missile's upTarget, and the whole prefab is registered
        // under projectiles as P_MagicMissile for lookup by name.
        var m = new GameObject("P_MagicMissile");
        var up = new GameObject("UpTarget");
        up.transform.SetParent(m.transform);
        m.AddComponent<MoveTransformMissile>().upTarget = up.transform;
        Register("projectiles", "P_MagicMissile", Asset(m));
    }

    static float Hp(Unit u) => u.data.health;

    [Fact]
    public void PierceCrease_doubles_the_damage_for_the_next_unit()
    {
        Boot();
        var p = Projectile("P_Pierce", 50f);
        p.AddComponent<PierceCrease>();
        var shooter = Spawn(Lane(1), Team.Red, weapon: Gun());
        var a = Spawn(Lane(1) + new Vector3(5, 0, 0), Team.Blue);
        var b = Spawn(Lane(1) + new Vector3(10, 0, 0), Team.Blue);
        // The shot aims at a, 5 units out. a loses the base 50 (1000 to 950), and b, 5 units
        // further on, loses twice that, 100 (1000 to 900), so the shot must pass a and keep going.
        Fire(p, shooter, a.data.mainRig.position);
        Engine.Step(40);
        Assert.Equal(950f, Hp(a));
        Assert.Equal(900f, Hp(b));
    }

    [Fact]
    public void TeleportProjectile_moves_the_shooter_to_the_hit()
    {
        Boot();
        // The pooled smoke as the plug-in's SetExplosion leaves it: it harms and pushes nothing.
        GameObject smoke = SLMA.UPool.MyPool.GetObject("E_RogueSmoke") ?? SLMA.UPool.MyPool.AddObject("E_RogueSmoke", new GameObject("smoke"), false, HideFlags.DontSave);
        // Zeroing damage, force and radius on every Explosion in the smoke, inactive ones
        // included, keeps the smoke from changing the health and positions checked below.
        foreach (Explosion e in smoke.GetComponentsInChildren<Explosion>(true)) e.damage = e.force = e.radius = 0f;
        var p = Projectile("P_Teleport");
        p.AddComponent<TeleportProjectile>();
        var shooter = Spawn(Lane(2), Team.Red, weapon: Gun());
        var target = Spawn(Lane(2) + new Vector3(10, 0, 0), Team.Blue);
        Fire(p, shooter, target.data.mainRig.position);
        Engine.Step(40);
        // The target still takes the shot's 50, and the shooter ends within 1.5 units of a target
        // it started 10 units from.
        Assert.Equal(950f, Hp(target));
        Assert.True(Vector3.Distance(shooter.data.mainRig.position, target.data.mainRig.position) < 1.5f);
    }

    [Fact]
    public void ProjToGold_on_a_body_gilds_the_projectile_that_hits_it()
    {
        Boot();
        Material gold = Mat("M_artemisgold001");
        var p = Projectile("P_Gilded");
        var look = new GameObject("look");
        look.transform.SetParent(p.transform);
        // Two separate materials let the check see that every slot is replaced, not only the
        // first.
        look.AddComponent<MeshRenderer>().materials = new[] { new Material(Shader.Find("Standard")), new Material(Shader.Find("Standard")) };
        var shooter = Spawn(Lane(3), Team.Red, weapon: Gun());
        var target = Spawn(Lane(3) + new Vector3(6, 0, 0), Team.Blue);
        // ProjToGold goes on each collider's object, so whichever body part the shot strikes
        // carries it.
        foreach (Collider c in target.GetComponentsInChildren<Collider>()) c.gameObject.AddComponent<ProjToGold>();
        var shot = Fire(p, shooter, target.data.mainRig.position);
        // The renderer and RemoveAfterSeconds are taken before stepping, while the shot is known
        // to exist.
        var (renderer, lifetime) = (shot.GetComponentInChildren<MeshRenderer>(), shot.GetComponent<RemoveAfterSeconds>());
        Engine.Step(30);
        // After the hit both slots hold the gold material and the lifetime has gone from the
        // prefab's 5 seconds to 50. The target still loses the normal 50 health.
        Assert.Equal(new[] { gold, gold }, renderer.materials);
        Assert.Equal(50f, lifetime.seconds);
        Assert.Equal(950f, Hp(target));
    }

    [Fact]
    public void ShieldSponge_bounces_or_deletes_a_shot_and_turns_its_team()
    {
        Boot();
        var shooter = Spawn(Lane(4), Team.Red, weapon: Gun());
        var shield = Made(new GameObject("shield"));
        shield.transform.position = Lane(4) + new Vector3(3, 1, 0);
        var box = shield.AddComponent<BoxCollider>();
        shield.AddComponent<ShieldSponge>();
        var sounds = ServiceLocator.GetService<SoundPlayer>().played;
        foreach (int roll in new[] { 0, 1 })
        {
            // Each pass fires a new shot at the shield centre, one unit up and 3 units ahead. Hit
            // is then called directly, so the chosen roll alone decides the outcome.
            var shot = Fire(Projectile("P_Sponged"), shooter, shield.transform.position);
            Vector3 v = shot.GetComponent<MoveTransform>().velocity;
            // Finds the first seed from 0 to 99 whose first Random.Range(0, 2) equals roll.
            // Re-seeding with it gives that roll to the sponge, and the test relies on the
            // sponge's draw being the first one after seeding.
            int seed = Enumerable.Range(0, 100).First(s => { Random.InitState(s); return Random.Range(0, 2) == roll; });
            Random.InitState(seed);
            shot.GetComponent<ProjectileHit>().Hit(box);
            // Roll 0 gives the slam sound, velocity reversed at 0.3 of its speed, and a shot still
            // alive after a step. Roll 1 gives the removal sound, velocity untouched, and the shot
            // gone. In both cases the shot switches to Blue.
            Assert.Equal(roll == 0 ? "Moves/WallShield_Slam" : "UI/Unit Removed", sounds.Last().name);
            Assert.Equal(Team.Blue, shot.GetComponent<TeamHolder>().team);
            Assert.Equal(roll == 0 ? v * -0.3f : v, shot.GetComponent<MoveTransform>().velocity);
            Engine.Step();
            Assert.Equal(roll == 0, (bool)shot);
        }
    }

    [Fact]
    public void ProjPassBody_lets_shots_through_the_body()
    {
        Boot();
        var shooter = Spawn(Lane(5), Team.Red, weapon: Gun());
        var ghost = Spawn(Lane(5) + new Vector3(5, 0, 0), Team.Blue);
        var behind = Spawn(Lane(5) + new Vector3(10, 0, 0), Team.Blue);
        // ProjPassBody goes on each of the ghost's colliders. The ghost keeps all 1000 health, and
        // the unit 5 units behind it takes the 50.
        foreach (Collider c in ghost.GetComponentsInChildren<Collider>()) c.gameObject.AddComponent<ProjPassBody>();
        Fire(Projectile("P_Passing"), shooter, ghost.data.mainRig.position);
        Engine.Step(40);
        Assert.Equal(1000f, Hp(ghost));
        Assert.Equal(950f, Hp(behind));
    }

    [Fact]
    public void ForceFieldSurface_sends_the_shot_back_at_its_shooter()
    {
        Boot();
        Material ice = Mat("Glow_Ice");
        Register("explosions", "E_CrescentExplosion", Asset(new GameObject("E_CrescentExplosion")));
        var p = Projectile("P_Reflected");
        p.AddComponent<MeshRenderer>().materials = new[] { new Material(Shader.Find("Standard")) };
        var shooter = Spawn(Lane(6), Team.Red, weapon: Gun());
        var field = Made(new GameObject("field"));
        field.transform.position = Lane(6) + new Vector3(6, 1, 0);
        // The field is a 2-unit box centred 6 units ahead. After 60 steps the shooter has taken
        // the shot's 50, and the shot wears the ice material and has switched to Blue.
        field.transform.localScale = new Vector3(2, 2, 2);
        field.AddComponent<BoxCollider>();
        field.AddComponent<ForceFieldSurface>();
        var shot = Fire(p, shooter, field.transform.position);
        var (look, team) = (shot.GetComponent<MeshRenderer>(), shot.GetComponent<TeamHolder>());
        Engine.Step(60);
        Assert.Equal(950f, Hp(shooter));
        Assert.Equal(ice, look.material);
        Assert.Equal(Team.Blue, team.team);
    }

    [Fact]
    public void HellishDrawer_heals_the_body_and_returns_the_shot_harder()
    {
        Boot();
        Mat("Glow_OrangeFantasyGlaive");
        var shooter = Spawn(Lane(7), Team.Red, weapon: Gun());
        var drawer = Spawn(Lane(7) + new Vector3(6, 0, 0), Team.Blue, health: 400f);
        // HellishDrawer goes on every collider and is given its unit directly.
        foreach (Collider c in drawer.GetComponentsInChildren<Collider>()) c.gameObject.AddComponent<HellishDrawer>().unit = drawer;
        Fire(Projectile("P_Drawn", 100f), shooter, drawer.data.mainRig.position);
        Engine.Step(60);
        // A 100-damage shot at a 400-health drawer leaves it at 466 rather than 300. The shooter
        // drops from 1000 to 850, a loss of 150, half again the shot's damage.
        Assert.Equal(466f, Hp(drawer), 3);
        Assert.Equal(850f, Hp(shooter), 3);
    }

    [Fact]
    public void ClickAndDragProjectile_grabs_the_target_and_hauls_it_to_the_caster()
    {
        Boot();
        MagicMissile();
        // The bundle is only assigned when none is loaded yet, so one set earlier is kept.
        Expansionary.UManager.bundle ??= AssetBundle.LoadFromMemory(Encoding.UTF8.GetBytes("GameObject GeomancerHandClosed"));
        var hand = Projectile("P_GeomancerHand", 0f);
        // With ProjectileHit removed, the hand has no ordinary hit of its own.
        Object.DestroyImmediate(hand.GetComponent<ProjectileHit>());
        hand.AddComponent<SpellTarget>();
        hand.AddComponent<MeshFilter>();
        hand.AddComponent<ClickAndDragProjectile>().explosion = Asset(new GameObject("E_Pickaxe"));
        var caster = Spawn(Lane(8), Team.Red, weapon: Gun());
        var target = Spawn(Lane(8) + new Vector3(10, 0, 0), Team.Blue);
        // The hand starts 2.5 units before the target's hip, aimed at it, with that hip as the
        // target rig, so it connects within the first steps.
        var shot = Fire(hand, caster, target.data.mainRig.position, target.data.mainRig.position - 2.5f * Vector3.right, targetRig: target.data.mainRig);
        Engine.Step(2);
        // After two steps the target has lost between 60 and 110, the SpellTarget follows the
        // caster's hip instead of the target, and the mesh has been swapped for the closed hand.
        Assert.InRange(Hp(target), 890f, 940f);
        Assert.Equal(caster.data.mainRig, shot.GetComponent<SpellTarget>().rig);
        Assert.Equal("GeomancerHandClosed", shot.GetComponent<MeshFilter>().mesh.name);
        // The TrackProjCustomized is read only after the grab. Its lift and drag are zeroed so the
        // flight home is direct. The shot must be destroyed within 100 steps, leaving the target
        // within 2 units of the caster.
        var tracker = shot.GetComponent<TrackProjCustomized>();
        tracker.upForce = 0f;
        tracker.drag = 0f;
        Assert.True(Engine.StepUntil(() => !shot, 100));
        Assert.True(Vector3.Distance(target.data.mainRig.position, caster.data.mainRig.position) < 2f);
    }

    (GameObject shot, Unit target) Homing<T>(int lane) where T : Component
    {
        Boot();
        MagicMissile();
        var p = Projectile("P_Homing", 0f);
        p.AddComponent<SpellTarget>();
        p.AddComponent<T>();
        var shooter = Spawn(Lane(lane), Team.Red, weapon: Gun());
        var target = Spawn(Lane(lane) + new Vector3(10, 0, 0), Team.Blue);
        // The shot is fired slowly, at speed 2, toward a point 10 units to the side of the target,
        // so only the steering can bring the velocity round to the target rig.
        var shot = Fire(p, shooter, target.data.mainRig.position + new Vector3(0, 0, 10), speed: 2f, targetRig: target.data.mainRig);
        return (shot, target);
    }

    [Fact]
    public void TrackProj_steers_the_shot_to_its_target()
    {
        var (shot, target) = Homing<TrackProj>(9);
        var track = shot.GetComponent<TrackProj>();
        track.upForce = 0f;
        track.drag = 1f;
        Engine.Step(20);
        Vector3 toTarget = (target.data.mainRig.position - shot.transform.position).normalized;
        // A dot product above 0.9 means the velocity is within about 26 degrees of the line to the
        // target.
        Assert.True(Vector3.Dot(shot.GetComponent<MoveTransform>().velocity.normalized, toTarget) > 0.9f);
    }

    [Fact]
    public void TrackProjCustomized_steers_until_its_timer_runs_out()
    {
        var (shot, target) = Homing<TrackProjCustomized>(10);
        var track = shot.GetComponent<TrackProjCustomized>();
        track.upForce = 0f;
        track.drag = 1f;
        // A 0.3 s timer is about 15 steps at 0.02 s each. The shot is still steering at step 10
        // (dot above 0.5, within 60 degrees), and the component is gone by step 20.
        track.timer = 0.3f;
        Engine.Step(10);
        Vector3 toTarget = (target.data.mainRig.position - shot.transform.position).normalized;
        Assert.True(Vector3.Dot(shot.GetComponent<MoveTransform>().velocity.normalized, toTarget) > 0.5f);
        Engine.Step(10);
        Assert.False(shot.GetComponent<TrackProjCustomized>());
    }

    [Fact]
    public void DamageBasedUnitsProjectile_scales_damage_with_the_units_alive()
    {
        Boot();
        Mat("1 M_Tabs_Blue");
        var p = Made(new GameObject("P_Crowd"));
        // The object sits 50 units above the lane and has no MoveTransform, so it never flies.
        p.transform.position = Lane(11) + new Vector3(0, 50, 0);
        var hit = p.AddComponent<ProjectileHit>();
        hit.damage = 10f;
        var boom = new GameObject("boom");
        boom.transform.SetParent(p.transform, false);
        var explosion = boom.AddComponent<Explosion>();
        explosion.damage = 5f;
        // explodeOnStart false keeps the child explosion from going off by itself, so its damage
        // field can be read.
        explosion.explodeOnStart = false;
        var ps = boom.AddComponent<ParticleSystem>();
        boom.AddComponent<ParticleSystemRenderer>();
        p.AddComponent<DamageBasedUnitsProjectile>();
        Spawn(Lane(11), Team.Red);
        Spawn(Lane(11) + new Vector3(10, 0, 0), Team.Blue);
        Engine.Step(2);
        // Counts every unit the TeamSystem knows, not only the two spawned here. The three checks
        // expect ten, five and (0.05, 0.05, 0.10) times that count; with 2 units alive the hit
        // damage would be 20.
        int alive = Unity.Entities.World.Active.GetOrCreateManager<TeamSystem>().GetAllUnits().Count;
        Assert.Equal(10f * alive, hit.damage);
        Assert.Equal(5f * alive, explosion.damage);
        Assert.Equal(new Color(0.05f, 0.05f, 0.10f) * alive, ps.startColor);
    }

    [Fact]
    public void DamageBasedPiercing_grows_the_damage_after_the_hit()
    {
        Boot();
        var p = Projectile("P_Growing", 40f);
        // destroyOnHit false keeps the shot alive after its hit, so its damage can be read once it
        // has grown.
        p.GetComponent<ProjectileHit>().destroyOnHit = false;
        p.AddComponent<DamageBasedPiercing>();
        var shooter = Spawn(Lane(12), Team.Red, weapon: Gun());
        var target = Spawn(Lane(12) + new Vector3(6, 0, 0), Team.Blue);
        var hit = Fire(p, shooter, target.data.mainRig.position).GetComponent<ProjectileHit>();
        Engine.Step(2);
        // Damage stays at 40 in flight. Once done is set, the target has lost exactly 40, and one
        // step later the damage is 1.5 times what it was then.
        Assert.Equal(40f, hit.damage);
        Assert.True(Engine.StepUntil(() => hit.done, 40));
        Assert.Equal(960f, Hp(target));
        float before = hit.damage;
        Engine.Step();
        Assert.Equal(before * 1.5f, hit.damage, 3);
    }

    [Fact]
    public void GrappleStick_reels_the_shooter_to_where_it_sticks()
    {
        Boot();
        var p = Projectile("P_Grapple", 10f);
        p.AddComponent<ProjectileStick>();
        p.AddComponent<Rope>();
        p.AddComponent<GrappleStick>();
        var shooter = Spawn(Lane(13), Team.Red, weapon: Gun());
        var target = Spawn(Lane(13) + new Vector3(10, 0, 0), Team.Blue);
        var shot = Fire(p, shooter, target.data.mainRig.position);
        Engine.Step(25);
        // After 25 steps the shot is stuck and the rope's first end sits on it.
        Assert.True(shot.GetComponent<ProjectileStick>().stuck);
        Assert.Equal(shot.transform.position, shot.GetComponent<Rope>().position1);
        Engine.Step(60);
        // The pull stops once the shooter's gun is within maxDistance of the grapple.
        Assert.True(Vector3.Distance(shooter.data.mainRig.position, target.data.mainRig.position) < 9f);
        Assert.True(Vector3.Distance(shooter.data.weaponHandler.rightWeapon.transform.position, shot.transform.position) < 2.5f);
        // The grapple deals its 10 on the hit, taking the target from 1000 to 990.
        Assert.Equal(990f, Hp(target));
    }

    (Unit attacker, Unit target, Weapon weapon) Swordsman<T>(int lane, float distance) where T : AttackEffect
    {
        Boot();
        var blade = new GameObject("blade");
        blade.AddComponent<MeleeWeapon>();
        blade.AddComponent<T>();
        // The ForcePoint child at the blade origin marks where the test below expects TimeSlice's
        // crescent to start.
        new GameObject("ForcePoint", typeof(ForcePoint)).transform.SetParent(blade.transform, false);
        var attacker = Spawn(Lane(lane), Team.Red, weapon: Asset(blade));
        var target = Spawn(Lane(lane) + new Vector3(distance, 0, 0), Team.Blue);
        // One step lets the weapon handler hold the blade before it is returned.
        Engine.Step();
        return (attacker, target, attacker.data.weaponHandler.rightWeapon);
    }

    [Fact]
    public void TimeSlice_launches_a_homing_crescent_at_the_struck_unit()
    {
        MagicMissile();
        var (attacker, target, weapon) = Swordsman<TimeSlice>(14, 2f);
        float hp = Hp(target);
        // Attack is given the target's hip. Exactly one SpellTarget must follow that rig, starting
        // at the ForcePoint, with a tracker force of 150 and a Red team holder among its
        // components.
        weapon.Attack(target.data.mainRig);
        var spell = Made(Object.FindObjectsOfType<SpellTarget>().Single(s => s.rig == target.data.mainRig));
        Assert.Equal(weapon.GetComponentInChildren<ForcePoint>().transform.position, spell.transform.position);
        Assert.Equal(150f, spell.GetComponent<TrackProjCustomized>().force);
        Assert.Contains(spell.GetComponents<TeamHolder>(), t => t.team == Team.Red);
        // the crescent's curl is random: put it on the target, which it must not pass by
        spell.transform.position = target.data.mainRig.position;
        Engine.Step();
        Assert.True(Hp(target) < hp);
    }

    [Fact]
    public void TimeBlink_blinks_the_attacker_to_its_target()
    {
        var (attacker, target, weapon) = Swordsman<TimeBlink>(15, 10f);
        // The game's crescent burst at the arrival pushes the target away: pinned, it stays where the blink aims.
        foreach (Rigidbody r in target.data.allRigs.AllRigs) r.isKinematic = true;
        // A delay of 0.1 s is about 5 steps. The check just after Attack shows the blink has not
        // happened yet, and the check after 10 steps shows that it has.
        weapon.GetComponent<TimeBlink>().delay = 0.1f;
        weapon.Attack(target.data.mainRig);
        Assert.True(Vector3.Distance(attacker.data.mainRig.position, target.data.mainRig.position) > 9f);
        Engine.Step(10);
        Assert.True(Vector3.Distance(attacker.data.mainRig.position, target.data.mainRig.position) < 1.5f);
    }
}
