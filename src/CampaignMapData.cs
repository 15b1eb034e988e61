/*
 * Stores a campaign map's nodes, links and visited node indices, and CheckMapLayout makes sure the
 * map has at least one enemy, one neutral and one player base. It counts bases only in the first
 * third of mapNodes and places any missing kind with a Random seeded from inSeed, so the same seed
 * gives the same layout. It then re-initializes node 0 with its own properties.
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
    public class CampaignMapData
    {
        public int totalNodes;
        public int idealTurns = 15;
        public List<CampaignNodeData> mapNodes = new List<CampaignNodeData>();
        public List<CampaignLineData> mapLines = new List<CampaignLineData>();
        public List<int> visitedNodes = new List<int>();

        /// <summary>
        /// Enemy and neutral bases go at indices from 3 up to Count / 3 minus one, and the player
        /// base goes in the middle third. Each redraw loop keeps a newly placed base off an index
        /// already used in this call. With 30 nodes, enemy and neutral land in 3..9 and the ally in
        /// 10..19.
        /// </summary>
        public void CheckMapLayout(Game1 inGame, int inSeed)
        {
            Random mapRandom = new Random(inSeed);

            int enemyNodes = 0;
            int neutralNodes = 0;
            int allyNodes = 0;

            // Only indices below Count / 3 are scanned, so a base placed later in the list does
            // not count, and its kind is added again if it is missing from the first third.
            for (int i = 0; i < mapNodes.Count / 3; i++)
            {
                if (mapNodes[i].isBase)
                {
                    if (mapNodes[i].owner == "neutral")
                        neutralNodes++;
                    else if (mapNodes[i].owner == "player")
                        allyNodes++;
                    else
                        enemyNodes++;
                }
            }

            // -1 means no enemy base was placed in this call, so the later redraw checks cannot
            // match it.
            int randEnemy = -1;
            if (enemyNodes == 0)
            {
                randEnemy = mapRandom.Next(3, mapNodes.Count / 3);
                CampaignNodeProperties campaignNodeProp = new CampaignNodeProperties();
                campaignNodeProp.isBase = true;
                if (inGame.campaignData.zoneType == "frontier")
                    campaignNodeProp.owner = "pirates";
                else
                    campaignNodeProp.owner = "pirates";
                campaignNodeProp.reconDescription = "A pirate base is located in this sector.";
                mapNodes[randEnemy].InitCampaignNode(inGame, inSeed, false, campaignNodeProp, false, "null", false);
            }

            int randNeutral = -1;
            if (neutralNodes == 0)
            {
                randNeutral = mapRandom.Next(3, mapNodes.Count / 3);
                // If both an enemy and a neutral base are added, Count / 3 must exceed 4.
                // Otherwise the redraw may also pick the index just after randEnemy.
                while (randNeutral == randEnemy)
                    randNeutral = mapRandom.Next(3, mapNodes.Count / 3 > 4 ? mapNodes.Count / 3 : randEnemy + 2);
                CampaignNodeProperties campaignNodeProp = new CampaignNodeProperties();
                campaignNodeProp.isBase = true;
                campaignNodeProp.owner = "neutral";
                campaignNodeProp.reconDescription = "A neutral base is located in this sector.";
                mapNodes[randNeutral].InitCampaignNode(inGame, inSeed, false, campaignNodeProp, false, "null", false);
            }

            int randAlly = -1;
            if (allyNodes == 0)
            {
                randAlly = mapRandom.Next(mapNodes.Count / 3, 2 * mapNodes.Count / 3);
                while (randAlly == randEnemy || randAlly == randNeutral)
                    randAlly = mapRandom.Next(mapNodes.Count / 3, 2 * mapNodes.Count / 3);
                CampaignNodeProperties campaignNodeProp = new CampaignNodeProperties();
                campaignNodeProp.isBase = true;
                campaignNodeProp.owner = "player";
                campaignNodeProp.reconDescription = "An allied base is located in this sector.";
                mapNodes[randAlly].InitCampaignNode(inGame, inSeed, false, campaignNodeProp, false, "null", false);
            }

            // Node 0 is re-initialized with its own base flag, owner and recon text, and its third
            // argument is true, where every other call here passes false.
            CampaignNodeProperties campaignNodePropOverload = new CampaignNodeProperties();
            campaignNodePropOverload.isBase = mapNodes[0].isBase;
            campaignNodePropOverload.owner = mapNodes[0].owner;
            campaignNodePropOverload.reconDescription = mapNodes[0].reconDescription;
            mapNodes[0].InitCampaignNode(inGame, inSeed, true, campaignNodePropOverload, false, "null", false);
        }
    }
}
