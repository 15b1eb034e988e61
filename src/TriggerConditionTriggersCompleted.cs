/*
 * Checks the level's triggers against two lists: names in triggerStrings and numbers in
 * triggerIDs. The condition is satisfied when each entry is matched by a trigger whose
 * triggerState is finished.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when every trigger named in triggerStrings (by idString) and in triggerIDs (by
    /// id) has finished. A name that matches no trigger keeps the condition waiting.
    /// </summary>
    [Serializable]
    public class TriggerConditionTriggersCompleted : TriggerCondition
    {
        public List<string> triggerStrings = new List<string>();
        public List<int> triggerIDs = new List<int>();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                bool allCompleted = true;
                // Each name is looked up across all triggers. Any trigger with that idString that
                // is finished is enough, even if another trigger with the same name is not.
                for (int i = 0; i < triggerStrings.Count; i++)
                {
                    bool completed = false;
                    for (int j = 0; j < game.level1.triggers.Count; j++)
                    {
                        if (game.level1.triggers[j].idString == triggerStrings[i] && game.level1.triggers[j].triggerState == "finished")
                        {
                            completed = true;
                        }
                    }
                    if (!completed)
                    {
                        allCompleted = false;
                    }
                }
                // Ids are checked the same way. An entry in either list that no finished trigger
                // matches clears allCompleted.
                for (int i = 0; i < triggerIDs.Count; i++)
                {
                    bool completed = false;
                    for (int j = 0; j < game.level1.triggers.Count; j++)
                    {
                        if (game.level1.triggers[j].id == triggerIDs[i] && game.level1.triggers[j].triggerState == "finished")
                        {
                            completed = true;
                        }
                    }
                    if (!completed)
                    {
                        allCompleted = false;
                    }
                }
                // With both lists empty, allCompleted stays true and the condition is satisfied on
                // its first update.
                if (allCompleted)
                {
                    satisfied = true;
                    state = "satisfied";
                }
            }
        }
    }
}
