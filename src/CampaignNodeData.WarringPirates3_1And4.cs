/*
 * Builds two campaign map nodes for a pirate war by filling the shared CampaignNodeData lists
 * (enemyPlayers, dialogueScreens, triggers) and the level settings. NodeWarringPirates3_1 sets up
 * a supply-limited skirmish between two pirate fleets, "enemy1" and "enemy2", and an intro screen
 * that leads to one screen per faction. Choosing a side starts a battle whose option carries a
 * trigger set number: 2 when joining the Fire Hawks, who are "enemy2" here, and 3 when joining the
 * Corsair's Bastion, who are "enemy1". That number decides which team-change, ally-defeated,
 * precondition and outcome entries belong to the choice. NodeWarringPirates4 checks whether any
 * quest still holds the "fire hawks" escort granted by the Fire Hawks reward, and picks the next
 * node builder from that.
 */
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;


namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Each faction screen's battle option uses its own trigger set number, and the battle
        /// outcomes, team changes and victory triggers built below all key on that number, so a new
        /// side or outcome must use the same number in every one of those places. Screens go into
        /// dialogueScreens in this order: intro, Fire Hawks, Corsair's Bastion, battle results. The
        /// intro's options pass 1 and 2 as the first CampaignPossibleNextScreen argument, which are
        /// the positions of the two faction screens, so inserting a screen earlier shifts those
        /// targets.
        /// </summary>
        public void NodeWarringPirates3_1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "warringPirates3";

            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;

            levelType = 1;

            SetupStore(inGame);

            allowCommandShip = false;
            allowFlagship = false;

            // The supply cap is switched on and set to 200, which bounds what the player can send
            // through the portal. This matches the intro text's "limited amount of units", and
            // command ships and flagships are already barred above.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 200;

            // This is the starting portal spot. Each side's battle option replaces it, moving it
            // 500000 back along one axis: to (500000, 0, 0) for the Fire Hawks and to (0, 0,
            // 500000) for the Corsair's Bastion.
            portalPosition = new Vector3(500000, 0, 500000);

            // enemy1 is the Corsair's Bastion force and enemy2 is the Fire Hawks, as the
            // enemiesList and alliesList on the faction screens show. They start on separate
            // teams, 2 and 3, with different colours.
            CampaignFleetData pirateGroup = new CampaignFleetData();
            pirateGroup.owner = "enemy1";
            pirateGroup.faction = "union";
            pirateGroup.team = 2;
            pirateGroup.color = Color.OrangeRed;
            pirateGroup.scoutsEnabled = false;
            pirateGroup.campaignRushOverride = true;
            pirateGroup.confrontationIncrease = 4;

            // The variable name fighters is reused for every makeup entry, including frigate and
            // cruiser groups. Each Add stores the object just created, so pointing the variable at
            // a new object afterwards leaves the earlier entries unchanged.
            CampaignFleetMakeup fighters = new CampaignFleetMakeup();
            fighters.type = "UFighterGroup";
            fighters.number = 3;
            pirateGroup.fleetMakeup.Add(fighters);

            fighters = new CampaignFleetMakeup();
            fighters.type = "frigate1GroupU";
            fighters.number = 3;
            pirateGroup.fleetMakeup.Add(fighters);

            fighters = new CampaignFleetMakeup();
            fighters.type = "uArtilleryCruiser";
            fighters.number = 2;
            pirateGroup.fleetMakeup.Add(fighters);

            // enemy1 ends up with 3 fighter groups, 3 frigate groups and 2 artillery cruisers,
            // which is 8 groups in all.
            enemyPlayers.Add(pirateGroup);

            // enemy2 is fighters only: 5 + 4 + 5 = 14 groups spread over three fighter types.
            pirateGroup = new CampaignFleetData();
            pirateGroup.owner = "enemy2";
            pirateGroup.faction = "union";
            pirateGroup.team = 3;
            pirateGroup.color = Color.Red;
            pirateGroup.scoutsEnabled = false;
            pirateGroup.campaignRushOverride = true;
            pirateGroup.confrontationIncrease = 4;

            fighters = new CampaignFleetMakeup();
            fighters.type = "UFighterGroup";
            fighters.number = 5;
            pirateGroup.fleetMakeup.Add(fighters);

            fighters = new CampaignFleetMakeup();
            fighters.type = "UHeavyFighterGroup";
            fighters.number = 4;
            pirateGroup.fleetMakeup.Add(fighters);

            fighters = new CampaignFleetMakeup();
            fighters.type = "UAdvancedFighterGroup1";
            fighters.number = 5;
            pirateGroup.fleetMakeup.Add(fighters);

            enemyPlayers.Add(pirateGroup);

            

            CampaignDialogueData dialogueData;

            // The intro screen offers no battle. Each of its two options only changes to one
            // faction's screen.
            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Two pirate factions, the Fire Hawks, and the Corsair's Bastion have arrived in a nearby sector and seem to be preparing for battle. A fleet portal in this sector will allow us to send a limited amount of units to join the battle. Both fleets are hailing us.";
            
            CampaignDialogueOption dialogueOption;
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Listen to the Fire Hawks first";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Listen to the Corsair's Bastion first";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(dialogueData);

            // This is the Fire Hawks screen. Joining them means fighting enemy1 with enemy2 as an
            // ally.
            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Here I was getting set to raid an imperial trade convoy, when this crazy pirate comes along and starts claiming every sector in the region. Personally, I don't care about this sector or mining space rocks, but on principle I've got to waste any fleet that crosses the Fire Hawks. You're welcome to join in, we'll send some ships your way if you lend a hand.";
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. We'll join your side (Battle)";
            dialogueOption.resultType = "battle";
            // Trigger set 2 marks the Fire Hawks branch. It must match the set on the team change
            // for enemy2, on pirateAlliesDefeated, and on the victoryPreConditions trigger that
            // checks enemy1.
            dialogueOption.triggerSet = 2;

            dialogueOption.enemiesList.Add("enemy1");
            dialogueOption.alliesList.Add("enemy2");
            dialogueOption.conditionsVictory = 0;

            // Salvage credits and ore are scaled by 0.5 in this branch, against 0.75 in the
            // Corsair's Bastion branch.
            dialogueOption.salvagesCreditsMultiplier = 0.5f;
            dialogueOption.salvagesOreMultiplier = 0.5f;
            // With changePortalPosition set, this option carries its own portal spot. It differs
            // from the node's starting portal only in z, which drops from 500000 to 0.
            dialogueOption.changePortalPosition = true;
            dialogueOption.portalPosition = new Vector3(500000, 0, 0);

            // enemyUnitsToAdd gets one more fleet entry: three frigate groups for owner enemy1,
            // the side the player fights in this branch.
            pirateGroup = new CampaignFleetData();
            pirateGroup.owner = "enemy1";
            pirateGroup.faction = "union";
            pirateGroup.team = 3;
            pirateGroup.color = Color.Red;
            pirateGroup.scoutsEnabled = false;
            pirateGroup.campaignRushOverride = true;
            pirateGroup.confrontationIncrease = 4;

            fighters = new CampaignFleetMakeup();
            fighters.type = "frigate1GroupU";
            fighters.number = 3;
            pirateGroup.fleetMakeup.Add(fighters);
            dialogueOption.enemyUnitsToAdd.Add(pirateGroup);

            // Siding with the Fire Hawks raises their standing by 5 and lowers the Corsair's
            // Bastion's by 5. The Corsair's Bastion option mirrors the signs.
            CampaignFactionAffect factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "fire hawks";
            factionAffect.relationshipChange = 5f;
            dialogueOption.factionAffects.Add(factionAffect);

            factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "corsair's bastion";
            factionAffect.relationshipChange = -5f;
            dialogueOption.factionAffects.Add(factionAffect);

            // Three outcomes are attached to this screen for set 2: victory with the ally wiped
            // out, plain victory, and a loss case with no condition triggers. The first outcome's
            // trigger list is the second's plus pirateAlliesDefeated, and it is added ahead of the
            // second.
            CampaignBattleOutcome battleOutcome = new CampaignBattleOutcome();
            // This copies the option's set, which was assigned as 2 above. The assignment must
            // come before this line, or the outcome would get the option's earlier value.
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            battleOutcome.outcomeConditionTriggers.Add("pirateAlliesDefeated");
            // Every outcome holds three result screens in the same order: the screen InitDialogue
            // builds from "battleResultsMessage1", the outcome's own message, and an "Empty
            // sector" screen with a single continue option.
            CampaignDialogueData battleDialogueData = new CampaignDialogueData();
            battleDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "You have destroyed the pirate faction but your allies were defeated in the process.";
            CampaignDialogueOption battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "Empty sector";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            dialogueData.battleOutcomes.Add(battleOutcome);

            // This is plain victory in set 2. Its continue option grants the escort quest promised
            // in the message below.
            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "Thanks for helping us out back there. As a way of showing our appreciation, we'll send along a fighter escort for the next 2 sectors.";
            battleDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            CampaignFleetUnit unit = new CampaignFleetUnit();
            unit.type = "frigate4GroupU";
            unit.currentHealth = inGame.LookupUnitTypeInfo(unit.type).maxHealth;
            unit.id = -1;
            // The quest title joins "quest3_" with this node's index. The objective stores that
            // same title as parentQuest, so both must come from one string, and nodes with
            // different index values give different titles.
            CampaignQuest campaignQuest = new CampaignQuest();
            campaignQuest.title = "quest3_" + index.ToString();
            campaignQuest.description = "Pirate escort fleet 2 turns";
            CampaignQuestObjective questObjective = new CampaignQuestObjective();
            questObjective.parentQuest = campaignQuest.title;
            // An underTurnCount objective with turnCount 2 matches the "2 sectors" and "2 turns"
            // in the texts. With failIfFleetDestroyed set, losing the escort ends the quest, which
            // the dialogueScreensLost text below reports.
            questObjective.type = "underTurnCount";
            questObjective.turnCount = 2;
            questObjective.failIfFleetDestroyed = true;
            campaignQuest.objectives.Add(questObjective);
            // The escort fleet is on team 1, the same team the team-change triggers below move the
            // allied pirate to. Normal behaviours and production are off, aggression and
            // confrontation have floors of 20, and it has its own fleet portal, though its six
            // groups (three fighter, three heavy fighter) have startInPortal set to false.
            CampaignFleetData staticData = new CampaignFleetData();
            // NodeWarringPirates4 searches quest escorts for this exact owner string to choose the
            // next node, so changing the spelling here changes which node follows.
            staticData.owner = "fire hawks";
            staticData.faction = "union";
            staticData.campaignRushOverride = true;
            staticData.color = Color.Yellow;
            staticData.team = 1;
            staticData.hasFleetPortal = true;
            staticData.useNormalBehaviors = false;
            staticData.productionEnabled = false;
            staticData.minimumAggression = 20;
            staticData.minimumConfrontation = 20;
            fighters = new CampaignFleetMakeup();
            fighters.type = "fighterGroup";
            fighters.number = 3;
            fighters.startInPortal = false;
            staticData.fleetMakeup.Add(fighters);
            fighters = new CampaignFleetMakeup();
            fighters.type = "heavyFighterGroup";
            fighters.number = 3;
            fighters.startInPortal = false;
            staticData.fleetMakeup.Add(fighters);
            // SetupEscortFleet takes the fleet built above and the current modified campaign turn.
            // Only the fleet it returns is stored in the quest.
            staticData = SetupEscortFleet(inGame, inGame.campaignData.modifiedCurrentTurn, staticData);
            campaignQuest.escortingPlayers.Add(staticData);
            CampaignDialogueData questDialogueWin = new CampaignDialogueData();
            questDialogueWin.eventDescription = "Escort Complete";
            questDialogueWin.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]";
            CampaignDialogueOption dialogueEnd = new CampaignDialogueOption();
            dialogueEnd.optionText = "1. Continue";
            dialogueEnd.resultType = "continue";
            questDialogueWin.dialogueOptions.Add(dialogueEnd);
            campaignQuest.dialogueScreensWon.Add(questDialogueWin);
            CampaignDialogueData questDialogueLose = new CampaignDialogueData();
            questDialogueLose.eventDescription = "Escort Fleet has been Destroyed";
            questDialogueLose.eventImageDescription = "[image][6.818][7.5][Pirate1][n][L][.025]";
            dialogueEnd = new CampaignDialogueOption();
            dialogueEnd.optionText = "1. Continue";
            dialogueEnd.resultType = "continue";
            questDialogueLose.dialogueOptions.Add(dialogueEnd);
            campaignQuest.dialogueScreensLost.Add(questDialogueLose);
            // The quest is attached to this result screen's continue option, not to the outcome
            // itself.
            battleResultsOption.questsToGive.Add(campaignQuest);
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "Empty sector";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            dialogueData.battleOutcomes.Add(battleOutcome);

            // This is the loss case. It lists no outcomeConditionTriggers, so it is the only one
            // of the three outcomes not gated on victoryConditions.
            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "You failed to destroy the pirate's fleet.";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "Empty sector";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            dialogueData.battleOutcomes.Add(battleOutcome);

            // The battle option is added to the screen only after its outcomes are built. The
            // outcomes live on dialogueData, not on the option.
            dialogueData.dialogueOptions.Add(dialogueOption);

            // Deferring passes 1 as the first CampaignPossibleNextScreen argument, the same value
            // the intro uses to reach the Fire Hawks screen.
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. We'll think about it";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(dialogueData);

            // This is the Corsair's Bastion screen. Its battle option mirrors the Fire Hawks one,
            // with enemy1 and enemy2 swapped and trigger set 3.
            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "I don't care what that other scumbag tells you, this territory belongs to the Corsair's Bastion. We're setting up mining operations in this sector, I don't care if we have to fight the empire, the corporations, or pirates. You might as well join the winning side, we'll cut you in for some of the riches. There's a significant amount of ore and credits waiting for you if you join us.";
            dialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. We'll join your side (Battle)";
            dialogueOption.resultType = "battle";
            dialogueOption.triggerSet = 3;

            dialogueOption.enemiesList.Add("enemy2");
            dialogueOption.alliesList.Add("enemy1");
            dialogueOption.conditionsVictory = 0;

            // Salvage is scaled by 0.75 here instead of 0.5, and the portal moves to (0, 0,
            // 500000), dropping x rather than z from the starting spot.
            dialogueOption.salvagesCreditsMultiplier = 0.75f;
            dialogueOption.salvagesOreMultiplier = 0.75f;
            dialogueOption.changePortalPosition = true;
            dialogueOption.portalPosition = new Vector3(0, 0, 500000);

            // The extra units go to owner enemy2, the opponent in this branch: three advanced
            // fighter groups and one heavy fighter group.
            pirateGroup = new CampaignFleetData();
            pirateGroup.owner = "enemy2";
            pirateGroup.faction = "union";
            pirateGroup.team = 3;
            pirateGroup.color = Color.Red;
            pirateGroup.scoutsEnabled = false;
            pirateGroup.campaignRushOverride = true;
            pirateGroup.confrontationIncrease = 4;

            fighters = new CampaignFleetMakeup();
            fighters.type = "UAdvancedFighterGroup1";
            fighters.number = 3;
            pirateGroup.fleetMakeup.Add(fighters);

            fighters = new CampaignFleetMakeup();
            fighters.type = "UHeavyFighterGroup";
            fighters.number = 1;
            pirateGroup.fleetMakeup.Add(fighters);
            dialogueOption.enemyUnitsToAdd.Add(pirateGroup);

            factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "fire hawks";
            factionAffect.relationshipChange = -5f;
            dialogueOption.factionAffects.Add(factionAffect);

            factionAffect = new CampaignFactionAffect();
            factionAffect.factionName = "corsair's bastion";
            factionAffect.relationshipChange = 5f;
            dialogueOption.factionAffects.Add(factionAffect);

            // The set 3 outcomes follow the same order as set 2. The ally-defeated case keys on
            // corporateAlliesDefeated, whose trigger below checks enemy1, the ally in this branch.
            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            battleOutcome.outcomeConditionTriggers.Add("corporateAlliesDefeated");
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "You have destroyed the enemy pirate faction but your ally was defeated in the process.";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "Empty sector";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            dialogueData.battleOutcomes.Add(battleOutcome);

            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "Thanks for joining our side. As a reward, please accept these resources.";
            battleDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            battleResultsOption = new CampaignDialogueOption();
            // The credits and ore in this text are written by hand, so they must be kept equal to
            // creditsToGive (500) and oreToGive (1000) below.
            battleResultsOption.optionText = "1. Accept Reward: 500 credits 1000 ore";
            battleResultsOption.resultType = "continue";
            battleResultsOption.creditsToGive = 500;
            battleResultsOption.oreToGive = 1000;
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "Empty sector";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            dialogueData.battleOutcomes.Add(battleOutcome);

            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = dialogueOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "You failed to destroy the pirate fleet.";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            battleDialogueData = new CampaignDialogueData();
            battleDialogueData.eventDescription = "Empty sector";
            battleResultsOption = new CampaignDialogueOption();
            battleResultsOption.optionText = "1. Continue";
            battleResultsOption.resultType = "continue";
            battleDialogueData.dialogueOptions.Add(battleResultsOption);
            battleOutcome.resultDialogueData.Add(battleDialogueData);
            dialogueData.battleOutcomes.Add(battleOutcome);

            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. We'll think about it";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(dialogueData);

            // The last screen is filled by InitDialogue from "battleResults1". Adding it last
            // keeps the faction screens at the positions the intro options point to.
            dialogueData = new CampaignDialogueData();
            dialogueData.InitDialogue(inGame, inSeed, "battleResults1", 0);

            dialogueScreens.Add(dialogueData);

            //Trigger modifications on team changes
            Trigger changeTeamTrigger = new Trigger();
            // Both team-change triggers share the id changeTeam and differ only by set. Set 2
            // moves enemy2 to team 1 and set 3 moves enemy1 to team 1, so the ally ends on the
            // escort fleet's team.
            changeTeamTrigger.idString = "changeTeam";
            changeTeamTrigger.triggerSets.Add(2);
            TriggerResultChangeTeam teamChange = new TriggerResultChangeTeam();
            teamChange.Init(inGame);
            teamChange.playerToChange = "enemy2";
            teamChange.teamToChangeTo = 1;
            changeTeamTrigger.results.Add(teamChange);
            triggers.Add(changeTeamTrigger);

            changeTeamTrigger = new Trigger();
            changeTeamTrigger.idString = "changeTeam";
            changeTeamTrigger.triggerSets.Add(3);
            teamChange = new TriggerResultChangeTeam();
            teamChange.Init(inGame);
            teamChange.playerToChange = "enemy1";
            teamChange.teamToChangeTo = 1;
            changeTeamTrigger.results.Add(teamChange);
            triggers.Add(changeTeamTrigger);

            //This trigger needs to come before victory condition triggers
            Trigger preVictoryTrigger = new Trigger();
            // In set 2, pirateAlliesDefeated checks that enemy2, the Fire Hawks ally, has no units
            // left. The first set 2 outcome lists this id.
            preVictoryTrigger.idString = "pirateAlliesDefeated";
            preVictoryTrigger.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits playerHasNoUnitsCondition = new TriggerConditionPlayerHasNoUnits();
            playerHasNoUnitsCondition.playerName = "enemy2";
            preVictoryTrigger.conditions.Add(playerHasNoUnitsCondition);
            triggers.Add(preVictoryTrigger);

            preVictoryTrigger = new Trigger();
            // In set 3, this trigger checks that enemy1, the Corsair's Bastion ally, has no units
            // left. Its id is the one the first set 3 outcome lists.
            preVictoryTrigger.idString = "corporateAlliesDefeated";
            preVictoryTrigger.triggerSets.Add(3);
            playerHasNoUnitsCondition = new TriggerConditionPlayerHasNoUnits();
            playerHasNoUnitsCondition.playerName = "enemy1";
            preVictoryTrigger.conditions.Add(playerHasNoUnitsCondition);
            triggers.Add(preVictoryTrigger);

            preVictoryTrigger = new Trigger();
            // Three triggers share the id victoryPreConditions, one per set, and each checks the
            // opponents of that set for no units. Set 3 checks enemy2, set 2 checks enemy1, and
            // set 1 checks both.
            preVictoryTrigger.idString = "victoryPreConditions";
            preVictoryTrigger.triggerSets.Add(3);
            playerHasNoUnitsCondition = new TriggerConditionPlayerHasNoUnits();
            playerHasNoUnitsCondition.playerName = "enemy2";
            preVictoryTrigger.conditions.Add(playerHasNoUnitsCondition);
            triggers.Add(preVictoryTrigger);

            preVictoryTrigger = new Trigger();
            preVictoryTrigger.idString = "victoryPreConditions";
            preVictoryTrigger.triggerSets.Add(2);
            playerHasNoUnitsCondition = new TriggerConditionPlayerHasNoUnits();
            playerHasNoUnitsCondition.playerName = "enemy1";
            preVictoryTrigger.conditions.Add(playerHasNoUnitsCondition);
            triggers.Add(preVictoryTrigger);

            preVictoryTrigger = new Trigger();
            preVictoryTrigger.idString = "victoryPreConditions";
            // Set 1 places both no-units conditions in one trigger rather than in two separate
            // ones.
            preVictoryTrigger.triggerSets.Add(1);
            playerHasNoUnitsCondition = new TriggerConditionPlayerHasNoUnits();
            playerHasNoUnitsCondition.playerName = "enemy1";
            preVictoryTrigger.conditions.Add(playerHasNoUnitsCondition);
            playerHasNoUnitsCondition = new TriggerConditionPlayerHasNoUnits();
            playerHasNoUnitsCondition.playerName = "enemy2";
            preVictoryTrigger.conditions.Add(playerHasNoUnitsCondition);
            triggers.Add(preVictoryTrigger);

            Trigger victoryTrigger = new Trigger();
            // victoryConditions is listed under sets 1, 2 and 3 and waits on the id
            // victoryPreConditions, which names all three precondition triggers above. It is also
            // the id both victory outcomes list.
            victoryTrigger.idString = "victoryConditions";
            victoryTrigger.triggerSets.Add(1);
            victoryTrigger.triggerSets.Add(2);
            victoryTrigger.triggerSets.Add(3);
            TriggerConditionTriggersCompleted victoryTriggerSet = new TriggerConditionTriggersCompleted();
            victoryTriggerSet.triggerStrings.Add("victoryPreConditions");
            victoryTrigger.conditions.Add(victoryTriggerSet);
            // The timer condition, with timeRemaining 1, not tied to the system, and flagged to
            // wait for other conditions, is added after the triggers-completed condition.
            TriggerConditionTimer timerCondition = new TriggerConditionTimer();
            timerCondition.timeRemaining = 1;
            timerCondition.tiedToSystem = false;
            timerCondition.waitForOtherConditions = true;
            victoryTrigger.conditions.Add(timerCondition);
            // The victory results are attached before the trigger goes into triggers, so they are
            // already part of it when it is stored.
            AddVictoryTriggerResults(inGame, victoryTrigger);
            triggers.Add(victoryTrigger);
        }

        /// <summary>
        /// Picks the next node from quest state. pirateEscortsLeft becomes 1 when any escorting
        /// player of any quest in campaignData.quests has owner "fire hawks", the escort handed out
        /// after the Fire Hawks victory in NodeWarringPirates3_1. If there is no such escort, or no
        /// quests at all, it stays 0 and NodeWarringPirates4_1 runs; otherwise NodeWarringFactions1
        /// runs.
        /// </summary>
        public void NodeWarringPirates4(Game1 inGame, int inSeed)
        {
            int pirateEscortsLeft = 0;
            // Both loops run to the end even after a match, because setting the flag again only
            // writes 1 again. For example, with quests [A with no escorts, B with one "fire hawks"
            // escort], the flag is set at B and the result is the same whatever comes after.
            for (int i = 0; i <inGame.campaignData.quests.Count; i ++)
            {
                for (int j = 0; j < inGame.campaignData.quests[i].escortingPlayers.Count; j ++)
                {
                    // The == comparison on strings is exact and case-sensitive, so it must match
                    // the owner string set on the escort fleet in NodeWarringPirates3_1 letter for
                    // letter.
                    if (inGame.campaignData.quests[i].escortingPlayers[j].owner == "fire hawks")
                    {
                        pirateEscortsLeft = 1;
                    }
                }
            }
            if (pirateEscortsLeft == 0)
            {
                NodeWarringPirates4_1(inGame, inSeed);
            }
            else
            {
                NodeWarringFactions1(inGame, inSeed);
            }
        }
    }
}
