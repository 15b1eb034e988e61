/*
 * Shows a countdown overlay for the nearest upcoming battle in the solar system on screen and,
 * once that battle is running, a header naming the battle and both sides. Init builds the widget
 * tree once. Update runs each frame: it picks the unfinished battle event with the lowest
 * countdown under 7, copies its timer into countdownTimer, and sets visibility, titles, colors and
 * arrow buttons from it. Draw turns that stored timer into the single digit shown, so Update must
 * run before Draw each frame.
 */
using System.IO.Compression;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceBattleCountdown : InterfaceUnitPanel
    {
        /// <summary>
        /// Side colors are fields, not locals, so they keep last frame's value: if a battle has no
        /// "player" entry or no enemy, the old color is blended again each frame and drifts toward
        /// (200, 200, 200).
        /// </summary>
        private Color tempPlayerColor = new Color(200, 200, 200);
        private Color tempEnemyColor = new Color(200, 200, 200);
        /// <summary>
        /// Holds the selected event's timer, and a negative value means the battle has started. The
        /// start value 10 is above the 7 that Draw can show, so no digit appears until Update
        /// copies in a real timer.
        /// </summary>
        public float countdownTimer = 10f;
        public InterfacePanel battleCountdownTitle = new InterfacePanel();
        public InterfacePanel leftPlayerTitle = new InterfacePanel();
        public InterfacePanel rightPlayerTitle = new InterfacePanel();
        public InterfacePanel countdownTextPanel = new InterfacePanel();
        public InterfacePanel battleCountdownBottom = new InterfacePanel();
        private InterfaceButton leftArrowUp = new InterfaceButton();
        private InterfaceButton leftArrowDown = new InterfaceButton();
        private InterfaceButton rightArrowUp = new InterfaceButton();
        private InterfaceButton rightArrowDown = new InterfaceButton();

        public override void Init(string currentInterfaceName, string currentName,
                         ContentManager content, GraphicsDeviceManager GraphicsDevice,
                         int Sw, int Sh,
                         double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename,
                         InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            battleCountdownBottom = new InterfacePanel();
            // Update shows or hides this full-width bar to match the battle menu state.
            battleCountdownBottom.Init("Game", "battleCountdownBottom", content, GraphicsDevice, Sw, Sh, 0.00, 1, 1, 0.148, "MM\\BattleMenuBottom", this, currentController);
            battleCountdownBottom.visible = true;
            this.interfaceObjects.Add(battleCountdownBottom);

            // Container for the title, the two side labels and the digit, which are positioned
            // relative to it. It is added to this panel only after all of them are attached.
            InterfacePanel battleCountdownPanel = new InterfacePanel();
            battleCountdownPanel.Init("Game", "battleCountdownTitle", content, GraphicsDevice, Sw, Sh, 0.075, 0.1325, 0.85, 0.735, "MM\\BlankPanel", this, currentController);
            battleCountdownPanel.visible = true;

            battleCountdownTitle = new InterfacePanel();
            battleCountdownTitle.Init("Game", "battleCountdownTitle", content, GraphicsDevice, Sw, Sh, 0.00, 0.025, 1, 0.5, "MM\\BlankPanel", battleCountdownPanel, currentController);
            battleCountdownTitle.visible = true;
            battleCountdownTitle.objectText = "Battle Countdown";
            battleCountdownTitle.hasText = true;
            battleCountdownTitle.textCentered = true;
            battleCountdownTitle.textCenteredVert = true;
            battleCountdownTitle.fontSize = 2f;
            battleCountdownTitle.textColor = new Color(200, 200, 200);
            battleCountdownPanel.interfaceObjects.Add(battleCountdownTitle);

            leftPlayerTitle = new InterfacePanel();
            // The side labels take the outer 30% on each side (offsets 0.00 and 0.70), leaving the
            // middle for the countdown digit.
            leftPlayerTitle.Init("Game", "leftPlayer", content, GraphicsDevice, Sw, Sh, 0.00, 0.500, 0.30, 0.4, "MM\\BlankPanel", battleCountdownPanel, currentController);
            leftPlayerTitle.visible = true;
            leftPlayerTitle.objectText = "Player Forces";
            leftPlayerTitle.hasText = true;
            leftPlayerTitle.textCentered = true;
            leftPlayerTitle.textCenteredVert = true;
            leftPlayerTitle.fontSize = 1.25f;
            leftPlayerTitle.textColor = new Color(200, 200, 200);
            battleCountdownPanel.interfaceObjects.Add(leftPlayerTitle);

            rightPlayerTitle = new InterfacePanel();
            rightPlayerTitle.Init("Game", "rightPlayer", content, GraphicsDevice, Sw, Sh, 0.70, 0.500, 0.30, 0.4, "MM\\BlankPanel", battleCountdownPanel, currentController);
            rightPlayerTitle.visible = true;
            rightPlayerTitle.objectText = "Enemy Forces";
            rightPlayerTitle.hasText = true;
            rightPlayerTitle.textCentered = true;
            rightPlayerTitle.textCenteredVert = true;
            rightPlayerTitle.fontSize = 1.25f;
            rightPlayerTitle.textColor = new Color(200, 200, 200);
            battleCountdownPanel.interfaceObjects.Add(rightPlayerTitle);

            countdownTextPanel = new InterfacePanel();
            countdownTextPanel.Init("Game", "battleCountdownTitle", content, GraphicsDevice, Sw, Sh, 0.375, 0.425, 0.25, 0.5, "MM\\BlankPanel", battleCountdownPanel, currentController);
            countdownTextPanel.visible = true;
            countdownTextPanel.objectText = "5";
            countdownTextPanel.hasText = true;
            countdownTextPanel.textCentered = true;
            countdownTextPanel.textCenteredVert = true;
            countdownTextPanel.fontType = 2;
            countdownTextPanel.fontSize = 2f;
            countdownTextPanel.textColor = new Color(200, 200, 200);
            battleCountdownPanel.interfaceObjects.Add(countdownTextPanel);

            this.interfaceObjects.Add(battleCountdownPanel);

            leftArrowUp = new InterfaceButton();
            // Each side has an up and a down arrow stacked at the same spot, and Update makes at
            // most one of each pair visible so they read as a single toggle. Up arrows carry the
            // name "hideBattleMenu" and down arrows carry "showBattleMenu".
            leftArrowUp.Init("Game", "hideBattleMenu", content, GraphicsDevice, Sw, Sh, 0.017, 0.487, 0.030, 0.344, "IB\\arrowsUpUp", this, controller);
            leftArrowUp.InitButton("IB\\arrowsUpDown", content);
            leftArrowUp.visible = true;
            this.interfaceObjects.Add(leftArrowUp);

            leftArrowDown = new InterfaceButton();
            leftArrowDown.Init("Game", "showBattleMenu", content, GraphicsDevice, Sw, Sh, 0.017, 0.487, 0.030, 0.344, "IB\\arrowsDownUp", this, controller);
            leftArrowDown.InitButton("IB\\arrowsDownDown", content);
            leftArrowDown.visible = true;
            this.interfaceObjects.Add(leftArrowDown);

            rightArrowUp = new InterfaceButton();
            rightArrowUp.Init("Game", "hideBattleMenu", content, GraphicsDevice, Sw, Sh, 0.953, 0.487, 0.030, 0.344, "IB\\arrowsUpUp", this, controller);
            rightArrowUp.InitButton("IB\\arrowsUpDown", content);
            rightArrowUp.visible = true;
            this.interfaceObjects.Add(rightArrowUp);

            rightArrowDown = new InterfaceButton();
            rightArrowDown.Init("Game", "showBattleMenu", content, GraphicsDevice, Sw, Sh, 0.953, 0.487, 0.030, 0.344, "IB\\arrowsDownUp", this, controller);
            rightArrowDown.InitButton("IB\\arrowsDownDown", content);
            rightArrowDown.visible = true;
            this.interfaceObjects.Add(rightArrowDown);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Only the solar system currently on screen is checked, and its list index comes from
            // FindSolarSystemWithIndex on visibleSystem.
            SolarSystem tempSolarSystem = controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)];

            if (tempSolarSystem.battleEvents.Count > 0)
            {
                int tempEventIndex = -1;
                // Serves as both a cutoff and the running minimum: an event is picked only if it
                // is unfinished and its timer is strictly below 7. Example: unfinished timers 9,
                // 4.5 and -2 pick the -2 event, and events that are all finished or all at 7 or
                // above pick none.
                float tempNearestTime = 7;

                for (int i = 0; i < tempSolarSystem.battleEvents.Count; i++)
                {
                    if (tempSolarSystem.battleEvents[i].battleFinished == false && tempSolarSystem.battleEvents[i].battleCountdownTimer < tempNearestTime)
                    {
                        tempNearestTime = tempSolarSystem.battleEvents[i].battleCountdownTimer;
                        tempEventIndex = i;
                    }
                }

                visible = false;
                if (tempEventIndex != -1)
                    visible = true;

                // When no event is picked, countdownTimer keeps its previous value, but the panel
                // is already hidden at that point.
                if (tempEventIndex != -1)
                    countdownTimer = tempSolarSystem.battleEvents[tempEventIndex].battleCountdownTimer;

                leftArrowUp.visible = false;
                leftArrowDown.visible = false;
                rightArrowUp.visible = false;
                rightArrowDown.visible = false;

                // A negative timer on the picked event means its countdown has ended, so this
                // branch shows the battle header instead of a number.
                if (countdownTimer < 0f && tempEventIndex != -1 && tempSolarSystem.currentBattle != null)
                {
                    // With the battle menu open, the up arrows show and the bottom bar hides. With
                    // the menu hidden, the down arrows and the bottom bar show.
                    if (controller.controllerGame.mainInterface.battleMenuHidden == false)
                    {
                        leftArrowUp.visible = true;
                        leftArrowDown.visible = false;
                        rightArrowUp.visible = true;
                        rightArrowDown.visible = false;
                        battleCountdownBottom.visible = false;
                    }
                    else
                    {
                        leftArrowUp.visible = false;
                        leftArrowDown.visible = true;
                        rightArrowUp.visible = false;
                        rightArrowDown.visible = true;
                        battleCountdownBottom.visible = true;
                    }

                    // A battle that is neither a marker nor tied to a celestial body keeps
                    // whatever title was set last.
                    if (tempSolarSystem.currentBattle.isBattleMarker == true)
                    {
                        battleCountdownTitle.objectText = "Fleet Battle";
                    }
                    else if (tempSolarSystem.currentBattle.celestialBody != null)
                    {
                        battleCountdownTitle.objectText = "Planetary Battle: " + tempSolarSystem.currentBattle.celestialBody.objectName;
                    }

                    // The last enemy in the list sets the enemy color. Sides whose relationship to
                    // "player" is not "enemies" leave it untouched.
                    for (int i = 0; i < tempSolarSystem.currentBattle.players.Count; i++)
                    {
                        if (tempSolarSystem.currentBattle.players[i] == "player")
                        {
                            tempPlayerColor = controller.controllerGame.level1.getPlayerData(tempSolarSystem.currentBattle.players[i]).color;
                        }
                        if (controller.controllerGame.level1.getPlayersRelationship("player", tempSolarSystem.currentBattle.players[i]) == "enemies")
                        {
                            tempEnemyColor = controller.controllerGame.level1.getPlayerData(tempSolarSystem.currentBattle.players[i]).color;
                        }
                    }

                    // Each channel is averaged with 200 using integer division, pulling the color
                    // toward light gray: red 255 becomes 227, and red 0 becomes 100.
                    int tempR = (tempPlayerColor.R + 200) / 2;
                    int tempG = (tempPlayerColor.G + 200) / 2;
                    int tempB = (tempPlayerColor.B + 200) / 2;

                    // Only the red channel decides whether the blend is applied. Red 199 or 200
                    // already equals its blended value, so such a color is left as is.
                    if (tempPlayerColor.R != tempR && tempPlayerColor.R != tempR && tempPlayerColor.R != tempR)
                    {
                        tempPlayerColor = new Color(tempR, tempG, tempB);
                    }

                    tempR = (tempEnemyColor.R + 200) / 2;
                    tempG = (tempEnemyColor.G + 200) / 2;
                    tempB = (tempEnemyColor.B + 200) / 2;

                    if (tempEnemyColor.R != tempR && tempEnemyColor.R != tempR && tempEnemyColor.R != tempR)
                    {
                        tempEnemyColor = new Color(tempR, tempG, tempB);
                    }

                    leftPlayerTitle.objectText = "Player Forces";
                    leftPlayerTitle.textColor = tempPlayerColor;

                    rightPlayerTitle.objectText = "Enemy Forces";
                    rightPlayerTitle.textColor = tempEnemyColor;
                }
                else
                {
                    // Before the battle starts, the header goes back to the generic title and the
                    // side labels are blanked with a single space.
                    battleCountdownTitle.objectText = "Battle Countdown";
                    leftPlayerTitle.objectText = " ";
                    rightPlayerTitle.objectText = " ";
                    battleCountdownBottom.visible = true;
                }
            }
            else
            {
                visible = false;
            }

            // This runs after the branch above has read the timer, so a negative value still shows
            // the battle header this frame. The reset to 7 then makes Draw show no digit, and the
            // next Update copies the event's timer in again.
            if (countdownTimer < 0f)
            {
                countdownTimer = 7f;
            }

            base.Update(mX, mY, mL, mR);
        }

        public override void Draw()
        {
            // The digit is hidden first, so a timer outside the range 0 to 7 shows nothing.
            countdownTextPanel.visible = false;
            for (int i = 0; i < 7; i++)
            {
                // Shows i + 1 when the timer lies strictly between i and i + 1, which rounds up:
                // 3.4 shows "4" and 0.2 shows "1". A whole number such as 3 matches no i, so the
                // digit blanks at each exact second.
                if (countdownTimer < i + 1 && (i + 1) - countdownTimer < 1f)
                {
                    countdownTextPanel.objectText = (i + 1).ToString();
                    countdownTextPanel.visible = true;
                }
            }
            base.Draw();
        }
    }
}
