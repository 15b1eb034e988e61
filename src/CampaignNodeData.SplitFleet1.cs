/*
 * Builds a campaign node where the player's fleet arrives in two groups, each facing its own enemy
 * fleet. NodeSplitFleet1 first fills the node's level settings. It then moves a random, roughly
 * half-cost subset of the player's fleet to a second spawn point. Next it builds two union enemy
 * fleets, whose makeup depends on the index field and on a seeded random draw, and writes the
 * intro dialogue with four battle outcomes. Last come the triggers for a camera intro and its
 * skip, timed enemy orders and victory checks; their idString values are the names the outcomes
 * list in outcomeConditionTriggers. One Random, seeded from inSeed, feeds both the split and the
 * second fleet's layout, so the same seed and the same fleet give the same result.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node for the split-fleet skirmish. It reads inGame.campaignData for the
        /// player's fleet and chosen units, and the index field for difficulty tiers. inSeed drives
        /// every random choice here and is also passed on to each InitDialogue call. Results are
        /// appended to extraFleetPortalPositions, extraSpawnPositions, enemyPlayers,
        /// dialogueScreens and triggers without clearing them first, so a second call on the same
        /// instance adds a second set of entries.
        /// </summary>
        public void NodeSplitFleet1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "splitFleet1";
            // Every position used below lies within ±1,500,000 on x and ±1,230,000 on z, inside
            // this 4,000,000 width and length.
            levelSystemWidth = 4000000;
            levelSystemLength = 4000000;
            levelType = 1;

            // The main portal sits on the z = 1,230,000 row. enemy1's portal, enemy1's attack
            // destination and the second victory group's radius check all use this row, and the
            // wonInTop trigger is tied to enemy1.
            hasCustomPortalPosition = true;
            portalPosition = new Vector3(1500000, 0f, 1230000);
            hasExtraSpawnPositions = true;
            // Second arrival point, on the z = -1,230,000 row shared with enemy2's portal. The
            // units moved here are picked below, and bossCameraIntro opens its camera tour on this
            // spot.
            CampaignSpawnPoint spawnPoint1 = new CampaignSpawnPoint();
            spawnPoint1.position = new Vector3(750000, 0f, -1230000);
            hasExtraFleetPortals = true;

            // Extra fleet portal placed 50,000 further along x than spawnPoint1, on the same row.
            CampaignSpawnPoint portalPoint1 = new CampaignSpawnPoint();
            portalPoint1.position = new Vector3(800000, 0f, -1230000);
            extraFleetPortalPositions.Add(portalPoint1);

            UnitTypeInfo tempInfo;
            // tempCost totals baseCostCreditsCampaign over every fleet unit that is neither a
            // flagship module nor of type CommandShip. Only these units can be moved to the second
            // group. Example: eligible units costing 300, 200 and 100 give a total of 600.
            float tempCost = 0f;
            int i;
            for (i = 0; i < inGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                if (inGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule == false &&
                    inGame.campaignData.campaignFleetData.fleetUnits[i].type != "CommandShip")
                {
                    tempInfo = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[i].type);
                    tempCost += tempInfo.baseCostCreditsCampaign;
                }
            }

            // Builds a pool of the same eligible units in fleet order. The split loop removes
            // units from this pool as it draws them, so no unit can be picked twice.
            List<CampaignFleetUnit> tempUnits = new List<CampaignFleetUnit>();
            int j;
            for (j = 0; j < inGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
            {
                if (inGame.campaignData.campaignFleetData.fleetUnits[j].isFlagshipModule == false &&
                    inGame.campaignData.campaignFleetData.fleetUnits[j].type != "CommandShip")
                {
                    tempUnits.Add(inGame.campaignData.campaignFleetData.fleetUnits[j]);
                }
            }

            // One generator, seeded from inSeed, serves both the fleet split and enemy2's layout
            // draw. Any change to the number of draws the split loop makes therefore changes which
            // enemy2 layout a given seed produces.
            Random seedGenerator = new Random(inSeed);
            float tempCost2;
            float tempCost3;
            int tempInt;
            // This guard counts all fleetUnits, including flagship modules and the CommandShip,
            // not only the eligible ones. If there are no eligible units, tempCost is 0 and
            // tempCost3 is 0, so the loop body never runs and spawnPoint1 gets no units.
            if (inGame.campaignData.campaignFleetData.fleetUnits.Count > 1)
            {
                tempCost2 = 0f;
                tempCost3 = tempCost / 2;
                // Draws eligible units at random, without replacement, until their summed cost
                // reaches half the eligible total. The unit that crosses the half mark is kept, so
                // the second group costs at least half. With costs 300, 200 and 100 the half is
                // 300: drawing 300 first stops at once, while drawing 100 then 200 stops at
                // exactly 300. The whole pool sums to tempCost, so with non-negative costs the
                // half is reached before the pool empties.
                while (tempCost2 < tempCost3)
                {
                    tempInt = seedGenerator.Next(0, tempUnits.Count);
                    // Only unit IDs go to the spawn point. The units themselves stay in
                    // campaignFleetData.fleetUnits.
                    spawnPoint1.unitIDs.Add(tempUnits[tempInt].id);
                    // The type lookup reads tempUnits[tempInt] before RemoveAt shifts the list, so
                    // tempInfo belongs to the unit just picked.
                    tempInfo = inGame.LookupUnitTypeInfo(tempUnits[tempInt].type);
                    tempUnits.RemoveAt(tempInt);
                    tempCost2 += tempInfo.baseCostCreditsCampaign;
                }
            }

            // The spawn point is added even when no units were moved to it.
            extraSpawnPositions.Add(spawnPoint1);


            // Recomputes tempCost as the campaign cost of the units in chosenUnits, matched to
            // fleetUnits by id. A chosen id that matches no fleet unit adds nothing. Each fleet
            // unit whose id matches adds its own cost.
            tempCost = 0f;
            for (i = 0; i < inGame.campaignData.chosenUnits.Count; i++)
            {
                for (j = 0; j < inGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                {
                    if (inGame.campaignData.chosenUnits[i] == inGame.campaignData.campaignFleetData.fleetUnits[j].id)
                    {
                        tempInfo = inGame.LookupUnitTypeInfo(inGame.campaignData.campaignFleetData.fleetUnits[j].type);
                        tempCost += tempInfo.baseCostCreditsCampaign;
                    }
                }
            }
            // Caps the chosen-unit cost at 5000. For example, chosen units totalling 6200 are
            // recorded as 5000.
            if (tempCost > 5000)
            {
                tempCost = 5000;
            }

            // ENEMY 1
            CampaignFleetData enemyPlayer1 = new CampaignFleetData();
            // enemy1 is on team 2 and enters at x = -1,450,000 on the top row, across the map from
            // the main portal at x = 1,500,000.
            enemyPlayer1.owner = "enemy1";
            enemyPlayer1.faction = "union";
            enemyPlayer1.team = 2;
            enemyPlayer1.color = Color.Red;
            enemyPlayer1.hasCustomPortalPosition = true;
            enemyPlayer1.customPortalPosition = new Vector3(-1450000, 0f, 1230000);

            enemyPlayer1.maximumMapControl = 0f;
            enemyPlayer1.minimumConfrontation = 20;

            // The index field picks one of three makeup tiers for each enemy: below 10, 10 to 15,
            // and 16 or above. enemy2 uses the same cut points.
            CampaignFleetMakeup tempMakeup = new CampaignFleetMakeup();

            if (index < 10)
            {

                // Each entry sets either percent or number. In this tier the percent values add to
                // 0.7 (0.2 + 0.2 + 0.1 + 0.2). UAdvancedFighterGroup1 appears twice, once with
                // number 1 and once with percent 0.1.
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.percent = 0.2f;
                // In every enemy1 tier, only the two fighter-group entries set portalToStartIn.
                // The other entries leave it at its default.
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.percent = 0.2f;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UAdvancedFighterGroup1";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UAdvancedFighterGroup1";
                tempMakeup.percent = 0.1f;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate4GroupU";
                tempMakeup.percent = 0.2f;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);
            }
            else if (index < 16)
            {

                // The middle tier adds frigate1GroupU at 0.2 beside frigate4GroupU, which raises
                // the percent total to 0.9.
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.percent = 0.2f;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.percent = 0.2f;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UAdvancedFighterGroup1";
                tempMakeup.number = 1;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UAdvancedFighterGroup1";
                tempMakeup.percent = 0.1f;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate1GroupU";
                tempMakeup.percent = 0.2f;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate4GroupU";
                tempMakeup.percent = 0.2f;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);
            }
            else
            {

                // The top tier raises the fixed UAdvancedFighterGroup1 count to 2, adds
                // frigate3GroupU and lowers frigate4GroupU to 0.1. The percents still total 0.9.
                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UFighterGroup";
                tempMakeup.percent = 0.2f;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UHeavyFighterGroup";
                tempMakeup.percent = 0.2f;
                tempMakeup.startInPortal = true;
                tempMakeup.portalToStartIn = 0;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UAdvancedFighterGroup1";
                tempMakeup.number = 2;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "UAdvancedFighterGroup1";
                tempMakeup.percent = 0.1f;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate1GroupU";
                tempMakeup.percent = 0.2f;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate3GroupU";
                tempMakeup.percent = 0.1f;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);

                tempMakeup = new CampaignFleetMakeup();
                tempMakeup.type = "frigate4GroupU";
                tempMakeup.percent = 0.1f;
                tempMakeup.startInPortal = true;
                enemyPlayer1.fleetMakeup.Add(tempMakeup);
            }

            // The owner strings enemy1 and enemy2 set on these fleets are what
            // introOption1.enemiesList, the unit selections in the order triggers and the victory
            // checks match against.
            enemyPlayers.Add(enemyPlayer1);

            // ENEMY 2
            CampaignFleetData enemyPlayer2 = new CampaignFleetData();
            // enemy2 is on team 3, a different team from enemy1. It enters on the bottom row at x
            // = -1,450,000, facing spawnPoint1 at x = 750,000.
            enemyPlayer2.owner = "enemy2";
            enemyPlayer2.faction = "union";
            enemyPlayer2.team = 3;
            enemyPlayer2.color = Color.Red;
            enemyPlayer2.hasCustomPortalPosition = true;
            enemyPlayer2.customPortalPosition = new Vector3(-1450000, 0f, -1230000);

            enemyPlayer2.maximumMapControl = 0f;
            enemyPlayer2.minimumConfrontation = 20;

            // This draw comes after the split loop on the same generator, so its value depends on
            // how many units that loop drew. A value below 0.5 selects the first layout set, and
            // 0.5 or above selects the second. Each set has the same three index tiers as enemy1.
            float randomChoice = (float)seedGenerator.NextDouble();
            if (randomChoice < 0.5f)
            {
                // In the first set, the lowest tier is a single UFighterGroup entry at 0.5.
                if (index < 10)
                {
                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "UFighterGroup";
                    tempMakeup.percent = 0.5f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);
                }
                else if (index < 16)
                {
                    // Middle tier of the first set: 0.6 heavy fighters plus 0.1 frigate4GroupU, a
                    // total of 0.7.
                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "UHeavyFighterGroup";
                    tempMakeup.percent = 0.6f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);

                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "frigate4GroupU";
                    tempMakeup.percent = 0.1f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);
                }
                else
                {
                    // Top tier of the first set: fighters and heavy fighters at 0.25 each plus two
                    // frigate groups at 0.1 each, a total of 0.7.
                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "UFighterGroup";
                    tempMakeup.percent = 0.25f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);

                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "UHeavyFighterGroup";
                    tempMakeup.percent = 0.25f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);

                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "frigate1GroupU";
                    tempMakeup.percent = 0.1f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);

                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "frigate4GroupU";
                    tempMakeup.percent = 0.1f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);
                }
            }
            else
            {
                // In the second set, the lowest tier splits 0.3 fighters and 0.2 heavy fighters.
                // That is the same 0.5 total as the first set, in a different mix.
                if (index < 10)
                {
                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "UFighterGroup";
                    tempMakeup.percent = 0.3f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);

                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "UHeavyFighterGroup";
                    tempMakeup.percent = 0.2f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);
                }
                else if (index < 16)
                {
                    // Middle tier of the second set: the same 0.6 heavy fighters as the first set,
                    // paired with frigate1GroupU instead of frigate4GroupU.
                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "UHeavyFighterGroup";
                    tempMakeup.percent = 0.6f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);

                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "frigate1GroupU";
                    tempMakeup.percent = 0.1f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);
                }
                else
                {
                    // Top tier of the second set: it swaps frigate1GroupU and frigate4GroupU for
                    // frigate3GroupU and uArtilleryCruiser, and the total stays at 0.7.
                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "UFighterGroup";
                    tempMakeup.percent = 0.25f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);

                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "UHeavyFighterGroup";
                    tempMakeup.percent = 0.25f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);

                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "frigate3GroupU";
                    tempMakeup.percent = 0.1f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);

                    tempMakeup = new CampaignFleetMakeup();
                    tempMakeup.type = "uArtilleryCruiser";
                    tempMakeup.percent = 0.1f;
                    tempMakeup.startInPortal = true;
                    enemyPlayer2.fleetMakeup.Add(tempMakeup);
                }
            }

            enemyPlayers.Add(enemyPlayer2);

            // Intro screen with a single battle option. Every battle outcome below copies that
            // option's triggerSet, and all the triggers registered further down include set 1.
            CampaignDialogueData intro1 = new CampaignDialogueData();
            intro1.eventDescription = "Enemy interference during our arrival in this sector has caused our fleet to be split in two, with each group warping in at a different location. Enemy forces are waiting at each location and we will have to fight off each attack independently.";
            CampaignDialogueOption introOption1 = new CampaignDialogueOption();
            introOption1.optionText = "1. Battle";
            introOption1.resultType = "battle";
            // The outcomes read this value through introOption1.triggerSet, so changing it here
            // moves all four outcomes with it.
            introOption1.triggerSet = 1;
            introOption1.enemiesList.Add("enemy1");
            introOption1.enemiesList.Add("enemy2");
            introOption1.conditionsVictory = 0;
            introOption1.victoryResult = "complete";
            introOption1.salvagesOreMultiplier = 0.5f;
            introOption1.salvagesCreditsMultiplier = 0.5f;

            // Outcome for winning at both locations. It requires victoryConditions, wonInTop and
            // wonInBottom, which is a superset of the trigger lists in the next two outcomes, so a
            // double win meets the conditions of all three. It pays 400 ore, twice the amount of
            // either single win.
            CampaignBattleOutcome battleOutcome1 = new CampaignBattleOutcome();
            battleOutcome1.triggerSet = introOption1.triggerSet;
            battleOutcome1.reconDescription = "Empty sector.";
            battleOutcome1.outcomeConditionTriggers.Add("victoryConditions");
            battleOutcome1.outcomeConditionTriggers.Add("wonInTop");
            battleOutcome1.outcomeConditionTriggers.Add("wonInBottom");
            CampaignDialogueData resultsData1 = new CampaignDialogueData();
            // Each outcome's result chain has three screens: one set up by InitDialogue with
            // battleResultsMessage1 and 3, then the ore message, then a closing "Empty sector"
            // screen.
            resultsData1.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            battleOutcome1.resultDialogueData.Add(resultsData1);
            resultsData1 = new CampaignDialogueData();
            resultsData1.eventDescription = "You have defeated both enemy fleets and salvage an additional 400 ore.";
            CampaignDialogueOption resultOption1 = new CampaignDialogueOption();
            resultOption1.optionText = "1. Continue (+400 ore)";
            resultOption1.resultType = "continue";
            resultOption1.oreToGive = 400;
            resultsData1.dialogueOptions.Add(resultOption1);
            battleOutcome1.resultDialogueData.Add(resultsData1);
            resultsData1 = new CampaignDialogueData();
            resultsData1.eventDescription = "Empty sector";
            resultOption1 = new CampaignDialogueOption();
            resultOption1.optionText = "1. Continue";
            resultOption1.resultType = "continue";
            resultsData1.dialogueOptions.Add(resultOption1);
            battleOutcome1.resultDialogueData.Add(resultsData1);
            intro1.battleOutcomes.Add(battleOutcome1);

            // Outcome for winning only against enemy1: victoryConditions plus wonInTop, paying 200
            // ore.
            CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
            battleOutcome2.triggerSet = introOption1.triggerSet;
            battleOutcome2.reconDescription = "Empty sector.";
            battleOutcome2.outcomeConditionTriggers.Add("victoryConditions");
            battleOutcome2.outcomeConditionTriggers.Add("wonInTop");
            CampaignDialogueData resultsData2 = new CampaignDialogueData();
            resultsData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            battleOutcome2.resultDialogueData.Add(resultsData2);
            resultsData2 = new CampaignDialogueData();
            resultsData2.eventDescription = "You have defeated one enemy fleet and salvage an additional 200 ore.";
            CampaignDialogueOption resultOption2 = new CampaignDialogueOption();
            resultOption2.optionText = "1. Continue (+200 ore)";
            resultOption2.resultType = "continue";
            resultOption2.oreToGive = 200;
            resultsData2.dialogueOptions.Add(resultOption2);
            battleOutcome2.resultDialogueData.Add(resultsData2);
            resultsData2 = new CampaignDialogueData();
            resultsData2.eventDescription = "Empty sector";
            resultOption2 = new CampaignDialogueOption();
            resultOption2.optionText = "1. Continue";
            resultOption2.resultType = "continue";
            resultsData2.dialogueOptions.Add(resultOption2);
            battleOutcome2.resultDialogueData.Add(resultsData2);
            intro1.battleOutcomes.Add(battleOutcome2);

            // Outcome for winning only against enemy2. It mirrors the previous outcome, using
            // wonInBottom instead of wonInTop.
            CampaignBattleOutcome battleOutcome3 = new CampaignBattleOutcome();
            battleOutcome3.triggerSet = introOption1.triggerSet;
            battleOutcome3.reconDescription = "Empty sector.";
            battleOutcome3.outcomeConditionTriggers.Add("victoryConditions");
            battleOutcome3.outcomeConditionTriggers.Add("wonInBottom");
            CampaignDialogueData resultsData3 = new CampaignDialogueData();
            resultsData3.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            battleOutcome3.resultDialogueData.Add(resultsData3);
            resultsData3 = new CampaignDialogueData();
            resultsData3.eventDescription = "You have defeated one enemy fleet and salvage an additional 200 ore.";
            CampaignDialogueOption resultOption3 = new CampaignDialogueOption();
            resultOption3.optionText = "1. Continue (+200 ore)";
            resultOption3.resultType = "continue";
            resultOption3.oreToGive = 200;
            resultsData3.dialogueOptions.Add(resultOption3);
            battleOutcome3.resultDialogueData.Add(resultsData3);
            resultsData3 = new CampaignDialogueData();
            resultsData3.eventDescription = "Empty sector";
            resultOption3 = new CampaignDialogueOption();
            resultOption3.optionText = "1. Continue";
            resultOption3.resultType = "continue";
            resultsData3.dialogueOptions.Add(resultOption3);
            battleOutcome3.resultDialogueData.Add(resultsData3);
            intro1.battleOutcomes.Add(battleOutcome3);

            // Loss outcome, keyed on the defeatConditions trigger id. Its first screen uses
            // battleResults1 instead of battleResultsMessage1, and it grants no ore.
            CampaignBattleOutcome battleOutcome4 = new CampaignBattleOutcome();
            battleOutcome4.triggerSet = introOption1.triggerSet;
            battleOutcome4.reconDescription = "Empty sector.";
            battleOutcome4.outcomeConditionTriggers.Add("defeatConditions");
            CampaignDialogueData resultsData4 = new CampaignDialogueData();
            resultsData4.InitDialogue(inGame, inSeed, "battleResults1", 3);
            battleOutcome4.resultDialogueData.Add(resultsData4);
            resultsData4 = new CampaignDialogueData();
            resultsData4.eventDescription = "Empty sector";
            CampaignDialogueOption resultOption4 = new CampaignDialogueOption();
            resultOption4.optionText = "1. Continue";
            resultOption4.resultType = "continue";
            resultsData4.dialogueOptions.Add(resultOption4);
            battleOutcome4.resultDialogueData.Add(resultsData4);
            intro1.battleOutcomes.Add(battleOutcome4);

            // The outcomes hang off intro1 rather than the option. The option is attached only
            // after all four outcomes have been built.
            intro1.dialogueOptions.Add(introOption1);
            dialogueScreens.Add(intro1);

            // A separate screen, set up by InitDialogue with battleResults1 and 0, is added to
            // dialogueScreens after the intro.
            CampaignDialogueData result1 = new CampaignDialogueData();
            result1.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(result1);

            // Opening camera tour, listed in trigger sets 1, 2 and 3 and given no conditions. It
            // hides the interface and blocks input, then runs four timed moves: a 0.01 snap to
            // spawnPoint1, a 4 zoom-out there, a 3 pan to (1,350,000, 1,100,000) near the main
            // portal, and a 2 zoom-in. The times add to 9.01. skipIntro2 is the trigger that turns
            // the interface and input back on.
            Trigger tempTrigger = new Trigger();
            tempTrigger.idString = "bossCameraIntro";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerResultHideInterface tempResultHide = new TriggerResultHideInterface();
            tempResultHide.hide = true;
            tempTrigger.results.Add(tempResultHide);

            TriggerResultAllowInput tempResultAllow = new TriggerResultAllowInput();
            tempResultAllow.allow = false;
            tempTrigger.results.Add(tempResultAllow);

            TriggerResultCameraMove tempResultMove = new TriggerResultCameraMove();

            CameraMoveOrder tempOrder = new CameraMoveOrder();
            tempOrder = new CameraMoveOrder();
            tempOrder.endPos = new Vector3(750000, 0f, -1230000);
            // Only this first move sets clockwise. The later moves leave it at its default.
            tempOrder.clockwise = 1;
            tempOrder.speed = 100;
            tempOrder.zoomSpeed = 25;
            // The y and negative z parts of endZoom are kept equal through the tour: 200,000 here,
            // 400,000 on the zoom-out, 300,000 on the pan and 200,000 at the end.
            tempOrder.endZoom = new Vector3(0f, 200000, -200000);
            tempOrder.useTime = true;
            tempOrder.time = 0.01f;
            tempResultMove.moveOrders.Add(tempOrder);

            tempOrder = new CameraMoveOrder();
            tempOrder.endPos = new Vector3(750000, 0f, -1230000);
            tempOrder.speed = 100;
            tempOrder.zoomSpeed = 25;
            tempOrder.endZoom = new Vector3(0f, 400000, -400000);
            tempOrder.useTime = true;
            tempOrder.time = 4f;
            tempResultMove.moveOrders.Add(tempOrder);

            tempOrder = new CameraMoveOrder();
            // Stops 150,000 short of the main portal on x and 130,000 short on z.
            tempOrder.endPos = new Vector3(1350000, 0f, 1100000);
            tempOrder.speed = 100;
            tempOrder.zoomSpeed = 25;
            tempOrder.endZoom = new Vector3(0f, 300000, -300000);
            tempOrder.useTime = true;
            tempOrder.time = 3f;
            tempResultMove.moveOrders.Add(tempOrder);

            tempOrder = new CameraMoveOrder();
            // skipIntro jumps to this same endPos and endZoom, so both paths finish on the same
            // view. Change the two together.
            tempOrder.endPos = new Vector3(1350000, 0f, 1100000);
            tempOrder.speed = 100;
            tempOrder.zoomSpeed = 25;
            tempOrder.endZoom = new Vector3(0f, 200000, -200000);
            tempOrder.useTime = true;
            tempOrder.time = 2;
            tempResultMove.moveOrders.Add(tempOrder);

            tempTrigger.results.Add(tempResultMove);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Pressing Escape while trigger set 1 is active marks bossCameraIntro satisfied and
            // moves the camera to the tour's final view with time 0.
            tempTrigger.idString = "skipIntro";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionKeysPressed tempConditionKeysPressed = new TriggerConditionKeysPressed();
            tempConditionKeysPressed.keyTypes.Add(Microsoft.Xna.Framework.Input.Keys.Escape);
            tempTrigger.conditions.Add(tempConditionKeysPressed);

            TriggerResultSatisfyTrigger tempResultSatisfy = new TriggerResultSatisfyTrigger();
            tempResultSatisfy.triggerStrings.Add("bossCameraIntro");
            tempTrigger.results.Add(tempResultSatisfy);

            tempResultMove = new TriggerResultCameraMove();
            tempOrder = new CameraMoveOrder();
            tempOrder = new CameraMoveOrder();
            tempOrder.endPos = new Vector3(1350000, 0f, 1100000);
            // absoluteRotation with a zero endRot sets the rotation directly. None of the tour's
            // own moves set endRot.
            tempOrder.endRot = new Vector3(0f, 0f, 0f);
            tempOrder.absoluteRotation = true;
            tempOrder.speed = 100;
            tempOrder.zoomSpeed = 25;
            tempOrder.endZoom = new Vector3(0f, 200000, -200000);
            tempOrder.useTime = true;
            tempOrder.time = 0f;
            tempResultMove.moveOrders.Add(tempOrder);

            tempTrigger.results.Add(tempResultMove);
            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Fires once bossCameraIntro counts as completed and reverses its hide and input lock;
            // this is the only place here where hide becomes false and allow becomes true. It then
            // marks both skip triggers, itself included, as satisfied.
            tempTrigger.idString = "skipIntro2";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tempConditionTriggerCompleted = new TriggerConditionTriggersCompleted();
            tempConditionTriggerCompleted.triggerStrings.Add("bossCameraIntro");
            tempTrigger.conditions.Add(tempConditionTriggerCompleted);

            tempResultHide = new TriggerResultHideInterface();
            tempResultHide.hide = false;
            tempTrigger.results.Add(tempResultHide);

            tempResultAllow = new TriggerResultAllowInput();
            tempResultAllow.allow = true;
            tempTrigger.results.Add(tempResultAllow);

            tempResultSatisfy = new TriggerResultSatisfyTrigger();
            tempResultSatisfy.triggerStrings.Add("skipIntro");
            tempResultSatisfy.triggerStrings.Add("skipIntro2");
            tempTrigger.results.Add(tempResultSatisfy);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // After a timer of 1 on the system clock, this trigger picks one unit each from enemy1
            // and enemy2, searching the whole map, and sets those units to ignore their unit AI.
            tempTrigger.idString = "sendScouts1";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionTimer tempTriggeCondition = new TriggerConditionTimer();
            tempTriggeCondition.timeRemaining = 1f;
            tempTriggeCondition.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggeCondition);

            TriggerResultIgnoreUnitAI tempResultIgnore = new TriggerResultIgnoreUnitAI();
            tempResultIgnore.Init(inGame);
            tempResultIgnore.updateSelectedIDs = true;
            tempResultIgnore.triggerUpdateSelectedIDs.entireMap = true;
            tempResultIgnore.triggerUpdateSelectedIDs.matchType = false;
            tempResultIgnore.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultIgnore.triggerUpdateSelectedIDs.owners.Add("enemy1");
            // limitedNumber with unitCount 1 cuts each owner's selection down to a single unit.
            tempResultIgnore.triggerUpdateSelectedIDs.limitedNumber = true;
            tempResultIgnore.triggerUpdateSelectedIDs.unitCount = 1;
            tempTrigger.results.Add(tempResultIgnore);

            tempResultIgnore = new TriggerResultIgnoreUnitAI();
            tempResultIgnore.Init(inGame);
            tempResultIgnore.updateSelectedIDs = true;
            tempResultIgnore.triggerUpdateSelectedIDs.entireMap = true;
            tempResultIgnore.triggerUpdateSelectedIDs.matchType = false;
            tempResultIgnore.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultIgnore.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempResultIgnore.triggerUpdateSelectedIDs.limitedNumber = true;
            tempResultIgnore.triggerUpdateSelectedIDs.unitCount = 1;
            tempTrigger.results.Add(tempResultIgnore);


            triggers.Add(tempTrigger);


            tempTrigger = new Trigger();
            // At a timer of 5, every enemy1 unit attack-moves to (850,000, 1,230,000), 650,000
            // short of the main portal on x. Every enemy2 unit attack-moves to (850,000,
            // -1,230,000), 100,000 past spawnPoint1 on x.
            tempTrigger.idString = "orderAttack";
            tempTrigger.triggerSets.Add(1);

            tempTriggeCondition = new TriggerConditionTimer();
            tempTriggeCondition.timeRemaining = 5f;
            tempTriggeCondition.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggeCondition);

            TriggerResultOrderUnits tempResultOrder = new TriggerResultOrderUnits();
            tempResultOrder.orderType = "attackMove";
            tempResultOrder.destination = new Vector3(850000, 0f, 1230000);
            tempResultOrder.isFormationAttack = false;
            tempResultOrder.updateSelectedIDs = true;
            // clearMoveOrders is set on both orders here and in orderAttack2, so neither enemy
            // keeps a move order it already had.
            tempResultOrder.clearMoveOrders = true;
            tempResultOrder.triggerUpdateSelectedIDs.entireMap = true;
            tempResultOrder.triggerUpdateSelectedIDs.matchType = false;
            tempResultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempResultOrder);

            tempResultOrder = new TriggerResultOrderUnits();
            tempResultOrder.orderType = "attackMove";
            tempResultOrder.destination = new Vector3(850000, 0f, -1230000);
            tempResultOrder.isFormationAttack = false;
            tempResultOrder.updateSelectedIDs = true;
            tempResultOrder.clearMoveOrders = true;
            tempResultOrder.triggerUpdateSelectedIDs.entireMap = true;
            tempResultOrder.triggerUpdateSelectedIDs.matchType = false;
            tempResultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultOrder.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTrigger.results.Add(tempResultOrder);


            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // At a timer of 45, both enemy selections switch to attackNearest. The destinations
            // repeat those of orderAttack.
            tempTrigger.idString = "orderAttack2";
            tempTrigger.triggerSets.Add(1);

            tempTriggeCondition = new TriggerConditionTimer();
            tempTriggeCondition.timeRemaining = 45f;
            tempTriggeCondition.tiedToSystem = true;
            tempTrigger.conditions.Add(tempTriggeCondition);

            tempResultOrder = new TriggerResultOrderUnits();
            tempResultOrder.orderType = "attackNearest";
            tempResultOrder.destination = new Vector3(850000, 0f, 1230000);
            tempResultOrder.isFormationAttack = false;
            tempResultOrder.updateSelectedIDs = true;
            tempResultOrder.clearMoveOrders = true;
            tempResultOrder.triggerUpdateSelectedIDs.entireMap = true;
            tempResultOrder.triggerUpdateSelectedIDs.matchType = false;
            tempResultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultOrder.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tempTrigger.results.Add(tempResultOrder);

            tempResultOrder = new TriggerResultOrderUnits();
            tempResultOrder.orderType = "attackNearest";
            tempResultOrder.destination = new Vector3(850000, 0f, -1230000);
            tempResultOrder.isFormationAttack = false;
            tempResultOrder.updateSelectedIDs = true;
            tempResultOrder.clearMoveOrders = true;
            tempResultOrder.triggerUpdateSelectedIDs.entireMap = true;
            tempResultOrder.triggerUpdateSelectedIDs.matchType = false;
            tempResultOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            tempResultOrder.triggerUpdateSelectedIDs.owners.Add("enemy2");
            tempTrigger.results.Add(tempResultOrder);


            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Victory pre-check, built as an OR of three AND groups. Group one: both enemies have
            // no units. Group two: enemy1 has no units and the player's units within 300,000 of
            // spawnPoint1 are destroyed. Group three: enemy2 has no units and the player's units
            // within 300,000 of the main portal are destroyed. A win at one location combined with
            // a loss at the other therefore still passes, and wonInTop and wonInBottom tell the
            // cases apart.
            tempTrigger.idString = "victoryPreConditions";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionOrConditions oConToMeet1 = new TriggerConditionOrConditions();
            TriggerConditionAndConditions aConForO1 = new TriggerConditionAndConditions();

            TriggerConditionPlayerHasNoUnits tempConditionNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempConditionNoUnits.playerName = "enemy1";
            aConForO1.andConditions.Add(tempConditionNoUnits);

            tempConditionNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempConditionNoUnits.playerName = "enemy2";
            aConForO1.andConditions.Add(tempConditionNoUnits);

            oConToMeet1.orConditions.Add(aConForO1);

            aConForO1 = new TriggerConditionAndConditions();

            tempConditionNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempConditionNoUnits.playerName = "enemy1";
            aConForO1.andConditions.Add(tempConditionNoUnits);

            TriggerConditionUnitsDestroyed tempConditionSimple3 = new TriggerConditionUnitsDestroyed();
            tempConditionSimple3.updateSelectedIDs = true;
            tempConditionSimple3.triggerUpdateSelectedIDs.entireMap = false;
            // The check is centred on spawnPoint1's position, where the split-off group arrives.
            tempConditionSimple3.triggerUpdateSelectedIDs.position = new Vector3(750000, 0f, -1230000);
            tempConditionSimple3.triggerUpdateSelectedIDs.radius = 300000f;
            tempConditionSimple3.triggerUpdateSelectedIDs.matchType = false;
            tempConditionSimple3.triggerUpdateSelectedIDs.matchPlayer = true;
            tempConditionSimple3.triggerUpdateSelectedIDs.owners.Add("player");
            aConForO1.andConditions.Add(tempConditionSimple3);

            oConToMeet1.orConditions.Add(aConForO1);

            aConForO1 = new TriggerConditionAndConditions();

            tempConditionNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempConditionNoUnits.playerName = "enemy2";
            aConForO1.andConditions.Add(tempConditionNoUnits);

            tempConditionSimple3 = new TriggerConditionUnitsDestroyed();
            tempConditionSimple3.updateSelectedIDs = true;
            tempConditionSimple3.triggerUpdateSelectedIDs.entireMap = false;
            // The check is centred on the main portal position, where the rest of the fleet
            // arrives.
            tempConditionSimple3.triggerUpdateSelectedIDs.position = new Vector3(1500000, 0f, 1230000);
            tempConditionSimple3.triggerUpdateSelectedIDs.radius = 300000f;
            tempConditionSimple3.triggerUpdateSelectedIDs.matchType = false;
            tempConditionSimple3.triggerUpdateSelectedIDs.matchPlayer = true;
            tempConditionSimple3.triggerUpdateSelectedIDs.owners.Add("player");
            aConForO1.andConditions.Add(tempConditionSimple3);

            oConToMeet1.orConditions.Add(aConForO1);

            tempTrigger.conditions.Add(oConToMeet1);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Completes once victoryPreConditions has completed and the 1 timer below has run.
            // AddVictoryTriggerResults is given this trigger before it is added to triggers.
            tempTrigger.idString = "victoryConditions";
            tempTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted tempTrigCondCom = new TriggerConditionTriggersCompleted();
            tempTrigCondCom.triggerStrings.Add("victoryPreConditions");
            tempTrigger.conditions.Add(tempTrigCondCom);

            // Dummy Condition so user can see victory screen
            tempTriggeCondition = new TriggerConditionTimer();
            tempTriggeCondition.timeRemaining = 1f;
            tempTriggeCondition.tiedToSystem = false;
            tempTriggeCondition.waitForOtherConditions = true;
            tempTrigger.conditions.Add(tempTriggeCondition);

            AddVictoryTriggerResults(inGame, tempTrigger);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // wonInTop and wonInBottom only test whether enemy1 or enemy2 has no units, and they
            // carry no results. The battle outcomes name them in outcomeConditionTriggers. Like
            // bossCameraIntro, they are listed in trigger sets 1, 2 and 3.
            tempTrigger.idString = "wonInTop";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionPlayerHasNoUnits tempConditionNoUnits2 = new TriggerConditionPlayerHasNoUnits();
            tempConditionNoUnits2.playerName = "enemy1";
            tempTrigger.conditions.Add(tempConditionNoUnits2);

            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // Bottom counterpart of wonInTop, keyed on enemy2, the fleet that faces spawnPoint1.
            tempTrigger.idString = "wonInBottom";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionPlayerHasNoUnits tempConditionNoUnits3 = new TriggerConditionPlayerHasNoUnits();
            tempConditionNoUnits3.playerName = "enemy2";
            tempTrigger.conditions.Add(tempConditionNoUnits3);

            triggers.Add(tempTrigger);

        }
    }
}
