/*
 * Sets up one campaign skirmish node: map size and rule flags, a seeded random half of the
 * player's fleet as the units they must fight with, an enemy fleet sized from the cost of that
 * selection, a set of dialogue screens and two battle triggers. The selection is written into
 * inGame.campaignData.chosenUnits, so the call changes shared campaign state as well as this node.
 * Enemy group counts come from creditValue, which is rebuilt from chosenUnits after selection and
 * capped at 5000. The string "enemy1" ties the enemy fleet's owner to each battle option's
 * enemiesList and to both triggers' owner filters. Trigger set 1 links the battle options to both
 * triggers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node's fields and lists in place and returns nothing. inSeed drives both the
        /// unit selection and every InitDialogue call, so the same seed and the same fleet order
        /// give the same selection.
        /// </summary>
        public void NodeArmada1(Game1 inGame, int inSeed)
        {
            this.levelTypeString = "campaignSkirmish";
            this.levelTypeString2 = "armada1";
            this.levelSystemWidth = 2000000;
            this.levelSystemLength = 2000000;
            this.levelType = (int)LevelType.CampaignSkirmish;
            this.salvagesOreMultiplier = 0;
            this.salvagesCreditsMultiplier = 0;
            // A forced unit set with a forced count, and no flagship or command ship. The
            // selection loops below skip flagship modules and "CommandShip" units to match these
            // flags.
            this.hasForcedUnitSet = true;
            this.usesForcedUnitCount = true;
            this.allowFlagship = false;
            this.allowCommandShip = false;

            // The single enemy fleet. Its owner string "enemy1" is the key that the battle options
            // and the trigger filters use to refer to it.
            CampaignFleetData newEnemyFleetData = new CampaignFleetData();
            newEnemyFleetData.owner = "enemy1";
            newEnemyFleetData.faction = "union";
            newEnemyFleetData.team = 2;
            newEnemyFleetData.color = Color.Red;
            newEnemyFleetData.hasFleetPortal = false;
            newEnemyFleetData.campaignRushOverride = true;

            UnitTypeInfo tempUnitInfo;

            // Total campaign cost of every eligible unit in the player's fleet. Only the
            // cost-based branch reads this total, as half of it is the target there. It is reset
            // before the enemy budget is computed.
            float creditValue = 0;
            for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                // A unit is eligible when it is neither a flagship module nor of type
                // "CommandShip". This is the same test as the one in the copy loop below, so the
                // total and the pool cover the same units.
                if (inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule == false && inGame.campaignData.campaignFleetData.fleetUnits[i].type != "CommandShip")
                {
                    tempUnitInfo = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[i].type);
                    creditValue += tempUnitInfo.baseCostCreditsCampaign;
                }
            }
            // Cleared first so that ids from an earlier node don't stay in the list. Otherwise
            // they would also be counted in the enemy budget below.
            inGame.campaignData.chosenUnits.Clear();
            // The pool of eligible units to draw from. Each drawn unit is removed from it, so no
            // unit can be chosen twice.
            List<CampaignFleetUnit> tempFleetUnits = new List<CampaignFleetUnit>();
            for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                if (inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule == false && inGame.campaignData.campaignFleetData.fleetUnits[i].type != "CommandShip")
                {
                    tempFleetUnits.Add(inGame.campaignData.campaignFleetData.fleetUnits[i]);
                }
            }

            // This test counts the whole fleet, flagship modules included, not the filtered pool.
            // With one or zero units nothing is chosen, and creditValue later becomes 0.
            if (inGame.campaignData.campaignFleetData.fleetUnits.Count > 1)
            {
                System.Random rand = new Random(inSeed);
                if (this.usesForcedUnitCount == true)
                {
                    // The count is fixed once at the start, before any removal, using integer
                    // division. With 7 eligible units, 3 are chosen; with 1 eligible unit, none
                    // are.
                    for (int i = 0, count = tempFleetUnits.Count / 2; i < count; i++)
                    {
                        int chosenIndex = rand.Next(0, tempFleetUnits.Count);
                        inGame.campaignData.chosenUnits.Add(tempFleetUnits[chosenIndex].id);
                        tempFleetUnits.RemoveAt(chosenIndex);
                    }
                }
                else
                {
                    float creditsSoFar = 0;
                    // Cost-based selection: random units are drawn until their summed cost reaches
                    // half the total. With a total of 900, draws costing 300 and then 200 stop at
                    // 500.
                    while (creditsSoFar < (creditValue / 2))
                    {
                        int chosenIndex = rand.Next(0, tempFleetUnits.Count);
                        inGame.campaignData.chosenUnits.Add(tempFleetUnits[chosenIndex].id);
                        tempUnitInfo = inGame.LookupUnitTypeInfo(tempFleetUnits[chosenIndex].type);
                        tempFleetUnits.RemoveAt(chosenIndex);
                        creditsSoFar += tempUnitInfo.baseCostCreditsCampaign;
                    }
                }
            }

            // The enemy budget is rebuilt from scratch as the summed cost of the chosen units. For
            // each chosen id, the code scans the full fleet list to find that unit's type.
            creditValue = 0;
            for (int j = 0; j < inGame.campaignData.chosenUnits.Count; j++)
            {
                for (int i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
                {
                    if (inGame.campaignData.chosenUnits[j] == inGame.campaignData.campaignFleetData.fleetUnits[i].id)
                    {
                        tempUnitInfo = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[i].type);
                        creditValue += tempUnitInfo.baseCostCreditsCampaign;
                    }
                }
            }

            // Caps the budget so that a large selection doesn't scale the enemy without limit.
            // Chosen units costing 8000 give a budget of 5000.
            if (creditValue > 5000)
            {
                creditValue = 5000;
            }

            CampaignFleetMakeup fleetMakeup = new CampaignFleetMakeup();

            fleetMakeup = new CampaignFleetMakeup();
            // A fixed group of one fighter group, whatever the budget, placed at a special start
            // point. Both triggers at the end pick enemy1 UFighterGroup units within 10000 of this
            // same point, so the position must change in all three places together.
            fleetMakeup.type = "UFighterGroup";
            tempUnitInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            fleetMakeup.number = 1;
            fleetMakeup.hasSpecialStartPos = true;
            fleetMakeup.specialStartPos = new Vector3(120000, 0, 120000);
            newEnemyFleetData.fleetMakeup.Add(fleetMakeup);


            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UFighterGroup";
            tempUnitInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            // Each type checks its cost for zero before dividing. With a zero cost, number keeps
            // the value the CampaignFleetMakeup constructor gives it.
            if (tempUnitInfo.baseCostCreditsCampaign != 0)
            {
                float tempNumber = creditValue / tempUnitInfo.baseCostCreditsCampaign;
                // The float cast truncates toward zero. With a budget of 5000 and a cost of 100,
                // the count is 50 * 0.2 = 10 groups. The shares over the six scaled types add up
                // to 0.65, so truncated spending stays within 65% of the budget, plus the fixed
                // group.
                fleetMakeup.number = (int)(tempNumber * 0.2f);
            }
            newEnemyFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "UHeavyFighterGroup";
            tempUnitInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            // tempUnitInfo is looked up again for each type, so every count is a share of
            // creditValue measured in that type's own cost.
            if (tempUnitInfo.baseCostCreditsCampaign != 0)
            {
                float tempNumber = creditValue / tempUnitInfo.baseCostCreditsCampaign;
                // The same 0.2 share as the first scaled fighter entry, measured in heavy-fighter
                // cost.
                fleetMakeup.number = (int)(tempNumber * 0.2f);
            }
            newEnemyFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate1GroupU";
            tempUnitInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (tempUnitInfo.baseCostCreditsCampaign != 0)
            {
                float tempNumber = creditValue / tempUnitInfo.baseCostCreditsCampaign;
                // A 0.05 share: with 5000 credits and a cost of 250, 20 * 0.05 gives 1 group.
                // With a smaller budget it truncates to 0.
                fleetMakeup.number = (int)(tempNumber * 0.05f);
            }
            newEnemyFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate3GroupU";
            tempUnitInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (tempUnitInfo.baseCostCreditsCampaign != 0)
            {
                float tempNumber = creditValue / tempUnitInfo.baseCostCreditsCampaign;
                // A 0.05 share. With a budget below twenty times this type's cost, the count
                // truncates to 0.
                fleetMakeup.number = (int)(tempNumber * 0.05f);
            }
            newEnemyFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "frigate4GroupU";
            tempUnitInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (tempUnitInfo.baseCostCreditsCampaign != 0)
            {
                float tempNumber = creditValue / tempUnitInfo.baseCostCreditsCampaign;
                // A 0.1 share of the count this type's cost allows.
                fleetMakeup.number = (int)(tempNumber * 0.1f);
            }
            newEnemyFleetData.fleetMakeup.Add(fleetMakeup);

            fleetMakeup = new CampaignFleetMakeup();
            fleetMakeup.type = "uAssaultCruiser";
            tempUnitInfo = inGame.LookupUnitTypeInfo(fleetMakeup.type);
            if (tempUnitInfo.baseCostCreditsCampaign != 0)
            {
                float tempNumber = creditValue / tempUnitInfo.baseCostCreditsCampaign;
                // A 0.05 share, like the frigate entries. A small selection usually adds none of
                // this type.
                fleetMakeup.number = (int)(tempNumber * 0.05f);
            }
            newEnemyFleetData.fleetMakeup.Add(fleetMakeup);

            // The fleet is added only after all of its makeup entries are attached.
            this.enemyPlayers.Add(newEnemyFleetData);

            // The opening screen. It is added to dialogueScreens first, and the screens that
            // follow are appended in the order they are built.
            CampaignDialogueData tempCampaignDialogueData = new CampaignDialogueData();
            tempCampaignDialogueData.eventDescription = "An Imperial armada has reached this sector. A portion of our fleet has been separated and pulled into a trap. A large Imperial fleet has positioned itself between our ships and the nearest fleet portal.";

            tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][FSEmpire][n][L][.025]\n ";
            CampaignDialogueOption tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Attempt to contact the fleet";
            tempDialogueOption.resultType = "changeScreen";
            // The three weights in this option sum to 1 (0.2 + 0.3 + 0.5). Each weight is paired
            // with the integer before it.
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0.2f));
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 0.3f));
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 0.5f));
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Battle";
            // A battle option: triggerSet 1 turns on the triggers registered under set 1, and
            // enemiesList names the fleet by its owner string. The salvage multipliers are zero
            // here too, as at node level.
            tempDialogueOption.resultType = "battle";
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.enemiesList.Add("enemy1");
            tempDialogueOption.retreatResult = "escape";
            tempDialogueOption.salvagesOreMultiplier = 0.0f;
            tempDialogueOption.salvagesCreditsMultiplier = 0.0f;
            // The outcome copies the option's triggerSet so the two stay paired. Its result data
            // holds two screens: one filled by InitDialogue with "battleResults1", then a plain
            // "Empty sector" screen with a single continue option.
            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            CampaignDialogueData tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            CampaignDialogueOption tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempDialogueOption2);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            // The outcome goes into the screen's battleOutcomes and the option into its
            // dialogueOptions. Both lists belong to the same screen object.
            tempCampaignDialogueData.battleOutcomes.Add(tempBattleOutcome);
            tempCampaignDialogueData.dialogueOptions.Add(tempDialogueOption);

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "3. Continue";
            tempDialogueOption.resultType = "continue";
            // This outcome copies triggerSet from a continue option that never sets one, so it
            // carries that option's default value. It is attached to the opening screen as a
            // second outcome.
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempDialogueOption2);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempBattleOutcome);
            // The opening screen is added only after its options and outcomes are attached.
            this.dialogueScreens.Add(tempCampaignDialogueData);



            // Screen where the enemy refuses contact. It offers one battle option, built the same
            // way as the opening one: trigger set 1, enemy1, and the two-screen result.
            tempCampaignDialogueData = new CampaignDialogueData();
            tempCampaignDialogueData.eventDescription = "The enemy fleet ignores your attempts to communicate and moves into attack formation.";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Battle";
            tempDialogueOption.resultType = "battle";
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.enemiesList.Add("enemy1");
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempDialogueOption2);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempBattleOutcome);
            tempCampaignDialogueData.dialogueOptions.Add(tempDialogueOption);

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Continue";
            tempDialogueOption.resultType = "continue";
            this.dialogueScreens.Add(tempCampaignDialogueData);

            // Screen where the enemy leaves. It has one continue option, and its outcome copies
            // that option's default triggerSet.
            tempCampaignDialogueData = new CampaignDialogueData();
            tempCampaignDialogueData.eventDescription = "The pirate fleet warps out of the system before you can contact them";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "2. Continue";
            tempDialogueOption.resultType = "continue";
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempDialogueOption2);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempBattleOutcome);
            tempCampaignDialogueData.dialogueOptions.Add(tempDialogueOption);
            this.dialogueScreens.Add(tempCampaignDialogueData);

            // Screen where the enemy makes an offer. Accepting it splits evenly (0.5 and 0.5)
            // between two integer entries, and declining it starts the same set-1 battle against
            // enemy1.
            tempCampaignDialogueData = new CampaignDialogueData();
            tempCampaignDialogueData.eventDescription = "The leader of the small fleet answers your hails.\n\n\"We don't want trouble, we'll give you some of the ships from our latest raid if you let us go.\"";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Accept their offer";
            tempDialogueOption.resultType = "changeScreen";
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 0.5f));
            tempDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 0.5f));
            tempCampaignDialogueData.dialogueOptions.Add(tempDialogueOption);

            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Decline the offer and attack the pirates";
            tempDialogueOption.resultType = "battle";
            tempDialogueOption.triggerSet = 1;
            tempDialogueOption.enemiesList.Add("enemy1");
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResults1", 0);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempDialogueOption2);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempBattleOutcome);
            tempCampaignDialogueData.dialogueOptions.Add(tempDialogueOption);
            this.dialogueScreens.Add(tempCampaignDialogueData);

            // A reward screen whose continue option hands the player two fighter groups through
            // unitsToGive.
            tempCampaignDialogueData = new CampaignDialogueData();
            tempCampaignDialogueData.eventDescription = "You accept the pirates' offer and gain additional ships";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempUnitInfo = inGame.LookupUnitTypeInfo("UFighterGroup");
            CampaignFleetUnit newUnit = new CampaignFleetUnit();
            newUnit.type = "UFighterGroup";
            // The given unit starts at half of its type's maxHealth.
            newUnit.currentHealth = tempUnitInfo.maxHealth * .5f;
            newUnit.selectionObjects = new List<CampaignFleetUnit>();
            // Each given unit takes a fresh id from NextNewCampaignUnitID, so the two fighter
            // groups built here get separate ids.
            newUnit.id = inGame.NextNewCampaignUnitID();
            // The unit's health is split evenly across its selection objects. With a maxHealth of
            // 1000 and 4 objects, the unit has 500 and each object has 125. With 0 objects the
            // loop body never runs, so the division is skipped.
            for (int i = 0; i < tempUnitInfo.numSelectionObjects; i++)
            {
                CampaignFleetUnit objectUnit = new CampaignFleetUnit();
                objectUnit.type = tempUnitInfo.selectionObjectType;
                objectUnit.currentHealth = newUnit.currentHealth / tempUnitInfo.numSelectionObjects;
                newUnit.selectionObjects.Add(objectUnit);
            }
            tempDialogueOption.unitsToGive.Add(newUnit);
            // The second fighter group reuses the lookup done for the first one. It is built the
            // same way but gets its own id and its own list of selection objects.
            newUnit = new CampaignFleetUnit();
            newUnit.type = "UFighterGroup";
            newUnit.currentHealth = tempUnitInfo.maxHealth * .5f;
            newUnit.selectionObjects = new List<CampaignFleetUnit>();
            newUnit.id = inGame.NextNewCampaignUnitID();
            for (int i = 0; i < tempUnitInfo.numSelectionObjects; i++)
            {
                CampaignFleetUnit objectUnit = new CampaignFleetUnit();
                objectUnit.type = tempUnitInfo.selectionObjectType;
                objectUnit.currentHealth = newUnit.currentHealth / tempUnitInfo.numSelectionObjects;
                newUnit.selectionObjects.Add(objectUnit);
            }
            tempDialogueOption.unitsToGive.Add(newUnit);
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempDialogueOption2);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempBattleOutcome);
            tempCampaignDialogueData.dialogueOptions.Add(tempDialogueOption);
            this.dialogueScreens.Add(tempCampaignDialogueData);

            // An alternate reward screen that gives a single frigate1GroupU at half health. Its
            // selection objects share that health in the same way.
            tempCampaignDialogueData = new CampaignDialogueData();
            tempCampaignDialogueData.eventDescription = "You accept the pirates' offer and gain additional ships";
            tempDialogueOption = new CampaignDialogueOption();
            tempDialogueOption.optionText = "1. Continue";
            tempDialogueOption.resultType = "continue";
            tempUnitInfo = inGame.LookupUnitTypeInfo("frigate1GroupU");
            newUnit = new CampaignFleetUnit();
            newUnit.type = "frigate1GroupU";
            newUnit.currentHealth = tempUnitInfo.maxHealth * .5f;
            newUnit.selectionObjects = new List<CampaignFleetUnit>();
            newUnit.id = inGame.NextNewCampaignUnitID();
            for (int i = 0; i < tempUnitInfo.numSelectionObjects; i++)
            {
                CampaignFleetUnit objectUnit = new CampaignFleetUnit();
                objectUnit.type = tempUnitInfo.selectionObjectType;
                objectUnit.currentHealth = newUnit.currentHealth / tempUnitInfo.numSelectionObjects;
                newUnit.selectionObjects.Add(objectUnit);
            }
            tempDialogueOption.unitsToGive.Add(newUnit);
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempDialogueOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempDialogueOption2 = new CampaignDialogueOption();
            tempDialogueOption2.optionText = "1. Continue";
            tempDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempDialogueOption2);
            tempBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempBattleOutcome);
            tempCampaignDialogueData.dialogueOptions.Add(tempDialogueOption);
            this.dialogueScreens.Add(tempCampaignDialogueData);

            tempCampaignDialogueData = new CampaignDialogueData();
            // The last screen is filled entirely by InitDialogue with "battleResults1" and the
            // node's seed.
            tempCampaignDialogueData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            this.dialogueScreens.Add(tempCampaignDialogueData);

            // A trigger in set 1 with no conditions, holding a single ignore-AI result. Its
            // selection filter picks enemy1 UFighterGroup units within a radius of 10000 of the
            // fixed group's start point, with the whole-map option turned off.
            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "triggerIgnore";
            tempTrigger.triggerSets.Add(1);
            TriggerResultIgnoreUnitAI tempResultIgnore = new TriggerResultIgnoreUnitAI();
            tempResultIgnore.Init(inGame);
            tempResultIgnore.updateSelectedIDs = true;
            tempResultIgnore.triggerUpdateSelectedIDs.entireMap = false;
            tempResultIgnore.triggerUpdateSelectedIDs.position = new Vector3(120000, 0, 120000);
            tempResultIgnore.triggerUpdateSelectedIDs.radius = 10000;
            tempResultIgnore.triggerUpdateSelectedIDs.matchType = true;
            tempResultIgnore.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultIgnore.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempResultIgnore.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempResultIgnore);
            this.triggers.Add(tempTrigger);

            // A second set-1 trigger, gated by a timer condition with timeRemaining 1 that is tied
            // to the system.
            tempTrigger = new Trigger();
            tempTrigger.idString = "scoutPlayer";
            tempTrigger.triggerSets.Add(1);
            TriggerConditionTimer tempTimerCondition = new TriggerConditionTimer();
            tempTimerCondition.timeRemaining = 1;
            tempTimerCondition.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTimerCondition);
            TriggerResultOrderUnits tempOrderUnit = new TriggerResultOrderUnits();
            // Once the timer condition is met, the selected units get an attackNearest order
            // toward (-500000, 0, -500000), and any move orders they already had are cleared. The
            // selection filter is the same as in the ignore trigger, so both triggers act on the
            // one fixed fighter group.
            tempOrderUnit.orderType = "attackNearest";
            tempOrderUnit.destination = new Vector3(-500000, 0, -500000);
            tempOrderUnit.updateSelectedIDs = true;
            tempOrderUnit.clearMoveOrders = true;
            tempOrderUnit.triggerUpdateSelectedIDs.entireMap = false;
            tempOrderUnit.triggerUpdateSelectedIDs.position = new Vector3(120000, 0, 120000);
            tempOrderUnit.triggerUpdateSelectedIDs.radius = 10000;
            tempOrderUnit.triggerUpdateSelectedIDs.matchType = true;
            tempOrderUnit.triggerUpdateSelectedIDs.matchPlayer = true;
            tempOrderUnit.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            tempOrderUnit.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempOrderUnit);
            // The triggers are appended to this node's list in order, ignore first, then the scout
            // order.
            this.triggers.Add(tempTrigger);
        }
    }
}
