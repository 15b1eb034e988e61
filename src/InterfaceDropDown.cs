/*
 * Implements a drop-down control for a player setup screen. The chosen option's name is kept in
 * activeButton, and each Update writes that choice into the matching player of
 * controller.controllerGame.level1. Which field it writes (faction name and difficulty, faction
 * type, team or color) depends on whether the control's name is playerDropDown, factionDropDown,
 * teamDropDown or colorDropDown followed by an index. InitDropDown must run first to load the
 * overlay sprite and pick a default option. Interact opens or closes the list through buttonDown
 * and reports a completed click to the controller, and Update then shows or hides the option
 * buttons and copies the chosen option's texture onto the control.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using EmpyreanFrontier;

namespace EmpyreanFrontier
{
    public class InterfaceDropDown : InterfaceObject
    {
        public List<InterfaceButton> visibleButton = new List<InterfaceButton>();
        /// <summary>
        /// Option buttons of the list; Update matches their names against activeButton and shows or
        /// hides all of them together according to buttonDown.
        /// </summary>
        public List<InterfaceDropDownButton> dropDownButtons = new List<InterfaceDropDownButton>();
        /// <summary>
        /// Name of the chosen option, set to a default by InitDropDown from the control's name;
        /// while it matches no entry in dropDownButtons, Update writes nothing to the players and
        /// leaves the textures alone.
        /// </summary>
        public string activeButton = "";
        /// <summary>
        /// True while a left press that began on a keyed, enabled control is held; the first frame
        /// with the button up after that is what calls controller.Update.
        /// </summary>
        public bool pressed;
        /// <summary>
        /// Whether the option list is open: flipped on a press in Interact, cleared by a press
        /// outside the control and its children, and read by Update and by the overlay sprite's
        /// visibility.
        /// </summary>
        public bool buttonDown = false;
        public bool selected = false;

        /// <summary>
        /// Loads the overlay texture from the T\IT folder, wraps it in a hidden sprite with its own
        /// SpriteBatch, and picks a default option from the control's name, so name and controller
        /// must already be set.
        /// </summary>
        public void InitDropDown(string filename, ContentManager content)
        {
            hasText = false;
            InterfaceSprite sprite0 = new InterfaceSprite();
            sprite0.visible = false;
            string textureName = "T\\IT\\" + filename;
            sprite0.texture = content.Load<Texture2D>(textureName);
            sprite0.sprite = new SpriteBatch(Graphics_Device.GraphicsDevice);
            sprite0.textureWidth = sprite0.texture.Width;
            sprite0.textureHeight = sprite0.texture.Height;

            // Player controls start on dropButtonEasy for index 0 and dropButtonClosed for higher
            // indices, but the loop runs only players.Count - 1 times. With 4 players, i runs
            // 0..2, so playerDropDown3 gets no default and stays empty; with one player or none
            // the loop does not run.
            for (int i = 0; i < controller.controllerGame.level1.players.Count - 1; i++)
            {
                if (name == "playerDropDown" + "0")
                {
                    activeButton = "dropButtonEasy";
                    break;
                }
                else if (name == "playerDropDown" + i.ToString())
                {
                    activeButton = "dropButtonClosed";
                    break;
                }
            }
            // Faction, team and color controls for indices 0 to players.Count - 1 start on
            // dropButton1, noTeamButton and RandomButton.
            for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
            {
                if (name == "factionDropDown" + i.ToString())
                {
                    activeButton = "dropButton1";
                }
                if (name == "teamDropDown" + i.ToString())
                {
                    activeButton = "noTeamButton";
                }
                if (name == "colorDropDown" + i.ToString())
                {
                    activeButton = "RandomButton";
                }
            }
            // Added as the last sprite, so Interact's interfaceSprites.Last() refers to this
            // overlay unless more sprites are added after it.
            interfaceSprites.Add(sprite0);
        }

        /// <summary>
        /// Called each frame with the mouse position and buttons: a press while keyed toggles the
        /// list, the release of that press calls controller.Update, and a press away from the
        /// control and its children closes the list.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            if (mX > upperLeft.X && mX < lowerRight.X && mY > upperLeft.Y && mY < lowerRight.Y && isVisible)
            {
                // Hovering makes both tooltip panels and their child objects visible; this method
                // only ever sets them visible.
                if(mouseOverInfo != null && !mouseOverDisabled)
                {
                    mouseOverInfo.visible = true;
                    for (int i = 0; i < mouseOverInfo.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo.interfaceObjects[i].visible = true;
                    }
                }
                if (mouseOverInfo2 != null &&!mouseOverDisabled)
                {
                    mouseOverInfo2.visible = true;
                    for (int i = 0; i < mouseOverInfo2.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo2.interfaceObjects[i].visible = true;
                    }
                }
                // The toggle happens on the press itself: keyed was set by an earlier frame of
                // hovering with the button up, the first frame with mL true flips buttonDown, and
                // pressed turns true below, so holding the button does not flip it again.
                if (pressed == false)
                {
                    if (mL == true && keyed == true)
                    {
                        if (buttonDown == true)
                        {
                            buttonDown = false;
                        }
                        else
                        {
                            buttonDown = true;
                        }
                    }
                }
                // Tested before pressed is recomputed, so it fires on the first button-up frame
                // after a held press. Trace: hover (keyed true), press (buttonDown flips, pressed
                // true), hold (no change), release (controller.Update runs, pressed false, keyed
                // true again).
                if (pressed && mL == false)
                {
                    //action goes here
                    controller.Update(interfaceName, name, 1);
                }
                // A press counts only while the control is enabled and keyed; a disabled control
                // also never gets keyed, so it neither toggles nor reports.
                if (mL == true && buttonDisabled == false && keyed == true)
                {
                    pressed = true;
                }
                else
                {
                    pressed = false;
                }
                // keyed is re-armed only by a frame with the button up over the enabled control,
                // so a press that began elsewhere and was dragged in cannot toggle the list. While
                // pressed is true, keyed keeps its value.
                if (mL == false && buttonDisabled == false)
                {
                    if (pressed == false)
                        keyed = true;
                }
                else
                {
                    if (pressed == false)
                        keyed = false;
                }
            }
            else
            {
                // Leaving the bounds clears both flags, so after a drag out and back in, the
                // button must be released and pressed again before anything happens.
                pressed = false;
                keyed = false;//hack. dont like but, otherwise state is off.
            }
            // The overlay sprite is shown exactly while the list is open.
            if (interfaceSprites.Count > 0)
            {
                if (buttonDown == true)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }
            base.Interact(mX, mY, mL, mR);

            // The hit test also covers the child objects, so clicking an option that lies outside
            // the control's own rectangle does not close the list.
            bool isInButton = false;
            if (mX > upperLeft.X && mX < lowerRight.X && mY > upperLeft.Y && mY < lowerRight.Y && isVisible)
            {
                isInButton = true;
            }
            for (int j = 0; j < interfaceObjects.Count; j++)
            {
                if (mX > interfaceObjects[j].upperLeft.X && mX < interfaceObjects[j].lowerRight.X && mY > interfaceObjects[j].upperLeft.Y && mY < interfaceObjects[j].lowerRight.Y && interfaceObjects[j].isVisible)
                {
                    isInButton = true;
                }
            }

            // With the mouse over neither the control nor a visible child and keyed false, any
            // left press closes the list.
            if (isInButton == false && keyed == false)
            {
                if (mL == true)
                {
                    buttonDown = false;
                }
            }
        }
        /// <summary>
        /// Re-applies the chosen option to the players on every call, then copies the option's
        /// textures and sets the options' visibility, with base.Update running last.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            for (int i = 0; i < dropDownButtons.Count; i++)
            {
                if (dropDownButtons[i].name == activeButton)
                {
                    // playerDropDownN writes factionName and difficulty of players[N + 2]; any
                    // choice but dropButtonClosed sets factionName to enemy plus N. Example:
                    // playerDropDown1 with dropButtonHard gives players[3] factionName enemy1 and
                    // difficulty hard, while dropButtonClosed leaves difficulty unchanged.
                    for (int j = 0; j < controller.controllerGame.level1.players.Count - 1; j++)
                    {
                        if (name == "playerDropDown" + j.ToString())
                        {
                            if (activeButton == "dropButtonClosed")
                            {
                                controller.controllerGame.level1.players[j + 2].factionName = "closed";
                            }
                            else
                            {
                                controller.controllerGame.level1.players[j + 2].factionName = "enemy" + j.ToString();
                            }
                            if (activeButton == "dropButtonEasy")
                            {
                                controller.controllerGame.level1.players[j + 2].difficulty = "easy";
                            }
                            if (activeButton == "dropButtonNormal")
                            {
                                controller.controllerGame.level1.players[j + 2].difficulty = "normal";
                            }
                            if (activeButton == "dropButtonHard")
                            {
                                controller.controllerGame.level1.players[j + 2].difficulty = "hard";
                            }
                        }
                    }
                    // Faction, team and color controls with index N write players[N + 1], one slot
                    // lower than the player controls.
                    for (int j = 0; j < controller.controllerGame.level1.players.Count; j++)
                    {
                        if (name == "factionDropDown" + j.ToString())
                        {
                            // noFactionButton and empireFactionButton both give empire; a name
                            // matching none of these four, such as the default dropButton1, leaves
                            // factionType as it was.
                            if (activeButton == "noFactionButton")
                            {
                                controller.controllerGame.level1.players[j + 1].factionType = "empire";
                            }
                            if (activeButton == "empireFactionButton")
                            {
                                controller.controllerGame.level1.players[j + 1].factionType = "empire";
                            }
                            if (activeButton == "unionFactionButton")
                            {
                                controller.controllerGame.level1.players[j + 1].factionType = "union";
                            }
                            if (activeButton == "observerFactionButton")
                            {
                                controller.controllerGame.level1.players[j + 1].factionType = "observer";
                            }
                        }
                        if (name == "teamDropDown" + j.ToString())
                        {
                            // noTeamButton maps to team 0, and teamKButton to team K for K from 1
                            // to 4.
                            if (activeButton == "noTeamButton")
                            {
                                controller.controllerGame.level1.players[j + 1].team = 0;
                            }
                            if (activeButton == "team1Button")
                            {
                                controller.controllerGame.level1.players[j + 1].team = 1;
                            }
                            if (activeButton == "team2Button")
                            {
                                controller.controllerGame.level1.players[j + 1].team = 2;
                            }
                            if (activeButton == "team3Button")
                            {
                                controller.controllerGame.level1.players[j + 1].team = 3;
                            }
                            if (activeButton == "team4Button")
                            {
                                controller.controllerGame.level1.players[j + 1].team = 4;
                            }
                        }
                        if (name == "colorDropDown" + j.ToString())
                        {
                            // RandomButton stores Gray here; three names map to another shade:
                            // Orange to OrangeRed, Purple to Indigo and Pink to HotPink.
                            if (activeButton == "RandomButton")
                            {
                                controller.controllerGame.level1.players[j + 1].color = Color.Gray;
                            }
                            if (activeButton == "GreenButton")
                            {
                                controller.controllerGame.level1.players[j + 1].color = Color.Green;
                            }
                            if (activeButton == "RedButton")
                            {
                                controller.controllerGame.level1.players[j + 1].color = Color.Red;
                            }
                            if (activeButton == "BlueButton")
                            {
                                controller.controllerGame.level1.players[j + 1].color = Color.Blue;
                            }
                            if (activeButton == "YellowButton")
                            {
                                controller.controllerGame.level1.players[j + 1].color = Color.Yellow;
                            }
                            if (activeButton == "OrangeButton")
                            {
                                controller.controllerGame.level1.players[j + 1].color = Color.OrangeRed;
                            }
                            if (activeButton == "PurpleButton")
                            {
                                controller.controllerGame.level1.players[j + 1].color = Color.Indigo;
                            }
                            if (activeButton == "CyanButton")
                            {
                                controller.controllerGame.level1.players[j + 1].color = Color.Cyan;
                            }
                            if (activeButton == "PinkButton")
                            {
                                controller.controllerGame.level1.players[j + 1].color = Color.HotPink;
                            }

                        }
                    }
                    // The control takes the chosen option's look: either the option's own
                    // background texture or the shared one looked up in textureData by its
                    // buttonTextureID.
                    if (dropDownButtons[i].buttonUsingSharedTexture == false)
                    {
                        backgroundTexture = dropDownButtons[i].backgroundTexture;
                    }
                    else
                    {
                        backgroundTexture = controller.controllerGame.textureData[dropDownButtons[i].buttonTextureID].texture;
                    }
                    // Slot 0 of interfaceSprites is replaced only when both the control and the
                    // option have at least one sprite.
                    if (interfaceSprites.Count > 0 && dropDownButtons[i].interfaceSprites.Count > 0)
                    {
                        if (dropDownButtons[i].buttonUsingSharedTexture == false)
                        {
                            interfaceSprites[0].texture = dropDownButtons[i].interfaceSprites[0].texture;
                        }
                        else
                        {
                            interfaceSprites[0].texture = controller.controllerGame.textureData[dropDownButtons[i].buttonTextureID].texture;
                        }
                    }
                }
            }
            // All option buttons are shown or hidden together, according to buttonDown.
            if (buttonDown == true)
            {
                for (int j = 0; j < dropDownButtons.Count; j++)
                {
                    dropDownButtons[j].visible = true;
                }
            }
            else
            {
                for (int j = 0; j < dropDownButtons.Count; j++)
                {
                    dropDownButtons[j].visible = false;
                }
            }
            base.Update(mX, mY, mL, mR);
        }
    }
}
