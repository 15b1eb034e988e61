/*
 * Changes the state of other triggers, and possibly its own, in one pass over every trigger in the
 * level. A trigger is acted on when its idString is listed or its id equals targetID, and every
 * matching trigger is handled. Reset takes precedence over satisfyTarget. The continuing status is
 * changed first in either case.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Acts on the triggers named in triggerStrings (or with id targetID): marks them finished
    /// (satisfyTarget), or with resetTarget sets them back to checking with fresh conditions and
    /// results, and with changeContinuingStatus sets their isContinuing.
    /// </summary>
    [Serializable]
    public class TriggerResultSatisfyTrigger : TriggerResult
    {
        public List<string> triggerStrings = new List<string>();
        /// <summary>
        /// A value of -1 turns matching by id off, leaving only the idString list.
        /// </summary>
        public int targetID = -1;
        public bool satisfyTarget = true;
        public bool resetTarget;
        public bool changeContinuingStatus;
        public bool newContinuingStatus;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                bool resetSelf = false;
                for (int i = 0; i < game.level1.triggers.Count; i++)
                {
                    Trigger target = game.level1.triggers[i];
                    if (triggerStrings.Contains(target.idString) || (targetID != -1 && target.id == targetID))
                    {
                        if (changeContinuingStatus)
                        {
                            target.isContinuing = newContinuingStatus;
                        }
                        if (resetTarget)
                        {
                            // Each condition and result is reset through its own method and also
                            // forced back to unsatisfied, and each result to not finished, so the
                            // trigger runs again from the start.
                            target.triggerState = "checking";
                            for (int j = 0; j < target.conditions.Count; j++)
                            {
                                target.conditions[j].ResetCondition(game);
                                target.conditions[j].state = "unsatisfied";
                            }
                            for (int j = 0; j < target.results.Count; j++)
                            {
                                target.results[j].ResetResult(game);
                                target.results[j].state = "unsatisfied";
                                target.results[j].finished = false;
                                // Found when the trigger being reset holds this result. Its state
                                // is then left as just set.
                                if (target.results[j] == this)
                                {
                                    resetSelf = true;
                                }
                            }
                        }
                        else if (satisfyTarget)
                        {
                            target.triggerState = "finished";
                        }
                    }
                }
                // A trigger that resets itself leaves this result ready for its next run.
                if (!resetSelf)
                {
                    state = "satisfied";
                }
            }
            base.Update(game);
        }
    }
}
