/*
 * Builds enemy-fleet encounters for a campaign node and picks between two trap encounters. Each
 * fleet builder sets the level strings, system size and level type, then adds one hostile fleet
 * owned by "enemy1". The fleet's unit mix is chosen by the node's index. The builder then appends
 * a fixed chain of dialogue screens, whose options move to other screens by weighted next-screen
 * lists, start a battle keyed by triggerSet, or hand units to the player. The next-screen numbers
 * line up with the order in which each builder appends its screens, so reordering the appends
 * changes where options lead. NodeTrap1 only checks quest escorts and hands the work to one of two
 * other builders.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
	public partial class CampaignNodeData
	{
		//Begin Node Functions
		
		public void NodeEnemyFleet1(Game1 inGame, int inSeed)
		{
			// Sets up a node where the player meets a pirate fleet and can hail it, fight it or
			// move on. Hailing leads at random to a refusal and battle, a warp-out, or a surrender
			// offer that gives ships.
			this.levelTypeString = "campaignSkirmish"; //set the default dialogue screen
			levelTypeString2 = "enemyFleet";
			
			// Both system dimensions get the same value, so the battle area is square.
			this.levelSystemWidth = 1600000;
			this.levelSystemLength = 1600000;
			
			// Level type 1 separates this encounter from NodeEnemyFleet2, which sets 2 but
			// otherwise fills the same fleet fields.
			this.levelType = 1;
			
			// The owner string "enemy1" is the key that every battle option below adds to
			// enemiesList. Renaming it here without changing those entries would leave the battles
			// naming no fleet.
			CampaignFleetData newFleet = new CampaignFleetData();
			newFleet.owner = "enemy1";
			newFleet.faction = "union";
			newFleet.team = 2;
			newFleet.color = Color.Red;
			
			// The object created here is replaced in every branch before anything is added, so
			// only the branch chosen by index decides the fleet contents.
			CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
			// index picks one of three tiers: below 10 is weak, 10 to 15 is medium, 16 and above
			// is strong. For example, index 12 fails the first test and passes the second, giving
			// the five-entry medium mix.
			if(index < 10) //weak pirate enemies
			{
				newFleetMakeup = new CampaignFleetMakeup();
				// Each makeup entry pairs a unit type with a fractional share. In the weak tier,
				// fighters and heavy fighters get 0.5 each.
				newFleetMakeup.type = "UFighterGroup";
				newFleetMakeup.percent = 0.5f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UHeavyFighterGroup";
				newFleetMakeup.percent = 0.5f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
			}
			else if(index < 16) //medium pirate enemies
			{
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UFighterGroup";
				newFleetMakeup.percent = 0.4f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UHeavyFighterGroup";
				newFleetMakeup.percent = 0.3f;
				newFleet.fleetMakeup.Add(newFleetMakeup);

				newFleetMakeup = new CampaignFleetMakeup();
				// The medium tier adds three frigate group types with small shares (0.1, 0.1 and
				// 0.05) on top of the fighter entries.
				newFleetMakeup.type = "frigate1GroupU";
				newFleetMakeup.percent = 0.1f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate3GroupU";
				newFleetMakeup.percent = 0.1f;
				newFleet.fleetMakeup.Add(newFleetMakeup);

				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate4GroupU";
				newFleetMakeup.percent = 0.05f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
			}
			else //strong pirate enemies
			{
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UFighterGroup";
				newFleetMakeup.percent = 0.2f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UHeavyFighterGroup";
				newFleetMakeup.percent = 0.2f;
				newFleet.fleetMakeup.Add(newFleetMakeup);

				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate1GroupU";
				newFleetMakeup.percent = 0.05f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate3GroupU";
				newFleetMakeup.percent = 0.05f;
				newFleet.fleetMakeup.Add(newFleetMakeup);

				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate4GroupU";
				newFleetMakeup.percent = 0.1f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				// Only the strong tier includes the assault cruiser, and it lowers the fighter
				// shares to 0.2 each.
				newFleetMakeup.type = "uAssaultCruiser";
				newFleetMakeup.percent = 0.05f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
			}				
			
			// The fleet is registered on the node before the dialogue is built, so the battle
			// options that name "enemy1" refer to a fleet the node already holds.
			this.enemyPlayers.Add(newFleet);

			CampaignDialogueData newScreen_1 = new CampaignDialogueData();
			newScreen_1.eventDescription = "You have encountered an enemy fleet.";
		
			CampaignDialogueOption newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Attempt to contact the fleet";
			newOption1d1.resultType = "changeScreen";
			// These three targets are the refusal, warp-out and offer screens appended below, with
			// weights 0.2, 0.3 and 0.5 that sum to 1. In this example half of all hails end in an
			// offer.
			newOption1d1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1,0.2f));
			newOption1d1.possibleNextScreens.Add(new CampaignPossibleNextScreen(2,0.3f));
			newOption1d1.possibleNextScreens.Add(new CampaignPossibleNextScreen(3,0.5f));

			newScreen_1.dialogueOptions.Add (newOption1d1);
			
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "2. Attack the enemy fleet";
			// A battle option carries triggerSet 1, and the outcome built next copies that value.
			// The outcome is matched to the option through this number, not by where it sits in
			// the list.
			newOption1d1.resultType = "battle";
			newOption1d1.triggerSet = 1;
			
			newOption1d1.enemiesList.Add("enemy1");
			
			// A battle outcome holds recon text and an ordered list of result screens. The first
			// result screen is generated by InitDialogue from the "battleResults1" template, and
			// the second is a plain "Empty sector" screen with one Continue option.
			CampaignBattleOutcome newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			CampaignDialogueData newBattleResultsScreen = new CampaignDialogueData();
			// The node's own seed is passed in, so the generated results screen comes from the
			// same seed as the node that contains it.
			newBattleResultsScreen.InitDialogue (inGame, inSeed, "battleResults1", 0);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			CampaignDialogueOption newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_1.battleOutcomes.Add(newBattle);
		
			// The option is added after its outcome is attached to the screen. The order of
			// dialogueOptions matches the numbering written into each optionText.
			newScreen_1.dialogueOptions.Add (newOption1d1);
			
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "3. Continue";
			newOption1d1.resultType = "continue";
			
			// No triggerSet is assigned to this continue option, so this outcome copies whatever
			// value a new option starts with, not the battle option's 1.
			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_1.battleOutcomes.Add(newBattle);
		
			// This is the first screen this method appends, which makes it target 0 in the
			// next-screen numbering.
			this.dialogueScreens.Add(newScreen_1);
			
			//add screen 2
			
			newScreen_1 = new CampaignDialogueData();
			// The second appended screen (target 1) is reached when the hail is refused. Its
			// battle option fights "enemy1" with the same two-screen results chain.
			newScreen_1.eventDescription = "The enemy fleet ignores your attempts to communicate and moves into attack formation.";
		
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Battle";
			newOption1d1.resultType = "battle";
			newOption1d1.triggerSet = 1;
			
			newOption1d1.enemiesList.Add("enemy1");

			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.InitDialogue (inGame, inSeed, "battleResults1", 0);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_1.battleOutcomes.Add(newBattle);
		
			newScreen_1.dialogueOptions.Add (newOption1d1);
			
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "2. Continue";
			newOption1d1.resultType = "continue";
		
			// The variable newScreen_1 is reused for every screen, which works because each screen
			// is added to dialogueScreens before the variable is reassigned.
			this.dialogueScreens.Add(newScreen_1);
			
			CampaignDialogueData newScreen_2 = new CampaignDialogueData();
			// Target 2 is the warp-out outcome. Its single option only continues, and it gets the
			// same empty-sector outcome shape as the other non-battle screens.
			newScreen_2.eventDescription = "The pirate fleet warps out of the system before you can contact them";
			
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "2. Continue";
			newOption1d1.resultType = "continue";
			
			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.InitDialogue (inGame, inSeed, "battleResults1", 0);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_2.battleOutcomes.Add(newBattle);
		
			newScreen_2.dialogueOptions.Add (newOption1d1);
			this.dialogueScreens.Add(newScreen_2);
			
			//add screen 3
			
			CampaignDialogueData newScreen_3 = new CampaignDialogueData();
			// Target 3 is the surrender offer. Accepting leads to one of two reward screens, and
			// declining starts the same battle against "enemy1".
			newScreen_3.eventDescription = "The leader of the small fleet answers your hails.\n\n\"We don't want trouble, we'll give you some of the ships from our latest raid if you let us go.\"";
		
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Accept their offer";
			newOption1d1.resultType = "changeScreen";
			// The offer is accepted with equal 0.5 weights between screen 4 (two fighter groups)
			// and screen 5 (one frigate group), so each reward comes up half the time.
			newOption1d1.possibleNextScreens.Add(new CampaignPossibleNextScreen(4,0.5f));
			newOption1d1.possibleNextScreens.Add(new CampaignPossibleNextScreen(5,0.5f));
			
			newScreen_3.dialogueOptions.Add (newOption1d1);
			
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Decline the offer and attack the pirates";
			newOption1d1.resultType = "battle";
			newOption1d1.triggerSet = 1;
			
			newOption1d1.enemiesList.Add("enemy1");
			
			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.InitDialogue (inGame, inSeed, "battleResults1", 0);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_3.battleOutcomes.Add(newBattle);
		
			newScreen_3.dialogueOptions.Add (newOption1d1);
			this.dialogueScreens.Add(newScreen_3);
			
			//add screen 4
			
			CampaignDialogueData newScreen_4 = new CampaignDialogueData();
			// Target 4 hands over two fighter groups through the Continue option's unitsToGive
			// list.
			newScreen_4.eventDescription = "You accept the pirates' offer and gain additional ships";
		
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Continue";
			newOption1d1.resultType = "continue";
			
			// The unit type data is looked up once and reused for both fighter groups, since both
			// have the same type.
			UnitTypeInfo unitType = inGame.LookupUnitTypeInfo("UFighterGroup");
			CampaignFleetUnit newFleetUnit = new CampaignFleetUnit();
			newFleetUnit.type = "UFighterGroup";
			// Each gift unit starts at half its type's maximum health. For example, a type with
			// maxHealth 400 gives a unit with 200.
			newFleetUnit.currentHealth = unitType.maxHealth*0.5f;
			newFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
			// Only the parent unit draws a new campaign unit id; the selection sub-units built in
			// the loop get none.
			newFleetUnit.id = inGame.NextNewCampaignUnitID();
			// One sub-unit is made for each of the type's selection objects, and each gets an
			// equal share of the parent's health. If numSelectionObjects is 0 the loop body never
			// runs, so no division takes place and the unit has an empty sub-unit list.
			for(int i2 = 0; i2 < unitType.numSelectionObjects; i2++)
			{
				CampaignFleetUnit newFleetUnit2 = new CampaignFleetUnit();
				newFleetUnit2.type = unitType.selectionObjectType;
				// For example, a parent at 200 health with 4 selection objects gives each sub-unit
				// 50.
				newFleetUnit2.currentHealth = newFleetUnit.currentHealth/unitType.numSelectionObjects;
				newFleetUnit.selectionObjects.Add(newFleetUnit2);
			}
			
			// The units are attached to the option, not the screen, so they are granted through
			// this option's Continue choice.
			newOption1d1.unitsToGive.Add(newFleetUnit);
			
			// The second fighter group is built the same way but draws its own id, so the two
			// gifts stay distinct units.
			newFleetUnit = new CampaignFleetUnit();
			newFleetUnit.type = "UFighterGroup";
			newFleetUnit.currentHealth = unitType.maxHealth*0.5f;
			newFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
			newFleetUnit.id = inGame.NextNewCampaignUnitID();
			for(int i2 = 0; i2 < unitType.numSelectionObjects; i2++)
			{
				CampaignFleetUnit newFleetUnit2 = new CampaignFleetUnit();
				newFleetUnit2.type = unitType.selectionObjectType;
				newFleetUnit2.currentHealth = newFleetUnit.currentHealth/unitType.numSelectionObjects;
				newFleetUnit.selectionObjects.Add(newFleetUnit2);
			}
			
			newOption1d1.unitsToGive.Add(newFleetUnit);
			
			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_4.battleOutcomes.Add(newBattle);
		
			newScreen_4.dialogueOptions.Add (newOption1d1);
			this.dialogueScreens.Add(newScreen_4);
			
			//add screen 5
			
			CampaignDialogueData newScreen_5 = new CampaignDialogueData();
			// Target 5 shows the same text as target 4 but gives a single frigate group instead of
			// two fighter groups.
			newScreen_5.eventDescription = "You accept the pirates' offer and gain additional ships";
		
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Continue";
			newOption1d1.resultType = "continue";
			
			// unitType is looked up again for the frigate type. Without this the fighter group's
			// health and selection data would be used.
			unitType = inGame.LookupUnitTypeInfo("frigate1GroupU");
			newFleetUnit = new CampaignFleetUnit();
			newFleetUnit.type = "frigate1GroupU";
			newFleetUnit.currentHealth = unitType.maxHealth*0.5f;
			newFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
			newFleetUnit.id = inGame.NextNewCampaignUnitID();
			for(int i2 = 0; i2 < unitType.numSelectionObjects; i2++)
			{
				CampaignFleetUnit newFleetUnit2 = new CampaignFleetUnit();
				newFleetUnit2.type = unitType.selectionObjectType;
				newFleetUnit2.currentHealth = newFleetUnit.currentHealth/unitType.numSelectionObjects;
				newFleetUnit.selectionObjects.Add(newFleetUnit2);
			}
			
			newOption1d1.unitsToGive.Add(newFleetUnit);
			
			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_5.battleOutcomes.Add(newBattle);
		
			newScreen_5.dialogueOptions.Add (newOption1d1);
			this.dialogueScreens.Add(newScreen_5);
			
			// A final standalone screen from the "battleResults1" template is appended last, as
			// target 6. Reusing the variable does not touch the first screen, which was already
			// stored.
			newScreen_1 = new CampaignDialogueData();
			newScreen_1.InitDialogue (inGame, inSeed, "battleResults1", 0);
			this.dialogueScreens.Add(newScreen_1);
		}
		
		/// <summary>
		/// Builds a pirate toll encounter. The player can pay 250 credits for safe passage or
		/// refuse and fight, and each choice shifts standing with the "fire hawks" faction. The
		/// fleet and its index-based tiers are built the same way as in NodeEnemyFleet1, with level
		/// type 2.
		/// </summary>
		public void NodeEnemyFleet2(Game1 inGame, int inSeed)
		{
			this.levelTypeString = "campaignSkirmish"; //set the default dialogue screen
			this.levelTypeString2 = "enemyFleet";
			
			this.levelSystemWidth = 1600000;
			this.levelSystemLength = 1600000;
			
			this.levelType = 2;
			
			CampaignFleetData newFleet = new CampaignFleetData();
			newFleet.owner = "enemy1";
			newFleet.faction = "union";
			newFleet.team = 2;
			newFleet.color = Color.Red;
			
			CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
			// The tier thresholds and shares match NodeEnemyFleet1, so any balance change has to
			// be made in both builders.
			if(index < 10) //weak pirate enemies
			{
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UFighterGroup";
				newFleetMakeup.percent = 0.5f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UHeavyFighterGroup";
				newFleetMakeup.percent = 0.5f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
			}
			else if(index < 16) //medium pirate enemies
			{
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UFighterGroup";
				newFleetMakeup.percent = 0.4f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UHeavyFighterGroup";
				newFleetMakeup.percent = 0.3f;
				newFleet.fleetMakeup.Add(newFleetMakeup);

				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate1GroupU";
				newFleetMakeup.percent = 0.1f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate3GroupU";
				newFleetMakeup.percent = 0.1f;
				newFleet.fleetMakeup.Add(newFleetMakeup);

				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate4GroupU";
				newFleetMakeup.percent = 0.05f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
			}
			else //strong pirate enemies
			{
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UFighterGroup";
				newFleetMakeup.percent = 0.2f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "UHeavyFighterGroup";
				newFleetMakeup.percent = 0.2f;
				newFleet.fleetMakeup.Add(newFleetMakeup);

				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate1GroupU";
				newFleetMakeup.percent = 0.05f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate3GroupU";
				newFleetMakeup.percent = 0.05f;
				newFleet.fleetMakeup.Add(newFleetMakeup);

				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "frigate4GroupU";
				newFleetMakeup.percent = 0.1f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
				
				newFleetMakeup = new CampaignFleetMakeup();
				newFleetMakeup.type = "uAssaultCruiser";
				newFleetMakeup.percent = 0.05f;
				newFleet.fleetMakeup.Add(newFleetMakeup);
			}				
			
			// The fleet is registered as "enemy1" before the dialogue, matching the enemiesList
			// entry used by the battle screen below.
			this.enemyPlayers.Add(newFleet);

			CampaignDialogueData newScreen_1 = new CampaignDialogueData();
			// Target 0 is the toll demand. The image markup string set next is repeated unchanged
			// on the three pirate-speaking screens.
			newScreen_1.eventDescription = "Listen up Union dogs, this sector is under pirate control! Anyone who wants to pass needs to pay the toll.\n\nSo, what's it going to be? Are you going to do the smart thing or should my fighters use your ships for target practice?";
			newScreen_1.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";
		
			CampaignDialogueOption newOption1d1 = new CampaignDialogueOption();
			// Paying the toll goes to screen 2 and is tied to both a faction change and a credit
			// condition.
			newOption1d1.optionText = "1. Pay the toll (250 credits)";
			newOption1d1.resultType = "changeScreen";
			
			// Paying raises the relationship with "fire hawks" by 2, while attacking lowers it by
			// 1. The change is attached to the option itself, not to any later screen.
			CampaignFactionAffect newAffect = new CampaignFactionAffect();
			newAffect.factionName = "fire hawks";
			newAffect.relationshipChange = 2f;
			newOption1d1.factionAffects.Add(newAffect);
			
			// A spendCredits condition for 250 credits is attached, matching the price shown in
			// the option text. If the price changes, both values must be updated together.
			CampaignDialogueCondition newCondition = new CampaignDialogueCondition();
			newCondition.type = "spendCredits";
			newCondition.creditsToSpend = 250.0f;
			newOption1d1.conditions.Add(newCondition);
			// With a single target at weight 1, paying always leads to screen 2.
			newOption1d1.possibleNextScreens.Add(new CampaignPossibleNextScreen(2,1f));
			newScreen_1.dialogueOptions.Add (newOption1d1);
			
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "2. Attack the enemy fleet";
			// Attacking does not start the battle directly. It moves to screen 1, whose Battle
			// option holds the enemiesList and triggerSet, so the faction penalty applies on this
			// choice even before the fight.
			newOption1d1.resultType = "changeScreen";
			newOption1d1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1,1f));
			
			newAffect = new CampaignFactionAffect();
			newAffect.factionName = "fire hawks";
			newAffect.relationshipChange = -1f;
			newOption1d1.factionAffects.Add(newAffect);
			
			newScreen_1.dialogueOptions.Add (newOption1d1);
			
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "3. Continue";
			newOption1d1.resultType = "continue";
			
			CampaignBattleOutcome newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			CampaignDialogueData newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			CampaignDialogueOption newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_1.battleOutcomes.Add(newBattle);
		
			this.dialogueScreens.Add(newScreen_1);
			
			//add screen 2
			
			newScreen_1 = new CampaignDialogueData();
			// Target 1 is the pirate accepting the fight. Its only listed option starts the battle
			// with triggerSet 1 and the usual generated-plus-empty results chain.
			newScreen_1.eventDescription = "So you want a fight, eh? That's fine with me, bring it on!";
			newScreen_1.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";
		
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Battle";
			newOption1d1.resultType = "battle";
			newOption1d1.triggerSet = 1;
			
			newOption1d1.enemiesList.Add("enemy1");

			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.InitDialogue (inGame, inSeed, "battleResults1", 0);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_1.battleOutcomes.Add(newBattle);
		
			newScreen_1.dialogueOptions.Add (newOption1d1);
			
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "2. Continue";
			newOption1d1.resultType = "continue";
		
			this.dialogueScreens.Add(newScreen_1);
			
			CampaignDialogueData newScreen_2 = new CampaignDialogueData();
			// Target 2 is the reply after paying the toll. It has a single Continue option and no
			// battle outcome.
			newScreen_2.eventDescription = "I see you went with the smart choice.\n\nGo on then, I'd rather be raiding imperial convoys anyway, more of a challenge that way.";
			newScreen_2.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";
		
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "2. Continue";
			newOption1d1.resultType = "continue";
			
			newScreen_2.dialogueOptions.Add(newOption1d1);
			this.dialogueScreens.Add(newScreen_2);
			
			//add screen 3
			
			CampaignDialogueData newScreen_3 = new CampaignDialogueData();
			// Targets 3 to 5 repeat the surrender offer and its two reward screens from
			// NodeEnemyFleet1, with the same 0.5 and 0.5 split and the same half-health gift
			// units.
			newScreen_3.eventDescription = "The leader of the small fleet answers your hails.\n\n\"We don't want trouble, we'll give you some of the ships from our latest raid if you let us go.\"";
		
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Accept their offer";
			newOption1d1.resultType = "changeScreen";
			newOption1d1.possibleNextScreens.Add(new CampaignPossibleNextScreen(4,0.5f));
			newOption1d1.possibleNextScreens.Add(new CampaignPossibleNextScreen(5,0.5f));
			
			newScreen_3.dialogueOptions.Add (newOption1d1);
			
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Decline the offer and attack the pirates";
			newOption1d1.resultType = "battle";
			newOption1d1.triggerSet = 1;
			
			newOption1d1.enemiesList.Add("enemy1");
			
			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.InitDialogue (inGame, inSeed, "battleResults1", 0);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_3.battleOutcomes.Add(newBattle);
		
			newScreen_3.dialogueOptions.Add (newOption1d1);
			this.dialogueScreens.Add(newScreen_3);
			
			//add screen 4
			
			CampaignDialogueData newScreen_4 = new CampaignDialogueData();
			newScreen_4.eventDescription = "You accept the pirates' offer and gain additional ships";
		
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Continue";
			newOption1d1.resultType = "continue";
			
			// The half-health rule and the equal health split across selection objects work the
			// same way here as in the fighter gift above.
			UnitTypeInfo unitType = inGame.LookupUnitTypeInfo("UFighterGroup");
			CampaignFleetUnit newFleetUnit = new CampaignFleetUnit();
			newFleetUnit.type = "UFighterGroup";
			newFleetUnit.currentHealth = unitType.maxHealth*0.5f;
			newFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
			newFleetUnit.id = inGame.NextNewCampaignUnitID();
			for(int i = 0; i < unitType.numSelectionObjects; i++)
			{
				CampaignFleetUnit newFleetUnit2 = new CampaignFleetUnit();
				newFleetUnit2.type = unitType.selectionObjectType;
				newFleetUnit2.currentHealth = newFleetUnit.currentHealth/unitType.numSelectionObjects;
				newFleetUnit.selectionObjects.Add(newFleetUnit2);
			}
			
			newOption1d1.unitsToGive.Add(newFleetUnit);
			
			newFleetUnit = new CampaignFleetUnit();
			newFleetUnit.type = "UFighterGroup";
			newFleetUnit.currentHealth = unitType.maxHealth*0.5f;
			newFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
			newFleetUnit.id = inGame.NextNewCampaignUnitID();
			for(int i = 0; i < unitType.numSelectionObjects; i++)
			{
				CampaignFleetUnit newFleetUnit2 = new CampaignFleetUnit();
				newFleetUnit2.type = unitType.selectionObjectType;
				newFleetUnit2.currentHealth = newFleetUnit.currentHealth/unitType.numSelectionObjects;
				newFleetUnit.selectionObjects.Add(newFleetUnit2);
			}
			
			newOption1d1.unitsToGive.Add(newFleetUnit);
			
			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_4.battleOutcomes.Add(newBattle);
		
			newScreen_4.dialogueOptions.Add (newOption1d1);
			this.dialogueScreens.Add(newScreen_4);
			
			//add screen 5
			
			CampaignDialogueData newScreen_5 = new CampaignDialogueData();
			newScreen_5.eventDescription = "You accept the pirates' offer and gain additional ships";
		
			newOption1d1 = new CampaignDialogueOption();
			newOption1d1.optionText = "1. Continue";
			newOption1d1.resultType = "continue";
			
			// The lookup is switched to the frigate type so that its maxHealth and selection data
			// drive this gift.
			unitType = inGame.LookupUnitTypeInfo("frigate1GroupU");
			newFleetUnit = new CampaignFleetUnit();
			newFleetUnit.type = "frigate1GroupU";
			newFleetUnit.currentHealth = unitType.maxHealth*0.5f;
			newFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
			newFleetUnit.id = inGame.NextNewCampaignUnitID();
			for(int i = 0; i < unitType.numSelectionObjects; i++)
			{
				CampaignFleetUnit newFleetUnit2 = new CampaignFleetUnit();
				newFleetUnit2.type = unitType.selectionObjectType;
				newFleetUnit2.currentHealth = newFleetUnit.currentHealth/unitType.numSelectionObjects;
				newFleetUnit.selectionObjects.Add(newFleetUnit2);
			}
			
			newOption1d1.unitsToGive.Add(newFleetUnit);
			
			newBattle = new CampaignBattleOutcome();
			newBattle.triggerSet = newOption1d1.triggerSet;
			newBattle.reconDescription = "Empty sector";
			newBattleResultsScreen = new CampaignDialogueData();
			newBattleResultsScreen.eventDescription = "Empty sector";
		
			newOption = new CampaignDialogueOption();
			newOption.optionText = "1. Continue";
			newOption.resultType = "continue";
			newBattleResultsScreen.dialogueOptions.Add (newOption);
			newBattle.resultDialogueData.Add(newBattleResultsScreen);
			
			newScreen_5.battleOutcomes.Add(newBattle);
		
			newScreen_5.dialogueOptions.Add (newOption1d1);
			this.dialogueScreens.Add(newScreen_5);
			
			// As in NodeEnemyFleet1, a generated "battleResults1" screen is appended last as
			// target 6.
			newScreen_1 = new CampaignDialogueData();
			newScreen_1.InitDialogue (inGame, inSeed, "battleResults1", 0);
			this.dialogueScreens.Add(newScreen_1);
		}
		
		/// <summary>
		/// Chooses which trap encounter to build. If any quest has an escorting fleet owned by
		/// "fire hawks" it calls NodeTrap2; otherwise it calls NodeTrap1_1. The same game and seed
		/// are passed through either way.
		/// </summary>
		public void NodeTrap1(Game1 inGame, int inSeed)
		{
			// This int works as a yes/no flag: 0 means no "fire hawks" escort was found and 1
			// means at least one was.
			int metFire_Hawks = 0;
			// Every escort of every quest is checked, and the loops keep going after a match, so
			// the flag only records whether any escort matched. With no quests, or quests without
			// escorts, the flag stays 0.
			for(int i = 0; i < inGame.campaignData.quests.Count; i++)
			{
				for(int i2 = 0; i2 < inGame.campaignData.quests[i].escortingPlayers.Count; i2++)
				{
					// The owner is compared by exact string equality, so a different spelling or
					// letter case does not count as meeting the faction.
					if(inGame.campaignData.quests[i].escortingPlayers[i2].owner == "fire hawks")
					{
						metFire_Hawks = 1;
					}
				}
			}

			// A flag of 0 builds the first trap variant, and any match sends the node to NodeTrap2
			// instead.
			if (metFire_Hawks == 0)
			{
				NodeTrap1_1 (inGame, inSeed);
			}
			else
			{
				NodeTrap2(inGame, inSeed);
			}
		}
	}
}
