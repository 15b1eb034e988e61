/*
 * Queues units at the watched shipyards in one pass. Each found object gets its queue cleared when
 * asked and then numberToBuild SpawnUnit calls with unitTypeToBuild. After that the result marks
 * itself satisfied.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Has the shipyards in selectedIDs queue numberToBuild units of their unit type
    /// unitTypeToBuild, after emptying their queue when clearBuildQueue is set.
    /// </summary>
    [Serializable]
    public class TriggerResultBuildUnit : TriggerResult
    {
        public int unitTypeToBuild = 1;
        public int numberToBuild = 1;
        public bool clearBuildQueue;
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
                    // Replaces the watched list with a copy of the picker's result.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // Any found object is used, with no type check. SpawnUnit is called on
                    // whatever the ID refers to.
                    if (index != -1)
                    {
                        if (clearBuildQueue)
                        {
                            // The queue is cleared per object, before that object's new units are
                            // queued.
                            game.ActiveObjects[index].buildingQueue.Clear();
                        }
                        // A numberToBuild of 3 makes three SpawnUnit calls; 0 or a negative value
                        // queues nothing.
                        for (int j = 0; j < numberToBuild; j++)
                        {
                            game.ActiveObjects[index].SpawnUnit(unitTypeToBuild);
                        }
                    }
                }
                // Setting satisfied after one pass means each activation queues the units once.
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
