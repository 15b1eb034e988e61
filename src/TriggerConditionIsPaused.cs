/*
 * Trigger condition that latches to satisfied the first time the game's isPaused flag equals the
 * wanted isPaused value. When waiting for an unpaused game, a frame where switchSystemPauseActive
 * is set does not count. Once satisfied, later updates skip the check.
 */
using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerConditionIsPaused : TriggerCondition
    {
        public bool isPaused = true;
        public override void Update(Game1 game)
        {

            if (state != "satisfied")
            {
                if (game.isPaused == isPaused)
                {
                    bool satisfied = true;
                    if (game.switchSystemPauseActive == true && isPaused == false)
                    {
                        satisfied = false;
                    }
                    if (satisfied == true)
                    {
                        this.satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }
    }
}
