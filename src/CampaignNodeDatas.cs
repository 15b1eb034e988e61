/*
 * Builds the contents of campaign map nodes by filling the level fields, enemyPlayers,
 * dialogueScreens and triggers of a CampaignNodeData. NodeArmada3 sizes an enemy fleet from the
 * value of the player's flagship modules, then sets up a branching dialogue and two triggers that
 * steer one fighter group placed at a fixed point. NodeBastion1 reads the relationship with the
 * character "corsair's bastion" and the current quests to pick which node builder runs.
 * NodeBastion1_1 offers a pair of quests aimed at a base node that it finds by searching the
 * campaign map. The numbers passed to CampaignPossibleNextScreen match the order in which each
 * builder appends its screens, counting from 0.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Sets up a skirmish node whose enemy fleet grows with the player's flagship. inGame
        /// supplies campaign state and unit type data, and inSeed is passed to every InitDialogue
        /// call this method makes.
        /// </summary>
        public void NodeArmada3(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "armada1";
            levelSystemWidth = 2000000;
            levelSystemLength = 2000000;
            levelType = 1;

            salvagesOreMultiplier = 0.0f;
            salvagesCreditsMultiplier = 0.0f;
            hasForcedUnitSet = true;
            usesForcedUnitCount = true;
            allowFlagship = true;
            allowCommandShip = false;

            // The owner string "enemy1" is also the key used by each battle option's enemiesList
            // and by both triggers' owners filter, so all of them must change together.
            CampaignFleetData enemyData = new CampaignFleetData();
            enemyData.owner = "enemy1";
            enemyData.faction = "union";
            enemyData.team = 2;
            enemyData.color = Color.Red;
            enemyData.hasFleetPortal = false;
            enemyData.campaignRushOverride = true;
            enemyData.minimumAggression = 20;

            UnitTypeInfo unitTypeInfo;
            // The enemy budget starts at a base of 500 before any modules are added. For example,
            // one weapon module costing 400 adds 600 and one other module costing 300 adds 300,
            // for a total of 1400.
            float playerFleetCost = 500;
            for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; ++i)
            {
                // A unit counts only when it is both attached to the flagship and flagged as a
                // flagship module. Weapon modules weigh 1.5 times their campaign cost, and every
                // other unit in the fleet adds nothing.
                if (inGame.campaignData.campaignFleetData.fleetUnits[i].isAttachedToFlagship == true &&
                    inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule == true)
                {
                    unitTypeInfo = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[i].type);
                    if (inGame.campaignData.campaignFleetData.fleetUnits[i].isWeaponModule == true)
                    {
                        playerFleetCost += unitTypeInfo.baseCostCreditsCampaign * 1.5f;
                    }
                    else
                    {
                        playerFleetCost += unitTypeInfo.baseCostCreditsCampaign;
                    }
                }
            }
            // The shared chosenUnits list is emptied on every call of this node. The cost loop
            // above reads fleetUnits rather than this list, so clearing it afterwards does not
            // change the total.
            inGame.campaignData.chosenUnits.Clear();

            // The budget is clamped to the range 1000 to 3000. A fleet with no flagship modules
            // keeps the base of 500 and is raised to 1000, while a total of 3600 is cut to 3000.
            if (playerFleetCost > 3000)
            {
                playerFleetCost = 3000;
            }
            if (playerFleetCost < 1000)
            {
                playerFleetCost = 1000;
            }

            // The first fighter group has a fixed count of one and a special start position. The
            // two triggers at the end of this method select enemy fighter groups within 10000 of
            // this same point (120000, 0, 120000), so moving it means moving their centres too.
            CampaignFleetMakeup fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UFighterGroup";
            unitTypeInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            fleetMakeup.number = 1;
            fleetMakeup.hasSpecialStartPos = true;
            fleetMakeup.specialStartPos = new Vector3(120000, 0, 120000);
            enemyData.fleetMakeup.Add(fleetMakeup);

            // The second fighter group is sized from the budget. For example, with a budget of
            // 1400 and a group cost of 100, the count is 1400 / 100 = 14 and 14 * 0.2 = 2.8, which
            // the int cast truncates to 2.
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UFighterGroup";
            unitTypeInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            // A zero campaign cost would divide by zero, so the count is then left unset and the
            // makeup keeps whatever number a new CampaignFleetMakeup starts with.
            if (unitTypeInfo.baseCostCreditsCampaign != 0)
            {
                float number = playerFleetCost / unitTypeInfo.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(number * 0.2f);
            }
            enemyData.fleetMakeup.Add(fleetMakeup);
            // unitTypeInfo is looked up again for each type that follows, so every count below is
            // divided by that type's own cost, with the shares 0.2, 0.05, 0.05, 0.1 and 0.05.
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UHeavyFighterGroup";
            unitTypeInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (unitTypeInfo.baseCostCreditsCampaign != 0)
            {
                float number = playerFleetCost / unitTypeInfo.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(number * 0.2f);
            }
            enemyData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            // At a share of 0.05, small budgets can round down to none. For example, a budget of
            // 1000 and a cost of 250 give 4 * 0.05 = 0.2, which truncates to 0 frigates.
            fleetMakeup.type = "frigate1GroupU";
            unitTypeInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (unitTypeInfo.baseCostCreditsCampaign != 0)
            {
                float number = playerFleetCost / unitTypeInfo.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(number * 0.05f);
            }
            enemyData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate3GroupU";
            unitTypeInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (unitTypeInfo.baseCostCreditsCampaign != 0)
            {
                float number = playerFleetCost / unitTypeInfo.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(number * 0.05f);
            }
            enemyData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            // This type takes the 0.1 share, twice that of the other frigates. A budget of 3000
            // and a cost of 150 give 20 * 0.1 = 2.
            fleetMakeup.type = "frigate4GroupU";
            unitTypeInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (unitTypeInfo.baseCostCreditsCampaign != 0)
            {
                float number = playerFleetCost / unitTypeInfo.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(number * 0.1f);
            }
            enemyData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "uAssaultCruiser";
            unitTypeInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (unitTypeInfo.baseCostCreditsCampaign != 0)
            {
                float number = playerFleetCost / unitTypeInfo.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(number * 0.05f);
            }
            enemyData.fleetMakeup.Add(fleetMakeup);
            // The enemy is registered only after all six makeups are added, as one entry in
            // enemyPlayers.
            enemyPlayers.Add(enemyData);

            // Screen 0 is the opening event of the node. The later screens 1 to 6 are reached
            // through possibleNextScreens entries, which refer to them by their position in
            // dialogueScreens.
            CampaignDialogueData dialogueScreen = new CampaignDialogueData();
            dialogueScreen.eventDescription = "An Imperial armada has reached this sector. Our flagship has been separated from our fleet and pulled into a trap. " +
                "An Imperial fleet has positioned itself between our flagship and the nearest fleet portal.";
            dialogueScreen.eventImageDescription = "[image][5.377][7.5][FSEmpire][n][L][.025]\n ";
            CampaignDialogueOption option = new CampaignDialogueOption();
            option.optionText = "1. Attempt to contact the fleet";
            option.resultType = "changeScreen";
            // The weights 0.2, 0.3 and 0.5 add up to 1.0 across screens 1, 2 and 3, which are the
            // ignored hail, the fleet warping out and the leader answering.
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.2f));
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.3f));
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 0.5f));
            // The battle option uses trigger set 1, the same set both triggers below register for,
            // so those triggers belong to this fight. Its enemiesList names the fleet built above
            // by its owner string.
            option = new CampaignDialogueOption();
            option.optionText = "1. Battle";
            option.resultType = "battle";
            option.triggerSet = 1;
            option.enemiesList.Add("enemy1");
            option.retreatResult = "escape";
            option.salvagesOreMultiplier = 0.0f;
            option.salvagesCreditsMultiplier = 0.0f;
            // Each outcome copies triggerSet from its option so the two stay paired. Its first
            // result screen is filled by InitDialogue with the key "battleResults1", and its
            // second is a plain "Empty sector" screen with a single continue option.
            CampaignBattleOutcome outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            CampaignDialogueData outcomeData = new CampaignDialogueData();
            outcomeData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            outcome.resultDialogueData.Add(outcomeData);
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreen.dialogueOptions.Add(option);
            option = new CampaignDialogueOption();
            option.optionText = "3. Continue";
            option.resultType = "continue";
            // This outcome reads triggerSet from the continue option, which this method never
            // assigns, so it carries whatever value a new CampaignDialogueOption holds.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreens.Add(dialogueScreen);

            // Screen 1 leaves only a fight. It uses the same trigger set 1, the same enemy and the
            // same two-screen outcome as the battle option on screen 0.
            dialogueScreen = new CampaignDialogueData();
            dialogueScreen.eventDescription = "The enemy fleet ignores your attempts to communicate and moves into attack formation.";
            option = new CampaignDialogueOption();
            option.optionText = "1. Battle";
            option.resultType = "battle";
            option.triggerSet = 1;
            option.enemiesList.Add("enemy1");
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcomeData = new CampaignDialogueData();
            outcomeData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            outcome.resultDialogueData.Add(outcomeData);
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreen.dialogueOptions.Add(option);
            option = new CampaignDialogueOption();
            option.optionText = "2. Continue";
            option.resultType = "continue";
            dialogueScreens.Add(dialogueScreen);

            // Screen 2 offers only continue, but it still gets a battle outcome whose trigger set
            // is read from that continue option.
            dialogueScreen = new CampaignDialogueData();
            dialogueScreen.eventDescription = "The pirate fleet warps out of the system before you can contact them";
            option = new CampaignDialogueOption();
            option.optionText = "2. Continue";
            option.resultType = "continue";
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcomeData = new CampaignDialogueData();
            outcomeData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            outcome.resultDialogueData.Add(outcomeData);
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreen.dialogueOptions.Add(option);
            dialogueScreens.Add(dialogueScreen);

            // Screen 3 splits the offer. Accepting goes to screen 4 or screen 5 with equal weights
            // of 0.5, and declining starts the trigger set 1 battle against "enemy1".
            dialogueScreen = new CampaignDialogueData();
            dialogueScreen.eventDescription = "The leader of the small fleet answers your hails.\n\n\"We don't want trouble, we'll give you some of the ships from our latest raid if you let us go.\"";
            option = new CampaignDialogueOption();
            option.optionText = "1. Accept their offer";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 0.5f));
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 0.5f));
            dialogueScreen.dialogueOptions.Add(option);
            option = new CampaignDialogueOption();
            option.optionText = "1. Decline the offer and attack the pirates";
            option.resultType = "battle";
            option.triggerSet = 1;
            option.enemiesList.Add("enemy1");
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcomeData = new CampaignDialogueData();
            outcomeData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            outcome.resultDialogueData.Add(outcomeData);
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreen.dialogueOptions.Add(option);
            dialogueScreens.Add(dialogueScreen);

            // Screen 4 is one of the two reward branches. It hands over two fighter groups through
            // unitsToGive, each at half health and each with its own campaign unit id.
            dialogueScreen = new CampaignDialogueData();
            dialogueScreen.eventDescription = "You accept the pirates' offer and gain additional ships";
            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "continue";
            unitTypeInfo = inGame.LookupUnitTypeInfo("UFighterGroup");
            CampaignFleetUnit tempUnit = new CampaignFleetUnit();
            tempUnit.type = "UFighterGroup";
            // The group starts at half its maximum health. For example, a maxHealth of 1000 gives
            // 500, and with 4 selection objects each sub-unit gets 500 / 4 = 125.
            tempUnit.currentHealth = unitTypeInfo.maxHealth * 0.5f;
            tempUnit.selectionObjects = new List<CampaignFleetUnit>();
            tempUnit.id = inGame.NextNewCampaignUnitID();
            // One sub-unit of selectionObjectType is built for each selection object, and the
            // group health is split evenly among them. When numSelectionObjects is 0 the loop does
            // not run, so the division never happens.
            for (int i = 0; i < unitTypeInfo.numSelectionObjects; ++i)
            {
                CampaignFleetUnit tempUnit2 = new CampaignFleetUnit();
                tempUnit2.type = unitTypeInfo.selectionObjectType;
                tempUnit2.currentHealth = tempUnit.currentHealth / unitTypeInfo.numSelectionObjects;
                tempUnit.selectionObjects.Add(tempUnit2);
            }
            option.unitsToGive.Add(tempUnit);
            // The second group reuses unitTypeInfo from the UFighterGroup lookup above, because
            // nothing has reassigned it in between. It draws a fresh id from
            // NextNewCampaignUnitID.
            tempUnit = new CampaignFleetUnit();
            tempUnit.type = "UFighterGroup";
            tempUnit.currentHealth = unitTypeInfo.maxHealth * 0.5f;
            tempUnit.selectionObjects = new List<CampaignFleetUnit>();
            tempUnit.id = inGame.NextNewCampaignUnitID();
            for (int i = 0; i < unitTypeInfo.numSelectionObjects; ++i)
            {
                CampaignFleetUnit tempUnit2 = new CampaignFleetUnit();
                tempUnit2.type = unitTypeInfo.selectionObjectType;
                tempUnit2.currentHealth = tempUnit.currentHealth / unitTypeInfo.numSelectionObjects;
                tempUnit.selectionObjects.Add(tempUnit2);
            }
            option.unitsToGive.Add(tempUnit);
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreen.dialogueOptions.Add(option);
            dialogueScreens.Add(dialogueScreen);

            // Screen 5 is the other reward branch. It gives a single frigate1GroupU at half
            // health, built the same way as the fighter groups on screen 4.
            dialogueScreen = new CampaignDialogueData();
            dialogueScreen.eventDescription = "You accept the pirates' offer and gain additional ships";
            option = new CampaignDialogueOption();
            option.optionText = "1. Continue";
            option.resultType = "continue";
            unitTypeInfo = inGame.LookupUnitTypeInfo("frigate1GroupU");
            tempUnit = new CampaignFleetUnit();
            tempUnit.type = "frigate1GroupU";
            tempUnit.currentHealth = unitTypeInfo.maxHealth * 0.5f;
            tempUnit.selectionObjects = new List<CampaignFleetUnit>();
            tempUnit.id = inGame.NextNewCampaignUnitID();
            for (int i = 0; i < unitTypeInfo.numSelectionObjects; ++i)
            {
                CampaignFleetUnit tempUnit2 = new CampaignFleetUnit();
                tempUnit2.type = unitTypeInfo.selectionObjectType;
                tempUnit2.currentHealth = tempUnit.currentHealth / unitTypeInfo.numSelectionObjects;
                tempUnit.selectionObjects.Add(tempUnit2);
            }
            option.unitsToGive.Add(tempUnit);
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreen.dialogueOptions.Add(option);
            dialogueScreens.Add(dialogueScreen);

            // Screen 6 has no text or options set here; all of its content comes from InitDialogue
            // with the key "battleResults1".
            dialogueScreen = new CampaignDialogueData();
            dialogueScreen.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueScreen);

            // The trigger registers for set 1 with no conditions added. Its selection is limited
            // to a circle of radius 10000 around the first makeup's start point, and it matches
            // only units of type UFighterGroup owned by "enemy1".
            Trigger trigger = new Trigger();
            trigger.idString = "triggerIgnore";
            trigger.triggerSets.Add(1);
            TriggerResultIgnoreUnitAI ignoreResult = new TriggerResultIgnoreUnitAI();
            // Init receives the game before the selection fields are filled in. The selection
            // block that follows is the same one the order trigger repeats below.
            ignoreResult.Init(inGame);
            ignoreResult.updateSelectedIDs = true;
            ignoreResult.triggerUpdateSelectedIDs.entireMap = false;
            ignoreResult.triggerUpdateSelectedIDs.position = new Vector3(120000, 0, 120000);
            ignoreResult.triggerUpdateSelectedIDs.radius = 10000;
            ignoreResult.triggerUpdateSelectedIDs.matchType = true;
            ignoreResult.triggerUpdateSelectedIDs.matchPlayer = true;
            ignoreResult.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            ignoreResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trigger.results.Add(ignoreResult);
            triggers.Add(trigger);

            // The scout trigger waits on a timer of 1 tied to the system. It then gives the same
            // circle of enemy fighter groups an attackNearest order toward (-500000, 0, -500000),
            // clearing any move orders they already have.
            Trigger orderTrigger = new Trigger();
            orderTrigger.idString = "scoutPlayer";
            orderTrigger.triggerSets.Add(1);
            TriggerConditionTimer timerCond = new TriggerConditionTimer();
            timerCond.timeRemaining = 1;
            timerCond.tiedToSystem = true;
            orderTrigger.conditions.Add(timerCond);
            TriggerResultOrderUnits orderResult = new TriggerResultOrderUnits();
            orderResult.orderType = "attackNearest";
            orderResult.destination = new Vector3(-500000, 0, -500000);
            orderResult.updateSelectedIDs = true;
            orderResult.clearMoveOrders = true;
            orderResult.triggerUpdateSelectedIDs.entireMap = false;
            orderResult.triggerUpdateSelectedIDs.position = new Vector3(120000, 0, 120000);
            orderResult.triggerUpdateSelectedIDs.radius = 10000;
            orderResult.triggerUpdateSelectedIDs.matchType = true;
            orderResult.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            orderResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
            orderTrigger.results.Add(orderResult);
            triggers.Add(orderTrigger);
        }

        /// <summary>
        /// Chooses which builder fills this node. Choice 0 runs NodeEnemyFleet1, choice 1 runs
        /// NodeBastion1_1 and choice 2 runs NodeBastion1_2, and both inGame and inSeed are passed
        /// through unchanged.
        /// </summary>
        public void NodeBastion1(Game1 inGame, int inSeed)
        {
            int fleetTypeToChoose = 0;
            // The loop does not stop at the first match, so if several characters share the name,
            // the last one decides. A relationship above 0 picks 1, and 0 or below picks 2; for
            // example, a relationship of 3 gives 1 and 0 gives 2.
            for (int i = 0; i < inGame.campaignData.characters.Count; ++i)
            {
                if (inGame.campaignData.characters[i].name == "corsair's bastion")
                {
                    if (inGame.campaignData.characters[i].relationship > 0)
                    {
                        fleetTypeToChoose = 1;
                    }
                    else
                    {
                        fleetTypeToChoose = 2;
                    }
                }
            }

            // The quest checks run after the character check, so they override it. Holding
            // questCaptureTowers1, which NodeBastion1_1 hands out, or escorting "corsair's
            // bastion" in any quest forces choice 0.
            for (int i = 0; i < inGame.campaignData.quests.Count; ++i)
            {
                if (inGame.campaignData.quests[i].title == "questCaptureTowers1")
                {
                    fleetTypeToChoose = 0;
                }
                for (int j = 0; j < inGame.campaignData.quests[i].escortingPlayers.Count; ++j)
                {
                    if (inGame.campaignData.quests[i].escortingPlayers[j].owner == "corsair's bastion")
                    {
                        fleetTypeToChoose = 0;
                    }
                }
            }

            // Choice 2 is reached only when a character named "corsair's bastion" exists with a
            // relationship of 0 or less, and no quest condition reset the choice to 0.
            if (fleetTypeToChoose == 0)
            {
                NodeEnemyFleet1(inGame, inSeed);
            }
            else if (fleetTypeToChoose == 1)
            {
                NodeBastion1_1(inGame, inSeed);
            }
            else // fleetTypeToChoose == 2
            {
                NodeBastion1_2(inGame, inSeed);
            }
        }

        /// <summary>
        /// Builds the friendly pirate version of the node. It sets up a store and a defended pirate
        /// fleet, then lays out a hail screen, a quest offer screen and a result screen.
        /// </summary>
        public void NodeBastion1_1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "bastion1";
            levelSystemWidth = 2000000;
            levelSystemLength = 2000000;
            levelType = 1;

            SetupStore(inGame);

            CampaignFleetData enemyData = new CampaignFleetData();
            enemyData.owner = "enemy1";
            enemyData.faction = "union";
            enemyData.team = 2;
            enemyData.color = Color.Red;
            enemyData.hasFleetPortal = false;

            // A single fighter group with a fixed count of 1 opens the enemy makeup list.
            CampaignFleetMakeup fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UFighterGroup";
            fleetMakeup.number = 1;

            enemyData.fleetMakeup.Add(fleetMakeup);

            // The defense platforms are given as a percent of 0.3 rather than a count. Both
            // upgrades are set to 100 percent done, with type 1 at node index 0 and type 2 at node
            // index 1.
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "defensePlatform1";
            fleetMakeup.percent = 0.3f;
            CampaignUnitUpgrade tempUpgrade = new CampaignUnitUpgrade();
            tempUpgrade.percentDone = 100;
            tempUpgrade.upgradeType = 1;
            tempUpgrade.nodeIndex = 0;
            fleetMakeup.unitUpgrades.Add(tempUpgrade);
            tempUpgrade = new CampaignUnitUpgrade();
            tempUpgrade.percentDone = 100;
            tempUpgrade.upgradeType = 2;
            tempUpgrade.nodeIndex = 1;
            fleetMakeup.unitUpgrades.Add(tempUpgrade);

            enemyData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "uArtilleryCruiser";
            fleetMakeup.number = 2;

            enemyData.fleetMakeup.Add(fleetMakeup);

            // The planet cannon sets percent to 0 and number to 1. It is tied to the celestial
            // body "moon1" and offset by 1000 along x from it.
            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "planetCannon";
            fleetMakeup.percent = 0.0f;
            fleetMakeup.number = 1;
            fleetMakeup.celestialBodyName = "moon1";
            fleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);

            enemyData.fleetMakeup.Add(fleetMakeup);
            enemyPlayers.Add(enemyData);


            // On screen 0, accepting the message leads to screen 1 with a weight of 1.0, so that
            // branch always follows.
            CampaignDialogueData dialogueScreen = new CampaignDialogueData();
            dialogueScreen.eventDescription = "You are being hailed by a pirate fleet.";
            CampaignDialogueOption option = new CampaignDialogueOption();
            option.optionText = "1. Accept the message";
            option.resultType = "changeScreen";
            option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
            dialogueScreen.dialogueOptions.Add(option);
            // Attacking from this screen starts the trigger set 1 battle with no change to pirate
            // relations, unlike the attack option on screen 1, which costs 5.
            option = new CampaignDialogueOption();
            option.optionText = "2. Attack the pirate fleet";
            option.resultType = "battle";
            option.triggerSet = 1;
            option.enemiesList.Add("enemy1");
            CampaignBattleOutcome outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            CampaignDialogueData outcomeData = new CampaignDialogueData();
            outcomeData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            outcome.resultDialogueData.Add(outcomeData);
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            CampaignDialogueOption outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreen.dialogueOptions.Add(option);
            option = new CampaignDialogueOption();
            option.optionText = "3. Continue";
            option.resultType = "continue";
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreens.Add(dialogueScreen);

            // Screen 1 carries the proposal. Its accept option gets the quests only if a target
            // base node is found below.
            dialogueScreen = new CampaignDialogueData();
            dialogueScreen.eventDescription = "You there, Union fleet: we have a proposition for you. There's a nearby sector with a very valuable debris field " +
                "that we'd like to set up salvaging operations in, but it's been taken over by a mining corporation. We don't have the ships to capture it ourselves, but if " +
                "you help us out, we do have a few artillery cruisers that we can give to you once the job's finished.";
            dialogueScreen.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]\n ";
            option = new CampaignDialogueOption();
            option.optionText = "1. We'll help (Accept Quest)";
            option.resultType = "continue";

            // Node search starts at this node's own index, so only later map nodes are tried
            // first. The current node is skipped by the check nodesToSearch[i] != index.
            List<int> nodesToSearch = new List<int>();
            for (int i = index; i < inGame.campaignData.campaignMapData.mapNodes.Count; ++i)
            {
                nodesToSearch.Add(i);
            }
            // The value 1 marks that no node was found. The fallback search and the quest creation
            // below both test for it, so a match at node 1 reads the same as no match.
            int nodeIndexFound = 1;
            for (int i = 0; i < nodesToSearch.Count; ++i)
            {
                // A node qualifies when it is not owned by "player", has not been visited and is a
                // base.
                if (inGame.campaignData.campaignMapData.mapNodes[nodesToSearch[i]].owner != "player" &&
                    inGame.campaignData.campaignMapData.mapNodes[nodesToSearch[i]].visited == false &&
                    inGame.campaignData.campaignMapData.mapNodes[nodesToSearch[i]].isBase == true)
                {
                    // A node is also skipped when any objective of any existing quest already
                    // lists it in goToNodes, so a new offer never targets a sector another quest
                    // already points to.
                    bool quested = false;
                    for (int questIndex = 0; questIndex < inGame.campaignData.quests.Count; ++questIndex)
                    {
                        for (int objectiveIndex = 0; objectiveIndex < inGame.campaignData.quests[questIndex].objectives.Count; ++objectiveIndex)
                        {
                            for (int nodeIndex = 0; nodeIndex < inGame.campaignData.quests[questIndex].objectives[objectiveIndex].goToNodes.Count; ++nodeIndex)
                            {
                                if (nodesToSearch[i] == inGame.campaignData.quests[questIndex].objectives[objectiveIndex].goToNodes[nodeIndex])
                                {
                                    quested = true;
                                }
                            }
                        }
                    }
                    // The first node that qualifies wins. Setting i to Count ends the loop without
                    // a break.
                    if (quested == false && nodesToSearch[i] != index)
                    {
                        nodeIndexFound = nodesToSearch[i];
                        i = nodesToSearch.Count;
                    }
                }
            }
            // When the first pass finds nothing, the search restarts from node 1 and runs to the
            // end of the map, which takes in the nodes before this node's own index.
            if (nodeIndexFound == 1)
            {
                nodesToSearch = new List<int>();
                for (int i = 1; i < inGame.campaignData.campaignMapData.mapNodes.Count; ++i)
                {
                    nodesToSearch.Add(i);
                }
                nodeIndexFound = 1;
                for (int i = 0; i < nodesToSearch.Count; ++i)
                {
                    if (inGame.campaignData.campaignMapData.mapNodes[nodesToSearch[i]].owner != "player" &&
                        inGame.campaignData.campaignMapData.mapNodes[nodesToSearch[i]].visited == false &&
                        inGame.campaignData.campaignMapData.mapNodes[nodesToSearch[i]].isBase == true)
                    {
                        bool quested = false;
                        for (int questIndex = 0; questIndex < inGame.campaignData.quests.Count; ++questIndex)
                        {
                            for (int objectiveIndex = 0; objectiveIndex < inGame.campaignData.quests[questIndex].objectives.Count; ++objectiveIndex)
                            {
                                for (int nodeIndex = 0; nodeIndex < inGame.campaignData.quests[questIndex].objectives[objectiveIndex].goToNodes.Count; ++nodeIndex)
                                {
                                    if (nodesToSearch[i] == inGame.campaignData.quests[questIndex].objectives[objectiveIndex].goToNodes[nodeIndex])
                                    {
                                        quested = true;
                                    }
                                }
                            }
                        }
                        // Here i counts positions in the list, which starts at node 1, so
                        // the node number at that position is compared with index, as in the first search.
                        if (quested == false && nodesToSearch[i] != index)
                        {
                            nodeIndexFound = nodesToSearch[i];
                            i = nodesToSearch.Count;
                        }
                    }
                }
            }

            // When no node was found, the accept option is still added below but carries no
            // quests, so choosing it only continues.
            if (nodeIndexFound != 1)
            {
                // The first quest is hidden from the quest list and is complete on reaching the
                // node. Its win screen reloads the level "destroyMiningTowers", and its title is
                // the one NodeBastion1 checks for.
                CampaignQuest tempQuest = new CampaignQuest();
                tempQuest.showInQuestList = false;
                tempQuest.title = "questCaptureTowers1";
                // The found index is written into the text. For example, node 7 gives "Capture or
                // Destroy the scrap collectors in sector 7."
                tempQuest.description = "Capture or Destroy the scrap collectors in sector " + nodeIndexFound.ToString() + ".";
                CampaignQuestObjective tempQuestObjective = new CampaignQuestObjective();
                tempQuestObjective.parentQuest = tempQuest.title;
                tempQuestObjective.type = "moveToNode";
                tempQuestObjective.goToNodes.Add(nodeIndexFound);
                tempQuest.objectives.Add(tempQuestObjective);
                CampaignDialogueData tempData = new CampaignDialogueData();
                tempData.eventDescription = "Quest Complete";
                tempData.eventImageDescription = "[image][6.818][7.5][Pirate2][n][L][.025]\n ";
                CampaignDialogueOption tempOption = new CampaignDialogueOption();
                tempOption.optionText = "1. Continue";
                tempOption.resultType = "continue";
                tempOption.reloadLevel = true;
                tempOption.levelToReload = "destroyMiningTowers";
                tempData.dialogueOptions.Add(tempOption);
                tempQuest.dialogueScreensWon.Add(tempData);
                option.questsToGive.Add(tempQuest);

                // The second quest targets the same node but needs the node beaten rather than
                // merely reached. Its win screen holds the reward.
                tempQuest = new CampaignQuest();
                tempQuest.title = "questCaptureTowers2";
                tempQuest.description = "Capture or Destroy the scrap collectors in sector " + nodeIndexFound.ToString() + ".";
                tempQuestObjective = new CampaignQuestObjective();
                tempQuestObjective.parentQuest = tempQuest.title;
                tempQuestObjective.type = "beatNode";
                tempQuestObjective.goToNodes.Add(nodeIndexFound);
                tempQuest.objectives.Add(tempQuestObjective);
                tempData = new CampaignDialogueData();
                tempData.eventDescription = "Quest Complete";
                tempOption = new CampaignDialogueOption();
                tempOption.optionText = "1. Accept Reward: Artillery Cruiser x 2";
                tempOption.resultType = "continue";
                // manage pirate relations here
                CampaignFactionAffect tempAffect = new CampaignFactionAffect();
                tempAffect.factionName = "corsair's bastion";
                tempAffect.relationshipChange = 5;
                tempOption.factionAffects.Add(tempAffect);

                UnitTypeInfo tempUnitTypeInfo = inGame.LookupUnitTypeInfo("uArtilleryCruiser");
                // Two artillery cruisers are given at full maximum health, each with its own id.
                // Unlike the half-health units in NodeArmada3, they get no selection objects.
                for (int i = 0; i < 2; ++i)
                {
                    CampaignFleetUnit tempUnit = new CampaignFleetUnit();
                    tempUnit.type = "uArtilleryCruiser";
                    tempUnit.id = inGame.NextNewCampaignUnitID();
                    tempUnit.currentHealth = inGame.LookupUnitTypeInfo(tempUnit.type).maxHealth;
                    tempOption.unitsToGive.Add(tempUnit);
                }

                tempData.dialogueOptions.Add(tempOption);
                tempQuest.dialogueScreensWon.Add(tempData);
                option.questsToGive.Add(tempQuest);
            }

            // The accept option is added whether or not quests were attached to it.
            dialogueScreen.dialogueOptions.Add(option);
            // This outcome copies triggerSet from the accept option, which has no trigger set
            // assigned here, and uses the same two result screens as the battle outcomes.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcomeData = new CampaignDialogueData();
            outcomeData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            outcome.resultDialogueData.Add(outcomeData);
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            // Rejecting the offer starts the trigger set 1 battle and lowers relations with
            // "corsair's bastion" by 5. That can tip a positive relationship of 5 or less down to
            // 0 or below, and so change which builder NodeBastion1 picks next time.
            option = new CampaignDialogueOption();
            option.optionText = "2. Reject the pirates' offer and attack";
            option.resultType = "battle";
            option.triggerSet = 1;
            option.enemiesList.Add("enemy1");
            CampaignFactionAffect tempAffect2 = new CampaignFactionAffect();
            tempAffect2.factionName = "corsair's bastion";
            tempAffect2.relationshipChange = -5;
            option.factionAffects.Add(tempAffect2);
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcomeData = new CampaignDialogueData();
            outcomeData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            outcome.resultDialogueData.Add(outcomeData);
            outcomeData = new CampaignDialogueData();
            outcomeData.eventDescription = "Empty sector";
            outcomeOption = new CampaignDialogueOption();
            outcomeOption.optionText = "1. Continue";
            outcomeOption.resultType = "continue";
            outcomeData.dialogueOptions.Add(outcomeOption);
            outcome.resultDialogueData.Add(outcomeData);
            dialogueScreen.battleOutcomes.Add(outcome);
            dialogueScreen.dialogueOptions.Add(option);
            // Leaving changes no relations and adds no outcome.
            option = new CampaignDialogueOption();
            option.optionText = "3. Decline the offer and leave this sector";
            option.resultType = "continue";
            dialogueScreen.dialogueOptions.Add(option);
            dialogueScreens.Add(dialogueScreen);

            // Screen 2 is filled entirely by InitDialogue with the key "battleResults1", as in
            // NodeArmada3.
            dialogueScreen = new CampaignDialogueData();
            dialogueScreen.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueScreen);
        }
    }
}
