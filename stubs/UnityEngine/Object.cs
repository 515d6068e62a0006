// Stand-in for UnityEngine.Object: the registry of live objects, names, hide flags,
// Instantiate (a hierarchy copy with inner references remapped) and Destroy at the end of the frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only the two combined values are declared; Unity also defines the single flags, such as
    /// HideInHierarchy, that these combine.
    /// </summary>
    [Flags]
    public enum HideFlags { None = 0, DontSave = 52, HideAndDontSave = 61 }

    public partial class Object
    {
        internal static readonly List<Object> live = new List<Object>();
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string m_name = "";

        public Object() { live.Add(this); }

        public virtual string name { get => m_name; set => m_name = value ?? ""; }
        public HideFlags hideFlags { get; set; }
        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = !a, bn = !b;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !this;
        public override int GetHashCode() => id;

        // ---- Destroy ----
        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (!obj) return;
            if (t <= 0f) Engine.pendingDestroy.Add(obj);
            else Engine.delayedDestroy.Add((Time.time + t, obj));
        }
        public static void DestroyImmediate(Object obj) { if (obj) Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // For a child object, this moves its whole root into the kept scene. Unity accepts
            // only a root GameObject or a component on one, and warns otherwise.
            if (go) go.transform.root.gameObject.scene = Engine.dontDestroyScene;
        }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object[] FindObjectsOfType(Type type) =>
            live.Where(o => !o.destroyed && type.IsInstanceOfType(o) && Engine.InScene(o)).ToArray();

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Place((T)Clone(original, null, false), position, rotation);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => Place((T)Clone(original, parent, true), position, rotation);

        static T Place<T>(T o, Vector3 position, Quaternion rotation) where T : Object
        {
            Transform t = o as Transform ?? (o as GameObject)?.transform ?? (o as Component)?.transform;
            if (t) { t.position = position; t.rotation = rotation; }
            return o;
        }

        static Object Clone(Object original, Transform parent, bool worldStays)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // a plain asset (material, mesh, scriptable object): a field copy
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var mapping = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyHierarchy(srcGo, mapping);
            foreach (var kv in mapping.ToList())
                if (kv.Key is Component sc) CopyFields(sc, kv.Value, mapping);
            root.name = srcGo.name + "(Clone)";
            Vector3 p = srcGo.transform.position; Quaternion r = srcGo.transform.rotation; Vector3 s = srcGo.transform.localScale;
            root.scene = Engine.activeScene;
            if (parent) root.transform.SetParent(parent, worldStays);
            else { root.transform.localPosition = p; root.transform.localRotation = r; }
            root.transform.localScale = s;
            if (!worldStays && parent) { root.transform.localPosition = srcGo.transform.localPosition; root.transform.localRotation = srcGo.transform.localRotation; }
            Engine.Activate(root);
            return original is GameObject ? root : (Object)mapping[original];
        }

        static GameObject CopyHierarchy(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, true);
            go.activeSelfField = src.activeSelfField;
            go.layer = src.layer; go.tag = src.tag; go.hideFlags = src.hideFlags;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.CopyLocal(src.transform);
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.gameObject = go;
                go.components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform child in src.transform.children.ToList())
            {
                GameObject cg = CopyHierarchy(child.gameObject, map);
                cg.transform.parentField = go.transform;
                go.transform.children.Add(cg.transform);
            }
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        internal static FieldInfo[] InstanceFields(Type t)
        {
            if (fieldCache.TryGetValue(t, out var f)) return f;
            var list = new List<FieldInfo>();
            for (Type x = t; x != null && x != typeof(Object); x = x.BaseType)
                list.AddRange(x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fieldCache[t] = list.ToArray();
        }

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in InstanceFields(src.GetType()))
            {
                if (f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(MonoBehaviour)) continue;
                // Every instance field is copied, including private unserialized ones. Unity's
                // Instantiate copies only serialized fields and leaves the rest as the new
                // object's constructor and initializers set them.
                f.SetValue(dst, Remap(f.GetValue(src), map, 0));
            }
            if (src is Object so && dst is Object d) d.hideFlags = so.hideFlags;
        }

        static object Remap(object v, Dictionary<object, object> map, int depth)
        {
            // A null field stays null in the clone. Unity has no null for fields of plain
            // serializable classes, so it gives the clone a new instance instead.
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType && !HasRefs(t)) return v;
            if (depth > 8) return v;
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array a)
            {
                var na = (Array)a.Clone();
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (var e in (IList)v) nl.Add(Remap(e, map, depth + 1));
                return nl;
            }
            if (t.IsValueType || t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && t.Namespace != "System")
            {
                object copy = t.IsValueType ? Activator.CreateInstance(t) : System.Runtime.Serialization.FormatterServices.GetUninitializedObject(t);
                if (!t.IsValueType) map[v] = copy;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    f.SetValue(copy, Remap(f.GetValue(v), map, depth + 1));
                return copy;
            }
            // A reference to a delegate or to a class without [Serializable] is shared by the
            // original and the clone. Unity does not serialize such fields, so its clone keeps
            // whatever value its own initializer gives.
            return v;
        }

        static readonly Dictionary<Type, bool> refCache = new Dictionary<Type, bool>();
        static bool HasRefs(Type t)
        {
            if (refCache.TryGetValue(t, out bool b)) return b;
            refCache[t] = false;
            b = t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Any(f => !f.FieldType.IsPrimitive && !f.FieldType.IsEnum && (!f.FieldType.IsValueType || HasRefs(f.FieldType)));
            return refCache[t] = b;
        }
    }

    sealed class ReferenceEqualityComparer : IEqualityComparer<object>
    {
        public static readonly ReferenceEqualityComparer Instance = new ReferenceEqualityComparer();
        public new bool Equals(object x, object y) => ReferenceEquals(x, y);
        public int GetHashCode(object o) => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o);
    }
}
