/*
 * Combines child conditions with AND. Update walks andConditions and updates each child not yet
 * satisfied. This condition is marked satisfied only when a full pass finds every child satisfied.
 * ResetCondition re-arms the whole tree.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied once every condition in andConditions is satisfied. A child that is satisfied
    /// stays so; an empty list is satisfied on the first Update.
    /// </summary>
    [Serializable]
    public class TriggerConditionAndConditions : TriggerCondition
    {
        public List<TriggerCondition> andConditions = new List<TriggerCondition>();

        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                bool allSatisfied = true;
                // There is no early exit, so every unsatisfied child is updated each frame and
                // children such as timers run side by side rather than one after another.
                for (int i = 0; i < andConditions.Count; i++)
                {
                    if (andConditions[i].state != "satisfied")
                    {
                        andConditions[i].Update(game);
                    }
                    // The state is read again after the child's Update, so a child that becomes
                    // satisfied this frame counts at once.
                    if (andConditions[i].state != "satisfied")
                    {
                        allSatisfied = false;
                    }
                }
                if (allSatisfied)
                {
                    satisfied = true;
                    state = "satisfied";
                }
            }
        }

        public override void ResetCondition(Game1 game)
        {
            base.ResetCondition(game);
            for (int i = 0; i < andConditions.Count; i++)
            {
                andConditions[i].ResetCondition(game);
                andConditions[i].state = "unsatisfied";
            }
        }
    }
}
