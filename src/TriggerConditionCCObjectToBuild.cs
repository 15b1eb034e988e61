/*
 * Watches the Command Centers listed in selectedIDs, which can be re-picked on each update. The
 * condition is satisfied when one of them has objectToBuild chosen.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when a Command Center in selectedIDs has objectToBuild picked for building, for
    /// example after the player clicks the reactor button.
    /// </summary>
    [Serializable]
    public class TriggerConditionCCObjectToBuild : TriggerCondition
    {
        public string objectToBuild = "";
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    // The list is cleared before the re-pick so that ids from earlier frames do
                    // not carry over.
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // FindObjectWithIndex gives -1 for an id not found in ActiveObjects, and that
                    // id is skipped. objectToBuild is compared as an exact string.
                    if (index != -1 && game.ActiveObjects[index].objectToBuild == objectToBuild)
                    {
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }
    }
}
