/*
 * Keeps a set of units and their selection parts highlighted on each update while the result runs.
 * The alpha comes from a clock that advances by each frame's elapsed game time. The ids can be
 * refreshed from the helper on the first update only or on every update. Without limitedTime the
 * result is never marked satisfied, so the highlight lasts as long as the trigger keeps updating
 * it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Lights up the units in selectedIDs in highlightColor while the trigger runs, flashing
    /// between flashMin and maxHighlightAlpha every flashPeriod seconds (steady with a period of
    /// 0). With limitedTime it stops after timeLimit seconds.
    /// </summary>
    [Serializable]
    public class TriggerResultHighlightUnits : TriggerResult
    {
        public Vector3 highlightColor = new Vector3(1, 1, 1);
        public float maxHighlightAlpha = 1;
        public float flashPeriod;
        public float flashMin;
        public bool highlightGlass;
        public bool limitedTime;
        public float timeLimit;
        public float time;
        public bool updateSelectedIDs;
        public bool updateSelectedIDsOnce = true;
        public bool hasUpdatedSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void ResetResult(Game1 game)
        {
            // Restarts the flash cycle and the time limit for the trigger's next run.
            time = 0;
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                // With updateSelectedIDsOnce set, hasUpdatedSelectedIDs stops later refreshes, so
                // units that match the filter afterwards aren't added.
                if (updateSelectedIDs && (!updateSelectedIDsOnce || !hasUpdatedSelectedIDs))
                {
                    triggerUpdateSelectedIDs.selectedIDs.Clear();
                    triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                    // The rebuilt ids are copied into a new list, so selectedIDs doesn't share the
                    // helper's list.
                    selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                    hasUpdatedSelectedIDs = true;
                }
                // Elapsed milliseconds are divided by 1000, so time, flashPeriod and timeLimit are
                // all in seconds.
                time += (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000;
                float alpha = maxHighlightAlpha;
                if (flashPeriod > 0)
                {
                    // A triangle wave from maxHighlightAlpha down to flashMin and back.
                    float phase = (time % flashPeriod) / flashPeriod;
                    // Example: flashPeriod 2, flashMin 0.2, maxHighlightAlpha 1 and time 0.5 give
                    // phase 0.25, |1 - 0.5| = 0.5 and alpha 0.6. Phase 0 gives 1 and phase 0.5
                    // gives 0.2.
                    alpha = flashMin + (maxHighlightAlpha - flashMin) * Math.Abs(1 - 2 * phase);
                }
                // The draw pass clears isHighlighted every frame, so it is set again each update.
                for (int i = 0; i < selectedIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(selectedIDs[i]);
                    if (index != -1)
                    {
                        // Copied into a new list so that adding the object itself doesn't change
                        // its selectionObjects.
                        List<GameObject> parts = new List<GameObject>(game.ActiveObjects[index].selectionObjects);
                        parts.Add(game.ActiveObjects[index]);
                        for (int j = 0; j < parts.Count; j++)
                        {
                            parts[j].isHighlighted = true;
                            parts[j].highlightColor = highlightColor;
                            parts[j].highlightAlpha = alpha;
                        }
                    }
                }
                // Checked after this frame's highlight is set, so the last frame still draws it.
                if (limitedTime && time >= timeLimit)
                {
                    state = "satisfied";
                    finished = true;
                }
            }
            base.Update(game);
        }
    }
}
