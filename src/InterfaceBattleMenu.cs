/*
 * Shows the battle panel for a battle in the visible solar system. It has two scrolling fleet
 * lists, a bar graph comparing the strength of the two sides, and a button that moves to the
 * battle. Init builds the panel tree once. Each Update decides visibility, hides and clears the
 * battle when no active object is in its subsystem, and recomputes bar heights from the ships and
 * buildings on each side. It also closes uncontested battles at a neutral body and, for an
 * observer player with battle menus skipped, presses the battle button by itself after a
 * one-second countdown.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class InterfaceBattleMenu : InterfaceUnitPanel
    {
        /// <summary>
        /// The battle being shown; set from the visible system's currentBattle each update and null
        /// while hidden.
        /// </summary>
        public BattleEvent battleEvent = new BattleEvent();
        InterfacePanel battleInfoMenu = new InterfacePanel();

        InterfaceScrollPanel leftPlayerFleetList = new InterfaceScrollPanel();
        InterfaceScrollPanel rightPlayerFleetList = new InterfaceScrollPanel();

        InterfacePanel leftPlayerTotalBar = new InterfacePanel();
        InterfacePanel leftPlayerArmyBar = new InterfacePanel();

        InterfacePanel rightPlayerTotalBar = new InterfacePanel();
        InterfacePanel rightPlayerArmyBar = new InterfacePanel();
        /// <summary>
        /// Per-side sums rebuilt every visible update. Total counts ships and buildings; army
        /// leaves out "mcs" and "CommandShip" ships and all buildings.
        /// </summary>
        float leftTotalStrength = 0;
        float leftArmyStrength = 0;
        float rightTotalStrength = 0;
        float rightArmyStrength = 0;

        InterfaceButton battleMenuButton = new InterfaceButton();

        /// <summary>
        /// Seconds left before an observer's menu presses its own battle button. It resets to 1
        /// after reaching zero.
        /// </summary>
        public float countdownTimer = 1;

        /// <summary>
        /// Builds the child panels after base.Init. Positions and sizes are fractions of the
        /// parent, for example 0.060, 0.061 with 0.34 by 0.852.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            InterfacePanel tempPanel;

            //back arm
            tempPanel = new InterfacePanel();
            // Two background panels mark the left and right fleet list areas.
            tempPanel.Init("Game", "battleBackground", content, GraphicsDevice, Sw, Sh, 0.060, 0.061, 0.34, 0.852, "MM\\MenuPanel3", this, controller);
            tempPanel.visible = true;
            interfaceObjects.Add(tempPanel);

            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "battleBackground", content, GraphicsDevice, Sw, Sh, 0.600, 0.061, 0.34, 0.852, "MM\\MenuPanel3", this, controller);
            tempPanel.visible = true;
            interfaceObjects.Add(tempPanel);

            // Scroll lists sit slightly inset over the backgrounds. Update points them at the
            // battle's marker or body.
            leftPlayerFleetList = new InterfaceScrollPanel();
            leftPlayerFleetList.arrowScale = 0.075f;
            leftPlayerFleetList.scrollBarAlpha = 0.75f;
            leftPlayerFleetList.Init("Game", "leftPlayerFleetList", content, GraphicsDevice, Sw, Sh, 0.069, 0.061, 0.323, 0.852, "MM\\MenuPanel3", this, controller);
            interfaceObjects.Add(leftPlayerFleetList);
            rightPlayerFleetList = new InterfaceScrollPanel();
            rightPlayerFleetList.arrowScale = 0.075f;
            rightPlayerFleetList.scrollBarAlpha = 0.75f;
            rightPlayerFleetList.Init("Game", "rightPlayerFleetList", content, GraphicsDevice, Sw, Sh, 0.608, 0.061, 0.331, 0.852, "MM\\MenuPanel3", this, controller);
            interfaceObjects.Add(rightPlayerFleetList);

            tempPanel = new InterfacePanel();
            // A full-screen cover panel is added after the lists in interfaceObjects.
            tempPanel.Init("Game", "battleCover", content, GraphicsDevice, Sw, Sh, 0.000, 0.000, 1.000, 1.000, "MM\\BattleMenu", this, controller);
            tempPanel.visible = true;
            interfaceObjects.Add(tempPanel);

            //info menu
            InterfacePanel battleInfoMenu = new InterfacePanel();
            battleInfoMenu.Init("Game", "battleInfoMenu", content, GraphicsDevice, Sw, Sh, 0.439, 0.087, 0.123, 0.593, "MM\\MenuPanel3", this, controller);
            battleInfoMenu.visible = true;
            tempPanel = new InterfacePanel();
            // The bar graph area takes the middle 80% width and 90% height of the info menu. The
            // bars use it as their layout parent.
            tempPanel.Init("Game", "battleBarGraph", content, GraphicsDevice, Sw, Sh, 0.1, 0.05, 0.8, 0.9, "MM\\BlankPanel", battleInfoMenu, controller);
            tempPanel.visible = true;

            // Left bars take the left 45% of the graph and right bars start at 55%. Total bars are
            // drawn at 0.7 alpha and army bars are opaque, so the army bar shows inside its total
            // bar.
            leftPlayerTotalBar = new InterfacePanel();
            leftPlayerTotalBar.Init("Game", "leftPlayerTotalBar", content, GraphicsDevice, Sw, Sh, 0, 0, 0.45, 1, "MM\\WhiteBar", tempPanel, controller);
            leftPlayerTotalBar.visible = true;
            leftPlayerTotalBar.alpha = 0.7f;
            battleInfoMenu.interfaceObjects.Add(leftPlayerTotalBar);

            leftPlayerArmyBar = new InterfacePanel();
            leftPlayerArmyBar.Init("Game", "leftPlayerArmyBar", content, GraphicsDevice, Sw, Sh, 0, 0, 0.45, 1, "MM\\WhiteBar", tempPanel, controller);
            leftPlayerArmyBar.visible = true;
            battleInfoMenu.interfaceObjects.Add(leftPlayerArmyBar);

            rightPlayerTotalBar = new InterfacePanel();
            rightPlayerTotalBar.Init("Game", "rightPlayerTotalBar", content, GraphicsDevice, Sw, Sh, 0.55, 0, 0.45, 1, "MM\\WhiteBar", tempPanel, controller);
            rightPlayerTotalBar.visible = true;
            rightPlayerTotalBar.alpha = 0.7f;
            battleInfoMenu.interfaceObjects.Add(rightPlayerTotalBar);

            rightPlayerArmyBar = new InterfacePanel();
            rightPlayerArmyBar.Init("Game", "rightPlayerArmyBar", content, GraphicsDevice, Sw, Sh, 0.55, 0, 0.45, 1, "MM\\WhiteBar", tempPanel, controller);
            rightPlayerArmyBar.visible = true;
            battleInfoMenu.interfaceObjects.Add(rightPlayerArmyBar);

            // The graph panel joins the info menu after the four bars.
            battleInfoMenu.interfaceObjects.Add(tempPanel);
            interfaceObjects.Add(battleInfoMenu);

            battleMenuButton = new InterfaceButton();
            // The name "ZoomToBattle" is what Update passes to the controller when it closes or
            // presses the battle.
            battleMenuButton.Init("Game", "ZoomToBattle", content, GraphicsDevice, Sw, Sh, 0.439, 0.725, 0.123, 0.162, "MM\\BlankButtonUp", this, controller);
            battleMenuButton.InitButton("MM\\BlankButtonDown", content);
            battleMenuButton.visible = true;
            battleMenuButton.objectText = "Battle";
            battleMenuButton.hasText = true;
            battleMenuButton.textCentered = true;
            battleMenuButton.textCenteredVert = true;
            battleMenuButton.fontSize = 1.25f;
            battleMenuButton.textColor = new Color(200, 200, 200);
            interfaceObjects.Add(battleMenuButton);
        }

        /// <summary>
        /// Visibility is settled first, then the lists and bars are filled, then the observer
        /// auto-press is checked. base.Update runs last on the result.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Only the battle of the currently visible system is considered.
            SolarSystem currentSystem = controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)];
            if (currentSystem.currentBattle != null)
            {
                visible = true;
                battleEvent = currentSystem.currentBattle;

                // A user-hidden menu stays hidden, but battleEvent is still kept.
                if (controller.controllerGame.mainInterface.battleMenuHidden)
                    visible = false;
            }
            else
            {
                visible = false;
                battleEvent = null;
            }

            if (visible)
            {
                //make sure current battle is in current view
                bool displayBattle = false;
                // The battle is kept only if some active object is in the battle's subsystem. The
                // subsystem comes from the marker or from the celestial body.
                for (int i = 0; i < controller.controllerGame.ActiveObjects.Count; i++)
                {
                    if (battleEvent.isBattleMarker)
                    {
                        if (controller.controllerGame.ActiveObjects[i].currentSystem.systemID == battleEvent.battleMarker.subSystem)
                        {
                            displayBattle = true;
                            // Setting i to Count ends the loop at the first match.
                            i = controller.controllerGame.ActiveObjects.Count;
                        }
                    }
                    else
                    {
                        if (controller.controllerGame.ActiveObjects[i].currentSystem.systemID == battleEvent.celestialBody.subSystem)
                        {
                            displayBattle = true;
                            i = controller.controllerGame.ActiveObjects.Count;
                        }
                    }
                }
                // No active object there, including when ActiveObjects is empty: the system's
                // currentBattle is cleared too, so the battle is dropped rather than hidden.
                if (!displayBattle)
                {
                    visible = false;
                    currentSystem.currentBattle = null;
                    battleEvent = null;
                }
            }

            if (visible)
            {
                //set variables for lists
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    // Both fleet lists get the same source object, the battle marker or the
                    // celestial body.
                    if (interfaceObjects[i].name == "leftPlayerFleetList" || interfaceObjects[i].name == "rightPlayerFleetList")
                    {
                        InterfaceScrollPanel tempPanel = (InterfaceScrollPanel)interfaceObjects[i];
                        if (battleEvent.isBattleMarker)
                            tempPanel.tempGObject = battleEvent.battleMarker;
                        else
                            tempPanel.tempGObject = battleEvent.celestialBody;
                    }
                }

                //collect team information for damane/paticipant indicator
                //only supports 2 teams right now
                leftTotalStrength = 0;
                // Strengths restart from zero each update, so bars reflect only the current units.
                leftArmyStrength = 0;
                rightTotalStrength = 0;
                rightArmyStrength = 0;

                //find current system
                int systemIndex = -1;
                // A value of -1 means the subsystem has no matching solar system; then the bars
                // and the close check are skipped.
                if (battleEvent.isBattleMarker)
                {
                    systemIndex = controller.controllerGame.FindSolarSystemWithIndex(battleEvent.battleMarker.subSystem);
                }
                else
                {
                    systemIndex = controller.controllerGame.FindSolarSystemWithIndex(battleEvent.celestialBody.subSystem);
                }

                if (systemIndex != -1)
                {

                    SolarSystem battleSystem = controller.controllerGame.level1.solarSystems[systemIndex];
                    CelestialBody battleBody = null;
                    if (!battleEvent.isBattleMarker)
                    {
                        battleBody = battleEvent.celestialBody;
                    }

                    // Indices 0 to connectingModules-1 address the body's modules, and the rest
                    // address the system's docked fleets. Battle markers have no body, so all
                    // elements are fleets.
                    int connectingModules = 0;
                    if (battleBody != null)
                        connectingModules = battleBody.connectingModules.Count;
                    int numElements = 0;
                    if (battleBody != null)
                        numElements += battleBody.connectingModules.Count;
                    numElements += battleSystem.dockedFleets.Count;

                    // Collects each distinct fleet owner. Module owners are not added.
                    List<string> decisionPlayerList = new List<string>(); //if celestial is owned by any of the players, it auto closes

                    for (int i = 0; i < numElements; i++)
                    {
                        // The fleet index is i - connectingModules. For example, with 3 modules, i
                        // = 5 reads dockedFleets[2].
                        if (i >= connectingModules) //these are fleets
                        {
                            //damane list
                            bool solorPlayer = false;
                            // Adds the owner only if it is not already listed.
                            for (int h = 0; h < decisionPlayerList.Count; h++)
                            {
                                if (decisionPlayerList[h] == battleSystem.dockedFleets[i - connectingModules].owner)
                                    solorPlayer = true;
                            }
                            if (!solorPlayer)
                                decisionPlayerList.Add(battleSystem.dockedFleets[i - connectingModules].owner);

                            for (int h = 0; h < battleSystem.dockedFleets[i - connectingModules].containedObjectIDs.Count; h++)
                            {
                                int index = controller.controllerGame.FindObjectWithIndex(battleSystem.dockedFleets[i - connectingModules].containedObjectIDs[h]);
                                // Object IDs that FindObjectWithIndex cannot resolve are skipped.
                                if (index != -1)
                                {
                                    // Sides are fixed relative to the local "player": owners whose
                                    // relationship to it is "allies" go left, and every other
                                    // relationship goes right.
                                    if (controller.controllerGame.level1.getPlayersRelationship("player", battleSystem.dockedFleets[i - connectingModules].owner) == "allies")
                                    {
                                        // The side's bar color is overwritten by each unit, so the
                                        // last owner processed on a side decides the color.
                                        leftPlayerTotalBar.objectColor = controller.controllerGame.level1.getPlayerData(battleSystem.dockedFleets[i - connectingModules].owner).color;
                                        leftPlayerArmyBar.objectColor = controller.controllerGame.level1.getPlayerData(battleSystem.dockedFleets[i - connectingModules].owner).color;
                                        // A ship's strength is expValue * currentHealth, so
                                        // damaged ships count for less.
                                        leftTotalStrength += controller.controllerGame.ActiveObjects[index].expValue * controller.controllerGame.ActiveObjects[index].currentHealth;
                                        if (controller.controllerGame.ActiveObjects[index].typeOfObject != "mcs" && controller.controllerGame.ActiveObjects[index].typeOfObject != "CommandShip")
                                            leftArmyStrength += controller.controllerGame.ActiveObjects[index].expValue * controller.controllerGame.ActiveObjects[index].currentHealth;
                                    }
                                    else
                                    {
                                        rightPlayerTotalBar.objectColor = controller.controllerGame.level1.getPlayerData(battleSystem.dockedFleets[i - connectingModules].owner).color;
                                        rightPlayerArmyBar.objectColor = controller.controllerGame.level1.getPlayerData(battleSystem.dockedFleets[i - connectingModules].owner).color;
                                        rightTotalStrength += controller.controllerGame.ActiveObjects[index].expValue * controller.controllerGame.ActiveObjects[index].currentHealth;
                                        if (controller.controllerGame.ActiveObjects[index].typeOfObject != "mcs" && controller.controllerGame.ActiveObjects[index].typeOfObject != "CommandShip")
                                            rightArmyStrength += controller.controllerGame.ActiveObjects[index].expValue * controller.controllerGame.ActiveObjects[index].currentHealth;
                                    }
                                }
                            }
                        }
                        else //assume buildings
                        {
                            // Each building in each module adds to its owner's side but only to
                            // the total bar.
                            for (int h = 0; h < battleBody.connectingModules[i].subSystemBuildings.Count; h++)
                            {
                                if (controller.controllerGame.level1.getPlayersRelationship("player", battleBody.connectingModules[i].owner) == "allies")
                                {
                                    leftPlayerTotalBar.objectColor = controller.controllerGame.level1.getPlayerData(battleBody.connectingModules[i].owner).color;
                                    leftPlayerArmyBar.objectColor = controller.controllerGame.level1.getPlayerData(battleBody.connectingModules[i].owner).color;
                                    // GetUnitValue returns two factors for the building type, and
                                    // their product is the strength added.
                                    Vector2 stats = controller.controllerGame.level1.GetUnitValue(battleBody.connectingModules[i].subSystemBuildings[h].type);
                                    leftTotalStrength += stats.X * stats.Y;
                                }
                                else
                                {
                                    rightPlayerTotalBar.objectColor = controller.controllerGame.level1.getPlayerData(battleBody.connectingModules[i].owner).color;
                                    rightPlayerArmyBar.objectColor = controller.controllerGame.level1.getPlayerData(battleBody.connectingModules[i].owner).color;
                                    Vector2 stats = controller.controllerGame.level1.GetUnitValue(battleBody.connectingModules[i].subSystemBuildings[h].type);
                                    rightTotalStrength += stats.X * stats.Y;
                                }
                            }
                        }
                    }

                    // Both sides are scaled against the larger total, so the stronger side's total
                    // bar is full height.
                    float maxStrength = leftTotalStrength;
                    if (rightTotalStrength > maxStrength)
                        maxStrength = rightTotalStrength;
                    // If both totals are zero, the bars keep their previous sizes.
                    if (maxStrength > 0)
                    {
                        // Heights are fractions of the graph, and the offset 1 - height anchors
                        // each bar at the bottom. For example, left 300 and right 600 give a left
                        // height of 0.5 at offset 0.5, and the right bar fills the graph; a left
                        // army of 150 gives 0.25.
                        leftPlayerTotalBar.percentDimensions.Y = (float)(leftTotalStrength / maxStrength);
                        leftPlayerTotalBar.percentOffset.Y = 1 - leftPlayerTotalBar.percentDimensions.Y;
                        leftPlayerTotalBar.posNeedsUpdate = true;

                        rightPlayerTotalBar.percentDimensions.Y = (float)(rightTotalStrength / maxStrength);
                        rightPlayerTotalBar.percentOffset.Y = 1 - rightPlayerTotalBar.percentDimensions.Y;
                        rightPlayerTotalBar.posNeedsUpdate = true;

                        leftPlayerArmyBar.percentDimensions.Y = (float)(leftArmyStrength / maxStrength);
                        leftPlayerArmyBar.percentOffset.Y = 1 - leftPlayerArmyBar.percentDimensions.Y;
                        leftPlayerArmyBar.posNeedsUpdate = true;

                        rightPlayerArmyBar.percentDimensions.Y = (float)(rightArmyStrength / maxStrength);
                        rightPlayerArmyBar.percentOffset.Y = 1 - rightPlayerArmyBar.percentDimensions.Y;
                        rightPlayerArmyBar.posNeedsUpdate = true;
                    }

                    //decide if the battle is open
                    if (battleBody != null && decisionPlayerList.Count <= 1 && battleBody.owner == "neutral")
                    {
                        // Runs only for a battle at a neutral body with at most one fleet owner.
                        // anyNonPlayers becomes true only if that owner is "player".
                        bool anyNonPlayers = false;
                        for (int i = 0; i < decisionPlayerList.Count; i++)
                        {
                            if (decisionPlayerList[i] == "player")
                                anyNonPlayers = true;
                        }

                        // When no fleet owner is listed, or the only one is not "player", the
                        // battle is closed through the controller and the menu is hidden.
                        if (!anyNonPlayers)
                        {
                            controller.Update("Game", "ZoomToBattle", 1); //close the battle and don't reopen
                            visible = false;
                        }
                    }
                }

            }
            else
            {
                // Clears the fleet lists each frame while hidden, so a reopened menu starts empty.
                ResetBattleMenu();
            }

            //check if battle should be on or off
            for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
            {
                // The auto-press applies only when the local "player" entry is an observer.
                if (controller.controllerGame.level1.players[i].factionName == "player" && controller.controllerGame.level1.players[i].factionType == "observer")
                {
                    if (visible && controller.controllerGame.skipBattleMenus)
                    {
                        // The countdown runs only while the menu is visible and skipBattleMenus is
                        // set. Hidden frames leave its value unchanged.
                        countdownTimer -= (float)(controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000.0);
                    }

                    if (visible && controller.controllerGame.skipBattleMenus && countdownTimer <= 0)
                    {
                        // Simulates a click by marking the button pressed and loading the
                        // controller's button fields before CheckScreenController handles them.
                        battleMenuButton.pressed = true;
                        controller.buttonPressed = true;
                        controller.buttonName = battleMenuButton.name;
                        controller.CheckScreenController();
                    }
                    // Resetting to 1 means another visible second must pass before the next
                    // automatic press.
                    if (countdownTimer <= 0)
                    {
                        countdownTimer = 1; //reset it if close ever gets canceled           
                    }
                }
            }
            // Runs after visibility and bar layout are decided, so the base pass sees this frame's
            // values.
            base.Update(mX, mY, mL, mR);
        }

        /// <summary>
        /// Empties both fleet lists, including their item lists, stored panels and scroll position.
        /// </summary>
        public void ResetBattleMenu()
        {
            leftPlayerFleetList.scrollItemList.Clear();
            leftPlayerFleetList.scrollPosition = 0;
            leftPlayerFleetList.storagePanel.interfaceObjects.Clear();
            rightPlayerFleetList.scrollItemList.Clear();
            rightPlayerFleetList.scrollPosition = 0;
            rightPlayerFleetList.storagePanel.interfaceObjects.Clear();
        }
    }
}
