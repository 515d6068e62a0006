// Stand-in for the engine's joints: plain holders of the bodies and anchors they join.
namespace UnityEngine
{
    public partial class Joint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor;
        public float breakForce = float.PositiveInfinity;
    }
    public partial class ConfigurableJoint : Joint { }
}
