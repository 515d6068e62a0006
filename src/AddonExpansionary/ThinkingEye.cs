/*
 * Makes two copies of the "Slice" material, one light grey and one black, each with an emission
 * colour equal to its base colour. Only when the parent object is named "1" does it apply white to
 * the first MeshRenderer under this object and black to the second, turning both 90 degrees about
 * Y.
 */
using UnityEngine;
namespace AddonExpansionary
{
    public class ThinkingEye : MonoBehaviour
    {
        public void Start()
        {
            // new Material copies the loaded material, so recolouring leaves the shared asset
            // unchanged.
            Material materialWhite = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
            materialWhite.color = new Color(0.8f, 0.8f, 0.8f);
            materialWhite.SetColor("_EmissionColor", new Color(0.8f, 0.8f, 0.8f));
            Material materialBlack = new Material((Material)SLMALoader.SDic["materials"]["Slice"]);
            materialBlack.color = new Color(0f, 0f, 0f);
            materialBlack.SetColor("_EmissionColor", new Color(0f,0f,0f));
            if (base.gameObject.transform.parent.gameObject.name == "1")
            {
                // This branch needs at least two MeshRenderers under this object.
                base.gameObject.GetComponentsInChildren<MeshRenderer>()[0].material = materialWhite;
                base.gameObject.GetComponentsInChildren<MeshRenderer>()[1].material = materialBlack;
                base.gameObject.GetComponentsInChildren<MeshRenderer>()[0].transform.Rotate(0, 90, 0);
                base.gameObject.GetComponentsInChildren<MeshRenderer>()[1].transform.Rotate(0, 90, 0);
            }
        }
    }
}
