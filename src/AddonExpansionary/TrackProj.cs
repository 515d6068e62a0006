/*
 * Steers a projectile toward its SpellTarget's rig by adding to the root MoveTransform's velocity
 * each frame. It adds a pull toward the rig's predicted position, a push along upTarget.forward,
 * which spins around the projectile's forward axis, and drag. Each term is shaped by animation
 * curves over age or distance. The constructor takes upTarget and the curves from the loader's
 * P_MagicMissile MoveTransformMissile, so they are set before Start runs.
 */
using UnityEngine;

namespace AddonExpansionary
{
    /// <summary>
    /// Both components are required on this object, but Start fetches them from the root.
    /// </summary>
    [RequireComponent(typeof(MoveTransform), typeof(SpellTarget))]
    public class TrackProj : MonoBehaviour
    {
        private MoveTransform move;
        public float minRot = 300f;
        public float maxRot = 700f;
        public Transform upTarget;
        public float drag = 15;
        public float force = 50;
        public float upForce = 200;
        public AnimationCurve upForceOverRange;
        public AnimationCurve upForceOverTimes;
        public AnimationCurve dragOverTime;
        public AnimationCurve forceOverTime;
        /// <summary>
        /// Seconds of target velocity added to the target position when aiming; 0 aims at the
        /// current position.
        /// </summary>
        public float prediction;
        private float rot;
        private float counter;
        private SpellTarget target;
        public TrackProj()
        {
            MoveTransformMissile missile = ((GameObject)SLMALoader.SDic["projectiles"]["P_MagicMissile"]).GetComponent<MoveTransformMissile>();
            this.upTarget = missile.upTarget;
            this.upForceOverRange = missile.upForceOverRange;
            this.upForceOverTimes = missile.upForceOverTimes;
            this.dragOverTime = missile.dragOverTime;
            this.forceOverTime = missile.forceOverTime;
        }
        private void Start()
        {
            // Each projectile spins upTarget at its own random rate of minRot to maxRot degrees
            // per second, starting from a random angle.
            this.rot = Random.Range(this.minRot, this.maxRot);
            this.upTarget.Rotate(base.transform.forward * Random.Range(0, 360f));
            this.move = base.transform.root.GetComponent<MoveTransform>();
            this.target = base.transform.root.GetComponent<SpellTarget>();
        }

        private void Update()
        {
            this.counter += Time.deltaTime;
            // Without a target rig no forces apply, but upTarget keeps rotating.
            if (this.target.rig)
            {
                float distance = Vector3.Distance(base.transform.position, this.target.rig.position);
                // The pull is the unit direction to (rig position + velocity × prediction), scaled
                // by force and by forceOverTime at the projectile's age. For example, force 50,
                // curve value 1 and dt 0.02 add 1 unit/s per frame.
                this.move.velocity += (this.target.rig.position + this.target.rig.velocity * this.prediction - base.transform.position).normalized * this.force * this.forceOverTime.Evaluate(this.counter) * Time.deltaTime;
                this.move.velocity += this.upTarget.forward * this.upForce * this.upForceOverRange.Evaluate(distance) * this.upForceOverTimes.Evaluate(this.counter) * Time.deltaTime;
                // Drag removes drag × curve × dt of the current velocity; at drag 15, curve value
                // 1 and dt 0.02, that is 30% per frame.
                this.move.velocity -= this.move.velocity * this.drag * this.dragOverTime.Evaluate(this.counter) * Time.deltaTime;
            }
            this.upTarget.Rotate(base.transform.forward * this.rot * Time.deltaTime);
        }
    }
}
