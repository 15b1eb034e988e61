/*
 * Once, on its first update, switches selection on or off for each listed unit. With
 * updateSelectedIDs the list is first rebuilt from triggerUpdateSelectedIDs. Each id still found
 * among the active objects gets the flag on itself and on every one of its selection objects, so
 * none of its parts can be picked on its own.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Makes the units in selectedIDs selectable by the player or not.
    /// </summary>
    [Serializable]
    public class TriggerResultSetSelectable : TriggerResult
    {
        public bool selectable = true;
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
                        unit.isSelectable = selectable;
                        for (int j = 0; j < unit.selectionObjects.Count; j++)
                        {
                            unit.selectionObjects[j].isSelectable = selectable;
                        }
                        // Dropping the unit from the current selection keeps an unselectable unit
                        // from staying selected. Making units selectable again does not select
                        // them.
                        if (!selectable)
                        {
                            game.selectedObjects.Remove(unit.id);
                        }
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
