using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Runtime.CompilerServices;
using System.CodeDom;
using System.Net.Sockets;

namespace EmpyreanFrontier
{
	public partial class CampaignNodeData
	{

		/// <summary>
		/// Builds the opening campaign node: map settings, one enemy fleet, the intro dialogue
		/// screens with their quests and rewards, and the scripted tutorial battle in trigger set
		/// 1. It only adds to enemyPlayers, dialogueScreens and triggers, and clears nothing but
		/// enemyPlayers, so calling it twice on the same object duplicates the screens and
		/// triggers.
		/// </summary>
		public void NodeCampaignStart1(Game1 inGame, int inSeed)
		{
			portalRetreatTime = 10000f;
			levelTypeString = "campaignSkirmishBase";
			levelTypeString2 = "campaignStart";
			levelSystemWidth = 3000000;
			levelSystemLength = 3000000;
			levelType = 1;

			// Clearing first keeps the node to exactly the one enemy fleet added below.
			enemyPlayers.Clear();
			// player 2
			CampaignFleetMakeup campaignFleetMakeup = new CampaignFleetMakeup();
			CampaignFleetData item = new CampaignFleetData();
			item.owner = "enemy1";
			item.faction = "empire";
			item.color = Color.Red;
			item.team = 2;
			item.hasFleetPortal = false;
			item.useNormalBehaviors = false;
			item.minimumConfrontation = 20;
			// With production off and normal behaviours off, this fleet builds nothing and acts on
			// its own AI; in the tutorial the only enemy ships are the three frigate groups that
			// the "sentinelAttack" trigger spawns and orders.
			item.productionEnabled = false;
			enemyPlayers.Add(item);
            ///////////////
            /// dialogue ////
            ///////////////

            CampaignDialogueData item2 = new CampaignDialogueData();
            // This is screen 0 of dialogueScreens. The CampaignPossibleNextScreen indices used in
            // this method are positions in that list, so screens must keep the order in which they
            // are added. The order is intro, trade-station note, enemy note, boss note, battle
            // screen, empty-sector screen.
            item2.eventDescription = "Welcome to the Rogue Fleet Campaign. Your goal is to navigate your fleet from the outer frontier to eventually conquer the imperial capital.\n\nIn each sector you may encounter enemy forces, allied reinforcements, or other events.\n\nThis is the introductory version of the campaign so we'll start with a condensed tutorial to get you up to speed.";
            item2.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            CampaignDialogueOption que_00 = new CampaignDialogueOption();
            que_00.optionText = "1. Continue";
            que_00.resultType = "changeScreen";
            // "Continue" jumps straight to screen 4, the battle screen, so screens 1 to 3 are
            // shown only if another path leads to them.
            que_00.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1f));

            CampaignQuest item99 = new CampaignQuest();
            // Quest titles include the node index, so the same quest built on another node gets a
            // different title. The "Skip" option below reuses these titles, so picking either
            // option gives quests with the same names.
            item99.title = "quest1_" + index.ToString();
            item99.description = "Defeat the pirate boss located in the final node of the frontier zone.";
            // Objectives refer back to their quest by title through parentQuest, so the title must
            // be set before any objective is made.
            CampaignQuestObjective item100 = new CampaignQuestObjective();
            item100.parentQuest = item99.title;
            item100.type = "beatNode";
            item100.allowMultipleTries = true;
            item100.goToNodes.Add(8);
            item99.objectives.Add(item100);
            // This second objective is configured but never added to item99.objectives, so the
            // two-turn limit has no effect on this quest.
            item100 = new CampaignQuestObjective();
            item100.parentQuest = item99.title;
            item100.type = "underTurnCount";
            item100.turnCount = 2;
            // Screens in dialogueScreensWon and dialogueScreensLost belong to the quest, not to
            // dialogueScreens, so they do not shift the screen indices.
            CampaignDialogueData item101 = new CampaignDialogueData();
            item101.eventDescription = "Quest Complete";
            CampaignDialogueOption item102 = new CampaignDialogueOption();
            item102.optionText = "1. Quest Complete";
            item102.resultType = "continue";
            item102.oreToGive = 1000f;
            item101.dialogueOptions.Add(item102);
            item99.dialogueScreensWon.Add(item101);
            item101 = new CampaignDialogueData();
            item101.eventDescription = "You have failed to destroy the pirate boss.";
            item102 = new CampaignDialogueOption();
            item102.optionText = "1. Continue";
            item102.resultType = "continue";
            item101.dialogueOptions.Add(item102);
            item99.dialogueScreensLost.Add(item101);
            que_00.questsToGive.Add(item99);

            item99 = new CampaignQuest();
            item99.title = "quest2_" + index.ToString();
            item99.description = "Travel to the allied base in sector 7 to gain additional reinforcements.";
            item100 = new CampaignQuestObjective();
            item100.parentQuest = item99.title;
            item100.type = "moveToNode";
            item100.goToNodes.Add(7);
            item99.objectives.Add(item100);
            item101 = new CampaignDialogueData();
            item101.eventDescription = "Quest Complete";
            item102 = new CampaignDialogueOption();
            item102.optionText = "1. Accept Reinforcements";
            item102.resultType = "continue";
            item102.reloadLevel = true;
            item102.levelToReload = "alliedStation1";
            // item103 is reassigned before each loop but is not read by these two cruiser loops;
            // each unit looks up its own type info again. It matters only for the frigate groups
            // below.
            UnitTypeInfo item103 = inGame.LookupUnitTypeInfo("uArtilleryCruiser");
            CampaignFleetUnit campaignFleetUnit = new CampaignFleetUnit();
            for (int i = 0; i < 3; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "uArtilleryCruiser";
                // Each reward unit takes a fresh campaign id when the node is built, not when the
                // reward is claimed. This way every unit offered by both dialogue options gets an
                // id of its own.
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                // Reward units start at full health, using the maxHealth of their unit type.
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                item102.unitsToGive.Add(campaignFleetUnit);
            }
            item103 = inGame.LookupUnitTypeInfo("uCruiser1");
            for (int i = 0; i < 3; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "uCruiser1";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                // This rotates the cruiser's front by a quarter turn (pi/2 radians, 90 degrees)
                // relative to its default facing.
                campaignFleetUnit.frontRotationOffset = (float)(Math.PI / 2.0);
                // Each cruiser gets twelve upgrades, all 100% done, in slots 0 to 11. Every slot
                // index appears once, and the upgrade types 4,7,2,3,1,3,2,3,1,3,2,3 are stored per
                // slot. A fresh CampaignUnitUpgrade is made for each slot so no two units share an
                // upgrade object.
                CampaignUnitUpgrade item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 4;
                item104.nodeIndex = 0;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 7;
                item104.nodeIndex = 1;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 2;
                item104.nodeIndex = 2;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 3;
                item104.nodeIndex = 3;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 1;
                item104.nodeIndex = 4;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 3;
                item104.nodeIndex = 5;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 2;
                item104.nodeIndex = 6;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 3;
                item104.nodeIndex = 7;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 1;
                item104.nodeIndex = 8;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 3;
                item104.nodeIndex = 9;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 2;
                item104.nodeIndex = 10;
                campaignFleetUnit.unitUpgrades.Add(item104);
                item104 = new CampaignUnitUpgrade();
                item104.percentDone = 100f;
                item104.upgradeType = 3;
                item104.nodeIndex = 11;
                campaignFleetUnit.unitUpgrades.Add(item104);
                // The unit is added only after all twelve upgrades are attached.
                item102.unitsToGive.Add(campaignFleetUnit);
            }
            item101.dialogueOptions.Add(item102);
            item99.dialogueScreensWon.Add(item101);
            que_00.questsToGive.Add(item99);

            item99 = new CampaignQuest();
            item99.title = "quest4_" + index.ToString();
            item99.description = "Travel to sector 4 to gain reinforcements.";
            item100 = new CampaignQuestObjective();
            item100.parentQuest = item99.title;
            item100.type = "moveToNode";
            item100.goToNodes.Add(4);
            item99.objectives.Add(item100);
            item101 = new CampaignDialogueData();
            item101.eventDescription = "Quest Complete";
            item102 = new CampaignDialogueOption();
            item102.optionText = "1. Accept Reinforcements";
            item102.resultType = "continue";
            item102.reloadLevel = true;
            item102.levelToReload = "alliedStation1";
            item103 = inGame.LookupUnitTypeInfo("uAssaultCruiser");
            for (int i = 0; i < 2; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "uAssaultCruiser";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                item102.unitsToGive.Add(campaignFleetUnit);
            }
            // Group units need the type info outside the loop, because numSelectionObjects and
            // selectionObjectType decide how many members each group has and what they are.
            item103 = inGame.LookupUnitTypeInfo("frigate4GroupU");
            for (int i = 0; i < 3; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "frigate4GroupU";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                campaignFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
                // The group's health is split evenly across its members with integer division
                // where the health type is an integer. For example, 1000 health over 4 members
                // gives 250 each. A type with zero selection objects gives an empty member list
                // and no division.
                for (int j = 0; j < item103.numSelectionObjects; j++)
                {
                    var cfUnit = new CampaignFleetUnit();
                    cfUnit.type = item103.selectionObjectType;
                    cfUnit.currentHealth = campaignFleetUnit.currentHealth / item103.numSelectionObjects;
                    campaignFleetUnit.selectionObjects.Add(cfUnit);
                }
                item102.unitsToGive.Add(campaignFleetUnit);
            }
            item103 = inGame.LookupUnitTypeInfo("frigate1GroupU");
            for (int i = 0; i < 2; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "frigate1GroupU";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                campaignFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
                for (int j = 0; j < item103.numSelectionObjects; j++)
                {
                    var cfUnit = new CampaignFleetUnit();
                    cfUnit.type = item103.selectionObjectType;
                    cfUnit.currentHealth = campaignFleetUnit.currentHealth / item103.numSelectionObjects;
                    campaignFleetUnit.selectionObjects.Add(cfUnit);
                }
                item102.unitsToGive.Add(campaignFleetUnit);
            }
            item101.dialogueOptions.Add(item102);
            item99.dialogueScreensWon.Add(item101);
            que_00.questsToGive.Add(item99);
            // Only now is the "Continue" option with its three quests attached to screen 0.
            item2.dialogueOptions.Add(que_00);

            // The "Skip" option offers two quests instead of three, with a smaller reward of two
            // artillery cruisers. It ends the dialogue with "continue" rather than moving to the
            // tutorial screens.
            que_00 = new CampaignDialogueOption();
            que_00.optionText = "1. Skip";
            que_00.resultType = "continue";
            item99 = new CampaignQuest();
            item99.title = "quest1_" + index.ToString();
            item99.description = "Defeat the pirate stronghold located in the final node of the frontier zone.";
            item100 = new CampaignQuestObjective();
            item100.parentQuest = item99.title;
            item100.type = "beatNode";
            item100.allowMultipleTries = true;
            item100.goToNodes.Add(8);
            item99.objectives.Add(item100);
            // As in the first option, this turn-count objective is built but not added to the
            // quest.
            item100 = new CampaignQuestObjective();
            item100.parentQuest = item99.title;
            item100.type = "underTurnCount";
            item100.turnCount = 2;
            item101 = new CampaignDialogueData();
            item101.eventDescription = "Quest Complete";
            item102 = new CampaignDialogueOption();
            item102.optionText = "1. Quest Complete";
            item102.resultType = "continue";
            item102.oreToGive = 1000f;
            item101.dialogueOptions.Add(item102);
            item99.dialogueScreensWon.Add(item101);
            item101 = new CampaignDialogueData();
            item101.eventDescription = "You have failed to destroy the pirate stronghold.";
            item102 = new CampaignDialogueOption();
            item102.optionText = "1. Continue";
            item102.resultType = "continue";
            item101.dialogueOptions.Add(item102);
            item99.dialogueScreensLost.Add(item101);
            que_00.questsToGive.Add(item99);

            item99 = new CampaignQuest();
            item99.title = "quest2_" + index.ToString();
            item99.description = "Travel to the allied base in sector 7 to gain additional reinforcements.";
            item100 = new CampaignQuestObjective();
            item100.parentQuest = item99.title;
            item100.type = "moveToNode";
            item100.goToNodes.Add(7);
            item99.objectives.Add(item100);
            item101 = new CampaignDialogueData();
            item101.eventDescription = "Quest Complete";
            item102 = new CampaignDialogueOption();
            item102.optionText = "1. Accept Reward: Artillery Cruiser x 2";
            item102.resultType = "continue";
            item102.reloadLevel = true;
            item102.levelToReload = "alliedStation1";
            item103 = inGame.LookupUnitTypeInfo("uArtilleryCruiser");
            for (int i = 0; i < 2; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "uArtilleryCruiser";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                item102.unitsToGive.Add(campaignFleetUnit);
            }
            item101.dialogueOptions.Add(item102);
            item99.dialogueScreensWon.Add(item101);
            que_00.questsToGive.Add(item99);

            // Screen 0 is added only after both of its options are complete. dialogueScreens.Add
            // comes last here, while the later screens add their option before the screen.
            dialogueScreens.Add(item2);

            ///////////////
            /// dialogue ////
            ///////////////

            item2 = new CampaignDialogueData();
            // Screen 1. The [image] tags in these strings are inline markup read by the dialogue
            // renderer.
            item2.eventDescription = "Note that nodes marked with a blue or gray hexagon symbol: \n[image][2][2.5][TC_3][n]\nwill contain a neutral trade station which will allow you to repair or purchase new ships, although you will often be asked to complete a mission before gaining access to these stations.";
            que_00 = new CampaignDialogueOption();
            que_00.optionText = "1. Continue";
            que_00.resultType = "changeScreen";
            // This moves on to screen 2, so screens 1 to 3 form a chain that ends at the battle
            // screen.
            que_00.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1f));
            item2.dialogueOptions.Add(que_00);
            dialogueScreens.Add(item2);

            ///////////////
            /// dialogue ////
            ///////////////

            item2 = new CampaignDialogueData();
            item2.eventDescription = "Yellow, Orange, or Red nodes represent sectors with a known enemy presence. Nodes marked with a hexagon symbol: \n[image][2][2.5][TC_1][n]\nwill contain a more fortified enemy position, and will often pose more of a challenge.\n\n Sometimes you may wish to deploy an additional Command Ship during the battle. Be careful where you deploy your Command Ships; your fleet's surviving combat units will continue to the next battle, but once you deploy a Command Ship it will remain behind permanently in that sector.";
            que_00 = new CampaignDialogueOption();
            que_00.optionText = "1. Continue";
            que_00.resultType = "changeScreen";
            // This moves on to screen 3.
            que_00.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1f));
            item2.dialogueOptions.Add(que_00);
            dialogueScreens.Add(item2);

            ///////////////
            /// dialogue ////
            ///////////////

            item2 = new CampaignDialogueData();
            item2.eventDescription = "In order to complete this stage of the campaign, you must clear the final sector, marked by the following icon:\n[image][2][2.5][TC_2][n]\nThis sector will contain an enemy boss representing one of the opposing factions, and will be more difficult than previous sectors, so make sure to build up a strong fleet before attempting it.";
            que_00 = new CampaignDialogueOption();
            que_00.optionText = "1. Continue";
            que_00.resultType = "changeScreen";
            // This moves on to screen 4, the battle screen, the same target as the intro's
            // "Continue".
            que_00.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1f));
            item2.dialogueOptions.Add(que_00);
            dialogueScreens.Add(item2);

            ///////////////
            /// dialogue ////
            ///////////////

            item2 = new CampaignDialogueData();
            item2.eventDescription = "In the first sector you will learn the fundamentals of controling your fleet, as well as the role of flagships in battle.";
            item2.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            que_00 = new CampaignDialogueOption();
            que_00.optionText = "1. Begin Campaign";
            // Screen 4 starts the tutorial battle. triggerSet 1 picks every trigger below that
            // lists set 1, so a trigger without that set is ignored in this battle.
            que_00.resultType = "battle";
            que_00.triggerSet = 1;
            que_00.conditionsDefeat = 1;
            que_00.conditionsVictory = 0;
            // "enemy2" is listed, but this method adds only "enemy1" to enemyPlayers.
            que_00.enemiesList.Add("enemy1");
            que_00.enemiesList.Add("enemy2");
            // Salvage multipliers of zero mean the battle gives no ore or credits from salvage.
            // The only payout is the 500 credits on the last debrief screen.
            que_00.salvagesOreMultiplier = 0f;
            que_00.salvagesCreditsMultiplier = 0f;
            Trigger item3 = new Trigger();
            item3.idString = "conditionTime1";
            item3.triggerSets.Add(1);
            // This 30-second timer is tied to system 1, and nothing else in the trigger list names
            // "conditionTime1". That leaves it with no visible effect in this method.
            TriggerConditionTimer item4 = new TriggerConditionTimer();
            item4.timeRemaining = 30f;
            item4.tiedToSystem = true;
            item4.systemID = 1;
            item3.conditions.Add(item4);
            triggers.Add(item3);
            CampaignBattleOutcome item5 = new CampaignBattleOutcome();
            // Both outcomes copy the option's trigger set, so they must be built after
            // que_00.triggerSet is assigned.
            item5.triggerSet = que_00.triggerSet;
            item5.reconDescription = "Empty sector";
            // This outcome is chosen when the "victoryConditions" trigger completes. That trigger
            // is the last link of the tutorial chain.
            item5.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData item6 = new CampaignDialogueData();
            // The first results screen comes from the shared "battleResultsMessage1" template,
            // seeded with inSeed. The 7 passed here is a screen index, and the debrief screens
            // that follow are wired as 8, 9, 10 and 11 to match it.
            item6.InitDialogue(inGame, inSeed, "battleResultsMessage1", 7);
            item5.resultDialogueData.Add(item6);
            item6 = new CampaignDialogueData();
            item6.eventDescription = "Good job, commander. Before you move on, you should familiarize yourself with the campaign interface.\n\nThe main panel, where you're reading this message contains the interface for moving your fleet from node to node, as well as any dialogue messages you might receive at each node.";
            item6.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            CampaignDialogueOption item7 = new CampaignDialogueOption();
            item7.optionText = "1. Continue";
            item7.resultType = "changeScreen";
            // The debrief screens link 8, 9, 10, 11 in the same order they are added to
            // resultDialogueData. Inserting a screen means renumbering every link after it.
            item7.possibleNextScreens.Add(new CampaignPossibleNextScreen(8, 1f));
            item6.dialogueOptions.Add(item7);
            item5.resultDialogueData.Add(item6);
            item6 = new CampaignDialogueData();
            item6.eventDescription = "On the right side of the screen, you'll see two panels. The lower panel will display information about the current campaign node, while the upper panel contains various tabs showing information about your current fleet.\n\nIf you click on the \"Flagship\" tab, you'll see an \"Edit Modules\" button. This will open a new menu where you can swap out any flagship modules you have between battles.";
            item6.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            item7 = new CampaignDialogueOption();
            item7.optionText = "1. Continue";
            item7.resultType = "changeScreen";
            item7.possibleNextScreens.Add(new CampaignPossibleNextScreen(9, 1f));
            item6.dialogueOptions.Add(item7);
            item5.resultDialogueData.Add(item6);
            item6 = new CampaignDialogueData();
            item6.eventDescription = "There are also tabs where you can keep track of any currently active quests, or check your status with the various factions you'll encounter during the campaign.\n\nAny time you take sides during a battle or otherwise interact with one of these independent factions, your standing with them will change. You may even gain access to special events if you are on good terms with a specific faction.";
            item6.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            item7 = new CampaignDialogueOption();
            item7.optionText = "1. Continue";
            item7.resultType = "changeScreen";
            item7.possibleNextScreens.Add(new CampaignPossibleNextScreen(10, 1f));
            item6.dialogueOptions.Add(item7);
            item5.resultDialogueData.Add(item6);
            item6 = new CampaignDialogueData();
            item6.eventDescription = "Finally, the \"Techs\" tab will show the list of techs that you have unlocked during the course of this campaign. Techs that are unlocked in this screen will be automatically unlocked every time you enter into a battle, whereas normally you would have to spend time and credits to unlock them in each battle.\n\nAt the start of each new Zone in the campaign, you will be given a new tech. Additionally, each time you start a new campaign, you will be given extra techs depending on how successful your last attempted campaign was.\n\nSome techs, such as the Imperial techs, are especially valuable as they cannot normally be researched during a skirmish by a Union fleet such as ours.";
            item6.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            item7 = new CampaignDialogueOption();
            item7.optionText = "1. Continue";
            item7.resultType = "changeScreen";
            item7.possibleNextScreens.Add(new CampaignPossibleNextScreen(11, 1f));
            item6.dialogueOptions.Add(item7);
            item5.resultDialogueData.Add(item6);
            item6 = new CampaignDialogueData();
            item6.eventDescription = "From here on out, sectors will start to contain actual combat scenerios. Remember what you learned, and good luck.";
            item6.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            item7 = new CampaignDialogueOption();
            item7.optionText = "1. Continue";
            item7.resultType = "continue";
            // The one credit reward of the tutorial is given when the final debrief screen is
            // closed.
            item7.creditsToGive = 500f;
            item6.dialogueOptions.Add(item7);
            item5.resultDialogueData.Add(item6);
            // This "Empty sector" screen comes after the screen that ends with "continue", so it
            // is reached only by an index, not by the chain above.
            item6 = new CampaignDialogueData();
            item6.eventDescription = "Empty sector";
            item7 = new CampaignDialogueOption();
            item7.optionText = "1. Continue";
            item7.resultType = "continue";
            item6.dialogueOptions.Add(item7);
            item5.resultDialogueData.Add(item6);
            item2.battleOutcomes.Add(item5);
            // This second outcome has no outcomeConditionTriggers, so it applies whenever the
            // victory outcome does not. Its screens use text meant for a mining task.
            CampaignBattleOutcome item106 = new CampaignBattleOutcome();
            item106.triggerSet = que_00.triggerSet;
            item106.reconDescription = "Empty sector";
            CampaignDialogueData item107 = new CampaignDialogueData();
            item107.InitDialogue(inGame, inSeed, "battleResultsMessage1", 7);
            item106.resultDialogueData.Add(item107);
            item107 = new CampaignDialogueData();
            item107.eventDescription = "You have failed to mine the required amount";
            CampaignDialogueOption item108 = new CampaignDialogueOption();
            item108.optionText = "1. Continue";
            item108.resultType = "continue";
            item107.dialogueOptions.Add(item108);
            item106.resultDialogueData.Add(item107);
            item107 = new CampaignDialogueData();
            item107.eventDescription = "There is nothing interesting in this sector";
            item108 = new CampaignDialogueOption();
            item108.optionText = "1. Continue";
            item108.resultType = "continue";
            item107.dialogueOptions.Add(item108);
            item106.resultDialogueData.Add(item107);
            item2.battleOutcomes.Add(item106);
            // The battle option is added after its outcomes are attached, so the screen is
            // complete when added at index 4.
            item2.dialogueOptions.Add(que_00);
            dialogueScreens.Add(item2);

            ///////////////
            /// dialogue ////
            ///////////////

            item2 = new CampaignDialogueData();
            // Screen 5 is a plain screen with no links to it from the screens in this method.
            item2.eventDescription = "There is nothing interesting in this sector.";
            que_00 = new CampaignDialogueOption();
            que_00.optionText = "1. Continue";
            que_00.resultType = "continue";
            item2.dialogueOptions.Add(que_00);
            dialogueScreens.Add(item2);

            #region battleEvent1
            //beginning of battlesceen1 events
            Trigger item204 = new Trigger();
            item204.idString = "intro1";
            item204.triggerSets.Add(1);
            // With no conditions, "intro1" fires at once. It hides the interface and blocks input
            // while the intro camera flight plays.
            TriggerResultHideInterface item205 = new TriggerResultHideInterface();
            item205.hide = true;
            item204.results.Add(item205);
            TriggerResultAllowInput item206 = new TriggerResultAllowInput();
            item206.allow = false;
            item204.results.Add(item206);
            triggers.Add(item204);
            Trigger item207 = new Trigger();
            item207.idString = "cameraIntro1";
            item207.triggerSets.Add(1);
            TriggerResultCameraMove item208 = new TriggerResultCameraMove();
            CameraMoveOrder item223 = new CameraMoveOrder();
            item223 = new CameraMoveOrder();
            // The first move lasts 0.01 s, which snaps the camera to a far overview. The second
            // move then flies in over 5 s. Moves in one camera result run in the order they are
            // added.
            item223.endPos = new Vector3(800000f, 0f, -800000f);
            item223.endRot = new Vector3(0f, (float)Math.PI / 2f, 0f);
            // clockwise is set only on this first move, where it sets the direction of rotation
            // toward endRot.
            item223.clockwise = -1f;
            item223.speed = 100f;
            item223.zoomSpeed = 25f;
            item223.endZoom = new Vector3(0f, 750000f, -1250000f);
            item223.useTime = true;
            item223.time = 0.01f;
            item208.moveOrders.Add(item223);
            item223 = new CameraMoveOrder();
            item223.endPos = new Vector3(100000f, 0f, 100000f);
            item223.endRot = new Vector3(0f, (float)Math.PI / 2f, 0f);
            item223.speed = 100f;
            item223.zoomSpeed = 25f;
            item223.endZoom = new Vector3(0f, 200000f, -400000f);
            item223.useTime = true;
            item223.time = 5f;
            item208.moveOrders.Add(item223);
            item207.results.Add(item208);
            triggers.Add(item207);
            Trigger item224 = new Trigger();
            item224.idString = "cameraIntro2";
            item224.triggerSets.Add(1);
            // "cameraIntro2" waits for "cameraIntro1" to finish, so the two flights run one after
            // the other instead of fighting over the camera.
            TriggerConditionTriggersCompleted item225 = new TriggerConditionTriggersCompleted();
            item225.triggerStrings.Add("cameraIntro1");
            item224.conditions.Add(item225);
            TriggerResultCameraMove item226 = new TriggerResultCameraMove();
            CameraMoveOrder item227 = new CameraMoveOrder();
            item227 = new CameraMoveOrder();
            item227.endPos = new Vector3(0f, 0f, 150000f);
            item227.endRot = new Vector3(0f, (float)Math.PI * 2f, 0f);
            item227.speed = 100f;
            item227.zoomSpeed = 25f;
            item227.endZoom = new Vector3(0f, 200000f, -200000f);
            item227.useTime = true;
            item227.time = 5f;
            item226.moveOrders.Add(item227);
            item224.results.Add(item226);
            triggers.Add(item224);
            Trigger item228 = new Trigger();
            item228.idString = "skipIntro";
            item228.triggerSets.Add(1);
            // Escape skips the intro. It brings back the interface and input and marks both camera
            // triggers satisfied, so nothing waiting on them stalls.
            TriggerConditionKeysPressed item229 = new TriggerConditionKeysPressed();
            item229.keyTypes.Add(Keys.Escape);
            item228.conditions.Add(item229);
            TriggerResultHideInterface item230 = new TriggerResultHideInterface();
            item230.hide = false;
            item228.results.Add(item230);
            TriggerResultAllowInput item231 = new TriggerResultAllowInput();
            item231.allow = true;
            item228.results.Add(item231);
            TriggerResultSatisfyTrigger item232 = new TriggerResultSatisfyTrigger();
            item232.triggerStrings.Add("cameraIntro1");
            item232.triggerStrings.Add("cameraIntro2");
            item228.results.Add(item232);
            triggers.Add(item228);
            Trigger item233 = new Trigger();
            item233.idString = "skipIntro2";
            item233.triggerSets.Add(1);
            // After a skip, "skipIntro2" snaps the camera in 0.1 s to the same spot where
            // "cameraIntro2" ends. absoluteRotation resets the facing to zero instead of turning
            // relative to the current facing.
            TriggerConditionTriggersCompleted item234 = new TriggerConditionTriggersCompleted();
            item234.triggerStrings.Add("skipIntro");
            item233.conditions.Add(item234);
            TriggerResultCameraMove item235 = new TriggerResultCameraMove();
            CameraMoveOrder item236 = new CameraMoveOrder();
            item236 = new CameraMoveOrder();
            item236.endPos = new Vector3(0f, 0f, 150000f);
            item236.endRot = new Vector3(0f, 0f, 0f);
            item236.absoluteRotation = true;
            item236.speed = 100f;
            item236.zoomSpeed = 25f;
            item236.endZoom = new Vector3(0f, 200000f, -200000f);
            item236.useTime = true;
            item236.time = 0.1f;
            item235.moveOrders.Add(item236);
            item233.results.Add(item235);
            triggers.Add(item233);
            Trigger item237 = new Trigger();
            item237.idString = "introMessage";
            item237.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item238 = new TriggerConditionTriggersCompleted();
            // Since "skipIntro" satisfies "cameraIntro2", this message shows both after a normal
            // intro and after a skip.
            item238.triggerStrings.Add("cameraIntro2");
            item237.conditions.Add(item238);
            TriggerConditionTimer item239 = new TriggerConditionTimer();
            // This 0.2 s timer is not tied to a system, which gives a short pause after the camera
            // settles before the panel appears.
            item239.timeRemaining = 0.2f;
            item239.tiedToSystem = false;
            item237.conditions.Add(item239);
            TriggerResultHideInterface item240 = new TriggerResultHideInterface();
            // Hiding the interface and blocking input again keeps the player on the message panel.
            // A skip can have turned both back on.
            item240.hide = true;
            item237.results.Add(item240);
            TriggerResultAllowInput item241 = new TriggerResultAllowInput();
            item241.allow = false;
            item237.results.Add(item241);
            TriggerResultDisplayMessagePanel item242 = new TriggerResultDisplayMessagePanel();
            item242.Init(inGame);
            item242.titleString = "Objectives:";
            item242.messageString = "Alright, it's time for you to get a crash course in battlefield tactics.\n\nYour fleet has warped in to an unexplored sector via a wormhole. During the campaign, you will repeat this process many times, often encountering enemy fleets.\nClick \"Next\" to continue.";
            item242.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            item242.buttonString = "Next";
            item242.scale = 1.15f;
            item242.typeText = false;
            item242.typingSpeed = 90f;
            // With infiniteTime set, the panel stays until the button is pressed, so the 10 s
            // timeRemaining and the typing speed (typing is off) have no effect. The same holds
            // for every panel below.
            item242.timeRemaining = 10f;
            item242.fontSize = 0.9f;
            item242.fontType = 2;
            item242.infiniteTime = true;
            item242.heightScale = 1f;
            item242.widthScale = 1.5f;
            item242.textColor = new Color(241, 227, 159);
            item237.results.Add(item242);
            TriggerResultSatisfyTrigger item243 = new TriggerResultSatisfyTrigger();
            // Satisfying both skip triggers here turns Escape off once the intro message is shown,
            // so a late Escape cannot throw the camera back.
            item243.triggerStrings.Add("skipIntro");
            item243.triggerStrings.Add("skipIntro2");
            item237.results.Add(item243);
            triggers.Add(item237);
            Trigger item244 = new Trigger();
            item244.idString = "wave1Info";
            item244.triggerSets.Add(1);
            // "wave1Info" and "introMessage2" both wait on "introMessage". One gives back control
            // and unpauses, and the other shows the first lesson, so the player can move the
            // camera while reading.
            TriggerConditionTriggersCompleted item245 = new TriggerConditionTriggersCompleted();
            item245.triggerStrings.Add("introMessage");
            item244.conditions.Add(item245);
            TriggerResultHideInterface item246 = new TriggerResultHideInterface();
            item246.hide = false;
            item244.results.Add(item246);
            TriggerResultAllowInput item247 = new TriggerResultAllowInput();
            item247.allow = true;
            item244.results.Add(item247);
            TriggerResultTogglePause item248 = new TriggerResultTogglePause();
            item248.pauseState = false;
            item244.results.Add(item248);
            triggers.Add(item244);
            Trigger item249 = new Trigger();
            item249.idString = "introMessage2";
            item249.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item250 = new TriggerConditionTriggersCompleted();
            item250.triggerStrings.Add("introMessage");
            item249.conditions.Add(item250);
            TriggerResultDisplayMessagePanel item251 = new TriggerResultDisplayMessagePanel();
            item251.Init(inGame);
            item251.titleString = "Camera Movement";
            item251.messageString = "First you must learn how to control the camera. You can move the camera by several different methods:\n\n1) Press the middle mouse button (or right mouse button when no units are selected) and drag to move the camera (inverse scrolling can be enabled/disabled in the options menu.)\n\n2) Move the mouse to the edge of the screen (can be enabled/disabled in the Options Menu.)\n\n3) Left click on the minimap in the bottom right corner of the screen to center the camera on that location.\n\nClick \"Next\" when you are ready to continue.";
            item251.buttonString = "Next";
            item251.scale = 1.15f;
            item251.typeText = false;
            item251.typingSpeed = 90f;
            item251.timeRemaining = 10f;
            item251.fontSize = 0.9f;
            item251.fontType = 2;
            item251.infiniteTime = true;
            item251.heightScale = 1f;
            item251.widthScale = 1.25f;
            item251.textColor = new Color(241, 227, 159);
            item249.results.Add(item251);
            triggers.Add(item249);
            Trigger item252 = new Trigger();
            // Two triggers ("cameraRotations" and "moveToTarget") both have id 5. They are linked
            // by idString, so the numeric id does not decide the order.
            item252.id = 5;
            item252.idString = "cameraRotations";
            item252.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item253 = new TriggerConditionTriggersCompleted();
            item253.triggerStrings.Add("introMessage2");
            item252.conditions.Add(item253);
            TriggerResultDisplayMessagePanel item254 = new TriggerResultDisplayMessagePanel();
            item254.Init(inGame);
            item254.titleString = "Camera Rotations";
            item254.messageString = "You may also wish to rotate the camera to get a better view of the battlefield.\n\nIn order to rotate the camera, press the middle mouse button and drag while holding down the Ctrl key.\n\nYou can also rotate the camera around the vertical axis by pressing and dragging the middle mouse button while holding the Shift key.\n\nClick \"Next\" when you are ready to continue.";
            item254.buttonString = "Next";
            item254.scale = 1.15f;
            item254.typeText = false;
            item254.typingSpeed = 90f;
            item254.timeRemaining = 10f;
            item254.fontSize = 0.9f;
            item254.fontType = 2;
            item254.infiniteTime = true;
            item254.heightScale = 1f;
            item254.widthScale = 1.25f;
            item254.textColor = new Color(241, 227, 159);
            item252.results.Add(item254);
            triggers.Add(item252);
            Trigger item255 = new Trigger();
            item255.id = 3;
            item255.idString = "unitSelection";
            item255.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item256 = new TriggerConditionTriggersCompleted();
            item256.triggerStrings.Add("cameraRotations");
            item255.conditions.Add(item256);
            TriggerResultDisplayMessagePanel item257 = new TriggerResultDisplayMessagePanel();
            item257.Init(inGame);
            item257.titleString = "Unit Selection";
            item257.messageString = "Now, select all of your units by left clicking and dragging a box around them.\n\n[image][8.5][8.5][T1_1][b]\nClick \"Next\" when you are ready to continue.";
            item257.buttonString = "Next";
            item257.scale = 1.15f;
            item257.typeText = false;
            item257.typingSpeed = 90f;
            item257.timeRemaining = 10f;
            item257.fontSize = 0.9f;
            item257.fontType = 2;
            item257.infiniteTime = true;
            item257.heightScale = 1f;
            item257.widthScale = 1.25f;
            item255.results.Add(item257);
            triggers.Add(item255);
            Trigger item258 = new Trigger();
            item258.id = 5;
            item258.idString = "moveToTarget";
            item258.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item259 = new TriggerConditionTriggersCompleted();
            item259.triggerStrings.Add("unitSelection");
            item258.conditions.Add(item259);
            TriggerResultDisplayMessagePanel item260 = new TriggerResultDisplayMessagePanel();
            item260.Init(inGame);
            item260.titleString = "Unit Movement";
            // [moveClicking] is a placeholder swapped for the current move binding when the text
            // is shown.
            item260.messageString = "You can give selected units move orders by [moveClicking] . You should also know that information about the selected units, including abilities will be shown in the bottom of the screen whenever units are selected.";
            item260.buttonString = "Next";
            item260.scale = 1.15f;
            item260.typeText = false;
            item260.typingSpeed = 90f;
            item260.timeRemaining = 10f;
            item260.fontSize = 0.9f;
            item260.fontType = 2;
            item260.infiniteTime = true;
            item260.heightScale = 1f;
            item260.widthScale = 1.25f;
            item258.results.Add(item260);
            triggers.Add(item258);
            Trigger item261 = new Trigger();
            item261.idString = "flagshipIntro";
            item261.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item262 = new TriggerConditionTriggersCompleted();
            item262.triggerStrings.Add("moveToTarget");
            item261.conditions.Add(item262);
            TriggerResultDisplayMessagePanel item263 = new TriggerResultDisplayMessagePanel();
            item263.Init(inGame);
            item263.titleString = "Flagships";
            item263.messageString = "The largest and most important ship in your fleet is the Flagship. Flagships can be equipped with various modules that allow them to fight, gather resources, produce units, and access support abilities.\n\nUnlike regular Command Ships, Flagships cannot construct new modules during a battle, so you will still have to deploy a Command Ship from your fleet portal if you wish to have access to full base building.";
            item263.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            item263.buttonString = "Next";
            item263.scale = 1.15f;
            item263.typeText = false;
            item263.typingSpeed = 90f;
            item263.timeRemaining = 10f;
            item263.fontSize = 0.9f;
            item263.fontType = 2;
            item263.infiniteTime = true;
            item263.heightScale = 1f;
            item263.widthScale = 1.5f;
            item263.textColor = new Color(241, 227, 159);
            item261.results.Add(item263);
            triggers.Add(item261);
            Trigger item264 = new Trigger();
            item264.idString = "flagshipIntroHighlight";
            item264.triggerSets.Add(1);
            // The highlight starts together with the "Flagships" panel and flashes the player's
            // flagship. "flagshipIntro2" later marks it satisfied, which ends the flashing.
            TriggerConditionTriggersCompleted item265 = new TriggerConditionTriggersCompleted();
            item265.triggerStrings.Add("moveToTarget");
            item264.conditions.Add(item265);
            TriggerResultHighlightUnits item266 = new TriggerResultHighlightUnits();
            item266.updateSelectedIDs = true;
            item266.triggerUpdateSelectedIDs.entireMap = true;
            item266.triggerUpdateSelectedIDs.matchPlayer = true;
            item266.triggerUpdateSelectedIDs.matchType = true;
            // The type and owner filters both apply, and entireMap searches the whole map. Only
            // player units of these types are highlighted.
            item266.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            item266.triggerUpdateSelectedIDs.owners.Add("player");
            item266.maxHighlightAlpha = 0.6f;
            item266.flashPeriod = 0.75f;
            item266.flashMin = 0.25f;
            item266.highlightColor = new Vector3(0.75f, 1f, 0.75f);
            item264.results.Add(item266);
            triggers.Add(item264);
            Trigger item267 = new Trigger();
            item267.idString = "flagshipIntro2";
            item267.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item268 = new TriggerConditionTriggersCompleted();
            item268.triggerStrings.Add("flagshipIntro");
            item267.conditions.Add(item268);
            TriggerResultDisplayMessagePanel item269 = new TriggerResultDisplayMessagePanel();
            item269.Init(inGame);
            item269.titleString = "Flagship Unit Production";
            item269.messageString = "When a flagship has a refinery as well as a shipyard or other unit producing module, you will be able to collect scrap metal and produce additional units during a battle.\n\nIt is important to note that units you produce in a battle will not join your fleet once the battle is over, they can only be used in the current map. Your persistent fleet units are identified with a star icon next to their healthbars, units produced during the battle will not have the star icon.";
            item269.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            item269.buttonString = "Next";
            item269.scale = 1.15f;
            item269.typeText = false;
            item269.typingSpeed = 90f;
            item269.timeRemaining = 10f;
            item269.fontSize = 0.9f;
            item269.fontType = 2;
            item269.infiniteTime = true;
            item269.heightScale = 1f;
            item269.widthScale = 1.5f;
            item269.textColor = new Color(241, 227, 159);
            item267.results.Add(item269);
            TriggerResultSatisfyTrigger item270 = new TriggerResultSatisfyTrigger();
            // Each lesson step satisfies the highlight of the step before it. This stops only one
            // set of units flashing at a time.
            item270.triggerStrings.Add("flagshipIntroHighlight");
            item267.results.Add(item270);
            triggers.Add(item267);
            Trigger item271 = new Trigger();
            item271.idString = "flagshipProductionHighlight";
            item271.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item272 = new TriggerConditionTriggersCompleted();
            item272.triggerStrings.Add("flagshipIntro");
            item271.conditions.Add(item272);
            TriggerResultHighlightUnits item273 = new TriggerResultHighlightUnits();
            item273.updateSelectedIDs = true;
            item273.triggerUpdateSelectedIDs.entireMap = true;
            item273.triggerUpdateSelectedIDs.matchPlayer = true;
            item273.triggerUpdateSelectedIDs.matchType = true;
            item273.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            item273.triggerUpdateSelectedIDs.owners.Add("player");
            item273.maxHighlightAlpha = 0.6f;
            item273.flashPeriod = 0.75f;
            item273.flashMin = 0.25f;
            item273.highlightColor = new Vector3(0.75f, 1f, 0.75f);
            item271.results.Add(item273);
            triggers.Add(item271);
            Trigger item274 = new Trigger();
            item274.idString = "flagshipIntro3";
            item274.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item275 = new TriggerConditionTriggersCompleted();
            item275.triggerStrings.Add("flagshipIntro2");
            item274.conditions.Add(item275);
            TriggerResultDisplayMessagePanel item276 = new TriggerResultDisplayMessagePanel();
            item276.Init(inGame);
            item276.titleString = "Flagship Abilities";
            item276.messageString = "Some flagship modules can also support the rest of your fleet by applying temporary buffs. You should note that activating some of these ability modules such as the Speed Boost module will use up the flagship's energy reserves.\n\nFlagships behave slightly differently to other units in that while they start each battle with full energy, it does not replenish over time during the battle. You should therefore be careful to use these abilities at the most opportune moments.";
            item276.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            item276.buttonString = "Next";
            item276.scale = 1.15f;
            item276.typeText = false;
            item276.typingSpeed = 90f;
            item276.timeRemaining = 10f;
            item276.fontSize = 0.9f;
            item276.fontType = 2;
            item276.infiniteTime = true;
            item276.heightScale = 1f;
            item276.widthScale = 1.5f;
            item276.textColor = new Color(241, 227, 159);
            item274.results.Add(item276);
            TriggerResultSatisfyTrigger item277 = new TriggerResultSatisfyTrigger();
            item277.triggerStrings.Add("flagshipProductionHighlight");
            item274.results.Add(item277);
            triggers.Add(item274);
            Trigger item278 = new Trigger();
            item278.idString = "flagshipAbilityHighlight";
            item278.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item279 = new TriggerConditionTriggersCompleted();
            item279.triggerStrings.Add("flagshipIntro2");
            item278.conditions.Add(item279);
            TriggerResultHighlightUnits item280 = new TriggerResultHighlightUnits();
            item280.updateSelectedIDs = true;
            item280.triggerUpdateSelectedIDs.entireMap = true;
            item280.triggerUpdateSelectedIDs.matchPlayer = true;
            item280.triggerUpdateSelectedIDs.matchType = true;
            item280.triggerUpdateSelectedIDs.unitTypes.Add("FSpeedBoost1");
            item280.triggerUpdateSelectedIDs.owners.Add("player");
            item280.maxHighlightAlpha = 0.6f;
            item280.flashPeriod = 0.75f;
            item280.flashMin = 0.25f;
            item280.highlightColor = new Vector3(0.75f, 1f, 0.75f);
            item278.results.Add(item280);
            // A second highlight result on the same trigger flashes the shield-boost modules
            // alongside the speed-boost ones.
            item280 = new TriggerResultHighlightUnits();
            item280.updateSelectedIDs = true;
            item280.triggerUpdateSelectedIDs.entireMap = true;
            item280.triggerUpdateSelectedIDs.matchPlayer = true;
            item280.triggerUpdateSelectedIDs.matchType = true;
            item280.triggerUpdateSelectedIDs.unitTypes.Add("FShieldBoost1");
            item280.triggerUpdateSelectedIDs.owners.Add("player");
            item280.maxHighlightAlpha = 0.6f;
            item280.flashPeriod = 0.75f;
            item280.flashMin = 0.25f;
            item280.highlightColor = new Vector3(0.75f, 1f, 0.75f);
            item278.results.Add(item280);
            triggers.Add(item278);
            Trigger item281 = new Trigger();
            item281.idString = "formationsOrder";
            item281.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item282 = new TriggerConditionTriggersCompleted();
            item282.triggerStrings.Add("flagshipIntro3");
            item281.conditions.Add(item282);
            TriggerResultDisplayMessagePanel item283 = new TriggerResultDisplayMessagePanel();
            item283.Init(inGame);
            item283.titleString = "Formation Move";
            item283.messageString = "During battle, you can often gain a tactical advantage by micromanaging your units and positioning them to increase their effectiveness. The Formation Move Command is a particularly useful way to position your units and outflank enemy fleets during a battle.";
            item283.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            item283.buttonString = "Next";
            item283.scale = 1.15f;
            item283.typeText = false;
            item283.typingSpeed = 90f;
            item283.timeRemaining = 10f;
            item283.fontSize = 0.9f;
            item283.fontType = 2;
            item283.infiniteTime = true;
            item283.heightScale = 1f;
            item283.widthScale = 1.5f;
            item283.textColor = new Color(241, 227, 159);
            item281.results.Add(item283);
            TriggerResultSatisfyTrigger item284 = new TriggerResultSatisfyTrigger();
            // This stops the ability-module highlight when the formation lesson begins.
            item284.triggerStrings.Add("flagshipAbilityHighlight");
            item281.results.Add(item284);
            triggers.Add(item281);
            Trigger item285 = new Trigger();
            item285.idString = "formationsOrder2";
            item285.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item286 = new TriggerConditionTriggersCompleted();
            item286.triggerStrings.Add("formationsOrder");
            item285.conditions.Add(item286);
            TriggerResultDisplayMessagePanel item287 = new TriggerResultDisplayMessagePanel();
            item287.Init(inGame);
            item287.titleString = "Formation Move";
            // [moveButton] is a placeholder swapped for the mouse button set for move orders.
            item287.messageString = "You can issue a formation order by activating the Formation Drawing button in the bottom left or holding down the Alt key on the keyboard and then holding down the [moveButton] mouse button and dragging where you want your units to move.\n\nYou can also split units into multiple groups by releasing the [moveButton] button and pressing it again to draw additional lines all while still holding down the Alt key. (Release the Alt key only once you have already released the [moveButton] mouse button in order to send the move order.)";
            item287.buttonString = "Next";
            item287.scale = 1.15f;
            item287.typeText = false;
            item287.typingSpeed = 90f;
            item287.timeRemaining = 10f;
            item287.fontSize = 0.9f;
            item287.fontType = 2;
            item287.infiniteTime = true;
            item287.heightScale = 1f;
            item287.widthScale = 1.5f;
            item287.textColor = new Color(241, 227, 159);
            item285.results.Add(item287);
            triggers.Add(item285);
            Trigger item288 = new Trigger();
            item288.idString = "issueFormationsOrder";
            item288.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item289 = new TriggerConditionTriggersCompleted();
            item289.triggerStrings.Add("formationsOrder2");
            item288.conditions.Add(item289);
            TriggerResultCameraMove item290 = new TriggerResultCameraMove();
            CameraMoveOrder item292 = new CameraMoveOrder();
            // The camera pulls back to frame the arc drawn below before the player is asked to
            // trace it.
            item292.endPos = new Vector3(-50000f, 0f, -55000f);
            item292.endRot = new Vector3(0f, 0f, 0f);
            item292.speed = 100f;
            item292.zoomSpeed = 25f;
            item292.endZoom = new Vector3(0f, 500000f, -500000f);
            item292.useTime = true;
            item292.time = 1f;
            item290.moveOrders.Add(item292);
            item288.results.Add(item290);
            TriggerResultDisplayMessagePanel item293 = new TriggerResultDisplayMessagePanel();
            item293.Init(inGame);
            item293.titleString = "Formation Move";
            item293.messageString = "Select your units and issue a formation order now by tracing over the marked area. (Hold Alt + [moveButton] mouse button)\n[image][8.5][8.5][T3_1][b]\n";
            item293.buttonString = "Close";
            item293.scale = 1.15f;
            item293.typeText = false;
            item293.typingSpeed = 90f;
            item293.timeRemaining = 10f;
            item293.fontSize = 0.9f;
            item293.fontType = 2;
            item293.infiniteTime = true;
            item293.heightScale = 1f;
            item293.widthScale = 1.25f;
            item288.results.Add(item293);
            TriggerResultOrderUnits item294 = new TriggerResultOrderUnits();
            List<Vector3> inList = new List<Vector3>();
            // item294 is used only to compute the arc and is never added to the results. The arc
            // is sampled into points from (-150000,0,175000) to (-150000,0,-150000). Each pair of
            // neighbouring points becomes one line segment, so N points draw N-1 segments, and the
            // loop starts at 1 so that i-1 is a valid index.
            inList = item294.ArcFormationLine(new Vector3(-150000f, 0f, 175000f), new Vector3(-150000f, 0f, -150000f), 50f, 0.5f);
            for (int i = 1; i < inList.Count; i++)
            {
                TriggerResultDisplayLineMarker item295 = new TriggerResultDisplayLineMarker();
                item295.point2 = inList[i];
                item295.point1 = inList[i - 1];
                item295.Init(inGame);
                item288.results.Add(item295);
            }
            // This trigger marks the line segments but does not wait for the player. The check is
            // done by "formationsOrderIssued".
            triggers.Add(item288);
            Trigger item296 = new Trigger();
            item296.idString = "formationsOrderIssued";
            item296.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item297 = new TriggerConditionTriggersCompleted();
            // This waits on "formationsOrder", not "formationsOrder2", so the formation check can
            // pass while the drawing panel is still shown.
            item297.triggerStrings.Add("formationsOrder");
            item296.conditions.Add(item297);
            TriggerResultOrderUnits item298 = new TriggerResultOrderUnits();
            List<Vector3> inList2 = new List<Vector3>();
            // The arc is rebuilt with the same arguments as the marker arc. If they differ, the
            // player traces one line but is checked against another, so all three ArcFormationLine
            // calls must be changed together.
            inList2 = item298.ArcFormationLine(new Vector3(-150000f, 0f, 175000f), new Vector3(-150000f, 0f, -150000f), 50f, 0.5f);
            TriggerConditionFormationMatches item299 = new TriggerConditionFormationMatches();
            item299.arcVectorList = inList2;
            item296.conditions.Add(item299);
            TriggerResultSatisfyTrigger item300 = new TriggerResultSatisfyTrigger();
            // Satisfying "issueFormationsOrder" closes that step once the drawn formation matches.
            item300.triggerStrings.Add("issueFormationsOrder");
            item296.results.Add(item300);
            triggers.Add(item296);
            Trigger item301 = new Trigger();
            item301.idString = "formationsOrderIssuedMessage";
            item301.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item302 = new TriggerConditionTriggersCompleted();
            item302.triggerStrings.Add("formationsOrderIssued");
            item301.conditions.Add(item302);
            TriggerResultOrderUnits item303 = new TriggerResultOrderUnits();
            List<Vector3> inList3 = new List<Vector3>();
            inList3 = item303.ArcFormationLine(new Vector3(-150000f, 0f, 175000f), new Vector3(-150000f, 0f, -150000f), 50f, 0.5f);
            TriggerConditionFormationMatches item304 = new TriggerConditionFormationMatches();
            item304.arcVectorList = inList3;
            // This trigger has the same formation-match condition as "formationsOrderIssued" as
            // well as its completion. It fires only while the order still matches, and then shows
            // the closing formation text.
            item301.conditions.Add(item304);
            TriggerResultDisplayMessagePanel item305 = new TriggerResultDisplayMessagePanel();
            item305.Init(inGame);
            item305.titleString = "Formation Move";
            item305.messageString = "Good work. Using formation move orders often will make it easier to effectively organize your forces in battle. You can use formation attack moves by holding Alt and 'A' while drawing formation lines.\n\nYou can also order all selected units to move in formation at the same speed, by right clicking with the Ctrl and Alt keys pressed. (holding and dragging the right mouse button while doing this will allow you to rotate the formation.)\n\nDestroy the incoming enemy ships and you will have completed this mission.";
            item305.buttonString = "Next";
            item305.scale = 1.15f;
            item305.typeText = false;
            item305.typingSpeed = 90f;
            item305.timeRemaining = 10f;
            item305.fontSize = 0.9f;
            item305.fontType = 2;
            item305.infiniteTime = true;
            item305.heightScale = 1f;
            item305.textColor = new Color(241, 227, 159);
            item301.results.Add(item305);
            triggers.Add(item301);
            Trigger item306 = new Trigger();
            item306.idString = "sentinelAttack";
            item306.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item307 = new TriggerConditionTriggersCompleted();
            item307.triggerStrings.Add("formationsOrderIssued");
            item306.conditions.Add(item307);
            TriggerResultSpawnUnits item308 = new TriggerResultSpawnUnits();
            item308.currentSystemID = 1;
            item308.number = 3;
            // Three enemy frigate groups spawn at half health far to the west. maintainMaxHealth
            // presumably keeps their maximum unchanged while current health is halved. They then
            // attack-move to the point the camera was framed on.
            item308.position = new Vector3(-600000f, 0f, -55000f);
            item308.owner = "enemy1";
            item308.type = "frigate1GroupU";
            item308.multiplyHealth = true;
            item308.healthFactor = 0.5f;
            item308.maintainMaxHealth = true;
            item306.results.Add(item308);
            TriggerResultOrderUnits item309 = new TriggerResultOrderUnits();
            item309.orderType = "attackMove";
            item309.destination = new Vector3(-50000f, 0f, -55000f);
            item309.isFormationAttack = false;
            item309.updateSelectedIDs = true;
            item309.triggerUpdateSelectedIDs.entireMap = true;
            item309.triggerUpdateSelectedIDs.matchType = true;
            item309.triggerUpdateSelectedIDs.matchPlayer = true;
            item309.triggerUpdateSelectedIDs.unitTypes.Add("frigate1GroupU");
            // This order filters on owner "enemy1", the same owner as the spawned units and the
            // destroyed-units check.
            item309.triggerUpdateSelectedIDs.owners.Add("enemy1");
            item306.results.Add(item309);
            TriggerResultSatisfyTrigger item310 = new TriggerResultSatisfyTrigger();
            // This trigger re-satisfies "formationsOrderIssued", which it also waits on.
            item310.triggerStrings.Add("formationsOrderIssued");
            item306.results.Add(item310);
            triggers.Add(item306);
            Trigger item311 = new Trigger();
            item311.idString = "missionFinished";
            item311.triggerSets.Add(1);
            TriggerConditionTriggersCompleted item312 = new TriggerConditionTriggersCompleted();
            item312.triggerStrings.Add("formationsOrderIssued");
            item311.conditions.Add(item312);
            // The end needs every condition: the formation step done, a 1 s timer on system 1, and
            // every enemy1 frigate1GroupU on the map destroyed. Before the spawn happens there are
            // none, so the timer and the completed formation step keep it from firing at once.
            TriggerConditionTimer item313 = new TriggerConditionTimer();
            item313.timeRemaining = 1f;
            item313.tiedToSystem = true;
            item313.systemID = 1;
            item311.conditions.Add(item313);
            TriggerConditionUnitsDestroyed item314 = new TriggerConditionUnitsDestroyed();
            item314.updateSelectedIDs = true;
            item314.triggerUpdateSelectedIDs.entireMap = true;
            item314.triggerUpdateSelectedIDs.matchPlayer = true;
            item314.triggerUpdateSelectedIDs.matchType = true;
            item314.triggerUpdateSelectedIDs.unitTypes.Add("frigate1GroupU");
            item314.triggerUpdateSelectedIDs.owners.Add("enemy1");
            item311.conditions.Add(item314);
            TriggerResultSatisfyTrigger item315 = new TriggerResultSatisfyTrigger();
            // This satisfies the formation feedback trigger so that its panel cannot show up after
            // the mission ends.
            item315.triggerStrings.Add("formationsOrderIssuedMessage");
            item311.results.Add(item315);
            TriggerResultDisplayMessagePanel item316 = new TriggerResultDisplayMessagePanel();
            item316.Init(inGame);
            // The title is a single space rather than empty, which leaves a blank title on the
            // panel.
            item316.titleString = " ";
            item316.messageString = "You have now experienced the basics of unit control and combat. There's a lot more to learn, but you should know enough now to progress with the demo campaign. Click \"Next\" to continue to the next sector in the campaign";
            item316.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            item316.buttonString = "Next";
            item316.scale = 1.15f;
            item316.typeText = false;
            item316.typingSpeed = 90f;
            item316.timeRemaining = 10f;
            item316.fontSize = 0.9f;
            item316.fontType = 2;
            item316.infiniteTime = true;
            item316.heightScale = 1f;
            item316.widthScale = 1.5f;
            item316.textColor = new Color(241, 227, 159);
            item311.results.Add(item316);
            triggers.Add(item311);
            Trigger item317 = new Trigger();
            item317.idString = "victoryConditions";
            item317.triggerSets.Add(1);
            // "victoryConditions" is the name that the battle outcome's outcomeConditionTriggers
            // looks for, so it must stay in step with the string used there.
            TriggerConditionTriggersCompleted item318 = new TriggerConditionTriggersCompleted();
            item318.triggerStrings.Add("missionFinished");
            item317.conditions.Add(item318);
            // The shared victory results are attached before the trigger is added to the list, so
            // the trigger is complete when it is registered.
            AddVictoryTriggerResults(inGame, item317);
            triggers.Add(item317);
            #endregion battleEvent1
        }
	}
}
