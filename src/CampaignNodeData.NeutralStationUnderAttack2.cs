/*
 * Builds a campaign node where a neutral civilian station is under attack by a faction drawn with
 * a generator seeded from inSeed, and the draw depends on who owns the sector. The method fills
 * this node's lists: enemyPlayers gets the attacking fleet "enemy1" and the station "neutral1",
 * dialogueScreens gets three screens, and triggers gets the rules for the battles. The first
 * screen offers three choices: defend (trigger set 1), try to slip past, or attack both sides (set
 * 3). Slipping past leads at even odds to a forced battle on the second screen (set 2) or to the
 * sneak message on the third screen. Battle outcomes name trigger ids such as victoryConditions,
 * alliedStationDestroyed and defeatConditions. The triggers added at the end define these same
 * strings, so the two must stay matched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
	public partial class CampaignNodeData
	{
		/// <summary>
		/// Appends to enemyPlayers, dialogueScreens and triggers and never clears them, so a second
		/// call on the same node adds a second copy of every fleet, screen and trigger.
		/// </summary>
		public void NodeNeutralStationUnderAttack2(Game1 inGame, int inSeed)
		{
			levelTypeString = "campaignSkirmishBase";
			levelTypeString2 = "neutralBase2";
			// The system is 3,200,000 units on each side. The player's portal below, at (850000,
			// 0, 850000), and the attackers' portal, at (-1000000, 0, 1000000), lie on opposite
			// sides of the x axis.
			levelSystemWidth = 3200000;
			levelSystemLength = 3200000;
			levelType = 1;
			SetupStore(inGame);

			hasCustomPortalPosition = true;
			portalPosition = new Vector3(850000, 0f, 850000);

			int n;
			UnitTypeInfo tempInfo;
			// Adds up the campaign credit cost of the player's fleet, leaving out flagship modules
			// and the CommandShip. For example, units costing 1200, 1000 and 900 add up to 3100,
			// which is over 3000, so supply is capped at 300. A total of exactly 3000 sets no cap.
			float totalCost = 0f;
			for (n = 0; n < inGame.campaignData.campaignFleetData.fleetUnits.Count; n++)
			{
				if (inGame.campaignData.campaignFleetData.fleetUnits[n].isFlagshipModule == false &&
					inGame.campaignData.campaignFleetData.fleetUnits[n].type != "CommandShip")
				{
					tempInfo = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[n].type);
					totalCost += tempInfo.baseCostCreditsCampaign;
				}
			}
			if (totalCost > 3000f)
			{
				hasLimitedSupplyAmount = true;
				limitedSupplyAmount = 300;
			}

				// The generator is seeded from inSeed, so the same seed always draws the same
				// attacker. In this method it is used only for that draw.
				Random r = new Random(inSeed);
			// Every candidate attacker has weight 10, so each one added is about equally likely.
			List<CampaignNodeChance> nodeTypes = new List<CampaignNodeChance>();
			CampaignNodeChance tempNodeChance = new CampaignNodeChance();

			// The other side is left out of the draw, so the station is attacked by factions of
			// the sector owner's kind.
			if (owner != "corporation")
			{
				tempNodeChance = new CampaignNodeChance();
				tempNodeChance.nodeType = "fire hawks";
				tempNodeChance.chances = 10;
				nodeTypes.Add(tempNodeChance);

				tempNodeChance = new CampaignNodeChance();
				tempNodeChance.nodeType = "corsair's bastion";
				tempNodeChance.chances = 10;
				nodeTypes.Add(tempNodeChance);

				tempNodeChance = new CampaignNodeChance();
				tempNodeChance.nodeType = "wreckers league";
				tempNodeChance.chances = 10;
				nodeTypes.Add(tempNodeChance);

				tempNodeChance = new CampaignNodeChance();
				tempNodeChance.nodeType = "alpha exiles";
				tempNodeChance.chances = 10;
				nodeTypes.Add(tempNodeChance);
			}

			// Owner can equal only one of the two strings, so at least one group is always added
			// and the list is never empty. An owner that is neither string puts all seven factions
			// in the draw.
			if (owner != "pirates")
			{
				tempNodeChance = new CampaignNodeChance();
				tempNodeChance.nodeType = "robotic mining corp";
				tempNodeChance.chances = 10;
				nodeTypes.Add(tempNodeChance);

				tempNodeChance = new CampaignNodeChance();
				tempNodeChance.nodeType = "shipyard corp";
				tempNodeChance.chances = 10;
				nodeTypes.Add(tempNodeChance);

				tempNodeChance = new CampaignNodeChance();
				tempNodeChance.nodeType = "tech corp";
				tempNodeChance.chances = 10;
				nodeTypes.Add(tempNodeChance);
			}

			int m;
			// The total weight is 70 with all seven entries. It is 30 when owner is "corporation"
			// and only the three corporations remain, and 40 when owner is "pirates" and only the
			// first four remain.
			int totalChances = 0;
			for (m = 0; m < nodeTypes.Count; m++)
			{
				totalChances += nodeTypes[m].chances;
			}

			// r.Next(0, totalChances) returns a value from 0 to totalChances - 1, which is always
			// below the final running total in the loop below, so that loop always picks an entry.
			int q = r.Next(0, totalChances);//used to choose nodeType

			string chosenNodeType1 = "fire hawks";
			string chosenFactionName = "Fire Hawks";
			
			// Walks the running total until q fits under it, then stops the loop by setting m to
			// the count. With all seven entries and q = 25, the totals 10 and 20 are passed and
			// the loop stops at 30, the third entry, "wreckers league".
			int testNum = 0;
			for (m = 0; m < nodeTypes.Count; m++)
			{
				testNum += nodeTypes[m].chances;
				if (q <= testNum)
				{
					chosenNodeType1 = nodeTypes[m].nodeType;
					m = nodeTypes.Count;
				}
			}

			// Removes each entry whose type matches the chosen one. The loop walks backwards so
			// that RemoveAt does not shift entries it has not checked yet.
			for (m = nodeTypes.Count - 1; m >= 0; m--)
			{
				if (nodeTypes[m].nodeType == chosenNodeType1)
				{
					nodeTypes.RemoveAt(m);
				}
			}
			
			// Every text shown to the player below uses this capitalized name. chosenNodeType1
			// itself goes to GetDefaultFleetMakeup and to the faction affects.
			chosenFactionName = GetFactionNameCaps(chosenNodeType1);

			CampaignFleetData tempFleetData = new CampaignFleetData();
			tempFleetData.owner = "enemy1";
			// The four factions of the first group fly union ships and the three corporations fly
			// empire ships. The opening text repeats this same four-way test to choose between the
			// Command Ship and Command Center wording.
			if (chosenNodeType1 == "fire hawks" || chosenNodeType1 == "corsair's bastion" ||
				chosenNodeType1 == "wreckers league" || chosenNodeType1 == "alpha exiles")
			{
				tempFleetData.faction = "union";
			}
			else
			{
				tempFleetData.faction = "empire";
			}
			// Team 2 keeps the attackers apart from the station, which is on team 1.
			tempFleetData.team = 2;
			tempFleetData.color = Color.OrangeRed;

			tempFleetData.scoutsEnabled = false;
			tempFleetData.campaignRushOverride = true;
			tempFleetData.confrontationIncrease = 4;

			// The attackers enter at (-1000000, 0, 1000000), away from the player's portal, and
			// may have at most one defense platform.
			tempFleetData.hasCustomPortalPosition = true;
			tempFleetData.customPortalPosition = new Vector3(-1000000, 0f, 1000000);
			tempFleetData.overrideMaxDefensePlatforms = true;
			tempFleetData.maxDefensePlatforms = 1;

			CampaignFleetMakeup tempUnit = new CampaignFleetMakeup();
			// The base makeup comes from GetDefaultFleetMakeup for the chosen faction and the
			// seed. One command unit is then appended to the list it returns.
			tempFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, chosenNodeType1, true, 100, 1f, 3, true, true, 0, 0f, 0, Vector3.Zero, inSeed);
			SubSystemBuilding tempBuilding = new SubSystemBuilding();
			// Union attackers get one CommandShip and empire attackers one CommandCenter. In both
			// cases it starts in the portal and is set by number 1 with percent 0, not by a share
			// of the fleet like the fighter groups below.
			if (tempFleetData.faction == "union")
			{
				tempUnit = new CampaignFleetMakeup();
				tempUnit.type = "CommandShip";
				tempUnit.percent = 0f;
				tempUnit.number = 1;
				tempUnit.startInPortal = true;
				
				tempBuilding = new SubSystemBuilding();
				tempBuilding.type = "SCruiserShipyard";
				tempFleetData.fleetMakeup.Add(tempUnit);
			}
			else
			{
				tempUnit = new CampaignFleetMakeup();
				tempUnit.type = "CommandCenter";
				tempUnit.percent = 0f;
				tempUnit.number = 1;
				tempUnit.startInPortal = true;
				tempFleetData.fleetMakeup.Add(tempUnit);
			}

			// The station goes into enemyPlayers as well. Its side in battle comes from its team
			// here and from the changeTeam trigger for set 3.
			enemyPlayers.Add(tempFleetData);

			tempFleetData = new CampaignFleetData();
			// The set 3 battle, the changeTeam trigger and the alliedStationDestroyed trigger all
			// look up this id, so it must stay the same in all four places.
			tempFleetData.owner = "neutral1";
			tempFleetData.faction = "empire";
			tempFleetData.color = Color.Yellow;
			tempFleetData.team = 1;

			// The station has no fleet portal and normal behaviors are off, but production is on.
			// It starts from its own 50,000 credits and 50,000 ore at tech level 2 because
			// usesDefaultStartingResources is false.
			tempFleetData.hasFleetPortal = false;
			tempFleetData.useNormalBehaviors = false;
			tempFleetData.productionEnabled = true;

			tempFleetData.startingCredits = 50000;
			tempFleetData.startingOre = 50000;
			tempFleetData.usesDefaultStartingResources = false;
			tempFleetData.startingTechLevel = 2;
			tempFleetData.minimumDefense = 20;
			tempFleetData.minimumConfrontation = 20;

			tempUnit = new CampaignFleetMakeup();
			// The station's makeup has two fighter group types at 10% each, plus the CommandCenter
			// below.
			tempUnit.type = "UFighterGroup";
			tempUnit.percent = 0.1f;
			tempFleetData.fleetMakeup.Add(tempUnit);

			tempUnit = new CampaignFleetMakeup();
			tempUnit.type = "UHeavyFighterGroup";
			tempUnit.percent = 0.1f;
			tempFleetData.fleetMakeup.Add(tempUnit);

			// The station itself is a CommandCenter at the map origin. alliedStationDestroyed
			// watches for a neutral1 CommandCenter, so changing this type or owner leaves that
			// trigger without a target.
			tempUnit = new CampaignFleetMakeup();
			tempUnit.type = "CommandCenter";
			tempUnit.percent = 0f;
			tempUnit.number = 1;
			tempUnit.hasSpecialStartPos = true;
			tempUnit.specialStartPos = new Vector3(0, 0, 0);
			// The station gets three reactor entries, all at offset (-20000, 0, 50000).
			// colonyStation and repairBay share (-50000, 0, 0).
			tempBuilding = new SubSystemBuilding();
			tempBuilding.type = "reactor";
			tempBuilding.offset = new Vector3(-20000, 0f, 50000f);
			tempUnit.subSystemBuildings.Add(tempBuilding);
			tempUnit.subSystemBuildings.Add(tempBuilding);
			tempUnit.subSystemBuildings.Add(tempBuilding);
			tempBuilding = new SubSystemBuilding();
			tempBuilding.type = "colonyStation";
			tempBuilding.offset = new Vector3(-50000, 0, 0);
			tempUnit.subSystemBuildings.Add(tempBuilding);
			tempBuilding = new SubSystemBuilding();
			tempBuilding.type = "repairBay";
			tempBuilding.offset = new Vector3(-50000, 0, 0);
			tempUnit.subSystemBuildings.Add(tempBuilding);
			tempBuilding = new SubSystemBuilding();
			tempBuilding.type = "refinery";
			tempBuilding.offset = new Vector3(-50000, 0, -50000);
			tempUnit.subSystemBuildings.Add(tempBuilding);
			tempBuilding = new SubSystemBuilding();
			tempBuilding.type = "fighterShipyard";
			tempBuilding.offset = new Vector3(50000, 0, 50000);
			tempUnit.subSystemBuildings.Add(tempBuilding);

			tempFleetData.fleetMakeup.Add(tempUnit);

			enemyPlayers.Add(tempFleetData);
			
			// This is the opening screen. Its option 1 is a set 1 battle, option 2 a random jump
			// to a later screen, and option 3 a set 3 battle.
			CampaignDialogueData tempDialogue1 = new CampaignDialogueData();

			if (chosenNodeType1 == "fire hawks" || chosenNodeType1 == "corsair's bastion" ||
				chosenNodeType1 == "wreckers league" || chosenNodeType1 == "alpha exiles")
			{
				tempDialogue1.eventDescription = "A civilian base in this sector has sent out a distress signal. "
				     + "It is under attack by the " + chosenFactionName
				     + ", who have sent in a fleet and a Command Ship.";
			}
			else
			{
				tempDialogue1.eventDescription = "A civilian base in this sector has sent out a distress signal. "
				     + "It is under attack by the " + chosenFactionName
				     + ", who have sent in a fleet and a Command Center.";
			}


			// Defending is a set 1 battle against enemy1 only. The player spawns at (700000, 0,
			// 700000), which is 150,000 units short of the level portal on both x and z. The
			// choice costs 2 relationship points with the attacking faction.
			CampaignDialogueOption tempOption1 = new CampaignDialogueOption();
			tempOption1.optionText = "1. Attempt to defend the base from the attacking fleet";
			tempOption1.resultType = "battle";
			tempOption1.triggerSet = 1;
			tempOption1.enemiesList.Add("enemy1");
			tempOption1.conditionsDefeat = 0;//0=lose all units allied with player
			tempOption1.changeSpawnPosition = true;
			tempOption1.spawnPosition = new Vector3(700000, 0, 700000);
			CampaignFactionAffect tempFactionAffect = new CampaignFactionAffect();
			tempFactionAffect.factionName = chosenNodeType1;
			tempFactionAffect.relationshipChange = -2;
			tempOption1.factionAffects.Add(tempFactionAffect);

			// Each outcome copies triggerSet from its option so that it belongs to that battle.
			// This outcome needs both victoryConditions and alliedStationDestroyed, a win where
			// the station was lost. It is added before the plain victory outcome, which names
			// victoryConditions alone.
			CampaignBattleOutcome tempOutcome1 = new CampaignBattleOutcome();
			tempOutcome1.triggerSet = tempOption1.triggerSet;
			tempOutcome1.reconDescription = "Empty sector";
			tempOutcome1.outcomeConditionTriggers.Add("victoryConditions");
			tempOutcome1.outcomeConditionTriggers.Add("alliedStationDestroyed");

			CampaignDialogueData tempResults = new CampaignDialogueData();
			// The first result screen of every outcome is filled by InitDialogue from a named
			// template. The screens after it are built by hand.
			tempResults.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
			tempOutcome1.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "Unfortunately the civilian base was destroyed.";
			CampaignDialogueOption tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue";
			tempResultsOption.resultType = "continue";
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome1.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "Empty sector";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue";
			tempResultsOption.resultType = "continue";
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome1.resultDialogueData.Add(tempResults);

			tempDialogue1.battleOutcomes.Add(tempOutcome1);

			// A win with the station intact leads to the tech reward and then the station's store.
			CampaignBattleOutcome tempOutcome2 = new CampaignBattleOutcome();
			tempOutcome2.triggerSet = tempOption1.triggerSet;
			tempOutcome2.reconDescription = "A neutral base is located in this sector.";
			tempOutcome2.outcomeConditionTriggers.Add("victoryConditions");

			tempResults = new CampaignDialogueData();
			tempResults.InitDialogue(inGame, inSeed, "battleResultsStore1", 4);
			tempOutcome2.resultDialogueData.Add(tempResults);

			// The store screens link by number. The menu sends "Purchase Ships" to x and "Repair
			// Ships" to x + 1, and every confirm, cancel and reward option returns to x + 2. These
			// numbers follow the order the screens are added: purchase, repair, menu.
			int x = 5;

			// The same seed picks the reward. Its display name goes into the option text, and the
			// tech object goes into techsToGive.
			TechData techToGive = ChooseEmpireTechToGive(inGame, inSeed);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "As an additional reward, the civilian station has given us a new technology for our fleet.";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue [" + techToGive.displayName + "]";
			tempResultsOption.techsToGive.Add(techToGive);
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(x + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempOutcome2.resultDialogueData.Add(tempResults);

			// The purchase screen's confirm and cancel options differ only by specialType,
			// "purchase" or "cancelPurchase", and both return to x + 2.
			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "";
			tempResults.specialType = "purchaseShips1";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Confirm Purchases";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.specialType = "purchase";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(x + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "2. Cancel";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.specialType = "cancelPurchase";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(x + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempOutcome2.resultDialogueData.Add(tempResults);

			// On the repair screen only the confirm option carries a specialType ("repair"). Its
			// cancel option sets none, unlike the purchase screen's cancel.
			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "";
			tempResults.specialType = "repairShips1";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Confirm Repair";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.specialType = "repair";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(x + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "2. Cancel";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(x + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempOutcome2.resultDialogueData.Add(tempResults);

			// This is the store menu. "Continue" has resultType "continue" and does not link to a
			// numbered screen.
			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "You have encountered an allied station.";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Purchase Ships";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(x, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "2. Repair Ships";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(x + 1, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "3. Continue";
			tempResultsOption.resultType = "continue";
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome2.resultDialogueData.Add(tempResults);
			tempDialogue1.battleOutcomes.Add(tempOutcome2);

			// A set 1 loss is selected by defeatConditions and reports that the station was
			// destroyed.
			CampaignBattleOutcome tempOutcome3 = new CampaignBattleOutcome();
			tempOutcome3.triggerSet = tempOption1.triggerSet;
			tempOutcome3.reconDescription = "Empty sector";
			tempOutcome3.outcomeConditionTriggers.Add("defeatConditions");

			tempResults = new CampaignDialogueData();
			tempResults.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
			tempOutcome3.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "You failed to stop the " + chosenFactionName
				+ " fleet. They destroy the neutral station in this sector.";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue";
			tempResultsOption.resultType = "continue";
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome3.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "Empty sector";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue";
			tempResultsOption.resultType = "continue";
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome3.resultDialogueData.Add(tempResults);

			tempDialogue1.battleOutcomes.Add(tempOutcome3);

			tempDialogue1.dialogueOptions.Add(tempOption1);

			// Choosing to slip past gives no battle directly; the existing split below decides
			// between a forced battle and safe passage.
			tempOption1 = new CampaignDialogueOption();
			tempOption1.optionText = "2. Ignore the signal and attempt to pass while the "
				+ chosenFactionName + " fleet is distracted.";
			tempOption1.resultType = "changeScreen";
			// Screen 1 is the next screen added, the "spotted" screen, and screen 2 the sneak
			// message. An even 0.5/0.5 split, so this option leads either to a forced battle or
			// past the fleet.
			tempOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.5f));
			tempOption1.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.5f));
			tempDialogue1.dialogueOptions.Add(tempOption1);

			// Attacking both sides is a set 3 battle with enemy1 and neutral1 as enemies, and it
			// costs the same 2 relationship points. Set 3 also fires changeTeam below. This option
			// does not set changeSpawnPosition.
			tempOption1 = new CampaignDialogueOption();
			tempOption1.optionText = "3. Attack both the " + chosenFactionName
				+ " and the base.";
			tempOption1.resultType = "battle";
			tempOption1.triggerSet = 3;
			tempOption1.enemiesList.Add("enemy1");
			tempOption1.enemiesList.Add("neutral1");
			tempOption1.conditionsDefeat = 0;//0=lose all units allied with player
			tempFactionAffect = new CampaignFactionAffect();
			tempFactionAffect.factionName = chosenNodeType1;
			tempFactionAffect.relationshipChange = -2;
			tempOption1.factionAffects.Add(tempFactionAffect);

			CampaignBattleOutcome tempOutcome4 = new CampaignBattleOutcome();
			tempOutcome4.triggerSet = tempOption1.triggerSet;
			tempOutcome4.reconDescription = "Empty sector";
			tempOutcome4.outcomeConditionTriggers.Add("victoryConditions");

			tempResults = new CampaignDialogueData();
			tempResults.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
			tempOutcome4.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "You have managed to defeat the "
				+ chosenFactionName
				+ " fleet and destroy the neutral station in this "
				+ "sector. Your ships loot what they can and prepare to move on to the next sector.";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue";
			tempResultsOption.resultType = "continue";
			
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome4.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "Empty sector";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue";
			tempResultsOption.resultType = "continue";
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome4.resultDialogueData.Add(tempResults);

			tempDialogue1.battleOutcomes.Add(tempOutcome4);

			// Outcome 5 lists no outcomeConditionTriggers, unlike every other outcome in this
			// method. Its text reports that both sides survived.
			CampaignBattleOutcome tempOutcome5 = new CampaignBattleOutcome();
			tempOutcome5.triggerSet = tempOption1.triggerSet;
			tempOutcome5.reconDescription = "Empty sector";

			tempResults = new CampaignDialogueData();
			tempResults.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
			tempOutcome5.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "You didn't manage to defeat the "
				+ chosenFactionName
				+ " and the neutral station.";

			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue";
			tempResultsOption.resultType = "continue";
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome5.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "Empty sector";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue";
			tempResultsOption.resultType = "continue";
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome5.resultDialogueData.Add(tempResults);

			tempDialogue1.battleOutcomes.Add(tempOutcome5);

			tempDialogue1.dialogueOptions.Add(tempOption1);

			dialogueScreens.Add(tempDialogue1);

			// The "spotted" screen forces a set 2 battle. The player spawns at (-1000000, 0,
			// -1000000), on the same x as the attackers' portal and 2,000,000 units from it along
			// z.
			tempDialogue1 = new CampaignDialogueData();
			tempDialogue1.eventDescription = "The "
				+ chosenFactionName
				+ " fleet has spotted you, prepare for battle.";

			tempOption1 = new CampaignDialogueOption();
			tempOption1.optionText = "1. Battle";
			tempOption1.resultType = "battle";
			tempOption1.triggerSet = 2;
			tempOption1.enemiesList.Add("enemy1");
			tempOption1.conditionsDefeat = 0;//0=lose all units allied with player
			tempOption1.changeSpawnPosition = true;
			tempOption1.spawnPosition = new Vector3(-1000000, 0f, -1000000);

			// Outcomes 6 to 8 repeat outcomes 1 to 3 for set 2 with the same trigger ids: station
			// lost, station saved, and defeat.
			CampaignBattleOutcome tempOutcome6 = new CampaignBattleOutcome();
			tempOutcome6.triggerSet = tempOption1.triggerSet;
			tempOutcome6.reconDescription = "Empty sector";
			tempOutcome6.outcomeConditionTriggers.Add("victoryConditions");
			tempOutcome6.outcomeConditionTriggers.Add("alliedStationDestroyed");

			CampaignDialogueData tempResults2 = new CampaignDialogueData();
			tempResults2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
			tempOutcome6.resultDialogueData.Add(tempResults2);

			tempResults2 = new CampaignDialogueData();
			tempResults2.eventDescription = "Unfortunately the civilian base was destroyed.";
			CampaignDialogueOption tempResultsOption2 = new CampaignDialogueOption();
			tempResultsOption2.optionText = "1. Continue";
			tempResultsOption2.resultType = "continue";
			tempResults2.dialogueOptions.Add(tempResultsOption2);

			tempOutcome6.resultDialogueData.Add(tempResults2);

			tempResults2 = new CampaignDialogueData();
			tempResults2.eventDescription = "Empty sector";
			tempResultsOption2 = new CampaignDialogueOption();
			tempResultsOption2.optionText = "1. Continue";
			tempResultsOption2.resultType = "continue";
			tempResults2.dialogueOptions.Add(tempResultsOption2);

			tempOutcome6.resultDialogueData.Add(tempResults2);

			tempDialogue1.battleOutcomes.Add(tempOutcome6);

			CampaignBattleOutcome tempOutcome7 = new CampaignBattleOutcome();
			tempOutcome7.triggerSet = tempOption1.triggerSet;
			tempOutcome7.reconDescription = "A neutral base is located in this sector.";
			tempOutcome7.outcomeConditionTriggers.Add("victoryConditions");

			tempResults2 = new CampaignDialogueData();
			tempResults2.InitDialogue(inGame, inSeed, "battleResultsStore1", 4);
			tempOutcome7.resultDialogueData.Add(tempResults2);
			// y plays the same part as x above and has the same value, 5, so the store screens of
			// outcome 7 use the same numbers as those of outcome 2.
			int y = 5;

			// Unlike outcome 2, this win gives no tech reward. Its first hand-built screen thanks
			// the player and goes straight to the store menu at y + 2.
			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "The space station is grateful for your help in driving off the attacking "
				+ chosenFactionName
				+ " fleet. You can now buy or sell ships or purchase repairs for your fleet.";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Continue to Store";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(y + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempOutcome7.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "";
			tempResults.specialType = "purchaseShips1";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Confirm Purchases";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.specialType = "purchase";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(y + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "2. Cancel";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.specialType = "cancelPurchase";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(y + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempOutcome7.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "";
			tempResults.specialType = "repairShips1";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Confirm Repair";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.specialType = "repair";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(y + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "2. Cancel";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(y + 2, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempOutcome7.resultDialogueData.Add(tempResults);

			tempResults = new CampaignDialogueData();
			tempResults.eventDescription = "You have encountered an allied station.";
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "1. Purchase Ships";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(y, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "2. Repair Ships";
			tempResultsOption.resultType = "changeScreen";
			tempResultsOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(y + 1, 1f));
			tempResults.dialogueOptions.Add(tempResultsOption);
			tempResultsOption = new CampaignDialogueOption();
			tempResultsOption.optionText = "3. Continue";
			tempResultsOption.resultType = "continue";
			tempResults.dialogueOptions.Add(tempResultsOption);

			tempOutcome7.resultDialogueData.Add(tempResults);
			tempDialogue1.battleOutcomes.Add(tempOutcome7);

			CampaignBattleOutcome tempOutcome8 = new CampaignBattleOutcome();
			tempOutcome8.triggerSet = tempOption1.triggerSet;
			tempOutcome8.reconDescription = "Empty sector";
			tempOutcome8.outcomeConditionTriggers.Add("defeatConditions");

			tempResults2 = new CampaignDialogueData();
			tempResults2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 4);
			tempOutcome8.resultDialogueData.Add(tempResults2);

			tempResults2 = new CampaignDialogueData();
			tempResults2.eventDescription = "You failed to stop the " + chosenFactionName
				+ " fleet. They destroy the neutral station in this sector.";
			CampaignDialogueOption tempResultsOption3 = new CampaignDialogueOption();
			tempResultsOption3.optionText = "1. Continue";
			tempResultsOption3.resultType = "continue";
			tempResults2.dialogueOptions.Add(tempResultsOption3);

			tempOutcome8.resultDialogueData.Add(tempResults2);

			tempResults2 = new CampaignDialogueData();
			tempResults2.eventDescription = "Empty sector";
			tempResultsOption3 = new CampaignDialogueOption();
			tempResultsOption3.optionText = "1. Continue";
			tempResultsOption3.resultType = "continue";
			tempResults2.dialogueOptions.Add(tempResultsOption3);

			tempOutcome8.resultDialogueData.Add(tempResults2);

			tempDialogue1.battleOutcomes.Add(tempOutcome8);

			tempDialogue1.dialogueOptions.Add(tempOption1);

			dialogueScreens.Add(tempDialogue1);

			// The sneak screen has no battle and only one option, which continues.
			tempDialogue1 = new CampaignDialogueData();
			tempDialogue1.eventDescription = "Your fleet successfully sneaks past while the " + chosenFactionName
				+ " fleet is distracted.";

			tempOption1 = new CampaignDialogueOption();
			tempOption1.optionText = "1. Continue";
			tempOption1.resultType = "continue";
			tempDialogue1.dialogueOptions.Add(tempOption1);

			dialogueScreens.Add(tempDialogue1);

			// Only in set 3 does neutral1 move to team 3, a team shared with neither the attackers
			// (team 2) nor its own starting team (1), so the station is counted as a separate
			// side.
			Trigger tempTrigger1 = new Trigger();
			tempTrigger1.idString = "changeTeam";
			tempTrigger1.triggerSets.Add(3);
			TriggerResultChangeTeam tempResult1 = new TriggerResultChangeTeam();
			tempResult1.Init(inGame);
			tempResult1.playerToChange = "neutral1";
			tempResult1.teamToChangeTo = 3;
			tempTrigger1.results.Add(tempResult1);

			triggers.Add(tempTrigger1);

			// In every battle set, the game is paused once a 2.5 second timer runs out.
			Trigger tempTrigger2 = new Trigger();
			tempTrigger2.idString = "pauseSystem";
			tempTrigger2.triggerSets.Add(1);
			tempTrigger2.triggerSets.Add(2);
			tempTrigger2.triggerSets.Add(3);
			TriggerConditionTimer tempInterval = new TriggerConditionTimer();
			tempInterval.timeRemaining = 2.5f;
			tempInterval.tiedToSystem = false;
			tempTrigger2.conditions.Add(tempInterval);
			TriggerResultTogglePause tempToggle = new TriggerResultTogglePause();
			tempToggle.pauseState = true;
			tempTrigger2.results.Add(tempToggle);

			triggers.Add(tempTrigger2);

			// The objectives panel opens in all three sets and names the attacking faction.
			// wave1Info waits for this trigger by its id, introMessage.
			Trigger tempTrigger3 = new Trigger();
			tempTrigger3.idString = "introMessage";
			tempTrigger3.triggerSets.Add(1);
			tempTrigger3.triggerSets.Add(2);
			tempTrigger3.triggerSets.Add(3);
			TriggerResultDisplayMessagePanel tempMessage1 = new TriggerResultDisplayMessagePanel();
			tempMessage1.Init(inGame);
			tempMessage1.titleString = "Objectives:";
			tempMessage1.messageString = "A space station in this sector is under attack from a "
				+ chosenFactionName + " fleet.";
			tempMessage1.buttonString = "Next";
			tempMessage1.scale = 1.15f;
			tempMessage1.typeText = false;
			tempMessage1.typingSpeed = 90.0f;
			tempMessage1.timeRemaining = 10.0f;
			tempMessage1.fontSize = 0.90f;
			tempMessage1.fontType = 2;
			tempMessage1.infiniteTime = true;
			tempMessage1.heightScale = 0.50f;
			tempMessage1.textColor = new Color(241, 227, 159, 255);
			
			tempTrigger3.results.Add(tempMessage1);
			
			triggers.Add(tempTrigger3);

			// After introMessage completes, this trigger unpauses the game and marks pauseSystem
			// as satisfied by id. The two pause-related triggers are therefore settled together
			// when the objectives panel is done.
			Trigger tempTrigger4 = new Trigger();
			tempTrigger4.idString = "wave1Info";
			tempTrigger4.triggerSets.Add(1);
			tempTrigger4.triggerSets.Add(2);
			tempTrigger4.triggerSets.Add(3);

			TriggerConditionTriggersCompleted tempCondition = new TriggerConditionTriggersCompleted();
			tempCondition.triggerStrings.Add("introMessage");
			tempTrigger4.conditions.Add(tempCondition);

			TriggerResultTogglePause tempToggle2 = new TriggerResultTogglePause();
			tempToggle2.pauseState = false;
			tempTrigger4.results.Add(tempToggle2);
			TriggerResultSatisfyTrigger tempSatisfy = new TriggerResultSatisfyTrigger();
			tempSatisfy.triggerStrings.Add("pauseSystem");
			tempTrigger4.results.Add(tempSatisfy);

			triggers.Add(tempTrigger4);

			//defense station units destroyed
			Trigger tempTrigger5 = new Trigger();
			// Outcomes 1 and 6 name this id, so renaming it here breaks their matching.
			tempTrigger5.idString = "alliedStationDestroyed";
			tempTrigger5.triggerSets.Add(1);
			tempTrigger5.triggerSets.Add(2);
			tempTrigger5.triggerSets.Add(3);
			TriggerConditionOrConditions tempConditionOr;
			tempConditionOr = new TriggerConditionOrConditions();

			// With entireMap, matchType and matchPlayer set, the selection covers units anywhere
			// on the map that belong to neutral1 and are of type CommandCenter. The condition
			// tracks the destruction of those units.
			TriggerConditionUnitsDestroyed tempUnitsDestroyed2 = new TriggerConditionUnitsDestroyed();
			tempUnitsDestroyed2.updateSelectedIDs = true;
			tempUnitsDestroyed2.triggerUpdateSelectedIDs.entireMap = true;
			tempUnitsDestroyed2.triggerUpdateSelectedIDs.matchType = true;
			tempUnitsDestroyed2.triggerUpdateSelectedIDs.matchPlayer = true;
			tempUnitsDestroyed2.triggerUpdateSelectedIDs.owners.Add("neutral1");
			tempUnitsDestroyed2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");

			tempTrigger5.conditions.Add(tempUnitsDestroyed2);

			triggers.Add(tempTrigger5);

			// Two triggers share the id defeatPreConditions: this one covers sets 1 and 2, and the
			// next covers set 3. Both wait until "player" has no units left, and defeatConditions
			// refers to either one by that shared id.
			Trigger tempTrigger6 = new Trigger();
			tempTrigger6.idString = "defeatPreConditions";
			tempTrigger6.triggerSets.Add(1);
			tempTrigger6.triggerSets.Add(2);
			TriggerConditionPlayerHasNoUnits tempPlayerLost = new TriggerConditionPlayerHasNoUnits();
			tempPlayerLost.playerName = "player";
			tempTrigger6.conditions.Add(tempPlayerLost);

			triggers.Add(tempTrigger6);

			Trigger tempTrigger6b = new Trigger();
			tempTrigger6b.idString = "defeatPreConditions";
			tempTrigger6b.triggerSets.Add(3);
			TriggerConditionPlayerHasNoUnits tempPlayerLost2 = new TriggerConditionPlayerHasNoUnits();
			tempPlayerLost2.playerName = "player";
			tempTrigger6b.conditions.Add(tempPlayerLost2);

			triggers.Add(tempTrigger6b);

			// Defeat needs a completed defeatPreConditions and then a further 1 second timer.
			// AddDefeatTriggerResults supplies the results. Outcomes 3 and 8 name this id, but no
			// set 3 outcome does.
			Trigger tempTrigger7 = new Trigger();
			tempTrigger7.idString = "defeatConditions";
			tempTrigger7.triggerSets.Add(1);
			tempTrigger7.triggerSets.Add(2);
			tempTrigger7.triggerSets.Add(3);

			TriggerConditionTriggersCompleted tempTriggersCompleted2 = new TriggerConditionTriggersCompleted();
			tempTriggersCompleted2.triggerStrings.Add("defeatPreConditions");
			tempTrigger7.conditions.Add(tempTriggersCompleted2);

			TriggerConditionTimer tempTimer2 = new TriggerConditionTimer();
			tempTimer2.timeRemaining = 1.0f;
			tempTimer2.tiedToSystem = false;
			tempTrigger7.conditions.Add(tempTimer2);

			AddDefeatTriggerResults(inGame, tempTrigger7);
			
			triggers.Add(tempTrigger7);
		}
	}
}
