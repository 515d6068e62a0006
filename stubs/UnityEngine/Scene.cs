// Stand-in for UnityEngine.SceneManagement and Resources: named scenes with their root objects,
// sceneLoaded listeners, and lookups over the live objects.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public partial struct Scene
    {
        readonly string m_name;
        readonly int m_handle;
        internal Scene(string name, int handle) { m_name = name; m_handle = handle; }
        public string name => m_name;
        public bool IsValid() => m_name != null;
        public GameObject[] GetRootGameObjects()
        {
            string n = m_name;
            return Object.live.OfType<GameObject>().Where(g => !g.destroyed && g.transform.parent == null && g.scene.name == n && n != null).ToArray();
        }
        /// <summary>
        /// Scenes compare by name only, so two loads of the same scene are equal here, whereas
        /// Unity compares their handles.
        /// </summary>
        public static bool operator ==(Scene a, Scene b) => a.m_name == b.m_name;
        public static bool operator !=(Scene a, Scene b) => a.m_name != b.m_name;
        public override bool Equals(object o) => o is Scene s && s == this;
        public override int GetHashCode() => m_name?.GetHashCode() ?? 0;
    }

    public static partial class SceneManager
    {
        static int next = 1;
        /// <summary>What each scene holds: a builder the game's stand-in registers by scene name.</summary>
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static event UnityAction<Scene> sceneUnloaded;

        /// <summary>Registers what a scene builds when it loads (a stand-in hook; no scene files exist).</summary>
        public static void RegisterScene(string name, Action build) => builders[name] = build;

        public static Scene GetActiveScene() => Engine.activeScene;
        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);
        /// <summary>
        /// Everything happens at once here: old roots are destroyed, the builder runs and
        /// sceneLoaded fires before the call returns, whereas Unity finishes a LoadScene in the
        /// next frame.
        /// </summary>
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            Scene old = Engine.activeScene;
            var scene = new Scene(sceneName, next++);
            if (mode == LoadSceneMode.Single)
            {
                foreach (GameObject g in old.GetRootGameObjects()) Object.Destroy(g);
                foreach (Object o in Engine.pendingDestroy.ToList()) Engine.DestroyNow(o);
                Engine.pendingDestroy.Clear();
                sceneUnloaded?.Invoke(old);
            }
            Engine.activeScene = scene;
            if (builders.TryGetValue(sceneName, out Action build)) build();
            sceneLoaded?.Invoke(scene, mode);
        }
    }
}

namespace UnityEngine
{
    public static partial class Resources
    {
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfTypeAll(Type type) => Object.live.Where(o => !o.destroyed && type.IsInstanceOfType(o)).ToArray();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public partial class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (var l in listeners.ToList()) l(); }
    }
}
