using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Sets the highest tech level that player may research (the research panel locks the tiers
    /// above it).
    /// </summary>
    [Serializable]
    public class TriggerResultSetMaxTech : TriggerResult
    {
        public string player = "player";
        public int maxTechLevel = 4;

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
                    if (game.level1.players[i].factionName == player)
                    {
                        game.level1.players[i].techLevelLimit = maxTechLevel;
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
