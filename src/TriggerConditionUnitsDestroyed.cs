using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied once none of the units in selectedIDs is left alive. The ids come from the
    /// mission loader or, with updateSelectedIDs, are picked afresh by triggerUpdateSelectedIDs on
    /// every update, so the condition holds once no unit matching it is left. Indestructible
    /// objects (such as the tower defense wormholes) never count.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitsDestroyed : TriggerCondition
    {
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    // A unit picked earlier stays counted while it is in the viewed system, so one
                    // that moves out of the pick area (the Tech boss's command center) is not taken
                    // for destroyed; units that left the system (tower defense escapes) drop out.
                    List<int> stillHere = selectedIDs.FindAll(id => game.FindObjectWithIndex(id) != -1
                        && game.ActiveObjects[game.FindObjectWithIndex(id)].currentSystem.systemID == game.level1.visibleSystem);
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                    selectedIDs.AddRange(stillHere.FindAll(id => !selectedIDs.Contains(id)));
                }
                bool anyAlive = false;
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1 && game.ActiveObjects[index].currentHealth > 0 && !game.ActiveObjects[index].isIndestructible)
                    {
                        anyAlive = true;
                    }
                }
                if (!anyAlive)
                {
                    satisfied = true;
                    state = "satisfied";
                }
            }
        }
    }
}
