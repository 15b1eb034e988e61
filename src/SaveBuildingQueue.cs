/*
 * Holds a serializable snapshot of one build queue entry. It records the object being built, its
 * build progress, the shipyard ships queued to build, and the costs in initial, remaining, integer
 * and previous-integer form. The class has no logic.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class SaveBuildingQueue
    {
        /// <summary>
        /// -1 and the string "null" mark an entry with no object.
        /// </summary>
        public int gameObjectID = -1;
        public string gameObjectType = "null";
        public string objectType;

        public float currentBuildTime;
        public float buildTime = 1;

        public List<string> fleetShipyardShipsToBuild = new List<string>();

        public float initialCostCredits;
        public float initialCostOre;
        public float initialCostIP;

        public float remainingCostCredits;
        public float remainingCostOre;
        public float remainingCostIP;

        public bool spendsResources = true;

        /// <summary>
        /// Integer counterparts of the float remaining costs, kept side by side.
        /// </summary>
        public int remainingCostCreditsInt;
        public int remainingCostOreInt;
        public int remainingCostIPInt;

        public int previousCostCreditsInt;
        public int previousCostOreInt;
        public int previousCostIPInt;
    }
}
