/*
 * Sets up one campaign node, an escort battle in which a friendly uCruiser1 must travel from its
 * start near x = 2800000 to the exit portal at x = -3400000 while hostile fleets sit along the
 * way. NodeEscortCruiser1 fills this CampaignNodeData in a single pass: level size and rules, four
 * fleets in enemyPlayers, one dialogue screen whose battle option carries a victory and a defeat
 * outcome, and the triggers that run that battle. The parts are linked by strings and numbers, not
 * by references. Outcomes name trigger idStrings, triggers name other triggers, and everything
 * copies the battle option's triggerSet. Several triggers find units by type, owner and start
 * position, so moving a unit's start point means updating every selector that looks for it there.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// inSeed is used only to build the two generic battle result dialogues through
        /// InitDialogue. inGame provides the store setup, unit type lookups, new campaign unit ids,
        /// the Init calls of panels and markers, and the shared victory and defeat result helpers.
        /// </summary>
        public void NodeEscortCruiser1(Game1 inGame, int inSeed)
        {
            // These working variables are reused block after block. Each block creates a new
            // object, sets it up and adds it to its list. The next block then points the variable
            // at a fresh object, so every added object keeps its own settings.
            Trigger newTrigger;
            TriggerResultDisplayMessagePanel messagePanelResult;
            TriggerConditionTimer timerCondition;
            CampaignDialogueData newScreen;
            CampaignDialogueOption newOption;
            CampaignFleetData newFleetData;
            CampaignFleetMakeup newFleetMakeup;
            CampaignUnitUpgrade newUnitUpgrade;
            TriggerResultCameraMove cameraResult;
            CampaignDialogueData dialogueData;
            CampaignDialogueOption dialogueOption;
            CampaignFleetUnit tempFleetUnit;
            CampaignFleetUnit selectionObject;
            UnitTypeInfo tempUnitInfo;
            TriggerResult allowInputResult;
            TriggerResultDisplayAreaMarker areaMarker;
            TriggerResultSetUnitStance setStanceResult;
            TriggerResultSetCruiserDir setCruiserDirResult;
            CampaignBattleOutcome battleOutcome;
            TriggerConditionKeysPressed keysCondition;
            TriggerResultSatisfyTrigger keysPressedResult;
            TriggerConditionTriggersCompleted tempCondition;
            SubSystemBuilding newBuilding;

            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "escortCruiser1";

            // The system width 7168000 is exactly twice its length 3584000. The portal and spawn x
            // values set below (-3400000 and 3300000) both have magnitudes below 3584000, half of
            // that width.
            levelSystemWidth = 7168000;
            levelSystemLength = 3584000;
            levelQuadWidth = 16;
            levelQuadLength = 32;

            levelType = 1;

            // SetupStore runs before the supply fields are assigned, so the limit of 300 set next
            // is written after whatever SetupStore does.
            SetupStore(inGame);

            hasLimitedSupplyAmount = true;
            limitedSupplyAmount = 300;

            hasCustomPortalPosition = true;
            // The portal and the spawn point are 6700000 apart on x, at opposite ends of the map.
            // The victory area, both area markers and two camera stops reuse this exact portal
            // position, so they must change along with it.
            portalPosition = new Vector3(-3400000, 0, 0);

            hasCustomSpawnPosition = true;
            spawnPosition = new Vector3(3300000, 0, 0);

            allowFlagship = false;
            allowCommandShip = false;

            #region Fleet Setup
            // player2 owns the escorted cruiser and its two fighter groups. It is on team 1 in
            // cyan, has no fleet portal and has AI disabled.
            newFleetData = new CampaignFleetData();
            newFleetData.owner = "player2";
            newFleetData.faction = "union";
            newFleetData.team = 1;
            newFleetData.color = Color.Cyan;
            newFleetData.scoutsEnabled = true;
            newFleetData.hasFleetPortal = false;
            newFleetData.enableAI = false;

            #region Cruiser 1
            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "uCruiser1";
            newFleetMakeup.number = 1;
            newFleetMakeup.startingExp = 0;
            newFleetMakeup.startingHealthPercent = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            // The cruiser's start (2800000, 0, 300000) anchors later selectors. introMove,
            // setAggressive, victoryPreConditions and defeatPreConditions all look for a uCruiser1
            // near this exact point, so changing it without them breaks every rule that tracks the
            // escort.
            newFleetMakeup.specialStartPos = new Vector3(2800000, 0, 300000);

            // Twelve finished upgrades (percentDone 100) fill nodeIndex 0 through 11 in order, one
            // per index with no gaps. Types 6 and 9 take the first two nodes and type 3 takes the
            // other ten.
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 6;
            newUnitUpgrade.nodeIndex = 0;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 9;
            newUnitUpgrade.nodeIndex = 1;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 2;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 3;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 4;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 5;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 6;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 7;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 8;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 9;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 10;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 11;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);

            // The makeup is added to the fleet only after all twelve upgrades are attached to it.
            newFleetData.fleetMakeup.Add(newFleetMakeup);
            #endregion

            #region Fighters 1
            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "UFighterGroup";
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            // The two fighter groups start at x = 2600000 and x = 2500000, both at z = 80000.
            // introMove matches each one within a radius of 10000, and that circle is far smaller
            // than the 100000 gap between them, so neither selector's circle reaches the other
            // group's start.
            newFleetMakeup.specialStartPos = new Vector3(2600000, 0, 80000);
            newFleetData.fleetMakeup.Add(newFleetMakeup);
            #endregion

            #region Fighters 2
            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "UFighterGroup";
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(2500000, 0, 80000);
            newFleetData.fleetMakeup.Add(newFleetMakeup);
            #endregion

            // player2 goes into enemyPlayers alongside the hostile fleets, and it is also named in
            // alliesList on the next line.
            enemyPlayers.Add(newFleetData);
            #endregion

            alliesList.Add("player2");

            #region Fleet Setup
            // enemy2 is a second team 1 fleet in the same cyan color, with AI disabled. It holds
            // three CommandShips, each carrying an SCruiserShipyard building, placed around the
            // cruiser's start at (3000000,0,0), (2800000,0,-500000) and (2400000,0,-100000). It is
            // not listed among the battle option's enemies.
            newFleetData = new CampaignFleetData();
            newFleetData.owner = "enemy2";
            newFleetData.faction = "union";
            newFleetData.team = 1;
            newFleetData.color = Color.Cyan;
            newFleetData.scoutsEnabled = true;
            newFleetData.hasFleetPortal = false;
            newFleetData.enableAI = false;
            #region Shipyards
            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "CommandShip";
            newFleetMakeup.percent = 0;
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(3000000, 0, 0);
            newBuilding = new SubSystemBuilding();
            newBuilding.type = "SCruiserShipyard";
            newFleetMakeup.subSystemBuildings.Add(newBuilding);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "CommandShip";
            newFleetMakeup.percent = 0;
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(2800000, 0, -500000);
            newBuilding = new SubSystemBuilding();
            newBuilding.type = "SCruiserShipyard";
            newFleetMakeup.subSystemBuildings.Add(newBuilding);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "CommandShip";
            newFleetMakeup.percent = 0;
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(2400000, 0, -100000);
            newBuilding = new SubSystemBuilding();
            newBuilding.type = "SCruiserShipyard";
            newFleetMakeup.subSystemBuildings.Add(newBuilding);
            newFleetData.fleetMakeup.Add(newFleetMakeup);
            #endregion

            enemyPlayers.Add(newFleetData);
            #endregion

            #region Fleet Setup
            // enemy1 is a team 2 red fleet with a single CommandShip at (-1200000,0,-1200000). Its
            // starting credits are 0 and the default starting resources are turned off. It is one
            // of the two fleets the battle option names as enemies.
            newFleetData = new CampaignFleetData();
            newFleetData.owner = "enemy1";
            newFleetData.faction = "union";
            newFleetData.team = 2;
            newFleetData.color = Color.Red;
            newFleetData.scoutsEnabled = true;
            newFleetData.hasFleetPortal = false;
            newFleetData.startingCredits = 0;
            newFleetData.usesDefaultStartingResources = false;

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "CommandShip";
            newFleetMakeup.percent = 0;
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(-1200000, 0, -1200000);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            enemyPlayers.Add(newFleetData);
            #endregion

            #region Fleet Setup
            // enemy3 holds most of the hostile force: team 2, red, AI disabled. It has fighter and
            // heavy fighter groups stacked at one point, frigate groups beside them, upgraded
            // defense platforms in the middle of the map, and a frigate group and platform near
            // the portal. setAggressive later switches all of its units to the aggressive stance.
            newFleetData = new CampaignFleetData();
            newFleetData.owner = "enemy3";
            newFleetData.faction = "union";
            newFleetData.team = 2;
            newFleetData.color = Color.Red;
            newFleetData.scoutsEnabled = true;
            newFleetData.hasFleetPortal = false;
            newFleetData.enableAI = false;

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "UFighterGroup";
            newFleetMakeup.number = 5;
            newFleetMakeup.hasSpecialStartPos = true;
            // The 5 UFighterGroup entries here and the 3 UHeavyFighterGroup entries below share
            // the start point (1200000,0,1000000). The four frigate1GroupU entries sit 600000
            // lower on x at the same z.
            newFleetMakeup.specialStartPos = new Vector3(1200000, 0, 1000000);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "UHeavyFighterGroup";
            newFleetMakeup.number = 3;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(1200000, 0, 1000000);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "frigate1GroupU";
            newFleetMakeup.number = 4;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(600000, 0, 1000000);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "defensePlatform1";
            newFleetMakeup.percent = 0;
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(500000, 0, -350000);
            // Each defense platform gets two finished upgrades, at nodeIndex 0 and 1. This
            // platform and the one near the portal use type 1 twice. The platforms at
            // (900000,0,-700000) and (800000,0,-1000000) use type 1 and then type 2.
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 1;
            newUnitUpgrade.nodeIndex = 0;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 1;
            newUnitUpgrade.nodeIndex = 1;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "defensePlatform1";
            newFleetMakeup.percent = 0;
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(900000, 0, -700000);
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 1;
            newUnitUpgrade.nodeIndex = 0;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 2;
            newUnitUpgrade.nodeIndex = 1;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "defensePlatform1";
            newFleetMakeup.percent = 0;
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(800000, 0, -1000000);
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 1;
            newUnitUpgrade.nodeIndex = 0;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 2;
            newUnitUpgrade.nodeIndex = 1;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "frigate3GroupU";
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            // This frigate group and the platform after it sit at x = -2300000 and x = -2500000.
            // That is 1100000 and 900000 short of the portal at -3400000, the last defenders on
            // the route.
            newFleetMakeup.specialStartPos = new Vector3(-2300000, 0, -200000);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            newFleetMakeup = new CampaignFleetMakeup();
            newFleetMakeup.type = "defensePlatform1";
            newFleetMakeup.percent = 0;
            newFleetMakeup.number = 1;
            newFleetMakeup.hasSpecialStartPos = true;
            newFleetMakeup.specialStartPos = new Vector3(-2500000, 0, -200000);
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 1;
            newUnitUpgrade.nodeIndex = 0;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 1;
            newUnitUpgrade.nodeIndex = 1;
            newFleetMakeup.unitUpgrades.Add(newUnitUpgrade);
            newFleetData.fleetMakeup.Add(newFleetMakeup);

            enemyPlayers.Add(newFleetData);
            #endregion

            #region Dialogue Screens

            #region Screen 1
            // A single screen offers the mission. Option 1 starts the battle and option 2 moves on
            // without one. The battle outcomes are stored on the screen, not on the option, and
            // each outcome copies the option's triggerSet.
            newScreen = new CampaignDialogueData();
            newScreen.eventDescription = "A shipyard in this sector has agreed to start producing cruisers for the Interstellar Union, however their route to the nearest long distance relay portal is blocked by several small pirate fleets. They are asking us to send a small strike force to the site of their shipyards and assist their recently built cruiser in clearing a path through pirate territory.";
            newScreen.eventImageDescription = "[image][5.377][7.5][Union1][n][L][.025]";

            newOption = new CampaignDialogueOption();
            newOption.optionText = "1. Battle";
            newOption.resultType = "battle";
            // triggerSet 1 is read back from newOption.triggerSet by both outcomes and by every
            // trigger below, so this is the only place to change it.
            newOption.triggerSet = 1;
            // Only enemy1 and enemy3 are listed as enemies of this battle. The team 1 fleets,
            // player2 and enemy2, are left out.
            newOption.enemiesList.Add("enemy1");
            newOption.enemiesList.Add("enemy3");
            newOption.conditionsVictory = 0;
            newOption.conditionsDefeat = 0;
            newOption.salvagesOreMultiplier = 0.25f;
            newOption.salvagesCreditsMultiplier = 0.5f;

            #region Victory Outcome
            // This outcome is linked to the trigger whose idString is "victoryConditions". The
            // string must stay equal to that trigger's idString near the end of the method.
            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = newOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleOutcome.outcomeConditionTriggers.Add("victoryConditions");

            // The victory result dialogues are added in this order: the generic results message
            // built from inSeed, then the reward screen, then the empty sector screen.
            dialogueData = new CampaignDialogueData();
            dialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            battleOutcome.resultDialogueData.Add(dialogueData);

            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "You have successfully escorted the cruiser to the exit portal. A fully repaired cruiser has been sent to reinforce your fleet.";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue (accept Cruiser)";
            dialogueOption.resultType = "continue";
            // Choosing this option grants 500 credits together with the cruiser unit attached
            // below.
            dialogueOption.creditsToGive = 500;

            // The reward cruiser is a fresh campaign unit, not the ship from the battle. Its type
            // info supplies max health and the number of selection objects, and the game hands out
            // a new unit id.
            tempUnitInfo = inGame.LookupUnitTypeInfo("uCruiser1");
            tempFleetUnit = new CampaignFleetUnit();
            tempFleetUnit.type = "uCruiser1";
            tempFleetUnit.currentHealth = tempUnitInfo.maxHealth;
            tempFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
            tempFleetUnit.id = inGame.NextNewCampaignUnitID();
            // Health is split evenly among the selection objects. For example, a max health of
            // 1000 with 4 objects gives each one 1000 / 4 = 250. If numSelectionObjects is 0, the
            // loop never runs, no division happens, and the list stays empty.
            for (int o = 0; o < tempUnitInfo.numSelectionObjects; o++)
            {
                selectionObject = new CampaignFleetUnit();
                selectionObject.type = tempUnitInfo.selectionObjectType;
                selectionObject.currentHealth = tempFleetUnit.currentHealth / tempUnitInfo.numSelectionObjects;
                tempFleetUnit.selectionObjects.Add(selectionObject);
            }
            // The reward cruiser gets a frontRotationOffset of PiOver2, a quarter turn.
            // setAggressive sets the offset of the cruiser in the battle to 0.
            tempFleetUnit.frontRotationOffset = MathHelper.PiOver2;

            // Twelve finished upgrades again cover nodeIndex 0 to 11. The type pattern differs
            // from the battle cruiser's: 4, 7, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3.
            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 4;
            newUnitUpgrade.nodeIndex = 0;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 7;
            newUnitUpgrade.nodeIndex = 1;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 2;
            newUnitUpgrade.nodeIndex = 2;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 3;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 1;
            newUnitUpgrade.nodeIndex = 4;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 5;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 2;
            newUnitUpgrade.nodeIndex = 6;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 7;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 1;
            newUnitUpgrade.nodeIndex = 8;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 9;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 2;
            newUnitUpgrade.nodeIndex = 10;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            newUnitUpgrade = new CampaignUnitUpgrade();
            newUnitUpgrade.percentDone = 100;
            newUnitUpgrade.upgradeType = 3;
            newUnitUpgrade.nodeIndex = 11;
            tempFleetUnit.unitUpgrades.Add(newUnitUpgrade);

            // Each container is complete before it is added to the next: the unit goes into the
            // option, the option into its dialogue, and the dialogue into the outcome.
            dialogueOption.unitsToGive.Add(tempFleetUnit);
            dialogueData.dialogueOptions.Add(dialogueOption);
            battleOutcome.resultDialogueData.Add(dialogueData);

            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Empty sector";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "continue";
            dialogueData.dialogueOptions.Add(dialogueOption);
            battleOutcome.resultDialogueData.Add(dialogueData);
            #endregion

            // The victory outcome goes onto the screen before the defeat outcome is built, so
            // battleOutcome can be reused for the defeat case.
            newScreen.battleOutcomes.Add(battleOutcome);

            #region Defeat Outcome
            // Defeat mirrors victory: the same triggerSet and three result dialogues, linked to
            // the "defeatConditions" trigger. Its options give no credits and no units.
            battleOutcome = new CampaignBattleOutcome();
            battleOutcome.triggerSet = newOption.triggerSet;
            battleOutcome.reconDescription = "Empty sector";
            battleOutcome.outcomeConditionTriggers.Add("defeatConditions");

            dialogueData = new CampaignDialogueData();
            dialogueData.InitDialogue(inGame, inSeed, "battleResultsMessage1", 2);
            battleOutcome.resultDialogueData.Add(dialogueData);

            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "You failed to escort the cruiser to the exit portal.";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "continue";
            dialogueData.dialogueOptions.Add(dialogueOption);
            battleOutcome.resultDialogueData.Add(dialogueData);

            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Empty sector";
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Continue";
            dialogueOption.resultType = "continue";
            dialogueData.dialogueOptions.Add(dialogueOption);
            battleOutcome.resultDialogueData.Add(dialogueData);
            #endregion

            newScreen.battleOutcomes.Add(battleOutcome);

            // The battle option is added only after both outcomes exist. It is listed first as "1.
            // Battle", and the decline option follows.
            newScreen.dialogueOptions.Add(newOption);

            // Declining only continues. It has no enemies, no outcomes and no reward.
            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Decline the mission and continue to the next sector";
            dialogueOption.resultType = "continue";
            newScreen.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(newScreen);
            #endregion
            #endregion

            #region Triggers
            #region Intro Camera
            // introCamera adds no conditions. It hides the interface, blocks input and then plays
            // a camera tour. The tour's order times add up to 0.01 + 3 + 2.5 + 2.5 + 1 + 2.5 + 2.5
            // + 2.5 + 2 + 3 + 3 = 24.51.
            newTrigger = new Trigger();
            newTrigger.idString = "introCamera";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            // The interface is hidden first and input blocked second, and skipIntro2 restores both
            // in the same order. allowInputResult is declared as TriggerResult so it can hold
            // either result kind, which is why each line casts it.
            allowInputResult = new TriggerResultHideInterface();
            ((TriggerResultHideInterface)allowInputResult).hide = true;
            newTrigger.results.Add(allowInputResult);

            allowInputResult = new TriggerResultAllowInput();
            ((TriggerResultAllowInput)allowInputResult).allow = false;
            newTrigger.results.Add(allowInputResult);

            cameraResult = new TriggerResultCameraMove();
            CameraMoveOrder tempMoveOrder;
            tempMoveOrder = new CameraMoveOrder();
            // The first stop, 2800000 + 500000 = 3300000 on x, equals the spawn position. A time
            // of 0.01 makes this order almost a jump.
            tempMoveOrder.endPos = new Vector3(2800000 + 500000, 0, 0);
            tempMoveOrder.clockwise = 1;
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 400000, -400000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 0.01f;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            // The following stops trace the escort route: the cruiser's start, enemy3's fighters
            // near z = 1000000, its frigates, the platforms near z = -1000000, enemy1's command
            // ship, and finally the portal.
            tempMoveOrder.endPos = new Vector3(2600000, 0, 300000);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 400000, -400000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 3;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(1700000, 0, 1000000);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 500000, -500000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.5f;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(300000, 0, 700000);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 600000, -600000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.5f;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(700000, 0, 100000);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 600000, -600000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 1;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(400000, 0, -1300000);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 600000, -600000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.5f;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(-1700000, 0, -800000);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 600000, -600000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.5f;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            // The portal is visited twice. The second order stays on the same spot and only moves
            // the zoom from 600000 to 590000 over a time of 2, holding the view before the camera
            // returns.
            tempMoveOrder.endPos = new Vector3(-3400000, 0, 0);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 600000, -600000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2.5f;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(-3400000, 0, 0);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 590000, -590000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 2;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            // (2500000,0,350000) is the destination that introMove gives the cruiser.
            tempMoveOrder.endPos = new Vector3(2500000, 0, 350000);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 400000, -400000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 3;
            cameraResult.moveOrders.Add(tempMoveOrder);

            tempMoveOrder = new CameraMoveOrder();
            // The tour ends back at the spawn point with the closest zoom, 200000. skipIntro jumps
            // straight to this same position and zoom.
            tempMoveOrder.endPos = new Vector3(2800000 + 500000, 0, 0);
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 200000, -200000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 3;
            cameraResult.moveOrders.Add(tempMoveOrder);

            newTrigger.results.Add(cameraResult);

            triggers.Add(newTrigger);
            #endregion

            #region Skip Intro
            // Pressing Escape marks introCamera satisfied and replaces the tour with a single
            // camera order of time 0 that goes to the tour's final view.
            newTrigger = new Trigger();
            newTrigger.idString = "skipIntro";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            keysCondition = new TriggerConditionKeysPressed();
            keysCondition.keyTypes.Add(Keys.Escape);
            newTrigger.conditions.Add(keysCondition);

            keysPressedResult = new TriggerResultSatisfyTrigger();
            keysPressedResult.triggerStrings.Add("introCamera");
            newTrigger.results.Add(keysPressedResult);

            cameraResult = new TriggerResultCameraMove();
            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder = new CameraMoveOrder();
            tempMoveOrder.endPos = new Vector3(2800000 + 500000, 0, 0);
            // Unlike the tour orders, this one sets absoluteRotation with a zero endRot, so the
            // rotation is fixed as well as the position and zoom.
            tempMoveOrder.endRot = new Vector3(0, 0, 0);
            tempMoveOrder.absoluteRotation = true;
            tempMoveOrder.speed = 100;
            tempMoveOrder.zoomSpeed = 25.0f;
            tempMoveOrder.endZoom = new Vector3(0f, 200000, -200000);
            tempMoveOrder.useTime = true;
            tempMoveOrder.time = 0;
            cameraResult.moveOrders.Add(tempMoveOrder);

            newTrigger.results.Add(cameraResult);

            triggers.Add(newTrigger);
            #endregion

            #region Skip Intro (AFTER Camera Trigger Completed)
            // skipIntro2 waits until introCamera has completed. It then gives back the interface
            // and input that introCamera took away, and satisfies both skipIntro and itself, so
            // the Escape trigger is closed off once the intro is over.
            newTrigger = new Trigger();
            newTrigger.idString = "skipIntro2";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            tempCondition = new TriggerConditionTriggersCompleted();
            tempCondition.triggerStrings.Add("introCamera");
            newTrigger.conditions.Add(tempCondition);

            allowInputResult = new TriggerResultHideInterface();
            ((TriggerResultHideInterface)allowInputResult).hide = false;
            newTrigger.results.Add(allowInputResult);

            allowInputResult = new TriggerResultAllowInput();
            ((TriggerResultAllowInput)allowInputResult).allow = true;
            newTrigger.results.Add(allowInputResult);

            keysPressedResult = new TriggerResultSatisfyTrigger();
            keysPressedResult.triggerStrings.Add("skipIntro");
            keysPressedResult.triggerStrings.Add("skipIntro2");
            newTrigger.results.Add(keysPressedResult);

            triggers.Add(newTrigger);
            #endregion

            #region Escort Intro
            // introMove adds no conditions. It issues three move orders with clearMoveOrders set,
            // and each order finds its unit by type and owner "player" within 10000 of that unit's
            // start point.
            newTrigger = new Trigger();
            newTrigger.idString = "introMove";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            TriggerResultOrderUnits orderUnitsResultObj;
            orderUnitsResultObj = new TriggerResultOrderUnits();
            orderUnitsResultObj.orderType = "move";
            // The first fighter group moves to (2600000 - 170000, 0, 80000 + 353000) = (2430000,
            // 0, 433000).
            orderUnitsResultObj.destination = new Vector3(2600000 - 170000, 0, 80000 + 353000);
            orderUnitsResultObj.updateSelectedIDs = true;
            orderUnitsResultObj.clearMoveOrders = true;
            orderUnitsResultObj.triggerUpdateSelectedIDs.entireMap = false;
            orderUnitsResultObj.triggerUpdateSelectedIDs.position = new Vector3(2600000, 0, 80000);
            orderUnitsResultObj.triggerUpdateSelectedIDs.radius = 10000;
            orderUnitsResultObj.triggerUpdateSelectedIDs.matchType = true;
            orderUnitsResultObj.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnitsResultObj.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            orderUnitsResultObj.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.results.Add(orderUnitsResultObj);

            orderUnitsResultObj = new TriggerResultOrderUnits();
            orderUnitsResultObj.orderType = "move";
            // The second fighter group moves to (2500000 - 100000, 0, 80000 + 220000) = (2400000,
            // 0, 300000).
            orderUnitsResultObj.destination = new Vector3(2500000 - 100000, 0, 80000 + 220000);
            orderUnitsResultObj.updateSelectedIDs = true;
            orderUnitsResultObj.clearMoveOrders = true;
            orderUnitsResultObj.triggerUpdateSelectedIDs.entireMap = false;
            orderUnitsResultObj.triggerUpdateSelectedIDs.position = new Vector3(2500000, 0, 80000);
            orderUnitsResultObj.triggerUpdateSelectedIDs.radius = 10000;
            orderUnitsResultObj.triggerUpdateSelectedIDs.matchType = true;
            orderUnitsResultObj.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnitsResultObj.triggerUpdateSelectedIDs.unitTypes.Add("UFighterGroup");
            orderUnitsResultObj.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.results.Add(orderUnitsResultObj);

            orderUnitsResultObj = new TriggerResultOrderUnits();
            orderUnitsResultObj.orderType = "move";
            // The cruiser is picked within 10000 of (2800000,0,300000) and sent to
            // (2500000,0,350000). That is 300000 lower on x and 50000 higher on z, the same point
            // the camera tour visits near its end.
            orderUnitsResultObj.destination = new Vector3(2500000, 0, 350000);
            orderUnitsResultObj.updateSelectedIDs = true;
            orderUnitsResultObj.clearMoveOrders = true;
            orderUnitsResultObj.triggerUpdateSelectedIDs.entireMap = false;
            orderUnitsResultObj.triggerUpdateSelectedIDs.position = new Vector3(2800000, 0, 300000);
            orderUnitsResultObj.triggerUpdateSelectedIDs.radius = 10000;
            orderUnitsResultObj.triggerUpdateSelectedIDs.matchType = true;
            orderUnitsResultObj.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnitsResultObj.triggerUpdateSelectedIDs.unitTypes.Add("uCruiser1");
            orderUnitsResultObj.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.results.Add(orderUnitsResultObj);

            triggers.Add(newTrigger);
            #endregion

            #region Escort Intro Message
            // introMessage adds no conditions. It shows the objective in a panel with a Next
            // button, using infiniteTime alongside a timeRemaining of 10.
            newTrigger = new Trigger();
            newTrigger.idString = "introMessage";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(inGame);
            messagePanelResult.titleString = "Objectives:";
            messagePanelResult.messageString = "Escort the cruiser through the pirate controlled territories to the exit portal to the east.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90;
            messagePanelResult.timeRemaining = 10;
            messagePanelResult.fontSize = 0.9f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.45f;
            messagePanelResult.textColor = new Color(241, 227, 159, 255);

            newTrigger.results.Add(messagePanelResult);

            triggers.Add(newTrigger);
            #endregion

            #region Set Aggressive
            // setAggressive adds no conditions. It places two identical area markers of size 250
            // on the portal, switches enemy3 to the aggressive stance, and sets the escort's front
            // rotation offset to 0.
            newTrigger = new Trigger();
            newTrigger.idString = "setAggressive";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            areaMarker = new TriggerResultDisplayAreaMarker();
            areaMarker.position = new Vector3(-3400000, 0, 0);
            areaMarker.size = 250;
            areaMarker.rotation = new Vector3(0, 0, 0);
            areaMarker.Init(inGame);
            newTrigger.results.Add(areaMarker);

            areaMarker = new TriggerResultDisplayAreaMarker();
            areaMarker.position = new Vector3(-3400000, 0, 0);
            areaMarker.size = 250;
            areaMarker.rotation = new Vector3(0, 0, 0);
            areaMarker.Init(inGame);
            newTrigger.results.Add(areaMarker);

            setStanceResult = new TriggerResultSetUnitStance();
            setStanceResult.updateSelectedIDs = true;
            // Using entireMap with matchType false selects every unit owned by enemy3, whatever
            // its type.
            setStanceResult.triggerUpdateSelectedIDs.entireMap = true;
            setStanceResult.triggerUpdateSelectedIDs.matchType = false;
            setStanceResult.triggerUpdateSelectedIDs.matchPlayer = true;
            setStanceResult.triggerUpdateSelectedIDs.owners.Add("enemy3");
            setStanceResult.stance = "aggressive";
            newTrigger.results.Add(setStanceResult);

            setCruiserDirResult = new TriggerResultSetCruiserDir();
            setCruiserDirResult.frontRotationOffset = 0;
            setCruiserDirResult.updateSelectedIDs = true;
            setCruiserDirResult.triggerUpdateSelectedIDs.entireMap = false;
            setCruiserDirResult.triggerUpdateSelectedIDs.position = new Vector3(2800000, 0, 300000);
            // This radius is 100000, ten times the 10000 used by the other cruiser selectors. With
            // matchPlayer false, a uCruiser1 of any owner near the start point matches.
            setCruiserDirResult.triggerUpdateSelectedIDs.radius = 100000;
            setCruiserDirResult.triggerUpdateSelectedIDs.matchType = true;
            setCruiserDirResult.triggerUpdateSelectedIDs.unitTypes.Add("uCruiser1");
            setCruiserDirResult.triggerUpdateSelectedIDs.matchPlayer = false;
            newTrigger.results.Add(setCruiserDirResult);

            triggers.Add(newTrigger);
            #endregion

            #region Condition Victory Pre Conditions
            // Victory requires the escorted cruiser to be inside a radius of 300000 around the
            // portal. The cruiser is identified as a uCruiser1 of any owner within 10000 of its
            // start point. Because updateSelectedIDsOnce is set and the selector is pinned to that
            // start point, the point only finds the ship before it has moved away.
            newTrigger = new Trigger();
            newTrigger.idString = "victoryPreConditions";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            TriggerConditionUnitsInArea unitsInAreaConditionObj;
            unitsInAreaConditionObj = new TriggerConditionUnitsInArea();
            unitsInAreaConditionObj.position = new Vector3(-3400000, 0, 0);
            unitsInAreaConditionObj.radius = 300000;
            unitsInAreaConditionObj.updateSelectedIDs = true;
            unitsInAreaConditionObj.updateSelectedIDsOnce = true;
            unitsInAreaConditionObj.triggerUpdateSelectedIDs.entireMap = false;
            unitsInAreaConditionObj.triggerUpdateSelectedIDs.position = new Vector3(2800000, 0, 300000);
            unitsInAreaConditionObj.triggerUpdateSelectedIDs.radius = 10000;
            unitsInAreaConditionObj.triggerUpdateSelectedIDs.matchType = true;
            unitsInAreaConditionObj.triggerUpdateSelectedIDs.matchPlayer = false;
            unitsInAreaConditionObj.triggerUpdateSelectedIDs.unitTypes.Add("uCruiser1");
            newTrigger.conditions.Add(unitsInAreaConditionObj);

            triggers.Add(newTrigger);
            #endregion

            #region Condition Victory
            // victoryConditions needs victoryPreConditions completed and then a timer of 1, with
            // waitForOtherConditions set and not tied to the system. Its results come from
            // AddVictoryTriggerResults, and its idString is the one the victory outcome lists.
            newTrigger = new Trigger();
            newTrigger.idString = "victoryConditions";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            tempCondition = new TriggerConditionTriggersCompleted();
            tempCondition.triggerStrings.Add("victoryPreConditions");
            newTrigger.conditions.Add(tempCondition);

            timerCondition = new TriggerConditionTimer();
            timerCondition.timeRemaining = 1;
            timerCondition.tiedToSystem = false;
            timerCondition.waitForOtherConditions = true;
            newTrigger.conditions.Add(timerCondition);

            AddVictoryTriggerResults(inGame, newTrigger);

            triggers.Add(newTrigger);
            #endregion

            #region Condition Defeat Pre Conditions
            // Defeat begins when the escorted cruiser is destroyed. The cruiser is picked the same
            // way as for victory, within 10000 of its start point, with any owner and
            // updateSelectedIDsOnce set.
            newTrigger = new Trigger();
            newTrigger.idString = "defeatPreConditions";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            TriggerConditionUnitsDestroyed2 destroyedCondition;
            destroyedCondition = new TriggerConditionUnitsDestroyed2();
            destroyedCondition.updateSelectedIDs = true;
            destroyedCondition.updateSelectedIDsOnce = true;
            destroyedCondition.triggerUpdateSelectedIDs.entireMap = false;
            destroyedCondition.triggerUpdateSelectedIDs.position = new Vector3(2800000, 0, 300000);
            destroyedCondition.triggerUpdateSelectedIDs.radius = 10000;
            destroyedCondition.triggerUpdateSelectedIDs.matchType = true;
            destroyedCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            destroyedCondition.triggerUpdateSelectedIDs.unitTypes.Add("uCruiser1");
            newTrigger.conditions.Add(destroyedCondition);

            triggers.Add(newTrigger);
            #endregion

            #region Condition Defeat
            // defeatConditions follows defeatPreConditions with a timer of 1 not tied to the
            // system, and takes its results from AddDefeatTriggerResults. Its idString must match
            // the defeat outcome's outcomeConditionTriggers entry.
            newTrigger = new Trigger();
            newTrigger.idString = "defeatConditions";
            newTrigger.triggerSets.Add(newOption.triggerSet);

            tempCondition = new TriggerConditionTriggersCompleted();
            tempCondition.triggerStrings.Add("defeatPreConditions");
            newTrigger.conditions.Add(tempCondition);

            timerCondition = new TriggerConditionTimer();
            timerCondition.timeRemaining = 1;
            timerCondition.tiedToSystem = false;
            newTrigger.conditions.Add(timerCondition);

            AddDefeatTriggerResults(inGame, newTrigger);

            triggers.Add(newTrigger);
            #endregion
            #endregion
        }
    }
}
