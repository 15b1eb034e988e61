/*
 * Builds a seeded skirmish node in which two rival factions fight over a sector and the player
 * chooses a side. A Random seeded from inSeed draws two different rivals from a pool that depends
 * on the owner. Each rival then gets a base fleet at its own portal. Four dialogue screens follow:
 * an opening choice, one offer per rival, and a battle screen. Backing the first rival tags the
 * battle option with trigger set 2 and backing the second tags it with set 3. The triggers built
 * at the end are filtered by the same numbers, so each option, its battle outcomes and its
 * triggers must agree. All results are appended to this instance's enemyPlayers, dialogueScreens
 * and triggers lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node in place: level size, store, supply cap, positions, rival fleets,
        /// dialogue and triggers. It only appends to enemyPlayers, dialogueScreens and triggers, so
        /// any entries already in those lists stay ahead of the new ones. The same inSeed seeds the
        /// local Random and is passed to every GetDefaultFleetMakeup, InitDialogue and
        /// GetBattleRewardForFaction call. The same seed and owner therefore always draw the same
        /// rival pair.
        /// </summary>
        public void NodeGenericFvFBase1(Game1 inGame, int inSeed)
        {
            // Both type strings are set together; the second names this particular layout within
            // the skirmish base type.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "genericFvFBase1";
            // Width and length are both 3,200,000. Every position set in this method keeps X and Z
            // within ±1,000,000.
            levelSystemWidth = 1600000 * 2;
            levelSystemLength = 1600000 * 2;
            levelType = 1;

            SetupStore(inGame);
            // The cap below only applies because this flag is set; the opening text tells the
            // player only a limited force can be sent.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 250;
            hasCustomPortalPosition = true;
            // The player's portal is at (1,000,000, 0, 1,000,000). The first rival's portal
            // mirrors it across X and the second rival's mirrors it across Z. Each rival portal is
            // therefore exactly 2,000,000 from the player's, along a single axis.
            portalPosition = new Vector3(500000 * 2, 0, 500000 * 2);
            hasCustomSpawnPosition = true;
            // Spawn sits 100,000 nearer the centre than the portal on each axis, at (900,000, 0,
            // 900,000).
            spawnPosition = new Vector3(450000 * 2, 0, 450000 * 2);

            // Seeded, so for a given seed and owner both draws below land on the same factions
            // each time the node is built.
            Random tempRand = new Random(inSeed);

            List<CampaignNodeChance> tempPossibleEnemyFactions = new List<CampaignNodeChance>();
            // Each faction entry below gets its own new CampaignNodeChance. Reusing this one
            // instance would make every list element the same object, carrying the last name
            // written.
            CampaignNodeChance tempChance = new CampaignNodeChance();

            // The candidate pool depends on the owner. An owner of "corporation" draws only from
            // the three corporations. An owner of "pirates" draws only from the four pirate names.
            // Any other owner draws from all seven. Because the two checks are separate, each pool
            // still holds two or more names, so two distinct rivals can always be drawn.
            if (owner != "corporation")
            {
                // Every entry carries a weight of 10; the draws below walk the running sum of
                // these weights.
                tempChance = new CampaignNodeChance();
                tempChance.nodeType = "fire hawks";
                tempChance.chances = 10;
                tempPossibleEnemyFactions.Add(tempChance);

                tempChance = new CampaignNodeChance();
                tempChance.nodeType = "corsair's bastion";
                tempChance.chances = 10;
                tempPossibleEnemyFactions.Add(tempChance);

                tempChance = new CampaignNodeChance();
                tempChance.nodeType = "wreckers league";
                tempChance.chances = 10;
                tempPossibleEnemyFactions.Add(tempChance);

                tempChance = new CampaignNodeChance();
                tempChance.nodeType = "alpha exiles";
                tempChance.chances = 10;
                tempPossibleEnemyFactions.Add(tempChance);
            }

            if (owner != "pirates")
            {
                // The corporation names are added after the pirate names. In a full pool they fill
                // the last three slots of the cumulative walk.
                tempChance = new CampaignNodeChance();
                tempChance.nodeType = "robotic mining corp";
                tempChance.chances = 10;
                tempPossibleEnemyFactions.Add(tempChance);

                tempChance = new CampaignNodeChance();
                tempChance.nodeType = "shipyard corp";
                tempChance.chances = 10;
                tempPossibleEnemyFactions.Add(tempChance);

                tempChance = new CampaignNodeChance();
                tempChance.nodeType = "tech corp";
                tempChance.chances = 10;
                tempPossibleEnemyFactions.Add(tempChance);
            }

            // These defaults are always overwritten. The pool is never empty, and the roll is
            // always below the final running sum, so each draw below finds a match.
            string enemy1Faction = "fire hawks";
            string enemy2Faction = "corsair's bastion";

            string enemy1FactionFullName = "Fire Hawks";
            string enemy2FactionFullName = "Corsair's Bastion";

            // Sum of all weights: 70 for the full pool of seven, 30 for the three corporations
            // alone, 40 for the four pirate names alone.
            int tempFullTotal = 0;
            for (int i = 0; i < tempPossibleEnemyFactions.Count; i++)
            {
                tempFullTotal += tempPossibleEnemyFactions[i].chances;
            }
            // Random.Next(0, total) returns 0 through total − 1. The roll is therefore always
            // below the last running sum, and the loop below always picks an entry.
            int tempEnemyFreq = tempRand.Next(0, tempFullTotal);

            // The walk takes the first entry whose running sum reaches the roll. With the full
            // pool, a roll of 25 passes the sums 10 and 20 and stops at 30, the third entry,
            // "wreckers league". A roll of exactly 10 stops on the first entry because the test is
            // <=.
            int tempSubTotal = 0;
            for (int i = 0; i < tempPossibleEnemyFactions.Count; i++)
            {
                tempSubTotal += tempPossibleEnemyFactions[i].chances;
                if (tempEnemyFreq <= tempSubTotal)
                {
                    enemy1Faction = tempPossibleEnemyFactions[i].nodeType;
                    // Setting i to Count ends the loop after this pass. It acts as a break, so
                    // later entries cannot overwrite the chosen faction.
                    i = tempPossibleEnemyFactions.Count;
                }
            }

            // Removes every entry carrying the first pick's name, so the second draw cannot return
            // the same faction. Walking backwards keeps RemoveAt from shifting an unvisited
            // element into the index just checked.
            for (int i = tempPossibleEnemyFactions.Count - 1; i >= 0; i--)
            {
                if (tempPossibleEnemyFactions[i].nodeType == enemy1Faction)
                {
                    tempPossibleEnemyFactions.RemoveAt(i);
                }
            }

            // Recomputes the total over the reduced pool. With the full pool it drops from 70 to
            // 60; with the three corporations it drops from 30 to 20.
            tempFullTotal = 0;
            for (int i = 0; i < tempPossibleEnemyFactions.Count; i++)
            {
                tempFullTotal += tempPossibleEnemyFactions[i].chances;
            }
            // The second roll continues the same Random sequence, so its value follows from the
            // seed and from the first roll having been taken.
            tempEnemyFreq = tempRand.Next(0, tempFullTotal);

            tempSubTotal = 0;
            // Same cumulative walk as for the first rival, now over the pool without the first
            // pick.
            for (int i = 0; i < tempPossibleEnemyFactions.Count; i++)
            {
                tempSubTotal += tempPossibleEnemyFactions[i].chances;
                if (tempEnemyFreq <= tempSubTotal)
                {
                    enemy2Faction = tempPossibleEnemyFactions[i].nodeType;
                    i = tempPossibleEnemyFactions.Count;
                }
            }

            // Display names come from GetFactionNameCaps and replace the default strings above.
            // They are used only inside dialogue text.
            enemy1FactionFullName = GetFactionNameCaps(enemy1Faction);
            enemy2FactionFullName = GetFactionNameCaps(enemy2Faction);

            //Setup Enemies
            CampaignFleetData enemyFleet = new CampaignFleetData();
            // The owner string "enemy1" is the key that the allies and enemies lists,
            // reinforcement fleets and triggers below use to refer to this fleet.
            enemyFleet.owner = "enemy1";
            // The four pirate names map to the "union" faction and the three corporations map to
            // "empire". The same four-name test is repeated for the second rival and for both
            // pitch-text flags below. A faction added to the pool must therefore be added to every
            // copy of this test.
            if (enemy1Faction == "fire hawks" || enemy1Faction == "corsair's bastion" || enemy1Faction == "wreckers league" || enemy1Faction == "alpha exiles")
            {
                enemyFleet.faction = "union";
            }
            else
            {
                enemyFleet.faction = "empire";
            }
            // Team 2 in OrangeRed for the first rival; the second rival uses team 3 in Red, so the
            // two start on different teams.
            enemyFleet.team = 2;
            enemyFleet.color = Color.OrangeRed;
            enemyFleet.scoutsEnabled = false;
            enemyFleet.campaignRushOverride = true;
            enemyFleet.confrontationIncrease = 4;
            enemyFleet.hasCustomPortalPosition = true;
            // Portal at (−1,000,000, 0, 1,000,000), the player's portal mirrored across X.
            enemyFleet.customPortalPosition = new Vector3(-500000 * 2, 0, 500000 * 2);
            // This instance is replaced in both branches below before it is used.
            CampaignFleetMakeup makeUp = new CampaignFleetMakeup();
            // The base fleet passes 75 as the fourth argument. The reinforcement fleets attached
            // to the battle options pass 25, with the other arguments the same.
            enemyFleet.fleetMakeup = GetDefaultFleetMakeup(inGame, enemy1Faction, true, 75, 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            // Each rival also gets one command unit that starts in its portal. A union fleet gets
            // a CommandShip carrying an SCruiserShipyard subsystem building; an empire fleet gets
            // a CommandCenter. It is appended to the list returned by GetDefaultFleetMakeup, so
            // that list must not be null.
            if (enemyFleet.faction == "union")
            {
                makeUp = new CampaignFleetMakeup();
                makeUp.type = "CommandShip";
                makeUp.percent = 0;
                makeUp.number = 1;
                makeUp.startInPortal = true;
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "SCruiserShipyard";
                makeUp.subSystemBuildings.Add(tempBuilding);
                enemyFleet.fleetMakeup.Add(makeUp);
            }
            else
            {
                makeUp = new CampaignFleetMakeup();
                makeUp.type = "CommandCenter";
                makeUp.percent = 0;
                makeUp.number = 1;
                makeUp.startInPortal = true;
                enemyFleet.fleetMakeup.Add(makeUp);
            }
            // enemyPlayers receives the first rival first and the second rival second.
            enemyPlayers.Add(enemyFleet);

            // A new object is created here, so the first fleet already in enemyPlayers is not
            // touched by the assignments below.
            enemyFleet = new CampaignFleetData();
            // Owner "enemy2" is the key the second battle option and the set-3 triggers use for
            // this fleet.
            enemyFleet.owner = "enemy2";
            if (enemy2Faction == "fire hawks" || enemy2Faction == "corsair's bastion" || enemy2Faction == "wreckers league" || enemy2Faction == "alpha exiles")
            {
                enemyFleet.faction = "union";
            }
            else
            {
                enemyFleet.faction = "empire";
            }
            // Team 3 in Red, distinct from the first rival's team 2.
            enemyFleet.team = 3;
            enemyFleet.color = Color.Red;
            enemyFleet.scoutsEnabled = false;
            enemyFleet.campaignRushOverride = true;
            enemyFleet.confrontationIncrease = 4;
            enemyFleet.hasCustomPortalPosition = true;
            // Portal at (1,000,000, 0, −1,000,000), the player's portal mirrored across Z.
            enemyFleet.customPortalPosition = new Vector3(500000 * 2, 0, -500000 * 2);
            // Same arguments as the first rival's base fleet, including the seed; only the faction
            // name differs.
            enemyFleet.fleetMakeup = GetDefaultFleetMakeup(inGame, enemy2Faction, true, 75, 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            if (enemyFleet.faction == "union")
            {
                makeUp = new CampaignFleetMakeup();
                makeUp.type = "CommandShip";
                makeUp.percent = 0;
                makeUp.number = 1;
                makeUp.startInPortal = true;
                SubSystemBuilding tempBuilding = new SubSystemBuilding();
                tempBuilding.type = "SCruiserShipyard";
                makeUp.subSystemBuildings.Add(tempBuilding);
                enemyFleet.fleetMakeup.Add(makeUp);
            }
            else
            {
                makeUp = new CampaignFleetMakeup();
                makeUp.type = "CommandCenter";
                makeUp.percent = 0;
                makeUp.number = 1;
                makeUp.startInPortal = true;
                enemyFleet.fleetMakeup.Add(makeUp);
            }
            // The second rival's base fleet completes enemyPlayers for this node; the
            // reinforcements below go into option data instead.
            enemyPlayers.Add(enemyFleet);

            //Start Screen
            CampaignDialogueData tempData = new CampaignDialogueData();
            // The opening screen is the first screen this method appends. Its two options lead to
            // the two offer screens appended next.
            tempData.eventDescription = "Two enemy factions, the " + enemy1FactionFullName + ", and the " + enemy2FactionFullName + " have set up bases in a nearby sector and seem to be preparing for battle. " +
                "We can send our flagship and a limited amount of units to join the battle. Both fleets are hailing us.";

            CampaignDialogueOption tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. Listen to the " + enemy1FactionFullName + " first";
            tempOption.resultType = "changeScreen";
            // The first values, 1 and 2, follow the order in which this method appends its
            // screens: opening, first rival, second rival, battle.
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            tempData.dialogueOptions.Add(tempOption);
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. Listen to the " + enemy2FactionFullName + " first";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            tempData.dialogueOptions.Add(tempOption);
            // Appended before either offer screen, so the order above holds.
            dialogueScreens.Add(tempData);

            // Picks the wording of the first rival's pitch. True means its opponent carries one of
            // the four pirate names; false means the opponent is a corporation.
            bool isEnemy2UnionFaction = false;
            if (enemy2Faction == "fire hawks" || enemy2Faction == "corsair's bastion" || enemy2Faction == "wreckers league" || enemy2Faction == "alpha exiles")
            {
                isEnemy2UnionFaction = true;
            }

            //Enemy1 Screen
            tempData = new CampaignDialogueData();
            // Exactly one of these seven branches runs, because enemy1Faction always holds one of
            // the seven pool names. Each branch sets the pitch text and a portrait image string.
            if (enemy1Faction == "fire hawks")
            {
                if (isEnemy2UnionFaction)
                {
                    tempData.eventDescription = "The Fire Hawks are going to destroy this fleet. We're the baddest pirates in this sector, so you should pick the winning side. " +
                        "Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                else
                {
                    tempData.eventDescription = "The Fire Hawks are going to destroy this fleet. We're a lot tougher than these coroprations, so you should pick the winning side. " +
                        "Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            }
            if (enemy1Faction == "corsair's bastion")
            {
                if (isEnemy2UnionFaction)
                {
                    tempData.eventDescription = "Our fleet has been caught out in the open by pirates. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                else
                {
                    tempData.eventDescription = "Our fleet has been caught out in the open by a corporate fleet. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            }
            if (enemy1Faction == "wreckers league")
            {
                if (isEnemy2UnionFaction)
                {
                    tempData.eventDescription = "We're looking for scrap in this sector but there's another pirate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                else
                {
                    tempData.eventDescription = "We're looking for scrap in this sector but there's a corporate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            }
            if (enemy1Faction == "alpha exiles")
            {
                if (isEnemy2UnionFaction)
                {
                    tempData.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. Another pirate fleet, " +
                        "not understanding this, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                else
                {
                    tempData.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. A corporate fleet, allied with the Empire, "+
                        "has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            }
            if (enemy1Faction == "robotic mining corp")
            {
                if (isEnemy2UnionFaction)
                {
                    tempData.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a pirate fleet in this sector. A payment of processed ore " +
                        "will be made once mining operations can begin.";
                }
                else
                {
                    tempData.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a corporate fleet in this sector. A payment of processed ore " +
                        "will be made once mining operations can begin.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            }
            if (enemy1Faction == "shipyard corp")
            {
                if (isEnemy2UnionFaction)
                {
                    tempData.eventDescription = "Our corporation doesn't really have anything against the Union as long as you're willing to work with us from time to time." +
                        " A lawless band of pirates is threatening this sector and both of our fleets. Join us and once we secure the area and set up some shipyards we'll be able " +
                        "to give you some of our surplus ships.";
                }
                else
                {
                    tempData.eventDescription = "Nothing to see here, just a regular arbitration between two corporations. We were just about to enter the aggressive negotiation phase, " +
                        "so if you're willing to join us, we'll give you some of our surplus ships once we secure the area and set up some shipyards.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
            }
            if (enemy1Faction == "tech corp")
            {
                if (isEnemy2UnionFaction)
                {
                    tempData.eventDescription = "Normally we wouldn't stoop to asking for help from the Interstellar Union, but we've run into a little bit of trouble with a local " +
                        "pirate faction. If you help us out, (not that we need it) we'll be able to give you some of our greatly superior ships as a very generous reward.";
                }
                else
                {
                    tempData.eventDescription = "I know the Union isn't usually willing to work for those of us from the Corporate Zones, however the other corporation that's trying to take " +
                        "over this sector is much more evil than our little research operation. Join us and we'll give you some of our most advanced ships.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            }
            // Battle option for backing the first rival. The second rival becomes the enemy, the
            // first becomes the ally, and the option is tagged with trigger set 2.
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. We'll join your side (Battle)";
            tempOption.resultType = "battle";
            tempOption.triggerSet = 2;
            tempOption.enemiesList.Add("enemy2");
            tempOption.alliesList.Add("enemy1");
            tempOption.conditionsVictory = 0;
            // Salvage multipliers are 0.5 here and 0.75 when backing the second rival.
            tempOption.salvagesCreditsMultiplier = .5f;
            tempOption.salvagesOreMultiplier = .5f;
            tempOption.changePortalPosition = true;
            // Moves the player's portal to (0, 0, 1,000,000), halfway along X between the player's
            // portal and the first rival's at (−1,000,000, 0, 1,000,000). Spawn goes to (0, 0,
            // 800,000), 200,000 nearer the centre.
            tempOption.portalPosition = new Vector3(0, 0, 500000 * 2);
            tempOption.changeSpawnPosition = true;
            tempOption.spawnPosition = new Vector3(0, 0, 400000 * 2);

            // Reinforcement fleet for the opponent, owner "enemy2", built with 25 instead of 75.
            // It goes into the option's enemyUnitsToAdd rather than into enemyPlayers.
            CampaignFleetData tempEnemyFleetData = new CampaignFleetData();
            tempEnemyFleetData.owner = "enemy2";
            tempEnemyFleetData.faction = "union";
            tempEnemyFleetData.team = 3;
            tempEnemyFleetData.color = Color.Red;
            tempEnemyFleetData.scoutsEnabled = false;
            tempEnemyFleetData.campaignRushOverride = true;
            tempEnemyFleetData.confrontationIncrease = 4;
            tempEnemyFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, enemy2Faction, true, 25, 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            tempOption.enemyUnitsToAdd.Add(tempEnemyFleetData);

            // Backing a side raises its relationship by 5 and lowers the opponent's by 5. The
            // second rival's option uses the same values with the signs swapped.
            CampaignFactionAffect tempEffect = new CampaignFactionAffect();
            tempEffect.factionName = enemy1Faction;
            tempEffect.relationshipChange = 5;
            tempOption.factionAffects.Add(tempEffect);
            tempEffect = new CampaignFactionAffect();
            tempEffect.factionName = enemy2Faction;
            tempEffect.relationshipChange = -5;
            tempOption.factionAffects.Add(tempEffect);

            // Three outcomes share this option's trigger set and differ only in the triggers they
            // require. The first needs victory with the ally wiped out, the second plain victory,
            // and the third nothing. "pirateAlliesDefeated" is defined below for set 2 as enemy1
            // having no units.
            CampaignBattleOutcome tempBattleOutcome = new CampaignBattleOutcome();
            // Copying triggerSet from the option ties each outcome to the battle started by this
            // option rather than the other one.
            tempBattleOutcome.triggerSet = tempOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            tempBattleOutcome.outcomeConditionTriggers.Add("pirateAlliesDefeated");
            CampaignDialogueData tempBattleResultData = new CampaignDialogueData();
            // Each outcome's result list holds three screens: the generic battle results message,
            // an outcome-specific screen, and an "Empty sector" screen ending in Continue.
            tempBattleResultData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "You have destroyed the enemy faction but your allies were defeated in the process.";
            CampaignDialogueOption tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "Empty sector";
            tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempData.battleOutcomes.Add(tempBattleOutcome);

            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            // Only the plain-victory outcome calls GetBattleRewardForFaction for the backed
            // faction. The ally-defeated outcome shows text only and makes no reward call.
            tempBattleResultData = GetBattleRewardForFaction(inGame, enemy1Faction, 50, 400, 400, 3, 2, inSeed, "continue", 1);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "Empty sector";
            tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempData.battleOutcomes.Add(tempBattleOutcome);

            // This outcome requires no triggers, and its text reports that the enemy fleet
            // survived.
            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "You failed to destroy the enemy fleet.";
            tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "Empty sector";
            tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempData.battleOutcomes.Add(tempBattleOutcome);

            // The battle option is added only after its outcomes are built. The outcomes live on
            // the screen's battleOutcomes, while the option lives on its dialogueOptions.
            tempData.dialogueOptions.Add(tempOption);

            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. We'll think about it";
            tempOption.resultType = "changeScreen";
            // "We'll think about it" uses the same CampaignPossibleNextScreen(1, 0) on both offer
            // screens.
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            tempData.dialogueOptions.Add(tempOption);

            // This offer screen is the second one appended.
            dialogueScreens.Add(tempData);


            // Same flag for the second rival's pitch, computed from the first rival's faction.
            bool isEnemy1UnionFaction = false;
            if (enemy1Faction == "fire hawks" || enemy1Faction == "corsair's bastion" || enemy1Faction == "wreckers league" || enemy1Faction == "alpha exiles")
            {
                isEnemy1UnionFaction = true;
            }

            //Enemy2 Screen
            tempData = new CampaignDialogueData();
            // Mirrors the first rival's screen with the roles swapped; each faction uses the same
            // texts and image strings in either slot.
            if (enemy2Faction == "fire hawks")
            {
                if (isEnemy1UnionFaction)
                {
                    tempData.eventDescription = "The Fire Hawks are going to destroy this fleet. We're the baddest pirates in this sector, so you should pick the winning side. " +
                        "Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                else
                {
                    tempData.eventDescription = "The Fire Hawks are going to destroy this fleet. We're a lot tougher than these coroprations, so you should pick the winning side. " +
                        "Fight for us and we'll lend you some ships to keep anyone else from messing with you.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            }
            if (enemy2Faction == "corsair's bastion")
            {
                if (isEnemy1UnionFaction)
                {
                    tempData.eventDescription = "Our fleet has been caught out in the open by pirates. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                else
                {
                    tempData.eventDescription = "Our fleet has been caught out in the open by a corporate fleet. If you help us win this battle and get back to our base, we'll send you some resources.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            }
            if (enemy2Faction == "wreckers league")
            {
                if (isEnemy1UnionFaction)
                {
                    tempData.eventDescription = "We're looking for scrap in this sector but there's another pirate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                else
                {
                    tempData.eventDescription = "We're looking for scrap in this sector but there's a corporate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            }
            if (enemy2Faction == "alpha exiles")
            {
                if (isEnemy1UnionFaction)
                {
                    tempData.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. Another pirate fleet, " +
                        "not understanding this, has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                else
                {
                    tempData.eventDescription = "This sector is in a strategically important location for our campaign against the Empire. A corporate fleet, allied with the Empire, "+
                        "has attempted to oppose our claim. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            }
            if (enemy2Faction == "robotic mining corp")
            {
                if (isEnemy1UnionFaction)
                {
                    tempData.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a pirate fleet in this sector. A payment of processed ore " +
                        "will be made once mining operations can begin.";
                }
                else
                {
                    tempData.eventDescription = "The Robotic Mining Corp will contract your fleet to destroy a corporate fleet in this sector. A payment of processed ore " +
                        "will be made once mining operations can begin.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            }
            if (enemy2Faction == "shipyard corp")
            {
                if (isEnemy1UnionFaction)
                {
                    tempData.eventDescription = "Our corporation doesn't really have anything against the Union as long as you're willing to work with us from time to time." +
                        " A lawless band of pirates is threatening this sector and both of our fleets. Join us and once we secure the area and set up some shipyards we'll be able " +
                        "to give you some of our surplus ships.";
                }
                else
                {
                    tempData.eventDescription = "Nothing to see here, just a regular arbitration between two corporations. We were just about to enter the aggressive negotiation phase, " +
                        "so if you're willing to join us, we'll give you some of our surplus ships once we secure the area and set up some shipyards.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
            }
            if (enemy2Faction == "tech corp")
            {
                if (isEnemy1UnionFaction)
                {
                    tempData.eventDescription = "Normally we wouldn't stoop to asking for help from the Interstellar Union, but we've run into a little bit of trouble with a local " +
                        "pirate faction. If you help us out, (not that we need it) we'll be able to give you some of our greatly superior ships as a very generous reward.";
                }
                else
                {
                    tempData.eventDescription = "I know the Union isn't usually willing to work for those of us from the Corporate Zones, however the other corporation that's trying to take " +
                        "over this sector is much more evil than our little research operation. Join us and we'll give you some of our most advanced ships.";
                }
                tempData.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            }
            // Battle option for backing the second rival, tagged with trigger set 3, with enemy1
            // as the enemy and enemy2 as the ally.
            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "1. We'll join your side (Battle)";
            tempOption.resultType = "battle";
            tempOption.triggerSet = 3;
            tempOption.enemiesList.Add("enemy1");
            tempOption.alliesList.Add("enemy2");
            tempOption.conditionsVictory = 0;
            // Salvage multipliers of 0.75, higher than the 0.5 given for backing the first rival.
            tempOption.salvagesCreditsMultiplier = .75f;
            tempOption.salvagesOreMultiplier = .75f;
            tempOption.changePortalPosition = true;
            // Moves the player's portal to (1,000,000, 0, 0), halfway along Z between the player's
            // portal and the second rival's at (1,000,000, 0, −1,000,000). Spawn goes to (800,000,
            // 0, 0).
            tempOption.portalPosition = new Vector3(500000 * 2, 0, 0);
            tempOption.changeSpawnPosition = true;
            tempOption.spawnPosition = new Vector3(400000 * 2, 0, 0);

            // Reinforcement for the opponent, owner "enemy1", built with 25 and attached only to
            // this option.
            tempEnemyFleetData = new CampaignFleetData();
            tempEnemyFleetData.owner = "enemy1";
            tempEnemyFleetData.faction = "union";
            tempEnemyFleetData.team = 3;
            tempEnemyFleetData.color = Color.Red;
            tempEnemyFleetData.scoutsEnabled = false;
            tempEnemyFleetData.campaignRushOverride = true;
            tempEnemyFleetData.confrontationIncrease = 4;
            tempEnemyFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, enemy1Faction, true, 25, 1.0f, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            tempOption.enemyUnitsToAdd.Add(tempEnemyFleetData);

            // Signs are reversed from the first option: the first rival loses 5 and the second
            // gains 5.
            tempEffect = new CampaignFactionAffect();
            tempEffect.factionName = enemy1Faction;
            tempEffect.relationshipChange = -5;
            tempOption.factionAffects.Add(tempEffect);
            tempEffect = new CampaignFactionAffect();
            tempEffect.factionName = enemy2Faction;
            tempEffect.relationshipChange = 5;
            tempOption.factionAffects.Add(tempEffect);

            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            // The ally-defeated trigger here is "corporateAlliesDefeated", defined below for set 3
            // as enemy2 having no units.
            tempBattleOutcome.outcomeConditionTriggers.Add("corporateAlliesDefeated");
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "You have destroyed the enemy faction but your ally was defeated in the process.";
            tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "Empty sector";
            tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempData.battleOutcomes.Add(tempBattleOutcome);

            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            // The plain-victory reward is computed for the second rival, with the same numeric
            // arguments as the first option.
            tempBattleResultData = GetBattleRewardForFaction(inGame, enemy2Faction, 50, 400, 400, 3, 2, inSeed, "continue", 1);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "Empty sector";
            tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempData.battleOutcomes.Add(tempBattleOutcome);

            tempBattleOutcome = new CampaignBattleOutcome();
            tempBattleOutcome.triggerSet = tempOption.triggerSet;
            tempBattleOutcome.reconDescription = "Empty sector";
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "You failed to destroy the enemy fleet.";
            tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempBattleResultData = new CampaignDialogueData();
            tempBattleResultData.eventDescription = "Empty sector";
            tempBattleResultOption = new CampaignDialogueOption();
            tempBattleResultOption.optionText = "1. Continue";
            tempBattleResultOption.resultType = "continue";
            tempBattleResultData.dialogueOptions.Add(tempBattleResultOption);
            tempBattleOutcome.resultDialogueData.Add(tempBattleResultData);
            tempData.battleOutcomes.Add(tempBattleOutcome);

            tempData.dialogueOptions.Add(tempOption);

            tempOption = new CampaignDialogueOption();
            tempOption.optionText = "2. We'll think about it";
            tempOption.resultType = "changeScreen";
            tempOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            tempData.dialogueOptions.Add(tempOption);

            // The second offer screen is the third one appended.
            dialogueScreens.Add(tempData);

			//Battle Screen
            tempData = new CampaignDialogueData();
            // The battle screen is built by InitDialogue and appended last, after both offer
            // screens.
            tempData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(tempData);

            //Triggers
            //"changeTeam"
            Trigger tempTrigger = new Trigger();
            // Two triggers share the id "changeTeam" and differ only by set. In set 3, the second
            // rival moves to team 1 and turns Yellow while the first rival turns Red. Set 2 below
            // does the reverse. Each result gets Init(inGame) before its fields are set.
            tempTrigger.idString = "changeTeam";
            tempTrigger.triggerSets.Add(3);
            TriggerResultChangeTeam tempResult = new TriggerResultChangeTeam();
            tempResult.Init(inGame);
            tempResult.playerToChange = "enemy2";
            tempResult.teamToChangeTo = 1;
            tempTrigger.results.Add(tempResult);
            TriggerResultChangeTeamColor tempResult5 = new TriggerResultChangeTeamColor();
            tempResult5.Init(inGame);
            tempResult5.playerToChange = "enemy2";
            tempResult5.colorToChangeTo = Color.Yellow;
            tempTrigger.results.Add(tempResult5);
            tempResult5 = new TriggerResultChangeTeamColor();
            tempResult5.Init(inGame);
            tempResult5.playerToChange = "enemy1";
            tempResult5.colorToChangeTo = Color.Red;
            tempTrigger.results.Add(tempResult5);
            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            tempTrigger.idString = "changeTeam";
            // In set 2, the first rival moves to team 1 and turns Yellow, and the second rival
            // turns Red.
            tempTrigger.triggerSets.Add(2);
            tempResult = new TriggerResultChangeTeam();
            tempResult.Init(inGame);
            tempResult.playerToChange = "enemy1";
            tempResult.teamToChangeTo = 1;
            tempTrigger.results.Add(tempResult);
            tempResult5 = new TriggerResultChangeTeamColor();
            tempResult5.Init(inGame);
            tempResult5.playerToChange = "enemy1";
            tempResult5.colorToChangeTo = Color.Yellow;
            tempTrigger.results.Add(tempResult5);
            tempResult5 = new TriggerResultChangeTeamColor();
            tempResult5.Init(inGame);
            tempResult5.playerToChange = "enemy2";
            tempResult5.colorToChangeTo = Color.Red;
            tempTrigger.results.Add(tempResult5);
            triggers.Add(tempTrigger);

            //"pirateAlliesDefeated"
            tempTrigger = new Trigger();
            // Used only in set 2. It fires when enemy1, the ally when backing the first rival, has
            // no units left, which selects the set-2 outcome that reports the ally lost.
            tempTrigger.idString = "pirateAlliesDefeated";
            tempTrigger.triggerSets.Add(2);
            TriggerConditionPlayerHasNoUnits tempCondition2 = new TriggerConditionPlayerHasNoUnits();
            tempCondition2.playerName = "enemy1";
            tempTrigger.conditions.Add(tempCondition2);
            triggers.Add(tempTrigger);

            //"corporateAlliesDefeated"
            tempTrigger = new Trigger();
            tempTrigger.idString = "corporateAlliesDefeated";
            // Set-3 mirror of the trigger above: it fires when enemy2, the ally when backing the
            // second rival, has no units left.
            tempTrigger.triggerSets.Add(3);
            TriggerConditionPlayerHasNoUnits tempCondition3 = new TriggerConditionPlayerHasNoUnits();
            tempCondition3.playerName = "enemy2";
            tempTrigger.conditions.Add(tempCondition3);
            triggers.Add(tempTrigger);

            //"victoryPreConditions"
            tempTrigger = new Trigger();
            // Three "victoryPreConditions" triggers exist, one per set. Set 2 needs enemy2 to have
            // no buildings, set 3 needs enemy1 to have none, and set 1 needs both. In sets 2 and
            // 3, only the opponent's buildings must fall.
            tempTrigger.idString = "victoryPreConditions";
            tempTrigger.triggerSets.Add(2);
            TriggerConditionPlayerHasNoBuildings tempCondition = new TriggerConditionPlayerHasNoBuildings();
            tempCondition.playerName = "enemy2";
            tempTrigger.conditions.Add(tempCondition);
            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            tempTrigger.idString = "victoryPreConditions";
            tempTrigger.triggerSets.Add(3);
            TriggerConditionPlayerHasNoBuildings tempCondition4 = new TriggerConditionPlayerHasNoBuildings();
            tempCondition4.playerName = "enemy1";
            tempTrigger.conditions.Add(tempCondition4);
            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            tempTrigger.idString = "victoryPreConditions";
            // Neither battle option here uses set 1. This trigger requires both rivals to lose
            // every building.
            tempTrigger.triggerSets.Add(1);
            tempCondition = new TriggerConditionPlayerHasNoBuildings();
            tempCondition.playerName = "enemy1";
            tempTrigger.conditions.Add(tempCondition);
            tempCondition = new TriggerConditionPlayerHasNoBuildings();
            tempCondition.playerName = "enemy2";
            tempTrigger.conditions.Add(tempCondition);
            triggers.Add(tempTrigger);

            //"victoryConditions"
            tempTrigger = new Trigger();
            // A single "victoryConditions" trigger covers sets 1 to 3. It requires
            // "victoryPreConditions" to be completed, plus a timer of 1 that waits for the other
            // conditions. The outcomes that list "victoryConditions" refer to this id.
            tempTrigger.idString = "victoryConditions";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);
            TriggerConditionTriggersCompleted tempCondition1 = new TriggerConditionTriggersCompleted();
            tempCondition1.triggerStrings.Add("victoryPreConditions");
            tempTrigger.conditions.Add(tempCondition1);
            TriggerConditionTimer tempCondition5 = new TriggerConditionTimer();
            tempCondition5.timeRemaining = 1;
            // The timer is not tied to the system and, with waitForOtherConditions set, starts
            // counting only alongside the completed-triggers condition above.
            tempCondition5.tiedToSystem = false;
            tempCondition5.waitForOtherConditions = true;
            tempTrigger.conditions.Add(tempCondition5);
            // AddVictoryTriggerResults attaches the victory results to this trigger before it is
            // added to the list.
            AddVictoryTriggerResults(inGame, tempTrigger);
            triggers.Add(tempTrigger);
        }
    }
}
