/*
 * Keeps one computer player's picture of its own side inside a single solar system and turns it
 * into standing orders. Update rebuilds the owned-unit lists from the game's active objects on
 * every call and rebuilds scored scrap clusters on a ten-second timer. About every five seconds it
 * runs the ordering passes in a fixed sequence: mining targets for command units, colony ship
 * moves, harvester and defense platform assignment, then control group sorting. These passes share
 * the bases list and topScrapLocations, so each one works on what earlier passes or the previous
 * cycle left behind. Init must run before the first Update because the grouping code indexes
 * twenty control group slots directly.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Per-player state for one AI. Every method except Init reaches the game, the owner and the
    /// system through compAI, so that field has to be assigned before Update or any ordering pass
    /// runs.
    /// </summary>
    public class CompThisPlayerData
    {
        public CompThisPlayerData()
        {
        }

        /// <summary>
        /// Owning AI, which supplies game, systemID, owner, playerData, strategicAI, behaviorAI and
        /// ignoreFromAIList. IDs in ignoreFromAIList are kept out of the control groups and out of
        /// the command unit and defense platform orders given here.
        /// </summary>
        public CompAI compAI;

        /// <summary>
        /// Number of scout groups that SetupControlGroups fills, counting down from group 9. A
        /// value of 1 fills group 9 only, 3 fills groups 9, 8 and 7, and 0 fills none. The scout
        /// search moves at most one unit into each of these groups per pass.
        /// </summary>
        public int activeScouts = 1;

        /// <summary>
        /// IDs, not list positions, of every object this AI owns in its system, buildings included.
        /// Update clears and refills it on each call. Any ID has to be resolved with
        /// FindObjectWithIndex, and a result of -1 from that lookup is treated as a missing object.
        /// </summary>
        public List<int> playerUnits = new List<int>();

        /// <summary>
        /// Subset of playerUnits whose isBuilding flag is set, rebuilt alongside it. Update counts
        /// refineries from this list.
        /// </summary>
        public List<int> playerBuildings = new List<int>();

        /// <summary>
        /// Object type names of every entry in the build queues of this AI's objects, one name per
        /// queued item, so a type queued twice appears twice. Rebuilt on each Update call.
        /// </summary>
        public List<string> playerUnitsInProduction = new List<string>();

        public List<int> playerBuildingsInProduction = new List<int>();

        /// <summary>
        /// Twenty slots whose list position equals groupID, and the grouping code addresses them by
        /// number. Group 0 gathers buildings, harvesters, colony ships and similar non-fleet
        /// objects. Groups 1 and 2 take new combat units, group 9 and downward hold scouts, and
        /// groups 11 to 14 act as reinforcement groups for 1 to 4.
        /// </summary>
        public List<CompControlGroup> controlGroups = new List<CompControlGroup>();

        /// <summary>
        /// One CompBase per command unit or celestial body that SetupControlGroups finds.
        /// OrderCommandCenters, RearrangeHarvesters and RearrangeDefensePlatforms attach mining
        /// targets, harvesters and platforms to these entries. An entry is dropped once its command
        /// unit's ID no longer resolves.
        /// </summary>
        public List<CompBase> bases = new List<CompBase>();

        /// <summary>
        /// Seconds since the last ordering pass. Update runs the passes once this reaches
        /// unitsUpdateCounterTMax, or on any call where the AI owns nothing in the system.
        /// </summary>
        public float unitsUpdateCounterT = 0;

        public float unitsUpdateCounterTMax = 5f;

        /// <summary>
        /// Scrap clusters built by SetupResourceMarkers. Entries leave the sort in ascending count
        /// order and keep that relative order through merging. Each entry holds its grid
        /// containers, its totals, a center point and the bases assigned to mine it.
        /// </summary>
        public List<CompResourceLocData> topScrapLocations = new List<CompResourceLocData>();

        /// <summary>
        /// Starts half a second short of resourcesUpdateCounterTMax, so the first marker rebuild
        /// comes after about 0.5 seconds of game time rather than a full 10.
        /// </summary>
        public float resourcesUpdateCounterT = 10f - 0.5f;

        public float resourcesUpdateCounterTMax = 10.0f;

        public float credits = 0;

        public float ore = 0;

        public float influencePoints = 0;

        public float creditsConstructing = 0;

        public float oreConstructing = 0;

        /// <summary>
        /// Set by the first marker rebuild. Until then a rebuild runs even with no refinery;
        /// afterwards a rebuild needs at least one refinery.
        /// </summary>
        public bool setInitialResourceMarkers = false;

        /// <summary>
        /// Creates the twenty control group slots in groupID order. It links groups 1 to 4 with
        /// reinforcement groups 11 to 14 in both directions: group 1 gets sourceRGroup 11, group 11
        /// gets targetRGroup 1, and so on.
        /// </summary>
        public void Init()
        {
            for (int i = 0; i < 20; i++)
            {
                CompControlGroup cGroup = new CompControlGroup();
                cGroup.groupID = i;

                // Frontline groups 1 to 4 name their reinforcement group in sourceRGroup.
                // SetupControlGroups sends far-off new units there instead of straight to the
                // frontline group. All other slots keep CompControlGroup's default value.
                if (i == 1)
                {
                    cGroup.sourceRGroup = 11;
                }
                if (i == 2)
                {
                    cGroup.sourceRGroup = 12;
                }
                if (i == 3)
                {
                    cGroup.sourceRGroup = 13;
                }
                if (i == 4)
                {
                    cGroup.sourceRGroup = 14;
                }

                // Groups 11 to 14 are flagged as reinforcement groups and point back through
                // targetRGroup at the group they feed.
                if (i == 11)
                {
                    cGroup.isReinforcementGroup = true;
                    cGroup.targetRGroup = 1;
                }
                if (i == 12)
                {
                    cGroup.isReinforcementGroup = true;
                    cGroup.targetRGroup = 2;
                }
                if (i == 13)
                {
                    cGroup.isReinforcementGroup = true;
                    cGroup.targetRGroup = 3;
                }
                if (i == 14)
                {
                    cGroup.isReinforcementGroup = true;
                    cGroup.targetRGroup = 4;
                }

                controlGroups.Add(cGroup);
            }

        }

        /// <summary>
        /// Refreshes the owned-object lists, then runs two timers driven by game time. The marker
        /// timer rebuilds the scrap clusters, and the unit timer runs the ordering passes. Every
        /// control group is updated on each call, whatever the timers say.
        /// </summary>
        public void Update()
        {
            // All three lists are rebuilt from scratch, so an object that died or changed owner
            // since the last call drops out here.
            playerUnits.Clear();
            playerBuildings.Clear();
            playerUnitsInProduction.Clear();
            for (int i = 0; i < compAI.game.ActiveObjects.Count; i++)
            {
                // Only objects in the AI's own system and with its owner are counted. The same
                // owner's objects in other systems are not part of this data.
                if (compAI.game.ActiveObjects[i].currentSystem.systemID == compAI.systemID && compAI.game.ActiveObjects[i].owner == compAI.owner)
                {
                    playerUnits.Add(compAI.game.ActiveObjects[i].id);
                    if (compAI.game.ActiveObjects[i].isBuilding == true)
                    {
                        playerBuildings.Add(compAI.game.ActiveObjects[i].id);
                    }

                    // Every owned object's queue is read, building or not, so units queued
                    // anywhere in the system are listed.
                    for (int i3 = 0; i3 < compAI.game.ActiveObjects[i].buildingQueue.Count; i3++)
                    {
                        playerUnitsInProduction.Add(compAI.game.ActiveObjects[i].buildingQueue[i3].objectType);
                    }
                }
            }

            // Counts refinery modules of either faction among this AI's buildings, read through
            // compAI.thisPlayerData. IDs that no longer resolve are skipped. The count only gates
            // the marker rebuild below.
            int refineryCount = 0;
            for (int i = 0; i < compAI.thisPlayerData.playerBuildings.Count; i++)
            {
                int index = compAI.game.FindObjectWithIndex(compAI.thisPlayerData.playerBuildings[i]);
                if (index != -1)
                {
                    if (compAI.game.ActiveObjects[index].typeOfObject == "refinery" || compAI.game.ActiveObjects[index].typeOfObject == "SRefinery")
                    {
                        refineryCount++;
                    }
                }
            }

            // Once the timer is due, the rebuild runs only if there is a refinery or markers were
            // never built. Otherwise the counter keeps growing past the limit, so the rebuild
            // happens on the first call after a refinery appears. Example: from 9.5, frames of 16
            // ms reach 10.0 after about 32 calls.
            if (resourcesUpdateCounterT >= resourcesUpdateCounterTMax)
            {
                if (refineryCount > 0 || setInitialResourceMarkers == false)
                {
                    setInitialResourceMarkers = true;
                    SetupResourceMarkers();
                    resourcesUpdateCounterT = 0;
                }
            }
            // ElapsedGameTime in milliseconds divided by 1000 gives seconds, which matches the
            // 10-second limit.
            resourcesUpdateCounterT += (float)compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f;

            // An empty playerUnits forces the passes on every call, so an AI with nothing left in
            // the system retries each time. Otherwise they run once unitsUpdateCounterT reaches 5
            // seconds.
            if (playerUnits.Count == 0 || unitsUpdateCounterT >= unitsUpdateCounterTMax)
            {
                // The order matters. OrderCommandCenters and the two rearrange passes read bases,
                // which SetupControlGroups fills at the end, so a base found in this cycle is
                // first ordered in the next one. OrderColonyShips likewise reads group 0 as the
                // previous cycle left it.
                OrderCommandCenters();

                OrderColonyShips();

                RearrangeHarvesters();

                

                // Defense platforms are placed only for the union faction. For any other
                // factionType the bases' platform lists are left as they are.
                if (compAI.playerData.factionType == "union")
                {
                    RearrangeDefensePlatforms();
                }

                SetupControlGroups();

                unitsUpdateCounterT = 0;
            }
            unitsUpdateCounterT += (float)compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f;

            // Groups are updated on each call with the game object, independent of the five-second
            // regrouping.
            for (int i = 0; i < controlGroups.Count; i++)
            {
                controlGroups[i].Update(compAI.game);
            }
        }

        /// <summary>
        /// Rebuilds topScrapLocations for the AI's own system: one entry per grid cell
        /// that holds scrap. The entries are scored, sorted by container count, merged with
        /// neighbouring cells, and given a center point. Any basesMining lists from the previous
        /// build are dropped along with the old entries.
        /// </summary>
        public void SetupResourceMarkers()
        {
            // The list is replaced rather than cleared. Any CompBase.miningTarget still references
            // its old entry until OrderCommandCenters picks a new one.
            topScrapLocations = new List<CompResourceLocData>();

            int index;
            // Works on compAI.systemID, the AI's own system. If that system is not found, the
            // markers stay empty.
            index = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            if (index == -1)
            {
                return;
            }
            // One entry is made per grid container with a scrapCount above zero, and at this stage
            // each entry holds exactly one container. Containers without scrap never become part
            // of a cluster.
            for (int i = 0; i < compAI.game.level1.solarSystems[index].objectGrid.objectContainers.Count; i++)
            {
                if (compAI.game.level1.solarSystems[index].objectGrid.objectContainers[i].scrapCount > 0)
                {
                    CompResourceLocData locData = new CompResourceLocData();
                    locData.objectGridContainers = new List<ObjectGridContainer>();

                    locData.objectGridContainers.Add(compAI.game.level1.solarSystems[index].objectGrid.objectContainers[i]);

                    topScrapLocations.Add(locData);
                }
            }
            
            // count adds up the containers' scrapCount. value adds the size of each scrap asteroid
            // whose size and health are both above zero. Example: a container with scrapCount 3
            // holding scrap of sizes 100 and 50 plus one at zero health gives count 3 and value
            // 150.
            for (int i = 0; i < topScrapLocations.Count; i++)
            {
                topScrapLocations[i].count = 0;

                topScrapLocations[i].value = 0;

                for (int o = 0; o < topScrapLocations[i].objectGridContainers.Count; o++)
                {
                    topScrapLocations[i].count += topScrapLocations[i].objectGridContainers[o].scrapCount;

                    for (int t = 0; t < topScrapLocations[i].objectGridContainers[o].asteroidList.Count; t++)
                    {
                        if (topScrapLocations[i].objectGridContainers[o].asteroidList[t].typeOfObject == "scrap")
                        {
                            if (topScrapLocations[i].objectGridContainers[o].asteroidList[t].size > 0)
                            {
                                if (topScrapLocations[i].objectGridContainers[o].asteroidList[t].currentHealth > 0)
                                {
                                    topScrapLocations[i].value += topScrapLocations[i].objectGridContainers[o].asteroidList[t].size;
                                }
                            }
                        }
                    }
                }
            }
            
            

            // Selection sort into a new list: each round takes the entry with the lowest count and
            // removes it from the source, so counts 5, 2, 8 come out as 2, 5, 8. Because the
            // comparison is less-or-equal, the later of two equal counts is taken first.
            List<CompResourceLocData> topScrapLocations3 = new List<CompResourceLocData>();

            while (topScrapLocations.Count > 0)
            {
                int bestIndex = 0;
                float currentBestValue = -1;
                float valueToTest = -1;

                for (int i = 0; i < topScrapLocations.Count; i++)
                {
                    // The first entry seeds the running minimum. Entries were only made from
                    // containers with scrapCount above zero, so no real count equals the -1
                    // sentinel.
                    if (currentBestValue == -1)
                    {
                        currentBestValue = topScrapLocations[i].count;
                        bestIndex = i;
                    }

                    valueToTest = topScrapLocations[i].count;
                    if (valueToTest <= currentBestValue)
                    {
                        currentBestValue = valueToTest;
                        bestIndex = i;
                    }
                }
                topScrapLocations3.Add(topScrapLocations[bestIndex]);
                topScrapLocations.RemoveAt(bestIndex);

            }

            // The sorted entries are copied back, so topScrapLocations now runs from the lowest
            // count to the highest.
            for (int i = 0; i < topScrapLocations3.Count; i++)
            {
                topScrapLocations.Add(topScrapLocations3[i]);
            }




            // Merges neighbouring clusters, walking from the highest count down. The entry at i
            // absorbs every lower-positioned entry that has any container within one grid cell of
            // one of its own, diagonals included. Example: containers at X 4, Z 7 and X 5, Z 8 are
            // neighbours, while X 4, Z 7 and X 6, Z 7 are not.
            for (int i = topScrapLocations.Count - 1; i >= 0; i--)
            {
                List<int> indexesToRemove = new List<int>();

                for (int i3 = i - 1; i3 >= 0; i3--)
                {
                    bool breakOut = false;
                    for (int i4 = 0; i4 < topScrapLocations[i].objectGridContainers.Count; i4++)
                    {
                        for (int i5 = 0; i5 < topScrapLocations[i3].objectGridContainers.Count; i5++)
                        {
                            int x = topScrapLocations[i].objectGridContainers[i4].X;
                            int z = topScrapLocations[i].objectGridContainers[i4].Z;

                            int x2 = topScrapLocations[i3].objectGridContainers[i5].X;
                            int z2 = topScrapLocations[i3].objectGridContainers[i5].Z;

                            if (Math.Abs(x - x2) <= 1 && Math.Abs(z - z2) <= 1)
                            {
                                breakOut = true;
                            }
                        }
                    }

                    if (breakOut)
                    {
                        // The absorbed entry's containers are copied into entry i, and its count
                        // and value are accumulated there. The absorbed entry itself is removed
                        // below.
                        for (int i4 = 0; i4 < topScrapLocations[i3].objectGridContainers.Count; i4++)
                        {
                            topScrapLocations[i].objectGridContainers.Add(topScrapLocations[i3].objectGridContainers[i4]);

                            topScrapLocations[i].count += topScrapLocations[i3].count;
                            topScrapLocations[i].value += topScrapLocations[i3].value;
                        }

                        indexesToRemove.Add(i3);
                    }
                }

                // indexesToRemove was filled while i3 counted down. Indices are therefore removed
                // from highest to lowest, and each RemoveAt leaves the remaining indices valid.
                for (int i4 = 0; i4 < indexesToRemove.Count; i4++)
                {
                    topScrapLocations.RemoveAt(indexesToRemove[i4]);
                }

                // Every removed index lay below i, so the list may now be shorter than i + 1.
                // Clamping keeps i inside the list before the loop steps down.
                if (i >= topScrapLocations.Count)
                {
                    i = topScrapLocations.Count - 1;
                }
            }

            // Each cluster's centerPos is the mean of its containers' positions. Example: two
            // containers at X 0 and X 2000 on the same Z give a center at X 1000. The count guard
            // avoids dividing by zero and leaves an entry with no containers at the origin.
            for (int i = 0; i < topScrapLocations.Count; i++)
            {
                topScrapLocations[i].centerPos = new Vector3(0, 0, 0);

                for (int i2 = 0; i2 < topScrapLocations[i].objectGridContainers.Count; i2++)
                {
                    topScrapLocations[i].centerPos += topScrapLocations[i].objectGridContainers[i2].position;
                }

                if (topScrapLocations[i].objectGridContainers.Count > 0)
                {
                    topScrapLocations[i].centerPos /= (float)topScrapLocations[i].objectGridContainers.Count;
                }
            }
        }

        /// <summary>
        /// Sums strength divided by distance over every strategic point of type enemyLocation, so
        /// nearer and stronger enemies weigh more. Example: strength 100 at 50,000 units adds
        /// 0.002, and the same enemy at 25,000 adds 0.004. A point exactly on an estimated position
        /// divides by zero, which float arithmetic turns into infinity for a positive strength
        /// rather than throwing.
        /// </summary>
        public float FindThreatAtPoint(Vector3 inPoint)
        {
            float threatValueAtPoint = 0;
            for (int i = 0; i < compAI.strategicAI.enemyStrategicPoints.Count; i++)
            {
                if (compAI.strategicAI.enemyStrategicPoints[i].type == "enemyLocation")
                {
                    threatValueAtPoint += compAI.strategicAI.enemyStrategicPoints[i].enemyLocation.strength / Vector3.Distance(inPoint, compAI.strategicAI.enemyStrategicPoints[i].enemyLocation.estimatedPosition);

                }
            }
            return threatValueAtPoint;
        }

        /// <summary>
        /// Picks a mining destination for every base whose command unit has a refinery module by
        /// scoring each grid container of each cluster the base may use. It then sends each
        /// non-ignored command unit toward its stored destination. The best container's cluster
        /// becomes the base's miningTarget, and the base is recorded in that cluster's basesMining,
        /// which keeps other bases off that cluster.
        /// </summary>
        public void OrderCommandCenters()
        {
            // With no clusters, no new targets are chosen, but the movement loop below still
            // re-issues destinations chosen earlier.
            if (topScrapLocations.Count > 0)
            {
                for (int i = 0; i < bases.Count; i++)
                {
                    bool hasRefinery = false;

                    // Refinery detection depends on the command unit type. A CommandCenter needs a
                    // refinery among its buildingModules, and a CommandShip needs an SRefinery
                    // among its shipBuildingModules. Other command unit types get no target here.
                    if (bases[i].commandUnit.typeOfObject == "CommandCenter")
                    {
                        CommandCenter command = (CommandCenter)bases[i].commandUnit;
                        for (int i2 = 0; i2 < command.buildingModules.Count; i2++)
                        {
                            if (command.buildingModules[i2].typeOfObject == "refinery")
                            {
                                hasRefinery = true;
                            }
                        }
                    }

                    if (bases[i].commandUnit.typeOfObject == "CommandShip")
                    {
                        CommandShip commandShip = (CommandShip)bases[i].commandUnit;
                        for (int i2 = 0; i2 < commandShip.shipBuildingModules.Count; i2++)
                        {
                            if (commandShip.shipBuildingModules[i2].typeOfObject == "SRefinery")
                            {
                                hasRefinery = true;
                            }
                        }
                    }

                    if (hasRefinery)
                    {

                        float currentBestValue = -1;
                        int bestIndex = -1;

                        Vector3 bestAsteroidPosition = new Vector3(0, 0, 0);
                        for (int i2 = 0; i2 < topScrapLocations.Count; i2++)
                        {
                            bool hasBase = false;
                            for (int i3 = 0; i3 < topScrapLocations[i2].basesMining.Count; i3++)
                            {
                                if (topScrapLocations[i2].basesMining[i3].commandUnit.id == bases[i].commandUnit.id)
                                {
                                    hasBase = true;
                                }
                            }
                            // A cluster is open to this base if nobody mines it yet or if this
                            // base is already among its miners. This pass therefore does not give
                            // a cluster to a second base.
                            if (topScrapLocations[i2].basesMining.Count == 0 || hasBase)
                            {
                                // Every container in the cluster is scored on its own, so the
                                // destination is a specific container position. The cluster value
                                // used in the score is that of the whole cluster.
                                for (int i3 = 0; i3 < topScrapLocations[i2].objectGridContainers.Count; i3++)
                                {

                                    float threatValueAtPoint = FindThreatAtPoint(topScrapLocations[i2].objectGridContainers[i3].position);
                                    float distToPoint = Vector3.Distance(bases[i].commandUnit.position, topScrapLocations[i2].objectGridContainers[i3].position);
                                    float count = topScrapLocations[i2].value;

                                    // Distance is floored at 10,000 and the cluster value is
                                    // capped at 3,000 before scoring, so very close or very rich
                                    // clusters stop gaining. The floored distance is also what the
                                    // bonus tiers below compare against.
                                    if (distToPoint < 10000)
                                    {
                                        distToPoint = 10000;
                                    }
                                    if (count > 3000)
                                    {
                                        count = 3000;
                                    }

                                    // The base score is 1000 times the value divided by the
                                    // distance to the power 1.5. Example: value 3000 at distance
                                    // 10,000 gives 3,000,000 / (10,000 × 100) = 3; at 40,000 it
                                    // gives 3,000,000 / (40,000 × 200) = 0.375.
                                    float value = 0;
                                    if (threatValueAtPoint > 0)
                                    {
                                        value = 1000 * count / (distToPoint * (float)Math.Sqrt(distToPoint));
                                    }
                                    else
                                    {
                                        value = 1000 * count / (distToPoint * (float)Math.Sqrt(distToPoint));
                                    }

                                    // Scales the score by the container's distance from the system
                                    // origin, measured against a radius of one third of width plus
                                    // length. The ratio (radius minus distance) / radius is
                                    // clamped to 0..0.9, inverted, squared and mapped to (x + 9) /
                                    // 10, so the factor runs from 0.901 near the origin up to 1 at
                                    // or beyond the radius. Example: radius 100,000 and a
                                    // container 50,000 out give 0.5, 0.5, 0.25 and a factor of
                                    // 0.925. If the system is not found, this step is skipped.
                                    float distFromDefenseCenter = Vector3.Distance(new Vector3(0,0,0), topScrapLocations[i2].objectGridContainers[i3].position);
                                    int solarSystemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                                    if (solarSystemIndex != -1)
                                    {
                                        float radiusDist = (compAI.game.level1.solarSystems[solarSystemIndex].systemWidth + compAI.game.level1.solarSystems[solarSystemIndex].systemLength) / 3;
                                        float distValue = (radiusDist - distFromDefenseCenter) / radiusDist;
                                        if (distValue > 0.9)
                                        {
                                            distValue = 0.9f;
                                        }

                                        if (distValue < 0)
                                        {
                                            distValue = 0;
                                        }

                                        distValue = 1 - distValue;
                                        distValue *= distValue;

                                        distValue = (distValue + 9) / 10;

                                        value *= distValue;
                                    }

                                    // Bonus tiers by uncapped cluster value and floored distance
                                    // are checked in order, and only the first match applies. Over
                                    // 400 within 50,000 multiplies by 5, over 500 within 100,000
                                    // by 3, over 600 within 200,000 by 2, and over 700 within
                                    // 300,000 by 1.25. Example: value 550 at 80,000 misses the
                                    // first tier and gets 3.
                                    if (topScrapLocations[i2].value > 400
                                        && distToPoint < 50000)
                                    {
                                        value *= 5;
                                    }
                                    else if (topScrapLocations[i2].value > 500
                                        && distToPoint < 100000)
                                    {
                                        value *= 3;
                                    }
                                    else if (topScrapLocations[i2].value > 600
                                        && distToPoint < 200000)
                                    {
                                        value *= 2f;
                                    }
                                    else if (topScrapLocations[i2].value > 700
                                        && distToPoint < 300000)
                                    {
                                        value *= 1.25f;
                                    }

                                    // Independently of the tiers, a cluster worth 400 or less
                                    // lying more than 100,000 away has its score cut to one
                                    // hundredth.
                                    if (topScrapLocations[i2].value <= 400
                                        && distToPoint > 100000)
                                    {
                                        value *= 0.01f;
                                    }

                                    // The -1 sentinel lets the first scored container win. After
                                    // that only a strictly higher score replaces it, so on a tie
                                    // the earlier cluster and container are kept.
                                    if (currentBestValue == -1 || value > currentBestValue)
                                    {
                                        currentBestValue = value;
                                        bestIndex = i2;
                                        bestAsteroidPosition = topScrapLocations[i2].objectGridContainers[i3].position;
                                    }
                                }
                            }
                        }

                        // If no container was scored, the base keeps its previous miningTarget and
                        // destination.
                        if (bestIndex != -1)
                        {
                            bases[i].miningTarget = topScrapLocations[bestIndex];
                            bases[i].destination = bestAsteroidPosition;

                            topScrapLocations[bestIndex].basesMining.Add(bases[i]);
                        }
                    }
                }
            }


            // This loop runs for every base, refinery or not, as long as it has a command unit and
            // a miningTarget. Units in compAI.ignoreFromAIList are skipped, so their orders are
            // left alone.
            for (int i = 0; i < bases.Count; i++)
            {
                if (bases[i].commandUnit != null)
                {
                    if (bases[i].miningTarget != null)
                    {
                        bool ignoreIt = false;
                        for (int i2 = 0; i2 < compAI.ignoreFromAIList.Count; i2++)
                        {
                            if (bases[i].commandUnit.id == compAI.ignoreFromAIList[i2])
                            {
                                ignoreIt = true;
                            }
                        }
                        if (ignoreIt == false)
                        {
                            // A unit with no orders gets a new player-flagged move. A unit that
                            // already has orders has only its first order's destination replaced,
                            // so any orders queued after it stay in place.
                            if (bases[i].commandUnit.moveOrders.Count == 0)
                            {
                                MoveOrder moveOrder = new MoveOrder();
                                moveOrder.destination = bases[i].destination;
                                moveOrder.isPlayerOrder = true;
                                bases[i].commandUnit.moveOrders.Add(moveOrder);
                            }
                            else
                            {
                                bases[i].commandUnit.moveOrders[0].destination = bases[i].destination;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends each idle colony ship in control group 0 toward the nearest moon in its own system
        /// that is neutral or already its owner's and that no matching module or fellow ship has
        /// claimed. Only the unit IDs in group 0 are considered, as the last SetupControlGroups
        /// pass grouped them.
        /// </summary>
        public void OrderColonyShips()
        {
            for (int i = 0; i < controlGroups[0].units.Count; i++)
            {
                int index = compAI.game.FindObjectWithIndex(controlGroups[0].units[i]);
                if (index != -1)
                {
                    GameObject colonyShip = compAI.game.ActiveObjects[index];
                    // Both faction families, numbered 1 to 4, count as colony ships. The number
                    // decides below which connecting module makes a moon unavailable.
                    if (colonyShip.typeOfObject == "colonyShip1" || colonyShip.typeOfObject == "colonyShip2" || colonyShip.typeOfObject == "colonyShip3" || colonyShip.typeOfObject == "colonyShip4" ||
                        colonyShip.typeOfObject == "UColonyShip1" || colonyShip.typeOfObject == "UColonyShip2" || colonyShip.typeOfObject == "UColonyShip3" || colonyShip.typeOfObject == "UColonyShip4")
                    {
                        int bestMoonIndex = -1;
                        float bestMoonDist = -1;

                        bool foundOpenSpot = false;
                        for (int i2 = 0; i2 < colonyShip.currentSystem.celestialBodies.Count; i2++)
                        {
                            // Bodies owned by another player are skipped. Only neutral bodies and
                            // bodies already held by this ship's owner are candidates.
                            if (colonyShip.currentSystem.celestialBodies[i2].owner == "neutral" || colonyShip.currentSystem.celestialBodies[i2].owner == colonyShip.owner)
                            {
                                // allUpgradeNodesAreOccupied starts true and becomes false as soon
                                // as any node on the body is occupied.
                                bool allUpgradeNodesAreOccupied = true;
                                for (int i3 = 0; i3 < colonyShip.currentSystem.celestialBodies[i2].upgradeNodes.Count; i3++)
                                {
                                    if (colonyShip.currentSystem.celestialBodies[i2].upgradeNodes[i3].occupied == true)
                                    {
                                        allUpgradeNodesAreOccupied = false;
                                    }
                                }

                                if (colonyShip.owner == colonyShip.currentSystem.celestialBodies[i2].owner || colonyShip.currentSystem.celestialBodies[i2].owner == "neutral" || allUpgradeNodesAreOccupied == true)
                                {

                                    bool hasConnectingModule = false;

                                    // foundOpenSpot is not reset per body. It becomes true if any
                                    // candidate body checked so far has a free upgrade node, and
                                    // it gates the final order for whichever moon wins.
                                    for (int i3 = 0; i3 < colonyShip.currentSystem.celestialBodies[i2].upgradeNodes.Count; i3++)
                                    {
                                        if (colonyShip.currentSystem.celestialBodies[i2].upgradeNodes[i3].occupied == false)
                                        {
                                            foundOpenSpot = true;
                                        }
                                    }

                                    // Type 4 ships treat a body with a tradeStation or
                                    // tradeStationU as taken, and type 2 ships treat a body with
                                    // an atmosphereFactory or atmosphereFactoryU as taken. Types 1
                                    // and 3 have no such check.
                                    for (int i3 = 0; i3 < colonyShip.currentSystem.celestialBodies[i2].upgradeConnectingModules.Count; i3++)
                                    {
                                        if (colonyShip.typeOfObject == "colonyShip4" || colonyShip.typeOfObject == "UColonyShip4")
                                        {
                                            if (colonyShip.currentSystem.celestialBodies[i2].upgradeConnectingModules[i3].typeOfObject == "tradeStation" 
                                                || colonyShip.currentSystem.celestialBodies[i2].upgradeConnectingModules[i3].typeOfObject == "tradeStationU")
                                            {
                                                hasConnectingModule = true;
                                            }
                                        }

                                        if (colonyShip.typeOfObject == "colonyShip2" || colonyShip.typeOfObject == "UColonyShip2")
                                        {
                                            if (colonyShip.currentSystem.celestialBodies[i2].upgradeConnectingModules[i3].typeOfObject == "atmosphereFactory" 
                                                || colonyShip.currentSystem.celestialBodies[i2].upgradeConnectingModules[i3].typeOfObject == "atmosphereFactoryU")
                                            {
                                                hasConnectingModule = true;
                                            }
                                        }
                                    }

                                    // A body is also taken if another owned ship of the same type,
                                    // from either faction, already has a first move order
                                    // targeting it, so two type 4 ships or two type 2 ships are
                                    // not sent to one moon. This ship itself is included in the
                                    // scan, but it only gets a new order when it has none.
                                    if (colonyShip.typeOfObject == "colonyShip4" || colonyShip.typeOfObject == "UColonyShip4")
                                    {
                                        for (int i3 = 0; i3 < playerUnits.Count; i3++)
                                        {
                                            int objIndex = compAI.game.FindObjectWithIndex(playerUnits[i3]);
                                            if (objIndex != -1)
                                            {
                                                if (compAI.game.ActiveObjects[objIndex].typeOfObject == "colonyShip4" || compAI.game.ActiveObjects[objIndex].typeOfObject == "UColonyShip4")
                                                {
                                                    if (compAI.game.ActiveObjects[objIndex].moveOrders.Count > 0)
                                                    {
                                                        if (compAI.game.ActiveObjects[objIndex].moveOrders[0].targetID == colonyShip.currentSystem.celestialBodies[i2].id)
                                                        {
                                                            hasConnectingModule = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    if (colonyShip.typeOfObject == "colonyShip2" || colonyShip.typeOfObject == "UColonyShip2")
                                    {
                                        for (int i3 = 0; i3 < playerUnits.Count; i3++)
                                        {
                                            int objIndex = compAI.game.FindObjectWithIndex(playerUnits[i3]);
                                            if (objIndex != -1)
                                            {
                                                if (compAI.game.ActiveObjects[objIndex].typeOfObject == "colonyShip2" || compAI.game.ActiveObjects[objIndex].typeOfObject == "UColonyShip2")
                                                {
                                                    if (compAI.game.ActiveObjects[objIndex].moveOrders.Count > 0)
                                                    {
                                                        if (compAI.game.ActiveObjects[objIndex].moveOrders[0].targetID == colonyShip.currentSystem.celestialBodies[i2].id)
                                                        {
                                                            hasConnectingModule = true;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Among moons that are still free, the one closest to the ship
                                    // wins. The strict less-than keeps the earlier body when
                                    // distances are equal.
                                    if (hasConnectingModule == false && colonyShip.currentSystem.celestialBodies[i2].typeOfObject == "moon")
                                    {
                                        float distBetween = Vector3.Distance(colonyShip.position, colonyShip.currentSystem.celestialBodies[i2].position);

                                        if (bestMoonIndex == -1 || distBetween < bestMoonDist)
                                        {
                                            bestMoonIndex = i2;
                                            bestMoonDist = distBetween;
                                        }
                                    }
                                }
                            }
                        }
                        // A target is set only when the ship is idle, a moon was found and some
                        // candidate body had a free node. The order targets the moon by id rather
                        // than by position.
                        if (colonyShip.moveOrders.Count == 0)
                        {
                            if (bestMoonIndex != -1)
                            {
                                if (foundOpenSpot)
                                {
                                    MoveOrder moveOrder = new MoveOrder();
                                    moveOrder.hasTarget = true;
                                    moveOrder.targetID = colonyShip.currentSystem.celestialBodies[bestMoonIndex].id;
                                    colonyShip.moveOrders.Add(moveOrder);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redistributes every owned defensePlatform1 among the bases by nearest command unit,
        /// within each base's maxDefensePlatforms. It then moves platforms that are too far from
        /// their base, or that have an enemy close by, to a point 75,000 units from the command
        /// unit. The platform lists are rebuilt from scratch on each call.
        /// </summary>
        public void RearrangeDefensePlatforms()
        {
            List<GameObject> toDest = new List<GameObject>();
            for (int i = 0; i < playerUnits.Count; i++)
            {
                int index1 = compAI.game.FindObjectWithIndex(playerUnits[i]);
                if (index1 != -1)
                {
                    if (compAI.game.ActiveObjects[index1].typeOfObject == "defensePlatform1")
                    {
                        // Every platform is put on holdPosition, including those on the ignore
                        // list. The ignore check only keeps them out of the reassignment.
                        compAI.game.ActiveObjects[index1].unitStance = "holdPosition";
                        bool ignoreIt = false;
                        for (int i2 = 0; i2 < compAI.ignoreFromAIList.Count; i2++)
                        {
                            if (compAI.game.ActiveObjects[index1].id == compAI.ignoreFromAIList[i2])
                            {
                                ignoreIt = true;
                            }
                        }
                        if (ignoreIt == false)
                        {

                            toDest.Add(compAI.game.ActiveObjects[index1]);
                        }
                    }
                }
            }
            // Old assignments are cleared before the greedy placement, so a platform can move to a
            // different base between passes.
            for (int i = 0; i < bases.Count; i++)
            {
                bases[i].defensePlatforms.Clear();
            }

            // Greedy placement from the last platform to the first: each goes to the nearest base
            // that has a command unit and room left. Placed platforms are removed from toDest. Any
            // platform left over once every base is full stays unassigned and gets no move order.
            for (int i = toDest.Count - 1; i >= 0; i--)
            {
                int foundBaseIndex = -1;
                float foundBaseDist = -1;

                for (int i2 = 0; i2 < bases.Count; i2++)
                {
                    if (bases[i2].commandUnit != null)
                    {
                        if (bases[i2].defensePlatforms.Count < bases[i2].maxDefensePlatforms)
                        {
                            float dist = Vector3.Distance(toDest[i].position, bases[i2].commandUnit.position);

                            if (foundBaseIndex == -1 || dist < foundBaseDist)
                            {
                                foundBaseIndex = i2;
                                foundBaseDist = dist;
                            }
                        }
                    }
                }
                if (foundBaseIndex != -1)
                {
                    bases[foundBaseIndex].defensePlatforms.Add(toDest[i]);

                    toDest.RemoveAt(i);
                }
            }

            for (int i = 0; i < bases.Count; i++)
            {
                if (bases[i].commandUnit != null)
                {
                    for (int i2 = 0; i2 < bases[i].defensePlatforms.Count; i2++)
                    {
                        float baseDist = Vector3.Distance(bases[i].defensePlatforms[i2].position, bases[i].commandUnit.position);
                        // The default direction points from the command unit out through the
                        // platform, so with no enemy chosen the platform is pulled along its own
                        // bearing.
                        Vector3 directionChase = bases[i].defensePlatforms[i2].position - bases[i].commandUnit.position;

                        int bestEnemyIndex = -1;
                        float bestEnemyDist = -1;
                        for (int i3 = 0; i3 < compAI.strategicAI.enemyStrategicPoints.Count; i3++)
                        {
                            if (compAI.strategicAI.enemyStrategicPoints[i3].type == "enemyLocation")
                            {
                                // Only enemy locations with lastSightedTime at or below zero and
                                // within 700,000 of the command unit are considered. The closest
                                // of them sets the direction instead.
                                if (compAI.strategicAI.enemyStrategicPoints[i3].enemyLocation.lastSightedTime <= 0)
                                {
                                    float distToEnemy = Vector3.Distance(bases[i].commandUnit.position, compAI.strategicAI.enemyStrategicPoints[i3].enemyLocation.estimatedPosition);

                                    if (bestEnemyIndex == -1 || distToEnemy < bestEnemyDist)
                                    {
                                        if (distToEnemy < 700000)
                                        {
                                            bestEnemyIndex = i3;

                                            bestEnemyDist = distToEnemy;
                                        }
                                    }
                                }
                            }
                        }

                        if (bestEnemyIndex != -1)
                        {
                            directionChase = compAI.strategicAI.enemyStrategicPoints[bestEnemyIndex].enemyLocation.estimatedPosition - bases[i].commandUnit.position;
                        }

                        directionChase.Normalize();

                        // A platform moves if it is more than 80,000 from its command unit or if
                        // the chosen enemy is within 100,000 of that command unit, and only when
                        // it has no orders already. Example: a platform 90,000 out with no enemy
                        // nearby is sent back to 75,000 along its current bearing.
                        if (baseDist > 80000
                            || (bestEnemyDist < 100000 && bestEnemyIndex != -1))
                        {
                            if (bases[i].defensePlatforms[i2].moveOrders.Count == 0)
                            {
                                MoveOrder moveOrder = new MoveOrder();
                                moveOrder.destination = bases[i].commandUnit.position + directionChase * 75000;
                                moveOrder.isPlayerOrder = true;
                                bases[i].defensePlatforms[i2].moveOrders.Add(moveOrder);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Collects every owned harvester of either faction and gives each base a capacity of three
        /// harvesters per refinery module. Harvesters are assigned greedily to the nearest base
        /// with room. A harvester whose nearest base is not the one it was given, because that base
        /// was full, has its home refinery switched to its assigned base's nearest refinery when it
        /// carries a full load.
        /// </summary>
        public void RearrangeHarvesters()
        {
            List<GameObject> harvesters = new List<GameObject>();
            for (int i = 0; i < playerUnits.Count; i++)
            {
                int index1 = compAI.game.FindObjectWithIndex(playerUnits[i]);
                if (index1 != -1)
                {
                    if (compAI.game.ActiveObjects[index1].typeOfObject == "harvester" || compAI.game.ActiveObjects[index1].typeOfObject == "UHarvester")
                    {
                        harvesters.Add(compAI.game.ActiveObjects[index1]);
                    }
                }
            }

            // Capacity is rebuilt on every call. Example: an empire CommandCenter with two
            // refinery modules gets 6, while a base with no command unit, or whose unit type does
            // not match the faction, gets 0.
            for (int i = 0; i < bases.Count; i++)
            {
                bases[i].harvesters.Clear();

                int maxHarvesters = 0;

                if (bases[i].commandUnit != null)
                {
                    if (compAI.playerData.factionType == "empire" && bases[i].commandUnit.typeOfObject == "CommandCenter")
                    {
                        CommandCenter command = (CommandCenter)bases[i].commandUnit;
                        for (int i2 = 0; i2 < command.buildingModules.Count; i2++)
                        {
                            if (command.buildingModules[i2].typeOfObject == "refinery")
                            {
                                maxHarvesters += 3;
                            }
                        }
                    }
                    if (compAI.playerData.factionType == "union" && bases[i].commandUnit.typeOfObject == "CommandShip")
                    {
                        CommandShip command = (CommandShip)bases[i].commandUnit;
                        for (int i2 = 0; i2 < command.shipBuildingModules.Count; i2++)
                        {
                            if (command.shipBuildingModules[i2].typeOfObject == "SRefinery")
                            {
                                maxHarvesters += 3;
                            }
                        }
                    }
                }

                bases[i].maxHarvesters = maxHarvesters;
            }

            // Walking from the last harvester down, each one goes to the closest base that still
            // has room. Harvesters left over once all bases are full get no assignment this pass.
            for (int i = harvesters.Count - 1; i >= 0; i--)
            {
                int foundBaseIndex = -1;
                float foundBaseDist = -1;

                for (int i2 = 0; i2 < bases.Count; i2++)
                {
                    if (bases[i2].commandUnit != null)
                    {
                        if (bases[i2].harvesters.Count < bases[i2].maxHarvesters)
                        {
                            float dist = Vector3.Distance(harvesters[i].position, bases[i2].commandUnit.position);

                            if (foundBaseIndex == -1 || dist < foundBaseDist)
                            {
                                foundBaseIndex = i2;
                                foundBaseDist = dist;
                            }
                        }
                    }
                }
                if (foundBaseIndex != -1)
                {
                    bases[foundBaseIndex].harvesters.Add(harvesters[i]);

                    harvesters.RemoveAt(i);
                }
            }

            // This pass finds each assigned harvester's nearest base regardless of capacity, and
            // only harvesters sitting nearer another base are touched. Example: four harvesters
            // next to a base with one refinery fill its three slots. The fourth goes to the
            // nearest other base with room and is retargeted there.
            for (int i = 0; i < bases.Count; i++)
            {
                if (bases[i].commandUnit != null)
                {
                    for (int i2 = 0; i2 < bases[i].harvesters.Count; i2++)
                    {
                        int foundBaseIndex = -1;
                        float foundBaseDist = -1;

                        for (int o = 0; o < bases.Count; o++)
                        {
                            if (bases[o].commandUnit != null)
                            {
                                float dist = Vector3.Distance(bases[i].harvesters[i2].position, bases[o].commandUnit.position);

                                if (foundBaseIndex == -1 || dist < foundBaseDist)
                                {
                                    foundBaseIndex = o;
                                    foundBaseDist = dist;
                                }
                            }
                        }

                        if (foundBaseIndex != i)
                        {
                            // Type and faction must agree before the cast. An empire harvester is
                            // cast to Harvester and paired with a refinery module; a union one is
                            // cast to UnionHarvester and paired with an SRefinery module.
                            if (bases[i].harvesters[i2].typeOfObject == "harvester" && compAI.playerData.factionType == "empire")
                            {
                                int foundRefineryIndex = -1;
                                float foundRefineryDist = -1;

                                if (bases[i].commandUnit.typeOfObject == "CommandCenter")
                                {
                                    CommandCenter command = (CommandCenter)bases[i].commandUnit;
                                    for (int o = 0; o < command.buildingModules.Count; o++)
                                    {
                                        if (command.buildingModules[o].typeOfObject == "refinery")
                                        {
                                            float dist = Vector3.Distance(bases[i].harvesters[i2].position, command.buildingModules[o].position);

                                            if (foundRefineryIndex == -1 || dist < foundRefineryDist)
                                            {
                                                foundRefineryIndex = o;
                                                foundRefineryDist = dist;
                                            }
                                        }
                                    }
                                    if (foundRefineryIndex != -1)
                                    {
                                        Harvester harvester = (Harvester)bases[i].harvesters[i2];
                                        // Only a full harvester is redirected. One still
                                        // collecting keeps its current refinery this pass.
                                        if (harvester.fullLoad == true)
                                        {
                                            harvester.homeRefinery = (ModuleRefinery)command.buildingModules[foundRefineryIndex];
                                        }
                                    }
                                }
                            }
                            if (bases[i].harvesters[i2].typeOfObject == "UHarvester" && compAI.playerData.factionType == "union")
                            {
                                int foundRefineryIndex = -1;
                                float foundRefineryDist = -1;

                                if (bases[i].commandUnit.typeOfObject == "CommandShip")
                                {
                                    CommandShip command = (CommandShip)bases[i].commandUnit;
                                    for (int o = 0; o < command.shipBuildingModules.Count; o++)
                                    {
                                        if (command.shipBuildingModules[o].typeOfObject == "SRefinery")
                                        {
                                            float dist = Vector3.Distance(bases[i].harvesters[i2].position, command.shipBuildingModules[o].position);

                                            if (foundRefineryIndex == -1 || dist < foundRefineryDist)
                                            {
                                                foundRefineryIndex = o;
                                                foundRefineryDist = dist;
                                            }
                                        }
                                    }
                                    if (foundRefineryIndex != -1)
                                    {
                                        UnionHarvester harvester = (UnionHarvester)bases[i].harvesters[i2];
                                        if (harvester.fullLoad == true)
                                        {
                                            harvester.homeRefinery = (SModuleRefinery)command.shipBuildingModules[foundRefineryIndex];
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds all twenty control groups from a snapshot of the previous membership plus newly
        /// owned units. Existing members mostly stay in their group. Group 0 collects non-fleet
        /// objects and registers bases, and core-only fleets go to group 2. Each scout group is
        /// offered one scout, and the remaining new units go to group 1 or 2 or to that group's
        /// reinforcement group. Ignored units are dropped from every group, and bases whose command
        /// unit is gone are removed at the end.
        /// </summary>
        public void SetupControlGroups()
        {
            // Snapshot of the current groups minus ignored IDs. controlGroups must already hold at
            // least twenty slots here, so Init has to run first. Setting i3 to the list count ends
            // the search at the first match.
            List<CompControlGroup> oldControlGroups = new List<CompControlGroup>();
            for (int i = 0; i < 20; i++)
            {
                CompControlGroup cGroup = new CompControlGroup();
                cGroup.groupID = i;
                oldControlGroups.Add(cGroup);
                for (int i2 = 0; i2 < controlGroups[i].units.Count; i2++)
                {
                    bool ignoreIt = false;
                    for (int i3 = 0; i3 < compAI.ignoreFromAIList.Count; i3++)
                    {
                        if (controlGroups[i].units[i2] == compAI.ignoreFromAIList[i3])
                        {
                            ignoreIt = true;
                            i3 = compAI.ignoreFromAIList.Count;
                        }
                    }
                    if (ignoreIt == false)
                    {
                        oldControlGroups[i].units.Add(controlGroups[i].units[i2]);
                    }
                }
            }

            // New units are owned, non-ignored IDs. The loop below drops any that already sit in a
            // snapshot group, leaving only units not yet grouped.
            List<int> unitsToOrder = new List<int>();
            for (int i = 0; i < playerUnits.Count; i++)
            {
                bool ignoreIt = false;
                for (int i2 = 0; i2 < compAI.ignoreFromAIList.Count; i2++)
                {
                    if (playerUnits[i] == compAI.ignoreFromAIList[i2])
                    {
                        ignoreIt = true;
                        i2 = compAI.ignoreFromAIList.Count;
                    }
                }
                if (ignoreIt == false)
                {
                    unitsToOrder.Add(playerUnits[i]);
                }
            }
            for (int i = 0; i < 20; i++)
            {
                for (int i2 = 0; i2 < oldControlGroups[i].units.Count; i2++)
                {
                    for (int i3 = unitsToOrder.Count - 1; i3 >= 0; i3--)
                    {
                        if (oldControlGroups[i].units[i2] == unitsToOrder[i3])
                        {
                            unitsToOrder.RemoveAt(i3);
                        }
                    }
                }
            }

            // With no groups, twenty empty slots are created. Otherwise each slot's units are
            // emptied, so membership is rebuilt only from the snapshot and the new units.
            if (controlGroups.Count == 0)
            {
                for (int i = 0; i < 20; i++)
                {
                    CompControlGroup cGroup = new CompControlGroup();
                    cGroup.groupID = i;
                    controlGroups.Add(cGroup);
                }
            }
            else
            {
                for (int i = 0; i < 20; i++)
                {
                    controlGroups[i].units.Clear();
                }
            }

            // Keeps group 0 members that are buildings, celestial bodies, harvesters, trade ships,
            // mcs, colony ships, trade fleets, battle markers or outposts. The other members stay
            // in the snapshot and return to group 0 through the carry-over near the end if they
            // are still owned.
            for (int i = oldControlGroups[0].units.Count - 1; i >= 0; i--)
            {
                if (compAI.game.FindObjectWithIndex(oldControlGroups[0].units[i]) != -1)
                {
                    GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(oldControlGroups[0].units[i])];
                    if (obj.isBuilding == true || obj.isCelestialBody == true || obj.typeOfObject == "harvester" || obj.typeOfObject == "UHarvester"
                        || obj.typeOfObject == "tradeShip" || obj.typeOfObject == "mcs" || obj.typeOfObject == "colonyShip1" || obj.typeOfObject == "colonyShip2"
                        || obj.typeOfObject == "colonyShip3" || obj.typeOfObject == "colonyShip4" || obj.typeOfObject == "UColonyShip1" || obj.typeOfObject == "UColonyShip2"
                        || obj.typeOfObject == "UColonyShip3" || obj.typeOfObject == "UColonyShip4" || obj.typeOfObject == "tradeFleet" || obj.typeOfObject == "battleMarker"
                        || obj.typeOfObject == "outpost")
                    {
                        controlGroups[0].units.Add(oldControlGroups[0].units[i]);
                        oldControlGroups[0].units.RemoveAt(i);



                        // Among the kept objects, command centers, command ships and celestial
                        // bodies each become a base once. The duplicate check compares command
                        // unit IDs.
                        if (obj.typeOfObject == "CommandCenter" || obj.typeOfObject == "CommandShip" || obj.isCelestialBody)
                        {
                            bool alreadyExists = false;
                            for (int i2 = 0; i2 < bases.Count; i2++)
                            {
                                if (bases[i2].commandUnit.id == obj.id)
                                {
                                    alreadyExists = true;
                                }
                            }

                            if (alreadyExists == false)
                            {
                                CompBase compBase = new CompBase();
                                compBase.commandUnit = obj;
                                bases.Add(compBase);
                            }
                        }
                    }
                }
            }

            // Command units and celestial bodies on the ignore list are registered as bases too.
            // Mining, harvester and platform assignment therefore still treat them as bases, even
            // though they are kept out of the groups.
            for (int i = 0; i < compAI.ignoreFromAIList.Count; i++)
            {
                if (compAI.game.FindObjectWithIndex(compAI.ignoreFromAIList[i]) != -1)
                {
                    GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(compAI.ignoreFromAIList[i])];

                    if (obj.typeOfObject == "CommandCenter" || obj.typeOfObject == "CommandShip" || obj.isCelestialBody)
                    {
                        bool alreadyExists = false;
                        for (int i2 = 0; i2 < bases.Count; i2++)
                        {
                            if (bases[i2].commandUnit.id == obj.id)
                            {
                                alreadyExists = true;
                            }
                        }

                        if (alreadyExists == false)
                        {
                            CompBase compBase = new CompBase();
                            compBase.commandUnit = obj;
                            bases.Add(compBase);
                        }
                    }
                }
            }

            // New units of the same non-fleet kinds go straight into group 0. A fleetPortal is
            // removed from the new units and so ends up in no group.
            for (int i = unitsToOrder.Count - 1; i >= 0; i--)
            {
                if (compAI.game.FindObjectWithIndex(unitsToOrder[i]) != -1)
                {
                    GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(unitsToOrder[i])];
                    if (obj.isBuilding == true || obj.isCelestialBody == true || obj.typeOfObject == "harvester" || obj.typeOfObject == "UHarvester"
                        || obj.typeOfObject == "tradeShip" || obj.typeOfObject == "mcs" || obj.typeOfObject == "colonyShip1" || obj.typeOfObject == "colonyShip2"
                        || obj.typeOfObject == "colonyShip3" || obj.typeOfObject == "colonyShip4" || obj.typeOfObject == "UColonyShip1" || obj.typeOfObject == "UColonyShip2"
                        || obj.typeOfObject == "UColonyShip3" || obj.typeOfObject == "UColonyShip4" || obj.typeOfObject == "tradeFleet" || obj.typeOfObject == "battleMarker"
                        || obj.typeOfObject == "outpost")
                    {
                        controlGroups[0].units.Add(unitsToOrder[i]);
                        unitsToOrder.RemoveAt(i);
                    }
                    else if (obj.typeOfObject == "fleetPortal")
                    {
                        unitsToOrder.RemoveAt(i);
                    }
                }
            }

            // Runs for group 1 only. A fleet moves to group 2 when every contained object that
            // still exists is an mcs or a CommandShip and at least one is present. Example: a
            // fleet holding only an mcs moves, while one holding an mcs and any other module
            // stays.
            for (int i = 1; i >= 1; i--)
            {
                for (int i2 = oldControlGroups[i].units.Count - 1; i2 >= 0; i2--)
                {
                    bool reassignUnit = false;

                    int index = compAI.game.FindObjectWithIndex(oldControlGroups[i].units[i2]);
                    if (index != -1)
                    {
                        if (compAI.game.ActiveObjects[index].typeOfObject == "fleet")
                        {
                            //check fleet for just core and mcs
                            int modulesCount = 0;
                            bool coreExists = false;
                            for (int i3 = 0; i3 < compAI.game.ActiveObjects[index].containedObjectIDs.Count; i3++)
                            {
                                int containIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[index].containedObjectIDs[i3]);
                                if (containIndex != -1)
                                {
                                    if (compAI.game.ActiveObjects[containIndex].typeOfObject != "mcs" && compAI.game.ActiveObjects[containIndex].typeOfObject != "CommandShip")
                                    {
                                        modulesCount += 1;
                                    }
                                    else
                                    {
                                        coreExists = true;
                                    }
                                }
                            }
                            if (coreExists == true && modulesCount == 0)
                            {
                                reassignUnit = true;
                            }
                        }

                        if (reassignUnit == true)
                        {
                            controlGroups[2].units.Add(oldControlGroups[i].units[i2]);
                            oldControlGroups[i].units.RemoveAt(i2);
                        }
                    }
                }
            }

            // Scout groups run from 9 down to 9 minus (activeScouts - 1). When behaviorAI does not
            // want scouts, the group's previous members go to group 1 and the group stays empty.
            for (int i = 9; i >= 9 - (activeScouts - 1); i--)
            {
                bool getScouts = true;
                if (compAI.behaviorAI.shouldHaveScouts == false)
                {
                    getScouts = false;

                    for (int i2 = oldControlGroups[i].units.Count - 1; i2 >= 0; i2--)
                    {
                        controlGroups[1].units.Add(oldControlGroups[i].units[i2]);
                        oldControlGroups[i].units.RemoveAt(i2);
                    }
                }


                if (getScouts)
                {
                    int thisManyScouts = 0;

                    // The search for the single scout stops at the first hit. It looks first for a
                    // fighter-type unit already in this group, then for a fighter-type new unit.
                    for (int i2 = oldControlGroups[i].units.Count - 1; i2 >= 0; i2--)
                    {
                        if (compAI.game.FindObjectWithIndex(oldControlGroups[i].units[i2]) != -1 && thisManyScouts < 1)
                        {
                            GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(oldControlGroups[i].units[i2])];
                            if (obj.typeOfObject == "fighterGroup" || obj.typeOfObject == "heavyFighterGroup"
                                || obj.typeOfObject == "UFighterGroup" || obj.typeOfObject == "UHeavyFighterGroup"
                                || obj.typeOfObject == "advancedFighterGroup1" || obj.typeOfObject == "UAdvancedFighterGroup1")
                            {
                                controlGroups[i].units.Add(oldControlGroups[i].units[i2]);
                                oldControlGroups[i].units.RemoveAt(i2);
                                thisManyScouts += 1;
                            }
                        }
                    }

                    for (int i2 = unitsToOrder.Count - 1; i2 >= 0; i2--)
                    {
                        if (compAI.game.FindObjectWithIndex(unitsToOrder[i2]) != -1 && thisManyScouts < 1)
                        {
                            GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(unitsToOrder[i2])];
                            if (obj.typeOfObject == "fighterGroup" || obj.typeOfObject == "heavyFighterGroup"
                                || obj.typeOfObject == "UFighterGroup" || obj.typeOfObject == "UHeavyFighterGroup"
                                || obj.typeOfObject == "advancedFighterGroup1" || obj.typeOfObject == "UAdvancedFighterGroup1")
                            {
                                controlGroups[i].units.Add(unitsToOrder[i2]);
                                unitsToOrder.RemoveAt(i2);
                                thisManyScouts += 1;
                            }
                        }
                    }

                    // Next a fighter-type unit is borrowed from reinforcement groups 11 to 16,
                    // choosing the one closest to its own group's groupDestination. If none is
                    // found there, groups 1 to 6 are searched the same way. bestIndex holds a unit
                    // ID, not a position, and the second loop moves the unit with that ID.
                    if (thisManyScouts < 1)
                    {
                        bool reinforcementGroup = false;

                        float bestDist = -1;
                        int bestIndex = -1;
                        for (int i2 = 11; i2 <= 16; i2++)
                        {
                            for (int i3 = oldControlGroups[i2].units.Count - 1; i3 >= 0; i3--)
                            {
                                if (compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3]) != -1 && thisManyScouts < 1)
                                {
                                    GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3])];
                                    if (obj.typeOfObject == "fighterGroup" || obj.typeOfObject == "heavyFighterGroup"
                                || obj.typeOfObject == "UFighterGroup" || obj.typeOfObject == "UHeavyFighterGroup"
                                        || obj.typeOfObject == "advancedFighterGroup1" || obj.typeOfObject == "UAdvancedFighterGroup1")
                                    {
                                        float dist = Vector3.Distance(obj.position, oldControlGroups[i2].groupDestination);
                                        if (dist < bestDist || bestIndex == -1)
                                        {
                                            bestDist = dist;
                                            bestIndex = oldControlGroups[i2].units[i3];
                                        }
                                    }
                                }
                            }
                        }

                        for (int i2 = 11; i2 <= 16; i2++)
                        {
                            for (int i3 = oldControlGroups[i2].units.Count - 1; i3 >= 0; i3--)
                            {
                                if (compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3]) != -1 && thisManyScouts < 1)
                                {
                                    if (bestIndex != -1 && oldControlGroups[i2].units[i3] == bestIndex)
                                    {
                                        controlGroups[i].units.Add(oldControlGroups[i2].units[i3]);
                                        oldControlGroups[i2].units.RemoveAt(i3);
                                        reinforcementGroup = true;
                                        thisManyScouts += 1;
                                    }
                                }
                            }
                        }

                        if (reinforcementGroup == false)
                        {
                            bestDist = -1;
                            bestIndex = -1;
                            for (int i2 = 1; i2 <= 6; i2++)
                            {
                                for (int i3 = oldControlGroups[i2].units.Count - 1; i3 >= 0; i3--)
                                {
                                    if (compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3]) != -1 && thisManyScouts < 1)
                                    {
                                        GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3])];
                                        if (obj.typeOfObject == "fighterGroup" || obj.typeOfObject == "heavyFighterGroup"
                                || obj.typeOfObject == "UFighterGroup" || obj.typeOfObject == "UHeavyFighterGroup"
                                            || obj.typeOfObject == "advancedFighterGroup1" || obj.typeOfObject == "UAdvancedFighterGroup1")
                                        {
                                            float dist = Vector3.Distance(obj.position, oldControlGroups[i2].groupDestination);
                                            if (dist < bestDist || bestIndex == -1)
                                            {
                                                bestDist = dist;
                                                bestIndex = oldControlGroups[i2].units[i3];
                                            }
                                        }
                                    }
                                }
                            }


                            for (int i2 = 1; i2 <= 6; i2++)
                            {
                                for (int i3 = oldControlGroups[i2].units.Count - 1; i3 >= 0; i3--)
                                {
                                    if (compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3]) != -1 && thisManyScouts < 1)
                                    {
                                        if (bestIndex != -1 && oldControlGroups[i2].units[i3] == bestIndex)
                                        {
                                            controlGroups[i].units.Add(oldControlGroups[i2].units[i3]);
                                            oldControlGroups[i2].units.RemoveAt(i3);
                                            reinforcementGroup = true;
                                            thisManyScouts += 1;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // If no fighter-type unit was found anywhere, the same order is repeated with
                    // any unit whose isNonCombat is false: own group, new units, then groups 11 to
                    // 16, then groups 1 to 6.
                    if (thisManyScouts < 1)
                    {
                        for (int i2 = oldControlGroups[i].units.Count - 1; i2 >= 0; i2--)
                        {
                            if (compAI.game.FindObjectWithIndex(oldControlGroups[i].units[i2]) != -1 && thisManyScouts < 1)
                            {
                                GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(oldControlGroups[i].units[i2])];
                                if (obj.isNonCombat == false)
                                {
                                    controlGroups[i].units.Add(oldControlGroups[i].units[i2]);
                                    oldControlGroups[i].units.RemoveAt(i2);
                                    thisManyScouts += 1;
                                }
                            }
                        }

                        for (int i2 = unitsToOrder.Count - 1; i2 >= 0; i2--)
                        {
                            if (compAI.game.FindObjectWithIndex(unitsToOrder[i2]) != -1 && thisManyScouts < 1)
                            {
                                GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(unitsToOrder[i2])];
                                if (obj.isNonCombat == false)
                                {
                                    controlGroups[i].units.Add(unitsToOrder[i2]);
                                    unitsToOrder.RemoveAt(i2);
                                    thisManyScouts += 1;
                                }
                            }
                        }

                        if (thisManyScouts < 1)
                        {
                            bool reinforcementGroup = false;

                            float bestDist = -1;
                            int bestIndex = -1;
                            for (int i2 = 11; i2 <= 16; i2++)
                            {
                                for (int i3 = oldControlGroups[i2].units.Count - 1; i3 >= 0; i3--)
                                {
                                    if (compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3]) != -1 && thisManyScouts < 1)
                                    {
                                        GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3])];
                                        if (obj.isNonCombat == false)
                                        {
                                            float dist = Vector3.Distance(obj.position, oldControlGroups[i2].groupDestination);
                                            if (dist < bestDist || bestIndex == -1)
                                            {
                                                bestDist = dist;
                                                bestIndex = oldControlGroups[i2].units[i3];
                                            }
                                        }
                                    }
                                }
                            }

                            for (int i2 = 11; i2 <= 16; i2++)
                            {
                                for (int i3 = oldControlGroups[i2].units.Count - 1; i3 >= 0; i3--)
                                {
                                    if (compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3]) != -1 && thisManyScouts < 1)
                                    {
                                        if (bestIndex != -1 && oldControlGroups[i2].units[i3] == bestIndex)
                                        {
                                            controlGroups[i].units.Add(oldControlGroups[i2].units[i3]);
                                            oldControlGroups[i2].units.RemoveAt(i3);
                                            reinforcementGroup = true;
                                            thisManyScouts += 1;
                                        }
                                    }
                                }
                            }

                            if (reinforcementGroup == false)
                            {
                                bestDist = -1;
                                bestIndex = -1;
                                for (int i2 = 1; i2 <= 6; i2++)
                                {
                                    for (int i3 = oldControlGroups[i2].units.Count - 1; i3 >= 0; i3--)
                                    {
                                        if (compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3]) != -1 && thisManyScouts < 1)
                                        {
                                            GameObject obj = compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3])];
                                            if (obj.isNonCombat == false)
                                            {
                                                float dist = Vector3.Distance(obj.position, oldControlGroups[i2].groupDestination);
                                                if (dist < bestDist || bestIndex == -1)
                                                {
                                                    bestDist = dist;
                                                    bestIndex = oldControlGroups[i2].units[i3];
                                                }
                                            }
                                        }
                                    }
                                }


                                for (int i2 = 1; i2 <= 6; i2++)
                                {
                                    for (int i3 = oldControlGroups[i2].units.Count - 1; i3 >= 0; i3--)
                                    {
                                        if (compAI.game.FindObjectWithIndex(oldControlGroups[i2].units[i3]) != -1 && thisManyScouts < 1)
                                        {
                                            if (bestIndex != -1 && oldControlGroups[i2].units[i3] == bestIndex)
                                            {
                                                controlGroups[i].units.Add(oldControlGroups[i2].units[i3]);
                                                oldControlGroups[i2].units.RemoveAt(i3);
                                                reinforcementGroup = true;
                                                thisManyScouts += 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Snapshot members still left return to the group they were in, but only if they still
            // belong to compAI.owner. IDs that no longer resolve stay in the local snapshot and
            // are dropped with it.
            for (int i = oldControlGroups.Count - 1; i >= 0; i--)
            {
                for (int i2 = oldControlGroups[i].units.Count - 1; i2 >= 0; i2--)
                {
                    int unitIndex = compAI.game.FindObjectWithIndex(oldControlGroups[i].units[i2]);
                    if (unitIndex != -1)
                    {
                        GameObject gameObject = compAI.game.ActiveObjects[unitIndex];
                        if (gameObject.owner == compAI.owner)
                        {
                            controlGroups[i].units.Add(oldControlGroups[i].units[i2]);
                        }
                        oldControlGroups[i].units.RemoveAt(i2);
                    }
                }
            }

            // Remaining new units are placed after the carry-over, so the group sizes checked here
            // already include the returning members.
            for (int i = unitsToOrder.Count - 1; i >= 0; i--)
            {
                int index = compAI.game.FindObjectWithIndex(unitsToOrder[i]);
                if (index != -1)
                {
                    //for fleet command sub-control groups specifics
                    int foundGroup = 1;
                    bool newCombatGroup = false;
                    // The default target is group 1. A fleet holding only core objects goes to
                    // group 2 instead, using the same test as the group 1 check above.
                    if (compAI.game.ActiveObjects[index].typeOfObject == "fleet")
                    {
                        //check fleet for just core and mcs
                        int modulesCount = 0;
                        bool coreExists = false;
                        for (int i3 = 0; i3 < compAI.game.ActiveObjects[index].containedObjectIDs.Count; i3++)
                        {
                            int containIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[index].containedObjectIDs[i3]);
                            if (containIndex != -1)
                            {
                                if (compAI.game.ActiveObjects[containIndex].typeOfObject != "mcs" && compAI.game.ActiveObjects[containIndex].typeOfObject != "CommandShip")
                                {
                                    modulesCount += 1;
                                }
                                else
                                {
                                    coreExists = true;
                                }
                            }
                        }
                        if (coreExists == true && modulesCount == 0)
                        {
                            newCombatGroup = true;
                        }
                    }

                    if (newCombatGroup == true)
                    {
                        foundGroup = 2;
                    }

                    
                    float distToGroupCenter = Vector3.Distance(compAI.game.ActiveObjects[index].position, controlGroups[foundGroup].groupPosition);

                    // A unit more than 200,000 from the group's position and more than 1.5 times
                    // its lineLengthP goes to the group's reinforcement group, as long as the
                    // group names one and already has more than one unit. Example: distance
                    // 250,000 with lineLengthP 100,000 passes both limits and lands in group 11
                    // when group 1 holds two or more units.
                    if (distToGroupCenter > 200000
                        && distToGroupCenter > controlGroups[foundGroup].lineLengthP * 1.5)
                    {
                        if (controlGroups[foundGroup].sourceRGroup != -1
                            && controlGroups[foundGroup].units.Count > 1)
                        {
                            controlGroups[controlGroups[foundGroup].sourceRGroup].units.Add(unitsToOrder[i]);
                        }
                        else
                        {
                            controlGroups[foundGroup].units.Add(unitsToOrder[i]);
                        }
                    }
                    else
                    {
                        controlGroups[foundGroup].units.Add(unitsToOrder[i]);
                    }

                    unitsToOrder.RemoveAt(i);
                }
            }

            // Runs last, so bases registered above are checked too. Any base whose command unit ID
            // no longer resolves is removed, walking backwards so RemoveAt does not skip entries.
            for (int i = bases.Count - 1; i >= 0; i--)
            {
                int objIndex = compAI.game.FindObjectWithIndex(bases[i].commandUnit.id);
                if (objIndex == -1)
                {
                    bases.RemoveAt(i);
                }
            }
        }
    }
}
