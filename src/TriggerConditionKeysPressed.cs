/*
 * Polls the keyboard on each update and marks the condition satisfied when its key set is held. In
 * OR mode any one listed key being down is enough; otherwise every listed key must be down in the
 * same update. Whenever a listed Escape key is found down, it clears the game's shared escape
 * flag. Once state reads "satisfied" the update does nothing more, so the condition stays latched
 * until something else resets state.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerConditionKeysPressed : TriggerCondition
    {
        /// <summary>
        /// An empty list never satisfies in OR mode. In AND mode it satisfies on the first update,
        /// because allKeysPressed starts true and nothing clears it.
        /// </summary>
        public List<Keys> keyTypes = new List<Keys>();
        public bool orKeys = true;
        public override void Update(Game1 game)
        {
            //for optimization
            if (this.state != "satisfied")
            {
                if (this.orKeys)
                {
                    //if any keys are pressed
                    for (int i = 0; i < this.keyTypes.Count; i++)
                    {
                        KeyboardState currentKeyboardState = Keyboard.GetState();

                        // The loop keeps going after a hit, so a listed Escape later in the list
                        // is still found and its flag still cleared.
                        if (currentKeyboardState.IsKeyDown(this.keyTypes[i]))
                        {
                            this.satisfied = true;
                            this.state = "satisfied";
                            //for esc key, need to set esc to false
                            if (keyTypes[i] == Keys.Escape)
                            {
                                // Resetting the shared flag means code that reads it after this
                                // update does not see this Escape press.
                                game.inputController.escapePressed = false;
                            }
                        }
                    }
                }
                else
                {
                    bool allKeysPressed = true;
                    for (int i = 0; i < this.keyTypes.Count; i++)
                    {
                        if (Keyboard.GetState().IsKeyDown(this.keyTypes[i]))
                        {
                            //if escape was pressed, this will take the effect that it would meant to take
                            if (keyTypes[i] == Keys.Escape)
                            {
                                // This runs even when another key in the set is up, so a partial
                                // chord that includes Escape still clears the flag without
                                // satisfying the condition.
                                game.inputController.escapePressed = false;
                            }
                        }
                        else
                        {
                            allKeysPressed = false;
                        }
                    }
                    //if they are all pressed, we were successful
                    if (allKeysPressed)
                    {
                        this.satisfied = true;
                        this.state = "satisfied";
                    }
                }
            }
        }
    }
}
