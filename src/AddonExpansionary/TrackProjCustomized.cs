/*
 * Steers a projectile toward its SpellTarget rig. Each frame it adds velocity toward the rig's
 * predicted position, a push along the spinning upTarget's forward axis, and drag, each scaled by
 * curves over elapsed time, with the push also scaled by range. The constructor copies upTarget
 * and the four curves from the MoveTransformMissile on the "P_MagicMissile" prefab. Start picks a
 * random spin rate and starting angle for upTarget. timer starts at infinity, so the component
 * stays unless timer is set lower.
 */
using System;
using UnityEngine;
namespace AddonExpansionary
{
    [RequireComponent(typeof(MoveTransform), typeof(SpellTarget))]
    public class TrackProjCustomized : MonoBehaviour
    {
        private MoveTransform move;
        public float minRot = 300f;
        public float maxRot = 700f;
        public Transform upTarget;

        public float prediction;


        public float drag = 15;
        public float force = 50;
        public float upForce = 200;

        public float timer = float.PositiveInfinity;

        public AnimationCurve upForceOverRange;
        public AnimationCurve upForceOverTimes;
        public AnimationCurve dragOverTime;
        public AnimationCurve forceOverTime;
        /// <summary>
        /// The constructor reads SLMALoader.SDic, so the prefab must be loaded before the component
        /// is created.
        /// </summary>
        public TrackProjCustomized()
        {
            MoveTransformMissile data = ((GameObject)SLMALoader.SDic["projectiles"]["P_MagicMissile"]).GetComponent<MoveTransformMissile>();
            upTarget = data.upTarget;
            upForceOverRange = data.upForceOverRange;
            upForceOverTimes = data.upForceOverTimes;
            dragOverTime = data.dragOverTime;
            forceOverTime = data.forceOverTime;
        }
        float rot;
        float counter;
        SpellTarget target;
        private void Start()
        {
            // Spin rate is drawn between minRot and maxRot, 300 to 700 degrees per second by
            // default.
            rot = UnityEngine.Random.Range(minRot, maxRot);
            upTarget.Rotate(base.transform.forward * UnityEngine.Random.Range(0f, 360f), Space.World);
            // MoveTransform and SpellTarget are read from the root, not from this object.
            this.move = base.transform.root.GetComponent<MoveTransform>();
            this.target = base.transform.root.GetComponent<SpellTarget>();
        }

        private void Update()
        {
            counter += Time.deltaTime;
            this.timer -= Time.deltaTime;
            if (this.timer < 0f)
            {
                // Destroy removes only this component, not the projectile. Because destruction is
                // deferred, the rest of this Update still runs.
                UnityEngine.Object.Destroy(this);
            }
            if (target.rig)
            {
                float d = UnityEngine.Vector3.Distance(base.transform.position, target.rig.position);
                // With prediction at 0 this aims at the rig's current position. With force 150, a
                // curve value of 1 and deltaTime 0.02, 3 units per second are added toward the
                // target in that frame.
                this.move.velocity += ((target.rig.position + target.rig.velocity * prediction) - base.transform.position).normalized * this.force * this.forceOverTime.Evaluate(counter) * Time.deltaTime;
                this.move.velocity += this.upTarget.forward * this.upForce * this.upForceOverRange.Evaluate(d) * this.upForceOverTimes.Evaluate(counter) * Time.deltaTime;
                // With drag 15, a curve value of 1 and deltaTime 0.02, 30 percent of the velocity
                // is removed in that frame.
                this.move.velocity -= ((this.move.velocity * this.drag) * this.dragOverTime.Evaluate(counter)) * Time.deltaTime;
            }
            this.upTarget.Rotate(base.transform.forward * rot * Time.deltaTime, Space.World);
        }
    }
}
