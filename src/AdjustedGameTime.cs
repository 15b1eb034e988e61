/*
 * Turns the raw frame time into scaled game time: ticks times timeFactor plus savedUpTicks; call
 * Update after assigning gameTime each frame.
 */
using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class AdjustedGameTime
    {
        public GameTime gameTime;
        public float timeFactor = 1.0f;
        public TimeSpan ElapsedGameTime;
        public long savedUpTicks = 0;

        public void Update()
        {
            ElapsedGameTime = TimeSpan.FromTicks((long)(gameTime.ElapsedGameTime.Ticks * timeFactor) + savedUpTicks);
        }
    }
}
