/*
 * Switches AI control in one pass. On the first update that finds the result unsatisfied, it sets
 * enableAI on the solar-system AI and the subsystem AI of each player whose faction name equals
 * owner, then marks itself satisfied. Later updates only call base.Update.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Switches the computer opponents of owner on or off (activeState).
    /// </summary>
    [Serializable]
    public class TriggerResultActivateAI : TriggerResult
    {
        public string owner = "enemy";
        public bool activeState = true;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    // Every player with a matching faction name is changed, not just the first. If
                    // none matches, nothing changes but the result still completes.
                    if (game.level1.players[i].factionName == owner)
                    {
                        // Either AI object may be absent, so each one is null-checked on its own.
                        if (game.level1.players[i].solarSystemAI != null)
                        {
                            game.level1.players[i].solarSystemAI.enableAI = activeState;
                        }
                        if (game.level1.players[i].subSystemAI != null)
                        {
                            game.level1.players[i].subSystemAI.enableAI = activeState;
                        }
                    }
                }
                state = "satisfied";
            }
            // base.Update runs on every call, satisfied or not.
            base.Update(game);
        }
    }
}
