// Stand-in for UnityEngine.GameObject, Component, Behaviour and MonoBehaviour: components on
// objects, the active state, and the calls the engine makes into scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal Scene scene;
        public int layer;
        public string tag = "Untagged";

        internal GameObject(string name, bool bare)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
        }
        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { scene = Engine.activeScene; }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfField;
        public bool activeInHierarchy => activeSelfField && (transform.parent == null ? true : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelfField) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
            else if (was && !activeInHierarchy) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return transform;
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { req.m_Type0, req.m_Type1, req.m_Type2 })
                    if (t != null && !GetComponent(t)) AddComponent(t);
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            Engine.InitSerializedFields(c);
            components.Add(c);
            c.name = name;
            if (activeInHierarchy) Engine.Awaken(c);
            return c;
        }

        public T GetComponent<T>() => GetComponent(typeof(T)) is T t ? t : default;
        public Component GetComponent(Type type) => components.FirstOrDefault(c => c && type.IsInstanceOfType(c));
        public Component GetComponent(string type) => components.FirstOrDefault(c => c && c.GetType().Name == type);
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public T[] GetComponents<T>() => components.Where(c => c && c is T).Cast<T>().ToArray();

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (Transform t in transform.children.ToList())
                foreach (GameObject g in t.gameObject.SelfAndDescendants(includeInactive)) yield return g;
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => GetComponentInChildren(typeof(T), includeInactive) is T t ? t : default;
        public Component GetComponentInChildren(Type type, bool includeInactive) =>
            SelfAndDescendants(includeInactive || !activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c);
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) =>
            SelfAndDescendants(includeInactive || !activeInHierarchy).SelectMany(g => g.GetComponents<T>()).ToArray();

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        /// <summary>
        /// The includeInactive argument is ignored and parents are searched whether active or not,
        /// whereas Unity skips components on inactive GameObjects unless the argument is true.
        /// </summary>
        public T GetComponentInParent<T>(bool includeInactive) => GetComponentInParent(typeof(T)) is T t ? t : default;
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.GetComponent(type);
                if (c) return c;
            }
            return null;
        }
        /// <summary>
        /// includeInactive is ignored here too: components on inactive parents are always
        /// collected.
        /// </summary>
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (Transform t = transform; t != null; t = t.parent) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        public static GameObject Find(string name)
        {
            foreach (Object o in live.ToList())
                if (o is GameObject g && !g.destroyed && Engine.InScene(g) && g.activeInHierarchy)
                {
                    if (name.Contains("/"))
                    {
                        if (g.transform.parent == null)
                        {
                            string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                            if (g.name == parts[0]) { Transform t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform; if (t) return t.gameObject; }
                        }
                    }
                    else if (g.name == name) return g;
                }
            return null;
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = type.ToString() };
            go.AddComponent<MeshRenderer>();
            switch (type)
            {
                case PrimitiveType.Sphere: go.AddComponent<SphereCollider>(); break;
                case PrimitiveType.Capsule: go.AddComponent<CapsuleCollider>(); break;
                case PrimitiveType.Plane: case PrimitiveType.Quad: go.AddComponent<MeshCollider>(); break;
                // Cylinder falls to this default and gets a BoxCollider, where Unity gives its
                // cylinder primitive a CapsuleCollider.
                default: go.AddComponent<BoxCollider>(); break;
            }
            return go;
        }
    }

    public partial class Component : Object
    {
        internal GameObject gameObjectField;
        public GameObject gameObject { get => gameObjectField; internal set => gameObjectField = value; }
        public Transform transform => gameObjectField.transform;
        public override string name { get => gameObjectField ? gameObjectField.name : base.name; set { if (gameObjectField) gameObjectField.name = value; else base.name = value; } }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public bool TryGetComponent<T>(out T component) => gameObject.TryGetComponent(out component);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => gameObject.GetComponentsInParent<T>(includeInactive);
    }

    public partial class Behaviour : Component
    {
        bool enabledField = true;
        public bool enabled
        {
            get => enabledField;
            set
            {
                if (value == enabledField) return;
                enabledField = value;
                if (this is MonoBehaviour mb && gameObject && gameObject.activeInHierarchy && mb.awoken)
                    Engine.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled => enabled && gameObject && gameObject.activeInHierarchy;
    }

    public partial class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>
        /// Starts the routine even when the GameObject is inactive, while Unity refuses that case
        /// and logs an error; the first step runs at once, as in Unity.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Advance();
            return c;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.done = true; coroutines.Remove(routine); } }
        public void StopAllCoroutines() { foreach (var c in coroutines.ToList()) StopCoroutine(c); }
    }
}

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed partial class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        /// <summary>
        /// Unity also offers a three-type constructor, which this stub lacks.
        /// </summary>
        public RequireComponent(Type a, Type b) { m_Type0 = a; m_Type1 = b; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
}
