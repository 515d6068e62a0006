// Stand-in for the engine's joints (ConfigurableJoint and its motions) and the combine modes of a
// PhysicMaterial: holders that keep the values set on them; joints are not simulated. A particle
// system brings its renderer along, as in the engine.
namespace UnityEngine
{
    public enum ConfigurableJointMotion { Locked, Limited, Free }
    public enum PhysicMaterialCombine { Average, Multiply, Minimum }

    public partial class PhysicMaterial
    {
        public PhysicMaterialCombine frictionCombine, bounceCombine;
    }

    public partial class ConfigurableJoint : Joint
    {
        public ConfigurableJointMotion angularXMotion, angularYMotion, angularZMotion;
    }

    [RequireComponent(typeof(ParticleSystemRenderer))]
    public partial class ParticleSystem { }
}
