// Stand-in for the engine parts the battle-state listeners and their files use: ColorUtility's
// hex colour text. (Joint motions, a PhysicMaterial's combine modes and the particle system's
// renderer are in UnitEffectsFamily.cs.)
using System;

namespace UnityEngine
{
    public static partial class ColorUtility
    {
        static int Byte(float v) => Mathf.RoundToInt(Mathf.Clamp01(v) * 255f);
        public static string ToHtmlStringRGB(Color c) => Byte(c.r).ToString("X2") + Byte(c.g).ToString("X2") + Byte(c.b).ToString("X2");
    }

}
