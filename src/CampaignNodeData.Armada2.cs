/*
 * Builds one warfare-mode campaign node: half of the player's eligible ships are picked at random
 * from a seed, and they face an enemy fleet whose size comes from those ships' cost. NodeArmada2
 * first sets the level fields and fills the shared chosenUnits list on inGame.campaignData. It
 * then prices the chosen ships, caps the total and turns it into group counts for the enemy1
 * fleet. Next it adds dialogue screens, and the order they are added in sets the numbers that
 * screen-change options point to. Last, it adds two triggers in set 1 that act on one enemy
 * fighter group placed at a fixed point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        #region Warfare Mode

        /// <summary>
        /// Adds to enemyPlayers, dialogueScreens and triggers and never clears them, so each call
        /// appends another full set. Clearing and refilling inGame.campaignData.chosenUnits is a
        /// side effect on shared campaign state. The same inSeed drives the unit draw and is passed
        /// to every InitDialogue call.
        /// </summary>
        public void NodeArmada2(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "armada1";
            // The system is 2,000,000 by 2,000,000; the fixed points used below (120000 and
            // -500000 on X and Z) are given in the same units.
            levelSystemWidth = 2000000;
            levelSystemLength = 2000000;
            levelType = 1;

            // Salvage yields zero ore and credits at node level; the first battle option sets the
            // same zeros on its own fields.
            salvagesOreMultiplier = 0.0f;
            salvagesCreditsMultiplier = 0.0f;

            hasForcedUnitSet = true;

            // This field is read back at the draw below, and it is set true here, so the
            // count-based branch is the one this method takes.
            usesForcedUnitCount = true;

            allowFlagship = true;
            allowCommandShip = false;

            //setup enemy fleet
            CampaignFleetData newFleetData = new CampaignFleetData();
            // The string enemy1 is the key that each battle option's enemiesList and both
            // triggers' owner filters use, so it has to change everywhere at once.
            newFleetData.owner = "enemy1";
            newFleetData.faction = "union";
            newFleetData.team = 2;
            newFleetData.color = Color.Red;
            newFleetData.hasFleetPortal = false;
            newFleetData.campaignRushOverride = true;

            UnitTypeInfo info;

            // Sums the campaign cost of every ship that is neither a flagship module nor a
            // CommandShip. The cost-based branch uses this total as its target, and it is reset
            // before the enemy fleet is sized.
            float combinedPlayerCredits = 0;
            for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                if (inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule == false
                    && inGame.campaignData.campaignFleetData.fleetUnits[i].type != "CommandShip")
                {
                    info = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[i].type);
                    combinedPlayerCredits += info.baseCostCreditsCampaign;
                }
            }
            // chosenUnits sits on the shared campaign data, so it is emptied first; otherwise ids
            // from an earlier node would stay and be priced in below.
            inGame.campaignData.chosenUnits.Clear();
            // Holds the same ships the first loop priced, so both use one rule; removing entries
            // from this list leaves the fleet itself unchanged.
            List<CampaignFleetUnit> availableUnits = new List<CampaignFleetUnit>();
            for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                if (inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule == false
                    && inGame.campaignData.campaignFleetData.fleetUnits[i].type != "CommandShip")
                {
                    availableUnits.Add(inGame.campaignData.campaignFleetData.fleetUnits[i]);
                }
            }
            // This guard counts all fleet units, flagship modules and the CommandShip included.
            // When it fails, chosenUnits stays empty, the priced total becomes 0 and every scaled
            // enemy group gets no count assigned.
            if (inGame.campaignData.campaignFleetData.fleetUnits.Count > 1)
            {
                // Seeding with inSeed makes the same fleet, in the same list order, yield the same
                // chosen ships each time the node is built.
                Random rand = new Random(inSeed);

                if (usesForcedUnitCount)
                {
                    // Integer division rounds down: 7 eligible ships give 3 draws, and 1 eligible
                    // ship gives none.
                    int unitsToChoose = availableUnits.Count / 2;
                    for (int i = 0; i < unitsToChoose; i++)
                    {
                        // The upper bound of Next is exclusive, so the index is always valid.
                        // RemoveAt right after the pick keeps any ship from being chosen twice.
                        int unitNumber = rand.Next(0, availableUnits.Count);

                        inGame.campaignData.chosenUnits.Add(availableUnits[unitNumber].id);

                        availableUnits.RemoveAt(unitNumber);
                    }
                }
                else
                {
                    float currentCost = 0;
                    // Draws ships until their summed cost reaches half of the full eligible total;
                    // the last draw can overshoot that half.
                    while (currentCost < combinedPlayerCredits / 2)
                    {
                        int unitNumber = rand.Next(0, availableUnits.Count);

                        inGame.campaignData.chosenUnits.Add(availableUnits[unitNumber].id);
                        info = inGame.LookupUnitTypeInfo(availableUnits[unitNumber].type);
                        availableUnits.RemoveAt(unitNumber);
                        currentCost += info.baseCostCreditsCampaign;
                    }
                }
            }
            // Reprices only the chosen ships by matching each chosen id against the fleet list.
            // Each fleet unit with a matching id adds its type's campaign cost, so this total, not
            // the full fleet, sizes the enemy.
            combinedPlayerCredits = 0;
            for (int i = 0; i < inGame.campaignData.chosenUnits.Count; i++)
            {
                for (int j = 0; j < inGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                {
                    if (inGame.campaignData.chosenUnits[i] == inGame.campaignData.campaignFleetData.fleetUnits[j].id)
                    {
                        info = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[j].type);
                        combinedPlayerCredits += info.baseCostCreditsCampaign;
                    }
                }
            }
            // Caps the budget so a large player fleet still meets an enemy no bigger than 5000
            // credits' worth of groups.
            if (combinedPlayerCredits > 5000)
            {
                combinedPlayerCredits = 5000;
            }

            CampaignFleetMakeup fleetMakeup = new CampaignFleetMakeup();

            fleetMakeup = new CampaignFleetMakeup();
            // This single fighter group is fixed at 1 and never scaled, so it exists even when the
            // budget is 0. Its start point is the point both triggers below centre on.
            fleetMakeup.type = "UFighterGroup";
            info = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            fleetMakeup.number = 1;
            fleetMakeup.hasSpecialStartPos = true;
            fleetMakeup.specialStartPos = new Vector3(120000, 0, 120000);
            newFleetData.fleetMakeup.Add(fleetMakeup);
            fleetMakeup = new CampaignFleetMakeup();
            // This second UFighterGroup entry is the scaled one and has no special start position.
            fleetMakeup.type = "UFighterGroup";
            info = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (info.baseCostCreditsCampaign != 0)
            {
                // Example: a budget of 5000 and a cost of 250 give 20 buildable, and 20 × 0.2 = 4
                // groups. The cast truncates, so 4000 / 500 = 8 and 8 × 0.05 = 0.4 give 0 groups.
                // When the cost is 0, the division is skipped and number is not assigned here.
                float howManyCanBuild = combinedPlayerCredits / info.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(howManyCanBuild * 0.2f);
            }
            newFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UHeavyFighterGroup";
            info = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            // info is looked up again for each group below, so every group divides by its own
            // cost. The shares 0.2, 0.05, 0.05, 0.1 and 0.05 apply to each type's own count.
            if (info.baseCostCreditsCampaign != 0)
            {
                float howManyCanBuild = combinedPlayerCredits / info.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(howManyCanBuild * 0.2f);
            }
            newFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate1GroupU";
            info = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (info.baseCostCreditsCampaign != 0)
            {
                float howManyCanBuild = combinedPlayerCredits / info.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(howManyCanBuild * 0.05f);
            }
            newFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate3GroupU";
            info = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (info.baseCostCreditsCampaign != 0)
            {
                float howManyCanBuild = combinedPlayerCredits / info.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(howManyCanBuild * 0.05f);
            }
            newFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate4GroupU";
            info = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (info.baseCostCreditsCampaign != 0)
            {
                float howManyCanBuild = combinedPlayerCredits / info.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(howManyCanBuild * 0.1f);
            }
            newFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "uAssaultCruiser";
            info = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (info.baseCostCreditsCampaign != 0)
            {
                float howManyCanBuild = combinedPlayerCredits / info.baseCostCreditsCampaign;
                fleetMakeup.number = (int)(howManyCanBuild * 0.05f);
            }
            newFleetData.fleetMakeup.Add(fleetMakeup);

            // The enemy fleet is registered only after all its groups are added.
            enemyPlayers.Add(newFleetData);

            //initial screen
            CampaignDialogueData screen = new CampaignDialogueData();
            // First screen added to dialogueScreens, so it sits at position 0. The numbers passed
            // to CampaignPossibleNextScreen line up with these positions.
            screen.eventDescription = "An Imperial armada has reached this sector. Our flagship and a portion of our fleet have been separated and pulled into a trap. A large Imperial fleet has positioned itself between our ships and the nearest fleet portal.";
            screen.eventImageDescription = "[image][5.377][7.5][FSEmpire][n][L][.025]\n ";

            CampaignDialogueOption optionN = new CampaignDialogueOption();
            optionN.optionText = "1. Attempt to contact the fleet";
            optionN.resultType = "changeScreen";
            optionN.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.2f));
            optionN.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.3f));
            optionN.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 0.5f));

            optionN = new CampaignDialogueOption();
            optionN.optionText = "1. Battle";
            // A battle option uses trigger set 1, the same set both triggers below join, and names
            // enemy1 as the opponent. A retreat from this battle leads to the result escape.
            optionN.resultType = "battle";
            optionN.triggerSet = 1;
            optionN.enemiesList.Add("enemy1");
            optionN.retreatResult = "escape";
            optionN.salvagesOreMultiplier = 0;
            optionN.salvagesCreditsMultiplier = 0;
            CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
            // The outcome copies the option's trigger set so it stays paired with the battle that
            // option starts.
            battleOutcome2.triggerSet = optionN.triggerSet;
            battleOutcome2.reconDescription = "Empty sector";
            CampaignDialogueData screen2 = new CampaignDialogueData();
            // InitDialogue builds the battle results screen from the same seed. A plain Empty
            // sector screen with one continue option follows it in the same outcome.
            screen2.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome2.resultDialogueData.Add(screen2);
            screen2 = new CampaignDialogueData();
            screen2.eventDescription = "Empty sector";
            CampaignDialogueOption optionN2 = new CampaignDialogueOption();
            optionN2.optionText = "1. Continue";
            optionN2.resultType = "continue";
            screen2.dialogueOptions.Add(optionN2);
            battleOutcome2.resultDialogueData.Add(screen2);

            screen.battleOutcomes.Add(battleOutcome2);
            screen.dialogueOptions.Add(optionN);

            optionN = new CampaignDialogueOption();
            optionN.optionText = "3. Continue";
            optionN.resultType = "continue";
            CampaignBattleOutcome battleOutcome3 = new CampaignBattleOutcome();
            battleOutcome3.triggerSet = optionN.triggerSet;
            battleOutcome3.reconDescription = "Empty sector";
            CampaignDialogueData screen3 = new CampaignDialogueData();
            screen3.eventDescription = "Empty sector";
            optionN2 = new CampaignDialogueOption();
            optionN2.optionText = "1. Continue";
            optionN2.resultType = "continue";
            screen3.dialogueOptions.Add(optionN2);
            battleOutcome3.resultDialogueData.Add(screen3);
            screen.battleOutcomes.Add(battleOutcome3);

            // Only the options passed to screen.dialogueOptions.Add are attached to this screen.
            dialogueScreens.Add(screen);

            //add screen for response
            screen = new CampaignDialogueData();
            // Position 1: the enemy refuses contact, and the only attached option is another
            // battle in set 1 against enemy1.
            screen.eventDescription = "The enemy fleet ignores your attempts to communicate and moves into attack formation.";

            optionN = new CampaignDialogueOption();
            optionN.optionText = "1. Battle";
            optionN.resultType = "battle";
            optionN.triggerSet = 1;
            optionN.enemiesList.Add("enemy1");
            CampaignBattleOutcome battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = optionN.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            CampaignDialogueData screen1 = new CampaignDialogueData();
            screen1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome.resultDialogueData.Add(screen1);
            screen1 = new CampaignDialogueData();
            screen1.eventDescription = "Empty sector";
            CampaignDialogueOption optionN1 = new CampaignDialogueOption();
            optionN1.optionText = "1. Continue";
            optionN1.resultType = "continue";
            screen1.dialogueOptions.Add(optionN1);
            battleOutcome.resultDialogueData.Add(screen1);

            // The outcome is attached before its option, which mirrors the order used on the first
            // screen.
            screen.battleOutcomes.Add(battleOutcome);
            screen.dialogueOptions.Add(optionN);

            optionN = new CampaignDialogueOption();
            optionN.optionText = "2. Continue";
            optionN.resultType = "continue";

            dialogueScreens.Add(screen);


            //add screen for response
            screen = new CampaignDialogueData();
            // Position 2: the screen has a single continue option, with an outcome built the same
            // way as the battle outcomes.
            screen.eventDescription =
                "The pirate fleet warps out of the system before you can contact them";

            optionN = new CampaignDialogueOption();
            optionN.optionText = "2. Continue";
            optionN.resultType = "continue";
            CampaignBattleOutcome battleOutcome1 = new CampaignBattleOutcome();
            battleOutcome1.triggerSet = optionN.triggerSet;
            battleOutcome1.reconDescription = "Empty sector";
            CampaignDialogueData screen4 = new CampaignDialogueData();
            screen4.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome1.resultDialogueData.Add(screen4);
            screen4 = new CampaignDialogueData();
            screen4.eventDescription = "Empty sector";
            CampaignDialogueOption optionN4 = new CampaignDialogueOption();
            optionN4.optionText = "1. Continue";
            optionN4.resultType = "continue";
            screen4.dialogueOptions.Add(optionN4);
            battleOutcome1.resultDialogueData.Add(screen4);

            screen.battleOutcomes.Add(battleOutcome1);
            screen.dialogueOptions.Add(optionN);

            dialogueScreens.Add(screen);


            //add screen for response
            screen = new CampaignDialogueData();
            // Position 3: the enemy offers ships in exchange for leaving.
            screen.eventDescription =
                "The leader of the small fleet answers your hails.\n\n\"We don't want trouble, we'll give you some of the ships from our latest raid if you let us go.\"";

            optionN = new CampaignDialogueOption();
            optionN.optionText = "1. Accept their offer";
            optionN.resultType = "changeScreen";
            // Accepting leads to position 4 or position 5, each with weight 0.5, so each reward
            // screen is equally weighted.
            optionN.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 0.5f));
            optionN.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 0.5f));

            screen.dialogueOptions.Add(optionN);

            optionN = new CampaignDialogueOption();
            // Declining starts the same kind of set 1 battle against enemy1 as the other battle
            // options.
            optionN.optionText = "1. Decline the offer and attack the pirates";
            optionN.resultType = "battle";
            optionN.triggerSet = 1;
            optionN.enemiesList.Add("enemy1");
            CampaignBattleOutcome battleOutcome4 = new CampaignBattleOutcome();
            battleOutcome4.triggerSet = optionN.triggerSet;
            battleOutcome4.reconDescription = "Empty sector";
            CampaignDialogueData screen5 = new CampaignDialogueData();
            screen5.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome4.resultDialogueData.Add(screen5);
            screen5 = new CampaignDialogueData();
            screen5.eventDescription = "Empty sector";
            CampaignDialogueOption optionN5 = new CampaignDialogueOption();
            optionN5.optionText = "1. Continue";
            optionN5.resultType = "continue";
            screen5.dialogueOptions.Add(optionN5);
            battleOutcome4.resultDialogueData.Add(screen5);

            screen.battleOutcomes.Add(battleOutcome4);
            screen.dialogueOptions.Add(optionN);

            dialogueScreens.Add(screen);


            //add screen for response
            screen = new CampaignDialogueData();
            // Position 4: the reward is two damaged UFighterGroup units.
            screen.eventDescription =
                "You accept the pirates' offer and gain additional ships";

            optionN = new CampaignDialogueOption();
            optionN.optionText = "1. Continue";
            optionN.resultType = "continue";

            info = inGame.LookupUnitTypeInfo("UFighterGroup");
            CampaignFleetUnit unitAward = new CampaignFleetUnit();
            unitAward.type = "UFighterGroup";
            // The group starts at half of its type's maximum health. That health is split evenly
            // over the sub-objects: maxHealth 1000 with 4 sub-objects gives 500 for the group and
            // 125 for each sub-object. With 0 sub-objects the loop does not run, so no division by
            // zero happens.
            unitAward.currentHealth = info.maxHealth * 0.5f;
            unitAward.selectionObjects = new List<CampaignFleetUnit>();
            // Each awarded group takes its own id from inGame; the sub-objects are given no id.
            unitAward.id = inGame.NextNewCampaignUnitID();

            CampaignFleetUnit unitAwardSub;

            for (int i = 0; i < info.numSelectionObjects; i++)
            {
                unitAwardSub = new CampaignFleetUnit();
                unitAwardSub.type = info.selectionObjectType;
                unitAwardSub.currentHealth = unitAward.currentHealth / info.numSelectionObjects;
                unitAward.selectionObjects.Add(unitAwardSub);
            }
            optionN.unitsToGive.Add(unitAward);
            // The second award is built the same way and reuses info from the UFighterGroup lookup
            // above, because the type is the same.
            unitAward = new CampaignFleetUnit();
            unitAward.type = "UFighterGroup";
            unitAward.currentHealth = info.maxHealth * 0.5f;
            unitAward.selectionObjects = new List<CampaignFleetUnit>();
            unitAward.id = inGame.NextNewCampaignUnitID();

            for (int i = 0; i < info.numSelectionObjects; i++)
            {
                unitAwardSub = new CampaignFleetUnit();
                unitAwardSub.type = info.selectionObjectType;
                unitAwardSub.currentHealth = unitAward.currentHealth / info.numSelectionObjects;
                unitAward.selectionObjects.Add(unitAwardSub);
            }
            optionN.unitsToGive.Add(unitAward);
            CampaignBattleOutcome battleOutcome5 = new CampaignBattleOutcome();
            battleOutcome5.triggerSet = optionN.triggerSet;
            battleOutcome5.reconDescription = "Empty sector";
            CampaignDialogueData screen6 = new CampaignDialogueData();
            screen6.eventDescription = "Empty sector";
            CampaignDialogueOption optionN6 = new CampaignDialogueOption();
            optionN6.optionText = "1. Continue";
            optionN6.resultType = "continue";
            screen6.dialogueOptions.Add(optionN6);
            battleOutcome5.resultDialogueData.Add(screen6);

            screen.battleOutcomes.Add(battleOutcome5);
            screen.dialogueOptions.Add(optionN);

            dialogueScreens.Add(screen);


            //add screen for response
            screen = new CampaignDialogueData();
            // Position 5: same text as position 4, but the reward is one frigate1GroupU group at
            // half health.
            screen.eventDescription =
                "You accept the pirates' offer and gain additional ships";

            optionN = new CampaignDialogueOption();
            optionN.optionText = "1. Continue";
            optionN.resultType = "continue";

            // info is looked up again here because this award is a different type from the fighter
            // awards above.
            info = inGame.LookupUnitTypeInfo("frigate1GroupU");
            unitAward = new CampaignFleetUnit();
            unitAward.type = "frigate1GroupU";
            unitAward.currentHealth = info.maxHealth * 0.5f;
            unitAward.selectionObjects = new List<CampaignFleetUnit>();
            unitAward.id = inGame.NextNewCampaignUnitID();

            for (int i = 0; i < info.numSelectionObjects; i++)
            {
                unitAwardSub = new CampaignFleetUnit();
                unitAwardSub.type = info.selectionObjectType;
                unitAwardSub.currentHealth = unitAward.currentHealth / info.numSelectionObjects;
                unitAward.selectionObjects.Add(unitAwardSub);
            }
            optionN.unitsToGive.Add(unitAward);
            CampaignBattleOutcome battleOutcome6 = new CampaignBattleOutcome();
            battleOutcome6.triggerSet = optionN.triggerSet;
            battleOutcome6.reconDescription = "Empty sector";
            CampaignDialogueData screen7 = new CampaignDialogueData();
            screen7.eventDescription = "Empty sector";
            CampaignDialogueOption optionN7 = new CampaignDialogueOption();
            optionN7.optionText = "1. Continue";
            optionN7.resultType = "continue";
            screen7.dialogueOptions.Add(optionN7);
            battleOutcome6.resultDialogueData.Add(screen7);

            screen.battleOutcomes.Add(battleOutcome6);
            screen.dialogueOptions.Add(optionN);


            dialogueScreens.Add(screen);


            //add screen for victory
            screen = new CampaignDialogueData();
            // Position 6: a results screen built by InitDialogue with the same seed.
            screen.InitDialogue(inGame, inSeed, "battleResults1", 0);

            dialogueScreens.Add(screen);



            //setup triggers
            Trigger trigger = new Trigger();
            // This trigger belongs to set 1 and is given no condition. Its result turns on
            // ignoring unit AI for the units it selects.
            trigger.idString = "triggerIgnore";
            trigger.triggerSets.Add(1);

            TriggerResultIgnoreUnitAI triggerResult = new TriggerResultIgnoreUnitAI();
            triggerResult.Init(inGame);
            triggerResult.updateSelectedIDs = true;
            triggerResult.triggerUpdateSelectedIDs.entireMap = false;
            // The point and the 10000 radius match the special start position of the single enemy
            // fighter group. The type and owner lists name UFighterGroup and enemy1, which picks
            // out that group.
            triggerResult.triggerUpdateSelectedIDs.position = new Microsoft.Xna.Framework.Vector3(120000, 0, 120000);
            triggerResult.triggerUpdateSelectedIDs.radius = 10000;
            triggerResult.triggerUpdateSelectedIDs.matchType = true;
            triggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResult.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            triggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");

            trigger.results.Add(triggerResult);

            triggers.Add(trigger);

            //setup scout player trigger
            trigger = new Trigger();
            trigger.idString = "scoutPlayer";
            trigger.triggerSets.Add(1);
            // A timer of 1, tied to the system, delays this set 1 trigger slightly rather than
            // letting it fire at once.
            TriggerConditionTimer timerCondition = new TriggerConditionTimer();
            timerCondition.timeRemaining = 1;
            timerCondition.tiedToSystem = true;
            trigger.conditions.Add(timerCondition);

            TriggerResultOrderUnits aiTriggerResult = new TriggerResultOrderUnits();
            // The selected fighters are sent to attack the nearest target, with a destination at
            // (-500000, 0, -500000). clearMoveOrders drops any move orders they already hold.
            aiTriggerResult.orderType = "attackNearest";
            aiTriggerResult.destination = new Vector3(-500000, 0, -500000);
            aiTriggerResult.updateSelectedIDs = true;
            aiTriggerResult.clearMoveOrders = true;
            aiTriggerResult.triggerUpdateSelectedIDs.entireMap = false;
            // The same point, radius, type and owner as the ignore trigger, so both triggers act
            // on the same fighter group.
            aiTriggerResult.triggerUpdateSelectedIDs.position =
                new Microsoft.Xna.Framework.Vector3(120000, 0, 120000);
            aiTriggerResult.triggerUpdateSelectedIDs.radius = 10000;
            aiTriggerResult.triggerUpdateSelectedIDs.matchType = true;
            aiTriggerResult.triggerUpdateSelectedIDs.matchPlayer = true;
            aiTriggerResult.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            aiTriggerResult.triggerUpdateSelectedIDs.owners.Add("enemy1");

            trigger.results.Add(aiTriggerResult);

            triggers.Add(trigger);
        }
        #endregion

    }
}
