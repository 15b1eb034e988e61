/*
 * Resolves the ids in selectedIDs, which can be re-picked on each update when updateSelectedIDs is
 * set. It scans the weapons of each unit and of the objects in its selectionObjects. The condition
 * is satisfied once any weapon's polarity equals the wanted value.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when a weapon of any unit of selectedIDs (or of its group members) has been
    /// switched to polarity.
    /// </summary>
    [Serializable]
    public class TriggerConditionPolaritySet : TriggerCondition
    {
        /// <summary>
        /// This is compared with == against each weapon's polarity, so only an exact match counts.
        /// </summary>
        public int polarity;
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
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // Ids that resolve to -1 are skipped. The search does not stop at a match, but
                    // further matches only set the same values again.
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        for (int j = 0; j < unit.Weapons.Count; j++)
                        {
                            if (unit.Weapons[j].polarity == polarity)
                            {
                                satisfied = true;
                                state = "satisfied";
                            }
                        }
                        // Weapons held by the objects in the unit's selectionObjects also count. A
                        // group whose members carry the weapons can therefore satisfy the
                        // condition even when the unit itself has none.
                        for (int j = 0; j < unit.selectionObjects.Count; j++)
                        {
                            for (int k = 0; k < unit.selectionObjects[j].Weapons.Count; k++)
                            {
                                if (unit.selectionObjects[j].Weapons[k].polarity == polarity)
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
}
