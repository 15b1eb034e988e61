/*
 * Shows a result panel when a battle in any solar system has ended with a winner not allied with
 * the local player. If the local player took part, it shows a defeat message; otherwise it shows a
 * "player N has won" line with the winner's color. Init builds the text panels and a Continue
 * button once, and Update re-evaluates visibility and text every frame from each system's
 * currentBattle. When the local player is an observer and skipBattleMenus is set, Update counts
 * down about a second of shown time and then closes the panel itself, unpausing the game, moving
 * the camera to the battle and clearing currentBattle on systems flagged isSolarSystem.
 */
using System.IO.Compression;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceDefeatPanel : InterfaceUnitPanel
    {
        public BattleEvent battleEvent = new BattleEvent();
        /// <summary>
        /// Seconds of display left before an observer's automatic close. It is refilled to 1 only
        /// after reaching zero, so time counted while the panel was shown and then hidden carries
        /// over to the next showing.
        /// </summary>
        public float countdownTimer = 1f;
        private InterfacePanel defeatMessage = new InterfacePanel();
        private InterfacePanel winningPlayer = new InterfacePanel();

        public override void Init(string currentInterfaceName, string currentName,
                                  ContentManager content, GraphicsDeviceManager GraphicsDevice,
                                  int Sw, int Sh,
                                  double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename,
                                  InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            InterfacePanel titlePanel = new InterfacePanel();
            titlePanel.Init("Game", "textPanel", content, GraphicsDevice, Sw, Sh, 0.0125, 0.185, 0.975, 0.63, "MM\\MenuPanel3", this, currentController);
            titlePanel.visible = true;
            this.interfaceObjects.Add(titlePanel);

            defeatMessage = new InterfacePanel();
            // Both text panels sit inside titlePanel's area but are added to this panel's child
            // list, not to titlePanel's.
            defeatMessage.Init("Game", "textPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", titlePanel, currentController);
            defeatMessage.visible = true;
            defeatMessage.hasText = true;
            defeatMessage.fontType = 5;
            defeatMessage.fontSize *= 0.75f;
            defeatMessage.textCentered = true;
            defeatMessage.textCenteredVert = true;
            defeatMessage.objectText = "You have been defeated.";
            defeatMessage.textColor = new Color(237, 217, 127, 255);
            this.interfaceObjects.Add(defeatMessage);

            winningPlayer = new InterfacePanel();
            // Covers the same strip as defeatMessage, starting 0.17 across and left-aligned. When
            // another side wins, defeatMessage holds leading spaces before "has won" and this
            // panel holds the "player N" text.
            winningPlayer.Init("Game", "textPanel", content, GraphicsDevice, Sw, Sh, 0.17, 0, 0.83, 1, "MM\\BlankPanel", titlePanel, currentController);
            winningPlayer.visible = true;
            winningPlayer.hasText = true;
            winningPlayer.fontType = 5;
            winningPlayer.fontSize *= 0.75f;
            winningPlayer.textCentered = false;
            winningPlayer.textCenteredVert = true;
            winningPlayer.objectText = "";
            winningPlayer.textColor = new Color(237, 217, 127, 255);
            this.interfaceObjects.Add(winningPlayer);

            InterfacePanel writingPanel = new InterfacePanel();
            // Large background panel with empty text, and nothing in this class writes to it after
            // Init.
            writingPanel.Init("Game", "textPanel", content, GraphicsDevice, Sw, Sh, 0.0125, 0.035, 0.975, 0.93, "MM\\MenuPanel3", this, currentController);
            writingPanel.visible = true;
            writingPanel.hasText = true;
            writingPanel.fontType = 2;
            writingPanel.fontSize *= 1f;
            writingPanel.textCentered = true;
            writingPanel.textCenteredVert = true;
            writingPanel.objectText = "";
            writingPanel.textColor = new Color(237, 217, 127, 255);
            this.interfaceObjects.Add(writingPanel);

            InterfaceButton backToSolarButton = new InterfaceButton();
            // Continue button in the lower right corner. Nothing in this class reacts to its
            // clicks; only its look is set here.
            backToSolarButton.Init("Game", "backToSolar", content, GraphicsDevice, Sw, Sh, 0.81, 0.81, 0.175, 0.15, "MM\\BlankWideButtonUp", this, currentController);
            backToSolarButton.InitButton("MM\\BlankWideButtonDown", content);
            backToSolarButton.visible = true;
            backToSolarButton.hasText = true;
            backToSolarButton.fontSize *= 1.25f;
            backToSolarButton.textCentered = true;
            backToSolarButton.textCenteredVert = true;
            backToSolarButton.objectText = "Continue";
            this.interfaceObjects.Add(backToSolarButton);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Stays false only when no solar system has a current battle, and in that case the
            // panel is hidden below.
            bool tempBattleFound = false;

            for (int i = 0; i < controller.controllerGame.level1.solarSystems.Count; i++)
            {
                if (controller.controllerGame.level1.solarSystems[i].currentBattle != null)
                {
                    tempBattleFound = true;
                    // Each system with a battle overwrites visible, so the last such system in the
                    // list decides. A finished battle won by a side not listed as "allies" of
                    // "player" shows the panel, and anything else hides it.
                    if (controller.controllerGame.level1.solarSystems[i].currentBattle.battleFinished == true && 
                        controller.controllerGame.level1.getPlayersRelationship(controller.controllerGame.level1.solarSystems[i].currentBattle.battleWinner, "player") != "allies")
                    {
                        this.visible = true;

                        bool tempIsInBattle = false;

                        //look to see if local player is involved in this battle
                        for (int j = 0; j < controller.controllerGame.level1.solarSystems[i].currentBattle.players.Count; j++)
                        {
                            if (controller.controllerGame.level1.solarSystems[i].currentBattle.players[j] == "player")
                            {
                                tempIsInBattle = true;
                            }
                        }

                        // If the local player took part, the result is shown as its defeat.
                        // Otherwise the panel reports who won a battle between other sides.
                        if (tempIsInBattle == true)
                        {
                            defeatMessage.objectText = "You have been defeated.";
                            winningPlayer.objectText = "";
                        }
                        else
                        {
                            defeatMessage.objectText = "            has won";

                            int tempPlayerNum = 0;

                            // tempPlayerNum counts the non-neutral, non-observer factions seen so
                            // far, including the current one, so the winner's label is its
                            // position among them. Example: factions neutral, an observer, A and
                            // B, with B winning, give "player 2".
                            for (int j = 0; j < controller.controllerGame.level1.players.Count; j++)
                            {
                                if (controller.controllerGame.level1.players[j].factionName != "neutral" && controller.controllerGame.level1.players[j].factionType != "observer")
                                    tempPlayerNum++;

                                if (controller.controllerGame.level1.players[j].factionName == controller.controllerGame.level1.solarSystems[i].currentBattle.battleWinner)
                                {
                                    winningPlayer.objectText = "player " + tempPlayerNum;
                                    // Each channel is averaged with 255 to lighten the faction
                                    // color: red 0 becomes 127, and red 200 becomes 227.
                                    winningPlayer.textColor = new Color((int)((255 + controller.controllerGame.level1.players[j].color.R) * 0.5), (int)((255 + controller.controllerGame.level1.players[j].color.G) * 0.5), (int)((255 + controller.controllerGame.level1.players[j].color.B) * 0.5), 255);
                                }
                            }
                        }
                    }
                    else
                        this.visible = false;
                }
            }
            if (tempBattleFound == false)
                this.visible = false;

            // The automatic close applies only while the "player" faction is an observer, and each
            // matching entry in the players list runs this block.
            for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
            {
                if (controller.controllerGame.level1.players[i].factionName == "player" && controller.controllerGame.level1.players[i].factionType == "observer")
                {
                    if (visible == true && controller.controllerGame.skipBattleMenus == true)
                    {
                        // Subtracts the frame's elapsed game time in seconds, so the close comes
                        // after roughly one second on screen.
                        countdownTimer -= (float)(controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000.0);
                    }

                    if (visible == true && controller.controllerGame.skipBattleMenus == true && countdownTimer <= 0f)
                    {
                        Vector3 tempPosition = new Vector3(0, 0, 0);

                        // Finds the visible system and takes the position of its first associated
                        // battle event: the marker for a fleet battle, otherwise the celestial
                        // body. With no such event, marker or body, the camera targets the origin.
                        for (int j = 0; j < controller.controllerGame.level1.solarSystems.Count; j++)
                        {
                            if (controller.controllerGame.level1.visibleSystem == controller.controllerGame.level1.solarSystems[j].systemID)
                            {
                                if (controller.controllerGame.level1.solarSystems[j].associatedBattleEvents.Count > 0)
                                {
                                    //if we're a fleet battle
                                    if (controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].isBattleMarker == true)
                                    {
                                        if (controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].battleMarker != null)
                                            tempPosition = controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].battleMarker.position;
                                    }
                                    else if (controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].celestialBody != null)
                                    {
                                        tempPosition = controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].celestialBody.position;
                                    }
                                }
                            }
                        }

                        // Unpauses the game and flags the controller to reset its system changer
                        // before the view switches.
                        controller.controllerGame.MainPaused = false;
                        controller.controllerGame.systemNotPaused = 1;
                        controller.resetSystemChanger = true;

                        controller.controllerGame.lookAtPoint = tempPosition;
                        controller.controllerGame.cameraZoom = new Vector3(0f, 200000f, -200000f); //return back to a galactic view on close
                        controller.controllerGame.cameraRotation = Vector3.Zero;

                        // Switches the visible system to 1 and hides the battle menu. It then
                        // clears currentBattle on entries flagged isSolarSystem, so those systems
                        // no longer make this panel show.
                        controller.controllerGame.level1.visibleSystem = 1;
                        controller.controllerGame.mainInterface.battleMenu.visible = false;

                        for (int j = 0; j < controller.controllerGame.level1.solarSystems.Count; j++)
                        {
                            if (controller.controllerGame.level1.solarSystems[j].isSolarSystem == true)
                            {
                                controller.controllerGame.level1.solarSystems[j].currentBattle = null;
                            }
                        }

                        this.visible = false;
                    }

                    // Refills the timer after a close, so the next showing again waits about one
                    // second.
                    if (countdownTimer <= 0f)
                    {
                        countdownTimer = 1f;
                    }
                }
            }

            base.Update(mX, mY, mL, mR);
        }

        public override void Draw()
        {
            base.Draw();
        }
    }
}
