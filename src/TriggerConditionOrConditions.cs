using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied as soon as any condition in orConditions is satisfied.
    /// </summary>
    [Serializable]
    public class TriggerConditionOrConditions : TriggerCondition
    {
        public List<TriggerCondition> orConditions = new List<TriggerCondition>();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                for (int i = 0; i < orConditions.Count; i++)
                {
                    // Satisfied children are skipped. The loop runs on after a match, so later
                    // children are still updated this frame.
                    if (orConditions[i].state != "satisfied")
                    {
                        orConditions[i].Update(game);
                    }
                    if (orConditions[i].state == "satisfied")
                    {
                        // An empty orConditions list never satisfies.
                        satisfied = true;
                        state = "satisfied";
                    }
                }
            }
        }

        public override void ResetCondition(Game1 game)
        {
            base.ResetCondition(game);
            for (int i = 0; i < orConditions.Count; i++)
            {
                orConditions[i].ResetCondition(game);
                // ResetCondition does not touch state, so each child's state is cleared here.
                orConditions[i].state = "unsatisfied";
            }
        }
    }
}
