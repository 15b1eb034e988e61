/*
 * Shows a timed message box built from interface objects. Init creates a background panel holding
 * a text area (scrolling or plain), a title bar and a bottom button, registers each one in
 * game.TriggerInterfaceObjects and keeps their ids, which stay -1 until Init runs. Each frame,
 * Update looks the objects up by id, finishes the result when the button is released or the
 * countdown runs out, and passes mouse input to the background panel while the result is
 * unfinished. Draw rebuilds the visible message, optionally revealed one character at a time, and
 * draws the background panel until the result is satisfied. ResetResult restores the countdown
 * captured on the first Update and restarts the typing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class TriggerResultDisplayMessagePanel : TriggerResult
    {
        /// <summary>
        /// Label for the bottom button. Update disables and hides a button whose text is exactly
        /// "Close", so with this default label the panel ends through the countdown rather than a
        /// click.
        /// </summary>
        public string buttonString = "Close";
        public string titleString;
        public string messageString;
        public string imageString;
        public float stringScale = 1.5f;
        public Color textColor = new Color(255, 255, 255, 255);
        /// <summary>
        /// Interface ids come from game.FindNextNewInterfaceIndex in Init and stay -1 until then.
        /// Update and Draw find the objects by these ids every frame.
        /// </summary>
        public int backgroundPanelID = -1;
        public int titlePanelID = -1;
        public int textPanelID = -1;
        public int skipButtonID = -1;
        public float scale = 1;
        /// <summary>
        /// Countdown in seconds. Update lowers it by the frame time unless infiniteTime is set, and
        /// finishes the result once it reaches zero.
        /// </summary>
        public float timeRemaining = 10;
        /// <summary>
        /// Copy of the configured countdown, taken on the first Update and restored by ResetResult.
        /// </summary>
        private float baseTimeRemaining = 10;
        private bool hasSetBaseTimeRemaining;
        public bool infiniteTime;
        /// <summary>
        /// Seconds since start or the last reset. It drives the typing reveal in Draw.
        /// </summary>
        public float time;
        public Vector2 screenPosition = Vector2.Zero;
        /// <summary>
        /// Characters revealed per second when typeText is set.
        /// </summary>
        public float typingSpeed = 30;
        public int titleFontType = 2;
        public int buttonFontType = 2;
        public int fontType = 2;
        public float fontSize = 1;
        public bool autoFormat = true;
        public bool typeText;
        /// <summary>
        /// When set, Init takes the background size from customDimensions instead of the scaled
        /// default size.
        /// </summary>
        public bool hasCustomDimensions;
        public float widthScale = 1;
        public float heightScale = 1;
        public float titleScale = 1;
        public float buttonScale = 1;
        /// <summary>
        /// Margins are fractions of the background panel's height. topMargin and bottomMargin set
        /// the title bar and button heights: each is divided by heightScale, then multiplied by
        /// titleScale or buttonScale. topMargin2 and bottomMargin2 are the extra gaps above and
        /// below the text area.
        /// </summary>
        public float bottomMargin = 0.1f;
        public float topMargin = 0.1f;
        public float topMargin2 = 0.035f;
        public float bottomMargin2 = 0.07f;
        public float titleFontSize = 1.25f;
        public float buttonFontSize = 1.25f;
        public Vector2 backgroundOffset = new Vector2(0, 0);
        public Vector2 customDimensions = new Vector2(0.5f, 0.25f);
        /// <summary>
        /// Chooses a scrolling text area, which also shows imageString, over a plain panel. Only
        /// the plain panel uses messageTextCentered and messageTextCenteredVert.
        /// </summary>
        public bool usesScrollPanel = true;
        public bool backgroundUsesBorders = true;
        public string backgroundBorderFolder = "B2";
        public float backgroundBorderPercentOfSW = 0.005f;
        public bool titleUsesBorders = true;
        public string titleBorderFolder = "B2";
        public float titleBorderPercentOfSW = 0.0075f;
        public bool textUsesBorders = true;
        public string textBorderFolder = "B1";
        public float textBorderPercentOfSW = 0.005f;
        public float textScrollArrowScale = 0.075f;
        public bool messageTextCentered;
        public bool messageTextCenteredVert;
        /// <summary>
        /// Restarts the countdown and the typing reveal. Before the first Update has run, the
        /// restored value is whatever baseTimeRemaining holds, 10 by its initialiser.
        /// </summary>
        public override void ResetResult(Game1 game)
        {
            time = 0;
            timeRemaining = baseTimeRemaining;
        }
        public override void Init(Game1 game)
        { 
            InterfacePanel panel = new InterfacePanel();
            panel.usesBorders = backgroundUsesBorders;
            panel.borderPercentOfSW = backgroundBorderPercentOfSW;
            panel.borderFolder = backgroundBorderFolder;
            // The default size is 0.275 by 0.5, scaled by widthScale and heightScale. For example,
            // a heightScale of 2 gives a height of 1.0.
            if (!hasCustomDimensions)
            {
                panel.Init("", "", game.Content, game.graphics, 
                    game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height, 
                    backgroundOffset.X, backgroundOffset.Y, 
                    0.275 * widthScale, 
                    0.5f * heightScale, 
                    "MM\\BlackBar", null, game.mainInterface.interfaceController);
            }
            else
            {
                panel.Init("", "", game.Content, game.graphics,
                    game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height,
                    backgroundOffset.X, backgroundOffset.Y,
                    customDimensions.X,
                    customDimensions.Y,
                    "MM\\BlackBar", null, game.mainInterface.interfaceController);
            }
            panel.allowsRightClickThrough = true;
            // Every object built here gets a fresh id and is added to game.TriggerInterfaceObjects
            // so Update and Draw can find it. The children are also added to this background's
            // interfaceObjects.
            panel.id = game.FindNextNewInterfaceIndex();
            backgroundPanelID = panel.id;
            game.TriggerInterfaceObjects.Add(panel);

            InterfaceScrollPanel textScroll;
            if (usesScrollPanel)
            {
                textScroll = new InterfaceScrollPanel();
                textScroll.usesBorders = textUsesBorders;
                textScroll.borderPercentOfSW = textBorderPercentOfSW;
                textScroll.borderFolder = textBorderFolder;
                textScroll.arrowScale = textScrollArrowScale; 
                // The text area sits between the title bar and the button. With the defaults
                // (topMargin 0.1, heightScale 1, titleScale 1, topMargin2 0.035), it starts at
                // 0.135. Its height is 1 - 0.07 - (0.1 + 0.1) = 0.73.
                textScroll.Init("", "text", game.Content, game.graphics,
                    game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height,
                           0.025, topMargin2 + (topMargin / heightScale) * titleScale, 0.95, 1 - bottomMargin2 - ((bottomMargin + topMargin) / heightScale),
                    "MM\\BlackBar", panel, game.mainInterface.interfaceController);
                textScroll.arrowScale = textScrollArrowScale;
                textScroll.objectText = messageString;
                textScroll.imageObjectText = imageString;
                textScroll.textColor = textColor;
                textScroll.fontType = fontType;
                textScroll.fontSize = fontSize;
                // Row height is divided by heightScale. When the panel height comes from
                // heightScale, each row keeps the same on-screen height: 0.075 of a 0.5 panel
                // equals 0.0375 of a 1.0 panel.
                textScroll.scrollItemHeight = 0.075f / heightScale;
                textScroll.autoFormat = autoFormat;
                textScroll.allowsRightClickThrough = true;
                textScroll.passOnAllowsRightClickThrough = true;
                textScroll.id = game.FindNextNewInterfaceIndex();
                // This id becomes textPanelID, so Draw writes the typed text into this scroll
                // panel every frame.
                textPanelID = textScroll.id;
                game.TriggerInterfaceObjects.Add(textScroll);
                panel.interfaceObjects.Add(textScroll);
            }
            else
            {
                InterfacePanel textPanel = new InterfacePanel();
                textPanel.usesBorders = textUsesBorders;
                textPanel.borderPercentOfSW = textBorderPercentOfSW;
                textPanel.borderFolder = textBorderFolder;
                if (panel.pixelDimensions.X > panel.pixelDimensions.Y * 2)
                {
                    // Here the height subtracts the title and button heights, each multiplied by
                    // its own scale. With the defaults, 1 - 0.07 - 0.1 - 0.1 = 0.73.
                    textPanel.Init("", "text", game.Content, game.graphics,
                        game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height,
                          0.025, topMargin2 + (topMargin / heightScale) * titleScale, 0.95, 1 - bottomMargin2 - ((topMargin / heightScale) * titleScale) - (bottomMargin / heightScale) * buttonScale,
                        "MM\\BlackBar", panel, game.mainInterface.interfaceController);
                }
                else if (panel.pixelDimensions.X > panel.pixelDimensions.Y * 1.5) 
                {
                    textPanel.Init("", "text", game.Content, game.graphics,
                        game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height,
                          0.025, topMargin2 + (topMargin / heightScale) * titleScale, 0.95, 1 - bottomMargin2 - ((topMargin / heightScale) * titleScale) - (bottomMargin / heightScale) * buttonScale,
                        "MM\\BlackBar", panel, game.mainInterface.interfaceController);
                }
                else
                {
                    textPanel.Init("", "text", game.Content, game.graphics,
                        game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height,
                          0.025, topMargin2 + (topMargin / heightScale) * titleScale, 0.95, 1 - bottomMargin2 - ((topMargin / heightScale) * titleScale) - (bottomMargin / heightScale) * buttonScale,
                        "MM\\BlackBar", panel, game.mainInterface.interfaceController);
                }
                textPanel.hasText = true;
                textPanel.objectText = messageString;
                textPanel.textColor = textColor;
                textPanel.fontType = fontType;
                textPanel.fontSize = fontSize;
                textPanel.textCentered = messageTextCentered;
                textPanel.textCenteredVert = messageTextCenteredVert;
                textPanel.textColor = new Color(237, 217, 127, 255);
                textPanel.allowsRightClickThrough = true;
                textPanel.id = game.FindNextNewInterfaceIndex();
                textPanelID = textPanel.id;
                game.TriggerInterfaceObjects.Add(textPanel);
                panel.interfaceObjects.Add(textPanel);
            }

            InterfacePanel titlePanel = new InterfacePanel();
            titlePanel.usesBorders = titleUsesBorders;
            titlePanel.borderPercentOfSW = titleBorderPercentOfSW;
            titlePanel.borderFolder = titleBorderFolder;
            // The title bar starts at 0.025 and is (topMargin / heightScale) * titleScale tall,
            // 0.1 by default, so it ends at 0.125. The text area begins at 0.135, leaving a 0.01
            // gap.
            titlePanel.Init("", "text", game.Content, game.graphics,
                    game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height,
                    0.0175, 0.025, 0.965, (topMargin / heightScale) * titleScale,
                "MM\\BlackBar", panel, game.mainInterface.interfaceController);
            titlePanel.hasText = true;
            titlePanel.objectText = titleString;
            titlePanel.fontType = titleFontType;
            titlePanel.fontSize = titleFontSize;
            titlePanel.textCentered = true;
            titlePanel.textCenteredVert = true;
            titlePanel.textColor = new Color(237, 217, 127, 255);
            titlePanel.allowsRightClickThrough = true;
            titlePanel.id = game.FindNextNewInterfaceIndex();
            titlePanelID = titlePanel.id;
            game.TriggerInterfaceObjects.Add(titlePanel);
            panel.interfaceObjects.Add(titlePanel);

            InterfaceButton skipButton = new InterfaceButton();
            // The button's bottom edge is fixed at 0.975, because its offset is 0.975 minus its
            // own height. With the defaults it spans 0.875 to 0.975 vertically and 0.725 to 0.975
            // horizontally.
            skipButton.Init("", "text", game.Content, game.graphics, 
                game.GraphicsDevice.Viewport.Width, game.GraphicsDevice.Viewport.Height,
                0.725, 0.975 - (bottomMargin / heightScale) * buttonScale, 0.25, (bottomMargin / heightScale) * buttonScale,
                "MM\\BlankWideButtonUp", panel, game.mainInterface.interfaceController);
            // Loads the separate image shown while the button is held down.
            skipButton.InitButton("MM\\BlankWideButtonDown", game.Content);
            skipButton.hasText = true;
            skipButton.objectText = buttonString;
            skipButton.fontType = buttonFontType;
            skipButton.fontSize = buttonFontSize;
            skipButton.textCentered = true;
            skipButton.textCenteredVert = true;
            skipButton.id = game.FindNextNewInterfaceIndex();
            skipButtonID = skipButton.id;
            game.TriggerInterfaceObjects.Add(skipButton);
            panel.interfaceObjects.Add(skipButton);

            // Marks this result kind as "displayMessagePanel" before the base initialisation runs.
            type = "displayMessagePanel";

            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            // Captures timeRemaining once, on the first Update, as the value ResetResult restores
            // later.
            if (!hasSetBaseTimeRemaining)
            {
                baseTimeRemaining = timeRemaining;
                hasSetBaseTimeRemaining = true;
            }

            //Check for pressing skip button
            int interfaceIndex = game.FindInterfaceWithIndex(skipButtonID);
            if (interfaceIndex != -1)
            {
                InterfaceButton button1 = (InterfaceButton)game.TriggerInterfaceObjects[interfaceIndex];
                if (button1.objectText == "Close")
                {
                    button1.buttonDisabled = true;
                    button1.visible = false;
                }
                if (button1 != null)
                {
                    bool leftClick;
                    MouseState mouseState = Mouse.GetState();
                    leftClick = mouseState.LeftButton == ButtonState.Pressed;
                    // The click completes on release: the button still reports pressed while the
                    // left mouse button is already up. At that point the result is marked
                    // satisfied and finished.
                    if (button1.pressed && !leftClick)
                    {
                        state = "satisfied";
                        this.finished = true;
                    }
                }
            }
            interfaceIndex = game.FindInterfaceWithIndex(backgroundPanelID);
            if (interfaceIndex != -1)
            {
                if (game.TriggerInterfaceObjects[interfaceIndex] != null)
                {
                    // Once satisfied, the panel no longer receives mouse input, and Draw stops
                    // drawing it.
                    if (state != "satisfied")
                    {
                        game.TriggerInterfaceObjects[interfaceIndex].Update(
                            game.mousePosition.X,
                            game.mousePosition.Y,
                            Mouse.GetState().LeftButton == ButtonState.Pressed,
                            Mouse.GetState().RightButton == ButtonState.Pressed);
                    }
                }
            }

            if (!infiniteTime)
            {
                // Converts the frame time from milliseconds to seconds. Since time also drives the
                // typing reveal in Draw, the reveal does not advance while infiniteTime is set.
                time += (float)(game.time.ElapsedGameTime.TotalMilliseconds) / 1000;
                // Scales text with the viewport width. For example, 1920 pixels times 0.0005208333
                // is about 1.0, times 0.75 gives 0.75, which is then multiplied by scale.
                stringScale = (((float)game.GraphicsDevice.Viewport.Width) * (0.0005208333f)) * ((3 / 4f)) * scale;
                // If the countdown drops below zero, it is clamped to 0 on the next frame, and the
                // check below then finishes the result. For example, 0.01 s left and a 0.016 s
                // frame give -0.006 now and completion one frame later.
                if (timeRemaining > 0)
                {
                    timeRemaining -= (float)(game.time.ElapsedGameTime.TotalMilliseconds) / 1000;
                }
                else
                {
                    timeRemaining = 0;
                }
            }


            // The exact comparison with zero works because of the clamp above.
            if (timeRemaining == 0 && !infiniteTime)
            {
                state = "satisfied";
                this.finished = true;
            }

            base.Update(game);
        }
        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            if (state != "satisfied")
            {
                string currentMessageString = "";
                if (typeText)
                {
                    // Keeps every character whose index is at most time * typingSpeed. At 30
                    // characters per second and 0.5 s, that is indices 0 to 15, or 16 characters.
                    // The first character is shown from time 0.
                    for (int i = 0; i < messageString.Length; i++)
                    {
                        if (time * typingSpeed >= i)
                        {
                            currentMessageString += messageString[i];
                        }
                    }
                }
                else
                {
                    currentMessageString = messageString;
                }
                int interfaceIndex = game.FindInterfaceWithIndex(backgroundPanelID);
                if (interfaceIndex != -1)
                {
                    // The typed text is written to the text area child's objectText before the
                    // background panel draws.
                    int textIndex = game.FindInterfaceWithIndex(textPanelID);
                    if (textIndex != -1)
                    {
                        game.TriggerInterfaceObjects[textIndex].objectText = currentMessageString;
                    }
                    game.TriggerInterfaceObjects[interfaceIndex].Draw();
                }
            }
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }
}
