/*
 * Makes its unit unkillable and frozen, and makes it end the battle in its team's favour once an
 * enemy is present. Start caches the TeamSystem, game mode and time services and adds a black
 * particle effect to the main rig. It also registers a death action, turns off gravity and physics
 * on every rig, and picks one of six win messages. Update keeps health at infinity and turns the
 * rigs toward the first enemy. Once OnEnterBattleState has set onBattle, it spawns a copy on that
 * enemy, kills and hides it, declares this team the winner, and sets the time state to zero.
 */
using System;
using BepInEx;
using Landfall.TABS;
using Unity.Entities;
using Landfall.TABS.AI.Systems;
using TFBGames;
using UnityEngine;

using HarmonyLib;
using Object = UnityEngine.Object;

namespace AddonExpansionary
{
    public class XDDDD : Landfall.TABS.GameState.GameStateListener
    {
        Unit unit;
        bool onBattle = false;
        private Landfall.TABS.GameMode.GameModeService gameModeService;

        TeamSystem m_teamSystem;

        private Landfall.TABS.Services.ITimeService timeService;

        /// <summary>
        /// Team text colours; GetColoredText swaps them when the flip-colours setting is on.
        /// </summary>
        public Color BLUE_COLOR = new Color(0.69411767f, 0.77254903f, 1f, 1f);

        public Color RED_COLOR = new Color(0.93333334f, 0.43137255f, 0.4f, 1f);
        public string message;

        public void Update()
        {
            // Rewritten every frame, so any damage taken since the last frame is undone.
            unit.data.health = float.PositiveInfinity;

            // The enemy list is the Red units when this unit is Blue and the Blue units otherwise;
            // only index 0 is used below.
            var teamUnits = (unit.Team == Landfall.TABS.Team.Blue ? m_teamSystem.GetTeamUnits(Landfall.TABS.Team.Red) : m_teamSystem.GetTeamUnits(Landfall.TABS.Team.Blue));

            if (teamUnits.Count != 0)
            {


                

                
                    // Each rig's transform is pointed at the first enemy's main rig. The rigs are
                    // kinematic from Start, so physics does not turn them back.
                    for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)
                        unit.data.allRigs.AllRigs[i].gameObject.transform.LookAt(teamUnits[0].data.mainRig.position);
            }



            if (onBattle && teamUnits.Count != 0)
            {
                // A copy of this unit's blueprint is spawned at the enemy's main rig on this
                // unit's team, with 1.2 as the last argument.
                unit.unitBlueprint.Spawn(teamUnits[0].data.mainRig.position, Quaternion.identity, unit.Team, 1.2f);

                GameObject teamGameObject = teamUnits[0].gameObject;

               
                 // Keeps the enemy's GameObject reference, kills the enemy with this unit passed
                 // to Die, then deactivates the object.
                 teamUnits[0].data.healthHandler.Die(unit);

                teamGameObject.SetActive(false);

                // Existing win conditions are cleared before this team is announced and decided as
                // the winner with the chosen message.
                gameModeService.CurrentGameMode.WinConditionPropagator.ClearAllWinConditions();
                gameModeService.CurrentGameMode.OnWinnerDecided(unit.Team, message);
                gameModeService.CurrentGameMode.DecideWinner(unit.Team, message);

            }


            // During battle the time state is set to zeros every frame, whether or not an enemy
            // was found.
            if (onBattle)
                timeService.SetState(0f, 0f, false);
        }

        public void Start()
        {
            m_teamSystem = World.Active.GetOrCreateManager<TeamSystem>();

            unit = transform.root.GetComponentInChildren<Unit>();

            gameModeService = ServiceLocator.GetService<Landfall.TABS.GameMode.GameModeService>();
            timeService = ServiceLocator.GetService<Landfall.TABS.Services.ITimeService>();

            // Black particles at speed 10 that live 10 s, with no gravity. They come from a single
            // point in a 3° cone and are simulated in the rig's local space, so they move with it.
            var particle = unit.data.mainRig.gameObject.AddComponent<ParticleSystem>();

            particle.startLifetime = 10;
            particle.gravityModifier = 0;
            particle.startSize = 0.3f;
            particle.startSpeed = 10;

            particle.startColor = new Color(0, 0, 0);

            particle.simulationSpace = ParticleSystemSimulationSpace.Local;

            var shape = particle.shape;

            shape.angle = 3;
            shape.radius = 0;
            shape.radiusSpread = 0;
            shape.radiusThickness = 0;

            // The loaded material is copied and tinted black at 0.6 alpha, leaving the asset
            // itself unchanged.
            Material mat0 = (Material)SLMALoader.SDic["materials"]["M_viking_ice_Transparent"];

            unit.data.mainRig.gameObject.GetComponentInChildren<ParticleSystemRenderer>().materials = new Material[] { new Material(mat0) { color = new Color(0, 0, 0, 0.6f) } };

            // On death, five copies spawn 10 units above, behind, ahead, left and right of the
            // main rig, and a sixth spawns 10 units above the world origin.
            unit.data.healthHandler.AddDieAction(() =>
            {
                unit.unitBlueprint.Spawn(unit.data.mainRig.position + Vector3.up * 10, Quaternion.identity, unit.Team, 1.2f);
                unit.unitBlueprint.Spawn(unit.data.mainRig.position + Vector3.back * 10, Quaternion.identity, unit.Team, 1.2f);
                unit.unitBlueprint.Spawn(unit.data.mainRig.position + Vector3.forward * 10, Quaternion.identity, unit.Team, 1.2f);
                unit.unitBlueprint.Spawn(unit.data.mainRig.position + Vector3.left * 10, Quaternion.identity, unit.Team, 1.2f);
                unit.unitBlueprint.Spawn(unit.data.mainRig.position + Vector3.right * 10, Quaternion.identity, unit.Team, 1.2f);
                unit.unitBlueprint.Spawn(Vector3.up * 10, Quaternion.identity, unit.Team, 1.2f);


            });



            // Turning off gravity and making every rig kinematic holds the unit in place, so only
            // transform changes move it.
            for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)

                unit.data.allRigs.AllRigs[i].useGravity = false;

            for (int i = 0; i < unit.data.allRigs.AllRigs.Length; i++)

                unit.data.allRigs.AllRigs[i].isKinematic = true;
            // Integer Range(0, 6) leaves out 6, giving six equally likely cases, 0 to 5, with 5
            // handled by the else branch.
            int ran = UnityEngine.Random.Range(0, 6);

            if (ran == 0)
            {
                message = GetColoredText(unit.Team) + "GAME OVER!";
            }
            else if (ran == 1)
            {
                // Every message starts with the colour tag for this unit's team, while the team
                // named in it is the opponent from ChangeTeamToString.
                message = GetColoredText(unit.Team) + ChangeTeamToString(unit.Team).ToUpper() + " DIED";
            }
            else if (ran == 2)
            {
                message = GetColoredText(unit.Team) + "TARGET EXTERMINATED!";
            }
            else if (ran == 3)
            {
                message = GetColoredText(unit.Team) + ChangeTeamToString(unit.Team) + " was killed by " + unit.Team.ToString() + "!";
            }
            else if (ran == 4)
            {
                message = GetColoredText(unit.Team) + ChangeTeamToString(unit.Team).ToUpper() + " SUCCESSFULLY MODIFIED!";
            }
            else
            {
                message = GetColoredText(unit.Team) + "AMOGUS!";
            }

        }

        protected override void Awake()
        {
            base.Awake();
        }
        public override void OnEnterBattleState()
        {
            onBattle = true;
        }
        public override void OnEnterPlacementState()
        {

        }
        /// <summary>
        /// Returns only an opening rich-text colour tag. A flip setting of 0 keeps Red red and Blue
        /// blue, any other value swaps them, and other teams get white. For example, unflipped Blue
        /// gives &lt;color=#B1C5FF&gt;.
        /// </summary>
        public string GetColoredText(Team team)
        {
            SettingsInstance currentValue = ServiceLocator.GetService<GlobalSettingsHandler>().GetSettingsInstance("GAMEPLAY_FLIP_COLORS");
            Color teamColor = Color.white;
            if (team == Team.Red)
            {
                teamColor = ((currentValue.currentValue == 0) ? RED_COLOR : BLUE_COLOR);
            }
            else if (team == Team.Blue)
            {
                teamColor = ((currentValue.currentValue == 0) ? BLUE_COLOR : RED_COLOR);
            }




            return "<color=#" + ColorUtility.ToHtmlStringRGB(teamColor) + ">";
        }
        /// <summary>
        /// Maps Blue to "Red" and Red to "Blue"; any other team gets a fixed fallback string.
        /// </summary>
        public string ChangeTeamToString(Team team)
        {
            if (team == Team.Blue)
            {
                return Team.Red.ToString();
            }
            if (team == Team.Red)
            {
                return Team.Blue.ToString();
            }

            return "WHAT EVEN THIS TEAM IS";
        }
    }
}
