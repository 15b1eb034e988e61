/*
 * Builds two campaign nodes in which rival pirate fleets meet. NodeWarringPirates2_1 fills in the
 * node's level settings, two enemy fleets, a chain of dialogue screens and the triggers that
 * decide each battle. NodeWarringPirates3 picks which node setup runs next. Each join option sets
 * a trigger set (2 for the Fire Hawks, 3 for the Corsair's Bastion), and that number links the
 * choice to its changeTeam, loss and victory triggers and to the battle outcomes that pick the
 * result screens. A plain Fire Hawks victory hands out an escort quest whose fleet owner is "fire
 * hawks", and NodeWarringPirates3 looks for that owner in the campaign's quests to choose between
 * NodeWarringPirates3_1 and NodeWarringFactions1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Screens are appended to dialogueScreens in this order: intro, Fire Hawks pitch,
        /// Corsair's Bastion pitch, then a battle-results screen. The numbers passed to
        /// CampaignPossibleNextScreen below point at those positions, so inserting a screen earlier
        /// shifts every target. inSeed is used here only by being passed through to the
        /// InitDialogue calls.
        /// </summary>
        public void NodeWarringPirates2_1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "warringPirates2";
            // Width and length are both 1,600,000. The starting portal and the two battle portals
            // set later in this method each sit at 500000 along one or both horizontal axes.
            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;

            SetupStore(inGame); //setup store before

            portalPosition = new Vector3(500000, 0.0f, 500000);

            // enemy1, on team 2, is the Corsair's Bastion fleet in the dialogue below: the Fire
            // Hawks join option lists it as the foe, and the Bastion join option lists it as the
            // ally. Its makeup mixes fighter groups (0.3 each) with two frigate group types (0.2
            // and 0.1).
            CampaignFleetData enemyData = new CampaignFleetData();
            enemyData.owner = "enemy1";
            enemyData.faction = "union";
            enemyData.team = 2;
            enemyData.color = Color.OrangeRed;
            enemyData.scoutsEnabled = false;
            enemyData.campaignRushOverride = true;

            CampaignFleetMakeup fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UFighterGroup";
            fleetMakeup.percent = 0.3f;
            enemyData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UHeavyFighterGroup";
            fleetMakeup.percent = 0.3f;
            enemyData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate4GroupU";
            fleetMakeup.percent = 0.2f;
            enemyData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate3GroupU";
            fleetMakeup.percent = 0.1f;
            enemyData.fleetMakeup.Add(fleetMakeup);

            enemyPlayers.Add(enemyData);

            // enemy2, on team 3, is the Fire Hawks fleet. It has fighter and heavy fighter groups
            // only, with weights 1.0 and 1.45, and no frigates.
            enemyData = new CampaignFleetData();
            enemyData.owner = "enemy2";
            enemyData.faction = "union";
            enemyData.team = 3;
            enemyData.color = Color.Red;
            enemyData.scoutsEnabled = false;
            enemyData.campaignRushOverride = true;

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UFighterGroup";
            fleetMakeup.percent = 1.0f;
            enemyData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UHeavyFighterGroup";
            fleetMakeup.percent = 1.45f;
            enemyData.fleetMakeup.Add(fleetMakeup);

            enemyPlayers.Add(enemyData);

            // The intro screen is the first one appended. It only routes the player to one of the
            // two pitch screens; it starts no battle and changes no faction standing.
            CampaignDialogueData eventSequence = new CampaignDialogueData();
            eventSequence.eventDescription = "Two pirate factions, the Fire Hawks, and the Corsair's Bastion have arrived in this sector and seem to be preparing for battle. Both fleets are hailing us.";

            CampaignDialogueOption dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Listen to the Fire Hawks first";
            dialogueOption.resultType = "changeScreen";
            // Target 1 is the Fire Hawks pitch, the second screen appended to dialogueScreens,
            // with weight 1.0.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1,1.0f));

            eventSequence.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Listen to the Corsair's Bastion first";
            dialogueOption.resultType = "changeScreen";
            // Target 2 is the Corsair's Bastion pitch, the third screen appended.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2,1.0f));

            eventSequence.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(eventSequence);


            /////////////////////////////firehawks///////////////////////////////////////////////////////////////////////
            eventSequence = new CampaignDialogueData();
            eventSequence.eventDescription = "Here I was getting set to raid an imperial trade convoy, when this crazy pirate comes along and starts claiming every sector in the region. Personally, I don't care about this sector or mining space rocks, but on principle I've got to waste any fleet that crosses the Fire Hawks. You're welcome to join in, we'll send some ships your way if you lend a hand.";
            eventSequence.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            // Joining the Fire Hawks starts a battle under trigger set 2, with enemy1 as the foe
            // and enemy2 as the ally. The same number 2 is copied into each battle outcome below
            // and matches the changeTeam, pirateAlliesDefeated and victoryPreConditions triggers
            // declared for set 2.
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. We'll join your side (Battle)";
            dialogueOption.resultType = "battle";
            dialogueOption.triggerSet = 2;
            dialogueOption.enemiesList.Add("enemy1");
            dialogueOption.alliesList.Add("enemy2");
            dialogueOption.conditionsVictory = 0;
            // Salvage is halved on this side. The Bastion side uses 0.75 and pays a resource
            // reward where this side pays an escort.
            dialogueOption.salvagesCreditsMultiplier = 0.5f;
            dialogueOption.salvagesOreMultiplier = 0.5f;

            // The battle moves the portal to (500000, 0, 0), away from the node's starting portal
            // at (500000, 0, 500000).
            dialogueOption.changePortalPosition = true;
            dialogueOption.portalPosition = new Vector3(500000,0,0);

            // The relationship changes mirror each other: +5 for the side joined and -5 for the
            // other. The Bastion option below flips the signs.
            CampaignFactionAffect factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "fire hawks";
            factionAffect.relationshipChange = 5.0f;//5
            dialogueOption.factionAffects.Add(factionAffect);

            factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "corsair's bastion";
            factionAffect.relationshipChange = -5.0f;//-5
            dialogueOption.factionAffects.Add(factionAffect);

            #region firehawks battle
            //////////////////////FIREHAWKS BATTLE RESULTS DICTIONARY/////////////////////////////////////
            CampaignBattleOutcome battleOutcome1 = new CampaignBattleOutcome();
            battleOutcome1.triggerSet = dialogueOption.triggerSet;//only check these conditions if this trigger set is true
            battleOutcome1.reconDescription = "Empty sector";//override recon description

            // Outcome 1 needs victory and also the allied enemy2 fleet wiped out. Outcome 2 below
            // needs only victory, so its conditions are a subset of these and it is added after
            // this one. Outcome 3 lists no conditions and is added last.
            battleOutcome1.outcomeConditionTriggers.Add("victoryConditions");//if this trigger condition is met
            battleOutcome1.outcomeConditionTriggers.Add("pirateAlliesDefeated");//and this condition is met

            CampaignDialogueData eventSequence2 = new CampaignDialogueData();
            // Each outcome opens three screens in order. The first is a results screen filled by
            // InitDialogue from the "battleResultsMessage1" key and the node seed. The second
            // holds the outcome's own text. The last is an "Empty sector" screen repeating the
            // reconDescription text.
            eventSequence2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

            battleOutcome1.resultDialogueData.Add(eventSequence2);//present first dialogue screen
            eventSequence2 = new CampaignDialogueData();
            eventSequence2.eventDescription = "You have destroyed the pirate faction but your allies were defeated in the process.";

            CampaignDialogueOption dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            eventSequence2.dialogueOptions.Add(dialogueOption2);

            battleOutcome1.resultDialogueData.Add(eventSequence2);//present second dialogue screen
            eventSequence2 = new CampaignDialogueData();
            eventSequence2.eventDescription = "Empty sector";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            eventSequence2.dialogueOptions.Add(dialogueOption2);

            battleOutcome1.resultDialogueData.Add(eventSequence2);//present third dialogue screen
            eventSequence.battleOutcomes.Add(battleOutcome1);

            CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
            battleOutcome2.triggerSet = dialogueOption.triggerSet;//only check these conditions if this trigger set is true
            battleOutcome2.reconDescription = "Empty sector";//override recon description

            // This is plain victory with the Fire Hawks fleet still alive, and it is the only
            // branch here that leads to the escort quest.
            battleOutcome2.outcomeConditionTriggers.Add("victoryConditions");//if this trigger condition is met

            eventSequence2 = new CampaignDialogueData();
            eventSequence2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

            battleOutcome2.resultDialogueData.Add(eventSequence2);//present first dialogue screen
            eventSequence2 = new CampaignDialogueData();
            // The "2 sectors" in this text matches objective.turnCount and the quest description
            // below, so change them together.
            eventSequence2.eventDescription = "Thanks for helping us out back there. As a way of showing our appreciation, we'll send along a fighter escort for the next 2 sectors.";
            eventSequence2.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            CampaignFleetUnit newUnit = new CampaignFleetUnit();
            newUnit.type = "frigate4GroupU";
            newUnit.currentHealth = inGame.LookupUnitTypeInfo(newUnit.type).maxHealth;
            newUnit.id = -1;

            CampaignQuest quest = new CampaignQuest();
            // The title gets this node's index appended. objective.parentQuest copies the title
            // string, so the title must be set before the objective is built.
            quest.title = "quest3_" + index.ToString();
            quest.description = "Pirate escort fleet 2 turns";

            CampaignQuestObjective objective = new CampaignQuestObjective();
            objective.parentQuest = quest.title;
            objective.type = "underTurnCount";
            objective.turnCount = 2;
            // failIfFleetDestroyed pairs with the "Escort Fleet has been Destroyed" screen that is
            // added to dialogueScreensLost below.
            objective.failIfFleetDestroyed = true;
            quest.objectives.Add(objective);

            CampaignFleetData newFleet;
            newFleet = new CampaignFleetData();

            // The owner string "fire hawks" is what NodeWarringPirates3 searches for among quest
            // escorts, so renaming it here changes which node follows. Team 1 is also the team the
            // changeTeam triggers move the allied pirate fleet to.
            newFleet.owner = "fire hawks";
            newFleet.faction = "union";
            newFleet.campaignRushOverride = true;
            newFleet.color = Color.Yellow;
            newFleet.team = 1;
            newFleet.hasFleetPortal = true;
            // Normal behaviors and production are off, and minimum aggression and confrontation
            // are both 20. The makeup below uses fixed counts (number 3 per group type) instead of
            // percent shares, and no group starts in the portal.
            newFleet.useNormalBehaviors = false;
            newFleet.productionEnabled = false;
            newFleet.minimumAggression = 20;
            newFleet.minimumConfrontation = 20;

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "fighterGroup";
            fleetMakeup.number = 3;
            fleetMakeup.startInPortal = false;
            newFleet.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "heavyFighterGroup";
            fleetMakeup.number = 3;
            fleetMakeup.startInPortal = false;
            newFleet.fleetMakeup.Add(fleetMakeup);

            // SetupEscortFleet is given the current modified turn. Its return value replaces
            // newFleet, so the quest holds whatever fleet it returns.
            newFleet=SetupEscortFleet(inGame, inGame.campaignData.modifiedCurrentTurn, newFleet);

            quest.escortingPlayers.Add(newFleet);

            // These are the quest's won and lost screens, and each only offers Continue.
            CampaignDialogueData eventSequence3 = new CampaignDialogueData();
            eventSequence3.eventDescription = "Escort Complete";
            eventSequence3.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]";

            CampaignDialogueOption dialogueOption3 = new CampaignDialogueOption();
            dialogueOption3.optionText = "1. Continue";
            dialogueOption3.resultType = "continue";

            eventSequence3.dialogueOptions.Add(dialogueOption3);

            quest.dialogueScreensWon.Add(eventSequence3);

            eventSequence3 = new CampaignDialogueData();
            eventSequence3.eventDescription = "Escort Fleet has been Destroyed";
            eventSequence3.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]";

            dialogueOption3 = new CampaignDialogueOption();
            dialogueOption3.optionText = "1. Continue";
            dialogueOption3.resultType = "continue";

            eventSequence3.dialogueOptions.Add(dialogueOption3);

            quest.dialogueScreensLost.Add(eventSequence3);

            // The quest is attached to this thank-you screen's Continue option, which is the only
            // questsToGive entry in the node.
            dialogueOption2.questsToGive.Add(quest);

            eventSequence2.dialogueOptions.Add(dialogueOption2);

            battleOutcome2.resultDialogueData.Add(eventSequence2);//present second dialogue screen
            eventSequence2 = new CampaignDialogueData();
            eventSequence2.eventDescription = "Empty sector";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            eventSequence2.dialogueOptions.Add(dialogueOption2);

            battleOutcome2.resultDialogueData.Add(eventSequence2);//present third dialogue screen
            eventSequence.battleOutcomes.Add(battleOutcome2);

            // Unlike outcomes 1 and 2, this outcome lists no condition triggers. Its text reports
            // a failed battle.
            CampaignBattleOutcome battleOutcome3 = new CampaignBattleOutcome();
            battleOutcome3.triggerSet = dialogueOption.triggerSet;//only check these conditions if this trigger set is true
            battleOutcome3.reconDescription = "Empty sector";//override recon description

            eventSequence2 = new CampaignDialogueData();
            eventSequence2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

            battleOutcome3.resultDialogueData.Add(eventSequence2);//present first dialogue screen
            eventSequence2 = new CampaignDialogueData();
            eventSequence2.eventDescription = "You failed to destroy the pirate's fleet.";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            eventSequence2.dialogueOptions.Add(dialogueOption2);

            battleOutcome3.resultDialogueData.Add(eventSequence2);//present second dialogue screen
            eventSequence2 = new CampaignDialogueData();
            eventSequence2.eventDescription = "Empty sector";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            eventSequence2.dialogueOptions.Add(dialogueOption2);

            battleOutcome3.resultDialogueData.Add(eventSequence2);//present third dialogue screen
            eventSequence.battleOutcomes.Add(battleOutcome3);
            //////////////////////FIREHAWKS BATTLE RESULTS DICTIONARY/////////////////////////////////////
            #endregion

            eventSequence.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. We'll think about it";
            dialogueOption.resultType = "changeScreen";
            // Declining points to screen 1 with weight 0.0, whereas the intro's forward links use
            // 1.0.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1,0.0f));

            eventSequence.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(eventSequence);


            /////////////////////////////corsairs Bastion///////////////////////////////////////////////////////////////////////
            eventSequence = new CampaignDialogueData();
            eventSequence.eventDescription = "I don't care what that other scumbag tells you, this territory belongs to the Corsair's Bastion. We're setting up mining operations in this sector, I don't care if we have to fight the empire, the corporations, or pirates. You might as well join the winning side, we'll cut you in for some of the riches. There's a significant amount of ore and credits waiting for you if you join us.";

            eventSequence.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";

            // This mirrors the Fire Hawks option under trigger set 3: enemy2 is the foe, enemy1 is
            // the ally, the portal moves to (0, 0, 500000), and the salvage multipliers rise to
            // 0.75.
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. We'll join your side (Battle)";
            dialogueOption.resultType = "battle";
            dialogueOption.triggerSet = 3;
            dialogueOption.enemiesList.Add("enemy2");
            dialogueOption.alliesList.Add("enemy1");
            dialogueOption.conditionsVictory = 0;
            dialogueOption.salvagesCreditsMultiplier = 0.75f;
            dialogueOption.salvagesOreMultiplier = 0.75f;

            dialogueOption.changePortalPosition = true;
            dialogueOption.portalPosition = new Vector3(0, 0, 500000);

            factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "fire hawks";
            factionAffect.relationshipChange = -5.0f;//-5
            dialogueOption.factionAffects.Add(factionAffect);

            factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "corsair's bastion";
            factionAffect.relationshipChange = 5.0f;//5
            dialogueOption.factionAffects.Add(factionAffect);

            CampaignBattleOutcome battleOutcome4 = new CampaignBattleOutcome();
            battleOutcome4.triggerSet = dialogueOption.triggerSet;//only check these conditions if this trigger set is true
            battleOutcome4.reconDescription = "Empty sector";//override recon description

            battleOutcome4.outcomeConditionTriggers.Add("victoryConditions");//if this trigger condition is met
            // corporateAlliesDefeated is the set 3 trigger that fires when enemy1, the Bastion
            // ally here, has no units. It plays the role that pirateAlliesDefeated plays for set
            // 2.
            battleOutcome4.outcomeConditionTriggers.Add("corporateAlliesDefeated");//and this condition is met

            CampaignDialogueData eventSequence4 = new CampaignDialogueData();
            eventSequence4.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

            battleOutcome4.resultDialogueData.Add(eventSequence4);//present first dialogue screen
            eventSequence4 = new CampaignDialogueData();
            eventSequence4.eventDescription = "You have destroyed the enemy pirate faction but your ally was defeated in the process.";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            eventSequence4.dialogueOptions.Add(dialogueOption2);

            battleOutcome4.resultDialogueData.Add(eventSequence4);//present second dialogue screen
            eventSequence4 = new CampaignDialogueData();
            eventSequence4.eventDescription = "Empty sector";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            eventSequence4.dialogueOptions.Add(dialogueOption2);

            battleOutcome4.resultDialogueData.Add(eventSequence4);//present third dialogue screen
            eventSequence.battleOutcomes.Add(battleOutcome4);

            CampaignBattleOutcome battleOutcome5 = new CampaignBattleOutcome();
            battleOutcome5.triggerSet = dialogueOption.triggerSet;//only check these conditions if this trigger set is true
            battleOutcome5.reconDescription = "Empty sector";//override recon description

            battleOutcome5.outcomeConditionTriggers.Add("victoryConditions");//if this trigger condition is met

            eventSequence4 = new CampaignDialogueData();
            eventSequence4.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

            battleOutcome5.resultDialogueData.Add(eventSequence4);//present first dialogue screen
            eventSequence4 = new CampaignDialogueData();
            // The reward for a plain victory on this side is 500 credits and 1000 ore. The option
            // text prints the same amounts, so the numbers and the text must change together.
            eventSequence4.eventDescription = "Thanks for joining our side. As a reward, please accept these resources.";
            eventSequence4.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";

            CampaignDialogueOption dialogueOption5 = new CampaignDialogueOption();
            dialogueOption5.optionText = "1. Accept Reward: 500 credits 1000 ore";
            dialogueOption5.resultType = "continue";
            dialogueOption5.creditsToGive = 500.0f;
            dialogueOption5.oreToGive = 1000.0f;

            eventSequence4.dialogueOptions.Add(dialogueOption5);

            battleOutcome5.resultDialogueData.Add(eventSequence4);//present second dialogue screen
            eventSequence4 = new CampaignDialogueData();
            eventSequence4.eventDescription = "Empty sector";

            dialogueOption5= new CampaignDialogueOption();
            dialogueOption5.optionText = "1. Continue";
            dialogueOption5.resultType = "continue";

            eventSequence4.dialogueOptions.Add(dialogueOption5);

            battleOutcome5.resultDialogueData.Add(eventSequence4);//present third dialogue screen
            eventSequence.battleOutcomes.Add(battleOutcome5);


            // Like outcome 3, this one has no condition triggers, and its text reports a failed
            // battle.
            CampaignBattleOutcome battleOutcome6 = new CampaignBattleOutcome();
            battleOutcome6.triggerSet = dialogueOption.triggerSet;//only check these conditions if this trigger set is true
            battleOutcome6.reconDescription = "Empty sector";//override recon description

            eventSequence4 = new CampaignDialogueData();
            eventSequence4.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);

            battleOutcome6.resultDialogueData.Add(eventSequence4);//present first dialogue screen
            eventSequence4 = new CampaignDialogueData();
            eventSequence4.eventDescription = "You failed to destroy the pirate fleet.";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            eventSequence4.dialogueOptions.Add(dialogueOption2);

            battleOutcome6.resultDialogueData.Add(eventSequence4);//present second dialogue screen
            eventSequence4 = new CampaignDialogueData();
            eventSequence4.eventDescription = "Empty sector";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";

            eventSequence4.dialogueOptions.Add(dialogueOption2);

            battleOutcome6.resultDialogueData.Add(eventSequence4);//present third dialogue screen
            eventSequence.battleOutcomes.Add(battleOutcome6);

            eventSequence.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. We'll think about it";
            dialogueOption.resultType = "changeScreen";
            // Declining here also points to screen 1, which is the Fire Hawks pitch, not back to
            // this Bastion screen.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1,0.0f));

            eventSequence.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(eventSequence);


            // This fourth screen is built from the "battleResults1" key, passing 0 where the
            // result messages pass 5. No option in this method links to it by position.
            eventSequence = new CampaignDialogueData();
            //////////////////////First battle results dictionary/////////////////////////////////////
            eventSequence.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(eventSequence);//add dialogue screen
            //////////////////////First battle results dictionary/////////////////////////////////////////

            #region triggers
            //changeTeam trigger
            Trigger trigger1 = new Trigger();
            // Set 2 turns enemy2 into the player's ally by moving it to team 1, leaving enemy1
            // alone on team 2.
            trigger1.idString = "changeTeam";
            trigger1.triggerSets.Add(2);
            TriggerResultChangeTeam tr = new TriggerResultChangeTeam();
            tr.Init(inGame);
            tr.playerToChange = "enemy2";
            tr.teamToChangeTo = 1;
            trigger1.results.Add(tr);

            triggers.Add(trigger1);

            //changeTeam trigger2
            Trigger trigger2 = new Trigger();
            // In set 3, the mirror case, enemy1 moves to team 1, leaving enemy2 alone on team 3.
            trigger2.idString = "changeTeam";
            trigger2.triggerSets.Add(3);
            TriggerResultChangeTeam tr2 = new TriggerResultChangeTeam();
            tr2.Init(inGame);
            tr2.playerToChange = "enemy1";
            tr2.teamToChangeTo = 1;
            trigger2.results.Add(tr2);

            triggers.Add(trigger2);

            //battle1
            //lose condition trigger
            Trigger trigger1aa = new Trigger();
            // This fires in set 2 once enemy2, the allied Fire Hawks, has no units. Outcome 1
            // requires it together with victoryConditions.
            trigger1aa.idString = "pirateAlliesDefeated";
            trigger1aa.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits tc1 = new TriggerConditionPlayerHasNoUnits();
            tc1.playerName = "enemy2";
            trigger1aa.conditions.Add(tc1);

            triggers.Add(trigger1aa);


            //battle2
            //lose conditions
            Trigger trigger2aa = new Trigger();
            // The set 3 counterpart of pirateAlliesDefeated: it fires when the allied enemy1 has
            // no units.
            trigger2aa.idString = "corporateAlliesDefeated";
            trigger2aa.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits tc2 = new TriggerConditionPlayerHasNoUnits();
            tc2.playerName = "enemy1";
            trigger2aa.conditions.Add(tc2);

            triggers.Add(trigger2aa);

            //victory boolean trigger  -put these triggers in a set to be enabled by a battle result
            Trigger trigger1bb = new Trigger();
            // Three triggers share the id "victoryPreConditions", one per set, and each names the
            // fleet that must be destroyed: enemy2 in set 3, enemy1 in set 2, and both in set 1.
            // Because victoryConditions checks the id, the same check serves all three sets.
            trigger1bb.idString = "victoryPreConditions";
            trigger1bb.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits tc3 = new TriggerConditionPlayerHasNoUnits();
            tc3.playerName = "enemy2";
            trigger1bb.conditions.Add(tc3);

            triggers.Add(trigger1bb);

            Trigger trigger2bb = new Trigger();
            trigger2bb.idString = "victoryPreConditions";
            trigger2bb.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits tc4 = new TriggerConditionPlayerHasNoUnits();
            tc4.playerName = "enemy1";
            trigger2bb.conditions.Add(tc4);

            triggers.Add(trigger2bb);

            Trigger trigger3bb = new Trigger();
            trigger3bb.idString = "victoryPreConditions";
            // Set 1 needs both enemy fleets gone. No dialogue option in this method sets
            // triggerSet to 1.
            trigger3bb.triggerSets.Add(1);
            TriggerConditionPlayerHasNoUnits tc5 = new TriggerConditionPlayerHasNoUnits();
            tc5.playerName = "enemy1";
            trigger3bb.conditions.Add(tc5);
            TriggerConditionPlayerHasNoUnits tc6 = new TriggerConditionPlayerHasNoUnits();
            tc6.playerName = "enemy2";
            trigger3bb.conditions.Add(tc6);

            triggers.Add(trigger3bb);

            //uber boolean trigger
            Trigger trigger5bb = new Trigger();
            // This is the single victory trigger for all three sets. It needs the
            // victoryPreConditions trigger completed plus a 1.0 timer that waits for the other
            // conditions and is not tied to the system. Worked case: the player joins the Fire
            // Hawks (set 2) and destroys enemy1, so victoryPreConditions completes, the timer
            // runs, and victoryConditions becomes the trigger that outcomes 1 and 2 test.
            trigger5bb.idString = "victoryConditions";
            trigger5bb.triggerSets.Add(1);
            trigger5bb.triggerSets.Add(2);
            trigger5bb.triggerSets.Add(3);
            TriggerConditionTriggersCompleted tc7 = new TriggerConditionTriggersCompleted();
            tc7.triggerStrings.Add("victoryPreConditions");
            trigger5bb.conditions.Add(tc7);
            TriggerConditionTimer tc8 = new TriggerConditionTimer();
            tc8.timeRemaining = 1.0f;
            tc8.tiedToSystem = false;
            tc8.waitForOtherConditions = true;


            trigger5bb.conditions.Add(tc8);

            // AddVictoryTriggerResults attaches the victory results to the trigger before the
            // trigger is added to triggers.
            AddVictoryTriggerResults(inGame, trigger5bb);

            triggers.Add(trigger5bb);

            #endregion

        }
        /// <summary>
        /// Chooses the setup for the next node. It scans every escorting fleet of every quest in
        /// campaignData for the owner "fire hawks", which is the owner of the escort fleet handed
        /// out after a plain Fire Hawks victory in NodeWarringPirates2_1. If any fleet matches,
        /// NodeWarringFactions1 runs; otherwise NodeWarringPirates3_1 runs. Example: two quests,
        /// where the second has one escort owned by "fire hawks", set the flag to 1 and lead to
        /// NodeWarringFactions1.
        /// </summary>
        public void NodeWarringPirates3(Game1 inGame, int inSeed)
        {
            // The flag is an int: 0 means no Fire Hawks escort was found, and 1 means one was. The
            // loops do not stop at the first match, but further matches only set it to 1 again.
            int stopEscortOnBattle3 = 0;
            for (int i = 0; i < inGame.campaignData.quests.Count; i++)
            {
                for (int j = 0; j < inGame.campaignData.quests[i].escortingPlayers.Count; j++)
                {
                    if (inGame.campaignData.quests[i].escortingPlayers[j].owner == "fire hawks")
                    {
                        stopEscortOnBattle3 = 1;
                    }
                }
            }

            // With no quests, or no escort owned by "fire hawks", the flag stays 0 and
            // NodeWarringPirates3_1 runs.
            if (stopEscortOnBattle3 == 0)
                NodeWarringPirates3_1(inGame, inSeed);
            else
                NodeWarringFactions1(inGame, inSeed);
        
        }
    }
}
