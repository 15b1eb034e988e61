/*
 * Hands the units listed in selectedIDs to the faction named owner in a single Update, then marks
 * the result satisfied. With updateSelectedIDs, the list is first rebuilt from
 * triggerUpdateSelectedIDs. Each unit found changes owner, and so does every object in its
 * selectionObjects list, which covers the members of a group.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Hands the units in selectedIDs (and the members of groups among them) to owner.
    /// </summary>
    [Serializable]
    public class TriggerResultChangeOwner : TriggerResult
    {
        public string owner = "player";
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
                    // A new list is built, so clearing the helper's list on a later call does not
                    // empty selectedIDs.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // IDs with no active object, such as units already destroyed, are skipped.
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        unit.ChangeOwner(owner);
                        for (int j = 0; j < unit.selectionObjects.Count; j++)
                        {
                            unit.selectionObjects[j].ChangeOwner(owner);
                        }
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
