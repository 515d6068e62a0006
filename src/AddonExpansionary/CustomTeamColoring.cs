/*
 * Paints every renderer under it with redMat or blueMat according to its team, honouring the
 * flip-colors gameplay setting. Awake fetches the setting. Start takes the team from a TeamHolder
 * in its parents, or else from the parent Unit, and then subscribes to setting changes. OnDestroy
 * unsubscribes, so a later change does not reach a destroyed component.
 */
using Landfall.TABS;
using System;
using UnityEngine;
using SLMA;

namespace AddonExpansionary
{
    public class CustomTeamColoring: MonoBehaviour
    {
        public Material redMat;
        public Material blueMat;

        private Team m_currentTeam;
        private SettingsInstance m_flipColorsSetting;

        //AWAKE
        private void Awake()
        {
            m_flipColorsSetting = ServiceLocator.GetService<GlobalSettingsHandler>().GetSettingsInstance("GAMEPLAY_FLIP_COLORS");
        }
        //DESTROY
        private void OnDestroy()
        {
            m_flipColorsSetting.OnValueChanged -= new Action<int>(this.UpdateTeamColors);
        }

        //NECESSARY BOILERPLATE
        private void SetTeam(Team team)
        {
            m_currentTeam = team;
            // Colors are applied at once using the setting's current value, and again on each
            // later change through the subscription.
            this.UpdateTeamColors(m_flipColorsSetting.currentValue);
        }

        //TEAM COLORS
        private void UpdateTeamColors(int value)
        {
            Team team = m_currentTeam;
            // A value of 1 swaps Red and Blue; any other team is left as it is.
            if (value == 1)
            {
                if (team != Team.Red)
                {
                    if (team == Team.Blue)
                    {
                        team = Team.Red;
                    }
                }
                else
                {
                    team = Team.Blue;
                }
            }
            Renderer[] componentsInChildren = base.GetComponentsInChildren<Renderer>();
            for (int i = 0; i < componentsInChildren.GetLength(0); i++)
            {
                // Any team other than Red, including a Red team that was flipped, gets blueMat. A
                // missing material leaves the renderer unchanged.
                if (team == Team.Red)
                {
                    if (redMat)
                        componentsInChildren[i].material = redMat;
                }
                else if (blueMat)
                    componentsInChildren[i].material = blueMat;
            }
        }

        //CHECK
        private void Start()
        {
            TeamHolder componentInParent = base.GetComponentInParent<TeamHolder>();
            Unit parentUnit = base.GetComponentInParent<Unit>();
            // TeamHolder takes priority over Unit. With neither present, no colors are set until
            // the setting changes.
            if (componentInParent)
            {
                SetTeam(componentInParent.team);
            }
            else if (parentUnit)
            {
                SetTeam(parentUnit.Team);
            }
            m_flipColorsSetting.OnValueChanged += new Action<int>(this.UpdateTeamColors);
        }
    }
}
