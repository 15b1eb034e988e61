using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Builds the weighted list of encounter types a map location may become. The result
        /// depends on the owner string, whether the location is a base, and modifiedIndex. Each
        /// entry's chances is a relative weight, not a percentage. An owner not handled here, or an
        /// empire location that is not a base, gives an empty list. Entries whose weight is 0 stay
        /// in the list.
        /// </summary>
        public List<CampaignNodeChance> GetPossibleNodes(Game1 inGame, int inSeed, string owner, bool isBase)
        {
            List<CampaignNodeChance> tempReturnList = new List<CampaignNodeChance>();
            CampaignNodeChance tempNodeChance = new CampaignNodeChance();

            // Owner strings are compared exactly; a different case or spelling matches no branch.
            if (owner == "player")//"player", "pirates", "corporation", "empire"
            {
                tempNodeChance = new CampaignNodeChance();
                tempNodeChance.nodeType = "alliedStation1";
                tempNodeChance.chances = 1;
                tempReturnList.Add(tempNodeChance);
                // For a player-owned location, this sets up the allied station level while the
                // list is being built, and not only when that entry is picked.
                NodeAlliedStation1(inGame, inSeed);
            }
            else if (owner == "neutral")
            {
                if (isBase == false)
                {
                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "freeCS";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "freeShips1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "cloudLevel2";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "solarFlare1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyFleet1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "nebulaFleet1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "asteroidFleet1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "bastion1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator1";
                    tempNodeChance.chances = 15;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator2";
                    tempNodeChance.chances = 15;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator4Clouds";
                    // modifiedIndex acts as a progress gate. Entries behind a threshold keep
                    // weight 0 until it is passed. The thresholds used are greater than 7, 10 and
                    // 15.
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 15;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator3Flagship";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 15;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "commEnemyFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "escortCruiser1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "node3WayBattle1";
                    tempNodeChance.chances = 5;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "mineField1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "genericFvF1";
                    // Here the threshold changes the weight instead of hiding the entry: 10 after
                    // progress 10, 5 before.
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 10;
                    }
                    else
                    {
                        tempNodeChance.chances = 5;
                    }
                    tempReturnList.Add(tempNodeChance);
                }
                else
                {
                    //neutral base
                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "neutralStation1";
                    tempNodeChance.chances = 30;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "commAbandonedBase1";
                    tempNodeChance.chances = 30;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "commAbandonedBase2";
                    tempNodeChance.chances = 30;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "neutralStationUnderAttack1";
                    tempNodeChance.chances = 30;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "neutralStationUnderAttack2";
                    // Only unlocked once modifiedIndex is above 10, while the first variant is
                    // always available.
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 30;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroySuperWaveCannon1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase2";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "collectResources2";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "escortTradeShips";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "buildUpOutposts1";
                    tempNodeChance.chances = 30;
                    tempReturnList.Add(tempNodeChance);
                }
            }
            else if (owner == "pirates")
            {
                if (isBase == false)
                {
                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trapSpecialFighter";
                    // Locked behind the highest progress gate, so it shows up only once
                    // modifiedIndex is above 15.
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "cloudLevel1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "cloudLevel2";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trapClouds1";
                    // The trap entries in this branch open together once modifiedIndex is above 7.
                    if (this.modifiedIndex > 7)
                    {
                        tempNodeChance.chances = 25;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "warringFactions1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "warringFactions2";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "warringPirates2";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "warringPirates3";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "warringPirates4";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "node3WayBattle1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trap1";
                    if (this.modifiedIndex > 7)
                    {
                        tempNodeChance.chances = 25;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trap2";
                    if (this.modifiedIndex > 7)
                    {
                        tempNodeChance.chances = 25;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trap3";
                    if (this.modifiedIndex > 7)
                    {
                        tempNodeChance.chances = 25;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "nebulaFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "asteroidFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator1";
                    tempNodeChance.chances = 15;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator2";
                    tempNodeChance.chances = 15;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator4Clouds";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 15;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator3Flagship";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 15;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "commEnemyFleet1";
                    tempNodeChance.chances = 25;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "fireHawksFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "corsairsBastionFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "wreckersLeagueFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "splitFleet1";
                    // splitFleet1 and genericFvF2 move up from 10 to 20 after progress 10, while
                    // genericFvF1 moves down from 20 to 10. Their total of 40 for these three
                    // stays the same either way.
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 10;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "genericFvF1";
                    // Before progress 10 this entry is weighted 20, and after it 10, the reverse
                    // of its pair below.
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 10;
                    }
                    else
                    {
                        tempNodeChance.chances = 20;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "genericFvF2";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 10;
                    }
                    tempReturnList.Add(tempNodeChance);
                }
                else
                {
                    //pirate base
                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyBase1";
                    // The three enemyBase entries give this base list nothing until modifiedIndex
                    // is above 15. Until then, the heaviest entry is enemyBaseMultiGrid1 at 40.
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 10;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyBase2";
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 10;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyBase3";
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 10;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "warringFactionsBases1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "genericFvFBase1";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 10;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroySuperWaveCannon1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase2";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase3";
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyMiningTowers";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "bastion1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "escortTradeShips";
                    tempNodeChance.chances = 15;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyBaseMultiGrid1";
                    tempNodeChance.chances = 40;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "wreckersBase1";
                    tempNodeChance.chances = 30;
                    tempReturnList.Add(tempNodeChance);
                }
            }
            else if (owner == "corporation")
            {
                if (isBase == false)
                {
                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trapSpecialFighter";
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "cloudLevel1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "cloudLevel2";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trapClouds1";
                    if (this.modifiedIndex > 7)
                    {
                        tempNodeChance.chances = 25;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "warringFactions1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "warringFactions2";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trap1";
                    if (this.modifiedIndex > 7)
                    {
                        tempNodeChance.chances = 25;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trap2";
                    if (this.modifiedIndex > 7)
                    {
                        tempNodeChance.chances = 25;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "trap3";
                    if (this.modifiedIndex > 7)
                    {
                        tempNodeChance.chances = 25;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "nebulaFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "asteroidFleet1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator4Clouds";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 15;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "gladiator3Flagship";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 15;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "commEnemyFleet1";
                    tempNodeChance.chances = 25;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "splitFleet1";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 10;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "genericFvF1";
                    // In the corporation branch these two are 25/20 before progress 10 and 20/25
                    // after it, so the total stays at 45.
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 25;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "genericFvF2";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 25;
                    }
                    else
                    {
                        tempNodeChance.chances = 20;
                    }
                    tempReturnList.Add(tempNodeChance);
                }
                else
                {
                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyBase1";
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 10;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyBase2";
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 10;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyBase3";
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 10;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "warringFactionsBases1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "genericFvFBase1";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 10;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "huntMiners1";
                    // The two hunt variants open at different gates: this one after 15, the next
                    // one after 10.
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "huntMiners2";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroySuperWaveCannon1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase2";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase3";
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyMiningTowers";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "bastion1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "escortTradeShips";
                    tempNodeChance.chances = 15;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "enemyBaseMultiGrid1";
                    tempNodeChance.chances = 40;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "wreckersBase1";
                    tempNodeChance.chances = 30;
                    tempReturnList.Add(tempNodeChance);
                }
            }
            else if (owner == "empire")
            {
                // Empire locations offer encounters only when they are bases. A non-base empire
                // location returns an empty list.
                if (isBase)
                {
                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroySuperWaveCannon1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase1";
                    tempNodeChance.chances = 20;
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase2";
                    if (this.modifiedIndex > 10)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);

                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "destroyFortressBase3";
                    if (this.modifiedIndex > 15)
                    {
                        tempNodeChance.chances = 20;
                    }
                    else
                    {
                        tempNodeChance.chances = 0;
                    }
                    tempReturnList.Add(tempNodeChance);
                }
            }
            else if (owner == "armada")
            {
                if (isBase == false)
                {
                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "armada1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    // armada2 is offered only while a flagship exists and still has health left.
                    // Without it, only armada1 can come up at a non-base armada location.
                    if (inGame.campaignData.campaignFleetData.flagship != null && inGame.campaignData.campaignFleetData.flagship.currentHealth > 0f)
                    {//player really
                        tempNodeChance = new CampaignNodeChance();// add a new possible result node
                        tempNodeChance.nodeType = "armada2";
                        tempNodeChance.chances = 10;
                        tempReturnList.Add(tempNodeChance);
                    }
                }
                else
                {
                    tempNodeChance = new CampaignNodeChance();// add a new possible result node
                    tempNodeChance.nodeType = "armada1";
                    tempNodeChance.chances = 10;
                    tempReturnList.Add(tempNodeChance);

                    // At an armada base, a living flagship adds both armada2 and armada3 next to
                    // armada1.
                    if (inGame.campaignData.campaignFleetData.flagship != null && inGame.campaignData.campaignFleetData.flagship.currentHealth > 0f)
                    {//player really
                        tempNodeChance = new CampaignNodeChance();// add a new possible result node
                        tempNodeChance.nodeType = "armada2";
                        tempNodeChance.chances = 10;
                        tempReturnList.Add(tempNodeChance);

                        tempNodeChance = new CampaignNodeChance();// add a new possible result node
                        tempNodeChance.nodeType = "armada3";
                        tempNodeChance.chances = 10;
                        tempReturnList.Add(tempNodeChance);
                    }
                }
            }
            
            
            // Quest removal and the recency penalty run after every branch, so the weights set
            // above are the starting values, not the final ones.
            tempReturnList = RemoveImpossibleNodes( inGame, inSeed, owner, isBase, tempReturnList);

            return tempReturnList;
        }

        /// <summary>
        /// Drops entries that an active quest rules out, then lowers the weight of entry types the
        /// player has met recently. The list passed in is changed in place and also returned. The
        /// outer loop walks from the back so that RemoveAt does not shift entries that are still to
        /// be checked.
        /// </summary>
        public List<CampaignNodeChance> RemoveImpossibleNodes(Game1 inGame, int inSeed, string owner, bool isBase, List<CampaignNodeChance> inList)
        {
            //some nodes can't show up is a player has a particular quest, such as escorting a trade route to give a goodie to someone
            for (int k = inList.Count - 1; k >= 0; k--)
            {//go through possible nodes
                for (int i = 0; i < inGame.campaignData.quests.Count; i++)
                {//go through all quests
                    // Reset for each quest, so a single matching quest is enough to remove the
                    // entry.
                    bool hasImpossibleNode = false;
                    //fire hawks trade route
                    for (int j = 0; j < inGame.campaignData.quests[i].escortingPlayers.Count; j++)
                    {//go through all escorting players in that quest
                        // Matched against the exact owner string "fire hawks", with a space. That
                        // is a different spelling from the fireHawksFleet1 node type.
                        if (inGame.campaignData.quests[i].escortingPlayers[j].owner == "fire hawks")
                        {//fire hawk's trade route
                            // While such an escort is active, the fire hawks fleet encounter is
                            // taken out of the possible list entirely, not just down-weighted.
                            if (inList[k].nodeType == "fireHawksFleet1")
                            {
                                hasImpossibleNode = true;
                            }
                        }
                    }
                    if (hasImpossibleNode)
                    {
                        inList.RemoveAt(k);
                    }
                }
            }

            //the next bit says that if the player has visited a type of node before, then that type of node is less likely to show up. The likelihood is redued by a factor of 50%
            // if the node shows up for the second instance, and by a factor of 65% if the node shows up for the 3rd+ instance

            //first set up a list of nodes the player has visited
            List<int> visitedNodesList = new List<int>();
            // visitedNodes holds indexes into mapNodes. Duplicates are collapsed, so going back to
            // the same map node twice counts once. The list keeps the order of each node's first
            // visit, so the "last 7" below means the seven most recently first-visited distinct
            // nodes.
            for (int i = 0; i < inGame.campaignData.campaignMapData.visitedNodes.Count; i++)
            {//go through all the nodes the player has visited
                bool isValid = true;
                for (int j = 0; j < visitedNodesList.Count; j++)
                {//go though all the nodes we've checked
                    if (inGame.campaignData.campaignMapData.visitedNodes[i] == visitedNodesList[j])
                    {//if values match, it's already on the list
                        isValid = false;
                    }
                }
                if (isValid)
                {//if the node isn't on the list yet, add it.
                    visitedNodesList.Add(inGame.campaignData.campaignMapData.visitedNodes[i]);
                }
            }

            //then check nodes for redundancy, only checking the last 7 because we don't want to go past recency, and later node repeats are not too important to avoid
            if (visitedNodesList.Count > 0)
            {//only needed if the player has been to some nodes before
                // Weights are changed in place on the CampaignNodeChance objects. Anything else
                // holding the same entries sees the reduced values.
                for (int i = 0; i < inList.Count; i++)
                {//go through all possible nodes
                    int repeatNodes = 0;
                    int startingPos = 0;
                    if(visitedNodesList.Count > 7)
                    {// we want the last 7 
                        // Example: with 10 distinct visited nodes, startingPos is 3, and the loop
                        // checks indexes 9 down to 3, which is seven entries. With 7 or fewer,
                        // every entry is checked.
                        startingPos = visitedNodesList.Count - 7;
                    }
                    for (int j = visitedNodesList.Count - 1; j >= startingPos; j--)
                    {// go through the list of visited nodes.  Starting from the back of the list and only going backwards 7, for the reasons of recency
                        // nodeType here is an index into mapNodes, not a type name.
                        int nodeType = 0;
                        nodeType = visitedNodesList[j];//identify the visited node type using the nodeType number
                        // The match is on the level type that was chosen for that map node, not on
                        // the node itself. Two different map nodes that held the same encounter
                        // both count toward repeatNodes.
                        string tempNodeName = inGame.campaignData.campaignMapData.mapNodes[nodeType].chosenLevelType;
                        if (tempNodeName == inList[i].nodeType)
                        {//if a history node type matches a possible node type, then that possible node type will be less likely to show up
                            repeatNodes++;//count the number of times the node shows up in this cycle of history
                        }
                    }
                    // Worked numbers: chances 20 seen two or more times becomes (int)(20 * .35) =
                    // 7, and seen once becomes 10. Chances 3 seen twice becomes 1. Chances 1 gives
                    // 0 under both factors, so it stays 1. A weight above zero is never pushed
                    // down to zero here, and zero weights are skipped.
                    if (repeatNodes > 1 && inList[i].chances > 0)
                    {
                        int newChance = (int)(((float)inList[i].chances) * .35f);
                        if (newChance > 0)
                        {
                            inList[i].chances = newChance;
                        }
                        else
                        {//if the chance drops to 0 because the initial chance is too low, reduce it by 50% instead
                            // Only reached when the 35% cut truncates to zero. For chances 2 this
                            // gives 1, while for chances 1 it also gives zero and the weight is
                            // left unchanged.
                            newChance = (int)(((float)inList[i].chances) * .50f);
                            if (newChance > 0)
                            {
                                inList[i].chances = newChance;
                            }
                        }
                    }
                    else if (repeatNodes > 0 && inList[i].chances > 0)
                    {
                        // Seen once in the window halves the weight. Chances 1 would truncate to
                        // 0, so it stays 1.
                        int newChance = (int)(((float)inList[i].chances) * .50f);
                        if (newChance > 0)
                        {
                            inList[i].chances = newChance;
                        }
                    }
                }
            }

            return inList;
        }

        public void LoadDialogueFromFile(Game1 inGame, int inSeed, string filename)
        {
        }

        /// <summary>
        /// Picks this zone's boss if it has not been picked yet, marks it as fought, starts its
        /// boss level, records the fight order and saves the campaign.
        /// </summary>
        public void NodeFrontierBoss1(Game1 inGame, int inSeed)
        {
            int bossIndex = 0;
            float smallestOffset = 0;
            //find correct boss to fight
            List<CampaignCharacter> bossList = new List<CampaignCharacter>();
            for (int i = 0; i < inGame.campaignData.characters.Count; i++)
            {
                // Zones 1 and 2 draw from the frontier factions, and any zone of 3 or higher draws
                // from the corporations. A character joins the list only when its name matches
                // exactly, including case and punctuation.
                if (inGame.campaignData.currentZone < 3)//if in zone 1 or 2, pick from frontier bosses
                {
                    if (inGame.campaignData.characters[i].name == "corsair's bastion" || 
                        inGame.campaignData.characters[i].name == "fire hawks" || 
                        inGame.campaignData.characters[i].name == "wreckers league" || 
                        inGame.campaignData.characters[i].name == "alpha exiles")
                    {
                        bossList.Add(inGame.campaignData.characters[i]);
                    }
                }
                else//if in zone 3 pick corporation bosses
                {
                    if (inGame.campaignData.characters[i].name == "robotic mining corp" || 
                        inGame.campaignData.characters[i].name == "shipyard corp" || 
                        inGame.campaignData.characters[i].name == "tech corp")
                    {
                        bossList.Add(inGame.campaignData.characters[i]);
                    }
                }
            }
            // A boss is chosen only once per zone. Later calls in the same zone skip the choice
            // and reuse currentBoss, so the player meets the same boss again until currentZone
            // moves past lastBossZone.
            if(inGame.campaignData.currentZone != inGame.campaignData.lastBossZone)//if we are in a new zone
            {
                // Seeded with inSeed, so the same seed and the same character list always give the
                // same boss. NextDouble is drawn on every pass, including for bosses already
                // fought, so the outcome also depends on each boss's position in the list.
                Random tempRandom = new Random(inSeed);
                double random = 0;
                bool allBossesFought = false;
                int availableBossCounter = 0;
                for (int i = 0; i < bossList.Count; i++)
                {
                    random = tempRandom.NextDouble();
                    if (bossList[i].hasFoughtBoss == false)
                    {//if the player hasn't fought that boss yet
                        allBossesFought = true;//player hasn't fought all the bosses yet
                        // With four bosses in the list this is 0.25. It is the chance that a later
                        // boss tied on relationship takes over the pick.
                        float randomOffset = (1f / ((float)bossList.Count));
                        // The first unfought boss is always taken, because availableBossCounter is
                        // still 0. After that, a strictly lower relationship replaces the pick. An
                        // exact tie replaces it with probability 1/bossList.Count; for four bosses
                        // that is 0.25. The tie chance uses the whole list size, not the number of
                        // unfought bosses.
                        if (bossList[i].relationship < smallestOffset || availableBossCounter == 0)
                        {//if the relationship is a worse,  then use that one
                            smallestOffset = bossList[i].relationship;
                            bossIndex = i;
                        }
                        else if (bossList[i].relationship == smallestOffset)
                        {//if the current boss is tied for the smallest, have a random chance of changing the boss
                            if (random < randomOffset)
                            {
                                bossIndex = i;
                            }
                        }
                        availableBossCounter++;
                    }
                }
                // The flag is set to true when at least one unfought boss exists. False here means
                // every boss in the list has been fought, or the list is empty, and the boss is
                // then drawn evenly from the whole list.
                if (allBossesFought == false)//if the player HAS fought all the bosses
                {
                    bossIndex = 0;
                    random = tempRandom.NextDouble();
                    for(int i = 0; i < bossList.Count; i++)
                    {//cycles through bosses
                        // Example with 4 bosses: the cut-offs are 0, 0.25, 0.5 and 0.75. A draw of
                        // 0.6 ends on index 2. The last cut-off the draw exceeds wins, and a draw
                        // of exactly 0 stays on index 0.
                        float cutOff = ((float)i / ((float)bossList.Count));
                        if (random > cutOff)
                        {
                            bossIndex = i;
                        }
                    }
                }
                // Recording the zone stops a fresh pick on later calls in this zone. currentBoss
                // keeps the list position, not the name.
                inGame.campaignData.lastBossZone = inGame.campaignData.currentZone;
                inGame.campaignData.currentBoss = bossIndex;
            }
            // From here on, bossIndex is a position in bossList. bossList follows the order of
            // campaignData.characters, not a fixed name order, so that order decides which
            // Node...Boss method runs. bossList must not be empty: with no matching characters,
            // bossList[bossIndex] throws ArgumentOutOfRangeException. currentBoss is also read
            // back in zones after the first pick, so it must stay within bossList's range.
            bossIndex = inGame.campaignData.currentBoss;

            //fires boss node
            string bossFoughtThisTime = "null";
            // Zones below 3 use the four frontier bosses, and index 3 or higher falls into the
            // last branch. Zone 3 and above use the three corporation bosses, and index 2 or
            // higher falls into the last branch.
            if (inGame.campaignData.currentZone < 3)
            {
                if (bossIndex == 0)
                {//fire hawks
                    // The fought flag is set both on the list entry and, by name, on every
                    // character with that name. bossFoughtThisTime takes that name so the fight
                    // order can be recorded below.
                    bossList[bossIndex].hasFoughtBoss = true;
                    for (int i = 0; i < inGame.campaignData.characters.Count; i++)
                    {//go through array of bosses and fins the boss that matches, changes those three bosses to has fought
                        if (inGame.campaignData.characters[i].name == bossList[bossIndex].name)
                        {
                            inGame.campaignData.characters[i].hasFoughtBoss = true;
                            bossFoughtThisTime = inGame.campaignData.characters[i].name;
                        }
                    }
                    // In the tutorial zone the tutorial variant of the fight is started instead of
                    // the regular one.
                    if (inGame.campaignData.zoneType == "tutorial")
                    {//tutorial boss
                        NodeFireHawksBoss1T(inGame, inSeed);
                    }
                    else
                    {
                        NodeFireHawksBoss1(inGame, inSeed);
                    }
                }
                else if (bossIndex == 1)
                {//corsairs
                    // Same steps as the other branches. Only the level method called at the end
                    // differs, and in the tutorial zone it is the tutorial variant.
                    bossList[bossIndex].hasFoughtBoss = true;
                    for (int i = 0; i < inGame.campaignData.characters.Count; i++)
                    {//go through array of bosses and fins the boss that matches, changes those three bosses to has fought
                        if (inGame.campaignData.characters[i].name == bossList[bossIndex].name)
                        {
                            inGame.campaignData.characters[i].hasFoughtBoss = true;
                            bossFoughtThisTime = inGame.campaignData.characters[i].name;
                        }
                    }
                    if (inGame.campaignData.zoneType == "tutorial")
                    {//tutorial boss
                        NodeCorsairsBastionBoss1T(inGame, inSeed);
                    }
                    else
                    {
                        NodeCorsairsBastionBoss1(inGame, inSeed);
                    }
                }
                else if (bossIndex == 2)
                {//wreckers
                    bossList[bossIndex].hasFoughtBoss = true;
                    for (int i = 0; i < inGame.campaignData.characters.Count; i++)
                    {//go through array of bosses and fins the boss that matches, changes those three bosses to has fought
                        if (inGame.campaignData.characters[i].name == bossList[bossIndex].name)
                        {
                            inGame.campaignData.characters[i].hasFoughtBoss = true;
                            bossFoughtThisTime = inGame.campaignData.characters[i].name;
                        }
                    }
                    if (inGame.campaignData.zoneType == "tutorial")
                    {//tutorial boss
                        NodeCorsairsBastionBoss1T(inGame, inSeed);
                    }
                    else
                    {
                        NodeWreckersBoss1(inGame, inSeed);
                    }
                }
                else
                {//alpha
                    bossList[bossIndex].hasFoughtBoss = true;
                    for (int i = 0; i < inGame.campaignData.characters.Count; i++)
                    {//go through array of bosses and fins the boss that matches, changes those three bosses to has fought
                        if (inGame.campaignData.characters[i].name == bossList[bossIndex].name)
                        {
                            inGame.campaignData.characters[i].hasFoughtBoss = true;
                            bossFoughtThisTime = inGame.campaignData.characters[i].name;
                        }
                    }
                    if (inGame.campaignData.zoneType == "tutorial")
                    {//tutorial boss
                        NodeCorsairsBastionBoss1T(inGame, inSeed);
                    }
                    else
                    {
                        NodeAlphaBoss1(inGame, inSeed);
                    }
                }
            }
            else
            {
                if (bossIndex == 0)
                {//miners
                    // Corporation bosses have no tutorial variant. The level method is called
                    // whatever zoneType is.
                    bossList[bossIndex].hasFoughtBoss = true;
                    for (int i = 0; i < inGame.campaignData.characters.Count; i++)
                    {//go through array of bosses and fins the boss that matches, changes those three bosses to has fought
                        if (inGame.campaignData.characters[i].name == bossList[bossIndex].name)
                        {
                            inGame.campaignData.characters[i].hasFoughtBoss = true;
                            bossFoughtThisTime = inGame.campaignData.characters[i].name;
                        }
                    }
                    NodeMiningBoss1(inGame, inSeed);
                }
                else if (bossIndex == 1)
                {//shipyard
                    bossList[bossIndex].hasFoughtBoss = true;
                    for (int i = 0; i < inGame.campaignData.characters.Count; i++)
                    {//go through array of bosses and fins the boss that matches, changes those three bosses to has fought
                        if (inGame.campaignData.characters[i].name == bossList[bossIndex].name)
                        {
                            inGame.campaignData.characters[i].hasFoughtBoss = true;
                            bossFoughtThisTime = inGame.campaignData.characters[i].name;
                        }
                    }
                    NodeShipyardBoss1(inGame, inSeed);
                }
                else
                {//tech
                    bossList[bossIndex].hasFoughtBoss = true;
                    for (int i = 0; i < inGame.campaignData.characters.Count; i++)
                    {//go through array of bosses and fins the boss that matches, changes those three bosses to has fought
                        if (inGame.campaignData.characters[i].name == bossList[bossIndex].name)
                        {
                            inGame.campaignData.characters[i].hasFoughtBoss = true;
                            bossFoughtThisTime = inGame.campaignData.characters[i].name;
                        }
                    }
                    NodeTechBoss1(inGame, inSeed);
                }
            }

            // Tutorial fights are never added to the order. A boss already listed is not added
            // again, so bossFoughtOrder holds each boss once, in the order of first fight.
            if (bossFoughtThisTime != "null" && inGame.campaignData.zoneType != "tutorial")
            {
                bool shouldIncludeBoss = true;
                for (int i = 0; i < inGame.campaignData.bossFoughtOrder.Count; i++)
                {//check if this boss is on the list already
                    if (inGame.campaignData.bossFoughtOrder[i] == bossFoughtThisTime)
                    {
                        shouldIncludeBoss = false;//if it is on the list, don't include it
                    }
                }
                if (shouldIncludeBoss)
                {//if it's a new boss, add them to the order
                    inGame.campaignData.bossFoughtOrder.Add(bossFoughtThisTime);
                }
            }

            // The save runs after the fought flags and the fight order are updated, so the saved
            // campaign includes this boss. The argument differs by zone type: 0 for the tutorial,
            // 2 for boss rush, where no store unlock notice is wanted, and 1 for normal zones.
            if (inGame.campaignData.zoneType == "tutorial")
            {
                inGame.SaveCampaign(0); //node completion save
            }
            else if (inGame.campaignData.zoneType == "bossRush")
            {//if this campaign is a boss rush, then don't notify the player of any store unlocks
                inGame.SaveCampaign(2);
            }
            else
            {//normal zone
                inGame.SaveCampaign(1);//save just in case, since there might be a store unlock
            }
        }

        /// <summary>
        /// Sets up the final boss location as a base-type level with one enemy team, using the
        /// empire faction, and an opening dialogue.
        /// </summary>
        public void NodeFinalBossPlaceHolder(Game1 inGame, int inSeed)
        {
            //==============level variables======================
            this.levelTypeString = "campaignSkirmishBase";
            this.levelTypeString2 = "finalBoss";
            // Width and length are both 1400000, so the play area is square.
            this.levelSystemWidth = 1400000;  
            this.levelSystemLength = 1400000;
            this.levelType = 1;
            this.hasLimitedUnitCount = true;
            // Combined with hasLimitedUnitCount, this caps the unit count at 1.
            this.limitedUnitCount = 1;
            this.hasFleetPortal = false;
            this.allowFlagship = false;
            // The flagship, escort fleets and the fleet portal are all turned off for this level.
            this.allowEscortFleets = false;
            // ======================team inits==============
            CampaignFleetData tempPlayer = new CampaignFleetData();
            tempPlayer.owner = "enemy1";
            tempPlayer.faction = "empire";
            // The comment's "one" refers to team 1, the player side, so the enemy is put on team
            // 2.
            tempPlayer.team = 2;//one being the player base
            tempPlayer.color = Color.Red;
            tempPlayer.hasFleetPortal = false;
            // minimumConfrontation is set to 20 for this enemy.
            tempPlayer.minimumConfrontation = 20;
            this.enemyPlayers.Add(tempPlayer);
            //dialogue
            CampaignDialogueData tempDialogue = new CampaignDialogueData();
            tempDialogue.eventDescription = "You have reached the final Imperial boss.\n\nDeveloper's note: this node will be implemented for the full launch in version 1.0";
            tempDialogue.eventImageDescription = "[image][5.377][7.5][FSEmpire][n][L][.025]";
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. ";
            tempDialogueOption.resultType = "changeScreen";
            // The screen change has a single possible next screen, with a weight of 1f.
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1f));
            tempDialogueOption.triggerSet = 1;
            // Choosing option 1 brings in the team whose owner is "enemy1", added above. That
            // string has to match tempPlayer.owner.
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogue.dialogueOptions.Add(tempDialogueOption);
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Decline their offer";
            tempDialogueOption.resultType = "continue";
            // Only tempDialogue and the options added to it before this line end up on the
            // dialogue screen.
            this.dialogueScreens.Add(tempDialogue);
        }
    }
}
