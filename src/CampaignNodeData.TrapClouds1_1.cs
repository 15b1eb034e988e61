/*
 * Sets up one campaign encounter in which part of the player's fleet is cut off near a defended
 * planet. The method randomly splits off part of the player's fleet and records it in chosenUnits.
 * It sizes an "enemy1" fleet from the cost of that split, then appends the enemy fleet, a chain of
 * dialogue screens and a set of triggers to this node's lists. The random split and
 * GetDefaultFleetMakeup both take the same inSeed, so the same seed and the same fleet order give
 * the same encounter. The dialogue's battle option and every trigger here use trigger set 1, and
 * the battle outcomes listen for the trigger ids built at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Reads the player's fleet, campaignData.difficulty and unit type info from inGame. It
        /// writes chosenUnits and appends to enemyPlayers, dialogueScreens and triggers rather than
        /// replacing them.
        /// </summary>
        public void NodeTrapClouds1_1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";

            levelTypeString2 = "trapClouds1";

            // The map is 4,000,000 by 2,000,000. The random strike area of the second warning wave
            // uses radii of exactly half these, 2,000,000 and 1,000,000.
            levelSystemWidth = 4000000;
            levelSystemLength = 2000000;

            levelType = 1;

            // The player's portal and spawn sit at opposite X and Z signs: (-1.8M, -0.8M) and
            // (1.8M, 0.8M). The enemy portal further down uses (-1.8M, 0.8M), which shares its Z
            // with the spawn.
            hasCustomPortalPosition = true;

            portalPosition = new Vector3(-1800000, 0, -800000);

            hasCustomSpawnPosition = true;

            spawnPosition = new Vector3(1800000, 0, 800000);

            // A forced unit set means the battle uses the units listed in chosenUnits, which is
            // filled below rather than picked by the player.
            hasForcedUnitSet = true;

            // This flag chooses how the split below is sized. When true, it takes half the
            // eligible units by count; when false, it takes units until their cost reaches half
            // the eligible cost.
            usesForcedUnitCount = false;

            // Both ship kinds are barred from this fight. The loops below skip flagship modules
            // and "CommandShip" units to match, so they neither count toward the cost nor can be
            // chosen.
            allowFlagship = false;
            allowCommandShip = false;

            //check the player's allowed points vs. the map's total points, so we can go ahead and do a random forced unitset, instead of using the pre-defined one
            UnitTypeInfo currentUnitType;
            // totalCost is used twice. First it holds the campaign cost of every eligible unit, to
            // set the pick target. It is then reset and holds the cost of only the chosen units,
            // to size the enemy.
            float totalCost = 0;
            int k, k2;
            // Sums baseCostCreditsCampaign over the eligible units only, using the same filter as
            // the pool built next.
            for (k = 0; k < inGame.campaignData.campaignFleetData.fleetUnits.Count; k++)
            {
                if (inGame.campaignData.campaignFleetData.fleetUnits[k].isFlagshipModule == false && inGame.campaignData.campaignFleetData.fleetUnits[k].type != "CommandShip")
                {
                    currentUnitType = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[k].type);
                    totalCost += currentUnitType.baseCostCreditsCampaign;
                }
            }
            // Cleared first so that ids from an earlier node never leak into this split. If no
            // pick happens below, it stays empty.
            inGame.campaignData.chosenUnits.Clear();
            // A working copy of the eligible units. Each pick is removed from it, so no unit can
            // be chosen twice.
            List<CampaignFleetUnit> tempFleetUnits = new List<CampaignFleetUnit>();
            for (k2 = 0; k2 < inGame.campaignData.campaignFleetData.fleetUnits.Count; k2++)
            {
                if (inGame.campaignData.campaignFleetData.fleetUnits[k2].isFlagshipModule == false &&
                    inGame.campaignData.campaignFleetData.fleetUnits[k2].type != "CommandShip")
                {
                    tempFleetUnits.Add(inGame.campaignData.campaignFleetData.fleetUnits[k2]);
                }
            }
            // The guard counts every fleet unit, including excluded ones. If all units are
            // excluded, the cost loop never runs because the eligible total is 0, and the count
            // loop runs 0 times. chosenUnits then stays empty.
            if (inGame.campaignData.campaignFleetData.fleetUnits.Count > 1)
            {
                // Seeded from inSeed, so the split is repeatable for a given seed and fleet order.
                Random rand = new Random(inSeed);
                int randNum;
                if (usesForcedUnitCount)
                {
                    // The pick count is fixed before any removal, using integer division. For
                    // example, 5 eligible units give 2 picks and 1 eligible unit gives none.
                    for (int j = 0, count = tempFleetUnits.Count / 2; j < count; j++)
                    {
                        randNum = rand.Next(0, tempFleetUnits.Count);
                        inGame.campaignData.chosenUnits.Add(tempFleetUnits[randNum].id);

                        tempFleetUnits.RemoveAt(randNum);
                    }
                }
                else
                {
                    float total2 = 0;
                    // Picks continue until the chosen cost reaches at least half the eligible
                    // total. With eligible costs 300, 400 and 300 (total 1000, target 500),
                    // picking 400 then either 300 stops at 700; picking one 300 first needs a
                    // second unit. Since all eligible units together cost the full total, the pool
                    // cannot run dry before the target is met.
                    while (total2 < totalCost / 2)
                    {
                        // rand.Next excludes its upper bound, so randNum is always a valid index
                        // into the shrinking pool.
                        randNum = rand.Next(0, tempFleetUnits.Count);
                        inGame.campaignData.chosenUnits.Add(tempFleetUnits[randNum].id);
                        currentUnitType = inGame.LookupUnitTypeInfo(tempFleetUnits[randNum].type);
                        tempFleetUnits.RemoveAt(randNum);

                        // The cost is added after the removal, using the type looked up before
                        // RemoveAt changed the indexes.
                        total2 += currentUnitType.baseCostCreditsCampaign;
                    }
                }
            }

            // Reset so that the enemy budget depends only on the chosen units, not on the whole
            // fleet.
            totalCost = 0;
            int j2;
            for (int k3 = 0; k3 < inGame.campaignData.chosenUnits.Count; k3++)
            {
                // Matches each chosen id back to its fleet unit to find its type. Every fleet unit
                // with that id adds its cost.
                for (j2 = 0; j2 < inGame.campaignData.campaignFleetData.fleetUnits.Count; j2++)
                {
                    if (inGame.campaignData.chosenUnits[k3] == inGame.campaignData.campaignFleetData.fleetUnits[j2].id)
                    {
                        currentUnitType = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[j2].type);
                        totalCost += currentUnitType.baseCostCreditsCampaign;
                    }
                }
            }
            //cap the price at 5000 credits or whatever, to prevent absurdly hard levels
            if (totalCost > 5000)
            {
                // For example, a chosen cost of 6200 is clamped to 5000, which limits the
                // normal-difficulty budget below to about 500.
                totalCost = 5000;
            }

            // The enemy fleet for this node. Its owner string "enemy1" is the name used by the
            // battle option's enemiesList and by the enemy1Defeated trigger.
            CampaignFleetData campaignFleetData = new CampaignFleetData();

            campaignFleetData.owner = "enemy1";
            campaignFleetData.faction = "union";

            // Team 2 separates this fleet from the player.
            campaignFleetData.team = 2;
            campaignFleetData.color = Color.Red;

            campaignFleetData.useNormalBehaviors = false;

            campaignFleetData.minimumConfrontation = 20;

            campaignFleetData.hasCustomPortalPosition = true;
            // The enemy fleet enters from its own portal at (-1.8M, 0, 0.8M) instead of a default
            // position.
            campaignFleetData.customPortalPosition = new Vector3(-1800000, 0, 800000);

            CampaignFleetMakeup campaignFleetMakeup = new CampaignFleetMakeup();
            if (index < 16)
            {
                // The enemy budget is a tenth of the chosen cost, scaled by difficulty: 0.8 for
                // easy, 1.0 for normal and 1.1 otherwise. A chosen cost of 2000 gives a budget
                // near 160, 200 or 220, truncated to int.
                if (inGame.campaignData.difficulty == "easy")
                {
                    campaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, "shipyard corp", true, (int)(totalCost * 0.1f * 0.8f), 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
                }
                else if (inGame.campaignData.difficulty == "normal")
                {
                    campaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, "shipyard corp", true, (int)(totalCost * 0.1f), 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
                }
                else
                {
                    // Any difficulty string other than "easy" or "normal" takes the 1.1
                    // multiplier.
                    campaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, "shipyard corp", true, (int)(totalCost * 0.1f * 1.1f), 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
                }
            }
            else
            {
                if (inGame.campaignData.difficulty == "easy")
                {
                    // Same ladder as above: easy scales the tenth-of-cost budget by 0.8.
                    campaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, "shipyard corp", true, (int)(totalCost * 0.1f * 0.8f), 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
                }
                else if (inGame.campaignData.difficulty == "normal")
                {
                    campaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, "shipyard corp", true, (int)(totalCost * 0.1f), 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
                }
                else
                {
                    campaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, "shipyard corp", true, (int)(totalCost * 0.1f * 1.1f), 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
                }
            }

            // Registers the fleet so the battle option's "enemy1" entry can refer to it.
            enemyPlayers.Add(campaignFleetData);

            // First screen, the arrival text. Screens are added to dialogueScreens in the order 0
            // to 5, and the first argument of each CampaignPossibleNextScreen below matches that
            // order.
            CampaignDialogueData campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = "When arriving in this sector, a portion of your fleet is separated in the atmosphere of a nearby planet. Sensors have detected enemy ships in the area and a large number of planetary defenses.";
            CampaignDialogueOption campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "changeScreen";
            // Leads to screen 1, the demand.
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);
            campaignDialogueData = new CampaignDialogueData();
            // Screen 1 offers a choice: pay, which leads to screen 3, or fight, which leads to
            // screen 2.
            campaignDialogueData.eventDescription = "You've stumbled on our latest planetary acquisition. We haven't set up our shipyards yet, but this world is already very well defended with our surface to air missile sites. Why don't you chip in some ore to help us finish our factories? If not, we'll just have to collect the wreckage of your ships.";
            campaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]\n ";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Pay what they demand (1000 ore)";
            campaignDialogueOption.resultType = "changeScreen";
            // Paying raises relations with "shipyard corp" by 2.
            CampaignFactionAffect campaignFactionAffect = new CampaignFactionAffect();
            campaignFactionAffect.factionName = "shipyard corp";
            campaignFactionAffect.relationshipChange = 2;
            campaignDialogueOption.factionAffects.Add(campaignFactionAffect);
            // The pay option carries a spendOre condition of 1000 ore, matching the option text.
            CampaignDialogueCondition campaignDialogueCondition = new CampaignDialogueCondition();
            campaignDialogueCondition.type = "spendOre";
            campaignDialogueCondition.oreToSpend = 1000;
            campaignDialogueOption.conditions.Add(campaignDialogueCondition);
            // Leads to screen 3, the thank-you text.
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(3, 1));
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);

            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "2. Fight your way out";
            campaignDialogueOption.resultType = "changeScreen";
            // Fighting leads to screen 2 and lowers relations with "shipyard corp" by 2, the
            // mirror of paying.
            campaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            campaignFactionAffect = new CampaignFactionAffect();
            campaignFactionAffect.factionName = "shipyard corp";
            campaignFactionAffect.relationshipChange = -2;
            campaignDialogueOption.factionAffects.Add(campaignFactionAffect);
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);

            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "3. Continue";
            campaignDialogueOption.resultType = "continue";
            // This outcome's triggerSet is copied from the option just created, which has not set
            // one, so it carries whatever CampaignDialogueOption starts with. Its only result is a
            // lone "Empty sector" Continue screen.
            CampaignBattleOutcome campaignBattleOutcome = new CampaignBattleOutcome();
            campaignBattleOutcome.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome.reconDescription = "Empty sector";
            //this might not have any result dialogue
            CampaignDialogueData campaignDialogueData2 = new CampaignDialogueData();
            campaignDialogueData2.eventDescription = "Empty sector";
            CampaignDialogueOption campaignDialogueOption2 = new CampaignDialogueOption();
            campaignDialogueOption2.optionText = "1. Continue";
            campaignDialogueOption2.resultType = "continue";
            campaignDialogueData2.dialogueOptions.Add(campaignDialogueOption2);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData2);
            campaignDialogueData.battleOutcomes.Add(campaignBattleOutcome);
            // Adds screen 1 with its two options and its single outcome.
            dialogueScreens.Add(campaignDialogueData);

            // Screen 2 is where the battle starts.
            campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = "How unfortunate. Now we'll have to waste ammo shooting down all your ships.";
            campaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]\n ";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Battle";
            // A battle option that pits the separated units against "enemy1".
            campaignDialogueOption.resultType = "battle";
            // Trigger set 1 is the set that every trigger built at the end of this method joins.
            // The three outcomes below copy this value.
            campaignDialogueOption.triggerSet = 1;
            campaignDialogueOption.enemiesList.Add("enemy1");
            // Retreating counts as a defeat, and winning is recorded as "escape".
            campaignDialogueOption.retreatResult = "defeat";
            campaignDialogueOption.victoryResult = "escape";
            campaignDialogueOption.conditionsVictory = 0;
            campaignDialogueOption.conditionsDefeat = 0;
            // With both salvage multipliers at 0, this battle pays no salvaged credits or ore.
            campaignDialogueOption.salvagesCreditsMultiplier = 0;
            campaignDialogueOption.salvagesOreMultiplier = 0;
            // The first outcome needs both the victoryConditions and enemy1Defeated triggers: the
            // player got out and the enemy fleet was also wiped out.
            campaignBattleOutcome = new CampaignBattleOutcome();
            campaignBattleOutcome.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome.reconDescription = "Empty sector";
            campaignBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            campaignBattleOutcome.outcomeConditionTriggers.Add("enemy1Defeated");
            campaignDialogueData2 = new CampaignDialogueData();
            // The standard battle results screen, built from the same seed.
            campaignDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 7);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData2);
            campaignDialogueData2 = new CampaignDialogueData();
            // The reward screen for this outcome grants 500 credits and one cruiser.
            campaignDialogueData2.eventDescription = "After defeating the enemy fleet guarding the planet, you find a partially completed imperial cruiser and add it to your fleet.";
            campaignDialogueOption2 = new CampaignDialogueOption();
            campaignDialogueOption2.optionText = "1. Continue (accept Cruiser)";
            campaignDialogueOption2.resultType = "continue";
            campaignDialogueOption2.creditsToGive = 500;
            UnitTypeInfo cruiserType = inGame.LookupUnitTypeInfo("cruiser1");
            CampaignFleetUnit newFleetUnit = new CampaignFleetUnit();
            newFleetUnit.type = "cruiser1";
            // The cruiser arrives at half its type's maximum health.
            newFleetUnit.currentHealth = cruiserType.maxHealth * 0.5f;
            newFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
            // A fresh campaign unit id, so the gift never collides with an existing fleet unit.
            newFleetUnit.id = inGame.NextNewCampaignUnitID();
            // Splits the cruiser's health evenly over its selection objects. With maxHealth 10000
            // and 4 objects, the cruiser gets 5000 and each object 1250.
            for (int k4 = 0; k4 < cruiserType.numSelectionObjects; k4++)
            {
                CampaignFleetUnit newCampaignFleetUnit2 = new CampaignFleetUnit();
                newCampaignFleetUnit2.type = cruiserType.selectionObjectType;
                newCampaignFleetUnit2.currentHealth = newFleetUnit.currentHealth / cruiserType.numSelectionObjects;
                newFleetUnit.selectionObjects.Add(newCampaignFleetUnit2);
            }
            // A quarter turn, π/2 radians.
            newFleetUnit.frontRotationOffset = (float)Math.PI / 2;
            // Ten upgrades fill node indexes 0 to 9 in order. Each has percentDone 1.0 × 100,
            // which is 100.
            CampaignUnitUpgrade newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Level4;
            newCampaignUnitUpgrade.nodeIndex = 0;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Dwarf;
            newCampaignUnitUpgrade.nodeIndex = 1;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Mark2;
            newCampaignUnitUpgrade.nodeIndex = 2;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Mark3;
            newCampaignUnitUpgrade.nodeIndex = 3;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Level1;
            newCampaignUnitUpgrade.nodeIndex = 4;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Mark3;
            newCampaignUnitUpgrade.nodeIndex = 5;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Mark2;
            newCampaignUnitUpgrade.nodeIndex = 6;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Mark3;
            newCampaignUnitUpgrade.nodeIndex = 7;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Level1;
            newCampaignUnitUpgrade.nodeIndex = 8;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            newCampaignUnitUpgrade = new CampaignUnitUpgrade();
            newCampaignUnitUpgrade.percentDone = 1.0f * 100;
            newCampaignUnitUpgrade.upgradeType = CampaignUpgradeType.Mark3;
            newCampaignUnitUpgrade.nodeIndex = 9;
            newFleetUnit.unitUpgrades.Add(newCampaignUnitUpgrade);
            // The cruiser is handed over through the Continue option of the reward screen.
            campaignDialogueOption2.unitsToGive.Add(newFleetUnit);
            campaignDialogueData2.dialogueOptions.Add(campaignDialogueOption2);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData2);
            // Each outcome ends with the same "Empty sector" screen as its last result.
            campaignDialogueData2 = new CampaignDialogueData();
            campaignDialogueData2.eventDescription = "Empty sector";
            campaignDialogueOption2 = new CampaignDialogueOption();
            campaignDialogueOption2.optionText = "1. Continue";
            campaignDialogueOption2.resultType = "continue";
            campaignDialogueData2.dialogueOptions.Add(campaignDialogueOption2);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData2);
            // Listed before the victory-only outcome, so the stricter match of both triggers comes
            // first in battleOutcomes.
            campaignDialogueData.battleOutcomes.Add(campaignBattleOutcome);

            // Victory without enemy1Defeated: the player escaped while the enemy fleet survived.
            // There is no reward, only an escape message.
            CampaignBattleOutcome campaignBattleOutcome2 = new CampaignBattleOutcome();
            campaignBattleOutcome2.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome2.reconDescription = "Empty sector";
            campaignBattleOutcome2.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData campaignDialogueData3 = new CampaignDialogueData();
            campaignDialogueData3.InitDialogue(inGame, inSeed, "battleResultsMessage1", 7);
            campaignBattleOutcome2.resultDialogueData.Add(campaignDialogueData3);
            campaignDialogueData3 = new CampaignDialogueData();
            campaignDialogueData3.eventDescription = "You manage to escape with your remaining ships.";
            CampaignDialogueOption campaignDialogueOption3 = new CampaignDialogueOption();
            campaignDialogueOption3.optionText = "1. Continue";
            campaignDialogueOption3.resultType = "continue";
            campaignDialogueData3.dialogueOptions.Add(campaignDialogueOption3);
            campaignBattleOutcome2.resultDialogueData.Add(campaignDialogueData3);
            campaignDialogueData3 = new CampaignDialogueData();
            campaignDialogueData3.eventDescription = "Empty sector";
            campaignDialogueOption3 = new CampaignDialogueOption();
            campaignDialogueOption3.optionText = "1. Continue";
            campaignDialogueOption3.resultType = "continue";
            campaignDialogueData3.dialogueOptions.Add(campaignDialogueOption3);
            campaignBattleOutcome2.resultDialogueData.Add(campaignDialogueData3);
            campaignDialogueData.battleOutcomes.Add(campaignBattleOutcome2);

            // Tied to defeatConditions. This outcome reports that the separated ships were lost.
            CampaignBattleOutcome campaignBattleOutcome3 = new CampaignBattleOutcome();
            campaignBattleOutcome3.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome3.reconDescription = "Empty sector";
            campaignBattleOutcome3.outcomeConditionTriggers.Add("defeatConditions");
            CampaignDialogueData campaignDialogueData4 = new CampaignDialogueData();
            campaignDialogueData4.InitDialogue(inGame, inSeed, "battleResultsMessage1", 7);
            campaignBattleOutcome3.resultDialogueData.Add(campaignDialogueData4);
            campaignDialogueData4 = new CampaignDialogueData();
            campaignDialogueData4.eventDescription = "The separated portion of your fleet was destroyed.";
            CampaignDialogueOption campaignDialogueOption4 = new CampaignDialogueOption();
            campaignDialogueOption4.optionText = "1. Continue";
            campaignDialogueOption4.resultType = "continue";
            campaignDialogueData4.dialogueOptions.Add(campaignDialogueOption4);
            campaignBattleOutcome3.resultDialogueData.Add(campaignDialogueData4);
            campaignDialogueData4 = new CampaignDialogueData();
            campaignDialogueData4.eventDescription = "Empty sector";
            campaignDialogueOption4 = new CampaignDialogueOption();
            campaignDialogueOption4.optionText = "1. Continue";
            campaignDialogueOption4.resultType = "continue";
            campaignDialogueData4.dialogueOptions.Add(campaignDialogueOption4);
            campaignBattleOutcome3.resultDialogueData.Add(campaignDialogueData4);
            campaignDialogueData.battleOutcomes.Add(campaignBattleOutcome3);

            // The battle option is attached after its outcomes have copied its triggerSet of 1.
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);

            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "2. Continue";
            campaignDialogueOption.resultType = "continue";

            // Adds screen 2 with one battle option and three outcomes.
            dialogueScreens.Add(campaignDialogueData);

            // Screen 3 follows the ore payment and ends the node with a Continue option.
            campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = "Thank you for the supplies!\n\nMaybe it's worthwhile to do business with the Interstellar Union after all.";
            campaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]\n ";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "continue";
            // Like screen 1's outcome, this copies the triggerSet of a Continue option that never
            // sets one.
            CampaignBattleOutcome campaignBattleOutcome4 = new CampaignBattleOutcome();
            campaignBattleOutcome4.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome4.reconDescription = "Empty sector";
            //this might not have any result dialogue
            CampaignDialogueData campaignDialogueData5 = new CampaignDialogueData();
            campaignDialogueData5.eventDescription = "Empty sector";
            CampaignDialogueOption newCampaignDialogueOption = new CampaignDialogueOption();
            newCampaignDialogueOption.optionText = "1. Continue";
            newCampaignDialogueOption.resultType = "continue";
            campaignDialogueData5.dialogueOptions.Add(newCampaignDialogueOption);
            campaignBattleOutcome4.resultDialogueData.Add(campaignDialogueData5);
            campaignDialogueData.battleOutcomes.Add(campaignBattleOutcome4);
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);

            // Screens 4 and 5 are identical "nothing interesting" screens.
            campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = "There is nothing interesting in this sector.";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "continue";
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);

            campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = "There is nothing interesting in this sector.";
            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Continue";
            campaignDialogueOption.resultType = "continue";
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);
            dialogueScreens.Add(campaignDialogueData);

            // After 2.5 seconds, this trigger puts every enemy1 or enemy2 "defensePlatform1" on
            // the map into the aggressive stance.
            Trigger newTrigger = new Trigger();
            newTrigger.idString = "setAggressive";
            newTrigger.isContinuing = true;
            newTrigger.triggerSets.Add(1);

            TriggerConditionTimer newTimerCondition = new TriggerConditionTimer();
            // tiedToSystem is true here and on the other wave timers. Only the two final
            // one-second timers set it to false.
            newTimerCondition.timeRemaining = 2.5f;
            newTimerCondition.tiedToSystem = true;
            newTrigger.conditions.Add(newTimerCondition);

            // Despite the variable name, this result is an IgnoreUnitAI result. It uses the same
            // platform selection as the stance change that follows.
            TriggerResultIgnoreUnitAI newSetUnitStance = new TriggerResultIgnoreUnitAI();
            newSetUnitStance.Init(inGame);
            newSetUnitStance.updateSelectedIDs = true;
            newSetUnitStance.triggerUpdateSelectedIDs.entireMap = true;
            newSetUnitStance.triggerUpdateSelectedIDs.matchType = true;
            newSetUnitStance.triggerUpdateSelectedIDs.matchPlayer = true;
            // The selection matches both unit type and owner, so only platforms owned by one of
            // the two listed owners are affected.
            newSetUnitStance.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            newSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newSetUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy2");
            newTrigger.results.Add(newSetUnitStance);

            TriggerResultSetUnitStance newSetUnitStance2 = new TriggerResultSetUnitStance();
            newSetUnitStance2.updateSelectedIDs = true;
            newSetUnitStance2.triggerUpdateSelectedIDs.entireMap = true;
            newSetUnitStance2.triggerUpdateSelectedIDs.matchType = true;
            newSetUnitStance2.triggerUpdateSelectedIDs.matchPlayer = true;
            newSetUnitStance2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            newSetUnitStance2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            newSetUnitStance2.triggerUpdateSelectedIDs.owners.Add("enemy2");
            // The stance value is passed as the string "aggressive".
            newSetUnitStance2.stance = "aggressive";
            newTrigger.results.Add(newSetUnitStance2);

            triggers.Add(newTrigger);

            // A 10-second timer that orders the same platforms to attack the nearest target.
            newTrigger = new Trigger();
            newTrigger.idString = "attackNearest";
            newTrigger.triggerSets.Add(1);

            newTrigger.isContinuing = true;
            newTimerCondition = new TriggerConditionTimer();
            newTimerCondition.timeRemaining = 10;
            newTimerCondition.tiedToSystem = true;
            newTrigger.conditions.Add(newTimerCondition);

            TriggerResultOrderUnits orderUnits = new TriggerResultOrderUnits();
            orderUnits.orderType = "attackNearest";
            orderUnits.destination = new Vector3(-500000, 0, -500000);
            orderUnits.updateSelectedIDs = true;
            // clearMoveOrders is set together with the attack order.
            orderUnits.clearMoveOrders = true;

            orderUnits.triggerUpdateSelectedIDs.entireMap = true;
            orderUnits.triggerUpdateSelectedIDs.position = new Vector3(120000, 0, 120000);
            orderUnits.triggerUpdateSelectedIDs.radius = 10000;
            orderUnits.triggerUpdateSelectedIDs.matchType = true;
            orderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnits.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            orderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            orderUnits.triggerUpdateSelectedIDs.owners.Add("enemy2");
            newTrigger.results.Add(orderUnits);
            triggers.Add(newTrigger);

            // The first warning wave. Every 10 seconds it marks up to 5 player units and drops
            // projectiles on them.
            newTrigger = new Trigger();
            //create Trigger

            newTrigger.idString = "warningWave";
            newTrigger.triggerSets.Add(1);

            newTrigger.isContinuing = true;
            newTimerCondition = new TriggerConditionTimer();
            newTimerCondition.timeRemaining = 10;
            newTimerCondition.tiedToSystem = true;
            newTrigger.conditions.Add(newTimerCondition);

            // Targets are chosen from units: any type owned by "player", with fleet portals
            // excluded, limited to 5 units and not over platforms.
            TriggerResultSpawnEffect newSpawnEffect = new TriggerResultSpawnEffect();
            newSpawnEffect.updateSelectedIDs = true;
            newSpawnEffect.triggerUpdateSelectedIDs.entireMap = true;
            newSpawnEffect.triggerUpdateSelectedIDs.matchType = false;
            newSpawnEffect.triggerUpdateSelectedIDs.matchPlayer = true;
            newSpawnEffect.triggerUpdateSelectedIDs.owners.Add("player");
            newSpawnEffect.triggerUpdateSelectedIDs.excludeType = true;
            newSpawnEffect.triggerUpdateSelectedIDs.excludedTypes.Add("fleetPortal");
            newSpawnEffect.triggerUpdateSelectedIDs.limitedNumber = true;
            newSpawnEffect.triggerUpdateSelectedIDs.allowOverPlatforms = false;
            newSpawnEffect.triggerUpdateSelectedIDs.unitCount = 5;

            // A red marker circle of radius 50,000 is shown for 30, grows over 2 and fades over 7.
            newSpawnEffect.displayAreaCircle = true;
            newSpawnEffect.areaCircleRadius = 50000;
            newSpawnEffect.areaCircleTimer = 30;
            newSpawnEffect.growthTime = 2;
            newSpawnEffect.fadeOutTime = 7;
            newSpawnEffect.markerColor = new Vector3(1.0f, 0, 0);
            newSpawnEffect.markerAlpha = 1.0f;
            // targetSelf and markerFollowsUnit are both set, and the marker is drawn on each
            // selected unit.
            newSpawnEffect.targetSelf = true;
            newSpawnEffect.markerFollowsUnit = true;
            newSpawnEffect.isProjectile = true;
            newSpawnEffect.projectileType = "laserBolt1RedTrail";
            newSpawnEffect.secondaryProjectiles.Add("plasma1");
            // The projectiles belong to "neutral", not to enemy1.
            newSpawnEffect.projectileOwner = "neutral";
            newSpawnEffect.targetsRegularSelectedIDs = true;
            newSpawnEffect.currentSystemID = 1;
            // Accuracy is 0.9875 here and 0.985 in the second wave.
            newSpawnEffect.accuracy = 0.9875f;
            // Easy fires 10 projectiles per wave, and every other difficulty fires 15.
            if (inGame.campaignData.difficulty == "easy")
            {
                newSpawnEffect.numProjectiles = 10;
            }
            else
            {
                newSpawnEffect.numProjectiles = 15;
            }
            newSpawnEffect.size = 20.5f;
            newSpawnEffect.displaySize = 20.5f;
            // Each projectile carries 2000 damage at speed 60, with size and display size both
            // 20.5.
            newSpawnEffect.damage = 2000f;
            newSpawnEffect.speed = 60;

            newSpawnEffect.hitColor = new Vector3(255, 64, 64);
            // The spawn point is 1,000,000 below the plane at the origin, and matchXZPos is set
            // with it. The second wave uses the same pair.
            newSpawnEffect.position = new Vector3(0, -1000000, 0);
            // The projectile spawn is delayed by a charge time of 15, with a 0.25 reset time.
            newSpawnEffect.hasDelayedProjectileSpawn = true;
            newSpawnEffect.projectileChargeTime = 15;
            newSpawnEffect.projectileResetTime = 0.25f;
            newSpawnEffect.alwaysDrawsProjectile = true;
            newSpawnEffect.matchXZPos = true;
            newSpawnEffect.allowOverPlatforms = false;

            // Projectiles start fully transparent and fade in by 0.1.
            newSpawnEffect.projectileStartingAlpha = 0;
            newSpawnEffect.projectileFadeInRate = 0.1f;

            newTrigger.results.Add(newSpawnEffect);
            triggers.Add(newTrigger);

            // The second warning wave runs on a 7-second timer and strikes random map points
            // instead of units.
            newTrigger = new Trigger();
            //create Trigger

            newTrigger.idString = "warningWave2";
            newTrigger.triggerSets.Add(1);

            newTrigger.isContinuing = true;
            newTimerCondition = new TriggerConditionTimer();
            newTimerCondition.timeRemaining = 7;
            newTimerCondition.tiedToSystem = true;
            newTrigger.conditions.Add(newTimerCondition);

            TriggerResultSpawnEffect newSpawnEffect2 = new TriggerResultSpawnEffect();
            // With updateSelectedIDs false, no units are selected. Targets come only from the
            // random positions set next.
            newSpawnEffect2.updateSelectedIDs = false;

            newSpawnEffect2.hasTargetLocation = true;
            newSpawnEffect2.markerUsesTargetPos = true;
            // It picks 5 random targets around the origin, with X radius 2,000,000 and Z radius
            // 1,000,000, matching half the map's width and length.
            newSpawnEffect2.hasRandomTargetPos = true;
            newSpawnEffect2.randTargetCenter = new Vector3(0, 0, 0);
            newSpawnEffect2.randTargetRadiusX = 2000000;
            newSpawnEffect2.randTargetRadiusZ = 1000000;
            newSpawnEffect2.numRandTargets = 5;

            newSpawnEffect2.displayAreaCircle = true;
            // Its circle is 85,000, larger than the 50,000 of the unit-targeted wave. Its marker
            // tint is (1, 0.25, 0.1) rather than pure red.
            newSpawnEffect2.areaCircleRadius = 85000;
            newSpawnEffect2.areaCircleTimer = 30;
            newSpawnEffect2.growthTime = 2;
            newSpawnEffect2.fadeOutTime = 7;
            newSpawnEffect2.markerColor = new Vector3(1.0f, 0.25f, 0.1f);
            newSpawnEffect2.markerAlpha = 1.0f;
            newSpawnEffect2.targetSelf = true;
            newSpawnEffect2.markerFollowsUnit = true;
            newSpawnEffect2.isProjectile = true;
            newSpawnEffect2.projectileType = "laserBolt1RedTrail";
            newSpawnEffect2.secondaryProjectiles.Add("plasma1");
            newSpawnEffect2.projectileOwner = "neutral";
            newSpawnEffect2.currentSystemID = 1;
            newSpawnEffect2.accuracy = 0.985f;
            // This wave fires 15 projectiles on every difficulty, unlike the first wave.
            newSpawnEffect2.numProjectiles = 15;
            newSpawnEffect2.size = 20.5f;
            newSpawnEffect2.displaySize = 20.5f;
            newSpawnEffect2.damage = 2000f;
            newSpawnEffect2.speed = 60;

            newSpawnEffect2.hitColor = new Vector3(255, 64, 64);
            newSpawnEffect2.position = new Vector3(0, -1000000, 0);
            newSpawnEffect2.hasDelayedProjectileSpawn = true;
            newSpawnEffect2.projectileChargeTime = 15;
            newSpawnEffect2.projectileResetTime = 0.25f;
            newSpawnEffect2.alwaysDrawsProjectile = true;
            newSpawnEffect2.matchXZPos = true;
            newSpawnEffect2.allowOverPlatforms = false;

            newSpawnEffect2.projectileStartingAlpha = 0;
            newSpawnEffect2.projectileFadeInRate = 0.1f;

            newTrigger.results.Add(newSpawnEffect2);
            triggers.Add(newTrigger);

            newTrigger = new Trigger();
            //create Trigger

            newTrigger.idString = "unitsIntoPortal";
            // This trigger completes on the player's units entering the portal. The victory and
            // defeat pre-conditions both check it.
            newTrigger.triggerSets.Add(1);

            TriggerConditionUnitsIntoPortal newUnitsIntoPortal = new TriggerConditionUnitsIntoPortal();
            newUnitsIntoPortal.owner = "player";
            newTrigger.conditions.Add(newUnitsIntoPortal);

            triggers.Add(newTrigger);

            //enemy units defeated conditions
            newTrigger = new Trigger();
            //create Trigger

            newTrigger.idString = "enemy1Defeated";

            // Completes when "enemy1" has no units left. The first battle outcome listens for this
            // id.
            newTrigger.triggerSets.Add(1);

            TriggerConditionPlayerHasNoUnits newPlayerHasNoUnits2 = new TriggerConditionPlayerHasNoUnits();
            newPlayerHasNoUnits2.playerName = "enemy1";
            newTrigger.conditions.Add(newPlayerHasNoUnits2);

            triggers.Add(newTrigger);

            //victory conditions
            newTrigger = new Trigger();
            //create Trigger

            newTrigger.idString = "victoryPreConditions";

            // Victory requires both that the player has no units on the map and that
            // unitsIntoPortal has completed, meaning the player's fleet left through the portal.
            newTrigger.triggerSets.Add(1);

            TriggerConditionPlayerHasNoUnits newEnemyHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            newEnemyHasNoUnits.playerName = "player";
            newTrigger.conditions.Add(newEnemyHasNoUnits);

            TriggerConditionTriggersCompleted newTriggersCompleted = new TriggerConditionTriggersCompleted();
            newTriggersCompleted.triggerStrings.Add("unitsIntoPortal");
            newTrigger.conditions.Add(newTriggersCompleted);

            triggers.Add(newTrigger);

            newTrigger = new Trigger();
            //create Trigger

            newTrigger.idString = "victoryConditions";

            // Fires after victoryPreConditions plus a one-second timer that is not tied to the
            // system and waits for the other conditions.
            newTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted newTriggersCompleted3 = new TriggerConditionTriggersCompleted();
            newTriggersCompleted3.triggerStrings.Add("victoryPreConditions");
            newTrigger.conditions.Add(newTriggersCompleted3);

            TriggerConditionTimer newTimerCondition10 = new TriggerConditionTimer();
            newTimerCondition10.timeRemaining = 1.0f;
            newTimerCondition10.tiedToSystem = false;
            newTimerCondition10.waitForOtherConditions = true;
            newTrigger.conditions.Add(newTimerCondition10);

            // AddVictoryTriggerResults attaches the victory results to this trigger, whose id is
            // the one the first two battle outcomes need.
            AddVictoryTriggerResults(inGame, newTrigger);

            triggers.Add(newTrigger);

            //defeat conditions
            newTrigger = new Trigger();
            //create Trigger

            newTrigger.idString = "defeatPreConditions";

            // Defeat is the other way to end with no player units: no units left and
            // unitsIntoPortal not completed.
            newTrigger.triggerSets.Add(1);

            TriggerConditionPlayerHasNoUnits newPlayerHasNoUnits22 = new TriggerConditionPlayerHasNoUnits();
            newPlayerHasNoUnits22.playerName = "player";
            newTrigger.conditions.Add(newPlayerHasNoUnits22);

            TriggerConditionNotCondition newNotCondition2 = new TriggerConditionNotCondition();
            // The Not condition is marked to wait for the other conditions and wraps the same
            // portal check that victory requires.
            newNotCondition2.waitForOtherConditions = true;
            TriggerConditionTriggersCompleted newTriggersCompleted5 = new TriggerConditionTriggersCompleted();
            newTriggersCompleted5.triggerStrings.Add("unitsIntoPortal");
            newNotCondition2.notConditions.Add(newTriggersCompleted5);

            newTrigger.conditions.Add(newNotCondition2);

            triggers.Add(newTrigger);

            newTrigger = new Trigger();
            //create Trigger

            newTrigger.idString = "defeatConditions";

            // Fires after defeatPreConditions plus a one-second timer not tied to the system.
            // Unlike the victory timer, this timer does not set waitForOtherConditions.
            newTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted newTriggersCompleted10 = new TriggerConditionTriggersCompleted();
            newTriggersCompleted10.triggerStrings.Add("defeatPreConditions");
            newTrigger.conditions.Add(newTriggersCompleted10);

            TriggerConditionTimer newTimerCondition30 = new TriggerConditionTimer();
            newTimerCondition30.timeRemaining = 1.0f;
            newTimerCondition30.tiedToSystem = false;
            newTrigger.conditions.Add(newTimerCondition30);

            // AddDefeatTriggerResults attaches the defeat results. The third battle outcome
            // listens for this trigger's id.
            AddDefeatTriggerResults(inGame, newTrigger);

            triggers.Add(newTrigger);
        }
    }
}
