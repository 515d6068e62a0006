/*
 * Each frame, finds Storm/LineEffect/T1 and T2 by path under this object. It sets their local z to
 * highestY and lowestY, which default to 600 and -600, and resets their x and y to zero.
 */
using UnityEngine;
namespace AddonExpansionary
{
    public class ThunderChangeHeight : MonoBehaviour
    {
        public float highestY = 600;
        public float lowestY = -600;
        private void Update()
        {
            base.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T1").gameObject.transform.localPosition = new Vector3(0, 0, highestY);
            base.transform.FindChild("Storm").gameObject.transform.FindChild("LineEffect").gameObject.transform.FindChild("T2").gameObject.transform.localPosition = new Vector3(0, 0, lowestY);
        }
    }
}
