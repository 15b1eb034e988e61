/*
 * Sets up a seeded campaign node in which two rival fleets meet in one sector and the player
 * chooses which one to join. The two fleets are drawn by weighted chance from faction pools that
 * depend on the node's owner. NodeCloudLevel1 writes everything into shared CampaignNodeData
 * fields: level size and positions, enemyPlayers, dialogueScreens and triggers. Screens are added
 * in a fixed order: the hail, enemy1's offer, enemy2's offer, then battle results. Each battle
 * option carries a trigger set number that ties it to its battle outcomes and to the triggers
 * added at the end. Set 2 means siding with enemy1, set 3 means siding with enemy2, and set 1
 * appears only on the victory triggers that need both fleets gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// inSeed seeds the local faction draw and is also passed to every fleet makeup, dialogue
        /// and reward call. The same seed and owner therefore always draw the same pair of
        /// factions. The method only adds to enemyPlayers, dialogueScreens and triggers and never
        /// clears them.
        /// </summary>
        public void NodeCloudLevel1(Game1 inGame, int inSeed)
        {
            //this is the level system, since we're not doing very large level systems here we're just going to change the size of the system and dimensions of the area to explore manually here
            levelTypeString = "campaignSkirmish";
            levelTypeString2 = "cloudLevel1";
            // Every position set in this method keeps Y at 0 and uses X and Z values between
            // -1,000,000 and 1,000,000.
            levelSystemWidth = 2400000;
            levelSystemLength = 2400000;
            levelType = 1;

            //since these nodes only involve one actual skirmish, we need to come up with other objectives as well
            //factions will be assaulting your position competing to take control

            //supplies
            SetupStore(inGame);
            // Supplies for this node are capped at 200.
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 200;

            //create the position from which the enemies will spawn
            hasCustomPortalPosition = true;
            // This point, (1,000,000, 0, 1,000,000), and the two enemy portals set further down
            // sit on three corners of a square 2,000,000 units across.
            portalPosition = new Vector3(1000000, 0, 1000000);

            //set the spawn position to be close to that
            hasCustomSpawnPosition = true;
            // The spawn is 100,000 units nearer the origin on both X and Z, about 141,421 units
            // from the portal point.
            spawnPosition = new Vector3(900000, 0, 900000);

            // A local generator seeded from inSeed keeps the faction draw repeatable for a given
            // node.
            Random ran = new Random(inSeed);

            // This is the weighted pool of candidate factions, each entry holding a node type and
            // an integer weight.
            List<CampaignNodeChance> cloudEnemyTypesAvailable = new List<CampaignNodeChance>();

            CampaignNodeChance tempNodeChance = new CampaignNodeChance();

            // If owner is "corporation", only the three corporate entries are added. If owner is
            // "pirates", only the four pirate entries are added, and any other owner gets all
            // seven. Because owner cannot equal both strings, the pool is never empty, which keeps
            // numChances above zero before ran.Next is called.
            if (owner != "corporation")
            {
                tempNodeChance = new CampaignNodeChance();
                tempNodeChance.nodeType = "fire hawks";
                // Every entry has the same weight of 10, so the pool size alone sets the total: 70
                // for seven entries, 40 for pirates only, 30 for corporations only.
                tempNodeChance.chances = 10;
                cloudEnemyTypesAvailable.Add(tempNodeChance);

                tempNodeChance = new CampaignNodeChance();
                tempNodeChance.nodeType = "corsair's bastion";
                tempNodeChance.chances = 10;
                cloudEnemyTypesAvailable.Add(tempNodeChance);

                tempNodeChance = new CampaignNodeChance();
                tempNodeChance.nodeType = "wreckers league";
                tempNodeChance.chances = 10;
                cloudEnemyTypesAvailable.Add(tempNodeChance);

                tempNodeChance = new CampaignNodeChance();
                tempNodeChance.nodeType = "alpha exiles";
                tempNodeChance.chances = 10;
                cloudEnemyTypesAvailable.Add(tempNodeChance);

            }

            // Corporate factions are left out only when the owner is "pirates".
            if (owner != "pirates")
            {

                tempNodeChance = new CampaignNodeChance();
                tempNodeChance.nodeType = "robotic mining corp";
                tempNodeChance.chances = 10;
                cloudEnemyTypesAvailable.Add(tempNodeChance);

                tempNodeChance = new CampaignNodeChance();
                tempNodeChance.nodeType = "shipyard corp";
                tempNodeChance.chances = 10;
                cloudEnemyTypesAvailable.Add(tempNodeChance);

                tempNodeChance = new CampaignNodeChance();
                tempNodeChance.nodeType = "tech corp";
                tempNodeChance.chances = 10;
                cloudEnemyTypesAvailable.Add(tempNodeChance);
            }


            string chosenNodeType1 = "fire hawks";
            string chosenNodeType2 = "corsair's bastion";
            string chosenNodeFaction1 = "Fire Hawks";
            string chosenNodeFaction2 = "Corsair's Bastion";
            int numChances = 0;

            // This sums the weights to get the exclusive upper bound for the draw.
            for (int i = 0; i < cloudEnemyTypesAvailable.Count; i++)
            {
                numChances += cloudEnemyTypesAvailable[i].chances;
            }

            // ran.Next(0, numChances) returns 0 through numChances - 1. The loop keeps a running
            // total of weights and takes the first entry whose total is at least the draw. For
            // example, seven entries of 10 give a total of 70. A draw of 25 passes totals 10 and
            // 20 and stops at 30, which picks the third entry. The last running total equals
            // numChances and is above any draw, so some entry is always picked.
            int tempChosen = ran.Next(0, numChances);
            int tempChances = 0;
            for (int i = 0; i < cloudEnemyTypesAvailable.Count; i++)
            {
                tempChances += cloudEnemyTypesAvailable[i].chances;
                if (tempChosen <= tempChances)
                {
                    chosenNodeType1 = cloudEnemyTypesAvailable[i].nodeType;
                    // Setting i to Count ends the loop after this pass, acting as a break once a
                    // pick is made.
                    i = cloudEnemyTypesAvailable.Count;
                }
            }

            // The first pick is removed so the second draw cannot return the same faction.
            // Iterating backwards keeps RemoveAt from shifting entries that have not been checked
            // yet. The smallest pool is three corporate entries, so at least two remain and the
            // second total stays positive.
            for (int i = cloudEnemyTypesAvailable.Count - 1; i >= 0; i--)
            {
                if (cloudEnemyTypesAvailable[i].nodeType == chosenNodeType1)
                {
                    cloudEnemyTypesAvailable.RemoveAt(i);
                }
            }

            // The total is recomputed over the shrunken pool. From seven entries, six remain,
            // giving 60, and the next draw falls in 0 through 59.
            numChances = 0;

            for (int i = 0; i < cloudEnemyTypesAvailable.Count; i++)
            {
                numChances += cloudEnemyTypesAvailable[i].chances;
            }
            tempChosen = ran.Next(0, numChances);
            tempChances = 0;
            // This is the same first-total-reaching-the-draw rule as the first pick, now applied
            // to the remaining entries.
            for (int i = 0; i < cloudEnemyTypesAvailable.Count; i++)
            {
                tempChances += cloudEnemyTypesAvailable[i].chances;
                if (tempChosen <= tempChances)
                {
                    chosenNodeType2 = cloudEnemyTypesAvailable[i].nodeType;
                    i = cloudEnemyTypesAvailable.Count;
                }
            }

            // The capitalised names are used only in player-facing text. The lowercase node type
            // strings remain the keys for fleet makeups, faction affects and rewards.
            chosenNodeFaction1 = GetFactionNameCaps(chosenNodeType1);
            chosenNodeFaction2 = GetFactionNameCaps(chosenNodeType2);


            //enemy 1
            CampaignFleetData tempCampaignFleetData = new CampaignFleetData();
            // "enemy1" and "enemy2" are the player names that alliesList, enemiesList, trigger
            // results and the no-units conditions refer to. Renaming one means changing every
            // string that matches it.
            tempCampaignFleetData.owner = "enemy1";
            // The four pirate node types get faction "union" and the three corporate ones get
            // "empire". The same four-name test is copied for enemy2 and for both offer texts, so
            // a new pirate type must be added to every copy.
            if (chosenNodeType1 == "fire hawks" || chosenNodeType1 == "corsair's bastion" || chosenNodeType1 == "wreckers league" || chosenNodeType1 == "alpha exiles")
            {
                tempCampaignFleetData.faction = "union";
            }
            else
            {
                tempCampaignFleetData.faction = "empire";
            }

            // The two rivals start on distinct teams 2 and 3. The changeTeam triggers at the end
            // move the chosen ally to team 1 and recolour both fleets.
            tempCampaignFleetData.team = 2;
            tempCampaignFleetData.color = Color.OrangeRed;
            tempCampaignFleetData.scoutsEnabled = false;
            tempCampaignFleetData.campaignRushOverride = true;
            tempCampaignFleetData.confrontationIncrease = 4;

            //custom portals
            tempCampaignFleetData.hasCustomPortalPosition = true;
            // enemy1's portal is on the opposite X corner from the level's portal point, and
            // enemy2's, set below, is on the opposite Z corner.
            tempCampaignFleetData.customPortalPosition = new Vector3(-1000000f, 0, 1000000f);

            //fleet A fleet makeup
            CampaignFleetMakeup fleet1Makeup = new CampaignFleetMakeup();
            // The starting fleet is built from enemy1's node type and inSeed. Its fourth argument
            // is 250 here, against 50 for the reinforcement fleets added by the battle options.
            tempCampaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, chosenNodeType1, true, 250, 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            
            // enemyPlayers receives enemy1 first and enemy2 second.
            enemyPlayers.Add(tempCampaignFleetData);

            //enemy 2
            tempCampaignFleetData = new CampaignFleetData();
            tempCampaignFleetData.owner = "enemy2";
            if (chosenNodeType2 == "fire hawks" || chosenNodeType2 == "corsair's bastion" || chosenNodeType2 == "wreckers league" || chosenNodeType2 == "alpha exiles")
            {
                tempCampaignFleetData.faction = "union";
            }
            else
            {
                tempCampaignFleetData.faction = "empire";
            }

            tempCampaignFleetData.team = 3;
            tempCampaignFleetData.color = Color.Red;
            tempCampaignFleetData.scoutsEnabled = false;
            tempCampaignFleetData.campaignRushOverride = true;
            tempCampaignFleetData.confrontationIncrease = 4;

            //custom portals
            tempCampaignFleetData.hasCustomPortalPosition = true;
            tempCampaignFleetData.customPortalPosition = new Vector3(1000000f, 0, -1000000f);

            //fleet B fleet makeup
            tempCampaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, chosenNodeType2, true, 250, 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            
            enemyPlayers.Add(tempCampaignFleetData);


            //dialogue for the event phase
            CampaignDialogueData tempCampaignDialogueData = new CampaignDialogueData();
            // The hail screen names both factions by their capitalised display names.
            tempCampaignDialogueData.eventDescription = "Two enemy factions, the " + chosenNodeFaction1 + ", and the " + chosenNodeFaction2 + " have arrived in a nearby sector and seem to be preparing for battle. A fleet portal in this sector will allow us to send our flagship and a limited amount of units to join the battle. Both fleets are hailing us.";

            CampaignDialogueOption tempCampaignDialogueOption = new CampaignDialogueOption();
            tempCampaignDialogueOption.optionText = "1. Listen to the " + chosenNodeFaction1 + " first";
            tempCampaignDialogueOption.resultType = "changeScreen";
            // Option 1 lists next screen 1 and option 2 lists next screen 2. The offer screens for
            // enemy1 and enemy2 are added in that order right after this one.
            tempCampaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            tempCampaignDialogueData.dialogueOptions.Add(tempCampaignDialogueOption);

            tempCampaignDialogueOption = new CampaignDialogueOption();
            tempCampaignDialogueOption.optionText = "2. Listen to the " + chosenNodeFaction2 + " first";
            tempCampaignDialogueOption.resultType = "changeScreen";
            tempCampaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            tempCampaignDialogueData.dialogueOptions.Add(tempCampaignDialogueOption);

            // The hail screen is the first screen this method adds.
            dialogueScreens.Add(tempCampaignDialogueData);

            //our first battle option is the offer of enemy 1, whose opponent is enemy 2
            bool team1PirateFaction = false;
            // This flag tests the opponent, enemy2, rather than enemy1. enemy1's offer describes
            // who it is fighting. For example, if enemy1 is "robotic mining corp" and enemy2 is
            // "wreckers league", the flag is true and the text mentions a pirate fleet.
            if (chosenNodeType2 == "fire hawks" || chosenNodeType2 == "corsair's bastion" || chosenNodeType2 == "wreckers league" || chosenNodeType2 == "alpha exiles")
            {
                team1PirateFaction = true;
            }
            tempCampaignDialogueData = new CampaignDialogueData();
            // chosenNodeType1 always comes from the pool, so exactly one of the seven blocks below
            // matches. Each block sets the offer text for pirate or corporate opposition and picks
            // a portrait.
            if (chosenNodeType1 == "fire hawks")
            {
                if (team1PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "I've claimed this planet in the name of the Fire Hawks, the atmosphere is perfect for flying our fighter squadrons but there's a little problem. You see, another pirate faction has moved in as well. You help us drive them off and we'll lend you some ships.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "I've claimed this planet in the name of the Fire Hawks, the atmosphere is perfect for flying our fighter squadrons, but some corporate fleet is trying to take over. You help us drive them off and we'll lend you some ships.";
                }

                // The image descriptions in every block are identical except for the portrait
                // token (Pirate1 to Pirate4, Corp1 to Corp3).
                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            }
            if (chosenNodeType1 == "corsair's bastion")
            {
                if (team1PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "There are some heavy platforms on this planet that will make a good fortified base for the Corsair's Bastion. We must have them. There's a pirate fleet that's preventing us from moving in and taking the place over. We can send you some resources if you ally with us.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "There are some heavy platforms on this planet that will make a good fortified base for the Corsair's Bastion. We must have them. There's a corporate fleet that's preventing us from moving in and taking the place over. We can send you some resources if you ally with us.";
                }

                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            }
            if (chosenNodeType1 == "wreckers league")
            {
                if (team1PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "We're looking for scrap on this planet but there's another pirate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "We're looking for scrap on this planet but there's a corporate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            }
            if (chosenNodeType1 == "alpha exiles")
            {
                if (team1PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "This planet is in a strategically important location for our campaign against the Empire. Another pirate fleet, not understanding this, has attempted to oppose our claim on this world. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "This planet is in a strategically important location for our campaign against the Empire. A corporate fleet, allied with the Empire, has attempted to oppose our claim on this world. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            }
            if (chosenNodeType1 == "robotic mining corp")
            {
                if (team1PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "Attention: the Robotic Mining Corp will contract your fleet to destroy a pirate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "Attention: the Robotic Mining Corp will contract your fleet to destroy a corporate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                
                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            }
            if (chosenNodeType1 == "shipyard corp")
            {
                if (team1PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "Our corporation doesn't really have anything against the Union as long as you're willing to work with us from time to time. A lawless band of pirates is threatening this sector and both of our fleets. Join us and once we secure the area and set up some shipyards we'll be able to give you some of our surplus ships.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "Nothing to see here, just a regular arbitration between two corporations. We were just about to enter the aggressive negotiation phase, so if you're willing to join us, we'll give you some of our surplus ships once we secure the area and set up some shipyards.";
                }
                
                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
            }
            if (chosenNodeType1 == "tech corp")
            {
              
                if (team1PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "Normally we wouldn't stoop to asking for help from the Interstellar Union, but we've run into a little bit of trouble with a local pirate faction. If you help us out, (not that we need it) we'll be able to give you some of our greatly superior ships as a very generous reward.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "I know the Union isn't usually willing to work for those of us from the Corporate Zones, however the other corporation that's trying to take over this sector is much more evil than our little research operation. Join us and we'll give you some of our most advanced ships.";
                }
                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            }



            // Joining enemy1 is tagged with trigger set 2. The outcomes, changeTeam, ally-defeated
            // and victory triggers for this choice all carry that same number.
            tempCampaignDialogueOption = new CampaignDialogueOption();
            tempCampaignDialogueOption.optionText = "1. We'll join your side (Battle)";
            tempCampaignDialogueOption.resultType = "battle";
            tempCampaignDialogueOption.triggerSet = 2;
            // The lists name players by their owner strings, so enemy2 becomes the foe and enemy1
            // the ally.
            tempCampaignDialogueOption.enemiesList.Add("enemy2");
            tempCampaignDialogueOption.alliesList.Add("enemy1");
            tempCampaignDialogueOption.conditionsVictory = 0;
            // Salvage from this battle is scaled to half. Joining enemy2 instead scales it by
            // 0.75.
            tempCampaignDialogueOption.salvagesCreditsMultiplier = .5f;
            tempCampaignDialogueOption.salvagesOreMultiplier = .5f;

            //new battle, move the portal and keep the spawn away from the enemy or you might not have enough time to build and send out ships
            tempCampaignDialogueOption.changePortalPosition = true;
            // The new portal point lies 1,000,000 units from enemy1's portal and about 2,236,000
            // from enemy2's. The spawn sits 200,000 units back toward the origin.
            tempCampaignDialogueOption.portalPosition = new Vector3(0, 0, 1000000);
            tempCampaignDialogueOption.changeSpawnPosition = true;
            tempCampaignDialogueOption.spawnPosition = new Vector3(0, 0, 800000);

            //enemies to add
            tempCampaignFleetData = new CampaignFleetData();
            tempCampaignFleetData.owner = "enemy2";
            tempCampaignFleetData.faction = "union";

            tempCampaignFleetData.team = 3;
            tempCampaignFleetData.color = Color.Red;
            tempCampaignFleetData.scoutsEnabled = false;
            tempCampaignFleetData.campaignRushOverride = true;
            tempCampaignFleetData.confrontationIncrease = 4;


            tempCampaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, chosenNodeType2, true, 50, 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            tempCampaignDialogueOption.enemyUnitsToAdd.Add(tempCampaignFleetData);

            //faction affects
            CampaignFactionAffect tempCampaignFactionAffect = new CampaignFactionAffect();
            // Relationship changes are keyed by the lowercase node types. The chosen ally gains 5
            // and its rival loses 5.
            tempCampaignFactionAffect.factionName = chosenNodeType1;
            tempCampaignFactionAffect.relationshipChange = 5;
            tempCampaignDialogueOption.factionAffects.Add(tempCampaignFactionAffect);

            tempCampaignFactionAffect = new CampaignFactionAffect();
            tempCampaignFactionAffect.factionName = chosenNodeType2;
            tempCampaignFactionAffect.relationshipChange = -5;
            tempCampaignDialogueOption.factionAffects.Add(tempCampaignFactionAffect);


            //dialogues for battle results
            CampaignBattleOutcome tempCampaignBattleOutcome = new CampaignBattleOutcome();
            // Copying the option's trigger set onto each outcome ties these outcomes to this
            // battle choice.
            tempCampaignBattleOutcome.triggerSet = tempCampaignDialogueOption.triggerSet;
            tempCampaignBattleOutcome.reconDescription = "Empty sector";
            tempCampaignBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            // This outcome needs both victoryConditions and pirateAlliesDefeated. In set 2,
            // pirateAlliesDefeated means enemy1 has no units left, whatever enemy1's faction is.
            tempCampaignBattleOutcome.outcomeConditionTriggers.Add("pirateAlliesDefeated");

            CampaignDialogueData tempCampaignDialogueData2 = new CampaignDialogueData();
            // Every outcome's result list starts with the same InitDialogue screen, then a text
            // screen, then an "Empty sector" screen with a single continue option.
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "You have destroyed the enemy faction but your allies were defeated in the process.";

            CampaignDialogueOption tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            // The outcomes are added from the one needing the most triggers to the one needing
            // none: victory with the ally lost, plain victory, then defeat.
            tempCampaignDialogueData.battleOutcomes.Add(tempCampaignBattleOutcome);

            //victory
            tempCampaignBattleOutcome = new CampaignBattleOutcome();
            tempCampaignBattleOutcome.triggerSet = tempCampaignDialogueOption.triggerSet;
            tempCampaignBattleOutcome.reconDescription = "Empty sector";
            tempCampaignBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            //victory reward
            tempCampaignDialogueData2 = GetBattleRewardForFaction(inGame, chosenNodeType1, 50, 400, 400, 3, 2, inSeed, "continue", 1);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);


            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempCampaignBattleOutcome);

            //defeat
            tempCampaignBattleOutcome = new CampaignBattleOutcome();
            tempCampaignBattleOutcome.triggerSet = tempCampaignDialogueOption.triggerSet;
            // The defeat outcome lists no outcomeConditionTriggers.
            tempCampaignBattleOutcome.reconDescription = "Empty sector";

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "You failed to destroy the enemy fleet.";
            tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempCampaignBattleOutcome);



            // The battle option is added only after its outcomes are attached to the screen's
            // battleOutcomes. This leaves the screen with the battle as option 1 and the decline
            // as option 2.
            tempCampaignDialogueData.dialogueOptions.Add(tempCampaignDialogueOption);

            tempCampaignDialogueOption = new CampaignDialogueOption();
            tempCampaignDialogueOption.optionText = "2. We'll think about it";
            tempCampaignDialogueOption.resultType = "changeScreen";
            // Declining uses the next-screen entry (1, 0). Both offer screens share this same
            // entry.
            tempCampaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            tempCampaignDialogueData.dialogueOptions.Add(tempCampaignDialogueOption);

            // enemy1's offer is the second screen added.
            dialogueScreens.Add(tempCampaignDialogueData);

            //our second battle option is the offer of enemy 2, whose opponent is enemy 1
            bool team2PirateFaction = false;
            // This mirrors the earlier flag. It tests enemy1 because enemy2's offer describes
            // enemy1 as the opposition.
            if (chosenNodeType1 == "fire hawks" || chosenNodeType1 == "corsair's bastion" || chosenNodeType1 == "wreckers league" || chosenNodeType1 == "alpha exiles")
            {
                team2PirateFaction = true;
            }
            tempCampaignDialogueData = new CampaignDialogueData();
            // The seven blocks are identical to those for enemy1's offer, keyed on chosenNodeType2
            // and the flag for enemy1.
            if (chosenNodeType2 == "fire hawks")
            {
                if (team2PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "I've claimed this planet in the name of the Fire Hawks, the atmosphere is perfect for flying our fighter squadrons but there's a little problem. You see, another pirate faction has moved in as well. You help us drive them off and we'll lend you some ships.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "I've claimed this planet in the name of the Fire Hawks, the atmosphere is perfect for flying our fighter squadrons, but some corporate fleet is trying to take over. You help us drive them off and we'll lend you some ships.";
                }

                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]";
            }
            if (chosenNodeType2 == "corsair's bastion")
            {
                if (team2PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "There are some heavy platforms on this planet that will make a good fortified base for the Corsair's Bastion. We must have them. There's a pirate fleet that's preventing us from moving in and taking the place over. We can send you some resources if you ally with us.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "There are some heavy platforms on this planet that will make a good fortified base for the Corsair's Bastion. We must have them. There's a corporate fleet that's preventing us from moving in and taking the place over. We can send you some resources if you ally with us.";
                }

                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]";
            }
            if (chosenNodeType2 == "wreckers league")
            {
                if (team2PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "We're looking for scrap on this planet but there's another pirate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "We're looking for scrap on this planet but there's a corporate fleet interfering with us. If you help us out we'll cut you in on some of the ore we find.";
                }

                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]";
            }
            if (chosenNodeType2 == "alpha exiles")
            {
                if (team2PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "This planet is in a strategically important location for our campaign against the Empire. Another pirate fleet, not understanding this, has attempted to oppose our claim on this world. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "This planet is in a strategically important location for our campaign against the Empire. A corporate fleet, allied with the Empire, has attempted to oppose our claim on this world. Assist the Alpha Exiles and we'll transfer some credits over to your fleet.";
                }
                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]";
            }
            if (chosenNodeType2 == "robotic mining corp")
            {
                if (team2PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "Attention: the Robotic Mining Corp will contract your fleet to destroy a pirate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "Attention: the Robotic Mining Corp will contract your fleet to destroy a corporate fleet in this sector. A payment of processed ore will be made once mining operations can begin.";
                }

                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp1][n][L][.025]";
            }
            if (chosenNodeType2 == "shipyard corp")
            {
                if (team2PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "Our corporation doesn't really have anything against the Union as long as you're willing to work with us from time to time. A lawless band of pirates is threatening this sector and both of our fleets. Join us and once we secure the area and set up some shipyards we'll be able to give you some of our surplus ships.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "Nothing to see here, just a regular arbitration between two corporations. We were just about to enter the aggressive negotiation phase, so if you're willing to join us, we'll give you some of our surplus ships once we secure the area and set up some shipyards.";
                }

                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp2][n][L][.025]";
            }
            if (chosenNodeType2 == "tech corp")
            {
                if (team2PirateFaction)
                {
                    tempCampaignDialogueData.eventDescription = "Normally we wouldn't stoop to asking for help from the Interstellar Union, but we've run into a little bit of trouble with a local pirate faction. If you help us out, (not that we need it) we'll be able to give you some of our greatly superior ships as a very generous reward.";
                }
                else
                {
                    tempCampaignDialogueData.eventDescription = "I know the Union isn't usually willing to work for those of us from the Corporate Zones, however the other corporation that's trying to take over this sector is much more evil than our little research operation. Join us and we'll give you some of our most advanced ships.";
                }
                tempCampaignDialogueData.eventImageDescription = "[image][5.377][7.5][Corp3][n][L][.025]";
            }

            tempCampaignDialogueOption = new CampaignDialogueOption();
            tempCampaignDialogueOption.optionText = "1. We'll join your side (Battle)";
            tempCampaignDialogueOption.resultType = "battle";
            // Joining enemy2 is tagged with trigger set 3, matching its outcomes and the set-3
            // triggers below.
            tempCampaignDialogueOption.triggerSet = 3;
            tempCampaignDialogueOption.enemiesList.Add("enemy1");
            tempCampaignDialogueOption.alliesList.Add("enemy2");
            tempCampaignDialogueOption.conditionsVictory = 0;
            // Salvage is scaled by 0.75 here, above the 0.5 used when joining enemy1.
            tempCampaignDialogueOption.salvagesCreditsMultiplier = .75f;
            tempCampaignDialogueOption.salvagesOreMultiplier = .75f;

            //new battle, move the portal and keep the spawn away from the enemy or you might not have enough time to build and send out ships
            tempCampaignDialogueOption.changePortalPosition = true;
            // This point lies 1,000,000 units from enemy2's portal and about 2,236,000 from
            // enemy1's. The spawn sits 200,000 units back toward the origin on X.
            tempCampaignDialogueOption.portalPosition = new Vector3(1000000, 0, 0);
            tempCampaignDialogueOption.changeSpawnPosition = true;
            tempCampaignDialogueOption.spawnPosition = new Vector3(800000, 0, 0);

            //enemies to add
            tempCampaignFleetData = new CampaignFleetData();
            // The reinforcement entry reuses the "enemy1" owner string with team 3. Its makeup
            // comes from enemy1's node type with 50 as the fourth argument.
            tempCampaignFleetData.owner = "enemy1";
            tempCampaignFleetData.faction = "union";

            tempCampaignFleetData.team = 3;
            tempCampaignFleetData.color = Color.Red;
            tempCampaignFleetData.scoutsEnabled = false;
            tempCampaignFleetData.campaignRushOverride = true;
            tempCampaignFleetData.confrontationIncrease = 4;


            tempCampaignFleetData.fleetMakeup = GetDefaultFleetMakeup(inGame, chosenNodeType1, true, 50, 1, 3, true, true, 0, 0, 0, Vector3.Zero, inSeed);
            tempCampaignDialogueOption.enemyUnitsToAdd.Add(tempCampaignFleetData);

            //faction affects
            tempCampaignFactionAffect = new CampaignFactionAffect();
            // The signs are the reverse of the set-2 option: enemy1 loses 5 and enemy2 gains 5.
            tempCampaignFactionAffect.factionName = chosenNodeType1;
            tempCampaignFactionAffect.relationshipChange = -5;
            tempCampaignDialogueOption.factionAffects.Add(tempCampaignFactionAffect);

            tempCampaignFactionAffect = new CampaignFactionAffect();
            tempCampaignFactionAffect.factionName = chosenNodeType2;
            tempCampaignFactionAffect.relationshipChange = 5;
            tempCampaignDialogueOption.factionAffects.Add(tempCampaignFactionAffect);

            //dialogues for battle results
            tempCampaignBattleOutcome = new CampaignBattleOutcome();
            tempCampaignBattleOutcome.triggerSet = tempCampaignDialogueOption.triggerSet;
            tempCampaignBattleOutcome.reconDescription = "Empty sector";
            tempCampaignBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            // In set 3 this outcome also needs corporateAlliesDefeated, which fires when enemy2
            // has no units left, whatever enemy2's faction is.
            tempCampaignBattleOutcome.outcomeConditionTriggers.Add("corporateAlliesDefeated");

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "You have destroyed the enemy faction but your ally was defeated in the process.";

            tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempCampaignBattleOutcome);

            //victory
            tempCampaignBattleOutcome = new CampaignBattleOutcome();
            tempCampaignBattleOutcome.triggerSet = tempCampaignDialogueOption.triggerSet;
            tempCampaignBattleOutcome.reconDescription = "Empty sector";
            tempCampaignBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            //victory reward
            tempCampaignDialogueData2 = GetBattleRewardForFaction(inGame, chosenNodeType2, 50, 400, 400, 3, 2, inSeed, "continue", 1);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);


            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempCampaignBattleOutcome);

            //defeat
            tempCampaignBattleOutcome = new CampaignBattleOutcome();
            tempCampaignBattleOutcome.triggerSet = tempCampaignDialogueOption.triggerSet;
            tempCampaignBattleOutcome.reconDescription = "Empty sector";

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 5);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "You failed to destroy the enemy fleet.";
            tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);

            tempCampaignDialogueData2 = new CampaignDialogueData();
            tempCampaignDialogueData2.eventDescription = "Empty sector";
            tempCampaignDialogueOption2 = new CampaignDialogueOption();
            tempCampaignDialogueOption2.optionText = "1. Continue";
            tempCampaignDialogueOption2.resultType = "continue";
            tempCampaignDialogueData2.dialogueOptions.Add(tempCampaignDialogueOption2);
            tempCampaignBattleOutcome.resultDialogueData.Add(tempCampaignDialogueData2);
            tempCampaignDialogueData.battleOutcomes.Add(tempCampaignBattleOutcome);




            tempCampaignDialogueData.dialogueOptions.Add(tempCampaignDialogueOption);

            tempCampaignDialogueOption = new CampaignDialogueOption();
            tempCampaignDialogueOption.optionText = "2. We'll think about it";
            tempCampaignDialogueOption.resultType = "changeScreen";
            tempCampaignDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 0));
            tempCampaignDialogueData.dialogueOptions.Add(tempCampaignDialogueOption);

            // enemy2's offer is the third screen added.
            dialogueScreens.Add(tempCampaignDialogueData);


            //battle results dialogue
            tempCampaignDialogueData = new CampaignDialogueData();
            // The battle results screen is added last, built by InitDialogue with 0 as its final
            // argument.
            tempCampaignDialogueData.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(tempCampaignDialogueData);



            //siding with enemy2 moves enemy2 to the player's team
            Trigger tempTrigger = new Trigger();
            // Both changeTeam triggers share one idString, and the trigger set decides which one
            // belongs to the chosen battle. This one runs in set 3.
            tempTrigger.idString = "changeTeam";
            tempTrigger.triggerSets.Add(3);

            TriggerResultChangeTeam tempTriggerResultChangeTeam = new TriggerResultChangeTeam();
            tempTriggerResultChangeTeam.Init(inGame);
            tempTriggerResultChangeTeam.playerToChange = "enemy2";
            tempTriggerResultChangeTeam.teamToChangeTo = 1;
            tempTrigger.results.Add(tempTriggerResultChangeTeam);

            TriggerResultChangeTeamColor tempTriggerResultChangeTeamColor = new TriggerResultChangeTeamColor();
            tempTriggerResultChangeTeamColor.Init(inGame);
            tempTriggerResultChangeTeamColor.playerToChange = "enemy2";
            tempTriggerResultChangeTeamColor.colorToChangeTo = Color.Yellow;
            tempTrigger.results.Add(tempTriggerResultChangeTeamColor);

            // enemy1 started as OrangeRed, so it is recoloured Red to match the other hostile
            // fleet. When siding with enemy2, both colour changes happen together with the team
            // change.
            tempTriggerResultChangeTeamColor = new TriggerResultChangeTeamColor();
            tempTriggerResultChangeTeamColor.Init(inGame);
            tempTriggerResultChangeTeamColor.playerToChange = "enemy1";
            tempTriggerResultChangeTeamColor.colorToChangeTo = Color.Red;
            tempTrigger.results.Add(tempTriggerResultChangeTeamColor);

            triggers.Add(tempTrigger);

            //siding with enemy1 moves enemy1 to the player's team
            tempTrigger = new Trigger();
            tempTrigger.idString = "changeTeam";
            // This is the set-2 twin of the trigger above, with the roles of enemy1 and enemy2
            // swapped.
            tempTrigger.triggerSets.Add(2);

            tempTriggerResultChangeTeam = new TriggerResultChangeTeam();
            tempTriggerResultChangeTeam.Init(inGame);
            tempTriggerResultChangeTeam.playerToChange = "enemy1";
            tempTriggerResultChangeTeam.teamToChangeTo = 1;
            tempTrigger.results.Add(tempTriggerResultChangeTeam);

            tempTriggerResultChangeTeamColor = new TriggerResultChangeTeamColor();
            tempTriggerResultChangeTeamColor.Init(inGame);
            tempTriggerResultChangeTeamColor.playerToChange = "enemy1";
            tempTriggerResultChangeTeamColor.colorToChangeTo = Color.Yellow;
            tempTrigger.results.Add(tempTriggerResultChangeTeamColor);

            tempTriggerResultChangeTeamColor = new TriggerResultChangeTeamColor();
            tempTriggerResultChangeTeamColor.Init(inGame);
            tempTriggerResultChangeTeamColor.playerToChange = "enemy2";
            tempTriggerResultChangeTeamColor.colorToChangeTo = Color.Red;
            tempTrigger.results.Add(tempTriggerResultChangeTeamColor);

            triggers.Add(tempTrigger);

            //allies defeated
            tempTrigger = new Trigger();
            // The outcome conditions look this trigger up by its idString. It holds only in set 2,
            // once the ally enemy1 has no units.
            tempTrigger.idString = "pirateAlliesDefeated";
            tempTrigger.triggerSets.Add(2);

            TriggerConditionPlayerHasNoUnits tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy1";
            tempTrigger.conditions.Add(tempTriggerConditionPlayerHasNoUnits);
            triggers.Add(tempTrigger);

            tempTrigger = new Trigger();
            // This is the set-3 counterpart, holding once the ally enemy2 has no units.
            tempTrigger.idString = "corporateAlliesDefeated";
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy2";
            tempTrigger.conditions.Add(tempTriggerConditionPlayerHasNoUnits);
            triggers.Add(tempTrigger);

            //victory preconditions
            //siding with enemy1
            tempTrigger = new Trigger();
            // All three victoryPreConditions triggers share one idString, so victoryConditions can
            // name them with a single string. The trigger set of each decides which foe must be
            // wiped out: enemy2 in set 2, enemy1 in set 3, and both in set 1.
            tempTrigger.idString = "victoryPreConditions";
            tempTrigger.triggerSets.Add(2);

            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy2";
            tempTrigger.conditions.Add(tempTriggerConditionPlayerHasNoUnits);
            triggers.Add(tempTrigger);

            //siding with enemy2
            tempTrigger = new Trigger();
            tempTrigger.idString = "victoryPreConditions";
            tempTrigger.triggerSets.Add(3);

            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy1";
            tempTrigger.conditions.Add(tempTriggerConditionPlayerHasNoUnits);
            triggers.Add(tempTrigger);

            //original battle
            tempTrigger = new Trigger();
            tempTrigger.idString = "victoryPreConditions";
            tempTrigger.triggerSets.Add(1);

            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy1";
            tempTrigger.conditions.Add(tempTriggerConditionPlayerHasNoUnits);

            // Set 1 adds two no-units conditions to one trigger, one for each rival fleet.
            tempTriggerConditionPlayerHasNoUnits = new TriggerConditionPlayerHasNoUnits();
            tempTriggerConditionPlayerHasNoUnits.playerName = "enemy2";
            tempTrigger.conditions.Add(tempTriggerConditionPlayerHasNoUnits);
            triggers.Add(tempTrigger);

            //victory conditions
            tempTrigger = new Trigger();
            // A single victoryConditions trigger covers sets 1 to 3. The outcomes above name it in
            // outcomeConditionTriggers.
            tempTrigger.idString = "victoryConditions";
            tempTrigger.triggerSets.Add(1);
            tempTrigger.triggerSets.Add(2);
            tempTrigger.triggerSets.Add(3);

            TriggerConditionTriggersCompleted tempTriggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            // This condition refers to the pre-condition triggers by idString, so it matches
            // whichever one belongs to the current trigger set.
            tempTriggerConditionTriggersCompleted.triggerStrings.Add("victoryPreConditions");
            tempTrigger.conditions.Add(tempTriggerConditionTriggersCompleted);

            TriggerConditionTimer tempTriggerConditionTimer = new TriggerConditionTimer();
            // The 1.0 timer is flagged waitForOtherConditions and is not tied to the system. It
            // adds a short delay alongside the completed pre-conditions before the trigger fires.
            tempTriggerConditionTimer.timeRemaining = 1.0f;
            tempTriggerConditionTimer.tiedToSystem = false;
            tempTriggerConditionTimer.waitForOtherConditions = true;
            tempTrigger.conditions.Add(tempTriggerConditionTimer);

            // AddVictoryTriggerResults attaches the trigger's results before the trigger is added
            // to the list.
            AddVictoryTriggerResults(inGame, tempTrigger);

            triggers.Add(tempTrigger);
        }

    }
    

}
