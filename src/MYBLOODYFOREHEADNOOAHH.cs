using UnityEngine;

/// <summary>
/// Forces child T2 of the storm line effect to z -400 each frame, mirroring T1's position.
/// </summary>
public class MYBLOODYFOREHEADNOOAHH : MonoBehaviour
{
    // Rykker positionen på et specifikt non-static Gameobject
    private void Update() => base.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T2").gameObject.transform.localPosition = new Vector3(0, 0, -400);
}
