/*
 * Grants resources. On Update, while the result is not yet satisfied, every player whose
 * factionName equals player gets ore added to metal, plus credits and influencePoints. The result
 * is then marked satisfied, so later Updates grant nothing until the state changes again. If no
 * player matches, nothing changes, and if several match, each one receives the full amounts.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class TriggerResultGiveMoney : TriggerResult
    {
        /// <summary>
        /// Compared exactly against each player's factionName.
        /// </summary>
        public string player = "player";
        public float ore;
        public float credits;
        public float influencePoints;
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
                        game.level1.players[i].metal += ore;
                        game.level1.players[i].credits += credits;
                        game.level1.players[i].influencePoints += influencePoints;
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
