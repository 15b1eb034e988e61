/*
 * Resolves the ids in selectedIDs, which can be re-picked on each update when updateSelectedIDs is
 * set. The condition is satisfied only when at least one unit was found and none of the found
 * units is moving.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when every living unit in selectedIDs has no move orders left and is not moving.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitNotMoving : TriggerCondition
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
                // Both flags are rebuilt from scratch on each update, so a unit that stopped
                // moving since the last frame no longer holds the condition back.
                bool anyFound = false;
                bool anyMoving = false;
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1)
                    {
                        anyFound = true;
                        // Either a queued move order or the moving flag marks a unit as moving.
                        if (game.ActiveObjects[index].moveOrders.Count > 0 || game.ActiveObjects[index].moving)
                        {
                            anyMoving = true;
                        }
                    }
                }
                // anyFound keeps an empty list, or one whose ids all resolve to -1, from counting
                // as stopped.
                if (anyFound && !anyMoving)
                {
                    satisfied = true;
                    state = "satisfied";
                }
            }
        }
    }
}
