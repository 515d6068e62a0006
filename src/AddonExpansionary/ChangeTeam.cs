/*
 * Turns a dying unit into a copy that fights for the other side. Start rolls once: about half the
 * time the unit dies at once with a sound, and otherwise it shouts and is marked as handled. When
 * the unit is not yet marked, DoEffect registers a death action. On death, OnDeathConvert spawns a
 * copy of the blueprint on the opposite team, poses its body like the corpse and destroys the
 * original.
 */
using Landfall.TABS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class ChangeTeam : UnitEffectBase
    {
        /// <summary>
        /// Units built on a base in this list are never converted. The list is built once for the
        /// type from an SLMA-loaded asset.
        /// </summary>
        static readonly List<GameObject> blacklist = new List<GameObject>() {SLMALoader.SDic["bases"]["Celestial"] as GameObject};
        GameObject grabWeapon;
        float maxLerpTime = 30f,
            curLerpTime = 0f;

        float infectionRate = 0.5f;
        /// <summary>
        /// Once true, DoEffect returns at once, so the death action is registered at most once per
        /// component.
        /// </summary>
        bool isLerping = false;
        Unit unit;
        Color infectionColor;

        void Start()
        {
            unit = transform.root.GetComponent<Unit>();
            if (unit)
            {
                LerpColors(1);
                if (UnityEngine.Random.value > 0.5)
                {
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Effects/CupidLove", 1.1f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 1.2f);
                    unit.data.healthHandler.Die();

                    isLerping = false;
                }
                else
                {
                    ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect

                        ("Effects/Shout", 1.1f, unit.data.mainRig.position, SoundEffectVariations.MaterialType.Default, null, 1.2f);
                    isLerping = true;


                }
                curLerpTime += Time.deltaTime;
            }
        }

        /// <summary>
        /// Creates a hidden, unsaved GameObject holding a new ChangeTeam and returns that
        /// component. Because that object has no Unit at its root, the component's Start does
        /// nothing.
        /// </summary>
        public static ChangeTeam ConvenientInstance(float infectionPower = 3e+28f)
        {

            var obj = new GameObject();
            obj.hideFlags = HideFlags.HideAndDontSave;

            var changeTeam = obj.AddComponent<ChangeTeam>();

            return changeTeam;
        }

        List<Tuple<Material, Color>> tuplist = new List<Tuple<Material, Color>>();

        public override void DoEffect()
        {
            if (isLerping)
            {
                return;
            }
            else
            {
                unit = transform.root.GetComponent<Unit>();
                if (unit == null) return;
                // War machines and blacklisted bases return before the flag is set, so a later
                // DoEffect checks them again.
                if (unit.unitType == Unit.UnitType.Warmachine) return;
                if (blacklist.Contains(unit.unitBlueprint.UnitBase)) return;
                
                isLerping = true;
                // The conversion waits for death. The lambda starts OnDeathConvert as a coroutine
                // on this component.
                unit.data.healthHandler.AddDieAction(() => StartCoroutine(OnDeathConvert()));
            }
        }

        IEnumerator OnDeathConvert()
        {
            yield return new WaitForSeconds(0.69f);

            //spawn an "undead" corpse version (fully functional)

            var copy = UnityEngine.Object.Instantiate(unit.unitBlueprint);
            // With Mount cleared on the instantiated blueprint copy, the spawned unit has no
            // mount.
            copy.Mount = null;

            // The copy spawns 1000 units above the corpse, and its rigs are moved onto the
            // corpse's pose below. Only the first spawned object is used.
            var undead = copy.Spawn(unit.data.mainRig.position + Vector3.up * 1000f, unit.data.mainRig.rotation, OppositeTeam(unit.Team))[0].GetComponent<Unit>();

            // Rigidbodies of both bodies are paired by mass rank, heaviest first. This matches
            // parts only when both bodies have the same set of rig masses.
            var myRigs = unit.data.allRigs.AllRigs.OrderByDescending(rb => rb.mass).ToArray();
            var undeadRigs = undead.data.allRigs.AllRigs.OrderByDescending(rb => rb.mass).ToArray();

            // Transforms are paired by ascending squared scale, and the loop below stops at the
            // shorter of the two lists.
            var myTransforms = unit.GetComponentsInChildren<Transform>().OrderBy(tf => tf.localScale.sqrMagnitude).ToArray();
            var undeadTransforms = undead.GetComponentsInChildren<Transform>().OrderBy(tf => tf.localScale.sqrMagnitude).ToArray();

            for (int i = 0; i < undeadRigs.Length; i++)
            {
                undeadRigs[i].transform.position = myRigs[i].transform.position;
                undeadRigs[i].transform.rotation = myRigs[i].transform.rotation;

                undeadRigs[i].velocity = myRigs[i].velocity;
            }

            for (int i = 0; i < undeadTransforms.Length && i < myTransforms.Length; i++)
            {
                undeadTransforms[i].transform.localScale = myTransforms[i].transform.localScale;
            }

            // Removing the original leaves only the converted copy where the corpse was.
            GameObject.Destroy(unit.gameObject);
        }

        /// <summary>
        /// Red gives Blue and Blue gives Red; any other team gives Red.
        /// </summary>
        public Team OppositeTeam(Team originalTeam)
        {
            var ret = Team.Red;
            if (originalTeam == Team.Red)
                ret = Team.Blue;
            else if (originalTeam == Team.Blue)
                ret = Team.Red;
            return ret;
        }

        public override void Ping()
        {
        }

        void LerpColors(float lerp)
        {
        }

    }
}
