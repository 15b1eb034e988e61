using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Like TriggerConditionUnitsDestroyed, but each picked unit that dies fires the results in
    /// conditionResults once (for example spawning a wave). Satisfied when all picked units are
    /// gone. With causeExplosion false the picked units die without an explosion.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitsDestroyed2 : TriggerCondition
    {
        public bool causeExplosion = true;
        public List<TriggerResult> conditionResults = new List<TriggerResult>();
        public List<int> destroyedIDs = new List<int>();
        public bool updateSelectedIDs;
        public bool updateSelectedIDsOnce;
        public bool hasUpdatedSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                // With updateSelectedIDsOnce the units are picked on the first Update only.
                if (updateSelectedIDs && (!updateSelectedIDsOnce || !hasUpdatedSelectedIDs))
                {
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    // Units picked earlier stay in the list, so their deaths are still seen.
                    for (int i = 0; i < triggerUpdateSelectedIDs.selectedIDs.Count; i++)
                    {
                        if (!selectedIDs.Contains(triggerUpdateSelectedIDs.selectedIDs[i]))
                        {
                            selectedIDs.Add(triggerUpdateSelectedIDs.selectedIDs[i]);
                        }
                    }
                    hasUpdatedSelectedIDs = true;
                }
                bool anyAlive = false;
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1 && game.ActiveObjects[index].currentHealth > 0)
                    {
                        if (!game.ActiveObjects[index].isIndestructible)
                        {
                            anyAlive = true;
                        }
                        if (!causeExplosion)
                        {
                            game.ActiveObjects[index].causeExplosion = false;
                        }
                    }
                    else if (!destroyedIDs.Contains(selectedIDs[i]))
                    {
                        destroyedIDs.Add(selectedIDs[i]);
                        for (int j = 0; j < conditionResults.Count; j++)
                        {
                            conditionResults[j].state = "unsatisfied";
                            conditionResults[j].finished = false;
                            conditionResults[j].Update(game);
                        }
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
