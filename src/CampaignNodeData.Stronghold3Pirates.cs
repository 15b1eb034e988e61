/*
 * Builds one campaign node: a skirmish-base battle on a 3,000,000 by 3,000,000 map. The player,
 * with an allied base owned by "player2", must destroy every structure of two union enemies,
 * enemy1 and enemy2. NodeStronghold3Pirates fills the partial class's shared lists in a fixed
 * order: enemy layouts into enemyPlayers, then the ally layout and alliesList, then the pre-battle
 * dialogueScreens with their win and loss outcomes, and last the in-battle triggers. A Random
 * seeded from inSeed picks which pirate faction's fleet joins enemy2. The pirate faction the
 * campaign is friendliest with decides whether the ally gets a portal, two reinforcement waves, an
 * extra dialogue screen and timer triggers. The parts are linked only by strings: owner names in
 * enemiesList and victory checks, trigger ids used by outcomes and other triggers, and trigger set
 * 1, which the battle option and every trigger share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Sets up this node for the pirate stronghold mission. inGame supplies the difficulty, the
        /// campaign characters, unit type data and new unit ids. inSeed seeds the local Random and
        /// is also passed to the fleet, dialogue and tech helpers.
        /// </summary>
        public void NodeStronghold3Pirates(Game1 inGame, int inSeed)
        {
            // The two type strings name the level kind and this particular layout, and levelType
            // is set to 1 beside them.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "stronghold3Pirates";
            // Every position used below has no coordinate larger than 1,300,000 in size, so all of
            // them fit inside the 3,000,000 span set here.
            levelSystemWidth = 3000000;
            levelSystemLength = 3000000;
            levelType = 1;
            // SetupStore is called after the level type fields are filled and before the option
            // flags below.
            SetupStore(inGame);
            //This level has these options enabled-
            allowFlagship = true;
            allowCommandShip = true;
            allowEscortFleets = true;
            //This level has limited supply
            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 150;
            //This level has a custom portal Position
            hasCustomPortalPosition = true;
            // The level portal sits at (1300000, 0, 0), on the positive-x side with the ally base
            // and the last intro camera stop. Both enemy Command Ships start at x = -1200000.
            portalPosition = new Vector3(1300000, 0, 0);

            // enemy1 is on team 2 with enemy2, opposite player2 on team 1. Both owner strings
            // appear again in the battle option's enemiesList and in the no-buildings victory
            // checks.
            CampaignFleetData enemyPlayerLayout = new CampaignFleetData();
            enemyPlayerLayout.owner = "enemy1";
            enemyPlayerLayout.faction = "union";
            enemyPlayerLayout.team = 2;
            enemyPlayerLayout.color = Color.Red;
            enemyPlayerLayout.scoutsEnabled = true;
            // With hasFleetPortal false, enemy1 gets no fleet portal, and its listed groups are
            // the ones it starts with.
            enemyPlayerLayout.hasFleetPortal = false;
            //Difficulty Buffs/Nerfs
            if(inGame.campaignData.difficulty == "easy")
            {
                enemyPlayerLayout.overrideMaxDefensePlatforms = true;
                enemyPlayerLayout.maxDefensePlatforms = 0;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                enemyPlayerLayout.overrideMaxDefensePlatforms = true;
                enemyPlayerLayout.maxDefensePlatforms = 1;
            }
            // A single fighter group starts at (-1000000, 0, 0), on the enemy side of the map
            // between the two enemy Command Ship starts.
            CampaignFleetMakeup unitGroup = new CampaignFleetMakeup();
            unitGroup.type = "UFighterGroup";
            unitGroup.number = 1;
            unitGroup.hasSpecialStartPos = true;
            unitGroup.specialStartPos = new Vector3(-1000000,0,0);
            enemyPlayerLayout.fleetMakeup.Add(unitGroup);
            // unitGroup gets a new object before it is refilled. The previous one is already in
            // fleetMakeup, so editing it would change the group that was already added.
            unitGroup = new CampaignFleetMakeup();
            unitGroup.type = "CommandShip";
            unitGroup.percent = 0;
            unitGroup.number = 1;
            unitGroup.hasSpecialStartPos = true;
            // enemy1's Command Ship starts at (-1200000, 0, 1200000) with percent 0 and number 1.
            // Its buildings travel with it as subSystemBuildings.
            unitGroup.specialStartPos = new Vector3(-1200000, 0, 1200000);
            // The cruiser shipyard is given no offset. The refinery gets offset (-1000000, 0,
            // -1000000). Each building is a new object, like the groups.
            SubSystemBuilding building = new SubSystemBuilding();
            building.type = "SCruiserShipyard";
            unitGroup.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "SRefinery";
            building.offset = new Vector3(-1000000, 0, -1000000);
            unitGroup.subSystemBuildings.Add(building);
            enemyPlayerLayout.fleetMakeup.Add(unitGroup);

            // enemy1 is the first entry added to enemyPlayers, before enemy2 and player2.
            enemyPlayers.Add(enemyPlayerLayout);

            //Create the ai enemies data
            enemyPlayerLayout = new CampaignFleetData();
            enemyPlayerLayout.owner = "enemy2";
            enemyPlayerLayout.faction = "union";
            enemyPlayerLayout.team = 2;
            enemyPlayerLayout.color = Color.Orange;
            enemyPlayerLayout.scoutsEnabled = true;
            enemyPlayerLayout.hasFleetPortal = false;
            //Difficulty Buffs/Nerfs
            if(inGame.campaignData.difficulty == "easy")
            {
                enemyPlayerLayout.overrideMaxDefensePlatforms = true;
                enemyPlayerLayout.maxDefensePlatforms = 0;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                enemyPlayerLayout.overrideMaxDefensePlatforms = true;
                enemyPlayerLayout.maxDefensePlatforms = 1;
            }

            unitGroup = new CampaignFleetMakeup();
            unitGroup.type = "UFighterGroup";
            unitGroup.number = 1;
            unitGroup.hasSpecialStartPos = true;
            // enemy2's fighter group starts at the same point as enemy1's, (-1000000, 0, 0).
            unitGroup.specialStartPos = new Vector3(-1000000, 0, 0);
            enemyPlayerLayout.fleetMakeup.Add(unitGroup);

            unitGroup = new CampaignFleetMakeup();
            unitGroup.type = "CommandShip";
            unitGroup.percent = 0;
            unitGroup.number = 1;
            unitGroup.hasSpecialStartPos = true;
            unitGroup.specialStartPos = new Vector3(-1200000, 0, -1200000);
            building = new SubSystemBuilding();
            building.type = "SCruiserShipyard";
            unitGroup.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "SRefinery";
            building.offset = new Vector3(-1000000, 0, -1000000);
            unitGroup.subSystemBuildings.Add(building);
            enemyPlayerLayout.fleetMakeup.Add(unitGroup);

            // rand is seeded from inSeed, so the pirate pick below comes out the same each time
            // the node is built with that seed.
            Random rand = new Random(inSeed);
            //Perform Faction Result
            List<CampaignNodeChance> pirateFactions = new List<CampaignNodeChance>();

            // Four pirate factions with 10 chances each, 40 in total. Each entry is a new
            // CampaignNodeChance object.
            CampaignNodeChance chance = new CampaignNodeChance();
            chance.nodeType = "fire hawks";
            chance.chances = 10;
            pirateFactions.Add(chance);
            chance = new CampaignNodeChance();
            chance.nodeType = "corsair's bastion";
            chance.chances = 10;
            pirateFactions.Add(chance);
            chance = new CampaignNodeChance();
            chance.nodeType = "wreckers league";
            chance.chances = 10;
            pirateFactions.Add(chance);
            chance = new CampaignNodeChance();
            chance.nodeType = "alpha exiles";
            chance.chances = 10;
            pirateFactions.Add(chance);

            // This default is kept if the loop below never matches, and it equals the first
            // entry's name.
            string type1 = "fire hawks";

            //Compute Total Chances
            int totalNum = 0;
            // Sums the weights: 10 + 10 + 10 + 10 = 40.
            for (int a = 0; a < pirateFactions.Count; a++)
                totalNum += pirateFactions[a].chances;
            // Random.Next(0, 40) returns a value from 0 to 39, because the upper bound is
            // exclusive.
            int chosenNum = rand.Next(0, totalNum);
            int curUsedChances = 0;

            // Walks the running totals 10, 20, 30, 40 and takes the first entry whose total
            // reaches chosenNum. For chosenNum 25, the totals 10 and 20 fall short and 30 passes,
            // giving "wreckers league".
            for (int a = 0; a < pirateFactions.Count; a++)
            {
                curUsedChances += pirateFactions[a].chances;
                if (chosenNum <= curUsedChances)
                {
                    type1 = pirateFactions[a].nodeType;
                    // Setting a to Count ends the loop on the first match. Later entries have even
                    // larger running totals, so without this they would overwrite type1.
                    a = pirateFactions.Count;
                }
            }

            // Walks backwards so RemoveAt does not shift entries that are still to be checked. It
            // drops the picked faction and leaves three entries.
            for (int a = pirateFactions.Count - 1; a >= 0; a--)
            {
                if (pirateFactions[a].nodeType == type1)
                {
                    pirateFactions.RemoveAt(a);
                }
            }

            //Compute Total Chances
            totalNum = 0;
            // Recounts the three remaining weights, 30 in total.
            for (int a = 0; a < pirateFactions.Count; a++)
                totalNum += pirateFactions[a].chances;
            // This draw takes a value from rand. The tie-break draws in the piracy scan below
            // therefore come after it in the same seeded sequence.
            chosenNum = rand.Next(0, totalNum);
            curUsedChances = 0;
            string type2 = GetFactionNameCaps(type1);
            //END PIRATES

            if (type1 == "fire hawks" || type1 == "corsair's bastion" || type1 == "wreckers league" || type1 == "alpha exiles")
                enemyPlayerLayout.faction = "union";
            else
                enemyPlayerLayout.faction = "empire";

            // type1 always holds one of the four names listed above, so the check just before this
            // leaves enemy2 as union. The chosen faction's default fleet groups are then appended
            // after enemy2's fighters and Command Ship. The call receives the vector (-810000, 0,
            // -700000) and inSeed among its arguments.
            enemyPlayerLayout.fleetMakeup.AddRange(GetDefaultFleetMakeup(inGame, type1, true, 100, 1.0f, 3, false, true, 0, -1, 2, new Vector3(-810000, 0, -700000), inSeed));
            // enemy2 is the second entry added to enemyPlayers.
            enemyPlayers.Add(enemyPlayerLayout);

            //Us
            //Get the piracy rates with each of the factions
            string highestFaction = "null";
            // Starts at -1 so the first pirate character with a relationship of 0 or more always
            // takes the lead. highestFaction keeps the text "null" when none qualifies, and all
            // later branches compare against that text, not against a null reference.
            float highestPiracy = -1;
            // Scans every campaign character, keeping only the four pirate factions with a
            // relationship of 0 or more. A strictly higher relationship replaces the leader, and
            // an equal one replaces it on a coin flip. Example: fire hawks 5, wreckers league 5,
            // alpha exiles -2. Fire hawks leads first, wreckers league then takes over half the
            // time, and alpha exiles is skipped.
            for (int a = 0; a < inGame.campaignData.characters.Count; a++)
            {
                if (inGame.campaignData.characters[a].name == "fire hawks" || inGame.campaignData.characters[a].name == "corsair's bastion" || inGame.campaignData.characters[a].name == "wreckers league" || inGame.campaignData.characters[a].name == "alpha exiles")
                {
                    if (inGame.campaignData.characters[a].relationship >= 0 && inGame.campaignData.characters[a].relationship > highestPiracy)
                    {
                        highestPiracy = inGame.campaignData.characters[a].relationship;
                        highestFaction = inGame.campaignData.characters[a].name;
                    }
                    else if (inGame.campaignData.characters[a].relationship >= 0 && inGame.campaignData.characters[a].relationship == highestPiracy)
                    {
                        // NextDouble returns a value in [0, 1), so a value above 0.5 comes up
                        // about half the time. With three tied factions in scan order, their
                        // chances of ending as the leader are 1/4, 1/4 and 1/2.
                        if (rand.NextDouble() > 0.5)
                        {
                            highestPiracy = inGame.campaignData.characters[a].relationship;
                            highestFaction = inGame.campaignData.characters[a].name;
                        }
                    }
                }
            }

            // player2 is the player's side on team 1, coloured green. Its faction is decided later
            // from highestFaction, once the waves are known.
            enemyPlayerLayout = new CampaignFleetData();
            enemyPlayerLayout.owner = "player2";
            enemyPlayerLayout.faction = "union";
            enemyPlayerLayout.color = Color.Green;
            enemyPlayerLayout.team = 1;

            // A friendly pirate faction gives player2 a portal at (1200000, 0, 1200000), the spot
            // the reinforcement triggers below collect units from. Otherwise player2 gets no fleet
            // portal.
            if (highestFaction != "null")
            {
                enemyPlayerLayout.hasCustomPortalPosition = true;
                enemyPlayerLayout.customPortalPosition = new Vector3(1200000, 0, 1200000);
            }
            else
            {
                enemyPlayerLayout.hasFleetPortal = false;
            }

            // A defense platform at (900000, 0, 0) with two finished upgrades of type 1, at node
            // indexes 0 and 1.
            unitGroup = new CampaignFleetMakeup();
            unitGroup.type = "defensePlatform1";
            unitGroup.number = 1;
            unitGroup.hasSpecialStartPos = true;
            unitGroup.specialStartPos = new Vector3(900000, 0, 0);
            CampaignUnitUpgrade up = new CampaignUnitUpgrade();
            up.percentDone = 100;
            up.upgradeType = 1;
            up.nodeIndex = 0;
            unitGroup.unitUpgrades.Add(up);
            up = new CampaignUnitUpgrade();
            up.percentDone = 100;
            up.upgradeType = 1;
            up.nodeIndex = 1;
            unitGroup.unitUpgrades.Add(up);
            enemyPlayerLayout.fleetMakeup.Add(unitGroup);
            //Difficulty Nerfs
            if (inGame.campaignData.difficulty == "easy")
            {
                // On easy only, a second identical platform is added 100000 units further along
                // -z, at (900000, 0, -100000).
                unitGroup = new CampaignFleetMakeup();
                unitGroup.type = "defensePlatform1";
                unitGroup.number = 1;
                unitGroup.hasSpecialStartPos = true;
                unitGroup.specialStartPos = new Vector3(900000, 0, -100000);
                up = new CampaignUnitUpgrade();
                up.percentDone = 100;
                up.upgradeType = 1;
                up.nodeIndex = 0;
                unitGroup.unitUpgrades.Add(up);
                up = new CampaignUnitUpgrade();
                up.percentDone = 100;
                up.upgradeType = 1;
                up.nodeIndex = 1;
                unitGroup.unitUpgrades.Add(up);
                enemyPlayerLayout.fleetMakeup.Add(unitGroup);
            }

            // player2's Command Ship starts at (1100000, 0, -100000), close to where the intro
            // camera ends at (1100000, 0, 0). It carries a cruiser shipyard, a fighter shipyard
            // and two refineries.
            unitGroup = new CampaignFleetMakeup();
            unitGroup.type = "CommandShip";
            unitGroup.percent = 0;
            unitGroup.number = 1;
            unitGroup.hasSpecialStartPos = true;
            unitGroup.specialStartPos = new Vector3(1100000, 0, -100000);
            building = new SubSystemBuilding();
            building.type = "SCruiserShipyard";
            building.offset = new Vector3(10000, 0, 1000000);
            unitGroup.subSystemBuildings.Add(building);
            building = new SubSystemBuilding();
            building.type = "SFighterShipyard";
            building.offset = new Vector3(100000, 0, -1000000);
            unitGroup.subSystemBuildings.Add(building);
            // Adds two refinery buildings. Each is a new object, and both use the same offset,
            // (-1000000, 0, -1000000).
            for (int a = 0; a < 2; a++)
            {
                building = new SubSystemBuilding();
                building.type = "SRefinery";
                building.offset = new Vector3(-1000000, 0, -1000000);
                unitGroup.subSystemBuildings.Add(building);
            }
            enemyPlayerLayout.fleetMakeup.Add(unitGroup);

            rand = new Random(inSeed);
            //Perform Faction Result
            pirateFactions = new List<CampaignNodeChance>();

            chance = new CampaignNodeChance();
            chance.nodeType = "fire hawks";
            chance.chances = 10;
            pirateFactions.Add(chance);
            chance = new CampaignNodeChance();
            chance.nodeType = "corsair's bastion";
            chance.chances = 10;
            pirateFactions.Add(chance);
            chance = new CampaignNodeChance();
            chance.nodeType = "wreckers league";
            chance.chances = 10;
            pirateFactions.Add(chance);
            chance = new CampaignNodeChance();
            chance.nodeType = "alpha exiles";
            chance.chances = 10;
            pirateFactions.Add(chance);

            // player2 becomes union when a pirate faction was found, and empire when
            // highestFaction is still "null".
            if (highestFaction == "fire hawks" || highestFaction == "corsair's bastion" || highestFaction == "wreckers league" || highestFaction == "alpha exiles")
                enemyPlayerLayout.faction = "union";
            else
                enemyPlayerLayout.faction = "empire";

            // The two waves use the friendly faction's default fleet and differ only in 100
            // against 150 and 120 against 240. The arrival triggers below fire at 121/122 and
            // 241/242 on their timers, one and two seconds after those values.
            if (highestFaction != "null")
            {
                //THIS IS THE WAVES
                enemyPlayerLayout.fleetMakeup.AddRange(GetDefaultFleetMakeup(inGame, highestFaction, true, 100, 1.0f, 3, true, true, 0, 120, 2, new Vector3(-810000, 0, -700000), inSeed));
                enemyPlayerLayout.fleetMakeup.AddRange(GetDefaultFleetMakeup(inGame, highestFaction, true, 150, 1.0f, 3, true, true, 0, 240, 2, new Vector3(-810000, 0, -700000), inSeed));
            }
            // player2 is added to the same enemyPlayers list as the two enemies. The alliesList
            // entry on the next line names it as an ally.
            enemyPlayers.Add(enemyPlayerLayout);
            alliesList.Add("player2");

            //-----EVENTS-----
            CampaignDialogueData dataEntry = new CampaignDialogueData();
            CampaignDialogueOption option = new CampaignDialogueOption();
            // battleMessageName selects the variant passed to InitDialogue for both battle results
            // screens: 2 without an allied faction, 3 with one.
            int battleMessageName = 2;
            // With an ally, an extra briefing screen comes first. Its Battle option only moves on
            // through changeScreen, and the faction screen built below holds the real battle
            // option. Without an ally, the same briefing text goes on that single screen instead.
            if (highestFaction != "null")
            {
                battleMessageName = 3;
                dataEntry = new CampaignDialogueData();
                dataEntry.eventDescription = "Two enemy factions have sent Command Ships and have begun to set up bases in this sector. Union Command has ordered us to destroy all enemy structures in this sector. You will be able to send a small strike force from your fleet if you choose to accept this mission.\n\nAs the enemies in this sector build up their bases, you should use your flagship and the Command Ship provided to build up a larger force of your own.";
                option = new CampaignDialogueOption();
                option.optionText = "1. Battle";
                option.resultType = "changeScreen";
                // The next-screen entry is built from 1 and 1.0f, and it is the only candidate, so
                // this option has a single destination.
                option.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1.0f));
                dataEntry.dialogueOptions.Add(option);
                option = new CampaignDialogueOption();
                // Declining on this screen continues to the next sector without a battle. The
                // no-ally case offers the same choice on the single screen further down.
                option.optionText = "2. Decline the mission and continue to the next sector";
                option.resultType = "continue";
                dataEntry.dialogueOptions.Add(option);
                dialogueScreens.Add(dataEntry);
            }

            //DIALOG 2
            dataEntry = new CampaignDialogueData();
            // The second screen's text depends on highestFaction. It shows the plain briefing when
            // no pirate faction is friendly. Otherwise it shows that faction's offer of two waves,
            // plus an image description naming Pirate1 to Pirate4 in list order.
            if (highestFaction == "null")
            {
                dataEntry.eventDescription = "Two enemy factions have sent Command Ships and have begun to set up bases in this sector. Union Command has ordered us to destroy all enemy structures in this sector. You will be able to send a small strike force from your fleet if you choose to accept this mission.\n\nAs the enemies in this sector build up their bases, you should use your flagship and the Command Ship provided to build up a larger force of your own.";
            }
            else if (highestFaction == "fire hawks")
            {
                dataEntry.eventDescription = "This sector lies within Fire Hawks territory, but since don't have any of our own Command Ships in the area, we've been unable to drive off these invaders. Since we're still on friendly terms with the Interstellar Union, we're willing to work together for now.\n\nWe'll lend you 2 waves of ships to help you destroy any enemy bases in this sector.";
                dataEntry.eventImageDescription = "[image][5.377][7.5][Pirate1][n][L][.025]\n ";
            }
            else if (highestFaction == "corsair's bastion")
            {
                dataEntry.eventDescription = "This sector lies within Corsair's Bastion territory, but since don't have any of our own Command Ships in the area, we've been unable to drive off these invaders. Since we're still on friendly terms with the Interstellar Union, we're willing to work together for now.\n\nWe'll lend you 2 waves of ships to help you destroy any enemy bases in this sector.";
                dataEntry.eventImageDescription = "[image][5.377][7.5][Pirate2][n][L][.025]\n ";
            }
            else if (highestFaction == "wreckers league")
            {
                dataEntry.eventDescription = "This sector lies within Wreckers League territory, but since don't have any of our own Command Ships in the area, we've been unable to drive off these invaders. Since we're still on friendly terms with the Interstellar Union, we're willing to work together for now.\n\nWe'll lend you 2 waves of ships to help you destroy any enemy bases in this sector.";
                dataEntry.eventImageDescription = "[image][5.377][7.5][Pirate3][n][L][.025]\n ";
            }
            else if (highestFaction == "alpha exiles")
            {
                dataEntry.eventDescription = "This sector lies within Alpha Exiles territory, but since don't have any of our own Command Ships in the area, we've been unable to drive off these invaders. Since we're still on friendly terms with the Interstellar Union, we're willing to work together for now.\n\nWe'll lend you 2 waves of ships to help you destroy any enemy bases in this sector.";
                dataEntry.eventImageDescription = "[image][5.377][7.5][Pirate4][n][L][.025]\n ";
            }
            // The Battle option uses trigger set 1, which every trigger below joins, and names
            // enemy1 and enemy2 as the opponents.
            option = new CampaignDialogueOption();
            option.optionText = "1. Battle";
            option.resultType = "battle";
            option.triggerSet = 1;
            option.enemiesList.Add("enemy1");
            option.enemiesList.Add("enemy2");
            option.conditionsVictory = 0;
            // Victory outcome, keyed to the "victoryConditions" trigger id defined at the end of
            // this method. Its result screens are added in order: battle results, the reward
            // screen, then an "Empty sector" screen.
            CampaignBattleOutcome outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData battleMessage = new CampaignDialogueData();
            // InitDialogue fills this screen from the "battleResultsMessage1" entry, using variant
            // 2 or 3 chosen earlier.
            battleMessage.InitDialogue(inGame, inSeed, "battleResultsMessage1", battleMessageName);
            outcome.resultDialogueData.Add(battleMessage);
            battleMessage = new CampaignDialogueData();
            // The reward is 500 credits, one upgraded uCruiser1 and one Union tech, all attached
            // to the single Continue option.
            battleMessage.eventDescription = "You have successfully conquered the territory. Union Command has send a cruiser to reinforce your fleet.";
            CampaignDialogueOption battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue (accept Cruiser)";
            battleOption.resultType = "continue";
            battleOption.creditsToGive = 500;
            // The uCruiser1 unit data supplies the starting health and the number and type of
            // selection objects.
            UnitTypeInfo unitType = inGame.LookupUnitTypeInfo("uCruiser1");
            CampaignFleetUnit unit = new CampaignFleetUnit();
            unit.type = "uCruiser1";
            unit.currentHealth = unitType.maxHealth;
            unit.selectionObjects = new List<CampaignFleetUnit>();
            // A new campaign unit id is taken from the game each time this node is built.
            unit.id = inGame.NextNewCampaignUnitID();
            // Splits the health evenly across the selection objects. For maxHealth 1000 and 4
            // objects, each gets 1000 / 4 = 250. With 0 objects the loop does not run, so no
            // division takes place.
            for (int a = 0; a < unitType.numSelectionObjects; a++)
            {
                CampaignFleetUnit subUnit = new CampaignFleetUnit();
                subUnit.type = unitType.selectionObjectType;
                subUnit.currentHealth = unit.currentHealth / unitType.numSelectionObjects;
                unit.selectionObjects.Add(subUnit);
            }
            // Turns the unit's front by PI/2, a quarter turn.
            unit.frontRotationOffset = (float)Math.PI / 2.0f;
            // Twelve finished upgrades follow at node indexes 0 to 11, with types 4, 7, 2, 3, 1,
            // 3, 2, 3, 1, 3, 2, 3 in that order. Each one is a new CampaignUnitUpgrade.
            CampaignUnitUpgrade upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 4;
            upgrade.nodeIndex = 0;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 7;
            upgrade.nodeIndex = 1;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 2;
            upgrade.nodeIndex = 2;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 3;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 1;
            upgrade.nodeIndex = 4;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 5;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 2;
            upgrade.nodeIndex = 6;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 7;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 1;
            upgrade.nodeIndex = 8;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 9;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 2;
            upgrade.nodeIndex = 10;
            unit.unitUpgrades.Add(upgrade);
            upgrade = new CampaignUnitUpgrade();
            upgrade.percentDone = 100;
            upgrade.upgradeType = 3;
            upgrade.nodeIndex = 11;
            unit.unitUpgrades.Add(upgrade);
            battleOption.unitsToGive.Add(unit);
            // The tech comes from the seeded helper. Its display name replaces the option text set
            // above, so the text shown names both the reinforcements and the tech.
            TechData techToGive = ChooseUnionTechToGive(inGame, inSeed);
            battleOption.optionText = "1. Continue (accept reinforcements and [" + techToGive.displayName + " Tech])";
            battleOption.techsToGive.Add(techToGive);
            battleMessage.dialogueOptions.Add(battleOption);
            outcome.resultDialogueData.Add(battleMessage);
            // Last screen of the victory outcome; its only option is to continue.
            battleMessage = new CampaignDialogueData();
            battleMessage.eventDescription = "Empty sector";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleMessage.dialogueOptions.Add(battleOption);
            outcome.resultDialogueData.Add(battleMessage);
            dataEntry.battleOutcomes.Add(outcome);
            // Defeat outcome with the same trigger set, keyed to the "defeatConditions" id. It has
            // the same three-screen layout, but its failure screen carries no reward.
            outcome = new CampaignBattleOutcome();
            outcome.triggerSet = option.triggerSet;
            outcome.reconDescription = "Empty sector";
            outcome.outcomeConditionTriggers.Add("defeatConditions");
            battleMessage = new CampaignDialogueData();
            battleMessage.InitDialogue(inGame, inSeed, "battleResultsMessage1", battleMessageName);
            outcome.resultDialogueData.Add(battleMessage);
            battleMessage = new CampaignDialogueData();
            battleMessage.eventDescription = "You failed to conquer the territory.";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleMessage.dialogueOptions.Add(battleOption);
            outcome.resultDialogueData.Add(battleMessage);
            battleMessage = new CampaignDialogueData();
            battleMessage.eventDescription = "Empty sector";
            battleOption = new CampaignDialogueOption();
            battleOption.optionText = "1. Continue";
            battleOption.resultType = "continue";
            battleMessage.dialogueOptions.Add(battleOption);
            outcome.resultDialogueData.Add(battleMessage);
            dataEntry.battleOutcomes.Add(outcome);
            // The Battle option is added only after both outcomes are attached to dataEntry. The
            // decline option appears here only when there is no allied faction, because the ally
            // case already offered it on the first screen.
            dataEntry.dialogueOptions.Add(option);
            if (highestFaction == "null")
            {
                option = new CampaignDialogueOption();
                option.optionText = "2. Decline the mission and continue to the next sector";
                option.resultType = "continue";
                dataEntry.dialogueOptions.Add(option);
            }

            // Added last, this is the battle screen: the second screen when there is an ally, and
            // the only screen when there is not.
            dialogueScreens.Add(dataEntry);
            //-----END EVENTS-----

            //-----GENERIC TRIGGERS-----
            Trigger entry = new Trigger();
            // introBuffs has no conditions. It hides the interface, blocks input and turns fog off
            // for the intro camera, and skipIntro2 later undoes all three.
            entry.idString = "introBuffs";
            entry.triggerSets.Add(1);
            TriggerResultHideInterface hideInterface = new TriggerResultHideInterface();
            hideInterface.hide = true;
            entry.results.Add(hideInterface);
            TriggerResultAllowInput allowInput = new TriggerResultAllowInput();
            allowInput.allow = false;
            entry.results.Add(allowInput);
            TriggerResultToggleFog toggleFog = new TriggerResultToggleFog();
            toggleFog.fogOn = false;
            entry.results.Add(toggleFog);
            triggers.Add(entry);

            entry = new Trigger();
            // Hint panel shown with no condition. Its second paragraph, about reinforcements from
            // the top left, appears only with an allied faction.
            entry.idString = "introMessage";
            entry.triggerSets.Add(1);
            TriggerResultDisplayMessagePanel message = new TriggerResultDisplayMessagePanel();
            message.Init(inGame);
            message.titleString = "Hint:";
            if (highestFaction != "null")
                message.messageString = "Two enemy Command Ships in this sector have begun building up bases. Use your strike force and the Command Ship provided to build up a larger army and destroy all enemy structures.\n\nOur allies will provide 2 waves of reinforcements from the portal in the top left corner of the map.";
            else
                message.messageString = "Two enemy Command Ships in this sector have begun building up bases. Use your strike force and the Command Ship provided to build up a larger army and destroy all enemy structures.";
            message.buttonString = "Next";
            message.scale = 1.15f;
            message.typeText = false;
            message.typingSpeed = 90;
            message.timeRemaining = 10.0f;
            message.fontSize = 0.9f;
            message.fontType = 2;
            message.infiniteTime = true;
            message.heightScale = 1.0f;
            // Every panel in this method uses the same text colour, (241, 227, 159).
            message.textColor = new Color(241, 227, 159, 255);
            entry.results.Add(message);
            triggers.Add(entry);

            // First wave panel, with no condition. It shows a 120-second countdown with showTimer
            // on, which runs out one second before the 121-second arrival trigger.
            if (highestFaction != "null")
            {
                entry = new Trigger();
                entry.idString = "reinforcementsMessage1";
                entry.triggerSets.Add(1);
                TriggerResultDisplayWaveInfo message2 = new TriggerResultDisplayWaveInfo();
                message2.Init(inGame);
                message2.titleString = "Reinforcements:";
                message2.messageString = "";
                message2.buttonString = "Close";
                message2.scale = 1.15f;
                message2.typeText = false;
                message2.typingSpeed = 90;
                message2.timeRemaining = 120.0f;
                message2.fontSize = 0.85f;
                message2.fontType = 2;
                message2.infiniteTime = false;
                message2.heightScale = 0.2f;
                message2.showTimer = true;
                message2.textColor = new Color(241, 227, 159, 255);
                entry.results.Add(message2);
                triggers.Add(entry);
            }

            if (highestFaction != "null")
            {
                // At 121 seconds on a system-tied timer, orders units of owner "player" within
                // 100000 of the portal point (1200000, 0, 1200000) to move to (1050000, 0,
                // 1050000). It then shows a short arrival panel.
                entry = new Trigger();
                entry.idString = "reinforcementsArrivedMessage1";
                entry.triggerSets.Add(1);
                TriggerConditionTimer timer = new TriggerConditionTimer();
                timer.timeRemaining = 121.0f;
                timer.tiedToSystem = true;
                entry.conditions.Add(timer);

                TriggerResultOrderUnits order = new TriggerResultOrderUnits();
                order.orderType = "move";
                order.destination = new Vector3(1050000, 0, 1050000);
                order.isFormationAttack = false;
                order.updateSelectedIDs = true;
                // Selection is limited to that circle rather than the whole map, and it matches on
                // owner but not on unit type.
                order.triggerUpdateSelectedIDs.entireMap = false;
                order.triggerUpdateSelectedIDs.position = new Vector3(1200000, 0, 1200000);
                order.triggerUpdateSelectedIDs.radius = 100000.0f;
                order.triggerUpdateSelectedIDs.matchType = false;
                order.triggerUpdateSelectedIDs.matchPlayer = true;
                order.triggerUpdateSelectedIDs.owners.Add("player");
                entry.results.Add(order);
                message = new TriggerResultDisplayMessagePanel();
                message.Init(inGame);
                message.titleString = " ";
                message.messageString = "Reinforcements have arrived.";
                message.buttonString = "Next";
                message.scale = 1.15f;
                message.typeText = false;
                message.typingSpeed = 90;
                message.timeRemaining = 10.0f;
                message.fontSize = 0.9f;
                message.fontType = 2;
                message.infiniteTime = true;
                message.heightScale = 0.35f;
                message.textColor = new Color(241, 227, 159, 255);
                entry.results.Add(message);
                triggers.Add(entry);
            }

            if (highestFaction != "null")
            {
                // Repeats the same move order one second later, at 122 seconds, with the same area
                // and destination but no panel.
                entry = new Trigger();
                entry.idString = "reinforcementsArrivedMessage1_2";
                entry.triggerSets.Add(1);
                TriggerConditionTimer timer = new TriggerConditionTimer();
                timer.timeRemaining = 122.0f;
                timer.tiedToSystem = true;
                entry.conditions.Add(timer);

                TriggerResultOrderUnits order = new TriggerResultOrderUnits();
                order.orderType = "move";
                order.destination = new Vector3(1050000, 0, 1050000);
                order.isFormationAttack = false;
                order.updateSelectedIDs = true;
                order.triggerUpdateSelectedIDs.entireMap = false;
                order.triggerUpdateSelectedIDs.position = new Vector3(1200000, 0, 1200000);
                order.triggerUpdateSelectedIDs.radius = 100000.0f;
                order.triggerUpdateSelectedIDs.matchType = false;
                order.triggerUpdateSelectedIDs.matchPlayer = true;
                order.triggerUpdateSelectedIDs.owners.Add("player");
                entry.results.Add(order);
                triggers.Add(entry);
            }

            if (highestFaction != "null")
            {
                // Second wave panel. It waits for a 120-second timer, then shows another
                // 120-second countdown, which ends at about 240, just before the 241-second
                // arrival trigger.
                entry = new Trigger();
                entry.idString = "reinforcementsMessage2";
                entry.triggerSets.Add(1);
                TriggerConditionTimer timer = new TriggerConditionTimer();
                timer.timeRemaining = 120;
                timer.tiedToSystem = true;
                entry.conditions.Add(timer);
                TriggerResultDisplayWaveInfo message2 = new TriggerResultDisplayWaveInfo();
                message2.Init(inGame);
                message2.titleString = "Reinforcements:";
                message2.messageString = "";
                message2.buttonString = "Close";
                message2.scale = 1.15f;
                message2.typeText = false;
                message2.typingSpeed = 90;
                message2.timeRemaining = 120.0f;
                message2.fontSize = 0.85f;
                message2.fontType = 2;
                message2.infiniteTime = false;
                message2.heightScale = 0.2f;
                message2.showTimer = true;
                message2.textColor = new Color(241, 227, 159, 255);
                entry.results.Add(message2);
                triggers.Add(entry);
            }

            if (highestFaction != "null")
            {
                // Second wave arrival at 241 seconds, with the same order and panel as the first
                // arrival.
                entry = new Trigger();
                entry.idString = "reinforcementsArrivedMessage2";
                entry.triggerSets.Add(1);
                TriggerConditionTimer timer = new TriggerConditionTimer();
                timer.timeRemaining = 241.0f;
                timer.tiedToSystem = true;
                entry.conditions.Add(timer);

                TriggerResultOrderUnits order = new TriggerResultOrderUnits();
                order.orderType = "move";
                order.destination = new Vector3(1050000, 0, 1050000);
                order.isFormationAttack = false;
                order.updateSelectedIDs = true;
                order.triggerUpdateSelectedIDs.entireMap = false;
                order.triggerUpdateSelectedIDs.position = new Vector3(1200000, 0, 1200000);
                order.triggerUpdateSelectedIDs.radius = 100000.0f;
                order.triggerUpdateSelectedIDs.matchType = false;
                order.triggerUpdateSelectedIDs.matchPlayer = true;
                order.triggerUpdateSelectedIDs.owners.Add("player");
                entry.results.Add(order);
                message = new TriggerResultDisplayMessagePanel();
                message.Init(inGame);
                message.titleString = " ";
                message.messageString = "Reinforcements have arrived.";
                message.buttonString = "Next";
                message.scale = 1.15f;
                message.typeText = false;
                message.typingSpeed = 90;
                message.timeRemaining = 10.0f;
                message.fontSize = 0.9f;
                message.fontType = 2;
                message.infiniteTime = true;
                message.heightScale = 0.35f;
                message.textColor = new Color(241, 227, 159, 255);
                entry.results.Add(message);
                triggers.Add(entry);
            }

            if (highestFaction != "null")
            {
                // Repeats the second move order at 242 seconds, without a panel.
                entry = new Trigger();
                entry.idString = "reinforcementsArrivedMessage2_2";
                entry.triggerSets.Add(1);
                TriggerConditionTimer timer = new TriggerConditionTimer();
                timer.timeRemaining = 242.0f;
                timer.tiedToSystem = true;
                entry.conditions.Add(timer);

                TriggerResultOrderUnits order = new TriggerResultOrderUnits();
                order.orderType = "move";
                order.destination = new Vector3(1050000, 0, 1050000);
                order.isFormationAttack = false;
                order.updateSelectedIDs = true;
                order.triggerUpdateSelectedIDs.entireMap = false;
                order.triggerUpdateSelectedIDs.position = new Vector3(1200000, 0, 1200000);
                order.triggerUpdateSelectedIDs.radius = 100000.0f;
                order.triggerUpdateSelectedIDs.matchType = false;
                order.triggerUpdateSelectedIDs.matchPlayer = true;
                order.triggerUpdateSelectedIDs.owners.Add("player");
                entry.results.Add(order);
                triggers.Add(entry);
            }

            //INTRO SCENE
            entry = new Trigger();
            // cameraIntro plays six camera moves in sequence. Their time values add up to 0.01 + 4
            // + 4 + 4 + 2 + 3 = 17.01.
            entry.idString = "cameraIntro";
            entry.triggerSets.Add(1);
            TriggerResultCameraMove resultMove = new TriggerResultCameraMove();
            CameraMoveOrder cameraOrder = new CameraMoveOrder();
            cameraOrder = new CameraMoveOrder();
            // A near-instant jump to (-1200000, 0, -1200000), enemy2's Command Ship start,
            // followed by a zoom out there over a time of 4.
            cameraOrder.endPos = new Vector3(-1200000, 0, -1200000);
            cameraOrder.clockwise = 1;
            cameraOrder.speed = 100f;
            cameraOrder.zoomSpeed = 25;
            cameraOrder.endZoom = new Vector3(0, 200000, -200000);
            cameraOrder.useTime = true;
            cameraOrder.time = 0.01f;
            resultMove.moveOrders.Add(cameraOrder);

            cameraOrder = new CameraMoveOrder();
            cameraOrder.endPos = new Vector3(-1200000, 0, -1200000);
            cameraOrder.clockwise = 1;
            cameraOrder.speed = 100f;
            cameraOrder.zoomSpeed = 25;
            cameraOrder.endZoom = new Vector3(0, 300000, -300000);
            cameraOrder.useTime = true;
            cameraOrder.time = 4;
            resultMove.moveOrders.Add(cameraOrder);

            cameraOrder = new CameraMoveOrder();
            // Moves to (-1200000, 0, 1200000), enemy1's Command Ship start, and zooms out there on
            // the next order.
            cameraOrder.endPos = new Vector3(-1200000, 0, 1200000);
            cameraOrder.clockwise = 1;
            cameraOrder.speed = 100f;
            cameraOrder.zoomSpeed = 25;
            cameraOrder.endZoom = new Vector3(0, 200000, -200000);
            cameraOrder.useTime = true;
            cameraOrder.time = 4;
            resultMove.moveOrders.Add(cameraOrder);

            cameraOrder = new CameraMoveOrder();
            cameraOrder.endPos = new Vector3(-1200000, 0, 1200000);
            cameraOrder.clockwise = 1;
            cameraOrder.speed = 100f;
            cameraOrder.zoomSpeed = 25;
            cameraOrder.endZoom = new Vector3(0, 300000, -300000);
            cameraOrder.useTime = true;
            cameraOrder.time = 4;
            resultMove.moveOrders.Add(cameraOrder);

            cameraOrder = new CameraMoveOrder();
            // Passes over (1200000, 0, 1200000), player2's portal point, then ends over (1100000,
            // 0, 0) beside player2's Command Ship and platform.
            cameraOrder.endPos = new Vector3(1200000, 0, 1200000);
            cameraOrder.clockwise = 1;
            cameraOrder.speed = 100f;
            cameraOrder.zoomSpeed = 25;
            cameraOrder.endZoom = new Vector3(0, 350000, -350000);
            cameraOrder.useTime = true;
            cameraOrder.time = 2;
            resultMove.moveOrders.Add(cameraOrder);

            cameraOrder = new CameraMoveOrder();
            cameraOrder.endPos = new Vector3(1100000, 0, 0);
            cameraOrder.clockwise = 1;
            cameraOrder.speed = 100f;
            cameraOrder.zoomSpeed = 25;
            cameraOrder.endZoom = new Vector3(0, 200000, -200000);
            cameraOrder.useTime = true;
            cameraOrder.time = 3;
            resultMove.moveOrders.Add(cameraOrder);

            entry.results.Add(resultMove);
            triggers.Add(entry);

            //SKIP INTRO
            entry = new Trigger();
            // skipIntro: Escape marks cameraIntro satisfied. It also snaps the camera in zero time
            // to the final intro position, with rotation set absolutely to zero.
            entry.idString = "skipIntro";
            entry.triggerSets.Add(1);
            TriggerConditionKeysPressed keysPressed = new TriggerConditionKeysPressed();
            keysPressed.keyTypes.Add(Keys.Escape);
            entry.conditions.Add(keysPressed);

            TriggerResultSatisfyTrigger satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("cameraIntro");
            entry.results.Add(satisfyTrigger);

            resultMove = new TriggerResultCameraMove();
            cameraOrder = new CameraMoveOrder();
            cameraOrder = new CameraMoveOrder();
            cameraOrder.endPos = new Vector3(1100000, 0, 0);
            cameraOrder.endRot = new Vector3(0, 0, 0);
            cameraOrder.absoluteRotation = true;
            cameraOrder.speed = 100f;
            cameraOrder.zoomSpeed = 25;
            cameraOrder.endZoom = new Vector3(0, 200000, -200000);
            cameraOrder.useTime = true;
            cameraOrder.time = 0;
            resultMove.moveOrders.Add(cameraOrder);
            entry.results.Add(resultMove);

            triggers.Add(entry);

            entry = new Trigger();
            // skipIntro2 fires once cameraIntro has completed, whether it played out or was
            // skipped. It restores the interface, input and fog, and marks skipIntro satisfied
            // too.
            entry.idString = "skipIntro2";
            entry.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("cameraIntro");
            entry.conditions.Add(triggerCondition);
            hideInterface = new TriggerResultHideInterface();
            hideInterface.hide = false;
            entry.results.Add(hideInterface);
            allowInput = new TriggerResultAllowInput();
            allowInput.allow = true;
            entry.results.Add(allowInput);
            toggleFog = new TriggerResultToggleFog();
            toggleFog.fogOn = true;
            entry.results.Add(toggleFog);
            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("skipIntro");
            entry.results.Add(satisfyTrigger);
            triggers.Add(entry);

            //VICTORY/DEFEAT CONDITIONS
            entry = new Trigger();
            // victoryPreConditions completes only when neither enemy1 nor enemy2 has any buildings
            // left. Both checks sit in this one trigger.
            entry.idString = "victoryPreConditions";
            entry.triggerSets.Add(1);
            TriggerConditionPlayerHasNoBuildings triggerConditionPlayerHasNoBuildings = new TriggerConditionPlayerHasNoBuildings();
            triggerConditionPlayerHasNoBuildings.playerName = "enemy1";
            entry.conditions.Add(triggerConditionPlayerHasNoBuildings);
            triggerConditionPlayerHasNoBuildings = new TriggerConditionPlayerHasNoBuildings();
            triggerConditionPlayerHasNoBuildings.playerName = "enemy2";
            entry.conditions.Add(triggerConditionPlayerHasNoBuildings);
            triggers.Add(entry);

            entry = new Trigger();
            // victoryConditions is in trigger sets 1, 2 and 3. It needs victoryPreConditions
            // completed plus a timer of 1 that is not tied to the system and has
            // waitForOtherConditions set. AddVictoryTriggerResults supplies its results, and the
            // victory outcome above refers to this id.
            entry.idString = "victoryConditions";
            entry.triggerSets.Add(1);
            entry.triggerSets.Add(2);
            entry.triggerSets.Add(3);
            TriggerConditionTriggersCompleted triggerConditionCompleted = new TriggerConditionTriggersCompleted();
            triggerConditionCompleted.triggerStrings.Add("victoryPreConditions");
            entry.conditions.Add(triggerConditionCompleted);
            TriggerConditionTimer triggerConditionTimer = new TriggerConditionTimer();
            triggerConditionTimer.timeRemaining = 1;
            triggerConditionTimer.tiedToSystem = false;
            triggerConditionTimer.waitForOtherConditions = true;
            entry.conditions.Add(triggerConditionTimer);
            AddVictoryTriggerResults(inGame, entry);
            triggers.Add(entry);
        }
    }
}
