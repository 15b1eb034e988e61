/*
 * Holds one campaign's saved state as a serializable set of public fields: save slot details, the
 * current sector, quest, boss and node, dialogue and battle flags, turn and zone counters, fleet
 * and map sub-objects, and lists of control groups, quests, characters, dialogue options and
 * chosen units. It has no behaviour; other code reads and writes the fields directly, and the
 * initializers give the values a new campaign starts from.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    [System.Serializable]
    public class CampaignData
    {
        public bool activeSaveFile;
        /// <summary>
        /// Starts at 1, while the other turn and zone counters start at 0.
        /// </summary>
        public int saveZoneNum = 1;
        public int saveTurnNum;

        public int randomSeed;
        public int sectorNumber;
        public int selectedQuest;
        public int currentBoss;
        public int currentNode;

        public bool nodeDialogueVisible;
        public bool battlePanelVisible;
        public bool battleActive;
        public bool battleFinished;
        public int lastDialogueChoice;

        public string fileSaveName = "";

        public int currentTurn;
        public int modifiedCurrentTurn;
        public int currentZone;

        public string difficulty = "easy";

        public string zoneType = "tutorial";

        public CampaignFleetData campaignFleetData = new CampaignFleetData();
        public CampaignMapData campaignMapData = new CampaignMapData();

        public List<ControlGroup> controlGroups = new List<ControlGroup>();

        public List<CampaignQuest> quests = new List<CampaignQuest>();
        public List<CampaignCharacter> characters = new List<CampaignCharacter>();
        /// <summary>
        /// Starts at -1 rather than 0, so a fresh campaign holds a value distinct from zone 0.
        /// </summary>
        public int lastBossZone = -1;
        public List<string> bossFoughtOrder = new List<string>();

        public List<string> currentDialogueOptions = new List<string>();


        public int empireArmadaStartNode = -1;
        public List<int> chosenUnits = new List<int>();
    }
}
