// The host's part: boots the game stand-in (content, then services), lets the BepInEx stand-in
// add each plug-in of the built Expansionary.dll to a GameObject, steps frames until the plug-in's start has finished
// (bounded), loads the western map, prints the log and a summary, and exits non-zero when an error was logged.
using System;
using System.Linq;
using System.Reflection;
using BepInEx.Bootstrap;
using Landfall.TABS;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main()
    {
        // the game first: its content is built at boot, its services come up a few frames later
        GameContent.Boot();
        Assembly plugin = Assembly.Load("Expansionary");
        var plugins = Chainloader.LoadPlugins(plugin);
        if (plugins.Count == 0)
            Console.WriteLine("No [BepInPlugin] class in the build of Expansionary.dll: nothing to start.");
        bool done = Engine.StepUntil(() => Debug.Lines.Any(l => l.text.Contains("Successfully loaded Expansionary!")), plugins.Count == 0 ? 5 : 600);
        SceneManager.LoadScene(GameContent.WesternMap);
        Engine.Step();

        Console.WriteLine();
        Console.WriteLine($"Plug-ins loaded: {plugins.Count}; frames stepped: {Time.frameCount}; start finished: {done}");
        var db = DM.ContentDatabase.Instance().LandfallContentDatabase;
        Console.WriteLine($"Factions ({db.Factions.Count}): " + string.Join(", ", db.Factions.Select(f => $"{f.Entity.Name} ({f.Units.Length})")));
        Console.WriteLine($"Unit blueprints: {db.UnitBlueprints.Count}; the plug-in's units ({SLMA.SLMATool.SLMADic.Count}), with base, weapons and riders:");
        foreach (UnitBlueprint u in SLMA.SLMATool.SLMADic.Values.OfType<UnitBlueprint>())
            Console.WriteLine($"  {u.Name}: base {Name(u.UnitBase)}, right {Name(u.RightWeapon)}, left {Name(u.LeftWeapon)}, riders {(u.Riders.Length > 0 ? string.Join(", ", u.Riders.Select(r => r.Name)) : "-")}");
        Console.WriteLine($"Pooled and registered objects: {db.Assets.Count}; modified waters in the map: {UnityEngine.Object.FindObjectsOfType<AddonExpansionary.ExpansionaryWaterModifier>().Length}");
        int errors = Debug.Lines.Count(l => l.type == LogType.Error || l.type == LogType.Exception);
        Console.WriteLine(errors == 0 ? "No errors logged." : $"{errors} errors logged.");
        return errors == 0 && (done || plugins.Count == 0) ? 0 : 1;
    }

    static string Name(GameObject go) => go ? go.name : "-";
}
