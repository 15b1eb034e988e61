/*
 * Builds the opening node of the campaign: a large level with one scripted enemy fleet, a run of
 * welcome and tutorial dialogue screens, three quests handed out from the first screen, and a
 * chain of triggers that plays an intro cutscene and then walks the player through camera,
 * selection, flagship and formation controls. NodeCampaignStart2 fills fields of this partial
 * class in place: enemyPlayers is cleared and refilled, while dialogueScreens and triggers are
 * only appended to. Two seeded searches pick the sectors for the optional miniboss and stronghold
 * quests, skipping nodes any quest already uses and checking owner and base status on the campaign
 * map. Every trigger joins trigger set 1, which the tutorial battle option selects, and most wait
 * on other triggers by idString, so those names set the order the tutorial plays in. The last
 * trigger, victoryConditions, is the one the first battle outcome names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    //stores data for the current node or planet
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Sets up this node as the start of the campaign. inGame supplies the campaign map, the
        /// quests already running and the setup for message panels, and inSeed makes the bonus
        /// quest sectors repeatable: the same seed and the same campaign state give the same two
        /// sector numbers. Only enemyPlayers is cleared first, so a second call on the same object
        /// would append a second copy of every dialogue screen and trigger.
        /// </summary>
        public void NodeCampaignStart2(Game1 inGame, int inSeed)
        {
            this.portalRetreatTime = 10000;

            #region enemy
            this.levelTypeString = "campaignSkirmishBase";

            this.levelTypeString2 = "campaignStart2";

            // The level is 3,000,000 units on each side; the camera targets, spawn point and
            // formation arc used by the triggers below are given in the same units.
            this.levelSystemWidth = 3000000;
            this.levelSystemLength = 3000000;
            this.levelType = 1;

            // Cleared before the one scripted opponent is added, so whatever the list held before,
            // this node ends with a single entry in enemyPlayers.
            this.enemyPlayers.Clear();
            CampaignFleetMakeup currentFleet = new CampaignFleetMakeup();

            //enemy
            CampaignFleetData campaignFleetData = new CampaignFleetData();
            // The owner string enemy1 is how the spawn, order and destroyed-units triggers near
            // the end find this fleet's ships, and the battle option lists it in enemiesList;
            // renaming it here means renaming it in each of those places.
            campaignFleetData.owner = "enemy1";
            campaignFleetData.faction = "empire";
            campaignFleetData.color = Color.Red;
            // Team 2 puts this fleet on a different team number from the one it fights; the red
            // colour is only how its ships are drawn.
            campaignFleetData.team = 2;
            campaignFleetData.hasFleetPortal = false;
            // With normal behaviours, a fleet portal and production all turned off, the only units
            // this method gives enemy1 are the three frigate groups that the sentinelAttack
            // trigger spawns.
            campaignFleetData.useNormalBehaviors = false;
            campaignFleetData.minimumConfrontation = 20;
            campaignFleetData.productionEnabled = false;
            this.enemyPlayers.Add(campaignFleetData);
            #endregion

            #region welcome
            // The welcome screen is the first screen this method appends. Its one option both
            // moves on to the next screen and carries all three quests in questsToGive, so the
            // quests go out when the player picks that option.
            CampaignDialogueData campaignStartDialogueData = new CampaignDialogueData();
            campaignStartDialogueData.eventDescription = "Welcome to the Rogue Fleet Campaign. Your goal is to lead your fleet and navigate from the outer " +
                "frontier to eventually conquer the imperial capital.\n\nIn each sector you may encounter " +
                "enemy forces, allied reinforcements, or other events. Imperial armadas are known to " +
                "patrol the frontier. Spend too many turns in any zone and you will attract attention " +
                "from these much more dangerous fleets.";

            CampaignDialogueOption dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "changeScreen";
            // The first argument of each CampaignPossibleNextScreen on these screens steps 1, 2,
            // 3, 4 in the same order the screens are appended to dialogueScreens; inserting a
            // screen in the chain means renumbering the options that follow.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));

            //quest offer
            #region quests
            CampaignQuest currentQuest = new CampaignQuest();
            // The node index keeps the title apart from other nodes' quests, so index 3 gives
            // quest1_3. Each objective copies this title into parentQuest, so the title has to be
            // set before the objectives are built.
            currentQuest.title = "quest1_" + this.index.ToString();
            currentQuest.description = "Defeat the pirate boss located in the final node of the frontier zone.";

            CampaignQuestObjective currentObjective = new CampaignQuestObjective();
            currentObjective.parentQuest = currentQuest.title;
            // A beatNode objective aimed at node 29, with retries allowed. Node 29 lies outside
            // the 10 to 19 range the two random searches draw from, so it can never block a bonus
            // quest sector.
            currentObjective.type = "beatNode";
            currentObjective.allowMultipleTries = true;
            currentObjective.goToNodes.Add(29);
            currentQuest.objectives.Add(currentObjective);

            currentObjective = new CampaignQuestObjective();
            currentObjective.parentQuest = currentQuest.title;
            currentObjective.type = "underTurnCount";
            currentObjective.turnCount = 2;
            #region quest1
            #region quest win 1
            // Two won screens are queued for the quest. The first pays 500 ore and its
            // changeScreen option points on with next-screen number 1; the second pays 1000 ore
            // and closes with continue.
            CampaignDialogueData missionOutcomeData3 = new CampaignDialogueData();
            missionOutcomeData3.eventDescription = "Quest Complete";
            CampaignDialogueOption campaignOption8b = new CampaignDialogueOption();
            campaignOption8b.optionText = "1. Quest Complete";
            campaignOption8b.resultType = "changeScreen";
            campaignOption8b.oreToGive = 500;
            campaignOption8b.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            missionOutcomeData3.dialogueOptions.Add(campaignOption8b);
            currentQuest.dialogueScreensWon.Add(missionOutcomeData3);

            missionOutcomeData3 = new CampaignDialogueData();
            missionOutcomeData3.eventDescription = "Quest Complete";

            campaignOption8b = new CampaignDialogueOption();
            campaignOption8b.optionText = "1. Quest Complete";
            campaignOption8b.resultType = "continue";
            campaignOption8b.oreToGive = 1000;
            missionOutcomeData3.dialogueOptions.Add(campaignOption8b);
            currentQuest.dialogueScreensWon.Add(missionOutcomeData3);
            #endregion

            #region quest lose 1
            // A single lost screen with a plain continue option; it gives no ore.
            missionOutcomeData3 = new CampaignDialogueData();
            missionOutcomeData3.eventDescription = "You have failed to destroy the pirate boss.";


            campaignOption8b = new CampaignDialogueOption();
            campaignOption8b.optionText = "1. Continue";
            campaignOption8b.resultType = "continue";
            missionOutcomeData3.dialogueOptions.Add(campaignOption8b);
            currentQuest.dialogueScreensLost.Add(missionOutcomeData3);
            #endregion
            #endregion
            // Added to questsToGive before the sector searches run, because both searches scan
            // questsToGive; node 29 cannot match a draw, but the same rule lets the stronghold
            // search see the miniboss quest later.
            dialogueOption.questsToGive.Add(currentQuest);

            // Seeded from inSeed so the chosen sector repeats for a given seed. Next(10, 20)
            // excludes its upper bound and returns 10 to 19, so the miniboss can only land in
            // those ten sectors.
            Random rand = new Random(inSeed);
            int goToNode = rand.Next(10, 20);
            bool foundValidNode = false;
            int thisCounter = 0;
            // Each pass tests the current candidate against every rule. nodeIsValid starts true
            // and any failed rule clears it, so a node must pass all of them; a failed pass draws
            // a fresh candidate for the next pass.
            while (foundValidNode == false)
            {
                bool nodeIsValid = true;
                // First rule: the node must not appear in goToNodes or completeEventAtNodes of any
                // quest about to be offered on this option. At this point that is only quest1,
                // whose node 29 is out of range.
                for (int i = 0; i < dialogueOption.questsToGive.Count; i++)
                {
                    for (int j = 0; j < dialogueOption.questsToGive[i].objectives.Count; j++)
                    {
                        for (int k = 0; k < dialogueOption.questsToGive[i].objectives[j].goToNodes.Count; k++)
                        {
                            if (dialogueOption.questsToGive[i].objectives[j].goToNodes[k] == goToNode)
                            {
                                nodeIsValid = false;
                            }
                        }
                        for (int k = 0; k < dialogueOption.questsToGive[i].objectives[j].completeEventAtNodes.Count; k++)
                        {
                            if (dialogueOption.questsToGive[i].objectives[j].completeEventAtNodes[k] == goToNode)
                            {
                                nodeIsValid = false;
                            }
                        }
                    }
                }

                // Second rule: the same two lists are checked for every quest already in the
                // campaign's quest list, so a sector claimed by an earlier quest is passed over.
                for (int i = 0; i < inGame.campaignData.quests.Count; i++)
                {
                    for (int j = 0; j < inGame.campaignData.quests[i].objectives.Count; j++)
                    {
                        for (int k = 0; k < inGame.campaignData.quests[i].objectives[j].goToNodes.Count; k++)
                        {
                            if (inGame.campaignData.quests[i].objectives[j].goToNodes[k] == goToNode)
                            {
                                nodeIsValid = false;
                            }
                        }

                        for (int k = 0; k < inGame.campaignData.quests[i].objectives[j].completeEventAtNodes.Count; k++)
                        {
                            if (inGame.campaignData.quests[i].objectives[j].completeEventAtNodes[k] == goToNode)
                            {
                                nodeIsValid = false;
                            }
                        }
                    }
                }

                // The map checks run only when the candidate is a valid index into mapNodes. With
                // 15 map nodes, a draw of 17 skips this block and is judged on the two quest rules
                // alone.
                if (goToNode < inGame.campaignData.campaignMapData.mapNodes.Count)
                {
                    // A miniboss sector must not be owned by the player and must not be a base
                    // node; either one rejects the candidate.
                    if (inGame.campaignData.campaignMapData.mapNodes[goToNode].owner == "player")
                    {
                        nodeIsValid = false;
                    }
                    if (inGame.campaignData.campaignMapData.mapNodes[goToNode].isBase == true)
                    {
                        nodeIsValid = false;
                    }
                }

                if (nodeIsValid == false)
                {
                    goToNode = rand.Next(10, 20);
                }
                else
                {
                    foundValidNode = true;
                }
                // The counter caps the search. Once thisCounter passes 1000, on the 1001st pass,
                // the loop ends whatever the result, and goToNode keeps its last value; after a
                // failed pass that value is a fresh draw that has not been checked.
                thisCounter++;
                if (thisCounter > 1000)
                {
                    foundValidNode = true;
                }
            }

            CampaignQuest bonusMinibossQuest = new CampaignQuest();
            bonusMinibossQuest.title = "quest2_" + this.index.ToString();
            // The chosen sector is written into the text, so a draw of 14 gives "Defeat the
            // miniboss in the following sector: 14" followed by a new line and "[Optional]".
            bonusMinibossQuest.description = "Defeat the miniboss in the following sector: " + goToNode.ToString() + "\n[Optional]";

            CampaignQuestObjective bonusMinibossObjective = new CampaignQuestObjective();
            bonusMinibossObjective.parentQuest = bonusMinibossQuest.title;
            // A moveToNode objective whose only target is the sector found above. The stronghold
            // search reads this goToNodes list once the quest is added.
            bonusMinibossObjective.type = "moveToNode";
            bonusMinibossObjective.goToNodes.Add(goToNode);
            bonusMinibossQuest.objectives.Add(bonusMinibossObjective);

            //dialog for encountering the pirate miniboss node
            CampaignDialogueData bonusMinibossDialogueData = new CampaignDialogueData();
            // This sighting text is stored as the quest's won screen, not as a separate node
            // screen; its option reloads the miniBossPirates level.
            bonusMinibossDialogueData.eventDescription = "A pirate miniboss has been sighted in this sector. " +
                "This flagship is not quite as strong as the main bosses that you can expect at the end of each Zone, " +
                "but it will still pose a serious challenge.";
            bonusMinibossDialogueData.eventImageDescription = "[image][5.377][5.83][Union1][b][L][.025]\n ";

            CampaignDialogueOption bonusMinibossDialogueOption = new CampaignDialogueOption();
            double creditRand = rand.NextDouble();

            bonusMinibossDialogueOption = new CampaignDialogueOption();
            bonusMinibossDialogueOption.optionText = "1. Continue";
            bonusMinibossDialogueOption.resultType = "continue";
            // reloadLevel with levelToReload names the level to load when this option is taken;
            // the stronghold quest below uses the same pair with strongholdPirates.
            bonusMinibossDialogueOption.reloadLevel = true;
            bonusMinibossDialogueOption.levelToReload = "miniBossPirates";

            bonusMinibossDialogueData.dialogueOptions.Add(bonusMinibossDialogueOption);
            bonusMinibossQuest.dialogueScreensWon.Add(bonusMinibossDialogueData);
            // Once added, this quest's goToNodes holds goToNode, so the stronghold search that
            // follows rejects that sector.
            dialogueOption.questsToGive.Add(bonusMinibossQuest);

            // Seeded with the same inSeed as rand, so it yields the same sequence and its first
            // candidate equals the miniboss search's first candidate. If the miniboss took that
            // node, the stronghold search rejects it and moves on through the same sequence.
            Random rand2 = new Random(inSeed);
            int goToNode2 = rand2.Next(10, 20);
            bool foundValidNode2 = false;
            int thisCounter2 = 0;
            // Same loop shape as the miniboss search: the same range, the same two quest-list
            // rules and the same 1000-pass cap. Only the base check is reversed.
            while (foundValidNode2 == false)
            {
                bool nodeIsValid = true;
                // questsToGive now holds the miniboss quest as well, so the stronghold cannot
                // share the miniboss sector unless this search ends at its cap.
                for (int i = 0; i < dialogueOption.questsToGive.Count; i++)
                {
                    for (int j = 0; j < dialogueOption.questsToGive[i].objectives.Count; j++)
                    {
                        for (int k = 0; k < dialogueOption.questsToGive[i].objectives[j].goToNodes.Count; k++)
                        {
                            if (dialogueOption.questsToGive[i].objectives[j].goToNodes[k] == goToNode2)
                            {
                                nodeIsValid = false;
                            }
                        }
                        for (int k = 0; k < dialogueOption.questsToGive[i].objectives[j].completeEventAtNodes.Count; k++)
                        {
                            if (dialogueOption.questsToGive[i].objectives[j].completeEventAtNodes[k] == goToNode2)
                            {
                                nodeIsValid = false;
                            }
                        }
                    }
                }

                for (int i = 0; i < inGame.campaignData.quests.Count; i++)
                {
                    for (int j = 0; j < inGame.campaignData.quests[i].objectives.Count; j++)
                    {
                        for (int k = 0; k < inGame.campaignData.quests[i].objectives[j].goToNodes.Count; k++)
                        {
                            if (inGame.campaignData.quests[i].objectives[j].goToNodes[k] == goToNode2)
                            {
                                nodeIsValid = false;
                            }
                        }

                        for (int k = 0; k < inGame.campaignData.quests[i].objectives[j].completeEventAtNodes.Count; k++)
                        {
                            if (inGame.campaignData.quests[i].objectives[j].completeEventAtNodes[k] == goToNode2)
                            {
                                nodeIsValid = false;
                            }
                        }
                    }
                }

                if (goToNode2 < inGame.campaignData.campaignMapData.mapNodes.Count)
                {
                    if (inGame.campaignData.campaignMapData.mapNodes[goToNode2].owner == "player")
                    {
                        nodeIsValid = false;
                    }
                    // Reversed from the miniboss search: a node that is not a base is rejected
                    // here. When the index is on the map, the stronghold can only land on a base
                    // node the player does not own.
                    if (inGame.campaignData.campaignMapData.mapNodes[goToNode2].isBase == false)
                    {
                        nodeIsValid = false;
                    }
                }

                if (nodeIsValid == false)
                {
                    goToNode2 = rand2.Next(10, 20);
                }
                else
                {
                    foundValidNode2 = true;
                }
                thisCounter2++;
                if (thisCounter2 > 1000)
                {
                    foundValidNode2 = true;
                }
            }

            CampaignQuest bonusStrongholdQuest = new CampaignQuest();
            // This title uses its own "quest3_" prefix with the node index, so the two bonus
            // quests carry different title strings.
            bonusStrongholdQuest.title = "quest3_" + this.index.ToString();
            // Built like the miniboss description; a draw of 12 gives "Defeat the pirate
            // stronghold in the following sector: 12" with "[Optional]" on the next line.
            bonusStrongholdQuest.description = "Defeat the pirate stronghold in the following sector: " + goToNode2.ToString() + "\n[Optional]";

            CampaignQuestObjective bonusStrongholdObjective = new CampaignQuestObjective();
            bonusStrongholdObjective.parentQuest = bonusStrongholdQuest.title;
            bonusStrongholdObjective.type = "moveToNode";
            // The only target of this moveToNode objective is the sector the second search picked.
            bonusStrongholdObjective.goToNodes.Add(goToNode2);
            bonusStrongholdQuest.objectives.Add(bonusStrongholdObjective);

            //dialog for encountering the pirate stronghold node
            CampaignDialogueData bonusStrongholdDialogueData = new CampaignDialogueData();
            // As with the miniboss quest, this briefing is the quest's won screen, and its option
            // reloads the strongholdPirates level.
            bonusStrongholdDialogueData.eventDescription = "Union Command has placed a large bounty on the pirate base in this sector. " +
                "In order to defeat the pirates, you will have to make use of our Command Ships and their resource gathering and " +
                "shipyard modules to build up a larger force.";
            bonusStrongholdDialogueData.eventImageDescription = "[image][5.377][5.83][Union1][b][L][.025]\n ";

            CampaignDialogueOption bonusStrongholdDialogueOption = new CampaignDialogueOption();
            double creditRand2 = rand2.NextDouble();

            bonusStrongholdDialogueOption = new CampaignDialogueOption();
            bonusStrongholdDialogueOption.optionText = "1. Continue";
            bonusStrongholdDialogueOption.resultType = "continue";
            bonusStrongholdDialogueOption.reloadLevel = true;
            bonusStrongholdDialogueOption.levelToReload = "strongholdPirates";

            bonusStrongholdDialogueData.dialogueOptions.Add(bonusStrongholdDialogueOption);
            bonusStrongholdQuest.dialogueScreensWon.Add(bonusStrongholdDialogueData);
            // After this Add the welcome option carries three quests, in this order: the boss
            // quest, the miniboss quest and the stronghold quest.
            dialogueOption.questsToGive.Add(bonusStrongholdQuest);
            #endregion

            // The welcome screen is appended only now, after its option and quests are complete,
            // so it comes before the tutorial screens in dialogueScreens.
            campaignStartDialogueData.dialogueOptions.Add(dialogueOption);
            this.dialogueScreens.Add(campaignStartDialogueData);
            #endregion

            #region tutorial
            // Three information screens follow, each with one changeScreen option pointing on to
            // 2, 3 and 4 in turn, ending at the screen that offers the tutorial battle.
            campaignStartDialogueData = new CampaignDialogueData();
            campaignStartDialogueData.eventDescription = "Note that nodes marked with a blue or gray hexagon symbol: \n" + "[image][2][2.5][TC_3][n]\n" +
                "will contain a neutral trade station which will allow you to repair or purchase new ships, although you will often be asked to complete a mission before gaining access to these stations.";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));

            campaignStartDialogueData.dialogueOptions.Add(dialogueOption);
            this.dialogueScreens.Add(campaignStartDialogueData);

            campaignStartDialogueData = new CampaignDialogueData();
            campaignStartDialogueData.eventDescription = "Yellow, Orange, or Red nodes represent sectors with a known enemy presence. " +
                "Nodes marked with a hexagon symbol: \n[image][2][2.5][TC_1][n]\nwill contain a more fortified enemy position, and will often pose more of a challenge.\n\n" +
                " Sometimes you may wish to deploy an additional Command Ship during the battle. Be careful " +
                "where you deploy your Command Ships; your fleet's surviving combat units will continue to the " +
                "next battle, but once you deploy a Command Ship it will remain behind permanently in that " +
                "sector.";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1));

            campaignStartDialogueData.dialogueOptions.Add(dialogueOption);
            this.dialogueScreens.Add(campaignStartDialogueData);

            campaignStartDialogueData = new CampaignDialogueData();
            campaignStartDialogueData.eventDescription = "In order to complete each stage of the campaign, you must clear the final sector, marked by the following icon:\n" +
            "[image][2][2.5][TC_2][n]\nThis sector will contain an enemy boss representing one of the opposing factions, and will be more difficult than previous sectors, so make sure to build up a strong fleet before attempting it.";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1));
            campaignStartDialogueData.dialogueOptions.Add(dialogueOption);
            this.dialogueScreens.Add(campaignStartDialogueData);

            campaignStartDialogueData = new CampaignDialogueData();
            // This last tutorial screen offers two choices: fight the scripted tutorial battle or
            // continue without it.
            campaignStartDialogueData.eventDescription = "In the first sector you will learn the fundamentals of controling your fleet.";


            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Begin Campaign (start with tutorial node)";
            // A battle option: triggerSet 1 ties it to every trigger this method builds below,
            // each of which adds 1 to its triggerSets.
            dialogueOption.resultType = "battle";
            dialogueOption.triggerSet = 1;
            dialogueOption.conditionsDefeat = 1;
            dialogueOption.conditionsVictory = 0;
            dialogueOption.enemiesList.Add("enemy1");
            dialogueOption.enemiesList.Add("enemy2");
            // Both salvage multipliers are zero, so any ore or credit salvage scaled by them from
            // this battle comes to nothing.
            dialogueOption.salvagesOreMultiplier = 0;
            dialogueOption.salvagesCreditsMultiplier = 0;

            #region cutscene
            //cutscene stuff (normally this would be put into trigger specs, but starting a cutscene before the trigger specs are read is annoying, so this may be easier to deal with)
            Trigger missionTrigger = new Trigger();
            missionTrigger.idString = "conditionTime1";
            missionTrigger.triggerSets.Add(1);
            TriggerConditionTimer missionTimer = new TriggerConditionTimer();
            // A 30-unit timer on system 1 and no results.
            missionTimer.timeRemaining = 30;
            missionTimer.tiedToSystem = true;
            missionTimer.systemID = 1;
            missionTrigger.conditions.Add(missionTimer);
            this.triggers.Add(missionTrigger);

            #region screen 7
            //battle outcome dialog screens
            CampaignBattleOutcome missionOutcomeData = new CampaignBattleOutcome();
            // Both outcomes copy triggerSet from the battle option, so they follow it if the set
            // number changes. This first outcome also names victoryConditions, the trigger built
            // at the end of this method, as its outcome condition trigger.
            missionOutcomeData.triggerSet = dialogueOption.triggerSet;
            missionOutcomeData.reconDescription = "Empty sector";
            missionOutcomeData.outcomeConditionTriggers.Add("victoryConditions");
            

            CampaignDialogueData missionOutcomeData0 = new CampaignDialogueData();
            // The first result screen is filled through InitDialogue from the
            // battleResultsMessage1 key with the number 7 and this node's seed; the second outcome
            // starts with the same call.
            missionOutcomeData0.InitDialogue(inGame, inSeed, "battleResultsMessage1", 7);
            missionOutcomeData.resultDialogueData.Add(missionOutcomeData0);
            #endregion

            #region screen 8
            missionOutcomeData0 = new CampaignDialogueData();
            // The screens from here to the end of this outcome form a chain: each changeScreen
            // option names the next number, 8 through 11, and the screen after them ends with
            // continue.
            missionOutcomeData0.eventDescription = "Good job, commander. Before you move on, you should familiarize yourself with the campaign interface.\n\n" +
                "The main panel, where you're reading this message contains the interface for moving your fleet from node to node, " +
                "as well as any dialogue messages you might receive at each node.";
            missionOutcomeData0.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";

            campaignOption8b = new CampaignDialogueOption();
            campaignOption8b.optionText = "1. Continue";
            campaignOption8b.resultType = "changeScreen";
            campaignOption8b.possibleNextScreens.Add(new CampaignPossibleNextScreen(8, 1));
            missionOutcomeData0.dialogueOptions.Add(campaignOption8b);
            missionOutcomeData.resultDialogueData.Add(missionOutcomeData0);
            #endregion

            #region screen 9
            missionOutcomeData0 = new CampaignDialogueData();
            missionOutcomeData0.eventDescription = "On the right side of the screen, you'll see two panels. The lower panel will display information about " +
                "the current campaign node, while the upper panel contains various tabs showing information about your current fleet.\n\n" +
                "If you click on the \"Flagship\" tab, you'll see an \"Edit Modules\" button. This will open a new menu where you can " +
                "swap out any flagship modules you have between battles.";
            missionOutcomeData0.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";

            campaignOption8b = new CampaignDialogueOption();
            campaignOption8b.optionText = "1. Continue";
            campaignOption8b.resultType = "changeScreen";
            campaignOption8b.possibleNextScreens.Add(new CampaignPossibleNextScreen(9, 1));
            missionOutcomeData0.dialogueOptions.Add(campaignOption8b);
            missionOutcomeData.resultDialogueData.Add(missionOutcomeData0);
            #endregion

            #region screen 10
            missionOutcomeData0 = new CampaignDialogueData();
            missionOutcomeData0.eventDescription = "There are also tabs where you can keep track of any currently active quests, or check your status with the various " +
                "factions you'll encounter during the campaign.\n\n" +
                "Any time you take sides during a battle or otherwise interact with one of these independent factions, " +
                "your standing with them will change. You may even gain access to special events if you are on good " +
                "terms with a specific faction.";
            missionOutcomeData0.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";

            campaignOption8b = new CampaignDialogueOption();
            campaignOption8b.optionText = "1. Continue";
            campaignOption8b.resultType = "changeScreen";
            campaignOption8b.possibleNextScreens.Add(new CampaignPossibleNextScreen(10, 1));
            missionOutcomeData0.dialogueOptions.Add(campaignOption8b);
            missionOutcomeData.resultDialogueData.Add(missionOutcomeData0);
            #endregion

            #region screen 11
            missionOutcomeData0 = new CampaignDialogueData();
            missionOutcomeData0.eventDescription = "Finally, the \"Techs\" tab will show the list of techs that you have " +
                "unlocked during the course of this campaign. Techs that are unlocked in this screen will be automatically unlocked every time you enter into a " +
                "battle, whereas normally you would have to spend time and credits to unlock them in each battle.\n\n" +
                "At the start of each new Zone in the campaign, you will be given a new tech. Additionally, each time you start a new campaign, " +
                "you will be given extra techs depending on how successful your last attempted campaign was.\n\n" +
                "Some techs, such as the Imperial techs, are especially valuable as they cannot normally be researched " +
                "during a skirmish by a Union fleet such as ours.";
            missionOutcomeData0.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";

            campaignOption8b = new CampaignDialogueOption();
            campaignOption8b.optionText = "1. Continue";
            campaignOption8b.resultType = "changeScreen";
            campaignOption8b.possibleNextScreens.Add(new CampaignPossibleNextScreen(11, 1));
            missionOutcomeData0.dialogueOptions.Add(campaignOption8b);
            missionOutcomeData.resultDialogueData.Add(missionOutcomeData0);
            #endregion

            #region screen 12
            missionOutcomeData0 = new CampaignDialogueData();
            missionOutcomeData0.eventDescription = "From here on out, sectors will start to contain actual combat scenerios. Remember what " +
                "you learned, and good luck.";
            missionOutcomeData0.eventImageDescription = "[image][5.377][7.5][Union1][b][L][.025]\n ";

            campaignOption8b = new CampaignDialogueOption();
            campaignOption8b.optionText = "1. Continue";
            campaignOption8b.resultType = "continue";
            // Leaving the last tutorial screen pays 500 credits, the only reward in this outcome's
            // screens.
            campaignOption8b.creditsToGive = 500;
            missionOutcomeData0.dialogueOptions.Add(campaignOption8b);
            missionOutcomeData.resultDialogueData.Add(missionOutcomeData0);
            #endregion

            #region screen 13
            missionOutcomeData0 = new CampaignDialogueData();
            // A closing empty-sector screen with a plain continue option, appended after the
            // credits screen.
            missionOutcomeData0.eventDescription = "Empty sector";

            campaignOption8b = new CampaignDialogueOption();
            campaignOption8b.optionText = "1. Continue";
            campaignOption8b.resultType = "continue";
            missionOutcomeData0.dialogueOptions.Add(campaignOption8b);
            missionOutcomeData.resultDialogueData.Add(missionOutcomeData0);
            #endregion

            campaignStartDialogueData.battleOutcomes.Add(missionOutcomeData);

            // A second outcome on the same trigger set with no outcome condition trigger. Its
            // screens are the same results message, a failed-mining message and an empty-sector
            // message, each closed with continue.
            CampaignBattleOutcome missionOutcomeData1 = new CampaignBattleOutcome();
            missionOutcomeData1.triggerSet = dialogueOption.triggerSet;
            missionOutcomeData1.reconDescription = "Empty sector";

            CampaignDialogueData missionOutcomeData0b = new CampaignDialogueData();
            missionOutcomeData0b.InitDialogue(inGame, inSeed, "battleResultsMessage1", 7);
            missionOutcomeData1.resultDialogueData.Add(missionOutcomeData0b);

            missionOutcomeData0b = new CampaignDialogueData();
            missionOutcomeData0b.eventDescription = "You have failed to mine the required amount";

            CampaignDialogueOption campaignOption8b2 = new CampaignDialogueOption();
            campaignOption8b2.optionText = "1. Continue";
            campaignOption8b2.resultType = "continue";
            missionOutcomeData0b.dialogueOptions.Add(campaignOption8b2);
            missionOutcomeData1.resultDialogueData.Add(missionOutcomeData0b);

            missionOutcomeData0b = new CampaignDialogueData();
            missionOutcomeData0b.eventDescription = "There is nothing interesting in this sector";

            campaignOption8b2 = new CampaignDialogueOption();
            campaignOption8b2.optionText = "1. Continue";
            campaignOption8b2.resultType = "continue";
            missionOutcomeData0b.dialogueOptions.Add(campaignOption8b2);
            missionOutcomeData1.resultDialogueData.Add(missionOutcomeData0b);


            campaignStartDialogueData.battleOutcomes.Add(missionOutcomeData1);
            #endregion

            // The battle option is attached only after both outcomes are on this screen's
            // battleOutcomes, and it comes first, ahead of the option that skips the battle.
            campaignStartDialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Begin Campaign (skip tutorial node)";
            // A plain continue: picking it leaves without starting the battle, so none of the
            // triggers below run for this player.
            dialogueOption.resultType = "continue";

            campaignStartDialogueData.dialogueOptions.Add(dialogueOption);
            this.dialogueScreens.Add(campaignStartDialogueData);
            #endregion

            #region not tutorial
            campaignStartDialogueData = new CampaignDialogueData();
            // One more screen with a single continue option, appended after the tutorial screen.
            campaignStartDialogueData.eventDescription = "There is nothing interesting in this sector.";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "continue";

            campaignStartDialogueData.dialogueOptions.Add(dialogueOption);
            this.dialogueScreens.Add(campaignStartDialogueData);
            #endregion

            #region cutscene
            //cutscene stuff
            missionTrigger = new Trigger();
            // intro1 hides the interface and blocks input while the cutscene plays. Neither it nor
            // cameraIntro1 adds a condition; every later cutscene trigger waits on another trigger
            // or on a key.
            missionTrigger.idString = "intro1";
            missionTrigger.triggerSets.Add(1);
            TriggerResultHideInterface missionHideInterface = new TriggerResultHideInterface();
            missionHideInterface.hide = true;
            missionTrigger.results.Add(missionHideInterface);

            TriggerResultAllowInput missionAllowInput = new TriggerResultAllowInput();
            missionAllowInput.allow = false;
            missionTrigger.results.Add(missionAllowInput);

            this.triggers.Add(missionTrigger);


            missionTrigger = new Trigger();
            missionTrigger.idString = "cameraIntro1";
            missionTrigger.triggerSets.Add(1);

            // cameraIntro1 holds two timed camera moves. The first has time 0.01, so it acts
            // almost at once; the second then takes 5 time units to reach its target.
            TriggerResultCameraMove missionCameraMove = new TriggerResultCameraMove();
            CameraMoveOrder moveOrder = new CameraMoveOrder();

            moveOrder = new CameraMoveOrder();

            // 4000 * 200 is 800,000, so the camera jumps to (800000, 0, -800000), turned a quarter
            // turn (π / 2) about the vertical axis, with zoom (0, 750000, -1250000).
            moveOrder.endPos = new Vector3(4000 * 200, 0, -4000 * 200);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.5f, 0);
            // clockwise is set to -1 only on this first move order; the other orders in this
            // method leave it unset.
            moveOrder.clockwise = -1;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 3750 * 200, -6250 * 200);

            moveOrder.useTime = true;
            moveOrder.time = 0.01f;

            missionCameraMove.moveOrders.Add(moveOrder);

            moveOrder = new CameraMoveOrder();

            // The second move heads in to (100000, 0, 100000) with a closer zoom of (0, 200000,
            // -400000), taking 5 time units.
            moveOrder.endPos = new Vector3(500 * 200, 0, 500 * 200);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 0.5f, 0);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 1000 * 200, -2000 * 200);

            moveOrder.useTime = true;
            moveOrder.time = 5;

            missionCameraMove.moveOrders.Add(moveOrder);

            missionTrigger.results.Add(missionCameraMove);

            this.triggers.Add(missionTrigger);



            // cameraIntro2 runs only after cameraIntro1 is completed and moves to (0, 0, 150000)
            // with zoom (0, 200000, -200000) over 5 time units; an endRot of 2π is a full turn
            // about the vertical axis.
            missionTrigger = new Trigger();
            missionTrigger.idString = "cameraIntro2";
            missionTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("cameraIntro1");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionCameraMove = new TriggerResultCameraMove();

            moveOrder = new CameraMoveOrder();

            moveOrder.endPos = new Vector3(0, 0, 750 * 200);
            moveOrder.endRot = new Vector3(0, (float)Math.PI * 2, 0);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 1000 * 200, -1000 * 200);

            moveOrder.useTime = true;
            moveOrder.time = 5;
            missionCameraMove.moveOrders.Add(moveOrder);

            missionTrigger.results.Add(missionCameraMove);

            this.triggers.Add(missionTrigger);


            missionTrigger = new Trigger();
            // skipIntro fires on Escape. It shows the interface and allows input again, then marks
            // both camera triggers satisfied, which also meets the cameraIntro2 condition that
            // introMessage waits on.
            missionTrigger.idString = "skipIntro";
            missionTrigger.triggerSets.Add(1);

            TriggerConditionKeysPressed missionTimer3 = new TriggerConditionKeysPressed();
            missionTimer3.keyTypes.Add(Keys.Escape);

            missionTrigger.conditions.Add(missionTimer3);


            missionHideInterface = new TriggerResultHideInterface();
            missionHideInterface.hide = false;
            missionTrigger.results.Add(missionHideInterface);


            missionAllowInput = new TriggerResultAllowInput();
            missionAllowInput.allow = true;
            missionTrigger.results.Add(missionAllowInput);


            TriggerResultSatisfyTrigger missionResultTrigger = new TriggerResultSatisfyTrigger();
            missionResultTrigger.triggerStrings.Add("cameraIntro1");
            missionResultTrigger.triggerStrings.Add("cameraIntro2");
            missionTrigger.results.Add(missionResultTrigger);

            this.triggers.Add(missionTrigger);

            missionTrigger = new Trigger();
            // skipIntro2 follows skipIntro and moves the camera in 0.1 time units to the position
            // and zoom cameraIntro2 ends on, with an absolute rotation of zero.
            missionTrigger.idString = "skipIntro2";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("skipIntro");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionCameraMove = new TriggerResultCameraMove();

            moveOrder = new CameraMoveOrder();

            moveOrder.endPos = new Vector3(0, 0, 750 * 200);
            moveOrder.endRot = new Vector3(0, 0, 0);
            moveOrder.absoluteRotation = true;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 1000 * 200, -1000 * 200);
            moveOrder.useTime = true;
            moveOrder.time = 0.1f;
            missionCameraMove.moveOrders.Add(moveOrder);

            missionTrigger.results.Add(missionCameraMove);

            this.triggers.Add(missionTrigger);

            missionTrigger = new Trigger();
            // introMessage waits on cameraIntro2, whether that was completed by playing or by
            // skipIntro, and it also carries a 0.2 timer that is not tied to a system.
            missionTrigger.idString = "introMessage";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("cameraIntro2");
            missionTrigger.conditions.Add(missionEndTrigger);

            TriggerConditionTimer missionTimer2 = new TriggerConditionTimer();
            missionTimer2.timeRemaining = 0.2f;
            missionTimer2.tiedToSystem = false;
            missionTrigger.conditions.Add(missionTimer2);



            // The interface is hidden and input blocked again, undoing what skipIntro did, while
            // the first message panel is up.
            missionHideInterface = new TriggerResultHideInterface();
            missionHideInterface.hide = true;
            missionTrigger.results.Add(missionHideInterface);

            missionAllowInput = new TriggerResultAllowInput();
            missionAllowInput.allow = false;
            missionTrigger.results.Add(missionAllowInput);

            TriggerResultDisplayMessagePanel missionMessage = new TriggerResultDisplayMessagePanel();
            // Init(inGame) comes before the field assignments on every panel in this method.
            missionMessage.Init(inGame);
            missionMessage.titleString = "Objectives:";
            missionMessage.messageString = "Alright, it's time for you to get a crash course in battlefield tactics.\n\n" +
                "Your fleet has warped in to an unexplored sector via a wormhole. During the campaign, " +
                "you will repeat this process many times, often encountering enemy fleets.\n" +
                "Click \"Next\" to continue.";
            missionMessage.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.5f;
            // The same (241, 227, 159) text colour appears on most panels in this method; the
            // unitSelection and moveToTarget panels leave textColor unset.
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            // Marking skipIntro and skipIntro2 satisfied once the intro message appears uses the
            // same mechanism skipIntro used on the camera triggers.
            TriggerResultSatisfyTrigger missionResultTrigger2 = new TriggerResultSatisfyTrigger();
            missionResultTrigger2.triggerStrings.Add("skipIntro");
            missionResultTrigger2.triggerStrings.Add("skipIntro2");
            missionTrigger.results.Add(missionResultTrigger2);

            this.triggers.Add(missionTrigger);


            missionTrigger = new Trigger();
            // wave1Info fires as soon as introMessage is completed. It shows the interface, allows
            // input again and sets the pause state to false, undoing the lock that introMessage
            // applied.
            missionTrigger.idString = "wave1Info";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("introMessage");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionHideInterface = new TriggerResultHideInterface();
            missionHideInterface.hide = false;
            missionTrigger.results.Add(missionHideInterface);

            missionAllowInput = new TriggerResultAllowInput();
            missionAllowInput.allow = true;
            missionTrigger.results.Add(missionAllowInput);

            TriggerResultTogglePause missionPause = new TriggerResultTogglePause();
            missionPause.pauseState = false;
            missionTrigger.results.Add(missionPause);


            this.triggers.Add(missionTrigger);
            #endregion

            #region intro 2
            //intro part 2
            missionTrigger = new Trigger();
            // introMessage2 waits on the same introMessage as wave1Info, so the camera lesson
            // comes up while the controls are being handed back.
            missionTrigger.idString = "introMessage2";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("introMessage");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Camera Movement";
            missionMessage.messageString = "First you must learn how to control the camera. You can move the camera by several different methods:\n\n" +
                "1) Press the middle mouse button (or right mouse button when no units are selected) and drag " +
                "to move the camera (inverse scrolling can be enabled/disabled in the options menu.)\n\n" +
                "2) Move the mouse to the edge of the screen (can be enabled/disabled in the Options Menu.)\n\n" +
                "3) Left click on the minimap in the bottom right corner of the screen to center the camera " +
                "on that location.\n\n" +
                "Click \"Next\" when you are ready to continue.";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.25f;
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            this.triggers.Add(missionTrigger);


            //camera rotations
            missionTrigger = new Trigger();
            // From here each lesson waits on the one before it: cameraRotations on introMessage2,
            // unitSelection on cameraRotations, moveToTarget on unitSelection.
            missionTrigger.id = 5;
            missionTrigger.idString = "cameraRotations";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("introMessage2");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Camera Rotations";
            missionMessage.messageString = "You may also wish to rotate the camera to get a better view of the battlefield.\n\n" +
                "In order to rotate the camera, press the middle mouse button and drag while holding down the Ctrl key.\n\n" +
                "You can also rotate the camera around the vertical axis by pressing and dragging the middle mouse button while holding the Shift key.\n\n" +
                "Click \"Next\" when you are ready to continue.";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.25f;
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            this.triggers.Add(missionTrigger);

            missionTrigger = new Trigger();
            missionTrigger.id = 3;
            // The unitSelection and moveToTarget panels use width 1.25 and no textColor; the rest
            // of their settings match the intro panel.
            missionTrigger.idString = "unitSelection";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("cameraRotations");
            missionTrigger.conditions.Add(missionEndTrigger);


            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Unit Selection";
            missionMessage.messageString = "Now, select all of your units by left clicking and dragging a box around them.\n\n" +
                "[image][8.5][8.5][T1_1][b]\n" +
                "Click \"Next\" when you are ready to continue.";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.25f;
            missionTrigger.results.Add(missionMessage);

            this.triggers.Add(missionTrigger);


            missionTrigger = new Trigger();
            missionTrigger.id = 5;
            missionTrigger.idString = "moveToTarget";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("unitSelection");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Unit Movement";
            missionMessage.messageString = "You can give selected units move orders by [moveClicking] . " +
            "You should also know that information about the selected units, including abilities will be shown in the bottom of the screen whenever units are selected.";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.25f;
            missionTrigger.results.Add(missionMessage);

            this.triggers.Add(missionTrigger);

            #endregion

            #region flagship
            //flagship
            missionTrigger = new Trigger();
            // flagshipIntro and flagshipIntroHighlight both wait on moveToTarget, so the flagship
            // message and the flagship highlight start together.
            missionTrigger.idString = "flagshipIntro";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("moveToTarget");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Flagships";
            missionMessage.messageString = "The largest and most important ship in your fleet is the " +
                "Flagship. Flagships can be equipped with various modules that allow them to fight, gather resources, produce units, and access support abilities.\n\n" +
                "Unlike regular Command Ships, Flagships cannot construct new modules during a battle, so you will " +
                "still have to deploy a Command Ship from your fleet portal if you wish to have access to full base building.";
            missionMessage.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.5f;
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            this.triggers.Add(missionTrigger);


            //flagship
            missionTrigger = new Trigger();
            missionTrigger.idString = "flagshipIntroHighlight";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("moveToTarget");
            missionTrigger.conditions.Add(missionEndTrigger);

            // updateSelectedIDs with entireMap, matchPlayer and matchType picks units by the lists
            // that follow: here every unit of type flagship owned by player.
            TriggerResultHighlightUnits missionHighlight = new TriggerResultHighlightUnits();

            missionHighlight.updateSelectedIDs = true;
            missionHighlight.triggerUpdateSelectedIDs.entireMap = true;
            missionHighlight.triggerUpdateSelectedIDs.matchPlayer = true;
            missionHighlight.triggerUpdateSelectedIDs.matchType = true;
            missionHighlight.triggerUpdateSelectedIDs.unitTypes.Add("flagship");
            missionHighlight.triggerUpdateSelectedIDs.owners.Add("player");
            // These flash settings (peak alpha 0.6, period 0.75, minimum 0.25) and this highlight
            // colour are the same on all three highlight triggers.
            missionHighlight.maxHighlightAlpha = 0.6f;
            missionHighlight.flashPeriod = 0.75f;
            missionHighlight.flashMin = 0.25f;
            missionHighlight.highlightColor = new Vector3(0.75f, 1, 0.75f);
            missionTrigger.results.Add(missionHighlight);

            this.triggers.Add(missionTrigger);


            missionTrigger = new Trigger();
            // Each later flagship message ends the highlight started with the one before it:
            // flagshipIntro2 satisfies flagshipIntroHighlight, flagshipIntro3 satisfies
            // flagshipProductionHighlight, and formationsOrder satisfies flagshipAbilityHighlight.
            missionTrigger.idString = "flagshipIntro2";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("flagshipIntro");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Flagship Unit Production";
            missionMessage.messageString = "When a flagship has a refinery as well as a shipyard or other unit producing module, you will be able to collect scrap metal and produce additional units during a battle.\n\n" +
                "It is important to note that units you produce in a battle will not join your fleet once the battle is over, they can " +
                "only be used in the current map. Your persistent fleet units are identified with a star icon next to their healthbars, " +
                "units produced during the battle will not have the star icon.";
            missionMessage.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.5f;
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            TriggerResultSatisfyTrigger missionResultTrigger3 = new TriggerResultSatisfyTrigger();
            missionResultTrigger3.triggerStrings.Add("flagshipIntroHighlight");
            missionTrigger.results.Add(missionResultTrigger3);

            this.triggers.Add(missionTrigger);


            missionTrigger = new Trigger();
            // Starts alongside flagshipIntro2, since both wait on flagshipIntro, and picks the
            // player's FFighterShipyard1 units by type.
            missionTrigger.idString = "flagshipProductionHighlight";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("flagshipIntro");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionHighlight = new TriggerResultHighlightUnits();

            missionHighlight.updateSelectedIDs = true;
            missionHighlight.triggerUpdateSelectedIDs.entireMap = true;
            missionHighlight.triggerUpdateSelectedIDs.matchPlayer = true;
            missionHighlight.triggerUpdateSelectedIDs.matchType = true;
            missionHighlight.triggerUpdateSelectedIDs.unitTypes.Add("FFighterShipyard1");
            missionHighlight.triggerUpdateSelectedIDs.owners.Add("player");
            missionHighlight.maxHighlightAlpha = 0.6f;
            missionHighlight.flashPeriod = 0.75f;
            missionHighlight.flashMin = 0.25f;
            missionHighlight.highlightColor = new Vector3(0.75f, 1, 0.75f);
            missionTrigger.results.Add(missionHighlight);

            this.triggers.Add(missionTrigger);



            missionTrigger = new Trigger();
            missionTrigger.idString = "flagshipIntro3";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("flagshipIntro2");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Flagship Abilities";
            missionMessage.messageString = "Some flagship modules can also support the rest of your fleet by applying temporary buffs. You should note that activating some of these ability modules such as the Speed Boost module will use up the flagship's energy reserves.\n\n" +
                "Flagships behave slightly differently to other units in that while they start each battle with full energy, it does not replenish over time during the battle. You should therefore be careful to use these abilities at the most opportune moments.";
            missionMessage.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.5f;
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            TriggerResultSatisfyTrigger missionResultTrigger4 = new TriggerResultSatisfyTrigger();
            missionResultTrigger4.triggerStrings.Add("flagshipProductionHighlight");
            missionTrigger.results.Add(missionResultTrigger4);

            this.triggers.Add(missionTrigger);


            missionTrigger = new Trigger();
            // Starts alongside flagshipIntro3, since both wait on flagshipIntro2, and picks the
            // player's FSpeedBoost1 units by type.
            missionTrigger.idString = "flagshipAbilityHighlight";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("flagshipIntro2");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionHighlight = new TriggerResultHighlightUnits();

            missionHighlight.updateSelectedIDs = true;
            missionHighlight.triggerUpdateSelectedIDs.entireMap = true;
            missionHighlight.triggerUpdateSelectedIDs.matchPlayer = true;
            missionHighlight.triggerUpdateSelectedIDs.matchType = true;
            missionHighlight.triggerUpdateSelectedIDs.unitTypes.Add("FSpeedBoost1");
            missionHighlight.triggerUpdateSelectedIDs.owners.Add("player");
            missionHighlight.maxHighlightAlpha = 0.6f;
            missionHighlight.flashPeriod = 0.75f;
            missionHighlight.flashMin = 0.25f;
            missionHighlight.highlightColor = new Vector3(0.75f, 1, 0.75f);
            missionTrigger.results.Add(missionHighlight);

            this.triggers.Add(missionTrigger);

            #endregion

            #region formations
            //order formations
            missionTrigger = new Trigger();
            // formationsOrder opens the formation lesson once flagshipIntro3 is done and turns off
            // the last flagship highlight.
            missionTrigger.idString = "formationsOrder";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("flagshipIntro3");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Formation Move";
            missionMessage.messageString = "During battle, you can often gain a tactical advantage by micromanaging your units and positioning them to increase their effectiveness. The Formation Move Command is a particularly useful way to position your units and outflank enemy fleets during a battle.";
            missionMessage.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.5f;
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            missionResultTrigger = new TriggerResultSatisfyTrigger();
            missionResultTrigger.triggerStrings.Add("flagshipAbilityHighlight");
            missionTrigger.results.Add(missionResultTrigger);

            this.triggers.Add(missionTrigger);



            missionTrigger = new Trigger();
            // formationsOrder2 follows formationsOrder with the key and button instructions; its
            // text names the move button by the same bracket token the next panels use.
            missionTrigger.idString = "formationsOrder2";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("formationsOrder");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Formation Move";
            missionMessage.messageString = "You can issue a formation order by activating the Formation Drawing button in the bottom left or holding down the Alt key on the keyboard and then holding down the [moveButton] mouse button and dragging where you want your units to move.\n\n" +
                @"You can also split units into multiple groups by releasing the [moveButton] button and pressing it again to draw additional lines all while still holding down the Alt key. " +
                "(Release the Alt key only once you have already released the [moveButton] mouse button in order to send the move order.)";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.5f;
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            this.triggers.Add(missionTrigger);



            missionTrigger = new Trigger();
            // issueFormationsOrder waits on formationsOrder2, then moves the camera, shows the
            // instruction panel and draws the target arc as line markers.
            missionTrigger.idString = "issueFormationsOrder";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("formationsOrder2");
            missionTrigger.conditions.Add(missionEndTrigger);


            missionCameraMove = new TriggerResultCameraMove();

            moveOrder = new CameraMoveOrder();

            // -250 * 200 and -275 * 200 put the camera at (-50000, 0, -55000), the same point the
            // enemy attack-move below is sent to, with zoom (0, 500000, -500000) over 1 time unit.
            moveOrder.endPos = new Vector3(-250 * 200, 0, -275 * 200);
            moveOrder.endRot = new Vector3(0, 0, 0);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 2500 * 200, -2500 * 200);

            moveOrder.useTime = true;
            moveOrder.time = 1;

            missionCameraMove.moveOrders.Add(moveOrder);

            missionTrigger.results.Add(missionCameraMove);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Formation Move";
            missionMessage.messageString = "Select your units and issue a formation order now by tracing over the marked area. (Hold Alt + [moveButton] mouse button)\n" +
                "[image][8.5][8.5][T3_1][b]\n";
            missionMessage.buttonString = "Close";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.25f;
            missionTrigger.results.Add(missionMessage);

            // Both ends of the target arc have x = -150000 and span 325,000 units along z, from
            // 175000 down to -150000.
            Vector3 point1 = new Vector3(-150000, 0, 175000);
            Vector3 point2 = new Vector3(-150000, 0, -150000);

            TriggerResultOrderUnits missionOrderUnits = new TriggerResultOrderUnits();

            List<Vector3> vectorList = new List<Vector3>();
            // The formation-match conditions below rebuild this arc with the same two points and
            // the same 50 and 0.5f arguments, so the drawn markers and the checked curve agree
            // only while all three calls keep identical arguments.
            vectorList = missionOrderUnits.ArcFormationLine(point1, point2, 50, 0.5f);

            // Starting at 1 joins each point to the one before it, so a list of n points gives n -
            // 1 segments; a list with one point or none adds no markers.
            for (int i = 1; i < vectorList.Count; i++)
            {
                TriggerResultDisplayLineMarker missionMarker2 = new TriggerResultDisplayLineMarker();
                missionMarker2.point2 = vectorList[i];
                missionMarker2.point1 = vectorList[i - 1];
                missionMarker2.Init(inGame);
                missionTrigger.results.Add(missionMarker2);
            }

            this.triggers.Add(missionTrigger);


            missionTrigger = new Trigger();
            // formationsOrderIssued waits on formationsOrder and on a formation match against the
            // rebuilt arc, then marks issueFormationsOrder satisfied.
            missionTrigger.idString = "formationsOrderIssued";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("formationsOrder");
            missionTrigger.conditions.Add(missionEndTrigger);



            //arc line 1
            point1 = new Vector3(-150000, 0, 175000);
            point2 = new Vector3(-150000, 0, -150000);

            missionOrderUnits = new TriggerResultOrderUnits();

            vectorList = new List<Vector3>();
            vectorList = missionOrderUnits.ArcFormationLine(point1, point2, 50, 0.5f);


            TriggerConditionFormationMatches missionFormConditions;

            missionFormConditions = new TriggerConditionFormationMatches();
            missionFormConditions.arcVectorList = vectorList;
            missionTrigger.conditions.Add(missionFormConditions);



            missionResultTrigger = new TriggerResultSatisfyTrigger();
            missionResultTrigger.triggerStrings.Add("issueFormationsOrder");
            missionTrigger.results.Add(missionResultTrigger);

            this.triggers.Add(missionTrigger);



            missionTrigger = new Trigger();
            // formationsOrderIssuedMessage needs formationsOrderIssued to be completed and a fresh
            // match against the same arc, so the praise panel appears only while the formation
            // still matches.
            missionTrigger.idString = "formationsOrderIssuedMessage";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("formationsOrderIssued");
            missionTrigger.conditions.Add(missionEndTrigger);


            //arc line 1
            point1 = new Vector3(-150000, 0, 175000);
            point2 = new Vector3(-150000, 0, -150000);

            missionOrderUnits = new TriggerResultOrderUnits();

            vectorList = new List<Vector3>();
            vectorList = missionOrderUnits.ArcFormationLine(point1, point2, 50, 0.5f);


            missionFormConditions = new TriggerConditionFormationMatches();
            missionFormConditions.arcVectorList = vectorList;
            missionTrigger.conditions.Add(missionFormConditions);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);
            missionMessage.titleString = "Formation Move";
            missionMessage.messageString = "Good work. Using formation move orders often " +
                "will make it easier to effectively organize your forces in battle. You can use formation attack moves by holding Alt and 'A' while drawing formation lines.\n\n" +
                "You can also order all selected units to move in formation at the same speed, by right clicking with the Ctrl and " +
                "Alt keys pressed. (holding and dragging the right mouse button while doing this will allow you to rotate the formation.)\n\n" +
                "Destroy the incoming enemy ships and you will have completed this mission.";
            missionMessage.buttonString = "Next";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            this.triggers.Add(missionTrigger);


            missionTrigger = new Trigger();
            // sentinelAttack starts the fight as soon as formationsOrderIssued is completed, in
            // parallel with the praise message.
            missionTrigger.idString = "sentinelAttack";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("formationsOrderIssued");
            missionTrigger.conditions.Add(missionEndTrigger);


            TriggerResultSpawnUnits missionSpawn = new TriggerResultSpawnUnits();
            missionSpawn.currentSystemID = 1;
            // Three frigate1GroupU units for enemy1 appear at (-600000, 0, -55000) on system 1;
            // with healthFactor 0.5 and multiplyHealth set, their health is scaled by half.
            missionSpawn.number = 3;
            missionSpawn.position = new Vector3(-600000, 0, -55000);
            missionSpawn.owner = "enemy1";
            missionSpawn.type = "frigate1GroupU";
            missionSpawn.multiplyHealth = true;
            missionSpawn.healthFactor = 0.5f;
            missionSpawn.maintainMaxHealth = true;
            missionTrigger.results.Add(missionSpawn);


            TriggerResultOrderUnits missionOrder = new TriggerResultOrderUnits();
            missionOrder.orderType = "attackMove";
            // The attack-move target has the same z as the spawn point, so the group travels
            // 550,000 units along x, from -600000 to -50000, to the point the camera was showing.
            missionOrder.destination = new Vector3(-50000, 0, -55000);
            missionOrder.isFormationAttack = false;
            // The order selects its units by type and owner across the whole map, the same filter
            // the destroyed-units condition uses, so both find the spawned frigates.
            missionOrder.updateSelectedIDs = true;
            missionOrder.triggerUpdateSelectedIDs.entireMap = true;
            missionOrder.triggerUpdateSelectedIDs.matchType = true;
            missionOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            missionOrder.triggerUpdateSelectedIDs.unitTypes.Add("frigate1GroupU");
            // The order selects owner "enemy1", the same owner as the spawn above and the
            // destroyed check below.
            missionOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            missionTrigger.results.Add(missionOrder);

            missionResultTrigger = new TriggerResultSatisfyTrigger();
            missionResultTrigger.triggerStrings.Add("formationsOrderIssued");
            missionTrigger.results.Add(missionResultTrigger);

            this.triggers.Add(missionTrigger);

            #endregion

            #region end mission condition
            //wrap up
            missionTrigger = new Trigger();
            // missionFinished needs formationsOrderIssued to be completed, a 1-unit timer on
            // system 1, and every frigate1GroupU unit owned by enemy1 destroyed.
            missionTrigger.idString = "missionFinished";
            missionTrigger.triggerSets.Add(1);

            missionEndTrigger = new TriggerConditionTriggersCompleted();
            missionEndTrigger.triggerStrings.Add("formationsOrderIssued");
            missionTrigger.conditions.Add(missionEndTrigger);

            missionTimer = new TriggerConditionTimer();
            missionTimer.timeRemaining = 1;
            missionTimer.tiedToSystem = true;
            missionTimer.systemID = 1;
            missionTrigger.conditions.Add(missionTimer);

            TriggerConditionUnitsDestroyed missionDestroyedUnits = new TriggerConditionUnitsDestroyed();

            missionDestroyedUnits.updateSelectedIDs = true;
            missionDestroyedUnits.triggerUpdateSelectedIDs.entireMap = true;
            missionDestroyedUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            missionDestroyedUnits.triggerUpdateSelectedIDs.matchType = true;
            missionDestroyedUnits.triggerUpdateSelectedIDs.unitTypes.Add("frigate1GroupU");
            missionDestroyedUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            missionTrigger.conditions.Add(missionDestroyedUnits);

            // Marks formationsOrderIssuedMessage satisfied as the wrap-up message appears.
            missionResultTrigger = new TriggerResultSatisfyTrigger();
            missionResultTrigger.triggerStrings.Add("formationsOrderIssuedMessage");
            missionTrigger.results.Add(missionResultTrigger);

            missionMessage = new TriggerResultDisplayMessagePanel();
            missionMessage.Init(inGame);

            missionMessage.titleString = " ";
            missionMessage.messageString = "You have now experienced the basics of unit control and combat. " +
                "There's a lot more to learn, but you should know enough now to progress with the demo campaign. Click \"Next\" to continue to the next sector in the campaign";
            missionMessage.buttonString = "Next";
            missionMessage.imageString = "[image][5.377][7.5][Union1][n][L][.025]\n ";
            missionMessage.scale = 1.15f;
            missionMessage.typeText = false;
            missionMessage.typingSpeed = 90;
            missionMessage.timeRemaining = 10;
            missionMessage.fontSize = 0.9f;
            missionMessage.fontType = 2;
            missionMessage.infiniteTime = true;
            missionMessage.heightScale = 1.0f;
            missionMessage.widthScale = 1.5f;
            missionMessage.textColor = new Color(241, 227, 159);
            missionTrigger.results.Add(missionMessage);

            this.triggers.Add(missionTrigger);

            #endregion

            #region end mission new
            //victory conditions
            Trigger victoryTrigger = new Trigger();
            // victoryConditions waits only on missionFinished and gets its results from
            // AddVictoryTriggerResults before being appended; the first battle outcome refers to
            // it by this idString, so the two names must match.
            victoryTrigger.idString = "victoryConditions";
            victoryTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted victoryEndTrigger = new TriggerConditionTriggersCompleted();
            victoryEndTrigger.triggerStrings.Add("missionFinished");
            victoryTrigger.conditions.Add(victoryEndTrigger);

            AddVictoryTriggerResults(inGame, victoryTrigger);
            this.triggers.Add(victoryTrigger);

            #endregion
        }
    }
}
