// The host's part: boots the game stand-in (content, then services), lets the BepInEx stand-in
// add each plug-in of the built Expansionary.dll to a GameObject, steps frames until the plug-in's start has finished
// (bounded), prints the log and a summary, and exits non-zero when an error was logged.
using System;
using System.Linq;
using System.Reflection;
using BepInEx.Bootstrap;
using UnityEngine;

static class Program
{
    static int Main()
    {
        // the game first: its content is built at boot, its services come up a few frames later
        Landfall.TABS.GameContent.Boot();
        Assembly plugin = Assembly.Load("Expansionary");
        var plugins = Chainloader.LoadPlugins(plugin);
        if (plugins.Count == 0)
            Console.WriteLine("No [BepInPlugin] class in the build of Expansionary.dll yet: nothing to start.");
        bool done = Engine.StepUntil(() => Debug.Lines.Any(l => l.text.Contains("Successfully loaded Expansionary!")), plugins.Count == 0 ? 5 : 600);
        Console.WriteLine($"Plug-ins loaded: {plugins.Count}; frames stepped: {Time.frameCount}; start finished: {done}");
        var db = DM.ContentDatabase.Instance().LandfallContentDatabase;
        Console.WriteLine($"The game holds {db.Factions.Count} factions, {db.UnitBlueprints.Count} unit blueprints, {db.Assets.Count} registered objects.");
        int errors = Debug.Lines.Count(l => l.type == LogType.Error || l.type == LogType.Exception);
        Console.WriteLine(errors == 0 ? "No errors logged." : $"{errors} errors logged.");
        return errors == 0 ? 0 : 1;
    }
}
