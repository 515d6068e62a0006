// Shared set-up: boots the stand-in game once (content, services) and runs the plug-in's
// UManager.Init once, as the plug-in's start does; tests that read what the load left call Init().
using System;
using DM;
using Landfall.TABS;
using UnityEngine;

public static class GameFixture
{
    static readonly Lazy<bool> booted = new Lazy<bool>(() =>
    {
        GameContent.Boot();
        if (!Engine.StepUntil(() => ServiceLocator.GetService<ISaveLoaderService>() != null, 20))
            throw new InvalidOperationException("The game's services did not come up.");
        SLMALoader.GetInstance();
        return true;
    });

    static readonly Lazy<bool> initialized = new Lazy<bool>(() =>
    {
        Boot();
        Expansionary.UManager.Init(ContentDatabase.Instance().LandfallContentDatabase);
        return true;
    });

    /// <summary>The game booted, its services up and SLMALoader.SDic built.</summary>
    public static void Boot() => _ = booted.Value;

    /// <summary>Boot() and the plug-in's UManager.Init run once.</summary>
    public static void Init() => _ = initialized.Value;
}

/// <summary>Every test runs in the world the plug-in has loaded into, whatever order the tests run in.</summary>
[Xunit.CollectionDefinition("World")]
public class WorldCollection : Xunit.ICollectionFixture<WorldCollection.Loaded>
{
    public class Loaded { public Loaded() => GameFixture.Init(); }
}
