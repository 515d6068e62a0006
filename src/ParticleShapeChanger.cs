/*
 * On Start, overwrites the shape scale of the first ParticleSystem on this object or its children
 * with the three inspector values.
 */
using Landfall.TABS;
using UnityEngine;
using ParticleSystem = UnityEngine.ParticleSystem;

public class ParticleShapeChanger : MonoBehaviour
{
    public float xvalue;
    public float zvalue;
    public float yvalue;
    public void Start()
    {
        ParticleSystem.ShapeModule shape = GetComponentInChildren<ParticleSystem>().shape;


        Vector3 scale = shape.scale;
        scale.y = yvalue;
        scale.x = xvalue;
        scale.z = zvalue;
        // Assigning the modified copy back applies it to the particle system.
        shape.scale = scale;

    }
}
