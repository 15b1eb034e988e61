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
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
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
