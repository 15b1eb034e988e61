using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One entry of a building's live build queue (GameObject.buildingQueue): the object being
    /// built, its build time and the costs still to pay. A skirmish save copies it field by field
    /// into a SaveBuildingQueue, storing the game object by id and type, and the load rebuilds it
    /// from there.
    /// </summary>
    public class UnitQueueObject
    {
        /// <summary>
        /// The object that is placed once the build finishes; null for entries that build no
        /// object of their own.
        /// </summary>
        public GameObject gameObject;
        public string objectType;

        public float currentBuildTime;
        public float buildTime = 1;
        /// <summary>
        /// Set once the shipyard has started this entry's build effects.
        /// </summary>
        public bool buildEffectsSpawned = false;

        public List<string> fleetShipyardShipsToBuild = new List<string>();

        public float initialCostCredits;
        public float initialCostOre;
        public float initialCostIP;

        public float remainingCostCredits;
        public float remainingCostOre;
        public float remainingCostIP;

        public bool spendsResources = true;

        /// <summary>
        /// Integer copies of the remaining and previous costs, kept next to the float costs.
        /// </summary>
        public int remainingCostCreditsInt;
        public int remainingCostOreInt;
        public int remainingCostIPInt;

        public int previousCostCreditsInt;
        public int previousCostOreInt;
        public int previousCostIPInt;
    }
}
