/*
 * Applies the effects of one dialogue choice to the shared campaign state that both methods reach
 * through inInterfaceRF.controller.controllerGame. GetReturnType serves map-node dialogue and
 * GetQuestReturnType serves quest dialogue. Both first apply conditions and grant rewards (units,
 * ore, credits, techs, buffs, relationship changes, unlocks and quests), then run the specialType
 * store or repair action. Each then acts on resultType: close the dialogue, move to a weighted
 * random screen or, for nodes only, start a battle. GetReturnType also copies this option's level
 * settings and enemies onto the current node, while GetQuestReturnType can reinitialise the node
 * and save. Each call seeds one Random with inSeed, so the buff target and the next screen repeat
 * for a repeated seed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The public fields all have initializers, so an option built with the empty constructor
    /// already holds a complete set of defaults. A default option changes no level setting, reloads
    /// nothing, grants nothing and closes the dialogue.
    /// </summary>
    [Serializable()]
    public class CampaignDialogueOption
    {
        /// <summary>
        /// This text is copied into currentDialogueOptions (campaignData's or the quest's) whenever
        /// a screen holding this option is displayed.
        /// </summary>
        public string optionText = "null";
        /// <summary>
        /// Only "continue" and "changeScreen" are recognised by both methods, and "battle" is
        /// recognised by GetReturnType alone. Any other value skips all follow-up handling, and the
        /// dialogue stays as it is.
        /// </summary>
        public string resultType = "continue";
        /// <summary>
        /// The values "purchase", "cancelPurchase" and "repair" act in both methods, and
        /// "replaceFlagship" acts in GetReturnType only. "battleResults" matches an empty branch,
        /// and the default "null" matches no branch, so nothing runs.
        /// </summary>
        public string specialType = "null";
        /// <summary>
        /// Each entry's chance is summed in list order against one random number in [0,1). For
        /// example, chances 0.3 and 0.7 split the range at 0.3. The entry's screenIndex becomes the
        /// new current screen.
        /// </summary>
        public List<CampaignPossibleNextScreen> possibleNextScreens = new List<CampaignPossibleNextScreen>();
        public List<Vector2> battleResultScreens = new List<Vector2>();
        /// <summary>
        /// These are applied first, in list order, before any reward is granted.
        /// </summary>
        public List<CampaignDialogueCondition> conditions = new List<CampaignDialogueCondition>();

        /// <summary>
        /// conditionsVictory and conditionsDefeat are copied onto the current node by every
        /// GetReturnType call, whatever the result type.
        /// </summary>
        public int conditionsVictory = 1;
        public int conditionsDefeat = 1;

        /// <summary>
        /// The multipliers default to 1 and overwrite the node's values on every GetReturnType
        /// call. An option that keeps the defaults therefore resets earlier multipliers back to 1.
        /// </summary>
        public float salvagesOreMultiplier = 1;
        public float salvagesCreditsMultiplier = 1;

        /// <summary>
        /// Written onto the node before resultType is handled. On "continue" it selects the first
        /// battle outcome of the current screen whose triggerSet equals it.
        /// </summary>
        public int triggerSet = 1;

        /// <summary>
        /// Appended to the node's enemiesList on each call, with no duplicate check. Choosing the
        /// option twice adds the names twice.
        /// </summary>
        public List<String> enemiesList = new List<String>();
        /// <summary>
        /// Appended to the node's alliesList in the same way, also without a duplicate check.
        /// </summary>
        public List<String> alliesList = new List<String>();

        /// <summary>
        /// These two strings, along with levelType and the width and length below, reach the node
        /// only when changeLevelType is true.
        /// </summary>
        public string levelTypeString = "campaignSkirmish";
        public string levelTypeString2 = "";
        /// <summary>
        /// Copied to the node only under changeLevelType. The defaults are used unchanged whenever
        /// the flag is set and they were not overridden.
        /// </summary>
        public int levelSystemWidth = 3200000;
        public int levelSystemLength = 3200000;
        /// <summary>
        /// Applied only when changePortalPosition is true, which also marks the node as having a
        /// custom portal position.
        /// </summary>
        public Vector3 portalPosition = new Vector3(0, 0, 0);
        /// <summary>
        /// Applied only when changeSpawnPosition is true, which also sets the node's
        /// hasCustomSpawnPosition.
        /// </summary>
        public Vector3 spawnPosition = new Vector3(0, 0, 0);
        /// <summary>
        /// Copied to the node only when changeAllowFlagship is true. Otherwise the node keeps its
        /// own setting.
        /// </summary>
        public Boolean allowFlagship = true;

        /// <summary>
        /// These fleets are merged into the node's enemyPlayers by owner. A fleet whose owner is
        /// not present is added as a new entry, and SetupEnemyFleet then runs once for the node.
        /// </summary>
        public List<CampaignFleetData> enemyUnitsToAdd = new List<CampaignFleetData>();

        /// <summary>
        /// Passed to InitCampaignNode when GetQuestReturnType reloads the current node.
        /// </summary>
        public String levelToReload = "null";
        /// <summary>
        /// When true, the reload uses the node's current nodeProperties and overwrites
        /// reloadNewProperties with them. When false, the reload uses this option's own
        /// reloadNewProperties.
        /// </summary>
        public Boolean keepExistingProperties = true;
        /// <summary>
        /// A reload happens only when both reloadLevel and this flag are true. Otherwise the reload
        /// fields are ignored.
        /// </summary>
        public Boolean reloadTargetsCurrentNode = true;

        /// <summary>
        /// retreatResult and victoryResult are copied onto the node only when a battle starts from
        /// this option.
        /// </summary>
        public String retreatResult = "defeat";
        public String victoryResult = "victory";

        /// <summary>
        /// Each listed unit receives a fresh id from NextNewCampaignUnitID just before it joins the
        /// fleet, replacing any id set on it here.
        /// </summary>
        public List<CampaignFleetUnit> unitsToGive = new List<CampaignFleetUnit>();
        /// <summary>
        /// Each buff goes to at most one fleet unit, chosen at random among eligible units. A copy
        /// is attached, so units never share one buff instance.
        /// </summary>
        public List<Buff> specialBuffsToGive = new List<Buff>();
        /// <summary>
        /// Techs are appended to unlockedTechs with no check for ones already unlocked.
        /// </summary>
        public List<TechData> techsToGive = new List<TechData>();
        /// <summary>
        /// Matched by factionName against campaignData.characters[].name. Entries whose name
        /// matches no character have no effect.
        /// </summary>
        public List<CampaignFactionAffect> factionAffects = new List<CampaignFactionAffect>();
        /// <summary>
        /// Appended to campaignData.quests with no duplicate check.
        /// </summary>
        public List<CampaignQuest> questsToGive = new List<CampaignQuest>();
        /// <summary>
        /// Each string is added to campaignUnlockData.unlocks only if absent, and SaveUnlocks runs
        /// once per newly added unlock.
        /// </summary>
        public List<string> unlocksToGive = new List<string>();

        public bool nextZone;

        public bool overwriteSalvageSettings;
        /// <summary>
        /// Both amounts default to 0 and are copied onto the node by every GetReturnType call,
        /// overwriting the node's earlier values.
        /// </summary>
        public float salvagesOreAmount;
        public float salvagesCreditsAmount;

        /// <summary>
        /// Each change* flag gates the copy of its paired fields onto the current node. For
        /// example, changeLimitedSupplyAmount copies both newHasLimitedSupplyAmount and
        /// newLimitedSupplyAmount. A false flag leaves the node's existing values alone.
        /// </summary>
        public bool changeLevelType;
        public int levelType;
        public bool changePortalPosition;
        public bool changeSpawnPosition;
        public bool changeLimitedSupplyAmount;
        public bool newHasLimitedSupplyAmount;
        public int newLimitedSupplyAmount;
        public bool changeLimitedUnitCount;
        public bool newHasLimitedUnitCount;
        public int newLimitedUnitCount;
        public bool changeAllowFlagship;

        /// <summary>
        /// reloadLevel takes effect only in GetQuestReturnType, together with
        /// reloadTargetsCurrentNode.
        /// </summary>
        public bool reloadLevel;
        /// <summary>
        /// Overwritten with the node's nodeProperties whenever a reload runs with
        /// keepExistingProperties set. The option then keeps holding that object after the call.
        /// </summary>
        public CampaignNodeProperties reloadNewProperties;
        public int reloadTargetsNodeID;

        /// <summary>
        /// creditsToGive and oreToGive are added straight to the fleet's totals. A negative value
        /// reduces them, with no lower bound checked here.
        /// </summary>
        public float creditsToGive;
        public float oreToGive;

        /// <summary>
        /// Leaves every field at its initializer. XmlSerializer, whose namespace is imported, needs
        /// a public parameterless constructor.
        /// </summary>
        public CampaignDialogueOption()
        {
        }

        /// <summary>
        /// Runs the full effect of choosing this option on a map node's dialogue screen. The steps
        /// run in a fixed order: conditions, rewards, specialType, node settings, enemy merge and
        /// battle-result payout, then resultType. The node is picked by campaignData.currentNode,
        /// except in the branches that read inInterfaceRF.currentNode. The string returned is
        /// "null" on every path.
        /// </summary>
        public string GetReturnType(InterfaceRogueFleet inInterfaceRF, int inSeed)
        {
            // Nothing in this method reassigns toReturn.
            string toReturn = "null";
            // The buff loop draws from this generator before the changeScreen branch does. With
            // the same seed, the number of buffs granted therefore shifts which next screen is
            // picked.
            Random rand = new Random(inSeed);
            int i;
            // Conditions run before any reward, so their effects are in place when the later steps
            // read the fleet or campaign state.
            for(i = 0; i < conditions.Count; i++)
            {
                conditions[i].ApplyCondition(inInterfaceRF);
            }
            // Every option clears the battle flags, including ones that do not fight. The "battle"
            // branch below sets them back to a running battle.
            inInterfaceRF.controller.controllerGame.campaignData.battleFinished = true;
            inInterfaceRF.controller.controllerGame.campaignData.battleActive = false;
            // Ids come from the controller in list order. An option with two units takes two
            // consecutive calls to NextNewCampaignUnitID.
            for (i = 0; i < unitsToGive.Count; i++)
            {
                unitsToGive[i].id = inInterfaceRF.controller.controllerGame.NextNewCampaignUnitID();
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(unitsToGive[i]);
            }
            // Both amounts default to 0, so an option without resource rewards leaves ore and
            // credits unchanged.
            inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.ore += oreToGive;
            inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.credits += creditsToGive;
            // The tech scroll's stored items are emptied after each tech is added. The fleet
            // production, faction and quest scrolls are emptied the same way after their data
            // changes.
            for(i = 0; i < techsToGive.Count; i++)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.unlockedTechs.Add(techsToGive[i]);
                inInterfaceRF.techScroll.storagePanel.interfaceObjects.Clear();
            }
            List<int> validUnits;
            int j;
            int k;
            Boolean unitFound;
            int index;
            // A unit is eligible for a buff if it is not a flagship module, not a weapon module,
            // not of type "CommandShip" and does not already carry a buff of the same type. For
            // example, take a fleet of [CommandShip, cruiser with Shield, frigate] and a Shield
            // buff to give. Only index 2 is eligible, so validUnits is [2] and the frigate gets
            // the buff.
            for(i = 0; i < specialBuffsToGive.Count; i++)
            {
                validUnits = new List<int>();
                for(j = 0; j < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                {
                    if (!inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].isFlagshipModule
                        && !inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].isWeaponModule
                        && inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].type != "CommandShip")
                    {
                        unitFound = false;
                        for(k = 0; k < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].specialBuffs.Count; k++)
                        {
                            if (inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].specialBuffs[k].type == specialBuffsToGive[i].type)
                            {
                                unitFound = true;
                            }
                        }
                        if (!unitFound)
                        {
                            validUnits.Add(j);
                        }
                    }
                }
                // When no unit is eligible, rand.Next(0, 0) returns 0. The index < Count test then
                // fails and the buff is dropped. The draw still advances the generator.
                index = rand.Next(0, validUnits.Count);
                if(index < validUnits.Count && validUnits[index] < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count)
                {
                    // CopyObject gives the unit its own buff instance, so this option's list entry
                    // stays untouched for later calls.
                    inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[validUnits[index]].specialBuffs.Add(specialBuffsToGive[i].CopyObject());
                    inInterfaceRF.fleetProductionScroll.storagePanel.interfaceObjects.Clear();
                }
            }
            // Every character whose name matches receives the change. For example, a relationship
            // of 10 with a change of -5 becomes 5, and there is no clamping here.
            for (i = 0; i < factionAffects.Count; i++)
            {
                for(j = 0; j < inInterfaceRF.controller.controllerGame.campaignData.characters.Count; j++)
                {
                    if (factionAffects[i].factionName == inInterfaceRF.controller.controllerGame.campaignData.characters[j].name)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.characters[j].relationship += factionAffects[i].relationshipChange;
                        inInterfaceRF.factionScroll.storagePanel.interfaceObjects.Clear();
                    }
                }
            }
            // The linear search keeps unlocks free of duplicates. SaveUnlocks runs after each new
            // addition, not once at the end.
            for(i = 0; i < unlocksToGive.Count; i++)
            {
                Boolean unlockFound = false;
                for(j = 0; j < inInterfaceRF.controller.controllerGame.campaignUnlockData.unlocks.Count; j++)
                {
                    if (unlocksToGive[i] == inInterfaceRF.controller.controllerGame.campaignUnlockData.unlocks[j])
                    {
                        unlockFound = true;
                    }
                }
                if (!unlockFound)
                {
                    inInterfaceRF.controller.controllerGame.campaignUnlockData.unlocks.Add(unlocksToGive[i]);
                    inInterfaceRF.controller.controllerGame.SaveUnlocks();
                }
            }
            // Commits a store visit. Units staged in fleetUnitsTemp join the fleet, and units
            // staged in storeUnitListTemp join the node's store, with flagship modules detached in
            // both. The buy and sell lists are then cleared. tempCredits is zeroed without being
            // applied to credits.
            if(specialType == "purchase")
            {
                for(i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp.Count; i++)
                {
                    if (inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp[i].isFlagshipModule)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp[i].isAttachedToFlagship = false;
                    }
                    inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp[i]);
                }
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp.Clear();
                for (i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp.Count; i++)
                {
                    if (inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp[i].isFlagshipModule)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp[i].isAttachedToFlagship = false;
                    }
                    inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp[i]);
                }
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp.Clear();
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Clear();
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Clear();
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.tempCredits = 0;
            }
            else if (specialType == "cancelPurchase")
            {
                // Undoes a store visit. Every sold unit is first removed from the store by id. The
                // loop runs backwards, so RemoveAt does not skip the element that slides into the
                // freed slot.
                for (i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
                {
                    for (j = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Count - 1; j >= 0; j--)
                    {
                        if (inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList[j].id == inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].id)
                        {
                            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.RemoveAt(j);
                        }
                    }
                }
                // Each sold unit is put back before the first fleet unit with a greater id, which
                // keeps an id-sorted fleet sorted. For example, fleet ids [3, 7, 9] and sold id 8
                // insert at index 2, giving [3, 7, 8, 9]. foundUnit stops later, larger ids from
                // inserting the same unit again. A unit with the largest id is appended.
                for (i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
                {
                    Boolean foundUnit = false;
                    for (j = 0; j < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                    {
                        if (!foundUnit && inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].id > inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].id)
                        {
                            foundUnit = true;
                            inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Insert(j, inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i]);
                        }
                    }
                    if (!foundUnit)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i]);
                    }
                }
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Clear();
                // Bought units are removed from the fleet by id, again scanning backwards. They
                // are then reinserted into the node's store in id order, using the same
                // insert-before-first-greater rule.
                for (i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Count; i++)
                {
                    for (j = inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count - 1; j >= 0; j--)
                    {
                        if (inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].id == inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i].id)
                        {
                            inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.RemoveAt(j);
                        }
                    }
                }
                for (i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Count; i++)
                {
                    Boolean foundUnit = false;
                    for (j = 0; j < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Count; j++)
                    {
                        if (!foundUnit && inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList[j].id > inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i].id)
                        {
                            foundUnit = true;
                            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Insert(j, inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i]);
                        }
                    }
                    if (!foundUnit)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i]);
                    }
                }
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Clear();
                // tempCredits is added back to credits before being zeroed. The staging lists are
                // cleared, so a later purchase starts empty.
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.credits += inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.tempCredits;
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.tempCredits = 0;
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp.Clear();
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp.Clear();
            }
            else if (specialType == "battleResults")
            {
            
            }
            else if (specialType == "repair")
            {
                // The fleet repair is handed to repairStore, and this method adds no further cost
                // or check.
                inInterfaceRF.repairStore.RepairShips();
            }
            else if (specialType == "replaceFlagship")
            {
                // Sets the flagship's type string and currentHealth to these fixed values,
                // whatever the flagship held before.
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.flagship.flagshipType = "Flagship 1";
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.flagship.currentHealth = 100000;
            }
            // The quest scroll's stored items are emptied after each quest is added.
            for(i = 0; i < questsToGive.Count; i++)
            {
                inInterfaceRF.controller.controllerGame.campaignData.quests.Add(questsToGive[i]);
                inInterfaceRF.questScroll.storagePanel.interfaceObjects.Clear();
            }
            // These salvage values and the triggerSet and conditions fields below reach the node
            // on every call. The last option chosen on a node decides them.
            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].salvagesOreMultiplier = salvagesOreMultiplier;
            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].salvagesCreditsMultiplier = salvagesCreditsMultiplier;

            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].salvagesOreAmount = salvagesOreAmount;
            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].salvagesCreditsAmount = salvagesCreditsAmount;

            // The "continue" branch reads node.triggerSet, so this write must come first for that
            // branch to match on this option's value.
            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].triggerSet = triggerSet;

            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].conditionsDefeat = conditionsDefeat;
            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].conditionsVictory = conditionsVictory;

            // Only the fields gated by a true flag are written. The node's hasCustomPortalPosition
            // and hasCustomSpawnPosition are only ever set to true here, never cleared.
            if (changeLevelType)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].levelType = levelType;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].levelTypeString = levelTypeString;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].levelTypeString2 = levelTypeString2;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].levelSystemWidth = levelSystemWidth;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].levelSystemLength = levelSystemLength;
            }
            if (changePortalPosition)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].hasCustomPortalPosition = true;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].portalPosition = portalPosition;
            }
            if (changeSpawnPosition)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].hasCustomSpawnPosition = true;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].spawnPosition = spawnPosition;
            }
            if (changeLimitedSupplyAmount)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].hasLimitedSupplyAmount = newHasLimitedSupplyAmount;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].limitedSupplyAmount = newLimitedSupplyAmount;
            }
            if (changeLimitedUnitCount)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].hasLimitedUnitCount = newHasLimitedUnitCount;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].limitedUnitCount = newLimitedUnitCount;
            }
            if (changeAllowFlagship)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].allowFlagship = allowFlagship;
            }

            Boolean ownerFound;
            int j2;
            // Each enemy fleet is merged by owner. Its fleetMakeup entries are appended to every
            // node enemyPlayers entry with the same owner. Only if no entry matches is the fleet
            // added as a new enemy player.
            for (int i2 = 0; i2 < enemyUnitsToAdd.Count; i2++)
            {
                ownerFound = false;
                for (j2 = 0; j2 < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].enemyPlayers.Count; j2++)
                {
                    if (enemyUnitsToAdd[i2].owner == inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].enemyPlayers[j2].owner)
                    {
                        ownerFound = true;
                        for (int k2 = 0; k2 < enemyUnitsToAdd[i2].fleetMakeup.Count; k2++)
                        {
                            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].enemyPlayers[j2].fleetMakeup.Add(enemyUnitsToAdd[i2].fleetMakeup[k2]);
                        }
                    }
                }
                if (!ownerFound)
                {
                    inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].enemyPlayers.Add(enemyUnitsToAdd[i2]);
                }
            }

            // SetupEnemyFleet runs once after all merges, using campaignData.modifiedCurrentTurn,
            // and only when this option added at least one fleet.
            if (enemyUnitsToAdd.Count > 0)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].SetupEnemyFleet(inInterfaceRF.controller.controllerGame, inInterfaceRF.controller.controllerGame.campaignData.modifiedCurrentTurn);
            }

            // The names are appended as-is, so the node lists grow with every call.
            for (int i3 = 0; i3 < enemiesList.Count; i3++)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].enemiesList.Add(enemiesList[i3]);
            }
            for (int i3 = 0; i3 < alliesList.Count; i3++)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].alliesList.Add(alliesList[i3]);
            }

            // The node's current screen is read here, before the "continue" branch sets it to -1.
            // The battle's ore and credits are paid only while a "battleResults" screen is shown.
            if (inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].currentDialogueScreen].specialType == "battleResults")
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.ore += inInterfaceRF.battleResults.oreAmount;
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.credits += inInterfaceRF.battleResults.creditsAmount;
            }

            // Finds the first battle outcome on the current screen whose triggerSet matches the
            // node's. It then copies that outcome's reconDescription to the node and appends its
            // resultDialogueData screens to the node's dialogueScreens.
            if(resultType == "continue")
            {
                for(int i2 = 0; i2 < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].currentDialogueScreen].battleOutcomes.Count; i2++)
                {
                    if(inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].currentDialogueScreen].battleOutcomes[i2].triggerSet == inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].triggerSet)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].reconDescription = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].currentDialogueScreen].battleOutcomes[i2].reconDescription;
                        for (j2 = 0; j2 < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].currentDialogueScreen].battleOutcomes[i2].resultDialogueData.Count; j2++)
                        {
                            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].dialogueScreens.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].currentDialogueScreen].battleOutcomes[i2].resultDialogueData[j2]);
                        }
                        // Assigning Count to the loop index ends the loop after the first matching
                        // outcome.
                        i2 = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].currentDialogueScreen].battleOutcomes.Count;
                    }
                }
                // Closes the node dialogue and re-enables every map toggle button. Setting
                // currentDialogueScreen to -1 marks the node as having no screen open.
                inInterfaceRF.displayNodeDialogue = false;
                for(int i2 = 0; i2 < inInterfaceRF.mapPanel.toggleButtons.Count; i2++)
                {
                    inInterfaceRF.mapPanel.toggleButtons[i2].buttonDisabled = false;
                }
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen = -1;
            }
            else if (resultType == "changeScreen")
            {
                // Weighted pick of the next screen. The loop walks the entries keeping a running
                // total, and the first entry whose total reaches the number wins. For example,
                // with chances 0.3 and 0.7 and a number of 0.45: 0.45 ≤ 0.3 fails, the total
                // becomes 0.3, and 0.45 ≤ 1.0 picks the second screen. If the list is empty or the
                // chances sum below the number, index2 stays 0.
                float number = (float)rand.NextDouble();
                float prevNumber = 0;
                int index2 = 0;
                for (int i2 = 0; i2 < possibleNextScreens.Count; i2++)
                {

                    if (number <= prevNumber + possibleNextScreens[i2].chance)
                    {
                        index2 = possibleNextScreens[i2].screenIndex;
                        // Setting the index to Count stops the loop at the chosen entry.
                        i2 = possibleNextScreens.Count;
                    }
                    else
                    {
                        prevNumber += possibleNextScreens[i2].chance;
                    }

                }
                // The chosen index is stored without a range check. The screen texts below are
                // read only when the node has at least one screen.
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen = index2;
                // The title shows the raw node index. For example, node 4 gives "Sector 4".
                inInterfaceRF.dialogueTitle.objectText = "Sector " + inInterfaceRF.currentNode;
                if(inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens.Count > 0)
                {
                    inInterfaceRF.dialogueMessage.imageObjectText = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen].eventImageDescription;
                    inInterfaceRF.dialogueMessage.objectText = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen].eventDescription;
                    // originalText is reset to null so the message text just assigned is the one
                    // in force.
                    inInterfaceRF.dialogueMessage.originalText = null;
                }
                inInterfaceRF.dialogueMessage.storagePanel.interfaceObjects.Clear();
                inInterfaceRF.dialogueMessage.imageStoragePanel.interfaceObjects.Clear();
                // currentDialogueOptions is rebuilt from the new screen's optionText values. Its
                // dialogueOptions panel's stored items are then emptied.
                if (inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens.Count > 0)
                {
                    inInterfaceRF.controller.controllerGame.campaignData.currentDialogueOptions.Clear();

                    for (int i2 = 0; i2 < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen].dialogueOptions.Count; i2++)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.currentDialogueOptions.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen].dialogueOptions[i2].optionText);
                    }
                }
                inInterfaceRF.dialogueOptions.storagePanel.interfaceObjects.Clear();
            }
            else if (resultType == "battle")
            {
                // Starts a battle at the node. SetupEnemyFleet runs first so the enemy fleetUnits
                // read below are the ones just set up. The battle flags cleared at the top of the
                // method are set back to active.
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].SetupEnemyFleet(inInterfaceRF.controller.controllerGame, inInterfaceRF.controller.controllerGame.campaignData.modifiedCurrentTurn);
                inInterfaceRF.controller.controllerGame.campaignData.battleFinished = false;
                inInterfaceRF.controller.controllerGame.campaignData.battleActive = true;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].retreatResult = retreatResult;
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].victoryResult = victoryResult;
                // BurnedIDs and IDMap are emptied and refilled in the same order: player fleet ids
                // first, then each enemy player's unit ids.
                inInterfaceRF.controller.controllerGame.BurnedIDs.Clear();
                inInterfaceRF.controller.controllerGame.IDMap.Clear();
                for (i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
                {
                    inInterfaceRF.controller.controllerGame.BurnedIDs.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].id);
                    inInterfaceRF.controller.controllerGame.IDMap.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].id);
                }
                for (j = 0; j < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers.Count; j++)
                {
                    for (k = 0; k < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[j].fleetUnits.Count; k++)
                    {
                        inInterfaceRF.controller.controllerGame.BurnedIDs.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[j].fleetUnits[k].id);
                        inInterfaceRF.controller.controllerGame.IDMap.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[j].fleetUnits[k].id);
                    }
                }
                // Snapshots the player's fleet into unitsBeforeBattle using CopyObject. Each live
                // unit's oldId is set to its copy's id, which is its current id, linking it to its
                // snapshot.
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.unitsBeforeBattle.Clear();
                CampaignFleetUnit temp;
                for (i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
                {
                   
                    temp = new CampaignFleetUnit();
                    temp = inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].CopyObject();
                    inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].oldId = temp.id;
                    inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.unitsBeforeBattle.Add(temp);
                }
                inInterfaceRF.displayNodeDialogue = false;
                inInterfaceRF.displayBattlePanel = true;

                // The fleet list panel gets one layout when the node limits supply or unit count
                // and another otherwise. The two branches differ only in the panel's percent
                // height and item height. The cast throws InvalidCastException if the object named
                // "leftCampaignFleetList" is not an InterfaceScrollPanel.
                if (inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].hasLimitedSupplyAmount
                    || inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].hasLimitedUnitCount)
                {

                    for (int i2 = 0; i2 < inInterfaceRF.battlePanel.interfaceObjects.Count; i2++)
                    {
                        if (inInterfaceRF.battlePanel.interfaceObjects[i2].name == "leftCampaignFleetList")
                        {

                            InterfaceScrollPanel panel = (InterfaceScrollPanel)inInterfaceRF.battlePanel.interfaceObjects[i2];
                            panel.percentDimensions.Y = 0.427f;
                            panel.posNeedsUpdate = true;
                            panel.scrollItemHeight = 0.075f;
                            panel.storagePanel.interfaceObjects.Clear();
                            // chosenUnits is cleared unless the node has a forced unit set, so a
                            // forced selection survives into the battle panel.
                            if (!inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].hasForcedUnitSet)
                            {
                                inInterfaceRF.controller.controllerGame.campaignData.chosenUnits.Clear();
                            }

                        }
                    }
                }
                else 
                {
                    for (int i2 = 0; i2 < inInterfaceRF.battlePanel.interfaceObjects.Count; i2++)
                    {
                        if (inInterfaceRF.battlePanel.interfaceObjects[i2].name == "leftCampaignFleetList")
                        {

                            InterfaceScrollPanel panel = (InterfaceScrollPanel)inInterfaceRF.battlePanel.interfaceObjects[i2];
                            panel.percentDimensions.Y = 0.677f;
                            panel.posNeedsUpdate = true;
                            panel.scrollItemHeight = 0.05f;
                            panel.storagePanel.interfaceObjects.Clear();
                            if (!inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].hasForcedUnitSet)
                            {
                                inInterfaceRF.controller.controllerGame.campaignData.chosenUnits.Clear();
                            }
                        }
                    }
                }

                // The level's player list is rebuilt with "neutral" at index 0 and "player" at
                // index 1, taking the fleet's team and color. Enemy players follow.
                inInterfaceRF.controller.controllerGame.level1.players.Clear();
                PlayerData temp1 = new PlayerData();
                temp1.factionName = "neutral";
                temp1.factionType = "empire";
                temp1.color = Color.Gray;
                inInterfaceRF.controller.controllerGame.level1.players.Add(temp1);
                temp1 = new PlayerData();
                temp1.factionName = "player";
                temp1.factionType = "union";
                temp1.team = inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.team;
                temp1.color = inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.color;
                inInterfaceRF.controller.controllerGame.level1.players.Add(temp1);
                // Enemy entries are grouped by owner. The first entry for an owner creates a
                // PlayerData with its faction, team, color, ore as metal and credits. Later
                // entries with that owner only add their ore and credits. For example, two
                // "pirates" entries with ore 100 and 50 give one player with metal 150. An owner
                // equal to "neutral" or "player" merges into those fixed entries.
                for (int i2 = 0; i2 < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers.Count; i2++)
                {
                    Boolean playerFound = false;
                    for (j2 = 0; j2 < inInterfaceRF.controller.controllerGame.level1.players.Count; j2++)
                    {
                        if (inInterfaceRF.controller.controllerGame.level1.players[j2].factionName == inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].owner)
                        {
                            playerFound = true;
                            temp1 = inInterfaceRF.controller.controllerGame.level1.players[j2];
                        }
                    }
                    if (!playerFound)
                    {
                        temp1 = new PlayerData();
                        temp1.factionName = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].owner;
                        temp1.factionType = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].faction;
                        temp1.team = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].team;
                        temp1.color = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].color;
                        temp1.metal = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].ore;
                        temp1.credits = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].credits;
                        inInterfaceRF.controller.controllerGame.level1.players.Add(temp1);
                    }
                    else
                    {
                        temp1.metal += inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].ore;
                        temp1.credits += inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].credits;
                    }
                    // Each enemy player's units are snapshotted the same way as the player's, with
                    // oldId set to the unit's current id.
                    inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].unitsBeforeBattle.Clear();
                    for (j2 = 0; j2 < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].fleetUnits.Count; j2++)
                    {
                        CampaignFleetUnit temp2 = new CampaignFleetUnit();
                        temp2 = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].fleetUnits[j2].CopyObject();
                        inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].fleetUnits[j2].oldId = temp2.id;
                        inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].enemyPlayers[i2].unitsBeforeBattle.Add(temp2);
                    }
                }
                inInterfaceRF.fleetProductionScroll.storagePanel.interfaceObjects.Clear();
            }
            // This is "null" whichever branch ran.
            return toReturn;
        }

        /// <summary>
        /// Runs the effect of choosing this option in quest dialogue. It grants the same rewards in
        /// the same order as GetReturnType, but it neither resets the battle flags nor writes level
        /// settings, enemies or ally lists to the node. It can reinitialise and save the current
        /// node. The string returned is "remove" after a "continue" result and "null" otherwise.
        /// </summary>
        public string GetQuestReturnType(InterfaceRogueFleet inInterfaceRF, int inSeed)
        {
            string toReturn = "null";
            // The buff loop draws from this generator before the "changeScreen" branch does, as in
            // GetReturnType.
            Random rand = new Random(inSeed);
            
            for (int i = 0; i < conditions.Count; i++)
            {
                conditions[i].ApplyCondition(inInterfaceRF);
            }
            for (int i = 0; i < unitsToGive.Count; i++)
            {
                unitsToGive[i].id = inInterfaceRF.controller.controllerGame.NextNewCampaignUnitID();
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(unitsToGive[i]);
            }
            inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.ore += oreToGive;
            inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.credits += creditsToGive;
            for (int i = 0; i < techsToGive.Count; i++)
            {
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.unlockedTechs.Add(techsToGive[i]);
                inInterfaceRF.techScroll.storagePanel.interfaceObjects.Clear();
            }
            for (int i = 0; i < specialBuffsToGive.Count; i++)
            {
                List<int> validUnits = new List<int>();
                for (int j = 0; j < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                {
                    if (!inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].isFlagshipModule
                        && !inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].isWeaponModule
                        && inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].type != "CommandShip")
                    {
                        Boolean unitFound = false;
                        for (int k = 0; k < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].specialBuffs.Count; k++)
                        {
                            if (inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].specialBuffs[k].type == specialBuffsToGive[i].type)
                            {
                                unitFound = true;
                            }
                        }
                        if (!unitFound)
                        {
                            validUnits.Add(j);
                        }
                    }
                }
                // With no eligible unit, rand.Next(0, 0) is 0, so the index check fails and the
                // buff is skipped.
                int index = rand.Next(0, validUnits.Count);
                if (index < validUnits.Count && validUnits[index] < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count)
                {
                    inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[validUnits[index]].specialBuffs.Add(specialBuffsToGive[i].CopyObject());
                    inInterfaceRF.fleetProductionScroll.storagePanel.interfaceObjects.Clear();
                }
            }
            for (int i = 0; i < factionAffects.Count; i++)
            {
                for (int j = 0; j < inInterfaceRF.controller.controllerGame.campaignData.characters.Count; j++)
                {
                    if (factionAffects[i].factionName == inInterfaceRF.controller.controllerGame.campaignData.characters[j].name)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.characters[j].relationship += factionAffects[i].relationshipChange;
                        inInterfaceRF.factionScroll.storagePanel.interfaceObjects.Clear();
                    }
                }
            }
            for (int i = 0; i < unlocksToGive.Count; i++)
            {
                Boolean unlockFound = false;
                for (int j = 0; j < inInterfaceRF.controller.controllerGame.campaignUnlockData.unlocks.Count; j++)
                {
                    if (unlocksToGive[i] == inInterfaceRF.controller.controllerGame.campaignUnlockData.unlocks[j])
                    {
                        unlockFound = true;
                    }
                }
                if (!unlockFound)
                {
                    inInterfaceRF.controller.controllerGame.campaignUnlockData.unlocks.Add(unlocksToGive[i]);
                    inInterfaceRF.controller.controllerGame.SaveUnlocks();
                }
            }
            // A reload needs both flags. With keepExistingProperties, the node is reinitialised
            // from its own nodeProperties, which are also stored into reloadNewProperties. Without
            // it, the option's reloadNewProperties is used. The two calls also differ in their
            // last argument.
            if (reloadLevel && reloadTargetsCurrentNode)
            {
                if (keepExistingProperties)
                {
                    reloadNewProperties = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].nodeProperties;
                    inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].InitCampaignNode(inInterfaceRF.controller.controllerGame, inSeed, true, reloadNewProperties, true, levelToReload, false);
                }
                else
                {
                    inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].InitCampaignNode(inInterfaceRF.controller.controllerGame, inSeed, true, reloadNewProperties, true, levelToReload, true);
                }


                inInterfaceRF.dialogueTitle.objectText = "Title";
                // Opens the node dialogue, records the current node as previousNode and disables
                // every map toggle button. This is the reverse of what "continue" does in
                // GetReturnType.
                inInterfaceRF.displayNodeDialogue = true;
                inInterfaceRF.previousNode = inInterfaceRF.currentNode;
                int i2;
                for (i2 = 0; i2 < inInterfaceRF.mapPanel.toggleButtons.Count; i2++)
                {
                    inInterfaceRF.mapPanel.toggleButtons[i2].buttonDisabled = true;
                }
                inInterfaceRF.dialogueTitle.objectText = "Sector " + inInterfaceRF.currentNode;
                // Unlike the changeScreen branch of GetReturnType, this also requires
                // currentDialogueScreen ≥ 0. A reloaded node with no open screen (-1) keeps the
                // old message text and option list.
                if (inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens.Count > 0 && inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen >= 0)
                {
                    inInterfaceRF.dialogueMessage.imageObjectText = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen].eventImageDescription;
                    inInterfaceRF.dialogueMessage.objectText = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen].eventDescription;
                    inInterfaceRF.dialogueMessage.originalText = null;
                }
                inInterfaceRF.dialogueMessage.storagePanel.interfaceObjects.Clear();
                inInterfaceRF.dialogueMessage.imageStoragePanel.interfaceObjects.Clear();
                if (inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens.Count > 0 && inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen >= 0)
                {
                    inInterfaceRF.controller.controllerGame.campaignData.currentDialogueOptions.Clear();

                    for (i2 = 0; i2 < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen].dialogueOptions.Count; i2++)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.currentDialogueOptions.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].dialogueScreens[inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.currentNode].currentDialogueScreen].dialogueOptions[i2].optionText);
                    }
                }


                inInterfaceRF.dialogueOptions.storagePanel.interfaceObjects.Clear();
                // The image panel of dialogueOptions is emptied here as well as its storage panel.
                inInterfaceRF.dialogueOptions.imageStoragePanel.interfaceObjects.Clear();

                // The save slot passed to SaveCampaign is chosen by zoneType: "tutorial" uses 0,
                // "bossRush" uses 2 and any other value uses 1.
                if (inInterfaceRF.controller.controllerGame.campaignData.zoneType == "tutorial")
                {
                    inInterfaceRF.controller.controllerGame.SaveCampaign(0);
                }
                else if (inInterfaceRF.controller.controllerGame.campaignData.zoneType == "bossRush")
                {
                    inInterfaceRF.controller.controllerGame.SaveCampaign(2);
                }
                else
                {
                    inInterfaceRF.controller.controllerGame.SaveCampaign(1);
                }
            }
            
            // The store commit and rollback below match GetReturnType's. There is no
            // "replaceFlagship" branch in this method.
            if (specialType == "purchase")
            {
                for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp.Count; i++)
                {
                    if (inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp[i].isFlagshipModule)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp[i].isAttachedToFlagship = false;
                    }
                    inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp[i]);
                }
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp.Clear();
                for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp.Count; i++)
                {
                    if (inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp[i].isFlagshipModule)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp[i].isAttachedToFlagship = false;
                    }
                    inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp[i]);
                }
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp.Clear();
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Clear();
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Clear();
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.tempCredits = 0;
            }
            else if (specialType == "cancelPurchase")
            {
                // Sold units are removed from the store by id, scanning backwards. They are then
                // reinserted into the fleet before the first greater id.
                for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
                {
                    for (int j = inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Count - 1; j >= 0; j--)
                    {
                        if (inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList[j].id == inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].id)
                        {
                            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.RemoveAt(j);
                        }
                    }
                }
                for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
                {
                    Boolean foundUnit = false;
                    for (int j = 0; j < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                    {
                        if (!foundUnit && inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].id > inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].id)
                        {
                            foundUnit = true;
                            inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Insert(j, inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i]);
                        }
                    }
                    if (!foundUnit)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i]);
                    }
                }
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Clear();
                // Bought units leave the fleet by id and go back into the store in id order. The
                // staged credits are then refunded.
                for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Count; i++)
                {
                    for (int j = inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count - 1; j >= 0; j--)
                    {
                        if (inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].id == inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i].id)
                        {
                            inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.RemoveAt(j);
                        }
                    }
                }
                for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Count; i++)
                {
                    Boolean foundUnit = false;
                    for (int j = 0; j < inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Count; j++)
                    {
                        if (!foundUnit && inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList[j].id > inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i].id)
                        {
                            foundUnit = true;
                            inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Insert(j, inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i]);
                        }
                    }
                    if (!foundUnit)
                    {
                        inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitList.Add(inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy[i]);
                    }
                }
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Clear();
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.credits += inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.tempCredits;
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.tempCredits = 0;
                inInterfaceRF.controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp.Clear();
                inInterfaceRF.controller.controllerGame.campaignData.campaignMapData.mapNodes[inInterfaceRF.controller.controllerGame.campaignData.currentNode].storeUnitListTemp.Clear();
            }
            else if (specialType == "battleResults")
            {

            }
            else if (specialType == "repair")
            {
                inInterfaceRF.repairStore.RepairShips();
            }
            // Quests are added before resultType is handled, so a "changeScreen" result sees the
            // enlarged list when it searches for the displayed quest.
            for (int i = 0; i < questsToGive.Count; i++)
            {
                inInterfaceRF.controller.controllerGame.campaignData.quests.Add(questsToGive[i]);
                inInterfaceRF.questScroll.storagePanel.interfaceObjects.Clear();
            }
            // This is the only path that returns "remove". It also hides the quest dialogue.
            if(resultType == "continue")
            {
                inInterfaceRF.displayQuestDialogue = false;
                toReturn = "remove";

            }
            else if (resultType == "changeScreen")
            {
                // The displayed quest is the last one with currentlyDisplayed set. If none has it,
                // index stays 0 and quest 0 is updated.
                int index = 0;
                for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.quests.Count; i++)
                {
                    if (inInterfaceRF.controller.controllerGame.campaignData.quests[i].currentlyDisplayed)
                    {
                        index = i;
                    }
                }
                // Same weighted pick as in GetReturnType. An empty list, or chances summing below
                // the drawn number, leaves index2 at 0.
                float number = (float)rand.NextDouble();
                float prevNumber = 0;
                int index2 = 0;
                for (int i = 0; i < possibleNextScreens.Count; i++)
                {
                    if (number <= prevNumber + possibleNextScreens[i].chance)
                    {
                        index2 = possibleNextScreens[i].screenIndex;
                        i = possibleNextScreens.Count;
                    }
                    else
                    {
                        prevNumber += possibleNextScreens[i].chance;
                    }

                }
                inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueScreen = index2;
                // The quest title is one-based. For example, index 0 gives "Quest 1".
                inInterfaceRF.questDialogueTitle.objectText = "Quest " + (index + 1);
                // The won and lost screen lists are picked by questWon. index2 has to be valid for
                // whichever list applies. The text goes to questDialogueMessage, whose panels are
                // then cleared.
                if (inInterfaceRF.controller.controllerGame.campaignData.quests[index].questWon)
                {
                    if (inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensWon.Count > 0)
                    {
                        inInterfaceRF.questDialogueMessage.imageObjectText = inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensWon[inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueScreen].eventImageDescription;
                        inInterfaceRF.questDialogueMessage.objectText = inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensWon[inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueScreen].eventDescription;
                        inInterfaceRF.questDialogueMessage.originalText = null;
                    }
                    inInterfaceRF.questDialogueMessage.storagePanel.interfaceObjects.Clear();
                    inInterfaceRF.questDialogueMessage.imageStoragePanel.interfaceObjects.Clear();
                    if (inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensWon.Count > 0)
                    {
                        // Options are rebuilt on the quest's own currentDialogueOptions, not on
                        // campaignData.currentDialogueOptions.
                        inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueOptions.Clear();

                        for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensWon[inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueScreen].dialogueOptions.Count; i++)
                        {
                            inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueOptions.Add(inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensWon[inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueScreen].dialogueOptions[i].optionText);
                        }
                    }
                }
                else
                {
                    if (inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensLost.Count > 0)
                    {
                        inInterfaceRF.questDialogueMessage.imageObjectText = inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensLost[inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueScreen].eventImageDescription;
                        inInterfaceRF.questDialogueMessage.objectText = inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensLost[inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueScreen].eventDescription;
                        inInterfaceRF.questDialogueMessage.originalText = null;
                    }
                    inInterfaceRF.questDialogueMessage.storagePanel.interfaceObjects.Clear();
                    inInterfaceRF.questDialogueMessage.imageStoragePanel.interfaceObjects.Clear();
                    if (inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensLost.Count > 0)
                    {
                        // Same rebuild from the lost-screen list. Each option's optionText is
                        // appended in screen order.
                        inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueOptions.Clear();

                        for (int i = 0; i < inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensLost[inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueScreen].dialogueOptions.Count; i++)
                        {
                            inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueOptions.Add(inInterfaceRF.controller.controllerGame.campaignData.quests[index].dialogueScreensLost[inInterfaceRF.controller.controllerGame.campaignData.quests[index].currentDialogueScreen].dialogueOptions[i].optionText);
                        }
                    }
                }
                // The questDialogueOptions panel's stored items are emptied, whichever screen list
                // applied.
                inInterfaceRF.questDialogueOptions.storagePanel.interfaceObjects.Clear();
            }
            return toReturn;
        }
    }
}
