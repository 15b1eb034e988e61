/*
 * Once, on its first update, writes the stance string onto each listed unit and each of its
 * selection objects. With updateSelectedIDs the list is first rebuilt from
 * triggerUpdateSelectedIDs. Ids that are no longer among the active objects are skipped.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Gives the units in selectedIDs the stance stance (aggressive, holdPosition, holdFire...).
    /// </summary>
    [Serializable]
    public class TriggerResultSetUnitStance : TriggerResult
    {
        public string stance = "aggressive";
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
                    // The helper's list is copied, so this result keeps its own ids.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        // The string is stored as it is, with no check against known stances.
                        unit.unitStance = stance;
                        for (int j = 0; j < unit.selectionObjects.Count; j++)
                        {
                            unit.selectionObjects[j].unitStance = stance;
                        }
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
