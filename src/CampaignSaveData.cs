using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    /// <summary>
    /// This is serialized as the campaign save, so renaming or removing a field breaks loading of
    /// existing saves.
    /// </summary>
    [System.Serializable]
    public class CampaignSaveData
    {
        public bool hasMapSave; // True once a map is created, used for various cutscenes.
        public bool activeSaveFile;
        public int randomSeed;
        public int sectorNumber; // Determines what sector map is loaded, which puts you in a certain system, and sets up all other parameters.
        /// <summary>
        /// Zone and node numbering start at 1 for a new save.
        /// </summary>
        public int mapSaveZone = 1; // Represents the zone we are on in the map.
        public int mapSaveNode = 1; // Represents which part of the map we're on. (battle, shop, etc.)
        public int currentNode;
        /// <summary>
        /// Difficulty is stored as text, and a new save starts at "easy".
        /// </summary>
        public string difficulty = "easy";
        public bool nodeDialogueVisible = false; // is the screen visible?
        public bool battlePanelVisible;
        public bool battleActive;
        public bool battleFinished;
        public int lastDialogueChoice;
        public int currentTurn;
        public int modifiedCurrentTurn;
        public int currentZone; // the zone that mapbattle1 is on.

        /// <summary>
        /// Nested save objects start non-null, so a fresh save can be written without filling them
        /// in first.
        /// </summary>
        public CampaignFleetData campaignFleetData = new CampaignFleetData(); // store all your fleet data here.

        // we gotta store the entire map somehow.
        public CampaignSaveMapData campaignSaveMapData = new CampaignSaveMapData();
        // Uh oh! Time to store the entire "current node" in case you quit out when you were unable to navigate.
        public CampaignNodeData currentNodeData = new CampaignNodeData();
        /// <summary>
        /// The open dialogue's options are stored so they can be shown again after loading.
        /// </summary>
        public List<string> currentDialogueOptions = new List<string>();
    }
}
