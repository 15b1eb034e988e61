/*
 * Once, on its first update, writes one countdown value into each listed unit. With
 * updateSelectedIDs the id list is first rebuilt from triggerUpdateSelectedIDs. Each id is then
 * looked up among the active objects, and ids that are no longer found are skipped. Only the unit
 * itself gets the value, not its selection objects.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Sets the super weapon countdown of the units in selectedIDs to superWeaponCountdown seconds (0 makes the weapon ready).
    /// </summary>
    [Serializable]
    public class TriggerResultSetSWTimer : TriggerResult
    {
        public float superWeaponCountdown;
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
                    // Copied into a new list, so later changes to the helper's list do not alter
                    // this result's ids.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    // -1 means the unit no longer exists, for example because it was destroyed,
                    // and it is passed over.
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        unit.superWeaponCountdown = superWeaponCountdown;
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }
    }
}
