// Stand-in for the BepInEx plug-in loader: BaseUnityPlugin, BepInPlugin, and the chain loader
// that finds the [BepInPlugin] classes of an assembly and adds each to a GameObject.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace BepInEx
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class BepInPlugin : Attribute
    {
        public string GUID { get; }
        public string Name { get; }
        public Version Version { get; }
        public BepInPlugin(string GUID, string Name, string Version)
        {
            this.GUID = GUID; this.Name = Name; this.Version = System.Version.Parse(Version);
        }
    }

    public abstract class BaseUnityPlugin : MonoBehaviour
    {
    }
}

namespace BepInEx.Bootstrap
{
    public static class Chainloader
    {
        /// <summary>Adds every [BepInPlugin] class of the assembly to its own GameObject, as the loader does.</summary>
        public static List<BaseUnityPlugin> LoadPlugins(Assembly assembly)
        {
            var loaded = new List<BaseUnityPlugin>();
            var manager = GameObject.Find("BepInEx_Manager") ?? new GameObject("BepInEx_Manager");
            UnityEngine.Object.DontDestroyOnLoad(manager);
            foreach (Type t in assembly.GetTypes().Where(t => typeof(BaseUnityPlugin).IsAssignableFrom(t) && !t.IsAbstract && t.GetCustomAttribute<BepInPlugin>() != null))
            {
                BepInPlugin info = t.GetCustomAttribute<BepInPlugin>();
                Debug.Log($"[BepInEx] Loading [{info.Name} {info.Version}]");
                loaded.Add((BaseUnityPlugin)manager.AddComponent(t));
            }
            return loaded;
        }
    }
}
