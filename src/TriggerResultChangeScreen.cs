using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Leaves the mission for screen nextScreen (for example the tutorial menu), resetting the
    /// level state. With exitToMain the whole game is reset instead, as the pause menu's Quit
    /// does.
    /// </summary>
    [Serializable]
    public class TriggerResultChangeScreen : TriggerResult
    {
        public int nextScreen = 1;
        public bool exitToMain;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                state = "satisfied";
                finished = true;
                if (exitToMain)
                {
                    game.exitToMain = true;
                }
                else
                {
                    // Leaving the level: gamestate goes back to 0, so the next "Game" screen
                    // builds a new level.
                    game.ResetGamePartial();
                }
                game.mainInterface.ChangeScreen(nextScreen);
            }
            base.Update(game);
        }
    }
}
