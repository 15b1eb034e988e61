/*
 * Sets up a campaign skirmish node with two hostile fleets and a branching opening dialogue. The
 * player can attack both fleets, side with the pirates, side with the corporation, or leave. Each
 * battle choice carries a trigger-set number (1, 2 or 3), and the battle outcomes and triggers
 * built later carry the same numbers, which ties each branch to its own team changes and win
 * checks. Everything is appended to the node's shared enemyPlayers, dialogueScreens and triggers
 * lists. Screens are appended in this order: start, pirate, corporation, then a standalone
 * battle-results screen.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using Steamworks;

namespace EmpyreanFrontier
{
    //
    // Campaign Level Data Structures
    //
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node in place rather than returning anything. inGame is used for the store
        /// setup, unit-type lookups, new unit IDs, InitDialogue and the victory results, and inSeed
        /// is passed only to InitDialogue. Every list is filled with Add, so calling this twice on
        /// one node would duplicate each fleet, screen and trigger.
        /// </summary>
        public void NodeWarringFactions2(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "warringFactions2";
            // Width and length are both 1,600,000, so the system area is square.
            levelSystemWidth = 1600000;
            levelSystemLength = 1600000;
            levelType = 1;
            SetupStore(inGame);

            CampaignFleetData tempPlayer;
            CampaignFleetMakeup tempUnitMakeup;

            // First base fleet. Its owner string "enemy1" is the key that enemiesList, alliesList,
            // TriggerResultChangeTeam.playerToChange and
            // TriggerConditionPlayerHasNoUnits.playerName use below to refer to it. It starts on
            // team 2.
            tempPlayer = new CampaignFleetData();
            tempPlayer.owner = "enemy1";//player name
            tempPlayer.faction = "empire";
            tempPlayer.team = 2;
            tempPlayer.color = Color.OrangeRed;
            tempPlayer.scoutsEnabled = false;
            tempPlayer.campaignRushOverride = true;

            // The first makeup entry fixes one fighterGroup by count. The next five give shares by
            // percent: .1 + .1 + .3 + .2 + .2 = .9. So fighterGroup appears both as a fixed unit
            // and as a percentage.
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "fighterGroup";
            tempUnitMakeup.number = 1;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "fighterGroup";
            tempUnitMakeup.percent = .1f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "heavyFighterGroup";
            tempUnitMakeup.percent = .1f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "advancedFighterGroup1";
            tempUnitMakeup.percent = .3f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "frigate1Group";
            tempUnitMakeup.percent = .2f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);

            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "frigate3Group";
            tempUnitMakeup.percent = .2f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);

            // The base fleets go into enemyPlayers in order, enemy1 first and enemy2 second.
            enemyPlayers.Add(tempPlayer);

            // Second base fleet has the same shape as the first but uses union unit types. Its
            // owner is "enemy2" and it starts on team 3, so the two enemies begin on different
            // teams from each other.
            tempPlayer = new CampaignFleetData();
            tempPlayer.owner = "enemy2";//player name
            tempPlayer.faction = "union";
            tempPlayer.team = 3;
            tempPlayer.color = Color.Red;
            tempPlayer.scoutsEnabled = false;
            tempPlayer.campaignRushOverride = true;

            // Same pattern as enemy1: one UFighterGroup by count, then percent entries again
            // adding up to .9.
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "UFighterGroup";
            tempUnitMakeup.number = 1;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "UFighterGroup";
            tempUnitMakeup.percent = .1f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "UHeavyFighterGroup";
            tempUnitMakeup.percent = .1f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "UAdvancedFighterGroup1";
            tempUnitMakeup.percent = .3f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);
            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "frigate4GroupU";
            tempUnitMakeup.percent = .2f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);

            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "frigate3GroupU";
            tempUnitMakeup.percent = .2f;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);

            enemyPlayers.Add(tempPlayer);

            // Opening screen with four options, in this order: two changeScreen options, one
            // battle and one continue. Its battleOutcomes list receives three outcomes for the
            // attack-both option and one for the leave option.
            CampaignDialogueData dialogueStart = new CampaignDialogueData();
            dialogueStart.eventDescription = "A pirate fleet and a rogue corporate fleet have arrived in this sector. Upon arriving in the sector, you recieve hails from both fleets.";

            // changeScreen options name their destination with CampaignPossibleNextScreen. Option
            // 1 passes 1 and option 2 passes 2 as the first argument, which matches the places the
            // pirate and corporation screens take after the start screen in the append order.
            CampaignDialogueOption tempDO1 = new CampaignDialogueOption();
            tempDO1.optionText = "1. Listen to the pirate fleet first";
            tempDO1.resultType = "changeScreen";
            tempDO1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            dialogueStart.dialogueOptions.Add(tempDO1);

            tempDO1 = new CampaignDialogueOption();
            tempDO1.optionText = "2. Listen to the corporate fleet first";
            tempDO1.resultType = "changeScreen";
            tempDO1.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            dialogueStart.dialogueOptions.Add(tempDO1);

            // Attacking both uses trigger set 1 and lists both owner keys as enemies with no
            // allies. Salvage credits and ore are both multiplied by .5, compared with .75 on the
            // corporation branch and .5 on the pirate branch.
            tempDO1 = new CampaignDialogueOption();
            tempDO1.optionText = "3. Attack both fleets";
            tempDO1.resultType = "battle";
            tempDO1.triggerSet = 1;
            tempDO1.enemiesList.Add("enemy1");
            tempDO1.enemiesList.Add("enemy2");
            tempDO1.conditionsVictory = 0;
            tempDO1.salvagesCreditsMultiplier = .5f;
            tempDO1.salvagesOreMultiplier = .5f;

            // Outcome that requires the victoryConditions trigger. The outcome copies the option's
            // triggerSet (1) so the two stay in step if the set number changes.
            CampaignBattleOutcome tempBO1 = new CampaignBattleOutcome();
            tempBO1.triggerSet = tempDO1.triggerSet;
            tempBO1.reconDescription = "Empty sector";
            tempBO1.outcomeConditionTriggers.Add("victoryConditions");

            // Each outcome's resultDialogueData starts with a screen generated by InitDialogue,
            // followed by a hand-built Empty sector screen with a single Continue option.
            CampaignDialogueData dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.InitDialogue(inGame, inSeed, "battleResults1"/*inDialogueType*/, 0/*inMessageText*/);
            tempBO1.resultDialogueData.Add(dialogueBattleResults);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "Empty sector";

            CampaignDialogueOption tempDR1 = new CampaignDialogueOption();
            tempDR1.optionText = "1. Continue";
            tempDR1.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR1);

            tempBO1.resultDialogueData.Add(dialogueBattleResults);

            dialogueStart.battleOutcomes.Add(tempBO1);

            // Second outcome for set 1 lists no condition triggers but has the same two result
            // screens as the victory outcome.
            tempBO1 = new CampaignBattleOutcome();
            tempBO1.triggerSet = tempDO1.triggerSet;
            tempBO1.reconDescription = "Empty sector";

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.InitDialogue(inGame, inSeed, "battleResults1"/*inDialogueType*/, 0/*inMessageText*/);
            tempBO1.resultDialogueData.Add(dialogueBattleResults);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "Empty sector";

            tempDR1 = new CampaignDialogueOption();
            tempDR1.optionText = "1. Continue";
            tempDR1.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR1);

            tempBO1.resultDialogueData.Add(dialogueBattleResults);

            dialogueStart.battleOutcomes.Add(tempBO1);

            // The battle option is added only after its outcomes. It still sits third in
            // dialogueOptions, because the two changeScreen options were added before it.
            dialogueStart.dialogueOptions.Add(tempDO1);

            // The leave option gets no triggerSet of its own. The outcome below copies whatever
            // value the option type holds by default, not one of the numbers 1–3 used by the
            // battle options.
            tempDO1 = new CampaignDialogueOption();
            tempDO1.optionText = "4. Ignore them and move on to the next sector";
            tempDO1.resultType = "continue";

            // Outcome for the leave option, with a single Empty sector screen and no generated
            // result screen in front of it.
            tempBO1 = new CampaignBattleOutcome();
            tempBO1.triggerSet = tempDO1.triggerSet;
            tempBO1.reconDescription = "Empty sector";

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "Empty sector";

            tempDR1 = new CampaignDialogueOption();
            tempDR1.optionText = "1. Continue";
            tempDR1.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR1);

            tempBO1.resultDialogueData.Add(dialogueBattleResults);

            dialogueStart.battleOutcomes.Add(tempBO1);

            // The leave option is fourth and last. dialogueStart is then the first screen this
            // method appends to dialogueScreens.
            dialogueStart.dialogueOptions.Add(tempDO1);

            dialogueScreens.Add(dialogueStart);

            // Pirate screen. The image description string is stored as given and is not parsed
            // here.
            CampaignDialogueData dialoguePirate = new CampaignDialogueData();
            dialoguePirate.eventDescription = "These corporations are always trying to take over our territory. Shouldn't decent folk like you and me be free to do what we want out here on the frontier?\n\nHelp us out, and we'll give you some ships once we're done here. As an enemy of the Empire, you should be on our side, right?";
            dialoguePirate.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";

            // Siding with the pirates uses trigger set 2. It fights "enemy1", lists "enemy2" as an
            // ally, and halves salvage credits and ore.
            CampaignDialogueOption tempDOP1 = new CampaignDialogueOption();
            tempDOP1.optionText = "1. We'll join your side (Battle)";
            tempDOP1.resultType = "battle";
            tempDOP1.triggerSet = 2;
            tempDOP1.enemiesList.Add("enemy1");
            tempDOP1.alliesList.Add("enemy2");
            tempDOP1.conditionsVictory = 0;
            tempDOP1.salvagesCreditsMultiplier = .5f;
            tempDOP1.salvagesOreMultiplier = .5f;

            // Extra fleet attached to this option through enemyUnitsToAdd. It uses the same owner
            // key "enemy1" as the fleet being fought, with union faction, team 3 and
            // confrontationIncrease 4. It has fixed counts only: one frigate1GroupU and two
            // advancedFighterGroup1.
            tempPlayer = new CampaignFleetData();
            tempPlayer.owner = "enemy1";//player name
            tempPlayer.faction = "union";
            tempPlayer.team = 3;
            tempPlayer.color = Color.Red;
            tempPlayer.scoutsEnabled = false;
            tempPlayer.campaignRushOverride = true;
            tempPlayer.confrontationIncrease = 4;

            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "frigate1GroupU";
            tempUnitMakeup.number = 1;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);

            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "advancedFighterGroup1";
            tempUnitMakeup.number = 2;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);

            tempDOP1.enemyUnitsToAdd.Add(tempPlayer);

            // This choice raises the fire hawks relationship by 2 and lowers robotic mining corp
            // by 3. The corporation option further down applies the mirror image: +2 corp, -3 fire
            // hawks.
            CampaignFactionAffect tempFactionAffect = new CampaignFactionAffect();
            tempFactionAffect.factionName = "fire hawks";
            tempFactionAffect.relationshipChange = 2;
            tempDOP1.factionAffects.Add(tempFactionAffect);

            tempFactionAffect = new CampaignFactionAffect();
            tempFactionAffect.factionName = "robotic mining corp";
            tempFactionAffect.relationshipChange = -3;
            tempDOP1.factionAffects.Add(tempFactionAffect);

            // Three outcomes for set 2, ordered from most to fewest required triggers. First comes
            // victory together with pirateAlliesDefeated, then victory alone, then no condition at
            // all. The result text of each matches its case: allies lost, reward, failure.
            CampaignBattleOutcome tempBOP1 = new CampaignBattleOutcome();
            tempBOP1.triggerSet = tempDOP1.triggerSet;
            tempBOP1.reconDescription = "Empty sector";
            tempBOP1.outcomeConditionTriggers.Add("victoryConditions");
            tempBOP1.outcomeConditionTriggers.Add("pirateAlliesDefeated");


            // All three pirate-branch outcomes open with the same InitDialogue call, using type
            // "battleResultsMessage1" and message argument 5. The battle-both outcomes use
            // "battleResults1" with 0 instead.
            CampaignDialogueData dialogueBattleResultsPirate = new CampaignDialogueData();
            dialogueBattleResultsPirate.InitDialogue(inGame, inSeed, "battleResultsMessage1"/*inDialogueType*/, 5/*inMessageText*/);
            tempBOP1.resultDialogueData.Add(dialogueBattleResultsPirate);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "You have destroyed the corporate faction but the pirates were defeated in the process.";

            CampaignDialogueOption tempDR = new CampaignDialogueOption();
            tempDR.optionText = "1. Continue";
            tempDR.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR);

            tempBOP1.resultDialogueData.Add(dialogueBattleResults);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "Empty sector";

            tempDR = new CampaignDialogueOption();
            tempDR.optionText = "1. Continue";
            tempDR.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR);

            tempBOP1.resultDialogueData.Add(dialogueBattleResults);

            dialoguePirate.battleOutcomes.Add(tempBOP1);

            // Victory without the allies-defeated trigger. This is the only set-2 outcome that
            // offers a unit reward.
            tempBOP1 = new CampaignBattleOutcome();
            tempBOP1.triggerSet = tempDOP1.triggerSet;
            tempBOP1.reconDescription = "Empty sector";
            tempBOP1.outcomeConditionTriggers.Add("victoryConditions");

            dialogueBattleResultsPirate = new CampaignDialogueData();
            dialogueBattleResultsPirate.InitDialogue(inGame, inSeed, "battleResultsMessage1"/*inDialogueType*/, 5/*inMessageText*/);
            tempBOP1.resultDialogueData.Add(dialogueBattleResultsPirate);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "You have destroyed the corporate fleet, the pirates give you some ships as a reward.";

            CampaignDialogueOption tempDRP = new CampaignDialogueOption();
            tempDRP.optionText = "1. Accept Reward: Hammerhead Frigate Group";
            tempDRP.resultType = "continue";

            // The reward unit is created while the node is being built, not when the option is
            // picked. Each run of this method therefore takes one new campaign unit ID from
            // inGame, even if the player never earns the reward.
            CampaignFleetUnit unitToAdd = new CampaignFleetUnit();
            unitToAdd.type = "frigate4GroupU";
            // Health starts at the maximum looked up for the unit type. The type string must be
            // known to LookupUnitTypeInfo, otherwise there is no maxHealth to read here.
            unitToAdd.currentHealth = inGame.LookupUnitTypeInfo(unitToAdd.type).maxHealth;
            unitToAdd.id = inGame.NextNewCampaignUnitID();
            tempDRP.unitsToGive.Add(unitToAdd);
            dialogueBattleResults.dialogueOptions.Add(tempDRP);

            tempBOP1.resultDialogueData.Add(dialogueBattleResults);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "Empty sector";

            tempDR = new CampaignDialogueOption();
            tempDR.optionText = "1. Continue";
            tempDR.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR);

            tempBOP1.resultDialogueData.Add(dialogueBattleResults);

            dialoguePirate.battleOutcomes.Add(tempBOP1);

            // Set-2 outcome with no condition triggers. Its result text reports failing to destroy
            // the corporate fleet.
            tempBOP1 = new CampaignBattleOutcome();
            tempBOP1.triggerSet = tempDOP1.triggerSet;
            tempBOP1.reconDescription = "Empty sector";

            dialogueBattleResultsPirate = new CampaignDialogueData();
            dialogueBattleResultsPirate.InitDialogue(inGame, inSeed, "battleResultsMessage1"/*inDialogueType*/, 5/*inMessageText*/);
            tempBOP1.resultDialogueData.Add(dialogueBattleResultsPirate);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "You failed to destroy the corporate fleet.";

            CampaignDialogueOption tempDRP2 = new CampaignDialogueOption();
            tempDRP2.optionText = "1. Continue";
            tempDRP2.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDRP2);

            tempBOP1.resultDialogueData.Add(dialogueBattleResults);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "Empty sector";

            tempDR = new CampaignDialogueOption();
            tempDR.optionText = "1. Continue";
            tempDR.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR);

            tempBOP1.resultDialogueData.Add(dialogueBattleResults);

            dialoguePirate.battleOutcomes.Add(tempBOP1);

            dialoguePirate.dialogueOptions.Add(tempDOP1);

            // Declining passes 1 as the first CampaignPossibleNextScreen argument and 0 as the
            // second. The corporation screen's decline uses the same pair, while the start
            // screen's options pass 1 as the second argument.
            tempDOP1 = new CampaignDialogueOption();
            tempDOP1.optionText = "2. We'll think about it";
            tempDOP1.resultType = "changeScreen";
            tempDOP1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0 ));
            dialoguePirate.dialogueOptions.Add(tempDOP1);

            dialogueScreens.Add(dialoguePirate);

            // Corporation screen. It mirrors the pirate screen step by step, with the roles of
            // enemy1 and enemy2 swapped.
            CampaignDialogueData dialogueCorporation = new CampaignDialogueData();
            dialogueCorporation.eventDescription = "The Robotic Mining Corporation's objective is to survey in this sector for mining, we have no immediate quarrel with the Interstellar Union.\n\nThese lawless pirates are our mutual enemies, if you assist us in driving them off, we can both profit. Your cooperation will be rewarded with ore and credits. Do you accept?";
            dialogueCorporation.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";

            // Siding with the corporation uses trigger set 3. It fights "enemy2", lists "enemy1"
            // as an ally, and uses a .75 salvage multiplier instead of .5.
            CampaignDialogueOption tempDOC1 = new CampaignDialogueOption();
            tempDOC1.optionText = "1. We'll join your side (Battle)";
            tempDOC1.resultType = "battle";
            tempDOC1.triggerSet = 3;
            tempDOC1.enemiesList.Add("enemy2");
            tempDOC1.alliesList.Add("enemy1");
            tempDOC1.conditionsVictory = 0;
            tempDOC1.salvagesCreditsMultiplier = .75f;
            tempDOC1.salvagesOreMultiplier = .75f;

            // Same relationship sizes as the pirate branch, with signs swapped: robotic mining
            // corp +2, fire hawks -3.
            tempFactionAffect = new CampaignFactionAffect();
            tempFactionAffect.factionName = "robotic mining corp";
            tempFactionAffect.relationshipChange = 2;
            tempDOC1.factionAffects.Add(tempFactionAffect);

            tempFactionAffect = new CampaignFactionAffect();
            tempFactionAffect.factionName = "fire hawks";
            tempFactionAffect.relationshipChange = -3;
            tempDOC1.factionAffects.Add(tempFactionAffect);

            // Extra fleet for this branch, using owner key "enemy2" like the fleet being fought.
            // It holds three UAdvancedFighterGroup1 and one UHeavyFighterGroup, all by fixed
            // count.
            tempPlayer = new CampaignFleetData();
            tempPlayer.owner = "enemy2";//player name
            tempPlayer.faction = "union";
            tempPlayer.team = 3;
            tempPlayer.color = Color.Red;
            tempPlayer.scoutsEnabled = false;
            tempPlayer.campaignRushOverride = true;
            tempPlayer.confrontationIncrease = 4;

            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "UAdvancedFighterGroup1";
            tempUnitMakeup.number = 3;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);

            tempUnitMakeup = new CampaignFleetMakeup();
            tempUnitMakeup.type = "UHeavyFighterGroup";
            tempUnitMakeup.number = 1;
            tempPlayer.fleetMakeup.Add(tempUnitMakeup);

            tempDOC1.enemyUnitsToAdd.Add(tempPlayer);

            // Set-3 outcomes follow the pirate branch's order. The allies-defeated check here is
            // corporateAlliesDefeated, which is defined further down for set 3.
            CampaignBattleOutcome tempBOC1 = new CampaignBattleOutcome();
            tempBOC1.triggerSet = tempDOC1.triggerSet;
            tempBOC1.reconDescription = "Empty sector";
            tempBOC1.outcomeConditionTriggers.Add("victoryConditions");
            tempBOC1.outcomeConditionTriggers.Add("corporateAlliesDefeated");


            CampaignDialogueData dialogueBattleResultsCorporation = new CampaignDialogueData();
            dialogueBattleResultsCorporation.InitDialogue(inGame, inSeed, "battleResultsMessage1"/*inDialogueType*/, 5/*inMessageText*/);
            tempBOC1.resultDialogueData.Add(dialogueBattleResultsCorporation);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "You have destroyed the pirate faction but the mining corporation was defeated in the process.";

            CampaignDialogueOption tempDR2 = new CampaignDialogueOption();
            tempDR2.optionText = "1. Continue";
            tempDR2.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR2);

            tempBOC1.resultDialogueData.Add(dialogueBattleResults);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "Empty sector";

            tempDR = new CampaignDialogueOption();
            tempDR.optionText = "1. Continue";
            tempDR.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR);

            tempBOC1.resultDialogueData.Add(dialogueBattleResults);

            dialogueCorporation.battleOutcomes.Add(tempBOC1);

            // Set-3 victory without the allies-defeated trigger leads to the resource reward
            // screen.
            tempBOC1 = new CampaignBattleOutcome();
            tempBOC1.triggerSet = tempDOC1.triggerSet;
            tempBOC1.reconDescription = "Empty sector";
            tempBOC1.outcomeConditionTriggers.Add("victoryConditions");

            dialogueBattleResultsCorporation = new CampaignDialogueData();
            dialogueBattleResultsCorporation.InitDialogue(inGame, inSeed, "battleResultsMessage1"/*inDialogueType*/, 5/*inMessageText*/);
            tempBOC1.resultDialogueData.Add(dialogueBattleResultsCorporation);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "You have destroyed the pirate fleet, you get some resources as a reward.";

            // The option text and the credit and ore amounts are set separately. The "200 credits
            // 200 ore" label has to be edited by hand whenever creditsToGive or oreToGive change.
            CampaignDialogueOption tempDRC = new CampaignDialogueOption();
            tempDRC.optionText = "1. Accept Reward: 200 credits 200 ore";
            tempDRC.resultType = "continue";
            tempDRC.creditsToGive = 200;
            tempDRC.oreToGive = 200;
            dialogueBattleResults.dialogueOptions.Add(tempDRC);

            tempBOC1.resultDialogueData.Add(dialogueBattleResults);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "Empty sector";

            tempDR = new CampaignDialogueOption();
            tempDR.optionText = "1. Continue";
            tempDR.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR);

            tempBOC1.resultDialogueData.Add(dialogueBattleResults);

            dialogueCorporation.battleOutcomes.Add(tempBOC1);

            // Set-3 outcome with no condition triggers. Its result text reports failing to destroy
            // the pirate fleet.
            tempBOC1 = new CampaignBattleOutcome();
            tempBOC1.triggerSet = tempDOC1.triggerSet;
            tempBOC1.reconDescription = "Empty sector";

            dialogueBattleResultsCorporation = new CampaignDialogueData();
            dialogueBattleResultsCorporation.InitDialogue(inGame, inSeed, "battleResultsMessage1"/*inDialogueType*/, 5/*inMessageText*/);
            tempBOC1.resultDialogueData.Add(dialogueBattleResultsCorporation);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "You failed to destroy the pirate fleet.";

            CampaignDialogueOption tempDRC2 = new CampaignDialogueOption();
            tempDRC2.optionText = "1. Continue";
            tempDRC2.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDRC2);

            tempBOC1.resultDialogueData.Add(dialogueBattleResults);

            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.eventDescription = "Empty sector";

            tempDR = new CampaignDialogueOption();
            tempDR.optionText = "1. Continue";
            tempDR.resultType = "continue";
            dialogueBattleResults.dialogueOptions.Add(tempDR);

            tempBOC1.resultDialogueData.Add(dialogueBattleResults);

            dialogueCorporation.battleOutcomes.Add(tempBOC1);

            dialogueCorporation.dialogueOptions.Add(tempDOC1);

            // Decline option for the corporation screen, built the same way as the pirate screen's
            // decline option.
            tempDOC1 = new CampaignDialogueOption();
            tempDOC1.optionText = "2. We'll think about it";
            tempDOC1.resultType = "changeScreen";
            tempDOC1.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            dialogueCorporation.dialogueOptions.Add(tempDOC1);

            dialogueScreens.Add(dialogueCorporation);

            // Fourth screen appended to dialogueScreens: a standalone screen generated by
            // InitDialogue with "battleResults1" and 0. No option in this method points at it by
            // number.
            dialogueBattleResults = new CampaignDialogueData();
            dialogueBattleResults.InitDialogue(inGame, inSeed, "battleResults1"/*inDialogueType*/, 0/*inMessageText*/);
            dialogueScreens.Add(dialogueBattleResults);


            Trigger tempTrigger1;

            // Trigger for set 2 (pirate side) that moves "enemy2" to team 1, a value neither base
            // fleet starts on. Init(inGame) runs before playerToChange and teamToChangeTo are
            // assigned.
            tempTrigger1 = new Trigger();
            tempTrigger1.idString = "changeTeam";
            tempTrigger1.triggerSets.Add(2);
            TriggerResultChangeTeam tempResult1 = new TriggerResultChangeTeam();//make sure to initialize when put into list in trigger
            tempResult1.Init(inGame);

            tempResult1.playerToChange = "enemy2";
            tempResult1.teamToChangeTo = 1;
            tempTrigger1.results.Add(tempResult1);

            triggers.Add(tempTrigger1);

            // Trigger for set 3 (corporation side) that moves "enemy1" to team 1. Both team-change
            // triggers share the id "changeTeam" and differ only in their set and target.
            tempTrigger1 = new Trigger();
            tempTrigger1.idString = "changeTeam";
            tempTrigger1.triggerSets.Add(3);
            TriggerResultChangeTeam tempResult2 = new TriggerResultChangeTeam();//make sure to initialize when put into list in trigger
            tempResult2.Init(inGame);

            tempResult2.playerToChange = "enemy1";
            tempResult2.teamToChangeTo = 1;
            tempTrigger1.results.Add(tempResult2);

            triggers.Add(tempTrigger1);

            // Active in set 2, this trigger's condition holds once "enemy2" has no units. The id
            // "pirateAlliesDefeated" is the string that the first set-2 outcome lists in
            // outcomeConditionTriggers.
            tempTrigger1 = new Trigger();
            tempTrigger1.idString = "pirateAlliesDefeated";
            tempTrigger1.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits tempCond1 = new TriggerConditionPlayerHasNoUnits();
            tempCond1.playerName = "enemy2";
            tempTrigger1.conditions.Add(tempCond1);

            triggers.Add(tempTrigger1);

            // The set-3 counterpart: corporateAlliesDefeated checks that "enemy1" has no units,
            // and its name matches the first set-3 outcome's condition trigger.
            tempTrigger1 = new Trigger();
            tempTrigger1.idString = "corporateAlliesDefeated";
            tempTrigger1.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits tempCond2 = new TriggerConditionPlayerHasNoUnits();
            tempCond2.playerName = "enemy1";
            tempTrigger1.conditions.Add(tempCond2);

            triggers.Add(tempTrigger1);

            // Three triggers share the id "victoryPreConditions", one per set. Each requires the
            // fleet fought in that set to have no units: enemy2 for set 3, enemy1 for set 2, and
            // both for set 1.
            tempTrigger1 = new Trigger();
            tempTrigger1.idString = "victoryPreConditions";
            tempTrigger1.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits tempCondp1 = new TriggerConditionPlayerHasNoUnits();
            tempCondp1.playerName = "enemy2";
            tempTrigger1.conditions.Add(tempCondp1);

            triggers.Add(tempTrigger1);

            tempTrigger1 = new Trigger();
            tempTrigger1.idString = "victoryPreConditions";
            tempTrigger1.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits tempCondp2 = new TriggerConditionPlayerHasNoUnits();
            tempCondp2.playerName = "enemy1";
            tempTrigger1.conditions.Add(tempCondp2);

            triggers.Add(tempTrigger1);

            // For set 1 both fleets are enemies, so this single trigger carries two conditions,
            // one for enemy1 and one for enemy2.
            tempTrigger1 = new Trigger();
            tempTrigger1.idString = "victoryPreConditions";
            tempTrigger1.triggerSets.Add(1);
            TriggerConditionPlayerHasNoUnits tempCondp3 = new TriggerConditionPlayerHasNoUnits();
            tempCondp3.playerName = "enemy1";
            tempTrigger1.conditions.Add(tempCondp3);
            TriggerConditionPlayerHasNoUnits tempCondp4 = new TriggerConditionPlayerHasNoUnits();
            tempCondp4.playerName = "enemy2";
            tempTrigger1.conditions.Add(tempCondp4);

            triggers.Add(tempTrigger1);

            // victoryConditions is active in sets 1, 2 and 3. Every battle outcome that needs a
            // win names this trigger, so it has to stay in all three sets.
            tempTrigger1 = new Trigger();
            tempTrigger1.idString = "victoryConditions";
            tempTrigger1.triggerSets.Add(1);
            tempTrigger1.triggerSets.Add(2);
            tempTrigger1.triggerSets.Add(3);

            // Checks completion by the id string "victoryPreConditions", which the three per-set
            // triggers above all share, rather than pointing at one trigger object.
            TriggerConditionTriggersCompleted tempCond3 = new TriggerConditionTriggersCompleted();
            tempCond3.triggerStrings.Add("victoryPreConditions");
            tempTrigger1.conditions.Add(tempCond3);

            // Timer condition with timeRemaining 1, not tied to the system. waitForOtherConditions
            // is true, so the timer is set up to wait on the triggers-completed check above.
            TriggerConditionTimer tempCond4 = new TriggerConditionTimer();
            tempCond4.timeRemaining = 1;
            tempCond4.tiedToSystem = false;
            tempCond4.waitForOtherConditions = true;
            tempTrigger1.conditions.Add(tempCond4);

            // The victory trigger's results are filled in by AddVictoryTriggerResults from inGame
            // before the trigger is appended, which makes victoryConditions the last entry added
            // to triggers.
            AddVictoryTriggerResults(inGame, tempTrigger1);

            triggers.Add(tempTrigger1);
        }
    }
}
