/*
 * Fills a campaign node with its opening tutorial sector by building objects and appending them to
 * the node's fields: level settings, one enemy fleet, dialogue screens and battle triggers. The
 * first screen's Continue option hands out quests whose won screens grant ore or units. Later
 * screens link forward by index to a screen whose option starts a battle on trigger set 1. Every
 * trigger here joins set 1 and waits on earlier triggers by id string, ending at
 * victoryConditions, which the victory outcome names. enemyPlayers is cleared first, while
 * dialogueScreens and triggers are only appended to.
 */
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
		/// Takes the game for unit type lookups, fresh unit IDs and panel initialisation. inSeed is
		/// passed only to InitDialogue for the two battle-result template screens. The field index
		/// supplies the quest title suffix. Calling this twice on the same node leaves one enemy
		/// fleet, because enemyPlayers is cleared. Screens and triggers would be duplicated,
		/// though, and another 15 unit IDs would be drawn.
		/// </summary>
		public void NodeCampaignStart1(Game1 inGame, int inSeed)
		{
			// Sector-wide settings. Both system dimensions are 3000000. Every position used by the
			// triggers below, such as the spawn at x = -600000 or the camera start at (800000, 0,
			// -800000), has coordinates under half of that.
			portalRetreatTime = 10000f;
			levelTypeString = "campaignSkirmishBase";
			levelTypeString2 = "campaignStart";
			levelSystemWidth = 3000000;
			levelSystemLength = 3000000;
			levelType = 1;

			// Clearing first means enemyPlayers holds exactly the one fleet added below when this
			// method returns, whatever it held before. dialogueScreens and triggers get no such
			// reset here.
			enemyPlayers.Clear();
			// player 2
			CampaignFleetMakeup campaignFleetMakeup = new CampaignFleetMakeup();
			// The only enemy fleet entry for this node. Its owner string enemy1 is repeated as a
			// literal in option.enemiesList, the sentinelAttack spawn and order, and the
			// missionFinished destroyed-units filter. Renaming it means changing every one of
			// those strings together.
			CampaignFleetData enemyFleet = new CampaignFleetData();
			enemyFleet.owner = "enemy1";
			enemyFleet.faction = "empire";
			enemyFleet.color = Color.Red;
			enemyFleet.team = 2;
			// Portal, normal behaviors and production are all switched off for this fleet. The
			// only enemy units this method creates are the three groups spawned by the
			// sentinelAttack trigger further down.
			enemyFleet.hasFleetPortal = false;
			enemyFleet.useNormalBehaviors = false;
			enemyFleet.minimumConfrontation = 20;
			enemyFleet.productionEnabled = false;
			enemyPlayers.Add(enemyFleet);
            ///////////////
            /// dialogue ////
            ///////////////

            CampaignDialogueData screen = new CampaignDialogueData();
            // Welcome screen. It becomes the first of the six screens this method appends to
            // dialogueScreens. It is appended only after the quest and reward objects for its
            // options have been built.
            screen.eventDescription = "Welcome to the Rogue Fleet Campaign. Your goal is to navigate your fleet from the outer frontier to eventually conquer the imperial capital.\n\nIn each sector you may encounter enemy forces, allied reinforcements, or other events.\n\nThis is the introductory version of the campaign so we'll start with a condensed tutorial to get you up to speed.";
            screen.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            // Continue moves to screen index 4 through a single next-screen candidate with weight
            // 1f. The changeScreen targets in this method form forward runs: 2, 3 and 4 on the
            // info screens, and 8 to 11 in the victory tour. Inserting or removing a screen in
            // such a run means renumbering the targets that follow it.
            CampaignDialogueOption option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1f));

            // Every quest here is built in the same order: title first, then objectives whose
            // parentQuest copies that title, then won and lost screens. Setting parentQuest before
            // the title would copy whatever the title held before. The index suffix keeps titles
            // distinct per node; for index 3 this title is quest1_3.
            CampaignQuest quest = new CampaignQuest();
            quest.title = "quest1_" + index.ToString();
            quest.description = "Defeat the pirate boss located in the final node of the frontier zone.";
            // A beatNode objective on node 8 with allowMultipleTries set. This is the quest's only
            // objective in its objectives list.
            CampaignQuestObjective objective = new CampaignQuestObjective();
            objective.parentQuest = quest.title;
            objective.type = "beatNode";
            objective.allowMultipleTries = true;
            objective.goToNodes.Add(8);
            quest.objectives.Add(objective);
            // This second objective is configured but never added to quest.objectives, so the
            // two-turn limit has no effect on this quest.
            objective = new CampaignQuestObjective();
            objective.parentQuest = quest.title;
            objective.type = "underTurnCount";
            objective.turnCount = 2;
            // Screen shown when the quest is won. Its single option continues and grants 1000 ore.
            // questScreen and questOption are reused variables, so each screen must be added to
            // its list before the variable is reassigned, or the earlier object would be lost.
            CampaignDialogueData questScreen = new CampaignDialogueData();
            questScreen.eventDescription = "Quest Complete";
            CampaignDialogueOption questOption = new CampaignDialogueOption();
            questOption.optionText = "1. Quest Complete";
            questOption.resultType = "continue";
            questOption.oreToGive = 1000f;
            questScreen.dialogueOptions.Add(questOption);
            quest.dialogueScreensWon.Add(questScreen);
            // Lost screen for the same quest. Unlike the won screen, it grants nothing and only
            // continues.
            questScreen = new CampaignDialogueData();
            questScreen.eventDescription = "You have failed to destroy the pirate boss.";
            questOption = new CampaignDialogueOption();
            questOption.optionText = "1. Continue";
            questOption.resultType = "continue";
            questScreen.dialogueOptions.Add(questOption);
            quest.dialogueScreensLost.Add(questScreen);
            // The quest hangs off the Continue option, not the screen. The same option receives
            // quest2 and quest4 below before it is finally added to the welcome screen.
            option.questsToGive.Add(quest);

            // Second quest: a moveToNode objective on node 7. It has no lost screen, so only
            // dialogueScreensWon is filled.
            quest = new CampaignQuest();
            quest.title = "quest2_" + index.ToString();
            quest.description = "Travel to the allied base in sector 7 to gain additional reinforcements.";
            objective = new CampaignQuestObjective();
            objective.parentQuest = quest.title;
            objective.type = "moveToNode";
            objective.goToNodes.Add(7);
            quest.objectives.Add(objective);
            questScreen = new CampaignDialogueData();
            questScreen.eventDescription = "Quest Complete";
            questOption = new CampaignDialogueOption();
            questOption.optionText = "1. Accept Reinforcements";
            questOption.resultType = "continue";
            // Accepting the reward sets reloadLevel with levelToReload alliedStation1. quest4's
            // reward uses the same pair.
            questOption.reloadLevel = true;
            questOption.levelToReload = "alliedStation1";
            // typeInfo is reassigned before each loop but is not read by these two cruiser loops;
            // each unit looks up its own type info again. It matters only for the frigate groups
            // below.
            UnitTypeInfo typeInfo = inGame.LookupUnitTypeInfo("uArtilleryCruiser");
            CampaignFleetUnit campaignFleetUnit = new CampaignFleetUnit();
            // Three artillery cruisers. Each is a new object with its own ID from
            // NextNewCampaignUnitID and currentHealth equal to its type's maxHealth, so the reward
            // starts at full health. The IDs are drawn now, while the node is being built, not
            // when the reward is accepted.
            for (int i = 0; i < 3; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "uArtilleryCruiser";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                questOption.unitsToGive.Add(campaignFleetUnit);
            }
            typeInfo = inGame.LookupUnitTypeInfo("uCruiser1");
            // Three uCruiser1 units. Besides an ID and full health like the artillery cruisers,
            // each gets a front rotation offset and a preset list of upgrades.
            for (int i = 0; i < 3; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "uCruiser1";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                // π/2 radians is a quarter turn, 90 degrees, narrowed to float for the field.
                campaignFleetUnit.frontRotationOffset = (float)(Math.PI / 2.0);
                // Twelve upgrades, all with percentDone 100. nodeIndex runs 0 through 11 in
                // insertion order, while upgradeType follows 4, 7, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3. A
                // new CampaignUnitUpgrade is created for every entry, so no two entries or units
                // share an object. A further entry would continue the index at 12.
                CampaignUnitUpgrade upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 4;
                upgrade.nodeIndex = 0;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 7;
                upgrade.nodeIndex = 1;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 2;
                upgrade.nodeIndex = 2;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 3;
                upgrade.nodeIndex = 3;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 1;
                upgrade.nodeIndex = 4;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 3;
                upgrade.nodeIndex = 5;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 2;
                upgrade.nodeIndex = 6;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 3;
                upgrade.nodeIndex = 7;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 1;
                upgrade.nodeIndex = 8;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 3;
                upgrade.nodeIndex = 9;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 2;
                upgrade.nodeIndex = 10;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                upgrade = new CampaignUnitUpgrade();
                upgrade.percentDone = 100f;
                upgrade.upgradeType = 3;
                upgrade.nodeIndex = 11;
                campaignFleetUnit.unitUpgrades.Add(upgrade);
                // Each cruiser joins unitsToGive only after its full upgrade list is built. The
                // reward therefore holds 3 artillery cruisers followed by 3 upgraded cruisers: six
                // units and six IDs.
                questOption.unitsToGive.Add(campaignFleetUnit);
            }
            // The option goes onto the won screen only after all units are in it. The quest is
            // then attached to the Continue option.
            questScreen.dialogueOptions.Add(questOption);
            quest.dialogueScreensWon.Add(questScreen);
            option.questsToGive.Add(quest);

            // Fourth quest: reach node 4. Its reward is 2 assault cruisers, 3 frigate4GroupU
            // groups and 2 frigate1GroupU groups, which draws seven more unit IDs.
            quest = new CampaignQuest();
            quest.title = "quest4_" + index.ToString();
            quest.description = "Travel to sector 4 to gain reinforcements.";
            objective = new CampaignQuestObjective();
            objective.parentQuest = quest.title;
            objective.type = "moveToNode";
            objective.goToNodes.Add(4);
            quest.objectives.Add(objective);
            questScreen = new CampaignDialogueData();
            questScreen.eventDescription = "Quest Complete";
            questOption = new CampaignDialogueOption();
            questOption.optionText = "1. Accept Reinforcements";
            questOption.resultType = "continue";
            questOption.reloadLevel = true;
            questOption.levelToReload = "alliedStation1";
            typeInfo = inGame.LookupUnitTypeInfo("uAssaultCruiser");
            for (int i = 0; i < 2; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "uAssaultCruiser";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                questOption.unitsToGive.Add(campaignFleetUnit);
            }
            // The frigate loops read typeInfo directly for numSelectionObjects and
            // selectionObjectType. This lookup must therefore name the same type string that the
            // loop assigns to each unit, or the groups would get another type's member count and
            // member type.
            typeInfo = inGame.LookupUnitTypeInfo("frigate4GroupU");
            for (int i = 0; i < 3; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "frigate4GroupU";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                // Each group gets its own new member list. Members carry a type and a health share
                // but no ID, unlike the group itself, which draws one from NextNewCampaignUnitID.
                campaignFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
                for (int j = 0; j < typeInfo.numSelectionObjects; j++)
                {
                    var cfUnit = new CampaignFleetUnit();
                    cfUnit.type = typeInfo.selectionObjectType;
                    // Health is split evenly across members. For example, a group with maxHealth
                    // 1200 and 4 selection objects gives each member 1200 / 4 = 300. If
                    // numSelectionObjects is 0, the loop body never runs, so the division is never
                    // reached and the list stays empty.
                    cfUnit.currentHealth = campaignFleetUnit.currentHealth / typeInfo.numSelectionObjects;
                    campaignFleetUnit.selectionObjects.Add(cfUnit);
                }
                questOption.unitsToGive.Add(campaignFleetUnit);
            }
            // frigate1GroupU is also the type that sentinelAttack spawns for enemy1 later in this
            // method. These groups are handed out through unitsToGive rather than spawned.
            typeInfo = inGame.LookupUnitTypeInfo("frigate1GroupU");
            for (int i = 0; i < 2; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "frigate1GroupU";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                campaignFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
                for (int j = 0; j < typeInfo.numSelectionObjects; j++)
                {
                    var cfUnit = new CampaignFleetUnit();
                    cfUnit.type = typeInfo.selectionObjectType;
                    // Same split as the frigate4GroupU groups, using the values from the
                    // frigate1GroupU lookup just above.
                    cfUnit.currentHealth = campaignFleetUnit.currentHealth / typeInfo.numSelectionObjects;
                    campaignFleetUnit.selectionObjects.Add(cfUnit);
                }
                questOption.unitsToGive.Add(campaignFleetUnit);
            }
            // Won screen, quest, then option: only after the third quest is attached is the
            // Continue option added to the welcome screen.
            questScreen.dialogueOptions.Add(questOption);
            quest.dialogueScreensWon.Add(questScreen);
            option.questsToGive.Add(quest);
            screen.dialogueOptions.Add(option);

            // A second option built the same way, labelled Skip. Its resultType is continue and it
            // has no next-screen candidate. It carries its own copies of quest1 and quest2, under
            // the same titles as the Continue option's quests.
            option = new CampaignDialogueOption();
            option.optionText = "1. Skip";
            option.resultType = "continue";
            quest = new CampaignQuest();
            quest.title = "quest1_" + index.ToString();
            // The same node-8 beatNode objective as the Continue path, worded around a stronghold
            // in the description and lost screen.
            quest.description = "Defeat the pirate stronghold located in the final node of the frontier zone.";
            objective = new CampaignQuestObjective();
            objective.parentQuest = quest.title;
            objective.type = "beatNode";
            objective.allowMultipleTries = true;
            objective.goToNodes.Add(8);
            quest.objectives.Add(objective);
            objective = new CampaignQuestObjective();
            objective.parentQuest = quest.title;
            objective.type = "underTurnCount";
            objective.turnCount = 2;
            questScreen = new CampaignDialogueData();
            questScreen.eventDescription = "Quest Complete";
            questOption = new CampaignDialogueOption();
            questOption.optionText = "1. Quest Complete";
            questOption.resultType = "continue";
            // The same 1000 ore on completion as the Continue path's quest1.
            questOption.oreToGive = 1000f;
            questScreen.dialogueOptions.Add(questOption);
            quest.dialogueScreensWon.Add(questScreen);
            questScreen = new CampaignDialogueData();
            questScreen.eventDescription = "You have failed to destroy the pirate stronghold.";
            questOption = new CampaignDialogueOption();
            questOption.optionText = "1. Continue";
            questOption.resultType = "continue";
            questScreen.dialogueOptions.Add(questOption);
            quest.dialogueScreensLost.Add(questScreen);
            option.questsToGive.Add(quest);

            // This quest2 matches the Continue path's version except for its reward: two artillery
            // cruisers and no upgraded cruisers.
            quest = new CampaignQuest();
            quest.title = "quest2_" + index.ToString();
            quest.description = "Travel to the allied base in sector 7 to gain additional reinforcements.";
            objective = new CampaignQuestObjective();
            objective.parentQuest = quest.title;
            objective.type = "moveToNode";
            objective.goToNodes.Add(7);
            quest.objectives.Add(objective);
            questScreen = new CampaignDialogueData();
            questScreen.eventDescription = "Quest Complete";
            questOption = new CampaignDialogueOption();
            // The label states the count as plain text, so it must be kept in step with the loop
            // bound of 2 below.
            questOption.optionText = "1. Accept Reward: Artillery Cruiser x 2";
            questOption.resultType = "continue";
            questOption.reloadLevel = true;
            questOption.levelToReload = "alliedStation1";
            typeInfo = inGame.LookupUnitTypeInfo("uArtilleryCruiser");
            // Two more IDs are drawn here, so building this node consumes 15 unit IDs in all: 6
            // for the first quest2 reward, 7 for quest4 and 2 for this one.
            for (int i = 0; i < 2; i++)
            {
                campaignFleetUnit = new CampaignFleetUnit();
                campaignFleetUnit.type = "uArtilleryCruiser";
                campaignFleetUnit.id = inGame.NextNewCampaignUnitID();
                campaignFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
                questOption.unitsToGive.Add(campaignFleetUnit);
            }
            questScreen.dialogueOptions.Add(questOption);
            quest.dialogueScreensWon.Add(questScreen);
            option.questsToGive.Add(quest);

            // Appended only now, after everything reachable from it has been built; this is the
            // first screen this method adds.
            dialogueScreens.Add(screen);

            ///////////////
            /// dialogue ////
            ///////////////

            screen = new CampaignDialogueData();
            // Informational screen about trade stations. Its only option moves on to index 2.
            screen.eventDescription = "Note that nodes marked with a blue or gray hexagon symbol: \n[image][2][2.5][TC_3][n]\nwill contain a neutral trade station which will allow you to repair or purchase new ships, although you will often be asked to complete a mission before gaining access to these stations.";
            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1f));
            screen.dialogueOptions.Add(option);
            dialogueScreens.Add(screen);

            ///////////////
            /// dialogue ////
            ///////////////

            screen = new CampaignDialogueData();
            // Explains enemy nodes and command ship deployment, then continues to index 3.
            screen.eventDescription = "Yellow, Orange, or Red nodes represent sectors with a known enemy presence. Nodes marked with a hexagon symbol: \n[image][2][2.5][TC_1][n]\nwill contain a more fortified enemy position, and will often pose more of a challenge.\n\n Sometimes you may wish to deploy an additional Command Ship during the battle. Be careful where you deploy your Command Ships; your fleet's surviving combat units will continue to the next battle, but once you deploy a Command Ship it will remain behind permanently in that sector.";
            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1f));
            screen.dialogueOptions.Add(option);
            dialogueScreens.Add(screen);

            ///////////////
            /// dialogue ////
            ///////////////

            screen = new CampaignDialogueData();
            // Explains the final sector and continues to index 4, the same target the welcome
            // screen's Continue option uses.
            screen.eventDescription = "In order to complete this stage of the campaign, you must clear the final sector, marked by the following icon:\n[image][2][2.5][TC_2][n]\nThis sector will contain an enemy boss representing one of the opposing factions, and will be more difficult than previous sectors, so make sure to build up a strong fleet before attempting it.";
            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1f));
            screen.dialogueOptions.Add(option);
            dialogueScreens.Add(screen);

            ///////////////
            /// dialogue ////
            ///////////////

            screen = new CampaignDialogueData();
            // Battle screen. Its option launches the tutorial fight, and its battleOutcomes hold
            // the result screens that follow.
            screen.eventDescription = "In the first sector you will learn the fundamentals of controling your fleet, as well as the role of flagships in battle.";
            screen.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            option = new CampaignDialogueOption();
            option.optionText = "1. Begin Campaign";
            // triggerSet 1 matches the value that every trigger built in this method adds to its
            // triggerSets. Both outcomes below copy it from this option.
            option.resultType = "battle";
            option.triggerSet = 1;
            option.conditionsDefeat = 1;
            option.conditionsVictory = 0;
            // Both enemy owner strings are listed. enemy1 is the owner the triggers below spawn,
            // order and check.
            option.enemiesList.Add("enemy1");
            option.enemiesList.Add("enemy2");
            // Both salvage multipliers are zero for this battle, for ore and for credits alike.
            option.salvagesOreMultiplier = 0f;
            option.salvagesCreditsMultiplier = 0f;
            // A timer condition with timeRemaining 30, tied to system 1, in set 1. The trigger has
            // no results, and no other trigger here names conditionTime1.
            Trigger conditionTime1Trigger = new Trigger();
            conditionTime1Trigger.idString = "conditionTime1";
            conditionTime1Trigger.triggerSets.Add(1);
            TriggerConditionTimer conditionTime1Timer = new TriggerConditionTimer();
            conditionTime1Timer.timeRemaining = 30f;
            conditionTime1Timer.tiedToSystem = true;
            conditionTime1Timer.systemID = 1;
            conditionTime1Trigger.conditions.Add(conditionTime1Timer);
            triggers.Add(conditionTime1Trigger);
            // Victory outcome. It names victoryConditions in outcomeConditionTriggers, and its
            // screens run from battle results through an interface tour to a credit reward.
            CampaignBattleOutcome victoryOutcome = new CampaignBattleOutcome();
            // Both outcomes copy the option's trigger set, so they must be built after
            // option.triggerSet is assigned.
            victoryOutcome.triggerSet = option.triggerSet;
            victoryOutcome.reconDescription = "Empty sector";
            // This must equal the idString of the last trigger built in this method. Both are
            // plain string literals, so a rename has to change both.
            victoryOutcome.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData victoryScreen = new CampaignDialogueData();
            // The first result screen comes from a named template via InitDialogue with the node's
            // seed, rather than being filled in by hand. The fallback outcome starts the same way.
            victoryScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 7);
            victoryOutcome.resultDialogueData.Add(victoryScreen);
            victoryScreen = new CampaignDialogueData();
            // Start of the interface tour. Each tour screen moves on with changeScreen to the next
            // index in turn (8, 9, 10, then 11), and the last tour screen uses continue instead.
            victoryScreen.eventDescription = "Good job, commander. Before you move on, you should familiarize yourself with the campaign interface.\n\nThe main panel, where you're reading this message contains the interface for moving your fleet from node to node, as well as any dialogue messages you might receive at each node.";
            victoryScreen.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            CampaignDialogueOption victoryOption = new CampaignDialogueOption();
            victoryOption.optionText = "1. Continue";
            victoryOption.resultType = "changeScreen";
            victoryOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(8, 1f));
            victoryScreen.dialogueOptions.Add(victoryOption);
            victoryOutcome.resultDialogueData.Add(victoryScreen);
            victoryScreen = new CampaignDialogueData();
            victoryScreen.eventDescription = "On the right side of the screen, you'll see two panels. The lower panel will display information about the current campaign node, while the upper panel contains various tabs showing information about your current fleet.\n\nIf you click on the \"Flagship\" tab, you'll see an \"Edit Modules\" button. This will open a new menu where you can swap out any flagship modules you have between battles.";
            victoryScreen.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            victoryOption = new CampaignDialogueOption();
            victoryOption.optionText = "1. Continue";
            victoryOption.resultType = "changeScreen";
            victoryOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(9, 1f));
            victoryScreen.dialogueOptions.Add(victoryOption);
            victoryOutcome.resultDialogueData.Add(victoryScreen);
            victoryScreen = new CampaignDialogueData();
            victoryScreen.eventDescription = "There are also tabs where you can keep track of any currently active quests, or check your status with the various factions you'll encounter during the campaign.\n\nAny time you take sides during a battle or otherwise interact with one of these independent factions, your standing with them will change. You may even gain access to special events if you are on good terms with a specific faction.";
            victoryScreen.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            victoryOption = new CampaignDialogueOption();
            victoryOption.optionText = "1. Continue";
            victoryOption.resultType = "changeScreen";
            victoryOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(10, 1f));
            victoryScreen.dialogueOptions.Add(victoryOption);
            victoryOutcome.resultDialogueData.Add(victoryScreen);
            victoryScreen = new CampaignDialogueData();
            victoryScreen.eventDescription = "Finally, the \"Techs\" tab will show the list of techs that you have unlocked during the course of this campaign. Techs that are unlocked in this screen will be automatically unlocked every time you enter into a battle, whereas normally you would have to spend time and credits to unlock them in each battle.\n\nAt the start of each new Zone in the campaign, you will be given a new tech. Additionally, each time you start a new campaign, you will be given extra techs depending on how successful your last attempted campaign was.\n\nSome techs, such as the Imperial techs, are especially valuable as they cannot normally be researched during a skirmish by a Union fleet such as ours.";
            victoryScreen.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            victoryOption = new CampaignDialogueOption();
            victoryOption.optionText = "1. Continue";
            victoryOption.resultType = "changeScreen";
            victoryOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(11, 1f));
            victoryScreen.dialogueOptions.Add(victoryOption);
            victoryOutcome.resultDialogueData.Add(victoryScreen);
            victoryScreen = new CampaignDialogueData();
            victoryScreen.eventDescription = "From here on out, sectors will start to contain actual combat scenerios. Remember what you learned, and good luck.";
            victoryScreen.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";
            victoryOption = new CampaignDialogueOption();
            victoryOption.optionText = "1. Continue";
            victoryOption.resultType = "continue";
            // The closing tour screen pays 500 credits and continues. It is the only screen in
            // either outcome with a reward.
            victoryOption.creditsToGive = 500f;
            victoryScreen.dialogueOptions.Add(victoryOption);
            victoryOutcome.resultDialogueData.Add(victoryScreen);
            // A last plain screen, matching the outcome's reconDescription.
            victoryScreen = new CampaignDialogueData();
            victoryScreen.eventDescription = "Empty sector";
            victoryOption = new CampaignDialogueOption();
            victoryOption.optionText = "1. Continue";
            victoryOption.resultType = "continue";
            victoryScreen.dialogueOptions.Add(victoryOption);
            victoryOutcome.resultDialogueData.Add(victoryScreen);
            screen.battleOutcomes.Add(victoryOutcome);
            // Second outcome with the same trigger set but no outcomeConditionTriggers entry. Its
            // screens are the template result screen and two plain messages.
            CampaignBattleOutcome fallbackOutcome = new CampaignBattleOutcome();
            fallbackOutcome.triggerSet = option.triggerSet;
            fallbackOutcome.reconDescription = "Empty sector";
            CampaignDialogueData fallbackScreen = new CampaignDialogueData();
            fallbackScreen.InitDialogue(inGame, inSeed, "battleResultsMessage1", 7);
            fallbackOutcome.resultDialogueData.Add(fallbackScreen);
            fallbackScreen = new CampaignDialogueData();
            fallbackScreen.eventDescription = "You have failed to mine the required amount";
            CampaignDialogueOption fallbackOption = new CampaignDialogueOption();
            fallbackOption.optionText = "1. Continue";
            fallbackOption.resultType = "continue";
            fallbackScreen.dialogueOptions.Add(fallbackOption);
            fallbackOutcome.resultDialogueData.Add(fallbackScreen);
            fallbackScreen = new CampaignDialogueData();
            fallbackScreen.eventDescription = "There is nothing interesting in this sector";
            fallbackOption = new CampaignDialogueOption();
            fallbackOption.optionText = "1. Continue";
            fallbackOption.resultType = "continue";
            fallbackScreen.dialogueOptions.Add(fallbackOption);
            fallbackOutcome.resultDialogueData.Add(fallbackScreen);
            screen.battleOutcomes.Add(fallbackOutcome);
            // The battle option is attached after both outcomes are on the screen. The outcomes
            // belong to the screen, not the option.
            screen.dialogueOptions.Add(option);
            dialogueScreens.Add(screen);

            ///////////////
            /// dialogue ////
            ///////////////

            screen = new CampaignDialogueData();
            // Sixth and last screen this method adds: a plain message whose option only continues.
            screen.eventDescription = "There is nothing interesting in this sector.";
            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "continue";
            screen.dialogueOptions.Add(option);
            dialogueScreens.Add(screen);

            #region battleEvent1
            //beginning of battlesceen1 events
            Trigger intro1Trigger = new Trigger();
            // First trigger, with no conditions. It hides the interface and turns input off while
            // the camera intro below plays. wave1Info restores both later, as does skipIntro.
            intro1Trigger.idString = "intro1";
            intro1Trigger.triggerSets.Add(1);
            TriggerResultHideInterface intro1Hide = new TriggerResultHideInterface();
            intro1Hide.hide = true;
            intro1Trigger.results.Add(intro1Hide);
            TriggerResultAllowInput intro1Input = new TriggerResultAllowInput();
            intro1Input.allow = false;
            intro1Trigger.results.Add(intro1Input);
            triggers.Add(intro1Trigger);
            Trigger cameraIntro1Trigger = new Trigger();
            cameraIntro1Trigger.idString = "cameraIntro1";
            cameraIntro1Trigger.triggerSets.Add(1);
            // Two camera orders queued on one result. The first, with time 0.01, brings the camera
            // to (800000, 0, -800000) almost at once. The second glides it to (100000, 0, 100000)
            // over time 5, while the zoom goes from (0, 750000, -1250000) to (0, 200000, -400000).
            // Only the first sets clockwise, to -1.
            TriggerResultCameraMove cameraIntro1Camera = new TriggerResultCameraMove();
            CameraMoveOrder cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move.endPos = new Vector3(800000f, 0f, -800000f);
            cameraIntro1Move.endRot = new Vector3(0f, (float)Math.PI / 2f, 0f);
            cameraIntro1Move.clockwise = -1f;
            cameraIntro1Move.speed = 100f;
            cameraIntro1Move.zoomSpeed = 25f;
            cameraIntro1Move.endZoom = new Vector3(0f, 750000f, -1250000f);
            cameraIntro1Move.useTime = true;
            cameraIntro1Move.time = 0.01f;
            cameraIntro1Camera.moveOrders.Add(cameraIntro1Move);
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move.endPos = new Vector3(100000f, 0f, 100000f);
            cameraIntro1Move.endRot = new Vector3(0f, (float)Math.PI / 2f, 0f);
            cameraIntro1Move.speed = 100f;
            cameraIntro1Move.zoomSpeed = 25f;
            cameraIntro1Move.endZoom = new Vector3(0f, 200000f, -400000f);
            cameraIntro1Move.useTime = true;
            cameraIntro1Move.time = 5f;
            cameraIntro1Camera.moveOrders.Add(cameraIntro1Move);
            cameraIntro1Trigger.results.Add(cameraIntro1Camera);
            triggers.Add(cameraIntro1Trigger);
            Trigger cameraIntro2Trigger = new Trigger();
            cameraIntro2Trigger.idString = "cameraIntro2";
            cameraIntro2Trigger.triggerSets.Add(1);
            // Runs once cameraIntro1 completes. Over time 5 it turns the rotation to 2π, a full
            // turn, and ends at (0, 0, 150000) with zoom (0, 200000, -200000).
            TriggerConditionTriggersCompleted cameraIntro2Condition = new TriggerConditionTriggersCompleted();
            cameraIntro2Condition.triggerStrings.Add("cameraIntro1");
            cameraIntro2Trigger.conditions.Add(cameraIntro2Condition);
            TriggerResultCameraMove cameraIntro2Camera = new TriggerResultCameraMove();
            CameraMoveOrder cameraIntro2Move = new CameraMoveOrder();
            cameraIntro2Move = new CameraMoveOrder();
            cameraIntro2Move.endPos = new Vector3(0f, 0f, 150000f);
            cameraIntro2Move.endRot = new Vector3(0f, (float)Math.PI * 2f, 0f);
            cameraIntro2Move.speed = 100f;
            cameraIntro2Move.zoomSpeed = 25f;
            cameraIntro2Move.endZoom = new Vector3(0f, 200000f, -200000f);
            cameraIntro2Move.useTime = true;
            cameraIntro2Move.time = 5f;
            cameraIntro2Camera.moveOrders.Add(cameraIntro2Move);
            cameraIntro2Trigger.results.Add(cameraIntro2Camera);
            triggers.Add(cameraIntro2Trigger);
            Trigger skipIntroTrigger = new Trigger();
            skipIntroTrigger.idString = "skipIntro";
            skipIntroTrigger.triggerSets.Add(1);
            // Escape skips the intro. The interface and input come back, and both camera triggers
            // are satisfied, so anything waiting on cameraIntro2, such as introMessage, need not
            // wait for the glide to finish.
            TriggerConditionKeysPressed skipIntroKeys = new TriggerConditionKeysPressed();
            skipIntroKeys.keyTypes.Add(Keys.Escape);
            skipIntroTrigger.conditions.Add(skipIntroKeys);
            TriggerResultHideInterface skipIntroHide = new TriggerResultHideInterface();
            skipIntroHide.hide = false;
            skipIntroTrigger.results.Add(skipIntroHide);
            TriggerResultAllowInput skipIntroInput = new TriggerResultAllowInput();
            skipIntroInput.allow = true;
            skipIntroTrigger.results.Add(skipIntroInput);
            TriggerResultSatisfyTrigger skipIntroSatisfy = new TriggerResultSatisfyTrigger();
            skipIntroSatisfy.triggerStrings.Add("cameraIntro1");
            skipIntroSatisfy.triggerStrings.Add("cameraIntro2");
            skipIntroTrigger.results.Add(skipIntroSatisfy);
            triggers.Add(skipIntroTrigger);
            Trigger skipIntro2Trigger = new Trigger();
            skipIntro2Trigger.idString = "skipIntro2";
            skipIntro2Trigger.triggerSets.Add(1);
            // Follows skipIntro with a 0.1-time move to the same end point and zoom as
            // cameraIntro2, but with absoluteRotation set and rotation zero. It is the only move
            // here that sets absoluteRotation.
            TriggerConditionTriggersCompleted skipIntro2Condition = new TriggerConditionTriggersCompleted();
            skipIntro2Condition.triggerStrings.Add("skipIntro");
            skipIntro2Trigger.conditions.Add(skipIntro2Condition);
            TriggerResultCameraMove skipIntro2Camera = new TriggerResultCameraMove();
            CameraMoveOrder skipIntro2Move = new CameraMoveOrder();
            skipIntro2Move = new CameraMoveOrder();
            skipIntro2Move.endPos = new Vector3(0f, 0f, 150000f);
            skipIntro2Move.endRot = new Vector3(0f, 0f, 0f);
            skipIntro2Move.absoluteRotation = true;
            skipIntro2Move.speed = 100f;
            skipIntro2Move.zoomSpeed = 25f;
            skipIntro2Move.endZoom = new Vector3(0f, 200000f, -200000f);
            skipIntro2Move.useTime = true;
            skipIntro2Move.time = 0.1f;
            skipIntro2Camera.moveOrders.Add(skipIntro2Move);
            skipIntro2Trigger.results.Add(skipIntro2Camera);
            triggers.Add(skipIntro2Trigger);
            Trigger introMessageTrigger = new Trigger();
            introMessageTrigger.idString = "introMessage";
            introMessageTrigger.triggerSets.Add(1);
            // Two conditions: cameraIntro2 completed, and a 0.2 timer with tiedToSystem false. The
            // results hide the interface and turn input off again, undoing what skipIntro
            // restored, and then show the first panel. The trigger also satisfies skipIntro and
            // skipIntro2, so both skip triggers are marked done once this message is up.
            TriggerConditionTriggersCompleted introMessageCondition = new TriggerConditionTriggersCompleted();
            introMessageCondition.triggerStrings.Add("cameraIntro2");
            introMessageTrigger.conditions.Add(introMessageCondition);
            TriggerConditionTimer introMessageTimer = new TriggerConditionTimer();
            introMessageTimer.timeRemaining = 0.2f;
            introMessageTimer.tiedToSystem = false;
            introMessageTrigger.conditions.Add(introMessageTimer);
            TriggerResultHideInterface introMessageHide = new TriggerResultHideInterface();
            introMessageHide.hide = true;
            introMessageTrigger.results.Add(introMessageHide);
            TriggerResultAllowInput introMessageInput = new TriggerResultAllowInput();
            introMessageInput.allow = false;
            introMessageTrigger.results.Add(introMessageInput);
            // Settings repeated on every message panel in this chain: Init(inGame) first, then
            // scale 1.15, typeText off, typingSpeed 90, timeRemaining 10, fontSize 0.9, fontType
            // 2, infiniteTime on and heightScale 1. Only the title, text, image, button label,
            // widthScale and text color vary from panel to panel.
            TriggerResultDisplayMessagePanel introMessagePanel = new TriggerResultDisplayMessagePanel();
            introMessagePanel.Init(inGame);
            introMessagePanel.titleString = "Objectives:";
            introMessagePanel.messageString = "Alright, it's time for you to get a crash course in battlefield tactics.\n\nYour fleet has warped in to an unexplored sector via a wormhole. During the campaign, you will repeat this process many times, often encountering enemy fleets.\nClick \"Next\" to continue.";
            introMessagePanel.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            introMessagePanel.buttonString = "Next";
            introMessagePanel.scale = 1.15f;
            introMessagePanel.typeText = false;
            introMessagePanel.typingSpeed = 90f;
            introMessagePanel.timeRemaining = 10f;
            introMessagePanel.fontSize = 0.9f;
            introMessagePanel.fontType = 2;
            introMessagePanel.infiniteTime = true;
            introMessagePanel.heightScale = 1f;
            introMessagePanel.widthScale = 1.5f;
            introMessagePanel.textColor = new Color(241, 227, 159);
            introMessageTrigger.results.Add(introMessagePanel);
            TriggerResultSatisfyTrigger introMessageSatisfy = new TriggerResultSatisfyTrigger();
            introMessageSatisfy.triggerStrings.Add("skipIntro");
            introMessageSatisfy.triggerStrings.Add("skipIntro2");
            introMessageTrigger.results.Add(introMessageSatisfy);
            triggers.Add(introMessageTrigger);
            Trigger wave1InfoTrigger = new Trigger();
            wave1InfoTrigger.idString = "wave1Info";
            wave1InfoTrigger.triggerSets.Add(1);
            // Completes off introMessage. It restores the interface and input that introMessage
            // removed and sets pauseState false. introMessage2 waits on the same completion, so
            // the two become eligible together.
            TriggerConditionTriggersCompleted wave1InfoCondition = new TriggerConditionTriggersCompleted();
            wave1InfoCondition.triggerStrings.Add("introMessage");
            wave1InfoTrigger.conditions.Add(wave1InfoCondition);
            TriggerResultHideInterface wave1InfoHide = new TriggerResultHideInterface();
            wave1InfoHide.hide = false;
            wave1InfoTrigger.results.Add(wave1InfoHide);
            TriggerResultAllowInput wave1InfoInput = new TriggerResultAllowInput();
            wave1InfoInput.allow = true;
            wave1InfoTrigger.results.Add(wave1InfoInput);
            TriggerResultTogglePause wave1InfoPause = new TriggerResultTogglePause();
            wave1InfoPause.pauseState = false;
            wave1InfoTrigger.results.Add(wave1InfoPause);
            triggers.Add(wave1InfoTrigger);
            Trigger introMessage2Trigger = new Trigger();
            introMessage2Trigger.idString = "introMessage2";
            introMessage2Trigger.triggerSets.Add(1);
            // Camera movement panel. From here each panel waits on the previous panel's idString,
            // giving a fixed order: introMessage2, cameraRotations, unitSelection, moveToTarget,
            // flagshipIntro.
            TriggerConditionTriggersCompleted introMessage2Condition = new TriggerConditionTriggersCompleted();
            introMessage2Condition.triggerStrings.Add("introMessage");
            introMessage2Trigger.conditions.Add(introMessage2Condition);
            TriggerResultDisplayMessagePanel introMessage2Panel = new TriggerResultDisplayMessagePanel();
            introMessage2Panel.Init(inGame);
            introMessage2Panel.titleString = "Camera Movement";
            introMessage2Panel.messageString = "First you must learn how to control the camera. You can move the camera by several different methods:\n\n1) Press the middle mouse button (or right mouse button when no units are selected) and drag to move the camera (inverse scrolling can be enabled/disabled in the options menu.)\n\n2) Move the mouse to the edge of the screen (can be enabled/disabled in the Options Menu.)\n\n3) Left click on the minimap in the bottom right corner of the screen to center the camera on that location.\n\nClick \"Next\" when you are ready to continue.";
            introMessage2Panel.buttonString = "Next";
            introMessage2Panel.scale = 1.15f;
            introMessage2Panel.typeText = false;
            introMessage2Panel.typingSpeed = 90f;
            introMessage2Panel.timeRemaining = 10f;
            introMessage2Panel.fontSize = 0.9f;
            introMessage2Panel.fontType = 2;
            introMessage2Panel.infiniteTime = true;
            introMessage2Panel.heightScale = 1f;
            introMessage2Panel.widthScale = 1.25f;
            introMessage2Panel.textColor = new Color(241, 227, 159);
            introMessage2Trigger.results.Add(introMessage2Panel);
            triggers.Add(introMessage2Trigger);
            Trigger cameraRotationsTrigger = new Trigger();
            // The conditions in this chain name their predecessors by idString. None of them reads
            // the numeric id field set here.
            cameraRotationsTrigger.id = 5;
            cameraRotationsTrigger.idString = "cameraRotations";
            cameraRotationsTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted cameraRotationsCondition = new TriggerConditionTriggersCompleted();
            cameraRotationsCondition.triggerStrings.Add("introMessage2");
            cameraRotationsTrigger.conditions.Add(cameraRotationsCondition);
            TriggerResultDisplayMessagePanel cameraRotationsPanel = new TriggerResultDisplayMessagePanel();
            cameraRotationsPanel.Init(inGame);
            cameraRotationsPanel.titleString = "Camera Rotations";
            cameraRotationsPanel.messageString = "You may also wish to rotate the camera to get a better view of the battlefield.\n\nIn order to rotate the camera, press the middle mouse button and drag while holding down the Ctrl key.\n\nYou can also rotate the camera around the vertical axis by pressing and dragging the middle mouse button while holding the Shift key.\n\nClick \"Next\" when you are ready to continue.";
            cameraRotationsPanel.buttonString = "Next";
            cameraRotationsPanel.scale = 1.15f;
            cameraRotationsPanel.typeText = false;
            cameraRotationsPanel.typingSpeed = 90f;
            cameraRotationsPanel.timeRemaining = 10f;
            cameraRotationsPanel.fontSize = 0.9f;
            cameraRotationsPanel.fontType = 2;
            cameraRotationsPanel.infiniteTime = true;
            cameraRotationsPanel.heightScale = 1f;
            cameraRotationsPanel.widthScale = 1.25f;
            cameraRotationsPanel.textColor = new Color(241, 227, 159);
            cameraRotationsTrigger.results.Add(cameraRotationsPanel);
            triggers.Add(cameraRotationsTrigger);
            Trigger unitSelectionTrigger = new Trigger();
            unitSelectionTrigger.id = 3;
            unitSelectionTrigger.idString = "unitSelection";
            unitSelectionTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted unitSelectionCondition = new TriggerConditionTriggersCompleted();
            unitSelectionCondition.triggerStrings.Add("cameraRotations");
            unitSelectionTrigger.conditions.Add(unitSelectionCondition);
            TriggerResultDisplayMessagePanel unitSelectionPanel = new TriggerResultDisplayMessagePanel();
            unitSelectionPanel.Init(inGame);
            unitSelectionPanel.titleString = "Unit Selection";
            // This panel, moveToTarget and issueFormationsOrder leave textColor unset and use
            // widthScale 1.25. The panels that show an image use 1.5 and the shared text color.
            unitSelectionPanel.messageString = "Now, select all of your units by left clicking and dragging a box around them.\n\n[image][8.5][8.5][T1_1][b]\nClick \"Next\" when you are ready to continue.";
            unitSelectionPanel.buttonString = "Next";
            unitSelectionPanel.scale = 1.15f;
            unitSelectionPanel.typeText = false;
            unitSelectionPanel.typingSpeed = 90f;
            unitSelectionPanel.timeRemaining = 10f;
            unitSelectionPanel.fontSize = 0.9f;
            unitSelectionPanel.fontType = 2;
            unitSelectionPanel.infiniteTime = true;
            unitSelectionPanel.heightScale = 1f;
            unitSelectionPanel.widthScale = 1.25f;
            unitSelectionTrigger.results.Add(unitSelectionPanel);
            triggers.Add(unitSelectionTrigger);
            Trigger moveToTargetTrigger = new Trigger();
            moveToTargetTrigger.id = 5;
            moveToTargetTrigger.idString = "moveToTarget";
            moveToTargetTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted moveToTargetCondition = new TriggerConditionTriggersCompleted();
            moveToTargetCondition.triggerStrings.Add("unitSelection");
            moveToTargetTrigger.conditions.Add(moveToTargetCondition);
            TriggerResultDisplayMessagePanel moveToTargetPanel = new TriggerResultDisplayMessagePanel();
            moveToTargetPanel.Init(inGame);
            moveToTargetPanel.titleString = "Unit Movement";
            moveToTargetPanel.messageString = "You can give selected units move orders by [moveClicking] . You should also know that information about the selected units, including abilities will be shown in the bottom of the screen whenever units are selected.";
            moveToTargetPanel.buttonString = "Next";
            moveToTargetPanel.scale = 1.15f;
            moveToTargetPanel.typeText = false;
            moveToTargetPanel.typingSpeed = 90f;
            moveToTargetPanel.timeRemaining = 10f;
            moveToTargetPanel.fontSize = 0.9f;
            moveToTargetPanel.fontType = 2;
            moveToTargetPanel.infiniteTime = true;
            moveToTargetPanel.heightScale = 1f;
            moveToTargetPanel.widthScale = 1.25f;
            moveToTargetTrigger.results.Add(moveToTargetPanel);
            triggers.Add(moveToTargetTrigger);
            // Flagship section, where panels and highlights interleave. Each highlight trigger
            // waits on the same completion as one panel and is satisfied by the next panel's
            // trigger. flagshipIntroHighlight runs beside flagshipIntro and is satisfied by
            // flagshipIntro2. flagshipProductionHighlight runs beside flagshipIntro2 and is
            // satisfied by flagshipIntro3. flagshipAbilityHighlight runs beside flagshipIntro3 and
            // is satisfied by formationsOrder.
            Trigger flagshipIntroTrigger = new Trigger();
            flagshipIntroTrigger.idString = "flagshipIntro";
            flagshipIntroTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted flagshipIntroCondition = new TriggerConditionTriggersCompleted();
            flagshipIntroCondition.triggerStrings.Add("moveToTarget");
            flagshipIntroTrigger.conditions.Add(flagshipIntroCondition);
            TriggerResultDisplayMessagePanel flagshipIntroPanel = new TriggerResultDisplayMessagePanel();
            flagshipIntroPanel.Init(inGame);
            flagshipIntroPanel.titleString = "Flagships";
            flagshipIntroPanel.messageString = "The largest and most important ship in your fleet is the Flagship. Flagships can be equipped with various modules that allow them to fight, gather resources, produce units, and access support abilities.\n\nUnlike regular Command Ships, Flagships cannot construct new modules during a battle, so you will still have to deploy a Command Ship from your fleet portal if you wish to have access to full base building.";
            flagshipIntroPanel.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            flagshipIntroPanel.buttonString = "Next";
            flagshipIntroPanel.scale = 1.15f;
            flagshipIntroPanel.typeText = false;
            flagshipIntroPanel.typingSpeed = 90f;
            flagshipIntroPanel.timeRemaining = 10f;
            flagshipIntroPanel.fontSize = 0.9f;
            flagshipIntroPanel.fontType = 2;
            flagshipIntroPanel.infiniteTime = true;
            flagshipIntroPanel.heightScale = 1f;
            flagshipIntroPanel.widthScale = 1.5f;
            flagshipIntroPanel.textColor = new Color(241, 227, 159);
            flagshipIntroTrigger.results.Add(flagshipIntroPanel);
            triggers.Add(flagshipIntroTrigger);
            Trigger flagshipIntroHighlightTrigger = new Trigger();
            flagshipIntroHighlightTrigger.idString = "flagshipIntroHighlight";
            flagshipIntroHighlightTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted flagshipIntroHighlightCondition = new TriggerConditionTriggersCompleted();
            flagshipIntroHighlightCondition.triggerStrings.Add("moveToTarget");
            flagshipIntroHighlightTrigger.conditions.Add(flagshipIntroHighlightCondition);
            // Selects units across the whole map that match both owner player and type flagship,
            // then flashes them pale green. Alpha goes up to 0.6 and down to 0.25 with period
            // 0.75. Every highlight result in this method uses these same values and differs only
            // in the unit type.
            TriggerResultHighlightUnits flagshipIntroHighlightResult = new TriggerResultHighlightUnits();
            flagshipIntroHighlightResult.updateSelectedIDs = true;
            flagshipIntroHighlightResult.triggerUpdateSelectedIDs.entireMap = true;
            flagshipIntroHighlightResult.triggerUpdateSelectedIDs.matchPlayer = true;
            flagshipIntroHighlightResult.triggerUpdateSelectedIDs.matchType = true;
            flagshipIntroHighlightResult.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            flagshipIntroHighlightResult.triggerUpdateSelectedIDs.owners.Add("player");
            flagshipIntroHighlightResult.maxHighlightAlpha = 0.6f;
            flagshipIntroHighlightResult.flashPeriod = 0.75f;
            flagshipIntroHighlightResult.flashMin = 0.25f;
            flagshipIntroHighlightResult.highlightColor = new Vector3(0.75f, 1f, 0.75f);
            flagshipIntroHighlightTrigger.results.Add(flagshipIntroHighlightResult);
            triggers.Add(flagshipIntroHighlightTrigger);
            Trigger flagshipIntro2Trigger = new Trigger();
            flagshipIntro2Trigger.idString = "flagshipIntro2";
            flagshipIntro2Trigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted flagshipIntro2Condition = new TriggerConditionTriggersCompleted();
            flagshipIntro2Condition.triggerStrings.Add("flagshipIntro");
            flagshipIntro2Trigger.conditions.Add(flagshipIntro2Condition);
            TriggerResultDisplayMessagePanel flagshipIntro2Panel = new TriggerResultDisplayMessagePanel();
            flagshipIntro2Panel.Init(inGame);
            flagshipIntro2Panel.titleString = "Flagship Unit Production";
            flagshipIntro2Panel.messageString = "When a flagship has a refinery as well as a shipyard or other unit producing module, you will be able to collect scrap metal and produce additional units during a battle.\n\nIt is important to note that units you produce in a battle will not join your fleet once the battle is over, they can only be used in the current map. Your persistent fleet units are identified with a star icon next to their healthbars, units produced during the battle will not have the star icon.";
            flagshipIntro2Panel.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            flagshipIntro2Panel.buttonString = "Next";
            flagshipIntro2Panel.scale = 1.15f;
            flagshipIntro2Panel.typeText = false;
            flagshipIntro2Panel.typingSpeed = 90f;
            flagshipIntro2Panel.timeRemaining = 10f;
            flagshipIntro2Panel.fontSize = 0.9f;
            flagshipIntro2Panel.fontType = 2;
            flagshipIntro2Panel.infiniteTime = true;
            flagshipIntro2Panel.heightScale = 1f;
            flagshipIntro2Panel.widthScale = 1.5f;
            flagshipIntro2Panel.textColor = new Color(241, 227, 159);
            flagshipIntro2Trigger.results.Add(flagshipIntro2Panel);
            TriggerResultSatisfyTrigger flagshipIntro2Satisfy = new TriggerResultSatisfyTrigger();
            flagshipIntro2Satisfy.triggerStrings.Add("flagshipIntroHighlight");
            flagshipIntro2Trigger.results.Add(flagshipIntro2Satisfy);
            triggers.Add(flagshipIntro2Trigger);
            Trigger flagshipProductionHighlightTrigger = new Trigger();
            flagshipProductionHighlightTrigger.idString = "flagshipProductionHighlight";
            flagshipProductionHighlightTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted flagshipProductionHighlightCondition = new TriggerConditionTriggersCompleted();
            flagshipProductionHighlightCondition.triggerStrings.Add("flagshipIntro");
            flagshipProductionHighlightTrigger.conditions.Add(flagshipProductionHighlightCondition);
            TriggerResultHighlightUnits flagshipProductionHighlightResult = new TriggerResultHighlightUnits();
            flagshipProductionHighlightResult.updateSelectedIDs = true;
            flagshipProductionHighlightResult.triggerUpdateSelectedIDs.entireMap = true;
            flagshipProductionHighlightResult.triggerUpdateSelectedIDs.matchPlayer = true;
            flagshipProductionHighlightResult.triggerUpdateSelectedIDs.matchType = true;
            // The highlight shown beside the production panel picks the FFighterShipyard1 module
            // type.
            flagshipProductionHighlightResult.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            flagshipProductionHighlightResult.triggerUpdateSelectedIDs.owners.Add("player");
            flagshipProductionHighlightResult.maxHighlightAlpha = 0.6f;
            flagshipProductionHighlightResult.flashPeriod = 0.75f;
            flagshipProductionHighlightResult.flashMin = 0.25f;
            flagshipProductionHighlightResult.highlightColor = new Vector3(0.75f, 1f, 0.75f);
            flagshipProductionHighlightTrigger.results.Add(flagshipProductionHighlightResult);
            triggers.Add(flagshipProductionHighlightTrigger);
            Trigger flagshipIntro3Trigger = new Trigger();
            flagshipIntro3Trigger.idString = "flagshipIntro3";
            flagshipIntro3Trigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted flagshipIntro3Condition = new TriggerConditionTriggersCompleted();
            flagshipIntro3Condition.triggerStrings.Add("flagshipIntro2");
            flagshipIntro3Trigger.conditions.Add(flagshipIntro3Condition);
            TriggerResultDisplayMessagePanel flagshipIntro3Panel = new TriggerResultDisplayMessagePanel();
            flagshipIntro3Panel.Init(inGame);
            flagshipIntro3Panel.titleString = "Flagship Abilities";
            flagshipIntro3Panel.messageString = "Some flagship modules can also support the rest of your fleet by applying temporary buffs. You should note that activating some of these ability modules such as the Speed Boost module will use up the flagship's energy reserves.\n\nFlagships behave slightly differently to other units in that while they start each battle with full energy, it does not replenish over time during the battle. You should therefore be careful to use these abilities at the most opportune moments.";
            flagshipIntro3Panel.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            flagshipIntro3Panel.buttonString = "Next";
            flagshipIntro3Panel.scale = 1.15f;
            flagshipIntro3Panel.typeText = false;
            flagshipIntro3Panel.typingSpeed = 90f;
            flagshipIntro3Panel.timeRemaining = 10f;
            flagshipIntro3Panel.fontSize = 0.9f;
            flagshipIntro3Panel.fontType = 2;
            flagshipIntro3Panel.infiniteTime = true;
            flagshipIntro3Panel.heightScale = 1f;
            flagshipIntro3Panel.widthScale = 1.5f;
            flagshipIntro3Panel.textColor = new Color(241, 227, 159);
            flagshipIntro3Trigger.results.Add(flagshipIntro3Panel);
            TriggerResultSatisfyTrigger flagshipIntro3Satisfy = new TriggerResultSatisfyTrigger();
            flagshipIntro3Satisfy.triggerStrings.Add("flagshipProductionHighlight");
            flagshipIntro3Trigger.results.Add(flagshipIntro3Satisfy);
            triggers.Add(flagshipIntro3Trigger);
            Trigger flagshipAbilityHighlightTrigger = new Trigger();
            flagshipAbilityHighlightTrigger.idString = "flagshipAbilityHighlight";
            flagshipAbilityHighlightTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted flagshipAbilityHighlightCondition = new TriggerConditionTriggersCompleted();
            flagshipAbilityHighlightCondition.triggerStrings.Add("flagshipIntro2");
            flagshipAbilityHighlightTrigger.conditions.Add(flagshipAbilityHighlightCondition);
            TriggerResultHighlightUnits flagshipAbilityHighlightResult = new TriggerResultHighlightUnits();
            flagshipAbilityHighlightResult.updateSelectedIDs = true;
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.entireMap = true;
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.matchPlayer = true;
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.matchType = true;
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.unitTypes.Add("FSpeedBoost1");
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.owners.Add("player");
            flagshipAbilityHighlightResult.maxHighlightAlpha = 0.6f;
            flagshipAbilityHighlightResult.flashPeriod = 0.75f;
            flagshipAbilityHighlightResult.flashMin = 0.25f;
            flagshipAbilityHighlightResult.highlightColor = new Vector3(0.75f, 1f, 0.75f);
            flagshipAbilityHighlightTrigger.results.Add(flagshipAbilityHighlightResult);
            // A second highlight result on the same trigger, this one for FShieldBoost1. A new
            // object is created rather than reusing the first, so the trigger carries one
            // highlight per module type.
            flagshipAbilityHighlightResult = new TriggerResultHighlightUnits();
            flagshipAbilityHighlightResult.updateSelectedIDs = true;
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.entireMap = true;
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.matchPlayer = true;
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.matchType = true;
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.unitTypes.Add("FShieldBoost1");
            flagshipAbilityHighlightResult.triggerUpdateSelectedIDs.owners.Add("player");
            flagshipAbilityHighlightResult.maxHighlightAlpha = 0.6f;
            flagshipAbilityHighlightResult.flashPeriod = 0.75f;
            flagshipAbilityHighlightResult.flashMin = 0.25f;
            flagshipAbilityHighlightResult.highlightColor = new Vector3(0.75f, 1f, 0.75f);
            flagshipAbilityHighlightTrigger.results.Add(flagshipAbilityHighlightResult);
            triggers.Add(flagshipAbilityHighlightTrigger);
            // Opens the formation lesson after flagshipIntro3 and satisfies the ability highlight
            // that was running beside that panel.
            Trigger formationsOrderTrigger = new Trigger();
            formationsOrderTrigger.idString = "formationsOrder";
            formationsOrderTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted formationsOrderCondition = new TriggerConditionTriggersCompleted();
            formationsOrderCondition.triggerStrings.Add("flagshipIntro3");
            formationsOrderTrigger.conditions.Add(formationsOrderCondition);
            TriggerResultDisplayMessagePanel formationsOrderPanel = new TriggerResultDisplayMessagePanel();
            formationsOrderPanel.Init(inGame);
            formationsOrderPanel.titleString = "Formation Move";
            formationsOrderPanel.messageString = "During battle, you can often gain a tactical advantage by micromanaging your units and positioning them to increase their effectiveness. The Formation Move Command is a particularly useful way to position your units and outflank enemy fleets during a battle.";
            formationsOrderPanel.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            formationsOrderPanel.buttonString = "Next";
            formationsOrderPanel.scale = 1.15f;
            formationsOrderPanel.typeText = false;
            formationsOrderPanel.typingSpeed = 90f;
            formationsOrderPanel.timeRemaining = 10f;
            formationsOrderPanel.fontSize = 0.9f;
            formationsOrderPanel.fontType = 2;
            formationsOrderPanel.infiniteTime = true;
            formationsOrderPanel.heightScale = 1f;
            formationsOrderPanel.widthScale = 1.5f;
            formationsOrderPanel.textColor = new Color(241, 227, 159);
            formationsOrderTrigger.results.Add(formationsOrderPanel);
            TriggerResultSatisfyTrigger formationsOrderSatisfy = new TriggerResultSatisfyTrigger();
            formationsOrderSatisfy.triggerStrings.Add("flagshipAbilityHighlight");
            formationsOrderTrigger.results.Add(formationsOrderSatisfy);
            triggers.Add(formationsOrderTrigger);
            Trigger formationsOrder2Trigger = new Trigger();
            formationsOrder2Trigger.idString = "formationsOrder2";
            formationsOrder2Trigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted formationsOrder2Condition = new TriggerConditionTriggersCompleted();
            formationsOrder2Condition.triggerStrings.Add("formationsOrder");
            formationsOrder2Trigger.conditions.Add(formationsOrder2Condition);
            TriggerResultDisplayMessagePanel formationsOrder2Panel = new TriggerResultDisplayMessagePanel();
            formationsOrder2Panel.Init(inGame);
            formationsOrder2Panel.titleString = "Formation Move";
            formationsOrder2Panel.messageString = "You can issue a formation order by activating the Formation Drawing button in the bottom left or holding down the Alt key on the keyboard and then holding down the [moveButton] mouse button and dragging where you want your units to move.\n\nYou can also split units into multiple groups by releasing the [moveButton] button and pressing it again to draw additional lines all while still holding down the Alt key. (Release the Alt key only once you have already released the [moveButton] mouse button in order to send the move order.)";
            formationsOrder2Panel.buttonString = "Next";
            formationsOrder2Panel.scale = 1.15f;
            formationsOrder2Panel.typeText = false;
            formationsOrder2Panel.typingSpeed = 90f;
            formationsOrder2Panel.timeRemaining = 10f;
            formationsOrder2Panel.fontSize = 0.9f;
            formationsOrder2Panel.fontType = 2;
            formationsOrder2Panel.infiniteTime = true;
            formationsOrder2Panel.heightScale = 1f;
            formationsOrder2Panel.widthScale = 1.5f;
            formationsOrder2Panel.textColor = new Color(241, 227, 159);
            formationsOrder2Trigger.results.Add(formationsOrder2Panel);
            triggers.Add(formationsOrder2Trigger);
            // The hands-on step, run after formationsOrder2. The camera moves over time 1 to
            // (-50000, 0, -55000), the same point sentinelAttack later sends the enemies to. A
            // panel with a Close button explains the task, and the line markers tracing the target
            // arc are added after it.
            Trigger issueFormationsOrderTrigger = new Trigger();
            issueFormationsOrderTrigger.idString = "issueFormationsOrder";
            issueFormationsOrderTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted issueFormationsOrderCondition = new TriggerConditionTriggersCompleted();
            issueFormationsOrderCondition.triggerStrings.Add("formationsOrder2");
            issueFormationsOrderTrigger.conditions.Add(issueFormationsOrderCondition);
            TriggerResultCameraMove issueFormationsOrderCamera = new TriggerResultCameraMove();
            CameraMoveOrder issueFormationsOrderMove = new CameraMoveOrder();
            issueFormationsOrderMove.endPos = new Vector3(-50000f, 0f, -55000f);
            issueFormationsOrderMove.endRot = new Vector3(0f, 0f, 0f);
            issueFormationsOrderMove.speed = 100f;
            issueFormationsOrderMove.zoomSpeed = 25f;
            issueFormationsOrderMove.endZoom = new Vector3(0f, 500000f, -500000f);
            issueFormationsOrderMove.useTime = true;
            issueFormationsOrderMove.time = 1f;
            issueFormationsOrderCamera.moveOrders.Add(issueFormationsOrderMove);
            issueFormationsOrderTrigger.results.Add(issueFormationsOrderCamera);
            TriggerResultDisplayMessagePanel issueFormationsOrderPanel = new TriggerResultDisplayMessagePanel();
            issueFormationsOrderPanel.Init(inGame);
            issueFormationsOrderPanel.titleString = "Formation Move";
            issueFormationsOrderPanel.messageString = "Select your units and issue a formation order now by tracing over the marked area. (Hold Alt + [moveButton] mouse button)\n[image][8.5][8.5][T3_1][b]\n";
            issueFormationsOrderPanel.buttonString = "Close";
            issueFormationsOrderPanel.scale = 1.15f;
            issueFormationsOrderPanel.typeText = false;
            issueFormationsOrderPanel.typingSpeed = 90f;
            issueFormationsOrderPanel.timeRemaining = 10f;
            issueFormationsOrderPanel.fontSize = 0.9f;
            issueFormationsOrderPanel.fontType = 2;
            issueFormationsOrderPanel.infiniteTime = true;
            issueFormationsOrderPanel.heightScale = 1f;
            issueFormationsOrderPanel.widthScale = 1.25f;
            issueFormationsOrderTrigger.results.Add(issueFormationsOrderPanel);
            // This order object is used only for its ArcFormationLine helper. The same endpoints
            // and arguments reappear in the two matching conditions below.
            TriggerResultOrderUnits issueFormationsOrderArcOrder = new TriggerResultOrderUnits();
            List<Vector3> issueFormationsOrderArc = new List<Vector3>();
            // issueFormationsOrderArcOrder is used only to compute the arc and is never added to
            // the results. The arc is sampled into points from (-150000,0,175000) to
            // (-150000,0,-150000). Each pair of neighbouring points becomes one line segment, so N
            // points draw N-1 segments, and the loop starts at 1 so that i-1 is a valid index.
            issueFormationsOrderArc = issueFormationsOrderArcOrder.ArcFormationLine(new Vector3(-150000f, 0f, 175000f), new Vector3(-150000f, 0f, -150000f), 50f, 0.5f);
            for (int i = 1; i < issueFormationsOrderArc.Count; i++)
            {
                TriggerResultDisplayLineMarker issueFormationsOrderMarker = new TriggerResultDisplayLineMarker();
                issueFormationsOrderMarker.point2 = issueFormationsOrderArc[i];
                issueFormationsOrderMarker.point1 = issueFormationsOrderArc[i - 1];
                issueFormationsOrderMarker.Init(inGame);
                issueFormationsOrderTrigger.results.Add(issueFormationsOrderMarker);
            }
            triggers.Add(issueFormationsOrderTrigger);
            // Completes when formationsOrder is done and the player's formation matches the arc.
            // Its condition names formationsOrder, not formationsOrder2 or issueFormationsOrder.
            // It satisfies issueFormationsOrder. The arc it checks is computed with the same
            // endpoints and arguments as the marker arc, so the traced lines and the checked shape
            // agree; change all three ArcFormationLine calls together.
            Trigger formationsOrderIssuedTrigger = new Trigger();
            formationsOrderIssuedTrigger.idString = "formationsOrderIssued";
            formationsOrderIssuedTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted formationsOrderIssuedCondition = new TriggerConditionTriggersCompleted();
            formationsOrderIssuedCondition.triggerStrings.Add("formationsOrder");
            formationsOrderIssuedTrigger.conditions.Add(formationsOrderIssuedCondition);
            TriggerResultOrderUnits formationsOrderIssuedArcOrder = new TriggerResultOrderUnits();
            List<Vector3> formationsOrderIssuedArc = new List<Vector3>();
            formationsOrderIssuedArc = formationsOrderIssuedArcOrder.ArcFormationLine(new Vector3(-150000f, 0f, 175000f), new Vector3(-150000f, 0f, -150000f), 50f, 0.5f);
            TriggerConditionFormationMatches formationsOrderIssuedMatch = new TriggerConditionFormationMatches();
            formationsOrderIssuedMatch.arcVectorList = formationsOrderIssuedArc;
            formationsOrderIssuedTrigger.conditions.Add(formationsOrderIssuedMatch);
            TriggerResultSatisfyTrigger formationsOrderIssuedSatisfy = new TriggerResultSatisfyTrigger();
            formationsOrderIssuedSatisfy.triggerStrings.Add("issueFormationsOrder");
            formationsOrderIssuedTrigger.results.Add(formationsOrderIssuedSatisfy);
            triggers.Add(formationsOrderIssuedTrigger);
            Trigger formationsOrderIssuedMessageTrigger = new Trigger();
            formationsOrderIssuedMessageTrigger.idString = "formationsOrderIssuedMessage";
            formationsOrderIssuedMessageTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted formationsOrderIssuedMessageCondition = new TriggerConditionTriggersCompleted();
            formationsOrderIssuedMessageCondition.triggerStrings.Add("formationsOrderIssued");
            formationsOrderIssuedMessageTrigger.conditions.Add(formationsOrderIssuedMessageCondition);
            // Repeats both conditions of formationsOrderIssued: that trigger's completion and a
            // match against an identically computed arc. Only then does it show the congratulation
            // panel. missionFinished later satisfies this trigger.
            TriggerResultOrderUnits formationsOrderIssuedMessageArcOrder = new TriggerResultOrderUnits();
            List<Vector3> formationsOrderIssuedMessageArc = new List<Vector3>();
            formationsOrderIssuedMessageArc = formationsOrderIssuedMessageArcOrder.ArcFormationLine(new Vector3(-150000f, 0f, 175000f), new Vector3(-150000f, 0f, -150000f), 50f, 0.5f);
            TriggerConditionFormationMatches formationsOrderIssuedMessageMatch = new TriggerConditionFormationMatches();
            formationsOrderIssuedMessageMatch.arcVectorList = formationsOrderIssuedMessageArc;
            formationsOrderIssuedMessageTrigger.conditions.Add(formationsOrderIssuedMessageMatch);
            TriggerResultDisplayMessagePanel formationsOrderIssuedMessagePanel = new TriggerResultDisplayMessagePanel();
            formationsOrderIssuedMessagePanel.Init(inGame);
            formationsOrderIssuedMessagePanel.titleString = "Formation Move";
            formationsOrderIssuedMessagePanel.messageString = "Good work. Using formation move orders often will make it easier to effectively organize your forces in battle. You can use formation attack moves by holding Alt and 'A' while drawing formation lines.\n\nYou can also order all selected units to move in formation at the same speed, by right clicking with the Ctrl and Alt keys pressed. (holding and dragging the right mouse button while doing this will allow you to rotate the formation.)\n\nDestroy the incoming enemy ships and you will have completed this mission.";
            formationsOrderIssuedMessagePanel.buttonString = "Next";
            formationsOrderIssuedMessagePanel.scale = 1.15f;
            formationsOrderIssuedMessagePanel.typeText = false;
            formationsOrderIssuedMessagePanel.typingSpeed = 90f;
            formationsOrderIssuedMessagePanel.timeRemaining = 10f;
            formationsOrderIssuedMessagePanel.fontSize = 0.9f;
            formationsOrderIssuedMessagePanel.fontType = 2;
            formationsOrderIssuedMessagePanel.infiniteTime = true;
            formationsOrderIssuedMessagePanel.heightScale = 1f;
            formationsOrderIssuedMessagePanel.textColor = new Color(241, 227, 159);
            formationsOrderIssuedMessageTrigger.results.Add(formationsOrderIssuedMessagePanel);
            triggers.Add(formationsOrderIssuedMessageTrigger);
            Trigger sentinelAttackTrigger = new Trigger();
            sentinelAttackTrigger.idString = "sentinelAttack";
            sentinelAttackTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted sentinelAttackCondition = new TriggerConditionTriggersCompleted();
            sentinelAttackCondition.triggerStrings.Add("formationsOrderIssued");
            sentinelAttackTrigger.conditions.Add(sentinelAttackCondition);
            // Spawns 3 frigate1GroupU groups for enemy1 in system 1 at (-600000, 0, -55000).
            // multiplyHealth is set with healthFactor 0.5, and maintainMaxHealth is also set.
            TriggerResultSpawnUnits sentinelAttackSpawn = new TriggerResultSpawnUnits();
            sentinelAttackSpawn.currentSystemID = 1;
            sentinelAttackSpawn.number = 3;
            sentinelAttackSpawn.position = new Vector3(-600000f, 0f, -55000f);
            sentinelAttackSpawn.owner = "enemy1";
            sentinelAttackSpawn.type = "frigate1GroupU";
            sentinelAttackSpawn.multiplyHealth = true;
            sentinelAttackSpawn.healthFactor = 0.5f;
            sentinelAttackSpawn.maintainMaxHealth = true;
            sentinelAttackTrigger.results.Add(sentinelAttackSpawn);
            // Orders enemy1's frigate1GroupU groups anywhere on the map to attack-move to (-50000,
            // 0, -55000), 550000 along x from the spawn point, with isFormationAttack off. The
            // spawn result is listed ahead of this order in the trigger's results.
            TriggerResultOrderUnits sentinelAttackOrder = new TriggerResultOrderUnits();
            sentinelAttackOrder.orderType = "attackMove";
            sentinelAttackOrder.destination = new Vector3(-50000f, 0f, -55000f);
            sentinelAttackOrder.isFormationAttack = false;
            sentinelAttackOrder.updateSelectedIDs = true;
            sentinelAttackOrder.triggerUpdateSelectedIDs.entireMap = true;
            sentinelAttackOrder.triggerUpdateSelectedIDs.matchType = true;
            sentinelAttackOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            sentinelAttackOrder.triggerUpdateSelectedIDs.unitTypes.Add("frigate1GroupU");
            // This order filters on owner "enemy1", the same owner as the spawned units and the
            // destroyed-units check.
            sentinelAttackOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            sentinelAttackTrigger.results.Add(sentinelAttackOrder);
            // Satisfies formationsOrderIssued, the trigger this one itself waits on.
            TriggerResultSatisfyTrigger sentinelAttackSatisfy = new TriggerResultSatisfyTrigger();
            sentinelAttackSatisfy.triggerStrings.Add("formationsOrderIssued");
            sentinelAttackTrigger.results.Add(sentinelAttackSatisfy);
            triggers.Add(sentinelAttackTrigger);
            Trigger missionFinishedTrigger = new Trigger();
            missionFinishedTrigger.idString = "missionFinished";
            missionFinishedTrigger.triggerSets.Add(1);
            // Three conditions: formationsOrderIssued done, a timer with timeRemaining 1 tied to
            // system 1, and a destroyed-units check. When all hold, it satisfies the
            // congratulation message and shows the closing panel, whose title is a single space.
            TriggerConditionTriggersCompleted missionFinishedCondition = new TriggerConditionTriggersCompleted();
            missionFinishedCondition.triggerStrings.Add("formationsOrderIssued");
            missionFinishedTrigger.conditions.Add(missionFinishedCondition);
            TriggerConditionTimer missionFinishedTimer = new TriggerConditionTimer();
            missionFinishedTimer.timeRemaining = 1f;
            missionFinishedTimer.tiedToSystem = true;
            missionFinishedTimer.systemID = 1;
            missionFinishedTrigger.conditions.Add(missionFinishedTimer);
            // The type filter repeats the spawned type frigate1GroupU. If sentinelAttack spawned
            // another type, this check would still look at frigate1GroupU.
            TriggerConditionUnitsDestroyed missionFinishedDestroyed = new TriggerConditionUnitsDestroyed();
            missionFinishedDestroyed.updateSelectedIDs = true;
            missionFinishedDestroyed.triggerUpdateSelectedIDs.entireMap = true;
            missionFinishedDestroyed.triggerUpdateSelectedIDs.matchPlayer = true;
            missionFinishedDestroyed.triggerUpdateSelectedIDs.matchType = true;
            missionFinishedDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("frigate1GroupU");
            missionFinishedDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy1");
            missionFinishedTrigger.conditions.Add(missionFinishedDestroyed);
            TriggerResultSatisfyTrigger missionFinishedSatisfy = new TriggerResultSatisfyTrigger();
            missionFinishedSatisfy.triggerStrings.Add("formationsOrderIssuedMessage");
            missionFinishedTrigger.results.Add(missionFinishedSatisfy);
            TriggerResultDisplayMessagePanel missionFinishedPanel = new TriggerResultDisplayMessagePanel();
            missionFinishedPanel.Init(inGame);
            missionFinishedPanel.titleString = " ";
            missionFinishedPanel.messageString = "You have now experienced the basics of unit control and combat. There's a lot more to learn, but you should know enough now to progress with the demo campaign. Click \"Next\" to continue to the next sector in the campaign";
            missionFinishedPanel.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            missionFinishedPanel.buttonString = "Next";
            missionFinishedPanel.scale = 1.15f;
            missionFinishedPanel.typeText = false;
            missionFinishedPanel.typingSpeed = 90f;
            missionFinishedPanel.timeRemaining = 10f;
            missionFinishedPanel.fontSize = 0.9f;
            missionFinishedPanel.fontType = 2;
            missionFinishedPanel.infiniteTime = true;
            missionFinishedPanel.heightScale = 1f;
            missionFinishedPanel.widthScale = 1.5f;
            missionFinishedPanel.textColor = new Color(241, 227, 159);
            missionFinishedTrigger.results.Add(missionFinishedPanel);
            triggers.Add(missionFinishedTrigger);
            // Final link in the chain. It completes after missionFinished and gets its results
            // from AddVictoryTriggerResults before being appended. Its idString is the one
            // victoryOutcome lists in outcomeConditionTriggers.
            Trigger victoryConditionsTrigger = new Trigger();
            victoryConditionsTrigger.idString = "victoryConditions";
            victoryConditionsTrigger.triggerSets.Add(1);
            TriggerConditionTriggersCompleted victoryConditionsCondition = new TriggerConditionTriggersCompleted();
            victoryConditionsCondition.triggerStrings.Add("missionFinished");
            victoryConditionsTrigger.conditions.Add(victoryConditionsCondition);
            AddVictoryTriggerResults(inGame, victoryConditionsTrigger);
            triggers.Add(victoryConditionsTrigger);
            #endregion battleEvent1
        }
	}
}
