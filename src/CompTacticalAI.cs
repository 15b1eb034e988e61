/*
 * Drives the computer player's combat behaviour for its control groups in the current star system.
 * It splits groups into sub-groups by unit type and rates how two sets of units compare in
 * strength, caching recent results in compAI.recentComparisons. It picks which enemy locations a
 * group should face, fits a facing line to each enemy cluster, and lays out arc formations that
 * become MoveOrder lists on the game's ActiveObjects. It also draws debug beams for those lines.
 * All methods share state through compAI: the game's object list, the player's control groups and
 * the strategic AI's points. FindNearestEnemyGroup writes nearestEnemyGroup, lineDirectionP and
 * lineLengthP, and SetGroupLine writes the enemy lineDirection and lineLength; the reform,
 * regroup, retreat and order methods read both, and Init must run before Draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
    {
    /// <summary>
    /// Holds no state of its own apart from the beam model; every decision reads and writes objects
    /// reached through compAI, and units are looked up by ID with FindObjectWithIndex, with most
    /// loops skipping an ID when it returns -1.
    /// </summary>
    public class CompTacticalAI
        {
        /// <summary>
        /// Shared AI context: the game (objects, levels, content), the owning player's name and
        /// data, the strategic AI, the comparison cache and the current system ID. It must be
        /// assigned before any method here runs.
        /// </summary>
        public CompAI compAI;
        /// <summary>
        /// Line mesh that every debug beam reuses, stretched and rotated per draw; it stays null
        /// until Init runs, so calling Draw first fails on beamModel.Bones.
        /// </summary>
        public Model beamModel;

        public void Init()
            {
            // Loads through the game's content manager; call once, before the first Draw.
            beamModel = compAI.game.Content.Load<Model>("M\\P\\moveLine");
            }

        /// <summary>
        /// Rebuilds inControlGroup.subGroups so that each distinct typeOfObject among the group's
        /// live units gets one sub-group holding those units, with groupPosition set to the
        /// centroid of their positions. Units whose ID no longer resolves are left out of every
        /// sub-group.
        /// </summary>
        public void SetupSubGroups(CompControlGroup inControlGroup, List<CompStrategicPoint> inEnemyStrategicPoints)
            {
            // An existing list is cleared in place rather than replaced; a null list is created
            // first, so the method always ends with a fresh set of sub-groups.
            if (inControlGroup.subGroups == null)
                {
                inControlGroup.subGroups = new List<CompControlGroup>();
                }
            else
                {
                inControlGroup.subGroups.Clear();
                }

            for (int i = 0; i < inControlGroup.units.Count; i++)
                {
                // Dead or removed units return -1 and are skipped, so they belong to no sub-group.
                int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                if (tempIndex != -1)
                    {
                    // The typeOfObject string is the grouping key, so two units of the same type
                    // always end up in the same sub-group.
                    string typeOfObject = compAI.game.ActiveObjects[tempIndex].typeOfObject;
                    bool addedBasedOnType = false;

                    // A new sub-group is only made when no existing one matches, so type names are
                    // unique and at most one sub-group takes the unit. groupPosition holds a
                    // running sum of member positions until the division at the end.
                    for (int k = 0; k < inControlGroup.subGroups.Count; k++)
                        {
                        if (inControlGroup.subGroups[k].subGroupType == typeOfObject)
                            {
                            inControlGroup.subGroups[k].units.Add(inControlGroup.units[i]);
                            inControlGroup.subGroups[k].groupPosition += compAI.game.ActiveObjects[tempIndex].position;
                            addedBasedOnType = true;
                            }
                        }

                    if (!addedBasedOnType)
                        {
                        // The first unit of a new type starts a sub-group that copies the parent's
                        // facing line, line length and three chosen map strategic points, and
                        // links back through parentGroup so that strength checks can use the
                        // parent's full unit list.
                        CompControlGroup tempControlGroup = new CompControlGroup();
                        tempControlGroup.hasSubGroups = false;
                        tempControlGroup.isSubGroup = true;
                        tempControlGroup.subGroupType = typeOfObject;
                        tempControlGroup.parentGroup = inControlGroup;
                        tempControlGroup.units.Add(inControlGroup.units[i]);
                        tempControlGroup.lineDirectionP = inControlGroup.lineDirectionP;
                        tempControlGroup.lineLengthP = inControlGroup.lineLengthP;
                        // Starts the running sum with this unit's position; later members of the
                        // same type add theirs.
                        tempControlGroup.groupPosition = compAI.game.ActiveObjects[tempIndex].position;
                        tempControlGroup.chosenMapStrategicPoint = inControlGroup.chosenMapStrategicPoint;
                        tempControlGroup.chosenMapStrategicPoint2 = inControlGroup.chosenMapStrategicPoint2;
                        tempControlGroup.chosenMapStrategicPoint3 = inControlGroup.chosenMapStrategicPoint3;
                        inControlGroup.subGroups.Add(tempControlGroup);
                        }
                    }
                }

            // Turns each summed position into an average. Every sub-group holds at least one unit,
            // so the divisor is never zero. Example: two frigates at X 100 and X 300 give
            // groupPosition X 200.
            for (int k = 0; k < inControlGroup.subGroups.Count; k++)
                {
                inControlGroup.subGroups[k].groupPosition /= inControlGroup.subGroups[k].units.Count;
                }
            }

        /// <summary>
        /// Returns the enemy-to-AI strength ratio from CompareStrength2, first checking
        /// compAI.recentComparisons for a stored result. A hit needs both lists to have the same
        /// counts and the same IDs at the same positions, so a reordered list misses and is
        /// computed again. Results above 1 mean the enemy side is rated stronger.
        /// </summary>
        public float CompareStrength(List<int> inAIUnits, List<int> inEnemyUnits)
            {
            // Linear scan of every cached entry on each call; its cost grows with the number of
            // stored comparisons.
            for (int i = 0; i < compAI.recentComparisons.Count; i++)
                {
                bool foundMatch = true;
                // if the length matches then we check to see if the vectors match
                if (compAI.recentComparisons[i].inAIUnits.Count == inAIUnits.Count && compAI.recentComparisons[i].inEnemyUnits.Count == inEnemyUnits.Count)
                    {
                    // Element-wise check of the AI IDs; setting k to Count ends the loop at the
                    // first mismatch.
                    for (int k = 0; k < compAI.recentComparisons[i].inAIUnits.Count; k++)
                        {
                        if (compAI.recentComparisons[i].inAIUnits[k] != inAIUnits[k])
                            {
                            foundMatch = false;
                            k = compAI.recentComparisons[i].inAIUnits.Count;
                            }
                        }
                    // Same check for the enemy IDs. It runs even after an AI mismatch, but
                    // foundMatch cannot become true again once false.
                    for (int k = 0; k < compAI.recentComparisons[i].inEnemyUnits.Count; k++)
                        {
                        if (compAI.recentComparisons[i].inEnemyUnits[k] != inEnemyUnits[k])
                            {
                            foundMatch = false;
                            k = compAI.recentComparisons[i].inEnemyUnits.Count;
                            }
                        }

                    // if we find a match then return that and don't do any calculations
                    if (foundMatch)
                        {
                        // A hit skips CompareStrength2 entirely and adds no new entry.
                        return compAI.recentComparisons[i].comparisonResult;
                        }
                    }
                }

            // otherwise we have to do more comparions...
            float comparison = CompareStrength2(inAIUnits, inEnemyUnits);

            // ... then we add the comparison to the list of previous comparisions
            CompStrengthComparison newStrengthComparison = new CompStrengthComparison();
            // The entry stores references to the caller's lists along with the result, and
            // countdownTimer starts at 2.
            newStrengthComparison.inAIUnits = inAIUnits;
            newStrengthComparison.inEnemyUnits = inEnemyUnits;
            newStrengthComparison.comparisonResult = comparison;
            newStrengthComparison.countdownTimer = 2f;
            compAI.recentComparisons.Add(newStrengthComparison);

            // The returned value is the same one just cached, so an identical call afterwards is
            // answered from the cache.
            return comparison;
            }

        /// <summary>
        /// Rates two unit lists and returns (EOthers * ETotal) / (AIOthers * AITotal). Total sums
        /// health-scaled expValue; Others starts at 1 and adds fighter and frigate scores
        /// multiplied by what they counter on the other side. Example: the AI has one full-health
        /// fighterGroup worth 100, the enemy one full-health frigate1Group worth 100. AIOthers = 1
        /// + 100 * (0 + 100 * 0.5) = 5001 and EOthers = 1 + 100 * 100 = 10001, so the result is
        /// about 2.0: the enemy is rated twice as strong.
        /// </summary>
        public float CompareStrength2(List<int> inAIUnits, List<int> inEnemyUnits)
            {
            // Works on copies, so the fleet expansion below never changes the caller's lists,
            // which CompareStrength keeps in its cache.
            List<int> tempAIUnits = new List<int>();
            List<int> tempEnemyUnits = new List<int>();
            for (int i = 0; i < inAIUnits.Count; i++)
                {
                tempAIUnits.Add(inAIUnits[i]);
                }
            for (int i = 0; i < inEnemyUnits.Count; i++)
                {
                tempEnemyUnits.Add(inEnemyUnits[i]);
                }
            // The loop bound rereads Count, so IDs appended from a fleet or tradeFleet are visited
            // too, which also expands fleets nested inside fleets. The fleet's own ID stays in the
            // list and is scored as well.
            for (int i = 0; i < tempAIUnits.Count; i++)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(tempAIUnits[i]);
                if (tempIndex != -1 && (compAI.game.ActiveObjects[tempIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[tempIndex].typeOfObject == "tradeFleet"))
                    {
                    for (int k = 0; k < compAI.game.ActiveObjects[tempIndex].containedObjectIDs.Count; k++)
                        {
                        tempAIUnits.Add(compAI.game.ActiveObjects[tempIndex].containedObjectIDs[k]);
                        }
                    }
                }
            // Same fleet expansion for the enemy side.
            for (int i = 0; i < tempEnemyUnits.Count; i++)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(tempEnemyUnits[i]);
                if (tempIndex != -1 && (compAI.game.ActiveObjects[tempIndex].typeOfObject == "fleet" || compAI.game.ActiveObjects[tempIndex].typeOfObject == "tradeFleet"))
                    {
                    for (int k = 0; k < compAI.game.ActiveObjects[tempIndex].containedObjectIDs.Count; k++)
                        {
                        tempEnemyUnits.Add(compAI.game.ActiveObjects[tempIndex].containedObjectIDs[k]);
                        }
                    }
                }

            // The Others scores start at 1 rather than 0, so a side with no fighter or frigate
            // score does not zero its own product in the final ratio.
            float ratio = 1f;

            float AIFighters = 0f;
            float AIFrigates = 0f;
            float AIOthers = 1f;

            float AITotal = 0f;
            float AICombatShips = 0f;
            float AINonCombatShips = 0f;

            float EFighters = 0f;
            float EFrigates = 0f;
            float EOthers = 1f;

            float ETotal = 0f;
            float ECombatShips = 0f;
            float ENonCombatShips = 0f;

            // Every value added below is expValue times currentHealth / maxHealth, so a unit at
            // half health counts for half its expValue.
            for (int i = 0; i < tempAIUnits.Count; i++)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(tempAIUnits[i]);
                if (tempIndex != -1)
                    {
                    string typeOfObject = compAI.game.ActiveObjects[tempIndex].typeOfObject;

                    // AITotal is the total strength
                    AITotal += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);

                    // First split: fighter-group types feed AICombatShips, while the listed
                    // frigate types and every other type add to AINonCombatShips.
                    if (typeOfObject == "fighterGroup" || typeOfObject == "heavyFighterGroup" || typeOfObject == "UFighterGroup" || typeOfObject == "UHeavyFighterGroup" || typeOfObject == "advancedFighterGroup1" || typeOfObject == "UAdvancedFighterGroup1")
                        {
                        AICombatShips += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                        }
                    else
                        {
                        if (typeOfObject == "frigate1Group" || typeOfObject == "frigate2Group" || typeOfObject == "frigate3Group" || typeOfObject == "frigate4Group" || typeOfObject == "frigate5Group" || typeOfObject == "frigate1GroupU" || typeOfObject == "frigate2GroupU" || typeOfObject == "frigate3GroupU" || typeOfObject == "frigate4GroupU")
                            {
                            AINonCombatShips += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                            }
                        else
                            {
                            if (compAI.game.ActiveObjects[tempIndex].isNonCombat == false)
                                {
                                AINonCombatShips += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                                }
                            else
                                {
                                AINonCombatShips += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                                }
                            }
                        }

                    // Second, independent split: types in this list add to AIFighters, types in
                    // the next list add to AIFrigates, and unlisted types add 75% of their value
                    // to both. One type can land in both splits; frigate1Group, for instance, is a
                    // NonCombatShip above and an AIFighters entry here.
                    if (typeOfObject == "fighterGroup" || typeOfObject == "frigate1Group" || typeOfObject == "frigate3Group" || typeOfObject == "UFighterGroup" || typeOfObject == "frigate1GroupU" || typeOfObject == "gatlingTurret" || typeOfObject == "advancedFighterGroup1")
                        {
                        AIFighters += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                        }
                    else
                        {
                        if (typeOfObject == "heavyFighterGroup" || typeOfObject == "frigate4Group" || typeOfObject == "UHeavyFighterGroup" || typeOfObject == "frigate4GroupU" || typeOfObject == "frigate3GroupU" || typeOfObject == "UAdvancedFighterGroup1")
                            {
                            AIFrigates += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                            }
                        else
                            {
                            // Example: an unlisted type worth 100 at full health adds 75 to
                            // AIFighters and 75 to AIFrigates.
                            AIFighters += 0.75f * compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                            AIFrigates += 0.75f * compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                            }
                        }
                    }
                }

            // Mirrors the AI loop for the enemy list, filling the E sums with the same type lists
            // and weights.
            for (int i = 0; i < tempEnemyUnits.Count; i++)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(tempEnemyUnits[i]);
                if (tempIndex != -1)
                    {
                    string typeOfObject = compAI.game.ActiveObjects[tempIndex].typeOfObject;

                    // ETotal is the total strength
                    ETotal += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);

                    if (typeOfObject == "fighterGroup" || typeOfObject == "heavyFighterGroup" || typeOfObject == "UFighterGroup" || typeOfObject == "UHeavyFighterGroup" || typeOfObject == "advancedFighterGroup1" || typeOfObject == "UAdvancedFighterGroup1")
                        {
                        ECombatShips += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                        }
                    else
                        {
                        if (typeOfObject == "frigate1Group" || typeOfObject == "frigate2Group" || typeOfObject == "frigate3Group" || typeOfObject == "frigate4Group" || typeOfObject == "frigate5Group" || typeOfObject == "frigate1GroupU" || typeOfObject == "frigate2GroupU" || typeOfObject == "frigate3GroupU" || typeOfObject == "frigate4GroupU")
                            {
                            ENonCombatShips += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                            }
                        else
                            {
                            if (compAI.game.ActiveObjects[tempIndex].isNonCombat == false)
                                {
                                ENonCombatShips += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                                }
                            else
                                {
                                ENonCombatShips += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                                }
                            }
                        }

                    if (typeOfObject == "fighterGroup" || typeOfObject == "frigate1Group" || typeOfObject == "frigate3Group" || typeOfObject == "UFighterGroup" || typeOfObject == "frigate1GroupU" || typeOfObject == "gatlingTurret" || typeOfObject == "advancedFighterGroup1")
                        {
                        EFighters += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                        }
                    else
                        {
                        if (typeOfObject == "heavyFighterGroup" || typeOfObject == "frigate4Group" || typeOfObject == "UHeavyFighterGroup" || typeOfObject == "frigate4GroupU" || typeOfObject == "frigate3GroupU" || typeOfObject == "UAdvancedFighterGroup1")
                            {
                            EFrigates += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                            }
                        else
                            {
                            EFighters += 0.75f * compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                            EFrigates += 0.75f * compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                            }
                        }
                    }
                }

            // Each side's fighter score is multiplied by the opposing CombatShips plus half the
            // opposing NonCombatShips. Its frigate score is multiplied by the opposing
            // NonCombatShips plus half the opposing CombatShips. Both products are added to the
            // base of 1.
            AIOthers += AIFighters * (ECombatShips + ENonCombatShips * 0.5f);
            AIOthers += AIFrigates * (ENonCombatShips + ECombatShips * 0.5f);

            EOthers += EFighters * (AICombatShips + AINonCombatShips * 0.5f);
            EOthers += EFrigates * (AINonCombatShips + AICombatShips * 0.5f);

            // An AI side with zero total strength, such as an empty list or units that no longer
            // resolve, returns a neutral 1.
            if (EOthers == 0 || AITotal == 0)
                {
                return 1;
                }

            // This value is replaced below whenever the AI product is non-zero; what is returned
            // then is the enemy product over the AI product.
            ratio = ((AIOthers / EOthers) * (ETotal / AITotal));

            float AITacticalStrength = AIOthers / EOthers;
            float AIStrategicStrength = ETotal / AITotal;

            // Each side's product of Others and Total. An enemy side with zero Total gives an
            // enemy product of 0, so the method returns 0 whenever the AI has strength and the
            // enemy has none.
            float cumulativeAIStrength = AIOthers * AITotal;
            float cumulativeEStrength = EOthers * ETotal;

            if (cumulativeAIStrength != 0)
                {
                ratio = cumulativeEStrength / cumulativeAIStrength;
                }

            return ratio;
            }

        /// <summary>
        /// Chooses up to three enemy locations for the group and derives its facing line.
        /// nearestEnemyGroup is a non-base, reachable location with the least strength-weighted
        /// distance. targetEnemyGroup is any location within 600000 of chosenMapStrategicPoint3,
        /// weighted the same way. secondNearestEnemyGroup is the best non-base location other than
        /// the nearest. Each field is only written when a candidate exists, so an earlier choice
        /// survives a pass that finds nothing.
        /// </summary>
        public void FindNearestEnemyGroup(CompControlGroup inControlGroup, List<CompStrategicPoint> inEnemyStrategicPoints)
            {
            float distanceToNearestEnemyLocation = -1f;
            int nearestEnemyLocation = -1;

            for (int i = 0; i < inEnemyStrategicPoints.Count; i++)
                {
                // Bases are never picked as the nearest enemy group.
                if (inEnemyStrategicPoints[i].type == "enemyLocation" && inEnemyStrategicPoints[i].enemyLocation.isBase == false)
                    {
                    List<int> tempEnemyIDs = new List<int>();
                    for (int k = 0; k < inEnemyStrategicPoints[i].enemyLocation.units.Count; k++)
                        {
                        tempEnemyIDs.Add(inEnemyStrategicPoints[i].enemyLocation.units[k].unit);
                        }

                    // Plain distance from the group's centroid before strength weighting.
                    float distanceToEnemy = Vector3.Distance(inControlGroup.groupPosition, inEnemyStrategicPoints[i].enemyLocation.position);

                    // Strength weighting: the ratio c becomes (1 + c) / 2, clamped to 0.2..5, and
                    // the distance is divided by it, so a stronger enemy seems closer. Example: c
                    // = 3 gives 2, so 800000 counts as 400000; c = 0.5 gives 0.75, so 600000
                    // counts as 800000. A ratio of 0 or less leaves the distance unchanged.
                    float comparison = CompareStrength(inControlGroup.units, tempEnemyIDs);
                    if (comparison > 0f)
                        {
                        comparison = (1f + comparison) * 0.5f;
                        if (comparison < 0.2)
                            {
                            comparison = 0.2f;
                            }
                        if (comparison > 5f)
                            {
                            comparison = 5f;
                            }
                        distanceToEnemy /= comparison;
                        }

                     // Reachability is only tested when the system has extra object grids and the
                     // group cannot reach all of them; otherwise every location counts as
                     // reachable.
                     bool canReachEnemy = true;
                     int indexOfCurrentSystem = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                     if (compAI.game.level1.solarSystems[indexOfCurrentSystem].extraObjectGrids.Count > 0 && inControlGroup.reachableGrids.Count < compAI.game.level1.solarSystems[indexOfCurrentSystem].extraObjectGrids.Count)
                         {
                         // we have to make sure that if needed the control group can actually reach the enemy location
                         int indexOfEnemyLocation = -1;
                         float distanceToEnemyLocation = -1f;                                         
                         Vector2 planePosition = new Vector2(inEnemyStrategicPoints[i].enemyLocation.position.X, inEnemyStrategicPoints[i].enemyLocation.position.Z);

                         // Finds the grid the enemy sits in, or else the grid whose area comes
                         // nearest to it. Each grid is an XZ rectangle mapW wide and mapL long,
                         // centred on offsetPosition.
                         for (int k = 0; k < compAI.game.level1.solarSystems[indexOfCurrentSystem].extraObjectGrids.Count; k++)
                             {
                             // Integer rectangle: the corner is the offset minus half the size on
                             // each axis. Example: offset X 5000 and mapW 2000 span X 4000..6000.
                             Rectangle gridIntArea = new Rectangle((int)compAI.game.level1.solarSystems[indexOfCurrentSystem].extraObjectGrids[k].offsetPosition.X - compAI.game.level1.solarSystems[indexOfCurrentSystem].extraObjectGrids[k].mapW / 2,
                                                                   (int)compAI.game.level1.solarSystems[indexOfCurrentSystem].extraObjectGrids[k].offsetPosition.Z - compAI.game.level1.solarSystems[indexOfCurrentSystem].extraObjectGrids[k].mapL / 2,
                                                                    compAI.game.level1.solarSystems[indexOfCurrentSystem].extraObjectGrids[k].mapW, compAI.game.level1.solarSystems[indexOfCurrentSystem].extraObjectGrids[k].mapL);
                             Point planePoint = new Point((int)inEnemyStrategicPoints[i].enemyLocation.position.X, (int)inEnemyStrategicPoints[i].enemyLocation.position.Z);

                             // A containing grid wins outright. Its distance of 0 then blocks
                             // later grids, because the edge comparison below is skipped once the
                             // distance is 0.
                             if (gridIntArea.Contains(planePoint))
                                 {
                                 indexOfEnemyLocation = k;
                                 distanceToEnemyLocation = 0f;
                                 continue;
                                 }

                             // Clamps the enemy point to 10 units inside the rectangle on each
                             // axis where it lies outside, then measures how far it moved; the
                             // grid with the smallest move is kept. Example: for a grid spanning X
                             // 0..1000 and an enemy at X 1200, the edge X becomes 990, a move of
                             // 210 on that axis.
                             Vector2 edgePoint = new Vector2(inEnemyStrategicPoints[i].enemyLocation.position.X, inEnemyStrategicPoints[i].enemyLocation.position.Z);
                             float minX = gridIntArea.X;
                             float minY = gridIntArea.Y;
                             // Dividing by 1 leaves Width and Height unchanged, so maxX and maxY
                             // are the far edges of the rectangle.
                             float maxX = gridIntArea.X + gridIntArea.Width / 1;
                             float maxY = gridIntArea.Y + gridIntArea.Height / 1;
                              
                             if (planePoint.X < minX)
                                 {
                                 edgePoint.X = minX + 10;
                                 }
                             else if (planePoint.X > maxX)
                                 {
                                 edgePoint.X = maxX - 10;
                                 }
                              
                             if (planePoint.Y < minY)
                                 {
                                 edgePoint.Y = minY + 10;
                                 }
                             else if (planePoint.Y > maxY)
                                 {
                                 edgePoint.Y = maxY - 10;
                                 }
                              
                             if (distanceToEnemyLocation != 0f)
                                 {
                                 float distanceToEdgePoint = Vector2.Distance(edgePoint, new Vector2(inEnemyStrategicPoints[i].enemyLocation.position.X, inEnemyStrategicPoints[i].enemyLocation.position.Z));
                                 // The first grid is always taken because the distance starts at
                                 // -1; later grids replace it only with a smaller move.
                                 if (distanceToEdgePoint < distanceToEnemyLocation || distanceToEnemyLocation < 0)
                                     {
                                     indexOfEnemyLocation = k;
                                     distanceToEnemyLocation = distanceToEdgePoint;
                                     }
                                 }
                             }
                         // The location counts only if the chosen grid's index appears in the
                         // group's reachableGrids. If no grid was chosen, the index stays -1.
                         canReachEnemy = false;
                         for (int k = 0; k < inControlGroup.reachableGrids.Count; k++)
                             {
                             if (indexOfEnemyLocation == inControlGroup.reachableGrids[k])
                                 {
                                 canReachEnemy = true;
                                 }
                             }
                         }

                     if (canReachEnemy)
                         {
                         // Keeps the lowest weighted distance; the first reachable candidate is
                         // taken without comparison.
                         if (nearestEnemyLocation == -1 || distanceToEnemy < distanceToNearestEnemyLocation)
                             {
                             distanceToNearestEnemyLocation = distanceToEnemy;
                             nearestEnemyLocation = i;
                             }
                         }
                    }
                }

            // Second pass, for targetEnemyGroup. Bases are allowed, distance is measured from
            // chosenMapStrategicPoint3's mapPosition instead of the group, only locations within
            // 600000 of that point count, and the strength factor is not clamped. Nothing is found
            // when chosenMapStrategicPoint3 is null.
            float distanceToToTargetLocation = -1f;
            int toTargetLocation = -1;
            for (int i = 0; i < inEnemyStrategicPoints.Count; i++)
                {
                if (inEnemyStrategicPoints[i].type == "enemyLocation")
                    {
                    List<int> tempEnemyIDs = new List<int>();
                    for (int k = 0; k < inEnemyStrategicPoints[i].enemyLocation.units.Count; k++)
                        {
                        tempEnemyIDs.Add(inEnemyStrategicPoints[i].enemyLocation.units[k].unit);
                        }

                    if (inControlGroup.chosenMapStrategicPoint3 != null)
                        {
                        float distanceToEnemy = Vector3.Distance(inControlGroup.chosenMapStrategicPoint3.mapPosition, inEnemyStrategicPoints[i].enemyLocation.position);

                        if (distanceToEnemy < 600000)
                            {
                            // Same (1 + c) / 2 weighting as the first pass, without the 0.2..5
                            // clamp.
                            float comparison = CompareStrength(inControlGroup.units, tempEnemyIDs);
                            if (comparison > 0f)
                                {
                                comparison = (1f + comparison) * 0.5f;
                                distanceToEnemy /= comparison;
                                }

                            if (toTargetLocation == -1 || distanceToEnemy < distanceToToTargetLocation)
                                {
                                distanceToToTargetLocation = distanceToEnemy;
                                toTargetLocation = i;
                                }
                            }
                        }
                    }
                }

            if (toTargetLocation != -1)
                {
                inControlGroup.targetEnemyGroup = inEnemyStrategicPoints[toTargetLocation];
                }

            // dirToEnemy points from the enemy to the group. lineDirectionP is that vector turned
            // 90 degrees in the XZ plane, so the group's line lies across the approach. Example:
            // dirToEnemy (1, 0, 0) gives (0, 0, -1).
            if (nearestEnemyLocation != -1)
                {
                inControlGroup.nearestEnemyGroup = inEnemyStrategicPoints[nearestEnemyLocation];
                inControlGroup.dirToEnemy = inControlGroup.groupPosition - inControlGroup.nearestEnemyGroup.enemyLocation.position;
                inControlGroup.dirToEnemy.Normalize();
                inControlGroup.lineDirectionP = new Vector3(inControlGroup.dirToEnemy.Z, 0f, -inControlGroup.dirToEnemy.X);
                // Line length follows the enemy's fitted line. Within 600000 it is raised to at
                // least four times the group's minimumRadius. Example: minimumRadius 20000 and an
                // enemy lineLength of 50000 give 80000.
                inControlGroup.lineLengthP = inControlGroup.nearestEnemyGroup.enemyLocation.lineLength;

                if (Vector3.Distance(inControlGroup.groupPosition, inControlGroup.nearestEnemyGroup.enemyLocation.position) < 600000)
                    {
                    float lineLengthMin = inControlGroup.minimumRadius * 4;
                    if (lineLengthMin > inControlGroup.nearestEnemyGroup.enemyLocation.lineLength)
                        {
                        inControlGroup.lineLengthP = lineLengthMin;
                        }
                    }
                }
            else
                {
                // With no reachable non-base enemy, the line falls back to the X axis with length
                // 50000.
                inControlGroup.lineDirectionP = new Vector3(1f, 0f, 0f);
                inControlGroup.lineLengthP = 50000f;
                }

            // Third pass, for secondNearestEnemyGroup: non-base locations other than the nearest
            // one, weighted by strength without clamping and without the grid reachability test.
            float distanceToSecondNearestEnemyLocation = -1f;
            int secondNearestEnemyLocation = -1;
            for (int i = 0; i < inEnemyStrategicPoints.Count; i++)
                {
                if (inEnemyStrategicPoints[i].type == "enemyLocation" && i != nearestEnemyLocation && inEnemyStrategicPoints[i].enemyLocation.isBase == false)
                    {
                    List<int> tempEnemyIDs = new List<int>();
                    for (int k = 0; k < inEnemyStrategicPoints[i].enemyLocation.units.Count; k++)
                        {
                        tempEnemyIDs.Add(inEnemyStrategicPoints[i].enemyLocation.units[k].unit);
                        }

                    float distanceToEnemy = Vector3.Distance(inControlGroup.groupPosition, inEnemyStrategicPoints[i].enemyLocation.position);

                    float comparison = CompareStrength(inControlGroup.units, tempEnemyIDs);
                    if (comparison > 0f)
                        {
                        comparison = (1f + comparison) * 0.5f;
                        distanceToEnemy /= comparison;
                        }

                    if (secondNearestEnemyLocation == -1 || distanceToEnemy < distanceToSecondNearestEnemyLocation)
                        {
                        distanceToSecondNearestEnemyLocation = distanceToEnemy;
                        secondNearestEnemyLocation = i;
                        }
                    }
                }

            // If every non-base location is the nearest one, no second choice exists and the
            // previous value stays.
            if (secondNearestEnemyLocation != -1)
                {
                inControlGroup.secondNearestEnemyGroup = inEnemyStrategicPoints[secondNearestEnemyLocation];
                }
            }

        /// <summary>
        /// Scans non-base enemy locations by plain distance from groupPosition, with no strength
        /// weighting or reachability test; the strict comparison keeps the first of equally distant
        /// locations.
        /// </summary>
        public void FindAbsNearestEnemyGroup(CompControlGroup inControlGroup, List<CompStrategicPoint> inEnemyStrategicPoints)
            {
            float distanceToNearestEnemyLocation = -1;
            int nearestEnemyLocation = -1;

            for (int i = 0; i < inEnemyStrategicPoints.Count; i++)
                {
                if (inEnemyStrategicPoints[i].type == "enemyLocation" && inEnemyStrategicPoints[i].enemyLocation.isBase == false)
                    {
                    float distanceToEnemy = Vector3.Distance(inControlGroup.groupPosition, inEnemyStrategicPoints[i].enemyLocation.position);

                    if (nearestEnemyLocation == -1 || distanceToEnemy < distanceToNearestEnemyLocation)
                        {
                        distanceToNearestEnemyLocation = distanceToEnemy;
                        nearestEnemyLocation = i;
                        }
                    }
                }
            }

        /// <summary>
        /// Fits a facing line through the enemy units of an enemyLocation point and writes
        /// lineDirection and lineLength on it; other point types are left untouched. The direction
        /// comes from a least-squares slope through the units' XZ offsets from estimatedPosition.
        /// The length is the spacing between the two units nearest two probe points placed along
        /// that direction.
        /// </summary>
        public void SetGroupLine(CompStrategicPoint inEnemyPoint)
            {
            if (inEnemyPoint.type == "enemyLocation")
                {
                // default values in case anything goes wrong...
                inEnemyPoint.enemyLocation.lineLength = 100000;
                // The defaults are written first, so they stay in place if the units give a zero
                // length at the end.
                inEnemyPoint.enemyLocation.lineDirection = new Vector3(1f, 0f, 0f);

                // calculate estimated position...
                float m = 0;
                float xx = 0;
                float xy = 0;
                float enemyX = inEnemyPoint.enemyLocation.estimatedPosition.X;
                float enemyZ = inEnemyPoint.enemyLocation.estimatedPosition.Z;

                float averageXDist = 0;
                float averageZDist = 0;
                float averageAbsXDist = 0;
                float averageAbsZDist = 0;

                // The summed absolute X and Z spread of the live units decides which axis is the
                // independent variable, so a cluster spread mainly along Z does not give a
                // near-infinite slope.
                for (int i = 0; i < inEnemyPoint.enemyLocation.units.Count; i++)
                    {
                    int indexOfObject = compAI.game.FindObjectWithIndex(inEnemyPoint.enemyLocation.units[i].unit);
                    if (indexOfObject != -1)
                        {
                        averageAbsXDist += Math.Abs(enemyX - compAI.game.ActiveObjects[indexOfObject].position.X);
                        averageAbsZDist += Math.Abs(enemyZ - compAI.game.ActiveObjects[indexOfObject].position.Z);
                        }
                    }
                // Slope m = sum(dx * dz) / sum(dx * dx); the division by Count on both sides
                // cancels out. The direction becomes (1, 0, m). Example: offsets (100, 50) and
                // (-100, -50) give xy 10000, xx 20000 and m 0.5, about (0.894, 0, 0.447) after
                // normalizing.
                if (averageAbsXDist >= averageAbsZDist)
                    {
                    for (int i = 0; i < inEnemyPoint.enemyLocation.units.Count; i++)
                        {
                        int indexOfObject = compAI.game.FindObjectWithIndex(inEnemyPoint.enemyLocation.units[i].unit);
                        if (indexOfObject != -1)
                            {
                            float objectX = compAI.game.ActiveObjects[indexOfObject].position.X;
                            float objectZ = compAI.game.ActiveObjects[indexOfObject].position.Z;
                            xy += ((objectX - enemyX) * (objectZ - enemyZ));
                            xx += ((objectX - enemyX) * (objectX - enemyX));
                            averageXDist += Math.Abs(objectX - enemyX);
                            averageZDist += Math.Abs(objectZ - enemyZ);
                            }
                        }
                    m = (xy / inEnemyPoint.enemyLocation.units.Count) / (xx / inEnemyPoint.enemyLocation.units.Count);
                    inEnemyPoint.enemyLocation.lineDirection.X = 1;
                    inEnemyPoint.enemyLocation.lineDirection.Z = m;
                    }
                else
                    {
                    // Same fit with Z as the independent variable, giving a direction of (m, 0,
                    // 1).
                    for (int i = 0; i < inEnemyPoint.enemyLocation.units.Count; i++)
                        {
                        int indexOfObject = compAI.game.FindObjectWithIndex(inEnemyPoint.enemyLocation.units[i].unit);
                        if (indexOfObject != -1)
                            {
                            float objectX = compAI.game.ActiveObjects[indexOfObject].position.X;
                            float objectZ = compAI.game.ActiveObjects[indexOfObject].position.Z;
                            xy += ((objectX - enemyX) * (objectZ - enemyZ));
                            xx += ((objectZ - enemyZ) * (objectZ - enemyZ));
                            averageXDist += Math.Abs(objectX - enemyX);
                            averageZDist += Math.Abs(objectZ - enemyZ);
                            }
                        }
                    m = (xy / inEnemyPoint.enemyLocation.units.Count) / (xx / inEnemyPoint.enemyLocation.units.Count);
                    inEnemyPoint.enemyLocation.lineDirection.X = m;
                    inEnemyPoint.enemyLocation.lineDirection.Z = 1;
                    }
                inEnemyPoint.enemyLocation.lineDirection.Normalize();

                // end of regression calculation...


                // lineLength
                int farthestEnemy = -1;
                // For lineLength, two probes sit on either side of estimatedPosition along the
                // fitted direction, at a distance equal to the summed absolute X and Z offsets
                // from the fit loop. The unit nearest each probe, measured with its Y set to 0,
                // marks one end of the line.
                float distanceToFarEnemy = -1f;
                float farthestEnemyX = 0;
                float farthestEnemyZ = 0;

                int nearestEnemy = -1;
                float distanceToNearEnemy = -1f;
                float nearestEnemyX = 0;
                float nearestEnemyZ = 0;
                for (int i = 0; i < inEnemyPoint.enemyLocation.units.Count; i++)
                    {
                    int indexOfObject = compAI.game.FindObjectWithIndex(inEnemyPoint.enemyLocation.units[i].unit);
                    if (indexOfObject != -1)
                        {
                        // The far probe lies backward along lineDirection and the near probe
                        // forward.
                        Vector3 farEnemyLocation = inEnemyPoint.enemyLocation.estimatedPosition - Vector3.Multiply(inEnemyPoint.enemyLocation.lineDirection, averageXDist + averageZDist);
                        Vector3 nearEnemyLocation = inEnemyPoint.enemyLocation.estimatedPosition + Vector3.Multiply(inEnemyPoint.enemyLocation.lineDirection, averageXDist + averageZDist);

                        float distanceOfObjectToFarEnemy = Vector3.Distance(new Vector3(compAI.game.ActiveObjects[indexOfObject].position.X, 0, compAI.game.ActiveObjects[indexOfObject].position.Z), farEnemyLocation);
                        float distanceOfObjectToNearEnemy = Vector3.Distance(new Vector3(compAI.game.ActiveObjects[indexOfObject].position.X, 0, compAI.game.ActiveObjects[indexOfObject].position.Z), nearEnemyLocation);

                        // Strict comparisons keep the first unit met when two are equally close to
                        // a probe.
                        if (farthestEnemy == -1 || distanceOfObjectToFarEnemy < distanceToFarEnemy)
                            {
                            farthestEnemy = indexOfObject;
                            distanceToFarEnemy = distanceOfObjectToFarEnemy;
                            farthestEnemyX = compAI.game.ActiveObjects[indexOfObject].position.X;
                            farthestEnemyZ = compAI.game.ActiveObjects[indexOfObject].position.Z;
                            }
                        if (nearestEnemy == -1 || distanceOfObjectToNearEnemy < distanceToNearEnemy)
                            {
                            nearestEnemy = indexOfObject;
                            distanceToNearEnemy = distanceOfObjectToNearEnemy;
                            nearestEnemyX = compAI.game.ActiveObjects[indexOfObject].position.X;
                            nearestEnemyZ = compAI.game.ActiveObjects[indexOfObject].position.Z;
                            }
                        }
                    }
                // Length is the XZ distance between the two end units. A length of zero restores
                // the 100000 and X-axis defaults; this happens with one unit, with units stacked
                // on one spot, or with no live units. With no units the slope is 0/0 and the
                // direction NaN, which this reset also replaces.
                inEnemyPoint.enemyLocation.lineLength = Vector2.Distance(new Vector2(farthestEnemyX, farthestEnemyZ), new Vector2(nearestEnemyX, nearestEnemyZ));
                if (inEnemyPoint.enemyLocation.lineLength == 0)
                    {
                    inEnemyPoint.enemyLocation.lineLength = 100000;
                    inEnemyPoint.enemyLocation.lineDirection = new Vector3(1f, 0f, 0f);
                    }
                }
            }

        /// <summary>
        /// Returns numArcNodes points on a quadratic Bezier curve from arcStart to arcEnd. The
        /// points are re-centred so their average sits on the chord midpoint and pushed out of any
        /// celestial body in the active system. arcStrength bends the curve: the control point is
        /// the chord midpoint moved sideways by arcStrength chord lengths, so 0 gives a straight
        /// line.
        /// </summary>
        public List<FormationVector> ArcFormation(Vector3 arcStart, Vector3 arcEnd, float numArcNodes, float arcStrength)
            {
            List<FormationVector> listOfArcVectors = new List<FormationVector>();
            Vector3 offsetP = new Vector3(0f, 0f, 0f);
            Vector3 controlP = new Vector3(0f, 0f, 0f);
            Vector3 lineP = arcEnd - arcStart;

            // (-Z, Y, X) is the chord turned 90 degrees in the XZ plane, so arcStrength 0.5 moves
            // the control point about half a chord to one side.
            Vector3 tempMidwayVectorP = arcStart + lineP / 2 + new Vector3(-lineP.Z, lineP.Y, lineP.X) * arcStrength;

            for (int i = 0; i < numArcNodes; i++)
                {
                // t runs from 1/n up to 1, so the last point is arcEnd and arcStart itself is
                // never one of the points.
                float t = (i + 1) / numArcNodes;

                FormationVector newVector = new FormationVector();
                // Only the Y of this linear estimate survives; the next two lines replace X and Z
                // with the Bezier formula.
                newVector.position = arcStart + ((i + 1) * (lineP / 4));
                newVector.position.X = (1 - t) * (1 - t) * arcStart.X + 2 * (1 - t) * t * tempMidwayVectorP.X + t * t * arcEnd.X;
                newVector.position.Z = (1 - t) * (1 - t) * arcStart.Z + 2 * (1 - t) * t * tempMidwayVectorP.Z + t * t * arcEnd.Z;
                controlP += newVector.position;

                listOfArcVectors.Add(newVector);
                }
            // With zero nodes the list is empty and this division is skipped.
            if (numArcNodes > 0)
                {
                controlP /= numArcNodes;
                }

            // Shifts every point so the centroid lands on the chord midpoint. Example with
            // arcStrength 0, start X 0, end X 400 and 4 nodes: X values 100, 200, 300, 400 have
            // centroid 250, the shift is -50, and the result is 50, 150, 250, 350, evenly spaced
            // around 200.
            offsetP = ((arcStart + arcEnd) / 2) - controlP;
            for (int i = 0; i < listOfArcVectors.Count; i++)
                {
                listOfArcVectors[i].position += offsetP;
                }

            // A missing system leaves the points as computed, with no planet avoidance.
            int activeSystem = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            if (activeSystem != -1)
                {
                for (int j = 0; j < compAI.game.level1.solarSystems[activeSystem].celestialBodies.Count; j++)
                    {
                    for (int i = 0; i < listOfArcVectors.Count; i++)
                        {
                        Vector3 distV = listOfArcVectors[i].position - compAI.game.level1.solarSystems[activeSystem].celestialBodies[j].position;
                        float dist = distV.Length();
                        // The keep-out radius is 1.3 times planetRadius. A point inside it is
                        // pushed straight away from the body's centre onto that radius. Example:
                        // planetRadius 10000 gives a 13000 keep-out, so a point 10000 away moves
                        // 3000 outward.
                        float offsetAmount = compAI.game.level1.solarSystems[activeSystem].celestialBodies[j].planetRadius * 1.3f;

                        if (dist < offsetAmount)
                            {
                            distV.Normalize();
                            distV *= (offsetAmount - dist);
                            listOfArcVectors[i].position += distV;
                            }
                        }
                    }
                }

            return listOfArcVectors;
            }

        /// <summary>
        /// Decides whether the group must fall back from its nearest enemy, and returns true when
        /// the retreat conditions hold. Groups at groupConfrontation 10 or more never retreat. A
        /// retreat needs a ratio above 1.25 and at least one unit recently attacked within 350000
        /// of the enemy. Orders are only given when a parentGroup exists to fall back toward.
        /// </summary>
        public bool CheckForSubGroupRetreat(CompControlGroup inControlGroup)
            {
            bool comparisionForceRetreat = false;

            // Stays 1 when there is no nearest enemy, which keeps the retreat test below false.
            float comparison = 1f;

            if (inControlGroup.groupConfrontation >= 10f)
                {
                return false;
                }

            if (inControlGroup.nearestEnemyGroup != null)
                {
                float distToNearest = Vector3.Distance(inControlGroup.nearestEnemyGroup.enemyLocation.position, inControlGroup.groupPosition);

                List<int> tempEnemyUnits = new List<int>();
                for (int i = 0; i < inControlGroup.nearestEnemyGroup.enemyLocation.units.Count; i++)
                    {
                    tempEnemyUnits.Add(inControlGroup.nearestEnemyGroup.enemyLocation.units[i].unit);
                    }

                // Sub-groups are rated with their parent's full unit list, so a small sub-group is
                // judged by the whole group's strength.
                if (inControlGroup.isSubGroup == false)
                    {
                    comparison = CompareStrength(inControlGroup.units, tempEnemyUnits);
                    }
                else
                    {
                    comparison = CompareStrength(inControlGroup.parentGroup.units, tempEnemyUnits);
                    }

                // Records the ratio on the enemy location as tempComparison.
                inControlGroup.nearestEnemyGroup.enemyLocation.tempComparison = comparison;

                // When the enemy is rated above 1.25, a unit within 400000 of it loses all its
                // orders if its first order heads more than 400000 from chosenMapStrategicPoint3.
                for (int i = 0; i < inControlGroup.units.Count; i++)
                    {
                    int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                    if (tempIndex != -1 && compAI.game.ActiveObjects[tempIndex].moveOrders.Count > 0 && inControlGroup.chosenMapStrategicPoint3 != null)
                        {
                        if (Vector3.Distance(inControlGroup.chosenMapStrategicPoint3.mapPosition, compAI.game.ActiveObjects[tempIndex].moveOrders[0].destination) > 400000)
                            {
                            if (Vector3.Distance(inControlGroup.nearestEnemyGroup.enemyLocation.position, compAI.game.ActiveObjects[tempIndex].position) < 400000)
                                {
                                if (comparison > 1.25f)
                                    {
                                    compAI.game.ActiveObjects[tempIndex].moveOrders.Clear();
                                    }
                                }
                            }
                        }
                    }
                }

            if (inControlGroup.groupConfrontation >= 10f && comparison > 1f)
                {
                comparison = 1f;
                }

            if (comparison > 1.25f && inControlGroup.nearestEnemyGroup != null)
                {
                for (int i = 0; i < inControlGroup.units.Count; i++)
                    {
                    int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                    // A unit counts when it has an attacker ID, a positive attackedTimer and is
                    // within 350000 of the enemy location.
                    if (tempIndex != -1 && compAI.game.ActiveObjects[tempIndex].attacker != -1 && compAI.game.ActiveObjects[tempIndex].attackedTimer > 0)
                        {
                        if (Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.nearestEnemyGroup.enemyLocation.position) < 350000)
                            {
                            comparisionForceRetreat = true;
                            }
                        }
                    }
                }

            if (comparisionForceRetreat && inControlGroup.parentGroup != null)
                {
                // The retreat point is the parent's position. If the parent is within 400000 of
                // this group, the point is instead 400000 from the enemy, beyond this group along
                // the enemy-to-group direction. Y is then forced to 0.
                Vector3 posToRetreatTo = inControlGroup.parentGroup.groupPosition;

                if (Vector3.Distance(posToRetreatTo, inControlGroup.groupPosition) < 400000)
                    {
                    Vector3 dir = inControlGroup.groupPosition - inControlGroup.nearestEnemyGroup.enemyLocation.position;
                    dir.Normalize();
                    posToRetreatTo = inControlGroup.nearestEnemyGroup.enemyLocation.position + dir * 400000;
                    }
                posToRetreatTo.Y = 0;

                // Only units within 400000 of the enemy are ordered. An existing first order is
                // retargeted when more than 10000 off, and a unit with no orders gets a new one;
                // both are flagged as player attack-moves without a target.
                for (int i = 0; i < inControlGroup.units.Count; i++)
                    {
                    int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                    if (tempIndex != -1 && Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.nearestEnemyGroup.enemyLocation.position) < 400000)
                        {
                        if (compAI.game.ActiveObjects[tempIndex].moveOrders.Count > 0 && Vector3.Distance(posToRetreatTo, compAI.game.ActiveObjects[tempIndex].moveOrders[0].destination) > 10000)
                            {
                            compAI.game.ActiveObjects[tempIndex].moveOrders[0].destination = posToRetreatTo;
                            compAI.game.ActiveObjects[tempIndex].moveOrders[0].hasTarget = false;
                            compAI.game.ActiveObjects[tempIndex].moveOrders[0].isPlayerOrder = true;
                            compAI.game.ActiveObjects[tempIndex].moveOrders[0].isAttackMove = true;
                            }

                        if (compAI.game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                            MoveOrder tempMoveOrder = new MoveOrder();
                            tempMoveOrder.destination = posToRetreatTo;
                            tempMoveOrder.hasTarget = false;
                            tempMoveOrder.isPlayerOrder = true;
                            tempMoveOrder.isAttackMove = true;
                            compAI.game.ActiveObjects[tempIndex].moveOrders.Add(tempMoveOrder);
                            }
                        }
                    }
                }

            return comparisionForceRetreat;
            }

        /// <summary>
        /// Clears the orders of units heading far from the rest of the group. First destinations
        /// are averaged over units that have orders. A unit whose first destination lies more than
        /// twice lineLengthP from that average loses all orders and its ignore IDs. Example:
        /// lineLengthP 50000 gives a 100000 limit. When no unit has orders, nothing changes.
        /// </summary>
        public void CheckForStrayUnits(CompControlGroup inControlGroup)
            {
            Vector3 avgDestination = new Vector3(0f, 0f, 0f);
            int avgCount = 0;

            for (int i = 0; i < inControlGroup.units.Count; i++)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                if (tempIndex != -1 && compAI.game.ActiveObjects[tempIndex].moveOrders.Count > 0)
                    {
                    avgDestination += compAI.game.ActiveObjects[tempIndex].moveOrders[0].destination;
                    avgCount++;
                    }
                }

            if (avgCount > 0)
                {
                // Averages only over units that have orders; units without orders neither count
                // nor get cleared.
                avgDestination /= avgCount;
                }

            for (int i = 0; i < inControlGroup.units.Count; i++)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                if (tempIndex != -1 && compAI.game.ActiveObjects[tempIndex].moveOrders.Count > 0)
                    {
                    if (Vector3.Distance(compAI.game.ActiveObjects[tempIndex].moveOrders[0].destination, avgDestination) > (inControlGroup.lineLengthP * 2))
                        {
                        compAI.game.ActiveObjects[tempIndex].RemoveAllIgnoreIDs(compAI.game.ActiveObjects[tempIndex]);
                        compAI.game.ActiveObjects[tempIndex].moveOrders.Clear();
                        }
                    }
                }
            }

        /// <summary>
        /// Periodically checks whether the group should re-form into its arc, and calls
        /// GiveReformMoveOrder when one of three triggers fires. First trigger: the units near the
        /// enemy are rated worse than the whole group and stand well forward. Second: the group has
        /// closed up tightly. Third: the group is loose at mid range. It runs only when a nearest
        /// enemy exists and timeSinceReformed exceeds timeSinceReformedMax. It also sends far-off
        /// units back to the sourceRGroup group and refreshes averageDistFromLine and
        /// averageUnitRadius.
        /// </summary>
        public bool CheckForAlwaysReform(CompControlGroup inControlGroup)
            {
            bool used = false;
            string indexOfPlayer = compAI.owner;

            if (inControlGroup.nearestEnemyGroup != null && inControlGroup.timeSinceReformed > inControlGroup.timeSinceReformedMax)
                {
                // Sets the wait to 5, so the next run needs timeSinceReformed above 5.
                inControlGroup.timeSinceReformedMax = 5f;
                float minimumRadius = inControlGroup.minimumRadius;
                float lineLength = inControlGroup.lineLengthP;
                float distanceFromNearestEnemyGroup = Vector3.Distance(inControlGroup.groupPosition, inControlGroup.nearestEnemyGroup.enemyLocation.position);

                Vector3 dirToDestination = inControlGroup.groupPosition - inControlGroup.groupDestination;
                dirToDestination.Normalize();
                Vector3 dirToEnemy = inControlGroup.groupPosition - inControlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition;
                dirToEnemy.Normalize();

                float dotRatio = Vector3.Dot(dirToDestination, dirToEnemy);

                if (dotRatio <= 0) // ai is routing against an enemy group
                    {

                    }

                List<int> enemyIDs = new List<int>();
                for (int i = 0; i < inControlGroup.nearestEnemyGroup.enemyLocation.units.Count; i++)
                    {
                    enemyIDs.Add(inControlGroup.nearestEnemyGroup.enemyLocation.units[i].unit);
                    }

                float maxDist = 0f;
                float totalDist = 0f;
                // Ratio of the whole group against the enemy location; values above 1 favour the
                // enemy.
                float comparison = CompareStrength(inControlGroup.units, enemyIDs);
                float enemyComparison = CompareStrength(enemyIDs, inControlGroup.units);

                // The subset and recollection logic only runs beyond 100000 from the enemy
                // location.
                if (distanceFromNearestEnemyGroup > 100000)
                    {
                    List<int> aiUnitsNotInDanger = new List<int>();
                    List<int> aiUnitsInDanger = new List<int>();
                    Vector3 aiGroupPositionNotInDanger = new Vector3(0f, 0f, 0f);
                    for (int i = 0; i < inControlGroup.units.Count; i++)
                        {
                        int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                        if (tempIndex != -1)
                            {
                            float dist = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.groupPosition);
                            if (dist > maxDist)
                                {
                                maxDist = dist;
                                }
                            totalDist += dist;

                            // Units within 400000 of the enemy go into aiUnitsNotInDanger and add
                            // to that subset's centroid; every live unit goes into
                            // aiUnitsInDanger.
                            if (Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.nearestEnemyGroup.enemyLocation.position) < 400000)
                                {
                                aiUnitsNotInDanger.Add(inControlGroup.units[i]);
                                aiGroupPositionNotInDanger += compAI.game.ActiveObjects[tempIndex].position;
                                }
                            aiUnitsInDanger.Add(inControlGroup.units[i]);
                            }
                        }
                    if (inControlGroup.units.Count > 0)
                        {
                        totalDist /= inControlGroup.units.Count;
                        }
                    // With no units near the enemy, the subset centroid falls back to
                    // groupPosition. posDistToNID is then 0, which rules out the first reform
                    // trigger.
                    if (aiUnitsNotInDanger.Count > 0)
                        {
                        aiGroupPositionNotInDanger /= aiUnitsNotInDanger.Count;
                        }
                    else
                        {
                        aiGroupPositionNotInDanger = inControlGroup.groupPosition;
                        }
                    // An empty subset has no AI strength, so CompareStrength2 returns 1 for it.
                    float comparisonNID = CompareStrength(aiUnitsNotInDanger, enemyIDs);
                    float enemyComparisonNID = CompareStrength(enemyIDs, aiUnitsNotInDanger);
                    float posDistToNID = Vector3.Distance(aiGroupPositionNotInDanger, inControlGroup.groupPosition);

                    // A positive groupConfrontation, or compAI.noRetreat, scales both ratios by 1
                    // + 0.05 per point of confrontation, capped at 1.3. Example: confrontation 4
                    // gives 1.2, and 6 or more gives 1.3. With noRetreat and zero confrontation
                    // the factor is 1.
                    if (inControlGroup.groupConfrontation > 0 || compAI.noRetreat)
                        {
                        float confrontationThreshold = 1f + 0.05f * inControlGroup.groupConfrontation;
                        if (confrontationThreshold > 1.3f)
                            {
                            confrontationThreshold = 1.3f;
                            }
                        comparisonNID *= confrontationThreshold;
                        comparison *= confrontationThreshold;
                        }

                    float distenemyGroupToNID = Vector3.Distance(aiGroupPositionNotInDanger, inControlGroup.nearestEnemyGroup.enemyLocation.position);
                    float distenemyGroupToGP = Vector3.Distance(inControlGroup.groupPosition, inControlGroup.nearestEnemyGroup.enemyLocation.position);
                    // Reforms when four conditions hold: the near subset's centroid is over 50000
                    // from groupPosition, it is at least 50000 closer to the enemy, the subset is
                    // rated worse than the whole group, and the whole group's ratio is below 1.5.
                    if (posDistToNID > 50000 && distenemyGroupToNID < (distenemyGroupToGP - 50000) && comparisonNID > comparison && comparison < 1.5f)
                        {
                        // Resetting timeSinceReformed restarts the wait for the next run.
                        inControlGroup.timeSinceReformed = 0;
                        GiveReformMoveOrder(inControlGroup);
                        }

                    // Peform recollect operations...

                    bool areThreatened = false;
                    // areThreatened blocks recollection when the near subset is non-empty, its
                    // centroid is within 300000 of groupPosition and its ratio is below 1.2.
                    if (posDistToNID < 300000 && comparisonNID < 1.2 && aiUnitsNotInDanger.Count > 0)
                        {
                        areThreatened = true;
                        }

                    // Runs backward because units may be removed by index i.
                    for (int i = inControlGroup.units.Count - 1; i >= 0; i--)
                        {
                        int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                        // Recollection only applies to groups that have a sourceRGroup, hold more
                        // than one unit and have confrontation under 10.
                        if (tempIndex != -1 && inControlGroup.sourceRGroup != -1 && inControlGroup.units.Count > 1 && inControlGroup.groupConfrontation < 10)
                            {
                            float distToGroupPos = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.groupPosition);
                            // A unit must be beyond both 400000 and three times lineLengthP from
                            // groupPosition. Example: lineLengthP 200000 gives 600000, so the
                            // larger limit applies.
                            float maxRadius = inControlGroup.lineLengthP * 1.5f * 2f;
                            float maxRadiusP = maxRadius;

                            float maxRadiusM = inControlGroup.minimumRadius * 4;

                            if (distToGroupPos > 400000 && distToGroupPos > maxRadiusP)
                                {
                                //if groupAvgUnitRadius < lineLengthP - if unitRadius > maxRadiusP if Greater Return
                                //if groupAvgUnitRadious > maxRadiusP - if unitRadius > maxRadiusP - end offscreen return
                                //if groupAvgUnitRadious < maxRadiusP - ifUnitDistToLine > maxRadiusP - offcsreen return

                                if (areThreatened != true)
                                    {
                                    // Further filter: either the units' summed radii are shorter
                                    // than the line, or the unit is beyond 1.5 times that sum from
                                    // the group centre.
                                    if (inControlGroup.averageUnitRadius * inControlGroup.units.Count < inControlGroup.lineLengthP || distToGroupPos > (inControlGroup.averageUnitRadius * inControlGroup.units.Count * 1.5))
                                        {
                                        // The unit is added to every group whose groupID equals
                                        // sourceRGroup. It is then removed at index i from every
                                        // group whose groupID equals this group's.
                                        if (aiUnitsInDanger.Count > 0 && comparisonNID > 0.9)
                                            {
                                            for (int j = 0; j < compAI.thisPlayerData.controlGroups.Count; j++)
                                                {
                                                if (compAI.thisPlayerData.controlGroups[j].groupID == inControlGroup.sourceRGroup)
                                                    {
                                                    compAI.thisPlayerData.controlGroups[j].units.Add(inControlGroup.units[i]);
                                                    }
                                                }

                                            // here the recollect operations begins...
                                            for (int j = 0; j < compAI.thisPlayerData.controlGroups.Count; j++)
                                                {
                                                if (compAI.thisPlayerData.controlGroups[j].groupID == inControlGroup.groupID)
                                                    {
                                                    compAI.thisPlayerData.controlGroups[j].units.RemoveAt(i);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                // At confrontation 10 or more the ratio is held at 1 from here on.
                if (inControlGroup.groupConfrontation >= 10f && comparison > 1f)
                    {
                    comparison = 1f;
                    }

                // Among units within 1000000 of the enemy, indexOfClosestSoldier and
                // farthestDistance track the one farthest from groupPosition.
                List<int> aiUnitsNearEnemy = new List<int>();
                List<int> aiUnitsChecked = new List<int>();
                Vector3 aiGroupPositionNearEnemy = new Vector3(0f, 0f, 0f);

                int indexOfClosestSoldier = -1;
                float farthestDistance = 0;

                for (int i = 0; i < inControlGroup.units.Count; i++)
                    {
                    int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                    if (tempIndex != -1)
                        {
                        if (Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.nearestEnemyGroup.enemyLocation.position) < 1000000)
                            {
                            aiUnitsNearEnemy.Add(inControlGroup.units[i]);
                            aiGroupPositionNearEnemy += compAI.game.ActiveObjects[tempIndex].position;

                            float dist = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.groupPosition);
                            if (indexOfClosestSoldier == -1 || dist > farthestDistance)
                                {
                                indexOfClosestSoldier = tempIndex;
                                farthestDistance = dist;
                                }
                            }
                        aiUnitsChecked.Add(inControlGroup.units[i]);
                        }
                    }
                // With no unit near the enemy, the near centroid falls back to groupPosition.
                if (aiUnitsNearEnemy.Count > 0)
                    {
                    aiGroupPositionNearEnemy /= aiUnitsNearEnemy.Count;
                    }
                else
                    {
                    aiGroupPositionNearEnemy = inControlGroup.groupPosition;
                    }
                // Reforms when that farthest near unit is closer than 40% of the summed unit
                // radii. Example: averageUnitRadius 5000 and 10 units give 50000, so a farthest
                // distance under 20000 triggers.
                float unitSpread = inControlGroup.averageUnitRadius * inControlGroup.units.Count;
                if (farthestDistance > 0 && farthestDistance < (unitSpread * 0.4f) && indexOfClosestSoldier != -1)
                    {
                    inControlGroup.timeSinceReformed = 0f;
                    GiveReformMoveOrder(inControlGroup);
                    }

                // Builds the arc GiveReformMoveOrder would lay out around groupPosition, here only
                // to measure how far units stand from it.
                List<FormationVector> listOfArcVectorsP = ArcFormation(inControlGroup.groupPosition - inControlGroup.lineDirectionP * ((inControlGroup.lineLengthP * 0.6f) + 20000),
                                                                       inControlGroup.groupPosition + inControlGroup.lineDirectionP * ((inControlGroup.lineLengthP * 0.6f) + 20000),
                                                                       inControlGroup.units.Count,
                                                                       0);

                float lineLengthP = inControlGroup.lineLengthP;
                // Per-unit share of the line; above 40000 the line is cut to 40000 per unit.
                // Example: lineLengthP 300000 and 5 units give 60000, so the line becomes 200000.
                // The 10000 test below uses the uncapped share.
                float snapBackPerUnitP = inControlGroup.lineLengthP / inControlGroup.units.Count;
                if (snapBackPerUnitP > 40000)
                    {
                    lineLengthP = inControlGroup.units.Count * 40000;
                    }
                // A stretched enemy line (longer than four times its minimumRadius) with a share
                // above 10000 gets a straight arc. Otherwise the arc is wider, at 0.75 of the
                // length plus 40000 per side, and curved by the enemy's minimumRadius over its
                // lineLength.
                if (inControlGroup.nearestEnemyGroup.enemyLocation.lineLength > inControlGroup.nearestEnemyGroup.enemyLocation.minimumRadius * 4 && snapBackPerUnitP > 10000)
                    {
                    listOfArcVectorsP = ArcFormation(inControlGroup.groupPosition - inControlGroup.lineDirectionP * ((lineLengthP * 0.6f) + 20000),
                                                       inControlGroup.groupPosition + inControlGroup.lineDirectionP * ((lineLengthP * 0.6f) + 20000),
                                                       inControlGroup.units.Count,
                                                       0);
                    }
                else
                    {
                    float enemyGroupCurveStrength = inControlGroup.nearestEnemyGroup.enemyLocation.minimumRadius / inControlGroup.nearestEnemyGroup.enemyLocation.lineLength;
                    listOfArcVectorsP = ArcFormation(inControlGroup.groupPosition - inControlGroup.lineDirectionP * ((lineLengthP * 0.75f) + 40000),
                                                       inControlGroup.groupPosition + inControlGroup.lineDirectionP * ((lineLengthP * 0.75f) + 40000),
                                                       inControlGroup.units.Count,
                                                       enemyGroupCurveStrength);
                    }

                inControlGroup.averageDistFromLine = 0f;
                float averageDistFromLine = 0f;
                // averageDistFromLine becomes the mean distance from each live unit to its nearest
                // arc node; the units' modelRadius values are summed into averageUnitRadius and
                // divided by the same count.
                for (int i = 0; i < inControlGroup.units.Count; i++)
                    {
                    int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                    if (tempIndex != -1)
                        {
                        float minimumDistance = -1f;
                        for (int k = 0; k < listOfArcVectorsP.Count; k++)
                            {
                            float d = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, listOfArcVectorsP[k].position);
                            if (minimumDistance < 0f || d < minimumDistance)
                                {
                                minimumDistance = d;
                                }
                            }
                        if (minimumDistance != -1f)
                            {
                            inControlGroup.averageDistFromLine += minimumDistance;
                            averageDistFromLine += 1f;
                            inControlGroup.averageUnitRadius += compAI.game.ActiveObjects[tempIndex].modelRadius;
                            }
                        }
                    }

                if (averageDistFromLine > 0f)
                    {
                    inControlGroup.averageDistFromLine /= averageDistFromLine;
                    inControlGroup.averageUnitRadius /= averageDistFromLine;
                    }

                // Mid-range rule, 100000 to 700000 from the enemy: the group is re-formed when its
                // groupDensity is under 0.75, its ratio is between 0.5 and 1.5, and its units
                // average more than two unit radii off the arc.
                if (distanceFromNearestEnemyGroup > 100000 && distanceFromNearestEnemyGroup < 700000)
                    {
                    float maxScatteredDensity = 0.75f;
                    float maxScatteredConfrontation = 1.5f;
                    float minScatteredConfrontation = 0.5f;

                    if (inControlGroup.groupDensity < maxScatteredDensity && comparison < maxScatteredConfrontation && comparison > minScatteredConfrontation && inControlGroup.averageDistFromLine > inControlGroup.averageUnitRadius * 2)
                        {
                        inControlGroup.timeSinceReformed = 0f;
                        GiveReformMoveOrder(inControlGroup);
                        }
                    }

                float _groupDensity = inControlGroup.groupDensity;
                float _groupRadius = inControlGroup.groupRadius; // don't take radius into account since groups can be spread out to counter aoe weapons and or another groups attacks
                float _averageRadius = inControlGroup.averageRadius;
                float _minimumRadius = inControlGroup.minimumRadius;
                float _lineLength = inControlGroup.lineLengthP;
                float _averageDistFromLine = inControlGroup.averageDistFromLine;
                }

            return used;
            }

        /// <summary>
        /// Lays an arc across groupPosition along lineDirectionP and gives each unit one formation
        /// order to a node of it, replacing all the unit's orders. Units are ranked by X after
        /// their offsets are rotated to the arc's heading, then take nodes at even spacing along
        /// the arc. Orders become attack-moves only when an enemy exists within 500000 and the
        /// group is rated at least 0.5.
        /// </summary>
        public void GiveReformMoveOrder(CompControlGroup inControlGroup)
            {
            List<FormationVector> listOfArcVectorsP = ArcFormation(inControlGroup.groupPosition - inControlGroup.lineDirectionP * ((inControlGroup.lineLengthP * 0.6f) + 20000),
                                                                   inControlGroup.groupPosition + inControlGroup.lineDirectionP * ((inControlGroup.lineLengthP * 0.6f) + 20000),
                                                                   inControlGroup.units.Count,
                                                                   0);

            // pLength and comparision keep 0 and 1 when there is no nearest enemy, which makes
            // isAttackMove false below.
            float pLength = 0f;
            float comparision = 1f;

            if (inControlGroup.nearestEnemyGroup != null)
                {
                float lineLengthP = inControlGroup.lineLengthP;
                // Same line cap and straight-or-curved arc choice as in CheckForAlwaysReform.
                float snapBackPerUnitP = inControlGroup.lineLengthP / inControlGroup.units.Count;
                if (snapBackPerUnitP > 40000)
                    {
                    lineLengthP = inControlGroup.units.Count * 40000;
                    }
                if (inControlGroup.nearestEnemyGroup.enemyLocation.lineLength > inControlGroup.nearestEnemyGroup.enemyLocation.minimumRadius * 4 && snapBackPerUnitP > 10000)
                    {
                    listOfArcVectorsP = ArcFormation(inControlGroup.groupPosition - inControlGroup.lineDirectionP * ((lineLengthP * 0.6f) + 20000),
                                                       inControlGroup.groupPosition + inControlGroup.lineDirectionP * ((lineLengthP * 0.6f) + 20000),
                                                       inControlGroup.units.Count,
                                                       0);
                    }
                else
                    {
                    float enemyGroupCurveStrength = inControlGroup.nearestEnemyGroup.enemyLocation.minimumRadius / inControlGroup.nearestEnemyGroup.enemyLocation.lineLength;
                    listOfArcVectorsP = ArcFormation(inControlGroup.groupPosition - inControlGroup.lineDirectionP * ((lineLengthP * 0.75f) + 40000),
                                                       inControlGroup.groupPosition + inControlGroup.lineDirectionP * ((lineLengthP * 0.75f) + 40000),
                                                       inControlGroup.units.Count,
                                                       enemyGroupCurveStrength);
                    }

                // Distance from group to enemy location, used for the attack-move choice and the
                // per-unit range checks.
                pLength = Vector3.Distance(inControlGroup.nearestEnemyGroup.enemyLocation.position, inControlGroup.groupPosition);
                List<int> tempEnemyIDs = new List<int>();
                for (int i = 0; i < inControlGroup.nearestEnemyGroup.enemyLocation.units.Count; i++)
                    {
                    tempEnemyIDs.Add(inControlGroup.nearestEnemyGroup.enemyLocation.units[i].unit);
                    }
                // Sub-groups are rated with their parent's units.
                if (inControlGroup.isSubGroup == false)
                    {
                    comparision = CompareStrength(inControlGroup.units, tempEnemyIDs);
                    }
                else
                    {
                    comparision = CompareStrength(inControlGroup.parentGroup.units, tempEnemyIDs);
                    }

                if (inControlGroup.groupConfrontation < 0)
                    {
                    int activeSystem = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                    if (activeSystem != -1)
                        {
                        if (compAI.game.level1.solarSystems[activeSystem].isSolarSystem)
                            {

                            }
                        }
                    }
                if (inControlGroup.groupConfrontation > 0)
                    {
                    float confrontationThreshold = 1f + 0.1f * inControlGroup.groupConfrontation;
                    if (confrontationThreshold > 1.5f)
                        {
                        confrontationThreshold = 1.5f;
                        }
                    }

                // At confrontation 10 or more the ratio is held at 1 before it is recorded as
                // tempComparison.
                if (inControlGroup.groupConfrontation >= 10f && comparision > 1f)
                    {
                    comparision = 1f;
                    }

                inControlGroup.nearestEnemyGroup.enemyLocation.tempComparison = comparision;
                }

            bool isAttackMove = true;
            // Attack-move needs pLength of 500000 or less, a ratio of 0.5 or more and a nearest
            // enemy.
            if (!(pLength > 500000 || comparision < 0.5) && inControlGroup.nearestEnemyGroup != null)
                {
                isAttackMove = true;
                }
            else
                {
                isAttackMove = false;
                }

            int lengthOfFormation = listOfArcVectorsP.Count;
            // Heading of the arc from first to last node, falling back to the X axis when there
            // are no nodes or both ends coincide.
            Vector3 distanceVectorP = new Vector3(1f, 0f, 0f);
            if (listOfArcVectorsP.Count > 0)
                {
                distanceVectorP = listOfArcVectorsP.Last().position - listOfArcVectorsP[0].position;
                }
            if (distanceVectorP.Length() == 0f)
                {
                distanceVectorP = new Vector3(1f, 0f, 0f);
                }
            Vector3 normDistanceVectorP = distanceVectorP;
            normDistanceVectorP.Normalize();

            // Centroid of the arc nodes, where the units' current shape is re-anchored.
            Vector3 formationPosition = new Vector3(0f, 0f, 0f);
            for (int i = 0; i < listOfArcVectorsP.Count; i++)
                {
                formationPosition += listOfArcVectorsP[i].position;
                }
            formationPosition /= listOfArcVectorsP.Count;

            // Centre of the units' current positions, subtracted below so the shape can be rotated
            // about it.
            Vector3 avgUnitPos = new Vector3(0f, 0f, 0f);
            for (int j = 0; j < inControlGroup.units.Count; j++)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[j]);
                if (tempIndex != -1)
                    {
                    avgUnitPos += compAI.game.ActiveObjects[tempIndex].position;
                    }
                }
            avgUnitPos /= inControlGroup.units.Count;

            // Pairs each live unit's ID with its current position.
            List<FormationMember> listOfIDs = new List<FormationMember>();
            for (int j = 0; j < inControlGroup.units.Count; j++)
                {
                FormationMember newMember = new FormationMember();
                int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[j]);
                if (tempIndex != -1)
                    {
                    newMember.position = compAI.game.ActiveObjects[tempIndex].position;
                    newMember.id = inControlGroup.units[j];
                    listOfIDs.Add(newMember);
                    }
                }

            // When any arc node is flagged isBreak, each unit's last order is removed first.
            bool normalMove = false;
            for (int k = 0; k < listOfArcVectorsP.Count; k++)
                {
                if (listOfArcVectorsP[k].isBreak)
                    {
                    normalMove = true;
                    }
                }
            if (normalMove)
                {
                for (int k = 0; k < listOfIDs.Count; k++)
                    {
                    if (compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(listOfIDs[k].id)].moveOrders.Count > 0)
                        {
                        compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(listOfIDs[k].id)].moveOrders.RemoveAt(compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(listOfIDs[k].id)].moveOrders.Count - 1);
                        }
                    }
                }

            // Yaw angle taken from the arc heading. Each unit's offset from the centre is rotated
            // by it about the Y axis and placed around the arc centroid.
            float angle = -(float)Math.Atan2(normDistanceVectorP.Z, -normDistanceVectorP.X);
            //rotate the formation to face the target
            Matrix rotation = new Matrix();
            rotation = Matrix.CreateFromAxisAngle(new Vector3(0f, 1f, 0f), angle);

            List<FormationMember> listOfIDs2 = new List<FormationMember>();
            for (int j = 0; j < listOfIDs.Count; j++)
                {
                FormationMember newMember = new FormationMember();
                newMember.id = listOfIDs[j].id;
                newMember.position = listOfIDs[j].position - avgUnitPos;
                newMember.position = Vector3.Transform(newMember.position, rotation) + formationPosition;
                listOfIDs2.Add(newMember);
                }

            Vector3 xx = Vector3.Transform(listOfArcVectorsP[0].position, rotation);
            Vector3 yy = Vector3.Transform(listOfArcVectorsP.Last().position, rotation);

            //give orders based on the formation
            List<int> finalListOfIDs = new List<int>();
            // Selection by largest rotated X: each pass takes the remaining unit with the greatest
            // X, so finalListOfIDs runs from highest to lowest X and the position j picks the arc
            // slot.
            while (listOfIDs2.Count > 0)
                {
                int atIndex = -1;
                float maxX = -1f;
                int removeIndex = -1;
                for (int j = 0; j < listOfIDs2.Count; j++)
                    {
                    if (atIndex == -1)
                        {
                        atIndex = listOfIDs2[j].id;
                        maxX = listOfIDs2[j].position.X;
                        removeIndex = j;
                        }
                    else
                        {
                        if (listOfIDs2[j].position.X > maxX)
                            {
                            atIndex = listOfIDs2[j].id;
                            maxX = listOfIDs2[j].position.X;
                            removeIndex = j;
                            }
                        }
                    }
                if (atIndex != -1)
                    {
                    finalListOfIDs.Add(atIndex);
                    listOfIDs2.RemoveAt(removeIndex);
                    }
                }

            //create normal waypoints
            float totalFormationDistance = 0f;
            // Total arc length, skipping any segment whose start node is a break.
            for (int k = 0; k < listOfArcVectorsP.Count; k++)
                {
                if (k > 0 && listOfArcVectorsP[k - 1].isBreak == false)
                    {
                    totalFormationDistance += (listOfArcVectorsP[k].position - listOfArcVectorsP[k - 1].position).Length();
                    }
                }
            // Even spacing per unit; unit j aims for the first node whose cumulative distance
            // passes (j + 0.5) times the spacing. Example: nodes at 0, 100, 200 and 300 with 4
            // units give 75, so targets 37.5, 112.5, 187.5 and 262.5 select the nodes at 100, 200,
            // 200 and 300.
            float trueNormalWayPointDistance = totalFormationDistance / inControlGroup.units.Count;

            for (int j = 0; j < finalListOfIDs.Count; j++)
                {
                int indexOfObject = compAI.game.FindObjectWithIndex(finalListOfIDs[j]);
                if (indexOfObject != -1)
                    {
                    float normalWayPointDistance = trueNormalWayPointDistance * (j + 0.5f);
                    float distanceTraveled = 0f;

                    for (int k = 0; k < listOfArcVectorsP.Count; k++)
                        {
                        if (k > 0 && listOfArcVectorsP[k - 1].isBreak == false)
                            {
                            distanceTraveled += (listOfArcVectorsP[k].position - listOfArcVectorsP[k - 1].position).Length();
                            }
                        float d = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, listOfArcVectorsP[k].position);
                        // A lone unit qualifies at every node. A unit within 10000 of a qualifying
                        // node gets no order there, and the scan moves on to the next qualifying
                        // node; setting k to Count ends the scan once an order is issued.
                        if (distanceTraveled > normalWayPointDistance || finalListOfIDs.Count == 1)
                            {
                            if (d > 10000)
                                {
                                MoveOrder tempMoveOrder = new MoveOrder();
                                tempMoveOrder.destination = listOfArcVectorsP[k].position;
                                tempMoveOrder.isFormationOrder = true;
                                if (isAttackMove)
                                    {
                                    tempMoveOrder.isAttackMove = true;
                                    }

                                // realDestination maps the arc node from groupDestination's frame
                                // onto groupPosition's.
                                Vector3 realDestination = tempMoveOrder.destination - inControlGroup.groupDestination + inControlGroup.groupPosition;
                                float distanceToNewDest = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, realDestination);

                                if (inControlGroup.nearestEnemyGroup != null)
                                    {
                                    // Light fighter types close to the enemy (pLength under half
                                    // their maxRange) and already within 20000 of the node keep
                                    // the same offset but apply it around the enemy location
                                    // instead.
                                    if ((compAI.game.ActiveObjects[indexOfObject].typeOfObject == "fighterGroup" || compAI.game.ActiveObjects[indexOfObject].typeOfObject == "UFighterGroup" || compAI.game.ActiveObjects[indexOfObject].typeOfObject == "advancedFighterGroup1") &&
                                        pLength < compAI.game.ActiveObjects[indexOfObject].maxRange * 0.5f && d < 20000)
                                        {
                                        tempMoveOrder.destination -= inControlGroup.groupDestination;
                                        tempMoveOrder.destination += inControlGroup.nearestEnemyGroup.enemyLocation.position;
                                        }
                                    else if (isAttackMove)
                                        {
                                        // A unit on an attack-move is instead sent as a plain move
                                        // halfway between groupDestination and its mapped slot
                                        // when five conditions hold. It must be under fire with
                                        // the enemy within 75% of its maxRange, its mapped slot
                                        // must be more than 20000 away and also within that range
                                        // of the enemy, and the ratio must be above 0.5.
                                        if (pLength < compAI.game.ActiveObjects[indexOfObject].maxRange * 0.75f && compAI.game.ActiveObjects[indexOfObject].attackedTimer > 0 && distanceToNewDest > 20000 && Vector3.Distance(realDestination, inControlGroup.nearestEnemyGroup.enemyLocation.position) < compAI.game.ActiveObjects[indexOfObject].maxRange * 0.75f && comparision > 0.5)
                                            {
                                            tempMoveOrder.destination = (inControlGroup.groupDestination + realDestination) / 2;
                                            tempMoveOrder.isAttackMove = false;
                                            }
                                        }
                                    }
                                // In a scattered group (units averaging over two radii off the
                                // arc), some units have their destination shifted by groupPosition
                                // minus groupDestination. A unit qualifies when it is far from
                                // both the enemy (over 500000) and its destination (over 400000),
                                // nearer the group centre than the enemy, the group is nearer the
                                // enemy than the unit, and its destination lies over 1.25 times
                                // farther from the enemy than the unit.
                                if (inControlGroup.nearestEnemyGroup != null && inControlGroup.averageDistFromLine > inControlGroup.averageUnitRadius * 2f)
                                    {
                                    float unitDistanceToEnemy = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, inControlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition);
                                    float unitDistanceToDest = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, tempMoveOrder.destination);

                                    if (unitDistanceToEnemy > 500000 && unitDistanceToDest > 400000)
                                        {
                                        float distUnitToGC = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, inControlGroup.groupPosition);
                                        float distGroupToEnemy = Vector3.Distance(inControlGroup.groupPosition, inControlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition);
                                        float distDestToEnemy = Vector3.Distance(tempMoveOrder.destination, inControlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition);
                                        if (distUnitToGC < unitDistanceToEnemy && distGroupToEnemy < unitDistanceToEnemy && distDestToEnemy > unitDistanceToEnemy * 1.25f)
                                            {
                                            tempMoveOrder.destination -= inControlGroup.groupDestination;
                                            tempMoveOrder.destination += inControlGroup.groupPosition;
                                            }
                                        }
                                    }

                                // The order ignores every other unit of the formation.
                                for (int k2 = 0; k2 < finalListOfIDs.Count; k2++)
                                    {
                                    if (j != k2)
                                        {
                                        tempMoveOrder.ignoreIDs.Add(finalListOfIDs[k2]);
                                        }
                                    }
                                compAI.game.ActiveObjects[indexOfObject].moveOrders.Clear();
                                compAI.game.ActiveObjects[indexOfObject].moveOrders.Add(tempMoveOrder);
                                k = listOfArcVectorsP.Count;
                                }
                            }
                        }
                    }
                }
            }

        /// <summary>
        /// Runs the same analysis as CheckForAlwaysReform, but rewrites groupDestination instead of
        /// giving orders. The destination becomes the near subset's centroid when that subset is
        /// well forward and rated worse. It becomes groupPosition, holding in place, when the group
        /// has closed up or is loose at mid range. There is no timer, and it also performs the same
        /// recollection into the sourceRGroup group.
        /// </summary>
        public bool CheckForRegroup(CompControlGroup inControlGroup)
            {
            bool used = false;
            string indexOfPlayer = compAI.owner;

            if (inControlGroup.nearestEnemyGroup != null)
                {
                // Runs for groups under confrontation 10, or for any group whose groupDefense is
                // 0.
                if (inControlGroup.groupConfrontation < 10f || inControlGroup.groupDefense == 0)
                    {
                    float minimumRadius = inControlGroup.minimumRadius;
                    float lineLength = inControlGroup.lineLengthP;
                    float distanceFromNearestEnemyGroup = Vector3.Distance(inControlGroup.groupPosition, inControlGroup.nearestEnemyGroup.enemyLocation.position);

                    Vector3 dirToDestination = inControlGroup.groupPosition - inControlGroup.groupDestination;
                    dirToDestination.Normalize();
                    Vector3 dirToEnemy = inControlGroup.groupPosition - inControlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition;
                    dirToEnemy.Normalize();

                    float dotRatio = Vector3.Dot(dirToDestination, dirToEnemy);

                    if (dotRatio <= 0) // ai is routing against an enemy group
                        {

                        }

                    List<int> enemyIDs = new List<int>();
                    for (int i = 0; i < inControlGroup.nearestEnemyGroup.enemyLocation.units.Count; i++)
                        {
                        enemyIDs.Add(inControlGroup.nearestEnemyGroup.enemyLocation.units[i].unit);
                        }

                    float maxDist = 0f;
                    float totalDist = 0f;
                    // Whole-group ratio; above 1 favours the enemy.
                    float comparison = CompareStrength(inControlGroup.units, enemyIDs);
                    float enemyComparison = CompareStrength(enemyIDs, inControlGroup.units);

                    // Subset and recollection steps only beyond 100000 from the enemy location.
                    if (distanceFromNearestEnemyGroup > 100000)
                        {
                        List<int> aiUnitsNotInDanger = new List<int>();
                        List<int> aiUnitsInDanger = new List<int>();
                        Vector3 aiGroupPositionNotInDanger = new Vector3(0f, 0f, 0f);
                        for (int i = 0; i < inControlGroup.units.Count; i++)
                            {
                            int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                            if (tempIndex != -1)
                                {
                                float dist = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.groupPosition);
                                if (dist > maxDist)
                                    {
                                    maxDist = dist;
                                    }
                                totalDist += dist;

                                // Units within 400000 of the enemy form aiUnitsNotInDanger; every
                                // live unit goes into aiUnitsInDanger.
                                if (Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.nearestEnemyGroup.enemyLocation.position) < 400000)
                                    {
                                    aiUnitsNotInDanger.Add(inControlGroup.units[i]);
                                    aiGroupPositionNotInDanger += compAI.game.ActiveObjects[tempIndex].position;
                                    }
                                aiUnitsInDanger.Add(inControlGroup.units[i]);
                                }
                            }
                        if (inControlGroup.units.Count > 0)
                            {
                            totalDist /= inControlGroup.units.Count;
                            }
                        if (aiUnitsNotInDanger.Count > 0)
                            {
                            aiGroupPositionNotInDanger /= aiUnitsNotInDanger.Count;
                            }
                        else
                            {
                            aiGroupPositionNotInDanger = inControlGroup.groupPosition;
                            }
                        float comparisonNID = CompareStrength(aiUnitsNotInDanger, enemyIDs);
                        float enemyComparisonNID = CompareStrength(enemyIDs, aiUnitsNotInDanger);
                        float posDistToNID = Vector3.Distance(aiGroupPositionNotInDanger, inControlGroup.groupPosition);

                        // Unlike CheckForAlwaysReform, noRetreat does not enable this scaling;
                        // only a positive confrontation does, at 1 + 0.05 per point capped at 1.3.
                        if (inControlGroup.groupConfrontation > 0)
                            {
                            float confrontationThreshold = 1f + 0.05f * inControlGroup.groupConfrontation;
                            if (confrontationThreshold > 1.3f)
                                {
                                confrontationThreshold = 1.3f;
                                }
                            comparisonNID *= confrontationThreshold;
                            comparison *= confrontationThreshold;
                            }

                        float distenemyGroupToNID = Vector3.Distance(aiGroupPositionNotInDanger, inControlGroup.nearestEnemyGroup.enemyLocation.position);
                        float distenemyGroupToGP = Vector3.Distance(inControlGroup.groupPosition, inControlGroup.nearestEnemyGroup.enemyLocation.position);
                        // Moves the destination onto the near subset's centroid under the same
                        // four conditions that trigger a reform elsewhere.
                        if (posDistToNID > 50000 && distenemyGroupToNID < (distenemyGroupToGP - 50000) && comparisonNID > comparison && comparison < 1.5f)
                            {
                            inControlGroup.groupDestination = aiGroupPositionNotInDanger;
                            }

                        // Peform recollect operations...

                        bool areThreatened = false;
                        // Same areThreatened rule: a non-empty near subset within 300000 and rated
                        // below 1.2 blocks recollection.
                        if (posDistToNID < 300000 && comparisonNID < 1.2 && aiUnitsNotInDanger.Count > 0)
                            {
                            areThreatened = true;
                            }

                        // Backward loop because units may be removed by index; the rules match
                        // CheckForAlwaysReform's recollection, including the 400000 and
                        // three-line-length limits.
                        for (int i = inControlGroup.units.Count - 1; i >= 0; i--)
                            {
                            int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                            if (tempIndex != -1 && inControlGroup.sourceRGroup != -1 && inControlGroup.units.Count > 1 && inControlGroup.groupConfrontation < 10)
                                {
                                float distToGroupPos = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.groupPosition);
                                float maxRadius = inControlGroup.lineLengthP * 1.5f * 2f;
                                float maxRadiusP = maxRadius;

                                float maxRadiusM = inControlGroup.minimumRadius * 4;

                                if (distToGroupPos > 400000 && distToGroupPos > maxRadiusP)
                                    {
                                    //if groupAvgUnitRadius < lineLengthP - if unitRadius > maxRadiusP if Greater Return
                                    //if groupAvgUnitRadious > maxRadiusP - if unitRadius > maxRadiusP - end offscreen return
                                    //if groupAvgUnitRadious < maxRadiusP - ifUnitDistToLine > maxRadiusP - offcsreen return

                                    if (areThreatened != true)
                                        {
                                        if (inControlGroup.averageUnitRadius * inControlGroup.units.Count < inControlGroup.lineLengthP || distToGroupPos > (inControlGroup.averageUnitRadius * inControlGroup.units.Count * 1.5))
                                            {
                                            if (aiUnitsInDanger.Count > 0 && comparisonNID > 0.9)
                                                {
                                                for (int j = 0; j < compAI.thisPlayerData.controlGroups.Count; j++)
                                                    {
                                                    if (compAI.thisPlayerData.controlGroups[j].groupID == inControlGroup.sourceRGroup)
                                                        {
                                                        compAI.thisPlayerData.controlGroups[j].units.Add(inControlGroup.units[i]);
                                                        }
                                                    }
                                                for (int j = 0; j < compAI.thisPlayerData.controlGroups.Count; j++)
                                                    {
                                                    if (compAI.thisPlayerData.controlGroups[j].groupID == inControlGroup.groupID)
                                                        {
                                                        compAI.thisPlayerData.controlGroups[j].units.RemoveAt(i);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    // At confrontation 10 or more the ratio is held at 1 before the close-up
                    // check.
                    if (inControlGroup.groupConfrontation >= 10f && comparison > 1f)
                        {
                        comparison = 1f;
                        }

                    // Only a group rated between 0.5 and 1.5 checks for closing up. If its
                    // farthest unit within 1000000 of the enemy is nearer groupPosition than 40%
                    // of lineLengthP, the destination becomes the current position. Example:
                    // lineLengthP 100000 gives a 40000 limit.
                    if (comparison < 1.5 && comparison > 0.5)
                        {
                        List<int> aiUnitsInDanger = new List<int>();
                        List<int> aiUnitsNotInDanger = new List<int>();
                        Vector3 aiGroupPositionInDanger = new Vector3(0f, 0f, 0f);

                        int indexOfClosestSoldier = -1;
                        float farthestDistance = 0;

                        for (int i = 0; i < inControlGroup.units.Count; i++)
                            {
                            int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                            if (tempIndex != -1)
                                {
                                if (Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.nearestEnemyGroup.enemyLocation.position) < 1000000)
                                    {
                                    aiUnitsInDanger.Add(inControlGroup.units[i]);
                                    aiGroupPositionInDanger += compAI.game.ActiveObjects[tempIndex].position;

                                    float dist = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, inControlGroup.groupPosition);
                                    if (indexOfClosestSoldier == -1 || dist > farthestDistance)
                                        {
                                        indexOfClosestSoldier = tempIndex;
                                        farthestDistance = dist;
                                        }
                                    }
                                aiUnitsNotInDanger.Add(inControlGroup.units[i]);
                                }
                            }
                        if (aiUnitsInDanger.Count > 0)
                            {
                            aiGroupPositionInDanger /= aiUnitsInDanger.Count;
                            }
                        else
                            {
                            aiGroupPositionInDanger = inControlGroup.groupPosition;
                            }
                        if (farthestDistance > 0 && farthestDistance < (inControlGroup.lineLengthP * 0.4f) && indexOfClosestSoldier != -1)
                            {
                            inControlGroup.groupDestination = inControlGroup.groupPosition;
                            }
                        }

                    // Arc and distance measurement as in CheckForAlwaysReform, so
                    // averageDistFromLine and averageUnitRadius are refreshed here too.
                    List<FormationVector> listOfArcVectorsP = ArcFormation(inControlGroup.groupPosition - inControlGroup.lineDirectionP * ((inControlGroup.lineLengthP * 0.6f) + 20000),
                                                                           inControlGroup.groupPosition + inControlGroup.lineDirectionP * ((inControlGroup.lineLengthP * 0.6f) + 20000),
                                                                           inControlGroup.units.Count,
                                                                           0);

                    float lineLengthP = inControlGroup.lineLengthP;
                    float snapBackPerUnitP = inControlGroup.lineLengthP / inControlGroup.units.Count;
                    if (snapBackPerUnitP > 40000)
                        {
                        lineLengthP = inControlGroup.units.Count * 40000;
                        }
                    if (inControlGroup.nearestEnemyGroup.enemyLocation.lineLength > inControlGroup.nearestEnemyGroup.enemyLocation.minimumRadius * 4 && snapBackPerUnitP > 10000)
                        {
                        listOfArcVectorsP = ArcFormation(inControlGroup.groupPosition - inControlGroup.lineDirectionP * ((lineLengthP * 0.6f) + 20000),
                                                           inControlGroup.groupPosition + inControlGroup.lineDirectionP * ((lineLengthP * 0.6f) + 20000),
                                                           inControlGroup.units.Count,
                                                           0);
                        }
                    else
                        {
                        float enemyGroupCurveStrength = inControlGroup.nearestEnemyGroup.enemyLocation.minimumRadius / inControlGroup.nearestEnemyGroup.enemyLocation.lineLength;
                        listOfArcVectorsP = ArcFormation(inControlGroup.groupPosition - inControlGroup.lineDirectionP * ((lineLengthP * 0.75f) + 40000),
                                                           inControlGroup.groupPosition + inControlGroup.lineDirectionP * ((lineLengthP * 0.75f) + 40000),
                                                           inControlGroup.units.Count,
                                                           enemyGroupCurveStrength);
                        }

                    inControlGroup.averageDistFromLine = 0f;
                    float averageDistFromLine = 0f;
                    for (int i = 0; i < inControlGroup.units.Count; i++)
                        {
                        int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                        if (tempIndex != -1)
                            {
                            float minimumDistance = -1f;
                            for (int k = 0; k < listOfArcVectorsP.Count; k++)
                                {
                                float d = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, listOfArcVectorsP[k].position);
                                if (minimumDistance < 0f || d < minimumDistance)
                                    {
                                    minimumDistance = d;
                                    }
                                }
                            if (minimumDistance != -1f)
                                {
                                inControlGroup.averageDistFromLine += minimumDistance;
                                averageDistFromLine += 1f;
                                inControlGroup.averageUnitRadius += compAI.game.ActiveObjects[tempIndex].modelRadius;
                                }
                            }
                        }

                    if (averageDistFromLine > 0f)
                        {
                        inControlGroup.averageDistFromLine /= averageDistFromLine;
                        inControlGroup.averageUnitRadius /= averageDistFromLine;
                        }

                    // The hold window here is 100000 to 500000, narrower than the 700000 used when
                    // reforming; density and ratio limits are the same.
                    if (distanceFromNearestEnemyGroup > 100000 && distanceFromNearestEnemyGroup < 500000)
                        {
                        if (inControlGroup.groupDensity < 0.75f && comparison < 1.5 && comparison > 0.5 && inControlGroup.averageDistFromLine > inControlGroup.averageUnitRadius * 2)
                            {
                            inControlGroup.groupDestination = inControlGroup.groupPosition;
                            }
                        }

                    float _groupDensity = inControlGroup.groupDensity;
                    float _groupRadius = inControlGroup.groupRadius; // don't take radius into account since groups can be spread out to counter aoe weapons and or another groups attacks
                    float _averageRadius = inControlGroup.averageRadius;
                    float _minimumRadius = inControlGroup.minimumRadius;
                    float _lineLength = inControlGroup.lineLengthP;
                    float _averageDistFromLine = inControlGroup.averageDistFromLine;
                    }
                }

            return used;
            }

        /// <summary>
        /// Moves a group toward groupDestination with plain, non-attack moves and hands its units
        /// over to the group named by targetRGroup. When hasDestination is set, first orders more
        /// than 200000 from the destination are cleared. Units without an order get one, and first
        /// orders more than 50000 off are retargeted. An empty target group is then seeded with the
        /// unit nearest its destination. Finally, units within 400000 or three line lengths of the
        /// target group's position join it.
        /// </summary>
        public void ApplyRCGMoveOrders(CompControlGroup inControlGroup)
            {
            for (int j = 0; j < inControlGroup.units.Count; j++)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[j]);
                if (tempIndex != -1)
                    {
                    if (compAI.game.ActiveObjects[tempIndex].moveOrders.Count > 0)
                        {
                        // The clearing step only runs when hasDestination is set; the retargeting
                        // loop below runs either way.
                        if (inControlGroup.hasDestination && Vector3.Distance(inControlGroup.groupDestination, compAI.game.ActiveObjects[tempIndex].moveOrders[0].destination) > 200000)
                            {
                            compAI.game.ActiveObjects[tempIndex].moveOrders.Clear();
                            }
                        }
                    }
                }

            for (int j = 0; j < inControlGroup.units.Count; j++)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[j]);
                if (tempIndex != -1)
                    {
                    Vector3 groupMoveDestination = inControlGroup.groupDestination;

                    if (compAI.game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                        {
                        MoveOrder tempMoveOrder = new MoveOrder();
                        tempMoveOrder.destination = groupMoveDestination;
                        tempMoveOrder.hasTarget = false;
                        tempMoveOrder.isPlayerOrder = true;
                        tempMoveOrder.isAttackMove = false;
                        compAI.game.ActiveObjects[tempIndex].moveOrders.Add(tempMoveOrder);
                        }
                    else
                        {
                        // Orders within 50000 of the destination are left as they are.
                        if (Vector3.Distance(compAI.game.ActiveObjects[tempIndex].moveOrders[0].destination, groupMoveDestination) > 50000)
                            {
                            compAI.game.ActiveObjects[tempIndex].moveOrders[0].destination = groupMoveDestination;
                            compAI.game.ActiveObjects[tempIndex].moveOrders[0].hasTarget = false;
                            compAI.game.ActiveObjects[tempIndex].moveOrders[0].isPlayerOrder = true;
                            compAI.game.ActiveObjects[tempIndex].moveOrders[0].isAttackMove = false;
                            }
                        }
                    }
                }

            for (int i = 0; i < compAI.thisPlayerData.controlGroups.Count; i++)
                {
                // Seeding only happens while the target group has no units at all.
                if (compAI.thisPlayerData.controlGroups[i].groupID == inControlGroup.targetRGroup && compAI.thisPlayerData.controlGroups[i].units.Count == 0)
                    {
                    int indexOfClosestSoldier = -1;
                    float distOfClosestSoldier = 0;

                    // Backward scan with strict <, so among equal distances the unit with the
                    // highest index is chosen.
                    for (int j = inControlGroup.units.Count - 1; j >= 0; j--)
                        {
                        int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[j]);
                        if (tempIndex != -1)
                            {
                            float dist = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, compAI.thisPlayerData.controlGroups[i].groupDestination);
                            if (dist < distOfClosestSoldier || indexOfClosestSoldier == -1)
                                {
                                indexOfClosestSoldier = j;
                                distOfClosestSoldier = dist;
                                }
                            }
                        }
                    if (indexOfClosestSoldier != -1)
                        {
                        compAI.thisPlayerData.controlGroups[i].units.Add(inControlGroup.units[indexOfClosestSoldier]);
                        inControlGroup.units.RemoveAt(indexOfClosestSoldier);
                        }
                    }
                }

            // Backward loop because units are removed by index j as they join; a targetRGroup of
            // -1 skips all transfers.
            for (int j = inControlGroup.units.Count - 1; j >= 0; j--)
                {
                int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[j]);
                if (tempIndex != -1 && inControlGroup.targetRGroup != -1)
                    {
                    for (int i = 0; i < compAI.thisPlayerData.controlGroups.Count; i++)
                        {
                        if (compAI.thisPlayerData.controlGroups[i].groupID == inControlGroup.targetRGroup)
                            {
                            float distToGroupPos = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, compAI.thisPlayerData.controlGroups[i].groupPosition);
                            float maxRadius = compAI.thisPlayerData.controlGroups[i].lineLengthP * 1.5f * 2f;
                            float maxRadiusP = maxRadius;

                            float maxRadiusM = compAI.thisPlayerData.controlGroups[i].minimumRadius * 4;

                            // Joining distance is the larger of 400000 and maxRadiusP. Example: a
                            // target lineLengthP of 200000 gives 600000.
                            if (distToGroupPos < 400000 || distToGroupPos < maxRadiusP)
                                {
                                compAI.thisPlayerData.controlGroups[i].units.Add(inControlGroup.units[j]);
                                inControlGroup.units.RemoveAt(j);
                                }
                            }
                        }
                    }
                }
            }
         
        /// <summary>
        /// In a solar system, sends the group to colonize the free planet nearest the centre of the
        /// AI's own planets. The group must hold a unit carrying an mcs or CommandShip; that unit's
        /// order targets the planet, and the others just move there. Returns true when a carrier
        /// and a planet were found and at least one live unit is undocked.
        /// </summary>
        public bool CheckForPlanetsToColonize(CompControlGroup inControlGroup)
            {
            bool usedCG = false;

            int indexOfCurrentSystem = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            if (indexOfCurrentSystem != -1 && compAI.game.level1.solarSystems[indexOfCurrentSystem].isSolarSystem)
                {
                bool foundMCS = false;
                int indexOfMCS = -1;
                float countOfMCS = -1;
                // Among units containing an mcs or CommandShip, picks the one with the fewest
                // contained objects; the strict comparison keeps the first unit found on ties.
                // indexOfMCS is a position in the group's units list.
                for (int i = 0; i < inControlGroup.units.Count; i++)
                    {
                    int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                    if (tempIndex != -1)
                        {
                        for (int j = 0; j < compAI.game.ActiveObjects[tempIndex].containedObjectIDs.Count; j++)
                            {
                            int tempIndex2 = compAI.game.FindObjectWithIndex(compAI.game.ActiveObjects[tempIndex].containedObjectIDs[j]);
                            if (tempIndex2 != -1)
                                {
                                if (compAI.game.ActiveObjects[tempIndex2].typeOfObject == "mcs" || compAI.game.ActiveObjects[tempIndex2].typeOfObject == "CommandShip")
                                    {
                                    if (compAI.game.ActiveObjects[tempIndex].containedObjectIDs.Count < countOfMCS || foundMCS == false)
                                        {
                                        foundMCS = true;
                                        indexOfMCS = i;
                                        countOfMCS = compAI.game.ActiveObjects[tempIndex].containedObjectIDs.Count;
                                        }
                                    }
                                }
                            }
                        }
                    }
                if (foundMCS)
                    {
                    // find a planet to colonize
                    CelestialBody planetToColonize = null;
                    bool foundPlanetToColonize = false;
                    // Centre of the planets owned by compAI.owner. With none it stays at the
                    // origin, so the candidate nearest the origin is chosen.
                    Vector3 avgPosOfPlanets = new Vector3(0f, 0f, 0f);
                    int avgCount = 0;
                    for (int i = 0; i < compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies.Count; i++)
                        {
                        if (compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i].owner == compAI.owner)
                            {
                            avgPosOfPlanets += compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i].position;
                            avgCount += 1;
                            }
                        }
                    if (avgCount > 0)
                        {
                        avgPosOfPlanets /= avgCount;
                        }

                    bool foundPlanet = false;
                    int indexOfPlanet = -1;
                    float distOfPlanet = -1f;
                    for (int i = 0; i < compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies.Count; i++)
                        {
                        // A candidate has no connectingModules, is not a sun, and its owner is not
                        // "allies" with compAI.owner according to getPlayersRelationship.
                        if (compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i].connectingModules.Count == 0 && compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i].typeOfObject != "sun" && compAI.game.level1.getPlayersRelationship(compAI.owner, compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i].owner) != "allies")
                            {
                            foundPlanet = true;

                            float distanceOfPlanet = Vector3.Distance(avgPosOfPlanets, compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i].position);

                            if (indexOfPlanet == -1 || distanceOfPlanet < distOfPlanet)
                                {
                                indexOfPlanet = i;
                                distOfPlanet = distanceOfPlanet;
                                }
                            }
                        }

                    if (foundPlanet)
                        {
                        planetToColonize = compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[indexOfPlanet];
                        foundPlanetToColonize = true;
                        }
                    // end find planet to colonize

                    if (foundPlanetToColonize)
                        {
                        for (int i = 0; i < inControlGroup.units.Count; i++)
                            {
                            int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                            // Docked units are skipped and do not count toward the return value.
                            if (tempIndex != -1 && compAI.game.ActiveObjects[tempIndex].isDocked == false)
                                {
                                bool foundTarget = false;
                                // A unit already holding an order that targets the planet keeps
                                // its orders; the others lose all orders and get a single move
                                // there.
                                for (int j = 0; j < compAI.game.ActiveObjects[tempIndex].moveOrders.Count; j++)
                                    {
                                    if (compAI.game.ActiveObjects[tempIndex].moveOrders[j].targetID == planetToColonize.id)
                                        {
                                        foundTarget = true;
                                        }
                                    }
                                if (foundTarget == false)
                                    {
                                    compAI.game.ActiveObjects[tempIndex].moveOrders.Clear();
                                    MoveOrder tempMoveOrder = new MoveOrder();
                                    // Only the carrier's order has hasTarget and the planet's ID;
                                    // every other unit gets an untargeted move to the same
                                    // position.
                                    if (indexOfMCS == i)
                                        {
                                        tempMoveOrder.hasTarget = true;
                                        tempMoveOrder.targetID = planetToColonize.id;
                                        }
                                    else
                                        {
                                        tempMoveOrder.hasTarget = false;
                                        }
                                    tempMoveOrder.destination = planetToColonize.position;
                                    tempMoveOrder.isPlayerOrder = true;
                                    tempMoveOrder.isAttackMove = false;
                                    compAI.game.ActiveObjects[tempIndex].moveOrders.Add(tempMoveOrder);
                                    }
                                usedCG = true;
                                }
                            }
                        }
                    }
                }

            return usedCG;
            }

        /// <summary>
        /// For each enemy-owned celestial body in a solar system, weighs local strength. If the AI
        /// is stronger, every undocked unit is sent first to the body's connecting module nearest
        /// the group, then onto the body as a target. Returns true when any undocked live unit was
        /// given, or already holds, that plan.
        /// </summary>
        public bool CheckForPlanetsToAttack(CompControlGroup inControlGroup)
            {
            bool usedCG = false;

            int indexOfCurrentSystem = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            if (indexOfCurrentSystem != -1 && compAI.game.level1.solarSystems[indexOfCurrentSystem].isSolarSystem)
                {
                for (int i = 0; i < compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies.Count; i++)
                    {
                    if (compAI.game.level1.getPlayersRelationship(compAI.owner, compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i].owner) == "enemies")
                        {
                        // playerKnowsOfEnemyLocations is true when any enemy player's data lists a
                        // non-base enemy location. Only then is the 400000 distance limit applied;
                        // otherwise every enemy body is considered.
                        bool playerKnowsOfEnemyLocations = false;
                        for (int k = 0; k < compAI.otherPlayersData.Count; k++)
                            {
                            if (compAI.game.level1.getPlayersRelationship(compAI.owner, compAI.otherPlayersData[k].playerName) == "enemies")
                                {
                                for (int j = 0; j < compAI.otherPlayersData[k].enemyLocations.Count; j++)
                                    {
                                    if (compAI.otherPlayersData[k].enemyLocations[j].isBase == false)
                                        {
                                        playerKnowsOfEnemyLocations = true;
                                        }
                                    }
                                }
                            }

                        float distance = Vector3.Distance(inControlGroup.groupPosition, compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i].position);
                        if (distance < 400000 || playerKnowsOfEnemyLocations == false)
                            {
                            CelestialBody planetToAttack = compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i];
                            // The search box extends 150000 on each axis around the group's
                            // position, not the body's.
                            int planetRange = 150000;
                            Vector3 distancePlanetToAttack = new Vector3(planetRange, planetRange, planetRange);
                            BoundingBox areaAroundPlanet = new BoundingBox(inControlGroup.groupPosition - distancePlanetToAttack, inControlGroup.groupPosition + distancePlanetToAttack);
                            List<GameObject> listOfNearbyObjects = compAI.game.level1.solarSystems[indexOfCurrentSystem].objectGrid.FindObjectsInRange(areaAroundPlanet);

                            float totalAIStrengthNearby = 0;
                            float totalAIAbsStrengthNearby = 0;
                            List<int> aiFleetsNearby = new List<int>();
                            List<int> enemyFleetsNearby = new List<int>();
                            for (int j = 0; j < listOfNearbyObjects.Count; j++)
                                {
                                if (listOfNearbyObjects[j].typeOfObject == "fleet")
                                    {
                                    // Only fleets count: undocked ones, and those docked at this
                                    // body. Allied fleets add their contained unit IDs and
                                    // health-scaled expValue; all other fleets add their contained
                                    // IDs to the enemy list.
                                    if (listOfNearbyObjects[j].isDocked == false || listOfNearbyObjects[j].dockedSystemID == compAI.game.level1.solarSystems[indexOfCurrentSystem].celestialBodies[i].id)
                                        {
                                        if (compAI.game.level1.getPlayersRelationship(listOfNearbyObjects[j].owner, compAI.owner) == "allies")
                                            {
                                            for (int k = 0; k < listOfNearbyObjects[j].containedObjectIDs.Count; k++)
                                                {
                                                aiFleetsNearby.Add(listOfNearbyObjects[j].containedObjectIDs[k]);

                                                int tempIndex = compAI.game.FindObjectWithIndex(listOfNearbyObjects[j].containedObjectIDs[k]);
                                                if (tempIndex != -1)
                                                    {
                                                    totalAIStrengthNearby += compAI.game.ActiveObjects[tempIndex].expValue * (compAI.game.ActiveObjects[tempIndex].currentHealth / compAI.game.ActiveObjects[tempIndex].maxHealth);
                                                    totalAIAbsStrengthNearby += compAI.game.ActiveObjects[tempIndex].expValue * compAI.game.ActiveObjects[tempIndex].currentHealth;
                                                    }
                                                }
                                            }
                                        else
                                            {
                                            for (int k = 0; k < listOfNearbyObjects[j].containedObjectIDs.Count; k++)
                                                {
                                                enemyFleetsNearby.Add(listOfNearbyObjects[j].containedObjectIDs[k]);
                                                }
                                            }
                                        }
                                    }
                                }
                            float totalEnemyStrengthNearby = 0;
                            float totalEnemyAbsStrengthNearby = 0;
                            // Defence estimate: 100000 per connecting module, plus the X value
                            // from GetUnitValue for each building on that module.
                            for (int k = 0; k < planetToAttack.connectingModules.Count; k++)
                                {
                                totalEnemyStrengthNearby += 100000;
                                for (int j = 0; j < planetToAttack.connectingModules[k].subSystemBuildings.Count; j++)
                                    {
                                    Vector2 unitValue = compAI.game.level1.GetUnitValue(planetToAttack.connectingModules[k].subSystemBuildings[j].type);
                                    totalEnemyStrengthNearby += unitValue.X;
                                    totalEnemyAbsStrengthNearby += unitValue.X * unitValue.Y;
                                    }
                                }

                            // Ratio of the allied fleet contents against the enemy fleet contents;
                            // with no enemy strength it is 0.
                            float comparison = CompareStrength(aiFleetsNearby, enemyFleetsNearby);

                            bool foundTarget = false;
                            // An attack needs the AI's nearby strength above the defence estimate
                            // and a fleet ratio below 1, meaning the enemy fleets are rated
                            // weaker.
                            if (totalAIStrengthNearby > totalEnemyStrengthNearby && comparison < 1f)
                                {
                                foundTarget = true;
                                }

                            if (foundTarget)
                                {
                                for (int j = 0; j < inControlGroup.units.Count; j++)
                                    {
                                    int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[j]);
                                    if (tempIndex != -1 && compAI.game.ActiveObjects[tempIndex].isDocked == false)
                                        {
                                        bool aiFoundSameTarget = false;
                                        // A unit already targeting the body keeps its orders.
                                        // Otherwise its orders are replaced by up to two: a plain
                                        // move to the connecting module nearest the group, when
                                        // the body has one, then a targeted move onto the body.
                                        for (int k = 0; k < compAI.game.ActiveObjects[tempIndex].moveOrders.Count; k++)
                                            {
                                            if (compAI.game.ActiveObjects[tempIndex].moveOrders[k].targetID == planetToAttack.id)
                                                {
                                                aiFoundSameTarget = true;
                                                }
                                            }
                                        if (aiFoundSameTarget == false)
                                            {
                                            compAI.game.ActiveObjects[tempIndex].moveOrders.Clear();
                                            MoveOrder tempMoveOrder = new MoveOrder();
                                            bool tempMoveOrderFound = false;
                                            float tempMoveOrderDistance = -1f;

                                            Vector3 connectivePosition = compAI.game.ActiveObjects[tempIndex].position;
                                            for (int k = 0; k < planetToAttack.connectingModules.Count; k++)
                                                {
                                                float d = Vector3.Distance(inControlGroup.groupPosition, planetToAttack.connectingModules[k].position);

                                                if (tempMoveOrderFound == false || d < tempMoveOrderDistance)
                                                    {
                                                    connectivePosition = planetToAttack.connectingModules[k].position;
                                                    tempMoveOrderDistance = d;
                                                    tempMoveOrderFound = true;
                                                    }
                                                }
                                            if (tempMoveOrderFound)
                                                {
                                                tempMoveOrder = new MoveOrder();
                                                tempMoveOrder.hasTarget = false;
                                                tempMoveOrder.destination = connectivePosition;
                                                tempMoveOrder.isPlayerOrder = true;
                                                tempMoveOrder.isAttackMove = false;
                                                compAI.game.ActiveObjects[tempIndex].moveOrders.Add(tempMoveOrder);
                                                }

                                            tempMoveOrder = new MoveOrder();
                                            tempMoveOrder.hasTarget = true;
                                            tempMoveOrder.targetID = planetToAttack.id;
                                            tempMoveOrder.destination = planetToAttack.position;
                                            tempMoveOrder.isPlayerOrder = true;
                                            tempMoveOrder.isAttackMove = false;
                                            compAI.game.ActiveObjects[tempIndex].moveOrders.Add(tempMoveOrder);
                                            }
                                        usedCG = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            return usedCG;
            }

        /// <summary>
        /// Sends units to join the nearest unfinished battle in this system that lists compAI.owner
        /// as a player, when that battle looks winnable or uncontested. Returns true when any unit
        /// joined or was already heading there.
        /// </summary>
        public bool CheckForBattles(CompControlGroup inControlGroup)
            {
            bool foundBattle = false;

            bool foundThisBattle = false;
            
            int indexOfCurrentSystem = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            // First pass only decides whether the owner takes part in any unfinished battle here.
            if (indexOfCurrentSystem != -1 && compAI.game.level1.solarSystems[indexOfCurrentSystem].isSolarSystem)
                {
                for (int i = 0; i < compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents.Count; i++)
                    {
                    if (compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[i].battleFinished == false)
                        {
                        for (int j = 0; j < compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[i].players.Count; j++)
                            {
                            if (compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[i].players[j] == compAI.owner)
                                {
                                foundThisBattle = true;
                                }
                            }
                        }
                    }
                }

            if (foundThisBattle)
                {
                for (int i = 0; i < inControlGroup.units.Count; i++)
                    {
                    int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                    if (tempIndex != -1 && compAI.game.ActiveObjects[tempIndex].isDocked == false)
                        {
                        BattleEvent closestBattleEvent = new BattleEvent();
                        int closestSubSystem = -1;
                        int closestBattleIndex = -1;
                        float closestBattleDistance = -1f;
                        // For each undocked unit, picks the nearest unfinished battle the owner
                        // takes part in. The battle marker's position and subsystem are used when
                        // isBattleMarker is set; otherwise the celestial body's are.
                        for (int j = 0; j < compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents.Count; j++)
                            {
                            if (compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[j].battleFinished == false && IsBattleParticipant(compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[j]))
                                {
                                Vector3 tempPos = new Vector3(0f, 0f, 0f);
                                int tempSubSystem = -1;
                                if (compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[j].isBattleMarker)
                                    {
                                    tempPos = compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[j].battleMarker.position;
                                    tempSubSystem = compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[j].battleMarker.subSystem;
                                    }
                                else
                                    {
                                    tempPos = compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[j].celestialBody.position;
                                    tempSubSystem = compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[j].celestialBody.subSystem;
                                    }

                                float battleDist = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, tempPos);

                                if (closestBattleIndex == -1 || battleDist < closestBattleDistance)
                                    {
                                    closestBattleIndex = j;
                                    closestBattleDistance = battleDist;
                                    closestSubSystem = tempSubSystem;
                                    }
                                }
                            }
                        if (closestBattleIndex != -1)
                            {
                            closestBattleEvent = compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[closestBattleIndex];

                            // Join range grows with the battle's countdown: 30 *
                            // battleCountdownTimer * 1000. Example: a timer of 5 gives 150000, and
                            // the unit must then be within 250000 of the centre.
                            float battleJoinRange = 30f * compAI.game.level1.solarSystems[indexOfCurrentSystem].battleEvents[closestBattleIndex].battleCountdownTimer * 1000;
                            Vector3 distanceWithinBattle = new Vector3(battleJoinRange, battleJoinRange, battleJoinRange);
                            Vector3 centerOfBattle = new Vector3(0f, 0f, 0f);
                            if (closestBattleEvent.isBattleMarker)
                                {
                                centerOfBattle = closestBattleEvent.battleMarker.position;
                                }
                            else
                                {
                                centerOfBattle = closestBattleEvent.celestialBody.position;
                                }

                            float distanceSoldierToBattle = Vector3.Distance(compAI.game.ActiveObjects[tempIndex].position, centerOfBattle);
                            if (distanceSoldierToBattle <= battleJoinRange + 100000)
                                {
                                BoundingBox areaAroundBattle = new BoundingBox(centerOfBattle - distanceWithinBattle, centerOfBattle + distanceWithinBattle);
                                List<GameObject> listOfNearbyObjects = compAI.game.level1.solarSystems[indexOfCurrentSystem].objectGrid.FindObjectsInRange(areaAroundBattle);

                                List<int> aiFleetsNearby = new List<int>();
                                List<int> enemyFleetsNearby = new List<int>();
                                List<int> aiFleetsInBattle = new List<int>();
                                List<int> enemyFleetsInBattle = new List<int>();
                                // Fleets in the box fall into two overlapping splits, each divided
                                // by alliance with the owner. "In battle" takes undocked fleets
                                // and those docked at the battle's subsystem; "nearby" takes only
                                // undocked fleets. These lists hold fleet IDs, which
                                // CompareStrength2 expands into their contents.
                                for (int j = 0; j < listOfNearbyObjects.Count; j++)
                                    {
                                    if (listOfNearbyObjects[j].typeOfObject == "fleet")
                                        {
                                        if (listOfNearbyObjects[j].isDocked == false || listOfNearbyObjects[j].dockedSystemID == closestSubSystem)
                                            {
                                            if (compAI.game.level1.getPlayersRelationship(listOfNearbyObjects[j].owner, compAI.owner) == "allies")
                                                {
                                                aiFleetsInBattle.Add(listOfNearbyObjects[j].id);
                                                }
                                            else
                                                {
                                                enemyFleetsInBattle.Add(listOfNearbyObjects[j].id);
                                                }
                                            }
                                        if (listOfNearbyObjects[j].isDocked == false)
                                            {
                                            if (compAI.game.level1.getPlayersRelationship(listOfNearbyObjects[j].owner, compAI.owner) == "allies")
                                                {
                                                aiFleetsNearby.Add(listOfNearbyObjects[j].id);
                                                }
                                            else
                                                {
                                                enemyFleetsNearby.Add(listOfNearbyObjects[j].id);
                                                }
                                            }
                                        }
                                    }
                                float nearbyComparison = CompareStrength(aiFleetsNearby, enemyFleetsNearby);
                                float comparison = CompareStrength(aiFleetsInBattle, enemyFleetsInBattle);

                                List<int> aiDockedFleetsNearby = new List<int>();
                                List<int> enemyDockedFleetsNearby = new List<int>();
                                // Third split, for fleets docked at the battle's subsystem only.
                                for (int j = 0; j < listOfNearbyObjects.Count; j++)
                                    {
                                    if (listOfNearbyObjects[j].typeOfObject == "fleet")
                                        {
                                        if (listOfNearbyObjects[j].isDocked == true && listOfNearbyObjects[j].dockedSystemID == closestSubSystem)
                                            {
                                            if (compAI.game.level1.getPlayersRelationship(listOfNearbyObjects[j].owner, compAI.owner) == "allies")
                                                {
                                                aiDockedFleetsNearby.Add(listOfNearbyObjects[j].id);
                                                }
                                            else
                                                {
                                                enemyDockedFleetsNearby.Add(listOfNearbyObjects[j].id);
                                                }
                                            }
                                        }
                                    }
                                float dockedComparison = CompareStrength(aiDockedFleetsNearby, enemyDockedFleetsNearby);

                                // CompareStrength gives 0 when the enemy side has no strength but
                                // the AI side has some, and 1 when the AI side has none.
                                bool foundEnemyCityWithNoSoldiers = false;
                                // Joins in two cases. In the first, the docked forces are rated
                                // even or enemy-favoured while the in-battle ratio lies strictly
                                // between 0 and 1. In the second, the in-battle ratio is below 1
                                // and no undocked enemy fleet is nearby, except that a battle
                                // marker with a ratio of exactly 0 does not count.
                                if (dockedComparison >= 1f && comparison < 1f && comparison != 0f)
                                    {
                                    foundEnemyCityWithNoSoldiers = true;
                                    }
                                bool foundAICityWithNoSoldiers = false;
                                if (comparison < 1f)
                                    {
                                    if (comparison != 0f || closestBattleEvent.isBattleMarker == false)
                                        {
                                        if (enemyFleetsNearby.Count == 0)
                                            {
                                            foundAICityWithNoSoldiers = true;
                                            }
                                        }
                                    }

                                if (foundEnemyCityWithNoSoldiers || foundAICityWithNoSoldiers)
                                    {
                                    bool aiFoundSameTarget = false;
                                    // A unit already targeting the battle's marker or body keeps
                                    // its orders; otherwise they are replaced by one targeted,
                                    // non-attack move to it.
                                    for (int j = 0; j < compAI.game.ActiveObjects[tempIndex].moveOrders.Count; j++)
                                        {
                                        if (closestBattleEvent.isBattleMarker)
                                            {
                                            if (compAI.game.ActiveObjects[tempIndex].moveOrders[j].targetID == closestBattleEvent.battleMarker.id)
                                                {
                                                aiFoundSameTarget = true;
                                                }
                                            }
                                        else
                                            {
                                            if (compAI.game.ActiveObjects[tempIndex].moveOrders[j].targetID == closestBattleEvent.celestialBody.id)
                                                {
                                                aiFoundSameTarget = true;
                                                }
                                            }
                                        }
                                    if (aiFoundSameTarget == false)
                                        {
                                        compAI.game.ActiveObjects[tempIndex].moveOrders.Clear();
                                        MoveOrder tempMoveOrder = new MoveOrder();
                                        tempMoveOrder.hasTarget = true;
                                        if (closestBattleEvent.isBattleMarker)
                                            {
                                            tempMoveOrder.targetID = closestBattleEvent.battleMarker.id;
                                            tempMoveOrder.destination = closestBattleEvent.battleMarker.position;
                                            }
                                        else
                                            {
                                            tempMoveOrder.targetID = closestBattleEvent.celestialBody.id;
                                            tempMoveOrder.destination = closestBattleEvent.celestialBody.position;
                                            }
                                        tempMoveOrder.isPlayerOrder = true;
                                        tempMoveOrder.isAttackMove = false;
                                        compAI.game.ActiveObjects[tempIndex].moveOrders.Add(tempMoveOrder);
                                        }
                                    foundBattle = true;
                                    }
                                }
                            }
                        }
                    }
                }

            return foundBattle;
            }

        /// <summary>
        /// True when compAI.owner is among the battle's players, compared by string equality.
        /// </summary>
        private bool IsBattleParticipant(BattleEvent inBattle)
            {
            for (int p = 0; p < inBattle.players.Count; p++)
                {
                if (inBattle.players[p] == compAI.owner)
                    {
                    return true;
                    }
                }
            return false;
            }

        /// <summary>
        /// Main per-group order step. For a "system1" AI it first tries joining battles, then
        /// attacking planets, then colonizing, and stops at the first one that takes the group.
        /// Otherwise it either lays a formation arc at groupDestination and assigns units to it,
        /// or, when an enemy is near and not overpowering, sends units straight at the enemy
        /// location. An empty group is left untouched.
        /// </summary>
        public void ApplyCGMoveOrders(CompControlGroup inControlGroup)
            {
            if (inControlGroup.units.Count == 0)
                {
                return;
                }

            bool usedCG;

            if (compAI.typeOfAI == "system1")
                {
                // check if there are battles - to join - using Move(destroy) Orders
                usedCG = CheckForBattles(inControlGroup);
                if (usedCG)
                    {
                    return;
                    }

                // find enemy planets to attack - using Move(destroy) Orders
                usedCG = CheckForPlanetsToAttack(inControlGroup);
                if (usedCG)
                    {
                    return;
                    }

                // find habitable planets to colonize - using Move(colonize) Orders
                usedCG = CheckForPlanetsToColonize(inControlGroup);
                if (usedCG)
                    {
                    return;
                    }
                }

            // Unlike the reform arcs, this arc is centred on groupDestination.
            List<FormationVector> listOfArcVectorsP = ArcFormation(inControlGroup.groupDestination - inControlGroup.lineDirectionP * ((inControlGroup.lineLengthP * 0.6f) + 20000),
                                                           inControlGroup.groupDestination + inControlGroup.lineDirectionP * ((inControlGroup.lineLengthP * 0.6f) + 20000),
                                                           inControlGroup.units.Count,
                                                           0);

            // start
            float pLength = 0f;
            // comparision keeps 1 and pLength 0 when there is no nearest enemy.
            float comparision = 1f;
            bool missionIsToBreakDefBase = false;
            // Same line cap and straight-or-curved arc choice as the reform code.
            if (inControlGroup.nearestEnemyGroup != null)
                {
                float lineLengthP = inControlGroup.lineLengthP;
                float snapBackPerUnitP = inControlGroup.lineLengthP / inControlGroup.units.Count;
                if (snapBackPerUnitP > 40000)
                    {
                    lineLengthP = inControlGroup.units.Count * 40000;
                    }
                if (inControlGroup.nearestEnemyGroup.enemyLocation.lineLength > inControlGroup.nearestEnemyGroup.enemyLocation.minimumRadius * 4 && snapBackPerUnitP > 10000)
                    {
                    listOfArcVectorsP = ArcFormation(inControlGroup.groupDestination - inControlGroup.lineDirectionP * ((lineLengthP * 0.6f) + 20000),
                                                       inControlGroup.groupDestination + inControlGroup.lineDirectionP * ((lineLengthP * 0.6f) + 20000),
                                                       inControlGroup.units.Count,
                                                       0);
                    }
                else
                    {
                    float enemyGroupCurveStrength = inControlGroup.nearestEnemyGroup.enemyLocation.minimumRadius / inControlGroup.nearestEnemyGroup.enemyLocation.lineLength;
                    listOfArcVectorsP = ArcFormation(inControlGroup.groupDestination - inControlGroup.lineDirectionP * ((lineLengthP * 0.75f) + 40000),
                                                       inControlGroup.groupDestination + inControlGroup.lineDirectionP * ((lineLengthP * 0.75f) + 40000),
                                                       inControlGroup.units.Count,
                                                       enemyGroupCurveStrength);
                    }

                pLength = Vector3.Distance(inControlGroup.nearestEnemyGroup.enemyLocation.position, inControlGroup.groupPosition);
                List<int> tempEnemyIDs = new List<int>();
                for (int i = 0; i < inControlGroup.nearestEnemyGroup.enemyLocation.units.Count; i++)
                    {
                    tempEnemyIDs.Add(inControlGroup.nearestEnemyGroup.enemyLocation.units[i].unit);
                    }
                if (inControlGroup.isSubGroup == false)
                    {
                    comparision = CompareStrength(inControlGroup.units, tempEnemyIDs);
                    }
                else
                    {
                    comparision = CompareStrength(inControlGroup.parentGroup.units, tempEnemyIDs);
                    }

                if (inControlGroup.groupConfrontation < 0)
                    {
                    int activeSystem = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
                    if (activeSystem != -1)
                        {
                        if (compAI.game.level1.solarSystems[activeSystem].isSolarSystem)
                            {

                            }
                        }
                    }
                // Here the confrontation factor is applied to the ratio: 1 + 0.1 per point, capped
                // at 1.5. Example: confrontation 3 gives 1.3, and 5 or more gives 1.5.
                if (inControlGroup.groupConfrontation > 0)
                    {
                    float confrontationThreshold = 1f + 0.1f * inControlGroup.groupConfrontation;
                    if (confrontationThreshold > 1.5f)
                        {
                        confrontationThreshold = 1.5f;
                        }
                    comparision *= confrontationThreshold;
                    }

                if (inControlGroup.groupConfrontation >= 10f && comparision > 1f)
                    {
                    comparision = 1f;
                    }

                inControlGroup.nearestEnemyGroup.enemyLocation.tempComparison = comparision;
                }
            else if (inControlGroup.targetEnemyGroup != null && inControlGroup.targetEnemyGroup.type == "enemyLocation" && inControlGroup.targetEnemyGroup.enemyLocation != null && inControlGroup.targetEnemyGroup.enemyLocation.isBase == true)
                {
                // With no nearest enemy but a base as target within 400000, the formation branch
                // is skipped.
                pLength = Vector3.Distance(inControlGroup.targetEnemyGroup.enemyLocation.position, inControlGroup.groupPosition);
                if (pLength < 400000)
                    {
                    missionIsToBreakDefBase = true;
                    }
                }

            bool fight = true;
            bool hurtAI = false;
            // hurtAI is set for a group at confrontation 10 or more facing an enemy location whose
            // units and position are both sighted, when any player base lies within 6000000 of its
            // estimated position. It skips the formation branch.
            if (inControlGroup.groupConfrontation >= 10f && inControlGroup.nearestEnemyGroup != null && inControlGroup.nearestEnemyGroup.type == "enemyLocation")
                {
                int indexOfNearestBase = -1;
                float distanceToNearestBase = -1f;
                for (int i = 0; i < compAI.strategicAI.playerStrategicPoints.Count; i++)
                    {
                    if (compAI.strategicAI.playerStrategicPoints[i].type == "playerBase" && compAI.strategicAI.playerStrategicPoints[i].playerBase != null && inControlGroup.nearestEnemyGroup.enemyLocation.unitsSighted && inControlGroup.nearestEnemyGroup.enemyLocation.posSighted)
                        {
                        float distanceToBase = Vector3.Distance(compAI.strategicAI.playerStrategicPoints[i].playerBase.position, inControlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition);
                        if (indexOfNearestBase == -1 || distanceToBase < distanceToNearestBase)
                            {
                            indexOfNearestBase = i;
                            distanceToNearestBase = distanceToBase;
                            }
                        }
                    }
                if (indexOfNearestBase != -1 && distanceToNearestBase < 6000000)
                    {
                    hurtAI = true;
                    }
                }

            if (fight && hurtAI == false && missionIsToBreakDefBase == false)
                {
                // Formation branch: taken when the enemy is over 400000 away, the group has
                // sub-groups, the ratio exceeds 1.25, or there is no enemy. Orders are
                // attack-moves only when none of the distance, ratio or no-enemy conditions hold,
                // which leaves only the sub-group case.
                if (pLength > 400000 || inControlGroup.hasSubGroups || comparision > 1.25f || inControlGroup.nearestEnemyGroup == null)
                    {
                    bool isAttackMove = true;
                    if (!(pLength > 400000 || comparision > 1.25f) && inControlGroup.nearestEnemyGroup != null)
                        {
                        isAttackMove = true;
                        }
                    else
                        {
                        isAttackMove = false;
                        }

                    // Ranking, rotation and slot spacing match GiveReformMoveOrder; the rules for
                    // replacing existing orders below differ.
                    int lengthOfFormation2 = listOfArcVectorsP.Count;
                    Vector3 distanceVectorP2 = new Vector3(1f, 0f, 0f);
                    if (listOfArcVectorsP.Count > 0)
                        {
                        distanceVectorP2 = listOfArcVectorsP.Last().position - listOfArcVectorsP[0].position;
                        }
                    if (distanceVectorP2.Length() == 0f)
                        {
                        distanceVectorP2 = new Vector3(1f, 0f, 0f);
                        }
                    Vector3 normDistanceVectorP2 = distanceVectorP2;
                    normDistanceVectorP2.Normalize();

                    Vector3 formationPosition = new Vector3(0f, 0f, 0f);
                    for (int i = 0; i < listOfArcVectorsP.Count; i++)
                        {
                        formationPosition += listOfArcVectorsP[i].position;
                        }
                    formationPosition /= listOfArcVectorsP.Count;

                    Vector3 avgUnitPos = new Vector3(0f, 0f, 0f);
                    for (int j = 0; j < inControlGroup.units.Count; j++)
                        {
                        int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[j]);
                        if (tempIndex != -1)
                            {
                            avgUnitPos += compAI.game.ActiveObjects[tempIndex].position;
                            }
                        }
                    avgUnitPos /= inControlGroup.units.Count;

                    List<FormationMember> listOfIDs = new List<FormationMember>();
                    for (int j = 0; j < inControlGroup.units.Count; j++)
                        {
                        FormationMember newMember = new FormationMember();
                        int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[j]);
                        if (tempIndex != -1)
                            {
                            newMember.position = compAI.game.ActiveObjects[tempIndex].position;
                            newMember.id = inControlGroup.units[j];
                            listOfIDs.Add(newMember);
                            }
                        }

                    bool normalMove = false;
                    for (int k = 0; k < listOfArcVectorsP.Count; k++)
                        {
                        if (listOfArcVectorsP[k].isBreak == true)
                            {
                            normalMove = true;
                            }
                        }
                    if (normalMove == true)
                        {
                        for (int k = 0; k < listOfIDs.Count; k++)
                            {
                            if (compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(listOfIDs[k].id)].moveOrders.Count > 0)
                                {
                                compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(listOfIDs[k].id)].moveOrders.RemoveAt(compAI.game.ActiveObjects[compAI.game.FindObjectWithIndex(listOfIDs[k].id)].moveOrders.Count - 1);
                                }
                            }
                        }

                    float angle = -(float)Math.Atan2(normDistanceVectorP2.Z, -normDistanceVectorP2.X);
                    //rotate the formation to face the target
                    Matrix rotation = new Matrix();
                    rotation = Matrix.CreateFromAxisAngle(new Vector3(0f, 1f, 0f), angle);

                    List<FormationMember> listOfIDs2 = new List<FormationMember>();
                    for (int j = 0; j < listOfIDs.Count; j++)
                        {
                        FormationMember newMember = new FormationMember();
                        newMember.id = listOfIDs[j].id;
                        newMember.position = listOfIDs[j].position - avgUnitPos;
                        newMember.position = Vector3.Transform(newMember.position, rotation) + formationPosition;
                        listOfIDs2.Add(newMember);
                        }

                    Vector3 xx = Vector3.Transform(listOfArcVectorsP[0].position, rotation);
                    Vector3 yy = Vector3.Transform(listOfArcVectorsP.Last().position, rotation);

                    //give orders based on the formation
                    List<int> finalListOfIDs = new List<int>();
                    while (listOfIDs2.Count > 0)
                        {
                        int atIndex = -1;
                        float maxX = -1f;
                        int removeIndex = -1;
                        for (int j = 0; j < listOfIDs2.Count; j++)
                            {
                            if (atIndex == -1)
                                {
                                atIndex = listOfIDs2[j].id;
                                maxX = listOfIDs2[j].position.X;
                                removeIndex = j;
                                }
                            else
                                {
                                if (listOfIDs2[j].position.X > maxX)
                                    {
                                    atIndex = listOfIDs2[j].id;
                                    maxX = listOfIDs2[j].position.X;
                                    removeIndex = j;
                                    }
                                }
                            }
                        if (atIndex != -1)
                            {
                            finalListOfIDs.Add(atIndex);
                            listOfIDs2.RemoveAt(removeIndex);
                            }
                        }

                    //create normal waypoints
                    float totalFormationDistance = 0f;
                    for (int k = 0; k < listOfArcVectorsP.Count; k++)
                        {
                        if (k > 0 && listOfArcVectorsP[k - 1].isBreak == false)
                            {
                            totalFormationDistance += (listOfArcVectorsP[k].position - listOfArcVectorsP[k - 1].position).Length();
                            }
                        }
                    float trueNormalWayPointDistance = totalFormationDistance / inControlGroup.units.Count;

                    for (int j = 0; j < finalListOfIDs.Count; j++)
                        {
                        int indexOfObject = compAI.game.FindObjectWithIndex(finalListOfIDs[j]);
                        if (indexOfObject != -1)
                            {
                            float normalWayPointDistance = trueNormalWayPointDistance * (j + 0.5f);
                            float distanceTraveled = 0f;

                            for (int k = 0; k < listOfArcVectorsP.Count; k++)
                                {
                                if (k > 0 && listOfArcVectorsP[k - 1].isBreak == false)
                                    {
                                    distanceTraveled += (listOfArcVectorsP[k].position - listOfArcVectorsP[k - 1].position).Length();
                                    }
                                float d = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, listOfArcVectorsP[k].position);
                                if (distanceTraveled > normalWayPointDistance || finalListOfIDs.Count == 1)
                                    {
                                    if (d > 10000)
                                        {
                                        // extra pre-modifications in order to keep fighters from going too far past ends of arcs
                                        MoveOrder tempMoveOrder = new MoveOrder();
                                        tempMoveOrder.destination = listOfArcVectorsP[k].position;
                                        tempMoveOrder.isFormationOrder = true;
                                        if (isAttackMove)
                                            {
                                            tempMoveOrder.isAttackMove = true;
                                            }

                                        // realDestination maps the slot from groupDestination's
                                        // frame onto groupPosition's, for the range checks that
                                        // follow.
                                        Vector3 realDestination = tempMoveOrder.destination - inControlGroup.groupDestination + inControlGroup.groupPosition;
                                        float distanceToNewDest = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, realDestination);

                                        if (inControlGroup.nearestEnemyGroup != null)
                                            {
                                            // Light fighters close to the enemy and within 20000
                                            // of the slot keep the slot's offset but apply it
                                            // around the enemy location.
                                            if ((compAI.game.ActiveObjects[indexOfObject].typeOfObject == "fighterGroup" || compAI.game.ActiveObjects[indexOfObject].typeOfObject == "UFighterGroup" || compAI.game.ActiveObjects[indexOfObject].typeOfObject == "advancedFighterGroup1") &&
                                                pLength < compAI.game.ActiveObjects[indexOfObject].maxRange * 0.5f && d < 20000)
                                                {
                                                tempMoveOrder.destination -= inControlGroup.groupDestination;
                                                tempMoveOrder.destination += inControlGroup.nearestEnemyGroup.enemyLocation.position;
                                                }
                                            else if (isAttackMove)
                                                {
                                                    if (pLength < compAI.game.ActiveObjects[indexOfObject].maxRange * 0.75f && compAI.game.ActiveObjects[indexOfObject].attackedTimer > 0 && distanceToNewDest > 20000 && Vector3.Distance(realDestination, inControlGroup.nearestEnemyGroup.enemyLocation.position) < compAI.game.ActiveObjects[indexOfObject].maxRange * 0.75f && comparision > 0.5)
                                                        {
                                                        tempMoveOrder.destination = (inControlGroup.groupDestination + realDestination) / 2;
                                                        tempMoveOrder.isAttackMove = false;
                                                        }
                                                }
                                            }
                                        // Same straggler shift toward groupPosition as in
                                        // GiveReformMoveOrder.
                                        if (inControlGroup.nearestEnemyGroup != null && inControlGroup.averageDistFromLine > inControlGroup.averageUnitRadius * 2f)
                                            {
                                            float unitDistanceToEnemy = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, inControlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition);
                                            float unitDistanceToDest = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, tempMoveOrder.destination);

                                            if (unitDistanceToEnemy > 500000 && unitDistanceToDest > 400000)
                                                {
                                                float distUnitToGC = Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].position, inControlGroup.groupPosition);
                                                float distGroupToEnemy = Vector3.Distance(inControlGroup.groupPosition, inControlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition);
                                                float distDestToEnemy = Vector3.Distance(tempMoveOrder.destination, inControlGroup.nearestEnemyGroup.enemyLocation.estimatedPosition);
                                                if (distUnitToGC < unitDistanceToEnemy && distGroupToEnemy < unitDistanceToEnemy && distDestToEnemy > unitDistanceToEnemy * 1.25f)
                                                    {
                                                    tempMoveOrder.destination -= inControlGroup.groupDestination;
                                                    tempMoveOrder.destination += inControlGroup.groupPosition;
                                                    }
                                                }
                                            }

                                        for (int k2 = 0; k2 < finalListOfIDs.Count; k2++)
                                            {
                                            if (j != k2)
                                                {
                                                tempMoveOrder.ignoreIDs.Add(finalListOfIDs[k2]);
                                                }
                                            }
                                        // Fighter types have all orders replaced once the reform
                                        // timer has elapsed.
                                        if ((compAI.game.ActiveObjects[indexOfObject].typeOfObject == "fighterGroup" || compAI.game.ActiveObjects[indexOfObject].typeOfObject == "UFighterGroup" || compAI.game.ActiveObjects[indexOfObject].typeOfObject == "advancedFighterGroup1") &&
                                            inControlGroup.timeSinceReformed >= inControlGroup.timeSinceReformedMax)
                                            {
                                            compAI.game.ActiveObjects[indexOfObject].RemoveAllIgnoreIDs(compAI.game.ActiveObjects[indexOfObject]);
                                            compAI.game.ActiveObjects[indexOfObject].moveOrders.Clear();
                                            compAI.game.ActiveObjects[indexOfObject].moveOrders.Add(tempMoveOrder);
                                            }
                                        else if (compAI.game.ActiveObjects[indexOfObject].moveOrders.Count > 0)
                                            {
                                            // Another unit with orders is replaced only when its
                                            // first order is not an attack-move and is either more
                                            // than 10000 from the slot or not a formation order.
                                            // Even then, it must be the unit's only order, or the
                                            // ratio must exceed 1.25. Units without orders simply
                                            // get the new one.
                                            if ((Vector3.Distance(compAI.game.ActiveObjects[indexOfObject].moveOrders[0].destination, listOfArcVectorsP[k].position) > 10000 && compAI.game.ActiveObjects[indexOfObject].moveOrders[0].isAttackMove == false) ||
                                                (compAI.game.ActiveObjects[indexOfObject].moveOrders[0].isFormationOrder == false && compAI.game.ActiveObjects[indexOfObject].moveOrders[0].isAttackMove == false))
                                                {
                                                if (compAI.game.ActiveObjects[indexOfObject].moveOrders.Count == 1 || comparision > 1.25f)
                                                    {
                                                    compAI.game.ActiveObjects[indexOfObject].RemoveAllIgnoreIDs(compAI.game.ActiveObjects[indexOfObject]);
                                                    compAI.game.ActiveObjects[indexOfObject].moveOrders.Clear();
                                                    compAI.game.ActiveObjects[indexOfObject].moveOrders.Add(tempMoveOrder);
                                                    }
                                                }
                                            }
                                        else
                                            {
                                            compAI.game.ActiveObjects[indexOfObject].moveOrders.Add(tempMoveOrder);
                                            }
                                        k = listOfArcVectorsP.Count;
                                        }
                                    }
                                }
                            }
                        }
                    // The formation branch ends the method here.
                    return;
                    }
                }
            // Direct approach. It is reached with an enemy within 400000, no sub-groups and a
            // ratio up to 1.25, or when hurtAI or a base mission skipped the formation. Nothing is
            // ordered without a nearest enemy.
            bool closeToEnemyGroup = false;
            List<int> tempEnemyIDs2 = new List<int>();
            if (inControlGroup.nearestEnemyGroup != null)
                {
                if (inControlGroup.chosenMapStrategicPoint3 != null)
                    {
                    for (int i = 0; i < inControlGroup.nearestEnemyGroup.enemyLocation.units.Count; i++)
                        {
                        tempEnemyIDs2.Add(inControlGroup.nearestEnemyGroup.enemyLocation.units[i].unit);
                        }

                    // The ratio is recomputed without the confrontation factor. Above 0.25 the
                    // group heads for the nearest enemy even when a target group is set; this only
                    // applies when chosenMapStrategicPoint3 is set.
                    comparision = 1f;
                    if (inControlGroup.isSubGroup == false)
                        {
                        comparision = CompareStrength(inControlGroup.units, tempEnemyIDs2);
                        }
                    else
                        {
                        comparision = CompareStrength(inControlGroup.parentGroup.units, tempEnemyIDs2);
                        }

                    if (comparision > 0.25f)
                        {
                        closeToEnemyGroup = true;
                        }
                    }

                for (int i = 0; i < inControlGroup.units.Count; i++)
                    {
                    int tempIndex = compAI.game.FindObjectWithIndex(inControlGroup.units[i]);
                    if (tempIndex != -1)
                        {
                        Vector3 groupMoveDestination = inControlGroup.groupDestination;

                        // The destination defaults to targetEnemyGroup's position, or else to the
                        // nearest enemy's.
                        if (inControlGroup.targetEnemyGroup != null)
                            {
                            groupMoveDestination = inControlGroup.targetEnemyGroup.enemyLocation.position;
                            }
                        else
                            {
                            groupMoveDestination = inControlGroup.nearestEnemyGroup.enemyLocation.position;
                            }
                        if (closeToEnemyGroup)
                            {
                            groupMoveDestination = inControlGroup.nearestEnemyGroup.enemyLocation.position;
                            }

                        // Defensive groups (groupDefense 5 or more) pull the destination halfway
                        // toward a player base, if within 1200000. The base chosen is the one
                        // nearest the destination among bases that are nearer to it than to the
                        // group.
                        if (inControlGroup.groupDefense >= 5f)
                            {
                            int indexOfBattleOwner = -1;
                            float battleOwnerDistance = -1f;
                            Vector3 indexPosition = groupMoveDestination;
                            for (int k = 0; k < compAI.strategicAI.playerStrategicPoints.Count; k++)
                                {
                                if (compAI.strategicAI.playerStrategicPoints[k].type == "playerBase" && compAI.strategicAI.playerStrategicPoints[k].playerBase != null)
                                    {
                                    float distanceToPlayerBase = Vector3.Distance(compAI.strategicAI.playerStrategicPoints[k].playerBase.position, groupMoveDestination);
                                    if (indexOfBattleOwner == -1 || distanceToPlayerBase < battleOwnerDistance)
                                        {
                                        float baseDistance = Vector3.Distance(compAI.strategicAI.playerStrategicPoints[k].playerBase.position, inControlGroup.groupPosition);
                                        if (distanceToPlayerBase < baseDistance)
                                            {
                                            indexOfBattleOwner = k;
                                            battleOwnerDistance = distanceToPlayerBase;
                                            indexPosition = compAI.strategicAI.playerStrategicPoints[k].playerBase.position;
                                            }
                                        }
                                    }
                                }
                            if (indexOfBattleOwner != -1 && battleOwnerDistance < 1200000)
                                {
                                groupMoveDestination = (groupMoveDestination + indexPosition) / 2;
                                }
                            }


                        // Orders are untargeted attack-moves. A unit with no orders gets one. A
                        // first order more than 50000 off is replaced when it has no target, or
                        // when a second order also lies more than 50000 off.
                        if (compAI.game.ActiveObjects[tempIndex].moveOrders.Count == 0)
                            {
                            MoveOrder tempMoveOrder = new MoveOrder();
                            tempMoveOrder.destination = groupMoveDestination;
                            tempMoveOrder.hasTarget = false;
                            tempMoveOrder.isPlayerOrder = true;
                            tempMoveOrder.isAttackMove = true;
                            compAI.game.ActiveObjects[tempIndex].moveOrders.Add(tempMoveOrder);
                            }
                        else
                            {
                            if (Vector3.Distance(compAI.game.ActiveObjects[tempIndex].moveOrders[0].destination, groupMoveDestination) > 50000)
                                {
                                if (compAI.game.ActiveObjects[tempIndex].moveOrders[0].hasTarget == false)
                                    {
                                    compAI.game.ActiveObjects[tempIndex].moveOrders.Clear();
                                    MoveOrder tempMoveOrder = new MoveOrder();
                                    tempMoveOrder.destination = groupMoveDestination;
                                    tempMoveOrder.hasTarget = false;
                                    tempMoveOrder.isPlayerOrder = true;
                                    tempMoveOrder.isAttackMove = true;
                                    compAI.game.ActiveObjects[tempIndex].moveOrders.Add(tempMoveOrder);
                                    }
                                else if (compAI.game.ActiveObjects[tempIndex].moveOrders.Count > 1 && Vector3.Distance(compAI.game.ActiveObjects[tempIndex].moveOrders[1].destination, groupMoveDestination) > 50000)
                                    {
                                    compAI.game.ActiveObjects[tempIndex].moveOrders.Clear();
                                    MoveOrder tempMoveOrder = new MoveOrder();
                                    tempMoveOrder.destination = groupMoveDestination;
                                    tempMoveOrder.hasTarget = false;
                                    tempMoveOrder.isPlayerOrder = true;
                                    tempMoveOrder.isAttackMove = true;
                                    compAI.game.ActiveObjects[tempIndex].moveOrders.Add(tempMoveOrder);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        
        /// <summary>
        /// Draws enemy lines first, then control-group lines; both need Init to have loaded
        /// beamModel.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
            {
            DrawEnemyGroupLines(gameTime, graphicsDevice, View, Projection);
            DrawControlGroupLines(gameTime, graphicsDevice, View, Projection);
            }

        /// <summary>
        /// Draws one reddish beam per control group that has a nearest enemy, representing
        /// lineDirectionP scaled by lineLengthP from groupPosition.
        /// </summary>
        public void DrawControlGroupLines(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
            {
            // Additive blending with depth testing off; these states stay set on the device after
            // the method returns, so later draws must set their own.
            BlendState blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.One;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.One;
            blendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = blendState;

            DepthStencilState depthState = new DepthStencilState();
            depthState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthState;

            // Bone transforms are copied once and reused for every beam.
            Matrix[] transforms = new Matrix[beamModel.Bones.Count];
            beamModel.CopyAbsoluteBoneTransformsTo(transforms);

            // Draw the model.

            for (int j = 0; j < compAI.thisPlayerData.controlGroups.Count; j++)
                {
                if (compAI.thisPlayerData.controlGroups[j].nearestEnemyGroup != null)
                    {
                    Vector3 currentPosition = compAI.thisPlayerData.controlGroups[j].groupPosition;
                    Vector3 currentDestination = currentPosition + compAI.thisPlayerData.controlGroups[j].lineDirectionP * compAI.thisPlayerData.controlGroups[j].lineLengthP;

                    foreach (ModelMesh mesh in beamModel.Meshes)
                        {
                        foreach (BasicEffect effect in mesh.Effects)
                            {
                            effect.DiffuseColor = new Vector3(1f, 0.5f, 0.5f);
                            effect.Alpha = 1f;

                            Vector3 yawPitchRoll = new Vector3(0f, 0f, 0f);
                            Vector3 agentPosition = currentDestination;
                            // The mesh is placed at groupPosition minus half the line vector, half
                            // a line length from the group on the side opposite the end point.
                            agentPosition = currentPosition - (currentDestination - currentPosition) / 2;
                            Vector3 diff = Vector3.Subtract(currentPosition, currentDestination);
                            diff.Normalize();

                            // Yaw from the XZ direction pointing from the end point back to the
                            // start.
                            yawPitchRoll.Y = (float)Math.Atan2(-diff.Z, diff.X);
                            float distToMovePos = Vector3.Distance(currentPosition, currentDestination);
                            float tempScale = 500000f;

                            // The X scale is 0.0005 times the line length, and Y and Z are 0.0005
                            // times 500000, which is 250. Example: a 100000 line gives an X scale
                            // of 50.
                            effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(new Vector3(distToMovePos, tempScale, tempScale) * 0.0005f) * Matrix.CreateFromYawPitchRoll(yawPitchRoll.Y, 0, 0) * Matrix.CreateTranslation(new Vector3(agentPosition.X, agentPosition.Y, agentPosition.Z));
                            effect.View = View;
                            effect.Projection = Projection;
                            }

                        mesh.Draw();
                        }
                    }
                }
            }

        /// <summary>
        /// Draws one greenish beam per enemyLocation point, from estimatedPosition along its
        /// lineDirection scaled by lineLength, the values SetGroupLine fits. It sets the same blend
        /// and depth states as the control-group beams.
        /// </summary>
        public void DrawEnemyGroupLines(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
            {
            BlendState blendState = new BlendState();
            blendState.ColorSourceBlend = Blend.SourceAlpha;
            blendState.ColorDestinationBlend = Blend.One;
            blendState.AlphaSourceBlend = Blend.SourceAlpha;
            blendState.AlphaDestinationBlend = Blend.One;
            blendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = blendState;

            DepthStencilState depthState = new DepthStencilState();
            depthState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = depthState;

            Matrix[] transforms = new Matrix[beamModel.Bones.Count];
            beamModel.CopyAbsoluteBoneTransformsTo(transforms);

            #region Enemy Locations
            for (int j = 0; j < compAI.strategicAI.enemyStrategicPoints.Count; j++)
                {
                if (compAI.strategicAI.enemyStrategicPoints[j].type == "enemyLocation")
                    {
                    // Starts from estimatedPosition, not position, matching the point SetGroupLine
                    // fits around.
                    Vector3 enemyLocation = compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.estimatedPosition;
                    Vector3 enemyMoveLocation = enemyLocation + compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.lineDirection * compAI.strategicAI.enemyStrategicPoints[j].enemyLocation.lineLength;

                    foreach (ModelMesh mesh in beamModel.Meshes)
                        {
                        foreach (BasicEffect effect in mesh.Effects)
                            {
                            effect.DiffuseColor = new Vector3(0.5f, 1f, 0.5f);
                            effect.Alpha = 1f;

                            Vector3 yawPitchRoll = new Vector3(0f, 0f, 0f);
                            Vector3 agentPosition = enemyMoveLocation;
                            // Placement, yaw and scaling follow the same rules as the
                            // control-group beams.
                            agentPosition = enemyLocation - (enemyMoveLocation - enemyLocation) / 2;
                            Vector3 diff = Vector3.Subtract(enemyLocation, enemyMoveLocation);
                            diff.Normalize();

                            yawPitchRoll.Y = (float)Math.Atan2(-diff.Z, diff.X);
                            float distToMovePos = Vector3.Distance(enemyLocation, enemyMoveLocation);
                            float tempScale = 500000f;

                            effect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(new Vector3(distToMovePos, tempScale, tempScale) * 0.0005f) * Matrix.CreateFromYawPitchRoll(yawPitchRoll.Y, 0, 0) * Matrix.CreateTranslation(new Vector3(agentPosition.X, agentPosition.Y, agentPosition.Z));
                            effect.View = View;
                            effect.Projection = Projection;
                            }

                        mesh.Draw();
                        }
                    }
                }
            #endregion
            }
        }
    }
