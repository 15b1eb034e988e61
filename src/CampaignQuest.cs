/*
 * Holds the serializable state of one campaign quest. That covers its text, display flags,
 * outcome, turn count, separate dialogue lists for won and lost outcomes, current dialogue
 * position and options, objectives, node unloading settings and escorting fleets. Only public
 * fields with defaults are defined, and there is no behaviour.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    [Serializable]
    public class CampaignQuest
    {
        public string title;
        public string description = "";

        public bool currentlyDisplayed;
        public bool showInQuestList = true;

        /// <summary>
        /// A quest starts out marked as won until something clears this flag.
        /// </summary>
        public bool questWon = true;
               
        public int turnCount;

        public List<CampaignDialogueData> dialogueScreensWon = new List<CampaignDialogueData>();

        public List<CampaignDialogueData> dialogueScreensLost = new List<CampaignDialogueData>();
        
        public int dialogueChoice;

        public int currentDialogueScreen;

        public List<string> currentDialogueOptions = new List<string>();

        public List<CampaignQuestObjective> objectives = new List<CampaignQuestObjective>();

        public bool unloadAtEveryNode = true;

        public List<int> unloadAtNodes = new List<int>();

        public List<CampaignFleetData> escortingPlayers = new List<CampaignFleetData>();

        
    }
}
