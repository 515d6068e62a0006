// The plug-in's weapon and projectile pass, as its start (Loader.cs) runs it: UManager.SetWeapon (then
// the weapons' Validate) over every GameObject with a WeaponItem, UManager.SetProjectile over every
// GameObject with a ProjectileHit; the tests read values that different blocks set on the pooled objects.
using System.Linq;
using DM;
using Expansionary;
using Landfall.TABS;
using SLMA;
using SLMA.UPool;
using UnityEngine;
using Xunit;

/// <summary>
/// The World collection's fixture loads the plug-in before these tests; the Init calls inside them
/// hold the same whichever way a test is run.
/// </summary>
[Xunit.Collection("World")]
public class WeaponProjectilePassTests
{
    [Fact]
    public void SetWeapon_edits_the_pooled_weapons()
    {
        GameFixture.Init();
        // The vanilla FlamingSword's scale is the base. The longsword's x is expected at 1.8 × 1.2
        // of it, so a base of 1 gives 2.16.
        Vector3 vanillaScale = ((GameObject)SLMALoader.SDic["weapons"]["FlamingSword"]).transform.localScale;

        GameObject longsword = MyPool.GetObject("HunterLongsword");
        MeleeWeapon melee = longsword.GetComponent<MeleeWeapon>();
        Assert.Equal(vanillaScale.x * 1.8f * 1.2f, longsword.transform.localScale.x, 3);
        Assert.Equal(2.5f, melee.internalCooldown);
        Assert.Equal(800f, melee.requiredPowerToParry);
        Assert.Equal("Asia Hits/Katana", melee.SoundRef);
        Assert.Equal(16f, longsword.GetComponentInChildren<Rigidbody>().mass);
        // The damage is checked as a range, not as one value.
        Assert.InRange(longsword.GetComponentInChildren<CollisionWeapon>().damage, 1523.4f, 2112.5f);
        Assert.NotNull(longsword.GetComponent<AddonExpansionary.HunterLongswordTrail>().animationCurve);
        // A count above zero shows that Validate ran on the weapon after SetWeapon.
        Assert.True(melee.validations > 0);

        GameObject spawner = MyPool.GetObject("Bug_Spawner");
        RangeWeapon range = spawner.GetComponent<RangeWeapon>();
        // The spawner holds the pooled Bug blueprint and no object to shoot.
        Assert.Same(SLMATool.SLMADic["Bug"], range.unitToSpawn);
        Assert.Null(range.ObjectToSpawn);
        Assert.Equal(new Vector3(1, 2, 1), spawner.transform.localScale);
        // the leaves are copies of the vanilla leaf material, which keeps its colour
        var leaf = (Material)SLMALoader.SDic["materials"]["M_Apple001_Leaf"];
        // NotSame shows the spawner's red material is a separate copy, not the vanilla leaf.
        Assert.NotSame(leaf, spawner.GetComponent<TeamColor>().redMaterial);
        Assert.Equal(Color.white, leaf.color);

        // the saw's own team colour, on slot 2, gets the team tints
        Assert.Equal(new Color(.5f, 0, 0), MyPool.GetObject("VengefulSaw").GetComponents<TeamColor>().Single(t => t.materialID == 2).redMaterial.color);
        // Every TeamColor in the flail's children shares the one vanilla boot material.
        Assert.All(MyPool.GetObject("BigIceFlail").GetComponentsInChildren<TeamColor>(), t => Assert.Same(SLMALoader.SDic["materials"]["M_ConanBoots001_Base"], t.redMaterial));
        // The third renderer's third material slot.
        Assert.Same(SLMALoader.SDic["materials"]["M_Halloween_silver"], MyPool.GetObject("Sword_PureSilver").GetComponentsInChildren<Renderer>()[2].sharedMaterials[2]);
        Assert.Same(SLMALoader.SDic["materials"]["M_artemisgold001"], MyPool.GetObject("Guardian_Sword").GetComponent<Renderer>().sharedMaterials[0]);

        // The tree block pools the staff's projectile as "Leafy" and shoots that copy.
        GameObject leafy = MyPool.GetObject("Leafy");
        // Same object, so the staff shoots the pooled copy and not the vanilla projectile.
        Assert.Same(leafy, MyPool.GetObject("Tree_Grower").GetComponent<RangeWeapon>().ObjectToSpawn);
        Assert.Equal(5f, leafy.GetComponentInChildren<LineEffect>().damageMultiplier);
        // 0 here differs from a LineRenderer's starting shadowBias of 0.5, so the pass set it.
        Assert.Equal(0f, leafy.GetComponentInChildren<LineRenderer>().shadowBias);
    }

    [Fact]
    public void SetProjectile_edits_the_pooled_projectiles()
    {
        GameFixture.Init();
        GameObject rockets = MyPool.GetObject("P_ClusterRockets");
        ProjectileHit hit = rockets.GetComponent<ProjectileHit>();
        Assert.Equal(Vector3.one * 5f, rockets.transform.localScale);
        Assert.Equal(1f, hit.hitStop);
        Assert.True(hit.stopOnMapHit);
        var cluster = rockets.GetComponent<AddonExpansionary.ClusterMechanique>();
        // The cluster's projectile is the vanilla rocket itself, not a copy.
        Assert.Same(SLMALoader.SDic["projectiles"]["P_Rocket"], cluster.projectile);
        Assert.Equal(1000f, rockets.GetComponentInChildren<PushStick>().force);

        GameObject snake = MyPool.GetObject("P_WildSnake");
        Assert.Same(SLMATool.SLMADic["Snakewestern"], snake.GetComponentInChildren<UnitSpawner>().unitBlueprint);
        // The mesh three levels down the snake's hierarchy, through child indices 0, 1 and 0.
        Assert.Same(SLMALoader.SDic["materials"]["Eye"], snake.transform.GetChild(0).GetChild(1).GetChild(0).GetComponent<MeshRenderer>().sharedMaterial);

        // The cast's first spawned object is the pooled ground sword, so both pooled objects stay
        // linked.
        Assert.Same(MyPool.GetObject("E_GroundSoulSword"), MyPool.GetObject("P_GiantSoulSwordcast").GetComponent<ProjectileHit>().objectsToSpawn[0].objectToSpawn);
        // Every material slot of the fruit must carry the one tint.
        Assert.All(MyPool.GetObject("P_ElvenBouncyFruit").GetComponent<Renderer>().sharedMaterials, m => Assert.Equal(new Color(0.4f, 0.4f, 0.2f), m.color));
    }
}
