/*
 * Builds two campaign nodes: an assault on a single enemy base across a large map, and a skirmish
 * where three enemy fleets stand off and the player picks one to side with. Each method sets the
 * level fields and then calls SetupStore. It then appends to the shared collections enemyPlayers,
 * dialogueScreens and triggers, and clears none of them. A trigger-set number ties the parts
 * together: a battle option carries it, every outcome copies it from that option, and each trigger
 * lists the sets it belongs to. The outcomes name trigger idStrings in outcomeConditionTriggers,
 * and those strings match the idStrings of triggers added at the end of the same method.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
	public partial class CampaignNodeData
	{
		/// <summary>
		/// Sets up the base assault. There is one enemy fleet, "enemy1", whose command ship carries
		/// a cruiser shipyard. One dialogue screen offers the battle under trigger set 1 or a
		/// decline. The battle has a victory outcome, which rewards a fully upgraded cruiser and
		/// credits, and a defeat outcome. Victory is checked through two triggers: a pre-condition
		/// that enemy1 has no buildings left, and a gate that waits on that pre-condition plus a
		/// one-second timer.
		/// </summary>
		public void NodeEnemyBaseMultiGrid1(Game1 inGame, int inSeed)
		{
			////////
			//data
			////////
			
			//campaign level
			levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "enemyBaseMultiGrid1";
            // Width and length are equal, so the system is square. It is larger than the 2000000
            // by 2000000 system that Node3WayBattle1 uses.
            levelSystemWidth = 3584000;
			levelSystemLength = 3584000;
            levelType = 1;
			
			// SetupStore is called after the level fields are assigned and before any fleet,
			// dialogue or trigger is added. Node3WayBattle1 uses the same order.
			SetupStore(inGame);
			
			// Of the two methods shown, only this one turns the supply cap on. Node3WayBattle1
			// leaves both supply fields unassigned.
			hasLimitedSupplyAmount = true;
			limitedSupplyAmount = 300;						

			CampaignFleetData fleetData = new CampaignFleetData();
			// The owner string "enemy1" is the key used later both in the battle option's
			// enemiesList and in the playerName of the victory pre-condition trigger, so all three
			// must stay the same.
			fleetData.owner = "enemy1"; 
			fleetData.faction = "union";
			fleetData.team = 2; 
			fleetData.color = Color.Red;
			fleetData.scoutsEnabled = true;						
			
			CampaignFleetMakeup fleetMakeup = new CampaignFleetMakeup();
			// The fighter entry sets a count through number and leaves percent unassigned. In
			// Node3WayBattle1 the makeup entries set only percent.
			fleetMakeup.type = "UFighterGroup";
			fleetMakeup.number = 1;			
			fleetData.fleetMakeup.Add(fleetMakeup);

			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "CommandShip";
			// The command ship entry sets percent to 0.0f explicitly and also sets number to 1.
			fleetMakeup.percent = 0.0f;						
			fleetMakeup.number = 1;			

			// The shipyard belongs to the command ship entry, not to the fleet. It is therefore
			// added to that entry's subSystemBuildings before the entry goes into fleetMakeup.
			SubSystemBuilding building1 = new SubSystemBuilding();
			building1.type = "SCruiserShipyard";
			fleetMakeup.subSystemBuildings.Add(building1);
			
			fleetData.fleetMakeup.Add(fleetMakeup);

			// This node has only this enemy fleet. It is added once both of its makeup entries are
			// in place.
			enemyPlayers.Add(fleetData);
						
			//first result screen
			CampaignDialogueData resultDialogueData = new CampaignDialogueData();
			// This becomes the node's only dialogue screen. It gets two options (battle, then
			// decline) and two battle outcomes for trigger set 1, and it is added to
			// dialogueScreens at the end of the data section.
			resultDialogueData.eventDescription = "This pirate controlled sector consists of 4 areas connected by wormholes. Union command wishes to control this territory and is willing to give us a Command Ship to aid in its capture. You will also be able to send a large strike force from your fleet as well as your Flagship if you choose to accept this mission.\n\nAs the enemy in this sector builds up their base, you can use the Command Ship provided to you to build up a larger force of your own.";
			
			//dialog one options
			CampaignDialogueOption dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "1. Battle"; 
			dialogueOption.resultType = "battle";
			// Trigger set 1 links this option, both battle outcomes below, and both triggers at
			// the end of the method, since all of them list set 1.
			dialogueOption.triggerSet = 1;						
			dialogueOption.enemiesList.Add("enemy1");						
			// conditionsVictory is 0 here and on every battle option in Node3WayBattle1.
			dialogueOption.conditionsVictory = 0;									
			//battle outcome 1
			CampaignBattleOutcome battleOutcome = new CampaignBattleOutcome();
			// The outcome copies triggerSet from the option rather than repeating the literal 1.
			// Changing the option's set therefore moves the outcome with it.
			battleOutcome.triggerSet = dialogueOption.triggerSet;			
			battleOutcome.reconDescription = "Empty sector";
			// "victoryConditions" is the idString of the last trigger in this method. That trigger
			// waits on "victoryPreConditions" (enemy1 has no buildings) and on a one-second timer.
			battleOutcome.outcomeConditionTriggers.Add("victoryConditions");
			//battle  result screen
			CampaignDialogueData resultDialogueData2 = new CampaignDialogueData();				
			// Each outcome's resultDialogueData gets three screens in this order: the screen built
			// by InitDialogue, then the victory or defeat text, then an "Empty sector" screen.
			// Both outcomes here keep that shape.
			resultDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
			battleOutcome.resultDialogueData.Add(resultDialogueData2);
			//victory result screen
			resultDialogueData2 = new CampaignDialogueData();
			// The victory screen has a single option. It both grants 500 credits and carries the
			// cruiser built below in unitsToGive.
			resultDialogueData2.eventDescription = "You have successfully conquered the territory. Union Command has send a cruiser to reinforce your fleet."; 								
			CampaignDialogueOption dialogueOption2 = new CampaignDialogueOption();
			dialogueOption2.optionText = "1. Continue (accept Cruiser)"; 
			dialogueOption2.resultType = "continue";			
			dialogueOption2.creditsToGive = 500.0f;		

			//unit type info data for unit to give reward
			UnitTypeInfo unitTypeData = inGame.LookupUnitTypeInfo("uCruiser1");
			//unit to give reward
			CampaignFleetUnit fleetUnit = new CampaignFleetUnit();
			fleetUnit.type = "uCruiser1";
			// The reward cruiser starts at full maxHealth. The heavy fighters given in
			// Node3WayBattle1 start at half.
			fleetUnit.currentHealth = unitTypeData.maxHealth;			
			fleetUnit.selectionObjects = new List<CampaignFleetUnit>();
			// The id is drawn from the game's counter while the node is being built, not at the
			// moment the reward is handed out.
			fleetUnit.id = inGame.NextNewCampaignUnitID();				
			//fleet unit subobjects
			for (int i = 0; i < unitTypeData.numSelectionObjects; ++i)
			{
				CampaignFleetUnit fleetSubObjectUnit = new CampaignFleetUnit();
				// Sub-objects take the type's selectionObjectType and get no id of their own. Only
				// the parent unit is numbered.
				fleetSubObjectUnit.type = unitTypeData.selectionObjectType;
				fleetSubObjectUnit.currentHealth = fleetUnit.currentHealth / unitTypeData.numSelectionObjects;
				fleetUnit.selectionObjects.Add(fleetSubObjectUnit);
			}
			//front rotation
			fleetUnit.frontRotationOffset = MathHelper.PiOver2;									
			//unit upgrades					
			CampaignUnitUpgrade unitUpgrade = new CampaignUnitUpgrade();
			// Twelve upgrades follow, each with percentDone 100 and a nodeIndex running from 0 to
			// 11 with one entry per index. Several upgradeType values repeat, so nodeIndex is the
			// field that tells the entries apart.
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 4;
			unitUpgrade.nodeIndex = 0;
			// Each upgrade is a new CampaignUnitUpgrade object, so no entry shares state with
			// another even though the variable name is reused.
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 7;
			unitUpgrade.nodeIndex = 1;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 2;
			unitUpgrade.nodeIndex = 2;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 3;
			unitUpgrade.nodeIndex = 3;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 1;
			unitUpgrade.nodeIndex = 4;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 3;
			unitUpgrade.nodeIndex = 5;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 2;
			unitUpgrade.nodeIndex = 6;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 3;
			unitUpgrade.nodeIndex = 7;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 1;
			unitUpgrade.nodeIndex = 8;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 3;
			unitUpgrade.nodeIndex = 9;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 2;
			unitUpgrade.nodeIndex = 10;
			fleetUnit.unitUpgrades.Add(unitUpgrade);

			unitUpgrade = new CampaignUnitUpgrade();
			unitUpgrade.percentDone = 100.0f;
			unitUpgrade.upgradeType = 3;
			unitUpgrade.nodeIndex = 11;
			fleetUnit.unitUpgrades.Add(unitUpgrade);						
			//add unit and continue		
			dialogueOption2.unitsToGive.Add(fleetUnit);			
			resultDialogueData2.dialogueOptions.Add(dialogueOption2);	
			//add results data to option
			battleOutcome.resultDialogueData.Add(resultDialogueData2);								
			//empty sector result screen
			resultDialogueData2 = new CampaignDialogueData();
			// This third screen's text is the same "Empty sector" string as the outcome's
			// reconDescription.
			resultDialogueData2.eventDescription = "Empty sector";
			dialogueOption2 = new CampaignDialogueOption();
			dialogueOption2.optionText = "1. Continue"; 
			dialogueOption2.resultType = "continue";			
			resultDialogueData2.dialogueOptions.Add(dialogueOption2);	
			//add results data to option
			battleOutcome.resultDialogueData.Add(resultDialogueData2);
			//add to screen
			resultDialogueData.battleOutcomes.Add(battleOutcome);								

			//battle outcome 2
			CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
			battleOutcome2.triggerSet = dialogueOption.triggerSet;
			battleOutcome2.reconDescription = "Empty sector";
			// The defeat outcome is tied to the "defeatConditions" id. The victory outcome uses
			// "victoryConditions".
			battleOutcome2.outcomeConditionTriggers.Add("defeatConditions");
			//battle  result screen
			CampaignDialogueData resultDialogueData3 = new CampaignDialogueData();							   						
			// This is the same InitDialogue call with the same arguments as in the victory
			// outcome, so both outcomes open with a matching results screen.
			resultDialogueData3.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);			
			battleOutcome2.resultDialogueData.Add(resultDialogueData3);			
			//defeat result screen
			resultDialogueData3 = new CampaignDialogueData();
			// Defeat gives no reward. Its only option is a plain continue.
			resultDialogueData3.eventDescription = "You failed to conquer the territory.";    
			CampaignDialogueOption dialogueOption3 = new CampaignDialogueOption();
			dialogueOption3.optionText = "1. Continue"; 
			dialogueOption3.resultType = "continue";						
			resultDialogueData3.dialogueOptions.Add(dialogueOption3);						
			//add results data to option
			battleOutcome2.resultDialogueData.Add(resultDialogueData3);									
			//empty sector result screen
			resultDialogueData3 = new CampaignDialogueData();
			resultDialogueData3.eventDescription = "Empty sector";
			dialogueOption3 = new CampaignDialogueOption();
			dialogueOption3.optionText = "1. Continue"; 
			dialogueOption3.resultType = "continue";			
			resultDialogueData3.dialogueOptions.Add(dialogueOption3);	
			//add results data to option
			battleOutcome2.resultDialogueData.Add(resultDialogueData3);
			//add to screen
			resultDialogueData.battleOutcomes.Add(battleOutcome2);						


			//dialog option 1
			resultDialogueData.dialogueOptions.Add(dialogueOption);
			//dialog option 2
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "2. Decline the mission and continue to the next sector"; 
			// The decline option gets no triggerSet and no enemies, and no outcome copies anything
			// from it.
			dialogueOption.resultType = "continue";									
			resultDialogueData.dialogueOptions.Add(dialogueOption);							
									
			// The screen joins dialogueScreens only after all of its options and outcomes have
			// been attached.
			dialogueScreens.Add(resultDialogueData);	
						
		
			///////////
			//triggers
			///////////
			
			Trigger triggerVictoryPre = new Trigger();
			// The victory gate below finds this pre-condition by its idString, so the two strings
			// have to stay identical.
			triggerVictoryPre.idString = "victoryPreConditions";
			triggerVictoryPre.triggerSets.Add(1);
			// The check names enemy1 by its owner string. This node tests buildings, while
			// Node3WayBattle1 uses TriggerConditionPlayerHasNoUnits for the same role.
			TriggerConditionPlayerHasNoBuildings triggerVictoryPreCondition1 = new TriggerConditionPlayerHasNoBuildings();
			triggerVictoryPreCondition1.playerName = "enemy1";
			triggerVictoryPre.conditions.Add(triggerVictoryPreCondition1);
			triggers.Add(triggerVictoryPre);
	
			
			Trigger triggerVictory = new Trigger();
			// This trigger does not hold the building check itself. It waits for the pre-condition
			// trigger by idString and then adds a timer as a second condition.
			triggerVictory.idString = "victoryConditions";
			triggerVictory.triggerSets.Add(1);
			TriggerConditionTriggersCompleted triggerVictoryCondition0 = new TriggerConditionTriggersCompleted();
			triggerVictoryCondition0.triggerStrings.Add("victoryPreConditions");	
			triggerVictory.conditions.Add(triggerVictoryCondition0);
			// The timer's settings (1, tiedToSystem false, waitForOtherConditions true) are the
			// same ones used for the victory trigger in Node3WayBattle1.
			TriggerConditionTimer triggerVictoryCondition1 = new TriggerConditionTimer();			
			triggerVictoryCondition1.timeRemaining = 1;//1 seconds of notice
			triggerVictoryCondition1.tiedToSystem = false;
			triggerVictoryCondition1.waitForOtherConditions = true;
			triggerVictory.conditions.Add(triggerVictoryCondition1);
			// AddVictoryTriggerResults is given the trigger before it is added to triggers, so the
			// trigger already has its results when it is listed.
			AddVictoryTriggerResults(inGame, triggerVictory);						
			triggers.Add(triggerVictory);
			
		}
		
		/// <summary>
		/// Sets up a three-faction standoff. The intro screen leads to one screen for each faction.
		/// Siding with a faction starts a battle under that faction's trigger set (1, 2 or 3). That
		/// set moves the chosen fleet to team 1, lists the other two fleets as enemies, and selects
		/// the set-specific "Defeated" and "victoryPreConditions" triggers. A single
		/// "victoryConditions" trigger listed in all three sets waits on whichever pre-condition
		/// applies.
		/// </summary>
		public void Node3WayBattle1(Game1 inGame, int inSeed)
		{
			////////
			//data
			////////
			
			//campaign level
			levelTypeString = "campaignSkirmish";
            // The first type string is "campaignSkirmish" here, against "campaignSkirmishBase" in
            // NodeEnemyBaseMultiGrid1.
            levelTypeString2 = "node3WayBattle1";
			levelSystemWidth = 2000000;
			levelSystemLength = 2000000;
            levelType = 1;

			// SetupStore is called after the level fields are set, as in the base node. Unlike
			// that node, no supply cap is set here.
			SetupStore(inGame);
			
			// enemy1 is the fleet allied in the Fire Hawks battle, set 1. The three fleets share
			// faction "union" but get separate teams 2, 3 and 4 and separate colours.
			CampaignFleetData fleetData = new CampaignFleetData();
			fleetData.owner = "enemy1"; 
			fleetData.faction = "union";
			fleetData.team = 2; 
			fleetData.color = Color.OrangeRed;
			fleetData.scoutsEnabled = false;
			// All three fleets here turn scouts off and set campaignRushOverride.
			// NodeEnemyBaseMultiGrid1 enables scouts and never sets the override.
			fleetData.campaignRushOverride = true;
			CampaignFleetMakeup fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "UFighterGroup";		
			// Makeup entries in this method are given only by percent, never by number.
			fleetMakeup.percent = 0.50f;			
			fleetData.fleetMakeup.Add(fleetMakeup);
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "UHeavyFighterGroup";		
			fleetMakeup.percent = 0.50f;			
			fleetData.fleetMakeup.Add(fleetMakeup);
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "UAdvancedFighterGroup1";		
			fleetMakeup.percent = 0.50f;			
			fleetData.fleetMakeup.Add(fleetMakeup);
			enemyPlayers.Add(fleetData);
			
			// enemy2 is the fleet allied in the Corsair's Bastion battle, set 2. It has four
			// makeup entries, and its last one is set to 0.20f.
			fleetData = new CampaignFleetData();
			fleetData.owner = "enemy2"; 
			fleetData.faction = "union";
			fleetData.team = 3; 
			fleetData.color = Color.Red;
			fleetData.scoutsEnabled = false;		
			fleetData.campaignRushOverride = true;	
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "UFighterGroup";
			fleetMakeup.percent = 0.30f;			
			fleetData.fleetMakeup.Add(fleetMakeup);
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "UHeavyFighterGroup";		
			fleetMakeup.percent = 0.30f;			
			fleetData.fleetMakeup.Add(fleetMakeup);
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "frigate4GroupU";		
			fleetMakeup.percent = 0.30f;			
			fleetData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate3GroupU";
            fleetMakeup.percent = 0.20f;
            fleetData.fleetMakeup.Add(fleetMakeup);
			enemyPlayers.Add(fleetData);
			
			// enemy3 is the fleet allied in the Wreckers League battle, set 3. Its entries use the
			// frigate group types without the trailing "U" that enemy2's frigate entries carry.
			fleetData = new CampaignFleetData();
			fleetData.owner = "enemy3"; 
			fleetData.faction = "union";
			fleetData.team = 4; 
			fleetData.color = Color.Cyan;
			fleetData.scoutsEnabled = false;		
			fleetData.campaignRushOverride = true;					
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "frigate1Group";
			fleetMakeup.percent = 0.20f;			
			fleetData.fleetMakeup.Add(fleetMakeup);
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "frigate4Group";		
			fleetMakeup.percent = 0.20f;			
			fleetData.fleetMakeup.Add(fleetMakeup);					
			fleetMakeup = new CampaignFleetMakeup();
			fleetMakeup.type = "frigate3Group";		
			fleetMakeup.percent = 0.3f;			
			fleetData.fleetMakeup.Add(fleetMakeup);			
			enemyPlayers.Add(fleetData);			
			
			
			// The intro screen is added first, so it is entry 0 of dialogueScreens. It offers
			// three faction screens and a skip option.
			CampaignDialogueData dialogueData = new CampaignDialogueData();
			dialogueData.eventDescription = "You arrive in the sector to find 3 pirate fleets at a standoff, apparently there is a dispute about which faction controls this territory. All 3 fleets are requesting an audience."; 
			
			CampaignDialogueOption dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "1. Listen to the Fire Hawks first"; 
			dialogueOption.resultType = "changeScreen";
			// The first argument of each CampaignPossibleNextScreen here equals the position at
			// which that faction's screen is added below. The order is intro 0, Fire Hawks 1,
			// Corsair's Bastion 2, Wreckers League 3, each with weight 1.0f.
			dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
			dialogueData.dialogueOptions.Add(dialogueOption);			
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "2. Listen to the Corsair's Bastion first"; 
			dialogueOption.resultType = "changeScreen";
			dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
			dialogueData.dialogueOptions.Add(dialogueOption);						
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "3. Listen to the Wreckers League first"; 
			dialogueOption.resultType = "changeScreen";
			dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1.0f));
			dialogueData.dialogueOptions.Add(dialogueOption);						
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "4. Ignore them and move on to the next sector"; 
			// Skipping uses "continue" and starts no battle. No trigger set is assigned to this
			// option.
			dialogueOption.resultType = "continue";
			  
			dialogueData.dialogueOptions.Add(dialogueOption);
			
			CampaignBattleOutcome battleOutcome = new CampaignBattleOutcome();
			// The intro screen gets one outcome that has no condition ids and a single "Empty
			// sector" screen. Its triggerSet is copied from the skip option, which this method
			// never assigns.
			battleOutcome.triggerSet = dialogueOption.triggerSet;			
			battleOutcome.reconDescription = "Empty sector";
			CampaignDialogueData resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			CampaignDialogueOption resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome);
			
			dialogueScreens.Add(dialogueData);

			// The Fire Hawks screen is entry 1. Its battle option, three outcomes and "think about
			// it" option are repeated, with only names, sets and rewards changed, on the Corsair's
			// Bastion and Wreckers League screens.
			dialogueData = new CampaignDialogueData();
			dialogueData.eventDescription = "Looks like you've arrived just in time to join the battle! You'll want to side with the Fire Hawks of course. No need to bother with interstellar politics; the strongest faction takes the spoils of war, and we're always the strongest.";
			dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "1. We'll join your side (Battle)"; 
			dialogueOption.resultType = "battle";
			// Set 1 selects the changeTeam trigger that moves enemy1, the fireHawksDefeated
			// trigger, and the set-1 victoryPreConditions trigger that requires enemy2 and enemy3
			// to have no units left.
			dialogueOption.triggerSet = 1;						
			dialogueOption.enemiesList.Add("enemy2");
			dialogueOption.enemiesList.Add("enemy3");
			// The ally named in alliesList is the same player that the set-1 changeTeam trigger
			// moves to team 1. The two enemies are the same players that the set-1 pre-condition
			// checks.
			dialogueOption.alliesList.Add("enemy1");									
			dialogueOption.conditionsVictory = 0;
			// All three battle options set both salvage multipliers to 0.5f.
			dialogueOption.salvagesCreditsMultiplier = 0.5f;
			dialogueOption.salvagesOreMultiplier = 0.5f;			
			// Each faction's battle option raises only that faction's relationship, by 2.0f. The
			// factionName is a lowercase string.
			CampaignFactionAffect factionAffect = new CampaignFactionAffect();
			factionAffect.factionName = "fire hawks"; 
			factionAffect.relationshipChange = 2.0f;		
			dialogueOption.factionAffects.Add(factionAffect);					
			// The three outcomes for a faction share the option's set and are added from most
			// condition ids to none. First is victory plus the ally's "Defeated" trigger, then
			// victory alone, then an outcome with no condition ids whose text reports failure.
			battleOutcome = new CampaignBattleOutcome();
			battleOutcome.triggerSet = dialogueOption.triggerSet;			
			battleOutcome.reconDescription = "Empty sector";
			battleOutcome.outcomeConditionTriggers.Add("victoryConditions");
			// "fireHawksDefeated" matches the idString of the trigger that fires when enemy1 has
			// no units. This marks the case where the player won but the ally was destroyed.
			battleOutcome.outcomeConditionTriggers.Add("fireHawksDefeated");
			resultDialogueData = new CampaignDialogueData();
			// Every battle outcome in this method opens with this InitDialogue call, with 5 as its
			// last argument, where the base node passes 2.
			resultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			// No reward is given when the allied fleet was wiped out.
			resultDialogueData.eventDescription = "You have destroyed the enemy factions but the Fire Hawks' fleet was defeated in the process.";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome);
		
			CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
			battleOutcome2.triggerSet = dialogueOption.triggerSet;			
			battleOutcome2.reconDescription = "Empty sector";
			battleOutcome2.outcomeConditionTriggers.Add("victoryConditions");			
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
			battleOutcome2.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			// This is the reward screen for the outcome where victory is reached and the ally
			// survives. It uses the same image string as this faction's own screen.
			resultDialogueData.eventDescription = "Another victory for the Fire Hawks! Oh, I suppose you helped a bit, you can have some of our surplus heavy fighters. They've taken some damage but they're still space worthy.";
			resultDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Accept Reward: Heavy Fighter Group x 3"; 
			resultDialogueOption.resultType = "continue";
			// The type info is looked up once and shared by all three reward units.
			UnitTypeInfo unitTypeData = inGame.LookupUnitTypeInfo("UHeavyFighterGroup");
			// Three separate units are built, and each draws its own id from the game counter.
			for (int i = 0; i < 3; ++i)
			{
				CampaignFleetUnit fleetUnit = new CampaignFleetUnit();
				fleetUnit.type = "UHeavyFighterGroup";
				// Each group starts at half of maxHealth. For example, with maxHealth 600 a group
				// starts at 300, and with 3 selection objects each sub-object gets 100.
				fleetUnit.currentHealth = unitTypeData.maxHealth * 0.5f;
				fleetUnit.selectionObjects = new List<CampaignFleetUnit>();
				fleetUnit.id = inGame.NextNewCampaignUnitID();
				// The inner loop uses j, so the outer i still counts units. When
				// numSelectionObjects is 0 this loop is skipped and no division runs.
				for (int j = 0; j < unitTypeData.numSelectionObjects; ++j)
				{
					CampaignFleetUnit fleetSubObjectUnit = new CampaignFleetUnit();
					fleetSubObjectUnit.type = unitTypeData.selectionObjectType;
					fleetSubObjectUnit.currentHealth = fleetUnit.currentHealth / unitTypeData.numSelectionObjects;
					fleetUnit.selectionObjects.Add(fleetSubObjectUnit);
				}
				// Each unit is added to unitsToGive once its sub-objects are filled, so the option
				// ends up holding three units.
				resultDialogueOption.unitsToGive.Add(fleetUnit);
			}
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome2.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome2.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome2);

			CampaignBattleOutcome battleOutcome3 = new CampaignBattleOutcome();
			// This outcome lists no outcomeConditionTriggers, unlike the other two for this set.
			battleOutcome3.triggerSet = dialogueOption.triggerSet;
			battleOutcome3.reconDescription = "Empty sector";
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
			battleOutcome3.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "You failed to destroy the enemy fleets.";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue";
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome3.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue";
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome3.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome3);			
						
			// The battle option is appended after its three outcomes, so it stays first and
			// matches its "1." label.
			dialogueData.dialogueOptions.Add(dialogueOption);						
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "2. We'll think about it"; 
			dialogueOption.resultType = "changeScreen";
			dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
			dialogueData.dialogueOptions.Add(dialogueOption);						
			dialogueScreens.Add(dialogueData);
			
			// The Corsair's Bastion screen is entry 2. It mirrors the Fire Hawks screen under set
			// 2, with enemy2 as ally and a credit reward instead of units.
			dialogueData = new CampaignDialogueData();
			dialogueData.eventDescription = "You there, this region of space is under control of the Corsair's Bastion, we got here first and staked our claim! It seems these other factions refuse to recognize our rightful claim, but surely the Interstellar Union wouldn't be so foolish? We can transfer a generous sum of credits if the Union will assist us.";
			dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "1. We'll join your side (Battle)"; 
			dialogueOption.resultType = "battle";
			// Set 2 selects the changeTeam trigger for enemy2, corsairsDefeated, and the set-2
			// pre-condition that requires enemy1 and enemy3 to have no units.
			dialogueOption.triggerSet = 2;						
			dialogueOption.enemiesList.Add("enemy1");
			dialogueOption.enemiesList.Add("enemy3");
			dialogueOption.alliesList.Add("enemy2");									
			dialogueOption.conditionsVictory = 0;
			dialogueOption.salvagesCreditsMultiplier = 0.5f;
			dialogueOption.salvagesOreMultiplier = 0.5f;			
			factionAffect = new CampaignFactionAffect();
			factionAffect.factionName = "corsair's bastion"; 
			factionAffect.relationshipChange = 2.0f;			
			dialogueOption.factionAffects.Add(factionAffect);					
			battleOutcome = new CampaignBattleOutcome();
			battleOutcome.triggerSet = dialogueOption.triggerSet;			
			battleOutcome.reconDescription = "Empty sector";
			battleOutcome.outcomeConditionTriggers.Add("victoryConditions");
			// "corsairsDefeated" matches the trigger that checks enemy2 for no units.
			battleOutcome.outcomeConditionTriggers.Add("corsairsDefeated");
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "You have destroyed the enemy factions but the Corsair's Bastion fleet was defeated in the process.";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome);
		
			battleOutcome2 = new CampaignBattleOutcome();
			battleOutcome2.triggerSet = dialogueOption.triggerSet;			
			battleOutcome2.reconDescription = "Empty sector";
			battleOutcome2.outcomeConditionTriggers.Add("victoryConditions");			
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
			battleOutcome2.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "You actually came through. Here's the reward as promised.";
			resultDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Accept Reward: 500 credits"; 
			resultDialogueOption.resultType = "continue";
			// The Corsair's Bastion reward is 500 credits only, with no units.
			resultDialogueOption.creditsToGive = 500.0f; 
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome2.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome2.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome2);

			battleOutcome3 = new CampaignBattleOutcome();
			battleOutcome3.triggerSet = dialogueOption.triggerSet;
			battleOutcome3.reconDescription = "Empty sector";
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
			battleOutcome3.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "You failed to destroy the enemy fleets.";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue";
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome3.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue";
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome3.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome3);			
						
			dialogueData.dialogueOptions.Add(dialogueOption);						
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "2. We'll think about it"; 
			dialogueOption.resultType = "changeScreen";
			dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
			dialogueData.dialogueOptions.Add(dialogueOption);						
			dialogueScreens.Add(dialogueData);

			// The Wreckers League screen is entry 3, under set 3, with enemy3 as ally and an ore
			// reward.
			dialogueData = new CampaignDialogueData();
			dialogueData.eventDescription = "See all that? There's a battle about to go down here. We ain't particularly interested in whatever the other factions are fighting for, but any time there's ships getting blown up, there's gonna be scrap to collect, and that's what the Wreckers League does best. So how about we join forces and split the scrap once we've come out on top?";
			dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "1. We'll join your side (Battle)"; 
			dialogueOption.resultType = "battle";
			// Set 3 selects the changeTeam trigger for enemy3, wreckersLeagueDefeated, and the
			// set-3 pre-condition that requires enemy1 and enemy2 to have no units.
			dialogueOption.triggerSet = 3;						
			dialogueOption.enemiesList.Add("enemy1");
			dialogueOption.enemiesList.Add("enemy2");
			dialogueOption.alliesList.Add("enemy3");									
			dialogueOption.conditionsVictory = 0;
			dialogueOption.salvagesCreditsMultiplier = 0.5f;
			dialogueOption.salvagesOreMultiplier = 0.5f;			
			factionAffect = new CampaignFactionAffect();
			factionAffect.factionName = "wreckers league"; 
			factionAffect.relationshipChange = 2.0f;			
			dialogueOption.factionAffects.Add(factionAffect);					
			battleOutcome = new CampaignBattleOutcome();
			battleOutcome.triggerSet = dialogueOption.triggerSet;			
			battleOutcome.reconDescription = "Empty sector";
			battleOutcome.outcomeConditionTriggers.Add("victoryConditions");
			// "wreckersLeagueDefeated" matches the trigger that checks enemy3 for no units.
			battleOutcome.outcomeConditionTriggers.Add("wreckersLeagueDefeated");
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "You have destroyed the enemy factions but the Wreckers League's fleet was defeated in the process.";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome);
		
			battleOutcome2 = new CampaignBattleOutcome();
			battleOutcome2.triggerSet = dialogueOption.triggerSet;			
			battleOutcome2.reconDescription = "Empty sector";
			battleOutcome2.outcomeConditionTriggers.Add("victoryConditions");
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
			battleOutcome2.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Ha! There's some high quality scrap floating out here now. Here, take your share, use it to repair those ships of yours first chance you get, before they fall apart too.";
			resultDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Accept Reward: 800 Ore"; 
			resultDialogueOption.resultType = "continue";
			// The Wreckers League reward is 800 ore only. It is the only reward in this document
			// given through oreToGive.
			resultDialogueOption.oreToGive = 800.0f; 
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome2.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue"; 
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome2.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome2);

			battleOutcome3 = new CampaignBattleOutcome();
			battleOutcome3.triggerSet = dialogueOption.triggerSet;
			battleOutcome3.reconDescription = "Empty sector";
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
			battleOutcome3.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "You failed to destroy the corporate fleet.";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue";
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome3.resultDialogueData.Add(resultDialogueData);
			resultDialogueData = new CampaignDialogueData();
			resultDialogueData.eventDescription = "Empty sector";
			resultDialogueOption = new CampaignDialogueOption();
			resultDialogueOption.optionText = "1. Continue";
			resultDialogueOption.resultType = "continue";
			resultDialogueData.dialogueOptions.Add(resultDialogueOption);
			battleOutcome3.resultDialogueData.Add(resultDialogueData);
			dialogueData.battleOutcomes.Add(battleOutcome3);
						
			dialogueData.dialogueOptions.Add(dialogueOption);						
			dialogueOption = new CampaignDialogueOption();
			dialogueOption.optionText = "2. We'll think about it"; 
			dialogueOption.resultType = "changeScreen";
			dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
			dialogueData.dialogueOptions.Add(dialogueOption);						
			dialogueScreens.Add(dialogueData);
			
			////////
			//triggers
			////////
			
			Trigger triggerChangePirateTeam1 = new Trigger();
			// The three changeTeam triggers share one idString and differ only in trigger set and
			// in the player they move. Each set therefore has exactly one of them.
			triggerChangePirateTeam1.idString = "changeTeam";	
			triggerChangePirateTeam1.triggerSets.Add(1);			
			TriggerResultChangeTeam triggerChangePirateTeamResult1 = new TriggerResultChangeTeam();
			// Init is called with the game before the player and team fields are assigned. All
			// three changeTeam results follow that order.
			triggerChangePirateTeamResult1.Init(inGame);
			triggerChangePirateTeamResult1.playerToChange = "enemy1";			
			// All three triggers move their faction to team 1. None of the enemy fleets starts on
			// team 1, since they begin on teams 2, 3 and 4.
			triggerChangePirateTeamResult1.teamToChangeTo = 1;
			triggerChangePirateTeam1.results.Add(triggerChangePirateTeamResult1);						
			triggers.Add(triggerChangePirateTeam1);			
			
			Trigger triggerChangePirateTeam2 = new Trigger();
			triggerChangePirateTeam2.idString = "changeTeam";	
			triggerChangePirateTeam2.triggerSets.Add(2);			
			TriggerResultChangeTeam triggerChangePirateTeamResult2 = new TriggerResultChangeTeam();
			triggerChangePirateTeamResult2.Init(inGame);
			triggerChangePirateTeamResult2.playerToChange = "enemy2";			
			triggerChangePirateTeamResult2.teamToChangeTo = 1;
			triggerChangePirateTeam2.results.Add(triggerChangePirateTeamResult2);						
			triggers.Add(triggerChangePirateTeam2);						
			
			Trigger triggerChangePirateTeam3 = new Trigger();
			triggerChangePirateTeam3.idString = "changeTeam";	
			triggerChangePirateTeam3.triggerSets.Add(3);			
			TriggerResultChangeTeam triggerChangePirateTeamResult3 = new TriggerResultChangeTeam();
			triggerChangePirateTeamResult3.Init(inGame);
			triggerChangePirateTeamResult3.playerToChange = "enemy3";			
			triggerChangePirateTeamResult3.teamToChangeTo = 1;
			triggerChangePirateTeam3.results.Add(triggerChangePirateTeamResult3);						
			triggers.Add(triggerChangePirateTeam3);						
					
			Trigger triggerFireHawksDefeated = new Trigger();
			// Each "Defeated" trigger tests the ally of its own set, by owner string, for having
			// no units. Its idString is the extra condition id in the first outcome for that
			// faction.
			triggerFireHawksDefeated.idString = "fireHawksDefeated";	
			triggerFireHawksDefeated.triggerSets.Add(1);			
			TriggerConditionPlayerHasNoUnits triggerFireHawksDefeatedOption1 = new TriggerConditionPlayerHasNoUnits();
			triggerFireHawksDefeatedOption1.playerName = "enemy1";			
			triggerFireHawksDefeated.conditions.Add(triggerFireHawksDefeatedOption1);						
			triggers.Add(triggerFireHawksDefeated);

			Trigger triggerCorsairsDefeated = new Trigger();
			triggerCorsairsDefeated.idString = "corsairsDefeated";
			triggerCorsairsDefeated.triggerSets.Add(2);
			TriggerConditionPlayerHasNoUnits triggerCorsairsDefeatedOption1 = new TriggerConditionPlayerHasNoUnits();
			triggerCorsairsDefeatedOption1.playerName = "enemy2";
			triggerCorsairsDefeated.conditions.Add(triggerCorsairsDefeatedOption1);
			triggers.Add(triggerCorsairsDefeated);

			Trigger triggerWreckersDefeated = new Trigger();
			triggerWreckersDefeated.idString = "wreckersLeagueDefeated";
			triggerWreckersDefeated.triggerSets.Add(3);
			TriggerConditionPlayerHasNoUnits triggerWreckersDefeatedOption1 = new TriggerConditionPlayerHasNoUnits();
			triggerWreckersDefeatedOption1.playerName = "enemy3";
			triggerWreckersDefeated.conditions.Add(triggerWreckersDefeatedOption1);
			triggers.Add(triggerWreckersDefeated);

			Trigger triggerVictoryPre = new Trigger();
			// There are three triggers with this same idString, one per set. Each requires both
			// fleets in that set's enemiesList to have no units. For example, set 2 checks enemy1
			// and enemy3.
			triggerVictoryPre.idString = "victoryPreConditions";
			triggerVictoryPre.triggerSets.Add(1);
			TriggerConditionPlayerHasNoUnits triggerVictoryPreOption1 = new TriggerConditionPlayerHasNoUnits();
			triggerVictoryPreOption1.playerName = "enemy2";
			triggerVictoryPre.conditions.Add(triggerVictoryPreOption1);
			TriggerConditionPlayerHasNoUnits triggerVictoryPreOption2 = new TriggerConditionPlayerHasNoUnits();
			triggerVictoryPreOption2.playerName = "enemy3";
			triggerVictoryPre.conditions.Add(triggerVictoryPreOption2);
			triggers.Add(triggerVictoryPre);

			Trigger triggerVictoryPre2 = new Trigger();
			triggerVictoryPre2.idString = "victoryPreConditions";
			triggerVictoryPre2.triggerSets.Add(2);
			TriggerConditionPlayerHasNoUnits triggerVictoryPre2Option1 = new TriggerConditionPlayerHasNoUnits();
			triggerVictoryPre2Option1.playerName = "enemy1";
			triggerVictoryPre2.conditions.Add(triggerVictoryPre2Option1);
			TriggerConditionPlayerHasNoUnits triggerVictoryPre2Option2 = new TriggerConditionPlayerHasNoUnits();
			triggerVictoryPre2Option2.playerName = "enemy3";
			triggerVictoryPre2.conditions.Add(triggerVictoryPre2Option2);
			triggers.Add(triggerVictoryPre2);

			Trigger triggerVictoryPre3 = new Trigger();
			triggerVictoryPre3.idString = "victoryPreConditions";
			triggerVictoryPre3.triggerSets.Add(3);
			TriggerConditionPlayerHasNoUnits triggerVictoryPre3Option1 = new TriggerConditionPlayerHasNoUnits();
			triggerVictoryPre3Option1.playerName = "enemy1";
			triggerVictoryPre3.conditions.Add(triggerVictoryPre3Option1);
			TriggerConditionPlayerHasNoUnits triggerVictoryPre3Option2 = new TriggerConditionPlayerHasNoUnits();
			triggerVictoryPre3Option2.playerName = "enemy2";
			triggerVictoryPre3.conditions.Add(triggerVictoryPre3Option2);
			triggers.Add(triggerVictoryPre3);
			
			Trigger triggerVictory = new Trigger();
			triggerVictory.idString = "victoryConditions";
			// A single victory trigger lists all three sets. It waits on "victoryPreConditions" by
			// idString and on the one-second timer, so it relies on the set-specific pre-condition
			// to tell the choices apart.
			triggerVictory.triggerSets.Add(1);
			triggerVictory.triggerSets.Add(2);
			triggerVictory.triggerSets.Add(3);
			TriggerConditionTriggersCompleted triggerVictoryCondition = new TriggerConditionTriggersCompleted();
			triggerVictoryCondition.triggerStrings.Add("victoryPreConditions");
			triggerVictory.conditions.Add(triggerVictoryCondition);			
			TriggerConditionTimer triggerVictoryConditionTimer = new TriggerConditionTimer();			
			triggerVictoryConditionTimer.timeRemaining = 1;
			triggerVictoryConditionTimer.tiedToSystem = false;
			triggerVictoryConditionTimer.waitForOtherConditions = true;
			triggerVictory.conditions.Add(triggerVictoryConditionTimer);
			// The results are added through AddVictoryTriggerResults before the trigger is listed,
			// the same way as in NodeEnemyBaseMultiGrid1.
			AddVictoryTriggerResults(inGame, triggerVictory);											
			triggers.Add(triggerVictory);			
		}		
	}	
}
