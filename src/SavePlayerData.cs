/*
 * Serializable per-faction record of resources, damage and spending tallies, identity, tech
 * levels, diplomacy lists, formation pools and build orders, with defaults for a new player.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    [Serializable]
    public class SavePlayerData
    {
        public float credits = 500000;
        public float metal = 500000;
        public float influencePoints = 100;

        public float hullDamageTaken = 0;
        public float shieldsDamageTaken = 0;
        public float totalDamageTaken = 0;

        /// <summary>
        /// These start equal to the starting resources, so on a new record current and previous
        /// values do not differ.
        /// </summary>
        public float previousCredits = 500000;
        public float previousMetal = 500000;
        public float previousInfluencePoints = 100;

        /// <summary>
        /// The spend, total, harvest and gain tallies have no initializer, so each starts at 0.
        /// </summary>
        public float currentOreSpent;
        public float currentCreditsSpent;
        public float currentIPSpent;

        public float currentOreTotal;
        public float currentCreditsTotal;
        public float currentIPTotal;

        public float totalOreHarvested;
        public float totalCreditsHarvested;
        public float totalOreGained;
        public float totalCreditsGained;
        

        public string factionName = "player";
        public string factionType = "empire";
        public string difficulty = "easy";
        public Color color = Color.Gray;
        public int team = 0;

        public int techLevelLimit = 4;
        public int techLevel = 1;
        public int systemTechLevel = 1;

        
        /// <summary>
        /// Every list field is created empty together with the object, so a new record holds no
        /// null lists; hasBuildOrders starts false regardless of buildOrders.
        /// </summary>
        public List<TechData> playerTechs = new List<TechData>();


        public List<String> allies = new List<String>();
        public List<String> enemies = new List<String>();
        public List<String> neutrals = new List<String>();

        public List<FormationVector> formationNodesPool = new List<FormationVector>();
        public List<FormationVector> formationNodesRaw = new List<FormationVector>();
        public List<CompBuildOrder> buildOrders = new List<CompBuildOrder>();
        

        public bool hasBuildOrders = false;


    }
}
