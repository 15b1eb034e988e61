/*
 * Each update, until satisfied, can re-pick the watched IDs and then checks every player control
 * group for any of them. A single match satisfies the condition, and it stays satisfied
 * afterwards.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when any unit of selectedIDs has been put in one of the player's control
    /// groups.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitsInControlGroup : TriggerCondition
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
                    // There is no once-only flag here, so the list is rebuilt on every update.
                    // Units the picker stops returning are no longer watched.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                // Neither loop stops at the first match; extra matches only set the same fields
                // again. The work grows as groups times watched IDs.
                for (int i = 0; i < game.controlGroups.Count; i++)
                {
                    for (int j = 0; j < selectedIDs.Count; j++)
                    {
                        if (game.controlGroups[i].units.Contains(selectedIDs[j]))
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
