// Stand-in for the game's vanilla content: reads the plain data file content.txt (embedded in this
// assembly) and builds what it lists when the game boots: the prefabs (weapons, projectiles, moves,
// clothes, effects, explosions, unit bases) as assets with their components and children, the
// materials, and the factions and unit blueprints registered in the content database. Also the
// item kinds that the content's prefabs carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using DM;
using UnityEngine;

namespace Landfall.TABS
{
    public static partial class GameContent
    {
        /// <summary>The name under which content.txt is embedded in this assembly.</summary>
        public const string ContentResource = "content.txt";

        sealed class Entry
        {
            public string category, name;
            public string[] components;
            public int line;
            public readonly List<(string key, string rest, int line)> body = new List<(string, string, int)>();
        }

        static partial void BuildContent()
        {
            List<Entry> entries;
            using (Stream s = typeof(GameContent).Assembly.GetManifestResourceStream(ContentResource))
            {
                if (s == null) throw new InvalidOperationException("The game's content data " + ContentResource + " is not embedded.");
                using (var r = new StreamReader(s)) entries = Parse(r);
            }
            var db = ContentDatabase.Instance().LandfallContentDatabase;
            var always = entries.Where(e => e.category == "always").ToDictionary(e => e.name, e => e.components);
            var objects = new Dictionary<(string, string), UnityEngine.Object>();

            // first every object, so that the data can refer to any of them
            foreach (Entry e in entries)
            {
                UnityEngine.Object o;
                switch (e.category)
                {
                    case "always": continue;
                    case "materials": o = new Material(Shader.Find("Standard")) { name = e.name }; break;
                    case "factions": { var f = ScriptableObject.CreateInstance<Faction>(); f.name = f.Entity.Name = e.name; o = f; break; }
                    case "blueprints": { var u = ScriptableObject.CreateInstance<UnitBlueprint>(); u.name = u.Entity.Name = e.name; o = u; break; }
                    case "bases": o = UnitBases.Build(e.name); break;
                    default: { var go = new GameObject(e.name); Engine.MakeAsset(go); o = go; break; }
                }
                if (objects.ContainsKey((e.category, e.name))) throw Error(e.line, "duplicate " + e.category + " " + e.name);
                objects[(e.category, e.name)] = o;
            }

            UnitBlueprint Blueprint(string name)
            {
                if (!objects.TryGetValue(("blueprints", name), out var b))
                {
                    var u = ScriptableObject.CreateInstance<UnitBlueprint>();
                    u.name = u.Entity.Name = name;
                    u.UnitBase = (GameObject)objects[("bases", "Humanoid")];
                    objects[("blueprints", name)] = b = u;
                    db.AddUnit(u);
                }
                return (UnitBlueprint)b;
            }
            UnityEngine.Object Ref(string category, string name, int line) =>
                objects.TryGetValue((category, name), out var o) ? o : throw Error(line, "no " + category + " " + name);

            foreach (Entry e in entries)
            {
                if (e.category == "always" || e.category == "materials") continue;
                UnityEngine.Object o = objects[(e.category, e.name)];
                if (o is UnitBlueprint bp)
                {
                    bp.UnitBase = (GameObject)Ref("bases", "Humanoid", e.line);
                    foreach (var (key, rest, line) in e.body)
                        switch (key)
                        {
                            case "base": bp.UnitBase = (GameObject)Ref("bases", rest, line); break;
                            case "right": bp.RightWeapon = (GameObject)Ref("weapons", rest, line); break;
                            case "left": bp.LeftWeapon = (GameObject)Ref("weapons", rest, line); break;
                            case "health": bp.health = float.Parse(rest, CultureInfo.InvariantCulture); break;
                            default: throw Error(line, "unknown blueprint line " + key);
                        }
                    db.AddUnit(bp);
                    continue;
                }
                if (o is Faction faction)
                {
                    var units = new List<UnitBlueprint>();
                    foreach (var (key, rest, line) in e.body)
                        switch (key)
                        {
                            case "unit": units.Add(Blueprint(rest)); break;
                            case "hidden": faction.m_displayFaction = false; break;
                            default: throw Error(line, "unknown faction line " + key);
                        }
                    faction.Units = units.ToArray();
                    db.AddFaction(faction);
                    continue;
                }
                var prefab = (GameObject)o;
                IEnumerable<string> comps = e.components;
                if (always.TryGetValue(e.category, out string[] kind)) comps = kind.Concat(comps);
                foreach (string c in comps) AddComponent(prefab, c, e.line);
                foreach (var (key, rest, line) in e.body)
                    switch (key)
                    {
                        case "child":
                        {
                            SplitComponents(rest, out string path, out string[] childComps);
                            GameObject child = Child(prefab.transform, path);
                            foreach (string c in childComps) AddComponent(child, c, line);
                            break;
                        }
                        case "set":
                        {
                            // set <. | Child/Path> <Component>.<field> <value>
                            // the child path may hold spaces: it ends at the first Component.field word
                            string[] w = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            int k = Array.FindIndex(w, 1, x => System.Text.RegularExpressions.Regex.IsMatch(x, @"^[A-Za-z_][\w.]*\.[A-Za-z_]\w*$"));
                            if (k < 0 || k == w.Length - 1) throw Error(line, "set wants: set <.|Child/Path> <Component>.<field> <value>");
                            string[] p = { string.Join(" ", w, 0, k), w[k], string.Join(" ", w, k + 1, w.Length - k - 1) };
                            Transform at = p[0] == "." ? prefab.transform : prefab.transform.Find(p[0]) ?? throw Error(line, "no child " + p[0]);
                            string compName = p[1].Substring(0, p[1].LastIndexOf('.')), field = p[1].Substring(p[1].LastIndexOf('.') + 1);
                            Component comp = at.gameObject.GetComponent(compName) ?? throw Error(line, "no " + compName + " on " + p[0]);
                            SetValue(comp, field, p[2], prefab, Ref, line);
                            break;
                        }
                        default: throw Error(line, "unknown line " + key);
                    }
                db.Assets[DatabaseID.NewID()] = prefab;
            }

            foreach (Entry e in entries)
                if (e.category != "always" && e.category != "factions" && e.category != "blueprints")
                    Prefabs.Add((e.category, e.name, objects[(e.category, e.name)]));
        }

        /// <summary>Reads the data: "category name[ : Component ...]" lines, each with its indented body lines "key rest".</summary>
        static List<Entry> Parse(TextReader r)
        {
            var entries = new List<Entry>();
            string raw;
            int n = 0;
            while ((raw = r.ReadLine()) != null)
            {
                n++;
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                if (char.IsWhiteSpace(raw[0]))
                {
                    if (entries.Count == 0) throw Error(n, "indented line before any entry");
                    int sp = line.IndexOf(' ');
                    entries[entries.Count - 1].body.Add(sp < 0 ? (line, "", n) : (line.Substring(0, sp), line.Substring(sp + 1).Trim(), n));
                    continue;
                }
                int cut = line.IndexOf(' ');
                if (cut < 0) throw Error(n, "an entry is \"category name\"");
                SplitComponents(line.Substring(cut + 1), out string name, out string[] comps);
                entries.Add(new Entry { category = line.Substring(0, cut), name = name, components = comps, line = n });
            }
            return entries;
        }

        static void SplitComponents(string s, out string name, out string[] components)
        {
            int colon = s.IndexOf(" : ", StringComparison.Ordinal);
            name = (colon < 0 ? s : s.Substring(0, colon)).Trim();
            components = colon < 0 ? new string[0] : s.Substring(colon + 3).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        static GameObject Child(Transform root, string path)
        {
            Transform at = root;
            foreach (string part in path.Split('/'))
            {
                Transform next = at.Find(part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(at, false);
                }
                at = next;
            }
            return at.gameObject;
        }

        static readonly Dictionary<string, Type> componentTypes = new Dictionary<string, Type>();

        /// <summary>A component type of the game or the engine, by its name (or full name).</summary>
        static Type ComponentType(string name, int line)
        {
            if (componentTypes.TryGetValue(name, out Type t)) return t;
            t = new[] { typeof(GameContent).Assembly, typeof(GameObject).Assembly }
                .SelectMany(a => a.GetTypes())
                .Where(x => typeof(Component).IsAssignableFrom(x) && !x.IsAbstract && (x.Name == name || x.FullName == name))
                .OrderBy(x => x.Namespace == null ? 0 : x.Namespace == "Landfall.TABS" ? 1 : 2)
                .FirstOrDefault();
            if (t == null) throw Error(line, "no component type " + name);
            return componentTypes[name] = t;
        }

        static void AddComponent(GameObject go, string name, int line)
        {
            Type t = ComponentType(name, line);
            if (!go.GetComponent(t)) go.AddComponent(t);
        }

        /// <summary>Sets a field (or property) from its text: numbers, bools, enums, strings, "x,y,z" vectors,
        /// "r,g,b[,a]" colours, a number for a layer mask, "category/name" for another object of the content
        /// ("category/name,category/name" for an array of them), "./Child/Path" inside the prefab.</summary>
        static void SetValue(Component comp, string field, string text, GameObject prefab, Func<string, string, int, UnityEngine.Object> refer, int line)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo f = null; PropertyInfo p = null;
            for (Type t = comp.GetType(); t != null && f == null && p == null; t = t.BaseType)
            {
                f = t.GetField(field, all | BindingFlags.DeclaredOnly);
                if (f == null) p = t.GetProperty(field, all | BindingFlags.DeclaredOnly);
            }
            if (f == null && (p == null || !p.CanWrite)) throw Error(line, "no field " + field + " on " + comp.GetType().Name);
            Type type = f != null ? f.FieldType : p.PropertyType;
            object value;
            float[] Floats() => text.Split(',').Select(x => float.Parse(x.Trim(), CultureInfo.InvariantCulture)).ToArray();
            if (type.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(type.GetElementType()))
            {
                // a list of references, comma-separated: category/name,category/name
                string[] parts = text.Split(',');
                Array arr = Array.CreateInstance(type.GetElementType(), parts.Length);
                for (int i = 0; i < parts.Length; i++)
                {
                    int slash = parts[i].IndexOf('/');
                    if (slash < 0) throw Error(line, "a reference is category/name");
                    arr.SetValue(refer(parts[i].Substring(0, slash).Trim(), parts[i].Substring(slash + 1).Trim(), line), i);
                }
                value = arr;
            }
            else if (typeof(UnityEngine.Object).IsAssignableFrom(type))
            {
                UnityEngine.Object o;
                if (text.StartsWith("./")) o = prefab.transform.Find(text.Substring(2))?.gameObject ?? throw Error(line, "no child " + text);
                else
                {
                    int slash = text.IndexOf('/');
                    if (slash < 0) throw Error(line, "a reference is category/name");
                    o = refer(text.Substring(0, slash), text.Substring(slash + 1), line);
                }
                if (typeof(Component).IsAssignableFrom(type)) o = ((GameObject)o).GetComponent(type) ?? throw Error(line, "no " + type.Name + " on " + text);
                value = o;
            }
            else if (type == typeof(string)) value = text;
            else if (type.IsEnum) value = Enum.Parse(type, text);
            else if (type == typeof(Vector3)) { float[] v = Floats(); value = new Vector3(v[0], v[1], v[2]); }
            else if (type == typeof(Color)) { float[] v = Floats(); value = new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1f); }
            else if (type == typeof(LayerMask)) value = (LayerMask)int.Parse(text, CultureInfo.InvariantCulture);
            else value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            if (f != null) f.SetValue(comp, value); else p.SetValue(comp, value);
        }

        static Exception Error(int line, string what) => new FormatException(ContentResource + " line " + line + ": " + what);
    }

    /// <summary>An item a unit wears or holds (the unit editor's kinds: weapons, props, abilities).</summary>
    public partial class CharacterItem : MonoBehaviour { }
    /// <summary>Marks a weapon prefab of the game.</summary>
    public partial class WeaponItem : CharacterItem { }
    /// <summary>Marks a prop (clothing) prefab of the game.</summary>
    public partial class PropItem : CharacterItem { }
}

namespace Landfall.TABS.UnitEditor
{
    /// <summary>Marks a combat move prefab of the game.</summary>
    public partial class SpecialAbility : Landfall.TABS.CharacterItem { }
}

/// <summary>The sound an effect prefab plays.</summary>
public partial class PlaySoundEffect : MonoBehaviour { }

/// <summary>A blocking move; its slice effect is the prefab it shows on a block.</summary>
public partial class BlockMove : MonoBehaviour
{
    public GameObject sliceEffect;
}
