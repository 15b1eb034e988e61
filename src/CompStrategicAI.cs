/*
 * Plans where each of one AI player's control groups should move inside the current solar system.
 * SetControlGroupTargets is the per-update entry point: it rebuilds the friendly and enemy point
 * lists, recomputes each group's centre and spread, refreshes each group's coarse map grid through
 * UpdateStrategicGrid, scores candidate points with FindOptimumScoutingPoint or
 * FindOptimumMapPoint, and passes the chosen destinations to the tactical AI. Both scorers read
 * playerStrategicPoints and enemyStrategicPoints, so those lists must be rebuilt before either
 * scorer runs in a call. GetNearestWormholeEntrance and its recursive helper decide which object
 * grids a group can reach through wormholes. DrawControlGroupNumbers draws the resulting markers,
 * scores and targets as a debug overlay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Strategic layer of one AI player. It keeps its point lists between calls only so that
    /// DrawControlGroupNumbers can show the last plan. The per-group grids, timers and chosen
    /// points live on the control groups themselves, inside compAI.thisPlayerData.
    /// </summary>
    public class CompStrategicAI
    {
        /// <summary>
        /// Rebuilt on every SetControlGroupTargets call. It holds one "playerBase" entry per base,
        /// added first, followed by one "controlGroup" entry per control group that has units. Both
        /// scorers search it for the entry whose controlGroup.groupID equals their inControlGroup
        /// argument.
        /// </summary>
        public List<CompStrategicPoint> playerStrategicPoints = new List<CompStrategicPoint>();
        /// <summary>
        /// Rebuilt on every SetControlGroupTargets call. It holds one "enemyLocation" entry for
        /// each enemy location listed in every entry of compAI.otherPlayersData. The scorers and
        /// the tactical AI read it, and FindOptimumMapPoint also writes density and direction
        /// values back into its enemyLocation objects.
        /// </summary>
        public List<CompStrategicPoint> enemyStrategicPoints = new List<CompStrategicPoint>();

        /// <summary>
        /// Scratch list for the group currently being planned. It holds the coarse grid cells whose
        /// cooldown has expired and that passed every filter. It is cleared per group, passed to
        /// FindOptimumMapPoint, and its Count also gates the second refinement tier.
        /// </summary>
        public List<CompStrategicPoint> updatingStrategicPoints = new List<CompStrategicPoint>();

        /// <summary>
        /// Number of coarse grid columns along X. With both spacings at 8 each group gets 64 cells.
        /// The neighbour reset in SetControlGroupTargets also uses this value as the index step
        /// between adjacent columns.
        /// </summary>
        public int mapSpacingX = 8;
        /// <summary>
        /// Number of coarse grid rows along Z. Cell indices are numbered i * mapSpacingY + j,
        /// because the row loop over j runs inside the column loop over i.
        /// </summary>
        public int mapSpacingY = 8;
        public Vector3 strategicTarget = new Vector3(0, 0, 0);
        /// <summary>
        /// Owning AI object. It supplies the game, this player's data, the other players' data, the
        /// tactical AI and the tuning values. It must be assigned before Init or any other method
        /// runs, because every method reaches through it.
        /// </summary>
        public CompAI compAI;
        /// <summary>
        /// Builds every group's coarse grid once, so the first SetControlGroupTargets call already
        /// has cells to test. compAI must be set beforehand.
        /// </summary>
        public void Init()
        {
            UpdateStrategicGrid();
        }
        /// <summary>
        /// Maintains one coarse grid per control group. An empty grid is built from the current
        /// system's size. A grid that already exists instead has every cell's cooldown timer
        /// counted down by the frame's elapsed seconds. SetControlGroupTargets only considers cells
        /// whose timer has reached zero or below, so this countdown is what makes cells eligible
        /// again.
        /// </summary>
        public void UpdateStrategicGrid()
        {
            for (int h = 0; h < compAI.thisPlayerData.controlGroups.Count; h++)
            {
                // A grid is built only while the list is empty. Once filled it is never rebuilt
                // here, so a later change in system size does not resize existing cells.
                if (compAI.thisPlayerData.controlGroups[h].mapStrategicPoints.Count == 0)
                {
                    // Running cell number. It becomes each point's index, which the neighbour
                    // reset in SetControlGroupTargets compares against.
                    int total = 0;
                    for (int i = 0; i < mapSpacingX; i++)
                    {
                        for (int j = 0; j < mapSpacingY; j++)
                        {
                            // The lookup is repeated for each cell. When the system is not found
                            // (-1), no cell is created and the list stays empty, so the next call
                            // tries to build the grid again.
                            int solarSystemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                            if (solarSystemIndex != -1)
                            {
                                CompStrategicPoint point = new CompStrategicPoint();
                                point.type = "map"; //map, playerBase, controlGroup, enemyLocation;
                                // Cell centre in world XZ, with the grid centred on the system
                                // origin. For example, with systemWidth 8,000,000 and 8 columns,
                                // each cell is 1,000,000 wide: i = 0 gives 1,000,000 * 0.5 -
                                // 4,000,000 = -3,500,000, and i = 7 gives 3,500,000. Y is always
                                // 0.
                                point.mapPosition = new Vector3(compAI.game.level1.solarSystems[solarSystemIndex].systemWidth / mapSpacingX * (i + 0.5f) - (compAI.game.level1.solarSystems[solarSystemIndex].systemWidth / 2), 0, compAI.game.level1.solarSystems[solarSystemIndex].systemLength / mapSpacingY * (j + 0.5f) - (compAI.game.level1.solarSystems[solarSystemIndex].systemLength / 2));
                                // Cell size along X. FindOptimumMapPoint uses it for its threat
                                // floor and the refinement tiers use it to space their sub-points,
                                // so it must match the spacing used for mapPosition.
                                point.mapPointWidth = compAI.game.level1.solarSystems[solarSystemIndex].systemWidth / mapSpacingX;
                                point.mapPointLength = compAI.game.level1.solarSystems[solarSystemIndex].systemLength / mapSpacingY;
                                point.index = total;
                                // The system dimensions are copied onto each point so that the
                                // scorers can compute the distance-from-centre term without
                                // looking up the system again.
                                point.systemWidth = compAI.game.level1.solarSystems[solarSystemIndex].systemWidth;
                                point.systemLength = compAI.game.level1.solarSystems[solarSystemIndex].systemLength;
                                compAI.thisPlayerData.controlGroups[h].mapStrategicPoints.Add(point);

                                total++;
                            }
                        }
                    }
                }
                else
                {
                    // Existing grid: each cell's cooldown counts down here, once for every call to
                    // this method.
                    for (int h2 = 0; h2 < compAI.thisPlayerData.controlGroups[h].mapStrategicPoints.Count; h2++)
                    {
                        // Elapsed milliseconds converted to seconds. A 16 ms frame subtracts
                        // 0.016. Timers are allowed to go below zero, and the eligibility test
                        // only checks for <= 0.
                        compAI.thisPlayerData.controlGroups[h].mapStrategicPoints[h2].timer -= (float)(compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000);
                    }
                }
                
            }
            
        }
        /// <summary>
        /// Main per-update planning pass, done in a fixed order. It rebuilds the point lists,
        /// recomputes group centre, radius and density, ticks the grids, picks a scouting cell for
        /// group 9, runs three-tier map planning for groups 1 and 2, issues orders and resets
        /// timers for every group from index 1 up, shortens timers near active battles, and finally
        /// updates enemy group lines. Later steps read values set by earlier ones in the same call.
        /// </summary>
        public void SetControlGroupTargets()
        {
            // Both lists are rebuilt from scratch so that no entry from a previous call survives.
            // The scorers and the draw code see only the current state.
            playerStrategicPoints.Clear();
            enemyStrategicPoints.Clear();

            // Base entries are added before any group entries, so playerStrategicPoints always
            // starts with the bases.
            for (int j = 0; j < compAI.thisPlayerData.bases.Count; j++)
            {
                CompStrategicPoint point = new CompStrategicPoint();
                point.type = "playerBase";
                point.playerBase = compAI.thisPlayerData.bases[j].commandUnit;
                point.owner = compAI.owner;
                this.playerStrategicPoints.Add(point);
            }
            for (int i = 0; i < compAI.thisPlayerData.controlGroups.Count; i++)
            {
                // groupPosition becomes the mean position of the group's live units. It is reset
                // to the origin first so the sum below starts from zero.
                compAI.thisPlayerData.controlGroups[i].groupPosition = new Vector3(0, 0, 0);
                int total = 0;
                for (int j = 0; j < compAI.thisPlayerData.controlGroups[i].units.Count; j++)
                {
                    // FindObjectWithIndex returns -1 for IDs not found in ActiveObjects. Those
                    // units are skipped, so total counts only live units.
                    int index = compAI.game.FindObjectWithIndex(compAI.thisPlayerData.controlGroups[i].units[j]);
                    if (index != -1)
                    {
                        GameObject unit = compAI.game.ActiveObjects[index];
                        total++;
                        compAI.thisPlayerData.controlGroups[i].groupPosition += unit.position;
                    }
                }
                // A group with no live units keeps its position at the origin instead of dividing
                // by zero.
                if (total != 0)
                {
                    compAI.thisPlayerData.controlGroups[i].groupPosition /= total;
                }
                //calculate group sizes
                compAI.thisPlayerData.controlGroups[i].averageRadius = 0;
                // Index of the live unit farthest from the group centre. -1 means no live unit has
                // been seen yet.
                int mostDistant = -1;
                float mostDistantDist = 0;
                for (int j = 0; j < compAI.thisPlayerData.controlGroups[i].units.Count; j++)
                {
                    int index = compAI.game.FindObjectWithIndex(compAI.thisPlayerData.controlGroups[i].units[j]);
                    if (index != -1)
                    {
                        // Despite its name, averageRadius ends up as a sum of squared model radii.
                        // For example, units with radii 300 and 400 give 90,000 + 160,000 =
                        // 250,000.
                        compAI.thisPlayerData.controlGroups[i].averageRadius += compAI.game.ActiveObjects[index].modelRadius * compAI.game.ActiveObjects[index].modelRadius;

                        float distance = Vector3.Distance(compAI.game.ActiveObjects[index].position, compAI.thisPlayerData.controlGroups[i].groupPosition);
                        // The first live unit is always accepted, whatever its distance. After
                        // that only a strictly greater distance replaces the current farthest
                        // unit.
                        if (mostDistant == -1 || distance > mostDistantDist)
                        {
                            mostDistant = index;
                            mostDistantDist = distance;
                        }
                    }
                }
                // groupRadius is the distance of the farthest live unit from the centre. It is 0
                // when the group has no live units.
                compAI.thisPlayerData.controlGroups[i].groupRadius = mostDistantDist;
                // Packed footprint radius taken from the squared-radius sum. Continuing the
                // example, sqrt(250,000 * 0.9069) = sqrt(226,725) ≈ 476.
                compAI.thisPlayerData.controlGroups[i].minimumRadius = (float)Math.Sqrt(compAI.thisPlayerData.controlGroups[i].averageRadius * 0.9069);

                // Density defaults to 1 when lineLengthP is not positive.
                compAI.thisPlayerData.controlGroups[i].groupDensity = 1;
                if (compAI.thisPlayerData.controlGroups[i].lineLengthP > 0)
                {
                    // Density is the footprint radius over half the line length. With
                    // minimumRadius 476 and lineLengthP 2,000 it is 476 / 1,000 ≈ 0.48. With
                    // lineLengthP 10,000 it would be 0.095, which the clamp below raises to 0.25.
                    compAI.thisPlayerData.controlGroups[i].groupDensity = compAI.thisPlayerData.controlGroups[i].minimumRadius / (compAI.thisPlayerData.controlGroups[i].lineLengthP / 2);
                }
                // Density is clamped into the range 0.25 to 1 by this cap and the floor after it.
                if (compAI.thisPlayerData.controlGroups[i].groupDensity > 1)
                {
                    compAI.thisPlayerData.controlGroups[i].groupDensity = 1;
                }
                if (compAI.thisPlayerData.controlGroups[i].groupDensity < 0.25f)
                {
                    compAI.thisPlayerData.controlGroups[i].groupDensity = 0.25f;
                }
            }
            for (int i = 0; i < compAI.thisPlayerData.controlGroups.Count; i++)
            {
                // Only groups that have units become "controlGroup" points. For an empty group the
                // scorers find no matching entry and fall back to their default weights and
                // positions.
                if (compAI.thisPlayerData.controlGroups[i].units.Count > 0)
                {
                    CompStrategicPoint point = new CompStrategicPoint();
                    point.type = "controlGroup";
                    point.controlGroup = compAI.thisPlayerData.controlGroups[i];
                    point.owner = compAI.owner;
                    this.playerStrategicPoints.Add(point);
                }
            }
            // One enemy point per known location of each other player. The owner is taken from the
            // location itself rather than from the player data entry.
            for (int h = 0; h < compAI.otherPlayersData.Count; h++)
            {
                for (int j = 0; j < compAI.otherPlayersData[h].enemyLocations.Count; j++)
                {
                    CompStrategicPoint point = new CompStrategicPoint();
                    point.type = "enemyLocation";
                    point.enemyLocation = compAI.otherPlayersData[h].enemyLocations[j];
                    point.owner = compAI.otherPlayersData[h].enemyLocations[j].owner;
                    this.enemyStrategicPoints.Add(point);
                }
            }
            // Called after the lists are rebuilt. This builds any empty grid and ticks the cell
            // cooldowns once per call, before the cell timers are tested below.
            UpdateStrategicGrid();
            // The scouting step covers only the group at index 9. The list must therefore hold at
            // least ten control groups.
            for (int h = 9; h < 10; h++)
            {
                // The scouting group replans only when its own update timer has run out.
                if (compAI.thisPlayerData.controlGroups[h].updateTimer <= 0)
                {
                    // Scores the group's whole coarse grid, ignoring cell cooldowns. The result is
                    // null when the system is missing or the grid is empty.
                    compAI.thisPlayerData.controlGroups[h].chosenMapStrategicPoint = this.FindOptimumScoutingPoint(compAI.thisPlayerData.controlGroups[h].mapStrategicPoints, h);
                    
                    if (compAI.thisPlayerData.controlGroups[h].nearestEnemyGroup != null)
                    {
                        float distToEnemy = Vector3.Distance(compAI.thisPlayerData.controlGroups[h].groupPosition, compAI.thisPlayerData.controlGroups[h].nearestEnemyGroup.enemyLocation.estimatedPosition);
                        // Estimated enemy position within 600,000 means a fast replan. Next(300,
                        // 400) returns 300 to 399, so the timer becomes 0.300 to 0.399 s, and
                        // after the 1.25 factor 0.375 to about 0.499 s.
                        if (distToEnemy < 600000)
                        {
                            compAI.thisPlayerData.controlGroups[h].updateTimer = (compAI.game.gameRand.Next(300, 400) / 1000f);
                            compAI.thisPlayerData.controlGroups[h].updateTimer *= 1.25f;
                        }
                        else
                        {
                            // Enemy farther away: Next(600, 700) gives 0.600 to 0.699 s, which
                            // becomes 0.75 to about 0.874 s after the 1.25 factor.
                            compAI.thisPlayerData.controlGroups[h].updateTimer = (compAI.game.gameRand.Next(600, 700) / 1000f);
                            compAI.thisPlayerData.controlGroups[h].updateTimer *= 1.25f;
                        }
                    }
                    else
                    {
                        // With no known nearest enemy, the scouting group uses the same slower
                        // 0.75 to 0.874 s cadence.
                        compAI.thisPlayerData.controlGroups[h].updateTimer = (compAI.game.gameRand.Next(600, 700) / 1000f);
                        compAI.thisPlayerData.controlGroups[h].updateTimer *= 1.25f;
                    }
                }
                // The timer is decremented on every call, including right after a reset. It is not
                // guarded against going negative, so an expired timer keeps falling until the
                // group replans.
                compAI.thisPlayerData.controlGroups[h].updateTimer -= (float)compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            // Full three-tier map planning covers only the groups at indices 1 and 2. The list
            // must therefore hold at least three control groups.
            for (int i = 1; i <= 2; i++)
            {
                
                // This is the same condition the order loop below tests before any timer is reset,
                // so a group that plans here is also ordered in the same call.
                if (compAI.thisPlayerData.controlGroups[i].updateTimer <= 0 && compAI.thisPlayerData.controlGroups[i].units.Count > 0)
                {
                    int solarSystemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                    // Grid 0 is the default main grid. It is replaced by the grid nearest the
                    // group when the system has object grids.
                    int mainGrid = 0;

                    // Reachable grids are recomputed on every plan, because the group may have
                    // moved through a wormhole since the last one.
                    compAI.thisPlayerData.controlGroups[i].reachableGrids.Clear();

                    //find reachable grids
                    if (compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids.Count > 0)
                    {
                        int closestGrid = 0;
                        float closestGridDist = -1;
                        Vector2 controlGroupPos = new Vector2(compAI.thisPlayerData.controlGroups[i].groupPosition.X, compAI.thisPlayerData.controlGroups[i].groupPosition.Z);
                        
                        for (int j = 0; j < compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids.Count; j++)
                        {
                            // Grid rectangle in the XZ plane, centred on offsetPosition. The
                            // Rectangle's Y holds world Z. For example, offset (5,000, 0, 2,000)
                            // with mapW 4,000 and mapL 2,000 spans X 3,000 to 7,000 and Z 1,000 to
                            // 3,000.
                            Rectangle gridRectangle = new Rectangle((int)compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[j].offsetPosition.X - compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[j].mapW / 2, (int)compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[j].offsetPosition.Z - compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[j].mapL / 2, compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[j].mapW, compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[j].mapL);

                            // Integer copy of the group centre, used for the edge comparisons. The
                            // float copy below is the one that gets moved.
                            Point controlGroupPosition = new Point((int)compAI.thisPlayerData.controlGroups[i].groupPosition.X, (int)compAI.thisPlayerData.controlGroups[i].groupPosition.Z);
                            Vector2 controlGroupPositionF = new Vector2(compAI.thisPlayerData.controlGroups[i].groupPosition.X, compAI.thisPlayerData.controlGroups[i].groupPosition.Z);
                            float minX = gridRectangle.X;
                            float minY = gridRectangle.Y;

                            // Right and bottom edges of the rectangle.
                            float maxX = gridRectangle.X + gridRectangle.Width / 1;
                            float maxY = gridRectangle.Y + gridRectangle.Height / 1;

                            // Each axis lying outside the rectangle is moved to 10 units inside
                            // the nearer edge. An axis that is already inside is left alone, so a
                            // centre inside the grid ends up with distance 0.
                            if (controlGroupPosition.X < minX)
                            {
                                controlGroupPositionF.X = minX + 10;
                            }
                            else if (controlGroupPosition.X > maxX)
                            {
                                controlGroupPositionF.X = maxX - 10;
                            }

                            if (controlGroupPosition.Y < minY)
                            {
                                controlGroupPositionF.Y = minY + 10;
                            }
                            else if (controlGroupPosition.Y > maxY)
                            {
                                controlGroupPositionF.Y = maxY - 10;
                            }

                            // Distance from the group centre to its moved copy, which approximates
                            // the distance to the grid's border. For example, with X edges 0 and
                            // 1,000 and the group at X = -500, the copy moves to 10, giving 510 on
                            // that axis.
                            float distFromBorder = Vector2.Distance(controlGroupPositionF, new Vector2(compAI.thisPlayerData.controlGroups[i].groupPosition.X, compAI.thisPlayerData.controlGroups[i].groupPosition.Z));

                            // The first grid is always taken because closestGridDist starts at -1.
                            // On a tie the earlier grid is kept.
                            if (distFromBorder < closestGridDist || closestGridDist < 0)
                            {
                                closestGrid = j;
                                closestGridDist = distFromBorder;
                            }
                        }
                        // At least one grid exists in this branch, so closestGridDist has been set
                        // and the nearest grid becomes the main grid.
                        if (closestGridDist != -1)
                        {
                            mainGrid = closestGrid;
                        }

                        // The main grid is always reachable. Any other grid is reachable when the
                        // wormhole search finds an entrance path toward it from the main grid.
                        for (int j = 0; j < compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids.Count; j++)
                        {
                            if (mainGrid == j)
                            {
                                compAI.thisPlayerData.controlGroups[i].reachableGrids.Add(j);
                            }
                            else
                            {
                                // A fresh empty list is passed each time, so the search excludes
                                // no entrance IDs.
                                List<WormholeEntrance> checkedEntrances = new List<WormholeEntrance>();
                                WormholeEntrance nearestEntrance = this.GetNearestWormholeEntrance(mainGrid, j, checkedEntrances, compAI.game.level1.solarSystems[solarSystemIndex]);
                                if (nearestEntrance != null)
                                {
                                    compAI.thisPlayerData.controlGroups[i].reachableGrids.Add(j);
                                }
                            }
                        }
                    }

                    //move group
                    updatingStrategicPoints.Clear();
                    // Gathers the coarse cells whose cooldown has expired and that pass the
                    // no-rush, battle-radius and reachability filters.
                    for (int k = 0; k < compAI.thisPlayerData.controlGroups[i].mapStrategicPoints.Count; k++)
                    {
                        if (compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].timer <= 0)
                        {
                            // The cooldown restarts as soon as a cell is tested, whether or not it
                            // passes. A rejected cell therefore waits a full maxTime before it is
                            // tried again, unless the neighbour reset below clears it.
                            compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].timer = compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].maxTime;

                            // A cell starts out valid, and each filter below can only mark it
                            // invalid.
                            bool validPoint = true;

                            if (compAI.noRush)
                            {
                                bool foundPlanet = false;
                                // foundPlanet becomes true if any system in the level is flagged
                                // isSolarSystem, not only the current one.
                                for (int index = 0; index < compAI.game.level1.solarSystems.Count; index++)
                                {
                                    if (compAI.game.level1.solarSystems[index].isSolarSystem)
                                    {
                                        foundPlanet = true;
                                    }
                                }
                                // The no-rush limit applies only while the system's time is below
                                // noRushTimer, the current system is not a battle system, and no
                                // system in the level is flagged isSolarSystem.
                                if (compAI.game.level1.solarSystems[solarSystemIndex].systemTime < compAI.noRushTimer && !compAI.game.level1.solarSystems[solarSystemIndex].isBattleSystem && !foundPlanet)
                                {
                                    // No-rush radius is a quarter of the mean of width and length.
                                    // For an 8,000,000 by 8,000,000 system, (8,000,000 +
                                    // 8,000,000) / 8 = 2,000,000 around the starting position.
                                    float noRushRadius = (compAI.game.level1.solarSystems[solarSystemIndex].systemWidth + compAI.game.level1.solarSystems[solarSystemIndex].systemLength) / 8;
                                    float distFromOriginalPosition = Vector3.Distance(compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition, compAI.thisStartingPosition);
                                    if (distFromOriginalPosition > noRushRadius)
                                    {
                                        validPoint = false;
                                    }
                                }
                            }

                            // In battle systems, a group whose groupConfrontation is below 1 may
                            // only pick cells inside a circle around the system origin.
                            if (compAI.game.level1.solarSystems[solarSystemIndex].isBattleSystem && compAI.thisPlayerData.controlGroups[i].groupConfrontation < 1)
                            {
                                // Base battle radius is (width + length) / 10. For an 8,000,000
                                // square system that is 1,600,000.
                                float confrontationRadius = (compAI.game.level1.solarSystems[solarSystemIndex].systemWidth + compAI.game.level1.solarSystems[solarSystemIndex].systemLength) / 10;
                                float distFromCentre = Vector3.Distance(compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition, new Vector3(0, 0, 0));
                                // After half of battleAggressionActivationTime has passed, the
                                // circle shrinks in a straight line. Its factor is 1 at the
                                // halfway point and would reach 0 at the full time, but it is
                                // floored at 0.5 in this tier.
                                if (compAI.game.level1.solarSystems[solarSystemIndex].systemTime > compAI.battleAggressionActivationTime / 2)
                                {
                                    // Example with activation time 600 and system time 450: (600 -
                                    // 450) / 300 = 0.5, so the radius becomes 800,000. At system
                                    // time 400 the factor is 200 / 300 ≈ 0.67.
                                    float lowerBound = (compAI.battleAggressionActivationTime - compAI.game.level1.solarSystems[solarSystemIndex].systemTime) / (compAI.battleAggressionActivationTime / 2);
                                    if (lowerBound < 0.5f)
                                    {
                                        lowerBound = 0.5f;
                                    }
                                    confrontationRadius *= lowerBound;
                                }

                                if (distFromCentre > confrontationRadius)
                                {
                                    validPoint = false;
                                }
                            }

                            bool visibleToSomeone = false;
                            // With object grids present, a cell must lie inside a grid that this
                            // group can reach. Systems without object grids skip this filter, so
                            // every cell passes it.
                            if (compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids.Count > 0)
                            {
                                float closestGridDist = -1;
                                Vector2 controlGroupPos = new Vector2(compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition.X, compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition.Z);
                                for (int m = 0; m < compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids.Count; m++)
                                {
                                    bool groupCanReachGrid = false;
                                    // Linear scan of reachableGrids to check whether grid m is in
                                    // it.
                                    for (int n = 0; n < compAI.thisPlayerData.controlGroups[i].reachableGrids.Count; n++)
                                    {
                                        if (compAI.thisPlayerData.controlGroups[i].reachableGrids[n] == m)
                                        {
                                            groupCanReachGrid = true;
                                        }
                                    }
                                    if (groupCanReachGrid)
                                    {
                                        Rectangle gridRectangle = new Rectangle((int)compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].offsetPosition.X - compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].mapW / 2, (int)compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].offsetPosition.Z - compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].mapL / 2, compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].mapW, compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].mapL);

                                        Point controlGroupPosition = new Point((int)compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition.X, (int)compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition.Z);
                                        // The test uses the cell centre truncated to integers. One
                                        // containing reachable grid is enough to keep the cell.
                                        if (gridRectangle.Contains(controlGroupPosition))
                                        {
                                            visibleToSomeone = true;
                                        }
                                        else
                                        {
                                            Vector2 controlGroupPositionF = new Vector2(compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition.X, compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition.Z);
                                            float minX = gridRectangle.X;
                                            float minY = gridRectangle.Y;

                                            float maxX = gridRectangle.X + gridRectangle.Width / 1;
                                            float maxY = gridRectangle.Y + gridRectangle.Height / 1;

                                            // Same move-inside-the-edge step as used when choosing
                                            // the main grid. It only updates the distance value
                                            // and never changes visibleToSomeone.
                                            if (controlGroupPosition.X < minX)
                                            {
                                                controlGroupPositionF.X = minX + 10;
                                            }
                                            else if (controlGroupPosition.X > maxX)
                                            {
                                                controlGroupPositionF.X = maxX - 10;
                                            }

                                            if (controlGroupPosition.Y < minY)
                                            {
                                                controlGroupPositionF.Y = minY + 10;
                                            }
                                            else if (controlGroupPosition.Y > maxY)
                                            {
                                                controlGroupPositionF.Y = maxY - 10;
                                            }

                                            float distFromBorder = Vector2.Distance(controlGroupPositionF, new Vector2(compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition.X, compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k].mapPosition.Z));

                                            if (distFromBorder < closestGridDist || closestGridDist < 0)
                                            {
                                                closestGridDist = distFromBorder;
                                            }
                                        }
                                    }
                                }
                                if (!visibleToSomeone)
                                {
                                    validPoint = false;
                                }
                            }

                            // Only cells that passed every filter become candidates for scoring.
                            if (validPoint)
                            {
                                updatingStrategicPoints.Add(compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[k]);
                            }
                        }
                    }

                    for (int k = 0; k < updatingStrategicPoints.Count; k++)
                    {
                        // FindOptimumMapPoint appends one record per call to each point's
                        // mapEvents, and its final pick considers every record. Clearing first
                        // ensures that only this call's totals compete.
                        updatingStrategicPoints[k].mapEvents.Clear();
                    }
                    // Both refinement lists are emptied so that they, and the draw code that reads
                    // them, hold only this plan's points.
                    compAI.thisPlayerData.controlGroups[i].mapStrategicPoints2.Clear();
                    compAI.thisPlayerData.controlGroups[i].mapStrategicPoints3.Clear();
                    // Best coarse cell among the candidates, or null when none passed the filters.
                    compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint = this.FindOptimumMapPoint(updatingStrategicPoints, i);
                    if (compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint != null)
                    {
                        // The chosen cell and its eight grid neighbours get their cooldown
                        // cleared, so they can be considered again on the next plan. With 8
                        // columns, a chosen index of 19 resets indices 10, 11, 12, 18, 19, 20, 26,
                        // 27 and 28.
                        int goodNumber = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.index;
                        for (int j = 0; j < compAI.thisPlayerData.controlGroups[i].mapStrategicPoints.Count; j++)
                        {
                            if (goodNumber == compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].index ||
                                goodNumber + 1 == compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].index ||
                                goodNumber - 1 == compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].index ||
                                goodNumber + this.mapSpacingX == compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].index ||
                                goodNumber - this.mapSpacingX == compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].index ||
                                goodNumber + 1 + this.mapSpacingX == compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].index ||
                                goodNumber - 1 + this.mapSpacingX == compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].index ||
                                goodNumber + 1 - this.mapSpacingX == compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].index ||
                                goodNumber - 1 - this.mapSpacingX == compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].index)
                            {
                                compAI.thisPlayerData.controlGroups[i].mapStrategicPoints[j].timer = 0;
                            }
                        }

                        // Second tier: a 5 by 5 set of sub-points around the chosen cell, spaced
                        // at a third of the cell size.
                        int systemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                        int totalXPoints = 5;
                        int totalZPoints = 5;

                        int mapMiniSpacingX = 3;
                        int mapMiniSpacingZ = 3;

                        for (int j = 0; j < totalXPoints; j++)
                        {
                            for (int k = 0; k < totalZPoints; k++)
                            {
                                // This tier requires a coarse choice, which implies the candidate
                                // list was not empty.
                                if (systemIndex != -1 && updatingStrategicPoints.Count > 0)
                                {
                                    CompStrategicPoint point = new CompStrategicPoint();
                                    point.type = "map"; //map, playerBase, controlGroup, enemyLocation;
                                    // Sub-point offset is width / 3 * (j - 0.5) - width / 2. For a
                                    // 1,000,000 cell, j = 0 to 4 gives -666,667, -333,333, 0,
                                    // 333,333 and 666,667. The grid is centred on the cell and its
                                    // outer points reach into the neighbouring cells.
                                    point.mapPosition = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.mapPosition + new Vector3(compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.mapPointWidth / mapMiniSpacingX * (j - 0.5f) - compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.mapPointWidth / 2, 0, compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.mapPointLength / mapMiniSpacingZ * (k - 0.5f) - compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.mapPointLength / 2);
                                    // Each sub-point is a third of its parent's size. This also
                                    // makes the third tier, and FindOptimumMapPoint's threat
                                    // floor, work at the finer scale.
                                    point.mapPointWidth = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.mapPointWidth / 3;
                                    point.mapPointLength = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.mapPointLength / 3;
                                    point.systemLength = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.systemLength;
                                    point.systemWidth = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.systemWidth;

                                    bool validPoint = true;
                                    // Same battle-radius rule as the coarse tier, but the
                                    // late-battle shrink factor is floored at 0.25 instead of 0.5.
                                    if (compAI.game.level1.solarSystems[systemIndex].isBattleSystem && compAI.thisPlayerData.controlGroups[i].groupConfrontation < 1)
                                    {
                                        float confrontationRadius = (compAI.game.level1.solarSystems[systemIndex].systemWidth + compAI.game.level1.solarSystems[systemIndex].systemLength) / 10;
                                        float distFromCentre = Vector3.Distance(point.mapPosition, new Vector3(0, 0, 0));
                                        if (compAI.game.level1.solarSystems[systemIndex].systemTime > compAI.battleAggressionActivationTime / 2)
                                        {
                                            float lowerBound = (compAI.battleAggressionActivationTime - compAI.game.level1.solarSystems[systemIndex].systemTime) / (compAI.battleAggressionActivationTime / 2);
                                            if (lowerBound < 0.25f)
                                            {
                                                lowerBound = 0.25f;
                                            }
                                            confrontationRadius *= lowerBound;
                                        }

                                        if (distFromCentre > confrontationRadius)
                                        {
                                            validPoint = false;
                                        }
                                    }

                                    // Same reachable-grid containment rule as the coarse tier,
                                    // applied to each sub-point.
                                    if (compAI.game.level1.solarSystems[systemIndex].extraObjectGrids.Count > 0)
                                    {
                                        bool visibleToSomeone = false;
                                        float closestGridDist = -1;
                                        Vector2 controlGroupPos = new Vector2(point.mapPosition.X, point.mapPosition.Z);
                                        for (int m = 0; m < compAI.game.level1.solarSystems[systemIndex].extraObjectGrids.Count; m++)
                                        {
                                            bool groupCanReachGrid = false;
                                            for (int n = 0; n < compAI.thisPlayerData.controlGroups[i].reachableGrids.Count; n++)
                                            {
                                                if (compAI.thisPlayerData.controlGroups[i].reachableGrids[n] == m)
                                                {
                                                    groupCanReachGrid = true;
                                                }
                                            }

                                            if (groupCanReachGrid)
                                            {
                                                Rectangle gridRectangle = new Rectangle((int)compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].offsetPosition.X - compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].mapW / 2, (int)compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].offsetPosition.Z - compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].mapL / 2, compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].mapW, compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].mapL);

                                                Point controlGroupPosition = new Point((int)point.mapPosition.X, (int)point.mapPosition.Z);
                                                if (gridRectangle.Contains(controlGroupPosition))
                                                {
                                                    visibleToSomeone = true;
                                                }
                                                else
                                                {
                                                    Vector2 controlGroupPositionF = new Vector2(point.mapPosition.X, point.mapPosition.Z);
                                                    float minX = gridRectangle.X;
                                                    float minY = gridRectangle.Y;

                                                    float maxX = gridRectangle.X + gridRectangle.Width / 1;
                                                    float maxY = gridRectangle.Y + gridRectangle.Height / 1;

                                                    if (controlGroupPosition.X < minX)
                                                    {
                                                        controlGroupPositionF.X = minX + 10;
                                                    }
                                                    else if (controlGroupPosition.X > maxX)
                                                    {
                                                        controlGroupPositionF.X = maxX - 10;
                                                    }

                                                    if (controlGroupPosition.Y < minY)
                                                    {
                                                        controlGroupPositionF.Y = minY + 10;
                                                    }
                                                    else if (controlGroupPosition.Y > maxY)
                                                    {
                                                        controlGroupPositionF.Y = maxY - 10;
                                                    }

                                                    float distFromBorder = Vector2.Distance(controlGroupPositionF, new Vector2(point.mapPosition.X, point.mapPosition.Z));

                                                    if (distFromBorder < closestGridDist || closestGridDist < 0)
                                                    {
                                                        closestGridDist = distFromBorder;
                                                    }
                                                }
                                            }
                                        }
                                        if (!visibleToSomeone)
                                        {
                                            validPoint = false;
                                        }
                                    }

                                    if (validPoint)
                                    {
                                        // Accepted sub-points are kept on the group so they can be
                                        // scored now and drawn later.
                                        compAI.thisPlayerData.controlGroups[i].mapStrategicPoints2.Add(point);
                                    }
                                    
                                }
                            }
                        }

                        // Best second-tier point, or null when no sub-point passed the filters.
                        // The third tier is skipped when it is null.
                        compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2 = this.FindOptimumMapPoint(compAI.thisPlayerData.controlGroups[i].mapStrategicPoints2, i);


                        for (int j = 0; j < totalXPoints; j++)
                        {
                            for (int k = 0; k < totalZPoints; k++)
                            {
                                // Guarded on chosenMapStrategicPoint2, which is null when no
                                // refined candidate passed the filters.
                                if (systemIndex != -1 && compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2 != null)
                                {
                                    CompStrategicPoint point = new CompStrategicPoint();
                                    point.type = "map"; //map, playerBase, controlGroup, enemyLocation;
                                    // Third tier is centred on the second-tier choice at a third
                                    // of its size again. For a 333,333 parent the offsets are
                                    // -222,222, -111,111, 0, 111,111 and 222,222.
                                    point.mapPosition = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2.mapPosition + new Vector3(compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2.mapPointWidth / mapMiniSpacingX * (j - 0.5f) - compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2.mapPointWidth / 2, 0, compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2.mapPointLength / mapMiniSpacingZ * (k - 0.5f) - compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2.mapPointLength / 2);
                                    point.mapPointWidth = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2.mapPointWidth / 3;
                                    point.mapPointLength = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2.mapPointLength / 3;
                                    point.systemLength = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2.systemLength;
                                    point.systemWidth = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint2.systemWidth;

                                    bool validPoint = true;
                                    // Battle-radius rule again, with the late-battle shrink
                                    // floored at 0.125.
                                    if (compAI.game.level1.solarSystems[systemIndex].isBattleSystem && compAI.thisPlayerData.controlGroups[i].groupConfrontation < 1)
                                    {
                                        float confrontationRadius = (compAI.game.level1.solarSystems[systemIndex].systemWidth + compAI.game.level1.solarSystems[systemIndex].systemLength) / 10;
                                        float distFromCentre = Vector3.Distance(point.mapPosition, new Vector3(0, 0, 0));
                                        if (compAI.game.level1.solarSystems[systemIndex].systemTime > compAI.battleAggressionActivationTime / 2)
                                        {
                                            float lowerBound = (compAI.battleAggressionActivationTime - compAI.game.level1.solarSystems[systemIndex].systemTime) / (compAI.battleAggressionActivationTime / 2);
                                            if (lowerBound < 0.125f)
                                            {
                                                lowerBound = 0.125f;
                                            }
                                            confrontationRadius *= lowerBound;
                                        }

                                        if (distFromCentre > confrontationRadius)
                                        {
                                            validPoint = false;
                                        }
                                    }

                                    // Unlike the first two tiers, this check accepts a point
                                    // inside any object grid, whether or not it is in
                                    // reachableGrids.
                                    if (compAI.game.level1.solarSystems[systemIndex].extraObjectGrids.Count > 0)
                                    {
                                        bool visibleToSomeone = false;
                                        float closestGridDist = -1;
                                        Vector2 controlGroupPos = new Vector2(point.mapPosition.X, point.mapPosition.Z);
                                        for (int m = 0; m < compAI.game.level1.solarSystems[systemIndex].extraObjectGrids.Count; m++)
                                        {
                                            Rectangle gridRectangle = new Rectangle((int)compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].offsetPosition.X - compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].mapW / 2, (int)compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].offsetPosition.Z - compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].mapL / 2, compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].mapW, compAI.game.level1.solarSystems[systemIndex].extraObjectGrids[m].mapL);

                                            Point controlGroupPosition = new Point((int)point.mapPosition.X, (int)point.mapPosition.Z);
                                            if (gridRectangle.Contains(controlGroupPosition))
                                            {
                                                visibleToSomeone = true;
                                            }
                                            else
                                            {
                                                Vector2 controlGroupPositionF = new Vector2(point.mapPosition.X, point.mapPosition.Z);
                                                float minX = gridRectangle.X;
                                                float minY = gridRectangle.Y;

                                                float maxX = gridRectangle.X + gridRectangle.Width / 1;
                                                float maxY = gridRectangle.Y + gridRectangle.Height / 1;

                                                if (controlGroupPosition.X < minX)
                                                {
                                                    controlGroupPositionF.X = minX + 10;
                                                }
                                                else if (controlGroupPosition.X > maxX)
                                                {
                                                    controlGroupPositionF.X = maxX - 10;
                                                }

                                                if (controlGroupPosition.Y < minY)
                                                {
                                                    controlGroupPositionF.Y = minY + 10;
                                                }
                                                else if (controlGroupPosition.Y > maxY)
                                                {
                                                    controlGroupPositionF.Y = maxY - 10;
                                                }

                                                float distFromBorder = Vector2.Distance(controlGroupPositionF, new Vector2(point.mapPosition.X, point.mapPosition.Z));

                                                if (distFromBorder < closestGridDist || closestGridDist < 0)
                                                {
                                                    closestGridDist = distFromBorder;
                                                }
                                            }
                                        }
                                        if(!visibleToSomeone)
                                        {
                                            validPoint = false;
                                        }
                                    }
                                    if (validPoint)
                                    {
                                        compAI.thisPlayerData.controlGroups[i].mapStrategicPoints3.Add(point);
                                    }
                                }
                            }
                        }

                        // The third-tier choice is what the order loop below uses as the
                        // destination for groups 1 and 2. It stays null if every third-tier point
                        // was rejected.
                        compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint3 = this.FindOptimumMapPoint(compAI.thisPlayerData.controlGroups[i].mapStrategicPoints3, i);
                    }
                }
            }
            // Order pass for every group except index 0. It also resets timers, shortens them near
            // battles, and ticks them down.
            for (int i = 1; i < compAI.thisPlayerData.controlGroups.Count; i++)
            {
                // Orders are issued only when the group's timer has expired and the group has
                // units. This matches the planning condition above.
                if (compAI.thisPlayerData.controlGroups[i].updateTimer <= 0 && compAI.thisPlayerData.controlGroups[i].units.Count > 0)
                {
                    // Branch for groups whose groupID is 1 or 2 (or lower) and that have a
                    // third-tier destination. It compares groupID, not the list index.
                    if (compAI.thisPlayerData.controlGroups[i].groupID <= 2 && compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint3 != null)
                    {
                        // The destination changes only when the reform cooldown has elapsed or the
                        // AI does not always reform. The tactical checks below run either way.
                        if (compAI.thisPlayerData.controlGroups[i].timeSinceReformed >= compAI.thisPlayerData.controlGroups[i].timeSinceReformedMax || !compAI.alwaysReforms)
                        {
                            compAI.thisPlayerData.controlGroups[i].hasDestination = true;
                            // The previous destination is saved before the new one overwrites it.
                            compAI.thisPlayerData.controlGroups[i].previousGroupDestination = compAI.thisPlayerData.controlGroups[i].groupDestination;
                            compAI.thisPlayerData.controlGroups[i].groupDestination = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint3.mapPosition;
                        }
                        // The nearest-enemy lookup runs before the distance tests below, which
                        // read nearestEnemyGroup and secondNearestEnemyGroup.
                        compAI.tacticalAI.FindNearestEnemyGroup(compAI.thisPlayerData.controlGroups[i], enemyStrategicPoints);
                        compAI.tacticalAI.CheckForRegroup(compAI.thisPlayerData.controlGroups[i]);
                        if (compAI.alwaysReforms)
                        {
                            compAI.tacticalAI.CheckForAlwaysReform(compAI.thisPlayerData.controlGroups[i]);
                        }

                        bool selfDestruct = false;
                        // The flag is set when the second nearest enemy's position is within
                        // 300,000 of the group centre.
                        if (compAI.thisPlayerData.controlGroups[i].secondNearestEnemyGroup != null && Vector3.Distance(compAI.thisPlayerData.controlGroups[i].secondNearestEnemyGroup.enemyLocation.position, compAI.thisPlayerData.controlGroups[i].groupPosition) < 300000)
                        {
                            selfDestruct = true;
                        }
                        if (compAI.thisPlayerData.controlGroups[i].nearestEnemyGroup != null)
                        {
                            float distFromNearestEnemy = Vector3.Distance(compAI.thisPlayerData.controlGroups[i].nearestEnemyGroup.enemyLocation.position, compAI.thisPlayerData.controlGroups[i].groupPosition);
                            // Read as (distance > 200,000 and flag clear) or distance > 400,000.
                            // For example, 250,000 with the flag set goes to the sub-group branch,
                            // while 450,000 always moves the whole group.
                            if (distFromNearestEnemy > 200000 && !selfDestruct || distFromNearestEnemy > 400000)
                            {
                                // Far from the enemy: stray units are checked and the whole group
                                // receives move orders.
                                compAI.tacticalAI.CheckForStrayUnits(compAI.thisPlayerData.controlGroups[i]);
                                compAI.tacticalAI.ApplyCGMoveOrders(compAI.thisPlayerData.controlGroups[i]);
                            }
                            else
                            {
                                // Close to the enemy: only groups that have sub-groups receive
                                // orders in this branch. Other groups get no move order this time.
                                if (compAI.thisPlayerData.controlGroups[i].hasSubGroups)
                                {
                                    compAI.tacticalAI.SetupSubGroups(compAI.thisPlayerData.controlGroups[i], enemyStrategicPoints);

                                    for(int j = 0; j < compAI.thisPlayerData.controlGroups[i].subGroups.Count; j++)
                                    {
                                        // Each sub-group inherits the parent's four weights and
                                        // the parent's third-tier destination before running its
                                        // own checks.
                                        compAI.thisPlayerData.controlGroups[i].subGroups[j].groupAggression = compAI.thisPlayerData.controlGroups[i].groupAggression;
                                        compAI.thisPlayerData.controlGroups[i].subGroups[j].groupDefense = compAI.thisPlayerData.controlGroups[i].groupDefense;
                                        compAI.thisPlayerData.controlGroups[i].subGroups[j].groupConfrontation = compAI.thisPlayerData.controlGroups[i].groupConfrontation;
                                        compAI.thisPlayerData.controlGroups[i].subGroups[j].groupMapControl = compAI.thisPlayerData.controlGroups[i].groupMapControl;
                                        compAI.thisPlayerData.controlGroups[i].subGroups[j].hasDestination = true;
                                        compAI.thisPlayerData.controlGroups[i].subGroups[j].previousGroupDestination = compAI.thisPlayerData.controlGroups[i].subGroups[j].groupDestination;
                                        compAI.thisPlayerData.controlGroups[i].subGroups[j].groupDestination = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint3.mapPosition;
                                        compAI.tacticalAI.FindNearestEnemyGroup(compAI.thisPlayerData.controlGroups[i].subGroups[j], enemyStrategicPoints);
                                        // Each sub-group runs its own retreat check. Only
                                        // sub-groups that are not retreating get stray-unit checks
                                        // and move orders.
                                        bool subGroupRetreat = compAI.tacticalAI.CheckForSubGroupRetreat(compAI.thisPlayerData.controlGroups[i].subGroups[j]);
                                        if (!subGroupRetreat)
                                        {
                                            compAI.tacticalAI.CheckForStrayUnits(compAI.thisPlayerData.controlGroups[i].subGroups[j]);
                                            compAI.tacticalAI.ApplyCGMoveOrders(compAI.thisPlayerData.controlGroups[i].subGroups[j]);
                                        }
                                    }
                                    
                                }
                                
                            }
                        }
                        else
                        {
                            // No nearest enemy: the group simply moves toward its destination.
                            compAI.tacticalAI.ApplyCGMoveOrders(compAI.thisPlayerData.controlGroups[i]);
                        }
                    }
                    else if (compAI.thisPlayerData.controlGroups[i].groupID == 9 && compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint != null)
                    {
                        compAI.thisPlayerData.controlGroups[i].hasDestination = true;
                        compAI.thisPlayerData.controlGroups[i].previousGroupDestination = compAI.thisPlayerData.controlGroups[i].groupDestination;
                        compAI.thisPlayerData.controlGroups[i].groupDestination = compAI.thisPlayerData.controlGroups[i].chosenMapStrategicPoint.mapPosition;
                        compAI.tacticalAI.ApplyCGMoveOrders(compAI.thisPlayerData.controlGroups[i]);
                    }

                    // A reinforcement group heads for the current position of the group whose
                    // groupID equals targetRGroup. If several groups match, the last one wins. If
                    // none match, groupDestination is left unchanged.
                    if (compAI.thisPlayerData.controlGroups[i].isReinforcementGroup)
                    {
                        compAI.thisPlayerData.controlGroups[i].hasDestination = true;
                        for (int j = 0; j < compAI.thisPlayerData.controlGroups.Count; j++)
                        {
                            if (compAI.thisPlayerData.controlGroups[j].groupID == compAI.thisPlayerData.controlGroups[i].targetRGroup)
                            {
                                // previousGroupDestination is taken from the target group's
                                // destination rather than from this group's own destination.
                                compAI.thisPlayerData.controlGroups[i].previousGroupDestination = compAI.thisPlayerData.controlGroups[j].groupDestination;
                                compAI.thisPlayerData.controlGroups[i].groupDestination = compAI.thisPlayerData.controlGroups[j].groupPosition;
                            }
                        }
                        compAI.tacticalAI.ApplyRCGMoveOrders(compAI.thisPlayerData.controlGroups[i]);
                    }

                    if (compAI.thisPlayerData.controlGroups[i].nearestEnemyGroup != null)
                    {
                        float distFromNearestEnemy = Vector3.Distance(compAI.thisPlayerData.controlGroups[i].groupPosition, compAI.thisPlayerData.controlGroups[i].nearestEnemyGroup.enemyLocation.estimatedPosition);
                        // Replan timer after orders. Within 600,000 of the estimated enemy it is
                        // 600 to 699 / 1000 * 1.25, which is 0.75 to about 0.874 s.
                        if (distFromNearestEnemy < 600000)
                        {
                            compAI.thisPlayerData.controlGroups[i].updateTimer = (compAI.game.gameRand.Next(600, 700) / 1000f);
                            compAI.thisPlayerData.controlGroups[i].updateTimer *= 1.25f;
                        }
                        else
                        {
                            // Farther away, or with no known enemy, Next(1200, 1500) gives 1.5 to
                            // about 1.874 s after the 1.25 factor.
                            compAI.thisPlayerData.controlGroups[i].updateTimer = (compAI.game.gameRand.Next(1200, 1500) / 1000f);
                            compAI.thisPlayerData.controlGroups[i].updateTimer *= 1.25f;
                        }
                    }
                    else
                    {
                        compAI.thisPlayerData.controlGroups[i].updateTimer = (compAI.game.gameRand.Next(1200, 1500) / 1000f);
                        compAI.thisPlayerData.controlGroups[i].updateTimer *= 1.25f;
                    }
                }

                // Battle urgency runs for every group, whether or not it was ordered this call,
                // but only in systems flagged isSolarSystem.
                int solSystemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                if (solSystemIndex != -1)
                {
                    if (compAI.game.level1.solarSystems[solSystemIndex].isSolarSystem)
                    {
                        for (int k = 0; k < compAI.game.level1.solarSystems[solSystemIndex].battleEvents.Count; k++)
                        {
                            // Only battle events that are not finished and still counting down are
                            // considered.
                            if (!compAI.game.level1.solarSystems[solSystemIndex].battleEvents[k].battleFinished && compAI.game.level1.solarSystems[solSystemIndex].battleEvents[k].battleCountdownTimer > 0)
                            {
                                bool safeCG = true;
                                for (int m = 0; m < compAI.thisPlayerData.controlGroups[i].units.Count; m++)
                                {
                                    int index = compAI.game.FindObjectWithIndex(compAI.thisPlayerData.controlGroups[i].units[m]);
                                    if (index != -1)
                                    {
                                        // The first value is replaced straight away by the battle
                                        // marker position or by the celestial body position,
                                        // depending on the event's kind.
                                        Vector3 vec = compAI.game.ActiveObjects[index].position;
                                        if (compAI.game.level1.solarSystems[solSystemIndex].battleEvents[k].isBattleMarker)
                                        {
                                            vec = compAI.game.level1.solarSystems[solSystemIndex].battleEvents[k].battleMarker.position;
                                        }
                                        else
                                        {
                                            vec = compAI.game.level1.solarSystems[solSystemIndex].battleEvents[k].celestialBody.position;
                                        }
                                        float distFromBattle =  Vector3.Distance(compAI.game.ActiveObjects[index].position, vec);
                                        float checkDist = 150000;
                                        // Any undocked live unit within 150,000 of the battle
                                        // point clears the flag for the whole group.
                                        if(!compAI.game.ActiveObjects[index].isDocked && distFromBattle < checkDist)
                                        {
                                            safeCG = false;
                                        }
                                    }
                                }

                                // Near a battle the timer is capped at 0.25 s. A timer already
                                // below that is kept, so this can only shorten it.
                                if (compAI.thisPlayerData.controlGroups[i].updateTimer > 0.25f && !safeCG)
                                {
                                    compAI.thisPlayerData.controlGroups[i].updateTimer = 0.25f;
                                }
                            }
                        }
                    }
                }

                // The decrement is guarded, so timers stop just below zero. For example, 0.01 with
                // a 16 ms frame becomes -0.006 and then stays there until a reset.
                if (compAI.thisPlayerData.controlGroups[i].updateTimer > 0)
                {
                    compAI.thisPlayerData.controlGroups[i].updateTimer -= (float)compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000;
                }
            }
            // Runs last, after all planning and orders in this call.
            for (int s = 0; s < enemyStrategicPoints.Count; s++)
            {
                if (enemyStrategicPoints[s].type == "enemyLocation")
                {
                    compAI.tacticalAI.SetGroupLine(enemyStrategicPoints[s]);
                }
            }
            
        }
        /// <summary>
        /// Scores each point for scouting value, stores it in the point's scoutingValue, and
        /// returns the highest scorer. The score adds staleness of this owner's visibility,
        /// nearness to known enemy bases, nearness to contested scrap, and a distance-from-centre
        /// term. It returns null when the system is not found or the list is empty.
        /// </summary>
        public CompStrategicPoint FindOptimumScoutingPoint(List<CompStrategicPoint> inStrategicPoints, int inControlGroup)
        {
            CompStrategicPoint targetPoint = new CompStrategicPoint();
            int solarSystemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            if (solarSystemIndex == -1 || inStrategicPoints.Count == 0)
            {
                return null;
            }
            // A new group is used when no "controlGroup" entry matches inControlGroup. In that
            // case the risk term below depends on that new object's default unit list and
            // position.
            CompControlGroup maxStrengthControlGroup = new CompControlGroup();
            for (int i = 0; i < this.playerStrategicPoints.Count; i++)
            {
                if (this.playerStrategicPoints[i].type == "controlGroup")
                {
                    // The match is by groupID against the argument, which the caller passes as the
                    // list index 9.
                    if (this.playerStrategicPoints[i].controlGroup.groupID == inControlGroup)
                    {
                        maxStrengthControlGroup = this.playerStrategicPoints[i].controlGroup;
                    }
                }
            }

            Vector3 maxStrengthControlGroupPos = maxStrengthControlGroup.groupPosition;

            SolarSystem thisSystem = compAI.game.level1.solarSystems[solarSystemIndex];

            List<string> fightingCRInSystem = new List<string>();
            fightingCRInSystem.Add(compAI.owner);

            for (int i = 0; i < inStrategicPoints.Count; i++)
            {
                // Points are visible by default when the system has no object grids. With grids, a
                // point must lie inside at least one grid rectangle, reachable or not.
                bool visibleToSomeone = true;
                if (compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids.Count > 0)
                {
                    visibleToSomeone = false;
                    float closestGridDist = -1;
                    Vector2 controlGroupPos = new Vector2(inStrategicPoints[i].mapPosition.X, inStrategicPoints[i].mapPosition.Z);
                    for (int m = 0; m < compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids.Count; m++)
                    {
                        Rectangle gridRectangle = new Rectangle((int)compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].offsetPosition.X - compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].mapW / 2, (int)compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].offsetPosition.Z - compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].mapL / 2, compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].mapW, compAI.game.level1.solarSystems[solarSystemIndex].extraObjectGrids[m].mapL);

                        Point controlGroupPosition = new Point((int)inStrategicPoints[i].mapPosition.X, (int)inStrategicPoints[i].mapPosition.Z);
                        if (gridRectangle.Contains(controlGroupPosition))
                        {
                            visibleToSomeone = true;
                        }
                        else
                        {
                            Vector2 controlGroupPositionF = new Vector2(inStrategicPoints[i].mapPosition.X, inStrategicPoints[i].mapPosition.Z);
                            float minX = gridRectangle.X;
                            float minY = gridRectangle.Y;

                            float maxX = gridRectangle.X + gridRectangle.Width / 1;
                            float maxY = gridRectangle.Y + gridRectangle.Height / 1;

                            if (controlGroupPosition.X < minX)
                            {
                                controlGroupPositionF.X = minX + 10;
                            }
                            else if (controlGroupPosition.X > maxX)
                            {
                                controlGroupPositionF.X = maxX - 10;
                            }

                            if (controlGroupPosition.Y < minY)
                            {
                                controlGroupPositionF.Y = minY + 10;
                            }
                            else if (controlGroupPosition.Y > maxY)
                            {
                                controlGroupPositionF.Y = maxY - 10;
                            }

                            float distFromBorder = Vector2.Distance(controlGroupPositionF, new Vector2(inStrategicPoints[i].mapPosition.X, inStrategicPoints[i].mapPosition.Z));

                            if (distFromBorder < closestGridDist || closestGridDist < 0)
                            {
                                closestGridDist = distFromBorder;
                            }
                        }
                    }
                }

                // Points that fail the visibility test are not rescored. They keep whatever
                // scoutingValue they held before, and the final pick still compares that value.
                if (visibleToSomeone)
                {
                    float overlapFactor = 0.49f;
                    // Box around the cell with half-extents of 0.49 of its size, so neighbouring
                    // boxes do not overlap. A 1,000,000 wide cell spans ±490,000 in X. The box has
                    // zero height in Y.
                    BoundingBox inStrategicNode = new BoundingBox((inStrategicPoints[i].mapPosition - new Vector3((inStrategicPoints[i].mapPointWidth * overlapFactor), 0, (inStrategicPoints[i].mapPointLength * overlapFactor))), (inStrategicPoints[i].mapPosition + new Vector3((inStrategicPoints[i].mapPointWidth * overlapFactor), 0, (inStrategicPoints[i].mapPointLength * overlapFactor))));

                    // Quadtree query for the visibility containers that at least partly overlap
                    // the cell's box.
                    List<ObjectGridContainer> containers = thisSystem.objectGridQuadTree.FindContainersPartiallyInRange(inStrategicNode);
                    BoundingSphere bSphere = new BoundingSphere(inStrategicPoints[i].mapPosition, inStrategicPoints[i].mapPointWidth);

                    float computeGridValue = 0;
                    for (int j = 0; j < containers.Count; j++)
                    {
                        for (int k = 0; k < containers[j].visiblePlayerCountdowns.Count; k++)
                        {
                            if (containers[j].visiblePlayerCountdowns[k].player == compAI.owner)
                            {
                                // Sums timeSinceLastSeen for this owner over all overlapping
                                // containers, so areas this player has not seen for longer score
                                // higher.
                                computeGridValue += containers[j].visiblePlayerCountdowns[k].timeSinceLastSeen;
                            }
                        }
                    }

                    float enemyBaseValue = 0;

                    for (int j = 0; j < enemyStrategicPoints.Count; j++)
                    {
                        if (enemyStrategicPoints[j].type == "enemyLocation" && enemyStrategicPoints[j].enemyLocation.isBase)
                        {
                            float distFromBase = Vector3.Distance(inStrategicPoints[i].mapPosition, enemyStrategicPoints[j].enemyLocation.estimatedPosition);

                            // Distance is floored at 0.49 times the mean cell size. For a
                            // 1,000,000 cell that is 490,000, which keeps a base sitting at the
                            // cell centre from producing a huge or infinite value.
                            if (distFromBase < ((inStrategicPoints[i].mapPointWidth + inStrategicPoints[i].mapPointLength) * 0.5f) * overlapFactor)
                            {
                                distFromBase = ((inStrategicPoints[i].mapPointWidth + inStrategicPoints[i].mapPointLength) * 0.5f) * overlapFactor;
                            }

                            float baseVal = (enemyStrategicPoints[j].enemyLocation.lastSightedTime);
                            baseVal *= 100000;
                            // Each known enemy base adds lastSightedTime * 100,000 / distance. For
                            // example, lastSightedTime 5 at the 490,000 floor adds about 1.02.
                            enemyBaseValue += baseVal / distFromBase;
                        }
                    }

                    float scrapValue = 0;
                    for (int j = 0; j < compAI.thisPlayerData.topScrapLocations.Count; j++)
                    {
                        float distFromScrap = Vector3.Distance(inStrategicPoints[i].mapPosition, compAI.thisPlayerData.topScrapLocations[j].centerPos);

                        if (distFromScrap < ((inStrategicPoints[i].mapPointWidth + inStrategicPoints[i].mapPointLength) * 0.5f) * overlapFactor)
                        {
                            distFromScrap = ((inStrategicPoints[i].mapPointWidth + inStrategicPoints[i].mapPointLength) * 0.5f) * overlapFactor;
                        }

                        Vector3 baseOfficialPosition = new Vector3(0, 0, 0);
                        int baseTotal = 0;
                        // Mean estimated position of all known enemy bases. It stays at the origin
                        // when there are none.
                        for (int baseIndex = 0; baseIndex < enemyStrategicPoints.Count; baseIndex++)
                        {
                            if (enemyStrategicPoints[baseIndex].type == "enemyLocation")
                            {
                                if (enemyStrategicPoints[baseIndex].enemyLocation.isBase)
                                {
                                    baseOfficialPosition += enemyStrategicPoints[baseIndex].enemyLocation.estimatedPosition;
                                    baseTotal++;
                                }
                            }
                        }
                        if (baseTotal > 0)
                        {
                            baseOfficialPosition /= baseTotal;
                        }

                        Vector3 friendlyBaseOfficialPosition = new Vector3(0, 0, 0);
                        int friendlyBaseTotal = 0;
                        // Mean position of this player's bases' command units. It stays at the
                        // origin when there are none.
                        for (int baseIndex = 0; baseIndex < compAI.thisPlayerData.bases.Count; baseIndex++)
                        {
                            friendlyBaseOfficialPosition += compAI.thisPlayerData.bases[baseIndex].commandUnit.position;
                            friendlyBaseTotal++;
                        }
                        if (friendlyBaseTotal > 0)
                        {
                            friendlyBaseOfficialPosition /= friendlyBaseTotal;
                        }
                        float distBetEnemyBase = Vector3.Distance(baseOfficialPosition / 1, compAI.thisPlayerData.topScrapLocations[j].centerPos);
                        float distBetPlayerBase = Vector3.Distance(friendlyBaseOfficialPosition / 1, compAI.thisPlayerData.topScrapLocations[j].centerPos);
                        // Scrap counts only when it sits closer to the enemy bases' mean position
                        // than 0.9 times its distance from our bases' mean position.
                        if (distBetEnemyBase < distBetPlayerBase * 0.9f)
                        {
                            // Contested scrap adds the cell's staleness sum times the scrap value,
                            // divided by the floored distance, so it adds nothing where
                            // computeGridValue is zero.
                            scrapValue += computeGridValue * compAI.thisPlayerData.topScrapLocations[j].value / distFromScrap;
                        }
                        
                    }
                    float risky = 0;
                    // fleetstr is -1 here, so the negative branches below are the ones taken and
                    // risky works out to the negated position term.
                    float fleetstr = -1;
                    if (maxStrengthControlGroup.units.Count > 0)
                    {
                        float test = inStrategicPoints[i].mapPosition.Length();

                        // System scale is the geometric mean of width and length. For an 8,000,000
                        // square system it is 8,000,000.
                        float maxDist = (float)Math.Sqrt(inStrategicPoints[i].systemWidth * inStrategicPoints[i].systemLength);

                        float bestLengthVal = 0;
                        float position = 1;
                        if (maxDist > 0)
                        {
                            if (fleetstr >= 0)
                            {
                                position = ((1 - test / maxDist));
                            }
                            else
                            {
                                // For a point 4,000,000 from the centre: position = 0.5 and
                                // bestLengthVal = -(1 - 0.5) = -0.5. After squaring below,
                                // position becomes 0.25.
                                position = ((test / maxDist));
                                bestLengthVal = ((1 - test / maxDist) * -1);
                            }
                        }
                        position *= position;


                        Vector3 a = maxStrengthControlGroupPos;
                        Vector3 b = maxStrengthControlGroupPos - inStrategicPoints[i].mapPosition;

                        float length1 = position;
                        if (fleetstr < 0)
                        {
                            // Points beyond a third of the system scale take bestLengthVal
                            // instead. In the example, 4,000,000 > 2,664,000, so position becomes
                            // -0.5, which after * 20 and * -1 gives risky = +10. A point 1,000,000
                            // out gives 0.125² * 20 * -1 ≈ -0.31.
                            if ((maxDist * 0.333) < test)//0.333 for centre
                            {
                                position = bestLengthVal;
                            }

                            // Applies when the point lies farther from the group than the group
                            // lies from the origin. The squared distance term is then divided by
                            // (1 - cos) / 2, floored at 0.01, where cos is the angle between the
                            // group's position and the vector from the point to the group.
                            if (b.Length() > a.Length())
                            {
                                a.Normalize();
                                b.Normalize();
                                float angle = Vector3.Dot(a, b);

                                float modifier = angle;
                                // The modifier maps a cosine of 1 to 0, which the floor raises to
                                // 0.01 and so multiplies by 100. A cosine of -1 maps to 1 and
                                // leaves the term unchanged.
                                modifier = ((modifier * -1) + 1) / 2;
                                if (modifier < 0.01)
                                {
                                    modifier = 0.01f;
                                }
                                modifier = 1 / modifier;
                                position = length1 * modifier;
                            }
                            position *= 20;
                        }
                        risky = position * fleetstr;
                    }

                    // Final scouting score is the plain sum of the four terms, with no weights.
                    inStrategicPoints[i].scoutingValue = computeGridValue + enemyBaseValue + scrapValue + risky;
                }
            }

            int bestPoint = -1;
            float bestPointValue = -1;
            for (int i = 0; i < inStrategicPoints.Count; i++)
            {
                // The first point seeds the best, and a later point must be strictly higher to
                // replace it. Because the list was checked to be non-empty, bestPoint is always
                // valid below.
                if (bestPoint == -1 || inStrategicPoints[i].scoutingValue > bestPointValue)
                {
                    bestPoint = i;
                    bestPointValue = inStrategicPoints[i].scoutingValue;
                }
            }


            targetPoint = inStrategicPoints[bestPoint];

            return targetPoint;
        }
        /// <summary>
        /// Scores each candidate map point for one control group. For every point it appends a
        /// CompMapPointData record holding threat, army and base opportunity, centre control and a
        /// total. It then returns the point with the highest total among those that are not inside
        /// a planet's stopping range and that pass the no-retreat rule. It returns null when the
        /// system is missing, the list is empty, or no point passes. Callers must clear mapEvents
        /// first.
        /// </summary>
        public CompStrategicPoint FindOptimumMapPoint(List<CompStrategicPoint> inStrategicPoints, int inControlGroup)
        {
            int solarSystemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            if (solarSystemIndex == -1 || inStrategicPoints.Count == 0)
            {
                return null;
            }
            SolarSystem thisSystem = compAI.game.level1.solarSystems[solarSystemIndex];

            CompStrategicPoint targetPoint = null;

            // Threat distances are floored per axis at half a cell, never below 100,000. A
            // 1,000,000 coarse cell gives 500,000, while a 111,111 third-tier point keeps the
            // 100,000 floor. The first point's size is taken to hold for all points.
            float threatHalfW = 100000;
            float threatHalfL = 100000;
            if (inStrategicPoints.Count > 0)
            {
                if (inStrategicPoints[0].mapPointWidth / 2 > threatHalfW)
                {
                    threatHalfW = inStrategicPoints[0].mapPointWidth / 2;
                }
                if (inStrategicPoints[0].mapPointLength / 2 > threatHalfL)
                {
                    threatHalfL = inStrategicPoints[0].mapPointLength / 2;
                }
            }

            // The group's behaviour weights default to 1 when no matching "controlGroup" entry
            // exists.
            float controlGroupAggression = 1;
            float controlGroupDefense = 1;
            float controlGroupConfrontation = 1;
            float controlGroupMapControl = 1;
            for (int i = 0; i < this.playerStrategicPoints.Count; i++)
            {
                if (this.playerStrategicPoints[i].type == "controlGroup")
                {
                    if (this.playerStrategicPoints[i].controlGroup.groupID == inControlGroup)
                    {
                        controlGroupAggression = this.playerStrategicPoints[i].controlGroup.groupAggression;
                        controlGroupDefense = this.playerStrategicPoints[i].controlGroup.groupDefense;
                        controlGroupConfrontation = this.playerStrategicPoints[i].controlGroup.groupConfrontation;
                        controlGroupMapControl = this.playerStrategicPoints[i].controlGroup.groupMapControl;
                    }
                }
            }

            // The group position stays at the origin until the per-point loop meets the matching
            // group entry.
            Vector3 maxStrengthControlGroupPos = new Vector3(0, 0, 0);

            for (int i = 0; i < inStrategicPoints.Count; i++)
            {
                CompMapPointData mapPointData = new CompMapPointData();

                float closestControlGroupTime = 0;
                float largestStrength = 0;

                List<int> closestControlGroup = new List<int>();

                float averageGroupSpeed = 0;

                // The matching group's speed, travel time, unit list and strength are recomputed
                // for each candidate point.
                for (int j = 0; j < this.playerStrategicPoints.Count; j++)
                {
                    if (this.playerStrategicPoints[j].type == "controlGroup" && this.playerStrategicPoints[j].controlGroup.groupID == inControlGroup)
                    {
                        float averageSpeed = 0;
                        for (int k = 0; k < this.playerStrategicPoints[j].controlGroup.units.Count; k++)
                        {
                            int controlGroupIndex = compAI.game.FindObjectWithIndex(this.playerStrategicPoints[j].controlGroup.units[k]);
                            if (controlGroupIndex != -1)
                            {
                                averageSpeed += compAI.game.ActiveObjects[controlGroupIndex].speed;
                            }
                        }
                        if (this.playerStrategicPoints[j].controlGroup.units.Count > 0)
                        {
                            // Speeds of live units are summed but divided by the full unit count.
                            // For example, speeds 100 and 200 plus one missing unit give 300 / 3 =
                            // 100.
                            averageSpeed /= this.playerStrategicPoints[j].controlGroup.units.Count;
                        }
                        maxStrengthControlGroupPos = this.playerStrategicPoints[j].controlGroup.groupPosition;
                        if (averageSpeed > 0)
                        {
                            averageGroupSpeed = averageSpeed;
                            // Travel time is the distance to the point divided by average speed. A
                            // zero speed uses a fixed time of 1,000 instead.
                            closestControlGroupTime = Vector3.Distance(inStrategicPoints[i].mapPosition, this.playerStrategicPoints[j].controlGroup.groupPosition) / averageSpeed;
                            
                        }
                        else
                        {
                            closestControlGroupTime = 1000;
                        }
                        mapPointData.timeToPoint = closestControlGroupTime;

                        // The group's own unit ID list is kept to compare against enemy units with
                        // CompareStrength.
                        closestControlGroup = this.playerStrategicPoints[j].controlGroup.units;

                        largestStrength = 0;

                        for (int k = 0; k < this.playerStrategicPoints[j].controlGroup.units.Count; k++)
                        {
                            int unitIndex = compAI.game.FindObjectWithIndex(this.playerStrategicPoints[j].controlGroup.units[k]);
                            if (unitIndex != -1)
                            {
                                float unitStrength = 0;
                                // Fleets are valued by summing their contained objects' expValue
                                // scaled by health fraction. For example, expValue 1,000 at 600 of
                                // 800 health gives 750.
                                if (compAI.game.ActiveObjects[unitIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[unitIndex].typeOfObject == "tradeFleet")
                                {
                                    for (int p = 0; p < compAI.game.ActiveObjects[unitIndex].containedObjectIDs.Count; p++)
                                    {
                                        int pUnitIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[unitIndex].containedObjectIDs[p]);
                                        if (pUnitIndex != -1)
                                        {
                                            unitStrength += compAI.game.ActiveObjects[pUnitIndex].expValue * (compAI.game.ActiveObjects[pUnitIndex].currentHealth / compAI.game.ActiveObjects[pUnitIndex].maxHealth);
                                        }
                                    }
                                }
                                else if (compAI.game.ActiveObjects[unitIndex].isCelestialBody && thisSystem.isSolarSystem)
                                {
                                    CelestialBody changeToCelestital = (CelestialBody)compAI.game.ActiveObjects[unitIndex];
                                    // A celestial body in an isSolarSystem system is worth
                                    // planetBaseValue plus planetModuleValue for each connecting
                                    // module.
                                    unitStrength += compAI.planetBaseValue;

                                    for (int c = 0; c < changeToCelestital.connectingModules.Count; c++)
                                    {
                                        unitStrength += compAI.planetModuleValue;
                                    }
                                }
                                else
                                {
                                    unitStrength += compAI.game.ActiveObjects[unitIndex].expValue * (compAI.game.ActiveObjects[unitIndex].currentHealth / compAI.game.ActiveObjects[unitIndex].maxHealth);
                                }

                                largestStrength += unitStrength;
                            }
                        }
                    }
                }

                // Starts as the group's own strength. The attack threat step below can reduce it,
                // and the reduced value carries over to later enemy locations for this point.
                float enemyStrengthEval = largestStrength;

                // Total strength of every combat-capable enemy unit across all enemy points, using
                // the same valuation. It only feeds the bonus multipliers near bases.
                float armyStrength = 0;
                for (int j = 0; j < enemyStrategicPoints.Count; j++)
                {

                    for (int k = 0; k < enemyStrategicPoints[j].enemyLocation.units.Count; k++)
                    {
                        int unitIndex = compAI.game.FindObjectWithIndex(enemyStrategicPoints[j].enemyLocation.units[k].unit);
                        if (unitIndex != -1)
                        {
                            if (!compAI.game.ActiveObjects[unitIndex].isNonCombat)
                            {
                                float unitStrength = 0;
                                if (compAI.game.ActiveObjects[unitIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[unitIndex].typeOfObject == "tradeFleet")
                                {
                                    for (int p = 0; p < compAI.game.ActiveObjects[unitIndex].containedObjectIDs.Count; p++)
                                    {
                                        int pUnitIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[unitIndex].containedObjectIDs[p]);
                                        if (pUnitIndex != -1)
                                        {
                                            unitStrength += compAI.game.ActiveObjects[pUnitIndex].expValue * (compAI.game.ActiveObjects[pUnitIndex].currentHealth / compAI.game.ActiveObjects[pUnitIndex].maxHealth);
                                        }
                                    }
                                }
                                else if (compAI.game.ActiveObjects[unitIndex].isCelestialBody && thisSystem.isSolarSystem)
                                {
                                    CelestialBody changeToCelestital = (CelestialBody)compAI.game.ActiveObjects[unitIndex];
                                    unitStrength += compAI.planetBaseValue;

                                    for (int c = 0; c < changeToCelestital.connectingModules.Count; c++)
                                    {
                                        unitStrength += compAI.planetModuleValue;
                                    }
                                }
                                else
                                {
                                    unitStrength += compAI.game.ActiveObjects[unitIndex].expValue * (compAI.game.ActiveObjects[unitIndex].currentHealth / compAI.game.ActiveObjects[unitIndex].maxHealth);
                                }

                                armyStrength += unitStrength;
                            }
                        }
                    }
                }

                // Starts at 1, then takes the index of each behaviour with a nonzero weight as the
                // loop runs. The last value carries over between enemy locations.
                int bestBehaviour = 1;
                for (int j = 0; j < enemyStrategicPoints.Count; j++)
                {
                    if (enemyStrategicPoints[j].type == "enemyLocation")
                    {
                        // Weights of the location's owning player in the order attack, idle,
                        // defend, read as indices 0, 1 and 2. Each enemy location's owner must
                        // have an otherPlayersData entry, because indices 0 to 2 are read below.
                        List<float> behaviours = new List<float>();
                        for (int k = 0; k < compAI.otherPlayersData.Count; k++)
                        {
                            if (compAI.otherPlayersData[k].playerName == enemyStrategicPoints[j].enemyLocation.owner)
                            {
                                behaviours.Add(compAI.otherPlayersData[k].behaviorWeightAttack);
                                behaviours.Add(compAI.otherPlayersData[k].behaviorWeightIdle);
                                behaviours.Add(compAI.otherPlayersData[k].behaviorWeightDefend);
                            }
                        }
                        // Each behaviour with a nonzero weight adds its own threat and army
                        // opportunity, each scaled by that behaviour's weight. The result is a
                        // weighted mix of the three predictions.
                        for (int behaviourIndex = 0; behaviourIndex < 3; behaviourIndex++)
                        {
                            if (behaviours[behaviourIndex] != 0)
                            {
                                bestBehaviour = behaviourIndex;

                                // Only mobile enemy groups go through this prediction. Enemy bases
                                // feed opportunityBase further down.
                                if (!enemyStrategicPoints[j].enemyLocation.isBase)
                                {
                                    Vector3 controlGroupPosition = enemyStrategicPoints[j].enemyLocation.estimatedPosition;
                                    Vector3 controlGroupPosition1 = new Vector3(0, 0, 0);
                                    // Finds our base nearest to the enemy. controlGroupPosition1
                                    // stays at the origin when we have no bases.
                                    int foundFactor = -1;
                                    float foundFactor2 = -1;
                                    for (int k = 0; k < this.playerStrategicPoints.Count; k++)
                                    {
                                        if (this.playerStrategicPoints[k].type == "playerBase")
                                        {
                                            float distToBase = Vector3.Distance(this.playerStrategicPoints[k].playerBase.position, controlGroupPosition);
                                            if (foundFactor == -1 || distToBase < foundFactor2)
                                            {
                                                foundFactor = k;
                                                foundFactor2 = distToBase;
                                            }
                                        }
                                    }

                                    if (foundFactor != -1)
                                    {
                                        controlGroupPosition1 = this.playerStrategicPoints[foundFactor].playerBase.position;
                                    }

                                    Vector3 controlGroupPosition2 = new Vector3(0, 0, 0);

                                    // Predicted goal for the attack behaviour: our base nearest to
                                    // the enemy, which is the same base found just above.
                                    if (bestBehaviour == 0)
                                    {
                                        int foundFactorA = -1;
                                        float foundFactorA2 = -1;
                                        for (int k = 0; k < this.playerStrategicPoints.Count; k++)
                                        {
                                            if (this.playerStrategicPoints[k].type == "playerBase")
                                            {
                                                float distToBase = Vector3.Distance(this.playerStrategicPoints[k].playerBase.position, controlGroupPosition);
                                                if (foundFactorA == -1 || distToBase < foundFactorA2)
                                                {
                                                    foundFactorA = k;
                                                    foundFactorA2 = distToBase;
                                                }
                                            }
                                        }

                                        if (foundFactorA != -1)
                                        {
                                            controlGroupPosition2 = this.playerStrategicPoints[foundFactorA].playerBase.position;
                                        }
                                    }
                                    else if (bestBehaviour == 1)
                                    {
                                        // Idle behaviour: the enemy is expected to stay where it
                                        // is estimated to be.
                                        controlGroupPosition2 = controlGroupPosition;
                                    }
                                    else if (bestBehaviour == 2)
                                    {
                                        // Defend behaviour: the enemy is expected to fall back to
                                        // its own nearest base. The goal stays at the origin when
                                        // no enemy base is known.
                                        int foundFactorA = -1;
                                        float foundFactorA2 = -1;
                                        for (int k = 0; k < enemyStrategicPoints.Count; k++)
                                        {
                                            if (enemyStrategicPoints[k].type == "enemyLocation" && enemyStrategicPoints[k].enemyLocation.isBase)
                                            {
                                                float distToBase = Vector3.Distance(enemyStrategicPoints[k].enemyLocation.estimatedPosition, controlGroupPosition);
                                                if (foundFactorA == -1 || distToBase < foundFactorA2)
                                                {
                                                    foundFactorA = k;
                                                    foundFactorA2 = distToBase;
                                                }
                                            }
                                        }

                                        if (foundFactorA != -1)
                                        {
                                            controlGroupPosition2 = enemyStrategicPoints[foundFactorA].enemyLocation.estimatedPosition;
                                        }
                                    }

                                    Vector3 oldControlGroupPosition = controlGroupPosition;

                                    // Step per unit of speed towards the expected goal, pointing
                                    // from current position to goal. It is scaled by the group's
                                    // travel time / 1000.
                                    Vector3 oldDirection = (controlGroupPosition2 - oldControlGroupPosition) / enemyStrategicPoints[j].enemyLocation.averageSpeed;

                                    // The enemy is stepped toward its goal by the group's travel
                                    // time / 1000.
                                    controlGroupPosition += oldDirection * (closestControlGroupTime / 1000);

                                    // The length of oldDirection equals the distance to the goal
                                    // divided by the enemy's speed, which is the enemy's travel
                                    // time. When that is shorter than our travel time, the enemy
                                    // is taken to have arrived. For example, 500,000 at speed 250
                                    // takes 2,000, which is under our 4,000, so it snaps to the
                                    // goal.
                                    if (oldDirection.Length() < closestControlGroupTime)
                                    {
                                        controlGroupPosition = controlGroupPosition2;
                                    }

                                    // Our travel time from our nearest base to the candidate
                                    // point, at the group's average speed.
                                    Vector3 closestSightedToPoint = inStrategicPoints[i].mapPosition - controlGroupPosition1;
                                    float distSightedToPoint = closestSightedToPoint.Length();
                                    float timeSightedToPoint = distSightedToPoint / averageGroupSpeed;
                                    Vector3 direction = controlGroupPosition - controlGroupPosition1;

                                    float dist = direction.Length();

                                    direction.Normalize();

                                    // Enemy travel time to our nearest base minus our travel time
                                    // to the point. A value at or below zero means the enemy
                                    // arrives first.
                                    float testTime = (dist / enemyStrategicPoints[j].enemyLocation.averageSpeed) - (closestControlGroupTime);

                                    float testTime2 = 0;

                                    if (testTime <= 0)//meeting before max threat
                                    {
                                        if (bestBehaviour == 0)
                                        {
                                            // Attack only: the lead the enemy gains becomes a
                                            // positive extra term. For example, testTime -3,000
                                            // gives testTime2 = 3.
                                            testTime2 -= testTime / 1000;
                                        }

                                        testTime = 0;
                                        controlGroupPosition = controlGroupPosition2;
                                    }

                                    Vector3 closestSrtPoint = enemyStrategicPoints[j].enemyLocation.estimatedPosition - controlGroupPosition1;
                                    float dist1 = closestSrtPoint.Length();
                                    // Enemy travel time from its estimate to our nearest base. For
                                    // the attack behaviour our own travel time is subtracted
                                    // before scaling by 1,000.
                                    float timeSysPoint = dist1 / enemyStrategicPoints[j].enemyLocation.averageSpeed;

                                    if (bestBehaviour == 0)
                                    {
                                        timeSysPoint -= closestControlGroupTime;
                                    }

                                    timeSysPoint /= 1000;//mins

                                    // Value of the threatened base: our nearest base's expValue,
                                    // or for a celestial base in an isSolarSystem system 10,000
                                    // plus 5,000 per module, so three modules give 25,000. It is
                                    // 30,000 when we have no base.
                                    float power = (float)enemyStrategicPoints[j].enemyLocation.units.Count;
                                    float factor = 30000;
                                    if (foundFactor != -1)
                                    {
                                        factor = this.playerStrategicPoints[foundFactor].playerBase.expValue;

                                        if (this.playerStrategicPoints[foundFactor].playerBase.isCelestialBody && thisSystem.isSolarSystem)
                                        {
                                            CelestialBody changeToCelestital = (CelestialBody)this.playerStrategicPoints[foundFactor].playerBase;
                                            factor = 10000;

                                            for (int c = 0; c < changeToCelestital.connectingModules.Count; c++)
                                            {
                                                factor += 5000;
                                            }
                                        }
                                    }

                                    float timeSightedToPointMins = timeSightedToPoint / 1000;
                                    float enemyStrengthEval2 = enemyStrengthEval;
                                    List<int> theseUnits1 = new List<int>();
                                    for (int k = 0; k < enemyStrategicPoints[j].enemyLocation.units.Count; k++)
                                    {
                                        int unitIndex = compAI.game.FindObjectWithIndex(enemyStrategicPoints[j].enemyLocation.units[k].unit);
                                        if (unitIndex != -1)
                                        {
                                            // The enemy units counted are combat-capable and
                                            // either not base defence or within 600,000 of our
                                            // nearest base.
                                            if (Vector3.Distance(controlGroupPosition1, compAI.game.ActiveObjects[unitIndex].position) < 600000 || !compAI.game.ActiveObjects[unitIndex].isBaseDefense)
                                            {
                                                if (!compAI.game.ActiveObjects[unitIndex].isNonCombat)
                                                {
                                                    theseUnits1.Add(enemyStrategicPoints[j].enemyLocation.units[k].unit);
                                                }
                                            }
                                        }
                                    }

                                    float comp1 = compAI.tacticalAI.CompareStrength(closestControlGroup, theseUnits1);
                                    // Threat power is our strength scaled by the strength
                                    // comparison. It replaces the unit count assigned above.
                                    power = enemyStrengthEval * comp1;

                                    if (behaviourIndex == 0)
                                    {
                                        // Attack weight only, and only when we reach the point
                                        // before the enemy reaches our base: the power is offset
                                        // against our strength.
                                        if (timeSightedToPointMins < timeSysPoint)
                                        {
                                            if (power > enemyStrengthEval2)
                                            {
                                                // When power exceeds our strength, our remaining
                                                // strength drops by power * (1 + power / strength) /
                                                // 2. For example, strength 1,000 and power 1,500
                                                // lose 1,875, leaving -875 for later locations.
                                                // Power then becomes 500.
                                                enemyStrengthEval -= power * ((1 + power / enemyStrengthEval2) / 2);
                                            }
                                            power -= enemyStrengthEval2;
                                            if (power < 0)
                                            {
                                                power = 0;
                                            }
                                        }
                                    }
                                    

                                    if (bestBehaviour == 0)
                                    {
                                        // Attack floors the time at 1 so that 1 / sqrt(time) never
                                        // exceeds 1. For other behaviours a zero time gives an
                                        // infinite float, which the IsInfinity checks then zero.
                                        if (timeSysPoint < 1)
                                        {
                                            timeSysPoint = 1;
                                        }
                                    }

                                    Vector3 val = maxStrengthControlGroupPos - controlGroupPosition1;
                                    float val1 = val.Length();

                                    // Our group's travel time back to our nearest base.
                                    float val4 = val1 / averageGroupSpeed;

                                    float val2 = 1;

                                    float val3 = dist1 / enemyStrategicPoints[j].enemyLocation.averageSpeed;

                                    if (val3 > 0)
                                    {
                                        // Our return time over the enemy's time to our base,
                                        // clamped to 0.5 to 2 and then mapped by (v + 1) / 2 into
                                        // 0.75 to 1.5. For example, 2,000 over 1,000 gives 2, then
                                        // 1.5. It stays 1 when the enemy time is zero.
                                        val2 = val4 / val3;
                                        if (val2 < 0.5f)
                                        {
                                            val2 = 0.5f;
                                        }
                                        if (val2 > 2)
                                        {
                                            val2 = 2;
                                        }
                                        val2 = (val2 + 1f) / 2;
                                    }

                                    // Enemy travel time from our base to the candidate point,
                                    // floored at 1,000.
                                    float enemyTimeForPointAMod = distSightedToPoint / enemyStrategicPoints[j].enemyLocation.averageSpeed;
                                    if (enemyTimeForPointAMod < 1000)
                                    {
                                        enemyTimeForPointAMod = 1000;
                                    }

                                    if (theseUnits1.Count > 0)
                                    {
                                        // Threat is counted only when the enemy has counted combat
                                        // units. This branch covers the case where we can get home
                                        // in under three quarters of the enemy's time and the
                                        // enemy is more than 500,000 from our base.
                                        if (val4 < val3 * 0.75f && dist1 > 500000)
                                        {
                                            // Example: power 1,000, factor 30,000, time 4, no
                                            // lead, weight 1 and defense 1 give 1,000 * 30,000 / 2
                                            // * 0.00015 = 2,250.
                                            float threatEval = (((1 / (float)(Math.Sqrt(timeSysPoint)) * 1 * power * factor) + ((testTime2) * power * factor * 1)) * behaviours[behaviourIndex] * controlGroupDefense * 0.00015f);
                                            if (float.IsInfinity(threatEval))
                                            {
                                                threatEval = 0;
                                            }
                                            mapPointData.threat += threatEval;
                                        }
                                        else
                                        {
                                            float threatEval = (((1 / (float)(Math.Sqrt(timeSysPoint)) * 1 * power * factor) + ((testTime2) * val2 * power * factor * 0.1f)) * behaviours[behaviourIndex] * controlGroupDefense * 0.00015f);
                                            // A flat term grows with the square of defense. With
                                            // the same numbers and val2 1 it adds 1,000 * 30,000 *
                                            // 0.00005 = 1,500.
                                            threatEval += (power * factor * controlGroupDefense * val2 * controlGroupDefense * 0.00005f);
                                            // The extra tiers add up cumulatively. Defense 5
                                            // triggers both the 2.5 and 5 terms, each scaled by
                                            // the floored enemy time of at least 1,000.
                                            if (controlGroupDefense >= 2.5f)
                                            {
                                                threatEval += (power * factor * controlGroupDefense * val2 * controlGroupDefense * 0.000000001f) * enemyTimeForPointAMod;
                                            }
                                            if (controlGroupDefense >= 5)
                                            {
                                                threatEval += (power * factor * controlGroupDefense * val2 * controlGroupDefense * 0.00000001f) * enemyTimeForPointAMod;
                                            }
                                            if (controlGroupDefense >= 10)
                                            {
                                                threatEval += (power * factor * controlGroupDefense * val2 * controlGroupDefense * 0.0000001f) * enemyTimeForPointAMod;
                                            }
                                            if(float.IsInfinity(threatEval))
                                            {
                                                threatEval = 0;
                                            }
                                            mapPointData.threat += threatEval;
                                        }
                                    }

                                    // With confrontation above 10, distances are measured from the
                                    // enemy's current estimate rather than its predicted position.
                                    if (controlGroupConfrontation > 10)
                                    {
                                        controlGroupPosition = enemyStrategicPoints[j].enemyLocation.estimatedPosition;
                                    }

                                    Vector3 closestSightedToPoint1 = inStrategicPoints[i].mapPosition - controlGroupPosition;
                                    // Each axis of the offset is pushed out to at least the half
                                    // extent, so points right next to the enemy are not scored as
                                    // if at zero distance. For example, (20,000, 0, -300,000) with
                                    // 100,000 floors becomes (100,000, 0, -300,000). An X of
                                    // exactly 0 becomes -threatHalfW.
                                    if (closestSightedToPoint1.X > 0)
                                    {
                                        if (closestSightedToPoint1.X < threatHalfW)
                                        {
                                            closestSightedToPoint1.X = threatHalfW;
                                        }
                                    }
                                    else
                                    {
                                        if (closestSightedToPoint1.X > -threatHalfW)
                                        {
                                            closestSightedToPoint1.X = -threatHalfW;
                                        }
                                    }
                                    if (closestSightedToPoint1.Z > 0)
                                    {
                                        if (closestSightedToPoint1.Z < threatHalfL)
                                        {
                                            closestSightedToPoint1.Z = threatHalfL;
                                        }
                                    }
                                    else
                                    {
                                        if (closestSightedToPoint1.Z > -threatHalfL)
                                        {
                                            closestSightedToPoint1.Z = -threatHalfL;
                                        }
                                    }
                                    float distSightedToPoint1 = closestSightedToPoint1.Length();
                                    float timeSightedToPoint1 = distSightedToPoint1 / enemyStrategicPoints[j].enemyLocation.averageSpeed;

                                    float distSightedToPoint4 = distSightedToPoint1;

                                    // Below confrontation 10, the distance used for opportunity
                                    // timing is capped at 1,500,000.
                                    if(controlGroupConfrontation < 10 && distSightedToPoint4 > 1500000)
                                    {
                                        distSightedToPoint4 = 1500000;
                                    }
                                    float timeSightedToPoint4 = distSightedToPoint4 / enemyStrategicPoints[j].enemyLocation.averageSpeed;

                                    // The enemy unit list is rebuilt relative to our group
                                    // position rather than our base, for the opportunity
                                    // comparison.
                                    theseUnits1 = new List<int>();
                                    for (int k = 0; k < enemyStrategicPoints[j].enemyLocation.units.Count; k++)
                                    {
                                        int unitIndex = compAI.game.FindObjectWithIndex(enemyStrategicPoints[j].enemyLocation.units[k].unit);
                                        if (unitIndex != -1)
                                        {
                                            if (Vector3.Distance(maxStrengthControlGroupPos, compAI.game.ActiveObjects[unitIndex].position) < 600000 || !compAI.game.ActiveObjects[unitIndex].isBaseDefense)
                                            {
                                                if (!compAI.game.ActiveObjects[unitIndex].isNonCombat)
                                                {
                                                    theseUnits1.Add(enemyStrategicPoints[j].enemyLocation.units[k].unit);
                                                }
                                            }
                                        }
                                    }
                                    comp1 = compAI.tacticalAI.CompareStrength(closestControlGroup, theseUnits1);

                                    float powerControl = enemyStrengthEval * comp1;

                                    // Any positive confrontation boosts opportunity power by a
                                    // quarter.
                                    if (controlGroupConfrontation > 0)
                                    {
                                        powerControl *= 1.25f;
                                    }

                                    float maxRadius1 = 0;
                                    for (int k = 0; k < enemyStrategicPoints[j].enemyLocation.units.Count; k++)
                                    {
                                        int unitIndex = compAI.game.FindObjectWithIndex(enemyStrategicPoints[j].enemyLocation.units[k].unit);
                                        if (unitIndex != -1)
                                        {
                                            maxRadius1 += compAI.game.ActiveObjects[unitIndex].modelRadius * compAI.game.ActiveObjects[unitIndex].modelRadius;
                                        }
                                    }

                                    // Writes the enemy group's footprint and density onto the
                                    // shared enemyLocation, using the same formula and 0.25 to 1
                                    // clamp as the group density. The draw overlay shows these
                                    // values.
                                    enemyStrategicPoints[j].enemyLocation.minimumRadius = (float)Math.Sqrt(maxRadius1 * 0.9069);

                                    enemyStrategicPoints[j].enemyLocation.density = 1;
                                    if (enemyStrategicPoints[j].enemyLocation.lineLength > 0)
                                    {
                                        enemyStrategicPoints[j].enemyLocation.density = enemyStrategicPoints[j].enemyLocation.minimumRadius / (enemyStrategicPoints[j].enemyLocation.lineLength / 2);
                                    }
                                    if (enemyStrategicPoints[j].enemyLocation.density > 1)
                                    {
                                        enemyStrategicPoints[j].enemyLocation.density = 1;
                                    }
                                    if (enemyStrategicPoints[j].enemyLocation.density < 0.25f)
                                    {
                                        enemyStrategicPoints[j].enemyLocation.density = 0.25f;
                                    }

                                    Vector3 vectorToGroup = enemyStrategicPoints[j].enemyLocation.estimatedPosition - maxStrengthControlGroupPos;
                                    Vector2 vecToGroup = new Vector2(vectorToGroup.X, vectorToGroup.Z);
                                    vecToGroup.Normalize();
                                    // Normalizing the line direction changes the stored vector on
                                    // the enemy location, not a copy.
                                    enemyStrategicPoints[j].enemyLocation.lineDirection.Normalize();
                                    float directionDot = Vector2.Dot(vecToGroup, new Vector2(enemyStrategicPoints[j].enemyLocation.lineDirection.X, enemyStrategicPoints[j].enemyLocation.lineDirection.Z));
                                    // 1 - |dot| is kept for the overlay. It is 1 when we face the
                                    // line side on, and 0 when we face it end on.
                                    enemyStrategicPoints[j].enemyLocation.tempDirectionDot = 1 - Math.Abs(directionDot);
                                    float densityDot = 2;
                                    if ((Math.Abs(directionDot) > 0))
                                    {
                                        // Example: density 0.5 with |dot| 0.25 gives (1 - 0.5) /
                                        // 0.5 = 1. It is capped at 2, and it stays 2 when the dot
                                        // is exactly 0.
                                        densityDot = (1 - enemyStrategicPoints[j].enemyLocation.density) / (float)Math.Sqrt(Math.Abs(directionDot));
                                    }
                                    if (densityDot > 2)
                                    {
                                        densityDot = 2;
                                    }
                                    // Continuing: (0.5 + 1) / 2 = 0.75, capped at 1 and floored at
                                    // 0.9 * density = 0.45, then 0.1 is added, giving 0.85. The
                                    // ratio always lands between 0.1 and 1.1.
                                    enemyStrategicPoints[j].enemyLocation.tempDirectionRatio = (enemyStrategicPoints[j].enemyLocation.density + densityDot) / 2;
                                    if (enemyStrategicPoints[j].enemyLocation.tempDirectionRatio > 1)
                                    {
                                        enemyStrategicPoints[j].enemyLocation.tempDirectionRatio = 1;
                                    }
                                    if (enemyStrategicPoints[j].enemyLocation.density * 0.9f > enemyStrategicPoints[j].enemyLocation.tempDirectionRatio)
                                    {
                                        enemyStrategicPoints[j].enemyLocation.tempDirectionRatio = enemyStrategicPoints[j].enemyLocation.density * 0.9f;
                                    }
                                    enemyStrategicPoints[j].enemyLocation.tempDirectionRatio += 0.1f;

                                    powerControl *= enemyStrategicPoints[j].enemyLocation.tempDirectionRatio;


                                    // Scaling by confrontation means zero confrontation gives no
                                    // opportunity power, and a negative value turns it negative.
                                    powerControl *= controlGroupConfrontation;

                                    float time = timeSightedToPoint4 / 1000;

                                    float enemyDot = 1;
                                    Vector3 vecToMyGroup = enemyStrategicPoints[j].enemyLocation.estimatedPosition - controlGroupPosition1;
                                    Vector3 vecToOtherGroup = maxStrengthControlGroupPos - controlGroupPosition1;

                                    // Enemy travel time to our nearest base, compared with our
                                    // group's own time to that base.
                                    float vecToMyGroupL = vecToMyGroup.Length() / enemyStrategicPoints[j].enemyLocation.averageSpeed;
                                    float vecToOtherGroupL = vecToOtherGroup.Length() / averageGroupSpeed;
                                    if (timeSightedToPoint4 > 0)
                                    {
                                        // Default closeness ratio: sqrt of the enemy's time to our
                                        // base, divided by the capped time to the point, times
                                        // 1,000.
                                        enemyDot = (float)Math.Sqrt(vecToMyGroupL) / timeSightedToPoint4 * 1000;
                                    }
                                    // Used when the enemy would reach our base sooner than our
                                    // group, within 50,000 time units, and within four times its
                                    // time to the point. The ratio then grows with defense, is
                                    // floored at sqrt(time) / time-to-point, and is multiplied by
                                    // confrontation when that exceeds 1.
                                    if (vecToMyGroupL < vecToOtherGroupL && vecToMyGroupL < 50000 && vecToMyGroupL < timeSightedToPoint1 * 4)
                                    {
                                        enemyDot = (vecToMyGroupL / timeSightedToPoint1 * controlGroupDefense * 0.5f);
                                        if (enemyDot < (float)Math.Sqrt(vecToMyGroupL) / timeSightedToPoint1)
                                        {
                                            enemyDot = (float)Math.Sqrt(vecToMyGroupL) / timeSightedToPoint1;
                                        }
                                        if (controlGroupConfrontation > 1)
                                        {
                                            enemyDot *= controlGroupConfrontation;
                                        }
                                    }

                                    mapPointData.bonusClose = enemyDot;

                                    float maxStr2 = 0;
                                    // Total combat strength of this enemy location, regardless of
                                    // distance, valued the same way as above.
                                    for (int k = 0; k < enemyStrategicPoints[j].enemyLocation.units.Count; k++)
                                    {
                                        int unitIndex = compAI.game.FindObjectWithIndex(enemyStrategicPoints[j].enemyLocation.units[k].unit);

                                        if (unitIndex != -1 && !compAI.game.ActiveObjects[unitIndex].isNonCombat)
                                        {
                                            if (compAI.game.ActiveObjects[unitIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[unitIndex].typeOfObject == "tradeFleet")
                                            {
                                                for (int p = 0; p < compAI.game.ActiveObjects[unitIndex].containedObjectIDs.Count; p++)
                                                {
                                                    int pUnitIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[unitIndex].containedObjectIDs[p]);
                                                    if (pUnitIndex != -1)
                                                    {
                                                        maxStr2 += compAI.game.ActiveObjects[pUnitIndex].expValue * (compAI.game.ActiveObjects[pUnitIndex].currentHealth / compAI.game.ActiveObjects[pUnitIndex].maxHealth);
                                                    }
                                                }
                                            }
                                            else if (compAI.game.ActiveObjects[unitIndex].isCelestialBody && thisSystem.isSolarSystem)
                                            {
                                                CelestialBody changeToCelestital = (CelestialBody)compAI.game.ActiveObjects[unitIndex];
                                                maxStr2 += compAI.planetBaseValue;

                                                for (int c = 0; c < changeToCelestital.connectingModules.Count; c++)
                                                {
                                                    maxStr2 += compAI.planetModuleValue;
                                                }
                                            }
                                            else
                                            {
                                                maxStr2 += compAI.game.ActiveObjects[unitIndex].expValue * (compAI.game.ActiveObjects[unitIndex].currentHealth / compAI.game.ActiveObjects[unitIndex].maxHealth);
                                            }
                                        }
                                    }

                                    float compFleetStr = comp1;

                                    // The comparison is floored at 0.05. With confrontation 10 or
                                    // higher it is also capped at 1.
                                    if (compFleetStr < 0.05)
                                    {
                                        compFleetStr = 0.05f;
                                    }

                                    if (controlGroupConfrontation >= 10 && compFleetStr > 1)
                                    {
                                        compFleetStr = 1;
                                    }

                                    float maxVal = 0;

                                    // Piecewise curve with its highest value at a comparison of
                                    // 0.333. Below that it is 0.667 + c, ranging 0.717 to 1.0.
                                    // Above it, with positive confrontation, it is 1.334 - c, so c
                                    // = 0.5 gives 0.834. Otherwise it is 2.001 - 3c, so c = 0.5
                                    // gives 0.501.
                                    if (compFleetStr <= 0.333)
                                    {
                                        maxVal = 1 - (0.333f - compFleetStr);
                                    }
                                    else if (controlGroupConfrontation > 0)
                                    {
                                        maxVal = (2 - (0.666f + compFleetStr));
                                    }
                                    else
                                    {
                                        maxVal = (3 - (0.999f + compFleetStr * 3));
                                    }

                                    // Opportunity size: the curve value times the enemy's strength
                                    // times 100,000 times the magnitude of confrontation.
                                    float maxStrDot = maxVal * maxStr2 * 100000 * Math.Abs(controlGroupConfrontation);

                                    Vector3 vec1 = (maxStrengthControlGroupPos - inStrategicPoints[i].mapPosition);
                                    Vector3 vec2 = (maxStrengthControlGroupPos - enemyStrategicPoints[j].enemyLocation.estimatedPosition);
                                    float vec1l = vec1.Length();
                                    float vec2l = vec2.Length();
                                    vec1.Normalize();
                                    vec2.Normalize();
                                    float dot2 = Vector3.Dot(vec1, vec2);
                                    if (dot2 < 0)
                                    {
                                        dot2 = 0;
                                    }
                                    // When the point is at least as far from the group as an enemy
                                    // lying within 400,000, points in that enemy's direction get
                                    // up to double. For example, a cosine of 0.5 multiplies by
                                    // 1.5.
                                    if (vec1l >= vec2l && vec2l < 400000)
                                    {
                                        maxStrDot += (dot2 * maxStrDot);
                                    }
                                    if (theseUnits1.Count > 0)
                                    {
                                        if (time > 0)
                                        {
                                            // Example: maxStrDot 100,000,000 with time 4 and
                                            // weight 1 gives 100,000,000 * 0.001 / 2 = 50,000. A
                                            // zero time adds nothing.
                                            mapPointData.opportunityArmy += (1 / (float)(Math.Sqrt(time)) * maxStrDot * 0.001f * behaviours[behaviourIndex]);
                                        }
                                        else
                                        {
                                            mapPointData.opportunityArmy += 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                Vector3 enemyBasePosition = new Vector3(0, 0, 0);

                int closestBase = -1;
                float closestBaseDist = -1;

                // Finds the known enemy base nearest to our group. enemyBasePosition stays at the
                // origin when none is known.
                for (int j = 0; j < enemyStrategicPoints.Count; j++)
                {
                    if (enemyStrategicPoints[j].type == "enemyLocation" && enemyStrategicPoints[j].enemyLocation.isBase)
                    {
                        float distToEnemyBase = Vector3.Distance(enemyStrategicPoints[j].enemyLocation.estimatedPosition, maxStrengthControlGroupPos);
                        if (closestBase == -1 || distToEnemyBase < closestBaseDist)
                        {
                            closestBase = j;
                            closestBaseDist = distToEnemyBase;
                        }
                    }
                }

                if (closestBase != -1)
                {
                    enemyBasePosition = enemyStrategicPoints[closestBase].enemyLocation.estimatedPosition;
                }

                Vector3 closestToEnemyBase = inStrategicPoints[i].mapPosition - enemyBasePosition;
                // The offset from the base to the point is floored per axis at the same half
                // extents used for the threat term.
                if (closestToEnemyBase.X > 0)
                {
                    if (closestToEnemyBase.X < threatHalfW)
                    {
                        closestToEnemyBase.X = threatHalfW;
                    }
                }
                else
                {
                    if(closestToEnemyBase.X > -threatHalfW)
                    {
                        closestToEnemyBase.X = -threatHalfW;
                    }
                }
                if (closestToEnemyBase.Z > 0)
                {
                    if (closestToEnemyBase.Z < threatHalfL)
                    {
                        closestToEnemyBase.Z = threatHalfL;
                    }
                }
                else
                {
                    if (closestToEnemyBase.Z > -threatHalfL)
                    {
                        closestToEnemyBase.Z = -threatHalfL;
                    }
                }
                float distFromBase = closestToEnemyBase.Length();
                float timeFromBase = distFromBase / averageGroupSpeed;

                //how much to target him
                float enemyBaseMaxSize = 30000;
                if (closestBase != -1)
                {
                    enemyBaseMaxSize = 0;

                    for (int k = 0; k < enemyStrategicPoints[closestBase].enemyLocation.units.Count; k++)
                    {
                        // Reads unit IDs through compAI.strategicAI, using an index found in this
                        // instance's enemyStrategicPoints.
                        int unitIndex = compAI.game.FindObjectWithIndex(compAI.strategicAI.enemyStrategicPoints[closestBase].enemyLocation.units[k].unit);
                        if (unitIndex != -1)
                        {
                            // Celestial bodies count only in isSolarSystem systems, at a
                            // thousandth of their planet values. Colony objects count at a
                            // quarter.
                            if (!compAI.game.ActiveObjects[unitIndex].isCelestialBody || thisSystem.isSolarSystem)
                            {
                                float unitValue = 0;
                                if (compAI.game.ActiveObjects[unitIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[unitIndex].typeOfObject == "tradeFleet")
                                {
                                    for (int p = 0; p < compAI.game.ActiveObjects[unitIndex].containedObjectIDs.Count; p++)
                                    {
                                        int pUnitIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[unitIndex].containedObjectIDs[p]);
                                        if (pUnitIndex != -1)
                                        {
                                            unitValue += compAI.game.ActiveObjects[pUnitIndex].expValue * (compAI.game.ActiveObjects[pUnitIndex].currentHealth / compAI.game.ActiveObjects[pUnitIndex].maxHealth);
                                        }
                                    }
                                }
                                else if (compAI.game.ActiveObjects[unitIndex].isCelestialBody && thisSystem.isSolarSystem)
                                {
                                    CelestialBody changeToCelestital = (CelestialBody)compAI.game.ActiveObjects[unitIndex];
                                    unitValue += compAI.planetBaseValue * 0.001f;

                                    for (int c = 0; c < changeToCelestital.connectingModules.Count; c++)
                                    {
                                        unitValue += compAI.planetModuleValue * 0.001f;
                                    }
                                }
                                else
                                {
                                    unitValue = compAI.game.ActiveObjects[unitIndex].expValue * (compAI.game.ActiveObjects[unitIndex].currentHealth / compAI.game.ActiveObjects[unitIndex].maxHealth);
                                }

                                if (compAI.game.ActiveObjects[unitIndex].isColony)
                                {
                                    unitValue *= 0.25f;
                                }

                                enemyBaseMaxSize += unitValue;
                            }
                        }
                    }
                }

                float enemyEnem1 = timeFromBase / 1000;
                float multFactor = largestStrength;


                // Squared travel time in thousands. For example, a time of 2,000 gives 4.
                enemyEnem1 *= enemyEnem1;
                if (closestBase != -1)
                {
                    if (enemyEnem1 > 0)
                    {
                        // Example: our strength 5,000, base size 20,000 and aggression 1 give
                        // 5,000 * 20,000 * 0.015 / 4 = 375,000.
                        mapPointData.opportunityBase += (1 / enemyEnem1) * multFactor * enemyBaseMaxSize * controlGroupAggression * 0.015f;
                    }
                    else
                    {
                        mapPointData.opportunityBase += 0;
                    }
                }
                
                float distFromCentreOfSystem = inStrategicPoints[i].mapPosition.Length();
                
                float maxSystemWidth = (float)Math.Sqrt(inStrategicPoints[i].systemWidth * inStrategicPoints[i].systemLength);

                float bestLengthVal = 0;
                float position = 1;
                // The centre-control term follows the same shape as the scouting risk term, but it
                // is scaled by our strength and by the mapControl weight.
                if (maxSystemWidth > 0)
                {
                    if(controlGroupMapControl >= 0)
                    {
                        // For non-negative map control: for a point 2,000,000 out in an 8,000,000
                        // system, (1 - 0.25)² = 0.5625, which times strength 5,000 gives 2,812.5
                        // before the weight is applied.
                        position = ((1 - (distFromCentreOfSystem / maxSystemWidth)));
                    }    
                    else
                    {
                        position = ((distFromCentreOfSystem / maxSystemWidth));
                        bestLengthVal = ((1 - (distFromCentreOfSystem / maxSystemWidth)) * -1);
                    }
                }
                position *= position;
                position *= largestStrength;


                
                Vector3 a = maxStrengthControlGroupPos;
                Vector3 b = maxStrengthControlGroupPos - inStrategicPoints[i].mapPosition;
                
                float length = position;
                // Negative map control favours points beyond a third of the system scale and
                // points behind the group relative to the origin. The result is multiplied by 100
                // and then by the negative weight.
                if (controlGroupMapControl < 0)
                {
                    if ((maxSystemWidth * 0.333) < distFromCentreOfSystem)//0.333 for centre
                    {
                        position = bestLengthVal;
                    }
                    
                    if (b.Length() > a.Length())
                    {
                        a.Normalize();
                        b.Normalize();
                        float angle = Vector3.Dot(a, b);

                        float modifier = angle;
                        modifier = ((modifier * -1) + 1) / 2;
                        if (modifier < 0.01)
                        {
                            modifier = 0.01f;
                        }
                        modifier = 1 / modifier;
                        position = length * modifier;
                    }
                    position *= 100;
                }
                mapPointData.centerControl = (position * controlGroupMapControl);

                // Base total is opportunities plus centre control, minus threat, each with weight
                // 1.
                mapPointData.total = -(mapPointData.threat * 1) + mapPointData.opportunityArmy * 1 + mapPointData.opportunityBase * 1 + mapPointData.centerControl * 1;

                // Read as (defense >= 5 and confrontation >= 10) or (confrontation < 0 and defense
                // >= 1). Points near our own bases get a bonus.
                if (controlGroupDefense >= 5 && controlGroupConfrontation >= 10 || (controlGroupConfrontation < 0 && controlGroupDefense >= 1))
                {
                    float distMapToPlayerBase = -1;
                    for (int k = 0; k < compAI.thisPlayerData.bases.Count; k++)
                    {
                        if (compAI.thisPlayerData.bases[k].commandUnit != null)
                        {
                            float val1 = Vector3.Distance(compAI.thisPlayerData.bases[k].commandUnit.position, inStrategicPoints[i].mapPosition);
                            if (val1 < distMapToPlayerBase || distMapToPlayerBase < 0)
                            {
                                distMapToPlayerBase = val1;
                            }
                        }
                    }
                    // Distance to our nearest base is floored at 200,000. For example, width +
                    // length of 16,000,000 at distance 400,000 gives 40, which times the minimum
                    // multiplier of 1,000,000 gives 40,000,000.
                    if (distMapToPlayerBase < 200000)
                    {
                        distMapToPlayerBase = 200000;
                    }

                    float valEnemyBase = (thisSystem.systemWidth + thisSystem.systemLength);
                    float mult = valEnemyBase / distMapToPlayerBase;

                    float mult2 = 1000000;
                    // The multiplier grows to four times the combined own and enemy strength once
                    // that exceeds 1,000,000.
                    if (((largestStrength + armyStrength) * 4) > mult2)
                    {
                        mult2 = ((largestStrength + armyStrength) * 4);
                    }

                    mult *= mult2;

                    mapPointData.total += mult;
                }

                // Aggressive groups are pulled toward enemy bases that lie within 600,000 of the
                // group itself.
                if (controlGroupDefense < 5 && controlGroupAggression >= 1 && controlGroupConfrontation >= 1)
                {
                    float distMapToEnemyBase = -1;
                    for (int k = 0; k < enemyStrategicPoints.Count; k++)
                    {
                        if (enemyStrategicPoints[k].type == "enemyLocation" && enemyStrategicPoints[k].enemyLocation.isBase)
                        {
                            float distCGToEnemyBase = Vector3.Distance(enemyStrategicPoints[k].enemyLocation.estimatedPosition, maxStrengthControlGroupPos);
                            if (distCGToEnemyBase < 600000)
                            {
                                float val1 = Vector3.Distance(enemyStrategicPoints[k].enemyLocation.estimatedPosition, inStrategicPoints[i].mapPosition);
                                if (val1 < distMapToEnemyBase || distMapToEnemyBase < 0)
                                {
                                    distMapToEnemyBase = val1;
                                }
                            }
                        }
                    }

                    // The distance is floored at 100,000. The multiplier is at least 1,500,000, or
                    // six times the combined strength when that is larger.
                    if (distMapToEnemyBase < 100000)
                    {
                        distMapToEnemyBase = 100000;
                    }

                    if (distMapToEnemyBase > 0)
                    {
                        float valEnemyBase = (thisSystem.systemWidth + thisSystem.systemLength);
                        float mult = valEnemyBase / distMapToEnemyBase;

                        float mult2 = 1500000;
                        if (((largestStrength + armyStrength) * 6) > mult2)
                        {
                            mult2 = ((largestStrength + armyStrength) * 6);
                        }

                        mult *= mult2;

                        mapPointData.total += mult;
                    }
                }
                // Confronting groups are pulled toward the nearest contact. Distance to the origin
                // counts double, enemy locations and our bases count at face value, and other own
                // groups count four times.
                if (controlGroupConfrontation > 0)
                {
                    float distCentreOfBattleSystem = Vector3.Distance(new Vector3(0, 0, 0), inStrategicPoints[i].mapPosition);


                    distCentreOfBattleSystem *= 2;
                    for (int k = 0; k < enemyStrategicPoints.Count; k++)
                    {
                        if (enemyStrategicPoints[k].type == "enemyLocation")
                        {
                            float distFromControlGroupToSystemCentre = Vector3.Distance(enemyStrategicPoints[k].enemyLocation.estimatedPosition, inStrategicPoints[i].mapPosition);
                            if (distFromControlGroupToSystemCentre < distCentreOfBattleSystem)
                            {
                                distCentreOfBattleSystem = distFromControlGroupToSystemCentre;
                            }
                        }
                    }
                    //also for players
                    for (int k = 0; k < compAI.thisPlayerData.bases.Count; k++)
                    {
                        if (compAI.thisPlayerData.bases[k].commandUnit != null)
                        {
                            float distFromControlGroupToSystemCentre = Vector3.Distance(compAI.thisPlayerData.bases[k].commandUnit.position, inStrategicPoints[i].mapPosition);

                            if (distFromControlGroupToSystemCentre < distCentreOfBattleSystem)
                            {
                                distCentreOfBattleSystem = distFromControlGroupToSystemCentre;
                            }
                        }
                    }

                    for (int k = 1; k < playerStrategicPoints.Count; k++)
                    {
                        if (this.playerStrategicPoints[k].type == "controlGroup" && this.playerStrategicPoints[k].controlGroup.groupID != inControlGroup)
                        {
                            //also for other control groups
                            float distFromControlGroupToSystemCentre = Vector3.Distance(this.playerStrategicPoints[k].controlGroup.groupPosition, inStrategicPoints[i].mapPosition);

                            distFromControlGroupToSystemCentre *= 4;
                            if (distFromControlGroupToSystemCentre < distCentreOfBattleSystem)
                            {
                                distCentreOfBattleSystem = distFromControlGroupToSystemCentre;
                            }
                        }
                    }
                    
                    // The contact distance is floored at 200,000. For a 16,000,000 system the
                    // largest bonus is 16,000,000 / 200,000 * 1,000 = 80,000.
                    if (distCentreOfBattleSystem < 200000)
                    {
                        distCentreOfBattleSystem = 200000;
                    }

                    float valEnemyBase = (thisSystem.systemWidth + thisSystem.systemLength);
                    float mult = valEnemyBase / distCentreOfBattleSystem;

                    mult *= 1000;
                    mapPointData.total += mult;
                }
                for (int k = 0; k < this.playerStrategicPoints.Count; k++)
                {
                    if (this.playerStrategicPoints[k].type == "controlGroup" && this.playerStrategicPoints[k].controlGroup.groupID == inControlGroup)
                    {
                        if (this.playerStrategicPoints[k].controlGroup.hasPreviousChosenPoint && this.playerStrategicPoints[k].controlGroup.chosenMapStrategicPoint3 != null)
                        {
                            Vector3 previous = maxStrengthControlGroupPos - this.playerStrategicPoints[k].controlGroup.chosenMapStrategicPoint3.mapPosition;
                            Vector3 direction = maxStrengthControlGroupPos - inStrategicPoints[i].mapPosition;
                            previous.Normalize();
                            direction.Normalize();
                            float dot = Vector3.Dot(previous, direction);
                            if (dot > 0)
                            {
                                dot = 0;
                            }
                        }
                        else
                        {
                            // The first time a group is scored, only this flag is set.
                            this.playerStrategicPoints[k].controlGroup.hasPreviousChosenPoint = true;
                        }
                    }
                }
                // Planets within three radii of the group can shade candidate points that lie
                // behind them.
                for (int k = 0; k < thisSystem.celestialBodies.Count; k++)
                {
                    float distCelestialBodyToVect = Vector3.Distance(maxStrengthControlGroupPos, thisSystem.celestialBodies[k].position);
                    if (distCelestialBodyToVect < thisSystem.celestialBodies[k].planetRadius * 3)
                    {
                        BoundingSphere bSphere = new BoundingSphere(thisSystem.celestialBodies[k].position, thisSystem.celestialBodies[k].planetRadius * 0.5f);

                        Vector3 vecDirection = inStrategicPoints[i].mapPosition - maxStrengthControlGroupPos;
                        float vecDistance = vecDirection.Length();
                        vecDirection.Normalize();
                        Ray ray = new Ray(maxStrengthControlGroupPos, vecDirection);
                        // A ray from the group toward the point is tested against a sphere of half
                        // the planet radius. If the hit comes before the point, the total is cut
                        // by a quarter. Two such planets give 0.5625.
                        float? result = bSphere.Intersects(ray);
                        if (result != null)
                        {
                            if (result < vecDistance)
                            {
                                mapPointData.total *= 0.75f;
                            }
                        }
                    }
                }

                mapPointData.groupNumber = inControlGroup;
                // One record is appended per point for each call. The caller's clearing of
                // mapEvents keeps older records out of the choice below.
                inStrategicPoints[i].mapEvents.Add(mapPointData);


            }

            // val11 holds the best total so far; it is seeded by the first candidate that passes
            // both filters.
            float val11 = 0;
            // Total of the record currently being compared.
            float val41 = 0;
            for (int i = 0; i < inStrategicPoints.Count; i++)
            {
                // A point is skipped when it lies within 1.3 planet radii plus a line-length
                // margin of any celestial body.
                bool stoppingPoint = false;
                int solarSystemIndexR = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                if (solarSystemIndexR != -1)
                {
                    for (int j = 0; j < compAI.game.level1.solarSystems[solarSystemIndexR].celestialBodies.Count; j++)
                    {
                        for (int k = 0; k < this.playerStrategicPoints.Count; k++)
                        {
                            if (this.playerStrategicPoints[k].type == "controlGroup" && this.playerStrategicPoints[k].controlGroup.groupID == inControlGroup)
                            {
                                float lineLength = this.playerStrategicPoints[k].controlGroup.lineLengthP * 1;
                                if (this.playerStrategicPoints[k].controlGroup.nearestEnemyGroup != null)
                                {
                                    if (Vector3.Distance(this.playerStrategicPoints[k].controlGroup.groupPosition, this.playerStrategicPoints[k].controlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition) > 450000)
                                    {
                                        lineLength = 0;
                                    }
                                    else
                                    {

                                        List<int> theseUnits1 = new List<int>();
                                        for (int z = 0; z < this.playerStrategicPoints[k].controlGroup.nearestEnemyGroup.enemyLocation.units.Count; z++)
                                        {
                                            theseUnits1.Add(this.playerStrategicPoints[k].controlGroup.nearestEnemyGroup.enemyLocation.units[z].unit);
                                        }
                                        float comp1 = compAI.tacticalAI.CompareStrength(this.playerStrategicPoints[k].controlGroup.units, theseUnits1);

                                        if (comp1 < 0.5f)
                                        {
                                            lineLength = 0;
                                        }
                                    }
                                }
                                if (Vector3.Distance(compAI.game.level1.solarSystems[solarSystemIndexR].celestialBodies[j].position, inStrategicPoints[i].mapPosition) < compAI.game.level1.solarSystems[solarSystemIndexR].celestialBodies[j].planetRadius * 1.3f + lineLength)
                                {
                                    stoppingPoint = true;
                                    // Setting j to the count ends the celestial body loop once one
                                    // stopping match is found.
                                    j = compAI.game.level1.solarSystems[solarSystemIndexR].celestialBodies.Count;
                                }
                            }
                        }
                    }
                }

                

                bool addPoint = true;

                // In no-retreat mode, a point farther from the nearest sighted enemy than the
                // group already is gets rejected. For example, a group 300,000 from the enemy
                // rejects a point 350,000 away.
                if (compAI.noRetreat)
                {
                    Vector3 closestPoint = new Vector3(0, 0, 0);
                    float closestPointDist = -1;

                    for (int j = 0; j < enemyStrategicPoints.Count; j++)
                    {
                        if (enemyStrategicPoints[j].enemyLocation.unitsSighted)
                        {
                            float ptVal = Vector3.Distance(enemyStrategicPoints[j].enemyLocation.position, maxStrengthControlGroupPos);
                            if (closestPointDist < 0 || ptVal < closestPointDist)
                            {
                                closestPoint = enemyStrategicPoints[j].enemyLocation.position;
                                closestPointDist = ptVal;
                            }
                        }
                    }

                    float closestEnemy = Vector3.Distance(closestPoint, inStrategicPoints[i].mapPosition);

                    if (closestEnemy > closestPointDist && closestPointDist >= 0)
                    {
                        addPoint = false;
                    }
                }

                if (!stoppingPoint)
                {

                    if (addPoint)
                    {
                        // Every record on the point is compared. Once mapEvents has been cleared,
                        // that is one record per point.
                        for (int j = 0; j < inStrategicPoints[i].mapEvents.Count; j++)
                        {
                            val41 = inStrategicPoints[i].mapEvents[j].total;
                            // Seeding happens on the first candidate that passes the filters.
                            // When none passes, null is returned.
                            if (targetPoint == null)
                            {
                                val11 = val41;
                                targetPoint = inStrategicPoints[i];
                            }
                            else
                            {
                                // Only a strictly higher total replaces the current best, so on a
                                // tie the earlier point is kept.
                                if (val41 > val11)
                                {
                                    val11 = val41;
                                    targetPoint = inStrategicPoints[i];
                                }
                            }
                        }
                    }
                }
            }
            return targetPoint;
        }
        /// <summary>
        /// Finds an entrance lying in the start grid whose exit lands in the end grid, preferring
        /// the one nearest the start grid's centre. If none connects directly, it searches
        /// multi-hop routes through GetNearestWormholeEntranceR and keeps the route with the
        /// smallest summed distance. It returns null when the start grid has no entrance inside its
        /// own rectangle or when no unchecked entrance exits into the end grid.
        /// </summary>
        public WormholeEntrance GetNearestWormholeEntrance(int inStartGrid, int inEndGrid, List<WormholeEntrance> inCheckedEntrances, SolarSystem currentSystem)
        {
            WormholeEntrance closestEntrance = null;

            bool validGrid = false;
            // The start grid qualifies only if at least one of its own entrances lies inside its
            // own rectangle.
            for (int i = 0; i < currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances.Count; i++)
            {
                Rectangle gridRectangle = new Rectangle((int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.X - currentSystem.extraObjectGrids[inStartGrid].mapW / 2, (int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.Z - currentSystem.extraObjectGrids[inStartGrid].mapL / 2, currentSystem.extraObjectGrids[inStartGrid].mapW, currentSystem.extraObjectGrids[inStartGrid].mapL);

                Point controlGroupPosition = new Point((int)currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances[i].position.X, (int)currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances[i].position.Z);
                if (gridRectangle.Contains(controlGroupPosition))
                {
                    validGrid = true;
                }
            }

            if (!validGrid)
            {
                return null;
            }

            List<WormholeEntrance> entranceExitsEnd = new List<WormholeEntrance>();
            bool foundOne = false;
            // Every entrance of every grid is collected whose exit position falls inside the end
            // grid's rectangle, skipping any entrance whose id is already in the checked list.
            for (int l = 0; l < currentSystem.extraObjectGrids.Count; l++)
            {
                for (int q = 0; q < currentSystem.extraObjectGrids[l].wormholeEntrances.Count; q++)
                {
                    for (int m = 0; m < currentSystem.extraObjectGrids.Count; m++)
                    {
                        Rectangle gridRectangle = new Rectangle((int)currentSystem.extraObjectGrids[m].offsetPosition.X - currentSystem.extraObjectGrids[m].mapW / 2, (int)currentSystem.extraObjectGrids[m].offsetPosition.Z - currentSystem.extraObjectGrids[m].mapL / 2, currentSystem.extraObjectGrids[m].mapW, currentSystem.extraObjectGrids[m].mapL);

                        int value1 = 0;
                        Point controlGroupPosition = new Point((int)currentSystem.extraObjectGrids[l].wormholeEntrances[q].wormholeExit.position.X, (int)currentSystem.extraObjectGrids[l].wormholeEntrances[q].wormholeExit.position.Z);
                        if (gridRectangle.Contains(controlGroupPosition))
                        {
                            value1 = m;
                            if (value1 == inEndGrid)
                            {
                                bool isInChecked = false;
                                for (int j = 0; j < inCheckedEntrances.Count; j++)
                                {
                                    if (inCheckedEntrances[j].id == currentSystem.extraObjectGrids[l].wormholeEntrances[q].id)
                                    {
                                        isInChecked = true;
                                    }
                                }
                                if (!isInChecked)
                                {
                                    entranceExitsEnd.Add(currentSystem.extraObjectGrids[l].wormholeEntrances[q]);
                                    foundOne = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!foundOne)
            {
                return null;
            }

            float closestDist = -1;

            // Direct routes are those whose entrance lies inside the start grid. Among them, the
            // one nearest to the start grid's offsetPosition by 3D distance wins.
            for (int i = 0; i < entranceExitsEnd.Count; i++)
            {
                Rectangle gridRectangle = new Rectangle((int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.X - currentSystem.extraObjectGrids[inStartGrid].mapW / 2, (int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.Z - currentSystem.extraObjectGrids[inStartGrid].mapL / 2, currentSystem.extraObjectGrids[inStartGrid].mapW, currentSystem.extraObjectGrids[inStartGrid].mapL);

                Point controlGroupPosition = new Point((int)entranceExitsEnd[i].position.X, (int)entranceExitsEnd[i].position.Z);
                if (gridRectangle.Contains(controlGroupPosition))
                {
                    float dist = Vector3.Distance(currentSystem.extraObjectGrids[inStartGrid].offsetPosition, entranceExitsEnd[i].position);
                    if (closestDist < 0 || dist < closestDist)
                    {
                        closestEntrance = entranceExitsEnd[i];
                        closestDist = dist;
                    }
                }
            }
            if (closestEntrance == null)
            {
                float closestDistR = -1;
                for (int i = 0; i < entranceExitsEnd.Count; i++)
                {
                    int value1 = 0;
                    // Finds which grid holds this entrance. If several contain it the last one
                    // wins, and if none does, grid 0 is used.
                    for (int l = 0; l < currentSystem.extraObjectGrids.Count; l++)
                    {
                        Rectangle gridRectangle = new Rectangle((int)currentSystem.extraObjectGrids[l].offsetPosition.X - currentSystem.extraObjectGrids[l].mapW / 2, (int)currentSystem.extraObjectGrids[l].offsetPosition.Z - currentSystem.extraObjectGrids[l].mapL / 2, currentSystem.extraObjectGrids[l].mapW, currentSystem.extraObjectGrids[l].mapL);

                        Point controlGroupPosition = new Point((int)entranceExitsEnd[i].position.X, (int)entranceExitsEnd[i].position.Z);
                        if (gridRectangle.Contains(controlGroupPosition))
                        {
                            value1 = l;
                        }
                    }

                    float newDist = 0;

                    // newDist starts at zero for each candidate and is built up by reference
                    // inside the recursion.
                    WormholeEntrance secondEntrance = this.GetNearestWormholeEntranceR(inStartGrid, value1, inCheckedEntrances, 0, ref newDist, value1, currentSystem);

                    if (secondEntrance != null)
                    {
                        // The route cost adds the distance from the returned entrance to the start
                        // grid's centre. The cheapest route replaces earlier ones.
                        float totalDist = newDist + Vector3.Distance(secondEntrance.position, currentSystem.extraObjectGrids[inStartGrid].offsetPosition);
                        if (closestDistR < 0 || totalDist < closestDistR)
                        {
                            closestEntrance = secondEntrance;
                            closestDistR = totalDist;
                        }
                    }
                }
            }
            return closestEntrance;
        }
        /// <summary>
        /// Recursive step of the route search. It looks for an entrance inside the start grid
        /// leading to inEndGrid, and on failure recurses on the grids that hold the entrances
        /// exiting into inEndGrid. inDist gathers distances along the way, and inDestGrid marks the
        /// final target.
        /// </summary>
        public WormholeEntrance GetNearestWormholeEntranceR(int inStartGrid, int inEndGrid, List<WormholeEntrance> inCheckedEntrances, int inDepth, ref float inDist, int inDestGrid, SolarSystem currentSystem)
        {
            WormholeEntrance closestEntrance = null;

            // The depth limit of the grid count is what ends the search on cyclic wormhole
            // layouts.
            if (inDepth > currentSystem.extraObjectGrids.Count)
            {
                return null;
            }

            inDepth++;

            bool validGrid = false;
            for (int i = 0; i < currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances.Count; i++)
            {
                Rectangle gridRectangle = new Rectangle((int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.X - currentSystem.extraObjectGrids[inStartGrid].mapW / 2, (int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.Z - currentSystem.extraObjectGrids[inStartGrid].mapL / 2, currentSystem.extraObjectGrids[inStartGrid].mapW, currentSystem.extraObjectGrids[inStartGrid].mapL);

                Point controlGroupPosition = new Point((int)currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances[i].position.X, (int)currentSystem.extraObjectGrids[inStartGrid].wormholeEntrances[i].position.Z);
                if (gridRectangle.Contains(controlGroupPosition))
                {
                    validGrid = true;
                }
            }

            if (!validGrid)
            {
                return null;
            }

            List<WormholeEntrance> entranceExitsEnd = new List<WormholeEntrance>();
            bool foundOne = false;
            for(int l = 0; l < currentSystem.extraObjectGrids.Count; l++)
            {
                for (int q = 0; q < currentSystem.extraObjectGrids[l].wormholeEntrances.Count; q++)
                {
                    for (int m = 0; m < currentSystem.extraObjectGrids.Count; m++)
                    {
                        Rectangle gridRectangle = new Rectangle((int)currentSystem.extraObjectGrids[m].offsetPosition.X - currentSystem.extraObjectGrids[m].mapW / 2, (int)currentSystem.extraObjectGrids[m].offsetPosition.Z - currentSystem.extraObjectGrids[m].mapL / 2, currentSystem.extraObjectGrids[m].mapW, currentSystem.extraObjectGrids[m].mapL);

                        int value1 = 0;
                        Point controlGroupPosition = new Point((int)currentSystem.extraObjectGrids[l].wormholeEntrances[q].wormholeExit.position.X, (int)currentSystem.extraObjectGrids[l].wormholeEntrances[q].wormholeExit.position.Z);
                        if (gridRectangle.Contains(controlGroupPosition))
                        {
                            value1 = m;
                            if (value1 == inEndGrid)
                            {
                                bool isInChecked = false;
                                for (int j = 0; j < inCheckedEntrances.Count; j++)
                                {
                                    if (inCheckedEntrances[j].id == currentSystem.extraObjectGrids[l].wormholeEntrances[q].id)
                                    {
                                        isInChecked = true;
                                    }
                                }
                                if (!isInChecked)
                                {
                                    entranceExitsEnd.Add(currentSystem.extraObjectGrids[l].wormholeEntrances[q]);
                                    foundOne = true;
                                }
                            }
                        }
                    }
                }
            }

            if (!foundOne)
            {
                return null;
            }

            // At the final target grid, the distance from each candidate exit to that grid's
            // centre is added to the running total.
            if (inEndGrid == inDestGrid)
            {
                for (int j = 0; j < entranceExitsEnd.Count; j++)
                {
                    inDist += Vector3.Distance(entranceExitsEnd[j].wormholeExit.position, currentSystem.extraObjectGrids[inEndGrid].offsetPosition);
                }
            }
            float closestDist = -1;

            for (int i = 0; i < entranceExitsEnd.Count; i++)
            {
                Rectangle gridRectangle = new Rectangle((int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.X - currentSystem.extraObjectGrids[inStartGrid].mapW / 2, (int)currentSystem.extraObjectGrids[inStartGrid].offsetPosition.Z - currentSystem.extraObjectGrids[inStartGrid].mapL / 2, currentSystem.extraObjectGrids[inStartGrid].mapW, currentSystem.extraObjectGrids[inStartGrid].mapL);

                Point controlGroupPosition = new Point((int)entranceExitsEnd[i].position.X, (int)entranceExitsEnd[i].position.Z);
                if (gridRectangle.Contains(controlGroupPosition))
                {
                    float dist = Vector3.Distance(currentSystem.extraObjectGrids[inStartGrid].offsetPosition, entranceExitsEnd[i].position);
                    if(closestDist < 0 || dist < closestDist)
                    {
                        closestEntrance = entranceExitsEnd[i];
                        closestDist = dist;
                    }
                }
            }

            if (closestEntrance == null)
            {
                for (int i = 0; i < entranceExitsEnd.Count; i++)
                {
                    int value1 = 0;
                    for (int l = 0; l < currentSystem.extraObjectGrids.Count; l++)
                    {
                        Rectangle gridRectangle = new Rectangle((int)currentSystem.extraObjectGrids[l].offsetPosition.X - currentSystem.extraObjectGrids[l].mapW / 2, (int)currentSystem.extraObjectGrids[l].offsetPosition.Z - currentSystem.extraObjectGrids[l].mapL / 2, currentSystem.extraObjectGrids[l].mapW, currentSystem.extraObjectGrids[l].mapL);

                        Point controlGroupPosition = new Point((int)entranceExitsEnd[i].position.X, (int)entranceExitsEnd[i].position.Z);
                        if (gridRectangle.Contains(controlGroupPosition))
                        {
                            value1 = l;
                        }
                    }


                    // The centre-to-centre distance is added before recursing and taken off again
                    // if that branch finds nothing. A later success replaces an earlier one.
                    inDist += Vector3.Distance(currentSystem.extraObjectGrids[inStartGrid].offsetPosition, currentSystem.extraObjectGrids[value1].offsetPosition);
                    WormholeEntrance secondEntrance = this.GetNearestWormholeEntranceR(inStartGrid, value1, inCheckedEntrances, inDepth, ref inDist, inDestGrid, currentSystem);

                    if (secondEntrance != null)
                    {
                        closestEntrance = secondEntrance;
                    }
                    else
                    {
                        inDist -= Vector3.Distance(currentSystem.extraObjectGrids[inStartGrid].offsetPosition, currentSystem.extraObjectGrids[value1].offsetPosition);
                    }
                }
            }
            return closestEntrance;
        }
        /// <summary>
        /// Debug overlay. It draws markers and labels for groups, their targets and bases, threat
        /// details for enemy locations, and the three tiers of candidate points for group 1.
        /// </summary>
        public void DrawControlGroupNumbers(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            string fpsString = string.Format("fps: {0}", 1);

            float textSize = 1.5f;



            // textSize is overwritten per label below, so these width-based values do not reach
            // any label.
            textSize = (0.00034375f) * compAI.game.graphics.GraphicsDevice.Viewport.Width;
            textSize = (0.00052083336f) * compAI.game.graphics.GraphicsDevice.Viewport.Width;


            for (int j = 0; j < playerStrategicPoints.Count; j++)
            {
                // The two markers are shared objects. Owner, position, size and colour are set
                // right before each Draw, and labels use the marker's screenPosition afterwards.
                compAI.armyGroupMarker.owner = compAI.owner;
                compAI.armyTargetMarker.owner = compAI.owner;

                if (playerStrategicPoints[j].controlGroup != null)
                {
                    // Sub-groups get smaller markers of size 25. The parent group's marker is size
                    // 37.5.
                    if (playerStrategicPoints[j].controlGroup.hasSubGroups && playerStrategicPoints[j].controlGroup.subGroups != null)
                    {
                        for (int k = 0; k < playerStrategicPoints[j].controlGroup.subGroups.Count; k++)
                        {
                            compAI.armyGroupMarker.position = playerStrategicPoints[j].controlGroup.subGroups[k].groupPosition;
                            compAI.armyGroupMarker.size = 25;
                            compAI.armyGroupMarker.Draw(gameTime, graphicsDevice, View, Projection);
                        }
                    }
                    compAI.armyGroupMarker.size = 37.5f;
                    compAI.armyGroupMarker.position = playerStrategicPoints[j].controlGroup.groupPosition;
                    compAI.armyGroupMarker.Draw(gameTime, graphicsDevice, View, Projection);

                    compAI.armyTargetMarker.position = playerStrategicPoints[j].controlGroup.groupDestination;
                    compAI.armyTargetMarker.Draw(gameTime, graphicsDevice, View, Projection);

                    textSize = 1;



                    Color textColor = Color.WhiteSmoke;

                    double distance = Vector3.Distance(compAI.game.cameraPosition, compAI.armyGroupMarker.position);
                    double sqrt = 0;													// measure distance for text size
                    sqrt += Math.Sqrt(distance);
                    // Text scale is 0.33 / (sqrt(distance) / 750). At a camera distance of
                    // 1,000,000 that is 0.33 / 1.333 ≈ 0.25, so labels shrink with distance.
                    textSize = (float)sqrt / 750f;
                    if (textSize != 0)
                    {
                        textSize = 0.33f / textSize;
                    }

                    // Group 0 gets no position label, but its target label is still drawn.
                    if (playerStrategicPoints[j].controlGroup.groupID != 0)
                    {
                        fpsString = "Group ";
                        fpsString += playerStrategicPoints[j].controlGroup.groupID;
                        compAI.game.fpsSpriteBatch.Begin();
                        // Each label is drawn twice at the same spot, first in black and then in
                        // WhiteSmoke over it.
                        compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyGroupMarker.screenPosition, Color.Black, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                        compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyGroupMarker.screenPosition, textColor, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                        compAI.game.fpsSpriteBatch.End();
                    }

                    textSize = 1;
                    textColor = Color.WhiteSmoke;

                    distance = Vector3.Distance(compAI.game.cameraPosition, compAI.armyTargetMarker.position);
                    sqrt = 0;													// measure distance for text size
                    sqrt += Math.Sqrt(distance);
                    textSize = (float)sqrt / 750f;
                    if (textSize != 0)
                    {
                        textSize = 0.33f / textSize;
                    }

                    fpsString = "Group ";
                    fpsString += playerStrategicPoints[j].controlGroup.groupID + " Target";
                    compAI.game.fpsSpriteBatch.Begin();
                    compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyTargetMarker.screenPosition, Color.Black, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                    compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyTargetMarker.screenPosition, textColor, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                    compAI.game.fpsSpriteBatch.End();
                }
                else if (playerStrategicPoints[j].playerBase != null)
                {
                    compAI.armyGroupMarker.position = playerStrategicPoints[j].playerBase.position;
                    compAI.armyGroupMarker.Draw(gameTime, graphicsDevice, View, Projection);
                }

                // Visible bases show their riskIfIgnore value as a label.
                if (playerStrategicPoints[j].type == "playerBase" && playerStrategicPoints[j].playerBase.visibleToPlayer)
                {
                    GameObject currentObject = playerStrategicPoints[j].playerBase;

                    textSize = 1;

                    Color textColor = Color.WhiteSmoke;

                    double distance = Vector3.Distance(compAI.game.cameraPosition, currentObject.position);
                    double sqrt = 0;													// measure distance for text size
                    sqrt += Math.Sqrt(distance);
                    textSize = (float)sqrt / 750f;
                    if (textSize != 0)
                    {
                        textSize = 0.33f / textSize;
                    }

                    fpsString = "";
                    fpsString += playerStrategicPoints[j].riskIfIgnore.ToString();
                    compAI.game.fpsSpriteBatch.Begin();
                    compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, currentObject.screenPosition, Color.Black, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                    compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, currentObject.screenPosition, textColor, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                    compAI.game.fpsSpriteBatch.End();
                }
            }
            for (int j = 0; j < enemyStrategicPoints.Count; j++)
            {
                // Enemy markers take the location's owner before drawing.
                if (enemyStrategicPoints[j].enemyLocation != null && enemyStrategicPoints[j].owner != null)
                {
                    compAI.armyGroupMarker.owner = enemyStrategicPoints[j].owner;
                    compAI.armyGroupMarker.position = enemyStrategicPoints[j].enemyLocation.position;
                    compAI.armyGroupMarker.Draw(gameTime, graphicsDevice, View, Projection);

                    textSize = 1;

                    Color textColor = Color.WhiteSmoke;

                    double distance = Vector3.Distance(compAI.game.cameraPosition, compAI.armyGroupMarker.position);
                    double sqrt = 0;													// measure distance for text size
                    sqrt += Math.Sqrt(distance);
                    textSize = (float)sqrt / 750f;
                    if (textSize != 0)
                    {
                        textSize = 0.33f / textSize;
                    }
                    fpsString = "Threat: ";
                    float val1 = 0;
                    for (int k = 0; k < enemyStrategicPoints[j].strategicEvents.Count; k++)
                    {
                        // The threat label sums (45 - TE) * SE * VT over the point's strategic
                        // events.
                        val1 += (45 - enemyStrategicPoints[j].strategicEvents[k].TE) * enemyStrategicPoints[j].strategicEvents[k].SE * enemyStrategicPoints[j].strategicEvents[k].VT;
                    }
                    fpsString += val1.ToString();

                    if (enemyStrategicPoints[j].type == "enemyLocation")
                    {
                        // Shows the density, direction and ratio values that FindOptimumMapPoint
                        // last wrote onto this enemy location.
                        fpsString += "\ndensity: " + enemyStrategicPoints[j].enemyLocation.density.ToString() + "\ndot: " + enemyStrategicPoints[j].enemyLocation.tempDirectionDot.ToString() + "\ntotal: " + enemyStrategicPoints[j].enemyLocation.tempDirectionRatio.ToString() + "\ncomparison:" + enemyStrategicPoints[j].enemyLocation.tempComparison.ToString();
                    }
                    compAI.game.fpsSpriteBatch.Begin();
                    compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyGroupMarker.screenPosition, Color.Black, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                    compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyGroupMarker.screenPosition, textColor, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                    compAI.game.fpsSpriteBatch.End();
                }
            }


            // Splits the screen by mouse height: the candidate grid of "enemy1" is drawn only when
            // the mouse Y is at or below 400, and that of "enemy0" only when it is above 400. Any
            // other owner always draws.
            if ((compAI.game.mousePosition.Y < 400 && compAI.owner == "enemy1") || (compAI.game.mousePosition.Y >= 400 && compAI.owner == "enemy0"))
            {
                return;
            }
            // Only the group at index 1 has its candidate tiers drawn.
            for (int j = 1; j < 2; j++)
            {
                if (compAI.thisPlayerData.controlGroups[j].chosenMapStrategicPoint != null)
                {
                    for (int k = 0; k < compAI.thisPlayerData.controlGroups[j].mapStrategicPoints.Count; k++)
                    {

                        compAI.armyTargetMarker.owner = compAI.owner;
                        compAI.armyTargetMarker.position = compAI.thisPlayerData.controlGroups[j].mapStrategicPoints[k].mapPosition;
                        compAI.armyTargetMarker.size = 30;
                        // The chosen cell is drawn yellow and every other cell white. The match is
                        // by position.
                        if (compAI.thisPlayerData.controlGroups[j].chosenMapStrategicPoint.mapPosition == compAI.thisPlayerData.controlGroups[j].mapStrategicPoints[k].mapPosition)
                        {
                            compAI.armyTargetMarker.color = new Vector3(255, 255, 0);
                        }
                        else
                        {
                            compAI.armyTargetMarker.color = new Vector3(255, 255, 255);
                        }
                        compAI.armyTargetMarker.Draw(gameTime, graphicsDevice, View, Projection);

                        textSize = 1;

                        Color textColor = Color.WhiteSmoke;

                        // The label scale uses the group marker's last position, not the target
                        // marker's.
                        double distance = Vector3.Distance(compAI.game.cameraPosition, compAI.armyGroupMarker.position);
                        double sqrt = 0;													// measure distance for text size
                        sqrt += Math.Sqrt(distance);
                        textSize = (float)sqrt / 750f;
                        if (textSize != 0)
                        {
                            textSize = 0.6f / textSize;
                        }
                        if (j == 9)
                        {
                            fpsString = "  " + k;
                            fpsString += "\nScouting: ";
                            fpsString += compAI.thisPlayerData.controlGroups[j].mapStrategicPoints[k].scoutingValue.ToString();


                            compAI.game.fpsSpriteBatch.Begin();
                            compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyTargetMarker.screenPosition, Color.Black, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                            compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyTargetMarker.screenPosition, textColor, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                            compAI.game.fpsSpriteBatch.End();
                        }
                        else
                        {
                            // One total label per mapEvents record, each drawn at the same screen
                            // spot.
                            for (int w = 0; w < compAI.thisPlayerData.controlGroups[j].mapStrategicPoints[k].mapEvents.Count; w++)
                            {
                                fpsString = "Total: ";
                                fpsString += compAI.thisPlayerData.controlGroups[j].mapStrategicPoints[k].mapEvents[w].total;
                                fpsString += "  " + k;
                                compAI.game.fpsSpriteBatch.Begin();
                                compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyTargetMarker.screenPosition, Color.Black, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                                compAI.game.fpsSpriteBatch.DrawString(compAI.game.fpsSpriteFont, fpsString, compAI.armyTargetMarker.screenPosition, textColor, 0, Vector2.Zero, textSize, SpriteEffects.None, 0);
                                compAI.game.fpsSpriteBatch.End();
                            }
                        }
                    }

                    // Second-tier points are drawn at size 20, and the chosen one is highlighted.
                    for (int k = 0; k < compAI.thisPlayerData.controlGroups[j].mapStrategicPoints2.Count; k++)
                    {

                        compAI.armyTargetMarker.owner = compAI.owner;
                        compAI.armyTargetMarker.position = compAI.thisPlayerData.controlGroups[j].mapStrategicPoints2[k].mapPosition;
                        compAI.armyTargetMarker.size = 20;
                        if (compAI.thisPlayerData.controlGroups[j].chosenMapStrategicPoint2.mapPosition == compAI.thisPlayerData.controlGroups[j].mapStrategicPoints2[k].mapPosition)
                        {
                            compAI.armyTargetMarker.color = new Vector3(255, 255, 0);
                        }
                        else
                        {
                            compAI.armyTargetMarker.color = new Vector3(255, 255, 255);
                        }
                        compAI.armyTargetMarker.Draw(gameTime, graphicsDevice, View, Projection);

                        textSize = 1;

                        double distance = Vector3.Distance(compAI.game.cameraPosition, compAI.armyGroupMarker.position);
                        double sqrt = 0;													// measure distance for text size
                        sqrt += Math.Sqrt(distance);
                        textSize = (float)sqrt / 750f;
                        if (textSize != 0)
                        {
                            textSize = 0.6f / textSize;
                        }
                    }

                    // Third-tier points are drawn at size 10, and the chosen one is highlighted.
                    for (int k = 0; k < compAI.thisPlayerData.controlGroups[j].mapStrategicPoints3.Count; k++)
                    {

                        compAI.armyTargetMarker.owner = compAI.owner;
                        compAI.armyTargetMarker.position = compAI.thisPlayerData.controlGroups[j].mapStrategicPoints3[k].mapPosition;
                        compAI.armyTargetMarker.size = 10;
                        if (compAI.thisPlayerData.controlGroups[j].chosenMapStrategicPoint3.mapPosition == compAI.thisPlayerData.controlGroups[j].mapStrategicPoints3[k].mapPosition)
                        {
                            compAI.armyTargetMarker.color = new Vector3(255, 255, 0);
                        }
                        else
                        {
                            compAI.armyTargetMarker.color = new Vector3(255, 255, 255);
                        }
                        compAI.armyTargetMarker.Draw(gameTime, graphicsDevice, View, Projection);

                        textSize = 1;

                        double distance = Vector3.Distance(compAI.game.cameraPosition, compAI.armyGroupMarker.position);
                        double sqrt = 0;													// measure distance for text size
                        sqrt += Math.Sqrt(distance);
                        textSize = (float)sqrt / 750f;
                        if (textSize != 0)
                        {
                            textSize = 0.6f / textSize;
                        }
                    }
                }
            }
        }
    }
}
