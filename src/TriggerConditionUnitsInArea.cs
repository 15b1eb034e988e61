/*
 * Each update, until satisfied, looks for a living unit among the watched IDs that stands inside a
 * sphere around a point. It can first refresh those IDs from triggerUpdateSelectedIDs, either on
 * every update or only on the first. Once state reads "satisfied" the whole body is skipped, so
 * the result sticks even if the unit later leaves the area.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when any living unit in selectedIDs is within radius of position (anywhere with
    /// entireMap) in the visible system, or in any system with checkAllSystems.
    /// </summary>
    [Serializable]
    public class TriggerConditionUnitsInArea : TriggerCondition
    {
        public Vector3 position = new Vector3(0, 0, 0);
        public float radius;
        public bool entireMap;
        public bool checkAllSystems;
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
                    // The watched list becomes a copy of the picker's result, so a later Clear on
                    // the picker leaves it intact. Units picked on earlier updates are dropped
                    // rather than kept.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                    hasUpdatedSelectedIDs = true;
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1 && game.ActiveObjects[index].currentHealth > 0)
                    {
                        // The system test runs before the distance test. Without checkAllSystems,
                        // units outside the visible system never count, even with entireMap set.
                        if (checkAllSystems || game.ActiveObjects[index].currentSystem.systemID == game.level1.visibleSystem)
                        {
                            // The comparison is strict: with radius 500, a unit 499.9 away
                            // satisfies and one exactly 500 away does not. A radius of 0 can only
                            // be met through entireMap.
                            if (entireMap || Vector3.Distance(game.ActiveObjects[index].position, position) < radius)
                            {
                                satisfied = true;
                                state = "satisfied";
                            }
                        }
                    }
                }
            }
        }
    }
}
