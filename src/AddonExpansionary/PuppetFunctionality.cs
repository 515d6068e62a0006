/*
 * Binds a puppet unit to the unit it is mounted on, which acts as puppeteer, and draws tinted
 * strings between them. Start finds both units through the root objects and the mount position. It
 * then adds a LineRenderer to nine body parts of the puppet and picks a string material by the
 * puppeteer's team. Update keeps the puppet alive while the puppeteer lives and kills it once the
 * puppeteer dies. Every frame it also redraws each string from a body part to one of the
 * puppeteer's weapons.
 */
using System;
using System.Linq;
using System.Reflection;
using Landfall.TABS;
using Landfall.TABS.GameState;
using UnityEngine;
using Landfall.TABS.AI;

namespace AddonExpansionary
{
    public class PuppetFunctionality:MonoBehaviour
    {
        public Unit puppeter;
        public Unit baseUnit;
        public MountPos mountPos;

        /// <summary>
        /// Tinted material chosen in Start and set on every string in Update.
        /// </summary>
        private Material stringMat;
        public void Start()
        {

            // Each team colour is a separate copy of the loaded material, so recolouring one
            // leaves the source material untouched.
            Material Team0StringMat = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            Team0StringMat.color = new Color(0.6f,0.1f,0.1f,0.5f);
            Material Team1StringMat = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            Team1StringMat.color = new Color(0.1f,0.1f,0.6f,0.5f);
            Material Team2StringMat = new Material((Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"]);
            Team2StringMat.color = new Color(1.2f,0.1f,1.2f,0.5f);
            baseUnit = base.gameObject.transform.root.GetComponentInChildren<Unit>();
            // Reads the Mount's field named myMountPos through SLMA.s.GetField. The puppeteer is
            // then the Unit found under that mount position's root.
            mountPos = (MountPos)SLMA.s.GetField<Mount>(base.gameObject.transform.root.GetComponentInChildren<Mount>(), "myMountPos");
            puppeter = mountPos.gameObject.gameObject.transform.root.gameObject.transform.root.GetComponentInChildren<Unit>();
            // Each LineRenderer sits on a body part, so Update can use that part's child Rigidbody
            // as the string's start point.
            baseUnit.data.head.gameObject.AddComponent<LineRenderer>();
            baseUnit.data.leftArm.gameObject.AddComponent<LineRenderer>();
            baseUnit.data.rightArm.gameObject.AddComponent<LineRenderer>();
            baseUnit.data.leftHand.gameObject.AddComponent<LineRenderer>();
            baseUnit.data.rightHand.gameObject.AddComponent<LineRenderer>();
            baseUnit.data.footLeft.gameObject.AddComponent<LineRenderer>();
            baseUnit.data.footRight.gameObject.AddComponent<LineRenderer>();
            baseUnit.data.legLeft.gameObject.AddComponent<LineRenderer>();
            baseUnit.data.legRight.gameObject.AddComponent<LineRenderer>();
            // Places the puppet on the puppeteer at start.
            baseUnit.data.mainRig.position = puppeter.data.mainRig.position;
            // Team1 gets the red tint, Team2 the blue, and any other team the purple one.
            if (puppeter.data.team == Team.Team1)
            {
                stringMat = Team0StringMat;
            }
            else if (puppeter.data.team == Team.Team2)
            {
                stringMat = Team1StringMat;
            }
            else
            {
                stringMat = Team2StringMat;
            }
        }
        public void Update()
        {
            if (puppeter.data.health > 0f && !puppeter.data.Dead)
            {
                // Renews one second of immunity every frame while the puppeteer lives. The
                // puppet's health mirrors the puppeteer's at four times, so 150 becomes 600.
                baseUnit.data.immunityForSeconds = 1f;
                baseUnit.data.health = puppeter.data.health * 4f;
            }
            // Once the puppeteer is dead, this block runs every frame. It kills the puppet
            // crediting the puppeteer, queues its removal after 0.1 s, strips the strings and
            // plays a sound at both units.
            if(puppeter.data.health <= 0f || puppeter.data.Dead)
            {
                baseUnit.dead = true;
                baseUnit.data.healthHandler.Die(puppeter);
                baseUnit.gameObject.AddComponent<KillAfterSeconds>().seconds = 0.1f;
                LineRenderer[] componentsInChildren = baseUnit.GetComponentsInChildren<LineRenderer>();
                foreach (LineRenderer lr in componentsInChildren)
                {
                    GameObject.Destroy(lr);

                }
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Fantasy Light Attacks/MagicMissile", 1f, puppeter.data.mainRig.position, SoundEffectVariations.MaterialType.Energy, null, 1f);
                ServiceLocator.GetService<SoundPlayer>().PlaySoundEffect("Fantasy Light Attacks/MagicMissile", 1f, baseUnit.data.mainRig.position, SoundEffectVariations.MaterialType.Energy, null, 1f);
            }
            // Puppets whose object name contains Dad are strung to the puppeteer's left weapon,
            // all others to the right one. Each branch needs that weapon to exist.
            if (baseUnit.gameObject.name.Contains("Dad"))
            {
                LineRenderer[] componentsInChildren = baseUnit.GetComponentsInChildren<LineRenderer>();
                foreach (LineRenderer lr in componentsInChildren)
                {
                    Vector3[] LRdrawn = { lr.gameObject.GetComponentInChildren<Rigidbody>().position, puppeter.data.weaponHandler.leftWeapon.transform.position };
                    // Strings taper from 0.07 wide at the body part to 0.02 at the weapon.
                    lr.endWidth = 0.02f;
                    lr.startWidth = 0.07f;
                    lr.material = stringMat;
                    lr.SetPositions(LRdrawn);
                }
            }
            else
            {
                LineRenderer[] componentsInChildren = baseUnit.GetComponentsInChildren<LineRenderer>();
                foreach (LineRenderer lr in componentsInChildren)
                {
                    Vector3[] LRdrawn = { lr.gameObject.GetComponentInChildren<Rigidbody>().position, puppeter.data.weaponHandler.rightWeapon.transform.position };
                    lr.endWidth = 0.02f;
                    lr.startWidth = 0.07f;
                    lr.material = stringMat;
                    lr.SetPositions(LRdrawn);
                }
            }
            
        }
    }
}
