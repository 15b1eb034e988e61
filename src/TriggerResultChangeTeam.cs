using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Moves playerToChange to team teamToChangeTo, for example turning a neutral side into an
    /// ally. A saved battle runs a finished one again after loading.
    /// </summary>
    [Serializable]
    public class TriggerResultChangeTeam : TriggerResult
    {
        public string playerToChange = "";
        public int teamToChangeTo = 1;

        public override void Init(Game1 game)
        {
            type = "changeTeam";
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == playerToChange)
                {
                    game.level1.players[i].team = teamToChangeTo;
                }
            }
            state = "satisfied";
            finished = true;
            base.Update(game);
        }
    }
}
