/*
 * Builds a campaign node where two hostile fleets fight over a sector and the player may side with
 * one, then picks the follow-up node depending on whether that choice left a "fire hawks" escort.
 * NodeWarringPirates1 fills the shared CampaignNodeData fields: level settings, the two fleets
 * enemy1 and enemy2, four dialogue screens and a list of triggers. Each battle option tags itself
 * with trigger set 2 or 3, and the battle outcomes and triggers carry the same numbers, so each
 * side's battle has its own team change, ally-loss check and victory check. The Fire Hawks win
 * reward adds a quest whose escort fleet NodeWarringPirates2 later searches for.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Linq;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

#pragma warning disable 109, 114, 219, 429, 168, 162

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
		/// <summary>
		/// Only appends to enemyPlayers, dialogueScreens and triggers and never clears them, so a
		/// second call on the same node would duplicate every entry. inSeed is only passed on to
		/// InitDialogue. inGame is used for the store setup, unit type lookup, the campaign's
		/// current turn, trigger result initialisation and the victory results.
		/// </summary>
		public void NodeWarringPirates1(Game1 inGame, int inSeed)
		{
			levelTypeString = "campaignSkirmish";
			levelTypeString2 = "warringPirates1";
			// The sector is 1,600,000 units on each side. The default portal and both
			// battle-specific portal positions below use only 0 or 500000 on the x and z axes,
			// with y kept at 0.
			levelSystemWidth = 1600000;
			levelSystemLength = 1600000;
			levelType = 1;
			
            SetupStore(inGame);
			// Caps the units the player brings into this node's battle at a supply amount of 250.
			// The first dialogue screen explains this restriction to the player.
			hasLimitedSupplyAmount = true;
			limitedSupplyAmount = 250;
			// Default portal position. Each battle option below sets changePortalPosition and its
			// own position: (500000, 0, 0) on the Fire Hawks side and (0, 0, 500000) on the
			// Corsair's Bastion side.
			portalPosition = new Vector3(500000, 0, 500000);

			// enemy1 is the empire-faction fleet on team 2. The Fire Hawks option fights it and
			// the Corsair's Bastion option makes it an ally. Its owner string is the key used by
			// enemiesList, alliesList, the changeTeam trigger and the no-units conditions, so
			// renaming it means changing every one of those strings.
			CampaignFleetData newPlayerInfo0 = new CampaignFleetData();
            newPlayerInfo0.owner = "enemy1";
            newPlayerInfo0.faction = "empire";
            newPlayerInfo0.team = 2;
            newPlayerInfo0.color = Color.OrangeRed;
			newPlayerInfo0.scoutsEnabled = false;
            newPlayerInfo0.campaignRushOverride = true;
            {
                // Each makeup entry sets either a fixed number or a percent. Here two fixed
                // fighterGroup entries (1 and 3) come first, and the percent entries that follow
                // sum to 0.3 + 0.2 + 0.2 = 0.7.
                CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
                newMakeup.type = "fighterGroup";
				newMakeup.number = 1;
                newPlayerInfo0.fleetMakeup.Add(newMakeup);
			}
			{
				CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "fighterGroup";
				newMakeup.number = 3;
				newPlayerInfo0.fleetMakeup.Add(newMakeup);
			}
			{
                CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
                newMakeup.type = "heavyFighterGroup";
                newMakeup.percent = 0.3f;

                newPlayerInfo0.fleetMakeup.Add(newMakeup);
            }
            {
                CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
                newMakeup.type = "frigate4Group";
                newMakeup.percent = 0.2f;

                newPlayerInfo0.fleetMakeup.Add(newMakeup);
            }
            {
                CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
                newMakeup.type = "frigate3Group";
                newMakeup.percent = 0.2f;

                newPlayerInfo0.fleetMakeup.Add(newMakeup);
            }
            enemyPlayers.Add(newPlayerInfo0);

			// enemy2 is the union-faction fleet on team 3, the opposite side. It is the ally in
			// the Fire Hawks battle (trigger set 2) and the enemy in the Corsair's Bastion battle
			// (set 3). After a fixed count of 3 UFighterGroup, its percent entries sum to 0.3 +
			// 0.3 + 0.2 + 0.2 = 1.0.
			CampaignFleetData newPlayerInfo1 = new CampaignFleetData();
            newPlayerInfo1.owner = "enemy2";
            newPlayerInfo1.faction = "union";
            newPlayerInfo1.team = 3;
            newPlayerInfo1.color = Color.Red;
			newPlayerInfo1.scoutsEnabled = false;
            newPlayerInfo1.campaignRushOverride = true;
			{
				CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "UFighterGroup";
				newMakeup.number = 3;
				newPlayerInfo1.fleetMakeup.Add(newMakeup);
			}
			{
				CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
				newMakeup.type = "UFighterGroup";
				newMakeup.percent = 0.3f;

				newPlayerInfo1.fleetMakeup.Add(newMakeup);
			}
			{
                CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
                newMakeup.type = "UHeavyFighterGroup";
                newMakeup.percent = 0.3f;

                newPlayerInfo1.fleetMakeup.Add(newMakeup);
            }
            {
                CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
                newMakeup.type = "frigate4GroupU";
                newMakeup.percent = 0.2f;

                newPlayerInfo1.fleetMakeup.Add(newMakeup);
            }
            {
                CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
                newMakeup.type = "frigate3GroupU";
                newMakeup.percent = 0.2f;

                newPlayerInfo1.fleetMakeup.Add(newMakeup);
            }
            enemyPlayers.Add(newPlayerInfo1);
			
			{
				// Screen 0, the intro. The order in which screens are added to dialogueScreens
				// matters, because CampaignPossibleNextScreen refers to a screen by its position.
				// Position 1 is the Fire Hawks screen and position 2 the Corsair's Bastion screen,
				// added next in that order.
				CampaignDialogueData noDialogue = new CampaignDialogueData();
			
				noDialogue.eventDescription = "In some nodes, such as this one, you will have to " +
					"choose a limited amount of units from your fleet to participate in the battle " +
					"instead of bringing your entire fleet.\n\n" +
					"Two pirate factions, the Fire Hawks, and the Corsair's Bastion have laid claim to this sector and they're both asking for us to join " +
					"their side of the battle. I've run into them before and they're both a different kind of unhinged, nevertheless out here in the frontier, " +
					"you'll have to learn to work with unsavory factions, especially if you hope to take on the Empyrean Empire one day. If you choose a side in " +
					"this dispute you could gain some resources or an ally for future missions; the choice is yours.";
			
				noDialogue.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]\n ";
																	
				CampaignDialogueOption newOption = new CampaignDialogueOption();
				newOption.optionText = "1. Listen to the Fire Hawks first";
				newOption.resultType = "changeScreen";

				// list of next screens and probabilities (could be thematic random quotes for example)
				newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
						
				noDialogue.dialogueOptions.Add(newOption);
			
				newOption = new CampaignDialogueOption();
				newOption.optionText = "2. Listen to the Corsair's Bastion first";
				newOption.resultType = "changeScreen";
				newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
						
				noDialogue.dialogueOptions.Add(newOption);		
			
				dialogueScreens.Add(noDialogue);
			}

			{
				// Screen 1, spoken by the Fire Hawks. Its battle option treats enemy1 as the enemy
				// and enemy2 as the ally, so the Fire Hawks side is played out by the enemy2
				// fleet.
				CampaignDialogueData noDialogue = new CampaignDialogueData();
			
				noDialogue.eventDescription = "Here I was getting set to raid an imperial trade convoy, when this crazy pirate comes along and starts claiming every sector in the region. " +
					"Personally, I don't care about this sector or mining space rocks, but on principle I've got to waste any fleet that crosses the Fire Hawks. You're welcome to join in, we'll send some ships your way if you lend a hand.";
			
				noDialogue.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
																	
				CampaignDialogueOption newOption = new CampaignDialogueOption();
				newOption.optionText = "1. We'll join your side (Battle)";
				newOption.resultType = "battle";
						
				// battles give rewards based on ore credits and destroyed units
				// for player, not this node - these modify end of battle rewards
				newOption.triggerSet = 2; // see the triggers on how this is used
				// These strings must equal owner values of fleets added to enemyPlayers above. The
				// ally named here, enemy2, is also moved to team 1 by the set-2 changeTeam
				// trigger.
				newOption.enemiesList.Add("enemy1");
				newOption.alliesList.Add("enemy2");
				newOption.conditionsVictory = 0; // defeat all enemies
				// Salvage is halved on this side (0.5), against 0.75 on the Corsair's Bastion
				// side. That side's ok case also pays a flat 1000 credits and 1000 ore, while this
				// side's ok case rewards with an escort quest instead.
				newOption.salvagesCreditsMultiplier = 0.5f;
				newOption.salvagesOreMultiplier = 0.5f;
				newOption.changePortalPosition = true;
				newOption.portalPosition = new Vector3(500000, 0, 0);
						
				// Choosing this side raises the fire hawks relationship by 5 and lowers the
				// corsair's bastion one by 5; screen 2 applies the mirror image. "fire hawks" is
				// also the escort owner string that NodeWarringPirates2 looks for.
				CampaignFactionAffect newFactionAffect = new CampaignFactionAffect();
				newFactionAffect.factionName = "fire hawks";
				newFactionAffect.relationshipChange = 5;
						
				newOption.factionAffects.Add(newFactionAffect);
			
				newFactionAffect = new CampaignFactionAffect();
				newFactionAffect.factionName = "corsair's bastion";
				newFactionAffect.relationshipChange = -5;
						
				newOption.factionAffects.Add(newFactionAffect);
						
				{
					// Three outcomes are attached for this battle, listed from most to fewest
					// conditions: victory with the ally wiped out, then victory alone, then none.
					// All copy this option's trigger set. Each holds three result screens in the
					// same order: a generated results message, a specific message, and an "Empty
					// sector" screen.
					CampaignBattleOutcome newBattleOutcome = new CampaignBattleOutcome();
					newBattleOutcome.triggerSet = newOption.triggerSet; // trigger sets are battle specific - each battle starts after 1 from the last end
					newBattleOutcome.reconDescription = "Empty sector";
					newBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
					// pirateAlliesDefeated becomes true when enemy2, the ally in this battle, has
					// no units left; the matching trigger is defined in set 2 further down.
					newBattleOutcome.outcomeConditionTriggers.Add("pirateAlliesDefeated");

					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();
						// Built from the "battleResultsMessage1" template with inSeed. Every
						// battle outcome in this file uses the same call for its first result
						// screen.
						outcomeDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "You have destroyed the pirate faction but your allies were defeated in the process.";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "Empty sector";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}

					noDialogue.battleOutcomes.Add(newBattleOutcome);
				}

				// ok case
				{
					// Lists victoryConditions alone, without the ally-loss check. This is the
					// outcome whose reward screen hands out the escort quest.
					CampaignBattleOutcome newBattleOutcome = new CampaignBattleOutcome();
					newBattleOutcome.triggerSet = newOption.triggerSet; // trigger sets are battle specific - each battle starts after 1 from the last end
					newBattleOutcome.reconDescription = "Empty sector";
					newBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();
						outcomeDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "Thanks for helping us out back there. As a way of showing our " +
							"appreciation, we'll send along a fighter escort for the next 2 sectors.";
						outcomeDialogue.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";


						CampaignFleetUnit newUnit = new CampaignFleetUnit();
						newUnit.type = "frigate4GroupU";
						newUnit.currentHealth = inGame.LookupUnitTypeInfo(newUnit.type).maxHealth;
						newUnit.id = -1;

						// The quest title is "quest3_" followed by this node's index field. The
						// objective refers back to its quest by copying that same title into
						// parentQuest.
						CampaignQuest newQuest = new CampaignQuest();
						newQuest.title = "quest3_" + index;
						newQuest.description = "Pirate escort fleet 2 turns";

						CampaignQuestObjective newObjective = new CampaignQuestObjective();
						newObjective.parentQuest = newQuest.title;
						// underTurnCount with turnCount 2 matches the "next 2 sectors" promise in
						// the dialogue above. The lost screen below ("Escort Fleet has been
						// Destroyed") goes with failIfFleetDestroyed.
						newObjective.type = "underTurnCount";
						newObjective.turnCount = 2;
						newObjective.failIfFleetDestroyed = true;

						newQuest.objectives.Add(newObjective);
						
						// The escort's owner "fire hawks" is the string NodeWarringPirates2
						// searches quests for when choosing the next node. It is on team 1, the
						// team both changeTeam triggers move allies onto. It has its own portal,
						// has normal behaviours and production turned off, and uses aggression and
						// confrontation floors of 20.
						CampaignFleetData newPlayerInfo = new CampaignFleetData();
						newPlayerInfo.owner = "fire hawks";
						newPlayerInfo.faction = "union";
						newPlayerInfo.campaignRushOverride = true;
						newPlayerInfo.color = Color.Yellow;
						newPlayerInfo.team = 1;
						newPlayerInfo.hasFleetPortal = true;

						newPlayerInfo.useNormalBehaviors = false;
						newPlayerInfo.productionEnabled = false;

						newPlayerInfo.minimumAggression = 20;
						newPlayerInfo.minimumConfrontation = 20;

						{
							// Two entries of 3 groups each, both with startInPortal false.
							CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
							newMakeup.type = "fighterGroup";
							newMakeup.number = 3;
							newMakeup.startInPortal = false;
							newPlayerInfo.fleetMakeup.Add(newMakeup);
						}
						{
							CampaignFleetMakeup newMakeup = new CampaignFleetMakeup();
							newMakeup.type = "heavyFighterGroup";
							newMakeup.number = 3;
							newMakeup.startInPortal = false;
							newPlayerInfo.fleetMakeup.Add(newMakeup);
						}

						// SetupEscortFleet receives the partly filled fleet and the campaign's
						// modifiedCurrentTurn, and its return value replaces newPlayerInfo. The
						// escort added to the quest is therefore whatever that method hands back.
						newPlayerInfo = SetupEscortFleet(inGame, inGame.campaignData.modifiedCurrentTurn, newPlayerInfo);
						newQuest.escortingPlayers.Add(newPlayerInfo);

						{
							CampaignDialogueData newCampaignDialogueData = new CampaignDialogueData();
							newCampaignDialogueData.eventDescription = "Escort Complete";
							newCampaignDialogueData.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]";

							CampaignDialogueOption newCampaignDialogueOption = new CampaignDialogueOption();
							newCampaignDialogueOption.optionText = "1. Continue";
							newCampaignDialogueOption.resultType = "continue";
							newCampaignDialogueData.dialogueOptions.Add(newCampaignDialogueOption);

							// Shown when the quest is won. dialogueScreensLost below holds the
							// screen for the case where the escort is destroyed.
							newQuest.dialogueScreensWon.Add(newCampaignDialogueData);
						}
						{
							CampaignDialogueData newCampaignDialogueData = new CampaignDialogueData();
							newCampaignDialogueData.eventDescription = "Escort Fleet has been Destroyed";
							newCampaignDialogueData.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]";

							CampaignDialogueOption newCampaignDialogueOption = new CampaignDialogueOption();
							newCampaignDialogueOption.optionText = "1. Continue";
							newCampaignDialogueOption.resultType = "continue";
							newCampaignDialogueData.dialogueOptions.Add(newCampaignDialogueOption);

							newQuest.dialogueScreensLost.Add(newCampaignDialogueData);
						}

						// The quest is attached to the Continue option of this reward screen, not
						// to the battle option, so only this outcome carries it.
						outcomeOption.questsToGive.Add(newQuest);

						outcomeDialogue.dialogueOptions.Add(outcomeOption);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}

					// still empty
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "Empty sector";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}

					noDialogue.battleOutcomes.Add(newBattleOutcome);
				}

				// bad case
				{
					// Lists no outcome condition triggers, unlike the two outcomes above. Its
					// specific message reports that the pirate fleet was not destroyed.
					CampaignBattleOutcome newBattleOutcome = new CampaignBattleOutcome();
					newBattleOutcome.triggerSet = newOption.triggerSet; // trigger sets are battle specific - each battle starts after 1 from the last end
					newBattleOutcome.reconDescription = "Empty sector";

					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();
						outcomeDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "You failed to destroy the pirate's fleet.";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);
					
						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "Empty sector";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);
					
						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}

					noDialogue.battleOutcomes.Add(newBattleOutcome);
				}

						
				// Added after its outcomes, so on this screen the battle option comes first and
				// "We'll think about it" second.
				noDialogue.dialogueOptions.Add(newOption);
			
				newOption = new CampaignDialogueOption();
				newOption.optionText = "2. We'll think about it";
				newOption.resultType = "changeScreen";
				newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
						
				noDialogue.dialogueOptions.Add(newOption);		
			
				dialogueScreens.Add(noDialogue);
			}

			{
				// Screen 2, spoken by the Corsair's Bastion. It mirrors screen 1, with enemy2 as
				// the enemy, enemy1 as the ally, trigger set 3, 0.75 salvage multipliers and the
				// portal moved to (0, 0, 500000).
				CampaignDialogueData noDialogue = new CampaignDialogueData();
			
				noDialogue.eventDescription = "I don't care what that other scumbag tells you, this territory belongs to the Corsair's Bastion. We're setting up mining operations " +
					"in this sector, I don't care if we have to fight the empire, the corporations, or pirates. You might as well join the winning side, we'll cut you in for " +
					"some of the riches. There's a significant amount of ore and credits waiting for you if you join us.";
			
				noDialogue.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
																	
				CampaignDialogueOption newOption = new CampaignDialogueOption();
				newOption.optionText = "1. We'll join your side (Battle)";
				newOption.resultType = "battle";
						
				// battles give rewards based on ore credits and destroyed units
				// for player, not this node - these modify end of battle rewards
				newOption.triggerSet = 3; // trigger sets are battle specific - each battle starts after 1 from the last end
				newOption.enemiesList.Add("enemy2");
				newOption.alliesList.Add("enemy1");
				newOption.conditionsVictory = 0; // defeat all enemies
				newOption.salvagesCreditsMultiplier = 0.75f;
				newOption.salvagesOreMultiplier = 0.75f;
				newOption.changePortalPosition = true;
				newOption.portalPosition = new Vector3(0, 0, 500000);

				CampaignFactionAffect newFactionAffect = new CampaignFactionAffect();
				newFactionAffect.factionName = "fire hawks";
				newFactionAffect.relationshipChange = -5;

				newOption.factionAffects.Add(newFactionAffect);

				newFactionAffect = new CampaignFactionAffect();
				newFactionAffect.factionName = "corsair's bastion";
				newFactionAffect.relationshipChange = 5;

				newOption.factionAffects.Add(newFactionAffect);
						
				{
					CampaignBattleOutcome newBattleOutcome = new CampaignBattleOutcome();
					newBattleOutcome.triggerSet = newOption.triggerSet;
					newBattleOutcome.reconDescription = "Empty sector";
					newBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
					// corporateAlliesDefeated becomes true when enemy1, the ally in this battle,
					// has no units. The trigger with this idString is defined in set 3 below.
					newBattleOutcome.outcomeConditionTriggers.Add("corporateAlliesDefeated");

					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();
						outcomeDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						// The message says "ally" in the singular here, where screen 1's matching
						// message says "allies".
						outcomeDialogue.eventDescription = "You have destroyed the pirate faction but your ally was defeated in the process.";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "Empty sector";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}

					noDialogue.battleOutcomes.Add(newBattleOutcome);
				}

				// ok case
				{
					CampaignBattleOutcome newBattleOutcome = new CampaignBattleOutcome();
					newBattleOutcome.triggerSet = newOption.triggerSet; // trigger sets are battle specific - each battle starts after 1 from the last end
					newBattleOutcome.reconDescription = "Empty sector";
					newBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();
						outcomeDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "You have destroyed the pirate fleet, you get some resources as a reward.";
						
						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Accept Reward: 1000 credits 1000 ore";
						outcomeOption.resultType = "continue";
						// In this ok case, the reward is a flat 1000 credits and 1000 ore on the
						// Continue option, with no quest.
						outcomeOption.creditsToGive = 1000;
						outcomeOption.oreToGive = 1000;

						outcomeDialogue.dialogueOptions.Add(outcomeOption);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "Empty sector";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}

					noDialogue.battleOutcomes.Add(newBattleOutcome);
				}

				// bad case
				{
					CampaignBattleOutcome newBattleOutcome = new CampaignBattleOutcome();
					newBattleOutcome.triggerSet = newOption.triggerSet; // trigger sets are battle specific - each battle starts after 1 from the last end
					newBattleOutcome.reconDescription = "Empty sector";

					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();
						outcomeDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "You failed to destroy the pirate fleet.";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);
					
						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}
					{
						CampaignDialogueData outcomeDialogue = new CampaignDialogueData();

						outcomeDialogue.eventDescription = "Empty sector";

						// These options are how the player moves to the next screen
						CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
						outcomeOption.optionText = "1. Continue";
						outcomeOption.resultType = "continue";

						outcomeDialogue.dialogueOptions.Add(outcomeOption);
					
						newBattleOutcome.resultDialogueData.Add(outcomeDialogue);
					}

					noDialogue.battleOutcomes.Add(newBattleOutcome);
				}

						
				noDialogue.dialogueOptions.Add(newOption);
			
				newOption = new CampaignDialogueOption();
				newOption.optionText = "2. We'll think about it";
				newOption.resultType = "changeScreen";
				newOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
						
				noDialogue.dialogueOptions.Add(newOption);		
			
				dialogueScreens.Add(noDialogue);
			}

			{
				// Screen 3, built entirely from the "battleResults1" template with inSeed.
				CampaignDialogueData noDialogue = new CampaignDialogueData();

                noDialogue.InitDialogue(inGame, inSeed, "battleResults1", 0);

				dialogueScreens.Add(noDialogue);
			}

			{
				// Each changeTeam trigger belongs to one trigger set only. Set 2 moves enemy2 and
				// set 3 moves enemy1 onto team 1, the same team as the Fire Hawks escort, so the
				// fleet named in alliesList leaves its own team for that battle.
				Trigger newTrigger = new Trigger();

				newTrigger.idString = "changeTeam";
				newTrigger.triggerSets.Add(2);

				TriggerResultChangeTeam newTriggerResultChangeTeam = new TriggerResultChangeTeam();
				// Init runs before playerToChange and teamToChangeTo are set, matching the order
				// used in the set-3 trigger below.
				newTriggerResultChangeTeam.Init(inGame);
				newTriggerResultChangeTeam.playerToChange = "enemy2";
				newTriggerResultChangeTeam.teamToChangeTo = 1;

				newTrigger.results.Add(newTriggerResultChangeTeam);

				triggers.Add(newTrigger);
			}
			{
				Trigger newTrigger = new Trigger();

				newTrigger.idString = "changeTeam";
				newTrigger.triggerSets.Add(3);

				TriggerResultChangeTeam newTriggerResultChangeTeam = new TriggerResultChangeTeam();
				newTriggerResultChangeTeam.Init(inGame);
				newTriggerResultChangeTeam.playerToChange = "enemy1";
				newTriggerResultChangeTeam.teamToChangeTo = 1;

				newTrigger.results.Add(newTriggerResultChangeTeam);

				triggers.Add(newTrigger);
			}

			{
				// These are the ally-loss checks named by the first battle outcome of each side:
				// pirateAlliesDefeated watches enemy2 in set 2, and corporateAlliesDefeated
				// watches enemy1 in set 3.
				Trigger newTrigger = new Trigger();

				newTrigger.idString = "pirateAlliesDefeated";
				newTrigger.triggerSets.Add(2);

				TriggerConditionPlayerHasNoUnits newTriggerCondition = new TriggerConditionPlayerHasNoUnits();
				newTriggerCondition.playerName = "enemy2";

				newTrigger.conditions.Add(newTriggerCondition);

				triggers.Add(newTrigger);
			}
			{
				Trigger newTrigger = new Trigger();

				newTrigger.idString = "corporateAlliesDefeated";
				newTrigger.triggerSets.Add(3);

				TriggerConditionPlayerHasNoUnits newTriggerCondition = new TriggerConditionPlayerHasNoUnits();
				newTriggerCondition.playerName = "enemy1";

				newTrigger.conditions.Add(newTriggerCondition);

				triggers.Add(newTrigger);
			}

			{
				// victoryPreConditions is defined three times, each with one trigger set, so what
				// it requires depends on the battle. Set 3 needs enemy2 gone, set 2 needs enemy1
				// gone, and set 1 needs both. victoryConditions below refers to all of them
				// through this shared idString.
				Trigger newTrigger = new Trigger();

				newTrigger.idString = "victoryPreConditions";
				newTrigger.triggerSets.Add(3);

				TriggerConditionPlayerHasNoUnits newTriggerCondition = new TriggerConditionPlayerHasNoUnits();
				newTriggerCondition.playerName = "enemy2";

				newTrigger.conditions.Add(newTriggerCondition);

				triggers.Add(newTrigger);
			}
			{
				Trigger newTrigger = new Trigger();

				newTrigger.idString = "victoryPreConditions";
				newTrigger.triggerSets.Add(2);

				TriggerConditionPlayerHasNoUnits newTriggerCondition = new TriggerConditionPlayerHasNoUnits();
				newTriggerCondition.playerName = "enemy1";

				newTrigger.conditions.Add(newTriggerCondition);

				triggers.Add(newTrigger);
			}

			{
				// Set 1 holds two conditions on one trigger: both enemy1 and enemy2 must have no
				// units.
				Trigger newTrigger = new Trigger();

				newTrigger.idString = "victoryPreConditions";
				newTrigger.triggerSets.Add(1);

				TriggerConditionPlayerHasNoUnits newTriggerCondition = new TriggerConditionPlayerHasNoUnits();
				newTriggerCondition.playerName = "enemy1";

				newTrigger.conditions.Add(newTriggerCondition);

				TriggerConditionPlayerHasNoUnits newTriggerCondition2 = new TriggerConditionPlayerHasNoUnits();
				newTriggerCondition2.playerName = "enemy2";

				newTrigger.conditions.Add(newTriggerCondition2);

				triggers.Add(newTrigger);
			}

			{
				// Belongs to sets 1, 2 and 3, and is the trigger named by every outcome that lists
				// victoryConditions. It needs victoryPreConditions to be completed, plus a timer
				// condition.
				Trigger newTrigger = new Trigger();

				newTrigger.idString = "victoryConditions";
				newTrigger.triggerSets.Add(1);
				newTrigger.triggerSets.Add(2);
				newTrigger.triggerSets.Add(3);

				TriggerConditionTriggersCompleted newTriggerCondition = new TriggerConditionTriggersCompleted();
				newTriggerCondition.triggerStrings.Add("victoryPreConditions");

				newTrigger.conditions.Add(newTriggerCondition);

				// The timer has timeRemaining 1, is not tied to the system, and has
				// waitForOtherConditions set to true.
				TriggerConditionTimer newTriggerCondition2 = new TriggerConditionTimer();
				newTriggerCondition2.timeRemaining = 1;
				newTriggerCondition2.tiedToSystem = false;
				newTriggerCondition2.waitForOtherConditions = true;

				newTrigger.conditions.Add(newTriggerCondition2);

				// Called before triggers.Add, so the trigger enters the list with its victory
				// results already attached.
				AddVictoryTriggerResults(inGame, newTrigger);
				
				triggers.Add(newTrigger);
			}
		}

		/// <summary>
		/// Chooses which node to build next. NodeWarringPirates2_1 runs when no quest in
		/// inGame.campaignData.quests has an escorting fleet owned by "fire hawks"; otherwise
		/// NodeWarringFactions1 runs. That escort comes from the quest in the Fire Hawks ok-case
		/// reward of NodeWarringPirates1, so the branch depends on that quest still being in the
		/// list.
		/// </summary>
		public void NodeWarringPirates2(Game1 inGame, int inSeed)
		{
			// Used as a 0/1 flag. The loops keep scanning after a match, which cannot change the
			// result because the flag is only ever set to 1. With no quests, or only quests
			// without escorts, it stays 0 and the first branch runs.
			int foundFireHawksEscort = 0;

			for (int i=0;i<inGame.campaignData.quests.Count;i++)
			{
				for (int q=0;q<inGame.campaignData.quests[i].escortingPlayers.Count;q++)
				{
					// == on strings is an exact, case-sensitive comparison, so only the lowercase
					// "fire hawks" owner set in NodeWarringPirates1 matches.
					if (inGame.campaignData.quests[i].escortingPlayers[q].owner == "fire hawks")
					{
						foundFireHawksEscort = 1;
					}
				}
			}
			
			if (foundFireHawksEscort == 0)
			{
				NodeWarringPirates2_1(inGame, inSeed);
			}
			else
			{
				NodeWarringFactions1(inGame, inSeed);
			}
		}
	}
}
