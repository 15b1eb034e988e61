/*
 * Fills this campaign node with a blockade-escort battle by writing into the object's shared
 * lists: the level size and store, three scripted fleets, an offer dialogue whose battle outcomes
 * are keyed by how many supply ships landed, and a trigger script for trigger set 1. Taking the
 * first option starts the battle. Triggers in set 1 then run the intro camera and pauses, show
 * wave timers and markers, spawn colonyShip1 units through a condition on enemy2's trade ships,
 * and finish victoryConditions once every enemy2 tradeShip has been destroyed. Only enemyPlayers
 * is cleared; dialogueScreens and triggers are appended to.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        public void NodeEscortTradeships1(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "escortTradeShips";
            // Both axes are 3584000. The intro camera's second leg aims at 0.4 of these values,
            // 1433600 on each axis, so changing the size also moves that camera stop.
            levelSystemWidth = 3584000;
            levelSystemLength = 3584000;
            SetupStore(inGame);
            
            levelType = 1;

            // Only enemyPlayers is reset here. The three fleets are appended in the order enemy1,
            // enemy3, enemy2, and later code refers to them by their owner strings, not by list
            // position.
            enemyPlayers.Clear();
            // enemy1 turns off its fleet portal, normal behaviors, production, scouts and AI. Its
            // team 2 is shared with enemy3 and differs from enemy2's team 1.
            CampaignFleetData cFleet = new CampaignFleetData();
            cFleet.owner = "enemy1";
            cFleet.faction = "empire";
            cFleet.color = Color.Red;
            cFleet.team = 2;
            cFleet.hasFleetPortal = false;
            cFleet.useNormalBehaviors = false;
            cFleet.productionEnabled = false;
            cFleet.scoutsEnabled = false;
            cFleet.enableAI = false;
            // The first three groups are sized by percent, 0.2 each, and share one special start
            // point, so they begin together at (1300000, 0, -200000). The entries after them use
            // number instead of percent.
            CampaignFleetMakeup cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "fighterGroup";
            cMakeup.percent = 0.2f;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(1300000, 0, -200000);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "heavyFighterGroup";
            cMakeup.percent = 0.2f;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(1300000, 0, -200000);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "frigate3Group";
            cMakeup.percent = 0.2f;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(1300000, 0, -200000);
            cFleet.fleetMakeup.Add(cMakeup);
            // Single frigate groups, each at its own post: two near the origin on the negative X
            // and Z side, and two on the positive side near (375000, 0, 375000).
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "frigate4Group";
            cMakeup.number = 1;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(-100000, 0, -150000);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "frigate4Group";
            cMakeup.number = 1;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(-150000, 0, -100000);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "frigate3Group";
            cMakeup.number = 1;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(400000, 0, 350000);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "frigate4Group";
            cMakeup.number = 1;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(350000, 0, 400000);
            cFleet.fleetMakeup.Add(cMakeup);
            // The command center is set by number 1 with percent 0, sits at the origin and is
            // turned by MathHelper.Pi. The setIgnoredUnits move order selects it by type, owner
            // and a 100000 radius around the origin, so placing it outside that radius would take
            // it out of the area the order selects from.
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "CommandCenter";
            cMakeup.percent = 0;
            cMakeup.number = 1;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(0, 0, 0);
            cMakeup.hasSpecialStartRot = true;
            cMakeup.specialStartRot = MathHelper.Pi;
            // Subsystem buildings are placed by offsets from the command center. This one
            // SubSystemBuilding object is added six times, so those six list entries are a single
            // shared instance, and changing a field on it changes all six.
            SubSystemBuilding cSubSystemBuilding = new SubSystemBuilding();
            cSubSystemBuilding.type = "reactor";
            cSubSystemBuilding.offset = new Vector3(-50000, 0, 0);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            // A fresh instance is made for each new offset. The pair and triple turret additions
            // below reuse one instance in the same way as the reactor block above.
            cSubSystemBuilding = new SubSystemBuilding();
            cSubSystemBuilding.type = "reactor";
            cSubSystemBuilding.offset = new Vector3(0, 0, 50000);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cSubSystemBuilding = new SubSystemBuilding();
            cSubSystemBuilding.type = "reactor";
            cSubSystemBuilding.offset = new Vector3(0, 0, -50000);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cSubSystemBuilding = new SubSystemBuilding();
            cSubSystemBuilding.type = "plasmaTurret";
            cSubSystemBuilding.offset = new Vector3(-50000, 0, 0);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cSubSystemBuilding = new SubSystemBuilding();
            cSubSystemBuilding.type = "waveTurret";
            cSubSystemBuilding.offset = new Vector3(50000, 0, 0);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            // The list ends with 17 entries: 8 reactors, 6 plasma turrets and 3 wave turrets. Most
            // sit on the ±50000 axes, and two plasma turrets sit close in at (10000, 0, ±10000).
            cSubSystemBuilding = new SubSystemBuilding();
            cSubSystemBuilding.type = "plasmaTurret";
            cSubSystemBuilding.offset = new Vector3(10000, 0, 10000);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cSubSystemBuilding = new SubSystemBuilding();
            cSubSystemBuilding.type = "plasmaTurret";
            cSubSystemBuilding.offset = new Vector3(10000, 0, -10000);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cSubSystemBuilding = new SubSystemBuilding();
            cSubSystemBuilding.type = "plasmaTurret";
            cSubSystemBuilding.offset = new Vector3(50000, 0, 0);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cMakeup.subSystemBuildings.Add(cSubSystemBuilding);
            cFleet.fleetMakeup.Add(cMakeup);

            // enemy1 is complete once its command center entry has been appended to its makeup
            // list.
            enemyPlayers.Add(cFleet); // enemy1

            // enemy3 copies enemy1's faction, color, team and disabled flags. Its mobile part is
            // two pairs of percent-0.1 groups at Z = 1200000, one pair at X = -300000 and one at X
            // = 100000.
            cFleet = new CampaignFleetData();
            cFleet.owner = "enemy3";
            cFleet.faction = "empire";
            cFleet.color = Color.Red;
            cFleet.team = 2;
            cFleet.hasFleetPortal = false;
            cFleet.useNormalBehaviors = false;
            cFleet.productionEnabled = false;
            cFleet.scoutsEnabled = false;
            cFleet.enableAI = false;
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "heavyFighterGroup";
            cMakeup.percent = 0.1f;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(-300000, 0, 1200000);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "frigate3Group";
            cMakeup.percent = 0.1f;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(-300000, 0, 1200000);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "heavyFighterGroup";
            cMakeup.percent = 0.1f;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(100000, 0, 1200000);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "frigate3Group";
            cMakeup.percent = 0.1f;
            cMakeup.hasSpecialStartPos = true;
            cMakeup.specialStartPos = new Vector3(100000, 0, 1200000);
            cFleet.fleetMakeup.Add(cMakeup);
            // The planet cannons are placed through celestialBodyName plus a 1000-unit X offset
            // instead of a world position. The counts are 3 on each of moons 1 to 3 and 1 on each
            // of moons 4 to 7, thirteen cannons in total.
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "planetCannon";
            cMakeup.percent = 0;
            cMakeup.number = 3;
            cMakeup.celestialBodyName = "moon 1";
            cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "planetCannon";
            cMakeup.percent = 0;
            cMakeup.number = 3;
            cMakeup.celestialBodyName = "moon 2";
            cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "planetCannon";
            cMakeup.percent = 0;
            cMakeup.number = 3;
            cMakeup.celestialBodyName = "moon 3";
            cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "planetCannon";
            cMakeup.percent = 0;
            cMakeup.number = 1;
            cMakeup.celestialBodyName = "moon 4";
            cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "planetCannon";
            cMakeup.percent = 0;
            cMakeup.number = 1;
            cMakeup.celestialBodyName = "moon 5";
            cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "planetCannon";
            cMakeup.percent = 0;
            cMakeup.number = 1;
            cMakeup.celestialBodyName = "moon 6";
            cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            cFleet.fleetMakeup.Add(cMakeup);
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "planetCannon";
            cMakeup.percent = 0;
            cMakeup.number = 1;
            cMakeup.celestialBodyName = "moon 7";
            cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            cFleet.fleetMakeup.Add(cMakeup);

            enemyPlayers.Add(cFleet); // enemy3
                        
            // enemy2 is the convoy owner, with a different faction and color, team 1, and
            // production and normal behaviors off. Its hasFleetPortal, scoutsEnabled and enableAI
            // are not set in this method.
            cFleet = new CampaignFleetData();
            cFleet.owner = "enemy2";
            cFleet.faction = "union";
            cFleet.color = Color.Yellow;
            cFleet.team = 1;
            cFleet.useNormalBehaviors = false;
            cFleet.productionEnabled = false;
            // Extra portal index 0 is at (-1000000, 0, -1000000) with retreatTime 180, and index 1
            // is at (-1400000, 0, 1000000) with retreatTime 300. The same two positions are used
            // by intro camera stops and by addAreaMarker2 and addAreaMarker3, so moving a portal
            // means moving those as well.
            CampaignFleetPortalData portal = new CampaignFleetPortalData();
            portal.position = new Vector3(-1000000, 0, -1000000);
            portal.retreatTime = 180;
            cFleet.extraPortals.Add(portal);
            portal = new CampaignFleetPortalData();
            portal.position = new Vector3(-1400000, 0, 1000000);
            portal.retreatTime = 300;
            cFleet.extraPortals.Add(portal);
            // One trade station before the loop and one after it bracket 20 rounds of mine,
            // station and cannon. That gives 22 tradeStationU, 20 mineU and 20 planetCannonU
            // entries, all on planet1 with the same offset.
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "tradeStationU";
            cMakeup.percent = 0;
            cMakeup.number = 1;
            cMakeup.celestialBodyName = "planet1";
            cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            cFleet.fleetMakeup.Add(cMakeup);
            // Each round appends three number-1 entries, so raising the bound by one adds one of
            // each type.
            for (int i = 0; i < 20; i++)
            {
                cMakeup = new CampaignFleetMakeup();
                cMakeup.type = "mineU";
                cMakeup.percent = 0;
                cMakeup.number = 1;
                cMakeup.celestialBodyName = "planet1";
                cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
                cFleet.fleetMakeup.Add(cMakeup);
                cMakeup = new CampaignFleetMakeup();
                cMakeup.type = "tradeStationU";
                cMakeup.percent = 0;
                cMakeup.number = 1;
                cMakeup.celestialBodyName = "planet1";
                cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
                cFleet.fleetMakeup.Add(cMakeup);
                cMakeup = new CampaignFleetMakeup();
                cMakeup.type = "planetCannonU";
                cMakeup.percent = 0;
                cMakeup.number = 1;
                cMakeup.celestialBodyName = "planet1";
                cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
                cFleet.fleetMakeup.Add(cMakeup);
            }
            cMakeup = new CampaignFleetMakeup();
            cMakeup.type = "tradeStationU";
            cMakeup.percent = 0;
            cMakeup.number = 1;
            cMakeup.celestialBodyName = "planet1";
            cMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            cFleet.fleetMakeup.Add(cMakeup);

            // shipNumber is the size of each wave. Three loops of 10 give 30 trade ships. That 30
            // is written by hand into the outcome loop, the ShipsLanded trigger loop and
            // maxEscapesAllowed, so changing shipNumber means changing those too.
            int shipNumber = 10;
            // First wave: portalToStartIn 0 and timeToSpawn 60 + 2i. With i running from 0 to 9,
            // ships are scheduled at 60, 62, … 78, two seconds apart.
            for (int i = 0; i < shipNumber; i++)
            {
                cMakeup = new CampaignFleetMakeup();
                cMakeup.type = "tradeShip";
                cMakeup.number = 1;
                cMakeup.startInPortal = true;
                cMakeup.portalToStartIn = 0;
                // Spawn times are offsets in the same units as the wave panel timers. The wave
                // spacing is set only by these base values and the 2-per-ship step.
                cMakeup.timeToSpawn = (60+i*2);
                cMakeup.celestialBodyName = "planet1";
                cFleet.fleetMakeup.Add(cMakeup);
            }
            // Second wave: portalToStartIn 1 at 150 + 2i, from 150 to 168. The gap from the first
            // wave, 150 − 60 = 90, equals the Wave 2 panel's 90-second timer.
            for (int i = 0; i < shipNumber; i++)
            {
                cMakeup = new CampaignFleetMakeup();
                cMakeup.type = "tradeShip";
                cMakeup.number = 1;
                cMakeup.startInPortal = true;
                cMakeup.portalToStartIn = 1;
                cMakeup.timeToSpawn = (150 + i * 2);
                cMakeup.celestialBodyName = "planet1";
                cFleet.fleetMakeup.Add(cMakeup);
            }
            // Third wave: portalToStartIn 2 at 270 + 2i, from 270 to 288. The gap 270 − 150 = 120
            // equals the Wave 3 panel's timer.
            for (int i = 0; i < shipNumber; i++)
            {
                cMakeup = new CampaignFleetMakeup();
                cMakeup.type = "tradeShip";
                cMakeup.number = 1;
                cMakeup.startInPortal = true;
                cMakeup.portalToStartIn = 2;
                cMakeup.timeToSpawn = (270 + i * 2);
                cMakeup.celestialBodyName = "planet1";
                cFleet.fleetMakeup.Add(cMakeup);
            }
            
            // Adding enemy2 last gives enemyPlayers the order enemy1, enemy3, enemy2.
            enemyPlayers.Add(cFleet); // enemy2
            
            // Reads the player's standing with the faction named "corsair's bastion" to choose the
            // offer text. The loop does not stop at a match, so the last matching character wins.
            // With no match the value stays 0.
            CampaignDialogueData cDialogue = new CampaignDialogueData();
            float relationshipValue = 0;
            for (int i = 0; i < inGame.campaignData.characters.Count; i++)
            {
                // The == check is an exact, case-sensitive string comparison, so the name must
                // match the character entry exactly. The same string is used for the standing
                // change below.
                if (inGame.campaignData.characters[i].name == "corsair's bastion")
                {
                    relationshipValue = inGame.campaignData.characters[i].relationship;
                }
            }
            // Standing strictly above 0 gives the welcoming text, and 0 or below gives the wary
            // one, so a missing faction gets the wary text. A NaN relationship passes neither test
            // and leaves eventDescription as the constructor set it.
            if (relationshipValue > 0)
            {
                cDialogue.eventDescription = "Are we glad to see you. We're trying to bring desperately needed supplies to our colony on the planet in this sector but a corporation has set up a blockade and we don't have the firepower to break through. They've even set up powerful cannons on the surrounding moons. Will you help us break the blockade? You'll get a big reward if enough of our transports land.";
            }
            else if (relationshipValue <= 0)
            {
                cDialogue.eventDescription = "We might not be on the best of terms, but right now we don't have any better options. Our faction is trying to bring desperately needed supplies to our colony on the planet in this sector but a corporation has set up a blockade and we don't have the firepower to break through. They've even set up powerful cannons on the surrounding moons. Will you help us break the blockade? You'll get a big reward if enough of our transports land.";
            }
            cDialogue.eventImageDescription = "[image][5.377][7.5][Pirate2][b][L][.025]\n ";
            // The first option starts the battle. Its triggerSet of 1 is the set every trigger
            // built below adds itself to. Its enemies list names enemy1 and enemy3 only, leaving
            // enemy2, the convoy owner, out. Both salvage multipliers are set to 0.
            CampaignDialogueOption cDialogueOption = new CampaignDialogueOption();
            cDialogueOption.optionText = "1. Help break the blockade";
            cDialogueOption.resultType = "battle";
            cDialogueOption.triggerSet = 1;
            cDialogueOption.conditionsDefeat = 1;
            cDialogueOption.conditionsVictory = 0;
            cDialogueOption.enemiesList.Add("enemy1");
            cDialogueOption.enemiesList.Add("enemy3");
            cDialogueOption.salvagesCreditsMultiplier = 0;
            cDialogueOption.salvagesOreMultiplier = 0;
            cDialogueOption.victoryResult = "complete";

            // Builds one outcome per possible landed count, from 30 down to 0. Each requires the
            // trigger named "<i>ShipsLanded" plus victoryConditions. The string built here must
            // match the idString built in the trigger loop further down, and both loops must cover
            // the same range.
            for (int i = 30; i >= 0; i--)
            {
                // Every branch below overwrites this initial text. The tiers are: 30 means all
                // landed; 20 to 29 is good work with a reward; 10 to 19 is a modest reward; 1 to 9
                // is the "only managed" text with no reward line; 0 means none made it.
                string resultString = "Great work, you somehow managed to protect all of the resupply ships.";
                if (i == 30)
                {
                    resultString = "Great work, you somehow managed to protect all of the resupply ships.";
                    resultString += "\n\nPlease accept this reward:";
                }
                else if (i >= 20)
                {
                    resultString = "Good work, you managed to protect " + i.ToString() + " resupply ships.";
                    resultString += "\n\nPlease accept this reward:";
                }
                else if (i >= 10)
                {
                    resultString = "You managed to protect " + i.ToString() + " resupply ships.";
                    resultString += "\n\nWe can give you a modest reward:";
                }
                else if (i > 0)
                {
                    resultString = "You only managed to protect " + i.ToString() + " resupply ships.";
                }
                else
                {
                    resultString = "None of the resupply ships made it to the planet.";
                }
                // Each outcome copies triggerSet from the battle option, so it uses set 1, the
                // same set as the ShipsLanded and victory triggers.
                CampaignBattleOutcome cBattleOutcome = new CampaignBattleOutcome();
                cBattleOutcome.triggerSet = cDialogueOption.triggerSet;
                cBattleOutcome.reconDescription = "Empty sector";
                // The two condition names pair the exact landed count with the end-of-battle
                // trigger. For example, i = 17 requires "17ShipsLanded" and "victoryConditions".
                cBattleOutcome.outcomeConditionTriggers.Add(i.ToString() + "ShipsLanded");
                cBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

                CampaignDialogueData cResultDialogue = new CampaignDialogueData();
                // The standard results message from InitDialogue goes first in resultDialogueData.
                // After it comes the reward screen, then either the store sequence or an
                // empty-sector screen.
                cResultDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
                cBattleOutcome.resultDialogueData.Add(cResultDialogue);

                cResultDialogue = new CampaignDialogueData();
                cResultDialogue.eventDescription = resultString;
                cResultDialogue.eventImageDescription = "[image][5.377][7.5][Pirate2][b][L][.025]\n ";
                CampaignDialogueOption cResultOption = new CampaignDialogueOption();
                // Rewards: 30 landed gives a flat 2000 credits and 1000 ore. From 10 to 29 the
                // reward is (i − 9) × 75 credits and (i − 9) × 25 ore, so 10 gives 75 and 25, 20
                // gives 825 and 275, and 29 gives 1500 and 500. Below 10 the option only
                // continues.
                if (i == 30)
                {
                    cResultOption.optionText = "1. Accept Reward: 2000 credits 1000 ore";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1));
                    cResultOption.creditsToGive = 2000;
                    cResultOption.oreToGive = 1000;
                }
                else if (i >= 10)
                {
                    // The label text and the granted amounts each compute the same expression
                    // separately. A change to the formula has to be made in both places for the
                    // label to match what is given.
                    cResultOption.optionText = "1. Accept Reward: " + ((i - 9) * 75).ToString() + " credits " + ((i - 9) * 25).ToString() + " ore";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1));
                    cResultOption.creditsToGive = ((i - 9) * 75);
                    cResultOption.oreToGive = ((i - 9) * 25);
                }
                else
                {
                    cResultOption.optionText = "1. Continue";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(4, 1));
                }
                // Standing change with corsair's bastion: +5 at 30, +3 at 25 to 29, +2 at 20 to
                // 24, +1 at 15 to 19, 0 at 10 to 14, and −1 below 10. The change rides on the
                // single result option, so it applies when that option is taken.
                CampaignFactionAffect cFaction = new CampaignFactionAffect();
                cFaction.factionName = "corsair's bastion";
                if (i == 30)
                {
                    cFaction.relationshipChange = 5;
                    // The achievement is attached to the outcome itself, not to the dialogue
                    // option, and only the all-30 outcome carries it.
                    AchievementData cAchievement = new AchievementData();
                    cAchievement.type = "Achievement_Blockade_Runner";
                    cBattleOutcome.achievementDataList.Add(cAchievement);
                }
                else if (i >= 25)
                {
                    cFaction.relationshipChange = 3;
                }
                else if (i >= 20)
                {
                    cFaction.relationshipChange = 2;
                }
                else if (i >= 15)
                {
                    cFaction.relationshipChange = 1;
                }
                else if (i >= 10)
                {
                    cFaction.relationshipChange = 0;
                }
                else
                {
                    cFaction.relationshipChange = -1;
                }
                cResultOption.factionAffects.Add(cFaction);
                cResultDialogue.dialogueOptions.Add(cResultOption);

                cBattleOutcome.resultDialogueData.Add(cResultDialogue);

                // store results
                if (i >= 10)
                {
                    // With 10 or more landed, five more screens follow: a store prompt leading to
                    // screen 5, a station menu offering purchase (screen 6), repair (screen 7) or
                    // continue, a purchase screen and a repair screen that both lead back to
                    // screen 5, and the station menu again.
                    cResultDialogue = new CampaignDialogueData();
                    cResultDialogue.eventDescription = "You can now buy or sell ships or purchase repairs for your fleet at the outpost.";
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "1. Continue to Store";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1));
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cBattleOutcome.resultDialogueData.Add(cResultDialogue);

                    cResultDialogue = new CampaignDialogueData();
                    cResultDialogue.eventDescription = "You have encountered an allied station.";
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "1. Purchase Ships";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1));
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "2. Repair Ships";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(7, 1));
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "3. Continue";
                    cResultOption.resultType = "continue";
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cBattleOutcome.resultDialogueData.Add(cResultDialogue);

                    cResultDialogue = new CampaignDialogueData();
                    cResultDialogue.eventDescription = "";
                    // This screen's content comes from its specialType rather than
                    // eventDescription, which is left blank. Confirm carries specialType
                    // "purchase" and Cancel carries "cancelPurchase".
                    cResultDialogue.specialType = "purchaseShips1";
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "1. Confirm Purchases";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.specialType = "purchase";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1));
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "2. Cancel";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.specialType = "cancelPurchase";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1));
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cBattleOutcome.resultDialogueData.Add(cResultDialogue);

                    cResultDialogue = new CampaignDialogueData();
                    cResultDialogue.eventDescription = "";
                    // The repair screen works the same way through specialType "repairShips1". Its
                    // confirm option carries specialType "repair".
                    cResultDialogue.specialType = "repairShips1";
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "1. Confirm Repair";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.specialType = "repair";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1));
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "2. Cancel";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(5, 1));
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cBattleOutcome.resultDialogueData.Add(cResultDialogue);

                    cResultDialogue = new CampaignDialogueData();
                    cResultDialogue.eventDescription = "You have encountered an allied station.";
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "1. Purchase Ships";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(6, 1));
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "2. Repair Ships";
                    cResultOption.resultType = "changeScreen";
                    cResultOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(7, 1));
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "3. Continue";
                    cResultOption.resultType = "continue";
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cBattleOutcome.resultDialogueData.Add(cResultDialogue);
                }
                else
                {
                    // Below 10 landed, no store is offered, and the outcome ends on a single
                    // empty-sector screen with a continue option.
                    cResultDialogue = new CampaignDialogueData();
                    cResultDialogue.eventDescription = "Empty sector";
                    cResultOption = new CampaignDialogueOption();
                    cResultOption.optionText = "1. Continue";
                    cResultOption.resultType = "continue";
                    cResultDialogue.dialogueOptions.Add(cResultOption);
                    cBattleOutcome.resultDialogueData.Add(cResultDialogue);
                }
                // Count outcomes are appended from 30 down to 0. The two general outcomes built
                // next are added after all of them.
                cDialogue.battleOutcomes.Add(cBattleOutcome);
            }

            // victory & defeat
            CampaignBattleOutcome victoryCBattleOutcome = new CampaignBattleOutcome();
            // This outcome requires only victoryConditions, with no landed count. It reports the
            // convoys as lost and gives no reward or standing change.
            victoryCBattleOutcome.triggerSet = cDialogueOption.triggerSet;
            victoryCBattleOutcome.reconDescription = "Empty sector";
            victoryCBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData victoryCResultDialogue = new CampaignDialogueData();
            victoryCResultDialogue.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            victoryCBattleOutcome.resultDialogueData.Add(victoryCResultDialogue);

            victoryCResultDialogue = new CampaignDialogueData();
            victoryCResultDialogue.eventDescription = "You have failed to defend the resupply convoys.";
            CampaignDialogueOption victoryCResultOption = new CampaignDialogueOption();
            victoryCResultOption.optionText = "1. Continue";
            victoryCResultOption.resultType = "continue";
            victoryCResultDialogue.dialogueOptions.Add(victoryCResultOption);
            victoryCBattleOutcome.resultDialogueData.Add(victoryCResultDialogue);

            victoryCResultDialogue = new CampaignDialogueData();
            victoryCResultDialogue.eventDescription = "Empty sector";
            victoryCResultOption = new CampaignDialogueOption();
            victoryCResultOption.optionText = "1. Continue";
            victoryCResultOption.resultType = "continue";
            victoryCResultDialogue.dialogueOptions.Add(victoryCResultOption);
            victoryCBattleOutcome.resultDialogueData.Add(victoryCResultDialogue);

            cDialogue.battleOutcomes.Add(victoryCBattleOutcome);

            // The last outcome has no condition triggers at all. It reports failure and then shows
            // a message about the mining stations leaving.
            CampaignBattleOutcome cBattleOutcome2 = new CampaignBattleOutcome();
            cBattleOutcome2.triggerSet = cDialogueOption.triggerSet;
            cBattleOutcome2.reconDescription = "Empty sector";

            CampaignDialogueData cResultDialogue2 = new CampaignDialogueData();
            cResultDialogue2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            cBattleOutcome2.resultDialogueData.Add(cResultDialogue2);

            cResultDialogue2 = new CampaignDialogueData();
            cResultDialogue2.eventDescription = "You have failed to defend the resupply convoys.";
            CampaignDialogueOption cResultOption2 = new CampaignDialogueOption();
            cResultOption2.optionText = "1. Continue";
            cResultOption2.resultType = "continue";
            cResultDialogue2.dialogueOptions.Add(cResultOption2);
            cBattleOutcome2.resultDialogueData.Add(cResultDialogue2);

            cResultDialogue2 = new CampaignDialogueData();
            cResultDialogue2.eventDescription = "The mining stations that were deployed in this sector seem to have left.";
            cResultOption2 = new CampaignDialogueOption();
            cResultOption2.optionText = "1. Continue";
            cResultOption2.resultType = "continue";
            cResultDialogue2.dialogueOptions.Add(cResultOption2);
            cBattleOutcome2.resultDialogueData.Add(cResultDialogue2);

            cDialogue.battleOutcomes.Add(cBattleOutcome2);

            // The battle option is added only after all its outcomes are attached, so it becomes
            // the first option on this screen. The decline option is added second.
            cDialogue.dialogueOptions.Add(cDialogueOption);
            
            cDialogueOption = new CampaignDialogueOption();
            cDialogueOption.optionText = "2. Leave them alone";
            cDialogueOption.resultType = "changeScreen";
            // Declining goes to screen 1. That is the avoid screen appended right after this one,
            // provided dialogueScreens was empty when the method started.
            cDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            cDialogue.dialogueOptions.Add(cDialogueOption);

            dialogueScreens.Add(cDialogue); // dialogueScreen #0

            cDialogue = new CampaignDialogueData();
            cDialogue.eventDescription = "Your fleet avoids this sector.";
            cDialogueOption = new CampaignDialogueOption();
            cDialogueOption.optionText = "1. Continue";
            cDialogueOption.resultType = "continue";
            cDialogue.dialogueOptions.Add(cDialogueOption);
            dialogueScreens.Add(cDialogue); // dialogueScreen #1

            // victory conditions triggers
            for (int i = 30; i >= 0; i--)
            {
                // Builds the triggers "30ShipsLanded" down to "0ShipsLanded". Each one checks for
                // i units of type colonyShip1 in system 0. The tradeShipsLanded trigger spawns
                // colonyShip1 units there, so these triggers read the count that spawn produces.
                Trigger cTrigger = new Trigger();
                cTrigger.idString = i.ToString() + "ShipsLanded";
                cTrigger.triggerSets.Add(1);
                TriggerConditionUnitTypeInArea cCondition = new TriggerConditionUnitTypeInArea();
                cCondition.number = i;
                cCondition.type = "colonyShip1";
                // matchSystem with systemID 0 restricts the count to system 0, which is the same
                // system tradeShipsLanded spawns colonyShip1 into.
                cCondition.matchSystem = true;
                cCondition.systemID = 0;
                cTrigger.conditions.Add(cCondition);
                triggers.Add(cTrigger);
            }
            // ignore units
            Trigger setIgnoreUnits = new Trigger();
            // setIgnoredUnits has no conditions and two results. The first makes AI ignore
            // enemy1's CommandCenter units anywhere on the map. The second orders any enemy1
            // CommandCenter within 100000 of the origin to move to the origin and face (-1000, 0,
            // -1000).
            setIgnoreUnits.idString = "setIgnoredUnits";
            setIgnoreUnits.triggerSets.Add(1);
            TriggerResultIgnoreUnitAI cHideUnit = new TriggerResultIgnoreUnitAI();
            cHideUnit.Init(inGame);
            // updateSelectedIDs makes the result build its unit list from the filters below,
            // matching both type and owner, instead of from a fixed ID list.
            cHideUnit.updateSelectedIDs = true;
            cHideUnit.triggerUpdateSelectedIDs.entireMap = true;
            cHideUnit.triggerUpdateSelectedIDs.matchType = true;
            cHideUnit.triggerUpdateSelectedIDs.matchPlayer = true;
            cHideUnit.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            cHideUnit.triggerUpdateSelectedIDs.owners.Add("enemy1");
            setIgnoreUnits.results.Add(cHideUnit);
            TriggerResultOrderUnits cOrderUnits = new TriggerResultOrderUnits();
            cOrderUnits.Init(inGame);
            cOrderUnits.orderType = "move";
            cOrderUnits.updateSelectedIDs = true;
            cOrderUnits.triggerUpdateSelectedIDs.entireMap = false;
            cOrderUnits.triggerUpdateSelectedIDs.position = new Vector3(0, 0, 0);
            cOrderUnits.triggerUpdateSelectedIDs.radius = 100000;
            cOrderUnits.triggerUpdateSelectedIDs.matchType = true;
            cOrderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
	        cOrderUnits.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
	        cOrderUnits.triggerUpdateSelectedIDs.owners.Add("enemy1");
            cOrderUnits.destination = new Vector3(0, 0, 0);
            cOrderUnits.hasRotationTarget = true;
            cOrderUnits.rotationTarget = new Vector3(-1000, 0, -1000);
            setIgnoreUnits.results.Add(cOrderUnits);

            triggers.Add(setIgnoreUnits);

            // pause system
            Trigger pauseSystem  = new Trigger();
            // Pauses the game 2.5 seconds in, on a timer with tiedToSystem false. introMessage
            // pauses again later, and shipsLandedDisplay is the trigger that unpauses.
            pauseSystem.idString = "pauseSystem";
            pauseSystem.triggerSets.Add(1);
            TriggerConditionTimer cPauseTimer = new TriggerConditionTimer();
            cPauseTimer.timeRemaining = 2.5f;
            cPauseTimer.tiedToSystem = false;
            pauseSystem.conditions.Add(cPauseTimer);
            TriggerResultTogglePause cPause = new TriggerResultTogglePause();
            cPause.pauseState = true;
            pauseSystem.results.Add(cPause);

            triggers.Add(pauseSystem);

            // cameraIntro1
            Trigger cameraIntro1 = new Trigger();
            // cameraIntro1 has no conditions. It types an eight-second banner that spans the full
            // width and a tenth of the height, and it runs two camera legs.
            cameraIntro1.idString = "cameraIntro1";
            cameraIntro1.triggerSets.Add(1);
            TriggerResultDisplayMessage message = new TriggerResultDisplayMessage();
            message.Init(inGame);
            message.messageString = "A colonized planet in this sector is under siege from enemy forces.";
            message.typeText = true;
            message.fontSize = 1.5f;
            message.fontType = 1;
            message.typingSpeed = 30;
            message.timeRemaining = 8;
            message.screenPosition = new Vector2(0, 0);
            message.backgroundOffset.X = 0;
            message.backgroundOffset.Y = 0;
            message.hasCustomDimensions = true;
            message.customDimensions.X = 1;
            message.customDimensions.Y = 0.1f;
            message.usesScrollPanel = false;
            message.messageTextCentered = true;
            message.messageTextCenteredVert = true;
            cameraIntro1.results.Add(message);
            TriggerResultCameraMove cCameraMove = new TriggerResultCameraMove();
            // First leg: a near-instant jump (time 0.01) to (0, 0, -1500000) with a high, far
            // zoom. Second leg: a five-second move to (1433600, 0, 1433600) with a closer zoom.
            CameraMoveOrder cameraMoveOrder = new CameraMoveOrder();
            cameraMoveOrder = new CameraMoveOrder();
            cameraMoveOrder.endPos = new Vector3(0, 0, 1500000 * -1);
	        cameraMoveOrder.endRot = new Vector3(0, 0, 0);
            cameraMoveOrder.clockwise = 1;
            cameraMoveOrder.speed = 100;
            cameraMoveOrder.zoomSpeed = 25;
            cameraMoveOrder.endZoom = new Vector3(0, 1000000, -1750000);
            cameraMoveOrder.useTime = true;
            cameraMoveOrder.time = 0.01f;
            cCameraMove.moveOrders.Add(cameraMoveOrder);
            Vector3 inPos = new Vector3(0, 0, 0);
            inPos.X = 1520000 * (float)System.Math.Cos(MathHelper.Pi / 2);
            inPos.Y = 0;
            inPos.Z = 1520000 * (float)System.Math.Sin(MathHelper.Pi / 2);
            inPos.Z -= 50000;

            cameraMoveOrder = new CameraMoveOrder();
            // The endPos is derived from the level size, 0.4 × 3584000 = 1433600 on each axis, so
            // it follows any change to levelSystemWidth or levelSystemLength.
            cameraMoveOrder.endPos = new Vector3(levelSystemWidth*0.4f, 0, levelSystemLength*0.4f);
            cameraMoveOrder.endRot = new Vector3(0, 0, 0);
            cameraMoveOrder.speed = 100;
            cameraMoveOrder.zoomSpeed = 25;
            cameraMoveOrder.endZoom = new Vector3(0, 400000, -600000);
            cameraMoveOrder.useTime = true;
            cameraMoveOrder.time = 5;
            cCameraMove.moveOrders.Add(cameraMoveOrder);
            cameraIntro1.results.Add(cCameraMove);
            triggers.Add(cameraIntro1);

            // cameraIntro2
            Trigger cameraIntro2 = new Trigger();
            // cameraIntro2 waits for cameraIntro1 plus a one-second timer. It then shows the
            // defend message for 12 seconds and tours three points with counter-clockwise camera
            // orders.
            cameraIntro2.idString = "cameraIntro2";
            cameraIntro2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted cTriggerCondition = new TriggerConditionTriggersCompleted();
            cTriggerCondition.triggerStrings.Add("cameraIntro1");
            cameraIntro2.conditions.Add(cTriggerCondition);
            TriggerConditionTimer timeCondition2 = new TriggerConditionTimer();
            timeCondition2.timeRemaining = 1;
            timeCondition2.tiedToSystem = false;
            cameraIntro2.conditions.Add(timeCondition2);
            TriggerResultDisplayMessage message2 = new TriggerResultDisplayMessage();
            message2.Init(inGame);
            message2.messageString = "Defend the resupply ships as they head to the planet.";
            message2.typeText = true;
            message2.fontSize = 1.5f;
            message2.fontType = 1;
            message2.typingSpeed = 30;
            message2.timeRemaining = 12;
            message2.screenPosition = new Vector2(0, 0);
            message2.backgroundOffset.X = 0;
            message2.backgroundOffset.Y = 0;
            message2.hasCustomDimensions = true;
            message2.customDimensions.X = 1;
            message2.customDimensions.Y = 0.1f;
            message2.usesScrollPanel = false;
            message2.messageTextCentered = true;
            message2.messageTextCenteredVert = true;
            cameraIntro2.results.Add(message2);
            TriggerResultCameraMove cCameraMove2 = new TriggerResultCameraMove();
            // Each stop is a pair of orders to the same point: a three-second move, then a
            // two-second order with the same settings. The stops are (1200000, 0, -1400000) and
            // the two extra portal positions.
            CameraMoveOrder cameraMoveOrder2 = new CameraMoveOrder();
            cameraMoveOrder2 = new CameraMoveOrder();
            cameraMoveOrder2.endPos = new Vector3(1200000, 0, -1400000);
            cameraMoveOrder2.endRot = new Vector3(0, MathHelper.Pi/3, 0);
            cameraMoveOrder2.clockwise = -1;
            cameraMoveOrder2.speed = 100;
            cameraMoveOrder2.zoomSpeed = 25;
            cameraMoveOrder2.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrder2.useTime = true;
            cameraMoveOrder2.time = 3;
            cCameraMove2.moveOrders.Add(cameraMoveOrder2);
            cameraMoveOrder2 = new CameraMoveOrder();
            cameraMoveOrder2.endPos = new Vector3(1200000, 0, -1400000);
            cameraMoveOrder2.endRot = new Vector3(0, MathHelper.Pi / 3, 0);
            cameraMoveOrder2.clockwise = -1;
            cameraMoveOrder2.speed = 100;
            cameraMoveOrder2.zoomSpeed = 25;
            cameraMoveOrder2.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrder2.useTime = true;
            cameraMoveOrder2.time = 2;
            cCameraMove2.moveOrders.Add(cameraMoveOrder2);

            cameraMoveOrder2 = new CameraMoveOrder();
            cameraMoveOrder2.endPos = new Vector3(-1000000, 0, -1000000);
            cameraMoveOrder2.endRot = new Vector3(0, MathHelper.Pi / 3, 0);
            cameraMoveOrder2.clockwise = -1;
            cameraMoveOrder2.speed = 100;
            cameraMoveOrder2.zoomSpeed = 25;
            cameraMoveOrder2.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrder2.useTime = true;
            cameraMoveOrder2.time = 3;

            cCameraMove2.moveOrders.Add(cameraMoveOrder2);
            cameraMoveOrder2 = new CameraMoveOrder();
            cameraMoveOrder2.endPos = new Vector3(-1000000, 0, -1000000);
            cameraMoveOrder2.endRot = new Vector3(0, MathHelper.Pi / 3, 0);
            cameraMoveOrder2.clockwise = -1;
            cameraMoveOrder2.speed = 100;
            cameraMoveOrder2.zoomSpeed = 25;
            cameraMoveOrder2.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrder2.useTime = true;
            cameraMoveOrder2.time = 2;
            cCameraMove2.moveOrders.Add(cameraMoveOrder2);

            cameraMoveOrder2 = new CameraMoveOrder();
            cameraMoveOrder2.endPos = new Vector3(-1400000, 0, 1000000);
            cameraMoveOrder2.endRot = new Vector3(0, MathHelper.Pi / 3, 0);
            cameraMoveOrder2.clockwise = -1;
            cameraMoveOrder2.speed = 100;
            cameraMoveOrder2.zoomSpeed = 25;
            cameraMoveOrder2.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrder2.useTime = true;
            cameraMoveOrder2.time = 3;
            cCameraMove2.moveOrders.Add(cameraMoveOrder2);
            cameraMoveOrder2 = new CameraMoveOrder();
            cameraMoveOrder2.endPos = new Vector3(-1400000, 0, 1000000);
            cameraMoveOrder2.endRot = new Vector3(0, MathHelper.Pi / 3, 0);
            cameraMoveOrder2.clockwise = -1;
            cameraMoveOrder2.speed = 100;
            cameraMoveOrder2.zoomSpeed = 25;
            cameraMoveOrder2.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrder2.useTime = true;
            cameraMoveOrder2.time = 2;
            cCameraMove2.moveOrders.Add(cameraMoveOrder2);
            
            cameraMoveOrder2 = new CameraMoveOrder();
            // The final order ends at (600000, 0, -1300000) with rotation reset to zero. The skip
            // camera below snaps to a point 100000 further along negative Z.
            cameraMoveOrder2.endPos = new Vector3(600000, 0, -1300000);
            cameraMoveOrder2.endRot = new Vector3(0, 0, 0);
            cameraMoveOrder2.clockwise = -1;
            cameraMoveOrder2.speed = 100;
            cameraMoveOrder2.zoomSpeed = 25;
            cameraMoveOrder2.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrder2.useTime = true;
            cameraMoveOrder2.time = 2;
            cCameraMove2.moveOrders.Add(cameraMoveOrder2);

            cameraIntro2.results.Add(cCameraMove2);

            triggers.Add(cameraIntro2);

            // skip the intro
            Trigger skipIntro = new Trigger();
            // Pressing Escape marks each trigger named in this list as satisfied, including
            // pauseSystem and both intro camera triggers.
            skipIntro.idString = "skipIntro";
            skipIntro.triggerSets.Add(1);
            TriggerConditionKeysPressed cKeysCondition = new TriggerConditionKeysPressed();
            cKeysCondition.keyTypes.Add(Microsoft.Xna.Framework.Input.Keys.Escape);
            skipIntro.conditions.Add(cKeysCondition);
            TriggerResultSatisfyTrigger satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("cameraIntro1");
            satisfyTrigger.triggerStrings.Add("cameraIntro2");
            satisfyTrigger.triggerStrings.Add("cameraIntro3");
            satisfyTrigger.triggerStrings.Add("unpause1");
            satisfyTrigger.triggerStrings.Add("pauseSystem");
            skipIntro.results.Add(satisfyTrigger);
            triggers.Add(skipIntro);

            // skip the intro 2
            Trigger skipIntro2 = new Trigger();
            // Once skipIntro has completed, this snaps the camera to (600000, 0, -1400000) with
            // time 0 and absoluteRotation set, instead of running the tour.
            skipIntro2.idString = "skipIntro2";
            skipIntro2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted skipIntro2TriggerCondition = new TriggerConditionTriggersCompleted();
            skipIntro2TriggerCondition.triggerStrings.Add("skipIntro");
            skipIntro2.conditions.Add(skipIntro2TriggerCondition);
            TriggerResultCameraMove skipCameraMove = new TriggerResultCameraMove();
            CameraMoveOrder cameraMoveOrderS = new CameraMoveOrder();
            cameraMoveOrderS = new CameraMoveOrder();
            cameraMoveOrderS.endPos = new Vector3(600000, 0, -1400000);
            cameraMoveOrderS.endRot = new Vector3(0, 0, 0);
            cameraMoveOrderS.absoluteRotation = true;
            cameraMoveOrderS.speed = 100;
            cameraMoveOrderS.zoomSpeed = 25;
            cameraMoveOrderS.endZoom = new Vector3(0, 200000, -200000);
            cameraMoveOrderS.useTime = true;
            cameraMoveOrderS.time = 0;
            skipCameraMove.moveOrders.Add(cameraMoveOrderS);
            skipIntro2.results.Add(skipCameraMove);
            triggers.Add(skipIntro2);

            // introMessage
            Trigger introMessage = new Trigger();
            // introMessage runs after cameraIntro2. It first marks skipIntro and skipIntro2
            // satisfied, then pauses the game and shows the objectives panel, which has
            // infiniteTime set and a Next button.
            introMessage.idString = "introMessage";
            introMessage.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerConditionIntroMessage = new TriggerConditionTriggersCompleted();
            triggerConditionIntroMessage.triggerStrings.Add("cameraIntro2");
            introMessage.conditions.Add(triggerConditionIntroMessage);
            TriggerResultSatisfyTrigger SatisfyTrigger = new TriggerResultSatisfyTrigger();
            SatisfyTrigger.triggerStrings.Add("skipIntro");
            SatisfyTrigger.triggerStrings.Add("skipIntro2");
            introMessage.results.Add(SatisfyTrigger);
            TriggerResultTogglePause introPause = new TriggerResultTogglePause();
            introPause.pauseState = true;
            introMessage.results.Add(introPause);
            TriggerResultDisplayMessagePanel introDisplayMessagePanel = new TriggerResultDisplayMessagePanel();
            introDisplayMessagePanel.Init(inGame);
            introDisplayMessagePanel.titleString = "Objectives:";
            // The objectives text states three waves and a green-circle portal marker as fixed
            // wording. It is not built from shipNumber or from the marker positions.
            introDisplayMessagePanel.messageString = "Enemy forces have set up a blockade around the colonized planet in this sector. Our ally is attempting to send 3 waves of convoys of trade ships to resupply their forces on the planet, starting from the portal marked with the green circle. Defend the trade ships as they travel to the planet.";
            introDisplayMessagePanel.buttonString = "Next";
            introDisplayMessagePanel.scale = 1.15f;
            introDisplayMessagePanel.typeText = false;
            introDisplayMessagePanel.typingSpeed = 90.0f;
            introDisplayMessagePanel.timeRemaining = 10.0f;
            introDisplayMessagePanel.fontSize = 0.9f;
            introDisplayMessagePanel.fontType = 2;
            introDisplayMessagePanel.infiniteTime = true;
            introDisplayMessagePanel.heightScale = 0.75f;
            introDisplayMessagePanel.textColor = new Color(241, 227, 159);
            introMessage.results.Add(introDisplayMessagePanel);
            triggers.Add(introMessage);

            // shipsLanded
            Trigger shipsLandedDisplay = new Trigger();
            // shipsLandedDisplay waits for introMessage, unpauses the game and opens a counter
            // panel.
            shipsLandedDisplay.idString = "shipsLandedDisplay";
            shipsLandedDisplay.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerConditionShipsLandedDisplay = new TriggerConditionTriggersCompleted();
            triggerConditionShipsLandedDisplay.triggerStrings.Add("introMessage");
            shipsLandedDisplay.conditions.Add(triggerConditionShipsLandedDisplay);
            TriggerResultTogglePause shipsLandedPause = new TriggerResultTogglePause();
            shipsLandedPause.pauseState = false;
            shipsLandedDisplay.results.Add(shipsLandedPause);
            TriggerResultDisplayEnemyCount shipsLandedDisplayMessagePanel = new TriggerResultDisplayEnemyCount();
            shipsLandedDisplayMessagePanel.Init(inGame);
            shipsLandedDisplayMessagePanel.titleString = "Supply Ships Landed:";
            shipsLandedDisplayMessagePanel.messageString = " ";
            shipsLandedDisplayMessagePanel.buttonString = "Close";
            shipsLandedDisplayMessagePanel.scale = 1.15f;
            shipsLandedDisplayMessagePanel.typeText = false;
            shipsLandedDisplayMessagePanel.typingSpeed = 90.0f;
            shipsLandedDisplayMessagePanel.timeRemaining = 10.0f;
            shipsLandedDisplayMessagePanel.fontSize = 1.5f;
            shipsLandedDisplayMessagePanel.fontType = 2;
            shipsLandedDisplayMessagePanel.infiniteTime = true;
            shipsLandedDisplayMessagePanel.heightScale = 0.25f;
            // The panel counts enemy2's colonyShip1 units, the same units the ShipsLanded triggers
            // count. It shows them against a maximum of 30, the number of trade ships built above.
            shipsLandedDisplayMessagePanel.unitType = "colonyShip1";
            shipsLandedDisplayMessagePanel.matchPlayer = true;
            shipsLandedDisplayMessagePanel.playerToMatch = "enemy2";
            shipsLandedDisplayMessagePanel.displayMax = true;
            shipsLandedDisplayMessagePanel.maxEscapesAllowed = 30;
            shipsLandedDisplay.results.Add(shipsLandedDisplayMessagePanel);
            triggers.Add(shipsLandedDisplay);

            // wave 1 information
            Trigger wave1Info = new Trigger();
            // The wave panels form a chain. wave1Info starts once introMessage is complete and
            // counts down 57.5 seconds, wave2Info starts when wave1Info completes and counts 90,
            // and wave3Info follows wave2Info with 120.
            wave1Info.idString = "wave1Info";
            wave1Info.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerConditionWave1 = new TriggerConditionTriggersCompleted();
            triggerConditionWave1.triggerStrings.Add("introMessage");
            wave1Info.conditions.Add(triggerConditionWave1);
            TriggerResultDisplayWaveInfo displayWave1 = new TriggerResultDisplayWaveInfo();
            displayWave1.Init(inGame);
            displayWave1.titleString = "Wave 1:";
            displayWave1.messageString = "";
            displayWave1.buttonString = "Close";
            displayWave1.scale = 1.15f;
            displayWave1.typeText = false;
            displayWave1.typingSpeed = 90.0f;
            displayWave1.timeRemaining = 57.5f;
            displayWave1.fontSize = 0.85f;
            displayWave1.fontType = 2;
            displayWave1.infiniteTime = false;
            displayWave1.heightScale = 0.2f;
            displayWave1.showTimer = true;
            // All three wave panels share this screen position and these dimensions, so they
            // appear in the same spot one after another.
            displayWave1.screenPosition = new Vector2(0.65f, 0.0f);
            displayWave1.messageDimensions = new Vector2(0.15f, 0.435f);
            wave1Info.results.Add(displayWave1);
            triggers.Add(wave1Info);

            // add area markers 1
            Trigger addAreaMarker1 = new Trigger();
            // addAreaMarker1 has no conditions. Its marker is at (1200000, 0, -1400000), the first
            // cameraIntro2 stop. Each marker object gets its position, size and rotation set
            // before Init is called on it.
            addAreaMarker1.idString = "addAreaMarker1";
            addAreaMarker1.triggerSets.Add(1);

            TriggerResultDisplayAreaMarker marker1 = new TriggerResultDisplayAreaMarker();
            marker1.position = new Vector3(1200000, 0, -1400000);
            marker1.size = 150;
            marker1.rotation = new Vector3(0, 0, 0);
            marker1.Init(inGame);
            marker1 = new TriggerResultDisplayAreaMarker();
            marker1.position = new Vector3(1200000, 0, -1400000);
            marker1.size = 150;
            marker1.rotation = new Vector3(0, 0.174527774858475f, 0);
            marker1.Init(inGame);
            marker1 = new TriggerResultDisplayAreaMarker();
            marker1.position = new Vector3(1200000, 0, -1400000);
            marker1.size = 150;
            marker1.rotation = new Vector3(0, 0.349055558633804f, 0);
            marker1.Init(inGame);
            marker1 = new TriggerResultDisplayAreaMarker();
            marker1.position = new Vector3(1200000, 0, -1400000);
            marker1.size = 140;
            marker1.rotation = new Vector3(0, 0, 0);
            marker1.Init(inGame);
            marker1 = new TriggerResultDisplayAreaMarker();
            marker1.position = new Vector3(1200000, 0, -1400000);
            marker1.size = 140;
            marker1.rotation = new Vector3(0, 0.174527774858475f, 0);
            marker1.Init(inGame);
            marker1 = new TriggerResultDisplayAreaMarker();
            marker1.position = new Vector3(1200000, 0, -1400000);
            marker1.size = 140;
            marker1.rotation = new Vector3(0, 0.349055558633804f, 0);
            marker1.Init(inGame);
            addAreaMarker1.results.Add(marker1);
            
            triggers.Add(addAreaMarker1);

            // add area markers 2
            Trigger addAreaMarker2 = new Trigger();
            // addAreaMarker2 waits for addAreaMarker1 and then a 20-second timer with tiedToSystem
            // set. Its marker is at extra portal index 0, (-1000000, 0, -1000000).
            addAreaMarker2.idString = "addAreaMarker2";
            addAreaMarker2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerConditionAddAreaMarker2 = new TriggerConditionTriggersCompleted();
            triggerConditionAddAreaMarker2.triggerStrings.Add("addAreaMarker1");
            addAreaMarker2.conditions.Add(triggerConditionAddAreaMarker2);
            TriggerConditionTimer cDelay2 = new TriggerConditionTimer();
	        cDelay2.timeRemaining = 20;
	        cDelay2.tiedToSystem = true;
	        addAreaMarker2.conditions.Add(cDelay2);

            TriggerResultDisplayAreaMarker marker2 = new TriggerResultDisplayAreaMarker();
            marker2.position = new Vector3(-1000000, 0, -1000000);
            marker2.size = 150;
            marker2.rotation = new Vector3(0, 0, 0);
            marker2.Init(inGame);
            marker2 = new TriggerResultDisplayAreaMarker();
            marker2.position = new Vector3(-1000000, 0, -1000000);
            marker2.size = 150;
            marker2.rotation = new Vector3(0, 0.174527774858475f, 0);
            marker2.Init(inGame);
            marker2 = new TriggerResultDisplayAreaMarker();
            marker2.position = new Vector3(-1000000, 0, -1000000);
            marker2.size = 150;
            marker2.rotation = new Vector3(0, 0.349055558633804f, 0);
            marker2.Init(inGame);
            marker2 = new TriggerResultDisplayAreaMarker();
            marker2.position = new Vector3(-1000000, 0, -1000000);
            marker2.size = 140;
            marker2.rotation = new Vector3(0, 0, 0);
            marker2.Init(inGame);
            marker2 = new TriggerResultDisplayAreaMarker();
            marker2.position = new Vector3(-1000000, 0, -1000000);
            marker2.size = 140;
            marker2.rotation = new Vector3(0, 0.174527774858475f, 0);
            marker2.Init(inGame);
            marker2 = new TriggerResultDisplayAreaMarker();
            marker2.position = new Vector3(-1000000, 0, -1000000);
            marker2.size = 140;
            marker2.rotation = new Vector3(0, 0.349055558633804f, 0);
            marker2.Init(inGame);
            addAreaMarker2.results.Add(marker2);

            triggers.Add(addAreaMarker2);

            // add area markers 3
            Trigger addAreaMarker3 = new Trigger();
            // addAreaMarker3 repeats the same pattern one step later: it waits for addAreaMarker2
            // plus 20 seconds and marks extra portal index 1 at (-1400000, 0, 1000000).
            addAreaMarker3.idString = "addAreaMarker3";
            addAreaMarker3.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerConditionAddAreaMarker3 = new TriggerConditionTriggersCompleted();
            triggerConditionAddAreaMarker3.triggerStrings.Add("addAreaMarker2");
            addAreaMarker3.conditions.Add(triggerConditionAddAreaMarker3);
            TriggerConditionTimer cDelay3 = new TriggerConditionTimer();
            cDelay3.timeRemaining = 20;
            cDelay3.tiedToSystem = true;
            addAreaMarker3.conditions.Add(cDelay3);

            TriggerResultDisplayAreaMarker marker3 = new TriggerResultDisplayAreaMarker();
            marker3.position = new Vector3(-1400000, 0, 1000000);
            marker3.size = 150;
            marker3.rotation = new Vector3(0, 0, 0);
            marker3.Init(inGame);
            marker3 = new TriggerResultDisplayAreaMarker();
            marker3.position = new Vector3(-1400000, 0, 1000000);
            marker3.size = 150;
            marker3.rotation = new Vector3(0, 0.174527774858475f, 0);
            marker3.Init(inGame);
            marker3 = new TriggerResultDisplayAreaMarker();
            marker3.position = new Vector3(-1400000, 0, 1000000);
            marker3.size = 150;
            marker3.rotation = new Vector3(0, 0.349055558633804f, 0);
            marker3.Init(inGame);
            marker3 = new TriggerResultDisplayAreaMarker();
            marker3.position = new Vector3(-1400000, 0, 1000000);
            marker3.size = 140;
            marker3.rotation = new Vector3(0, 0, 0);
            marker3.Init(inGame);
            marker3 = new TriggerResultDisplayAreaMarker();
            marker3.position = new Vector3(-1400000, 0, 1000000);
            marker3.size = 140;
            marker3.rotation = new Vector3(0, 0.174527774858475f, 0);
            marker3.Init(inGame);
            marker3 = new TriggerResultDisplayAreaMarker();
            marker3.position = new Vector3(-1400000, 0, 1000000);
            marker3.size = 140;
            marker3.rotation = new Vector3(0, 0.349055558633804f, 0);
            marker3.Init(inGame);
            addAreaMarker3.results.Add(marker3);

            triggers.Add(addAreaMarker3);

            // tradeShipsLanded
            Trigger tradeShipsLanded = new Trigger();
            // tradeShipsLanded starts once introMessage is complete and watches every enemy2
            // tradeShip in all systems.
            tradeShipsLanded.idString = "tradeShipsLanded";
            tradeShipsLanded.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerCondition1 = new TriggerConditionTriggersCompleted();
            triggerCondition1.triggerStrings.Add("introMessage");
            tradeShipsLanded.conditions.Add(triggerCondition1);
            TriggerConditionUnitsDestroyed2 cUnitType = new TriggerConditionUnitsDestroyed2();
            cUnitType.updateSelectedIDs = true;
            cUnitType.triggerUpdateSelectedIDs.entireMap = true;
            cUnitType.triggerUpdateSelectedIDs.checkAllSystems = true;
            cUnitType.triggerUpdateSelectedIDs.matchType = true;
            cUnitType.triggerUpdateSelectedIDs.matchPlayer = true;
            cUnitType.triggerUpdateSelectedIDs.owners.Add("enemy2");
            cUnitType.triggerUpdateSelectedIDs.unitTypes.Add("tradeShip");
            // causeExplosion is false, so no explosion is produced for these units. The spawn
            // attached below, marked repeatable, adds one colonyShip1 for enemy2 at the origin of
            // system 0.
            cUnitType.causeExplosion = false;
            TriggerResultSpawnUnits cWarning = new TriggerResultSpawnUnits();
            cWarning.currentSystemID = 0;
            cWarning.number = 1;
            cWarning.position = new Vector3(0, 0, 0);
            cWarning.owner = "enemy2";
            cWarning.type = "colonyShip1";
            cWarning.repeatable = true;
            // The spawn is attached to the condition's conditionResults rather than to the
            // trigger's results. Those colonyShip1 units are what the ShipsLanded triggers and the
            // Supply Ships Landed panel count.
            cUnitType.conditionResults.Add(cWarning);
            tradeShipsLanded.conditions.Add(cUnitType);
            triggers.Add(tradeShipsLanded);

            // wave 2 information
            Trigger wave2Info = new Trigger();
            // Besides showing its panel, wave2Info marks addAreaMarker1 satisfied, which is the
            // trigger addAreaMarker2 waits on. wave3Info does the same for addAreaMarker2.
            wave2Info.idString = "wave2Info";
            wave2Info.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerConditionWave2 = new TriggerConditionTriggersCompleted();
            triggerConditionWave2.triggerStrings.Add("wave1Info");
            wave2Info.conditions.Add(triggerConditionWave2);
            TriggerResultSatisfyTrigger satisfyWave2Trigger = new TriggerResultSatisfyTrigger();
            satisfyWave2Trigger.triggerStrings.Add("addAreaMarker1");
            wave2Info.results.Add(satisfyWave2Trigger);
            TriggerResultDisplayWaveInfo displayWave2 = new TriggerResultDisplayWaveInfo();
            displayWave2.Init(inGame);
            displayWave2.titleString = "Wave 2:";
            displayWave2.messageString = "";
            displayWave2.buttonString = "Close";
            displayWave2.scale = 1.15f;
            displayWave2.typeText = false;
            displayWave2.typingSpeed = 90.0f;
            displayWave2.timeRemaining = 90.0f;
            displayWave2.fontSize = 0.85f;
            displayWave2.fontType = 2;
            displayWave2.infiniteTime = false;
            displayWave2.heightScale = 0.2f;
            displayWave2.showTimer = true;
            displayWave2.screenPosition = new Vector2(0.65f, 0.0f);
            displayWave2.messageDimensions = new Vector2(0.15f, 0.435f);
            wave2Info.results.Add(displayWave2);
            triggers.Add(wave2Info);

            // wave 3 information
            Trigger wave3Info = new Trigger();
            wave3Info.idString = "wave3Info";
            wave3Info.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerConditionWave3 = new TriggerConditionTriggersCompleted();
            triggerConditionWave3.triggerStrings.Add("wave2Info");
            wave3Info.conditions.Add(triggerConditionWave3);
            TriggerResultSatisfyTrigger satisfyWave3Trigger = new TriggerResultSatisfyTrigger();
            satisfyWave3Trigger.triggerStrings.Add("addAreaMarker2");
            wave3Info.results.Add(satisfyWave3Trigger);
            TriggerResultDisplayWaveInfo displayWave3 = new TriggerResultDisplayWaveInfo();
            displayWave3.Init(inGame);
            displayWave3.titleString = "Wave 3:";
            displayWave3.messageString = "";
            displayWave3.buttonString = "Close";
            displayWave3.scale = 1.15f;
            displayWave3.typeText = false;
            displayWave3.typingSpeed = 90.0f;
            displayWave3.timeRemaining = 120.0f;
            displayWave3.fontSize = 0.85f;
            displayWave3.fontType = 2;
            displayWave3.infiniteTime = false;
            displayWave3.heightScale = 0.2f;
            displayWave3.showTimer = true;
            displayWave3.screenPosition = new Vector2(0.65f, 0.0f);
            displayWave3.messageDimensions = new Vector2(0.15f, 0.435f);
            wave3Info.results.Add(displayWave3);
            triggers.Add(wave3Info);

            // victoryPreConditions
            Trigger victoryPreConditions = new Trigger();
            // victoryPreConditions watches the same units as tradeShipsLanded, every enemy2
            // tradeShip in every system, but uses TriggerConditionUnitsDestroyed with no spawn
            // attached.
            victoryPreConditions.idString = "victoryPreConditions";
            victoryPreConditions.triggerSets.Add(1);
            TriggerConditionUnitsDestroyed cTradeUnitsDestroyed = new TriggerConditionUnitsDestroyed();
            cTradeUnitsDestroyed.updateSelectedIDs = true;
            cTradeUnitsDestroyed.triggerUpdateSelectedIDs.entireMap = true;
            cTradeUnitsDestroyed.triggerUpdateSelectedIDs.checkAllSystems = true;
            cTradeUnitsDestroyed.triggerUpdateSelectedIDs.matchType = true;
            cTradeUnitsDestroyed.triggerUpdateSelectedIDs.matchPlayer = true;
            cTradeUnitsDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy2");
            cTradeUnitsDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("tradeShip");
            victoryPreConditions.conditions.Add(cTradeUnitsDestroyed);
            triggers.Add(victoryPreConditions);

            // victoryConditions
            Trigger victoryConditions = new Trigger();
            // victoryConditions waits for victoryPreConditions plus a one-second timer that has
            // waitForOtherConditions set. Every count outcome and the general victory outcome list
            // victoryConditions, so each of them needs this trigger to complete.
            victoryConditions.idString = "victoryConditions";
            victoryConditions.triggerSets.Add(1);
            TriggerConditionTriggersCompleted triggerConditionVictoryConditions = new TriggerConditionTriggersCompleted();
            triggerConditionVictoryConditions.triggerStrings.Add("victoryPreConditions");
            victoryConditions.conditions.Add(triggerConditionVictoryConditions);
            TriggerConditionTimer victoryDelay = new TriggerConditionTimer();
            victoryDelay.timeRemaining = 1;
            victoryDelay.tiedToSystem = false;
            victoryDelay.waitForOtherConditions = true;
            victoryConditions.conditions.Add(victoryDelay);
            // AddVictoryTriggerResults attaches its results to this trigger before the trigger is
            // added to the list.
            AddVictoryTriggerResults(inGame, victoryConditions);
            triggers.Add(victoryConditions);
        }
    }
}
