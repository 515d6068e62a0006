// Stand-in for the engine members that the second half of the unit family calls and the engine
// stand-in lacks: Vector2.Set.
namespace UnityEngine
{
    public partial struct Vector2
    {
        public void Set(float newX, float newY) { x = newX; y = newY; }
    }
}
