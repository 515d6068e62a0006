// Stand-in for the engine parts the battle-state listeners use: ColorUtility's hex colour text,
// and a particle system that brings its renderer along.
namespace UnityEngine
{
    public static partial class ColorUtility
    {
        static int Byte(float v) => Mathf.RoundToInt(Mathf.Clamp01(v) * 255f);
        public static string ToHtmlStringRGB(Color c) => Byte(c.r).ToString("X2") + Byte(c.g).ToString("X2") + Byte(c.b).ToString("X2");
    }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public partial class ParticleSystem { }
}
