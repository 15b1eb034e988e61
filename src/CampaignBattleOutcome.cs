/*
 * Holds what a campaign battle result carries, including achievements, a recon text, result
 * dialogue and the trigger IDs that decide whether the outcome applies.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Collections.Generic;

namespace EmpyreanFrontier
{    
    [Serializable]
    public class CampaignBattleOutcome
    {
        public List<AchievementData> achievementDataList = new List<AchievementData>();
        public string reconDescription = "null";

        public List<CampaignDialogueData> resultDialogueData = new List<CampaignDialogueData>();
        
        public List<string> outcomeConditionTriggers = new List<string>();

        public int triggerSet = 1;
        public int startResultScreen = 0;

        public void Initialize()
        {
        }

        /// <summary>
        /// Returns true when there are no condition IDs. Otherwise it returns true only if no
        /// trigger in game.level1 whose idString matches a listed ID is in the "checking" state. An
        /// ID with no matching trigger does not block the result, and duplicate IDs change nothing.
        /// For example, conditions A and B where A's trigger is still checking give false.
        /// </summary>
        public bool CheckIfSatisfied(Game1 game)
        {
            bool returnBool = true;
            if (outcomeConditionTriggers.Count == 0)
                returnBool = true;
            else
            {
                returnBool = false;
                bool returnBool2 = true;

                for (int i = 0; i < outcomeConditionTriggers.Count; i++) //For each check condition
                {
                    for (int j = 0; j < game.level1.triggers.Count; j++) //for each trigger in game level
                    {
                        if(outcomeConditionTriggers[i] == game.level1.triggers[j].idString) //if outcome condition id string matches trigger ID
                        {
                            if (game.level1.triggers[j].triggerState == "checking") //if trigger active
                                returnBool2 = false;
                        }

                    }                    
                }
                if (returnBool2 == true)
                    returnBool = true;
            }
            return returnBool;
        }
    }
}
