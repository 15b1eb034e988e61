/*
 * Counts timeRemaining down by each frame's elapsed game time and becomes satisfied at zero. The
 * first Update stores the configured time so that ResetCondition can restore it. With
 * tiedToSystem, a paused system halts the count.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Satisfied when timeRemaining seconds of game time have run down. With tiedToSystem the
    /// clock stops while the system systemID is paused.
    /// </summary>
    [Serializable]
    public class TriggerConditionTimer : TriggerCondition
    {
        public float timeRemaining = 10;
        public bool tiedToSystem;
        public int systemID;
        /// <summary>
        /// This value is only used once hasSetBaseTimeRemaining is set. Before the first Update,
        /// ResetCondition leaves timeRemaining untouched.
        /// </summary>
        private float baseTimeRemaining = 10;
        private bool hasSetBaseTimeRemaining;

        public override void Update(Game1 game)
        {
            // The first Update records the configured time for ResetCondition.
            if (!hasSetBaseTimeRemaining)
            {
                baseTimeRemaining = timeRemaining;
                hasSetBaseTimeRemaining = true;
            }
            if (state != "satisfied")
            {
                bool counts = true;
                if (tiedToSystem)
                {
                    // A systemID that matches no system gives -1, and in that case the clock keeps
                    // running.
                    int systemIndex = game.FindSolarSystemWithIndex(systemID);
                    if (systemIndex != -1 && game.level1.solarSystems[systemIndex].systemPaused)
                    {
                        counts = false;
                    }
                }
                if (counts)
                {
                    // Milliseconds are converted to seconds. At 60 frames a second each frame
                    // takes off about 0.0167, so the default of 10 lasts about 600 frames.
                    timeRemaining -= (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000;
                }
                if (timeRemaining <= 0)
                {
                    // The value is clamped so that an overshoot such as -0.01 is not kept.
                    timeRemaining = 0;
                    satisfied = true;
                    state = "satisfied";
                }
            }
        }

        public override void ResetCondition(Game1 game)
        {
            base.ResetCondition(game);
            if (hasSetBaseTimeRemaining)
            {
                timeRemaining = baseTimeRemaining;
            }
        }
    }
}
