/*
 * Tests one serializable campaign condition against the campaign characters. Only
 * "factionRelationshipAbove" is evaluated, and every other conditionType, including the default
 * "null", passes.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    [Serializable]
    public class CampaignNextScreenCondition
    {
        public string conditionType = "null";
        public string factionName;
        public float relationship;

        public bool CheckCondition(Game1 inGame)
        {
            if (conditionType == "factionRelationshipAbove")
            {
                // Duplicate names are all checked, so any matching entry at or above the threshold
                // passes. If no entry matches, the result is false.
                for (int i = 0; i < inGame.campaignData.characters.Count; i++)
                {
                    if (inGame.campaignData.characters[i].name == factionName)
                    {
                        if (inGame.campaignData.characters[i].relationship >= relationship)
                        {
                            return true;
                        }
                        
                    }
                }

                return false;
            }

            return true;
        }
        
    }
}
