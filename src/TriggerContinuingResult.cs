using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A result updated on every update while its trigger executes; the trigger finishes only
    /// once every continuing result reads "satisfied".
    /// </summary>
    [Serializable]
    public class TriggerContinuingResult
    {
        public string state = "unsatisfied";

        public virtual void Update(Game1 game)
        {

        }
    }
}
