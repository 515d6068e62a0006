// Stand-in for the engine parts the battle-state listeners and their files use: ColorUtility's
// hex colour text, a particle system that brings its renderer along, and (as the unit-effects
// family also defines them: keep one at the merge) joint motions and a PhysicMaterial's combine modes.
using System;

namespace UnityEngine
{
    public static partial class ColorUtility
    {
        static int Byte(float v) => Mathf.RoundToInt(Mathf.Clamp01(v) * 255f);
        public static string ToHtmlStringRGB(Color c) => Byte(c.r).ToString("X2") + Byte(c.g).ToString("X2") + Byte(c.b).ToString("X2");
    }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public partial class ParticleSystem { }

    public enum ConfigurableJointMotion { Locked, Limited, Free }
    public enum PhysicMaterialCombine { Average, Multiply, Minimum, Maximum }

    public partial class PhysicMaterial
    {
        public PhysicMaterialCombine frictionCombine, bounceCombine;
    }

    public partial class Joint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor;
    }

    public partial class ConfigurableJoint : Joint
    {
        public ConfigurableJointMotion angularXMotion, angularYMotion, angularZMotion;
    }
}
