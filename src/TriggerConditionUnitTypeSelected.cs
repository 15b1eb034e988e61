/*
 * Resolves each id in the game's current selection. The condition is satisfied when one has
 * typeOfObject equal to type, with the owner checked against player only when matchPlayer is set.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when the player has a unit of type selected (owned by player when matchPlayer
    /// is set).
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitTypeSelected : TriggerCondition
    {
        public string type = "";
        public string player = "player";
        public bool matchPlayer;

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < game.selectedObjects.Count; i++)
                {
                    int index = game.FindObjectWithIndex(game.selectedObjects[i]);
                    // The type and, with matchPlayer, the owner are both exact string matches.
                    // Selected ids that give -1 are skipped.
                    if (index != -1 && game.ActiveObjects[index].typeOfObject == type)
                    {
                        if (!matchPlayer || game.ActiveObjects[index].owner == player)
                        {
                            satisfied = true;
                            state = "satisfied";
                        }
                    }
                }
            }
        }
    }
}
