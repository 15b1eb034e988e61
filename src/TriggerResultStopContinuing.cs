/*
 * Sets isContinuing to newContinuingState on every trigger of the current level whose idString
 * appears in triggerStrings, then marks the result satisfied. When continuing is switched on, it
 * also puts each matched trigger back into the "checking" state. There is no satisfied check
 * around the loop, so every Update call applies the change again.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class TriggerResultStopContinuing : TriggerResult
    {
        /// <summary>
        /// Each entry is matched exactly against idString. A duplicate entry simply applies the
        /// same change twice.
        /// </summary>
        public List<string> triggerStrings = new List<string>();
        public int targetID = -1;
        public bool newContinuingState;
        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            for (int i = 0; i < triggerStrings.Count; i++)
            {
                for (int ii = 0; ii < game.level1.triggers.Count; ii++)
                {
                    if (game.level1.triggers[ii].idString == triggerStrings[i])
                    {
                        game.level1.triggers[ii].isContinuing = newContinuingState;
                        if (newContinuingState)
                        {
                            game.level1.triggers[ii].triggerState = "checking";
                        }
                    }
                }
            }

            state = "satisfied";
            base.Update(game);
        }
        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }
}
