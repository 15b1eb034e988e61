using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Per-faction state for one match: resources, tech, relations, fog and territory. Players are
    /// matched to objects by factionName.
    /// </summary>
    public class PlayerData
    {
        //stats
        public float hullDamageTaken = 0; //amount of damage taken to hulls - used for stats in battle results screen
        public float shieldsDamageTaken = 0; //amount of damage taken to shields
        /// <summary>
        /// Meant to equal hull plus shield damage; keep all three updated together.
        /// </summary>
        public float totalDamageTaken = 0; //hull + shield damage taken

        public float currentOreSpent = 0;
        public float currentCreditsSpent = 0;
        public float currentIPSpent = 0;

        public float currentOreTotal = 0;
        public float currentCreditsTotal = 0;
        public float currentIPTotal = 0;

        //all metal, credits and ip totals harvested
        public float totalOreHarvested = 0;
        public float totalCreditsHarvested = 0;

        //all metal, credits and ip totals gained
        public float totalOreGained = 0;
        public float totalCreditsGained = 0;

        //Total usable power
        public float excessPower;
        public float surplusPower;

        public float credits = 500000;
        public float metal = 500000;
        public float influencePoints = 100;

        /// <summary>
        /// Start equal to the current amounts, so any change in resources can be found by comparing
        /// against them.
        /// </summary>
        public float previousCredits = 500000;
        public float previousMetal = 500000;
        public float previousInfluencePoints = 100;

        /// <summary>
        /// One entry per outpost, shown in the GUI.
        /// </summary>
        public List<Vector2> outpostPowerList = new List<Vector2>(); //used to display the base power provided by each outpost in the gui

        public string factionName = "player";
        public string factionType = "empire";
        public string difficulty = "easy";
        public Color color = Color.Gray;
        public int team = 0;
        public int techLevelLimit = 4;
        public int techLevel = 1;

        public int systemTechLevel = 1;
        public List<string> completedTechs = new List<string>();
        public List<string> researchingTechs = new List<string>();
        public List<TechData> playerTechs = new List<TechData>();

        public CompAI solarSystemAI;
        public CompAI subSystemAI;

        /// <summary>
        /// Relations are stored as faction names and must match factionName exactly.
        /// </summary>
        public List<string> allies = new List<string>();
        public List<string> enemies = new List<string>();
        public List<string> neutrals = new List<string>();

        public List<FormationVector> formationNodesPool = new List<FormationVector>();
        public List<FormationVector> formationNodesRaw = new List<FormationVector>();
        public float tempFoggedMapTimer = 0;
        public List<ObjectGridQuadTree> tempFoggedSquares = new List<ObjectGridQuadTree>();
        public List<ObjectGridContainer> tempFoggedContainers = new List<ObjectGridContainer>();
        public List<PlayerFogGridData> fogExtraGridData = new List<PlayerFogGridData>();
        public List<ObjectGridContainer> territory = new List<ObjectGridContainer>();
    }
}
