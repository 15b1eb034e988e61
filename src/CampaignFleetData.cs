using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One campaign fleet: the player's own (CampaignData.campaignFleetData) or a faction a map
    /// node, dialogue option or quest brings into a battle. It holds the side's identity, its
    /// units and makeup, its starting resources, its portals, and the AI tuning that is copied
    /// into that faction's CompAI when the battle starts (the AI defaults are CompAI's).
    /// Serialized with the campaign saves.
    /// </summary>
    [Serializable]
    public class CampaignFleetData
    {
        public string owner = "player";
        public string faction = "empire";
        public int team = 0;
        public Color color = Color.Gray;
        public string difficulty = "easy";

        /// <summary>
        /// The player's campaign money. tempCredits holds store takings until they are added to
        /// credits.
        /// </summary>
        public float credits = 0;
        public float ore = 0;
        public float tempCredits = 0;

        /// <summary>
        /// Resources and tech level the side starts a battle with. While
        /// usesDefaultStartingResources is set, the node's difficulty overwrites the two amounts.
        /// </summary>
        public int startingCredits = 0;
        public int startingOre = 0;
        public bool usesDefaultStartingResources = true;
        public int startingTechLevel = 1;

        /// <summary>
        /// A flagship with no health left is not spawned.
        /// </summary>
        public CampaignFleetUnit flagship = new CampaignFleetUnit();
        public List<CampaignFleetUnit> fleetUnits = new List<CampaignFleetUnit>();
        /// <summary>
        /// Store and battle bookkeeping: units bought, sold and held back in the store, and the
        /// fleet as it was before the last battle.
        /// </summary>
        public List<CampaignFleetUnit> fleetUnitsBuy = new List<CampaignFleetUnit>();
        public List<CampaignFleetUnit> fleetUnitsSell = new List<CampaignFleetUnit>();
        public List<CampaignFleetUnit> fleetUnitsTemp = new List<CampaignFleetUnit>();
        public List<CampaignFleetUnit> unitsBeforeBattle = new List<CampaignFleetUnit>();
        /// <summary>
        /// Unit types and shares the side builds its forces from.
        /// </summary>
        public List<CampaignFleetMakeup> fleetMakeup = new List<CampaignFleetMakeup>();
        public List<TechData> unlockedTechs = new List<TechData>();

        /// <summary>
        /// The fleet enters through a fleet portal, at customPortalPosition when
        /// hasCustomPortalPosition is set. Extra portals each get a fleet of their own.
        /// </summary>
        public bool hasFleetPortal = true;
        public bool hasCustomPortalPosition = false;
        public Vector3 customPortalPosition = new Vector3(0, 0, 0);
        public float portalRetreatTime = 0;
        public List<CampaignFleetPortalData> extraPortals = new List<CampaignFleetPortalData>();

        // AI tuning, copied into the faction's CompAI.
        public bool enableAI = true;
        public bool alwaysReforms = true;
        public bool useNormalBehaviors = true;
        public bool productionEnabled = true;
        public bool baseBuildingEnabled = true;
        public bool scoutsEnabled = false;
        public bool campaignRushOverride = false;

        public bool overrideMaxDefensePlatforms = false;
        public int maxDefensePlatforms = 3;

        public float minimumAggression = -20f;
        public float minimumDefense = -20f;
        public float minimumConfrontation = -20f;
        public float minimumMapControl = -20f;

        public float maximumAggression = 30f;
        public float maximumDefense = 30f;
        public float maximumConfrontation = 30f;
        public float maximumMapControl = 30f;

        public float confrontationIncrease = 0f;
        public float confrontationIncreaseLowerCap = -20f;
        public float confrontationIncreaseHigherCap = 20f;

        public CampaignFleetData()
        {

        }
    }
}
