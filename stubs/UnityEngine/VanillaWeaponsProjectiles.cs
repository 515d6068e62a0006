// Stand-in for the engine members that the plug-in's weapon and projectile pass (UManager.SetWeapon,
// UManager.SetProjectile) sets on the vanilla prefabs' audio sources and line renderers: plain
// holders of their values.
namespace UnityEngine
{
    public partial class AudioSource
    {
        public bool bypassReverbZones, bypassListenerEffects;
    }

    public partial class LineRenderer
    {
        public float shadowBias = 0.5f;
    }
}
