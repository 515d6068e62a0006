/*
 * While the linked melee weapon swings, casts a ray down from one unit above this object. Where
 * the ray hits something in mask, it spawns a pooled TrailThunderstruck object tagged with this
 * object's team.
 */
using SLMA.UPool;
using UnityEngine;

namespace AddonExpansionary
{
    public class ThunderstruckSwing : MonoBehaviour
    {
        public float startAt = 0.2f;
        public LayerMask mask;
        public GameObject currentObject;
        public MeleeWeapon meleeWeapon;
        private float timer;       
        private void Start()
        {
            this.currentObject = base.transform.gameObject;
            // Starting at 1 lets the first hit spawn at once.
            this.timer = 1f;
        }
        private void Update()
        {
            // timer grows by 0.1 per frame times Time.timeScale, not by delta time, so at normal
            // speed one frame after a spawn it already passes the 0.1 check.
            this.timer += 0.1f * Time.timeScale;
            if (this.meleeWeapon.isSwinging)
            {
                Vector3 pos = this.currentObject.transform.position;
                RaycastHit raycastHit = default(RaycastHit);
                // The 10-unit ray starts 1 above, so it reaches points down to 9 below this
                // object.
                Physics.Raycast(new Ray(pos + Vector3.up, Vector3.down), out raycastHit, 10, this.mask);
                if (raycastHit.transform && this.timer >= 0.1f)
                {
                    Landfall.TABS.TeamHolder.AddTeamHolder(Object.Instantiate(MyPool.GetObject("TrailThunderstruck"), raycastHit.point, Quaternion.identity), base.gameObject);
                    this.timer = 0f;
                }
            }
        }
    }
}
