// Stand-in for the engine's rendering, particles, audio, animation and asset types: plain holders
// that keep the values set on them. Nothing is drawn, played or animated.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public partial class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        public static Shader Find(string name)
        {
            // Any name gets a shader here, made once and kept per name, whereas Unity's
            // Shader.Find returns null for a shader it does not have.
            if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
    }

    public partial class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public int renderQueue = 2000;
        internal readonly Dictionary<string, object> props = new Dictionary<string, object>();
        internal readonly HashSet<string> keywords = new HashSet<string>();
        readonly Dictionary<string, string> tags = new Dictionary<string, string>();
        public Material(Shader shader) { this.shader = shader; name = shader ? shader.name : ""; }
        public Material(Material source)
        {
            shader = source.shader; color = source.color; mainTexture = source.mainTexture; renderQueue = source.renderQueue;
            name = source.name;
            foreach (var kv in source.props) props[kv.Key] = kv.Value;
            keywords.UnionWith(source.keywords);
        }
        public void SetColor(string n, Color c) { props[n] = c; if (n == "_Color") color = c; }
        public void SetFloat(string n, float v) => props[n] = v;
        public void SetInt(string n, int v) => props[n] = v;
        public void EnableKeyword(string k) => keywords.Add(k);
        public void DisableKeyword(string k) => keywords.Remove(k);
        public void SetOverrideTag(string tag, string val) => tags[tag] = val;
    }

    public enum FilterMode { Point }

    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode;
    }
    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>Reads the size from a PNG header; the pixels are not kept.</summary>
        public bool LoadImage(byte[] data)
        {
            // Only PNG is accepted, and only its width and height are set, read big-endian from
            // the IHDR chunk; Unity's LoadImage also takes JPG and decodes the pixels.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public partial class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture ? texture.name : "" };
    }

    public partial class Mesh : Object
    {
        private bool isReadableField = true;
        /// <summary>
        /// Always true here, so every mesh counts as readable, unlike Unity, where a mesh imported
        /// without read/write access is not.
        /// </summary>
        public bool isReadable => isReadableField;
    }

    public partial class MeshFilter : Component
    {
        public Mesh sharedMesh;
        /// <summary>
        /// The getter returns the shared mesh itself, while Unity's MeshFilter.mesh hands out a
        /// copy owned by this filter on first use.
        /// </summary>
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public enum MotionVectorGenerationMode { Camera, Object }
    public enum LineAlignment { View }

    public partial class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true, allowOcclusionWhenDynamic = true;
        public LightProbeUsage lightProbeUsage;
        public MotionVectorGenerationMode motionVectorGenerationMode;
        public int rendererPriority;
        public Material sharedMaterial
        {
            get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
            set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; }
        }
        /// <summary>The renderer's material; a renderer that has none gets a new default one, as the engine's always has one.</summary>
        // As in the engine, material and materials hand out this renderer's own copies of the shared
        // materials (made on first use), so that editing them leaves the shared ones alone.
        readonly HashSet<Material> instances = new HashSet<Material>();
        Material Instance(Material m)
        {
            if (m == null || instances.Contains(m)) return m;
            var copy = new Material(m) { name = m.name + " (Instance)" };
            instances.Add(copy);
            return copy;
        }
        public Material material
        {
            get => sharedMaterial = sharedMaterial ? Instance(sharedMaterial) : Instance(new Material(Shader.Find("Standard")));
            set { sharedMaterial = value; if (value) instances.Add(value); }
        }
        public Material[] materials
        {
            get { for (int i = 0; i < sharedMaterials.Length; i++) sharedMaterials[i] = Instance(sharedMaterials[i]); return sharedMaterials.ToArray(); }
            set { sharedMaterials = value?.ToArray() ?? new Material[0]; foreach (Material m in sharedMaterials) if (m) instances.Add(m); }
        }
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }
    public partial class TrailRenderer : Renderer
    {
        public float time = 5f, widthMultiplier = 1f, startWidth = 1f, endWidth = 1f, minVertexDistance = 0.1f, shadowBias;
        public AnimationCurve widthCurve = new AnimationCurve(new Keyframe(0, 1));
        public Gradient colorGradient = new Gradient();
        public Color startColor = Color.white, endColor = Color.white;
        public bool emitting = true, autodestruct;
        public LineAlignment alignment;
        public int positionCount { get; private set; }
        /// <summary>
        /// No points are ever added in this stub, so positionCount stays zero however the trail
        /// moves, unlike Unity, which counts the points the trail has laid down.
        /// </summary>
        public void Clear() => positionCount = 0;
    }
    public partial class LineRenderer : Renderer
    {
        public float startWidth = 1f, endWidth = 1f, widthMultiplier = 1f;
        public Color startColor = Color.white, endColor = Color.white;
        Vector3[] positions = new Vector3[2];
        public void SetPosition(int i, Vector3 p) => positions[i] = p;
        public Vector3 GetPosition(int i) => positions[i];
        public void SetPositions(Vector3[] p) { positions = p.ToArray(); }
    }

    public enum LightType { Spot, Directional, Point }
    public partial class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f, range = 10f, bounceIntensity = 1f;
        public LightType type = LightType.Point;
    }

    // ---- audio ----
    public partial class AudioClip : Object
    {
        public float length;
    }
    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, maxDistance = 500f, time;
        public bool loop, bypassEffects;
        public int priority = 128;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// The clip is not played, and isPlaying, once true, never goes back to false, whereas in
        /// Unity it turns false when the sound ends; the overload taking volumeScale ignores the
        /// scale.
        /// </summary>
        public void PlayOneShot(AudioClip c) { isPlaying = true; }
        public void PlayOneShot(AudioClip c, float volumeScale) => PlayOneShot(c);
    }

    // ---- animation ----
    public partial class RuntimeAnimatorController : Object
    {
    }
    public partial class AnimationClip : Object { }
    public partial class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
    }

    // ---- assets ----
    public partial class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type t) => (ScriptableObject)Activator.CreateInstance(t, true);
    }

    public partial class TextAsset : Object
    {
        public string text = "";
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
    }

    /// <summary>
    /// An asset bundle. The plug-in's bundle is missing art: its placeholder is a text list of
    /// "kind name" lines, and each asset handed out is a blank object of that kind, made once.
    /// </summary>
    public partial class AssetBundle : Object
    {
        readonly Dictionary<string, Object> assets = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, string> kinds = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static AssetBundle LoadFromStream(Stream stream)
        {
            if (stream == null) return null;
            var b = new AssetBundle();
            using (var r = new StreamReader(stream))
            {
                string line;
                while ((line = r.ReadLine()) != null)
                {
                    line = line.Trim();
                    if (line.Length == 0 || line.StartsWith("#")) continue;
                    int sp = line.IndexOf(' ');
                    if (sp < 0) continue;
                    b.kinds[line.Substring(sp + 1).Trim()] = line.Substring(0, sp);
                }
            }
            return b;
        }
        public static AssetBundle LoadFromMemory(byte[] data) => LoadFromStream(new MemoryStream(data));
        public bool Contains(string n) => kinds.ContainsKey(n);
        public Object LoadAsset(string n)
        {
            if (assets.TryGetValue(n, out Object o)) return o;
            if (!kinds.TryGetValue(n, out string kind)) return null;
            o = Blank(kind, n);
            assets[n] = o;
            return o;
        }

        static Object Blank(string kind, string n)
        {
            switch (kind)
            {
                case "Texture2D": return new Texture2D(64, 64) { name = n };
                case "Material": return new Material(Shader.Find("Standard")) { name = n };
                case "AudioClip": return new AudioClip { name = n, length = 1f };
                case "Mesh": return new Mesh { name = n };
                case "RuntimeAnimatorController": return new RuntimeAnimatorController { name = n };
                case "AnimationClip": return new AnimationClip { name = n };
                case "Sprite": { var t = new Texture2D(64, 64) { name = n }; return Sprite.Create(t, new Rect(0, 0, 64, 64), new Vector2(0.5f, 0.5f)); }
                case "GameObject":
                {
                    // a model placeholder: a mesh and its renderer, as prefabs of models carry
                    var go = new GameObject(n);
                    go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = n };
                    go.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Standard")) { name = n };
                    Engine.MakeAsset(go);
                    return go;
                }
                default: return new TextAsset("") { name = n };
            }
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On }
    public enum LightProbeUsage { Off, BlendProbes }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
}

namespace UnityEngine.Audio
{
    public partial class AudioMixer : Object { }
}
