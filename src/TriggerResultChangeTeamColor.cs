/*
 * Sets the colour of each player whose faction name equals playerToChange to colorToChangeTo, then
 * marks the result satisfied and finished.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Gives playerToChange the colour colorToChangeTo. A saved battle runs a finished one again
    /// after loading.
    /// </summary>
    [Serializable]
    public class TriggerResultChangeTeamColor : TriggerResult
    {
        public string playerToChange = "";
        public Color colorToChangeTo = Color.White;

        public override void Init(Game1 game)
        {
            type = "changeTeamColor";
            base.Init(game);
        }
        /// <summary>
        /// There is no satisfied check, so every Update repeats the assignment. A name that matches
        /// no player changes nothing, but the result still finishes.
        /// </summary>
        public override void Update(Game1 game)
        {
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == playerToChange)
                {
                    game.level1.players[i].color = colorToChangeTo;
                }
            }
            state = "satisfied";
            finished = true;
            base.Update(game);
        }
    }
}
