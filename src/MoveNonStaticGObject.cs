using UnityEngine;

/// <summary>
/// Forces child T1 of the storm line effect to z 400 each frame, overriding any other movement of
/// it.
/// </summary>
public class MoveNonStaticGObject : MonoBehaviour
{
    // Rykker positionen på et specifikt non-static Gameobject
    private void Update() => base.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T1").gameObject.transform.localPosition = new Vector3(0, 0, 400);
}
