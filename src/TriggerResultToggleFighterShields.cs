/*
 * Applies shieldsOn to the isShieldedFighter flag of each selected unit and of every member in its
 * selectionObjects, and does this once: after the first Update the state is satisfied, so later
 * calls only reach the base Update. With updateSelectedIDs, the target list is rebuilt from
 * triggerUpdateSelectedIDs at that moment.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Turns the fighter shields of the units in selectedIDs (and their group members) on or off.
    /// </summary>
    [Serializable]
    public class TriggerResultToggleFighterShields : TriggerResult
    {
        public bool shieldsOn = true;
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
                    // Clearing first means the helper's list holds only what UpdateSelectedIDs
                    // adds on this call.
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    // A new list copies the ids, so later changes to the helper's list leave
                    // selectedIDs alone.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // FindObjectWithIndex gives -1 when no active object has the id, and such ids
                    // are skipped.
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        unit.isShieldedFighter = shieldsOn;
                        for (int j = 0; j < unit.selectionObjects.Count; j++)
                        {
                            unit.selectionObjects[j].isShieldedFighter = shieldsOn;
                        }
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
