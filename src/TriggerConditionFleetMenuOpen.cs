/*
 * Checks the player's current selection. The condition is satisfied when a selected object owned
 * by player has its fleet-planning flag equal to fleetMenuOpen.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when a selected shipyard of the player has its fleet menu open (fleetMenuOpen)
    /// or closed.
    /// </summary>
    [Serializable]
    public class TriggerConditionFleetMenuOpen : TriggerCondition
    {
        public bool fleetMenuOpen = true;

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < game.selectedObjects.Count; i++)
                {
                    int index = game.FindObjectWithIndex(game.selectedObjects[i]);
                    // With fleetMenuOpen false, the condition waits for a selected player object
                    // whose fleet menu is closed. Selected ids that give -1 are skipped.
                    if (index != -1 && game.ActiveObjects[index].owner == "player" && game.ActiveObjects[index].isPlanningFleet == fleetMenuOpen)
                    {
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }
    }
}
