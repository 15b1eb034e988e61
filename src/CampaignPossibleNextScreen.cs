/*
 * Describes one candidate next campaign screen: a screen index, a chance defaulting to 1, and
 * conditions that must all hold. CheckConditions tests them in list order against the game and
 * stops at the first that fails.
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
    public class CampaignPossibleNextScreen
    {
        public int screenIndex;
        public float chance = 1;
        public List<CampaignNextScreenCondition> conditions = new List<CampaignNextScreenCondition>();

        public CampaignPossibleNextScreen(){}
        public CampaignPossibleNextScreen(int inScreenIndex, float inChance)
        {
            screenIndex = inScreenIndex;
            chance = inChance;
        }

        public bool CheckConditions(Game1 inGame)
        {
            // An empty conditions list falls through to true, so an unconditioned candidate always
            // qualifies.
            for (int i = 0; i < conditions.Count; i++)
            {
                if (!conditions[i].CheckCondition(inGame))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
