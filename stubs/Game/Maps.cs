// Stand-in for the game's maps: water volumes, the map's settings, and the western map scene
// "09_Lvl1_Western_VC" as the game holds it (the root objects the plug-in's scene hook reads and a
// water volume). No scene file: the scene is built when it loads.
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>A water volume: a trigger that pushes bodies up and hurts units in it.</summary>
public partial class Water : MonoBehaviour
{
    public float force = 1000f, deadForce = 500f, damageOverTime = 1f, waterSinkOffset = 0.5f, streamForce;
    [SerializeField] private LayerMask m_killMask;
}

namespace Landfall.TABS
{
    public partial class MapSettings : MonoBehaviour
    {
        public float m_mapRadius = 100f;
    }

    public static partial class GameContent
    {
        public const string WesternMap = "09_Lvl1_Western_VC";

        /// <summary>The western map: its "Map" root with the sun under Map/Directional Light/SM_Sun/Sphere, and a water volume.</summary>
        static void BuildWesternMap()
        {
            var root = new GameObject("Map_Western");
            root.AddComponent<MapSettings>().m_mapRadius = 120f;
            Transform parent = root.transform;
            foreach (string part in new[] { "Map", "Directional Light", "SM_Sun", "Sphere" })
            {
                var child = new GameObject(part);
                child.transform.SetParent(parent, false);
                parent = child.transform;
            }
            parent.localPosition = new Vector3(0f, 0f, 80f);
            parent.parent.gameObject.AddComponent<Light>().type = LightType.Directional;
            new GameObject("WaterPost").AddComponent<WaterPost>();
            var water = new GameObject("Water");
            water.transform.position = new Vector3(0f, -5f, 40f);
            var volume = water.AddComponent<BoxCollider>();
            volume.isTrigger = true;
            volume.size = new Vector3(40f, 10f, 20f);
            Water w = water.AddComponent<Water>();
            typeof(Water).GetField("m_killMask", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(w, (LayerMask)(1 << LayerMask.NameToLayer("MainRig")));
        }

        static void RegisterScenes() => SceneManager.RegisterScene(WesternMap, BuildWesternMap);
    }
}
