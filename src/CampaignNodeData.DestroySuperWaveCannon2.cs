/*
 * Builds one campaign node from fixed data: a battle in which an enemy base carrying a super wave
 * cannon moves around the map while the player must destroy the cannon before it fires on a second
 * moon position. The method sets the level size, clears and refills enemyPlayers with three
 * computer fleets, and appends two dialogue screens. The first screen's battle option runs trigger
 * set 1, and every trigger appended here belongs to that set. The triggers chain through their
 * idString values, since later conditions and results name earlier triggers, so any renamed
 * idString must be renamed in every triggerStrings list and in outcomeConditionTriggers too.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Fills this node's level settings, fleets, dialogue screens and triggers from constants.
        /// inSeed is only passed on to InitDialogue for the battle-results screens. inGame supplies
        /// the store setup, unit-type lookups, new campaign unit ids and the Init calls of trigger
        /// results. Only enemyPlayers is cleared here. dialogueScreens and triggers are only
        /// appended to, so whatever they already held stays ahead of the entries added below.
        /// </summary>
        public void NodeDestroySuperWaveCannon2(Game1 inGame, int inSeed)
        {
            this.levelTypeString    = "campaignSkirmishBase";
            this.levelTypeString2   = "destroySuperWaveCannon";

			// The coordinates used further down reach at most 1,900,000 on the X or Z axis, under
			// half of this 4,500,000 width and length.
			this.levelSystemWidth = 4500000;
            this.levelSystemLength = 4500000;
            this.levelType = (0x1);

            SetupStore(inGame);

            //Units:

            enemyPlayers.Clear();

            //Enemy:
            CampaignFleetData currentFleet;

            // The first fleet holds the stationary base and its escorts, with no portal and with
            // normal behaviours and production turned off. Triggers later pick out its
            // CommandCenter and superLaser by matching both the type string and the owner
            // "enemy1", so this owner string and those type strings must stay in step with the
            // trigger selections.
            currentFleet = new CampaignFleetData();
            currentFleet.owner = "enemy1";
            currentFleet.faction = "empire";
            currentFleet.color = Color.Red;
            currentFleet.team = 2;
            currentFleet.hasFleetPortal = false;
            currentFleet.useNormalBehaviors = false;
            currentFleet.productionEnabled = false;
            // Only this fleet sets startingTechLevel. minimumAggression 20 is shared with the
            // second fleet, and the allied fleet leaves it unset.
            currentFleet.startingTechLevel = 4;
            currentFleet.minimumAggression = 20;

            //defensive fighters
            CampaignFleetMakeup currentFleetMakeup;
            // Escort groups are sized by percent, while the structure entries below set percent to
            // 0 and give an explicit number instead.
            currentFleetMakeup = new CampaignFleetMakeup();
            currentFleetMakeup.type = "fighterGroup";
            currentFleetMakeup.percent = .1f;
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            //defensive heavy fighters
            currentFleetMakeup = new CampaignFleetMakeup();
            currentFleetMakeup.type = "heavyFighterGroup";
            currentFleetMakeup.percent = .1f;
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            // The base itself: exactly one CommandCenter, placed by hasSpecialStartPos at a
            // computed point rather than wherever the fleet would otherwise start.
            currentFleetMakeup = new CampaignFleetMakeup();
            currentFleetMakeup.type = "CommandCenter";
            currentFleetMakeup.percent = 0;
            currentFleetMakeup.number = 1;
            currentFleetMakeup.hasSpecialStartPos = true;
            // The start point is polar: angle π/2 at radius 1.52 × 1,000,000. Cos(π/2) is only
            // about 6e-17, so X comes out as roughly 1e-10, which is effectively 0, and Z is
            // 1,520,000. That gives (≈0, 0, 1,520,000), which is also the first patrol point
            // produced later at loop index 0.
            Vector3 specialStartPos = new Vector3(0, 0, 0);
            float specialDistance = 1.52f * 1000000;
            specialStartPos.X = specialDistance * (float)Math.Cos(Math.PI / 2);
            specialStartPos.Y = 0;
            specialStartPos.Z = specialDistance * (float)Math.Sin(Math.PI / 2);
            currentFleetMakeup.specialStartPos = specialStartPos;

            // Subsystem buildings ride on the CommandCenter entry by offset, and all offsets keep
            // Y at 0. The superLaser is the one the trigger logic targets for ignoring AI, timer
            // reset, firing, the minimap line and the victory check.
            SubSystemBuilding subSystemBuilding;
            subSystemBuilding = new SubSystemBuilding();
            subSystemBuilding.type = "superLaser";
            subSystemBuilding.offset = new Vector3(-50000, 0, -10000);
            // The superLaser is the only subsystem here given an explicit rotation. The reactors
            // keep their defaults.
            subSystemBuilding.rotation = 4.1887903f;
            currentFleetMakeup.subSystemBuildings.Add(subSystemBuilding);

            subSystemBuilding = new SubSystemBuilding();
            // The reactors use four different offsets, all with negative X and Z, grouped on one
            // side of the base.
            subSystemBuilding.type = "reactor";
            subSystemBuilding.offset = new Vector3(-30000, 0, -60000);
            currentFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            currentFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            subSystemBuilding = new SubSystemBuilding();
            subSystemBuilding.type = "reactor";
            subSystemBuilding.offset = new Vector3(-80000, 0, -80000);
            currentFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            currentFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            subSystemBuilding = new SubSystemBuilding();
            subSystemBuilding.type = "reactor";
            subSystemBuilding.offset = new Vector3(-80000, 0, -50000);
            currentFleetMakeup.subSystemBuildings.Add(subSystemBuilding);
            subSystemBuilding = new SubSystemBuilding();
            subSystemBuilding.type = "reactor";
            subSystemBuilding.offset = new Vector3(-70000, 0, -80000);
            currentFleetMakeup.subSystemBuildings.Add(subSystemBuilding);

            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            enemyPlayers.Add(currentFleet);

            //enemy main force
            currentFleet = new CampaignFleetData();
            currentFleet.owner = "enemy2";
            currentFleet.faction = "empire";
            currentFleet.campaignRushOverride = true;
            currentFleet.color = Color.Red;
            currentFleet.team = 2;
            currentFleet.hasFleetPortal = true;
            currentFleet.useNormalBehaviors = false;
            currentFleet.productionEnabled = false;
            currentFleet.minimumAggression = 20;

            //fighters
            currentFleetMakeup = new CampaignFleetMakeup();
            currentFleetMakeup.type = "fighterGroup";
            currentFleetMakeup.percent = .4f;
            // With startInPortal and hasFleetPortal, the groups arrive in timed waves rather than
            // at mission start. Fighters and heavy fighters come at 30, two frigate groups at 60,
            // and two more groups at 90, each wave 30 later than the previous one.
            currentFleetMakeup.startInPortal = true;
            currentFleetMakeup.timeToSpawn = 30;
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            //heavy fighters
            currentFleetMakeup = new CampaignFleetMakeup();
            currentFleetMakeup.type = "heavyFighterGroup";
            currentFleetMakeup.percent = .4f;
            currentFleetMakeup.startInPortal = true;
            currentFleetMakeup.timeToSpawn = 30;
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            //Frigates
            currentFleetMakeup = new CampaignFleetMakeup();
            currentFleetMakeup.type = "frigate1Group";
            currentFleetMakeup.percent = .25f;
            currentFleetMakeup.startInPortal = true;
            currentFleetMakeup.timeToSpawn = 60;
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            currentFleetMakeup = new CampaignFleetMakeup();
            currentFleetMakeup.type = "frigate4Group";
            currentFleetMakeup.percent = .25f;
            currentFleetMakeup.startInPortal = true;
            currentFleetMakeup.timeToSpawn = 60;
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            //Destroyers
            currentFleetMakeup = new CampaignFleetMakeup();
            // The last wave pairs frigate2Group at .15 with a second frigate4Group entry at .25.
            // The same type string can appear in more than one makeup entry with its own percent
            // and spawn time.
            currentFleetMakeup.type = "frigate2Group";
            currentFleetMakeup.percent = .15f;
            currentFleetMakeup.startInPortal = true;
            currentFleetMakeup.timeToSpawn = 90;
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            currentFleetMakeup = new CampaignFleetMakeup();
            currentFleetMakeup.type = "frigate4Group";
            currentFleetMakeup.percent = .25f;
            currentFleetMakeup.startInPortal = true;
            currentFleetMakeup.timeToSpawn = 90;
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            enemyPlayers.Add(currentFleet);

            //allied moon defenses
            currentFleet = new CampaignFleetData();
            // Despite the "enemy3" owner string, this fleet is on team 1 with the union faction.
            // It is listed in alliesList of the battle option below, so its side comes from team
            // and list membership rather than from the owner name.
            currentFleet.owner = "enemy3";
            currentFleet.faction = "union";
            currentFleet.color = Color.Yellow;
            currentFleet.team = 1;
            currentFleet.hasFleetPortal = false;
            currentFleet.useNormalBehaviors = false;
            currentFleet.productionEnabled = false;

            //mines
            currentFleetMakeup = new CampaignFleetMakeup();
            // Fixed-count structures anchored to named celestial bodies. There are 25 mines around
            // "moon1" and 7 planet cannons around "moon4", both built at the same (1000, 0, 0)
            // offset from their body.
            currentFleetMakeup.type = "mine";
            currentFleetMakeup.percent = 0;
            currentFleetMakeup.number = 25;
            currentFleetMakeup.celestialBodyName = "moon1";
            currentFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            //planet cannons
            currentFleetMakeup = new CampaignFleetMakeup();
            currentFleetMakeup.type = "planetCannon";
            currentFleetMakeup.percent = 0;
            currentFleetMakeup.number = 7;
            currentFleetMakeup.celestialBodyName = "moon4";
            currentFleetMakeup.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            currentFleet.fleetMakeup.Add(currentFleetMakeup);

            enemyPlayers.Add(currentFleet);

            CampaignDialogueData currentDialogueData;
            CampaignDialogueOption currentDialogueOption;

            currentDialogueData = new CampaignDialogueData();
            // The opening screen of this node. Its first option starts the battle and carries both
            // battle outcomes, while its second option skips to the avoid screen.
            currentDialogueData.eventDescription = "An imperial strike force has been dispatched to this sector to destroy a moon which our allies are using for mining operations. Destroy the enemy superweapon before it can fire on the moon.";
            currentDialogueData.eventImageDescription = "[image][5.377][7.5][FSEmpire][b][L][.025]\n ";

            //the following dialogue player battle code is all in the first option since the first
            //option is the only one that involves fighting.

            currentDialogueOption = new CampaignDialogueOption();
            // triggerSet 1 ties this option to every trigger below whose triggerSets contains 1.
            // Both battle outcomes copy the value from this option rather than restating it.
            currentDialogueOption.optionText = "1. Defend the moon";
            currentDialogueOption.resultType = "battle";
            currentDialogueOption.triggerSet = 1;
            currentDialogueOption.conditionsDefeat = 0;
            currentDialogueOption.conditionsVictory = 0;
            // Sides are named by owner strings, so these must match the owner fields set on the
            // three fleets above.
            currentDialogueOption.enemiesList.Add("enemy1");
            currentDialogueOption.enemiesList.Add("enemy2");
            currentDialogueOption.alliesList.Add("enemy3");

            Trigger currentTrigger;
            TriggerConditionTimer currentTimer;
            // This thirty-second timer is the only one here tied to a system (systemID 1). The
            // intro and mission timers all set tiedToSystem to false.
            currentTrigger = new Trigger();
            currentTrigger.idString = "conditionTime1";
            currentTrigger.triggerSets.Add(1);
            currentTimer = new TriggerConditionTimer();
            currentTimer.timeRemaining = 30;
            currentTimer.tiedToSystem = true;
            currentTimer.systemID = 1;
            currentTrigger.conditions.Add(currentTimer);
            this.triggers.Add(currentTrigger);

            CampaignBattleOutcome currentOutcome;

            // The victory outcome. It names "victoryConditions" as its condition trigger and then
            // plays three screens in list order: the generic battle results, the reward choice,
            // and the "Empty sector" text that matches its reconDescription.
            currentOutcome = new CampaignBattleOutcome();
            currentOutcome.triggerSet = currentDialogueOption.triggerSet;
            currentOutcome.reconDescription = "Empty sector";
            currentOutcome.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData currentDialogueData2;

            currentDialogueData2 = new CampaignDialogueData();
            // InitDialogue fills this screen from a named template with the node's seed and the
            // value 3, so the same template call opens both outcomes.
            currentDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            currentOutcome.resultDialogueData.Add(currentDialogueData2);

            currentDialogueData2 = new CampaignDialogueData();
            currentDialogueData2.eventDescription = "You have destroyed the superweapon and protected our outpost in this sector.\n\nChoose your reward below.";
            
            CampaignDialogueOption currentDialogueOption2;
            currentDialogueOption2 = new CampaignDialogueOption();
            currentDialogueOption2.optionText = "1. Accept Reward: Vulture Frigate Group x 2";
            currentDialogueOption2.resultType = "continue";
            CampaignFleetUnit currentFleetUnit;
            // Each reward unit starts at full health, read from the unit type's maxHealth. It gets
            // its own id from a separate NextNewCampaignUnitID call, which is why the two
            // identical frigate groups are built one after the other instead of sharing one
            // object.
            currentFleetUnit = new CampaignFleetUnit();
            currentFleetUnit.type = "frigate1GroupU";
            currentFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(currentFleetUnit.type).maxHealth;
            currentFleetUnit.id = inGame.NextNewCampaignUnitID();

            currentDialogueOption2.unitsToGive.Add(currentFleetUnit);

            currentFleetUnit = new CampaignFleetUnit();

            currentFleetUnit.type = "frigate1GroupU";
            currentFleetUnit.currentHealth = inGame.LookupUnitTypeInfo(currentFleetUnit.type).maxHealth;
            currentFleetUnit.id = inGame.NextNewCampaignUnitID();

            currentDialogueOption2.unitsToGive.Add(currentFleetUnit);

            currentDialogueData2.dialogueOptions.Add(currentDialogueOption2);

            currentDialogueOption2 = new CampaignDialogueOption();

            // The alternative reward is ore instead of units. Each option carries its own payload,
            // and picking either one continues the campaign.
            currentDialogueOption2.optionText = "2. Accept Reward: 600 ore";
            currentDialogueOption2.resultType = "continue";
            currentDialogueOption2.oreToGive = 600;

            currentDialogueData2.dialogueOptions.Add(currentDialogueOption2);

            currentOutcome.resultDialogueData.Add(currentDialogueData2);

            currentDialogueData2 = new CampaignDialogueData();
            currentDialogueData2.eventDescription = "Empty sector";

            currentDialogueOption2 = new CampaignDialogueOption();
            currentDialogueOption2.optionText = "1. Continue";
            currentDialogueOption2.resultType = "continue";
            currentDialogueData2.dialogueOptions.Add(currentDialogueOption2);

            currentOutcome.resultDialogueData.Add(currentDialogueData2);

            currentDialogueData.battleOutcomes.Add(currentOutcome);

            // The second outcome has the same trigger set and recon text, but no entry in
            // outcomeConditionTriggers. Its screens report the moon as lost and describe the
            // sector as having once held an allied outpost.
            currentOutcome = new CampaignBattleOutcome();
            currentOutcome.triggerSet = currentDialogueOption.triggerSet;
            currentOutcome.reconDescription = "Empty sector";

            currentDialogueData2 = new CampaignDialogueData();
            currentDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            currentOutcome.resultDialogueData.Add(currentDialogueData2);

            currentDialogueData2 = new CampaignDialogueData();
            currentDialogueData2.eventDescription = "You have failed to protect the moon";

            currentDialogueOption2 = new CampaignDialogueOption();
            currentDialogueOption2.optionText = "1. Continue";
            currentDialogueOption2.resultType = "continue";
            currentDialogueData2.dialogueOptions.Add(currentDialogueOption2);

            currentOutcome.resultDialogueData.Add(currentDialogueData2);

            currentDialogueData2 = new CampaignDialogueData();

            currentDialogueData2.eventDescription = "There was once an allied outpost on a moon in this sector.";

            currentDialogueOption2 = new CampaignDialogueOption();
            currentDialogueOption2.optionText = "1. Continue";
            currentDialogueOption2.resultType = "continue";
            currentDialogueData2.dialogueOptions.Add(currentDialogueOption2);

            currentOutcome.resultDialogueData.Add(currentDialogueData2);

            currentDialogueData.battleOutcomes.Add(currentOutcome);

            // The battle option is attached to the screen only after both outcomes are in place.
            // Adding it before the leave option keeps the list order matching the "1." and "2."
            // labels.
            currentDialogueData.dialogueOptions.Add(currentDialogueOption);

            currentDialogueOption = new CampaignDialogueOption();
            currentDialogueOption.optionText = "2. Leave them alone";
            currentDialogueOption.resultType = "changeScreen";
            // The leave option changes screen through a single CampaignPossibleNextScreen built
            // with 1 and 1f. The "Your fleet avoids this sector." screen is the second one this
            // method appends.
            currentDialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1f));
            currentDialogueData.dialogueOptions.Add(currentDialogueOption);

            this.dialogueScreens.Add(currentDialogueData);

            currentDialogueData = new CampaignDialogueData();
            currentDialogueData.eventDescription = "Your fleet avoids this sector.";

            currentDialogueOption = new CampaignDialogueOption();
            currentDialogueOption.optionText = "1. Continue";
            currentDialogueOption.resultType = "continue";
            currentDialogueData.dialogueOptions.Add(currentDialogueOption);

            this.dialogueScreens.Add(currentDialogueData);

            //------------------------------------------------------------------------
            //trigger set 1: defend the outpost:

            //command center doesn't shoot
            Trigger ignoreCommander;
            // Opening shot trigger. It has no condition of its own, and its results run as listed.
            // The base and its cannon are first removed from AI control, then the cannon's
            // countdown is zeroed, then it fires at the first moon position, and finally the
            // interface is hidden and input blocked for the intro.
            ignoreCommander = new Trigger();
            ignoreCommander.idString = "setIgnoredUnits";
            ignoreCommander.triggerSets.Add(1);

            // Each result picks its units across the whole map by matching both type and owner.
            // With matchPlayer set, an empire CommandCenter belonging to the other enemy fleet
            // would not be selected.
            TriggerResultIgnoreUnitAI triggerResultIgnoreUnitAI = new TriggerResultIgnoreUnitAI();
            triggerResultIgnoreUnitAI.Init(inGame);
            triggerResultIgnoreUnitAI.updateSelectedIDs = true;
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchType = true;
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            ignoreCommander.results.Add(triggerResultIgnoreUnitAI);

            //lasers don't shoot

            triggerResultIgnoreUnitAI = new TriggerResultIgnoreUnitAI();
            triggerResultIgnoreUnitAI.Init(inGame);
            triggerResultIgnoreUnitAI.updateSelectedIDs = true;
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchType = true;
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            triggerResultIgnoreUnitAI.triggerUpdateSelectedIDs.owners.Add("enemy1");
            ignoreCommander.results.Add(triggerResultIgnoreUnitAI);

            //countdown gets set to zero
            TriggerResultSetSWTimer triggerResultSetSWTimer = new TriggerResultSetSWTimer();
            triggerResultSetSWTimer.Init(inGame);
            triggerResultSetSWTimer.superWeaponCountdown = 0;
            triggerResultSetSWTimer.updateSelectedIDs = true;
            triggerResultSetSWTimer.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultSetSWTimer.triggerUpdateSelectedIDs.matchType = true;
            triggerResultSetSWTimer.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultSetSWTimer.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            triggerResultSetSWTimer.triggerUpdateSelectedIDs.owners.Add("enemy1");
            ignoreCommander.results.Add(triggerResultSetSWTimer);

            //actually fire the weapon

            TriggerResultFireSW triggerResultFireSW;
            triggerResultFireSW = new TriggerResultFireSW();
            triggerResultFireSW.Init(inGame);
            triggerResultFireSW.firingPlanetLaser = true;
            // (-800000, 0, 1700000) is reused below as the position where the timer and patrol
            // triggers look for a destroyed moon, and as the point the intro camera swings to.
            triggerResultFireSW.targetPosition = new Vector3(-800000, 0, 1700000);
            triggerResultFireSW.updateSelectedIDs = true;
            triggerResultFireSW.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultFireSW.triggerUpdateSelectedIDs.matchType = true;
            triggerResultFireSW.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultFireSW.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            triggerResultFireSW.triggerUpdateSelectedIDs.owners.Add("enemy1");
            ignoreCommander.results.Add(triggerResultFireSW);

            // Hiding the interface and disabling input last until introMessageClosed reverses both
            // once the objectives panel has been dismissed.
            TriggerResultHideInterface trip = new TriggerResultHideInterface();
            trip.hide = true;
            ignoreCommander.results.Add(trip);

            TriggerResultAllowInput tray = new TriggerResultAllowInput();
            tray.allow = false;
            ignoreCommander.results.Add(tray);

            triggers.Add(ignoreCommander);

            //start the camera intro

            Trigger introCamera;

            Trigger introMessage;

            //start camera trigger

            introCamera = new Trigger();
            // First intro shot: a typed banner shown for 12 at typing speed 30, plus one camera
            // result with five move orders. The orders' time values add up to 19.51 (0.01 + 7 + 7
            // + 2.5 + 3).
            introCamera.idString = "cameraIntro1";
            introCamera.triggerSets.Add(1);
            TriggerResultDisplayMessage messageResultIntro = new TriggerResultDisplayMessage();
            messageResultIntro.Init(inGame);
            messageResultIntro.messageString = "An enemy base armed with a super wave cannon has arrived in this sector.";
            messageResultIntro.typeText = true;
            messageResultIntro.fontSize = 1.5f;
            messageResultIntro.fontType = 1;
			messageResultIntro.typingSpeed = 30f;
            messageResultIntro.timeRemaining = 12;
            messageResultIntro.screenPosition = new Vector2(0, 0);
            messageResultIntro.backgroundOffset.X = 0;
            messageResultIntro.backgroundOffset.Y = 0;
            messageResultIntro.hasCustomDimensions = true;
            // customDimensions is 1 by 0.1 with the text centred both ways, giving a wide, short
            // banner at screen position (0, 0).
            messageResultIntro.customDimensions.X = 1;
            messageResultIntro.customDimensions.Y = 0.1f;
            messageResultIntro.usesScrollPanel = false;
            messageResultIntro.messageTextCentered = true;
            messageResultIntro.messageTextCenteredVert = true;
            introCamera.results.Add(messageResultIntro);

            TriggerResultCameraMove triggerResultCameraMove;

            triggerResultCameraMove = new TriggerResultCameraMove();

            CameraMoveOrder newMoveOrder;

            //camera is pulled out

            newMoveOrder = new CameraMoveOrder();
            // The first order has time 0.01, so the camera is placed at this pulled-out position
            // almost at once before the slower approach begins.
            newMoveOrder.endPos = new Vector3(-3000000, 0, -1500000);
            newMoveOrder.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            newMoveOrder.clockwise = 1.0f;
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 1000000, -1750000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = .01f;

            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            //camera approaches weapon

            Vector3 destinationPoint = new Vector3(0, 0, 0);
            float distance1;
            distance1 = 1.52f * 1000000;
            destinationPoint.X = distance1 * (float)Math.Cos(Math.PI / 2);
            destinationPoint.Y = 0;
            destinationPoint.Z = distance1 * (float)Math.Sin(Math.PI / 2);
            destinationPoint.Z -= 50000;

            newMoveOrder = new CameraMoveOrder();
            newMoveOrder.endPos = destinationPoint;
            newMoveOrder.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 400000, -400000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = 7;

            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            // The same point again with a different yaw and the zoom Y dropped from 400,000 to
            // 200,000, so this order only turns and lowers the view.
            newMoveOrder = new CameraMoveOrder();
            newMoveOrder.endPos = destinationPoint;
            newMoveOrder.endRot = new Vector3(0, 1.8849556f, 0);
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 200000, -400000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = 7;
            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            //swing around to look at the target

            newMoveOrder = new CameraMoveOrder();
            // The last two orders sit on the first target position. One holds at yaw 0, and the
            // next turns while the zoom tightens from -300,000 to -200,000.
            newMoveOrder.endPos = new Vector3(-800000, 0, 1700000);
            newMoveOrder.endRot = new Vector3(0, 0, 0);
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 200000, -300000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = 2.5f;
            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            newMoveOrder = new CameraMoveOrder();
            newMoveOrder.endPos = new Vector3(-800000, 0, 1700000);
            newMoveOrder.endRot = new Vector3(0, 4.3982296f, 0);
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 200000, -200000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = 3;
            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            introCamera.results.Add(triggerResultCameraMove);

            triggers.Add(introCamera);

            //unpause trigger

            Trigger unpauseTrigger = new Trigger();
            unpauseTrigger.idString = "unpause1";
            unpauseTrigger.triggerSets.Add(1);

            TriggerConditionTriggersCompleted triggerConditionTriggersCompleted;

            triggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            triggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro1");
            unpauseTrigger.conditions.Add(triggerConditionTriggersCompleted);

            TriggerResultTogglePause triggerResultTogglePause = new TriggerResultTogglePause();
            triggerResultTogglePause.pauseState = false;
            unpauseTrigger.results.Add(triggerResultTogglePause);

            //camera triggers

            triggerResultCameraMove = new TriggerResultCameraMove();

            //camera holds on the target

            newMoveOrder = new CameraMoveOrder();
            newMoveOrder.endPos = new Vector3(-800000, 0, 1700000);
            newMoveOrder.endRot = new Vector3(0, 0, 0);
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 200000, -300000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = 4;
            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            unpauseTrigger.results.Add(triggerResultCameraMove);

            triggers.Add(unpauseTrigger);

            //camera 2

            introCamera = new Trigger();
            introCamera.idString = "cameraIntro2";
            introCamera.triggerSets.Add(1);

            triggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            triggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro1");
            introCamera.conditions.Add(triggerConditionTriggersCompleted);

            TriggerConditionTimer timerIntro;

            timerIntro = new TriggerConditionTimer();
            timerIntro.timeRemaining = 4;
            timerIntro.tiedToSystem = false;

            introCamera.conditions.Add(timerIntro);

            messageResultIntro = new TriggerResultDisplayMessage();
            messageResultIntro.Init(inGame);
            messageResultIntro.messageString = "Destroy the superweapon before it can fire at its next target.";
            messageResultIntro.typeText = true;
            messageResultIntro.fontSize = 1.5f;
            messageResultIntro.fontType = 1;
			messageResultIntro.typingSpeed = 30f;
            messageResultIntro.timeRemaining = 12;
            messageResultIntro.screenPosition = new Vector2(0, 0);
            messageResultIntro.backgroundOffset.X = 0;
            messageResultIntro.backgroundOffset.Y = 0;
            messageResultIntro.hasCustomDimensions = true;
            messageResultIntro.customDimensions.X = 1;
            messageResultIntro.customDimensions.Y = 0.1f;
            messageResultIntro.usesScrollPanel = false;
            messageResultIntro.messageTextCentered = true;
            messageResultIntro.messageTextCenteredVert = true;
            introCamera.results.Add(messageResultIntro);

            triggerResultCameraMove = new TriggerResultCameraMove();

            newMoveOrder = new CameraMoveOrder();
            // Three moves of 3 each run from near the first target southwards. The last two set
            // clockwise to -1.0, opposite to the 1.0 used on the opening pull-out and in
            // cameraIntro3, and they end with Z at -1,900,000, the same Z as the second firing
            // target.
            newMoveOrder.endPos = new Vector3(-800000, 0, -100000);
            newMoveOrder.endRot = new Vector3(0, 0, 0);
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 200000, -600000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = 3;
            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            newMoveOrder = new CameraMoveOrder();
            newMoveOrder.endPos = new Vector3(-800000, 0, -1900000);
            newMoveOrder.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            newMoveOrder.clockwise = -1.0f;
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 200000, -900000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = 3;
            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            newMoveOrder = new CameraMoveOrder();
            newMoveOrder.endPos = new Vector3(-500000, -100000, -1900000);
            newMoveOrder.endRot = new Vector3(0, MathHelper.Pi, 0);
            newMoveOrder.clockwise = -1.0f;
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 200000, -900000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = 3;
            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            introCamera.results.Add(triggerResultCameraMove);

            triggers.Add(introCamera);

            //camera 3

            introCamera = new Trigger();
            // cameraIntro3 follows cameraIntro2 after a further 2 and ends at (-1900000, 0,
            // -1900000) with zoom (0, 200000, -200000). skipIntro2 jumps the camera to that same
            // place.
            introCamera.idString = "cameraIntro3";
            introCamera.triggerSets.Add(1);

            triggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            triggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro2");
            introCamera.conditions.Add(triggerConditionTriggersCompleted);

            timerIntro = new TriggerConditionTimer();
            timerIntro.timeRemaining = 2;
            timerIntro.tiedToSystem = false;

            introCamera.conditions.Add(timerIntro);

            triggerResultCameraMove = new TriggerResultCameraMove();

            newMoveOrder = new CameraMoveOrder();
            newMoveOrder.endPos = new Vector3(-1900000, 0, -1900000);
            newMoveOrder.endRot = new Vector3(0, MathHelper.PiOver2, 0);
            newMoveOrder.clockwise = 1.0f;
            newMoveOrder.speed = 100;
            newMoveOrder.zoomSpeed = 25;
            newMoveOrder.endZoom = new Vector3(0, 200000, -200000);
            newMoveOrder.useTime = true;
            newMoveOrder.time = 3;
            triggerResultCameraMove.moveOrders.Add(newMoveOrder);

            introCamera.results.Add(triggerResultCameraMove);

            triggers.Add(introCamera);

            //pause system initially so we see camera move

            Trigger pauseSystem = new Trigger();
            // The system is paused 16.1 after the intro starts. The timer is not tied to a system.
            // unpause1 is the trigger that turns the pause off again, once cameraIntro1 completes.
            pauseSystem.idString = "pauseSystem";
            pauseSystem.triggerSets.Add(1);

            timerIntro = new TriggerConditionTimer();
            timerIntro.timeRemaining = 16.1f;
            timerIntro.tiedToSystem = false;
            pauseSystem.conditions.Add(timerIntro);

            triggerResultTogglePause = new TriggerResultTogglePause();
            triggerResultTogglePause.pauseState = true;
            pauseSystem.results.Add(triggerResultTogglePause);

            triggers.Add(pauseSystem);

            //skip intro

            Trigger skipIntro = new Trigger();
            // Pressing Escape marks all five intro triggers as satisfied: the three camera shots,
            // the unpause and the pause. This lets the chain that waits on cameraIntro3 go ahead
            // without waiting for the camera.
            skipIntro.idString = "skipIntro";
            skipIntro.triggerSets.Add(1);

            TriggerConditionKeysPressed triggerConditionKeysPressed;
            triggerConditionKeysPressed = new TriggerConditionKeysPressed();
            triggerConditionKeysPressed.keyTypes.Add(Keys.Escape);
            skipIntro.conditions.Add(triggerConditionKeysPressed);

            TriggerResultSatisfyTrigger intro1Satisfy;
            intro1Satisfy = new TriggerResultSatisfyTrigger();
            intro1Satisfy.triggerStrings.Add("cameraIntro1");
            intro1Satisfy.triggerStrings.Add("cameraIntro2");
            intro1Satisfy.triggerStrings.Add("cameraIntro3");
            intro1Satisfy.triggerStrings.Add("unpause1");
            intro1Satisfy.triggerStrings.Add("pauseSystem");
            skipIntro.results.Add(intro1Satisfy);

            triggers.Add(skipIntro);

            //skip intro 2

            Trigger skipIntro2 = new Trigger();
            // Runs only after skipIntro has completed. It snaps the camera with time 0 and
            // absoluteRotation to cameraIntro3's final position and zoom, so a skipped intro ends
            // on the same view as a watched one.
            skipIntro2.idString = "skipIntro2";
            skipIntro2.triggerSets.Add(1);

            TriggerConditionTriggersCompleted triggerConditionTriggersCompleted2;
            triggerConditionTriggersCompleted2 = new TriggerConditionTriggersCompleted();
            triggerConditionTriggersCompleted2.triggerStrings.Add("skipIntro");
            skipIntro2.conditions.Add(triggerConditionTriggersCompleted2);

            TriggerResultCameraMove triggerResultCameraMove2;
            triggerResultCameraMove2 = new TriggerResultCameraMove();

            CameraMoveOrder newMoveOrder2;

            newMoveOrder2 = new CameraMoveOrder();
            newMoveOrder2.endPos = new Vector3(-1900000, 0, -1900000);
            newMoveOrder2.endRot = new Vector3(0, 0, 0);
            newMoveOrder2.absoluteRotation = true;
            newMoveOrder2.speed = 100;
            newMoveOrder2.zoomSpeed = 25;
            newMoveOrder2.endZoom = new Vector3(0, 200000, -200000);
            newMoveOrder2.useTime = true;
            newMoveOrder2.time = 0;
            triggerResultCameraMove2.moveOrders.Add(newMoveOrder2);

            skipIntro2.results.Add(triggerResultCameraMove2);

            triggers.Add(skipIntro2);

            //intro message

            introMessage = new Trigger();
            // The objectives panel waits for cameraIntro3, whether that trigger completed by
            // playing or was satisfied through Escape. It first marks both skip triggers
            // satisfied, then pauses and shows a panel with infiniteTime and a "Next" button.
            introMessage.idString = "introMessage";
            introMessage.triggerSets.Add(1);

            triggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            triggerConditionTriggersCompleted.triggerStrings.Add("cameraIntro3");
            introMessage.conditions.Add(triggerConditionTriggersCompleted);

            TriggerResultSatisfyTrigger skipCam;
            skipCam = new TriggerResultSatisfyTrigger();
            skipCam.triggerStrings.Add("skipIntro");
            skipCam.triggerStrings.Add("skipIntro2");
            introMessage.results.Add(skipCam);

            string introMessageText;
            string introMessageTitle;

            introMessageText = "An enemy Command Center equipped with a Super Wave Cannon module has arrived on the far side of the gas giant in this system. The enemy base will need to orbit the planet until it has a clear shot at the developed moon. You must destroy the superweapon before that happens!";
            introMessageTitle = "Objectives:";

            TriggerResultTogglePause pauseOn;
            pauseOn = new TriggerResultTogglePause();
            pauseOn.pauseState = true;
            introMessage.results.Add(pauseOn);

            TriggerResultDisplayMessagePanel messageResultPanel;

            messageResultPanel = new TriggerResultDisplayMessagePanel();
            messageResultPanel.Init(inGame);
            messageResultPanel.titleString = introMessageTitle;
            messageResultPanel.messageString = introMessageText;
            messageResultPanel.buttonString = "Next";
            messageResultPanel.scale = 1.15f;
            messageResultPanel.typeText = false;
            messageResultPanel.typingSpeed = 90;
            messageResultPanel.timeRemaining = 10;
            messageResultPanel.fontSize = .9f;
            messageResultPanel.fontType = 2;
            // With infiniteTime set, the 10 in timeRemaining does not close the panel.
            // introMessage counts as completed only once the panel is dismissed, and four later
            // triggers wait on that.
            messageResultPanel.infiniteTime = true;
            messageResultPanel.heightScale = .75f;
            messageResultPanel.textColor = new Color(241, 227, 159, 255);
            introMessage.results.Add(messageResultPanel);

            triggers.Add(introMessage);

            Trigger introMessageClosed = new Trigger();
            // Once introMessage has completed, this undoes the opening trigger's hidden interface
            // and blocked input and turns fog on. It is one of four triggers that share the same
            // introMessage condition.
            introMessageClosed.idString = "introMessageClosed";
            introMessageClosed.triggerSets.Add(1);

            triggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            triggerConditionTriggersCompleted.triggerStrings.Add("introMessage");
            introMessageClosed.conditions.Add(triggerConditionTriggersCompleted);

            TriggerResultHideInterface tri = new TriggerResultHideInterface();
            tri.hide = false;
            introMessageClosed.results.Add(tri);

            TriggerResultAllowInput tra = new TriggerResultAllowInput();
            tra.allow = true;
            introMessageClosed.results.Add(tra);

            TriggerResultToggleFog trf = new TriggerResultToggleFog();
            trf.fogOn = true;
            introMessageClosed.results.Add(trf);

            triggers.Add(introMessageClosed);

            //closing message unpause trigger
            
            Trigger closingMessageUnpause = new Trigger();
            // Turns off the pause that introMessage turned on. It is kept separate from
            // introMessageClosed but has the same condition.
            closingMessageUnpause.idString = "resumeMission";
            closingMessageUnpause.triggerSets.Add(1);

            triggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            triggerConditionTriggersCompleted.triggerStrings.Add("introMessage");
            closingMessageUnpause.conditions.Add(triggerConditionTriggersCompleted);

            triggerResultTogglePause = new TriggerResultTogglePause();
            triggerResultTogglePause.pauseState = false;
            closingMessageUnpause.results.Add(triggerResultTogglePause);

            triggers.Add(closingMessageUnpause);

            //set timer message

            Trigger timerMessage = new Trigger();
            // The countdown display needs introMessage completed and also a "moon" unit of any
            // owner destroyed within 10,000 of (-800000, 0, 1700000). That is the point the
            // opening shot fired at.
            timerMessage.idString = "targetTimer";
            timerMessage.triggerSets.Add(1);

            triggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            triggerConditionTriggersCompleted.triggerStrings.Add("introMessage");
            timerMessage.conditions.Add(triggerConditionTriggersCompleted);

            TriggerConditionUnitsDestroyed unitsDestroyedConditionTimer = new TriggerConditionUnitsDestroyed();
            unitsDestroyedConditionTimer.updateSelectedIDs = true;
            unitsDestroyedConditionTimer.triggerUpdateSelectedIDs.entireMap = false;
            unitsDestroyedConditionTimer.triggerUpdateSelectedIDs.position = new Vector3(-800000, 0, 1700000);
            unitsDestroyedConditionTimer.triggerUpdateSelectedIDs.radius = 10000;
            unitsDestroyedConditionTimer.triggerUpdateSelectedIDs.matchType = true;
            unitsDestroyedConditionTimer.triggerUpdateSelectedIDs.matchPlayer = false;
            unitsDestroyedConditionTimer.triggerUpdateSelectedIDs.unitTypes.Add("moon");
            timerMessage.conditions.Add(unitsDestroyedConditionTimer);

            TriggerResultDisplayWaveInfo messageResultTimer;
            messageResultTimer = new TriggerResultDisplayWaveInfo();
            messageResultTimer.Init(inGame);
            messageResultTimer.decimalPoints = 1;
            messageResultTimer.titleString = "Time to Target";
            messageResultTimer.messageString = "";
            messageResultTimer.buttonString = "Close";
            messageResultTimer.scale = 1.15f;
            messageResultTimer.typeText = false;
            messageResultTimer.typingSpeed = 90;
            // The timer shows 390 with one decimal place. infiniteTime is false here, unlike the
            // objectives panel, so timeRemaining applies.
            messageResultTimer.timeRemaining = 390;
            messageResultTimer.fontSize = 1;
            messageResultTimer.fontType = 2;
            messageResultTimer.infiniteTime = false;
            messageResultTimer.heightScale = .2f;
            messageResultTimer.showTimer = true;
            timerMessage.results.Add(messageResultTimer);

            triggers.Add(timerMessage);

            Trigger patrolTrigger = new Trigger();
            // The base starts moving under the same two conditions as the countdown display, so
            // the visible countdown and the patrol begin together.
            patrolTrigger.idString = "patrolTrigger";
            patrolTrigger.triggerSets.Add(1);

            triggerConditionTriggersCompleted = new TriggerConditionTriggersCompleted();
            triggerConditionTriggersCompleted.triggerStrings.Add("introMessage");
            patrolTrigger.conditions.Add(triggerConditionTriggersCompleted);

            TriggerConditionUnitsDestroyed unitsDestroyedCondition = new TriggerConditionUnitsDestroyed();
            unitsDestroyedCondition.updateSelectedIDs = true;
            unitsDestroyedCondition.triggerUpdateSelectedIDs.entireMap = false;
            unitsDestroyedCondition.triggerUpdateSelectedIDs.position = new Vector3(-800000, 0, 1700000);
            unitsDestroyedCondition.triggerUpdateSelectedIDs.radius = 10000;
            unitsDestroyedCondition.triggerUpdateSelectedIDs.matchType = true;
            unitsDestroyedCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            unitsDestroyedCondition.triggerUpdateSelectedIDs.unitTypes.Add("moon");
            patrolTrigger.conditions.Add(unitsDestroyedCondition);

            TriggerResultDrawMiniMapLine tmdl = new TriggerResultDrawMiniMapLine();
            tmdl.Init(inGame);
            // Two rays are added for the superLaser's minimap line. Their only nonzero component,
            // W, is +π/32 and −π/32, a pair symmetric about zero.
            Vector4 newView3 = new Vector4(0, 0, 0, 0);
            float theta3 = MathHelper.Pi / 32;
            newView3.W = theta3;
            tmdl.initialRays.Add(newView3);
            newView3 = new Vector4(0, 0, 0, 0);
            newView3.W = -theta3;
            tmdl.initialRays.Add(newView3);
            tmdl.updateSelectedIDs = true;
            tmdl.triggerUpdateSelectedIDs.entireMap = true;
            tmdl.triggerUpdateSelectedIDs.matchType = true;
            tmdl.triggerUpdateSelectedIDs.matchPlayer = true;
            tmdl.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            tmdl.triggerUpdateSelectedIDs.owners.Add("enemy1");
            patrolTrigger.results.Add(tmdl);

            // A patrol order for enemy1's CommandCenter. Its route is the nine points built in the
            // loop below, and the destination stays at the origin.
            TriggerResultOrderUnits enemyMoveOut = new TriggerResultOrderUnits();
            enemyMoveOut.Init(inGame);
            enemyMoveOut.orderType = "patrol";
            enemyMoveOut.updateSelectedIDs = true;
            enemyMoveOut.triggerUpdateSelectedIDs.entireMap = true;
            enemyMoveOut.triggerUpdateSelectedIDs.matchType = true;
            enemyMoveOut.triggerUpdateSelectedIDs.matchPlayer = true;
            enemyMoveOut.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            enemyMoveOut.triggerUpdateSelectedIDs.owners.Add("enemy1");
            enemyMoveOut.destination = new Vector3(0, 0, 0);

            Vector3 newPatrolPoint = new Vector3(0, 0, 0);
            Vector3 newPatrolPointRot = new Vector3(0, 0, 0);
            float distance;
            float increase = 0;
            // Nine points form an outward spiral. The angle runs from π/2 to π in steps of π/16
            // while the radius grows by 4,000,000 × 0.0075 = 30,000 per step. Index 0 gives radius
            // 1,520,000 at π/2, which is the base's start point (≈0, 0, 1,520,000). Index 8 gives
            // 4,000,000 × 0.44 = 1,760,000 at π, roughly (-1,760,000, 0, 0).
            for (int a = 0; a < 9; a++)
            {
                newPatrolPoint = new Vector3(0, 0, 0);
                distance = 4000000 * (.38f + increase);
                newPatrolPoint.X = distance * (float)Math.Cos(Math.PI / 16 * a + Math.PI / 2);
                newPatrolPoint.Y = 0;
                newPatrolPoint.Z = distance * (float)Math.Sin(Math.PI / 16 * a + Math.PI / 2);
                enemyMoveOut.patrolPoints.Add(new Vector3(newPatrolPoint.X, 0, newPatrolPoint.Z));

                newPatrolPointRot = new Vector3(0, 0, 0);
                // Each point also gets a rotation vector with X and Z both equal to 50,000 × index
                // and W set to 1, rising from (0, 0, 0, 1) at index 0 to (400,000, 0, 400,000, 1)
                // at index 8.
                newPatrolPointRot.X = 50000 * a;
                newPatrolPointRot.Z = 50000 * a;
                enemyMoveOut.patrolPointsRotation.Add(new Vector4(newPatrolPointRot.X, 0, newPatrolPointRot.Z, 1));

                increase += .0075f;
            }
            // The current patrol index starts at -1, before the first point, and isPatrolAttack is
            // false.
            enemyMoveOut.currentPatrolPoint = -1;
            enemyMoveOut.isPatrolAttack = false;
            patrolTrigger.results.Add(enemyMoveOut);

            triggers.Add(patrolTrigger);

            //weapon fires when the base reaches the end of its patrol

            Trigger fireLaser = new Trigger();
            // fireLaser has no introMessage condition. It waits only for enemy1's CommandCenter to
            // come within 10,000 of the last patrol point.
            fireLaser.idString = "fireLaser";
            fireLaser.triggerSets.Add(1);

            newPatrolPoint = new Vector3(0, 0, 0);
            increase = 0;

            // This loop repeats the patrol loop's arithmetic only for the value left in
            // newPatrolPoint after index 8, about (-1,760,000, 0, 0). Any change to the spiral's
            // count, radius or step must be made in both loops, or the area check will no longer
            // sit on the route's end.
            for (int a = 0; a < 9; a++)
            {
                newPatrolPoint = new Vector3(0, 0, 0);
                distance = 4000000 * (.38f + increase);
                newPatrolPoint.X = distance * (float)Math.Cos(Math.PI / 16 * a + Math.PI / 2);
                newPatrolPoint.Y = 0;
                newPatrolPoint.Z = distance * (float)Math.Sin(Math.PI / 16 * a + Math.PI / 2);

                increase += .0075f;
            }

            TriggerConditionUnitsInArea unitsInAreaCondition2 = new TriggerConditionUnitsInArea();
            unitsInAreaCondition2.position = newPatrolPoint;
            unitsInAreaCondition2.radius = 10000;
            unitsInAreaCondition2.updateSelectedIDs = true;
            unitsInAreaCondition2.triggerUpdateSelectedIDs.entireMap = true;
            unitsInAreaCondition2.triggerUpdateSelectedIDs.matchType = true;
            unitsInAreaCondition2.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsInAreaCondition2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            unitsInAreaCondition2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            fireLaser.conditions.Add(unitsInAreaCondition2);

            // Another patrol order with no patrol points, but with clearMoveOrders set. It
            // replaces the base's current orders when it reaches the end point.
            TriggerResultOrderUnits enemyMoveOut2 = new TriggerResultOrderUnits();
            enemyMoveOut2.Init(inGame);
            enemyMoveOut2.orderType = "patrol";
            enemyMoveOut2.updateSelectedIDs = true;
            enemyMoveOut2.clearMoveOrders = true;
            enemyMoveOut2.triggerUpdateSelectedIDs.entireMap = true;
            enemyMoveOut2.triggerUpdateSelectedIDs.matchType = true;
            enemyMoveOut2.triggerUpdateSelectedIDs.matchPlayer = true;
            enemyMoveOut2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            enemyMoveOut2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            fireLaser.results.Add(enemyMoveOut2);

            // Same reset-then-fire pair as in the opening trigger, but aimed at (0, 0, -1900000).
            // That is exactly where the defeat check below looks for a destroyed moon.
            TriggerResultSetSWTimer triggerResultSetSWTimer2 = new TriggerResultSetSWTimer();
            triggerResultSetSWTimer2.Init(inGame);
            triggerResultSetSWTimer2.superWeaponCountdown = 0;
            triggerResultSetSWTimer2.updateSelectedIDs = true;
            triggerResultSetSWTimer2.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultSetSWTimer2.triggerUpdateSelectedIDs.matchType = true;
            triggerResultSetSWTimer2.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultSetSWTimer2.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            triggerResultSetSWTimer2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            fireLaser.results.Add(triggerResultSetSWTimer2);

            TriggerResultFireSW triggerResultFireSW2;
            triggerResultFireSW2 = new TriggerResultFireSW();
            triggerResultFireSW2.Init(inGame);
            triggerResultFireSW2.firingPlanetLaser = true;
            triggerResultFireSW2.targetPosition = new Vector3(0, 0, -1900000);
            triggerResultFireSW2.updateSelectedIDs = true;
            triggerResultFireSW2.triggerUpdateSelectedIDs.entireMap = true;
            triggerResultFireSW2.triggerUpdateSelectedIDs.matchType = true;
            triggerResultFireSW2.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerResultFireSW2.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            triggerResultFireSW2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            fireLaser.results.Add(triggerResultFireSW2);

            triggers.Add(fireLaser);

            //mission completion triggers

            Trigger missionConditionsPre;
            TriggerConditionUnitsDestroyed currentCondition;

            //victory pre trigger

            missionConditionsPre = new Trigger();
            // The victory precondition is that enemy1's superLaser is destroyed anywhere on the
            // map. Losing the CommandCenter alone does not meet it.
            missionConditionsPre.idString = "victoryPreConditions";
            missionConditionsPre.triggerSets.Add(1);

            currentCondition = new TriggerConditionUnitsDestroyed();
            currentCondition.updateSelectedIDs = true;
            currentCondition.triggerUpdateSelectedIDs.entireMap = true;
            currentCondition.triggerUpdateSelectedIDs.matchType = true;
            currentCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            currentCondition.triggerUpdateSelectedIDs.unitTypes.Add("superLaser");
            currentCondition.triggerUpdateSelectedIDs.owners.Add("enemy1");
            missionConditionsPre.conditions.Add(currentCondition);

            this.triggers.Add(missionConditionsPre);

            //victory trigger

            Trigger missionConditions;

            missionConditions = new Trigger();
            // victoryConditions is the idString the victory outcome lists. It needs
            // victoryPreConditions completed plus a 1 timer, and because waitForOtherConditions is
            // set, that timer starts only after the other condition is met, adding a short delay
            // after the cannon dies.
            missionConditions.idString = "victoryConditions";
            missionConditions.triggerSets.Add(1);

            TriggerConditionTriggersCompleted completedTrigger;
            completedTrigger = new TriggerConditionTriggersCompleted();
            completedTrigger.triggerStrings.Add("victoryPreConditions");
            missionConditions.conditions.Add(completedTrigger);

            currentTimer = new TriggerConditionTimer();
            currentTimer.timeRemaining = 1;
            currentTimer.tiedToSystem = false;
            currentTimer.waitForOtherConditions = true;
            missionConditions.conditions.Add(currentTimer);

            AddVictoryTriggerResults(inGame, missionConditions);

            triggers.Add(missionConditions);

            //defeat pre trigger

            missionConditionsPre = new Trigger();
            // Defeat is checked through an OR condition. It is met if a "moon" of any owner is
            // destroyed within 10,000 of the second firing target, or if the owner "player" has no
            // units left.
            missionConditionsPre.idString = "defeatPreConditions";
            missionConditionsPre.triggerSets.Add(1);

            TriggerConditionOrConditions defeatConditions;
            defeatConditions = new TriggerConditionOrConditions();

            currentCondition = new TriggerConditionUnitsDestroyed();
            currentCondition.updateSelectedIDs = true;
            currentCondition.triggerUpdateSelectedIDs.entireMap = false;
            currentCondition.triggerUpdateSelectedIDs.position = new Vector3(0f, 0f, -1.9e+06f);
            currentCondition.triggerUpdateSelectedIDs.radius = 10000;
            currentCondition.triggerUpdateSelectedIDs.matchType = true;
            currentCondition.triggerUpdateSelectedIDs.matchPlayer = false;
            currentCondition.triggerUpdateSelectedIDs.unitTypes.Add("moon");
            defeatConditions.orConditions.Add(currentCondition);

            TriggerConditionPlayerHasNoUnits noUnits = new TriggerConditionPlayerHasNoUnits();
            noUnits.playerName = "player";
            defeatConditions.orConditions.Add(noUnits);

            missionConditionsPre.conditions.Add(defeatConditions);

            this.triggers.Add(missionConditionsPre);

            //defeat trigger

            missionConditions = new Trigger();
            // Has the same shape as the victory pair: defeatPreConditions completed plus a 1
            // timer, with results filled in by AddDefeatTriggerResults.
            missionConditions.idString = "defeatConditions";
            missionConditions.triggerSets.Add(1);

            completedTrigger = new TriggerConditionTriggersCompleted();
            completedTrigger.triggerStrings.Add("defeatPreConditions");
            missionConditions.conditions.Add(completedTrigger);

            currentTimer = new TriggerConditionTimer();
            currentTimer.timeRemaining = 1;
            currentTimer.tiedToSystem = false;
            // This timer keeps the default waitForOtherConditions, so it too starts after defeatPreConditions.
            missionConditions.conditions.Add(currentTimer);

            AddDefeatTriggerResults(inGame, missionConditions);

            this.triggers.Add(missionConditions);
        }
    }
}
