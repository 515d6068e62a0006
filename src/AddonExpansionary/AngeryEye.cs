/*
 * When the start-up runs, turns the first two mesh renderers under this object 105 degrees about Y
 * if the parent is named "1", and 75 degrees otherwise.
 */
using UnityEngine;

namespace AddonExpansionary
{
    public class AngeryEye : MonoBehaviour
    {
        public void Start()
        {
            if (base.gameObject.transform.parent.gameObject.name == "1")
            {
                base.gameObject.GetComponentsInChildren<MeshRenderer>()[0].transform.Rotate(0f, 105f, 0f);
                base.gameObject.GetComponentsInChildren<MeshRenderer>()[1].transform.Rotate(0f, 105f, 0f);
            }
            else
            {
                base.gameObject.GetComponentsInChildren<MeshRenderer>()[0].transform.Rotate(0f, 75f, 0f);
                base.gameObject.GetComponentsInChildren<MeshRenderer>()[1].transform.Rotate(0f, 75f, 0f);
            }
        }
    }
}
