// Stand-in for the engine's joints: a joint component connecting its body to another; no solver.
namespace UnityEngine
{
    public partial class Joint : Component
    {
        public Rigidbody connectedBody;
    }
}
