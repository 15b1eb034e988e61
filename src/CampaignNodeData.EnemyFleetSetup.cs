/*
 * Builds the unit lists of campaign fleets at a map node from each fleet's makeup entries, scaling
 * part of each entry's count with the turn number and the campaign difficulty. SetupEscortFleet
 * fills one fleet passed in by the caller. SetupEnemyFleet first sets default starting resources,
 * then rebuilds every fleet in enemyPlayers. For hostile fleets it can then add extra units until
 * their total cost nears a budget taken from the player's own fleet. Both builders pass
 * fixed-count entries with a nonzero presetBaseType to SetupPresetBases, and every unit they
 * create draws a fresh ID from NextNewCampaignUnitID, so each call uses up IDs.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData {
        /// <summary>
        /// Fleets that SetupEnemyFleet rebuilds. A fleet's owner is matched against enemiesList to
        /// decide whether it counts toward the shared enemy strength total and whether it may be
        /// topped up.
        /// </summary>
        public List<CampaignFleetData> enemyPlayers = new List<CampaignFleetData>();
        
        /// <summary>
        /// Replaces inQuestFleetData.fleetUnits with units built from its fleetMakeup and returns
        /// the same object it changed. Each makeup entry yields a turn-scaled batch followed by a
        /// fixed batch of `number` units. Only the fixed batch receives preset bases.
        /// </summary>
        public CampaignFleetData SetupEscortFleet(Game1 inGame, int currentTurn, CampaignFleetData inQuestFleetData) {
            // Growth per turn for this path. An unrecognised difficulty string keeps 0.25, the
            // same as easy. These values differ from GetGrowthFactor, which SetupEnemyFleet uses.
            float growthFactor = 0.25f;
            if (inGame.campaignData.difficulty == "easy") {
                growthFactor = 0.25f;
            }
            else if (inGame.campaignData.difficulty == "normal") {
                growthFactor = 0.275f;
            }
            else if (inGame.campaignData.difficulty == "hard") {
                growthFactor = 0.3f;
            }
            
            // Clearing first means a repeat call replaces the fleet's units instead of appending
            // to them, although each repeat still takes new IDs.
            inQuestFleetData.fleetUnits.Clear();
            for (int fleetMakeupCounter = 0; fleetMakeupCounter < inQuestFleetData.fleetMakeup.Count; fleetMakeupCounter++) {
                // The int index is compared with a float, so the batch size is the value rounded
                // up. For example, turn 10 on normal gives 5 + 10 × 0.275 = 7.75, and with percent
                // 0.4 that is 3.1, so indices 0 to 3 run and 4 units are made. A percent of 0
                // makes none.
                for (int i = 0; i < (5 + (currentTurn * growthFactor)) * inQuestFleetData.fleetMakeup[fleetMakeupCounter].percent; i++) {
                    CampaignFleetUnit newFleetUnit = new CampaignFleetUnit();
                    newFleetUnit.type = inQuestFleetData.fleetMakeup[fleetMakeupCounter].type;
                    // Starting health and shields are the type's maximums scaled by the entry's
                    // fractions. For example, maxHealth 2000 with startingHealthPercent 0.5 gives
                    // 1000.
                    newFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingHealthPercent;
                    newFleetUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingShieldsPercent;
                    newFleetUnit.veterancyExp = inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingExp;
                    newFleetUnit.celestialBodyBuildOffset = inQuestFleetData.fleetMakeup[fleetMakeupCounter].celestialBodyBuildOffset;
                    newFleetUnit.CBBuildOffsetAbsolute = inQuestFleetData.fleetMakeup[fleetMakeupCounter].CBBuildOffsetAbsolute;
                    newFleetUnit.celestialBodyName = inQuestFleetData.fleetMakeup[fleetMakeupCounter].celestialBodyName;
                    // Starting experience is clamped to the type's maxExp, so a makeup entry
                    // cannot push a unit past the top veterancy its type allows.
                    if (newFleetUnit.veterancyExp > inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp) {
                        newFleetUnit.veterancyExp = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp;
                    }
                    // A startingSelectionItems of -1 means "use the type's numSelectionObjects".
                    // Any other value, including 0, overrides that number.
                    int selectionItems = inGame.LookupUnitTypeInfo(newFleetUnit.type).numSelectionObjects;
                    if (inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingSelectionItems != -1) {
                        selectionItems = inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingSelectionItems;
                    }
                    // IDs come from the game's counter one unit at a time, so units are numbered
                    // in build order: entry by entry, scaled batch before fixed batch.
                    newFleetUnit.id = inGame.NextNewCampaignUnitID();
                    // The portal flag and exit time are set only when the entry asks for a portal
                    // start. Otherwise those fields keep whatever the constructor gave them.
                    if (inQuestFleetData.fleetMakeup[fleetMakeupCounter].startInPortal) {
                        newFleetUnit.startInFleetPortal = true;
                        newFleetUnit.timeToExitPortal = inQuestFleetData.fleetMakeup[fleetMakeupCounter].timeToSpawn;
                    }
                    newFleetUnit.portalToStartIn = inQuestFleetData.fleetMakeup[fleetMakeupCounter].portalToStartIn;
                    newFleetUnit.partOfWave = inQuestFleetData.fleetMakeup[fleetMakeupCounter].partOfWave;
                    newFleetUnit.hasSpecialStartPos = inQuestFleetData.fleetMakeup[fleetMakeupCounter].hasSpecialStartPos;
                    newFleetUnit.specialStartPos = inQuestFleetData.fleetMakeup[fleetMakeupCounter].specialStartPos;
                    newFleetUnit.hasSpecialStartRot = inQuestFleetData.fleetMakeup[fleetMakeupCounter].hasSpecialStartRot;
                    newFleetUnit.specialStartRot = inQuestFleetData.fleetMakeup[fleetMakeupCounter].specialStartRot;
                    // The unit's starting health and shields are split evenly among its selection
                    // objects. When selectionItems is 0 the body never runs, so the division
                    // inside it is never reached.
                    for (int j = 0; j < selectionItems; j++) {
                        CampaignFleetUnit newSelectionUnit = new CampaignFleetUnit();
                        newSelectionUnit.type = inGame.LookupUnitTypeInfo(newFleetUnit.type).selectionObjectType;
                        // Example: maxHealth 1000, startingHealthPercent 0.8 and 4 selection items
                        // give each selection object 1000 × 0.8 / 4 = 200 health.
                        newSelectionUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingHealthPercent / selectionItems;
                        newSelectionUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingShieldsPercent / selectionItems;
                        newSelectionUnit.startInFleetPortal = newFleetUnit.startInFleetPortal;
                        newFleetUnit.selectionObjects.Add(newSelectionUnit);
                    }
                    // The entry's upgrades, subsystem buildings and buffs are appended in list
                    // order to each unit's own lists. Duplicates in the entry stay duplicated on
                    // the unit.
                    for (int j = 0; j < inQuestFleetData.fleetMakeup[fleetMakeupCounter].unitUpgrades.Count; j++) {
                        newFleetUnit.unitUpgrades.Add(inQuestFleetData.fleetMakeup[fleetMakeupCounter].unitUpgrades[j]);
                    }
                    for (int j = 0; j < inQuestFleetData.fleetMakeup[fleetMakeupCounter].subSystemBuildings.Count; j++) {
                        newFleetUnit.subSystemBuildings.Add(inQuestFleetData.fleetMakeup[fleetMakeupCounter].subSystemBuildings[j]);
                    }
                    for (int j = 0; j < inQuestFleetData.fleetMakeup[fleetMakeupCounter].specialBuffs.Count; j++) {
                        newFleetUnit.specialBuffs.Add(inQuestFleetData.fleetMakeup[fleetMakeupCounter].specialBuffs[j]);
                    }
                    
                    // Every unit built from this entry receives the same upgrades, buildings and
                    // buffs.
                    inQuestFleetData.fleetUnits.Add(newFleetUnit);
                }
                
                // The fixed batch ignores turn and difficulty. Exactly `number` units are added,
                // and a zero or negative number adds none.
                for (int i = 0; i < inQuestFleetData.fleetMakeup[fleetMakeupCounter].number; i++) {
                    CampaignFleetUnit newFleetUnit = new CampaignFleetUnit();
                    newFleetUnit.type = inQuestFleetData.fleetMakeup[fleetMakeupCounter].type;
                    newFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingHealthPercent;
                    newFleetUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingShieldsPercent;
                    newFleetUnit.veterancyExp = inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingExp;
                    newFleetUnit.celestialBodyBuildOffset = inQuestFleetData.fleetMakeup[fleetMakeupCounter].celestialBodyBuildOffset;
                    newFleetUnit.CBBuildOffsetAbsolute = inQuestFleetData.fleetMakeup[fleetMakeupCounter].CBBuildOffsetAbsolute;
                    newFleetUnit.celestialBodyName = inQuestFleetData.fleetMakeup[fleetMakeupCounter].celestialBodyName;
                    if (newFleetUnit.veterancyExp > inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp) {
                        newFleetUnit.veterancyExp = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp;
                    }
                    int selectionItems = inGame.LookupUnitTypeInfo(newFleetUnit.type).numSelectionObjects;
                    if (inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingSelectionItems != -1) {
                        selectionItems = inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingSelectionItems;
                    }
                    newFleetUnit.id = inGame.NextNewCampaignUnitID();
                    if (inQuestFleetData.fleetMakeup[fleetMakeupCounter].startInPortal) {
                        newFleetUnit.startInFleetPortal = true;
                        newFleetUnit.timeToExitPortal = inQuestFleetData.fleetMakeup[fleetMakeupCounter].timeToSpawn;
                    }
                    newFleetUnit.hasSpecialStartPos = inQuestFleetData.fleetMakeup[fleetMakeupCounter].hasSpecialStartPos;
                    newFleetUnit.specialStartPos = inQuestFleetData.fleetMakeup[fleetMakeupCounter].specialStartPos;
                    newFleetUnit.hasSpecialStartRot = inQuestFleetData.fleetMakeup[fleetMakeupCounter].hasSpecialStartRot;
                    newFleetUnit.specialStartRot = inQuestFleetData.fleetMakeup[fleetMakeupCounter].specialStartRot;
                    for (int j = 0; j < selectionItems; j++) {
                        CampaignFleetUnit newSelectionUnit = new CampaignFleetUnit();
                        newSelectionUnit.type = inGame.LookupUnitTypeInfo(newFleetUnit.type).selectionObjectType;
                        newSelectionUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingHealthPercent / selectionItems;
                        newSelectionUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * inQuestFleetData.fleetMakeup[fleetMakeupCounter].startingShieldsPercent / selectionItems;
                        newFleetUnit.selectionObjects.Add(newSelectionUnit);
                    }
                    // Preset base buildings are added before the entry's own subSystemBuildings,
                    // so on these units the preset layout comes first in the list.
                    if (inQuestFleetData.fleetMakeup[fleetMakeupCounter].presetBaseType != 0) {
                        //set it up
                        SetupPresetBases(newFleetUnit, inQuestFleetData.fleetMakeup[fleetMakeupCounter].presetBaseType);
                    }
                    for (int j = 0; j < inQuestFleetData.fleetMakeup[fleetMakeupCounter].unitUpgrades.Count; j++) {
                        newFleetUnit.unitUpgrades.Add(inQuestFleetData.fleetMakeup[fleetMakeupCounter].unitUpgrades[j]);
                    }
                    for (int j = 0; j < inQuestFleetData.fleetMakeup[fleetMakeupCounter].subSystemBuildings.Count; j++) {
                        newFleetUnit.subSystemBuildings.Add(inQuestFleetData.fleetMakeup[fleetMakeupCounter].subSystemBuildings[j]);
                    }
                    for (int j = 0; j < inQuestFleetData.fleetMakeup[fleetMakeupCounter].specialBuffs.Count; j++) {
                        newFleetUnit.specialBuffs.Add(inQuestFleetData.fleetMakeup[fleetMakeupCounter].specialBuffs[j]);
                    }
                    
                    inQuestFleetData.fleetUnits.Add(newFleetUnit);
                }
            }
            
            // The return value is the same instance that was passed in, now holding the rebuilt
            // units.
            return inQuestFleetData;
        }
        
        /// <summary>
        /// Maps the campaign difficulty to the per-turn growth used by SetupEnemyFleet: 0.2 easy,
        /// 0.25 normal, 0.3 hard.
        /// </summary>
        public float GetGrowthFactor(Game1 inGame) {
            // Any other difficulty string gets 0.33, which is higher than every named setting.
            float growthFactor = 0.33f;
            if (inGame.campaignData.difficulty == "easy") {
                growthFactor = 0.2f;
            }
            else if (inGame.campaignData.difficulty == "normal") {
                growthFactor = 0.25f;
            }
            else if (inGame.campaignData.difficulty == "hard") {
                growthFactor = 0.3f;
            }
            
            return growthFactor;
        }
        
        /// <summary>
        /// Rebuilds every fleet in enemyPlayers for the given turn. The order of steps matters.
        /// First, hostile fleets' scaled costs are summed into potentialEnemyDPSM, and this total
        /// must exist before any fleet is topped up. Next, each fleet gets its scaled and fixed
        /// units. Finally, on normal or hard with matchPlayerFleetStrength set, qualifying hostile
        /// fleets receive extra units until their cost reaches a target derived from the player's
        /// fleet. Costs throughout are sums of baseCostCreditsCampaign.
        /// </summary>
        public void SetupEnemyFleet(Game1 inGame, int currentTurn) {
            float growthFactor = GetGrowthFactor(inGame);
            // Only fleets flagged usesDefaultStartingResources get credits and ore set: 150000 on
            // easy, 200000 on normal and 250000 on hard. Other difficulty strings leave every
            // fleet's resources unchanged.
            if (inGame.campaignData.difficulty == "easy") {
                for (int i = 0; i < enemyPlayers.Count; i++) {
                    if (enemyPlayers[i].usesDefaultStartingResources == true) {
                        enemyPlayers[i].startingCredits = 150000;
                        enemyPlayers[i].startingOre = 150000;
                    }
                }
            }
            else if (inGame.campaignData.difficulty == "normal") {
                for (int i = 0; i < enemyPlayers.Count; i++) {
                    if (enemyPlayers[i].usesDefaultStartingResources == true) {
                        enemyPlayers[i].startingCredits = 200000;
                        enemyPlayers[i].startingOre = 200000;
                    }
                }
            }
            else if (inGame.campaignData.difficulty == "hard") {
                for (int i = 0; i < enemyPlayers.Count; i++) {
                    if (enemyPlayers[i].usesDefaultStartingResources == true) {
                        enemyPlayers[i].startingCredits = 250000;
                        enemyPlayers[i].startingOre = 250000;
                    }
                }
            }
            
            // Total scaled-unit cost across all hostile fleets. Later, each fleet's share of this
            // total scales the player budget, so a fleet that supplies half of the hostile cost is
            // matched against half of the player's strength.
            float potentialEnemyDPSM = 0f;
            for (int i = 0; i < enemyPlayers.Count; i++) {
                bool isAnEnemy = false;
                // A fleet counts as hostile if its owner equals any entry in enemiesList. The flag
                // is only ever set to true, so one match is enough.
                for (int j = 0; j < enemiesList.Count; j++) {
                    if (enemyPlayers[i].owner == enemiesList[j]) {
                        isAnEnemy = true;
                    }
                }
                if (isAnEnemy == true) {
                    for (int fleetMakeupCounter = 0; fleetMakeupCounter < enemyPlayers[i].fleetMakeup.Count; fleetMakeupCounter++) {
                        // The count is raised to minNumber or lowered to maxNumber only when the
                        // matching flag is on. The max check runs second, so if minNumber exceeds
                        // maxNumber, the max wins.
                        float numOfUnits = (5 + (currentTurn * growthFactor)) * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].percent;
                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].useMin == true) {
                            if (numOfUnits < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].minNumber) {
                                numOfUnits = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].minNumber;
                            }
                        }
                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].useMax == true) {
                            if (numOfUnits > enemyPlayers[i].fleetMakeup[fleetMakeupCounter].maxNumber) {
                                numOfUnits = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].maxNumber;
                            }
                        }
                        // As with the build loops, a fractional count rounds up. For example, 3.1
                        // adds four costs. Fixed `number` units are not counted in this total.
                        for (int j = 0; j < numOfUnits; j++) {
                            potentialEnemyDPSM += inGame.LookupUnitTypeInfo(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].type).baseCostCreditsCampaign;
                        }
                    }
                }
            }
            
            // Every fleet is rebuilt whether or not it is hostile. Hostility only decides the
            // later top-up.
            for (int i = 0; i < enemyPlayers.Count; i++) {
                enemyPlayers[i].fleetUnits.Clear();
                // Cost of everything built for this fleet: scaled units, fixed units and later
                // top-up units.
                float currentFleetDPSM = 0f;
                // Cost of scaled and top-up units only. Fixed units are left out, so this figure
                // is what gets compared with the fleet's share of potentialEnemyDPSM.
                float currentFleetDPSMUncapped = 0f;
                // Set when at least one spawned unit comes from an entry that allows percent
                // adjustment and has a nonzero percent. Without such a unit, the top-up step is
                // skipped entirely.
                bool cantGoOver = false;
                // This repeats the count and clamping from the potential pass, so for a hostile
                // fleet the scaled cost here matches what that fleet contributed to
                // potentialEnemyDPSM.
                for (int fleetMakeupCounter = 0; fleetMakeupCounter < enemyPlayers[i].fleetMakeup.Count; fleetMakeupCounter++) {
                    float numOfUnits = (5 + (currentTurn * growthFactor)) * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].percent;
                    if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].useMin == true) {
                        if (numOfUnits < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].minNumber) {
                            numOfUnits = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].minNumber;
                        }
                    }
                    if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].useMax == true) {
                        if (numOfUnits > enemyPlayers[i].fleetMakeup[fleetMakeupCounter].maxNumber) {
                            numOfUnits = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].maxNumber;
                        }
                    }
                    // Each scaled unit adds its type's campaign cost to both running totals before
                    // it is built.
                    for (int j = 0; j < numOfUnits; j++) {
                        currentFleetDPSM += inGame.LookupUnitTypeInfo(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].type).baseCostCreditsCampaign;
                        currentFleetDPSMUncapped += inGame.LookupUnitTypeInfo(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].type).baseCostCreditsCampaign;
                        // The flag is set inside the per-unit loop, so an entry whose rounded
                        // count is zero does not enable the top-up even if it allows percent
                        // adjustment.
                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].allowsPercentAdjustment == true && enemyPlayers[i].fleetMakeup[fleetMakeupCounter].percent != 0) {
                            cantGoOver = true;
                        }
                        CampaignFleetUnit newFleetUnit = new CampaignFleetUnit();
                        newFleetUnit.type = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].type;
                        newFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingHealthPercent;
                        newFleetUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingShieldsPercent;
                        newFleetUnit.veterancyExp = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingExp;
                        // Scaled units in this path also copy percentBuilt from the entry.
                        newFleetUnit.percentBuilt = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].percentBuilt;
                        newFleetUnit.celestialBodyBuildOffset = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].celestialBodyBuildOffset;
                        newFleetUnit.CBBuildOffsetAbsolute = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].CBBuildOffsetAbsolute;
                        newFleetUnit.celestialBodyName = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].celestialBodyName;
                        if (newFleetUnit.veterancyExp > inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp) {
                            newFleetUnit.veterancyExp = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp;
                        }
                        int selectionItems = inGame.LookupUnitTypeInfo(newFleetUnit.type).numSelectionObjects;
                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingSelectionItems != -1) {
                            selectionItems = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingSelectionItems;
                        }
                        // IDs are drawn in order: fleet by fleet, entry by entry, scaled units
                        // before fixed units, and top-up units last.
                        newFleetUnit.id = inGame.NextNewCampaignUnitID();
                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startInPortal) {
                            newFleetUnit.startInFleetPortal = true;
                            newFleetUnit.timeToExitPortal = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].timeToSpawn;
                        }
                        newFleetUnit.portalToStartIn = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].portalToStartIn;
                        newFleetUnit.partOfWave = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].partOfWave;
                        newFleetUnit.hasSpecialStartPos = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].hasSpecialStartPos;
                        newFleetUnit.specialStartPos = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialStartPos;
                        newFleetUnit.hasSpecialStartRot = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].hasSpecialStartRot;
                        newFleetUnit.specialStartRot = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialStartRot;
                        // Selection objects take an even share of the unit's starting health and
                        // shields and inherit its portal-start flag.
                        for (int k = 0; k < selectionItems; k++) {
                            CampaignFleetUnit newSelectionUnit = new CampaignFleetUnit();
                            newSelectionUnit.type = inGame.LookupUnitTypeInfo(newFleetUnit.type).selectionObjectType;
                            newSelectionUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingHealthPercent / selectionItems;
                            newSelectionUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingShieldsPercent / selectionItems;
                            newSelectionUnit.startInFleetPortal = newFleetUnit.startInFleetPortal;
                            newFleetUnit.selectionObjects.Add(newSelectionUnit);
                        }
                        for (int k = 0; k < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].unitUpgrades.Count; k++) {
                            newFleetUnit.unitUpgrades.Add(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].unitUpgrades[k]);
                        }
                        for (int k = 0; k < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].subSystemBuildings.Count; k++) {
                            newFleetUnit.subSystemBuildings.Add(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].subSystemBuildings[k]);
                        }
                        for (int k = 0; k < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialBuffs.Count; k++) {
                            newFleetUnit.specialBuffs.Add(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialBuffs[k]);
                        }
                        // The entry's upgrades, buildings and buffs have already been appended at
                        // this point, so the unit is complete when it is added.
                        enemyPlayers[i].fleetUnits.Add(newFleetUnit);
                    }
                    // Fixed units add only to currentFleetDPSM, so they count toward reaching the
                    // top-up target but not toward this fleet's uncapped strength.
                    for (int j = 0; j < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].number; j++) {
                        currentFleetDPSM += inGame.LookupUnitTypeInfo(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].type).baseCostCreditsCampaign;
                        CampaignFleetUnit newFleetUnit = new CampaignFleetUnit();
                        newFleetUnit.type = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].type;
                        newFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingHealthPercent;
                        newFleetUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingShieldsPercent;
                        newFleetUnit.veterancyExp = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingExp;
                        newFleetUnit.percentBuilt = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].percentBuilt;
                        newFleetUnit.celestialBodyBuildOffset = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].celestialBodyBuildOffset;
                        newFleetUnit.CBBuildOffsetAbsolute = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].CBBuildOffsetAbsolute;
                        newFleetUnit.celestialBodyName = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].celestialBodyName;
                        if (newFleetUnit.veterancyExp > inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp) {
                            newFleetUnit.veterancyExp = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp;
                        }
                        int selectionItems = inGame.LookupUnitTypeInfo(newFleetUnit.type).numSelectionObjects;
                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingSelectionItems != -1) {
                            selectionItems = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingSelectionItems;
                        }
                        newFleetUnit.id = inGame.NextNewCampaignUnitID();
                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startInPortal) {
                            newFleetUnit.startInFleetPortal = true;
                            newFleetUnit.timeToExitPortal = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].timeToSpawn;
                        }
                        newFleetUnit.portalToStartIn = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].portalToStartIn;
                        newFleetUnit.partOfWave = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].partOfWave;
                        newFleetUnit.hasSpecialStartPos = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].hasSpecialStartPos;
                        newFleetUnit.specialStartPos = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialStartPos;
                        newFleetUnit.hasSpecialStartRot = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].hasSpecialStartRot;
                        newFleetUnit.specialStartRot = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialStartRot;
                        for (int k = 0; k < selectionItems; k++) {
                            CampaignFleetUnit newSelectionUnit = new CampaignFleetUnit();
                            newSelectionUnit.type = inGame.LookupUnitTypeInfo(newFleetUnit.type).selectionObjectType;
                            newSelectionUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingHealthPercent / selectionItems;
                            newSelectionUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingShieldsPercent / selectionItems;
                            newFleetUnit.selectionObjects.Add(newSelectionUnit);
                        }
                        // A nonzero presetBaseType adds the preset layout ahead of the entry's own
                        // subsystem buildings, and only fixed units get it.
                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].presetBaseType != 0) {
                            //set it up
                            SetupPresetBases(newFleetUnit, enemyPlayers[i].fleetMakeup[fleetMakeupCounter].presetBaseType);
                        }
                        for (int k = 0; k < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].unitUpgrades.Count; k++) {
                            newFleetUnit.unitUpgrades.Add(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].unitUpgrades[k]);
                        }
                        for (int k = 0; k < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].subSystemBuildings.Count; k++) {
                            newFleetUnit.subSystemBuildings.Add(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].subSystemBuildings[k]);
                        }
                        for (int k = 0; k < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialBuffs.Count; k++) {
                            newFleetUnit.specialBuffs.Add(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialBuffs[k]);
                        }
                        
                        enemyPlayers[i].fleetUnits.Add(newFleetUnit);
                    }
                }
                
                // Hostility is checked again for this fleet, with the same owner match as the
                // potential pass.
                bool isAnEnemy1 = false;
                for (int k = 0; k < enemiesList.Count; k++) {
                    if (enemyPlayers[i].owner == enemiesList[k]) {
                        isAnEnemy1 = true;
                    }
                }
                // Player strength used as the budget. A supply limit takes precedence, then a
                // unit-count limit, and otherwise the summed cost of the player's campaign fleet.
                float playerPrevFleetDPSM = 0f;
                if (hasLimitedSupplyAmount) {
                    playerPrevFleetDPSM = limitedSupplyAmount;
                }
                else if (hasLimitedUnitCount) {
                    // A unit-count limit is valued at 200 per unit. For example, a limit of 10
                    // gives 2000.
                    playerPrevFleetDPSM = limitedUnitCount * 200;
                }
                else {
                    // Adds up the campaign cost of the player's current fleet units.
                    for (int j = 0; j < inGame.campaignData.campaignFleetData.fleetUnits.Count; j++) {
                        //add up unit prices
                        if (hasForcedUnitSet) {
                            // With a forced unit set, only units whose id appears in chosenUnits
                            // are counted, and a unit whose id appears twice there is counted
                            // twice. This branch does not exclude CommandShip.
                            for (int k = 0; k < inGame.campaignData.chosenUnits.Count; k++) {
                                if (inGame.campaignData.campaignFleetData.fleetUnits[j].id == inGame.campaignData.chosenUnits[k]) {
                                    playerPrevFleetDPSM += inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[j].type).baseCostCreditsCampaign;
                                }
                            }
                        }
                        else if (inGame.campaignData.campaignFleetData.fleetUnits[j].type != "CommandShip") {
                            // Without a forced set, every unit except the "CommandShip" type is
                            // counted.
                            playerPrevFleetDPSM += inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[j].type).baseCostCreditsCampaign;
                        }
                    }
                }
                // On easy, a fleet stronger than the player is pulled toward the player's figure
                // with weights 1:2. For example, uncapped 3000 and player 1500 give (3000 + 1500 +
                // 1500) / 3 = 2000. The result is then capped at 4500.
                if (inGame.campaignData.difficulty == "easy") {
                    if (playerPrevFleetDPSM < currentFleetDPSMUncapped) {
                        currentFleetDPSMUncapped = (currentFleetDPSMUncapped + playerPrevFleetDPSM + playerPrevFleetDPSM) / 3f;
                    }
                    if (currentFleetDPSMUncapped > 4500f) {
                        currentFleetDPSMUncapped = 4500f;
                    }
                }
                // The top-up needs all of the following: strength matching turned on for this
                // node, a positive uncapped cost, at least one adjustable entry that produced a
                // unit, a hostile owner, and normal or hard difficulty.
                if (matchPlayerFleetStrength == true && currentFleetDPSMUncapped > 0) {
                    if (cantGoOver == true) {
                        if (isAnEnemy1 == true) {
                            if ((inGame.campaignData.difficulty == "normal" || inGame.campaignData.difficulty == "hard")) {
                                // Scales the player's figure by this fleet's share of all hostile
                                // scaled cost. For example, player 6000, uncapped 2000 and
                                // potential 4000 give 6000 × 2000 / 4000 = 3000. The share is
                                // skipped when the potential is zero, which avoids dividing by it.
                                if (potentialEnemyDPSM > 0) {
                                    playerPrevFleetDPSM *= (currentFleetDPSMUncapped / potentialEnemyDPSM);
                                }
                                // If the fleet is weaker than the budget, the budget is pulled
                                // toward it with weights 2:1. For example, uncapped 2000 and
                                // budget 3000 give 7000 / 3 ≈ 2333. Otherwise the budget is
                                // reduced to three quarters.
                                if (currentFleetDPSMUncapped < playerPrevFleetDPSM) {
                                    playerPrevFleetDPSM = (currentFleetDPSMUncapped + currentFleetDPSMUncapped + playerPrevFleetDPSM) / 3f;
                                }
                                else {
                                    playerPrevFleetDPSM *= 0.75f;
                                }
                                // Caps the budget at 5000 on hard and 4500 on normal.
                                if (inGame.campaignData.difficulty == "hard") {
                                    if (playerPrevFleetDPSM > 5000f) {
                                        playerPrevFleetDPSM = 5000f;
                                    }
                                }
                                else if (playerPrevFleetDPSM > 4500f) {
                                    playerPrevFleetDPSM = 4500f;
                                }
                                
                                // The target is a fraction of the budget: 0.7 ×
                                // matchPlayerFleetMultiplier, or 0.85 × the multiplier on hard.
                                // For example, a budget of 2333 on hard with multiplier 1 gives a
                                // target of about 1983.
                                float variancePercent = 0.7f * matchPlayerFleetMultiplier;
                                if (inGame.campaignData.difficulty == "hard") {
                                    variancePercent = 0.85f * matchPlayerFleetMultiplier;
                                }
                                // Grows by 0.05 on each pass and is added to every entry's percent
                                // to work out how many extra units that entry may add.
                                float variancePercentCounter = 0f;
                                // Passes continue while the fleet's total cost, fixed units
                                // included, stays below the target.
                                while (currentFleetDPSM < (playerPrevFleetDPSM * variancePercent)) {
                                    variancePercentCounter += 0.05f;
                                    // Each pass walks the entries in makeup order, so earlier
                                    // entries get the first chance to fill the gap.
                                    for (int fleetMakeupCounter = 0; fleetMakeupCounter < enemyPlayers[i].fleetMakeup.Count; fleetMakeupCounter++) {
                                        // origNumOfUnits is the entry's normal scaled count, and
                                        // numOfUnits is the count with the raised percent. For
                                        // example, base 7.5 (turn 10 at growth 0.25) and percent
                                        // 0.4 give 3.0 and, on the first pass, 7.5 × 0.45 = 3.375.
                                        float origNumOfUnits = (5 + (currentTurn * growthFactor)) * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].percent;
                                        float numOfUnits = (5 + (currentTurn * growthFactor)) * (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].percent + variancePercentCounter);
                                        // The clamps here replace the baseline rather than the
                                        // raised count. Below minNumber, the baseline becomes
                                        // minNumber, so the difference is negative and nothing is
                                        // added. Above maxNumber, the extra is measured from
                                        // maxNumber.
                                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].useMin == true) {
                                            if (numOfUnits < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].minNumber) {
                                                origNumOfUnits = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].minNumber;
                                            }
                                        }
                                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].useMax == true) {
                                            if (numOfUnits > enemyPlayers[i].fleetMakeup[fleetMakeupCounter].maxNumber) {
                                                origNumOfUnits = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].maxNumber;
                                            }
                                        }
                                        // The remainder is the extra count for this pass. In the
                                        // example, 3.375 − 3.0 = 0.375, which rounds up to one
                                        // unit. Each pass works out its extras from scratch and
                                        // adds them on top of units added by earlier passes.
                                        numOfUnits -= origNumOfUnits;
                                        // An entry with percent 0 is never grown, however large
                                        // the counter gets.
                                        if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].percent == 0) {
                                            numOfUnits = 0f;
                                        }
                                        
                                        // Only entries marked allowsPercentAdjustment take part in
                                        // the top-up.
                                        if (numOfUnits > 0f && enemyPlayers[i].fleetMakeup[fleetMakeupCounter].allowsPercentAdjustment == true) {
                                            for (int j = 0; j < numOfUnits; j++) {
                                                // Each extra unit is added only while the fleet is
                                                // still below the target, so a pass stops adding
                                                // units as soon as the target is reached, even
                                                // partway through an entry.
                                                if (currentFleetDPSM < (playerPrevFleetDPSM * variancePercent)) {
                                                    currentFleetDPSM += inGame.LookupUnitTypeInfo(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].type).baseCostCreditsCampaign;
                                                    currentFleetDPSMUncapped += inGame.LookupUnitTypeInfo(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].type).baseCostCreditsCampaign;
                                                    // Top-up units are built like scaled units and add
                                                    // to both running totals, but they receive no preset
                                                    // bases.
                                                    CampaignFleetUnit newFleetUnit = new CampaignFleetUnit();
                                                    newFleetUnit.type = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].type;
                                                    newFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingHealthPercent;
                                                    newFleetUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingShieldsPercent;
                                                    newFleetUnit.veterancyExp = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingExp;
                                                    newFleetUnit.percentBuilt = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].percentBuilt;
                                                    newFleetUnit.celestialBodyBuildOffset = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].celestialBodyBuildOffset;
                                                    newFleetUnit.CBBuildOffsetAbsolute = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].CBBuildOffsetAbsolute;
                                                    newFleetUnit.celestialBodyName = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].celestialBodyName;
                                                    if (newFleetUnit.veterancyExp > inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp) {
                                                        newFleetUnit.veterancyExp = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxExp;
                                                    }
                                                    int selectionItems = inGame.LookupUnitTypeInfo(newFleetUnit.type).numSelectionObjects;
                                                    if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingSelectionItems != -1) {
                                                        selectionItems = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingSelectionItems;
                                                    }
                                                    newFleetUnit.id = inGame.NextNewCampaignUnitID();
                                                    if (enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startInPortal) {
                                                        newFleetUnit.startInFleetPortal = true;
                                                        newFleetUnit.timeToExitPortal = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].timeToSpawn;
                                                    }
                                                    newFleetUnit.portalToStartIn = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].portalToStartIn;
                                                    newFleetUnit.partOfWave = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].partOfWave;
                                                    newFleetUnit.hasSpecialStartPos = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].hasSpecialStartPos;
                                                    newFleetUnit.specialStartPos = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialStartPos;
                                                    newFleetUnit.hasSpecialStartRot = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].hasSpecialStartRot;
                                                    newFleetUnit.specialStartRot = enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialStartRot;
                                                    for (int k = 0; k < selectionItems; k++) {
                                                        CampaignFleetUnit newSelectionUnit = new CampaignFleetUnit();
                                                        newSelectionUnit.type = inGame.LookupUnitTypeInfo(newFleetUnit.type).selectionObjectType;
                                                        newSelectionUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingHealthPercent / selectionItems;
                                                        newSelectionUnit.currentShields = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxShields * enemyPlayers[i].fleetMakeup[fleetMakeupCounter].startingShieldsPercent / selectionItems;
                                                        newSelectionUnit.startInFleetPortal = newFleetUnit.startInFleetPortal;
                                                        newFleetUnit.selectionObjects.Add(newSelectionUnit);
                                                    }
                                                    for (int k = 0; k < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].unitUpgrades.Count; k++) {
                                                        newFleetUnit.unitUpgrades.Add(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].unitUpgrades[k]);
                                                    }
                                                    for (int k = 0; k < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].subSystemBuildings.Count; k++) {
                                                        newFleetUnit.subSystemBuildings.Add(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].subSystemBuildings[k]);
                                                    }
                                                    for (int k = 0; k < enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialBuffs.Count; k++) {
                                                        newFleetUnit.specialBuffs.Add(enemyPlayers[i].fleetMakeup[fleetMakeupCounter].specialBuffs[k]);
                                                    }
                                                    // Top-up units go after every scaled and fixed unit
                                                    // in fleetUnits.
                                                    enemyPlayers[i].fleetUnits.Add(newFleetUnit);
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
        
        /// <summary>
        /// Appends a preset base layout to the unit's subSystemBuildings without clearing what is
        /// already there. The layout depends only on whether the unit's type is "CommandShip";
        /// inType is not read in this method.
        /// </summary>
        public void SetupPresetBases(CampaignFleetUnit inFleetUnit, int inType) {
            // The CommandShip layout adds five buildings: the command ship at the origin, a
            // shipyard and two defense platforms at −50000 on x, and a refinery at +50000 on both
            // x and z.
            if (inFleetUnit.type == "CommandShip") {
                SubSystemBuilding newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "CommandShip";
                newDescriptor.offset = new Vector3(0f, 0f, 0f);
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "SCruiserShipyard";
                newDescriptor.offset = new Vector3(-50000f, 0f, 0f);
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "defensePlatform1";
                newDescriptor.offset = new Vector3(-50000f, 0f, 0f);
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "defensePlatform1";
                newDescriptor.offset = new Vector3(-50000f, 0f, 0f);
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "SRefinery";
                newDescriptor.offset = new Vector3(50000f, 0f, 50000f);
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
            }
            else {
                // The other layout adds nine buildings: a command center at the origin, five
                // refineries at −50000 on x and three reactors at +50000 on x.
                SubSystemBuilding newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "CommandCenter";
                newDescriptor.offset = new Vector3(0f, 0f, 0f);
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "refinery";
                newDescriptor.offset = new Vector3(-50000f, 0f, 0f);
                // Each refinery in this layout is given a rotation of π. The command center and
                // reactors leave rotation as constructed.
                newDescriptor.rotation = (float)Math.PI;
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "refinery";
                newDescriptor.offset = new Vector3(-50000f, 0f, 0f);
                newDescriptor.rotation = (float)Math.PI;
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "refinery";
                newDescriptor.offset = new Vector3(-50000f, 0f, 0f);
                newDescriptor.rotation = (float)Math.PI;
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "refinery";
                newDescriptor.offset = new Vector3(-50000f, 0f, 0f);
                newDescriptor.rotation = (float)Math.PI;
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "refinery";
                newDescriptor.offset = new Vector3(-50000f, 0f, 0f);
                newDescriptor.rotation = (float)Math.PI;
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                // The three reactors share one offset and, unlike the refineries, have no rotation
                // set.
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "reactor";
                newDescriptor.offset = new Vector3(50000f, 0f, 0f);
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "reactor";
                newDescriptor.offset = new Vector3(50000f, 0f, 0f);
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
                
                newDescriptor = new SubSystemBuilding();
                newDescriptor.type = "reactor";
                newDescriptor.offset = new Vector3(50000f, 0f, 0f);
                inFleetUnit.subSystemBuildings.Add(newDescriptor);
            }
        }
    }
}
