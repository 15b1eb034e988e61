/*
 * Builds one campaign skirmish node where two fleets that are hostile to each other share a
 * sector: an empire-faction fleet owned by "enemy1" and a union-faction fleet owned by "enemy2".
 * The player can fight both, side with either one, or leave. NodeWarringFactions1 sets the level's
 * type strings and size, sets up the store, registers both fleets in enemyPlayers, then appends
 * four dialogue screens and a set of triggers to the node's lists. Each battle option carries a
 * trigger set number: 1 for fighting both, 2 for siding with enemy2 and 3 for siding with enemy1.
 * Its outcomes copy that number, and the triggers that list it handle team changes, ally loss and
 * victory for that battle. Owner strings and trigger id strings are repeated as literals
 * throughout, so renaming one means renaming every matching literal in the method.
 */
using Microsoft.Xna.Framework;
using System.Linq;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node's fields and lists in place and returns nothing. inGame supplies store
        /// setup, unit type lookup and new unit ids. inSeed is used only by the InitDialogue calls
        /// that build the generated result screens. This method only ever adds to enemyPlayers,
        /// dialogueScreens and triggers, so calling it twice on one object would leave two copies
        /// of every fleet, screen and trigger.
        /// </summary>
        public void NodeWarringFactions1(Game1 inGame, int inSeed)
        {
            // The two type strings name the kind of node and this particular scenario; levelType
            // is set to 1 alongside them.
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "warringFactions1";
            // Width and length get the same value, so the system is a square of 1,600,000 units on
            // each side.
            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;

            // battle box 1
            {
                // This runs before any fleet or screen is built. What the store holds is decided
                // inside SetupStore from inGame.
                SetupStore(inGame);

                // setup map
                {
                    // First enemy fleet, owner "enemy1". That exact string is reused by
                    // enemiesList, alliesList, a changeTeam result and several
                    // TriggerConditionPlayerHasNoUnits conditions below, so every copy must match.
                    CampaignFleetData newFleetData = new CampaignFleetData();
                    newFleetData.owner = "enemy1";
                    newFleetData.faction = "empire";
                    // Each fleet starts on its own team: 2 here and 3 for enemy2. That makes the
                    // two fleets hostile to each other as well as to the player. Neither starts on
                    // team 1, which is the team the changeTeam triggers move an ally onto.
                    newFleetData.team = 2;
                    newFleetData.color = Color.OrangeRed;
                    // Both fleets get the same two settings: scouts off and campaignRushOverride
                    // on.
                    newFleetData.scoutsEnabled = false;
                    newFleetData.campaignRushOverride = true;

                    {
                        // The makeup mixes one fixed entry with percentage entries. First comes
                        // one fighterGroup by number. Then come shares of 0.30, 0.30, 0.20 and
                        // 0.20, which add up to 1.0. How number and percent entries turn into an
                        // actual unit count is left to the code that reads fleetMakeup.
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        newFleetMakeup.type = "fighterGroup";
                        newFleetMakeup.number = 1;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    {
                        // This second fighterGroup entry is by percent, so fighter groups appear
                        // both as the fixed one above and as a 30 percent share.
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        newFleetMakeup.type = "fighterGroup";
                        newFleetMakeup.percent = .30f;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    {
                        // Heavy fighters take the other 30 percent share, and the two frigate
                        // entries after it take 20 percent each.
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        newFleetMakeup.type = "heavyFighterGroup";
                        newFleetMakeup.percent = .30f;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    {
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        newFleetMakeup.type = "frigate4Group";
                        newFleetMakeup.percent = .20f;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    {
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        newFleetMakeup.type = "frigate3Group";
                        newFleetMakeup.percent = .20f;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    // Added first, so enemy1 comes before enemy2 in enemyPlayers.
                    enemyPlayers.Add(newFleetData);


                    // The variable is reused for the second fleet. The first object is already
                    // stored in enemyPlayers, and assigning a new instance to the variable leaves
                    // that stored object unchanged.
                    newFleetData = new CampaignFleetData();
                    newFleetData.owner = "enemy2";
                    newFleetData.faction = "union";
                    // Team 3 keeps enemy2 apart from enemy1 on team 2 until a changeTeam trigger
                    // moves one of them to team 1.
                    newFleetData.team = 3;
                    newFleetData.color = Color.Red;
                    newFleetData.scoutsEnabled = false;
                    newFleetData.campaignRushOverride = true;

                    {
                        // Same shape as enemy1's makeup, using the union unit types: one fixed
                        // UFighterGroup, then shares of 0.30, 0.30, 0.20 and 0.20.
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        newFleetMakeup.type = "UFighterGroup";
                        newFleetMakeup.number = 1;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    {
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        newFleetMakeup.type = "UFighterGroup";
                        newFleetMakeup.percent = .30f;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    {
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        newFleetMakeup.type = "UHeavyFighterGroup";
                        newFleetMakeup.percent = .30f;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    {
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        // "frigate4GroupU" is also the unit type handed out as the reward for
                        // siding with enemy2.
                        newFleetMakeup.type = "frigate4GroupU";
                        newFleetMakeup.percent = .20f;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    {
                        CampaignFleetMakeup newFleetMakeup = new CampaignFleetMakeup();
                        newFleetMakeup.type = "frigate3GroupU";
                        newFleetMakeup.percent = .20f;
                        newFleetData.fleetMakeup.Add(newFleetMakeup);
                    }
                    // Both fleets are registered before any screen or trigger that names them by
                    // owner string.
                    enemyPlayers.Add(newFleetData);
                }

                // dialogue
                {
                    // First screen added, so it sits at index 0 of dialogueScreens. It offers four
                    // options: two hails, a fight against both fleets, or leaving the sector.
                    CampaignDialogueData newDialogueStep = new CampaignDialogueData();
                    newDialogueStep.eventDescription = "A pirate fleet and a rogue corporate fleet have arrived in this sector. Upon arriving in the sector, you recieve hails from both fleets.";

                    {
                        CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                        newDialogueOption.optionText = "1. Listen to the pirate fleet first";
                        newDialogueOption.resultType = "changeScreen";
                        // The two hail options are built the same way. They differ only in the
                        // first argument to CampaignPossibleNextScreen: 1 here and 2 for the
                        // corporate hail below.
                        newDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
                        newDialogueStep.dialogueOptions.Add(newDialogueOption);
                    }
                    {
                        CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                        newDialogueOption.optionText = "2. Listen to the corporate fleet first";
                        newDialogueOption.resultType = "changeScreen";
                        newDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
                        newDialogueStep.dialogueOptions.Add(newDialogueOption);
                    }

                    {
                        // Fighting both fleets uses trigger set 1. Both owners go into enemiesList
                        // and no ally is named, so no changeTeam trigger is registered for set 1.
                        CampaignDialogueOption newBattleOption = new CampaignDialogueOption();
                        newBattleOption.optionText = "3. Attack both fleets";
                        newBattleOption.resultType = "battle";
                        newBattleOption.triggerSet = 1;
                        newBattleOption.enemiesList.Add("enemy1");
                        newBattleOption.enemiesList.Add("enemy2");
                        newBattleOption.conditionsVictory = 0;
                        // Salvage from this fight is scaled by 0.5 for both credits and ore.
                        // Siding with the corporate fleet later uses 0.75 instead.
                        newBattleOption.salvagesCreditsMultiplier = .5f;
                        newBattleOption.salvagesOreMultiplier = .5f;

                        {
                            // Outcomes copy the option's triggerSet so they are tagged with this
                            // battle. This first one lists the "victoryConditions" trigger. Its
                            // resultDialogueData holds a generated results screen followed by a
                            // text screen with a single Continue option.
                            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
                            newOutcome.triggerSet = newBattleOption.triggerSet;
                            newOutcome.reconDescription = "Empty sector";
                            newOutcome.outcomeConditionTriggers.Add("victoryConditions");

                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                // This results screen is built by InitDialogue from the
                                // "battleResults1" key and the seed passed into this method,
                                // rather than being written out here.
                                newResult.InitDialogue(inGame, inSeed, "battleResults1", 0);
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "Empty sector";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            newDialogueStep.battleOutcomes.Add(newOutcome);
                        }
                        {
                            // Same two result screens as the outcome above. The only difference is
                            // that outcomeConditionTriggers stays empty, so this outcome names no
                            // trigger at all.
                            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
                            newOutcome.triggerSet = newBattleOption.triggerSet;
                            newOutcome.reconDescription = "Empty sector";
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.InitDialogue(inGame, inSeed, "battleResults1", 0);
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "Empty sector";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            newDialogueStep.battleOutcomes.Add(newOutcome);
                        }



                        // The battle option is added to the screen only after its outcomes. Those
                        // outcomes live on the screen's battleOutcomes list, not on the option,
                        // and share its triggerSet value.
                        newDialogueStep.dialogueOptions.Add(newBattleOption);
                    }
                    {
                        CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                        // Leaving uses resultType "continue". No triggerSet is assigned to this
                        // option.
                        newDialogueOption.optionText = "4. Ignore them and move on to the next sector";
                        newDialogueOption.resultType = "continue";


                        {
                            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
                            // Copies triggerSet from an option that never sets it, so this outcome
                            // carries whatever value a new CampaignDialogueOption starts with.
                            newOutcome.triggerSet = newDialogueOption.triggerSet;
                            newOutcome.reconDescription = "Empty sector";
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "Empty sector";
                                {
                                    // Named newDialogueOption2 because newDialogueOption from the
                                    // enclosing block is still in scope here, and C# does not
                                    // allow redeclaring it in a nested block.
                                    CampaignDialogueOption newDialogueOption2 = new CampaignDialogueOption();
                                    newDialogueOption2.optionText = "1. Continue";
                                    newDialogueOption2.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption2);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            newDialogueStep.battleOutcomes.Add(newOutcome);
                        }

                        // Added last, so the options on this screen are in the same order as the
                        // numbers in their text, 1 through 4.
                        newDialogueStep.dialogueOptions.Add(newDialogueOption);
                    }
                    // Stored at index 0, ahead of the two hail screens and the generated results
                    // screen.
                    dialogueScreens.Add(newDialogueStep);
                }
                // pirate hail
                {
                    // Second screen: the hail from the side that fights alongside owner "enemy2".
                    // Choosing battle here makes enemy1 the target and enemy2 an ally.
                    CampaignDialogueData newDialogueStep = new CampaignDialogueData();
                    // The two paragraphs are joined with a blank line, written as "\n\n" at the
                    // start of the second string.
                    newDialogueStep.eventDescription = "These corporations are always trying to take over our territory. Shouldn't decent folk like you and me be free to do what we want out here on the frontier?" +
                        "\n\nHelp us out, and we'll give you some ships once we're done here. As an enemy of the Empire, you should be on our side, right?";
                    // The image string is assembled from bracketed tokens, with the portrait name
                    // "Pirate1" in the middle. The corporate hail uses exactly the same layout
                    // with "Corp1".
                    newDialogueStep.eventImageDescription = "[image]" + "[5.377]" + "[7.5]" + "[" + "Pirate1"  + "][n][L][.025]";

                    {
                        CampaignDialogueOption newBattleOption = new CampaignDialogueOption();
                        newBattleOption.optionText = "1. We'll join your side (Battle)";
                        newBattleOption.resultType = "battle";
                        // Trigger set 2 ties this battle to three triggers: the changeTeam trigger
                        // that moves enemy2 to team 1, the "pirateAlliesDefeated" check on enemy2,
                        // and the victoryPreConditions entry that needs only enemy1 to have no
                        // units.
                        newBattleOption.triggerSet = 2;
                        newBattleOption.enemiesList.Add("enemy1");
                        // enemy2 is named as an ally here, and the set-2 changeTeam trigger is
                        // what actually moves its fleet onto team 1.
                        newBattleOption.alliesList.Add("enemy2");
                        newBattleOption.conditionsVictory = 0;
                        // Same 0.5 salvage scaling as fighting both fleets, for credits and ore.
                        newBattleOption.salvagesCreditsMultiplier = .5f;
                        newBattleOption.salvagesOreMultiplier = .5f;
                        {
                            // Choosing this side changes two faction standings: +2.0 with "fire
                            // hawks" and −3.0 with "robotic mining corp". The corporate side below
                            // applies the same two values with the factions swapped.
                            CampaignFactionAffect newFactionAffect = new CampaignFactionAffect();
                            newFactionAffect.factionName = "fire hawks";
                            newFactionAffect.relationshipChange = 2.0f;
                            newBattleOption.factionAffects.Add(newFactionAffect);
                        }
                        {
                            CampaignFactionAffect newFactionAffect = new CampaignFactionAffect();
                            newFactionAffect.factionName = "robotic mining corp";
                            newFactionAffect.relationshipChange = -3.0f;
                            newBattleOption.factionAffects.Add(newFactionAffect);
                        }

                        {
                            // Three outcomes follow, ordered from most named triggers to none. The
                            // first names "victoryConditions" and "pirateAlliesDefeated", the
                            // second names "victoryConditions" only, and the third names nothing.
                            // The first is therefore the only one whose text reports the allies
                            // lost, and it carries no reward.
                            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
                            newOutcome.triggerSet = newBattleOption.triggerSet;
                            newOutcome.reconDescription = "Empty sector";
                            newOutcome.outcomeConditionTriggers.Add("victoryConditions");
                            // "pirateAlliesDefeated" is the set-2 trigger below that checks enemy2
                            // has no units left, so this outcome covers winning after the allied
                            // fleet was wiped out.
                            newOutcome.outcomeConditionTriggers.Add("pirateAlliesDefeated");
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                // Every result screen in both hail battles uses the
                                // "battleResultsMessage1" key with 5 as the last argument. The
                                // attack-both outcomes use "battleResults1" with 0 instead.
                                newResult.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "You have destroyed the corporate faction but the pirates were defeated in the process.";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "Empty sector";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            newDialogueStep.battleOutcomes.Add(newOutcome);
                        }
                        {
                            // This outcome names only "victoryConditions". It is the one that
                            // holds the reward screen.
                            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
                            newOutcome.triggerSet = newBattleOption.triggerSet;
                            newOutcome.reconDescription = "Empty sector";
                            newOutcome.outcomeConditionTriggers.Add("victoryConditions");
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "You have destroyed the corporate fleet, the pirates give you some ships as a reward.";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Accept Reward: Hammerhead Frigate Group";
                                    newDialogueOption.resultType = "continue";
                                    // The reward unit is built in full right here. Its type is
                                    // "frigate4GroupU", its health is the type's maxHealth, and
                                    // its id comes from inGame. The id is drawn while the node is
                                    // being set up, so each run of this method takes a new id even
                                    // if the player never picks this option.
                                    CampaignFleetUnit newFleetUnit = new CampaignFleetUnit();
                                    newFleetUnit.type = "frigate4GroupU";
                                    // LookupUnitTypeInfo must recognise "frigate4GroupU", the same
                                    // type used in enemy2's fleet makeup.
                                    newFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(newFleetUnit.type).maxHealth;
                                    newFleetUnit.id = inGame.NextNewCampaignUnitID();
                                    // The option holds the unit in unitsToGive. It only changes
                                    // hands if the player takes this option.
                                    newDialogueOption.unitsToGive.Add(newFleetUnit);
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "Empty sector";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            newDialogueStep.battleOutcomes.Add(newOutcome);
                        }
                        {
                            // This outcome names no trigger, and its text reports that the enemy
                            // fleet was not destroyed.
                            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
                            newOutcome.triggerSet = newBattleOption.triggerSet;
                            newOutcome.reconDescription = "Empty sector";
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "You failed to destroy the corporate fleet.";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "Empty sector";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            newDialogueStep.battleOutcomes.Add(newOutcome);
                        }
                        newDialogueStep.dialogueOptions.Add(newBattleOption);
                    }
                    {
                        // "We'll think about it" is a changeScreen option built with
                        // CampaignPossibleNextScreen(1, 0). The corporate hail's matching option
                        // uses exactly the same arguments.
                        CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                        newDialogueOption.optionText = "2. We'll think about it";
                        newDialogueOption.resultType = "changeScreen";
                        newDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
                        newDialogueStep.dialogueOptions.Add(newDialogueOption);
                    }
                    // Stored at index 1 of dialogueScreens.
                    dialogueScreens.Add(newDialogueStep);
                }
                // corporate hail
                {
                    // Third screen, a mirror of the pirate hail with the sides swapped.
                    CampaignDialogueData newDialogueStep = new CampaignDialogueData();
                    // The paragraphs are joined with "\n\n", the same way as in the pirate hail.
                    newDialogueStep.eventDescription = "The Robotic Mining Corporation's objective is to survey in this sector for mining, we have no immediate quarrel with the Interstellar Union." +
                        "\n\nThese lawless pirates are our mutual enemies, if you assist us in driving them off, we can both profit. Your cooperation will be rewarded with ore and credits. Do you accept?";
                    newDialogueStep.eventImageDescription = "[image]" + "[5.377]" + "[7.5]" + "[" + "Corp1" + "][n][L][.025]";

                    {
                        CampaignDialogueOption newBattleOption = new CampaignDialogueOption();
                        newBattleOption.optionText = "1. We'll join your side (Battle)";
                        newBattleOption.resultType = "battle";
                        // Trigger set 3 makes enemy2 the target and enemy1 the ally. The set-3
                        // triggers move enemy1 to team 1, watch enemy1 for
                        // "corporateAlliesDefeated", and need only enemy2 to have no units for
                        // victoryPreConditions.
                        newBattleOption.triggerSet = 3;
                        newBattleOption.enemiesList.Add("enemy2");
                        newBattleOption.alliesList.Add("enemy1");
                        newBattleOption.conditionsVictory = 0;
                        // This side scales salvage by 0.75 instead of the 0.5 used in the other
                        // two battles.
                        newBattleOption.salvagesCreditsMultiplier = .75f;
                        newBattleOption.salvagesOreMultiplier = .75f;
                        {
                            // Mirrors the pirate side: +2.0 with "robotic mining corp" and −3.0
                            // with "fire hawks".
                            CampaignFactionAffect newFactionAffect = new CampaignFactionAffect();
                            newFactionAffect.factionName = "robotic mining corp";
                            newFactionAffect.relationshipChange = 2.0f;
                            newBattleOption.factionAffects.Add(newFactionAffect);
                        }
                        {
                            CampaignFactionAffect newFactionAffect = new CampaignFactionAffect();
                            newFactionAffect.factionName = "fire hawks";
                            newFactionAffect.relationshipChange = -3.0f;
                            newBattleOption.factionAffects.Add(newFactionAffect);
                        }

                        {
                            // Same three-outcome order as the pirate battle, with
                            // "corporateAlliesDefeated" on the first outcome in place of
                            // "pirateAlliesDefeated".
                            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
                            newOutcome.triggerSet = newBattleOption.triggerSet;
                            newOutcome.reconDescription = "Empty sector";
                            newOutcome.outcomeConditionTriggers.Add("victoryConditions");
                            newOutcome.outcomeConditionTriggers.Add("corporateAlliesDefeated");
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "You have destroyed the pirate faction but the mining corporation was defeated in the process.";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "Empty sector";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            newDialogueStep.battleOutcomes.Add(newOutcome);
                        }
                        {
                            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
                            newOutcome.triggerSet = newBattleOption.triggerSet;
                            newOutcome.reconDescription = "Empty sector";
                            newOutcome.outcomeConditionTriggers.Add("victoryConditions");
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "You have destroyed the pirate fleet, you get some resources as a reward.";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    // The amounts appear twice: in the option text and in
                                    // creditsToGive and oreToGive, both 200. Changing one without
                                    // the other makes the label disagree with the payout.
                                    newDialogueOption.optionText = "1. Accept Reward: 200 credits 200 ore";
                                    newDialogueOption.resultType = "continue";
                                    newDialogueOption.creditsToGive = 200f;
                                    newDialogueOption.oreToGive = 200f;
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "Empty sector";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            newDialogueStep.battleOutcomes.Add(newOutcome);
                        }
                        {
                            // This outcome names no trigger, and its text reports that the pirate
                            // fleet was not destroyed.
                            CampaignBattleOutcome newOutcome = new CampaignBattleOutcome();
                            newOutcome.triggerSet = newBattleOption.triggerSet;
                            newOutcome.reconDescription = "Empty sector";
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "You failed to destroy the pirate fleet.";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            {
                                CampaignDialogueData newResult = new CampaignDialogueData();
                                newResult.eventDescription = "Empty sector";
                                {
                                    CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                                    newDialogueOption.optionText = "1. Continue";
                                    newDialogueOption.resultType = "continue";
                                    newResult.dialogueOptions.Add(newDialogueOption);
                                }
                                newOutcome.resultDialogueData.Add(newResult);
                            }
                            newDialogueStep.battleOutcomes.Add(newOutcome);
                        }
                        newDialogueStep.dialogueOptions.Add(newBattleOption);
                    }
                    {
                        CampaignDialogueOption newDialogueOption = new CampaignDialogueOption();
                        newDialogueOption.optionText = "2. We'll think about it";
                        newDialogueOption.resultType = "changeScreen";
                        newDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
                        newDialogueStep.dialogueOptions.Add(newDialogueOption);
                    }
                    // Stored at index 2 of dialogueScreens.
                    dialogueScreens.Add(newDialogueStep);
                }
                {
                    // Fourth screen, at index 3. It is built entirely by InitDialogue with
                    // "battleResults1" and 0, the same call used for the attack-both result
                    // screens.
                    CampaignDialogueData newDialogueStep = new CampaignDialogueData();
                    newDialogueStep.InitDialogue(inGame, inSeed, "battleResults1", 0);
                    dialogueScreens.Add(newDialogueStep);
                }
                // setup triggers
                {
                    // Two triggers share the id "changeTeam" and differ only in trigger set. The
                    // set-2 one moves enemy2 to team 1 and the set-3 one moves enemy1.
                    // Init(inGame) is called before the player and team fields are filled in.
                    Trigger newTrigger = new Trigger();
                    newTrigger.idString = "changeTeam";
                    newTrigger.triggerSets.Add(2);
                    TriggerResultChangeTeam newTriggerResult = new TriggerResultChangeTeam();
                    newTriggerResult.Init(inGame);
                    // playerToChange must match an owner string registered in enemyPlayers, here
                    // "enemy2".
                    newTriggerResult.playerToChange = "enemy2";
                    newTriggerResult.teamToChangeTo = 1;
                    newTrigger.results.Add(newTriggerResult);
                    triggers.Add(newTrigger);
                }
                {
                    Trigger newTrigger = new Trigger();
                    newTrigger.idString = "changeTeam";
                    newTrigger.triggerSets.Add(3);
                    TriggerResultChangeTeam newTriggerResult = new TriggerResultChangeTeam();
                    newTriggerResult.Init(inGame);
                    newTriggerResult.playerToChange = "enemy1";
                    newTriggerResult.teamToChangeTo = 1;
                    newTrigger.results.Add(newTriggerResult);
                    triggers.Add(newTrigger);
                }


                {
                    // This trigger and the next one have a condition and no results. Their ids are
                    // what the first outcome of each hail battle lists in
                    // outcomeConditionTriggers.
                    Trigger newTrigger = new Trigger();
                    newTrigger.idString = "pirateAlliesDefeated";
                    newTrigger.triggerSets.Add(2);
                    TriggerConditionPlayerHasNoUnits newTriggerCondition = new TriggerConditionPlayerHasNoUnits();
                    // For set 2 the ally is enemy2, so this condition watches enemy2 having no
                    // units. The set-3 trigger below watches enemy1 in the same way.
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
                    // victoryPreConditions is declared three times, once per trigger set. Each one
                    // lists the players that must have no units left: set 3 needs enemy2 gone, set
                    // 2 needs enemy1 gone, and set 1 needs both. The victoryConditions trigger
                    // refers to all three only by this shared id.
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
                    // For set 1 both conditions sit on one trigger. If enemy1 is wiped out but
                    // enemy2 still has one unit, only the first of the two conditions holds.
                    Trigger newTrigger = new Trigger();
                    newTrigger.idString = "victoryPreConditions";
                    newTrigger.triggerSets.Add(1);

                    {
                        TriggerConditionPlayerHasNoUnits newTriggerCondition = new TriggerConditionPlayerHasNoUnits();
                        newTriggerCondition.playerName = "enemy1";
                        newTrigger.conditions.Add(newTriggerCondition);
                    }
                    {
                        TriggerConditionPlayerHasNoUnits newTriggerCondition = new TriggerConditionPlayerHasNoUnits();
                        newTriggerCondition.playerName = "enemy2";
                        newTrigger.conditions.Add(newTriggerCondition);
                    }
                    triggers.Add(newTrigger);
                }

                {
                    // The one victory trigger, listed under all three trigger sets. Its first
                    // condition waits for "victoryPreConditions" to be completed. Its second is a
                    // timer with timeRemaining 1 that is not tied to the system and waits for the
                    // other conditions.
                    Trigger newTrigger = new Trigger();
                    newTrigger.idString = "victoryConditions";
                    newTrigger.triggerSets.Add(1);
                    newTrigger.triggerSets.Add(2);
                    newTrigger.triggerSets.Add(3);
                    {
                        // The condition names the trigger by id string, so every trigger with
                        // idString "victoryPreConditions" has to keep that exact spelling.
                        TriggerConditionTriggersCompleted newTriggerCondition = new TriggerConditionTriggersCompleted();
                        newTriggerCondition.triggerStrings.Add("victoryPreConditions");
                        newTrigger.conditions.Add(newTriggerCondition);
                    }
                    {
                        // Because waitForOtherConditions is true, this timer is set to wait on the
                        // trigger's other condition, the "victoryPreConditions" check.
                        TriggerConditionTimer newTimerCondition = new TriggerConditionTimer();
                        newTimerCondition.timeRemaining = 1;
                        newTimerCondition.tiedToSystem = false;
                        newTimerCondition.waitForOtherConditions = true;
                        newTrigger.conditions.Add(newTimerCondition);
                    }
                    // AddVictoryTriggerResults attaches the victory results before the trigger is
                    // added to triggers. The id "victoryConditions" is listed by the victory
                    // outcomes above, so renaming it means editing every one of them.
                    AddVictoryTriggerResults(inGame, newTrigger);
                    triggers.Add(newTrigger);
                }
            }
        }
    }
}
