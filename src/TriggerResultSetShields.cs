/*
 * Once, on its first update, sets shields on each listed unit. With updateSelectedIDs the list is
 * first rebuilt. Each unit still found among the active objects and each of its selection objects
 * is handled on its own, each against its own maximum. Units that are not found are skipped.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Sets the shields of the units in selectedIDs to shieldsFactor of their maximum; with limitToShieldsFactor shields already lower are left as they are.
    /// </summary>
    [Serializable]
    public class TriggerResultSetShields : TriggerResult
    {
        public float shieldsFactor = 1;
        public bool limitToShieldsFactor;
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
                    // The helper's list is copied, so this result keeps its own ids.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                }
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1)
                    {
                        GameObject unit = game.ActiveObjects[index];
                        // With limitToShieldsFactor the factor acts as a cap. For example, with
                        // maxShields 400 and factor 0.5 the target is 200: a unit at 300 drops to
                        // 200, while a unit at 150 stays at 150. Without the limit it would be
                        // raised to 200.
                        if (!limitToShieldsFactor || unit.currentShields > unit.maxShields * shieldsFactor)
                        {
                            unit.currentShields = unit.maxShields * shieldsFactor;
                        }
                        for (int j = 0; j < unit.selectionObjects.Count; j++)
                        {
                            // Each selection object is compared with its own maxShields, so parts
                            // with different maximums end at different values.
                            if (!limitToShieldsFactor || unit.selectionObjects[j].currentShields > unit.selectionObjects[j].maxShields * shieldsFactor)
                            {
                                unit.selectionObjects[j].currentShields = unit.selectionObjects[j].maxShields * shieldsFactor;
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
