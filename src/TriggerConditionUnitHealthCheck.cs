/*
 * Resolves the ids in selectedIDs, which can be re-picked on each update when updateSelectedIDs is
 * set. The condition is satisfied once any resolved unit's health falls to its threshold.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when any living unit in selectedIDs has fallen to healthPercent of its maximum
    /// health or below.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitHealthCheck : TriggerCondition
    {
        /// <summary>
        /// This is a fraction of maximum health, not a percentage: 0.5 means half.
        /// </summary>
        public float healthPercent = 0.5f;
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
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // Ids that give -1 are skipped.
                    if (index != -1)
                    {
                        // Example: maxHealth 400 with healthPercent 0.5 gives a threshold of 200.
                        // A unit at 200 or below satisfies the condition, and one at 201 does not.
                        if (game.ActiveObjects[index].currentHealth <= game.ActiveObjects[index].maxHealth * healthPercent)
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
