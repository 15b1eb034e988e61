using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A condition checked on every update while its trigger executes. Trigger.Update stops at
    /// the first one that is not "satisfied"; one that reads "unsatisfied" re-arms the trigger.
    /// </summary>
    [Serializable]
    public class TriggerContinuingCondition
    {
        public string state = "unsatisfied";

        public virtual void Update(Game1 game)
        {

        }
    }
}
