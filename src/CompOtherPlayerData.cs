/*
 * Tracks where one opposing player's forces are, as seen by a single AI, and derives strength
 * figures for that player from what the AI can see. Once per second of game time, Update runs four
 * passes in a fixed order. SetupEnemyMarkers turns newly visible objects of the player named
 * playerName into one-unit groups. SplitEnemyMarkers moves units that have drifted away from their
 * group into new groups, and MergeEnemyMarkers folds nearby compatible groups together.
 * UpdateEnemyMarkers refreshes or extrapolates positions, sums strength, drops lost units and
 * empty groups, and recounts the per-type totals from compAI.allScoutedEnemies. State persists
 * between passes in enemyLocations and in the allScoutedEnemies list owned by compAI, and objects
 * are found by id through FindObjectWithIndex, where -1 means not found.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using EmpyreanFrontier;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One instance follows one opposing player for one AI; compAI and playerName must be set
    /// before Update is first called, because every pass reads the game, the observing owner and
    /// the system id through compAI.
    /// </summary>
    public class CompOtherPlayerData
    {
        /// <summary>
        /// The AI this view belongs to. It supplies the game state, the observing owner used in
        /// every visibility test, the single system that is scanned, the planet strength values and
        /// the allScoutedEnemies list that this class both fills and prunes.
        /// </summary>
        public CompAI compAI;


        /// <summary>
        /// Owner string compared with each object's owner; only objects with exactly this owner are
        /// added to the groups and to allScoutedEnemies here.
        /// </summary>
        public string playerName;

        /// <summary>
        /// Groups of sighted units. SetupEnemyMarkers adds an id only when no group already holds
        /// it, and split and merge move units rather than copy them, so an id sits in at most one
        /// group.
        /// </summary>
        public List<EnemyScoutedGrouping> enemyLocations = new List<EnemyScoutedGrouping>();

        /// <summary>
        /// Plain counts, not weighted values: AddEnemyStrengthTypes adds 1 per object, and all five
        /// totals are set to zero at the start of each recount.
        /// </summary>
        public float enemyFighterStrength;
        public float enemyFrigateStrength;
        public float enemyBuildingStrength;

        /// <summary>
        /// Counted independently of the three totals above, so one object can add to a main total
        /// and to one of these two as well.
        /// </summary>
        public float enemyAntiFighterStrength;
        public float enemyAntiFrigateStrength;

        public float behaviorWeightAttack = 1.0f;
        public float behaviorWeightIdle = 0;
        public float behaviorWeightDefend = 0;


        /// <summary>
        /// Seconds left until the next set of passes; it starts at 0, so the first Update runs them
        /// at once.
        /// </summary>
        private float enemyMarkerTimer;

        

            //AI INITIALIZE PATH
        public void Init()
        {
            
        }

        /// <summary>
        /// The order matters: new units must exist before split and merge look at them, and
        /// UpdateEnemyMarkers runs last so that groups emptied by a merge are removed, and strength
        /// is summed over the final grouping, within the same pass.
        /// </summary>
        public void Update()
        {
            
                //ENEMY STRENGTH CALCULATION AND FLEET UNITS

            if (enemyMarkerTimer <= 0)
            {
                SetupEnemyMarkers();
                SplitEnemyMarkers();
                MergeEnemyMarkers();
                UpdateEnemyMarkers();
                // The reset happens before the subtraction below, so at 16 ms per frame the timer
                // falls by 0.016 per call and the passes come round about every 63 frames, roughly
                // once per second of game time.
                enemyMarkerTimer = 1.0f;
            }
            // ElapsedGameTime is converted from milliseconds to seconds; the timer may go below
            // zero, which the check above catches on the next call.
            enemyMarkerTimer -= (float)compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f;
        }


        /// <summary>
        /// Only units that still exist, are visible to compAI.owner and are still owned by
        /// playerName can leave their group; unseen units stay where they are, so a group is split
        /// only on fresh sightings.
        /// </summary>
        public void SplitEnemyMarkers()
        {
            // Both loops run downward so that RemoveAt on a unit and the groups appended at the
            // end of the list do not shift any index still to be visited in this pass.
            for (int i = enemyLocations.Count - 1; i >= 0; i--)
            {
                for (int j = enemyLocations[i].units.Count - 1; j >= 0; j--)
                {
                    int targetGameObjectIndex = compAI.game.FindObjectWithIndex(enemyLocations[i].units[j].unit);

                    if (targetGameObjectIndex != -1)
                    {
                        bool observed = false;
                        // Scans every entry of visibleToPlayers; a single match with the observing
                        // owner is enough.
                        for (int k = 0; k < compAI.game.ActiveObjects[targetGameObjectIndex].visibleToPlayers.Count; k++)
                        {
                            if (compAI.game.ActiveObjects[targetGameObjectIndex].visibleToPlayers[k] == compAI.owner)
                            {
                                observed = true;
                            }
                        }

                        if (observed)
                        {
                            // Units whose object now has another owner are not split off;
                            // UpdateEnemyMarkers removes them instead.
                            if (compAI.game.ActiveObjects[targetGameObjectIndex].owner == playerName)
                            {
                                // Any one of the four comparisons is enough. Example: unit
                                // position (250000,0,0) and group position (0,0,0) are 250000
                                // apart, more than 200000, so the unit is split off even if both
                                // estimated positions still agree.
                                if (Vector3.Distance(enemyLocations[i].units[j].position, enemyLocations[i].position) > 200000 ||
                                Vector3.Distance(enemyLocations[i].units[j].estimatedPosition, enemyLocations[i].estimatedPosition) > 200000 ||
                                Vector3.Distance(enemyLocations[i].units[j].position, enemyLocations[i].estimatedPosition) > 200000 ||
                                Vector3.Distance(enemyLocations[i].units[j].estimatedPosition, enemyLocations[i].position) > 200000)
                                {
                                    // A fresh location object receives the unit's position,
                                    // estimate, owner, base flag and id before the original entry
                                    // is removed below.
                                    EnemyScoutedLocation newUnit = new EnemyScoutedLocation();
                                    newUnit.position = enemyLocations[i].units[j].position;
                                    newUnit.estimatedPosition = enemyLocations[i].units[j].estimatedPosition;
                                    newUnit.owner = enemyLocations[i].units[j].owner;
                                    newUnit.isBase = enemyLocations[i].units[j].isBase;
                                    newUnit.unit = enemyLocations[i].units[j].unit;

                                    // The new group is placed exactly on the unit, so no distance
                                    // check on its one unit can trip in later passes until that
                                    // unit moves away.
                                    EnemyScoutedGrouping newEnemy = new EnemyScoutedGrouping();
                                    newEnemy.position = enemyLocations[i].units[j].position;
                                    newEnemy.estimatedPosition = enemyLocations[i].units[j].estimatedPosition;
                                    newEnemy.owner = enemyLocations[i].units[j].owner;
                                    newEnemy.isBase = enemyLocations[i].units[j].isBase;

                                    newEnemy.units.Add(newUnit);
                                    // Appended at an index above i, so the downward outer loop
                                    // does not reach the new group again in this pass.
                                    enemyLocations.Add(newEnemy);

                                    // Removing at j is safe because the inner loop counts down,
                                    // and the copy has already been stored in the new group.
                                    enemyLocations[i].units.RemoveAt(j);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every ordered pair of distinct groups with the same base flag and owner is tested; if
        /// any of four distances is under 150000 and the base rules below allow it, the smaller
        /// group's units move into the larger one and the smaller group is left empty.
        /// </summary>
        public void MergeEnemyMarkers()
        {
                //Stacking Enemy Markers
            for (int i = enemyLocations.Count - 1; i >= 0; i--)
            {
                // Both loops cover the whole list, so each pair is visited twice, as (i,j) and as
                // (j,i); after the first merge one side is empty, and the second visit moves
                // nothing.
                for (int j = enemyLocations.Count - 1; j >= 0; j--)
                {
                    if (i != j)
                    {
                        // Base groups are only ever merged with base groups, and moving groups
                        // only with moving groups.
                        if (enemyLocations[i].isBase == enemyLocations[j].isBase && enemyLocations[i].owner == enemyLocations[j].owner)
                        {
                            // Example: estimated positions 100000 apart give a distance under
                            // 150000, so the pair qualifies even if their last seen positions are
                            // far apart.
                            if (Vector3.Distance(enemyLocations[i].estimatedPosition, enemyLocations[j].estimatedPosition) < 150000 ||
                                    Vector3.Distance(enemyLocations[i].position, enemyLocations[j].position) < 150000 ||
                                    Vector3.Distance(enemyLocations[i].position, enemyLocations[j].estimatedPosition) < 150000 ||
                                    Vector3.Distance(enemyLocations[i].estimatedPosition, enemyLocations[j].position) < 150000)
                            {
                                // Only base groups with units on both sides are re-checked below;
                                // every other qualifying pair merges directly.
                                bool canMerge = true;


                                    //COMMAND CENTERS AND SHIP CANT STACK
                                if (enemyLocations[i].isBase && enemyLocations[i].units.Count > 0 && enemyLocations[j].units.Count > 0 && enemyLocations[i].owner == enemyLocations[j].owner)
                                {
                                    canMerge = false;

                                    // Every active object is scanned; once one structure matches
                                    // both groups, canMerge stays true, because later structures
                                    // only ever set it to true.
                                    for (int k = 0; k < compAI.game.ActiveObjects.Count; k++)
                                    {
                                        if (compAI.game.ActiveObjects[k].currentSystem.systemID == compAI.systemID && compAI.game.ActiveObjects[k].typeOfObject == "CommandCenter")
                                        {
                                            // The cast relies on typeOfObject "CommandCenter"
                                            // being carried only by CommandCenter instances; any
                                            // other type with that tag would throw
                                            // InvalidCastException.
                                            CommandCenter comCenNew = (CommandCenter)compAI.game.ActiveObjects[k];
                                            bool comCenFoundI = false;
                                            bool comCenFoundJ = false;
                                            for (int l = 0; l < comCenNew.buildingModules.Count; l++)
                                            {
                                                // Only units[0] of each group is tested, so the
                                                // first unit stands for the whole group.
                                                if (comCenNew.buildingModules[l].id == enemyLocations[i].units[0].unit || comCenNew.id == enemyLocations[i].units[0].unit)
                                                {
                                                    comCenFoundI = true;
                                                }
                                                if (comCenNew.buildingModules[l].id == enemyLocations[j].units[0].unit || comCenNew.id == enemyLocations[j].units[0].unit)
                                                {
                                                    comCenFoundJ = true;
                                                }
                                            }
                                            // Both flags must be set by the same structure: the
                                            // two groups have to belong to one command center.
                                            if (comCenFoundI)
                                            {
                                                if (comCenFoundJ)
                                                {
                                                    canMerge = true;
                                                }
                                            }
                                        }

                                        // Same test as above, against the building modules of a
                                        // command ship.
                                        if (compAI.game.ActiveObjects[k].currentSystem.systemID == compAI.systemID && compAI.game.ActiveObjects[k].typeOfObject == "CommandShip")
                                        {
                                            CommandShip comShipNew = (CommandShip)compAI.game.ActiveObjects[k];
                                            bool comShipFoundI = false;
                                            bool comShipFoundJ = false;
                                            for (int l = 0; l < comShipNew.shipBuildingModules.Count; l++)
                                            {
                                                if (comShipNew.shipBuildingModules[l].id == enemyLocations[i].units[0].unit || comShipNew.id == enemyLocations[i].units[0].unit)
                                                {
                                                    comShipFoundI = true;
                                                }
                                                if (comShipNew.shipBuildingModules[l].id == enemyLocations[j].units[0].unit || comShipNew.id == enemyLocations[j].units[0].unit)
                                                {
                                                    comShipFoundJ = true;
                                                }
                                            }
                                            if (comShipFoundI)
                                            {
                                                if (comShipFoundJ)
                                                {
                                                    canMerge = true;
                                                }
                                            }
                                        }
                                    }
                                    // Even an allowed pair is refused when the first unit of
                                    // either group is an "mcs"; if either lookup fails, this check
                                    // is skipped and the earlier result stands.
                                    if (canMerge)
                                    {
                                        int targetGameObjectIndexI = compAI.game.FindObjectWithIndex(enemyLocations[i].units[0].unit);
                                        int targetGameObjectIndexJ = compAI.game.FindObjectWithIndex(enemyLocations[j].units[0].unit);
                                        if (targetGameObjectIndexI != -1 && targetGameObjectIndexJ != -1)
                                        {
                                            if (compAI.game.ActiveObjects[targetGameObjectIndexI].typeOfObject == "mcs" || compAI.game.ActiveObjects[targetGameObjectIndexJ].typeOfObject == "mcs")
                                            {
                                                canMerge = false;
                                            }
                                        }
                                    }
                                }


                                if (canMerge)
                                {
                                    // The larger group absorbs the smaller, and a tie goes to i.
                                    // Example: i with 3 units and j with 2 gives i 5 units and j
                                    // none. The absorbing group's position fields stay as they
                                    // were until UpdateEnemyMarkers averages them again.
                                    if (enemyLocations[i].units.Count >= enemyLocations[j].units.Count)
                                    {
                                        for (int k = 0; k < enemyLocations[j].units.Count; k++)
                                        {
                                            enemyLocations[i].units.Add(enemyLocations[j].units[k]);
                                        }
                                        // The group is emptied rather than removed, so the indices
                                        // i and j stay valid inside the nested loops;
                                        // UpdateEnemyMarkers removes it later because it has no
                                        // units.
                                        enemyLocations[j].units.Clear();
                                    }
                                    else
                                    {
                                        for (int k = 0; k < enemyLocations[i].units.Count; k++)
                                        {
                                            enemyLocations[j].units.Add(enemyLocations[i].units[k]);
                                        }
                                        enemyLocations[i].units.Clear();
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// For each group, in turn: sums strength, finds a capped movement speed, refreshes seen
        /// units and extrapolates unseen ones, removes lost units, updates timers and averages,
        /// clamps the estimate to the system bounds, and drops the group once it is empty.
        /// Afterwards the per-type totals are recounted from compAI.allScoutedEnemies.
        /// </summary>
        public void UpdateEnemyMarkers()
        {
                //NEW ENEMY MARKERS
            for (int i = enemyLocations.Count - 1; i >= 0; i--)
            {
                // enemyAVG and enemyAVGLast sum over seen units only, while enemyAVGEst sums over
                // every unit, seen or estimated.
                Vector3 enemyAVG = new Vector3(0, 0, 0);
                Vector3 enemyAVGLast = new Vector3(0, 0, 0);
                Vector3 enemyAVGEst = new Vector3(0, 0, 0);
                int currentAlive = 0;
                int currentSeen = 0;
                bool enemySeen = false;

                // Strength is rebuilt from zero on every pass, so it always reflects current
                // health.
                enemyLocations[i].strength = 0;
                bool isPlanet = false;
                // Becomes the largest single-pass movement of any unit in the group that is still
                // within 1.1 times that unit's speed; unseen units are not extrapolated further
                // than this per pass.
                float tempMaxSpeed = 0;

                    //CALCULATE UNIT STRENGTH
                for (int j = enemyLocations[i].units.Count - 1; j >= 0; j--)
                {
                    int targetGameObjectIndex = compAI.game.FindObjectWithIndex(enemyLocations[i].units[j].unit);
                    if (targetGameObjectIndex != -1)
                    {
                        if (compAI.game.ActiveObjects[targetGameObjectIndex].isCelestialBody)
                        {
                            isPlanet = true;
                        }

                        // A fleet's own object adds nothing; each contained object adds expValue
                        // times its health fraction. Example: expValue 100 with currentHealth 30
                        // of maxHealth 60 adds 50.
                        if (compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "tradeFleet")
                        {

                            for (int k = 0; k < compAI.game.ActiveObjects[targetGameObjectIndex].containedObjectIDs.Count; k++)
                            {
                                int containedGameObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[targetGameObjectIndex].containedObjectIDs[k]);
                                if (containedGameObjectIndex != -1)
                                {
                                    enemyLocations[i].strength += compAI.game.ActiveObjects[containedGameObjectIndex].expValue * (compAI.game.ActiveObjects[containedGameObjectIndex].currentHealth / compAI.game.ActiveObjects[containedGameObjectIndex].maxHealth);
                                }
                            }
                        }
                        else if (compAI.game.ActiveObjects[targetGameObjectIndex].isCelestialBody)
                        {
                            // A planet adds the base value plus one module value per connecting
                            // module. Example: base 10, module value 2 and 3 modules add 16.
                            CelestialBody newUnitPlanet = (CelestialBody)compAI.game.ActiveObjects[targetGameObjectIndex];
                            
                            enemyLocations[i].strength += compAI.planetBaseValue;
                            
                            for (int k = 0; k < newUnitPlanet.connectingModules.Count; k++)
                            {
                                enemyLocations[i].strength += compAI.planetModuleValue;
                            }
                        }
                        else
                        {
                            // Any other object adds its own expValue scaled by its health
                            // fraction, as for fleet members.
                            enemyLocations[i].strength += compAI.game.ActiveObjects[targetGameObjectIndex].expValue * (compAI.game.ActiveObjects[targetGameObjectIndex].currentHealth / compAI.game.ActiveObjects[targetGameObjectIndex].maxHealth);
                        }

                        // A movement larger than 1.1 times the object's speed is ignored. Example:
                        // speed 100 with a move of 105 is accepted (at most 110), while a move of
                        // 150 leaves tempMaxSpeed unchanged.
                        if ((compAI.game.ActiveObjects[targetGameObjectIndex].lastPosition - compAI.game.ActiveObjects[targetGameObjectIndex].position).Length() > tempMaxSpeed)
                        {
                            if ((compAI.game.ActiveObjects[targetGameObjectIndex].lastPosition - compAI.game.ActiveObjects[targetGameObjectIndex].position).Length() <= compAI.game.ActiveObjects[targetGameObjectIndex].speed * 1.1f)
                            {
                                tempMaxSpeed = (compAI.game.ActiveObjects[targetGameObjectIndex].lastPosition - compAI.game.ActiveObjects[targetGameObjectIndex].position).Length();
                            }
                        }
                    }
                }
                


                    //ENEMY MARKERS TRACKING
                for (int j = enemyLocations[i].units.Count - 1; j >= 0; j--)
                {
                    // Counted before any removal, so units dropped later in this loop still add to
                    // the divisor of the estimated average.
                    currentAlive++;
                    bool unitObserved = false;
                    int targetGameObjectIndex = compAI.game.FindObjectWithIndex(enemyLocations[i].units[j].unit);
                    // When the id is no longer live, every active object's formerIDs is searched
                    // and the unit's id is rewritten to the current id of a match (the last match
                    // wins), then the lookup is tried again.
                    if (targetGameObjectIndex == -1)
                    {
                        for (int m = 0; m < compAI.game.ActiveObjects.Count; m++)
                        {
                            for (int k = 0; k < compAI.game.ActiveObjects[m].formerIDs.Count; k++)
                            {
                                if (compAI.game.ActiveObjects[m].formerIDs[k] == enemyLocations[i].units[j].unit)
                                {
                                    enemyLocations[i].units[j].unit = compAI.game.ActiveObjects[m].id;
                                }
                            }
                        }

                        targetGameObjectIndex = compAI.game.FindObjectWithIndex(enemyLocations[i].units[j].unit); 
                    }
                    if (targetGameObjectIndex != -1)
                    {
                        // The object's position is read only when it is visible to the observing
                        // owner; the planet exception follows below.
                        for (int k = 0; k < compAI.game.ActiveObjects[targetGameObjectIndex].visibleToPlayers.Count; k++)
                        {
                            if (compAI.game.ActiveObjects[targetGameObjectIndex].visibleToPlayers[k] == compAI.owner)
                            {
                                unitObserved = true;
                                enemySeen = true;
                            }
                        }
                    }

                    // A planet's group is treated as seen even when it is not visible, so its
                    // position is refreshed from the live object when that object is found.
                    if (targetGameObjectIndex != -1 && (unitObserved || isPlanet))
                    {
                        currentSeen++;

                        // The old position is moved to lastPosition before the new one is read, so
                        // position minus lastPosition is the step between this sighting and the
                        // previous one.
                        enemyLocations[i].units[j].lastPosition = enemyLocations[i].units[j].position;
                        enemyLocations[i].units[j].position = compAI.game.ActiveObjects[targetGameObjectIndex].position;
                        enemyLocations[i].units[j].estimatedPosition = enemyLocations[i].units[j].position;

                        enemyAVG += compAI.game.ActiveObjects[targetGameObjectIndex].position;
                        enemyAVGLast += enemyLocations[i].units[j].lastPosition;
                        enemyAVGEst += compAI.game.ActiveObjects[targetGameObjectIndex].position;

                        // A sighting restores 30 seconds on both the unit's timer and the group's
                        // timer.
                        enemyLocations[i].units[j].countdown = 30.0f;
                        enemyLocations[i].countdown = 30f;
                    }
                    else
                    {
                        // An unseen unit is moved by its last known step, capped at tempMaxSpeed.
                        // Example: a step of (300,0,0) with a cap of 100 adds (100,0,0). A zero
                        // step never reaches Normalize, because the cap is never negative.
                        // Position and lastPosition stay unchanged while the unit is unseen, so
                        // the same step is added on every pass.
                        Vector3 directionVec = Vector3.Subtract(enemyLocations[i].units[j].position, enemyLocations[i].units[j].lastPosition);
                        if (directionVec.Length() > tempMaxSpeed)
                        {
                            directionVec.Normalize();
                            directionVec *= tempMaxSpeed;
                        }

                        enemyLocations[i].units[j].estimatedPosition += directionVec;
                        enemyAVGEst += enemyLocations[i].units[j].estimatedPosition;
                        // Base units never count down, so they leave only when gone, moved to
                        // another system or taken by another owner.
                        if (!enemyLocations[i].units[j].isBase)
                        {
                            enemyLocations[i].units[j].countdown -= (float)compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                        }
                    }

                    // A unit is removed when its object cannot be found even through formerIDs, or
                    // when it is not a base and its countdown has fallen below zero.
                    if (targetGameObjectIndex == -1 || (enemyLocations[i].units[j].countdown < 0 && !enemyLocations[i].units[j].isBase))
                    {
                        enemyLocations[i].units.RemoveAt(j);
                    }
                    else if (targetGameObjectIndex != -1)
                    {
                        // Units whose object has left this AI's system, or now belongs to someone
                        // other than the group's owner, are removed as well.
                        if (compAI.game.ActiveObjects[targetGameObjectIndex].currentSystem.systemID != compAI.systemID)
                        {
                            enemyLocations[i].units.RemoveAt(j);
                        }
                        else if (compAI.game.ActiveObjects[targetGameObjectIndex].owner != enemyLocations[i].owner)
                        {
                            enemyLocations[i].units.RemoveAt(j);
                        }
                    }
                }


                // A moving group's own timer runs only while none of its units was seen in this
                // pass; nothing in this method removes a group by that timer.
                if (!enemySeen && !enemyLocations[i].isBase)
                {
                    enemyLocations[i].countdown -= (float)compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                }

                // For base groups, lastSightedTime counts the seconds since any unit was last
                // seen, and a sighting also clears isMissing.
                if (enemySeen && enemyLocations[i].isBase)
                {
                    enemyLocations[i].lastSightedTime = 0;
                    enemyLocations[i].isMissing = false;
                }

                if (!enemySeen && enemyLocations[i].isBase)
                {
                    enemyLocations[i].lastSightedTime += (float)compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                }


                // Example: two seen units at (0,0,0) and (100,0,0) plus one unseen estimate at
                // (200,0,0) give enemyAVG (50,0,0) and enemyAVGEst (300,0,0)/3 = (100,0,0). With
                // zero units the sums stay at the zero vector.
                if (currentAlive > 0)
                {
                    enemyAVGEst = enemyAVGEst / (float)currentAlive;
                }
                if (currentSeen > 0)
                {
                    enemyAVG = enemyAVG / (float)currentSeen;
                    enemyAVGLast = enemyAVGLast / (float)currentSeen;
                }

                // position and lastPosition change only on a sighting, so an unseen group keeps
                // its last seen location, while estimatedPosition is replaced on every pass.
                if (enemySeen)
                {
                    enemyLocations[i].unitsSighted = true;
                    enemyLocations[i].position = enemyAVG;
                    enemyLocations[i].lastPosition = enemyAVGLast;
                }
                else
                {
                    enemyLocations[i].unitsSighted = false;
                }
                
                enemyLocations[i].estimatedPosition = enemyAVGEst;



                // The estimate is clamped to a rectangle centred on the origin, with X limited to
                // half the system width each way and Z to half the length; Y is left alone.
                // Example: width 1000000 limits X to between -500000 and 500000.
                int systemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                if (systemIndex != -1)
                {
                    if (enemyLocations[i].estimatedPosition.X < -(compAI.game.level1.solarSystems[systemIndex].systemWidth * .5f))
                    {
                        enemyLocations[i].estimatedPosition.X = -(compAI.game.level1.solarSystems[systemIndex].systemWidth * .5f);
                    }
                    if (enemyLocations[i].estimatedPosition.X > compAI.game.level1.solarSystems[systemIndex].systemWidth * .5f)
                    {
                        enemyLocations[i].estimatedPosition.X = compAI.game.level1.solarSystems[systemIndex].systemWidth * .5f;
                    }

                    if (enemyLocations[i].estimatedPosition.Z < -(compAI.game.level1.solarSystems[systemIndex].systemLength * .5f))
                    {
                        enemyLocations[i].estimatedPosition.Z = -(compAI.game.level1.solarSystems[systemIndex].systemLength * .5f);
                    }
                    if (enemyLocations[i].estimatedPosition.Z > compAI.game.level1.solarSystems[systemIndex].systemLength * .5f)
                    {
                        enemyLocations[i].estimatedPosition.Z = compAI.game.level1.solarSystems[systemIndex].systemLength * .5f;
                    }
                }
                // Because position and lastPosition are frozen while the group is unseen,
                // direction keeps the last seen step until the next sighting.
                enemyLocations[i].direction = Vector3.Subtract(enemyLocations[i].position, enemyLocations[i].lastPosition);









                // The mean of the speed field over the units still in the group after the removals
                // above.
                enemyLocations[i].averageSpeed = 0;
                for (int j = enemyLocations[i].units.Count - 1; j >= 0; j--)
                {
                    int targetGameObjectIndex = compAI.game.FindObjectWithIndex(enemyLocations[i].units[j].unit);
                    if (targetGameObjectIndex != -1)
                    {
                        enemyLocations[i].averageSpeed += compAI.game.ActiveObjects[targetGameObjectIndex].speed;
                    }
                }
                if (enemyLocations[i].units.Count > 0)
                {
                    enemyLocations[i].averageSpeed /= enemyLocations[i].units.Count;
                }




                // Empty groups, including those emptied by MergeEnemyMarkers, are removed here;
                // the downward loop over i keeps RemoveAt safe.
                if (enemyLocations[i].units.Count == 0)
                {
                    enemyLocations.RemoveAt(i);
                }
            }
            


            // The per-type counts are rebuilt every pass from allScoutedEnemies.
            enemyFighterStrength = 0;
            enemyBuildingStrength = 0;
            enemyFrigateStrength = 0;
            enemyAntiFighterStrength = 0;
            enemyAntiFrigateStrength = 0;
            // Walks the shared list downward so that entries can be removed below without skipping
            // any; each entry whose object still exists adds to the totals.
            for (int i = compAI.allScoutedEnemies.Count - 1; i >= 0; i--)
            {
                bool unitObserved = false;
                // The same formerIDs fallback as for grouped units: a renamed object keeps its
                // entry under its current id.
                int targetGameObjectIndex = compAI.game.FindObjectWithIndex(compAI.allScoutedEnemies[i].unit);
                if (targetGameObjectIndex == -1)
                {
                    for (int k = 0; k < compAI.game.ActiveObjects.Count; k++)
                    {
                        for (int j = 0; j < compAI.game.ActiveObjects[k].formerIDs.Count; j++)
                        {
                            if (compAI.game.ActiveObjects[k].formerIDs[j] == compAI.allScoutedEnemies[i].unit)
                            {
                                compAI.allScoutedEnemies[i].unit = compAI.game.ActiveObjects[k].id;
                            }
                        }
                    }

                    targetGameObjectIndex = compAI.game.FindObjectWithIndex(compAI.allScoutedEnemies[i].unit); 
                }
                if (targetGameObjectIndex != -1)
                {
                    for (int j = 0; j < compAI.game.ActiveObjects[targetGameObjectIndex].visibleToPlayers.Count; j++)
                    {
                        if (compAI.game.ActiveObjects[targetGameObjectIndex].visibleToPlayers[j] == compAI.owner)
                        {
                            unitObserved = true;
                        }
                    }
                }



                // A sighting refreshes position, estimate and lastPosition and restores the
                // 30-second countdown.
                if (unitObserved)
                {
                    compAI.allScoutedEnemies[i].lastPosition = compAI.allScoutedEnemies[i].position;
                    compAI.allScoutedEnemies[i].position = compAI.game.ActiveObjects[targetGameObjectIndex].position;
                    compAI.allScoutedEnemies[i].estimatedPosition = compAI.allScoutedEnemies[i].position;
                    compAI.allScoutedEnemies[i].countdown = 30.0f;
                }
                else
                {
                    // Unseen entries are moved by their full last step, with no speed cap, only
                    // while the countdown is above zero; the countdown is then held at 0, so the
                    // estimate stops moving but the entry is kept.
                    if (compAI.allScoutedEnemies[i].countdown > 0)
                    {
                        compAI.allScoutedEnemies[i].estimatedPosition += Vector3.Subtract(compAI.allScoutedEnemies[i].position, compAI.allScoutedEnemies[i].lastPosition);
                    }
                    compAI.allScoutedEnemies[i].countdown -= (float)compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                    if (compAI.allScoutedEnemies[i].countdown < 0)
                    {
                        compAI.allScoutedEnemies[i].countdown = 0;
                    }
                }

                // Recomputed even when unseen, which leaves it at the last seen step.
                compAI.allScoutedEnemies[i].direction = Vector3.Subtract(compAI.allScoutedEnemies[i].position, compAI.allScoutedEnemies[i].lastPosition);

                if (targetGameObjectIndex != -1)
                {
                    // Only typeOfObject "fleet" is expanded into its members, and the fleet object
                    // itself is not counted; any other type, including "tradeFleet", is counted as
                    // one object by the else branch.
                    if (compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "fleet")
                    {
                        for (int j = 0; j < compAI.game.ActiveObjects[targetGameObjectIndex].containedObjectIDs.Count; j++)
                        {
                            int containItemIndex = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[targetGameObjectIndex].containedObjectIDs[j]);
                            if (containItemIndex != -1)
                            {
                                AddEnemyStrengthTypes(containItemIndex);
                            }
                        }
                    }
                    else
                    {
                        AddEnemyStrengthTypes(targetGameObjectIndex);
                    }
                }

                // Entries are removed only when the object cannot be found, not when their
                // countdown runs out.
                if (targetGameObjectIndex == -1)
                {
                    compAI.allScoutedEnemies.RemoveAt(i);
                }
            }
        }


        /// <summary>
        /// For an index into ActiveObjects, adds exactly 1 to one of the fighter, building or
        /// frigate totals, and separately 1 to the anti-fighter or anti-frigate total for the
        /// listed types. Example: "fighterGroup" adds to fighter and anti-fighter, while
        /// "frigate4Group" falls to frigate and adds to anti-frigate. An index of -1 is ignored.
        /// </summary>
        public void AddEnemyStrengthTypes(int tempIndex)
        {
            if (tempIndex != -1)
            {
                if (compAI.game.ActiveObjects[tempIndex].typeOfObject == "fighterGroup" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "heavyFighterGroup" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "UFighterGroup" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "UHeavyFighterGroup" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "advancedFighterGroup1" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "UAdvancedFighterGroup1")
                {
                    enemyFighterStrength += 1.0f;
                }
                else if (compAI.game.ActiveObjects[tempIndex].isBuilding || compAI.game.ActiveObjects[tempIndex].isCelestialBody)
                {
                    enemyBuildingStrength += 1.0f;
                }
                else
                {
                    enemyFrigateStrength += 1.0f;
                }

                // Fighter groups other than the heavy and "UAdvanced" kinds, together with frigate
                // types 1 to 3 in both variants, count toward anti-fighter strength.
                if (compAI.game.ActiveObjects[tempIndex].typeOfObject == "fighterGroup" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "frigate1Group" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "frigate2Group" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "frigate3Group" ||


                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "UFighterGroup" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "frigate1GroupU" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "frigate2GroupU" ||
                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "frigate3GroupU" ||

                   compAI.game.ActiveObjects[tempIndex].typeOfObject == "advancedFighterGroup1"
                   )
                {
                    enemyAntiFighterStrength += 1.0f;
                }

                // Heavy fighters, "UAdvancedFighterGroup1" and both frigate4 variants count toward
                // anti-frigate strength; an object matching neither list adds to no anti total.
                if (compAI.game.ActiveObjects[tempIndex].typeOfObject == "heavyFighterGroup" ||
                    compAI.game.ActiveObjects[tempIndex].typeOfObject == "frigate4Group" ||
                    compAI.game.ActiveObjects[tempIndex].typeOfObject == "UHeavyFighterGroup" ||
                    compAI.game.ActiveObjects[tempIndex].typeOfObject == "frigate4GroupU" ||
                    compAI.game.ActiveObjects[tempIndex].typeOfObject == "UAdvancedFighterGroup1"
                    )
                {
                    enemyAntiFrigateStrength += 1.0f;
                }
            }

        }



        /// <summary>
        /// Walks the grid containers of this AI's system that this AI can see. Each
        /// object of the tracked player that is not yet tracked gets a one-unit group, and is also
        /// added to allScoutedEnemies. FindSolarSystemWithIndex is assumed to find that
        /// system.
        /// </summary>
        public void SetupEnemyMarkers()
        {


                //SETUP ENEMY MARKERS IF NOT SEEN
            int tempSystemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            // Only grid containers whose visibleToPlayers includes the observing owner are read,
            // so objects in unseen cells are never added. A container listed twice adds nothing
            // new on its second visit, because the checks below then find the ids already present.
            for (int i = 0; i < compAI.game.level1.solarSystems[tempSystemIndex].objectGrid.objectContainers.Count; i++)
            {
                for (int j = 0; j < compAI.game.level1.solarSystems[tempSystemIndex].objectGrid.objectContainers[i].visibleToPlayers.Count; j++)
                {
                    
                    if (compAI.game.level1.solarSystems[tempSystemIndex].objectGrid.objectContainers[i].visibleToPlayers[j] == compAI.owner)
                    {
                            //MAKE EACH OBJECT A MARKER AND CHECK FOR POSITIONS
                        for (int k = 0; k < compAI.game.level1.solarSystems[tempSystemIndex].objectGrid.objectContainers[i].gameObjectIDs.Count; k++)
                        {
                            // Searches every group, so an object already tracked anywhere is not
                            // given a second group.
                            bool foundID = false;
                            for (int l = 0; l < enemyLocations.Count; l++)
                            {
                                for (int m = 0; m < enemyLocations[l].units.Count; m++)
                                {
                                    if (enemyLocations[l].units[m].unit == compAI.game.level1.solarSystems[tempSystemIndex].objectGrid.objectContainers[i].gameObjectIDs[k])
                                    {
                                        foundID = true;
                                    }
                                }
                            }


                            // Checked separately, because an id can be in allScoutedEnemies
                            // without being in any group and the reverse.
                            bool foundAsEnemy = false;
                            for (int l = 0; l < compAI.allScoutedEnemies.Count; l++)
                            {
                                if (compAI.allScoutedEnemies[l].unit == compAI.game.level1.solarSystems[tempSystemIndex].objectGrid.objectContainers[i].gameObjectIDs[k])
                                {
                                    foundAsEnemy = true;
                                }
                            }

                            int targetGameObjectIndex = compAI.game.FindObjectWithIndex(compAI.game.level1.solarSystems[tempSystemIndex].objectGrid.objectContainers[i].gameObjectIDs[k]);
                            int systemIndex = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                            if (targetGameObjectIndex != -1)
                            {
                                // Objects are skipped when they are "fleetPortal" or
                                // "battleMarker", when they are celestial bodies in a system whose
                                // isSolarSystem is false or that are owned by "neutral", or when
                                // they belong to an ally or to the observer. Only objects owned by
                                // playerName get past the checks below.
                                if (compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject != "fleetPortal" && compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject != "battleMarker")
                                {
                                    if (!compAI.game.ActiveObjects[targetGameObjectIndex].isCelestialBody || (compAI.game.level1.solarSystems[systemIndex].isSolarSystem && compAI.game.ActiveObjects[targetGameObjectIndex].owner != "neutral"))
                                    {
                                        if (compAI.game.level1.getPlayersRelationship(compAI.owner, compAI.game.ActiveObjects[targetGameObjectIndex].owner) != "allies")
                                        {
                                            if (!foundID)
                                            {
                                                if (targetGameObjectIndex != -1)
                                                {
                                                    if (compAI.game.ActiveObjects[targetGameObjectIndex].owner != compAI.owner)
                                                    {
                                                        if (compAI.game.ActiveObjects[targetGameObjectIndex].owner == playerName)
                                                        {
                                                            EnemyScoutedLocation newUnit = new EnemyScoutedLocation();
                                                            newUnit.position = compAI.game.ActiveObjects[targetGameObjectIndex].position;
                                                            newUnit.owner = compAI.game.ActiveObjects[targetGameObjectIndex].owner;

                                                            // Non-combat buildings, "mcs", the listed colony
                                                            // ships and celestial bodies are marked as bases,
                                                            // which never time out; every other unit starts with
                                                            // a 30-second countdown.
                                                            if ((compAI.game.ActiveObjects[targetGameObjectIndex].isBuilding && compAI.game.ActiveObjects[targetGameObjectIndex].isNonCombat) ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "mcs" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "colonyShip1" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "colonyShip2" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "colonyShip3" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "colonyShip4" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "UColonyShip1" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "UColonyShip2" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "UColonyShip3" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "UColonyShip4" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].isCelestialBody)
                                                            {
                                                                newUnit.isBase = true;
                                                            }
                                                            else
                                                            {
                                                                newUnit.countdown = 30;
                                                            }

                                                            newUnit.unit = compAI.game.ActiveObjects[targetGameObjectIndex].id;



                                                            // The new group starts on the object's position and
                                                            // takes its owner and base flag from the same test,
                                                            // so its single unit and the group agree.
                                                            EnemyScoutedGrouping newEnemy = new EnemyScoutedGrouping();
                                                            newEnemy.position = compAI.game.ActiveObjects[targetGameObjectIndex].position;
                                                            newEnemy.owner = compAI.game.ActiveObjects[targetGameObjectIndex].owner;

                                                            if ((compAI.game.ActiveObjects[targetGameObjectIndex].isBuilding && compAI.game.ActiveObjects[targetGameObjectIndex].isNonCombat) ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "mcs" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "colonyShip1" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "colonyShip2" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "colonyShip3" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "colonyShip4" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "UColonyShip1" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "UColonyShip2" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "UColonyShip3" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "UColonyShip4" ||
                                                                compAI.game.ActiveObjects[targetGameObjectIndex].isCelestialBody)
                                                            {
                                                                newEnemy.isBase = true;
                                                            }
                                                            else
                                                            {
                                                                newUnit.countdown = 30;
                                                            }

                                                            newEnemy.units.Add(newUnit);
                                                            enemyLocations.Add(newEnemy);
                                                        }
                                                    }
                                                }
                                            }

                                            // The entry in the shared list is added independently
                                            // of the group above; its base test is shorter, with
                                            // no colony ships, so a colony ship is a base in its
                                            // group but gets a 30-second countdown here.
                                            if (!foundAsEnemy)
                                            {
                                                if (targetGameObjectIndex != -1)
                                                {
                                                    if (compAI.game.ActiveObjects[targetGameObjectIndex].owner != compAI.owner)
                                                    {
                                                        if (compAI.game.ActiveObjects[targetGameObjectIndex].owner == playerName)
                                                        {
                                                            EnemyScoutedLocation newEnemyAdd = new EnemyScoutedLocation();
                                                            newEnemyAdd.position = compAI.game.ActiveObjects[targetGameObjectIndex].position;
                                                            newEnemyAdd.owner = compAI.game.ActiveObjects[targetGameObjectIndex].owner;
                                                            if ((compAI.game.ActiveObjects[targetGameObjectIndex].isBuilding && compAI.game.ActiveObjects[targetGameObjectIndex].isNonCombat) ||
                                                                        compAI.game.ActiveObjects[targetGameObjectIndex].typeOfObject == "mcs" ||
                                                                        compAI.game.ActiveObjects[targetGameObjectIndex].isCelestialBody)
                                                            {
                                                                newEnemyAdd.isBase = true;
                                                            }
                                                            else
                                                            {
                                                                newEnemyAdd.countdown = 30;
                                                            }

                                                            newEnemyAdd.unit = compAI.game.ActiveObjects[targetGameObjectIndex].id;
                                                            compAI.allScoutedEnemies.Add(newEnemyAdd);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
