/*
 * Each update, until satisfied, can re-pick the watched IDs and then tests whether any of them is
 * in the game's current selection. One match satisfies the condition for good.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when the player has any unit of selectedIDs selected.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitsSelected : TriggerCondition
    {
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    // selectedObjects is searched by ID, and no health or existence check is made
                    // on the unit itself.
                    if (game.selectedObjects.Contains(selectedIDs[i]))
                    {
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }
    }
}
