/*
 * Changes the player's unit selection in one update, keeping the game's list of selected ids in
 * step with each object's isSelected flag. When clearing is on, the old list is cleared before the
 * new units are added. Afterwards the result is marked satisfied.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Selects the units in selectedIDs for the player, after clearing the selection when clearSelectionFirst is set.
    /// </summary>
    [Serializable]
    public class TriggerResultSelectUnits : TriggerResult
    {
        public bool clearSelectionFirst;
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
                    // The helper rebuilds its list from empty, and the result is copied into a new
                    // list for selectedIDs.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                if (clearSelectionFirst)
                {
                    for (int i = 0; i < game.selectedObjects.Count; i++)
                    {
                        // Ids whose objects are gone are skipped here, but the whole list is still
                        // emptied afterwards.
                        int selectedIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                        if (selectedIndex != -1)
                        {
                            game.ActiveObjects[selectedIndex].isSelected = false;
                        }
                    }
                    game.selectedObjects.Clear();
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        // The Contains check keeps a unit that is already selected from being
                        // listed twice when clearSelectionFirst is off.
                        if (!game.selectedObjects.Contains(unit.id))
                        {
                            game.selectedObjects.Add(unit.id);
                        }
                        unit.isSelected = true;
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
