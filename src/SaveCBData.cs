using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Serializable snapshot of one celestial body in a skirmish save: its state, its trade
    /// routes and the modules built on it.
    /// </summary>
    [Serializable]
    public class SaveCBData
    {
        public int id;
        public float atmosphereStrength;
        public float influenceRadius;
        public float currentCommerceTime;
        public string owner = "neutral";
        public Vector3 directionRadians = new Vector3(0, 0, 0);

        /// <summary>
        /// One entry per trade route, filled together: index k of tradeRouteTimes belongs to the
        /// route to the body with id tradeRouteOtherPlanetID[k].
        /// </summary>
        public List<float> tradeRouteTimes = new List<float>();
        public List<int> tradeRouteOtherPlanetID = new List<int>();

        /// <summary>
        /// Upgrade modules (upgradeConnectingModules) and base modules (connectingModules).
        /// </summary>
        public List<SaveBuildingModule> lunarModules = new List<SaveBuildingModule>();
        public List<SaveBuildingModule> celestialModules = new List<SaveBuildingModule>();
    }
}
