// Replacement for the SLMA modding library, written from its callers: the shared content
// dictionary (SLMALoader.SDic), faction and unit creation (SLMATool), the object pool (MyPool),
// and field copy and reflection helpers (s).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DM;
using Landfall.TABS;
using UnityEngine;

/// <summary>The loader: category -> name -> object, built from the game's content database and the loaded materials.</summary>
public class SLMALoader
{
    static SLMALoader instance;
    public static Dictionary<string, Dictionary<string, object>> SDic = new Dictionary<string, Dictionary<string, object>>();

    public static SLMALoader GetInstance()
    {
        if (instance == null) { instance = new SLMALoader(); Build(); }
        return instance;
    }

    /// <summary>Fills SDic from the live content: the game's database, its prefabs by kind, and every material.</summary>
    public static void Build()
    {
        var db = ContentDatabase.Instance().LandfallContentDatabase;
        var dic = new Dictionary<string, Dictionary<string, object>>();
        Dictionary<string, object> Cat(string c) => dic.TryGetValue(c, out var d) ? d : dic[c] = new Dictionary<string, object>();
        foreach (Faction f in db.Factions) Cat("factions")[f.Entity.Name] = f;
        foreach (UnitBlueprint u in db.UnitBlueprints) Cat("blueprints")[u.name.Length > 0 ? u.name : u.Entity.Name] = u;
        foreach (var kv in GameContent.Prefabs) Cat(kv.category)[kv.name] = kv.prefab;
        foreach (Material m in Resources.FindObjectsOfTypeAll<Material>()) if (m.name.Length > 0 && !Cat("materials").ContainsKey(m.name)) Cat("materials")[m.name] = m;
        // merged into the live dictionaries, so that entries already put in SDic stay
        foreach (var kv in dic)
        {
            if (!SDic.TryGetValue(kv.Key, out var live)) SDic[kv.Key] = live = new Dictionary<string, object>();
            foreach (var e in kv.Value) if (!live.ContainsKey(e.Key)) live[e.Key] = e.Value;
        }
    }
}

namespace SLMA
{
    public static class SLMATool
    {
        /// <summary>The units created through CreateUnit, by name.</summary>
        public static Dictionary<string, object> SLMADic = new Dictionary<string, object>();

        /// <summary>A new faction in the database; the id is its database id (the faction's index, its place in the list, is a field of its own).</summary>
        public static Faction CreateFaction(string name, UnitBlueprint[] units = null, Sprite icon = null, int id = 0)
        {
            var f = ScriptableObject.CreateInstance<Faction>();
            f.name = name;
            f.Entity.Name = name;
            f.Entity.SpriteIcon = icon;
            if (id != 0) f.Entity.GUID = new DatabaseID(-1, id);
            f.Units = units ?? new UnitBlueprint[0];
            ContentDatabase.Instance().LandfallContentDatabase.AddFaction(f);
            SLMALoader.SDic.TryGetValue("factions", out var fs);
            if (fs != null) fs[name] = f;
            return f;
        }

        /// <summary>A new unit, copied from the vanilla blueprint given (or a plain one), in its faction and the database.</summary>
        public static UnitBlueprint CreateUnit(string name, UnitBlueprint vanillaBaseOverride = null, Faction overrideFaction = null, Sprite icon = null)
        {
            UnitBlueprint u = vanillaBaseOverride ? UnityEngine.Object.Instantiate(vanillaBaseOverride) : ScriptableObject.CreateInstance<UnitBlueprint>();
            u.name = name;
            u.Entity = new DatabaseEntity { Name = name, SpriteIcon = icon };
            ContentDatabase.Instance().LandfallContentDatabase.AddUnit(u);
            if (overrideFaction) AddUnitToFaction(u, overrideFaction);
            SLMADic[name] = u;
            return u;
        }

        public static void AddUnitToFaction(UnitBlueprint unit, Faction faction, int index = -1)
        {
            var list = faction.Units.ToList();
            if (list.Contains(unit)) return;
            if (index < 0 || index > list.Count) list.Add(unit); else list.Insert(index, unit);
            faction.Units = list.ToArray();
        }
    }

    /// <summary>Field copy and reflection helpers; private fields too.</summary>
    public static class s
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Copies every field of the source onto the target (up the class chain, engine internals aside).</summary>
        public static T DeepCopyOf<T>(T target, T source)
        {
            if (target == null || source == null) return target;
            for (Type t = source.GetType(); t != null && t != typeof(UnityEngine.Object) && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(Component) || t == typeof(MonoBehaviour)) break;
                foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly))
                    if (f.DeclaringType.IsAssignableFrom(target.GetType())) f.SetValue(target, f.GetValue(source));
            }
            if (target is UnityEngine.Object to && source is UnityEngine.Object so && !(target is Component)) to.name = so.name;
            return target;
        }

        static MemberInfo Member(Type t, string name)
        {
            for (; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, All | BindingFlags.DeclaredOnly) ?? t.GetField(name + "Field", All | BindingFlags.DeclaredOnly);
                if (f != null) return f;
                PropertyInfo p = t.GetProperty(name, All | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            throw new MissingFieldException(t?.FullName, name);
        }

        public static void SetField<T>(T obj, string name, object value)
        {
            MemberInfo m = Member(obj.GetType(), name);
            if (m is FieldInfo f) f.SetValue(obj, value); else ((PropertyInfo)m).SetValue(obj, value);
        }

        public static object GetField<T>(T obj, string name)
        {
            MemberInfo m = Member(obj.GetType(), name);
            return m is FieldInfo f ? f.GetValue(obj) : ((PropertyInfo)m).GetValue(obj);
        }
    }
}

namespace SLMA.UPool
{
    /// <summary>The pool of the mod's own objects: each a copy of a source (or the source itself), kept as an asset by name.</summary>
    public static class MyPool
    {
        static readonly Dictionary<string, GameObject> pool = new Dictionary<string, GameObject>();
        static GameObject holder;

        public static GameObject AddObject(string name, GameObject source, bool copy, HideFlags hideFlags, Sprite icon = null, int id = 0, bool registerInDatabase = false)
        {
            // copies are made under an inactive holder, so that they never wake up as scene objects
            if (!holder) { holder = new GameObject("SLMA Pool"); holder.SetActive(false); Engine.MakeAsset(holder); }
            GameObject obj = copy ? UnityEngine.Object.Instantiate(source, holder.transform) : source;
            Engine.MakeAsset(obj);
            obj.name = name;
            obj.hideFlags = hideFlags;
            // an id of 0 asks for a new one, so that objects registered without an id don't replace each other
            if (registerInDatabase)
                ContentDatabase.Instance().LandfallContentDatabase.Assets[id != 0 ? new DatabaseID(-1, id) : DatabaseID.NewID()] = obj;
            pool[name] = obj;
            return obj;
        }

        public static GameObject GetObject(string name) => pool.TryGetValue(name, out GameObject o) ? o : null;
    }
}

namespace SLMA.spawnTable { internal static class SpawnTable { } }
