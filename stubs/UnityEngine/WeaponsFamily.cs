// Stand-in for the engine's serializer on a new component: its serializable fields start non-null.
namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>As the engine's serializer does for a new component: each public (or [SerializeField])
        /// field of a serializable class type that is still null gets a new instance (a UnityEvent, a curve...).</summary>
        internal static void InitSerializedFields(Component c)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic;
            foreach (System.Reflection.FieldInfo f in c.GetType().GetFields(all))
            {
                System.Type t = f.FieldType;
                if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), true)) || f.IsInitOnly || f.GetValue(c) != null) continue;
                if (!t.IsClass || t.IsAbstract || t.ContainsGenericParameters || !t.IsDefined(typeof(System.SerializableAttribute), false)) continue;
                if (typeof(Object).IsAssignableFrom(t) || typeof(System.Delegate).IsAssignableFrom(t) || t.Assembly == typeof(object).Assembly) continue;
                if (t.GetConstructor(System.Type.EmptyTypes) == null) continue;
                f.SetValue(c, System.Activator.CreateInstance(t));
            }
        }
    }
}
