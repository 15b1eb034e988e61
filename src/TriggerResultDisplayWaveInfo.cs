/*
 * Shows a wave-information window made of interface panels and keeps it current until it is closed
 * or its countdown runs out. Init builds a background panel holding a title, one lower panel (a
 * countdown, a harvested-amount readout or the message text), a close button and a full-screen
 * bordered panel, adding each to game.TriggerInterfaceObjects and storing the ids it needs. Update
 * finds those panels by id every frame, rewrites the lower panel's text, checks the button, passes
 * mouse input to the background panel and counts timeRemaining down. Draw shows the background
 * panel until the result is satisfied. The ids stay -1 until Init runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerResultDisplayWaveInfo : TriggerResult
    {
        public string titleString;
        public string messageString;
        public bool infiniteTime;
        public float time;
        public int decimalPoints;
        public bool typeText;
        public bool showTimer;
        public bool showOreHarvested;
        public bool showCreditsHarvested;
        /// <summary>
        /// Target shown after the slash in the harvested readout, as "harvested / maxAmount".
        /// </summary>
        public float maxAmount;
        public int currentEscapes = 10;
        public int maxEscapesAllowed = 10;
        public string buttonString = "Close";
        public float stringScale = 1.5f;
        public Color textColor = new Color(255, 255, 255, 255);
        /// <summary>
        /// Ids start at -1 and are filled in by Init; Update and Draw find the live panels only
        /// through these, so both need Init to have run.
        /// </summary>
        public int backgroundPanelID = -1;
        public int titlePanelID = -1;
        public int textPanelID = -1;
        public int timerPanelID = -1;
        public int skipButtonID = -1;
        public float scale = 1.0f;
        /// <summary>
        /// Countdown in seconds; Update subtracts elapsed time and ends the result once it reaches
        /// 0, unless infiniteTime is set.
        /// </summary>
        public float timeRemaining = 10.0f;
        /// <summary>
        /// Position and size are passed to the panel as screen fractions; 0.8365 + 0.1635 = 1.0, so
        /// by default the window's right edge meets the screen's right edge, and its height 0.675
        /// is multiplied by heightScale.
        /// </summary>
        public Vector2 screenPosition = new Vector2(0.8365f, 0f);
        public Vector2 messageDimensions = new Vector2(0.1635f, 0.675f);
        /// <summary>
        /// Characters revealed per second when typeText is set; at time 0.5 with speed 30,
        /// characters 0 to 15 are shown.
        /// </summary>
        public float typingSpeed = 30f;
        public int titleFontType = 2;
        public float titleFontSize = 1.25f;
        public int fontType = 2;// font to use for the text in this panel: Arial=0, TitleFont=1, DescriptionFont=2,CourierNew=3,MicrosoftSansSerif=4
        public float fontSize = 1.0f;// font scale
        public bool autoFormat = true;
        public float heightScale = 1.0f;

        /// <summary>
        /// Faction name whose harvest totals the readout shows.
        /// </summary>
        public string playerToShow = "player";

        public override void Init(Game1 game)
        {
            InterfacePanel backgroundPanel = new InterfacePanel();
            if (showTimer == true)
            {
                backgroundPanel.Init("", "", game.Content, game.graphics, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, screenPosition.X, screenPosition.Y, messageDimensions.X, messageDimensions.Y * heightScale, "MM\\MenuPanel2WideDark", null, game.mainInterface.interfaceController);
            }
            else
            {
                backgroundPanel.Init("", "", game.Content, game.graphics, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, screenPosition.X, screenPosition.Y, messageDimensions.X, messageDimensions.Y * heightScale, "MM\\MenuPanel2WideDark", null, game.mainInterface.interfaceController);
            }
            // Each panel takes the next free interface index as its id, and the id is saved so
            // later updates can find the panel again.
            backgroundPanel.id = game.FindNextNewInterfaceIndex();
            backgroundPanelID = backgroundPanel.id;
            game.TriggerInterfaceObjects.Add(backgroundPanel);

            InterfacePanel titlePanel = new InterfacePanel();
            // Child heights are divided by heightScale to offset the background height being
            // multiplied by it; with heightScale 2 the title height falls from 0.1 to 0.05.
            titlePanel.Init("", "text", game.Content, game.graphics, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, 0.0175, 0.025, 0.965, 0.1/heightScale, "MM\\BlankExtraWideButtonUp", backgroundPanel, game.mainInterface.interfaceController);
            titlePanel.hasText = true;
            titlePanel.objectText = titleString;
            titlePanel.fontType = titleFontType;
            titlePanel.fontSize = titleFontSize;
            titlePanel.textCentered = true;
            titlePanel.textCenteredVert = true;
            titlePanel.textColor = new Color(237, 217, 127, 255);
            titlePanel.id = game.FindNextNewInterfaceIndex();
            titlePanelID = titlePanel.id;
            game.TriggerInterfaceObjects.Add(titlePanel);
            backgroundPanel.interfaceObjects.Add(titlePanel);

            // Only one lower panel is made: the timer panel when showTimer is set, else a harvest
            // readout when either harvest flag is set, else a plain text panel; the first two both
            // store their id in timerPanelID.
            if (showTimer == true)
            {
                InterfacePanel timerPanel = new InterfacePanel();
                timerPanel.usesBorders = true;
                timerPanel.borderPercentOfSW = 0.005f;
                timerPanel.borderFolder = "B1";
                // The panel starts at 0.975 - 0.1/heightScale and its height runs to 1.0; at
                // heightScale 1 that is y 0.875 with height 0.125.
                timerPanel.Init("", "text", game.Content, game.graphics, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, 0.02, 0.975 - 0.1/heightScale, 0.96, 1 - ((0.975 - 0.1/heightScale)), "MM\\MenuPanel3WideDark", backgroundPanel, game.mainInterface.interfaceController);
                timerPanel.objectText = messageString;
                timerPanel.textColor = textColor;
                timerPanel.fontType = fontType;
                timerPanel.fontSize = fontSize;
                timerPanel.autoFormat = autoFormat;
                timerPanel.id = game.FindNextNewInterfaceIndex();
                timerPanelID = timerPanel.id;
                game.TriggerInterfaceObjects.Add(timerPanel);
                backgroundPanel.interfaceObjects.Add(timerPanel);
            }
            else if (showCreditsHarvested == true || showOreHarvested == true)
            {
                InterfacePanel timerPanel = new InterfacePanel();
                timerPanel.usesBorders = true;
                timerPanel.borderPercentOfSW = 0.005f;
                timerPanel.borderFolder = "B1";
                timerPanel.Init("", "text", game.Content, game.graphics, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, 0.02, 0.975 - 0.1 / heightScale, 0.96, 1 - ((0.975 - 0.1 / heightScale)), "MM\\MenuPanel3WideDark", backgroundPanel, game.mainInterface.interfaceController);
                timerPanel.objectText = messageString;
                timerPanel.textColor = textColor;
                timerPanel.fontType = fontType;
                timerPanel.fontSize = fontSize;
                timerPanel.autoFormat = autoFormat;
                timerPanel.id = game.FindNextNewInterfaceIndex();
                timerPanelID = timerPanel.id;
                game.TriggerInterfaceObjects.Add(timerPanel);
                backgroundPanel.interfaceObjects.Add(timerPanel);
            }
            else
            {
                InterfacePanel textPanel = new InterfacePanel();
                textPanel.usesBorders = true;
                textPanel.borderPercentOfSW = 0.005f;
                textPanel.borderFolder = "B1";
                // The text panel sits just below the title, at 0.035 + 0.1/heightScale (0.135 at
                // heightScale 1), and takes the same height as the timer panel, 0.125 at
                // heightScale 1.
                textPanel.Init("", "text", game.Content, game.graphics, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, 0.02, 0.035 + 0.1 / heightScale, 0.96, 1 - ((0.975 - 0.1 / heightScale)), "MM\\MenuPanel3WideDark", backgroundPanel, game.mainInterface.interfaceController);
                textPanel.objectText = messageString;
                textPanel.textColor = textColor;
                textPanel.fontType = fontType;
                textPanel.fontSize = fontSize;
                textPanel.autoFormat = autoFormat;
                textPanel.id = game.FindNextNewInterfaceIndex();
                textPanelID = textPanel.id;
                game.TriggerInterfaceObjects.Add(textPanel);
                backgroundPanel.interfaceObjects.Add(textPanel);
            }

            // The button's id goes into skipButtonID; Update treats its release as closing the
            // window.
            InterfaceButton closeButton = new InterfaceButton();
            closeButton.Init("", "text", game.Content, game.graphics, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, 0.725, 0.975 - (0.1/heightScale), 0.25, 0.1/heightScale, "MM\\BlankWideButtonUp", backgroundPanel, game.mainInterface.interfaceController);
            closeButton.InitButton("MM\\BlankWideButtonDown", game.Content);
            closeButton.hasText = true;
            closeButton.objectText = buttonString;
            closeButton.fontType = fontType;
            closeButton.fontSize = 1.25f;
            closeButton.textCentered = true;
            closeButton.textCenteredVert = true;
            closeButton.id = game.FindNextNewInterfaceIndex();
            skipButtonID = closeButton.id;
            game.TriggerInterfaceObjects.Add(closeButton);
            backgroundPanel.interfaceObjects.Add(closeButton);

            InterfacePanel fullScreenPanel = new InterfacePanel();
            fullScreenPanel.usesBorders = true;
            fullScreenPanel.borderPercentOfSW = 0.01f;
            fullScreenPanel.borderFolder = "B2";
            // This panel spans 0 to 1 in both directions with the thicker B2 border and is given
            // no id here, so Update and Draw never look it up.
            fullScreenPanel.Init("", "", game.Content, game.graphics, game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", backgroundPanel, game.mainInterface.interfaceController);
            game.TriggerInterfaceObjects.Add(fullScreenPanel);
            backgroundPanel.interfaceObjects.Add(fullScreenPanel);

            type = "displayWaveInfo";



            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            // timerPanelID serves both the timer and the harvest readout, so this one lookup
            // covers both branches.
            int index = game.FindInterfaceWithIndex(timerPanelID);
            if (showTimer == true)
            {
                if (index != -1)
                {
                    game.TriggerInterfaceObjects[index].hasText = true;
                    game.TriggerInterfaceObjects[index].textCentered = true;
                    game.TriggerInterfaceObjects[index].textCenteredVert = true;
                    // typeMult is 10 to the power decimalPoints, so 2 gives 100.
                    float typeMult = 1.0f;
                    for (int i = 0; i < decimalPoints; i++)
                    {
                        typeMult *= 10;
                    }
                    // Truncates, not rounds, to decimalPoints places: 75.37 with one place becomes
                    // 75.3.
                    float timeRoundOff = (int)(timeRemaining * typeMult) / (typeMult);

                    int minutes = 0;
                    string secondMod = "";
                    // Splits off whole minutes; 75.3 becomes 1 minute and 15.3 seconds.
                    while (timeRoundOff >= 60)
                    {
                        timeRoundOff -= 60;
                        minutes++;
                    }
                    // Seconds below 10 get a leading zero, so 5.2 shows as 05.2.
                    if (timeRoundOff < 10)
                    {
                        secondMod = "0";
                    }

                    // Truncates again to the chosen places after the minute subtraction.
                    timeRoundOff = (int)(timeRoundOff * typeMult) / (typeMult);
                    game.TriggerInterfaceObjects[index].objectText = minutes.ToString() + ":" + secondMod + timeRoundOff.ToString();
                    // length is how many characters the seconds text falls short of two digits, a
                    // dot and decimalPoints digits. With one place, 15.0 prints as "15", length 2
                    // equals decimalPoints + 1, so ".0" is appended; with two places the text
                    // "15.3" gives length 1, and one "0" makes 15.30.
                    int length = 3 + decimalPoints - (secondMod + timeRoundOff.ToString()).Length;
                    // With decimalPoints 0 no padding is added, so 75.9 shows as 1:15.
                    if (length > 0 && decimalPoints != 0)
                    {
                        if (length == decimalPoints + 1)
                        {
                            game.TriggerInterfaceObjects[index].objectText += ".";
                            for (int i = 0; i < decimalPoints; i++)
                            {
                                game.TriggerInterfaceObjects[index].objectText += "0";
                            }

                        }
                        else
                        {
                            for (int i = 0; i < length; i++)
                            {
                                game.TriggerInterfaceObjects[index].objectText += "0";
                            }
                        }
                    }
                }
            }
            else if (showCreditsHarvested == true || showOreHarvested == true)
            {
                if (index != -1)
                {
                    game.TriggerInterfaceObjects[index].hasText = true;
                    game.TriggerInterfaceObjects[index].textCentered = true;
                    game.TriggerInterfaceObjects[index].textCenteredVert = true;
                    // Every player whose factionName matches playerToShow is checked; if both
                    // harvest flags are set, the credits text overwrites the ore text.
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == playerToShow)
                        {
                            if (showOreHarvested == true)
                            {
                                game.TriggerInterfaceObjects[index].objectText = game.level1.players[i].totalOreHarvested.ToString() + " / " + maxAmount.ToString();
                            }
                            if (showCreditsHarvested == true)
                            {
                                game.TriggerInterfaceObjects[index].objectText = game.level1.players[i].totalCreditsHarvested.ToString() + " / " + maxAmount.ToString();
                            }
                        }
                    }
                }
            }
            else
            {
                // The plain text panel keeps the text Init gave it; only its centring flags are
                // set each frame.
                index = game.FindInterfaceWithIndex(textPanelID);
                if (index != -1)
                {
                    game.TriggerInterfaceObjects[index].hasText = true;
                    game.TriggerInterfaceObjects[index].textCentered = true;
                    game.TriggerInterfaceObjects[index].textCenteredVert = true;
                }
            }
            index = game.FindInterfaceWithIndex(skipButtonID);
            if (index != -1)
            {
                InterfaceButton tempButton = (InterfaceButton)game.TriggerInterfaceObjects[index];
                // With the default button text "Close" the button is disabled and hidden on every
                // update; any other buttonString leaves it as Init set it up.
                if (tempButton.objectText == "Close")
                {
                    tempButton.buttonDisabled = true;
                    tempButton.visible = false;
                }
                if (tempButton != null)
                {
                    MouseState ms = Mouse.GetState();
                    bool mouseLDown = ms.LeftButton == ButtonState.Pressed;
                    // The window closes when the button is marked pressed while the left mouse
                    // button is already up, so the action happens on release.
                    if (tempButton.pressed == true && mouseLDown == false)
                    {
                        state = "satisfied";
                        finished = true;
                    }
                }
            }
            index = game.FindInterfaceWithIndex(backgroundPanelID);
            if (index != -1)
            {
                if (game.TriggerInterfaceObjects[index] != null)
                {
                    // Mouse input reaches the background panel only while the result is not yet
                    // satisfied.
                    if (state != "satisfied")
                    {
                        MouseState ms = Mouse.GetState();
                        bool mouseLDown = ms.LeftButton == ButtonState.Pressed;
                        bool mouseRDown = ms.RightButton == ButtonState.Pressed;
                        game.TriggerInterfaceObjects[index].Update(game.mousePosition.X, game.mousePosition.Y, mouseLDown, mouseRDown);
                    }
                }
            }
            // time feeds the typing reveal in Draw and, like the countdown, advances only when
            // infiniteTime is false.
            if (infiniteTime == false)
            {
                time += (float)(game.time.ElapsedGameTime.TotalMilliseconds) / 1000.0f;
                // stringScale scales with viewport width against 1920; at 1280 wide and scale 1 it
                // is 1280/1920 × 0.75 = 0.5.
                stringScale = (((float)game.GraphicsDevice.Viewport.Width / 1920.0f) * 0.75f) * scale;
                // A countdown that goes below zero is set to exactly 0 on the following update, so
                // the finish check below fires one frame after the crossing; 0.01 left with a 16
                // ms frame gives -0.006, then 0.
                if (timeRemaining > 0)
                {
                    timeRemaining -= (float)(game.time.ElapsedGameTime.TotalMilliseconds) / 1000.0f;
                }
                else
                {
                    timeRemaining = 0;
                }
            }
            if(timeRemaining == 0 && infiniteTime == false)
            {
                state = "satisfied";
                finished = true;
            }
            base.Update(game);
        }
        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            if (state != "satisfied")
            {
                // When typeText is set, tempString collects only the characters already revealed
                // by time × typingSpeed; otherwise it is the whole message.
                string tempString = "";
                if (typeText == true)
                {
                    for (int i = 0; i < messageString.Length; i++)
                    {

                        if ((time * typingSpeed) >= i)
                        {
                            tempString += messageString[i];
                        }
                    }
                }
                else
                {
                    tempString = messageString;
                }

                // Only the background panel is drawn directly, looked up by its stored id.
                int index = game.FindInterfaceWithIndex(backgroundPanelID);
                if (index != -1)
                {
                    if (game.TriggerInterfaceObjects[index] != null)
                    {
                        if (state != "satisfied")
                        {
                            game.TriggerInterfaceObjects[index].Draw();
                        }
                    }
                }
            }
            // base.Draw runs every frame, satisfied or not.
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }

}
