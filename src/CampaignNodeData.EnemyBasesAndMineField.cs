/*
 * Builds four campaign nodes as plain data: one minefield event and three enemy-base battles. Each
 * method sets the node's level fields, may add players to enemyPlayers, and appends dialogue
 * screens and triggers to dialogueScreens and triggers. None of these methods clears those lists.
 * A battle option and its outcome share a triggerSet number, and the triggers registered for that
 * number decide the fight. Victory always works in two steps: a victoryConditions trigger names a
 * victoryPreConditions trigger by string and then passes through the shared
 * AddVictoryTriggerResults helper.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Sets up the minefield node. The start screen offers either a battle or a distress
        /// beacon, and the beacon rolls between a pirate-fight screen and a guided-escape screen. A
        /// plain continue screen follows, then victory triggers for trigger set 2. Screens are
        /// appended in the order start, escape, safe, continue, and the beacon option's next-screen
        /// numbers depend on that order. inSeed is only handed on to InitDialogue for the
        /// post-battle result screens.
        /// </summary>
        public void NodeMineField1(Game1 inGame, int inSeed)
        {
            // These level fields describe the map the node opens on. The beacon's battle option
            // further down carries its own copy of them, with levelType 2 and changeLevelType set.
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "mineField1";
            // Width and length are both 2400000, the same size that every node and level-changing
            // option in this file uses.
            levelSystemWidth = 2400000;
            levelSystemLength = 2400000;
            levelType = 1;

            //start
            CampaignDialogueData tempData = new CampaignDialogueData();
            tempData.eventDescription = "Your ships unexpectedly drop into this sector a good distance away from the fleet portal. Sensors indicate that we've stumbled into a minefield, however there don't seem to be any other ships in the area.\n\nWe could try to navigate the minefield ourselves or attempt to call for help.";
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            // Battle option on the start screen. Its triggerSet of 2 is the only set that the two
            // victory triggers at the end of this method register for, so the option and those
            // triggers must change together.
            tempDialogueOption.optionText = "1. Attempt to navigate through the minefield";
            tempDialogueOption.resultType = "battle";
            tempDialogueOption.triggerSet = 2;
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.retreatResult = "escape";
            tempDialogueOption.conditionsVictory = 0;

            // The outcome copies the option's triggerSet instead of repeating the literal, so the
            // two stay matched if the option's set is edited. In this setup, that shared value is
            // the only link between the outcome and its option.
            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";

            // The first result screen is filled by InitDialogue from the battleResults1 key with
            // this node's seed. The plain "Empty sector" screen built next is added after it in
            // resultDialogueData, so the order of the two Add calls sets the order of the result
            // screens.
            CampaignDialogueData tempData3 = new CampaignDialogueData();

            tempData3.InitDialogue(inGame, inSeed, "battleResults1", 0);

            tempBattleOutcome.resultDialogueData.Add(tempData3);

            CampaignDialogueData tempData2 = new CampaignDialogueData();
            tempData2.eventDescription = "Empty sector";

            CampaignDialogueOption tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempData2.dialogueOptions.Add(tempDialogueOption2);

            tempBattleOutcome.resultDialogueData.Add(tempData2);

            // The outcome goes into battleOutcomes and the option into dialogueOptions. These are
            // separate lists on the start screen, and only the triggerSet number pairs their
            // entries.
            tempData.battleOutcomes.Add(tempBattleOutcome);

            tempData.dialogueOptions.Add(tempDialogueOption);

            // The variable is reused from here on. The battle option is already stored by
            // reference in dialogueOptions, so building a new object here leaves the stored one
            // untouched.
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Activate a distress beacon";
            tempDialogueOption.resultType = "changeScreen";
            // The beacon picks one of two next screens, each with weight 0.5f. The numbers 1 and 2
            // equal the list positions of the escape and safe screens appended below (start is 0,
            // continue is 3), so keep them in step with the order of the dialogueScreens.Add
            // calls.
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.5f));
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.5f));
            tempData.dialogueOptions.Add(tempDialogueOption);

            dialogueScreens.Add(tempData);

            //escape
            tempData = new CampaignDialogueData();
            tempData.eventDescription = "A hostile pirate fleet has picked up on our distress beacon and is preparing to attack!\n\n They don't seem to be the ones resposible for the mines so perhaps we can use them to our advantage.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Battle";
            tempDialogueOption.resultType = "battle";
            // This fight uses triggerSet 1 and changeLevelType. It takes the node's level strings
            // and 2400000 size but levelType 2, and sets the ore and credit salvage multipliers to
            // 0.5f.
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.changeLevelType = true;
            tempDialogueOption.levelTypeString = "campaignSkirmish";
            tempDialogueOption.levelTypeString2 = "mineField1";
            tempDialogueOption.levelSystemWidth = 2400000;
            tempDialogueOption.levelSystemLength = 2400000;
            tempDialogueOption.levelType = 2;
            tempDialogueOption.salvagesOreMultiplier = 0.5f;
            tempDialogueOption.salvagesCreditsMultiplier = 0.5f;

            // The pirate fleet is attached to this option's enemyUnitsToAdd rather than to the
            // node's enemyPlayers. Its owner "enemy1" matches the name in the option's
            // enemiesList. It sits on team 3 with scouts off, campaignRushOverride on and
            // confrontationIncrease 4f.
            CampaignFleetData tempEnemyData = new CampaignFleetData();
            tempEnemyData.owner = "enemy1";
            tempEnemyData.faction = "union";
            tempEnemyData.team = 3;
            tempEnemyData.color = Color.Red;
            tempEnemyData.scoutsEnabled = false;
            tempEnemyData.campaignRushOverride = true;
            tempEnemyData.confrontationIncrease = 4f;

            // The makeup mixes a fixed count with fractions: three frigate1GroupU by number, then
            // UHeavyFighterGroup at percent 0.5f and uAssaultCruiser at 0.25f.
            CampaignFleetMakeup enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "frigate1GroupU";
            enemyFleetMakeup.number = 3;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);

            enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "UHeavyFighterGroup";
            enemyFleetMakeup.percent = 0.5f;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);

            enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "uAssaultCruiser";
            enemyFleetMakeup.percent = 0.25f;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);

            tempDialogueOption.enemyUnitsToAdd.Add(tempEnemyData);

            // This outcome repeats the start screen's pattern for the second battle. It takes
            // triggerSet 1 from the option and holds a battleResults1 screen followed by an "Empty
            // sector" continue screen.
            CampaignBattleOutcome tempBattleOutcome2 = new CampaignBattleOutcome();
            tempBattleOutcome2.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome2.reconDescription = "Empty sector";

            CampaignDialogueData tempData4 = new CampaignDialogueData();

            tempData4.InitDialogue(inGame, inSeed, "battleResults1", 0);

            tempBattleOutcome2.resultDialogueData.Add(tempData4);

            CampaignDialogueData tempData5 = new CampaignDialogueData();
            tempData5.eventDescription = "Empty sector";

            CampaignDialogueOption tempDialogueOption5 = new CampaignDialogueOption();
            tempDialogueOption5.optionText = "1. Continue";
            tempDialogueOption5.resultType = "continue";
            tempData5.dialogueOptions.Add(tempDialogueOption5);

            tempBattleOutcome2.resultDialogueData.Add(tempData5);

            tempData.battleOutcomes.Add(tempBattleOutcome2);

            tempData.dialogueOptions.Add(tempDialogueOption);

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Continue";
            tempDialogueOption.resultType = "continue";

            // The escape screen is appended second, at position 1, which is the first target of
            // the beacon option.
            dialogueScreens.Add(tempData);

            //safe
            tempData = new CampaignDialogueData();
            // The guided-escape screen is appended third, at position 2. It offers only a continue
            // option and no battle.
            tempData.eventDescription = "A trade convoy familiar with this sector has answered our distress signal and guided us safely through the minefield.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempData.dialogueOptions.Add(tempDialogueOption);

            dialogueScreens.Add(tempData);

            //continue
            tempData = new CampaignDialogueData();
            // The plain screen is appended fourth, at position 3, with a single continue option.
            tempData.eventDescription = "There is nothing interesting in this sector.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempData.dialogueOptions.Add(tempDialogueOption);

            dialogueScreens.Add(tempData);

            //victory
            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "victoryPreConditions";

            tempTrigger.triggerSets.Add(2);

            TriggerConditionUnitTypeInArea tempTriggerCondition2 = new TriggerConditionUnitTypeInArea();
            tempTriggerCondition2.number = 1;
            tempTriggerCondition2.type = "colonyShip1";
            tempTriggerCondition2.matchSystem = true;
            tempTriggerCondition2.systemID = 0;
            tempTriggerCondition2.matchPlayer = true;
            tempTriggerCondition2.player = "enemy1";

            tempTrigger.conditions.Add(tempTriggerCondition2);

            triggers.Add(tempTrigger);

            // victoryConditions finds the pre-condition trigger through its idString, so
            // "victoryPreConditions" must be spelled identically in both triggers. It also carries
            // a 1.0f timer flagged waitForOtherConditions, with tiedToSystem off.
            Trigger tempTrigger2 = new Trigger();
            tempTrigger2.idString = "victoryConditions";

            tempTrigger2.triggerSets.Add(2);

            TriggerConditionTriggersCompleted tempTriggerCondition = new TriggerConditionTriggersCompleted();
            tempTriggerCondition.triggerStrings.Add("victoryPreConditions");

            tempTrigger2.conditions.Add(tempTriggerCondition);

            TriggerConditionTimer tempTriggerCondition3 = new TriggerConditionTimer();
            tempTriggerCondition3.timeRemaining = 1.0f;
            tempTriggerCondition3.tiedToSystem = false;
            tempTriggerCondition3.waitForOtherConditions = true;
            tempTrigger2.conditions.Add(tempTriggerCondition3);

            // The results come from the AddVictoryTriggerResults helper, which all four nodes in
            // this file call on their victoryConditions trigger.
            AddVictoryTriggerResults(inGame, tempTrigger2);

            triggers.Add(tempTrigger2);
        }

        /// <summary>
        /// Builds a pirate-base node. The store is set up first, then two union players on team 2
        /// go into enemyPlayers: enemy1 with a Command Ship carrying a cruiser shipyard, and enemy2
        /// as a rush force without a fleet portal. The method then adds a start screen, a screen
        /// filled by InitDialogue, an intro hint for sets 1 to 3, and victory triggers for set 1.
        /// The victory pre-condition names only enemy1.
        /// </summary>
        public void NodeEnemyBase1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "enemyBase1";
            levelSystemWidth = 2400000;
            levelSystemLength = 2400000;
            levelType = 1;

            // SetupStore runs before any player or screen is built. The three base nodes call it
            // and the minefield node does not.
            SetupStore(inGame);

            // enemy1 has scouts enabled and one UFighterGroup by number. Its CommandShip entry is
            // fixed at number 1 with percent 0.0f and carries the sub-building built below.
            CampaignFleetData tempEnemyData = new CampaignFleetData();
            tempEnemyData.owner = "enemy1";
            tempEnemyData.faction = "union";
            tempEnemyData.team = 2;
            tempEnemyData.color = Color.Red;
            tempEnemyData.scoutsEnabled = true;
            CampaignFleetMakeup enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "UFighterGroup";
            enemyFleetMakeup.number = 1;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);
            enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "CommandShip";
            enemyFleetMakeup.percent = 0.0f;
            enemyFleetMakeup.number = 1;
            // The sub-building belongs to the makeup entry it is added to. This shipyard has no
            // offset or rotation set here.
            SubSystemBuilding subBuilding = new SubSystemBuilding();
            subBuilding.type = "SCruiserShipyard";
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);

            enemyPlayers.Add(tempEnemyData);

            // The second player shares team 2 and red with enemy1 and has campaignRushOverride on.
            // It is built only from percent-based makeup entries and no number entries.
            tempEnemyData = new CampaignFleetData();
            tempEnemyData.owner = "enemy2";
            tempEnemyData.faction = "union";
            tempEnemyData.team = 2;
            tempEnemyData.color = Color.Red;
            tempEnemyData.campaignRushOverride = true;
            tempEnemyData.hasFleetPortal = false;
            enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "UFighterGroup";
            enemyFleetMakeup.percent = 0.5f;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);
            enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "UHeavyFighterGroup";
            enemyFleetMakeup.percent = 0.5f;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);

            enemyPlayers.Add(tempEnemyData);

            //start
            CampaignDialogueData tempData = new CampaignDialogueData();
            tempData.eventDescription = "A hostile pirate fleet has set up a base in this sector.";
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Battle";
            tempDialogueOption.resultType = "battle";
            // triggerSet 1 matches the victoryPreConditions and victoryConditions triggers
            // registered further down. The intro hint covers sets 1, 2 and 3.
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.conditionsVictory = 0;

            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";

            CampaignDialogueData tempData3 = new CampaignDialogueData();

            tempData3.InitDialogue(inGame, inSeed, "battleResults1", 0);

            tempBattleOutcome.resultDialogueData.Add(tempData3);

            CampaignDialogueData tempData2 = new CampaignDialogueData();
            tempData2.eventDescription = "Empty sector";

            CampaignDialogueOption tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempData2.dialogueOptions.Add(tempDialogueOption2);

            tempBattleOutcome.resultDialogueData.Add(tempData2);

            tempData.battleOutcomes.Add(tempBattleOutcome);

            tempData.dialogueOptions.Add(tempDialogueOption);

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Pay Tribute (100 ore)";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1f));

            CampaignDialogueCondition tempCondition = new CampaignDialogueCondition();
            tempCondition.type = "spendOre";
            tempCondition.oreToSpend = 100f;
            tempDialogueOption.conditions.Add(tempCondition);

            // This option has resultType continue and no triggerSet or enemies, so choosing it
            // starts no battle.
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Avoid the Station and continue to the next sector";
            tempDialogueOption.resultType = "continue";
            tempData.dialogueOptions.Add(tempDialogueOption);

            dialogueScreens.Add(tempData);

            //enter
            tempData = new CampaignDialogueData();

            tempData.InitDialogue(inGame, inSeed, "battleResults1", 0);

            dialogueScreens.Add(tempData);

            // The hint trigger is registered for sets 1, 2 and 3 and has no conditions added here.
            // Its only result is the message panel below.
            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "introMessage";

            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerResultDisplayMessagePanel tempResult = new TriggerResultDisplayMessagePanel();
            // Init(inGame) runs before the fields below are set, so these assignments replace
            // anything Init puts into the same fields.
            tempResult.Init(inGame);
            tempResult.titleString = "Hint:";
            tempResult.messageString = "In this node, the enemy starts with a base of their own. It is recommended to deploy a Command Ship of your own by selecting the wormhole and clicking the button for \"Deploy Command Ship.\"\n\nPlease note that any time you deploy a Command Ship, it will remain behind in that system and will be removed from your campaign fleet, so you should only deploy Command Ships when necessary.";
            tempResult.buttonString = "Next";
            tempResult.scale = 1.15f;
            tempResult.typeText = false;
            tempResult.typingSpeed = 90.0f;
            tempResult.timeRemaining = 10.0f;
            tempResult.fontSize = 0.9f;
            tempResult.fontType = 2;
            tempResult.infiniteTime = true;
            tempResult.heightScale = 1f;
            // The panel text colour is built from byte components, with alpha 255 making it fully
            // opaque.
            tempResult.textColor = new Color(241, 227, 159, 255);

            tempTrigger.results.Add(tempResult);

            triggers.Add(tempTrigger);

            // The pre-condition uses TriggerConditionPlayerHasNoBuildings on enemy1 only. Because
            // enemy2 is left out, its units play no part in this check.
            Trigger tempTrigger2 = new Trigger();
            tempTrigger2.idString = "victoryPreConditions";

            tempTrigger2.triggerSets.Add(1);

            TriggerConditionPlayerHasNoBuildings tempTriggerCondition2 = new TriggerConditionPlayerHasNoBuildings();
            tempTriggerCondition2.playerName = "enemy1";

            tempTrigger2.conditions.Add(tempTriggerCondition2);

            triggers.Add(tempTrigger2);

            // Same two-step victory as the minefield node, but registered for set 1 to match the
            // base battle option.
            Trigger tempTrigger3 = new Trigger();
            tempTrigger3.idString = "victoryConditions";

            tempTrigger3.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tempTriggerCondition = new TriggerConditionTriggersCompleted();
            tempTriggerCondition.triggerStrings.Add("victoryPreConditions");

            tempTrigger3.conditions.Add(tempTriggerCondition);

            TriggerConditionTimer tempTriggerCondition3 = new TriggerConditionTimer();
            tempTriggerCondition3.timeRemaining = 1.0f;
            tempTriggerCondition3.tiedToSystem = false;
            tempTriggerCondition3.waitForOtherConditions = true;
            tempTrigger3.conditions.Add(tempTriggerCondition3);

            AddVictoryTriggerResults(inGame, tempTrigger3);

            triggers.Add(tempTrigger3);
        }

        /// <summary>
        /// Follows the flow of NodeEnemyBase1 with empire players. enemy1 owns a CommandCenter with
        /// four sub-buildings, each with its own offset, and enemy2 is a frigate rush force. The
        /// screens, hint text and victory triggers repeat those of the first base node.
        /// </summary>
        public void NodeEnemyBase2(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "enemyBase2";
            levelSystemWidth = 2400000;
            levelSystemLength = 2400000;
            levelType = 1;

            SetupStore(inGame);

            CampaignFleetData tempEnemyData = new CampaignFleetData();
            tempEnemyData.owner = "enemy1";
            tempEnemyData.faction = "empire";
            tempEnemyData.team = 2;
            tempEnemyData.color = Color.Red;
            tempEnemyData.scoutsEnabled = true;
            // Both players in this node have hasFleetPortal set to false.
            tempEnemyData.hasFleetPortal = false;
            CampaignFleetMakeup enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "fighterGroup";
            enemyFleetMakeup.number = 1;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);
            enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "CommandCenter";
            enemyFleetMakeup.percent = 0.0f;
            enemyFleetMakeup.number = 1;
            SubSystemBuilding subBuilding = new SubSystemBuilding();
            // Each sub-building gets a new instance, so no entries share an object. The reactors
            // sit at z offsets of +50000 and -50000 and the gatling turret at (10000, 0, 10000).
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "reactor";
            subBuilding.offset = new Vector3(0, 0, 50000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "reactor";
            subBuilding.offset = new Vector3(0, 0, -50000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "gatlingTurret";
            subBuilding.offset = new Vector3(10000, 0, 10000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "refinery";
            // Pi / 3 is a 60-degree rotation, set only on the refinery.
            subBuilding.rotation = MathHelper.Pi / 3.0f;
            subBuilding.offset = new Vector3(-50000, 0, 50000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);

            enemyPlayers.Add(tempEnemyData);

            tempEnemyData = new CampaignFleetData();
            tempEnemyData.owner = "enemy2";
            tempEnemyData.faction = "empire";
            tempEnemyData.team = 2;
            tempEnemyData.color = Color.Red;
            tempEnemyData.campaignRushOverride = true;
            tempEnemyData.hasFleetPortal = false;
            enemyFleetMakeup = new CampaignFleetMakeup();
            // enemy2's makeup is percent-only: 0.1f + 0.2f + 0.1f add up to 0.4f across its three
            // frigate groups.
            enemyFleetMakeup.type = "frigate1Group";
            enemyFleetMakeup.percent = 0.1f;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);
            enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "frigate3Group";
            enemyFleetMakeup.percent = 0.2f;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);
            enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "frigate4Group";
            enemyFleetMakeup.percent = 0.1f;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);

            enemyPlayers.Add(tempEnemyData);

            //start
            CampaignDialogueData tempData = new CampaignDialogueData();
            tempData.eventDescription = "A hostile imperial fleet has set up a base in this sector.";
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Battle";
            tempDialogueOption.resultType = "battle";
            // As in the first base node, the battle uses triggerSet 1, which the outcome copies
            // and the victory triggers register for.
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.conditionsVictory = 0;

            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";

            CampaignDialogueData tempData3 = new CampaignDialogueData();

            tempData3.InitDialogue(inGame, inSeed, "battleResults1", 0);

            tempBattleOutcome.resultDialogueData.Add(tempData3);

            CampaignDialogueData tempData2 = new CampaignDialogueData();
            tempData2.eventDescription = "Empty sector";

            CampaignDialogueOption tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempData2.dialogueOptions.Add(tempDialogueOption2);

            tempBattleOutcome.resultDialogueData.Add(tempData2);

            tempData.battleOutcomes.Add(tempBattleOutcome);

            tempData.dialogueOptions.Add(tempDialogueOption);

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Pay Tribute (100 ore)";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1f));

            CampaignDialogueCondition tempCondition = new CampaignDialogueCondition();
            tempCondition.type = "spendOre";
            tempCondition.oreToSpend = 100f;
            tempDialogueOption.conditions.Add(tempCondition);

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Avoid the Station and continue to the next sector";
            tempDialogueOption.resultType = "continue";
            tempData.dialogueOptions.Add(tempDialogueOption);

            dialogueScreens.Add(tempData);

            //enter
            tempData = new CampaignDialogueData();

            // The second screen at position 1 is again filled by InitDialogue from battleResults1.
            tempData.InitDialogue(inGame, inSeed, "battleResults1", 0);

            dialogueScreens.Add(tempData);

            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "introMessage";

            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerResultDisplayMessagePanel tempResult = new TriggerResultDisplayMessagePanel();
            // Init(inGame) precedes the overrides, and the panel settings and hint text match
            // NodeEnemyBase1's.
            tempResult.Init(inGame);
            tempResult.titleString = "Hint:";
            tempResult.messageString = "In this node, the enemy starts with a base of their own. It is recommended to deploy a Command Ship of your own by selecting the wormhole and clicking the button for \"Deploy Command Ship.\"\n\nPlease note that any time you deploy a Command Ship, it will remain behind in that system and will be removed from your campaign fleet, so you should only deploy Command Ships when necessary.";
            tempResult.buttonString = "Next";
            tempResult.scale = 1.15f;
            tempResult.typeText = false;
            tempResult.typingSpeed = 90.0f;
            tempResult.timeRemaining = 10.0f;
            tempResult.fontSize = 0.9f;
            tempResult.fontType = 2;
            tempResult.infiniteTime = true;
            tempResult.heightScale = 1f;
            tempResult.textColor = new Color(241, 227, 159, 255);

            tempTrigger.results.Add(tempResult);

            triggers.Add(tempTrigger);

            Trigger tempTrigger2 = new Trigger();
            tempTrigger2.idString = "victoryPreConditions";

            tempTrigger2.triggerSets.Add(1);

            // Victory again waits only for enemy1 to have no buildings, leaving enemy2's frigates
            // out of the check.
            TriggerConditionPlayerHasNoBuildings tempTriggerCondition2 = new TriggerConditionPlayerHasNoBuildings();
            tempTriggerCondition2.playerName = "enemy1";

            tempTrigger2.conditions.Add(tempTriggerCondition2);

            triggers.Add(tempTrigger2);

            Trigger tempTrigger3 = new Trigger();
            tempTrigger3.idString = "victoryConditions";

            tempTrigger3.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tempTriggerCondition = new TriggerConditionTriggersCompleted();
            tempTriggerCondition.triggerStrings.Add("victoryPreConditions");

            tempTrigger3.conditions.Add(tempTriggerCondition);

            TriggerConditionTimer tempTriggerCondition3 = new TriggerConditionTimer();
            tempTriggerCondition3.timeRemaining = 1.0f;
            tempTriggerCondition3.tiedToSystem = false;
            tempTriggerCondition3.waitForOtherConditions = true;
            tempTrigger3.conditions.Add(tempTriggerCondition3);

            AddVictoryTriggerResults(inGame, tempTrigger3);

            triggers.Add(tempTrigger3);
        }

        /// <summary>
        /// Builds the fortified imperial base. A single enemy1 player holds a CommandCenter at a
        /// fixed start position, powered by many reactors and a microwave transmitter, plus three
        /// command outposts on an arc. Turret counts rise with campaign difficulty. An extra
        /// continuing trigger sets every enemy1 unit to aggressive, and victory again needs enemy1
        /// to have no buildings.
        /// </summary>
        public void NodeEnemyBase3(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "enemyBase3";
            levelSystemWidth = 2400000;
            levelSystemLength = 2400000;
            levelType = 1;

            SetupStore(inGame);

            CampaignFleetData tempEnemyData = new CampaignFleetData();
            tempEnemyData.owner = "enemy1";
            tempEnemyData.faction = "empire";
            tempEnemyData.team = 2;
            tempEnemyData.color = Color.Red;
            tempEnemyData.scoutsEnabled = true;
            tempEnemyData.hasFleetPortal = false;
            // enemy1 starts at tech level 3 with minimumConfrontation 20 and maximumDefense
            // -20.0f. Base building and normal behaviors are off and campaignRushOverride is on.
            tempEnemyData.startingTechLevel = 3;
            tempEnemyData.minimumConfrontation = 20;
            tempEnemyData.baseBuildingEnabled = false;
            tempEnemyData.useNormalBehaviors = false;
            tempEnemyData.maximumDefense = -20.0f;
            tempEnemyData.campaignRushOverride = true;
            CampaignFleetMakeup enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "fighterGroup";
            enemyFleetMakeup.number = 1;
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);
            enemyFleetMakeup = new CampaignFleetMakeup();
            enemyFleetMakeup.type = "CommandCenter";
            enemyFleetMakeup.percent = 0.0f;
            enemyFleetMakeup.number = 1;
            // hasSpecialStartPos must be true for specialStartPos to be set. Here it places the
            // CommandCenter at (-300000, 0, -300000).
            enemyFleetMakeup.hasSpecialStartPos = true;
            enemyFleetMakeup.specialStartPos = new Vector3(-300000, 0, -300000);
            SubSystemBuilding subBuilding = new SubSystemBuilding();
            // Each reactor object is added several times: three entries share the (5000, 0, 5000)
            // instance, three share (-5000, 0, 0), and five share (0, 0, -50000), giving eleven
            // reactor entries. Entries that share an instance are one object, so changing its
            // fields later changes every entry pointing at it.
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "reactor";
            subBuilding.offset = new Vector3(5000, 0, 5000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "reactor";
            subBuilding.offset = new Vector3(-5000, 0, 0);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "reactor";
            subBuilding.offset = new Vector3(0, 0, -50000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "refinery";
            subBuilding.offset = new Vector3(-50000, 0, -50000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "gatlingTurret";
            subBuilding.offset = new Vector3(10000, 0, 10000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            subBuilding = new SubSystemBuilding();
            subBuilding.type = "plasmaTurret";
            subBuilding.offset = new Vector3(-10000, 0, -10000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            // Any difficulty string other than exactly "easy" adds a second plasma turret at
            // (-10000, 0, 10000). The check is an exact string match, so a different spelling
            // counts as not easy.
            if (inGame.campaignData.difficulty != "easy")
            {
                subBuilding = new SubSystemBuilding();
                subBuilding.type = "plasmaTurret";
                subBuilding.offset = new Vector3(-10000, 0, 10000);
                enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            }
            subBuilding = new SubSystemBuilding();
            // The transmitter is rotated by Pi / 3 (60 degrees) and placed at (-50000, 0, 50000).
            subBuilding.type = "microwaveTransmitter";
            subBuilding.rotation = MathHelper.Pi / 3.0f;
            subBuilding.offset = new Vector3(-50000, 0, 50000);
            enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
            tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);
            // Three outposts are placed 60 degrees apart on a radius of 700000, then shifted by
            // (-200000, 0, -200000). At i = 0 the point is (700000, 0, 0), shifted to (500000, 0,
            // -200000). At i = 1, cos is 0.5 and sin is about 0.866, giving about (150000, 0,
            // 406218). At i = 2, cos is -0.5, giving about (-550000, 0, 406218).
            for (int i = 0; i < 3; i++)
            {
                Vector3 startPos = new Vector3(0f, 0, 0);
                startPos.X = 700000 * (float)Math.Cos(i * (Math.PI / 3.0));
                startPos.Y = 0;
                startPos.Z = 700000 * (float)Math.Sin(i * (Math.PI / 3.0));
                startPos = startPos - new Vector3(200000, 0, 200000);
                enemyFleetMakeup = new CampaignFleetMakeup();
                enemyFleetMakeup.type = "CommandOutpost";
                enemyFleetMakeup.number = 1;
                enemyFleetMakeup.hasSpecialStartPos = true;
                enemyFleetMakeup.specialStartPos = startPos;
                // Each outpost gets a fighter shipyard at (-10000, 0, -10000). Its gatling, plasma
                // and wave turrets all use the same offset, (10000, 0, 10000).
                subBuilding = new SubSystemBuilding();
                subBuilding.type = "fighterShipyard";
                subBuilding.offset = new Vector3(-10000, 0, -10000);
                enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
                subBuilding = new SubSystemBuilding();
                subBuilding.type = "gatlingTurret";
                subBuilding.offset = new Vector3(10000, 0, 10000);
                enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
                subBuilding = new SubSystemBuilding();
                subBuilding.type = "plasmaTurret";
                subBuilding.offset = new Vector3(10000, 0, 10000);
                enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
                subBuilding = new SubSystemBuilding();
                subBuilding.type = "waveTurret";
                subBuilding.offset = new Vector3(10000, 0, 10000);
                enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
                // Wave turret entries per outpost: 1 on "easy", 3 on "hard", and 2 on any other
                // difficulty. The extra entries reuse the same object.
                if (inGame.campaignData.difficulty != "easy")
                {
                    enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
                }
                if (inGame.campaignData.difficulty == "hard")
                {
                    enemyFleetMakeup.subSystemBuildings.Add(subBuilding);
                }
                tempEnemyData.fleetMakeup.Add(enemyFleetMakeup);
            }

            // The player is added once, after the loop, so its fleetMakeup holds five entries: a
            // fighterGroup, the CommandCenter, and three outposts.
            enemyPlayers.Add(tempEnemyData);

            //start
            CampaignDialogueData tempData = new CampaignDialogueData();
            // The description's count of 3 outposts matches the loop bound above, so change them
            // together.
            tempData.eventDescription = "A hostile imperial fleet has set up a base and 3 defensive outposts in this sector.";
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Battle";
            tempDialogueOption.resultType = "battle";
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.conditionsVictory = 0;

            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";

            CampaignDialogueData tempData3 = new CampaignDialogueData();

            tempData3.InitDialogue(inGame, inSeed, "battleResults1", 0);

            tempBattleOutcome.resultDialogueData.Add(tempData3);

            CampaignDialogueData tempData2 = new CampaignDialogueData();
            tempData2.eventDescription = "Empty sector";

            CampaignDialogueOption tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempData2.dialogueOptions.Add(tempDialogueOption2);

            tempBattleOutcome.resultDialogueData.Add(tempData2);

            tempData.battleOutcomes.Add(tempBattleOutcome);

            tempData.dialogueOptions.Add(tempDialogueOption);

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Pay Tribute (100 ore)";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1f));

            CampaignDialogueCondition tempCondition = new CampaignDialogueCondition();
            tempCondition.type = "spendOre";
            tempCondition.oreToSpend = 100f;
            tempDialogueOption.conditions.Add(tempCondition);

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Avoid the Station and continue to the next sector";
            tempDialogueOption.resultType = "continue";
            tempData.dialogueOptions.Add(tempDialogueOption);

            dialogueScreens.Add(tempData);

            //enter
            tempData = new CampaignDialogueData();

            tempData.InitDialogue(inGame, inSeed, "battleResults1", 0);

            dialogueScreens.Add(tempData);

            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "introMessage";

            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerResultDisplayMessagePanel tempResult = new TriggerResultDisplayMessagePanel();
            tempResult.Init(inGame);
            tempResult.titleString = "Hint:";
            // This hint names reactors and a power transmitter, the sub-building types placed
            // around the CommandCenter above.
            tempResult.messageString = "The enemy outposts in this sector are very well defended, however they rely on the main base for power. Find and destroy the main base's reactors and power transmitter to depower the defensive outposts.";
            tempResult.buttonString = "Next";
            tempResult.scale = 1.15f;
            tempResult.typeText = false;
            tempResult.typingSpeed = 90.0f;
            tempResult.timeRemaining = 10.0f;
            tempResult.fontSize = 0.9f;
            tempResult.fontType = 2;
            tempResult.infiniteTime = true;
            tempResult.heightScale = 1f;
            tempResult.textColor = new Color(241, 227, 159, 255);

            tempTrigger.results.Add(tempResult);

            triggers.Add(tempTrigger);

            // setAggressive is registered for sets 1 to 3 with isContinuing set. A 2.5f timer tied
            // to the system gates it. Its result selects every enemy1 unit on the entire map,
            // whatever its type, and sets each one's stance to "aggressive".
            Trigger tempTriggerAtt = new Trigger();
            tempTriggerAtt.idString = "setAggressive";
            tempTriggerAtt.isContinuing = true;
            tempTriggerAtt.triggerSets.Add(1);
            tempTriggerAtt.triggerSets.Add(2);
            tempTriggerAtt.triggerSets.Add(3);

            TriggerConditionTimer tempConditionAtt = new TriggerConditionTimer();
            tempConditionAtt.timeRemaining = 2.5f;
            tempConditionAtt.tiedToSystem = true;
            tempTriggerAtt.conditions.Add(tempConditionAtt);

            TriggerResultSetUnitStance tempResultAtt = new TriggerResultSetUnitStance();
            tempResultAtt.updateSelectedIDs = true;
            tempResultAtt.triggerUpdateSelectedIDs.entireMap = true;
            tempResultAtt.triggerUpdateSelectedIDs.matchType = false;
            tempResultAtt.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultAtt.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempResultAtt.stance = "aggressive";
            tempTriggerAtt.results.Add(tempResultAtt);

            triggers.Add(tempTriggerAtt);

            // The pre-condition again uses TriggerConditionPlayerHasNoBuildings on enemy1, so the
            // CommandCenter, every outpost and all their sub-buildings count toward it.
            Trigger tempTrigger2 = new Trigger();
            tempTrigger2.idString = "victoryPreConditions";

            tempTrigger2.triggerSets.Add(1);

            TriggerConditionPlayerHasNoBuildings tempTriggerCondition2 = new TriggerConditionPlayerHasNoBuildings();
            tempTriggerCondition2.playerName = "enemy1";

            tempTrigger2.conditions.Add(tempTriggerCondition2);

            triggers.Add(tempTrigger2);

            // victoryConditions refers to "victoryPreConditions" by string and adds a 1.0f timer
            // flagged waitForOtherConditions, as in the other nodes.
            Trigger tempTrigger3 = new Trigger();
            tempTrigger3.idString = "victoryConditions";

            tempTrigger3.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tempTriggerCondition = new TriggerConditionTriggersCompleted();
            tempTriggerCondition.triggerStrings.Add("victoryPreConditions");

            tempTrigger3.conditions.Add(tempTriggerCondition);

            TriggerConditionTimer tempTriggerCondition3 = new TriggerConditionTimer();
            tempTriggerCondition3.timeRemaining = 1.0f;
            tempTriggerCondition3.tiedToSystem = false;
            tempTriggerCondition3.waitForOtherConditions = true;
            tempTrigger3.conditions.Add(tempTriggerCondition3);

            AddVictoryTriggerResults(inGame, tempTrigger3);

            triggers.Add(tempTrigger3);
        }

    }
}
