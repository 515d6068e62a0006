/*
 * Puts a copy of the bundled collision object under this object at start and moves it to this
 * object's position every frame. Every BoxCollider in the copy is resized to 1 × 0.04 × 1, a thin
 * flat plate.
 */
using System;
using UnityEngine;
using static Expansionary.UManager;

namespace AddonExpansionary
{
    public class GeomancerShieldCollider : MonoBehaviour
    {
        public void Start()
        {
            this.forcefield = UnityEngine.Object.Instantiate<GameObject>(Utility.LoadBundleGameObject("GeomancerCollision").gameObject, base.gameObject.transform.position, Quaternion.identity, base.gameObject.transform);
            foreach (BoxCollider boxCollider in this.forcefield.GetComponentsInChildren<BoxCollider>())
            {
                boxCollider.size = new Vector3(1f, 0.04f, 1f);
            }
        }

        public void Update()
        {
            // Even though it is parented, its world position is re-set every frame so the plate
            // stays on this object's origin.
            this.forcefield.transform.position = base.gameObject.transform.position;
        }

        private GameObject forcefield;
    }
}
