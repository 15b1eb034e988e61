/*
 * Builds one campaign node: two hostile fleets share a sector, and the player can fight both, side
 * with one against the other, or leave. The method fills the instance's lists in a fixed order.
 * enemyPlayers gets the two fleet setups; dialogueScreens gets the intro, the two faction offers
 * and a results screen; triggers gets the team changes and the win checks. Each battle option
 * carries a trigger-set number that its battle outcomes copy and that triggers list in
 * triggerSets, and this is how one choice picks its allies, its victory test and its rewards.
 * String ids tie the pieces together: the owners enemy1 and enemy2 reappear in enemy lists, ally
 * lists and trigger conditions, and trigger ids reappear in outcomeConditionTriggers.
 */
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        ///<summary>
        ///Pirates vs Mining corp
        ///</summary>
        public void NodeWarringFactionsBases1(Game1 inGame, int inSeed)
        {
            // Both type strings are assigned before SetupStore(inGame) is called, so any use that
            // call makes of these fields sees this node's values.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "warringFactionsBases1";

            // The system is square, 2,400,000 on each side; width and length are separate fields,
            // so both must change together to keep it square.
            levelSystemWidth = 2400000;
            levelSystemLength = 2400000;
            levelType = 1;

            SetupStore(inGame);


            //fleets
            CampaignFleetData tempCFD = new CampaignFleetData();
            // Owner id enemy1 is the key that the options' enemy and ally lists and the trigger
            // conditions use to find this fleet, so it must match those strings exactly. It starts
            // on team 2, apart from enemy2 on team 3, until a changeTeam trigger moves one of
            // them.
            tempCFD.owner = "enemy1";
            tempCFD.faction = "empire";
            tempCFD.team = 2;
            tempCFD.color = Color.OrangeRed;
            tempCFD.scoutsEnabled = true;
            tempCFD.campaignRushOverride = true;
            // enemy2 below repeats these two confrontation values exactly.
            tempCFD.confrontationIncrease = -4;
            tempCFD.minimumConfrontation = 20;

            // Makeup entries here come in two kinds, fixed counts set through number and shares
            // set through percent; this fleet's shares add up to 0.3 + 0.2 + 0.1 = 0.6.
            CampaignFleetMakeup tempCFM;
            tempCFM = new CampaignFleetMakeup();
            // This first fighterGroup entry sets only number and leaves percent at its initial
            // value, unlike the later fighterGroup entry that sets percent to 0.3.
            tempCFM.type = "fighterGroup";
            tempCFM.number = 1;
            tempCFD.fleetMakeup.Add(tempCFM);

            tempCFM = new CampaignFleetMakeup();
            // Percent is explicitly 0 with number 1, so this entry is defined by its count alone.
            tempCFM.type = "CommandCenter";
            tempCFM.percent = 0;
            tempCFM.number = 1;
            tempCFD.fleetMakeup.Add(tempCFM);

            tempCFM = new CampaignFleetMakeup();
            tempCFM.type = "fighterGroup";
            tempCFM.percent = 0.3f;
            tempCFD.fleetMakeup.Add(tempCFM);

            tempCFM = new CampaignFleetMakeup();
            tempCFM.type = "heavyFighterGroup";
            tempCFM.percent = 0.2f;
            tempCFD.fleetMakeup.Add(tempCFM);

            tempCFM = new CampaignFleetMakeup();
            tempCFM.type = "frigate4Group";
            tempCFM.percent = 0.1f;
            tempCFD.fleetMakeup.Add(tempCFM);

            enemyPlayers.Add(tempCFD);
            //enemy2
            tempCFD = new CampaignFleetData();
            // tempCDD-style reuse: tempCFD is reassigned to a new object, so the enemy1 setup
            // already stored in enemyPlayers is not affected by the lines that follow.
            tempCFD.owner = "enemy2";
            tempCFD.faction = "union";
            tempCFD.team = 3;
            tempCFD.color = Color.Red;
            tempCFD.scoutsEnabled = true;
            tempCFD.campaignRushOverride = true;
            tempCFD.confrontationIncrease = -4;
            tempCFD.minimumConfrontation = 20;

            tempCFM = new CampaignFleetMakeup();
            tempCFM.type = "UFighterGroup";
            tempCFM.number = 1;
            tempCFD.fleetMakeup.Add(tempCFM);

            tempCFM = new CampaignFleetMakeup();
            tempCFM.type = "CommandShip";
            tempCFM.percent = 0;
            tempCFM.number = 1;
            // The command ship is the only makeup entry with a subsystem building; the shipyard is
            // attached before the entry itself is added to the fleet.
            SubSystemBuilding ssb = new SubSystemBuilding();
            ssb.type = "SCruiserShipyard";
            tempCFM.subSystemBuildings.Add(ssb);
            tempCFD.fleetMakeup.Add(tempCFM);

            tempCFM = new CampaignFleetMakeup();
            tempCFM.type = "UFighterGroup";
            // Shares add up to 0.2 + 0.3 + 0.1 = 0.6, the same total as enemy1, but the fighter
            // and heavy fighter shares are swapped relative to it.
            tempCFM.percent = 0.2f;
            tempCFD.fleetMakeup.Add(tempCFM);

            tempCFM = new CampaignFleetMakeup();
            tempCFM.type = "UHeavyFighterGroup";
            tempCFM.percent = 0.3f;
            tempCFD.fleetMakeup.Add(tempCFM);

            tempCFM = new CampaignFleetMakeup();
            tempCFM.type = "frigate1GroupU";
            tempCFM.percent = 0.1f;
            tempCFD.fleetMakeup.Add(tempCFM);

            enemyPlayers.Add(tempCFD);


            //dialogue
            CampaignDialogueData tempCDD = new CampaignDialogueData();
            // Intro screen: two screen changes, one battle against both fleets, and one way to
            // leave.
            tempCDD.eventDescription = "A pirate fleet and a rogue corporate fleet have both attempted to set up a base in this sector. Upon arriving in the sector, you recieve hails from both fleets.";
            CampaignDialogueOption tempCDO;
            tempCDO = new CampaignDialogueOption();
            tempCDO.optionText = "1. Listen to the pirate fleet first";
            tempCDO.resultType = "changeScreen";
            // The first argument is 1 here and 2 for the corporate option; these line up with the
            // positions the pirate and corporate screens take when they are appended after the
            // intro, as long as dialogueScreens starts empty, so reordering the
            // dialogueScreens.Add calls breaks that match.
            tempCDO.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            tempCDD.dialogueOptions.Add(tempCDO);

            tempCDO = new CampaignDialogueOption();
            tempCDO.optionText = "2. Listen to the corporate fleet first";
            tempCDO.resultType = "changeScreen";
            tempCDO.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            tempCDD.dialogueOptions.Add(tempCDO);

            tempCDO = new CampaignDialogueOption();
            tempCDO.optionText = "3. Attack both fleets";
            // Trigger set 1 marks the attack-both choice. Both owner ids go into enemiesList and
            // alliesList stays empty, so no changeTeam trigger is registered for set 1.
            tempCDO.resultType = "battle";
            tempCDO.triggerSet = 1;
            tempCDO.enemiesList.Add("enemy1");
            tempCDO.enemiesList.Add("enemy2");
            tempCDO.conditionsVictory = 0;

            CampaignBattleOutcome tempCBO;
            tempCBO = new CampaignBattleOutcome();
            // Outcomes are added to the screen's battleOutcomes, not to the option, and are linked
            // back to the option only through this copied number; tempCDO.triggerSet must
            // therefore be assigned before this line, or the outcome keeps the earlier value.
            tempCBO.triggerSet = tempCDO.triggerSet;
            tempCBO.reconDescription = "Empty sector";
            // victoryConditions is the idString of the last trigger registered at the end of this
            // method, so this outcome is tied to it by exact text.
            tempCBO.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData resultCDD = new CampaignDialogueData();
            // resultDialogueData is a list of screens: here a battleResults1 dialogue built with
            // the seed and 0, followed by an Empty sector screen whose only option continues.
            resultCDD.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "Empty sector";
            CampaignDialogueOption resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            tempCDD.battleOutcomes.Add(tempCBO);


            // The second attack-both outcome has the same screens but no condition triggers, so it
            // differs from the first only by not requiring victoryConditions.
            tempCBO = new CampaignBattleOutcome();
            tempCBO.triggerSet = tempCDO.triggerSet;
            tempCBO.reconDescription = "Empty sector";

            resultCDD = new CampaignDialogueData();
            resultCDD.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempCBO.resultDialogueData.Add(resultCDD);
            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "Empty sector";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            tempCDD.battleOutcomes.Add(tempCBO);

            // The option is added only after its outcomes are built, which still leaves the
            // intro's options in the order 1, 2, 3, 4.
            tempCDD.dialogueOptions.Add(tempCDO);

            tempCDO = new CampaignDialogueOption();
            tempCDO.optionText = "4. Ignore them and move on to the next sector";
            // This option never sets triggerSet, so the outcome below copies whatever value a new
            // option starts with rather than one of the sets 1 to 3.
            tempCDO.resultType = "continue";

            tempCBO = new CampaignBattleOutcome();
            tempCBO.triggerSet = tempCDO.triggerSet;
            tempCBO.reconDescription = "Empty sector";
            // Unlike the battle outcomes, this one has no InitDialogue results screen, only the
            // Empty sector screen.
            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "Empty sector";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            tempCDD.battleOutcomes.Add(tempCBO);

            tempCDD.dialogueOptions.Add(tempCDO);

            dialogueScreens.Add(tempCDD);


            // Second screen appended, the pirate offer.
            tempCDD = new CampaignDialogueData();
            tempCDD.eventDescription = "These corporations are always trying to take over our territory. Shouldn't decent folk like you and me be free to do what we want out here on the frontier?\n\nHelp us out, and we'll give you some ships once we're done here. As an enemy of the Empire, you should be on our side, right?";
            tempCDD.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            tempCDO = new CampaignDialogueOption();
            tempCDO.optionText = "1. We'll join your side (Battle)";
            tempCDO.resultType = "battle";
            // Trigger set 2 sides with enemy2 against enemy1: the set-2 changeTeam trigger moves
            // enemy2 to team 1, and the set-2 victoryPreConditions needs only enemy1 to lose its
            // buildings.
            tempCDO.triggerSet = 2;
            tempCDO.enemiesList.Add("enemy1");
            tempCDO.alliesList.Add("enemy2");    //attack with pirates option
            tempCDO.conditionsVictory = 0;
            // Relationship changes are uneven, +2 for the side joined and -3 for the other; the
            // corporate screen's join option mirrors this with the two faction names swapped.
            CampaignFactionAffect tempRA1 = new CampaignFactionAffect();
            tempRA1.factionName = "fire hawks";
            tempRA1.relationshipChange = 2;
            tempCDO.factionAffects.Add(tempRA1);
            tempRA1 = new CampaignFactionAffect();
            tempRA1.factionName = "robotic mining corp";
            tempRA1.relationshipChange = -3;
            tempCDO.factionAffects.Add(tempRA1);

            // Three outcomes share set 2 and go from the most required triggers to none:
            // victoryConditions plus pirateAlliesDefeated (won, ally lost), victoryConditions
            // alone (won, reward), then none (failed). Each text is written for its trigger list,
            // so the lists and texts must stay paired.
            tempCBO = new CampaignBattleOutcome();
            tempCBO.triggerSet = tempCDO.triggerSet;
            tempCBO.reconDescription = "Empty sector";
            tempCBO.outcomeConditionTriggers.Add("victoryConditions");
            // pirateAlliesDefeated is the id of the set-2 trigger that checks enemy2, the side
            // joined here, for having no buildings left.
            tempCBO.outcomeConditionTriggers.Add("pirateAlliesDefeated");

            resultCDD = new CampaignDialogueData();
            // Joined-side battles open their results with battleResultsMessage1 and 5, where the
            // attack-both outcomes use battleResults1 and 0.
            resultCDD.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "You have destroyed the corporate faction but the pirates were defeated in the process.";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "Empty sector";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            tempCDD.battleOutcomes.Add(tempCBO);


            // Won without losing the ally: this outcome holds the unit reward.
            tempCBO = new CampaignBattleOutcome();
            tempCBO.triggerSet = tempCDO.triggerSet;
            tempCBO.reconDescription = "Empty sector";
            tempCBO.outcomeConditionTriggers.Add("victoryConditions");

            resultCDD = new CampaignDialogueData();
            resultCDD.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "You have destroyed the corporate base, the pirates give you some ships as a reward.";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Accept Reward: Hammerhead Frigate Group x2";
            resultTempCDO.resultType = "continue";
            CampaignFleetUnit tempCFU;
            tempCFU = new CampaignFleetUnit();
            tempCFU.type = "frigate4GroupU";
            // Each reward unit starts at its type's maxHealth; the lookup result is dereferenced
            // directly, so the type string has to be one that LookupUnitTypeInfo can resolve.
            tempCFU.currentHealth = inGame.LookupUnitTypeInfo(tempCFU.type).maxHealth;
            // Each unit gets its own NextNewCampaignUnitID call, and the call happens while the
            // node is built, before the player picks any option.
            tempCFU.id = inGame.NextNewCampaignUnitID();
            resultTempCDO.unitsToGive.Add(tempCFU);
            // The second frigate is a new CampaignFleetUnit built the same way, so the two
            // unitsToGive entries share no instance and match the x2 in the option text.
            tempCFU = new CampaignFleetUnit();
            tempCFU.type = "frigate4GroupU";
            tempCFU.currentHealth = inGame.LookupUnitTypeInfo(tempCFU.type).maxHealth;
            tempCFU.id = inGame.NextNewCampaignUnitID();
            resultTempCDO.unitsToGive.Add(tempCFU);
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "Empty sector";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            tempCDD.battleOutcomes.Add(tempCBO);


            //third outcome is corp wins

            tempCBO = new CampaignBattleOutcome();
            // The third set-2 outcome lists no condition triggers; its text reports the failure.
            tempCBO.triggerSet = tempCDO.triggerSet;
            tempCBO.reconDescription = "Empty sector";

            resultCDD = new CampaignDialogueData();
            resultCDD.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "You failed to destroy the corporate base.";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "Empty sector";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            tempCDD.battleOutcomes.Add(tempCBO);


            // The battle option is the first added to this screen, after all three of its
            // outcomes, and the think-about-it option follows it.
            tempCDD.dialogueOptions.Add(tempCDO);
            tempCDO = new CampaignDialogueOption();
            tempCDO.optionText = "2. We'll think about it";
            tempCDO.resultType = "changeScreen";
            // Both offer screens give this option the same CampaignPossibleNextScreen(1, 0).
            tempCDO.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            tempCDD.dialogueOptions.Add(tempCDO);

            dialogueScreens.Add(tempCDD);


            // Third screen appended, the corporate offer; it mirrors the pirate screen with enemy1
            // and enemy2 swapped.
            tempCDD = new CampaignDialogueData();
            tempCDD.eventDescription = "The Robotic Mining Corporation's goal is to set up operations in this sector, we have no immediate quarrel with the Interstellar Union.\n\nThese lawless pirates are our mutual enemies, if you assist us in driving them off, we can both profit. Your cooperation will be rewarded with ore and credits. Do you accept?";
            tempCDD.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            tempCDO = new CampaignDialogueOption();
            tempCDO.optionText = "1. We'll join your side (Battle)";
            tempCDO.resultType = "battle";
            // Trigger set 3 sides with enemy1 against enemy2: the set-3 changeTeam trigger moves
            // enemy1 to team 1, and the set-3 victoryPreConditions needs only enemy2 to be gone.
            tempCDO.triggerSet = 3;
            tempCDO.enemiesList.Add("enemy2");
            tempCDO.alliesList.Add("enemy1");
            tempCDO.conditionsVictory = 0;
            tempRA1 = new CampaignFactionAffect();
            tempRA1.factionName = "robotic mining corp";
            tempRA1.relationshipChange = 2;
            tempCDO.factionAffects.Add(tempRA1);
            tempRA1 = new CampaignFactionAffect();
            tempRA1.factionName = "fire hawks";
            tempRA1.relationshipChange = -3;
            tempCDO.factionAffects.Add(tempRA1);

            tempCBO = new CampaignBattleOutcome();
            tempCBO.triggerSet = tempCDO.triggerSet;
            tempCBO.reconDescription = "Empty sector";
            tempCBO.outcomeConditionTriggers.Add("victoryConditions");
            // corporateAlliesDefeated checks enemy1, the side joined here, so this outcome covers
            // a win in which the ally lost its buildings.
            tempCBO.outcomeConditionTriggers.Add("corporateAlliesDefeated");

            resultCDD = new CampaignDialogueData();
            resultCDD.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "You have destroyed the pirate faction but the mining corporation was defeated in the process.";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "Empty sector";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            tempCDD.battleOutcomes.Add(tempCBO);


            tempCBO = new CampaignBattleOutcome();
            tempCBO.triggerSet = tempCDO.triggerSet;
            tempCBO.reconDescription = "Empty sector";
            tempCBO.outcomeConditionTriggers.Add("victoryConditions");

            resultCDD = new CampaignDialogueData();
            resultCDD.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "You have destroyed the pirate base, you get some resources as a reward.";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Accept Reward: 400 credits 400 ore";
            resultTempCDO.resultType = "continue";
            // The corporate reward is 400 credits and 400 ore with no units; both amounts must
            // match the option text above.
            resultTempCDO.creditsToGive = 400;
            resultTempCDO.oreToGive = 400;
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "Empty sector";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            tempCDD.battleOutcomes.Add(tempCBO);


            // Failure outcome for set 3, again with no condition triggers.
            tempCBO = new CampaignBattleOutcome();
            tempCBO.triggerSet = tempCDO.triggerSet;
            tempCBO.reconDescription = "Empty sector";

            resultCDD = new CampaignDialogueData();
            resultCDD.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "You failed to destroy the pirate base.";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            resultCDD = new CampaignDialogueData();
            resultCDD.eventDescription = "Empty sector";
            resultTempCDO = new CampaignDialogueOption();
            resultTempCDO.optionText = "1. Continue";
            resultTempCDO.resultType = "continue";
            resultCDD.dialogueOptions.Add(resultTempCDO);
            tempCBO.resultDialogueData.Add(resultCDD);

            tempCDD.battleOutcomes.Add(tempCBO);


            tempCDD.dialogueOptions.Add(tempCDO);
            tempCDO = new CampaignDialogueOption();
            tempCDO.optionText = "2. We'll think about it";
            tempCDO.resultType = "changeScreen";
            tempCDO.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            tempCDD.dialogueOptions.Add(tempCDO);

            dialogueScreens.Add(tempCDD);


            tempCDD = new CampaignDialogueData();
            // Fourth screen appended: the same battleResults1 dialogue with 0 that the attack-both
            // outcomes use, built as its own object.
            tempCDD.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(tempCDD);





            // Sets 2 and 3 each get a changeTeam trigger with no conditions, only a result, so
            // nothing gates the team change beyond the trigger set. Both share the idString
            // changeTeam and differ only in set and player.
            Trigger trigger1 = new Trigger();
            trigger1.idString = "changeTeam";
            trigger1.triggerSets.Add(2);
            //no conditions just result
            TriggerResultChangeTeam resultA109 = new TriggerResultChangeTeam();
            // Init runs before playerToChange and teamToChangeTo are assigned, so anything Init
            // reads from them still holds their initial values.
            resultA109.Init(inGame);
            resultA109.playerToChange = "enemy2";
            // Team 1 differs from both fleets' starting teams, 2 and 3.
            resultA109.teamToChangeTo = 1;
            trigger1.results.Add(resultA109);
            triggers.Add(trigger1);

            trigger1 = new Trigger();
            trigger1.idString = "changeTeam";
            trigger1.triggerSets.Add(3);
            //no conditions just result
            TriggerResultChangeTeam resultA209 = new TriggerResultChangeTeam();
            resultA209.Init(inGame);
            resultA209.playerToChange = "enemy1";
            resultA209.teamToChangeTo = 1;
            trigger1.results.Add(resultA209);
            triggers.Add(trigger1);

            trigger1 = new Trigger();
            // The two ally checks watch the ally of their own set, not the foe: set 2 checks
            // enemy2 and set 3 checks enemy1. Their ids are the exact strings that the matching
            // outcomes list.
            trigger1.idString = "pirateAlliesDefeated";
            trigger1.triggerSets.Add(2);
            TriggerConditionPlayerHasNoBuildings condition1 = new TriggerConditionPlayerHasNoBuildings();
            condition1.playerName = "enemy2";
            trigger1.conditions.Add(condition1);
            triggers.Add(trigger1);

            trigger1 = new Trigger();
            trigger1.idString = "corporateAlliesDefeated";
            trigger1.triggerSets.Add(3);
            TriggerConditionPlayerHasNoBuildings conditionA121 = new TriggerConditionPlayerHasNoBuildings();
            conditionA121.playerName = "enemy1";
            trigger1.conditions.Add(conditionA121);
            triggers.Add(trigger1);



            trigger1 = new Trigger();
            // Three triggers share the id victoryPreConditions, one per battle set, so
            // victoryConditions can name a single string while the test changes with the choice:
            // set 3 checks enemy2, set 2 checks enemy1, and set 1 lists both players as conditions
            // of one trigger.
            trigger1.idString = "victoryPreConditions";
            trigger1.triggerSets.Add(3);
            TriggerConditionPlayerHasNoBuildings conditionB1 = new TriggerConditionPlayerHasNoBuildings();
            conditionB1.playerName = "enemy2";
            trigger1.conditions.Add(conditionB1);
            triggers.Add(trigger1);

            trigger1 = new Trigger();
            trigger1.idString = "victoryPreConditions";
            trigger1.triggerSets.Add(2);
            TriggerConditionPlayerHasNoBuildings conditionA118 = new TriggerConditionPlayerHasNoBuildings();
            conditionA118.playerName = "enemy1";
            trigger1.conditions.Add(conditionA118);
            triggers.Add(trigger1);

            trigger1 = new Trigger();
            trigger1.idString = "victoryPreConditions";
            trigger1.triggerSets.Add(1);
            TriggerConditionPlayerHasNoBuildings condition2 = new TriggerConditionPlayerHasNoBuildings();
            condition2.playerName = "enemy1";
            trigger1.conditions.Add(condition2);
            TriggerConditionPlayerHasNoBuildings condition3 = new TriggerConditionPlayerHasNoBuildings();
            condition3.playerName = "enemy2";
            trigger1.conditions.Add(condition3);
            triggers.Add(trigger1);

            trigger1 = new Trigger();
            // Registered for all three battle sets, this trigger pairs completion of
            // victoryPreConditions with a timer starting at 1 that waits for the other conditions.
            // Outcomes that list victoryConditions depend on this idString.
            trigger1.idString = "victoryConditions";
            trigger1.triggerSets.Add(1);
            trigger1.triggerSets.Add(2);
            trigger1.triggerSets.Add(3);
            TriggerConditionTriggersCompleted conditionA1 = new TriggerConditionTriggersCompleted();
            conditionA1.triggerStrings.Add("victoryPreConditions");
            trigger1.conditions.Add(conditionA1);
            TriggerConditionTimer conditionA2 = new TriggerConditionTimer();
            conditionA2.timeRemaining = 1;
            conditionA2.tiedToSystem = false;
            conditionA2.waitForOtherConditions = true;
            trigger1.conditions.Add(conditionA2);
            // AddVictoryTriggerResults fills this trigger's results before it is added, so the
            // entry in triggers already carries them.
            AddVictoryTriggerResults(inGame, trigger1);
            triggers.Add(trigger1);
        }
    }
}
