/*
 * Builds a victory panel from three child widgets and decides on each update whether it shows,
 * based on the solar systems' current battles. Init sets up the base panel, then creates two text
 * panels and a "Continue" button parented to it and adds them to interfaceObjects. Update scans
 * the systems for a finished battle won by a side allied to "player". When the player faction is
 * an observer and battle menus are skipped, a one-second countdown then resets the camera,
 * switches to system 1, clears the battles and hides the panel. Draw only defers to the base
 * class.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class InterfaceVictoryPanel : InterfaceUnitPanel
    {

        /// <summary>
        /// Created with the panel, so the field is not null when first read.
        /// </summary>
        public BattleEvent battleEvent = new BattleEvent();

        /// <summary>
        /// Seconds left before an observer's victory screen dismisses itself; it counts down only
        /// while the panel is visible with skipBattleMenus on, and goes back to 1.0 once it reaches
        /// zero.
        /// </summary>
        public float countdownTimer = 1.0f;

        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, 
            int Sw, int Sh,
            double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH,
            string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The base panel is initialised first because each child below is given this panel as
            // its parent.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh,
            percentOffsetW, percentOffsetH, percentSizeW, percentSizeH,
            filename, currentParent, currentController);

            // Centre text panel: it starts 18.5% down, fills 63% of the height and uses font type
            // 5 at three quarters of its default size.
            InterfacePanel textPanel = new InterfacePanel();
            textPanel.Init("Game", "textPanel", content, GraphicsDevice, Sw, Sh, 0.0125, 0.185, 0.975, 0.63, "MM\\MenuPanel3", this, currentController);
            textPanel.visible = true;
            textPanel.hasText = true;
            textPanel.fontType = 5;
            textPanel.fontSize *= 0.75f;
            textPanel.textCentered = true;
            textPanel.textCenteredVert = true;
            textPanel.objectText = "You are victorious.";
            textPanel.textColor = new Color(237, 217, 127, 255);
            interfaceObjects.Add(textPanel);

            // Second text panel covering nearly the whole panel, 3.5% to 96.5% vertically, with
            // empty text and font type 2 at its default size.
            InterfacePanel textPanel3 = new InterfacePanel();
            textPanel3.Init("Game", "textPanel", content, GraphicsDevice, Sw, Sh, 0.0125, 0.035, 0.975, 0.93, "MM\\MenuPanel3", this, currentController);
            textPanel3.visible = true;
            textPanel3.hasText = true;
            textPanel3.fontType = 2;
            textPanel3.fontSize *= 1.0f;
            textPanel3.textCentered = true;
            textPanel3.textCenteredVert = true;
            textPanel3.objectText = "";
            textPanel3.textColor = new Color(237, 217, 127, 255);
            interfaceObjects.Add(textPanel3);

            // Button in the lower-right corner, spanning 81% to 96% of width and height;
            // InitButton is called after Init with a second texture path.
            InterfaceButton escapeButton = new InterfaceButton();
            escapeButton.Init("Game", "backToSolar", content, GraphicsDevice, Sw, Sh, 0.81, 0.81, 0.175, 0.15, "MM\\BlankWideButtonUp", this, currentController);
            escapeButton.InitButton("MM\\BlankWideButtonDown", content);
            escapeButton.visible = true;
            escapeButton.hasText = true;
            escapeButton.fontSize *= 1.25f;
            escapeButton.textCentered = true;
            escapeButton.textCenteredVert = true;
            escapeButton.objectText = "Continue";
            interfaceObjects.Add(escapeButton);
        }

        /// <summary>
        /// Visibility is recomputed from battle state on every call, so any value set elsewhere is
        /// replaced before the base update runs.
        /// </summary>
        public override void Update(double mX, double mY, Boolean mL, Boolean mR)
        {
            // Set to true if any system holds a battle; with no battle anywhere the panel is
            // hidden.
            Boolean unitsAlive = false;
            for (int i = 0; i < controller.controllerGame.level1.solarSystems.Count; i++)
            {
                if (controller.controllerGame.level1.solarSystems[i].currentBattle != null)
                {
                    unitsAlive = true;
                    // Each system with a battle overwrites visible, so when several have battles
                    // the last one in the list decides. The panel shows only if that battle has
                    // finished and its winner's relationship to "player" is "allies".
                    if (controller.controllerGame.level1.solarSystems[i].currentBattle.battleFinished && controller.controllerGame.level1.getPlayersRelationship(controller.controllerGame.level1.solarSystems[i].currentBattle.battleWinner, "player") == "allies")
                    {
                        this.visible = true;
                    }
                    else
                    {
                        this.visible = false;
                    }
                }
            }
            if (!unitsAlive)
            {
                this.visible = false;
            }
            // The auto-dismiss below runs only for a player entry named "player" whose factionType
            // is "observer".
            for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
            {
                if (controller.controllerGame.level1.players[i].factionName == "player" && controller.controllerGame.level1.players[i].factionType == "observer")
                {
                    if (this.visible && controller.controllerGame.skipBattleMenus == true)
                    {
                        // Elapsed milliseconds divided by 1000 gives seconds. At 60 frames per
                        // second about 0.0167 is taken per frame, so the timer runs out after
                        // roughly 60 frames.
                        this.countdownTimer -= (float)((controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds) / 1000.0f);
                    }
                    if (this.visible && controller.controllerGame.skipBattleMenus == true && countdownTimer <= 0)
                    {
                        Vector3 pointPos = new Vector3(0.0f, 0.0f, 0.0f);
                        // Takes the camera target from the system currently shown: the position of
                        // its first battle event's marker or celestial body, whichever that event
                        // uses. If no system matches or the reference is null, the point stays at
                        // the origin.
                        for (int j = 0; j < controller.controllerGame.level1.solarSystems.Count; j++)
                        {
                            if (controller.controllerGame.level1.visibleSystem == controller.controllerGame.level1.solarSystems[j].systemID && controller.controllerGame.level1.solarSystems[j].associatedBattleEvents.Count > 0)
                            {
                                if (controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].isBattleMarker)
                                {
                                    if (controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].battleMarker != null)
                                    {
                                        pointPos = controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].battleMarker.position;
                                    }
                                }
                                else
                                {
                                    if (controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].celestialBody != null)
                                    {
                                        pointPos = controller.controllerGame.level1.solarSystems[j].associatedBattleEvents[0].celestialBody.position;
                                    }
                                }
                            }
                        }
                        // Unpauses the game and points the camera at the found point with zoom
                        // vector (0, 200000, -200000) and zero rotation, then switches the view to
                        // system 1 and hides the battle menu.
                        controller.controllerGame.MainPaused = false;
                        controller.controllerGame.systemNotPaused = 1;
                        controller.resetSystemChanger = true;
                        controller.controllerGame.lookAtPoint = pointPos;
                        controller.controllerGame.cameraZoom = new Vector3(0.0f, 200000.0f, -200000.0f);
                        controller.controllerGame.cameraRotation = Vector3.Zero;
                        controller.controllerGame.level1.visibleSystem = 1;
                        controller.controllerGame.mainInterface.battleMenu.visible = false;
                        // With currentBattle cleared on every solar system, the scan at the top of
                        // the next update finds no battle and keeps the panel hidden.
                        for (int j = 0; j < controller.controllerGame.level1.solarSystems.Count; j++)
                        {
                            if (controller.controllerGame.level1.solarSystems[j].isSolarSystem)
                            {
                                controller.controllerGame.level1.solarSystems[j].currentBattle = null;
                            }
                        }
                        this.visible = false;
                    }
                    // Rearms the timer once it has run out, so a later victory again waits a full
                    // second.
                    if (this.countdownTimer <= 0)
                    {
                        this.countdownTimer = 1.0f;
                    }
                }
            }
            // The base update runs after visibility is settled, with the same mouse position and
            // button states.
            base.Update(mX, mY, mL, mR);
        }


        public override void Draw()
        {
            base.Draw();
        }
    }
}
