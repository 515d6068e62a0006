/*
 * Two components. One sets its object's local rotation from three Euler angles once at Start. The
 * other makes a trigger act as water that lifts, pushes, damps and heals units whose unit object
 * name contains Marina.
 */
using UnityEngine;
using Landfall.TABS;
namespace AddonExpansionary
{
    /// <summary>
    /// The three fields are Euler angles in degrees, applied once as local rotation.
    /// </summary>
    public class ChangeLRotationVector3XYZ : MonoBehaviour
    {
        public float xscale;
        public float yscale;
        public float zscale;
        public void Start()
        {
            this.gameObject.transform.localRotation = Quaternion.Euler(xscale, yscale, zscale);
        }
    }
    public class ExpansionaryWaterModifier : MonoBehaviour
    {
        public float force = 1000;
        public float deadForce;
        public float streamForce;
        public float offet;

        public float healOverTime;

        public LayerMask m_killMask;

        private void Start()
        {
            // The value assigned is a layer index from NameToLayer, and the heal check compares it
            // directly to a collider's layer number.
            m_killMask = LayerMask.NameToLayer("MainRig");
            Collider collider = GetComponent<Collider>();
            // Registers this collider with WaterPost only when both exist.
            if (WaterPost.instance && collider) WaterPost.instance.AddWaterCollider(collider);
            // Scaled once here, so an inspector value of 1 heals 10 on each OnTriggerStay call for
            // a collider on that layer.
            healOverTime *= 10f;
        }
        private void OnDisable()
        {
            Collider collider = GetComponent<Collider>();
            if (WaterPost.instance && collider) WaterPost.instance.AddWaterCollider(collider);
        }

        private void OnTriggerStay(Collider other)
        {
            Rigidbody rigidbody = other.GetComponentInParent<Rigidbody>();
            if (!rigidbody) return;
            DataHandler componentInChildren = other.transform.root.GetComponentInChildren<DataHandler>();
            // Only units whose unit object name contains Marina are affected; every other collider
            // is ignored.
            if (componentInChildren && componentInChildren.unit.gameObject.name.Contains("Marina"))
            {
                // The depth factor is (surface y + offet - collider y) × 10, clamped to 0..10,
                // times deltaTime. For example, 0.3 below the surface gives 3 × dt, and 1 or more
                // below gives the full 10 × dt.
                float num = Mathf.Clamp((base.transform.position.y + offet - other.transform.position.y) * 10f, 0f, 10f) * Time.deltaTime;
                if (healOverTime != 0f && !componentInChildren.Dead && other.gameObject.layer == m_killMask)
                {
                    // Negative damage heals, and immunity is reset to 1 second on each call.
                    componentInChildren.healthHandler.TakeDamage(-healOverTime, Vector3.zero, default, DamageType.None);
                    componentInChildren.immunityForSeconds = 1f;
                }
                if (componentInChildren.Dead && deadForce != 0f) rigidbody.AddForce(deadForce * num * Vector3.up, ForceMode.Acceleration);
                // sinceGrounded is capped at 1 while in the water.
                componentInChildren.sinceGrounded = Mathf.Clamp(componentInChildren.sinceGrounded, float.NegativeInfinity, 1f);
                rigidbody.AddForce(force * num * Vector3.up, ForceMode.Acceleration);
                rigidbody.AddForce(streamForce * num * base.transform.forward, ForceMode.Acceleration);
                // Each call cuts linear and angular velocity by 10%.
                rigidbody.angularVelocity *= 0.9f;
                rigidbody.velocity *= 0.9f;
            }
        }
    }



}
