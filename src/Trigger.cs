/*
 * Runs a mission trigger as a string-keyed state machine that is driven once per call to Update.
 * In "checking" it advances its conditions until all are satisfied. In "executing" it runs its
 * results and continuing results, then either returns to "checking" with conditions and results
 * reset or moves to "finished", after which Update changes nothing more. Conditions and results
 * are shared objects whose state strings this class reads and overwrites. Draw is separate and
 * uses the satisfied and finished fields rather than triggerState.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class Trigger
    {
        public List<int> triggerSets = new List<int>();
        public List<TriggerCondition> conditions = new List<TriggerCondition>();
        public List<TriggerContinuingCondition> continuingConditions = new List<TriggerContinuingCondition>();
        public List<TriggerResult> results = new List<TriggerResult>();
        public List<TriggerContinuingResult> continuingResults = new List<TriggerContinuingResult>();
        public bool finished = false;
        public bool active = true;
        public bool isContinuing = false;
        public string triggerState = "checking";
        public string previousTriggerState = "checking";
        public bool satisfied = true;
        public List<TriggerCondition> endConditions = new List<TriggerCondition>();
        public bool requireConditionsAllAtOnce = false;
        public string idString = "";
        public int id = 0;
        public virtual void Update(Game1 game)
        {
            // Saved before any change, so after Update the pair shows whether this call moved the
            // state.
            previousTriggerState = triggerState;

            if (triggerState == "checking")
            {

                for (int i = 0; i < conditions.Count; i++)
                {
                    bool check = true;
                    // A condition with waitForOtherConditions is skipped while the one before it
                    // is "unsatisfied". The first condition is always updated, and any other state
                    // string on the previous condition does not block.
                    if (i > 0)
                    {
                        if (conditions[i - 1].state == "unsatisfied")
                        {
                            check = false;
                        }
                    }
                    if (!conditions[i].waitForOtherConditions || check)
                    {
                        conditions[i].Update(game);
                    }
                }
                bool everyonSatisfied = true;
                for (int i = 0; i < conditions.Count; i++)
                {
                    if (conditions[i].state != "satisfied")
                    {
                        everyonSatisfied = false;
                        // Setting i to Count ends the loop at the first condition that is not
                        // satisfied.
                        i = conditions.Count;
                    }
                }
                // With requireConditionsAllAtOnce, partial progress is dropped each call: unless
                // every condition is satisfied in the same Update, all states are set back to
                // "unsatisfied" without calling ResetCondition.
                if (requireConditionsAllAtOnce && !everyonSatisfied)
                {
                    for (int i = 0; i < conditions.Count; i++)
                    {
                        conditions[i].state = "unsatisfied";
                    }
                }
                // This is checked in two passes, first the conditions without
                // waitForOtherConditions and then the waiting ones, so the trigger fires only when
                // every condition is "satisfied". An empty list passes, so such a trigger fires on
                // its first Update.
                everyonSatisfied = true;
                for (int i = 0; i < conditions.Count; i++)
                {
                    if (!conditions[i].waitForOtherConditions && conditions[i].state != "satisfied")
                    {
                        everyonSatisfied = false;
                        i = conditions.Count;
                    }
                }
                if (everyonSatisfied)
                {
                    for (int i = 0; i < conditions.Count; i++)
                    {
                        if (conditions[i].waitForOtherConditions && conditions[i].state != "satisfied")
                        {
                            everyonSatisfied = false;
                            i = conditions.Count;
                        }
                    }
                }
                if (everyonSatisfied)
                {
                    triggerState = "executing";

                }
            }
            // This is not an else branch, so a trigger that switches to "executing" above runs its
            // results in the same Update.
            if (triggerState == "executing")
            {
                // While executing, a continuing trigger still updates its conditions on every
                // call.
                if (isContinuing)
                {
                    for (int i = 0; i < conditions.Count; i++)
                    {

                        conditions[i].Update(game);

                    }
                }

                for (int i = 0; i < results.Count; i++)
                {
                    // A result the mission loader did not set up is set up on its first run.
                    if (!results[i].hasInit)
                    {
                        results[i].Init(game);
                    }
                    results[i].Update(game);
                }
                for (int i = 0; i < continuingResults.Count; i++)
                {
                    continuingResults[i].Update(game);
                }




            }

            if (triggerState == "executing")
            {
                bool checkAgain = false;
                bool doneOnce = true;
                // doneOnce starts true. It is cleared by a continuing condition in any state other
                // than "satisfied" or "unsatisfied", and by any result or continuing result not
                // yet "satisfied".
                for (int i = 0; i < continuingConditions.Count; i++)
                {
                    continuingConditions[i].Update(game);
                    if (continuingConditions[i].state != "satisfied")
                    {
                        // Continuing conditions are updated in order only up to the first one that
                        // is not satisfied. An "unsatisfied" one asks for a new round of checking;
                        // any other state makes the trigger wait.
                        if (continuingConditions[i].state == "unsatisfied")
                        {

                            checkAgain = true;
                        }
                        else
                        {
                            doneOnce = false;
                        }
                        i = continuingConditions.Count;
                    }


                }



                for (int i = 0; i < results.Count; i++)
                {
                    if (results[i].state != "satisfied")
                    {
                        doneOnce = false;
                    }
                }
                for (int i = 0; i < continuingResults.Count; i++)
                {
                    if (continuingResults[i].state != "satisfied")
                    {
                        doneOnce = false;

                    }
                }
                if (doneOnce)
                {
                    // Once everything is done, the trigger starts over if a continuing condition
                    // was unsatisfied or isContinuing is set. For example, an isContinuing trigger
                    // with no continuing conditions loops back each time its results are all
                    // satisfied.
                    if (checkAgain || isContinuing)
                    {
                        triggerState = "checking";
                        // ResetCondition and ResetResult are called before the state strings are
                        // forced to "unsatisfied", so the next round starts from the reset
                        // objects.
                        for (int i = 0; i < conditions.Count; i++)
                        {
                            conditions[i].ResetCondition(game);
                            conditions[i].state = "unsatisfied";
                        }
                        for (int i = 0; i < results.Count; i++)
                        {
                            results[i].ResetResult(game);
                            results[i].state = "unsatisfied";

                        }
                    }
                    else
                    {
                        // In "finished" none of the branches above match, so later Update calls
                        // only copy triggerState into previousTriggerState.
                        triggerState = "finished";
                    }
                }
            }
        }
        public virtual void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {

            // Results are drawn only while the main interface is named "Game", satisfied is true
            // and finished is false; Update sets neither field.
            if (satisfied && !finished && game.mainInterface.name == "Game")
            {
                for (int i = 0; i < results.Count; i++)
                {
                    results[i].Draw(game, gameTime, viewMatrix, projectionMatrix);

                }
            }


        }



    }
}
