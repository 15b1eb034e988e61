/*
 * Fills in campaign node data for two nodes, as part of the partial CampaignNodeData class.
 * NodeWarringPirates4_1 sets this node's level fields, then adds two hostile fleets, three
 * dialogue screens and a results screen, and finally the triggers. Each battle choice carries a
 * triggerSet number (2 or 3) that also appears in its battle outcomes and in the triggerSets of
 * the matching triggers; that shared number decides which fleet is fought, which becomes an ally
 * and what counts as victory. Fleets are referred to everywhere by their owner strings "enemy1"
 * and "enemy2", so those strings must match across fleets, option lists and trigger conditions.
 * NodeDestroyMiningTowers reads a character's relationship value and then hands off to
 * NodeDestroyMiningTowers1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier 
{
    //node generators
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Builds the whole node by mutating this instance's fields and lists; nothing is returned.
        /// inGame supplies unit stats, unit IDs, the current turn and dialogue templates, and
        /// inSeed is only passed on to InitDialogue. The method only appends to dialogueScreens,
        /// enemyPlayers and triggers and never clears them, so calling it twice on one instance
        /// would duplicate every entry.
        /// </summary>
        public void NodeWarringPirates4_1(Game1 inGame, int inSeed) 
        {
            this.levelTypeString = "campaignSkirmish";
            this.levelTypeString2 = "warringPirates4";
            //procedural gen stuff
            this.levelSystemWidth = 1600000;
            // Width and length are equal, giving a square 1,600,000 by 1,600,000 system; every
            // portal position set below uses coordinates of 0 or 500,000.
            this.levelSystemLength = 1600000;
            this.levelType = 1;

            this.SetupStore(inGame);

            // With both the command ship and the flagship disallowed and supply capped at 200,
            // only units sent through the fleet portal can join this battle.
            this.allowCommandShip = false;
            this.allowFlagship = false;
            this.hasLimitedSupplyAmount = true;
            this.limitedSupplyAmount = 200;
            // Default portal spot; each battle option below sets changePortalPosition and supplies
            // its own position, which replaces this one for that choice.
            this.portalPosition = new Vector3(500000.0f, 0.0f, 500000.0f);

            //enemies
            //enemy 1
            CampaignFleetData enemy1 = new CampaignFleetData();
            // The owner string is the key used later by enemiesList, alliesList,
            // TriggerResultChangeTeam.playerToChange and
            // TriggerConditionPlayerHasNoUnits.playerName; renaming it here without updating those
            // leaves them pointing at no fleet.
            enemy1.owner = "enemy1";
            enemy1.faction = "union"; //rebel, raider, union
            // enemy1 and enemy2 start on different teams (2 and 3); a changeTeam trigger later
            // moves whichever one the player sides with onto team 1.
            enemy1.team = 2;
            enemy1.color = Color.OrangeRed;
            enemy1.scoutsEnabled = false;
            enemy1.campaignRushOverride = true;
            enemy1.confrontationIncrease = 4.0f;

            // Each makeup entry is a unit type plus a count, e.g. one frigate4GroupU group, then
            // four frigate1GroupU and two uAssaultCruiser. The variable is reused, but a new
            // object is created before every Add; adding the same instance again after changing it
            // would leave several list entries sharing the last values set.
            CampaignFleetMakeup enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "frigate4GroupU";
            enemyMakeup.number = 1;
            enemy1.fleetMakeup.Add(enemyMakeup);

            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "frigate1GroupU";
            enemyMakeup.number = 4;
            enemy1.fleetMakeup.Add(enemyMakeup);

            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "uAssaultCruiser";
            enemyMakeup.number = 2;
            enemy1.fleetMakeup.Add(enemyMakeup);

            this.enemyPlayers.Add(enemy1);

            //enemy 2
            CampaignFleetData enemy2 = new CampaignFleetData();
            enemy2.owner = "enemy2";
            enemy2.faction = "union"; //rebel, raider, union
            enemy2.team = 3;
            enemy2.color = Color.Red;
            enemy2.scoutsEnabled = false;
            enemy2.campaignRushOverride = true;
            enemy2.confrontationIncrease = 4.0f;

            enemyMakeup = new CampaignFleetMakeup();
            // enemy2 is made up only of fighter groups: 4 + 4 + 5 = 13 groups across three types.
            enemyMakeup.type = "UFighterGroup";
            enemyMakeup.number = 4;
            enemy2.fleetMakeup.Add(enemyMakeup);

            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "UHeavyFighterGroup";
            enemyMakeup.number = 4;
            enemy2.fleetMakeup.Add(enemyMakeup);

            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "UAdvancedFighterGroup1";
            enemyMakeup.number = 5;
            enemy2.fleetMakeup.Add(enemyMakeup);

            this.enemyPlayers.Add(enemy2);
            
            //1.  Initial intro dialogue on choice of sides
            //a, initial dialogue
            CampaignDialogueData dialogue1 = new CampaignDialogueData();
            // First screen shown; it only routes the player to one of the two faction pitches.
            dialogue1.eventDescription = "Two pirate factions, the Fire Hawks, and the Alpha Exiles have arrived in a nearby sector and seem to be preparing for battle. " +
"A fleet portal in this sector will allow us to send a limited amount of units to join the battle. Both fleets are hailing us.";
            CampaignDialogueOption dialogue1Option = new CampaignDialogueOption();
            dialogue1Option.optionText = "1. Listen to the Fire Hawks first";
            dialogue1Option.resultType = "changeScreen";
            // dialogueScreens is filled in the order dialogue1, dialogue2, dialogue3, results, so
            // the numbers 1 and 2 used here line up with dialogue2 and dialogue3; reordering the
            // Add calls below shifts those positions.
            dialogue1Option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            dialogue1.dialogueOptions.Add(dialogue1Option);

            dialogue1Option = new CampaignDialogueOption();
            dialogue1Option.optionText = "2. Listen to the Alpha Exiles first";
            dialogue1Option.resultType = "changeScreen";
            dialogue1Option.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1.0f));
            dialogue1.dialogueOptions.Add(dialogue1Option);

            this.dialogueScreens.Add(dialogue1);

            //b, if we side with Pirates 1
            CampaignDialogueData dialogue2 = new CampaignDialogueData();
            dialogue2.eventDescription = "Have you seen these \"Exiles\" before? They think they're better than the rest of the pirates around here just 'cause they used " +
"to live in the core systems, well we're about to throw down to see who's really the best.\n\nNow it's not like the Fire Hawks can't win on our own, but " +
"if you choose to join in on our side we'll send some fighters with you for a few sectors once we've won.";
            dialogue2.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            CampaignDialogueOption dialogue2Option = new CampaignDialogueOption();
            dialogue2Option.optionText = "1. We'll join your side (Battle)";
            dialogue2Option.resultType = "battle";
            // Set 2 is shared with dialogue2's three battle outcomes and with the triggers whose
            // triggerSets include 2 (changeTeam for enemy2, pirateAlliesDefeated, one
            // victoryPreConditions and victoryConditions).
            dialogue2Option.triggerSet = 2;
            // In this choice enemy1 is the fleet to fight and enemy2 the ally, the reverse of the
            // lists in dialogue3Option.
            dialogue2Option.enemiesList.Add("enemy1");
            dialogue2Option.alliesList.Add("enemy2");
            dialogue2Option.conditionsVictory = 0;
            // Salvage here is halved (0.5) for both credits and ore, against 0.75 for the other
            // side's offer.
            dialogue2Option.salvagesCreditsMultiplier = 0.5f;
            dialogue2Option.salvagesOreMultiplier = 0.5f;
            dialogue2Option.changePortalPosition = true;
            // Moves the portal from (500000, 0, 500000) to (500000, 0, 0) for this choice.
            dialogue2Option.portalPosition = new Vector3(500000.0f, 0.0f, 0.0f);

            // Extra units added to enemy1 when this option is taken: three frigate1GroupU groups,
            // on top of enemy1's base makeup.
            CampaignFleetData enemy1TrS2 = new CampaignFleetData();
            enemy1TrS2.owner = "enemy1";
            enemy1TrS2.faction = "union"; //rebel, raider, union
            enemy1TrS2.team = 3;
            enemy1TrS2.color = Color.Red;
            enemy1TrS2.scoutsEnabled = false;
            enemy1TrS2.campaignRushOverride = true;
            enemy1TrS2.confrontationIncrease = 4.0f;

            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "frigate1GroupU";
            enemyMakeup.number = 3;
            enemy1TrS2.fleetMakeup.Add(enemyMakeup);

            dialogue2Option.enemyUnitsToAdd.Add(enemy1TrS2);

            CampaignFactionAffect dialogue2FA1 = new CampaignFactionAffect();
            // These faction names are lower-case strings; "fire hawks" is also used as the escort
            // fleet's owner further down. Taking this side gives +5 to one faction and -5 to the
            // other, and dialogue3Option applies the mirror image.
            dialogue2FA1.factionName = "fire hawks";
            dialogue2FA1.relationshipChange = 5.0f;
            dialogue2Option.factionAffects.Add(dialogue2FA1);

            dialogue2FA1 = new CampaignFactionAffect();
            dialogue2FA1.factionName = "alpha exiles";
            dialogue2FA1.relationshipChange = -5.0f;
            dialogue2Option.factionAffects.Add(dialogue2FA1);

            // First of three outcomes for set 2; it differs from dialogue2BO2 only by the extra
            // pirateAlliesDefeated trigger, which checks that enemy2, the ally in this set, has no
            // units left.
            CampaignBattleOutcome dialogue2BO1 = new CampaignBattleOutcome();
            // Copying triggerSet from the option, rather than repeating the number, keeps the
            // outcomes in step if the option's set is changed.
            dialogue2BO1.triggerSet = dialogue2Option.triggerSet;
            dialogue2BO1.reconDescription = "Empty sector";
            dialogue2BO1.outcomeConditionTriggers.Add("victoryConditions");
            dialogue2BO1.outcomeConditionTriggers.Add("pirateAlliesDefeated");

            CampaignDialogueData d2BO1Result = new CampaignDialogueData();
            // Each outcome lists three result screens in the same order: a templated message from
            // InitDialogue, an outcome-specific message, then an "Empty sector" screen matching
            // reconDescription.
            d2BO1Result.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            dialogue2BO1.resultDialogueData.Add(d2BO1Result);

            d2BO1Result = new CampaignDialogueData();
            d2BO1Result.eventDescription = "You have destroyed the pirate faction but your allies were defeated in the process.";
            CampaignDialogueOption d2BO1RO = new CampaignDialogueOption();
            d2BO1RO.optionText = "1. Continue";
            d2BO1RO.resultType = "continue";
            d2BO1Result.dialogueOptions.Add(d2BO1RO);
            dialogue2BO1.resultDialogueData.Add(d2BO1Result);

            d2BO1Result = new CampaignDialogueData();
            d2BO1Result.eventDescription = "Empty sector";
            d2BO1RO = new CampaignDialogueOption();
            d2BO1RO.optionText = "1. Continue";
            d2BO1RO.resultType = "continue";
            d2BO1Result.dialogueOptions.Add(d2BO1RO);
            dialogue2BO1.resultDialogueData.Add(d2BO1Result);

            dialogue2.battleOutcomes.Add(dialogue2BO1);

            // Victory outcome where only victoryConditions is required; its second screen is the
            // one that hands out the escort quest.
            CampaignBattleOutcome dialogue2BO2 = new CampaignBattleOutcome();
            dialogue2BO2.triggerSet = dialogue2Option.triggerSet;
            dialogue2BO2.reconDescription = "Empty sector";
            dialogue2BO2.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData d2BO2Result = new CampaignDialogueData();
            d2BO2Result.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            dialogue2BO2.resultDialogueData.Add(d2BO2Result);

            d2BO2Result = new CampaignDialogueData();
            d2BO2Result.eventDescription = "Thanks for helping us out back there. As a way of showing our appreciation, we'll " +
"send along a fighter escort for the next 2 sectors.";
            d2BO2Result.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            CampaignDialogueOption d2BO2RO = new CampaignDialogueOption();
            d2BO2RO.optionText = "1. Continue";
            d2BO2RO.resultType = "continue";

            CampaignFleetUnit d2BO2CFU = new CampaignFleetUnit();
            d2BO2CFU.type = "frigate4GroupU";
            d2BO2CFU.currentHealth = inGame.LookupUnitTypeInfo(d2BO2CFU.type).maxHealth;
            d2BO2CFU.id = -1;

            // The escort quest is built here but only given when the player picks this outcome's
            // Continue option, through questsToGive.
            CampaignQuest d2QuestEscort = new CampaignQuest();
            // The title is "quest3_" followed by this node's index field, and parentQuest copies
            // the same string so the objective can be matched back to its quest.
            d2QuestEscort.title = "quest3_" + index;
            d2QuestEscort.description = "Pirate escort fleet 2 turns";
            CampaignQuestObjective d2QOEscort = new CampaignQuestObjective();
            d2QOEscort.parentQuest = d2QuestEscort.title;
            // The objective type is "underTurnCount" with turnCount 3, and failIfFleetDestroyed
            // makes losing the escort fleet fail it, which is what the dialogueScreensLost entry
            // below reports.
            d2QOEscort.type = "underTurnCount";
            d2QOEscort.turnCount = 3;
            d2QOEscort.failIfFleetDestroyed = true;
            d2QuestEscort.objectives.Add(d2QOEscort);

            // Escort fleet placed on team 1, the team the changeTeam triggers move allies onto,
            // with a fleet portal.
            CampaignFleetData d2FleetEscort2 = new CampaignFleetData();
            d2FleetEscort2.owner = "fire hawks";
            d2FleetEscort2.faction = "union";
            d2FleetEscort2.campaignRushOverride = true;
            d2FleetEscort2.color = Color.Yellow;
            d2FleetEscort2.team = 1;
            d2FleetEscort2.hasFleetPortal = true;
            // Normal behaviours and production are off, and aggression and confrontation are given
            // a floor of 20.
            d2FleetEscort2.useNormalBehaviors = false;
            d2FleetEscort2.productionEnabled = false;
            d2FleetEscort2.minimumAggression = 20;
            d2FleetEscort2.minimumConfrontation = 20;

            CampaignFleetMakeup d2FEscortFleetMakeup = new CampaignFleetMakeup();
            d2FEscortFleetMakeup.type = "fighterGroup";
            d2FEscortFleetMakeup.number = 3;
            // Both fighter makeups have startInPortal set to false, three groups each of
            // fighterGroup and heavyFighterGroup.
            d2FEscortFleetMakeup.startInPortal = false;
            d2FleetEscort2.fleetMakeup.Add(d2FEscortFleetMakeup);

            d2FEscortFleetMakeup = new CampaignFleetMakeup();
            d2FEscortFleetMakeup.type = "heavyFighterGroup";
            d2FEscortFleetMakeup.number = 3;
            d2FEscortFleetMakeup.startInPortal = false;
            d2FleetEscort2.fleetMakeup.Add(d2FEscortFleetMakeup);

            // The fleet is passed in only after both makeups are added, and the returned fleet
            // replaces d2FleetEscort2, so the quest stores what SetupEscortFleet returns rather
            // than the object built above. modifiedCurrentTurn is read when the node is generated,
            // not when the quest is accepted.
            d2FleetEscort2 = this.SetupEscortFleet(inGame, inGame.campaignData.modifiedCurrentTurn, d2FleetEscort2);

            d2QuestEscort.escortingPlayers.Add(d2FleetEscort2);

            // dialogueScreensWon and dialogueScreensLost each get one screen with a single
            // Continue option, shown when the quest ends either way.
            CampaignDialogueData d2QuestEscortWR = new CampaignDialogueData();
            d2QuestEscortWR.eventDescription = "Escort Complete";
            d2QuestEscortWR.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]";
            CampaignDialogueOption d2QuestEscortWRO = new CampaignDialogueOption();
            d2QuestEscortWRO.optionText = "1. Continue";
            d2QuestEscortWRO.resultType = "continue";
            d2QuestEscortWR.dialogueOptions.Add(d2QuestEscortWRO);
            d2QuestEscort.dialogueScreensWon.Add(d2QuestEscortWR);

            d2QuestEscortWR = new CampaignDialogueData();
            d2QuestEscortWR.eventDescription = "Escort Fleet has been Destroyed";
            d2QuestEscortWR.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]";
            d2QuestEscortWRO = new CampaignDialogueOption();
            d2QuestEscortWRO.optionText = "1. Continue";
            d2QuestEscortWRO.resultType = "continue";
            d2QuestEscortWR.dialogueOptions.Add(d2QuestEscortWRO);
            d2QuestEscort.dialogueScreensLost.Add(d2QuestEscortWR);

            // Attaching the quest to this option ties it to outcome dialogue2BO2 only; the other
            // two outcomes of set 2 give no quest.
            d2BO2RO.questsToGive.Add(d2QuestEscort);

            d2BO2Result.dialogueOptions.Add(d2BO2RO);
            dialogue2BO2.resultDialogueData.Add(d2BO2Result);

            d2BO2Result = new CampaignDialogueData();
            d2BO2Result.eventDescription = "Empty sector";
            d2BO2RO = new CampaignDialogueOption();
            d2BO2RO.optionText = "1. Continue";
            d2BO2RO.resultType = "continue";
            d2BO2Result.dialogueOptions.Add(d2BO2RO);
            dialogue2BO2.resultDialogueData.Add(d2BO2Result);

            dialogue2.battleOutcomes.Add(dialogue2BO2);

            //defeat result
            CampaignBattleOutcome dialogue2BO3 = new CampaignBattleOutcome();
            // No outcomeConditionTriggers are added, so this outcome has no trigger conditions,
            // unlike the two above; it carries the failure text.
            dialogue2BO3.triggerSet = dialogue2Option.triggerSet;
            dialogue2BO3.reconDescription = "Empty sector";

            CampaignDialogueData d2BO3Result = new CampaignDialogueData();
            d2BO3Result.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            dialogue2BO3.resultDialogueData.Add(d2BO3Result);

            d2BO3Result = new CampaignDialogueData();
            d2BO3Result.eventDescription = "You failed to destroy the pirate's fleet.";
            CampaignDialogueOption d2BO3RO = new CampaignDialogueOption();
            d2BO3RO.optionText = "1. Continue";
            d2BO3RO.resultType = "continue";
            d2BO3Result.dialogueOptions.Add(d2BO3RO);
            dialogue2BO3.resultDialogueData.Add(d2BO3Result);

            d2BO3Result = new CampaignDialogueData();
            d2BO3Result.eventDescription = "Empty sector";
            d2BO3RO = new CampaignDialogueOption();
            d2BO3RO.optionText = "1. Continue";
            d2BO3RO.resultType = "continue";
            d2BO3Result.dialogueOptions.Add(d2BO3RO);
            dialogue2BO3.resultDialogueData.Add(d2BO3Result);

            dialogue2.battleOutcomes.Add(dialogue2BO3);

            // The battle option is added only after all of its outcomes are built, and before the
            // "think about it" option, so it is listed first.
            dialogue2.dialogueOptions.Add(dialogue2Option);

            dialogue2Option = new CampaignDialogueOption();
            dialogue2Option.optionText = "2. We'll think about it";
            dialogue2Option.resultType = "changeScreen";
            // Declining points back at screen 1 with a weight of 0.0, while dialogue1's options
            // use 1.0.
            dialogue2Option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
            dialogue2.dialogueOptions.Add(dialogue2Option);

            this.dialogueScreens.Add(dialogue2);

            //2, dialogue c if we side with Pirates 2
            CampaignDialogueData dialogue3 = new CampaignDialogueData(); 
            dialogue3.eventDescription = "We, the Alpha Exiles are resolved to conquer all of the developed galaxy. Cleansing the galaxy of this pirate scum should be a good start, " +
"if you join us we can give you some slightly damaged assault cruisers.";
            dialogue3.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            CampaignDialogueOption dialogue3Option = new CampaignDialogueOption();
            dialogue3Option.optionText = "1. We'll join your side (Battle)";
            dialogue3Option.resultType = "battle";
            // Set 3 is shared with dialogue3's outcomes and with the triggers whose triggerSets
            // include 3 (changeTeam for enemy1, corporateAlliesDefeated, one victoryPreConditions
            // and victoryConditions).
            dialogue3Option.triggerSet = 3;
            dialogue3Option.enemiesList.Add("enemy2");
            dialogue3Option.alliesList.Add("enemy1");
            dialogue3Option.conditionsVictory = 0;
            // Salvage is scaled by 0.75 on this side, compared with 0.5 when siding against
            // enemy1.
            dialogue3Option.salvagesCreditsMultiplier = 0.75f;
            dialogue3Option.salvagesOreMultiplier = 0.75f;
            dialogue3Option.changePortalPosition = true;
            // Moves the portal to (0, 0, 500000) for this choice.
            dialogue3Option.portalPosition = new Vector3(0.0f, 0.0f, 500000.0f);

            // Extra enemy2 units for set 3: three UAdvancedFighterGroup1 groups and one
            // UHeavyFighterGroup group.
            CampaignFleetData enemy2TrS3 = new CampaignFleetData();
            enemy2TrS3.owner = "enemy2";
            enemy2TrS3.faction = "union"; //rebel, raider, union
            enemy2TrS3.team = 3;
            enemy2TrS3.color = Color.Red;
            enemy2TrS3.scoutsEnabled = false;
            enemy2TrS3.campaignRushOverride = true;
            enemy2TrS3.confrontationIncrease = 4.0f;

            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "UAdvancedFighterGroup1";
            enemyMakeup.number = 3;
            enemy2TrS3.fleetMakeup.Add(enemyMakeup);

            enemyMakeup = new CampaignFleetMakeup();
            enemyMakeup.type = "UHeavyFighterGroup";
            enemyMakeup.number = 1;
            enemy2TrS3.fleetMakeup.Add(enemyMakeup);

            dialogue3Option.enemyUnitsToAdd.Add(enemy2TrS3);

            CampaignFactionAffect dialogue3FA1 = new CampaignFactionAffect();
            dialogue3FA1.factionName = "fire hawks";
            dialogue3FA1.relationshipChange = -5.0f;
            dialogue3Option.factionAffects.Add(dialogue3FA1);

            dialogue3FA1 = new CampaignFactionAffect();
            dialogue3FA1.factionName = "alpha exiles";
            dialogue3FA1.relationshipChange = 5.0f;
            dialogue3Option.factionAffects.Add(dialogue3FA1);

            CampaignBattleOutcome dialogue3BO1 = new CampaignBattleOutcome();
            dialogue3BO1.triggerSet = dialogue3Option.triggerSet;
            dialogue3BO1.reconDescription = "Empty sector";
            dialogue3BO1.outcomeConditionTriggers.Add("victoryConditions");
            // corporateAlliesDefeated checks that enemy1, the ally in set 3, has no units, so this
            // outcome covers a win in which the ally was also wiped out.
            dialogue3BO1.outcomeConditionTriggers.Add("corporateAlliesDefeated");

            CampaignDialogueData d3BO1Result = new CampaignDialogueData();
            d3BO1Result.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            dialogue3BO1.resultDialogueData.Add(d3BO1Result);

            d3BO1Result = new CampaignDialogueData();
            d3BO1Result.eventDescription = "You have destroyed the enemy pirate faction but your ally was defeated in the process.";
            CampaignDialogueOption d3BO1RO = new CampaignDialogueOption();
            d3BO1RO.optionText = "1. Continue";
            d3BO1RO.resultType = "continue";
            d3BO1Result.dialogueOptions.Add(d3BO1RO);
            dialogue3BO1.resultDialogueData.Add(d3BO1Result);

            d3BO1Result = new CampaignDialogueData();
            d3BO1Result.eventDescription = "Empty sector";
            d3BO1RO = new CampaignDialogueOption();
            d3BO1RO.optionText = "1. Continue";
            d3BO1RO.resultType = "continue";
            d3BO1Result.dialogueOptions.Add(d3BO1RO);
            dialogue3BO1.resultDialogueData.Add(d3BO1Result);

            dialogue3.battleOutcomes.Add(dialogue3BO1);

            CampaignBattleOutcome dialogue3BO2 = new CampaignBattleOutcome();
            dialogue3BO2.triggerSet = dialogue3Option.triggerSet;
            dialogue3BO2.reconDescription = "Empty sector";
            dialogue3BO2.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData d3BO2Result = new CampaignDialogueData();
            d3BO2Result.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            dialogue3BO2.resultDialogueData.Add(d3BO2Result);

            d3BO2Result = new CampaignDialogueData();
            d3BO2Result.eventDescription = "Thanks for joining our side. As a reward, please accept these assault cruisers.";
            d3BO2Result.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            CampaignDialogueOption d3BO2RO = new CampaignDialogueOption();
            // Accepting gives the two assault cruisers built below; the option text states the
            // count, so it must change along with the number of unitsToGive entries.
            d3BO2RO.optionText = "1. Accept Reward: Assault Cruiser x 2";
            d3BO2RO.resultType = "continue";

            CampaignFleetUnit d3BO2CFU = new CampaignFleetUnit();
            d3BO2CFU.type = "uAssaultCruiser";
            // The reward unit starts at half its type's maxHealth; for a maxHealth of 4000 it
            // would start at 2000.
            d3BO2CFU.currentHealth = inGame.LookupUnitTypeInfo(d3BO2CFU.type).maxHealth * 0.5f;
            // Each cruiser takes its own ID from NextNewCampaignUnitID. The IDs are drawn when the
            // node is generated, not when the reward is accepted.
            d3BO2CFU.id = inGame.NextNewCampaignUnitID();
            d3BO2RO.unitsToGive.Add(d3BO2CFU);

            d3BO2CFU = new CampaignFleetUnit();
            d3BO2CFU.type = "uAssaultCruiser";
            d3BO2CFU.currentHealth = inGame.LookupUnitTypeInfo(d3BO2CFU.type).maxHealth * 0.5f;
            d3BO2CFU.id = inGame.NextNewCampaignUnitID();
            d3BO2RO.unitsToGive.Add(d3BO2CFU);

            d3BO2Result.dialogueOptions.Add(d3BO2RO);
            dialogue3BO2.resultDialogueData.Add(d3BO2Result);

            d3BO2Result = new CampaignDialogueData();
            d3BO2Result.eventDescription = "Empty sector";
            d3BO2RO = new CampaignDialogueOption();
            d3BO2RO.optionText = "1. Continue";
            d3BO2RO.resultType = "continue";
            d3BO2Result.dialogueOptions.Add(d3BO2RO);
            dialogue3BO2.resultDialogueData.Add(d3BO2Result);

            dialogue3.battleOutcomes.Add(dialogue3BO2);

            //defeat result
            CampaignBattleOutcome dialogue3BO3 = new CampaignBattleOutcome();
            // Same as dialogue2BO3: a failure outcome for set 3 with no condition triggers.
            dialogue3BO3.triggerSet = dialogue3Option.triggerSet;
            dialogue3BO3.reconDescription = "Empty sector";

            CampaignDialogueData d3BO3Result = new CampaignDialogueData();
            d3BO3Result.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            dialogue3BO3.resultDialogueData.Add(d3BO3Result);

            d3BO3Result = new CampaignDialogueData();
            d3BO3Result.eventDescription = "You failed to destroy the pirate fleet.";
            CampaignDialogueOption d3BO3RO = new CampaignDialogueOption();
            d3BO3RO.optionText = "1. Continue";
            d3BO3RO.resultType = "continue";
            d3BO3Result.dialogueOptions.Add(d3BO3RO);
            dialogue3BO3.resultDialogueData.Add(d3BO3Result);

            d3BO3Result = new CampaignDialogueData();
            d3BO3Result.eventDescription = "Empty sector";
            d3BO3RO = new CampaignDialogueOption();
            d3BO3RO.optionText = "1. Continue";
            d3BO3RO.resultType = "continue";
            d3BO3Result.dialogueOptions.Add(d3BO3RO);
            dialogue3BO3.resultDialogueData.Add(d3BO3Result);

            dialogue3.battleOutcomes.Add(dialogue3BO3);

            dialogue3.dialogueOptions.Add(dialogue3Option);

            dialogue3Option = new CampaignDialogueOption();
            dialogue3Option.optionText = "2. We'll think about it";
            dialogue3Option.resultType = "changeScreen";
            dialogue3Option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.0f));
            dialogue3.dialogueOptions.Add(dialogue3Option);

            this.dialogueScreens.Add(dialogue3);

            //battle results screen
            CampaignDialogueData dialogueResults = new CampaignDialogueData();
            // The results screen is appended last, after dialogue3, which puts it at position 3.
            // It is filled entirely by InitDialogue from the "battleResults1" template.
            dialogueResults.InitDialogue(inGame, inSeed, "battleResults1", 0);
            this.dialogueScreens.Add(dialogueResults);

            //triggers
            //siding with the fire hawks moves them to the player's team
            Trigger triggerChangeTeamS2 = new Trigger();
            // Both changeTeam triggers share the idString "changeTeam" and differ only in their
            // trigger set and the player they move; exactly one of them belongs to each battle
            // choice.
            triggerChangeTeamS2.idString = "changeTeam";
            triggerChangeTeamS2.triggerSets.Add(2);
            TriggerResultChangeTeam resultChangeTeamS2 = new TriggerResultChangeTeam();
            resultChangeTeamS2.Init(inGame);
            resultChangeTeamS2.playerToChange = "enemy2";
            resultChangeTeamS2.teamToChangeTo = 1;
            triggerChangeTeamS2.results.Add(resultChangeTeamS2);
            this.triggers.Add(triggerChangeTeamS2);

            //siding with the alpha exiles moves them to the player's team
            Trigger triggerChangeTeamS3 = new Trigger();
            triggerChangeTeamS3.idString = "changeTeam";
            triggerChangeTeamS3.triggerSets.Add(3);
            TriggerResultChangeTeam resultChangeTeamS3 = new TriggerResultChangeTeam();
            resultChangeTeamS3.Init(inGame);
            resultChangeTeamS3.playerToChange = "enemy1";
            resultChangeTeamS3.teamToChangeTo = 1;
            triggerChangeTeamS3.results.Add(resultChangeTeamS3);
            this.triggers.Add(triggerChangeTeamS3);

            Trigger triggerPirateAllies = new Trigger();
            // This idString is what dialogue2BO1 lists in outcomeConditionTriggers; the trigger
            // checks that enemy2, the ally in set 2, has no units.
            triggerPirateAllies.idString = "pirateAlliesDefeated";
            triggerPirateAllies.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits conditionPirateAllies = new TriggerConditionPlayerHasNoUnits();
            conditionPirateAllies.playerName = "enemy2";
            triggerPirateAllies.conditions.Add(conditionPirateAllies);
            this.triggers.Add(triggerPirateAllies);

            Trigger triggerCorporateAllies = new Trigger();
            // Referenced by dialogue3BO1; it checks enemy1, which is the ally in set 3.
            triggerCorporateAllies.idString = "corporateAlliesDefeated";
            triggerCorporateAllies.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits conditionCorporateAllies = new TriggerConditionPlayerHasNoUnits();
            conditionCorporateAllies.playerName = "enemy1";
            triggerCorporateAllies.conditions.Add(conditionCorporateAllies);
            this.triggers.Add(triggerCorporateAllies);

            Trigger triggerPreVictoryS3 = new Trigger();
            // Three triggers share the idString "victoryPreConditions", one for each set. In set 3
            // the enemy is enemy2, in set 2 it is enemy1, and set 1 requires both to have no
            // units.
            triggerPreVictoryS3.idString = "victoryPreConditions";
            triggerPreVictoryS3.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits conditionPreVictoryS3 = new TriggerConditionPlayerHasNoUnits();
            conditionPreVictoryS3.playerName = "enemy2";
            triggerPreVictoryS3.conditions.Add(conditionPreVictoryS3);
            this.triggers.Add(triggerPreVictoryS3);

            Trigger triggerPreVictoryS2 = new Trigger();
            triggerPreVictoryS2.idString = "victoryPreConditions";
            triggerPreVictoryS2.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits conditionPreVictoryS2 = new TriggerConditionPlayerHasNoUnits();
            conditionPreVictoryS2.playerName = "enemy1";
            triggerPreVictoryS2.conditions.Add(conditionPreVictoryS2);
            this.triggers.Add(triggerPreVictoryS2);

            // Set 1 is used by no dialogue option in this method; its pre-condition needs both
            // enemy1 and enemy2 to have no units.
            Trigger triggerPreVictoryS1 = new Trigger();
            triggerPreVictoryS1.idString = "victoryPreConditions";
            triggerPreVictoryS1.triggerSets.Add(1);
            TriggerConditionPlayerHasNoUnits conditionPreVictoryS1 = new TriggerConditionPlayerHasNoUnits();
            conditionPreVictoryS1.playerName = "enemy1";
            triggerPreVictoryS1.conditions.Add(conditionPreVictoryS1);
            conditionPreVictoryS1 = new TriggerConditionPlayerHasNoUnits();
            conditionPreVictoryS1.playerName = "enemy2";
            triggerPreVictoryS1.conditions.Add(conditionPreVictoryS1);
            this.triggers.Add(triggerPreVictoryS1);

            Trigger triggerVictory = new Trigger();
            // One victory trigger serves all three sets. It depends on the "victoryPreConditions"
            // triggers by idString, so whichever of them belongs to the active set is the one that
            // matters.
            triggerVictory.idString = "victoryConditions";
            triggerVictory.triggerSets.Add(1);
            triggerVictory.triggerSets.Add(2);
            triggerVictory.triggerSets.Add(3);
            TriggerConditionTriggersCompleted conditionVictoryCompleted = new TriggerConditionTriggersCompleted();
            conditionVictoryCompleted.triggerStrings.Add("victoryPreConditions");
            triggerVictory.conditions.Add(conditionVictoryCompleted);
            TriggerConditionTimer conditionVictoryTimer = new TriggerConditionTimer();
            // One-second timer that, with waitForOtherConditions set, waits for the other
            // conditions. tiedToSystem is false.
            conditionVictoryTimer.timeRemaining = 1.0f;
            conditionVictoryTimer.tiedToSystem = false;
            conditionVictoryTimer.waitForOtherConditions = true;
            triggerVictory.conditions.Add(conditionVictoryTimer);
            // Victory results are added through AddVictoryTriggerResults before the trigger is put
            // in the list, so the stored trigger already has them.
            this.AddVictoryTriggerResults(inGame, triggerVictory);
            this.triggers.Add(triggerVictory);
        }

        /// <summary>
        /// Chooses a variant of the mining-tower node from the relationship value of the character
        /// named "corsair's bastion", then calls the matching builder with the same inGame and
        /// inSeed.
        /// </summary>
        public void NodeDestroyMiningTowers(Game1 inGame, int inSeed)
        {

            //check for corporate alliance affecting node
            int alternativeNode = 1;
            // Scans every character, without breaking early, so if several share the name the last
            // match decides; if none matches, alternativeNode stays 1.
            for (int i = 0; i < inGame.campaignData.characters.Count; i++)
            {
                if (inGame.campaignData.characters[i].name == "corsair's bastion")
                {
                    // Only a relationship strictly above 0 gives 1; a value of exactly 0 or below
                    // gives 2.
                    if (inGame.campaignData.characters[i].relationship > 0)
                    {
                        alternativeNode = 1;
                    }
                    else
                    {
                        alternativeNode = 2;
                    }
                    
                }
            }

            // Value 1 reaches case 1 and value 2 falls to default. Both branches call
            // NodeDestroyMiningTowers1 with the same arguments.
            switch (alternativeNode)
            {
                case (1):
                    NodeDestroyMiningTowers1(inGame, inSeed);
                    break;
                default:
                    NodeDestroyMiningTowers1(inGame, inSeed);
                    break;
            }
        }
    }

}
