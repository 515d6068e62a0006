// Stand-in for the engine's particle system: a holder that keeps its settings and modules.
// No particles are simulated; Play only marks it playing.
using System;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local, World }
    public enum ParticleSystemRenderMode { Billboard, Stretch, HorizontalBillboard, VerticalBillboard, Mesh }
    public enum ParticleSystemShapeType { Sphere = 0, Cone = 4, Donut = 17 }
    public enum ParticleSystemGradientMode { Color, Gradient }

    public partial class ParticleSystem : Component
    {
        [Serializable]
        public struct MinMaxCurve
        {
            /// <summary>
            /// Only constants are kept, with no mode and no curves. Unity's MinMaxCurve can also
            /// hold curves or random ranges.
            /// </summary>
            public float constant, constantMax, curveMultiplier;
            public MinMaxCurve(float constant) : this() { this.constant = constantMax = constant; curveMultiplier = 1f; }
            public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c);
        }

        [Serializable]
        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode;
            public Color color, colorMin, colorMax;
            public Gradient gradient;
            public MinMaxGradient(Color color) : this() { mode = ParticleSystemGradientMode.Color; this.color = colorMax = color; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
        }

        [Serializable]
        public class MainModule
        {
            public MinMaxCurve startLifetime = 5f, startSpeed = 5f, startSize = 1f, startDelay, gravityModifier;
            public float simulationSpeed = 1f;
            public MinMaxGradient startColor = Color.white;
            public int maxParticles = 1000;
            public ParticleSystemSimulationSpace simulationSpace;
        }
        [Serializable]
        public class ShapeModule
        {
            public ParticleSystemShapeType shapeType = ParticleSystemShapeType.Cone;
            public float radius = 1f, radiusThickness = 1f, radiusSpread, angle = 25f;
            public Vector3 scale = Vector3.one, box = Vector3.one;
        }
        [Serializable]
        public class EmissionModule
        {
            public MinMaxCurve rateOverTime = 10f;
        }
        [Serializable]
        public class ColorOverLifetimeModule { public bool enabled; public MinMaxGradient color = Color.white; }
        [Serializable]
        public class TrailModule
        {
            public bool enabled;
            public MinMaxGradient colorOverTrail = Color.white;
        }
        [Serializable]
        public class ForceOverLifetimeModule { public MinMaxCurve x, y, z; }
        [Serializable]
        public class ExternalForcesModule { public float multiplier = 1f; }
        [Serializable]
        public class RotationOverLifetimeModule { public bool enabled, separateAxes; public MinMaxCurve z; }

        /// <summary>
        /// Here the modules are replaceable reference fields, so assigning one system's module to
        /// another makes both share it. In Unity they are read-only properties that return struct
        /// handles bound to their own system.
        /// </summary>
        public MainModule main = new MainModule();
        public ShapeModule shape = new ShapeModule();
        public EmissionModule emission = new EmissionModule();
        public ColorOverLifetimeModule colorOverLifetime = new ColorOverLifetimeModule();
        public TrailModule trails = new TrailModule();
        public ForceOverLifetimeModule forceOverLifetime = new ForceOverLifetimeModule();
        public ExternalForcesModule externalForces = new ExternalForcesModule();
        public RotationOverLifetimeModule rotationOverLifetime = new RotationOverLifetimeModule();

        // the old single-value settings write through to the main module
        public float startSpeed { get => main.startSpeed.constant; set => main.startSpeed = value; }
        public float startLifetime { get => main.startLifetime.constant; set => main.startLifetime = value; }
        public float startSize { get => main.startSize.constant; set => main.startSize = value; }
        public float startDelay { get => main.startDelay.constant; set => main.startDelay = value; }
        public float gravityModifier { get => main.gravityModifier.constant; set => main.gravityModifier = value; }
        public Color startColor { get => main.startColor.color; set => main.startColor = value; }
        public float emissionRate { get => emission.rateOverTime.constant; set => emission.rateOverTime = value; }
        public ParticleSystemSimulationSpace simulationSpace { get => main.simulationSpace; set => main.simulationSpace = value; }
        public int maxParticles { get => main.maxParticles; set => main.maxParticles = value; }
        public float playbackSpeed { get => main.simulationSpeed; set => main.simulationSpeed = value; }

        bool playing;
        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.playing = true; }
    }

    public partial class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode;
        public Material trailMaterial;
        public Mesh mesh;
    }
}
