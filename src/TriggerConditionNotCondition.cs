/*
 * Inverts a list of child conditions: each update runs every child's Update and becomes satisfied
 * only if none of them ends up in the "satisfied" state. With requireConditionsAllAtOnce, each
 * child's state is set back to "unsatisfied" before its update, so only what holds in the current
 * update counts. Without it, a child that latched earlier keeps this condition blocked until
 * ResetCondition runs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerConditionNotCondition : TriggerCondition
    {
        /// <summary>
        /// An empty list satisfies on the first update, since noConditionsFound is never cleared.
        /// </summary>
        public List<TriggerCondition> notConditions = new List<TriggerCondition>();

        public bool requireConditionsAllAtOnce = true;

        public override void Update(Game1 game)
        {
            if (this.state != "satisfied")
            {
                //exclusively checking if no conditions are met
                bool noConditionsFound = true;

                for (int i = 0; i < this.notConditions.Count; i++)
                {
                    if (this.requireConditionsAllAtOnce)
                    {
                        // This also forces children that skip their work once satisfied, such as
                        // the key-press condition, to check again.
                        this.notConditions[i].state = "unsatisfied";
                    }

                    this.notConditions[i].Update(game);

                    //if any is satisfied, don't satisfy
                    if(this.notConditions[i].state == "satisfied")
                    {
                        // There is no break, so every child is still updated in each pass.
                        noConditionsFound = false;
                    }
                }

                if (noConditionsFound)
                {
                    this.satisfied = true;
                    this.state = "satisfied";
                }
            }
        }

        /// <summary>
        /// Only the children are reset; this condition's own state and satisfied fields are left as
        /// they are.
        /// </summary>
        public override void ResetCondition(Game1 game)
        {
            for (int i = 0; i < notConditions.Count; i++)
            {
                notConditions[i].ResetCondition(game);
                notConditions[i].state = "unsatisfied";
            }
        }
    }
}
