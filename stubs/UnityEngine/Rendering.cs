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
            if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
            return s;
        }
        public static int PropertyToID(string name) => name.GetHashCode();
    }

    public partial class Material : Object
    {
        public Shader shader;
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
        public int renderQueue = 2000;
        public bool enableInstancing;
        public MaterialGlobalIlluminationFlags globalIlluminationFlags;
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
        public string[] shaderKeywords { get => keywords.ToArray(); set { keywords.Clear(); keywords.UnionWith(value); } }
        public void SetColor(string n, Color c) { props[n] = c; if (n == "_Color") color = c; }
        public Color GetColor(string n) => n == "_Color" ? color : props.TryGetValue(n, out var v) ? (Color)v : default;
        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => props.TryGetValue(n, out var v) ? Convert.ToSingle(v) : 0f;
        public void SetInt(string n, int v) => props[n] = v;
        public int GetInt(string n) => props.TryGetValue(n, out var v) ? Convert.ToInt32(v) : 0;
        public void SetTexture(string n, Texture t) { props[n] = t; if (n == "_MainTex") mainTexture = t; }
        public Texture GetTexture(string n) => props.TryGetValue(n, out var v) ? v as Texture : null;
        public void SetVector(string n, Vector4 v) => props[n] = v;
        public Vector4 GetVector(string n) => props.TryGetValue(n, out var v) ? (Vector4)v : default;
        public bool HasProperty(string n) => props.ContainsKey(n) || n == "_Color";
        public void EnableKeyword(string k) => keywords.Add(k);
        public void DisableKeyword(string k) => keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => keywords.Contains(k);
        public void SetOverrideTag(string tag, string val) => tags[tag] = val;
        public string GetTag(string tag, bool searchFallbacks) => tags.TryGetValue(tag, out var v) ? v : "";
        public void CopyPropertiesFromMaterial(Material m) { color = m.color; foreach (var kv in m.props) props[kv.Key] = kv.Value; }
    }
    [Flags] public enum MaterialGlobalIlluminationFlags { None = 0, RealtimeEmissive = 1, BakedEmissive = 2, EmissiveIsBlack = 4, AnyEmissive = 3 }

    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode;
        public TextureWrapMode wrapMode;
    }
    public partial class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public void Apply() { }
        public Color GetPixel(int x, int y) => Color.clear;
        public void SetPixel(int x, int y, Color c) { }
        /// <summary>Reads the size from a PNG header; the pixels are not kept.</summary>
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }
    public static partial class ImageConversion
    {
        public static bool LoadImage(this Texture2D tex, byte[] data, bool markNonReadable) => tex.LoadImage(data);
    }
    public partial class RenderTexture : Texture { }

    public partial class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture ? texture.name : "" };
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot);
    }

    public partial class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        public Bounds bounds;
        private bool isReadableField = true;
        public bool isReadable => isReadableField;
        public int vertexCount => vertices.Length;
        public void RecalculateNormals() { }
        public void RecalculateBounds() { }
        public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; }
    }

    public partial class MeshFilter : Component
    {
        public Mesh sharedMesh;
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public enum MotionVectorGenerationMode { Camera, Object, ForceNoMotion }
    public enum LineAlignment { View, TransformZ, Local = 1 }
    public enum LineTextureMode { Stretch, Tile, DistributePerSegment, RepeatPerSegment }

    public partial class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true, allowOcclusionWhenDynamic = true;
        public LightProbeUsage lightProbeUsage;
        public MotionVectorGenerationMode motionVectorGenerationMode;
        public int rendererPriority, sortingOrder, sortingLayerID;
        public string sortingLayerName = "Default";
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public Material sharedMaterial
        {
            get => sharedMaterials.Length > 0 ? sharedMaterials[0] : null;
            set { if (sharedMaterials.Length == 0) sharedMaterials = new Material[1]; sharedMaterials[0] = value; }
        }
        /// <summary>The renderer's material; a renderer that has none gets a new default one, as the engine's always has one.</summary>
        public Material material { get => sharedMaterial ?? (sharedMaterial = new Material(Shader.Find("Standard"))); set => sharedMaterial = value; }
        public Material[] materials { get => sharedMaterials.ToArray(); set => sharedMaterials = value?.ToArray() ?? new Material[0]; }
        public Bounds bounds => new Bounds(transform.position, transform.lossyScale);
    }
    public partial class MeshRenderer : Renderer { }
    public partial class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
        public Transform[] bones = new Transform[0];
        public Transform rootBone;
        public bool updateWhenOffscreen;
        public float GetBlendShapeWeight(int i) => 0f;
        public void SetBlendShapeWeight(int i, float w) { }
        public void BakeMesh(Mesh m) { m.vertices = sharedMesh ? sharedMesh.vertices : new Vector3[0]; }
    }
    public partial class TrailRenderer : Renderer
    {
        public float time = 5f, widthMultiplier = 1f, startWidth = 1f, endWidth = 1f, minVertexDistance = 0.1f, shadowBias;
        public AnimationCurve widthCurve = new AnimationCurve(new Keyframe(0, 1));
        public Gradient colorGradient = new Gradient();
        public Color startColor = Color.white, endColor = Color.white;
        public bool emitting = true, autodestruct;
        public LineAlignment alignment;
        public LineTextureMode textureMode;
        public int numCornerVertices, numCapVertices;
        public int positionCount { get; private set; }
        public void Clear() => positionCount = 0;
    }
    public partial class LineRenderer : Renderer
    {
        public float startWidth = 1f, endWidth = 1f, widthMultiplier = 1f;
        public AnimationCurve widthCurve = new AnimationCurve(new Keyframe(0, 1));
        public Color startColor = Color.white, endColor = Color.white;
        public Gradient colorGradient = new Gradient();
        public bool useWorldSpace = true, loop;
        public LineAlignment alignment;
        public LineTextureMode textureMode;
        Vector3[] positions = new Vector3[2];
        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        public void SetPosition(int i, Vector3 p) => positions[i] = p;
        public Vector3 GetPosition(int i) => positions[i];
        public void SetPositions(Vector3[] p) { positions = p.ToArray(); }
        public int GetPositions(Vector3[] p) { Array.Copy(positions, p, Math.Min(p.Length, positions.Length)); return positions.Length; }
    }

    public enum LightType { Spot, Directional, Point, Area }
    public enum LightShadows { None, Hard, Soft }
    public partial class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f, range = 10f, spotAngle = 30f, shadowStrength = 1f, bounceIntensity = 1f;
        public LightType type = LightType.Point;
        public LightShadows shadows;
    }
    public partial class Camera : Behaviour
    {
        public static Camera main => FindObjectOfType<Camera>();
        public float fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f;
        public Color backgroundColor;
        public int cullingMask = -1;
        public Vector3 WorldToScreenPoint(Vector3 p) => p;
        public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position, transform.forward);
    }

    // ---- audio ----
    public partial class AudioClip : Object
    {
        public float length;
        public int samples, channels = 1, frequency = 44100;
    }
    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, spatialBlend, minDistance = 1f, maxDistance = 500f, time, panStereo, dopplerLevel = 1f, spread;
        public bool loop, playOnAwake = true, mute, bypassEffects;
        public int priority = 128;
        public AudioRolloffMode rolloffMode;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; time = 0f; }
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();
        public void PlayOneShot(AudioClip c) { isPlaying = true; }
        public void PlayOneShot(AudioClip c, float volumeScale) => PlayOneShot(c);
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = true;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f) { }
    }
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    // ---- animation ----
    public partial class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }
    public partial class AnimatorOverrideController : RuntimeAnimatorController
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }
    public partial class AnimationClip : Object { public float length = 1f; public bool legacy; public WrapMode wrapMode; }
    public partial class Avatar : Object { }
    public partial class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public Avatar avatar;
        public float speed = 1f;
        public bool applyRootMotion;
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetBool(string n, bool v) => parameters[n] = v;
        public bool GetBool(string n) => parameters.TryGetValue(n, out var v) && (bool)v;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public float GetFloat(string n) => parameters.TryGetValue(n, out var v) ? (float)v : 0f;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public int GetInteger(string n) => parameters.TryGetValue(n, out var v) ? (int)v : 0;
        public void SetTrigger(string n) => parameters[n] = true;
        public void ResetTrigger(string n) => parameters.Remove(n);
        public void Play(string state) => parameters["__state"] = state;
        public void Play(string state, int layer) => Play(state);
        public void Play(string state, int layer, float normalizedTime) => Play(state);
        public void Rebind() { }
    }
    public partial class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public bool Play() => clip;
        public bool Play(string n) => true;
        public void Stop() { }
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
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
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
        public string[] GetAllAssetNames() => kinds.Keys.ToArray();
        public bool Contains(string n) => kinds.ContainsKey(n);
        public T LoadAsset<T>(string n) where T : Object => LoadAsset(n) as T;
        public Object LoadAsset(string n, Type type) => LoadAsset(n);
        public Object LoadAsset(string n)
        {
            if (assets.TryGetValue(n, out Object o)) return o;
            if (!kinds.TryGetValue(n, out string kind)) return null;
            o = Blank(kind, n);
            assets[n] = o;
            return o;
        }
        public void Unload(bool unloadAllLoadedObjects) { }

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
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum LightProbeUsage { Off, BlendProbes, UseProxyVolume, CustomProvided = 4 }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
}

namespace UnityEngine.Audio
{
    public partial class AudioMixerGroup : Object { }
    public partial class AudioMixer : Object { }
}
