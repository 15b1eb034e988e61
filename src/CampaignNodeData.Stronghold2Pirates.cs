/*
 * Builds one campaign node in which the player and an allied command ship must destroy a
 * pirate-held base. NodeStronghold2Pirates sets the level fields and fills the enemyPlayers,
 * alliesList, dialogueScreens and triggers lists of this partial class. It creates three fleets in
 * order: enemy1, which owns a command ship base; enemy2, a raider fleet whose pirate group is
 * drawn from inSeed; and the allied player2. The pirate character with the highest non-negative
 * relationship decides whether player2 also gets two timed reinforcement waves, and that same
 * choice sets the dialogue text, the gateway tier and which reinforcement triggers exist. The
 * triggers then run a camera intro the player can skip, two repeating raid chains that spawn
 * enemy2 fighters and hand them to enemy1, and a victory check that fires once enemy1 has no
 * buildings.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
		public partial class CampaignNodeData
		{

		/// <summary>
		/// Reads inGame.campaignData for the difficulty and the character relationships. inSeed
		/// seeds this method's own Random and is also passed to GetDefaultFleetMakeup, InitDialogue
		/// and ChooseUnionTechToGive. Nothing is returned: every result is written to fields and
		/// lists of this object.
		/// </summary>
		public void NodeStronghold2Pirates(Game1 inGame, int inSeed)
		{

            levelTypeString = "campaignSkirmishBase";
			levelTypeString2 = "stronghold2Pirates";
			// 1800000 * 2 gives 3,600,000 units on each side. The farthest coordinate used
			// anywhere below is 1,600,000 on an axis.
			levelSystemWidth = 1800000 * 2;
			levelSystemLength = 1800000 * 2;
			levelType = 1;
			SetupStore (inGame);
			// The player may not bring a flagship but may bring a command ship and escort fleets.
			allowFlagship = false;
			allowCommandShip = true;
            allowEscortFleets = true;

            // The player starts with zero credits and zero ore under a supply cap of 150.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 150;
            levelStartingCredits = 0;
			levelStartingOre = 0;
			// The player's portal is at (1600000, 0, 0). That is on the same axis as the allied
			// command ship at 1,400,000 and at the opposite end from enemy1's command ship at
			// -1,400,000.
			hasCustomPortalPosition = true;
			portalPosition = new Vector3 (1600000, 0, 0);

			// enemy1 is the base-building opponent on team 2. victoryPreConditions at the end
			// checks only this owner's buildings. It has no fleet portal and starts with no
			// credits or ore.
			CampaignFleetData tempPlayer = new CampaignFleetData ();
            tempPlayer.owner = "enemy1";
            tempPlayer.faction = "union";
            tempPlayer.team = 2;
			tempPlayer.color = Color.Red;
			tempPlayer.scoutsEnabled = true;
			tempPlayer.hasFleetPortal = false;
			tempPlayer.startingCredits = 0;
			tempPlayer.startingOre = 0;

			// Only the "easy" and "normal" strings cap enemy1's defense platforms, at 0 and 1. Any
			// other difficulty value leaves overrideMaxDefensePlatforms unset.
			if (inGame.campaignData.difficulty == "easy")
			{
				tempPlayer.overrideMaxDefensePlatforms = true;
				tempPlayer.maxDefensePlatforms = 0;
			}
			else if (inGame.campaignData.difficulty == "normal")
			{
				tempPlayer.overrideMaxDefensePlatforms = true;
				tempPlayer.maxDefensePlatforms = 1;
			}

			// One fighter group starts at (-1000000, 0, 0), between enemy1's command ship and the
			// centre of the map.
			CampaignFleetMakeup tempMakeup = new CampaignFleetMakeup ();
			tempMakeup.type = "UFighterGroup";
			tempMakeup.number = 1;
			tempMakeup.hasSpecialStartPos = true;
			tempMakeup.specialStartPos = new Vector3 (-1000000, 0, 0);
			tempPlayer.fleetMakeup.Add (tempMakeup);

			// Exactly one command ship is placed at (-1400000, 0, 0). It carries a cruiser
			// shipyard with no offset set and a refinery offset by (-1000000, 0, -1000000).
			tempMakeup = new CampaignFleetMakeup ();
			tempMakeup.type = "CommandShip";
			tempMakeup.percent = 0;
			tempMakeup.number = 1;
			tempMakeup.hasSpecialStartPos = true;
			tempMakeup.specialStartPos = new Vector3 (-1400000, 0, 0);
			SubSystemBuilding tempBuilding = new SubSystemBuilding ();
			tempBuilding.type = "SCruiserShipyard";
			tempMakeup.subSystemBuildings.Add (tempBuilding);
			tempBuilding = new SubSystemBuilding ();
			tempBuilding.type = "SRefinery";
			tempBuilding.offset = new Vector3 (-1000000, 0, -1000000);
			tempMakeup.subSystemBuildings.Add (tempBuilding);
			tempPlayer.fleetMakeup.Add (tempMakeup);

			enemyPlayers.Add (tempPlayer);





			// enemy2 shares team 2 with enemy1, but enableAI and useNormalBehaviors are switched
			// off. Its units are moved by the attackTrigger and spawnAttack triggers below. Scouts
			// are disabled for it.
			tempPlayer = new CampaignFleetData ();
			tempPlayer.owner = "enemy2";
            tempPlayer.faction = "union";
            tempPlayer.team = 2;
			tempPlayer.color = Color.Red;
			tempPlayer.scoutsEnabled = false;

			// This portal at (-1600000, 0, 0) is the same point the spawnAttack triggers use as
			// fleetPortalPosition. It is also the centre of their 100000-radius selections, so
			// raiders spawned here are the units those triggers order.
			tempPlayer.hasCustomPortalPosition = true;
			tempPlayer.customPortalPosition = new Vector3 (-1600000, 0, 0);



			tempPlayer.minimumConfrontation = 20;
			tempPlayer.maximumDefense = -20;
			tempPlayer.useNormalBehaviors = false;
			tempPlayer.enableAI = false;
			// tempRandom is seeded from inSeed. It supplies both the pirate-group draw and the
			// tie-break coin flips in the relationship loop further down.
			Random tempRandom = new Random(inSeed);
			// Four pirate groups with 10 chances each form the weighted table used to pick
			// enemy2's fleet type.
			List<CampaignNodeChance> tempNodeTypes = new List<CampaignNodeChance> ();
			CampaignNodeChance tempNodeChance = new CampaignNodeChance ();
			tempNodeChance.nodeType = "fire hawks";
			tempNodeChance.chances = 10;
			tempNodeTypes.Add (tempNodeChance);
			tempNodeChance = new CampaignNodeChance ();
			tempNodeChance.nodeType = "corsair's bastion";
			tempNodeChance.chances = 10;
			tempNodeTypes.Add (tempNodeChance);
			tempNodeChance = new CampaignNodeChance ();
			tempNodeChance.nodeType = "wreckers league";
			tempNodeChance.chances = 10;
			tempNodeTypes.Add (tempNodeChance);
			tempNodeChance = new CampaignNodeChance ();
			tempNodeChance.nodeType = "alpha exiles";
			tempNodeChance.chances = 10;
			tempNodeTypes.Add (tempNodeChance);

			// fire hawks is the value kept if the selection loop matches nothing.
			string chosenNodeType = "fire hawks";
			int totalChances = 0;
			for (int i = 0; i < tempNodeTypes.Count; i++)
			{
				totalChances += tempNodeTypes[i].chances;
			}
			// Next(0, 40) returns a value from 0 to 39. The loop takes the first entry whose
			// running total (10, 20, 30, 40) is at least that value. So 0 to 10 select fire hawks,
			// 11 to 20 corsair's bastion, 21 to 30 wreckers league and 31 to 39 alpha exiles.
			// Setting i to Count stops the loop after the first match.
			int tempChance = tempRandom.Next(0, totalChances);
			int tempCount2 = 0;
			for (int i = 0; i < tempNodeTypes.Count; i++)
			{
				tempCount2 += tempNodeTypes[i].chances;
				if (tempChance <= tempCount2)
				{
					chosenNodeType = tempNodeTypes[i].nodeType;
					i = tempNodeTypes.Count;
				}
			}

			// This removes the chosen group, recounts the remaining 30 chances and draws again.
			// The extra draw advances tempRandom once more before the relationship tie-breaks
			// below consume it.
			for (int i = tempNodeTypes.Count - 1; i >= 0; i--)
			{
				if (tempNodeTypes[i].nodeType == chosenNodeType)
				{
					tempNodeTypes.RemoveAt(i);
				}
			}

			totalChances = 0;
			for (int i = 0; i < tempNodeTypes.Count; i++)
			{
				totalChances += tempNodeTypes[i].chances;
			}
			tempChance = tempRandom.Next(0, totalChances);
			tempCount2 = 0;

			string currentFactionName = GetFactionNameCaps (chosenNodeType);
			// Each of the four pirate names maps to the union faction. Any other name would give
			// empire.
			if (chosenNodeType == "fire hawks" ||
				chosenNodeType == "corsair's bastion" ||
				chosenNodeType == "wreckers league" ||
				chosenNodeType == "alpha exiles")
			{
				tempPlayer.faction = "union";
			}
			else
			{
				tempPlayer.faction = "empire";
			}

            // Appends the makeup that GetDefaultFleetMakeup returns for the chosen pirate group,
            // using the same inSeed.
            tempPlayer.fleetMakeup.AddRange (GetDefaultFleetMakeup(inGame, chosenNodeType, true, 100, 1.0f, 3, false, true, 0, -1.0f, 2, new Vector3(-810000, 0, -700000), inSeed));

			enemyPlayers.Add (tempPlayer);





			// Finds the pirate character with the highest relationship of at least 0. The string
			// "null" is a sentinel meaning none qualified, and every later branch compares against
			// that literal. Because the running best starts at -1, the first qualifying character
			// always wins its comparison. Example: relationships 3, -2, 3, 1 in list order take
			// the first 3. The second 3 replaces it only if NextDouble() is above 0.5, and 1 and
			// -2 change nothing.
			string highestRelationshipName = "null";
			float highestRelationshipValue = -1.0f;
			for (int i = 0; i < inGame.campaignData.characters.Count; i++)
			{
				if (inGame.campaignData.characters[i].name == "fire hawks" ||
					inGame.campaignData.characters[i].name == "corsair's bastion" ||
					inGame.campaignData.characters[i].name == "wreckers league" ||
					inGame.campaignData.characters[i].name == "alpha exiles")
				{
					if (inGame.campaignData.characters[i].relationship >= 0 &&
						inGame.campaignData.characters[i].relationship > highestRelationshipValue)
					{
						highestRelationshipValue = inGame.campaignData.characters[i].relationship;
						highestRelationshipName = inGame.campaignData.characters[i].name;
					}
					else if (inGame.campaignData.characters[i].relationship >= 0 &&
						inGame.campaignData.characters[i].relationship == highestRelationshipValue &&
						tempRandom.NextDouble() > 0.5)
					{
						highestRelationshipValue = inGame.campaignData.characters[i].relationship;
						highestRelationshipName = inGame.campaignData.characters[i].name;
					}
				}
			}





			// player2 is the green ally on team 1. It gets a fleet portal at (1600000, 0, 1600000)
			// only when a pirate ally was found. Otherwise it has no fleet portal, which matches
			// the absence of reinforcement waves.
			tempPlayer = new CampaignFleetData ();
			tempPlayer.owner = "player2";
			tempPlayer.faction = "union";
			tempPlayer.color = Color.Green;
			tempPlayer.team = 1;
            if (highestRelationshipName != "null")
            {
                tempPlayer.hasCustomPortalPosition = true;
                tempPlayer.customPortalPosition = new Vector3(1600000, 0, 1600000);
            }
			else
			{
				tempPlayer.hasFleetPortal = false;
			}

			// One defense platform at (1100000, 0, 0), in front of the allied command ship. It
			// carries type 1 upgrades at node indices 0 and 1, both already 100% complete.
			tempMakeup = new CampaignFleetMakeup ();
			tempMakeup.type = "defensePlatform1";
			tempMakeup.number = 1;
			tempMakeup.hasSpecialStartPos = true;
			tempMakeup.specialStartPos = new Vector3 (1100000, 0, 0);
			CampaignUnitUpgrade tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(1);
			tempUpgrade.nodeIndex = 0;
			tempMakeup.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(1);
			tempUpgrade.nodeIndex = 1;
			tempMakeup.unitUpgrades.Add (tempUpgrade);
			tempPlayer.fleetMakeup.Add (tempMakeup);

			// On easy, a second identical platform is placed at the same point.
			if (inGame.campaignData.difficulty == "easy")
			{
				tempMakeup = new CampaignFleetMakeup ();
				tempMakeup.type = "defensePlatform1";
				tempMakeup.number = 1;
				tempMakeup.hasSpecialStartPos = true;
				tempMakeup.specialStartPos = new Vector3 (1100000, 0, 0);
				tempUpgrade = new CampaignUnitUpgrade ();
				tempUpgrade.percentDone = 100.0f;
				tempUpgrade.upgradeType = (int)(1);
				tempUpgrade.nodeIndex = 0;
				tempMakeup.unitUpgrades.Add (tempUpgrade);
				tempUpgrade = new CampaignUnitUpgrade ();
				tempUpgrade.percentDone = 100.0f;
				tempUpgrade.upgradeType = (int)(1);
				tempUpgrade.nodeIndex = 1;
				tempMakeup.unitUpgrades.Add (tempUpgrade);
				tempPlayer.fleetMakeup.Add (tempMakeup);
			}

			// The allied command ship at (1400000, 0, 0) mirrors enemy1's position across the
			// origin. It carries a cruiser shipyard, a fighter shipyard and two refineries, and
			// both refineries use the same offset, (-1000000, 0, -1000000).
			tempMakeup = new CampaignFleetMakeup ();
			tempMakeup.type = "CommandShip";
			tempMakeup.percent = 0;
			tempMakeup.number = 1;
			tempMakeup.hasSpecialStartPos = true;
			tempMakeup.specialStartPos = new Vector3 (1400000, 0, 0);
			tempBuilding = new SubSystemBuilding ();
			tempBuilding.type = "SCruiserShipyard";
			tempBuilding.offset = new Vector3 (10000, 0, 1000000);
			tempMakeup.subSystemBuildings.Add (tempBuilding);
			tempBuilding = new SubSystemBuilding ();
			tempBuilding.type = "SFighterShipyard";
			tempBuilding.offset = new Vector3 (100000, 0, -1000000);
			tempMakeup.subSystemBuildings.Add (tempBuilding);
			for (int i = 0; i < 2; i++)
			{
				tempBuilding = new SubSystemBuilding ();
				tempBuilding.type = "SRefinery";
				tempBuilding.offset = new Vector3 (-1000000, 0, -1000000);
				tempMakeup.subSystemBuildings.Add (tempBuilding);
			}
			tempPlayer.fleetMakeup.Add (tempMakeup);





			tempRandom = new Random(inSeed);
			tempNodeTypes = new List<CampaignNodeChance> ();
			tempNodeChance = new CampaignNodeChance ();
			tempNodeChance.nodeType = "fire hawks";
			tempNodeChance.chances = 10;
			tempNodeTypes.Add (tempNodeChance);
			tempNodeChance = new CampaignNodeChance ();
			tempNodeChance.nodeType = "corsair's bastion";
			tempNodeChance.chances = 10;
			tempNodeTypes.Add (tempNodeChance);
			tempNodeChance = new CampaignNodeChance ();
			tempNodeChance.nodeType = "wreckers league";
			tempNodeChance.chances = 10;
			tempNodeTypes.Add (tempNodeChance);
			tempNodeChance = new CampaignNodeChance ();
			tempNodeChance.nodeType = "alpha exiles";
			tempNodeChance.chances = 10;
			tempNodeTypes.Add (tempNodeChance);

			// player2's faction follows the ally's name, not enemy2's pick. When no ally was
			// found, the sentinel "null" matches no pirate name, so player2 gets empire.
			string temp2ChosenNodeType = highestRelationshipName;
			if (temp2ChosenNodeType == "fire hawks" ||
				temp2ChosenNodeType == "corsair's bastion" ||
				temp2ChosenNodeType == "wreckers league" ||
				temp2ChosenNodeType == "alpha exiles")
			{
				tempPlayer.faction = "union";
			}
			else
			{
				tempPlayer.faction = "empire";
			}

			// With an ally, two waves for that pirate group are added. Their 120 and 240 arguments
			// line up with the 120-second wave countdowns and with the arrival triggers at 121/122
			// and 241/242 below. The second wave passes 150 where the first passes 100.
			if (highestRelationshipName != "null")
			{
				tempPlayer.fleetMakeup.AddRange (GetDefaultFleetMakeup(inGame, temp2ChosenNodeType, true, 100, 1.0f, 3, true, true, 0, 120, 2, new Vector3(-810000, 0, -700000), inSeed));
				tempPlayer.fleetMakeup.AddRange (GetDefaultFleetMakeup(inGame, temp2ChosenNodeType, true, 150, 1.0f, 3, true, true, 0, 240, 2, new Vector3(-810000, 0, -700000), inSeed));
			}

			// player2 is stored in enemyPlayers along with the hostile fleets, since that list
			// holds every fleet this node defines. alliesList is what marks it as friendly.
			enemyPlayers.Add (tempPlayer);

			alliesList.Add ("player2");





			CampaignDialogueData tempData;

			// gatewayTier is passed to both InitDialogue calls for the battle-results text: 2 by
			// default, 3 when an ally exists.
			int gatewayTier = 2;
			// With an ally, the node gets two screens: this briefing and the ally-specific battle
			// screen built next. The briefing's Battle option carries a next-screen entry of (1,
			// 1.0f), and its Decline option continues straight on. Without an ally, only the
			// battle screen is added, and it carries the briefing text itself.
			if (highestRelationshipName != "null")
			{
				gatewayTier = 3;

				tempData = new CampaignDialogueData ();
				tempData.eventDescription = "This sector has been developed with 16 scrap collection stations. We have managed to claim half of the stations for the Interstellar Union and have provided a Command Ship for this skirmish. An enemy pirate has begun to set up their own base which will need to be destroyed for us to control this sector. You will be able to send a small strike force from your fleet if you choose to accept this mission.\n\nAs the enemy in this sector builds up their base, you can use the Command Ship provided to you to build up a larger force of your own.";
				CampaignDialogueOption tempOption = new CampaignDialogueOption ();
				tempOption.optionText = "1. Battle";
				tempOption.resultType = "changeScreen";
				tempOption.possibleNextScreens.Add (new CampaignPossibleNextScreen (1, 1.0f));
				tempData.dialogueOptions.Add (tempOption);

				tempOption = new CampaignDialogueOption ();
				tempOption.optionText = "2. Decline the mission and continue to the next sector";
				tempOption.resultType = "continue";
				tempData.dialogueOptions.Add (tempOption);
				dialogueScreens.Add (tempData);
			}

			// The battle screen's description depends on the ally. It shows the general briefing
			// when there is none, or the named pirate group's offer of two waves together with a
			// matching image description.
			tempData = new CampaignDialogueData ();
            if (highestRelationshipName == "null")
            {
                tempData.eventDescription = "This sector has been developed with 16 scrap collection stations. We have managed to claim half of the stations for the Interstellar Union and have provided a Command Ship for this skirmish. An enemy pirate has begun to set up their own base which will need to be destroyed for us to control this sector. You will be able to send a small strike force from your fleet if you choose to accept this mission.\n\nAs the enemy in this sector builds up their base, you can use the Command Ship provided to you to build up a larger force of your own.";
            }
            else if (highestRelationshipName == "fire hawks")
            {
                tempData.eventDescription = "This sector lies within Fire Hawks territory, but since don't have any of our own Command Ships in the area, we've been unable to drive off these invaders. Since we're still on friendly terms with the Interstellar Union, we're willing to work together for now.\n\nWe'll lend you 2 waves of ships to help you destroy any enemy bases in this sector.";
				tempData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";
			}
			else if (highestRelationshipName == "corsair's bastion")
			{
				tempData.eventDescription = "This sector lies within Corsair's Bastion territory, but since don't have any of our own Command Ships in the area, we've been unable to drive off these invaders. Since we're still on friendly terms with the Interstellar Union, we're willing to work together for now.\n\nWe'll lend you 2 waves of ships to help you destroy any enemy bases in this sector.";
				tempData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]\n ";
			}
			else if (highestRelationshipName == "wreckers league")
			{
				tempData.eventDescription = "This sector lies within Wreckers League territory, but since don't have any of our own Command Ships in the area, we've been unable to drive off these invaders. Since we're still on friendly terms with the Interstellar Union, we're willing to work together for now.\n\nWe'll lend you 2 waves of ships to help you destroy any enemy bases in this sector.";
				tempData.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]\n ";
			}
			else if (highestRelationshipName == "alpha exiles")
			{
				tempData.eventDescription = "This sector lies within Alpha Exiles territory, but since don't have any of our own Command Ships in the area, we've been unable to drive off these invaders. Since we're still on friendly terms with the Interstellar Union, we're willing to work together for now.\n\nWe'll lend you 2 waves of ships to help you destroy any enemy bases in this sector.";
				tempData.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]\n ";
			}



			// The Battle option starts trigger set 1 against enemy1 and enemy2. Every trigger
			// built below includes set 1.
			CampaignDialogueOption tempOption2 = new CampaignDialogueOption ();
			tempOption2.optionText = "1. Battle";
			tempOption2.resultType = "battle";
			tempOption2.triggerSet = 1;
			tempOption2.enemiesList.Add ("enemy1");
			tempOption2.enemiesList.Add ("enemy2");
			tempOption2.conditionsVictory = 0;

			// This is the outcome for trigger set 1 when victoryConditions fires. Three result
			// dialogues are added in this order: the shared battle-results text for gatewayTier,
			// the reward screen, and an Empty sector screen.
			CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome ();
			tempBattleOutcome.triggerSet = tempOption2.triggerSet;
			tempBattleOutcome.reconDescription = "Empty sector";
			tempBattleOutcome.outcomeConditionTriggers.Add ("victoryConditions");
			CampaignDialogueData tempResultDialogueData = new CampaignDialogueData ();
			// InitDialogue builds the battle-results screen from the "battleResultsMessage1" key,
			// inSeed and gatewayTier.
			tempResultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", gatewayTier);
			tempBattleOutcome.resultDialogueData.Add (tempResultDialogueData);

			tempResultDialogueData = new CampaignDialogueData ();
			tempResultDialogueData.eventDescription = "You have successfully conquered the territory. Union Command has send a cruiser to reinforce your fleet.";
			CampaignDialogueOption tempResultDialogueOption = new CampaignDialogueOption ();
			tempResultDialogueOption.optionText = "1. Continue (accept Cruiser)";
			tempResultDialogueOption.resultType = "continue";
			// The reward gives 500 credits, one fully upgraded cruiser and one Union tech. The
			// option text set above is replaced further down once the tech's name is known.
			tempResultDialogueOption.creditsToGive = 500;
			// The cruiser starts at its type's maxHealth, and that health is split evenly over its
			// selection objects; for example, 1200 over 3 objects gives each 400.
			// NextNewCampaignUnitID is called while the node is built, so the ID is taken now
			// rather than when the reward is accepted.
			UnitTypeInfo tempInfo = inGame.LookupUnitTypeInfo ("uCruiser1");
			CampaignFleetUnit tempUnit = new CampaignFleetUnit ();
			tempUnit.type = "uCruiser1";
			tempUnit.currentHealth = tempInfo.maxHealth;
			tempUnit.selectionObjects = new List<CampaignFleetUnit> ();
			tempUnit.id = inGame.NextNewCampaignUnitID ();
			for (int i = 0; i < tempInfo.numSelectionObjects; i++)
			{
				CampaignFleetUnit subUnit = new CampaignFleetUnit ();
				subUnit.type = tempInfo.selectionObjectType;
				subUnit.currentHealth = tempUnit.currentHealth / tempInfo.numSelectionObjects;
				tempUnit.selectionObjects.Add (subUnit);
			}
			// Sets a front rotation offset of a quarter turn (π/2 radians).
			tempUnit.frontRotationOffset = (float)(Math.PI / 2.0);
			// Adds twelve upgrades, one for each node index from 0 to 11, all 100% done. Their
			// types in index order are 4, 7, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3.
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(4);
			tempUpgrade.nodeIndex = 0;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(7);
			tempUpgrade.nodeIndex = 1;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(2);
			tempUpgrade.nodeIndex = 2;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(3);
			tempUpgrade.nodeIndex = 3;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(1);
			tempUpgrade.nodeIndex = 4;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(3);
			tempUpgrade.nodeIndex = 5;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(2);
			tempUpgrade.nodeIndex = 6;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(3);
			tempUpgrade.nodeIndex = 7;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(1);
			tempUpgrade.nodeIndex = 8;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(3);
			tempUpgrade.nodeIndex = 9;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(2);
			tempUpgrade.nodeIndex = 10;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempUpgrade = new CampaignUnitUpgrade ();
			tempUpgrade.percentDone = 100.0f;
			tempUpgrade.upgradeType = (int)(3);
			tempUpgrade.nodeIndex = 11;
			tempUnit.unitUpgrades.Add (tempUpgrade);
			tempResultDialogueOption.unitsToGive.Add (tempUnit);

			// ChooseUnionTechToGive picks the tech from inGame and inSeed. Its displayName goes
			// into the final option text, replacing the "accept Cruiser" wording.
			TechData tempTech = ChooseUnionTechToGive (inGame, inSeed);
			tempResultDialogueOption.optionText = "1. Continue (accept reinforcements and [" + tempTech.displayName + " Tech])";
			tempResultDialogueOption.techsToGive.Add (tempTech);

			tempResultDialogueData.dialogueOptions.Add (tempResultDialogueOption);
			tempBattleOutcome.resultDialogueData.Add (tempResultDialogueData);

			// Closing Empty sector screen for the victory outcome.
			tempResultDialogueData = new CampaignDialogueData ();
			tempResultDialogueData.eventDescription = "Empty sector";
			tempResultDialogueOption = new CampaignDialogueOption ();
			tempResultDialogueOption.optionText = "1. Continue";
			tempResultDialogueOption.resultType = "continue";
			tempResultDialogueData.dialogueOptions.Add (tempResultDialogueOption);
			tempBattleOutcome.resultDialogueData.Add (tempResultDialogueData);
			tempData.battleOutcomes.Add (tempBattleOutcome);



			// Defeat outcome for the same trigger set, keyed to defeatConditions. It has the same
			// results text, a failure message and the Empty sector screen, and it gives no
			// rewards.
			tempBattleOutcome = new CampaignBattleOutcome ();
			tempBattleOutcome.triggerSet = tempOption2.triggerSet;
			tempBattleOutcome.reconDescription = "Empty sector";
			tempBattleOutcome.outcomeConditionTriggers.Add ("defeatConditions");
			tempResultDialogueData = new CampaignDialogueData ();
			tempResultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", gatewayTier);
			tempBattleOutcome.resultDialogueData.Add (tempResultDialogueData);

			tempResultDialogueData = new CampaignDialogueData ();
			tempResultDialogueData.eventDescription = "You failed to conquer the territory.";
			tempResultDialogueOption = new CampaignDialogueOption ();
			tempResultDialogueOption.optionText = "1. Continue";
			tempResultDialogueOption.resultType = "continue";
			tempResultDialogueData.dialogueOptions.Add (tempResultDialogueOption);
			tempBattleOutcome.resultDialogueData.Add (tempResultDialogueData);

			tempResultDialogueData = new CampaignDialogueData ();
			tempResultDialogueData.eventDescription = "Empty sector";
			tempResultDialogueOption = new CampaignDialogueOption ();
			tempResultDialogueOption.optionText = "1. Continue";
			tempResultDialogueOption.resultType = "continue";
			tempResultDialogueData.dialogueOptions.Add (tempResultDialogueOption);
			tempBattleOutcome.resultDialogueData.Add (tempResultDialogueData);
			tempData.battleOutcomes.Add (tempBattleOutcome);

			tempData.dialogueOptions.Add (tempOption2);

			// Only the single-screen layout offers Decline here. With an ally, the decline choice
			// is on the briefing screen instead.
			if (highestRelationshipName == "null")
			{
				tempOption2 = new CampaignDialogueOption ();
				tempOption2.optionText = "2. Decline the mission and continue to the next sector";
				tempOption2.resultType = "continue";
				tempData.dialogueOptions.Add (tempOption2);
			}

			dialogueScreens.Add (tempData);






			// Trigger set 1 opens in a cinematic state: interface hidden, input blocked and fog
			// off. skipIntro2 reverses all three once cameraIntro completes.
			Trigger tempTrigger1 = new Trigger ();
			tempTrigger1.idString = "introBuffs";
			tempTrigger1.triggerSets.Add (1);
			TriggerResultHideInterface tempResult58 = new TriggerResultHideInterface ();
			tempResult58.hide = true;
			tempTrigger1.results.Add (tempResult58);
			TriggerResultAllowInput tempResult59 = new TriggerResultAllowInput ();
			tempResult59.allow = false;
			tempTrigger1.results.Add (tempResult59);
			TriggerResultToggleFog tempResult72 = new TriggerResultToggleFog ();
			tempResult72.fogOn = false;
			tempTrigger1.results.Add (tempResult72);
			triggers.Add (tempTrigger1);

			// The hint panel has no conditions and infiniteTime set. It mentions the ally's two
			// reinforcement waves only when an ally exists.
			tempTrigger1 = new Trigger ();
			tempTrigger1.idString = "introMessage";
			tempTrigger1.triggerSets.Add (1);
			TriggerResultDisplayMessagePanel tempPanel = new TriggerResultDisplayMessagePanel();
			tempPanel.Init(inGame);
			tempPanel.titleString = "Hint:";
            if (highestRelationshipName != "null")
            {
                tempPanel.messageString = "An enemy Command Ship in this sector has begun building up a base. Use your strike force and the Command Ships provided to build up a larger army and destroy all enemy structures.\n\nOur allies will provide 2 waves of reinforcements from the portal in the top left corner of the map.";
            }
            else
            {
                tempPanel.messageString = "An enemy Command Ship in this sector has begun building up a base. Use your strike force and the Command Ships provided to build up a larger army and destroy all enemy structures.";
            }
			tempPanel.buttonString = "Next";
			tempPanel.scale = 1.15f;
			tempPanel.typeText = false;
			tempPanel.typingSpeed = 90;
			tempPanel.timeRemaining = 10;
			tempPanel.fontSize = 0.9f;
			tempPanel.fontType = 2;
			tempPanel.infiniteTime = true;
			tempPanel.heightScale = 1.0f;
			tempPanel.textColor = new Color (241, 227, 159, 255);
			tempTrigger1.results.Add (tempPanel);
			triggers.Add (tempTrigger1);



            // With an ally, a wave-info panel with a visible timer opens at once for the first
            // wave. Because infiniteTime is false, its timeRemaining of 120 applies.
            if (highestRelationshipName != "null")
            {
                tempTrigger1 = new Trigger();
                tempTrigger1.idString = "reinforcementsMessage1";
                tempTrigger1.triggerSets.Add(1);
                TriggerResultDisplayWaveInfo tempWave = new TriggerResultDisplayWaveInfo();
                tempWave.Init(inGame);
                tempWave.titleString = "Reinforcements:";
                tempWave.messageString = "";
                tempWave.buttonString = "Close";
                tempWave.scale = 1.15f;
                tempWave.typeText = false;
                tempWave.typingSpeed = 90;
                tempWave.timeRemaining = 120;
                tempWave.fontSize = 0.85f;
                tempWave.fontType = 2;
                tempWave.infiniteTime = false;
                tempWave.heightScale = 0.2f;
                tempWave.showTimer = true;
                tempWave.textColor = new Color(241, 227, 159, 255);
                tempTrigger1.results.Add(tempWave);
                triggers.Add(tempTrigger1);
            }



            // At a timer of 121, one past the first wave's 120, a move order is issued. It selects
            // units owned by "player" within 100000 of the ally portal at (1600000, 0, 1600000)
            // and sends them to (1250000, 0, 1250000). A "Reinforcements have arrived." panel is
            // also shown.
            if (highestRelationshipName != "null")
            {
                tempTrigger1 = new Trigger();
                tempTrigger1.idString = "reinforcementsArrivedMessage1";
                tempTrigger1.triggerSets.Add(1);
                TriggerConditionTimer tempCondition0 = new TriggerConditionTimer();
                tempCondition0.timeRemaining = 121;
                tempCondition0.tiedToSystem = true;
                tempTrigger1.conditions.Add(tempCondition0);
                TriggerResultOrderUnits tempResult0 = new TriggerResultOrderUnits();
                tempResult0.orderType = "move";
                tempResult0.destination = new Vector3(1250000, 0, 1250000);
                tempResult0.isFormationAttack = false;
                tempResult0.updateSelectedIDs = true;
                tempResult0.triggerUpdateSelectedIDs.entireMap = false;
                tempResult0.triggerUpdateSelectedIDs.position = new Vector3(1600000, 0, 1600000);
                tempResult0.triggerUpdateSelectedIDs.radius = 100000;
                tempResult0.triggerUpdateSelectedIDs.matchType = false;
                tempResult0.triggerUpdateSelectedIDs.matchPlayer = true;
                tempResult0.triggerUpdateSelectedIDs.owners.Add("player");
                tempTrigger1.results.Add(tempResult0);
                TriggerResultDisplayMessagePanel tempResult1 = new TriggerResultDisplayMessagePanel();
                tempResult1.Init(inGame);
                tempResult1.titleString = " ";
                tempResult1.messageString = "Reinforcements have arrived.";
                tempResult1.buttonString = "Next";
                tempResult1.scale = 1.15f;
                tempResult1.typeText = false;
                tempResult1.typingSpeed = 90;
                tempResult1.timeRemaining = 10;
                tempResult1.fontSize = 0.9f;
                tempResult1.fontType = 2;
                tempResult1.infiniteTime = true;
                tempResult1.heightScale = 0.35f;
                tempResult1.textColor = new Color(241, 227, 159, 255);
                tempTrigger1.results.Add(tempResult1);
                triggers.Add(tempTrigger1);
            }


            // The same move order is issued again at 122 with no message, so the selection is
            // taken a second time one second later.
            if (highestRelationshipName != "null")
            {
                tempTrigger1 = new Trigger();
                tempTrigger1.idString = "reinforcementsArrivedMessage1_2";
                tempTrigger1.triggerSets.Add(1);
                TriggerConditionTimer tempCondition19 = new TriggerConditionTimer();
                tempCondition19.timeRemaining = 122;
                tempCondition19.tiedToSystem = true;
                tempTrigger1.conditions.Add(tempCondition19);
                TriggerResultOrderUnits tempResult60 = new TriggerResultOrderUnits();
                tempResult60.orderType = "move";
                tempResult60.destination = new Vector3(1250000, 0, 1250000);
                tempResult60.isFormationAttack = false;
                tempResult60.updateSelectedIDs = true;
                tempResult60.triggerUpdateSelectedIDs.entireMap = false;
                tempResult60.triggerUpdateSelectedIDs.position = new Vector3(1600000, 0, 1600000);
                tempResult60.triggerUpdateSelectedIDs.radius = 100000;
                tempResult60.triggerUpdateSelectedIDs.matchType = false;
                tempResult60.triggerUpdateSelectedIDs.matchPlayer = true;
                tempResult60.triggerUpdateSelectedIDs.owners.Add("player");
                tempTrigger1.results.Add(tempResult60);
                triggers.Add(tempTrigger1);
            }



            // The second wave's panel waits for its own timer of 120 and then shows another
            // 120-second countdown. That countdown ends just before the 241 and 242 arrival
            // triggers.
            if (highestRelationshipName != "null")
            {
                tempTrigger1 = new Trigger();
                tempTrigger1.idString = "reinforcementsMessage2";
                tempTrigger1.triggerSets.Add(1);
                TriggerConditionTimer tempCondition20 = new TriggerConditionTimer();
                tempCondition20.timeRemaining = 120;
                tempCondition20.tiedToSystem = true;
                tempTrigger1.conditions.Add(tempCondition20);
                TriggerResultDisplayWaveInfo tempWave2 = new TriggerResultDisplayWaveInfo();
                tempWave2.Init(inGame);
                tempWave2.titleString = "Reinforcements:";
                tempWave2.messageString = "";
                tempWave2.buttonString = "Close";
                tempWave2.scale = 1.15f;
                tempWave2.typeText = false;
                tempWave2.typingSpeed = 90;
                tempWave2.timeRemaining = 120;
                tempWave2.fontSize = 0.85f;
                tempWave2.fontType = 2;
                tempWave2.infiniteTime = false;
                tempWave2.heightScale = 0.2f;
                tempWave2.showTimer = true;
                tempWave2.textColor = new Color(241, 227, 159, 255);
                tempTrigger1.results.Add(tempWave2);
                triggers.Add(tempTrigger1);
            }


            // Second-wave arrival: the same move and message as the 121 trigger, at 241.
            if (highestRelationshipName != "null")
            {
                tempTrigger1 = new Trigger();
                tempTrigger1.idString = "reinforcementsArrivedMessage2";
                tempTrigger1.triggerSets.Add(1);
                TriggerConditionTimer tempCondition26 = new TriggerConditionTimer();
                tempCondition26.timeRemaining = 241;
                tempCondition26.tiedToSystem = true;
                tempTrigger1.conditions.Add(tempCondition26);
                TriggerResultOrderUnits tempResult61 = new TriggerResultOrderUnits();
                tempResult61.orderType = "move";
                tempResult61.destination = new Vector3(1250000, 0, 1250000);
                tempResult61.isFormationAttack = false;
                tempResult61.updateSelectedIDs = true;
                tempResult61.triggerUpdateSelectedIDs.entireMap = false;
                tempResult61.triggerUpdateSelectedIDs.position = new Vector3(1600000, 0, 1600000);
                tempResult61.triggerUpdateSelectedIDs.radius = 100000;
                tempResult61.triggerUpdateSelectedIDs.matchType = false;
                tempResult61.triggerUpdateSelectedIDs.matchPlayer = true;
                tempResult61.triggerUpdateSelectedIDs.owners.Add("player");
                tempTrigger1.results.Add(tempResult61);
                TriggerResultDisplayMessagePanel tempResult62 = new TriggerResultDisplayMessagePanel();
                tempResult62.Init(inGame);
                tempResult62.titleString = " ";
                tempResult62.messageString = "Reinforcements have arrived.";
                tempResult62.buttonString = "Next";
                tempResult62.scale = 1.15f;
                tempResult62.typeText = false;
                tempResult62.typingSpeed = 90;
                tempResult62.timeRemaining = 10;
                tempResult62.fontSize = 0.9f;
                tempResult62.fontType = 2;
                tempResult62.infiniteTime = true;
                tempResult62.heightScale = 0.35f;
                tempResult62.textColor = new Color(241, 227, 159, 255);
                tempTrigger1.results.Add(tempResult62);
                triggers.Add(tempTrigger1);
            }


            // Second-wave repeat of the move at 242, again with no message.
            if (highestRelationshipName != "null")
            {
                tempTrigger1 = new Trigger();
                tempTrigger1.idString = "reinforcementsArrivedMessage2_2";
                tempTrigger1.triggerSets.Add(1);
                TriggerConditionTimer tempCondition32 = new TriggerConditionTimer();
                tempCondition32.timeRemaining = 242;
                tempCondition32.tiedToSystem = true;
                tempTrigger1.conditions.Add(tempCondition32);
                TriggerResultOrderUnits tempResult66 = new TriggerResultOrderUnits();
                tempResult66.orderType = "move";
                tempResult66.destination = new Vector3(1250000, 0, 1250000);
                tempResult66.isFormationAttack = false;
                tempResult66.updateSelectedIDs = true;
                tempResult66.triggerUpdateSelectedIDs.entireMap = false;
                tempResult66.triggerUpdateSelectedIDs.position = new Vector3(1600000, 0, 1600000);
                tempResult66.triggerUpdateSelectedIDs.radius = 100000;
                tempResult66.triggerUpdateSelectedIDs.matchType = false;
                tempResult66.triggerUpdateSelectedIDs.matchPlayer = true;
                tempResult66.triggerUpdateSelectedIDs.owners.Add("player");
                tempTrigger1.results.Add(tempResult66);
                triggers.Add(tempTrigger1);
            }



			// With no conditions, this runs as soon as set 1 starts. Every enemy2 unit on the map,
			// matched by owner rather than type, attack-moves to (1200000, 0, 0), just past the
			// allied defense platform at 1,100,000.
			Trigger tempTrigger4 = new Trigger ();
			tempTrigger4.idString = "attackTrigger";
			tempTrigger4.triggerSets.Add (1);
			TriggerResultOrderUnits tempResultOrder1 = new TriggerResultOrderUnits ();
			tempResultOrder1.orderType = "attackMove";
			tempResultOrder1.destination = new Vector3 (1200000, 0, 0);
			tempResultOrder1.isFormationAttack = false;
			tempResultOrder1.updateSelectedIDs = true;
			tempResultOrder1.triggerUpdateSelectedIDs.entireMap = true;
			tempResultOrder1.triggerUpdateSelectedIDs.matchType = false;
			tempResultOrder1.triggerUpdateSelectedIDs.matchPlayer = true;
			tempResultOrder1.triggerUpdateSelectedIDs.owners.Add ("enemy2");
			tempTrigger4.results.Add (tempResultOrder1);
			triggers.Add (tempTrigger4);

			// attack1Timer has no results. Its timer of 30 only gates spawnAttack1_1 and
			// attack2Timer through TriggerConditionTriggersCompleted.
			Trigger tempTrigger7 = new Trigger ();
			tempTrigger7.idString = "attack1Timer";
			tempTrigger7.triggerSets.Add (1);
			TriggerConditionTimer tempCondition15 = new TriggerConditionTimer ();
			tempCondition15.timeRemaining = 30;
			tempCondition15.tiedToSystem = true;
			tempTrigger7.conditions.Add (tempCondition15);
			triggers.Add (tempTrigger7);

			// First raid loop, on the positive-z route. After attack1Timer completes and a further
			// timer of 80, two enemy2 fighter groups spawn in the portal at (-1600000, 0, 0), and
			// spawnAttack1_2 is reset. Each trigger of the pair resets the other, so they keep
			// re-arming each other.
			Trigger tempTrigger8 = new Trigger ();
			tempTrigger8.idString = "spawnAttack1_1";
			tempTrigger8.triggerSets.Add (1);
			TriggerConditionTriggersCompleted tempCondition16 = new TriggerConditionTriggersCompleted ();
			tempCondition16.triggerStrings.Add ("attack1Timer");
			tempTrigger8.conditions.Add (tempCondition16);
			TriggerConditionTimer tempCondition17 = new TriggerConditionTimer ();
			tempCondition17.timeRemaining = 80;
			tempCondition17.tiedToSystem = true;
			tempTrigger8.conditions.Add (tempCondition17);
			TriggerResultSpawnUnits tempResult42 = new TriggerResultSpawnUnits ();
			tempResult42.currentSystemID = 0;
			tempResult42.number = 2;
			tempResult42.position = new Vector3 (0, 0, 0);
			tempResult42.owner = "enemy2";
			tempResult42.type = "UFighterGroup";
			tempResult42.spawnInFleetPortal = true;
			tempResult42.fleetPortalPosition = new Vector3 (-1600000, 0, 0);
			tempResult42.timeToExitPortal = 0;
			tempTrigger8.results.Add (tempResult42);
			TriggerResultSatisfyTrigger tempResult43 = new TriggerResultSatisfyTrigger ();
			tempResult43.triggerStrings.Add ("spawnAttack1_2");
			tempResult43.satisfyTarget = false;
			tempResult43.resetTarget = true;
			tempTrigger8.results.Add (tempResult43);
			triggers.Add (tempTrigger8);

			// Two after spawnAttack1_1 completes, enemy2 units within 100000 of the portal get
			// three orders, added in this order. First they move to (450000, 0, 1230000), with
			// earlier move orders cleared. Then they attack-move to (1350000, 0, 1230000) and then
			// to (1200000, 0, 450000).
			Trigger tempTrigger9 = new Trigger ();
			tempTrigger9.idString = "spawnAttack1_2";
			tempTrigger9.triggerSets.Add (1);
			TriggerConditionTriggersCompleted tempCondition18 = new TriggerConditionTriggersCompleted ();
			tempCondition18.triggerStrings.Add ("spawnAttack1_1");
			tempTrigger9.conditions.Add (tempCondition18);
			TriggerConditionTimer tempCondition19b = new TriggerConditionTimer ();
			tempCondition19b.timeRemaining = 2;
			tempCondition19b.tiedToSystem = true;
			tempTrigger9.conditions.Add (tempCondition19b);
			TriggerResultOrderUnits tempResult44 = new TriggerResultOrderUnits ();
			tempResult44.orderType = "move";
			tempResult44.destination = new Vector3 (450000, 0, 1230000);
			tempResult44.isFormationAttack = false;
			tempResult44.updateSelectedIDs = true;
			tempResult44.clearMoveOrders = true;
			tempResult44.triggerUpdateSelectedIDs.entireMap = false;
			tempResult44.triggerUpdateSelectedIDs.position = new Vector3 (-1600000, 0, 0);
			tempResult44.triggerUpdateSelectedIDs.radius = 100000;
			tempResult44.triggerUpdateSelectedIDs.matchType = false;
			tempResult44.triggerUpdateSelectedIDs.matchPlayer = true;
			tempResult44.triggerUpdateSelectedIDs.owners.Add ("enemy2");
			tempTrigger9.results.Add (tempResult44);
			TriggerResultOrderUnits tempResult45 = new TriggerResultOrderUnits ();
			tempResult45.orderType = "attackMove";
			tempResult45.destination = new Vector3 (1350000, 0, 1230000);
			tempResult45.isFormationAttack = false;
			tempResult45.updateSelectedIDs = true;
			tempResult45.triggerUpdateSelectedIDs.entireMap = false;
			tempResult45.triggerUpdateSelectedIDs.position = new Vector3 (-1600000, 0, 0);
			tempResult45.triggerUpdateSelectedIDs.radius = 100000;
			tempResult45.triggerUpdateSelectedIDs.matchType = false;
			tempResult45.triggerUpdateSelectedIDs.matchPlayer = true;
			tempResult45.triggerUpdateSelectedIDs.owners.Add ("enemy2");
			tempTrigger9.results.Add (tempResult45);
			TriggerResultOrderUnits tempResult46 = new TriggerResultOrderUnits ();
			tempResult46.orderType = "attackMove";
			tempResult46.destination = new Vector3 (1200000, 0, 450000);
			tempResult46.isFormationAttack = false;
			tempResult46.updateSelectedIDs = true;
			tempResult46.triggerUpdateSelectedIDs.entireMap = false;
			tempResult46.triggerUpdateSelectedIDs.position = new Vector3 (-1600000, 0, 0);
			tempResult46.triggerUpdateSelectedIDs.radius = 100000;
			tempResult46.triggerUpdateSelectedIDs.matchType = false;
			tempResult46.triggerUpdateSelectedIDs.matchPlayer = true;
			tempResult46.triggerUpdateSelectedIDs.owners.Add ("enemy2");
			tempTrigger9.results.Add (tempResult46);
			// Resetting spawnAttack1_1 lets the spawn fire again after its timer of 80, so one
			// cycle takes roughly 80 + 2 = 82.
			TriggerResultSatisfyTrigger tempResult47 = new TriggerResultSatisfyTrigger ();
			tempResult47.triggerStrings.Add ("spawnAttack1_1");
			tempResult47.satisfyTarget = false;
			tempResult47.resetTarget = true;
			tempTrigger9.results.Add (tempResult47);
			// enemy2 units within 200000 of the last waypoint, (1200000, 0, 450000), are handed to
			// enemy1. The selection runs when this trigger fires, two after a spawn, so it catches
			// raiders from earlier cycles that reached that point, not the group just spawned at
			// -1,600,000.
			TriggerResultChangeOwner tempResult54 = new TriggerResultChangeOwner ();
			tempResult54.owner = "enemy1";
			tempResult54.updateSelectedIDs = true;
			tempResult54.triggerUpdateSelectedIDs.entireMap = false;
			tempResult54.triggerUpdateSelectedIDs.position = new Vector3 (1200000, 0, 450000);
			tempResult54.triggerUpdateSelectedIDs.radius = 200000;
			tempResult54.triggerUpdateSelectedIDs.matchPlayer = true;
			tempResult54.triggerUpdateSelectedIDs.matchType = false;
			tempResult54.triggerUpdateSelectedIDs.owners.Add ("enemy2");
			tempTrigger9.results.Add (tempResult54);
			triggers.Add (tempTrigger9);



			// attack2Timer starts counting only after attack1Timer has completed and adds 40 more,
			// so the second raid loop begins later than the first.
			Trigger tempTrigger10 = new Trigger ();
			tempTrigger10.idString = "attack2Timer";
			tempTrigger10.triggerSets.Add (1);
			TriggerConditionTriggersCompleted tempCondition20b = new TriggerConditionTriggersCompleted ();
			tempCondition20b.triggerStrings.Add ("attack1Timer");
			tempTrigger10.conditions.Add (tempCondition20b);
			TriggerConditionTimer tempCondition21 = new TriggerConditionTimer ();
			tempCondition21.timeRemaining = 40;
			tempCondition21.tiedToSystem = true;
			tempTrigger10.conditions.Add (tempCondition21);
			triggers.Add (tempTrigger10);

			// spawnAttack2_1 and spawnAttack2_2 mirror the first loop on the negative-z side, with
			// waypoints (450000, 0, -1230000), (1350000, 0, -1230000) and (1200000, 0, -450000).
			// The owner handoff is centred on the last of these.
			Trigger tempTrigger11 = new Trigger ();
			tempTrigger11.idString = "spawnAttack2_1";
			tempTrigger11.triggerSets.Add (1);
			TriggerConditionTriggersCompleted tempCondition22 = new TriggerConditionTriggersCompleted ();
			tempCondition22.triggerStrings.Add ("attack2Timer");
			tempTrigger11.conditions.Add (tempCondition22);
			TriggerConditionTimer tempCondition23 = new TriggerConditionTimer ();
			tempCondition23.timeRemaining = 80;
			tempCondition23.tiedToSystem = true;
			tempTrigger11.conditions.Add (tempCondition23);
			TriggerResultSpawnUnits tempResult48 = new TriggerResultSpawnUnits ();
			tempResult48.currentSystemID = 0;
			tempResult48.number = 2;
			tempResult48.position = new Vector3 (0, 0, 0);
			tempResult48.owner = "enemy2";
			tempResult48.type = "UFighterGroup";
			tempResult48.spawnInFleetPortal = true;
			tempResult48.fleetPortalPosition = new Vector3 (-1600000, 0, 0);
			tempResult48.timeToExitPortal = 0;
			tempTrigger11.results.Add (tempResult48);
			TriggerResultSatisfyTrigger tempResult49 = new TriggerResultSatisfyTrigger ();
			tempResult49.triggerStrings.Add ("spawnAttack2_2");
			tempResult49.satisfyTarget = false;
			tempResult49.resetTarget = true;
			tempTrigger11.results.Add (tempResult49);
			triggers.Add (tempTrigger11);

			Trigger tempTrigger12 = new Trigger ();
			tempTrigger12.idString = "spawnAttack2_2";
			tempTrigger12.triggerSets.Add (1);
			TriggerConditionTriggersCompleted tempCondition24 = new TriggerConditionTriggersCompleted ();
			tempCondition24.triggerStrings.Add ("spawnAttack2_1");
			tempTrigger12.conditions.Add (tempCondition24);
			TriggerConditionTimer tempCondition25 = new TriggerConditionTimer ();
			tempCondition25.timeRemaining = 2;
			tempCondition25.tiedToSystem = true;
			tempTrigger12.conditions.Add (tempCondition25);
			TriggerResultOrderUnits tempResult50 = new TriggerResultOrderUnits ();
			tempResult50.orderType = "move";
			tempResult50.destination = new Vector3 (450000, 0, -1230000);
			tempResult50.isFormationAttack = false;
			tempResult50.updateSelectedIDs = true;
			tempResult50.clearMoveOrders = true;
			tempResult50.triggerUpdateSelectedIDs.entireMap = false;
			tempResult50.triggerUpdateSelectedIDs.position = new Vector3 (-1600000, 0, 0);
			tempResult50.triggerUpdateSelectedIDs.radius = 100000;
			tempResult50.triggerUpdateSelectedIDs.matchType = false;
			tempResult50.triggerUpdateSelectedIDs.matchPlayer = true;
			tempResult50.triggerUpdateSelectedIDs.owners.Add ("enemy2");
			tempTrigger12.results.Add (tempResult50);
			TriggerResultOrderUnits tempResult51 = new TriggerResultOrderUnits ();
			tempResult51.orderType = "attackMove";
			tempResult51.destination = new Vector3 (1350000, 0, -1230000);
			tempResult51.isFormationAttack = false;
			tempResult51.updateSelectedIDs = true;
			tempResult51.triggerUpdateSelectedIDs.entireMap = false;
			tempResult51.triggerUpdateSelectedIDs.position = new Vector3 (-1600000, 0, 0);
			tempResult51.triggerUpdateSelectedIDs.radius = 100000;
			tempResult51.triggerUpdateSelectedIDs.matchType = false;
			tempResult51.triggerUpdateSelectedIDs.matchPlayer = true;
			tempResult51.triggerUpdateSelectedIDs.owners.Add ("enemy2");
			tempTrigger12.results.Add (tempResult51);
			TriggerResultOrderUnits tempResult52 = new TriggerResultOrderUnits ();
			tempResult52.orderType = "attackMove";
			tempResult52.destination = new Vector3 (1200000, 0, -450000);
			tempResult52.isFormationAttack = false;
			tempResult52.updateSelectedIDs = true;
			tempResult52.triggerUpdateSelectedIDs.entireMap = false;
			tempResult52.triggerUpdateSelectedIDs.position = new Vector3 (-1600000, 0, 0);
			tempResult52.triggerUpdateSelectedIDs.radius = 100000;
			tempResult52.triggerUpdateSelectedIDs.matchType = false;
			tempResult52.triggerUpdateSelectedIDs.matchPlayer = true;
			tempResult52.triggerUpdateSelectedIDs.owners.Add ("enemy2");
			tempTrigger12.results.Add (tempResult52);
			TriggerResultSatisfyTrigger tempResult53 = new TriggerResultSatisfyTrigger ();
			tempResult53.triggerStrings.Add ("spawnAttack2_1");
			tempResult53.satisfyTarget = false;
			tempResult53.resetTarget = true;
			tempTrigger12.results.Add (tempResult53);
			TriggerResultChangeOwner tempResult55 = new TriggerResultChangeOwner ();
			tempResult55.owner = "enemy1";
			tempResult55.updateSelectedIDs = true;
			tempResult55.triggerUpdateSelectedIDs.entireMap = false;
			tempResult55.triggerUpdateSelectedIDs.position = new Vector3 (1200000, 0, -450000);
			tempResult55.triggerUpdateSelectedIDs.radius = 200000;
			tempResult55.triggerUpdateSelectedIDs.matchPlayer = true;
			tempResult55.triggerUpdateSelectedIDs.matchType = false;
			tempResult55.triggerUpdateSelectedIDs.owners.Add ("enemy2");
			tempTrigger12.results.Add (tempResult55);
			triggers.Add (tempTrigger12);



			// A five-step camera script. It jumps in 0.01 to enemy1's command ship and zooms out
			// there over 4. It then moves over 4 to the ally portal point at (1600000, 0,
			// 1600000), zooms out further over 2, and moves over 3 to the allied command ship at
			// (1400000, 0, 0). That is about 13.01 in all, and the portal point is shown whether
			// or not player2 has a portal.
			Trigger tempTrigger30 = new Trigger ();
			tempTrigger30.idString = "cameraIntro";
			tempTrigger30.triggerSets.Add (1);
			TriggerResultCameraMove tempResult73 = new TriggerResultCameraMove ();
			CameraMoveOrder tempOrder = new CameraMoveOrder ();

			tempOrder = new CameraMoveOrder ();
			tempOrder.endPos = new Vector3 (-1400000, 0, 0);
			tempOrder.clockwise = 1;
			tempOrder.speed = 100;
			tempOrder.zoomSpeed = 25;
			tempOrder.endZoom = new Vector3 (0, 200000, -200000);
			tempOrder.useTime = true;
			tempOrder.time = (float)(0.01f);
			tempResult73.moveOrders.Add (tempOrder);
			tempOrder = new CameraMoveOrder ();
			tempOrder.endPos = new Vector3 (-1400000, 0, 0);
			tempOrder.clockwise = 1;
			tempOrder.speed = 100;
			tempOrder.zoomSpeed = 25;
			tempOrder.endZoom = new Vector3 (0, 300000, -300000);
			tempOrder.useTime = true;
			tempOrder.time = (float)(4);
			tempResult73.moveOrders.Add (tempOrder);
			tempOrder = new CameraMoveOrder ();
			tempOrder.endPos = new Vector3 (1600000, 0, 1600000);
			tempOrder.clockwise = 1;
			tempOrder.speed = 100;
			tempOrder.zoomSpeed = 25;
			tempOrder.endZoom = new Vector3 (0, 300000, -300000);
			tempOrder.useTime = true;
			tempOrder.time = (float)(4);
			tempResult73.moveOrders.Add (tempOrder);
			tempOrder = new CameraMoveOrder ();
			tempOrder.endPos = new Vector3 (1600000, 0, 1600000);
			tempOrder.clockwise = 1;
			tempOrder.speed = 100;
			tempOrder.zoomSpeed = 25;
			tempOrder.endZoom = new Vector3 (0, 350000, -350000);
			tempOrder.useTime = true;
			tempOrder.time = (float)(2);
			tempResult73.moveOrders.Add (tempOrder);
			tempOrder = new CameraMoveOrder ();
			tempOrder.endPos = new Vector3 (1400000, 0, 0);
			tempOrder.clockwise = 1;
			tempOrder.speed = 100;
			tempOrder.zoomSpeed = 25;
			tempOrder.endZoom = new Vector3 (0, 200000, -200000);
			tempOrder.useTime = true;
			tempOrder.time = (float)(3);
			tempResult73.moveOrders.Add (tempOrder);
			tempTrigger30.results.Add (tempResult73);
			triggers.Add (tempTrigger30);


			// Pressing Escape satisfies cameraIntro and moves the camera, with time 0, to
			// (1400000, 0, 0) with its rotation set absolutely to zero. This gives the same end
			// point and 200000 zoom as the full intro.
			Trigger tempTrigger31 = new Trigger ();
			tempTrigger31.idString = "skipIntro";
			tempTrigger31.triggerSets.Add (1);
			TriggerConditionKeysPressed tempCondition50 = new TriggerConditionKeysPressed ();
			tempCondition50.keyTypes.Add (Keys.Escape);
			tempTrigger31.conditions.Add (tempCondition50);
			TriggerResultSatisfyTrigger tempResult74 = new TriggerResultSatisfyTrigger ();
			tempResult74.triggerStrings.Add ("cameraIntro");
			tempTrigger31.results.Add (tempResult74);
			TriggerResultCameraMove tempResult75 = new TriggerResultCameraMove ();
			tempOrder = new CameraMoveOrder ();
			tempOrder.endPos = new Vector3 (1400000, 0, 0);
			tempOrder.endRot = new Vector3 (0, 0, 0);
			tempOrder.absoluteRotation = true;
			tempOrder.speed = 100;
			tempOrder.zoomSpeed = 25;
			tempOrder.endZoom = new Vector3 (0, 200000, -200000);
			tempOrder.useTime = true;
			tempOrder.time = (float)(0);
			tempResult75.moveOrders.Add (tempOrder);
			tempTrigger31.results.Add (tempResult75);
			triggers.Add (tempTrigger31);


			// Whether cameraIntro finishes on its own or is satisfied by skipIntro, this trigger
			// restores the interface, input and fog. It also satisfies skipIntro, so that trigger
			// counts as done.
			Trigger tempTrigger34 = new Trigger ();
			tempTrigger34.idString = "skipIntro2";
			tempTrigger34.triggerSets.Add (1);
			TriggerConditionTriggersCompleted tempCondition60 = new TriggerConditionTriggersCompleted ();
			tempCondition60.triggerStrings.Add ("cameraIntro");
			tempTrigger34.conditions.Add (tempCondition60);
			TriggerResultHideInterface tempResult89 = new TriggerResultHideInterface ();
			tempResult89.hide = false;
			tempTrigger34.results.Add (tempResult89);
			TriggerResultAllowInput tempResult90 = new TriggerResultAllowInput ();
			tempResult90.allow = true;
			tempTrigger34.results.Add (tempResult90);
			TriggerResultToggleFog tempResult91 = new TriggerResultToggleFog ();
			tempResult91.fogOn = true;
			tempTrigger34.results.Add (tempResult91);
			TriggerResultSatisfyTrigger tempResult92 = new TriggerResultSatisfyTrigger ();
			tempResult92.triggerStrings.Add ("skipIntro");
			tempTrigger34.results.Add (tempResult92);
			triggers.Add (tempTrigger34);





			// Only enemy1 is checked here; enemy2 is not named, so its units play no part in this
			// condition.
			Trigger tempTrigger50 = new Trigger ();
			tempTrigger50.idString = "victoryPreConditions";
			tempTrigger50.triggerSets.Add (1);
			TriggerConditionPlayerHasNoBuildings tempCondition77 = new TriggerConditionPlayerHasNoBuildings ();
			tempCondition77.playerName = "enemy1";
			tempTrigger50.conditions.Add (tempCondition77);

			triggers.Add (tempTrigger50);



			// victoryConditions is the trigger named by the victory battle outcome and belongs to
			// sets 1, 2 and 3. It needs victoryPreConditions complete, then a timer of 1 that is
			// not tied to the system and waits for the other conditions to hold first.
			// AddVictoryTriggerResults supplies its results.
			Trigger tempTrigger51 = new Trigger ();
			tempTrigger51.idString = "victoryConditions";
			tempTrigger51.triggerSets.Add (1);
			tempTrigger51.triggerSets.Add (2);
			tempTrigger51.triggerSets.Add (3);
			TriggerConditionTriggersCompleted tempCondition78 = new TriggerConditionTriggersCompleted ();
			tempCondition78.triggerStrings.Add ("victoryPreConditions");
			tempTrigger51.conditions.Add (tempCondition78);
			TriggerConditionTimer tempCondition79 = new TriggerConditionTimer ();
			tempCondition79.timeRemaining = 1;
			tempCondition79.tiedToSystem = false;
			tempCondition79.waitForOtherConditions = true;
			tempTrigger51.conditions.Add (tempCondition79);
			AddVictoryTriggerResults (inGame, tempTrigger51);
			triggers.Add (tempTrigger51);
		}

	}
}
