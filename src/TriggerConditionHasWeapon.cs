/*
 * Resolves each id in selectedIDs, which can be re-picked on each update when updateSelectedIDs is
 * set. The condition is satisfied once any resolved unit has at least one entry in Weapons.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when any unit of selectedIDs carries a weapon, for example a defense platform
    /// that has had one fitted.
    /// </summary>
    [Serializable]
    public class TriggerConditionHasWeapon : TriggerCondition
    {
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (updateSelectedIDs)
                {
                    // Clearing first means that only this frame's picks are copied into
                    // selectedIDs.
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // Ids that resolve to -1 are skipped, so an empty or fully unresolved list
                    // keeps the condition waiting.
                    if (index != -1 && game.ActiveObjects[index].Weapons.Count > 0)
                    {
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }
    }
}
