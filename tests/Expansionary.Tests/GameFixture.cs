// Shared set-up: boots the stand-in game once (content, services) and runs the plug-in's start
// once through the BepInEx stand-in, as example/ does; tests that read what the load left call Init().
using System;
using System.Collections.Generic;
using System.Linq;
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
        // the game first, then the plug-in through the BepInEx stand-in, as example/ does: its start
        // waits for the services, runs UManager.Init, the prefab passes and the blueprint pass
        Debug.echo = false;
        GameContent.Boot();
        BepInEx.Bootstrap.Chainloader.LoadPlugins(typeof(Expansionary.UManager).Assembly);
        if (!Engine.StepUntil(() => Debug.Lines.Any(l => l.text == "Successfully loaded Expansionary!"), 600))
            throw new InvalidOperationException("The plug-in's start did not finish.");
        Boot();
        return true;
    });

    /// <summary>The game booted, its services up and SLMALoader.SDic built.</summary>
    public static void Boot() => _ = booted.Value;

    /// <summary>The plug-in's start (Loader.cs) run once through the BepInEx stand-in.</summary>
    public static void Init() => _ = initialized.Value;

    /// <summary>A prefab (an asset, not live) with the components of the given types.</summary>
    public static GameObject Prefab(string name, params Type[] components)
    {
        var go = new GameObject(name, components);
        Engine.MakeAsset(go);
        return go;
    }

    /// <summary>What SLMALoader.SDic holds under the name; the object given goes there where it holds nothing.</summary>
    public static T Register<T>(string category, string name, T obj)
    {
        Boot(); // SDic is built first, so what a test adds stays
        if (!SLMALoader.SDic.TryGetValue(category, out var d)) SLMALoader.SDic[category] = d = new Dictionary<string, object>();
        if (!d.ContainsKey(name)) d[name] = obj;
        return (T)d[name];
    }

    public static Material Mat(string name) => Register("materials", name, new Material(Shader.Find("Standard")) { name = name });
}

/// <summary>Every test runs in the world the plug-in has loaded into, whatever order the tests run in.</summary>
[Xunit.CollectionDefinition("World")]
public class WorldCollection : Xunit.ICollectionFixture<WorldCollection.Loaded>
{
    public class Loaded { public Loaded() => GameFixture.Init(); }
}
