using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class SaveUnitData//note: the effects need to have a memory of the closest spot to the star and gravity well. then upon startup they will know where to go. so that they are by their star.
    {
        public int id;
        public string typeOfObject = "unknown";
        public string owner = "neutral";
        public Vector3 position = new Vector3(0, 0, 0);
        public Vector3 directionRadians = new Vector3(0, 0, 0);
        public Vector3 direction = new Vector3(0, 0, 0);
        public float veterancyExp = 0;
        public float size = 1;
        /// <summary>
        /// Defaults describe a finished unit at full health, shields and energy.
        /// </summary>
        public float percentBuilt = 100;
        public float currentHealth = 100;
        public float currentShields = 100;
        public float currentEnergy = 100;
        public float remainingLoadCredits = 0;//for ulcvs
        public float remainingLoadOre = 0;//for ulcvs
        /// <summary>
        /// A value of -1 means the unit belongs to no fleet.
        /// </summary>
        public int ownerFleetID = -1;
        public bool isFromFleet;
        public int currentSystemID;
        public List<Buff> buffs = new List<Buff>();


        public List<MoveOrder> moveOrders = new List<MoveOrder>();

        public List<SaveBuildingQueue> buildingQueue = new List<SaveBuildingQueue>();

        public List<CampaignUnitUpgrade> unitUpgrades = new List<CampaignUnitUpgrade>();

        /// <summary>
        /// Fleets nest their selected units' records here, so a record can hold a tree of records.
        /// This list starts null, unlike the other lists.
        /// </summary>
        public List<SaveUnitData> selectionUnitData;//used for fleets when they are in a selection group, usually saved and loaded for generals
    }
}
