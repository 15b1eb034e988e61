using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Turns the player's mouse and keyboard orders on or off.
    /// </summary>
    [Serializable]
    public class TriggerResultAllowInput : TriggerResult
    {
        public bool allow = true;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            game.allowInput = allow;
            state = "satisfied";
            base.Update(game);
        }
    }
}
