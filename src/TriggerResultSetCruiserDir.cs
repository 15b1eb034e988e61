/*
 * In a single update, writes one frontRotationOffset into every selected unit that still exists,
 * after an optional refresh of the ids from the helper, and then marks the result satisfied.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Turns the units in selectedIDs so that frontRotationOffset is their front.
    /// </summary>
    [Serializable]
    public class TriggerResultSetCruiserDir : TriggerResult
    {
        public float frontRotationOffset;
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    // The helper's list is cleared and rebuilt, then copied so that selectedIDs
                    // stands on its own.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        // Every unit gets the same value, and ids with no active object are
                        // skipped.
                        unit.frontRotationOffset = frontRotationOffset;
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
