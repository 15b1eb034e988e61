/*
 * Looks through the level's players for one whose factionName is playerName and compares that
 * player's harvested-ore total against the threshold.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when playerName has harvested at least totalOreHarvested ore in this battle.
    /// </summary>
    [Serializable]
    public class TriggerConditionGatheredResources : TriggerCondition
    {
        public string playerName = "player";
        public float totalOreHarvested;

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    // The test uses >=, so with totalOreHarvested 500 a player at 499 keeps it
                    // waiting and one at exactly 500 satisfies it.
                    if (game.level1.players[i].factionName == playerName && game.level1.players[i].totalOreHarvested >= totalOreHarvested)
                    {
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }
    }
}
