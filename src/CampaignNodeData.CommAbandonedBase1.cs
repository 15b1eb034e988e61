/*
 * Sets up one campaign skirmish node in which a small portal strike force must reach a neutral
 * base and then hold it against pirate ships arriving by portal. The method fills this node's
 * level settings, adds three fleets to enemyPlayers (the attacking enemy1, an AI-less enemy2 that
 * owns the base, and an allied player2), builds the dialogue screens around the battle, and
 * registers the battle's triggers. Fleets, dialogue outcomes and triggers refer to each other only
 * through matching strings such as "enemy2", "changeTeam" and "victoryConditions". One value,
 * randFloat, is tested twice: once to choose enemy1's reserve makeup and once to choose the
 * matching portal spawn list.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Everything is appended to lists on this CampaignNodeData. inGame supplies the store
        /// setup, the campaign fleet's starting resources, unit type lookups and new unit ids.
        /// inSeed seeds the local Random and each InitDialogue call.
        /// </summary>
        public void NodeCommAbandonedBase1(Game1 inGame, int inSeed)
        {
            // The two type strings and levelType 1 mark the node as a campaign skirmish of the
            // abandoned-base kind.
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "commAbandonedBase1";
            // Width and length are equal, so the system is a 3,200,000 by 3,200,000 square, inside
            // which the enemy portal at x = -1,300,000 and player2's start at z = -900,000 are
            // placed.
            levelSystemWidth = 3200000;
            levelSystemLength = 3200000;
            levelType = 1;
            SetupStore(inGame);

            // No flagship or command ship may join, and the player's force is capped at 160
            // supply. The second dialogue screen quotes the same 160, so the number and the text
            // must change together.
            allowFlagship = false;
            allowCommandShip = false;
            hasLimitedSupplyAmount = true;
			limitedSupplyAmount = 160;

            // Each starting amount is stored as 55000 minus the campaign fleet's own value. With
            // startingCredits of 20000 the stored value is 35000, and it goes negative when the
            // campaign value is above 55000.
            levelStartingCredits = -inGame.campaignData.campaignFleetData.startingCredits + 55000;
			levelStartingOre = -inGame.campaignData.campaignFleetData.startingOre + 55000;

            // enemy1 is the attacking empire fleet on team 2, with scouting off and
            // campaignRushOverride on. Every makeup entry below starts in its portal.
            CampaignFleetData newEnemyPlayer = new CampaignFleetData();
            newEnemyPlayer.owner = "enemy1";
            newEnemyPlayer.faction = "empire";
            newEnemyPlayer.team = 2;
            newEnemyPlayer.color = Color.OrangeRed;
            newEnemyPlayer.scoutsEnabled = false;
            newEnemyPlayer.campaignRushOverride = true;

            newEnemyPlayer.confrontationIncrease = 1;
            newEnemyPlayer.minimumAggression = 10;

            // The portal is given a custom position rather than a default one, which puts enemy1's
            // arrivals at (-1300000, 0, 0).
            newEnemyPlayer.hasFleetPortal = true;
            newEnemyPlayer.hasCustomPortalPosition = true;
            newEnemyPlayer.customPortalPosition = new Vector3(-1300000, 0, 0);

            // The first three entries are the timed opening: one UFighterGroup at timeToSpawn 0,
            // another at 20 and one UHeavyFighterGroup at 40.
            CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
            newMakeup.type = "UFighterGroup";
            newMakeup.number = 1;
            newMakeup.startInPortal = true;
            newMakeup.timeToSpawn = 0;
            newEnemyPlayer.fleetMakeup.Add(newMakeup);
            newMakeup = new CampaignFleetMakeup();
            newMakeup.type = "UFighterGroup";
            newMakeup.number = 1;
            newMakeup.startInPortal = true;
            newMakeup.timeToSpawn = 20;
            newEnemyPlayer.fleetMakeup.Add(newMakeup);
            newMakeup = new CampaignFleetMakeup();
            newMakeup.type = "UHeavyFighterGroup";
            newMakeup.number = 1;
            newMakeup.startInPortal = true;
            newMakeup.timeToSpawn = 40;
            newEnemyPlayer.fleetMakeup.Add(newMakeup);

			System.Random rng = new System.Random(inSeed);
			float randFloat = (float)rng.NextDouble();

			randFloat = 0.4f;

			// Below 0.5 the large reserve is chosen: 11 UFighterGroup, 11 UHeavyFighterGroup, 7
			// UAdvancedFighterGroup1, 2 frigate1GroupU and 1 frigate4GroupU. The else branch has
			// one each of UFighterGroup, UHeavyFighterGroup, frigate1GroupU and frigate4GroupU.
			// The spawnEnemies trigger repeats the same test on randFloat, so the makeup and the
			// spawn list are always chosen together.
			if (randFloat < 0.5f)
			{

				// These entries use timeToSpawn -1 rather than a time. Their counts equal the
				// totals spawned by the first list of the spawnEnemies trigger further down.
				newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "UFighterGroup";
				newMakeup.number = 11;
				newMakeup.startInPortal = true;
				newMakeup.timeToSpawn = -1;
				newEnemyPlayer.fleetMakeup.Add(newMakeup);
				newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "UHeavyFighterGroup";
				newMakeup.number = 11;
				newMakeup.startInPortal = true;
				newMakeup.timeToSpawn = -1;
				newEnemyPlayer.fleetMakeup.Add(newMakeup);
				newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "UAdvancedFighterGroup1";
				newMakeup.number = 7;
				newMakeup.startInPortal = true;
				newMakeup.timeToSpawn = -1;
				newEnemyPlayer.fleetMakeup.Add(newMakeup);
				newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "frigate1GroupU";
				newMakeup.number = 	2;
				newMakeup.startInPortal = true;
				newMakeup.timeToSpawn = -1;
				newEnemyPlayer.fleetMakeup.Add(newMakeup);
				newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "frigate4GroupU";
				newMakeup.number = 	1;
				newMakeup.startInPortal = true;
				newMakeup.timeToSpawn = -1;
				newEnemyPlayer.fleetMakeup.Add(newMakeup);
			}
			else
			{
				newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "UFighterGroup";
				newMakeup.number = 1;
				newMakeup.startInPortal = true;
				newMakeup.timeToSpawn = -1;
				newEnemyPlayer.fleetMakeup.Add(newMakeup);
				newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "UHeavyFighterGroup";
				newMakeup.number = 1;
				newMakeup.startInPortal = true;
				newMakeup.timeToSpawn = -1;
				newEnemyPlayer.fleetMakeup.Add(newMakeup);
				newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "frigate1GroupU";
				newMakeup.number = 	1;
				newMakeup.startInPortal = true;
				newMakeup.timeToSpawn = -1;
				newEnemyPlayer.fleetMakeup.Add(newMakeup);
				newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "frigate4GroupU";
				newMakeup.number = 	1;
				newMakeup.startInPortal = true;
				newMakeup.timeToSpawn = -1;
				newEnemyPlayer.fleetMakeup.Add(newMakeup);
			}

            enemyPlayers.Add(newEnemyPlayer);

            // enemy2 holds the base. It shares enemy1's empire faction and team 2, but its AI,
            // normal behaviours and portal are all switched off, so its CommandCenter and
            // harvesters stay idle until changeTeam hands them to the player.
            newEnemyPlayer = new CampaignFleetData();
            newEnemyPlayer.owner = "enemy2";
            newEnemyPlayer.faction = "empire";
            newEnemyPlayer.team = 2;
            newEnemyPlayer.color = Color.LightGray;
            newEnemyPlayer.scoutsEnabled = false;
            newEnemyPlayer.campaignRushOverride = true;
            newEnemyPlayer.useNormalBehaviors = false;
            newEnemyPlayer.enableAI = false;
            newEnemyPlayer.hasFleetPortal = false;

            // The base is a single CommandCenter with number 1 and percent 0. Its subsystem
            // buildings are attached to it with offset vectors.
            newMakeup = new CampaignFleetMakeup();
            newMakeup.type = "CommandCenter";
            newMakeup.percent = 0.0f;
            newMakeup.number = 1;

            SubSystemBuilding newBuilding = new SubSystemBuilding();
            newBuilding.type = "reactor";
			newBuilding.offset = new Vector3(-20000, 0, 50000);
			newMakeup.subSystemBuildings.Add(newBuilding);
			newMakeup.subSystemBuildings.Add(newBuilding);

			newBuilding = new SubSystemBuilding();
			newBuilding.type = "refinery";
			newBuilding.offset = new Vector3(-50000, 0, 0);
            newMakeup.subSystemBuildings.Add(newBuilding);

            newBuilding = new SubSystemBuilding();
            newBuilding.type = "fighterShipyard";
            newBuilding.offset = new Vector3(-50000, 0, 0);
            newMakeup.subSystemBuildings.Add(newBuilding);

			newBuilding = new SubSystemBuilding();
			newBuilding.type = "refinery";
			newBuilding.offset = new Vector3(-50000, 0, -50000);
			newMakeup.subSystemBuildings.Add(newBuilding);

            newEnemyPlayer.fleetMakeup.Add(newMakeup);

            enemyPlayers.Add(newEnemyPlayer);

            // player2 is a union fleet on team 1 with no portal. Its one fighterGroup sets
            // startInPortal false and instead uses a special start position at (0, 0, -900000).
            newEnemyPlayer = new CampaignFleetData();
			newEnemyPlayer.owner = "player2";
			newEnemyPlayer.faction = "union";
			newEnemyPlayer.color = Color.Green;
			newEnemyPlayer.team = 1;
			newEnemyPlayer.hasFleetPortal = false;
            newEnemyPlayer.minimumConfrontation = 20;
            newEnemyPlayer.minimumAggression = 10;

			newMakeup = new CampaignFleetMakeup();
			newMakeup.type = "fighterGroup";
			newMakeup.number = 1;
			newMakeup.startInPortal = false;
			// hasSpecialStartPos must be true for specialStartPos to be set alongside it. Without
			// it this group has neither a portal nor an explicit position.
			newMakeup.hasSpecialStartPos = true;
			newMakeup.specialStartPos = new Vector3(0, 0, -900000);
			newEnemyPlayer.fleetMakeup.Add(newMakeup);

			enemyPlayers.Add(newEnemyPlayer);


			// Allies are listed by owner string, so this entry must match the owner set on player2
			// above.
			alliesList.Add("player2");


			//Dialogue
			CampaignDialogueData newDialogueData = new CampaignDialogueData();
			// The first screen added here is the mission briefing, with one accept option and one
			// decline option.
			newDialogueData.eventDescription = "A relay station in this sector has informed us that a pirate fleet is moving to take over an abandoned civilian space station in a nearby nebula. A fleet portal in this sector will allow us to send a strike force to take control of the base.\nThis portal will only be able to transport a small number of ships, however once you find the base, we can take control of it and build up a larger force to fend off the incoming pirate fleet.";
			newDialogueData.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";

			CampaignDialogueOption newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Accept Mission";
			newOption.resultType = "changeScreen";
			// Accepting changes to screen number 1. This method adds its screens in the order
			// briefing, supply briefing, battle results.
			newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
			newDialogueData.dialogueOptions.Add(newOption);

			// Declining continues without a battle. Its single outcome copies the option's
			// triggerSet and shows an "Empty sector" screen with one Continue option.
			newOption = new CampaignDialogueOption();
			newOption.optionText = "2. Ignore the station and move on to the next sector";
			newOption.resultType = "continue";

			CampaignBattleOutcome newBattleOutcome = new CampaignBattleOutcome();
			newBattleOutcome.triggerSet = newOption.triggerSet;
			newBattleOutcome.reconDescription = "Empty sector";

			CampaignDialogueData newResultDialogue = new CampaignDialogueData();
			newResultDialogue.eventDescription = "Empty sector";
			CampaignDialogueOption otherNewOption = new CampaignDialogueOption();
			otherNewOption.optionText = "1. Continue";
			otherNewOption.resultType = "continue";
			newResultDialogue.dialogueOptions.Add(otherNewOption);
			newBattleOutcome.resultDialogueData.Add(newResultDialogue);


			newDialogueData.battleOutcomes.Add(newBattleOutcome);
			newDialogueData.dialogueOptions.Add(newOption);
			dialogueScreens.Add(newDialogueData);

			// The second screen holds the actual battle option and repeats the 160 supply cap from
			// supply limit in its text.
			newDialogueData = new CampaignDialogueData();
			newDialogueData.eventDescription = "You'll be able to take up to 160 supply worth of units into this mission. Remember, your goal is to find the abandoned base and defend it from pirates.";
			newDialogueData.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";

			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Battle";
			newOption.resultType = "battle";
			// Only enemy1 is listed as the foe. enemy2 is handed to the player by the changeTeam
			// trigger, and player2 is an ally.
			newOption.enemiesList.Add("enemy1");
			newOption.conditionsVictory = 0;
			// The salvage multipliers for credits and ore are both 0.5 for this battle.
			newOption.salvagesCreditsMultiplier = 0.5f;
			newOption.salvagesOreMultiplier = 0.5f;

			// Three outcomes are attached to this option, and each copies its triggerSet. They
			// carry victoryConditions plus civilianCCDestroyed, then victoryConditions alone, then
			// no condition trigger at all.
			newBattleOutcome = new CampaignBattleOutcome();
			newBattleOutcome.triggerSet = newOption.triggerSet;
			newBattleOutcome.reconDescription = "Empty sector";
			// These strings name trigger idStrings registered later in this method, so renaming a
			// trigger means editing these lists too.
			newBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
			newBattleOutcome.outcomeConditionTriggers.Add("civilianCCDestroyed");

			// Each of the three outcomes starts its resultDialogueData with a generic
			// battleResultsMessage1 screen built by InitDialogue with 4. The outcome's own screens
			// follow it.
			CampaignDialogueData newOutcomeLoseCondition = new CampaignDialogueData();
			newOutcomeLoseCondition.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
			newBattleOutcome.resultDialogueData.Add(newOutcomeLoseCondition);

			// This message covers the case where both triggers fired: the pirates were beaten, but
			// a CommandCenter was destroyed.
			newResultDialogue = new CampaignDialogueData();
			newResultDialogue.eventDescription = "You have defeated the pirate fleet but failed to protect the captured Command Center.";
			otherNewOption = new CampaignDialogueOption();
			otherNewOption.optionText = "1. Continue";
			otherNewOption.resultType = "continue";
			newResultDialogue.dialogueOptions.Add(otherNewOption);
			newBattleOutcome.resultDialogueData.Add(newResultDialogue);

			newResultDialogue = new CampaignDialogueData();
			newResultDialogue.eventDescription = "Empty sector";
			otherNewOption = new CampaignDialogueOption();
			otherNewOption.optionText = "1. Continue";
			otherNewOption.resultType = "continue";
			newResultDialogue.dialogueOptions.Add(otherNewOption);
			newBattleOutcome.resultDialogueData.Add(newResultDialogue);

			newDialogueData.battleOutcomes.Add(newBattleOutcome);

			// The victory outcome needs only victoryConditions. Its four result screens are the
			// generic results, the reward, the repair screen and the allied-station screen.
			CampaignBattleOutcome newVictoryOutcome = new CampaignBattleOutcome();
			newVictoryOutcome.triggerSet = newOption.triggerSet;
			newVictoryOutcome.reconDescription = "Empty sector";
			newVictoryOutcome.outcomeConditionTriggers.Add("victoryConditions");

			CampaignDialogueData newOutcomeVictoryCondition = new CampaignDialogueData();
			newOutcomeVictoryCondition.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
			newVictoryOutcome.resultDialogueData.Add(newOutcomeVictoryCondition);

			// dialogueID starts at 5 and becomes 6 after the reward screen. As a result, the
			// reward option leads to 5, both options on the repair screen lead to 6, and the
			// allied-station screen's Repair Ships option leads to a literal 5.
			int dialogueID = 5;

			newResultDialogue = new CampaignDialogueData();
			newResultDialogue.eventDescription = "You have successfully taken command of the abandoned base and defeated the pirate fleet." + "\n\nWe will also be able to repair our units at the base.";
			CampaignDialogueOption newResultDialogueOption = new CampaignDialogueOption();
			// The text quotes 1000 ore and two frigate groups. oreToGive and the loop count of 2
			// below supply these amounts, so the text and the values must be edited together.
			newResultDialogueOption.optionText = "1. Accept Reward: 1000 ore + Hammerhead Frigate Group x 2";
			newResultDialogueOption.resultType = "changeScreen";
			newResultDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueID, 1.0f));
			newResultDialogueOption.oreToGive = 1000;

            // newInfo is looked up once for frigate4GroupU and supplies the number and type of
            // selection objects. Each unit's maxHealth is looked up again by the unit's own type
            // string.
            UnitTypeInfo newInfo;
            newInfo = inGame.LookupUnitTypeInfo("frigate4GroupU");

			// Each pass builds one reward unit at full health.
			for (int i = 0; i < 2; i++)
			{
				CampaignFleetUnit newCampaignFleetUnit = new CampaignFleetUnit();
				newCampaignFleetUnit.type = "frigate4GroupU";
                // NextNewCampaignUnitID is called once per parent unit, so the two reward groups
                // get distinct ids. The child entries built below get no id here.
                newCampaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                newCampaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(newCampaignFleetUnit.type).maxHealth;

                for (int j = 0; j < newInfo.numSelectionObjects; j++)
                {
                    CampaignFleetUnit newCampaignFleetUnit2 = new CampaignFleetUnit();
                    newCampaignFleetUnit2.type = newInfo.selectionObjectType;
                    // The parent's health is split evenly among its children, so a maxHealth of
                    // 1200 over 3 selection objects gives 400 each. When numSelectionObjects is 0
                    // the loop body never runs, so this division is never reached with a zero
                    // divisor.
                    newCampaignFleetUnit2.currentHealth = newCampaignFleetUnit.currentHealth / newInfo.numSelectionObjects;
                    newCampaignFleetUnit.selectionObjects.Add(newCampaignFleetUnit2);
                }

                // Each finished unit, with its children attached, goes onto the reward option's
                // unitsToGive list.
                newResultDialogueOption.unitsToGive.Add(newCampaignFleetUnit);
			}

			newResultDialogue.dialogueOptions.Add(newResultDialogueOption);
			newVictoryOutcome.resultDialogueData.Add(newResultDialogue);

			dialogueID++;

			// The repair screen has an empty description and specialType repairShips1. Its Confirm
			// option carries specialType repair and its Cancel option does not, yet both lead to
			// screen 6.
			newResultDialogue = new CampaignDialogueData();
			newResultDialogue.eventDescription = "";
			newResultDialogue.specialType = "repairShips1";
			newResultDialogueOption = new CampaignDialogueOption();
			newResultDialogueOption.optionText = "1. Confirm Repair";
			newResultDialogueOption.resultType = "changeScreen";
			newResultDialogueOption.specialType = "repair";
			newResultDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueID, 1.0f));
			newResultDialogue.dialogueOptions.Add(newResultDialogueOption);
			newResultDialogueOption = new CampaignDialogueOption();
			newResultDialogueOption.optionText = "2. Cancel";
			newResultDialogueOption.resultType = "changeScreen";
			newResultDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(dialogueID, 1.0f));
			newResultDialogue.dialogueOptions.Add(newResultDialogueOption);
			newVictoryOutcome.resultDialogueData.Add(newResultDialogue);

			// The allied-station screen offers Repair Ships, which goes back to screen 5, or a
			// plain continue.
			newResultDialogue = new CampaignDialogueData();
			newResultDialogue.eventDescription = "You have encountered an allied station.";
			newResultDialogueOption = new CampaignDialogueOption();
			newResultDialogueOption.optionText = "1. Repair Ships";
			newResultDialogueOption.resultType = "changeScreen";
			newResultDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1.0f));
			newResultDialogue.dialogueOptions.Add(newResultDialogueOption);
			newResultDialogueOption = new CampaignDialogueOption();
			newResultDialogueOption.optionText = "2. Continue";
			newResultDialogueOption.resultType = "continue";
			newResultDialogue.dialogueOptions.Add(newResultDialogueOption);
			newVictoryOutcome.resultDialogueData.Add(newResultDialogue);
			newDialogueData.battleOutcomes.Add(newVictoryOutcome);
			// The third outcome has no condition triggers and reports the failure to defend the
			// base.
			newBattleOutcome = new CampaignBattleOutcome();
			newBattleOutcome.triggerSet = newOption.triggerSet;
			newBattleOutcome.reconDescription = "Empty sector";

			newResultDialogue = new CampaignDialogueData();
			newResultDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
			newBattleOutcome.resultDialogueData.Add(newResultDialogue);

			newResultDialogue = new CampaignDialogueData();
			newResultDialogue.eventDescription = "You failed to defend the base.";
			otherNewOption = new CampaignDialogueOption();
			otherNewOption.optionText = "1. Continue";
			otherNewOption.resultType = "continue";
			newResultDialogue.dialogueOptions.Add(otherNewOption);
			newBattleOutcome.resultDialogueData.Add(newResultDialogue);

			newResultDialogue = new CampaignDialogueData();
			newResultDialogue.eventDescription = "Empty sector";
			otherNewOption = new CampaignDialogueOption();
			otherNewOption.optionText = "1. Continue";
			otherNewOption.resultType = "continue";
			newResultDialogue.dialogueOptions.Add(otherNewOption);
			newBattleOutcome.resultDialogueData.Add(newResultDialogue);

			newDialogueData.battleOutcomes.Add(newBattleOutcome);

			// The Battle option is added only after its three outcomes are attached, and then the
			// screen is appended as the second screen.
			newDialogueData.dialogueOptions.Add(newOption);
			dialogueScreens.Add(newDialogueData);

            //Fairly generic dialogue

            //battle results
            newDialogueData = new CampaignDialogueData();
            // The generic results screen is built by InitDialogue with battleResults1 and 0, and
            // is appended as the third screen.
            newDialogueData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(newDialogueData);


            //Triggers
            //civilianCCDestroyed
            Trigger newTrigger = new Trigger();
            // This trigger selects CommandCenter units anywhere on the map without matching their
            // owner. It therefore counts the base whether enemy2 or the player owns it, and the
            // first battle outcome lists this idString.
            newTrigger.idString = "civilianCCDestroyed";
            // Every trigger added below also joins trigger set 1.
            newTrigger.triggerSets.Add(1);
            TriggerConditionUnitsDestroyed newCondition = new TriggerConditionUnitsDestroyed();
            newCondition.updateSelectedIDs = true;
            newCondition.triggerUpdateSelectedIDs.entireMap = true;
            newCondition.triggerUpdateSelectedIDs.matchType = true;
            newCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            newCondition.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            newTrigger.conditions.Add(newCondition);
            triggers.Add(newTrigger);

            //Enemy harvesters holding fire
            newTrigger = new Trigger();
            newTrigger.idString = "harvestersHoldFire";
            newTrigger.triggerSets.Add(1);
            // After a 6-second timer that is not tied to the system, both results act on
            // harvesters owned by enemy2 across the whole map.
            TriggerConditionTimer newTimer = new TriggerConditionTimer();
            newTimer.timeRemaining = 6;
            newTimer.tiedToSystem = false;
            newTimer.waitForOtherConditions = true;
            newTrigger.conditions.Add(newTimer);
            // The stop order also clears move orders, and the stance result then sets the same
            // selection to holdFire.
            TriggerResultOrderUnits newOrder = new TriggerResultOrderUnits();
            newOrder.orderType = "stop";
            newOrder.destination = new Vector3(0, 0, 0);
            newOrder.clearMoveOrders = true;
            newOrder.updateSelectedIDs = true;
            newOrder.triggerUpdateSelectedIDs.entireMap = true;
            newOrder.triggerUpdateSelectedIDs.matchType = true;
            newOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            newOrder.triggerUpdateSelectedIDs.unitTypes.Add("harvester");
            newOrder.triggerUpdateSelectedIDs.owners.Add("enemy2");
            newTrigger.results.Add(newOrder);
            TriggerResultSetUnitStance newSetStance = new TriggerResultSetUnitStance();
            newSetStance.updateSelectedIDs = true;
            newSetStance.triggerUpdateSelectedIDs.entireMap = true;
            newSetStance.triggerUpdateSelectedIDs.matchType = true;
            newSetStance.triggerUpdateSelectedIDs.matchPlayer = true;
            newSetStance.triggerUpdateSelectedIDs.unitTypes.Add("harvester");
            newSetStance.triggerUpdateSelectedIDs.owners.Add("enemy2");
            newSetStance.stance = "holdFire";
            newTrigger.results.Add(newSetStance);
            triggers.Add(newTrigger);

            //When player units come near the base, change its owner to player
            newTrigger = new Trigger();
            // changeTeam fires once player-owned units come within a radius of 300000 of enemy2's
            // CommandCenter. introMessage2, wave2, spawnEnemies and the 250-second destroy trigger
            // all wait for it.
            newTrigger.idString = "changeTeam";
            newTrigger.triggerSets.Add(1);
            // useUnitNearbyObjects is false and matchOwner is true, so only units owned by
            // "player" count toward the radius test.
            TriggerConditionUnitsNearUnits newUnitsNear = new TriggerConditionUnitsNearUnits();
            newUnitsNear.waitForOtherConditions = false;
            newUnitsNear.radius = 300000;
            newUnitsNear.matchOwner = true;
            newUnitsNear.unitsOwner = "player";
            newUnitsNear.useUnitNearbyObjects = false;
            newUnitsNear.updateSelectedIDs = true;
            newUnitsNear.triggerUpdateSelectedIDs.entireMap = true;
            newUnitsNear.triggerUpdateSelectedIDs.matchType = true;
            newUnitsNear.triggerUpdateSelectedIDs.matchPlayer = true;
            newUnitsNear.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            newUnitsNear.triggerUpdateSelectedIDs.owners.Add("enemy2");
            newTrigger.conditions.Add(newUnitsNear);
            // The ownership change selects by owner only and lists no unit types, so it covers
            // enemy2's CommandCenter, buildings and harvesters alike.
            TriggerResultChangeOwner newChangeOwner = new TriggerResultChangeOwner();
            newChangeOwner.owner = "player";
            newChangeOwner.updateSelectedIDs = true;
            newChangeOwner.triggerUpdateSelectedIDs.entireMap = true;
            newChangeOwner.triggerUpdateSelectedIDs.matchPlayer = true;
            newChangeOwner.triggerUpdateSelectedIDs.owners.Add("enemy2");
            newTrigger.results.Add(newChangeOwner);
            // This stance result selects harvesters by their new owner, "player". It comes after
            // the ownership change so that it can reach the harvesters that just changed hands.
            newSetStance = new TriggerResultSetUnitStance();
            newSetStance.updateSelectedIDs = true;
            newSetStance.triggerUpdateSelectedIDs.entireMap = true;
            newSetStance.triggerUpdateSelectedIDs.matchType = true;
            newSetStance.triggerUpdateSelectedIDs.matchPlayer = true;
            newSetStance.triggerUpdateSelectedIDs.unitTypes.Add("harvester");
            newSetStance.triggerUpdateSelectedIDs.owners.Add("player");
            newSetStance.stance = "holdPosition";
            newTrigger.results.Add(newSetStance);
            triggers.Add(newTrigger);

            //Intro message
            newTrigger = new Trigger();
            // introMessage has no conditions. Its objective panel has infiniteTime set, typeText
            // off and a Close button.
            newTrigger.idString = "introMessage";
            newTrigger.triggerSets.Add(1);

            TriggerResultDisplayMessagePanel newMessagePanel = new TriggerResultDisplayMessagePanel();
            newMessagePanel.Init(inGame);
            newMessagePanel.titleString = "Objective:";
            newMessagePanel.messageString = "An abandoned civilian base is located amongst the scrap fields to the north. Find the base and use it to build up a larger army.";
            newMessagePanel.buttonString = "Close";
            newMessagePanel.scale = 1.15f;
            newMessagePanel.typeText = false;
            newMessagePanel.typingSpeed = 90;
            newMessagePanel.timeRemaining = 10;
            newMessagePanel.fontSize = 0.9f;
            newMessagePanel.fontType = 2;
            newMessagePanel.infiniteTime = true;
            newMessagePanel.heightScale = 0.5f;
            newMessagePanel.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(newMessagePanel);
            triggers.Add(newTrigger);

            //Intro message 2
            newTrigger = new Trigger();
            // This trigger runs after changeTeam. It shows the defend objective and opens the Wave
            // 1 panel, whose timer is shown and counts 60.
            newTrigger.idString = "introMessage2";
            newTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted newCompletedCondition = new TriggerConditionTriggersCompleted();
            newCompletedCondition.triggerStrings.Add("changeTeam");
            newTrigger.conditions.Add(newCompletedCondition);

            newMessagePanel = new TriggerResultDisplayMessagePanel();
            newMessagePanel.Init(inGame);
            newMessagePanel.titleString = "Objective:";
            newMessagePanel.messageString = "Defend the area from pirate attacks.";
            newMessagePanel.buttonString = "Next";
            newMessagePanel.scale = 1.15f;
            newMessagePanel.typeText = false;
            newMessagePanel.typingSpeed = 90;
            newMessagePanel.timeRemaining = 10;
            newMessagePanel.fontSize = 0.9f;
            newMessagePanel.fontType = 2;
            newMessagePanel.infiniteTime = true;
            newMessagePanel.heightScale = 0.35f;
            newMessagePanel.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(newMessagePanel);

            // The wave panels share every layout value. Only the title and timeRemaining differ:
            // 60 for waves 1 and 5, and 40 for waves 2 to 4.
            TriggerResultDisplayWaveInfo newWaveInfo = new TriggerResultDisplayWaveInfo();
            newWaveInfo.Init(inGame);
            newWaveInfo.titleString = "Wave 1:";
            newWaveInfo.messageString = "";
            newWaveInfo.buttonString = "Close";
            newWaveInfo.scale = 1.15f;
            newWaveInfo.typeText = false;
            newWaveInfo.typingSpeed = 90;
            newWaveInfo.timeRemaining = 60;
            newWaveInfo.fontSize = 0.85f;
            newWaveInfo.fontType = 2;
            newWaveInfo.infiniteTime = false;
            newWaveInfo.heightScale = 0.2f;
            newWaveInfo.showTimer = true;
            newWaveInfo.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(newWaveInfo);

            // This result marks introMessage as satisfied once the defend objective is shown.
            TriggerResultSatisfyTrigger newSat = new TriggerResultSatisfyTrigger();
            newSat.triggerStrings.Add("introMessage1");
            newSat.triggerStrings.Add("introMessage");
            newTrigger.results.Add(newSat);
            triggers.Add(newTrigger);

            //Wave 2
            newTrigger = new Trigger();
            // wave2 needs changeTeam and then a 60-second timer tied to the system, which matches
            // the 60 counted on the Wave 1 panel.
            newTrigger.idString = "wave2";
            newTrigger.triggerSets.Add(1);

            newCompletedCondition = new TriggerConditionTriggersCompleted();
            newCompletedCondition.triggerStrings.Add("changeTeam");
            newTrigger.conditions.Add(newCompletedCondition);

            newTimer = new TriggerConditionTimer();
            newTimer.timeRemaining = 60;
            // The timer has waitForOtherConditions set, so it is paired here with the changeTeam
            // condition.
            newTimer.tiedToSystem = true;
            newTimer.waitForOtherConditions = true;
            newTrigger.conditions.Add(newTimer);

            newWaveInfo = new TriggerResultDisplayWaveInfo();
            newWaveInfo.Init(inGame);
            newWaveInfo.titleString = "Wave 2:";
            newWaveInfo.messageString = "";
            newWaveInfo.buttonString = "Close";
            newWaveInfo.scale = 1.15f;
            newWaveInfo.typeText = false;
            newWaveInfo.typingSpeed = 90;
            newWaveInfo.timeRemaining = 40;
            newWaveInfo.fontSize = 0.85f;
            newWaveInfo.fontType = 2;
            newWaveInfo.infiniteTime = false;
            newWaveInfo.heightScale = 0.2f;
            newWaveInfo.showTimer = true;
            newWaveInfo.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(newWaveInfo);
            triggers.Add(newTrigger);

            //wave 3
            newTrigger = new Trigger();
            // Waves 3, 4 and 5 each need only the previous wave trigger to be completed and have
            // no timer of their own. This forms a chain from wave2 through wave5.
            newTrigger.idString = "wave3";
            newTrigger.triggerSets.Add(1);

            newCompletedCondition = new TriggerConditionTriggersCompleted();
            newCompletedCondition.triggerStrings.Add("wave2");
            newTrigger.conditions.Add(newCompletedCondition);

            newWaveInfo = new TriggerResultDisplayWaveInfo();
            newWaveInfo.Init(inGame);
            newWaveInfo.titleString = "Wave 3:";
            newWaveInfo.messageString = "";
            newWaveInfo.buttonString = "Close";
            newWaveInfo.scale = 1.15f;
            newWaveInfo.typeText = false;
            newWaveInfo.typingSpeed = 90;
            newWaveInfo.timeRemaining = 40;
            newWaveInfo.fontSize = 0.85f;
            newWaveInfo.fontType = 2;
            newWaveInfo.infiniteTime = false;
            newWaveInfo.heightScale = 0.2f;
            newWaveInfo.showTimer = true;
            newWaveInfo.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(newWaveInfo);

            triggers.Add(newTrigger);

            //wave 4
            newTrigger = new Trigger();
            newTrigger.idString = "wave4";
            newTrigger.triggerSets.Add(1);

            newCompletedCondition = new TriggerConditionTriggersCompleted();
            newCompletedCondition.triggerStrings.Add("wave3");
            newTrigger.conditions.Add(newCompletedCondition);

            newWaveInfo = new TriggerResultDisplayWaveInfo();
            newWaveInfo.Init(inGame);
            newWaveInfo.titleString = "Wave 4:";
            newWaveInfo.messageString = "";
            newWaveInfo.buttonString = "Close";
            newWaveInfo.scale = 1.15f;
            newWaveInfo.typeText = false;
            newWaveInfo.typingSpeed = 90;
            newWaveInfo.timeRemaining = 40;
            newWaveInfo.fontSize = 0.85f;
            newWaveInfo.fontType = 2;
            newWaveInfo.infiniteTime = false;
            newWaveInfo.heightScale = 0.2f;
            newWaveInfo.showTimer = true;
            newWaveInfo.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(newWaveInfo);

            triggers.Add(newTrigger);

            //wave 5
            newTrigger = new Trigger();
            newTrigger.idString = "wave5";
            newTrigger.triggerSets.Add(1);

            newCompletedCondition = new TriggerConditionTriggersCompleted();
            newCompletedCondition.triggerStrings.Add("wave4");
            newTrigger.conditions.Add(newCompletedCondition);

            newWaveInfo = new TriggerResultDisplayWaveInfo();
            newWaveInfo.Init(inGame);
            newWaveInfo.titleString = "Wave 5:";
            newWaveInfo.messageString = "";
            newWaveInfo.buttonString = "Close";
            newWaveInfo.scale = 1.15f;
            newWaveInfo.typeText = false;
            newWaveInfo.typingSpeed = 90;
            newWaveInfo.timeRemaining = 60;
            newWaveInfo.fontSize = 0.85f;
            newWaveInfo.fontType = 2;
            newWaveInfo.infiniteTime = false;
            newWaveInfo.heightScale = 0.2f;
            newWaveInfo.showTimer = true;
            newWaveInfo.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(newWaveInfo);

            triggers.Add(newTrigger);

			//Base capture
			newTrigger = new Trigger();
			// spawnEnemies also waits for changeTeam. Every entry in either list spawns for enemy1
			// in system 0 through the fleet portal and leaves at its timeToExitPortal.
			newTrigger.idString = "spawnEnemies";
			newTrigger.triggerSets.Add(1);

			newCompletedCondition = new TriggerConditionTriggersCompleted();
			newCompletedCondition.triggerStrings.Add("changeTeam");
			newTrigger.conditions.Add(newCompletedCondition);

			// This is the same randFloat test as the one for enemy1's makeup, so the two lists
			// pair with the two makeup branches.
			if (randFloat < 0.5f)
			{

				// The first list, by exit time, is: 3 UFighterGroup at 3; 4 UHeavyFighterGroup at
				// 60; 3 UFighterGroup and 3 UHeavyFighterGroup at 100; 3 UFighterGroup, 2
				// UHeavyFighterGroup and 2 UAdvancedFighterGroup1 at 140; 2 each of UFighterGroup,
				// UHeavyFighterGroup, UAdvancedFighterGroup1 and frigate1GroupU at 180; and 3
				// UAdvancedFighterGroup1 plus 1 frigate4GroupU at 240. The totals of 11, 11, 7, 2
				// and 1 equal enemy1's timeToSpawn -1 counts.
				TriggerResultSpawnUnits newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 3;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 3f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 4;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UHeavyFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 60f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 3;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 100f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 3;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UHeavyFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 100f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 3;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 140f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 2;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UHeavyFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 140f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 2;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UAdvancedFighterGroup1";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 140f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 2;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 180f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 2;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UHeavyFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 180f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 2;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UAdvancedFighterGroup1";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 180f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 2;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "frigate1GroupU";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 180f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 3;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UAdvancedFighterGroup1";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 240f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 1;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "frigate4GroupU";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 240f;
				newTrigger.results.Add(newSpawnUnits);
			}
			else
			{
				// The second list is shorter: 1 UFighterGroup at 3, 10 UHeavyFighterGroup at 30
				// and 1 UFighterGroup at 60.
				TriggerResultSpawnUnits newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 1;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 3f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 10;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UHeavyFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 30f;
				newTrigger.results.Add(newSpawnUnits);
				newSpawnUnits = new TriggerResultSpawnUnits();
				newSpawnUnits.currentSystemID = 0;
				newSpawnUnits.number = 1;
				newSpawnUnits.position = new Vector3(0, 0, 0);
				newSpawnUnits.owner = "enemy1";
				newSpawnUnits.type = "UFighterGroup";
				newSpawnUnits.spawnInFleetPortal = true;
				newSpawnUnits.fleetPortalPosition = new Vector3(0, 0, 0);
				newSpawnUnits.timeToExitPortal = 60f;
				newTrigger.results.Add(newSpawnUnits);
			}

			// The trigger is added once, after whichever list the test chose.
			triggers.Add(newTrigger);


			// This trigger waits for changeTeam and then a 250-second timer tied to the system.
			// The 250 falls after the last exit time of 240 in the first spawn list.
			newTrigger = new Trigger();
			newTrigger.idString = "introMessage2";
			newTrigger.triggerSets.Add(1);

			newCompletedCondition = new TriggerConditionTriggersCompleted();
			newCompletedCondition.triggerStrings.Add("changeTeam");
			newTrigger.conditions.Add(newCompletedCondition);

			newTimer = new TriggerConditionTimer();
			newTimer.timeRemaining = 250;
			newTimer.tiedToSystem = true;
			newTimer.waitForOtherConditions = true;
			newTrigger.conditions.Add(newTimer);

			// matchType is false and the only owner listed is enemy1, so units of any type owned
			// by enemy1 are destroyed across the whole map. checksVisibleSystem is off.
			TriggerResultDestroyUnits newDestroyUnits = new TriggerResultDestroyUnits();
			newDestroyUnits.updateSelectedIDs = true;
			newDestroyUnits.triggerUpdateSelectedIDs.checksVisibleSystem = false;
			newDestroyUnits.triggerUpdateSelectedIDs.systemIndex = 0;
			newDestroyUnits.triggerUpdateSelectedIDs.entireMap = true;
			newDestroyUnits.triggerUpdateSelectedIDs.matchPlayer = true;
			newDestroyUnits.triggerUpdateSelectedIDs.matchType = false;
			newDestroyUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
			newTrigger.results.Add(newDestroyUnits);

			triggers.Add(newTrigger);


            //victoryPreConditions
            newTrigger = new Trigger();
            // victoryPreConditions holds when neither enemy1 nor enemy2 has units. enemy1 is
            // cleared by fighting or by the 250-second destroy above, and enemy2 is cleared once
            // changeTeam gives its units to the player.
            newTrigger.idString = "victoryPreConditions";
            newTrigger.triggerSets.Add(1);

            TriggerConditionPlayerHasNoUnits newPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            newPlayerHasNoUnits.playerName = "enemy1";
            newTrigger.conditions.Add(newPlayerHasNoUnits);

            newPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            newPlayerHasNoUnits.playerName = "enemy2";
            newTrigger.conditions.Add(newPlayerHasNoUnits);

            triggers.Add(newTrigger);

            //victoryConditions
            newTrigger = new Trigger();
            // victoryConditions follows victoryPreConditions after a 1-second timer that is not
            // tied to the system. Its idString is the one both battle outcomes list in
            // outcomeConditionTriggers.
            newTrigger.idString = "victoryConditions";
            newTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted newTriggerDone = new TriggerConditionTriggersCompleted();
            newTriggerDone.triggerStrings.Add("victoryPreConditions");
            newTrigger.conditions.Add(newTriggerDone);

            newTimer = new TriggerConditionTimer();
            newTimer.timeRemaining = 1;
            newTimer.tiedToSystem = false;
            newTimer.waitForOtherConditions = true;
            newTrigger.conditions.Add(newTimer);

            // AddVictoryTriggerResults fills in this trigger's results, and the trigger is
            // registered last.
            AddVictoryTriggerResults(inGame, newTrigger);

            triggers.Add(newTrigger);

        }
    }
};
