// What the plug-in's start (Loader.cs) left on the pooled moves and clothes: its combat move and clothes passes.
using System;
using System.Linq;
using DM;
using Landfall.TABS;
using Landfall.TABS.UnitEditor;
using SLMA;
using SLMA.UPool;
using UnityEngine;
using Xunit;

/// <summary>
/// Reads what the plug-in's start left on pooled moves and clothes, comparing them with fixed
/// values or with the vanilla objects in SLMALoader.SDic.
/// </summary>
[Xunit.Collection("World")]
public class MoveClothesPassTests
{
    [Fact]
    public void SetCombatMove_tunes_the_pooled_moves()
    {
        GameFixture.Init();
        GameObject dodge = MyPool.GetObject("Move_Chaotic_Dodge");
        var painter = ((GameObject)SLMALoader.SDic["moves"]["ProjectileDodge_Painter"]).GetComponent<DodgeMove>();
        Assert.Equal(0.1f, dodge.GetComponent<Cooldown>().cooldown);
        Assert.Equal(1.89f, dodge.GetComponent<DodgeMove>().forceMultiplier);
        // The chaotic dodge's range is 2.1 times the painter's vanilla range, compared at four
        // decimal places, so it is derived from the vanilla move rather than fixed.
        Assert.Equal(painter.maxRange * 2.1f, dodge.GetComponent<DodgeMove>().maxRange, 4);

        GameObject wing = MyPool.GetObject("Move_ConquerorWing12");
        Assert.Equal(GoToBodyPart.TargetPart.LeftLowerLeg, wing.GetComponentInChildren<GoToBodyPart>().targetPart);
        Assert.Equal(50f, wing.GetComponent<AddonExpansionary.AddWingsCurvy>().wingsup);
        Assert.Equal(1.3f, wing.GetComponent<Wings>().flightForce);

        Transform horses = MyPool.GetObject("Move_SpawnPhantomHorseHordes").transform;
        // The phantom horse spawner under child 3 uses the registered blueprint. Child 2's poof
        // effect is the vanilla gas explosion itself, not a copy.
        Assert.Same(SLMATool.SLMADic["HorsePhantomon"], horses.GetChild(3).GetComponent<UnitSpawner>().unitBlueprint);
        Assert.Same(SLMALoader.SDic["explosions"]["E_Gas"], horses.GetChild(2).GetComponent<UnitSpawner>().poofEffect);

        BlockMove block = MyPool.GetObject("Move_Block_Energetic").GetComponent<BlockMove>();
        // The energetic block has infinite block power and reflects, and it slices with the pooled
        // EnergeticSlice.
        Assert.True(float.IsPositiveInfinity(block.blockPower) && block.reflect);
        Assert.Same(MyPool.GetObject("EnergeticSlice"), block.sliceEffect);

        GameObject shield = MyPool.GetObject("Move_Ground_Shield");
        // The collider component must sit on the same child that carries FollowTransform.
        Assert.NotNull(shield.GetComponentInChildren<FollowTransform>().GetComponent<AddonExpansionary.GeomancerShieldCollider>());
    }

    [Fact]
    public void SetClothes_tunes_the_pooled_clothes()
    {
        GameFixture.Init();
        EyeSpawner eyes = MyPool.GetObject("Heart_Eyes").GetComponentInChildren<EyeSpawner>();
        // The heart eyes spawn the pooled Heart_Eye with randomisation off, and the googly eye's
        // spring is 0.
        Assert.Same(MyPool.GetObject("Heart_Eye"), eyes.eyeObject);
        Assert.False(eyes.randomizeEyes);
        Assert.Equal(0f, eyes.eyeObject.GetComponentInChildren<GooglyEye>().spring);

        GameObject guard = MyPool.GetObject("Headhunter_Swordguard");
        Assert.Equal(1, guard.GetComponent<TeamColor>().materialID);
        // The swordguard uses team-colour material slot 1, a stretched (1.2,1.2,2) scale and
        // colouring applied at start.
        Assert.Equal(new Vector3(1.2f, 1.2f, 2f), guard.transform.localScale);
        Assert.NotNull(guard.GetComponent<SetTeamColorOnStart>());

        var vanillaChain = ((GameObject)SLMALoader.SDic["clothes"]["spooky_banshee_chains001"]).GetComponentInChildren<AddForce>();
        // The vulcanic chain's force is five times the vanilla banshee chain's force.
        Assert.Equal(vanillaChain.force * 5f, MyPool.GetObject("Vulcanic_Chain").GetComponentInChildren<AddForce>().force);

        // The helmet cover's red material and each horn's first shared material are the vanilla
        // materials from SDic themselves.
        Assert.Same(SLMALoader.SDic["materials"]["M_Crusader_Knight_Metal"], MyPool.GetObject("KnightHelmetCover").GetComponent<TeamColor>().redMaterial);
        foreach (string horn in new[] { "Behemoth_Horn1", "Behemoth_Horn2" })
            Assert.Same(SLMALoader.SDic["materials"]["Glow_Red"], MyPool.GetObject(horn).GetComponent<Renderer>().sharedMaterials[0]);
    }
}
