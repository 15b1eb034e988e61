using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Base mission condition. Trigger.Update calls Update until state reads "satisfied";
    /// subclasses test the game and set satisfied and state themselves.
    /// </summary>
    [Serializable]
    public class TriggerCondition
    {
        public bool satisfied = false;
        /// <summary>
        /// Compared as a string: "satisfied" or "unsatisfied".
        /// </summary>
        public string state = "unsatisfied";
        /// <summary>
        /// Such a condition is only updated while the condition before it in the trigger is not
        /// "unsatisfied", so waiting conditions run in sequence.
        /// </summary>
        public bool waitForOtherConditions = true;
        public List<int> selectedIDs = new List<int>();

        public virtual void Update(Game1 game)
        {

        }
        /// <summary>
        /// Called when a trigger re-arms. Trigger.Update sets state back to "unsatisfied" itself.
        /// </summary>
        public virtual void ResetCondition(Game1 game)
        {
            satisfied = false;
        }
    }
}
