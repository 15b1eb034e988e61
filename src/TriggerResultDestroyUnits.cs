/*
 * Kills the units listed in selectedIDs by setting their current health to zero in one Update,
 * then marks the result satisfied. With updateSelectedIDs, the list is refreshed from
 * triggerUpdateSelectedIDs first. A group object itself is not touched; instead, each object in
 * its selectionObjects gets zero health. When causeExplosion is false, the same flag is cleared on
 * each affected unit.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Kills the units in selectedIDs by zeroing their health, so the game's normal death handling removes them; groups through their members. With causeExplosion false they vanish without an explosion.
    /// </summary>
    [Serializable]
    public class TriggerResultDestroyUnits : TriggerResult
    {
        /// <summary>
        /// Only false has an effect; true leaves each unit's own causeExplosion value as it was.
        /// </summary>
        public bool causeExplosion = true;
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
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // IDs that no longer map to an active object are skipped without notice.
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        if (unit.isGroup == false)
                        {
                            unit.currentHealth = 0;
                            if (causeExplosion == false)
                            {
                                unit.causeExplosion = false;
                            }
                        }
                        else
                        {
                            for (int j = 0; j < unit.selectionObjects.Count; j++)
                            {
                                unit.selectionObjects[j].currentHealth = 0;
                                if (causeExplosion == false)
                                {
                                    unit.selectionObjects[j].causeExplosion = false;
                                }
                            }
                        }
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
