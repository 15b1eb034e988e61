using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Result of a strength check between AI units and enemy units.
    /// </summary>
    public class CompStrengthComparison
    {
        public float comparisonResult;
        public List<int> inAIUnits = new List<int>(); // objectIDs of units we have against them
        public List<int> inEnemyUnits = new List<int>(); // objectIDs of their units against us
        /// <summary>
        /// Starts at 2 seconds.
        /// </summary>
        public float countdownTimer = 2f;
    }
}
