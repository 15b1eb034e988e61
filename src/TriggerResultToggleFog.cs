/*
 * Writes fogOn to the game's fog-of-war flag on every Update and then marks the result satisfied;
 * there is no satisfied check, so the flag is written again on each call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Turns the fog of war on or off.
    /// </summary>
    [Serializable]
    public class TriggerResultToggleFog : TriggerResult
    {
        public bool fogOn = true;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            game.fogOfWarOn = fogOn;
            state = "satisfied";
            base.Update(game);
        }
    }
}
