using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A trade route between two celestial bodies of the same owner that both have a trade
    /// module. Each body keeps its own entry, with itself as thisPlanet. The body's update sets
    /// tradeInterval, bonusIncome and isActive each frame and counts currentTradeTime up towards
    /// the interval.
    /// </summary>
    public class TradeRoute
    {
        public CelestialBody thisPlanet;
        public CelestialBody otherPlanet;

        public bool isActive = false;
        /// <summary>
        /// Seconds between trade runs, and the seconds counted since the last one.
        /// </summary>
        public float tradeInterval = 30.0f;
        public float currentTradeTime = 0.0f;
        public float bonusIncome = 0.0f;
    }
}
