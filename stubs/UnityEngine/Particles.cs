// Stand-in for the engine's particle system: a holder that keeps its settings and modules.
// No particles are simulated; Play, Stop and Emit only change the state they report.
using System;

namespace UnityEngine
{
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemRenderMode { Billboard, Stretch, HorizontalBillboard, VerticalBillboard, Mesh, None }
    public enum ParticleSystemShapeType { Sphere = 0, Hemisphere = 2, Cone = 4, Box = 5, Mesh = 6, ConeVolume = 7, Circle = 10, SingleSidedEdge = 12, MeshRenderer = 13, SkinnedMeshRenderer = 14, BoxShell = 15, BoxEdge = 16, Donut = 17, Rectangle = 18, Sprite = 19, SpriteRenderer = 20 }
    public enum ParticleSystemGradientMode { Color, Gradient, TwoColors, TwoGradients, RandomColor }
    public enum ParticleSystemCurveMode { Constant, Curve, TwoCurves, TwoConstants }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }

    public partial class ParticleSystem : Component
    {
        [Serializable]
        public struct MinMaxCurve
        {
            public ParticleSystemCurveMode mode;
            public float constant, constantMin, constantMax, curveMultiplier;
            public AnimationCurve curve, curveMin, curveMax;
            public MinMaxCurve(float constant) : this() { this.constant = constantMax = constant; curveMultiplier = 1f; }
            public MinMaxCurve(float min, float max) : this() { mode = ParticleSystemCurveMode.TwoConstants; constantMin = min; constantMax = constant = max; }
            public MinMaxCurve(float multiplier, AnimationCurve curve) : this() { mode = ParticleSystemCurveMode.Curve; curveMultiplier = multiplier; this.curve = curve; }
            public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c);
            public float Evaluate(float t) => mode == ParticleSystemCurveMode.Curve && curve != null ? curve.Evaluate(t) * curveMultiplier : constant;
        }

        [Serializable]
        public struct MinMaxGradient
        {
            public ParticleSystemGradientMode mode;
            public Color color, colorMin, colorMax;
            public Gradient gradient, gradientMin, gradientMax;
            public MinMaxGradient(Color color) : this() { mode = ParticleSystemGradientMode.Color; this.color = colorMax = color; }
            public MinMaxGradient(Color min, Color max) : this() { mode = ParticleSystemGradientMode.TwoColors; colorMin = min; colorMax = color = max; }
            public MinMaxGradient(Gradient gradient) : this() { mode = ParticleSystemGradientMode.Gradient; this.gradient = gradientMax = gradient; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
            public static implicit operator MinMaxGradient(Gradient g) => new MinMaxGradient(g);
            public Color Evaluate(float t) => mode == ParticleSystemGradientMode.Gradient && gradient != null ? gradient.Evaluate(t) : color;
        }

        [Serializable]
        public class MainModule
        {
            public MinMaxCurve startLifetime = 5f, startSpeed = 5f, startSize = 1f, startRotation, startDelay, gravityModifier;
            public float startLifetimeMultiplier = 1f, startSpeedMultiplier = 1f, startSizeMultiplier = 1f, gravityModifierMultiplier = 1f, simulationSpeed = 1f, duration = 5f;
            public MinMaxGradient startColor = Color.white;
            public bool loop = true, playOnAwake = true, prewarm, startSize3D, startRotation3D;
            public MinMaxCurve startSizeX = 1f, startSizeY = 1f, startSizeZ = 1f;
            public int maxParticles = 1000;
            public ParticleSystemSimulationSpace simulationSpace;
            public ParticleSystemScalingMode scalingMode;
            public Transform customSimulationSpace;
            public ParticleSystemStopBehavior stopAction;
        }
        [Serializable]
        public class ShapeModule
        {
            public bool enabled = true;
            public ParticleSystemShapeType shapeType = ParticleSystemShapeType.Cone;
            public float radius = 1f, radiusThickness = 1f, radiusSpread, angle = 25f, arc = 360f, length = 5f, randomDirectionAmount, sphericalDirectionAmount;
            public Vector3 scale = Vector3.one, position, rotation, box = Vector3.one;
            public Mesh mesh;
            public MeshRenderer meshRenderer;
            public SkinnedMeshRenderer skinnedMeshRenderer;
        }
        [Serializable]
        public class EmissionModule
        {
            public bool enabled = true;
            public MinMaxCurve rateOverTime = 10f, rateOverDistance;
            public float rateOverTimeMultiplier = 1f, rateOverDistanceMultiplier = 1f;
            public int burstCount;
        }
        [Serializable]
        public class ColorOverLifetimeModule { public bool enabled; public MinMaxGradient color = Color.white; }
        [Serializable]
        public class TrailModule
        {
            public bool enabled, inheritParticleColor = true, dieWithParticles = true, sizeAffectsWidth = true;
            public MinMaxCurve lifetime = 1f, widthOverTrail = 1f;
            public MinMaxGradient colorOverLifetime = Color.white, colorOverTrail = Color.white;
            public float ratio = 1f, minVertexDistance = 0.2f, lifetimeMultiplier = 1f;
        }
        [Serializable]
        public class ForceOverLifetimeModule { public bool enabled, randomized; public MinMaxCurve x, y, z; public ParticleSystemSimulationSpace space; }
        [Serializable]
        public class VelocityOverLifetimeModule { public bool enabled; public MinMaxCurve x, y, z, speedModifier = 1f; public ParticleSystemSimulationSpace space; }
        [Serializable]
        public class ExternalForcesModule { public bool enabled; public float multiplier = 1f; }
        [Serializable]
        public class RotationOverLifetimeModule { public bool enabled, separateAxes; public MinMaxCurve x, y, z; }
        [Serializable]
        public class SizeOverLifetimeModule { public bool enabled, separateAxes; public MinMaxCurve size = 1f, x, y, z; }
        [Serializable]
        public class NoiseModule { public bool enabled; public MinMaxCurve strength = 1f; public float frequency = 0.5f; }
        [Serializable]
        public class LimitVelocityOverLifetimeModule { public bool enabled; public MinMaxCurve limit = 1f; public float dampen; }
        [Serializable]
        public class CollisionModule { public bool enabled; public MinMaxCurve bounce, dampen; }
        [Serializable]
        public class LightsModule { public bool enabled; public Light light; public float ratio; }

        public MainModule main = new MainModule();
        public ShapeModule shape = new ShapeModule();
        public EmissionModule emission = new EmissionModule();
        public ColorOverLifetimeModule colorOverLifetime = new ColorOverLifetimeModule();
        public TrailModule trails = new TrailModule();
        public ForceOverLifetimeModule forceOverLifetime = new ForceOverLifetimeModule();
        public VelocityOverLifetimeModule velocityOverLifetime = new VelocityOverLifetimeModule();
        public ExternalForcesModule externalForces = new ExternalForcesModule();
        public RotationOverLifetimeModule rotationOverLifetime = new RotationOverLifetimeModule();
        public SizeOverLifetimeModule sizeOverLifetime = new SizeOverLifetimeModule();
        public NoiseModule noise = new NoiseModule();
        public LimitVelocityOverLifetimeModule limitVelocityOverLifetime = new LimitVelocityOverLifetimeModule();
        public CollisionModule collision = new CollisionModule();
        public LightsModule lights = new LightsModule();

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
        public bool loop { get => main.loop; set => main.loop = value; }
        public bool playOnAwake { get => main.playOnAwake; set => main.playOnAwake = value; }

        bool playing;
        public int particleCount { get; private set; }
        public bool isPlaying => playing;
        public bool isStopped => !playing;
        public bool isEmitting => playing && emission.enabled;
        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) p.playing = true; }
        public void Stop() => Stop(true);
        public void Stop(bool withChildren, ParticleSystemStopBehavior b = ParticleSystemStopBehavior.StopEmitting) { foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) { p.playing = false; if (b == ParticleSystemStopBehavior.StopEmittingAndClear) p.particleCount = 0; } }
        public void Pause() => playing = false;
        public void Clear() => particleCount = 0;
        public void Clear(bool withChildren) => Clear();
        public void Emit(int count) => particleCount = Math.Min(particleCount + count, main.maxParticles);
        public void Simulate(float t) { }
        public bool IsAlive() => playing || particleCount > 0;
        public bool IsAlive(bool withChildren) => IsAlive();
    }

    public partial class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode;
        public Material trailMaterial;
        public Mesh mesh;
        public float velocityScale, lengthScale = 2f, cameraVelocityScale, maxParticleSize = 0.5f, minParticleSize, normalDirection = 1f;
    }
}
