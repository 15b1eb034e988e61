/*
 * Builds the first pirate stronghold campaign node. A dispatcher picks a stronghold variant from
 * the current zone. The first variant then fills this CampaignNodeData's shared level fields,
 * enemyPlayers, dialogueScreens and triggers in one pass. enemyPlayers gets three entries in
 * order: a base-building opponent, a scripted raiding fleet whose type comes from a seeded
 * weighted draw, and an allied team-1 force. The single dialogue screen offers battle or decline,
 * and the battle option's triggerSet of 1 links it to the outcomes and to the triggers created
 * afterwards, each of which is registered in set 1. Victory is two-stage: one trigger watches for
 * the opponent losing its buildings, and the victoryConditions trigger named by the win outcome
 * waits on it.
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
        /// Maps campaignData.currentZone to one of three stronghold builders. Zero or below gives
        /// variant 1, zone 1 gives variant 2, zone 2 gives variant 3, zone 3 goes back to variant
        /// 2, and any zone above 3 gives variant 3. For example, currentZone 5 fails the first four
        /// tests and reaches the final else. A negative zone is handled like zone 0. The seed is
        /// passed through unchanged, so the chosen builder can make repeatable random choices from
        /// it.
        /// </summary>
        public void NodeStrongholdPirates(Game1 inGame, int inSeed)
        {
            if (inGame.campaignData.currentZone <= 0)
            {
                NodeStronghold1Pirates(inGame, inSeed);
            }
            else if (inGame.campaignData.currentZone == 1)
            {
                NodeStronghold2Pirates(inGame, inSeed);
            }
            else if (inGame.campaignData.currentZone == 2)
            {
                NodeStronghold3Pirates(inGame, inSeed);
            }
            else if (inGame.campaignData.currentZone == 3)
            {
                NodeStronghold2Pirates(inGame, inSeed);
            }
            else
            {
                NodeStronghold3Pirates(inGame, inSeed);
            }
        }

        public void NodeStronghold1Pirates(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";

            levelTypeString2 = "stronghold1Pirates";

            // Width and length are both 3,584,000 units. Every portal, start position and camera
            // target below stays within 1,400,000 of the origin on each axis.
            levelSystemWidth = 3584000;

            levelSystemLength = 3584000;

            levelType = 1;

            SetupStore(inGame);

            allowFlagship = false;

            allowCommandShip = true;

            allowEscortFleets = true;

            hasLimitedSupplyAmount = true;

            limitedSupplyAmount = 150;

            hasCustomPortalPosition = true;

            // The node's own portal sits at (1,400,000, 0, 1,400,000), the mirror of the first
            // enemy's custom portal at (-1,400,000, 0, -1,400,000), so the two portals face each
            // other across opposite corners.
            portalPosition = new Vector3(1400000, 0f, 1400000);

            // Pirate Player 1...
            CampaignFleetData playerData;

            // First enemy, owner id "enemy1", is the base builder. The victory check looks only at
            // this owner's buildings, and its Command Ship receives the intro armor buff. Owner
            // strings are matched by text in several places in this method: the battle option's
            // enemiesList, the buff selector and the victory condition. Renaming this owner means
            // updating all three together.
            playerData = new CampaignFleetData();
            playerData.owner = "enemy1";
            playerData.faction = "union";
            playerData.team = 2;
            playerData.color = Color.Red;
            playerData.scoutsEnabled = true;
            playerData.hasCustomPortalPosition = true;
            playerData.customPortalPosition = new Vector3(-1400000f, 0f, -1400000f);

            // The defense platform limit is overridden only on easy (0 platforms) and normal (1
            // platform). On hard, or any other difficulty string, neither the flag nor the limit
            // is touched here, so whatever CampaignFleetData holds by default applies.
            if (inGame.campaignData.difficulty == "easy")
            {
                playerData.overrideMaxDefensePlatforms = true;
                playerData.maxDefensePlatforms = 0;
            }
            else if (inGame.campaignData.difficulty == "normal")
            {
                playerData.overrideMaxDefensePlatforms = true;
                playerData.maxDefensePlatforms = 1;
            }

            CampaignFleetMakeup makeup;

            // A single fighter group starts at (-1,100,000, 0, -1,100,000), the same point as the
            // Command Ship below. That puts enemy1's opening units together, 300,000 in from its
            // portal on each axis.
            makeup = new CampaignFleetMakeup();
            makeup.type = "UFighterGroup";
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos = new Vector3(-1100000f, 0f, -1100000f);
            playerData.fleetMakeup.Add(makeup);

            // enemy1's Command Ship carries two attached buildings: a cruiser shipyard with no
            // offset assigned here, and a refinery offset by (-1,000,000, 0, -1,000,000) from the
            // ship. Its percent of 0 with number 1 is the same pairing the planet structures use
            // for fixed single entries.
            makeup = new CampaignFleetMakeup();
            makeup.type = "CommandShip";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos = new Vector3(-1100000f, 0f, -1100000f);
            SubSystemBuilding subSystemBuilding;
            subSystemBuilding = new SubSystemBuilding();
            subSystemBuilding.type = "SCruiserShipyard";
            makeup.subSystemBuildings.Add(subSystemBuilding);
            subSystemBuilding = new SubSystemBuilding();
            subSystemBuilding.type = "SRefinery";
            subSystemBuilding.offset = new Vector3(-1000000f, 0f, -1000000f);
            makeup.subSystemBuildings.Add(subSystemBuilding);
            playerData.fleetMakeup.Add(makeup);                        

            // Three structures (cannon, trade station, atmosphere factory) are placed relative to
            // the celestial body named "moon 4" rather than at absolute coordinates. Each uses the
            // same build offset of 1000 on X.
            makeup = new CampaignFleetMakeup();
            makeup.type = "planetCannonU";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.celestialBodyName = "moon 4";
            makeup.celestialBodyBuildOffset = new Vector3(1000f, 0f, 0f);
            playerData.fleetMakeup.Add(makeup);
            makeup = new CampaignFleetMakeup();
            makeup.type = "tradeStationU";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.celestialBodyName = "moon 4";
            makeup.celestialBodyBuildOffset = new Vector3(1000f, 0f, 0f);
            playerData.fleetMakeup.Add(makeup);
            makeup = new CampaignFleetMakeup();
            makeup.type = "atmosphereFactoryU";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.celestialBodyName = "moon 4";
            makeup.celestialBodyBuildOffset = new Vector3(1000f, 0f, 0f);
            playerData.fleetMakeup.Add(makeup);

            enemyPlayers.Add(playerData);

            // Pirate Player 2...
            playerData = new CampaignFleetData();
            // Second enemy, "enemy2", has no fleet portal and no scouts, and both its AI and
            // normal behaviors are switched off. The only orders this method gives it come from
            // the two attack triggers below, which select every enemy2 unit on the map.
            playerData.owner = "enemy2";
            playerData.faction = "union";
            playerData.team = 2;
            playerData.color = Color.Red;
            playerData.scoutsEnabled = false;
            playerData.hasFleetPortal = false;
            playerData.minimumConfrontation = 20;
            playerData.maximumDefense = -20;
            playerData.useNormalBehaviors = false;
            playerData.enableAI = false;

            {
                // Scoped block for the weighted pick of enemy2's fleet type. rand is seeded from
                // inSeed, so a given seed yields the same pick on the same runtime, and the same
                // node can be rebuilt with the same raiders.
                int gotRand;

                Random rand = new Random(inSeed);
                // Four candidates with a weight of 10 each, for a total weight of 40.
                List<CampaignNodeChance> nodeChances = new List<CampaignNodeChance>();
                CampaignNodeChance nodeChance;

                nodeChance = new CampaignNodeChance();
                nodeChance.nodeType = "fire hawks";
                nodeChance.chances = 10;
                nodeChances.Add(nodeChance);
                nodeChance = new CampaignNodeChance();
                nodeChance.nodeType = "corsair's bastion";
                nodeChance.chances = 10;
                nodeChances.Add(nodeChance);
                nodeChance = new CampaignNodeChance();
                nodeChance.nodeType = "wreckers league";
                nodeChance.chances = 10;
                nodeChances.Add(nodeChance);
                nodeChance = new CampaignNodeChance();
                nodeChance.nodeType = "alpha exiles";
                nodeChance.chances = 10;
                nodeChances.Add(nodeChance);

                string rewardName;

                // Starting value for the pick; the draw loop overwrites it with the matched entry.
                rewardName = "fire hawks";

                int maxProb = 0;

                // Sums the weights so the draw range fits the list. With four entries of 10 this
                // is 40, and adding or reweighting a candidate changes the range automatically.
                for (int i = 0; i < nodeChances.Count; i++)
                {
                    maxProb += nodeChances[i].chances;
                }

                int minProb;

                // rand.Next(0, maxProb) returns 0 through maxProb - 1, here 0 through 39.
                gotRand = rand.Next(0, maxProb);

                minProb = 0;

                // Walks a running total of weights and takes the first entry whose cumulative
                // total is at least the draw. For example, a draw of 15 meets totals 10 (15 > 10,
                // skip) then 20 (15 <= 20) and selects "corsair's bastion". A draw of 10 already
                // stops at the first entry. Setting i to Count ends the loop right after the first
                // match.
                for (int i = 0; i < nodeChances.Count; i++)
                {
                    minProb += nodeChances[i].chances;

                    if (gotRand <= minProb)
                    {
                        rewardName = nodeChances[i].nodeType;

                        i = nodeChances.Count;
                    }
                }

                // Removes the chosen name from the candidate list. The loop runs backwards so
                // RemoveAt does not shift entries that are still to be checked. Afterwards three
                // candidates with a combined weight of 30 remain.
                for (int i = nodeChances.Count - 1; i >= 0; i--)
                {
                    if (nodeChances[i].nodeType == rewardName)
                    {
                        nodeChances.RemoveAt(i);
                    }
                }

                maxProb = 0;

                for (int i = 0; i < nodeChances.Count; i++)
                {
                    maxProb += nodeChances[i].chances;
                }

                gotRand = rand.Next(0, maxProb);

                minProb = 0;

                GetFactionNameCaps(rewardName);
                // Sets the fleet's faction from the picked name: any of the four pirate names
                // gives union, and any other name gives empire.
                if (rewardName == "fire hawks" || rewardName == "corsair's bastion" || rewardName == "wreckers league" || rewardName == "alpha exiles")
                {
                    playerData.faction = "union";
                }
                else
                {
                    playerData.faction = "empire";
                }

                // Appends the default makeup for the picked name onto enemy2's fleet, with the
                // spawn point (-810,000, 0, -700,000) and the node seed. AddRange keeps any
                // entries already in fleetMakeup.
                playerData.fleetMakeup.AddRange(GetDefaultFleetMakeup(inGame, rewardName, true, 100, 1f, 3, false, true, 0, -1f, 2, new Vector3(-810000f, 0f, -700000f), inSeed));
            }

            enemyPlayers.Add(playerData);

            // Slave/Tutorial Player 1...
            playerData = new CampaignFleetData();
            // Allied force "player2" is on team 1, in green, against the red team-2 enemies, and
            // has no fleet portal. Its two planet cannons, two trade stations and two atmosphere
            // factories are split one of each between "moon 2" and "moon 3", all with the same
            // 1000-unit X offset.
            playerData.owner = "player2";
            playerData.faction = "union";
            playerData.color = Color.Green;
            playerData.team = 1;
            playerData.hasFleetPortal = false;

            makeup = new CampaignFleetMakeup();
            makeup.type = "planetCannonU";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.celestialBodyName = "moon 2";
            makeup.celestialBodyBuildOffset = new Vector3(1000f, 0f, 0f);
            playerData.fleetMakeup.Add(makeup);
            makeup = new CampaignFleetMakeup();
            makeup.type = "planetCannonU";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.celestialBodyName = "moon 3";
            makeup.celestialBodyBuildOffset = new Vector3(1000f, 0f, 0f);
            playerData.fleetMakeup.Add(makeup);
            makeup = new CampaignFleetMakeup();
            makeup.type = "tradeStationU";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.celestialBodyName = "moon 2";
            makeup.celestialBodyBuildOffset = new Vector3(1000f, 0f, 0f);
            playerData.fleetMakeup.Add(makeup);
            makeup = new CampaignFleetMakeup();
            makeup.type = "tradeStationU";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.celestialBodyName = "moon 3";
            makeup.celestialBodyBuildOffset = new Vector3(1000f, 0f, 0f);
            playerData.fleetMakeup.Add(makeup);
            makeup = new CampaignFleetMakeup();
            makeup.type = "atmosphereFactoryU";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.celestialBodyName = "moon 2";
            makeup.celestialBodyBuildOffset = new Vector3(1000f, 0f, 0f);
            playerData.fleetMakeup.Add(makeup);
            makeup = new CampaignFleetMakeup();
            makeup.type = "atmosphereFactoryU";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.celestialBodyName = "moon 3";
            makeup.celestialBodyBuildOffset = new Vector3(1000f, 0f, 0f);
            playerData.fleetMakeup.Add(makeup);
            // A defense platform at (900,000, 0, 1,100,000) carries two armor upgrades in node
            // slots 0 and 1, each with percentDone at 100.
            makeup = new CampaignFleetMakeup();
            makeup.type = "defensePlatform1";
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos = new Vector3(900000f, 0f, 1100000f);
            CampaignUnitUpgrade unitUpgrade1;
            unitUpgrade1 = new CampaignUnitUpgrade();
            unitUpgrade1.percentDone = 100f;
            unitUpgrade1.upgradeType = (int)UnitTypeInfo.unitUpgradeType.armor;
            unitUpgrade1.nodeIndex = 0;
            makeup.unitUpgrades.Add(unitUpgrade1);
            unitUpgrade1 = new CampaignUnitUpgrade();
            unitUpgrade1.percentDone = 100f;
            unitUpgrade1.upgradeType = (int)UnitTypeInfo.unitUpgradeType.armor;
            unitUpgrade1.nodeIndex = 1;
            makeup.unitUpgrades.Add(unitUpgrade1);
            playerData.fleetMakeup.Add(makeup);
            // Easy difficulty adds a second, identically upgraded platform 100,000 further along
            // Z, at (900,000, 0, 1,200,000). Every other difficulty keeps only the first platform.
            if (inGame.campaignData.difficulty == "easy")
            {
                makeup = new CampaignFleetMakeup();
                makeup.type = "defensePlatform1";
                makeup.number = 1;
                makeup.hasSpecialStartPos = true;
                makeup.specialStartPos = new Vector3(900000f, 0f, 1200000f);
                unitUpgrade1 = new CampaignUnitUpgrade();
                unitUpgrade1.percentDone = 100f;
                unitUpgrade1.upgradeType = (int)UnitTypeInfo.unitUpgradeType.armor;
                unitUpgrade1.nodeIndex = 0;
                makeup.unitUpgrades.Add(unitUpgrade1);
                unitUpgrade1 = new CampaignUnitUpgrade();
                unitUpgrade1.percentDone = 100f;
                unitUpgrade1.upgradeType = (int)UnitTypeInfo.unitUpgradeType.armor;
                unitUpgrade1.nodeIndex = 1;
                makeup.unitUpgrades.Add(unitUpgrade1);
                playerData.fleetMakeup.Add(makeup);
            }
            // The allied Command Ship starts at (1,100,000, 0, 900,000), close to the (1,100,000,
            // 0, 1,100,000) target that the enemy2 attack orders and the camera tour end on. It
            // carries a frigate shipyard and a fighter shipyard at the same offset, plus
            // refineries.
            makeup = new CampaignFleetMakeup();

            makeup.type = "CommandShip";
            makeup.percent = 0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos = new Vector3(1100000f, 0f, 900000f);
            SubSystemBuilding subSystemBuildingV2;

            subSystemBuildingV2 = new SubSystemBuilding();
            subSystemBuildingV2.type = "SFrigateShipyard";
            subSystemBuildingV2.offset = new Vector3(10000f, 0f, 1000000f);
            makeup.subSystemBuildings.Add(subSystemBuildingV2);

            subSystemBuildingV2 = new SubSystemBuilding();
            subSystemBuildingV2.type = "SFighterShipyard";
            subSystemBuildingV2.offset = new Vector3(10000f, 0f, 1000000f);
            makeup.subSystemBuildings.Add(subSystemBuildingV2);

            // Adds two refinery entries. Each iteration creates a new SubSystemBuilding, so the
            // list holds two distinct objects that share one offset value.
            for (int i = 0; i < 2; i++)
            {
                subSystemBuildingV2 = new SubSystemBuilding();
                subSystemBuildingV2.type = "SRefinery";
                subSystemBuildingV2.offset = new Vector3(-1000000f, 0f, -1000000f);
                makeup.subSystemBuildings.Add(subSystemBuildingV2);
            }

            playerData.fleetMakeup.Add(makeup);

            enemyPlayers.Add(playerData);

            // Dialogue data...
            CampaignDialogueData dialogueData;

            // Creates the node's one dialogue screen, which holds the description, the battle and
            // decline options, and the win and loss outcomes attached to the battle.
            dialogueData = new CampaignDialogueData();

            dialogueData.eventDescription = "This pirate controlled sector consists of 4 areas connected by wormholes. Union command wishes to control this territory and is willing to lend us 2 Command Ships to aid in its capture. You will also be able to send a small strike force from your fleet if you choose to accept this mission.\n\nAs the enemy in this sector builds up their base, you can use the Command Ship provided to you to build up a larger force of your own.";

            CampaignDialogueOption op;

            // The battle option uses triggerSet 1, which matches the set each trigger below is
            // registered in. It lists both enemy owner ids, so the fight includes enemy1 and
            // enemy2.
            op = new CampaignDialogueOption();
            op.optionText = "1. Battle";
            op.resultType = "battle";
            op.triggerSet = 1;
            op.enemiesList.Add("enemy1");
            op.enemiesList.Add("enemy2");
            op.conditionsVictory = 0;

            CampaignBattleOutcome campaignBattleOutcome;

            // The win outcome is keyed to the trigger whose idString is "victoryConditions". It
            // copies op.triggerSet instead of repeating the literal, so the option and both
            // outcomes stay on the same set if that value changes. Three screens are appended to
            // resultDialogueData in order: the battle results message, the reward screen and an
            // "Empty sector" screen.
            campaignBattleOutcome = new CampaignBattleOutcome();
            campaignBattleOutcome.triggerSet = op.triggerSet;
            campaignBattleOutcome.reconDescription = "Empty sector";
            campaignBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData dialogueDataBattle; // Victory

            dialogueDataBattle = new CampaignDialogueData();
            dialogueDataBattle.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            campaignBattleOutcome.resultDialogueData.Add(dialogueDataBattle);

            dialogueDataBattle = new CampaignDialogueData();
            dialogueDataBattle.eventDescription = "You have defeated the pirate stronghold. You will receive a cruiser as reinforcement and a new tech will be unlocked for future nodes.";

            CampaignDialogueOption opBattle;
            opBattle = new CampaignDialogueOption();
            opBattle.optionText = "1. Continue (accept Cruiser)";
            opBattle.resultType = "continue";

            // The reward cruiser is built from its unit type data. Health starts at maxHealth and
            // is split evenly across the selection objects. For example, a maxHealth of 1200 with
            // 3 selection objects gives each object 400. With 0 selection objects the loop does
            // not run, so no division takes place.
            UnitTypeInfo unitTypeInfo = inGame.LookupUnitTypeInfo("uCruiser1");

            CampaignFleetUnit newUnit = new CampaignFleetUnit();
            newUnit.type = "uCruiser1";
            newUnit.currentHealth = unitTypeInfo.maxHealth;
            newUnit.selectionObjects = new List<CampaignFleetUnit>();
            // The id is taken from the game's campaign unit counter when this node is built, not
            // when the reward is accepted.
            newUnit.id = inGame.NextNewCampaignUnitID();
            for (int i = 0; i < unitTypeInfo.numSelectionObjects; i++)
            {
                CampaignFleetUnit selectionObject = new CampaignFleetUnit();
                selectionObject.type = unitTypeInfo.selectionObjectType;
                selectionObject.currentHealth = newUnit.currentHealth / unitTypeInfo.numSelectionObjects;
                newUnit.selectionObjects.Add(selectionObject);
            }
            // Sets the front rotation offset to a quarter turn, PI * 0.5 radians.
            newUnit.frontRotationOffset = (float)Math.PI * 0.5f;
            CampaignUnitUpgrade unitUpgrade2;
            // Twelve upgrades fill node indexes 0 to 11 in order, each at percentDone 100:
            // baseSpeed at 0, mining at 1, then three weapons, five engineer and two armor. Each
            // index appears once, so adding an upgrade means taking the next free index.
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.baseSpeed;
            unitUpgrade2.nodeIndex = 0;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.mining;
            unitUpgrade2.nodeIndex = 1;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.weapons;
            unitUpgrade2.nodeIndex = 2;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.engineer;
            unitUpgrade2.nodeIndex = 3;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.armor;
            unitUpgrade2.nodeIndex = 4;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.engineer;
            unitUpgrade2.nodeIndex = 5;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.weapons;
            unitUpgrade2.nodeIndex = 6;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.engineer;
            unitUpgrade2.nodeIndex = 7;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.armor;
            unitUpgrade2.nodeIndex = 8;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.engineer;
            unitUpgrade2.nodeIndex = 9;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.weapons;
            unitUpgrade2.nodeIndex = 10;
            newUnit.unitUpgrades.Add(unitUpgrade2);
            unitUpgrade2 = new CampaignUnitUpgrade();
            unitUpgrade2.percentDone = 100f;
            unitUpgrade2.upgradeType = (int)UnitTypeInfo.unitUpgradeType.engineer;
            unitUpgrade2.nodeIndex = 11;
            newUnit.unitUpgrades.Add(unitUpgrade2);

            opBattle.unitsToGive.Add(newUnit);

            // The tech is chosen using the node seed. The option text set here replaces the
            // earlier one and names the tech in brackets, so a tech whose displayName is X reads
            // "1. Continue (accept reinforcements and [X Tech])".
            TechData techToGive = ChooseUnionTechToGive(inGame, inSeed);

            opBattle.optionText = "1. Continue (accept reinforcements and [" + techToGive.displayName + " Tech])";
            opBattle.techsToGive.Add(techToGive);

            dialogueDataBattle.dialogueOptions.Add(opBattle);
            campaignBattleOutcome.resultDialogueData.Add(dialogueDataBattle);

            // Third screen of the win sequence, a plain continue with no rewards.
            dialogueDataBattle = new CampaignDialogueData();
            dialogueDataBattle.eventDescription = "Empty sector";

            opBattle = new CampaignDialogueOption();
            opBattle.optionText = "1. Continue";
            opBattle.resultType = "continue";
            dialogueDataBattle.dialogueOptions.Add(opBattle);
            campaignBattleOutcome.resultDialogueData.Add(dialogueDataBattle);

            dialogueData.battleOutcomes.Add(campaignBattleOutcome);

            CampaignBattleOutcome campaignBattleOutcome2;

            // The loss outcome is keyed to the trigger id "defeatConditions" and uses the same
            // trigger set as the battle option. It mirrors the win outcome's three screens but
            // grants no units or tech.
            campaignBattleOutcome2 = new CampaignBattleOutcome();
            campaignBattleOutcome2.triggerSet = op.triggerSet;
            campaignBattleOutcome2.reconDescription = "Empty sector";
            campaignBattleOutcome2.outcomeConditionTriggers.Add("defeatConditions");

            CampaignDialogueData dialogueDataBattle2; // Defeat

            dialogueDataBattle2 = new CampaignDialogueData();
            // Uses the same results message key and count as the win path, so both outcomes open
            // the same way.
            dialogueDataBattle2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            campaignBattleOutcome2.resultDialogueData.Add(dialogueDataBattle2);

            dialogueDataBattle2 = new CampaignDialogueData();
            dialogueDataBattle2.eventDescription = "You failed to conquer the territory.";

            CampaignDialogueOption opBattle2;
            opBattle2 = new CampaignDialogueOption();
            opBattle2.optionText = "1. Continue";
            opBattle2.resultType = "continue";
            dialogueDataBattle2.dialogueOptions.Add(opBattle2);
            campaignBattleOutcome2.resultDialogueData.Add(dialogueDataBattle2);

            dialogueDataBattle2 = new CampaignDialogueData();
            dialogueDataBattle2.eventDescription = "Empty sector";

            opBattle2 = new CampaignDialogueOption();
            opBattle2.optionText = "1. Continue";
            opBattle2.resultType = "continue";
            dialogueDataBattle2.dialogueOptions.Add(opBattle2);
            campaignBattleOutcome2.resultDialogueData.Add(dialogueDataBattle2);

            dialogueData.battleOutcomes.Add(campaignBattleOutcome2);

            // The battle option is added after both outcomes are attached to the screen, and the
            // decline option follows it, so battle is listed first.
            dialogueData.dialogueOptions.Add(op);

            // The decline option only continues; it has no trigger set, enemies or outcomes
            // attached.
            op = new CampaignDialogueOption();
            op.optionText = "2. Decline the mission and continue to the next sector";
            op.resultType = "continue";
            dialogueData.dialogueOptions.Add(op);

            // The screen is appended to dialogueScreens only after its options and outcomes are
            // complete.
            dialogueScreens.Add(dialogueData);

            // Intro state trigger in set 1, with no conditions added. It hides the interface,
            // blocks input and turns fog off for the camera tour. skipIntro2 later reverses all
            // three.
            Trigger introBuffsTrigger = new Trigger();
            introBuffsTrigger.idString = "introBuffs";
            introBuffsTrigger.triggerSets.Add(1);

            TriggerResultHideInterface introHideInterfaceResult = new TriggerResultHideInterface();
            introHideInterfaceResult.hide = true;
            introBuffsTrigger.results.Add(introHideInterfaceResult);

            TriggerResultAllowInput introAllowInputResult = new TriggerResultAllowInput();
            introAllowInputResult.allow = false;
            introBuffsTrigger.results.Add(introAllowInputResult);

            TriggerResultToggleFog toggleFogResult = new TriggerResultToggleFog();
            toggleFogResult.fogOn = false;
            introBuffsTrigger.results.Add(toggleFogResult);

            // Also gives enemy1's Command Ship an infinite armor buff. Strength is 0.65 on normal,
            // 0.50 on hard, and 0.8 on easy or any other difficulty string. The three branches
            // differ only in buffStrength. Each selector covers the entire map and matches both
            // owner enemy1 and type CommandShip; position and radius are set as well.
            if (inGame.campaignData.difficulty == "normal")
            {
                TriggerResultBuffUnits buffUnitsResult;

                buffUnitsResult = new TriggerResultBuffUnits();
                buffUnitsResult.updateSelectedIDs = true;
                buffUnitsResult.triggerUpdateSelectedIDs.entireMap = true;
                buffUnitsResult.triggerUpdateSelectedIDs.position = new Vector3(-2100000f, 0f, 0f);
                buffUnitsResult.triggerUpdateSelectedIDs.radius = 200000f;
                buffUnitsResult.triggerUpdateSelectedIDs.matchPlayer = true;
                buffUnitsResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                buffUnitsResult.triggerUpdateSelectedIDs.matchType = true;
                buffUnitsResult.triggerUpdateSelectedIDs.unitTypes.Add("CommandShip");
                buffUnitsResult.buffType = "armorBuff";
                buffUnitsResult.buffStrength = 0.65f;
                buffUnitsResult.buffInfiniteTime = true;
                buffUnitsResult.displaysCircle = false;
                introBuffsTrigger.results.Add(buffUnitsResult);
            }
            else if (inGame.campaignData.difficulty == "hard")
            {
                TriggerResultBuffUnits buffUnitsResult;

                buffUnitsResult = new TriggerResultBuffUnits();
                buffUnitsResult.updateSelectedIDs = true;
                buffUnitsResult.triggerUpdateSelectedIDs.entireMap = true;
                buffUnitsResult.triggerUpdateSelectedIDs.position = new Vector3(-2100000f, 0f, 0f);
                buffUnitsResult.triggerUpdateSelectedIDs.radius = 200000f;
                buffUnitsResult.triggerUpdateSelectedIDs.matchPlayer = true;
                buffUnitsResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                buffUnitsResult.triggerUpdateSelectedIDs.matchType = true;
                buffUnitsResult.triggerUpdateSelectedIDs.unitTypes.Add("CommandShip");
                buffUnitsResult.buffType = "armorBuff";
                buffUnitsResult.buffStrength = 0.50f;
                buffUnitsResult.buffInfiniteTime = true;
                buffUnitsResult.displaysCircle = false;
                introBuffsTrigger.results.Add(buffUnitsResult);
            }
            else
            {
                TriggerResultBuffUnits buffUnitsResult;

                buffUnitsResult = new TriggerResultBuffUnits();
                buffUnitsResult.updateSelectedIDs = true;
                buffUnitsResult.triggerUpdateSelectedIDs.entireMap = true;
                buffUnitsResult.triggerUpdateSelectedIDs.position = new Vector3(-2100000f, 0f, 0f);
                buffUnitsResult.triggerUpdateSelectedIDs.radius = 200000f;
                buffUnitsResult.triggerUpdateSelectedIDs.matchPlayer = true;
                buffUnitsResult.triggerUpdateSelectedIDs.owners.Add("enemy1");
                buffUnitsResult.triggerUpdateSelectedIDs.matchType = true;
                buffUnitsResult.triggerUpdateSelectedIDs.unitTypes.Add("CommandShip");
                buffUnitsResult.buffType = "armorBuff";
                buffUnitsResult.buffStrength = 0.8f;
                buffUnitsResult.buffInfiniteTime = true;
                buffUnitsResult.displaysCircle = false;
                introBuffsTrigger.results.Add(buffUnitsResult);
            }

            triggers.Add(introBuffsTrigger);

            // A hint panel in set 1 with a Next button and infiniteTime set. typeText is false, so
            // the message is not typed out character by character.
            Trigger introMessageTrigger = new Trigger();
            introMessageTrigger.idString = "introMessage";
            introMessageTrigger.triggerSets.Add(1);

            TriggerResultDisplayMessagePanel displayResult;
            displayResult = new TriggerResultDisplayMessagePanel();
            displayResult.Init(inGame);
            displayResult.titleString = "Hint:";
            displayResult.messageString = "An enemy Command Ship in this sector has begun building up a base. Use your strike force and the Command Ships provided to build up a larger army and destroy all enemy structures.";
            displayResult.buttonString = "Next";
            displayResult.scale = 1.15f;
            displayResult.typeText = false;
            displayResult.typingSpeed = 90f;
            displayResult.timeRemaining = 10f;
            displayResult.fontSize = 0.9f;
            displayResult.fontType = (int)FontType.basicFont;
            displayResult.infiniteTime = true;
            displayResult.heightScale = 1f;
            displayResult.textColor = new Color(241, 227, 159, 255);
            introMessageTrigger.results.Add(displayResult);

            triggers.Add(introMessageTrigger);

            // Attack trigger...
            Trigger attackTrigger = new Trigger();
            attackTrigger.idString = "attackTrigger";
            attackTrigger.triggerSets.Add(1);

            TriggerResultOrderUnits orderResult;
            orderResult = new TriggerResultOrderUnits();
            orderResult.orderType = "attackMove";
            orderResult.destination = new Vector3(1100000f, 0f, 1100000f);
            orderResult.isFormationAttack = false;
            orderResult.updateSelectedIDs = true;
            orderResult.triggerUpdateSelectedIDs.entireMap = true;
            orderResult.triggerUpdateSelectedIDs.matchType = false;
            orderResult.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult.triggerUpdateSelectedIDs.owners.Add("enemy2");

            attackTrigger.results.Add(orderResult);

            triggers.Add(attackTrigger);

            // Attack trigger...
            Trigger attackTrigger2 = new Trigger();
            attackTrigger2.idString = "attackTrigger2";
            attackTrigger2.triggerSets.Add(1);

            TriggerConditionTimer timerCondition;
            timerCondition = new TriggerConditionTimer();
            timerCondition.timeRemaining = 1.0f;
            timerCondition.tiedToSystem = true;

            attackTrigger2.conditions.Add(timerCondition);

            orderResult = new TriggerResultOrderUnits();
            orderResult.orderType = "attackMove";
            orderResult.destination = new Vector3(1100000f, 0f, 1100000f);
            orderResult.isFormationAttack = false;
            orderResult.updateSelectedIDs = true;
            orderResult.triggerUpdateSelectedIDs.entireMap = true;
            orderResult.triggerUpdateSelectedIDs.matchType = false;
            orderResult.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult.triggerUpdateSelectedIDs.owners.Add("enemy2");

            attackTrigger2.results.Add(orderResult);

            triggers.Add(attackTrigger2);

            // Intro to enemy base trigger...
            Trigger cameraIntroTrigger = new Trigger();
            cameraIntroTrigger.idString = "cameraIntro";
            cameraIntroTrigger.triggerSets.Add(1);

            TriggerResultCameraMove moveResult;
            moveResult = new TriggerResultCameraMove();

            CameraMoveOrder order;

            // This is re-centering the screen.
            order = new CameraMoveOrder();
            order = new CameraMoveOrder();
            order.endPos = new Vector3(-1100000f, 0f, -1100000f);
            order.clockwise = 1f;
            order.speed = 100f;
            order.zoomSpeed = 25f;
            order.endZoom = new Vector3(0f, 200000f, -200000f);
            order.useTime = true;
            order.time = 0.01f;
            moveResult.moveOrders.Add(order);

            order = new CameraMoveOrder();
            order.endPos = new Vector3(-1050000f, 0f, -1050000f);
            order.clockwise = 1f;
            order.speed = 100f;
            order.zoomSpeed = 25f;
            order.endZoom = new Vector3(0f, 300000f, -300000f);
            order.useTime = true;
            order.time = 4f;
            moveResult.moveOrders.Add(order);

            order = new CameraMoveOrder();
            order.endPos = new Vector3(-808000f, 0f, -500000f);
            order.clockwise = 1f;
            order.speed = 100f;
            order.zoomSpeed = 25f;
            order.endZoom = new Vector3(0f, 300000f, -300000f);
            order.useTime = true;
            order.time = 4f;
            moveResult.moveOrders.Add(order);

            order = new CameraMoveOrder();
            order.endPos = new Vector3(-808000f, 0f, -500000f);
            order.clockwise = 1f;
            order.speed = 100f;
            order.zoomSpeed = 25f;
            order.endZoom = new Vector3(0f, 400000f, -400000f);
            order.useTime = true;
            order.time = 3f;
            moveResult.moveOrders.Add(order);

            order = new CameraMoveOrder();
            order.endPos = new Vector3(-808000f, 0f, 750000f);
            order.clockwise = 1f;
            order.speed = 100f;
            order.zoomSpeed = 25f;
            order.endZoom = new Vector3(0f, 300000f, -300000f);
            order.useTime = true;
            order.time = 5f;
            moveResult.moveOrders.Add(order);

            order = new CameraMoveOrder();
            order.endPos = new Vector3(-808000f, 0f, 750000f);
            order.clockwise = 1f;
            order.speed = 100f;
            order.zoomSpeed = 25f;
            order.endZoom = new Vector3(0f, 400000f, -400000f);
            order.useTime = true;
            order.time = 2f;
            moveResult.moveOrders.Add(order);

            // This last stop and its 200,000 zoom match the skipIntro move below, so the camera
            // ends in the same place whether the tour plays out or is skipped.
            order = new CameraMoveOrder();
            order.endPos = new Vector3(1100000f, 0f, 1100000f);
            order.clockwise = 1f;
            order.speed = 100f;
            order.zoomSpeed = 25f;
            order.endZoom = new Vector3(0f, 200000f, -200000f);
            order.useTime = true;
            order.time = 2f;
            moveResult.moveOrders.Add(order);

            cameraIntroTrigger.results.Add(moveResult);

            triggers.Add(cameraIntroTrigger);

            Trigger skipIntroTrigger = new Trigger(); // Skip intro.
            skipIntroTrigger.idString = "skipIntro";
            skipIntroTrigger.triggerSets.Add(1);

            // Pressing Escape marks cameraIntro satisfied and snaps the camera to the tour's final
            // position with a time of 0, with rotation set absolutely to zero.
            TriggerConditionKeysPressed keysPressedCondition = new TriggerConditionKeysPressed();
            keysPressedCondition.keyTypes.Add(Microsoft.Xna.Framework.Input.Keys.Escape);
            skipIntroTrigger.conditions.Add(keysPressedCondition);

            TriggerResultSatisfyTrigger satisfyIntroResult = new TriggerResultSatisfyTrigger();
            satisfyIntroResult.triggerStrings.Add("cameraIntro");
            skipIntroTrigger.results.Add(satisfyIntroResult);

            TriggerResultCameraMove moveResult3;
            moveResult3 = new TriggerResultCameraMove();

            order = new CameraMoveOrder();
            order.endPos = new Vector3(1100000f, 0f, 1100000f);
            order.endRot = new Vector3(0f, 0f, 0f);
            order.absoluteRotation = true;
            order.speed = 100f;
            order.zoomSpeed = 25f;
            order.endZoom = new Vector3(0f, 200000f, -200000f);
            order.useTime = true;
            order.time = 0f;
            moveResult3.moveOrders.Add(order);

            skipIntroTrigger.results.Add(moveResult3);

            triggers.Add(skipIntroTrigger);

            Trigger skipIntroTrigger2 = new Trigger(); // Skip intro.
            skipIntroTrigger2.idString = "skipIntro2";
            skipIntroTrigger2.triggerSets.Add(1);

            // Runs once cameraIntro counts as completed, whether by playing out or by skipIntro
            // satisfying it, and restores interface, input and fog. It then satisfies skipIntro,
            // so that trigger is finished even if Escape was never pressed.
            TriggerConditionTriggersCompleted triggerCompleted = new TriggerConditionTriggersCompleted();
            triggerCompleted.triggerStrings.Add("cameraIntro");
            skipIntroTrigger2.conditions.Add(triggerCompleted);

            TriggerResultHideInterface introHideInterfaceResult2 = new TriggerResultHideInterface();
            introHideInterfaceResult2.hide = false;
            skipIntroTrigger2.results.Add(introHideInterfaceResult2);

            TriggerResultAllowInput introAllowInputResult2 = new TriggerResultAllowInput();
            introAllowInputResult2.allow = true;
            skipIntroTrigger2.results.Add(introAllowInputResult2);

            TriggerResultToggleFog toggleFogResult2 = new TriggerResultToggleFog();
            toggleFogResult2.fogOn = true;
            skipIntroTrigger2.results.Add(toggleFogResult2);

            TriggerResultSatisfyTrigger satisfyIntroResult2 = new TriggerResultSatisfyTrigger();
            satisfyIntroResult2.triggerStrings.Add("skipIntro");
            skipIntroTrigger2.results.Add(satisfyIntroResult2);

            triggers.Add(skipIntroTrigger2);

            // Victory and Defeat conditions...
            Trigger victoryPreConditions;
            // First victory stage: it completes when enemy1 has no buildings. enemy2's and
            // player2's units play no part in it.
            victoryPreConditions = new Trigger();
            victoryPreConditions.idString = "victoryPreConditions";
            victoryPreConditions.triggerSets.Add(1);

            TriggerConditionPlayerHasNoBuildings playerHasNoBuildings;
            playerHasNoBuildings = new TriggerConditionPlayerHasNoBuildings();
            playerHasNoBuildings.playerName = "enemy1";
            victoryPreConditions.conditions.Add(playerHasNoBuildings);

            triggers.Add(victoryPreConditions);

            Trigger victoryConditions;
            // Second stage, registered in trigger sets 1, 2 and 3. It needs victoryPreConditions
            // to be completed plus a timer of 1 that has waitForOtherConditions set and is not
            // tied to the system.
            victoryConditions = new Trigger();
            victoryConditions.idString = "victoryConditions";
            victoryConditions.triggerSets.Add(1);
            victoryConditions.triggerSets.Add(2);
            victoryConditions.triggerSets.Add(3);

            TriggerConditionTriggersCompleted victoryPreCondition;
            victoryPreCondition = new TriggerConditionTriggersCompleted();
            victoryPreCondition.triggerStrings.Add("victoryPreConditions");
            victoryConditions.conditions.Add(victoryPreCondition);

            TriggerConditionTimer victoryPreCondition2;

            victoryPreCondition2 = new TriggerConditionTimer();
            victoryPreCondition2.timeRemaining = 1f;
            victoryPreCondition2.tiedToSystem = false;
            victoryPreCondition2.waitForOtherConditions = true;
            victoryConditions.conditions.Add(victoryPreCondition2);

            // The shared helper adds the result actions before the trigger is registered. This
            // idString is the one the win outcome lists in outcomeConditionTriggers, so the two
            // must stay identical.
            AddVictoryTriggerResults(inGame, victoryConditions);

            triggers.Add(victoryConditions);
        }
    }
}
