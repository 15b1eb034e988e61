/*
 * Builds the "hunt miners" campaign node by filling this object's level settings, enemy fleet
 * list, dialogue screens and trigger list in one pass. Most positions come from a ring of radius
 * 1024000 * 1.4 = 1,433,600 in the X/Z plane: the two enemy Command Centers start on it at angles
 * π and 0, red markers trace it, and patrol orders march each base around it. The opening
 * dialogue's attack option and every trigger here share trigger set 1, and the win outcome is tied
 * to the "victoryConditions" trigger by its id string. Several triggers wait on others by
 * idString, so renaming an id breaks whatever chain names it.
 */
using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {

        /// <summary>
        /// Builds the whole node from fixed data; inGame and inSeed only reach the two InitDialogue
        /// calls and the Init calls on trigger results. Nothing here reads existing level data, so
        /// the result does not depend on earlier state apart from what the lists already hold.
        /// </summary>
        public void NodeHuntMiners1(Game1 inGame, int inSeed)
        {
            // The two type strings are set together; the second one names the mission variant on
            // top of the shared campaign skirmish base type.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "huntMiners";
            // The system is a square 3,584,000 units on each side; later offsets are fractions of
            // this, e.g. 0.45 * 3584000 = 1,612,800 for the fighter groups and 0.3 * 3584000 =
            // 1,075,200 for the last camera stop.
            this.levelSystemWidth = 3584000;
            this.levelSystemLength = 3584000;
            //1 = asteroid belt
            this.levelType = 1;
            // The enemy list is emptied before enemy1 is added, so enemy1 is always the only entry
            // in enemyPlayers when this method returns.
            this.enemyPlayers.Clear();
            // enemy1 holds the single enemy fleet; its owner string "enemy1" is the key that the
            // attack option, the selection filters and the victory condition all match on.
            CampaignFleetData enemy1 = new CampaignFleetData();
            enemy1.owner = "enemy1";
            enemy1.faction = "empire";
            enemy1.color = Color.Red;
            enemy1.team = Team.Enemy2;
            // Ten of the makeup entries below set startInPortal = true, and this fleet is given a
            // portal through hasFleetPortal; normal behaviors and production are switched off, so
            // the fleet's content comes from the makeup list.
            enemy1.hasFleetPortal = true;
            enemy1.useNormalBehaviors = false;
            enemy1.productionEnabled = false;
            enemy1.campaignRushOverride = true;
            enemy1.minimumConfrontation = 20;
            //2x mining bases
            CampaignFleetMakeup baseMiners1 = new CampaignFleetMakeup();
            // Each base entry uses percent = 0 with number = 1, so exactly one Command Center is
            // asked for per entry, at its fixed special start position.
            baseMiners1.type = "CommandCenter";
            baseMiners1.percent = 0;
            baseMiners1.number = 1;
            baseMiners1.hasSpecialStartPos = true;
            Vector3 ringPos = new Vector3(0, 0, 0);
            // Angle π on the ring: X = 1,433,600 * cos π = -1,433,600, and Z = 1,433,600 * sin π,
            // which is only floating-point noise near 0, so this base starts at about (-1433600,
            // 0, 0).
            ringPos.X = (float)(1024000 * 1.4) * (float)Math.Cos(Math.PI);
            ringPos.Y = 0;
            ringPos.Z = (float)(1024000 * 1.4) * (float)Math.Sin(Math.PI);
            // specialStartPos is set from ringPos after all three components are written; because
            // Vector3 is a struct the stored value does not change when ringPos is reused below.
            baseMiners1.specialStartPos = ringPos;
            baseMiners1.presetBaseType = 1;
            enemy1.fleetMakeup.Add(baseMiners1);
            CampaignFleetMakeup baseMiners2 = new CampaignFleetMakeup();
            baseMiners2.type = "CommandCenter";
            baseMiners2.percent = 0;
            baseMiners2.number = 1;
            baseMiners2.hasSpecialStartPos = true;
            ringPos = new Vector3(0, 0, 0);
            // Angle 0 gives cos 0 = 1 and sin 0 = 0, so the second base starts at exactly
            // (1433600, 0, 0), opposite the first across the origin.
            ringPos.X = (float)(1024000 * 1.4) * (float)Math.Cos(0);
            ringPos.Y = 0;
            ringPos.Z = (float)(1024000 * 1.4) * (float)Math.Sin(0);
            baseMiners2.specialStartPos = ringPos;
            baseMiners2.presetBaseType = 1;
            enemy1.fleetMakeup.Add(baseMiners2);
            //2x fighter groups closer to the start
            CampaignFleetMakeup fighterGroup1 = new CampaignFleetMakeup();
            fighterGroup1.type = "fighterGroup";
            fighterGroup1.number = 1;
            fighterGroup1.startInPortal = false;
            fighterGroup1.hasSpecialStartPos = true;
            // The two opening fighter groups sit 400,000 units either side of X = 0 at Z =
            // -1,612,800, i.e. 0.45 of the system size; they are placed directly (startInPortal =
            // false) rather than arriving later.
            fighterGroup1.specialStartPos = new Vector3(400000, 0, -1612800);
            enemy1.fleetMakeup.Add(fighterGroup1);
            CampaignFleetMakeup fighterGroup2 = new CampaignFleetMakeup();
            fighterGroup2.type = "fighterGroup";
            fighterGroup2.number = 1;
            fighterGroup2.startInPortal = false;
            fighterGroup2.hasSpecialStartPos = true;
            fighterGroup2.specialStartPos = new Vector3(-400000, 0, -1612800);
            enemy1.fleetMakeup.Add(fighterGroup2);
            CampaignFleetMakeup fighterGroup3 = new CampaignFleetMakeup();
            fighterGroup3.type = "fighterGroup";
            // From here on each group arrives through the fleet portal; timeToSpawn values come in
            // pairs of 30, 90, 150, 210 and 270, so a new pair is scheduled every 60 seconds after
            // the first.
            fighterGroup3.percent = 0.4f;
            fighterGroup3.startInPortal = true;
            fighterGroup3.timeToSpawn = 30;
            enemy1.fleetMakeup.Add(fighterGroup3);
            CampaignFleetMakeup fighterGroup4 = new CampaignFleetMakeup();
            fighterGroup4.type = "heavyFighterGroup";
            fighterGroup4.percent = 0.4f;
            fighterGroup4.startInPortal = true;
            fighterGroup4.timeToSpawn = 30;
            enemy1.fleetMakeup.Add(fighterGroup4);
            CampaignFleetMakeup fighterGroup5 = new CampaignFleetMakeup();
            fighterGroup5.type = "advancedFighterGroup1";
            fighterGroup5.percent = 0.25f;
            fighterGroup5.startInPortal = true;
            fighterGroup5.timeToSpawn = 90;
            enemy1.fleetMakeup.Add(fighterGroup5);
            CampaignFleetMakeup fighterGroup6 = new CampaignFleetMakeup();
            fighterGroup6.type = "frigate1Group";
            fighterGroup6.percent = 0.2f;
            fighterGroup6.startInPortal = true;
            fighterGroup6.timeToSpawn = 90;
            enemy1.fleetMakeup.Add(fighterGroup6);
            CampaignFleetMakeup fighterGroup7 = new CampaignFleetMakeup();
            fighterGroup7.type = "frigate2Group";
            fighterGroup7.percent = 0.25f;
            fighterGroup7.startInPortal = true;
            fighterGroup7.timeToSpawn = 150;
            enemy1.fleetMakeup.Add(fighterGroup7);
            CampaignFleetMakeup fighterGroup8 = new CampaignFleetMakeup();
            fighterGroup8.type = "frigate4Group";
            fighterGroup8.percent = 0.2f;
            fighterGroup8.startInPortal = true;
            fighterGroup8.timeToSpawn = 150;
            enemy1.fleetMakeup.Add(fighterGroup8);
            CampaignFleetMakeup fighterGroup9 = new CampaignFleetMakeup();
            fighterGroup9.type = "frigate1Group";
            fighterGroup9.percent = 0.4f;
            fighterGroup9.startInPortal = true;
            fighterGroup9.timeToSpawn = 210;
            // Only this entry and fighterGroup11 set startingExp (100000); every other group keeps
            // the default.
            fighterGroup9.startingExp = 100000;
            enemy1.fleetMakeup.Add(fighterGroup9);
            CampaignFleetMakeup fighterGroup10 = new CampaignFleetMakeup();
            fighterGroup10.type = "frigate5Group";
            fighterGroup10.percent = 0.15f;
            fighterGroup10.startInPortal = true;
            fighterGroup10.timeToSpawn = 210;
            enemy1.fleetMakeup.Add(fighterGroup10);
            CampaignFleetMakeup fighterGroup11 = new CampaignFleetMakeup();
            fighterGroup11.type = "frigate4Group";
            fighterGroup11.percent = 0.2f;
            fighterGroup11.startInPortal = true;
            fighterGroup11.timeToSpawn = 270;
            fighterGroup11.startingExp = 100000;
            enemy1.fleetMakeup.Add(fighterGroup11);
            CampaignFleetMakeup fighterGroup12 = new CampaignFleetMakeup();
            fighterGroup12.type = "frigate5Group";
            fighterGroup12.percent = 0.25f;
            fighterGroup12.startInPortal = true;
            fighterGroup12.timeToSpawn = 270;
            enemy1.fleetMakeup.Add(fighterGroup12);
            //2x PlanetCannon units that use CelestialBodyBuildOffset for spawn position
            CampaignFleetMakeup cannon1 = new CampaignFleetMakeup();
            cannon1.type = "planetCannon";
            cannon1.percent = 0;
            // Each cannon entry asks for number = 7 with percent = 0 and, instead of a start
            // position, names a celestial body that its build offset is applied to.
            cannon1.number = 7;
            cannon1.celestialBodyName = "moon1";
            // The two offsets are mirror images, +1000 on X for "moon1" and -1000 on X for
            // "moon2".
            cannon1.celestialBodyBuildOffset = new Vector3(1000, 0, 0);
            enemy1.fleetMakeup.Add(cannon1);
            CampaignFleetMakeup cannon2 = new CampaignFleetMakeup();
            cannon2.type = "planetCannon";
            cannon2.percent = 0;
            cannon2.number = 7;
            cannon2.celestialBodyName = "moon2";
            cannon2.celestialBodyBuildOffset = new Vector3(-1000, 0, 0);
            enemy1.fleetMakeup.Add(cannon2);
            // enemy1 is registered only after all makeup entries are added, so the list is
            // complete by the time anything reads enemyPlayers.
            enemyPlayers.Add(enemy1);
            //dialogue screens
            //starting - 0
            CampaignDialogueData openingDialogue = new CampaignDialogueData();
            // Opening screen, stored first in dialogueScreens; it carries the attack option, which
            // starts a battle, and the leave option, which switches screens.
            openingDialogue.eventDescription = "This sector is controlled by the Robotic Mining Corporation, long range scans of the system indicate that they have deployed 2 mobile mining bases in the asteroid belt. Destroy both of them to get a substantial reward, but be quick; these corporations are likely to call in overwhelming reinforcements once we enter the system.";
            openingDialogue.eventImageDescription = "[image][5.377][7.5][Corp1][b][L][.025]";
            //0
            //attack
            CampaignDialogueOption attack = new CampaignDialogueOption();
            attack.optionText = "1. Attack the mining bases";
            // "battle" makes this option start a fight; enemiesList names enemy1 by owner string,
            // so it has to match enemy1.owner exactly.
            attack.resultType = "battle";
            // Trigger set 1 is what links this option to the battle triggers below, which add the
            // literal 1 to their triggerSets; the win and loss outcomes copy this field, so
            // changing it here means changing every literal 1 too.
            attack.triggerSet = 1;
            attack.conditionsDefeat = 1;
            attack.conditionsVictory = 0;
            attack.enemiesList.Add("enemy1");
            // Both salvage multipliers are 0.15, so credits and ore from salvage are scaled
            // equally.
            attack.salvagesCreditsMultiplier = 0.15f;
            attack.salvagesOreMultiplier = 0.15f;
            // Choosing to attack also applies a relationship change of -3 to the faction named
            // "robotic mining corp".
            CampaignFactionAffect humanReward = new CampaignFactionAffect();
            humanReward.factionName = "robotic mining corp";
            humanReward.relationshipChange = -3;
            attack.factionAffects.Add(humanReward);
            // "conditionTime1" belongs to the attack's trigger set and holds a single 30-second
            // timer tied to system 1; no results are attached to it here.
            Trigger structureTrigger = new Trigger();
            structureTrigger.idString = "conditionTime1";
            structureTrigger.triggerSets.Add(attack.triggerSet);
            TriggerConditionTimer triggerStructureTrigger = new TriggerConditionTimer();
            triggerStructureTrigger.timeRemaining = 30;
            triggerStructureTrigger.tiedToSystem = true;
            triggerStructureTrigger.systemID = 1;
            structureTrigger.conditions.Add(triggerStructureTrigger);
            triggers.Add(structureTrigger);
            // Win outcome; it uses the same trigger set as the attack option so it belongs to that
            // battle.
            CampaignBattleOutcome win = new CampaignBattleOutcome();
            win.triggerSet = attack.triggerSet;
            win.reconDescription = "Empty sector";
            // The win is tied to the trigger whose idString is "victoryConditions", defined at the
            // end of this method; the two strings must stay identical.
            win.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData winDialogue1 = new CampaignDialogueData();
            // The first result screen is built by InitDialogue from the "battleResultsMessage1"
            // key; the loss outcome builds the same one, so both paths start with it.
            winDialogue1.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            win.resultDialogueData.Add(winDialogue1);
            CampaignDialogueData winDialogue2 = new CampaignDialogueData();
            // Second win screen; its only option continues the campaign and grants 1000 ore
            // through oreToGive, the amount quoted in the option text.
            winDialogue2.eventDescription = "You have destroyed both the mining stations.";
            CampaignDialogueOption winOption1 = new CampaignDialogueOption();
            winOption1.optionText = "1. Continue (gain 1000 bonus ore)";
            winOption1.resultType = "continue";
            winOption1.oreToGive = 1000;
            winDialogue2.dialogueOptions.Add(winOption1);
            win.resultDialogueData.Add(winDialogue2);
            // Third win screen; it has the same "Empty sector" text as the outcome's
            // reconDescription.
            CampaignDialogueData winDialogue3 = new CampaignDialogueData();
            winDialogue3.eventDescription = "Empty sector";
            CampaignDialogueOption winOption2 = new CampaignDialogueOption();
            winOption2.optionText = "1. Continue";
            winOption2.resultType = "continue";
            winDialogue3.dialogueOptions.Add(winOption2);
            win.resultDialogueData.Add(winDialogue3);
            openingDialogue.battleOutcomes.Add(win);
            // The loss outcome adds no outcomeConditionTriggers, unlike the win, and gives no ore.
            CampaignBattleOutcome loss = new CampaignBattleOutcome();
            loss.triggerSet = attack.triggerSet;
            loss.reconDescription = "Empty sector";
            CampaignDialogueData lossDialogue1 = new CampaignDialogueData();
            lossDialogue1.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            loss.resultDialogueData.Add(lossDialogue1);
            CampaignDialogueData lossDialogue2 = new CampaignDialogueData();
            lossDialogue2.eventDescription = "You have failed to destroy the mining stations";
            CampaignDialogueOption lossOption1 = new CampaignDialogueOption();
            lossOption1.optionText = "1. Continue";
            lossOption1.resultType = "continue";
            lossDialogue2.dialogueOptions.Add(lossOption1);
            loss.resultDialogueData.Add(lossDialogue2);
            // Last loss screen; like the win path, every loss screen has a single "continue"
            // option.
            CampaignDialogueData lossDialogue3 = new CampaignDialogueData();
            lossDialogue3.eventDescription = "The mining stations that were deployed in this sector seem to have left.";
            CampaignDialogueOption lossOption2 = new CampaignDialogueOption();
            lossOption2.optionText = "1. Continue";
            lossOption2.resultType = "continue";
            lossDialogue3.dialogueOptions.Add(lossOption2);
            loss.resultDialogueData.Add(lossDialogue3);
            openingDialogue.battleOutcomes.Add(loss);
            // The attack option is added after both outcomes are attached to openingDialogue, so
            // it appears first in the option list, ahead of "Leave them alone".
            openingDialogue.dialogueOptions.Add(attack);
            //return home
            CampaignDialogueOption leave = new CampaignDialogueOption();
            leave.optionText = "2. Leave them alone";
            leave.resultType = "changeScreen";
            // Leaving changes screen through a CampaignPossibleNextScreen built from (1, 1)
            // instead of ending the node.
            leave.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            openingDialogue.dialogueOptions.Add(leave);
            // openingDialogue is added first and afterReturnHome1 second, so they sit at list
            // positions 0 and 1, matching the labels in the comments above them.
            dialogueScreens.Add(openingDialogue);
            //after player return home - 1
            CampaignDialogueData afterReturnHome1 = new CampaignDialogueData();
            afterReturnHome1.eventDescription = "Your fleet avoids this sector.";
            CampaignDialogueOption continueHome = new CampaignDialogueOption();
            continueHome.optionText = "1. Continue";
            continueHome.resultType = "continue";
            afterReturnHome1.dialogueOptions.Add(continueHome);
            dialogueScreens.Add(afterReturnHome1);
            #region Battle sequence
            // "toggleFog" has no conditions, only results: fog off, interface hidden, player input
            // blocked, and the enemy Command Centers put under TriggerResultIgnoreUnitAI; the
            // first three are undone later by "enableUI".
            Trigger disableFog = new Trigger();
            disableFog.idString = "toggleFog";
            disableFog.triggerSets.Add(1);
            TriggerResultToggleFog tFog = new TriggerResultToggleFog();
            tFog.fogOn = false;
            disableFog.results.Add(tFog);
            TriggerResultHideInterface tHideInterface = new TriggerResultHideInterface();
            tHideInterface.hide = true;
            disableFog.results.Add(tHideInterface);
            TriggerResultAllowInput tInput = new TriggerResultAllowInput();
            tInput.allow = false;
            disableFog.results.Add(tInput);
            // Init(inGame) runs before the selection filter is filled in; the filter then picks
            // every unit on the whole map whose type is "CommandCenter" and whose owner is
            // "enemy1".
            TriggerResultIgnoreUnitAI tIgnore = new TriggerResultIgnoreUnitAI();
            tIgnore.Init(inGame);
            tIgnore.updateSelectedIDs = true;
            tIgnore.triggerUpdateSelectedIDs.entireMap = true;
            tIgnore.triggerUpdateSelectedIDs.matchType = true;
            tIgnore.triggerUpdateSelectedIDs.matchPlayer = true;
            tIgnore.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tIgnore.triggerUpdateSelectedIDs.owners.Add("enemy1");
            disableFog.results.Add(tIgnore);
            triggers.Add(disableFog);
            // "cameraIntro1" shows the objective banner and runs the camera path at the same time;
            // its completion is what "enableUI" waits for.
            Trigger cameraIntro1 = new Trigger();
            cameraIntro1.idString = "cameraIntro1";
            cameraIntro1.triggerSets.Add(1);
            // A centered banner the full screen width (customDimensions 1 by 0.1) that types the
            // text in and lasts 6 seconds.
            TriggerResultDisplayMessage introMessage = new TriggerResultDisplayMessage();
            introMessage.Init(inGame);
            introMessage.messageString = "Destroy the 2 enemy asteroid mining stations";
            introMessage.typeText = true;
            introMessage.fontSize = 1.5f;
            introMessage.fontType = 1;
            introMessage.typingSpeed = 30;
            // The 6-second lifetime matches the camera path below: 0.01 + 5.5 + 0.5 = 6.01
            // seconds.
            introMessage.timeRemaining = 6;
            introMessage.screenPosition = new Vector2(0, 0);
            introMessage.backgroundOffset.X = 0;
            introMessage.backgroundOffset.Y = 0;
            introMessage.hasCustomDimensions = true;
            introMessage.customDimensions.X = 1;
            introMessage.customDimensions.Y = 0.1f;
            introMessage.usesScrollPanel = false;
            introMessage.messageTextCentered = true;
            introMessage.messageTextCenteredVert = true;
            cameraIntro1.results.Add(introMessage);
            // The camera moves through three orders in list order; order1 is reused as a variable
            // but a new CameraMoveOrder is created for each step, so the list holds three separate
            // orders.
            TriggerResultCameraMove tCameraMove = new TriggerResultCameraMove();
            CameraMoveOrder order1 = new CameraMoveOrder();
            order1 = new CameraMoveOrder();
            order1.endPos = new Vector3(1000000, 0, -1000000);
            // The constructor value of endPos is overwritten: X = -1,433,600 * cos π = +1,433,600
            // and Z is about 0, so the camera goes to the base that starts at angle 0, (1433600,
            // 0, 0).
            order1.endPos.X = (float)(-1024000 * 1.4) * (float)Math.Cos(Math.PI);
            order1.endPos.Y = 0;
            order1.endPos.Z = (float)(1024000 * 1.4) * (float)Math.Sin(Math.PI);
            order1.clockwise = 1;
            order1.speed = 100;
            order1.zoomSpeed = 25;
            // The zoom vector is halved to (0, 100000, -150000), and with time = 0.01 the first
            // order is close to an instant jump.
            order1.endZoom = new Vector3(0, 200000, -300000) * 0.5f;
            order1.useTime = true;
            order1.time = 0.01f;
            tCameraMove.moveOrders.Add(order1);
            order1 = new CameraMoveOrder();
            order1.endPos = new Vector3(1000000, 0, -1000000);
            order1.endPos.X = (float)(-1024000 * 1.4) * (float)Math.Cos(Math.PI);
            order1.endPos.Y = 0;
            order1.endPos.Z = (float)(1024000 * 1.4) * (float)Math.Sin(Math.PI);
            order1.speed = 100;
            order1.zoomSpeed = 25;
            // Second order keeps the same target but zooms out to (0, 200000, -200000) over 5.5
            // seconds, holding on the base for most of the intro.
            order1.endZoom = new Vector3(0, 200000, -200000);
            order1.useTime = true;
            order1.time = 5.5f;
            tCameraMove.moveOrders.Add(order1);
            order1 = new CameraMoveOrder();
            // Last stop: Z = -0.3 * 3,584,000 = -1,075,200 on the X = 0 line, reached in 0.5
            // seconds.
            order1.endPos = new Vector3(0, 0, -0.3f * 3584000);
            order1.speed = 100;
            order1.zoomSpeed = 25;
            order1.endZoom = new Vector3(0, 200000, -200000);
            order1.useTime = true;
            order1.time = 0.5f;
            tCameraMove.moveOrders.Add(order1);
            cameraIntro1.results.Add(tCameraMove);
            triggers.Add(cameraIntro1);
            // "enableUI" fires only once "cameraIntro1" has completed, and reverses the fog,
            // interface and input results of "toggleFog".
            Trigger enableInput = new Trigger();
            enableInput.idString = "enableUI";
            enableInput.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCompleteTriggers = new TriggerConditionTriggersCompleted();
            tCompleteTriggers.triggerStrings.Add("cameraIntro1");
            enableInput.conditions.Add(tCompleteTriggers);
            TriggerResultToggleFog tFog2 = new TriggerResultToggleFog();
            tFog2.fogOn = true;
            enableInput.results.Add(tFog2);
            TriggerResultHideInterface tHideInterface2 = new TriggerResultHideInterface();
            tHideInterface2.hide = false;
            enableInput.results.Add(tHideInterface2);
            TriggerResultAllowInput tInput2 = new TriggerResultAllowInput();
            tInput2.allow = true;
            enableInput.results.Add(tInput2);
            triggers.Add(enableInput);
            #endregion
            #region Spawn a pause
            // "pauseSystem" holds only a 2.5-second timer with tiedToSystem = false and no
            // results.
            Trigger spawnPause = new Trigger();
            spawnPause.idString = "pauseSystem";
            spawnPause.triggerSets.Add(1);
            TriggerConditionTimer pauseConditionTimer = new TriggerConditionTimer();
            pauseConditionTimer.timeRemaining = 2.5f;
            pauseConditionTimer.tiedToSystem = false;
            spawnPause.conditions.Add(pauseConditionTimer);
            triggers.Add(spawnPause);
            #endregion
            #region Mark out the jump circle location
            // "displayMarkerCircles" has no conditions; its results are 24 area markers placed
            // evenly along the ring the bases start on.
            Trigger markSpawns = new Trigger();
            markSpawns.idString = "displayMarkerCircles";
            markSpawns.triggerSets.Add(1);
            TriggerResultDisplayAreaMarker jumpCircleMarker1;
            Vector3 circlePos1;
            for (int i = 0; i < 24; i++)
            {
                jumpCircleMarker1 = new TriggerResultDisplayAreaMarker();
                circlePos1 = new Vector3(0, 0, 0);
                // The step is 2π / 24, i.e. 15 degrees; e.g. i = 6 gives angle π/2, so cos is near
                // 0 and sin is 1, placing that marker at about (0, 0, 1433600).
                circlePos1.X = (float)(1024000 * 1.4) * (float)Math.Cos((2 * Math.PI / 24f) * i);
                circlePos1.Y = 0;
                circlePos1.Z = (float)(1024000 * 1.4) * (float)Math.Sin((2 * Math.PI / 24f) * i);
                jumpCircleMarker1.position = circlePos1;
                // Each marker is size 150, red (255, 0, 0) at alpha 0.30, neutral owner;
                // Init(inGame) is called only after all fields are set.
                jumpCircleMarker1.size = 150f;
                jumpCircleMarker1.rotation = new Vector3(0, 0, 0);
                jumpCircleMarker1.color = new Vector3(255, 0, 0);
                jumpCircleMarker1.owner = "neutral";
                jumpCircleMarker1.alpha = 0.30f;
                jumpCircleMarker1.Init(inGame);
                markSpawns.results.Add(jumpCircleMarker1);
            }
            triggers.Add(markSpawns);
            #endregion
            #region Intro, wave, update messages
            // "introMessage" is the root of two chains: the wave displays and the patrol orders
            // both wait for it to complete.
            Trigger introMessageTrigger1 = new Trigger();
            introMessageTrigger1.idString = "introMessage";
            introMessageTrigger1.triggerSets.Add(1);
            // Like "pauseSystem", this is a 2.5-second timer not tied to the system.
            TriggerConditionTimer tConditionTimer1 = new TriggerConditionTimer();
            tConditionTimer1.timeRemaining = 2.5f;
            tConditionTimer1.tiedToSystem = false;
            introMessageTrigger1.conditions.Add(tConditionTimer1);
            // Objectives panel with a "Next" button; it stresses that only the two Command Centers
            // have to die, which is exactly what the victory condition checks.
            TriggerResultDisplayMessagePanel tMessage1 = new TriggerResultDisplayMessagePanel();
            tMessage1.Init(inGame);
            tMessage1.titleString = "Objectives:";
            tMessage1.messageString = "Destroy the two mining bases located somewhere along the asteroid belt in this sector before too many enemy reinforcements arrive. The mining corporation will call in waves of increasingly powerful reinforcements.\n\n" +
            "To complete this mission you only need to destroy the two Command Centers circling the asteroid ring, not the rest of the enemy reinforcements.";
            tMessage1.buttonString = "Next";
            tMessage1.scale = 1.15f;
            tMessage1.typeText = false;
            tMessage1.typingSpeed = 90;
            tMessage1.timeRemaining = 10;
            tMessage1.fontSize = 0.9f;
            tMessage1.fontType = 2;
            // infiniteTime is true, so this panel is set up with no time limit even though
            // timeRemaining is also set to 10.
            tMessage1.infiniteTime = true;
            tMessage1.heightScale = 1;
            tMessage1.textColor = new Color(241, 227, 159);
            introMessageTrigger1.results.Add(tMessage1);
            triggers.Add(introMessageTrigger1);
            // Once "introMessage" completes, "wave1Info" switches pause off and shows the first
            // wave panel with a timer.
            Trigger wave1Info = new Trigger();
            wave1Info.idString = "wave1Info";
            wave1Info.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCompleteTriggers2 = new TriggerConditionTriggersCompleted();
            //one-time trigger, requirement for if other triggers completed
            tCompleteTriggers2.triggerStrings.Add("introMessage");
            wave1Info.conditions.Add(tCompleteTriggers2);
            // pauseState = false is the only unpause in this method.
            TriggerResultTogglePause tPause6 = new TriggerResultTogglePause();
            tPause6.pauseState = false;
            wave1Info.results.Add(tPause6);
            TriggerResultDisplayWaveInfo tWaveMessage1 = new TriggerResultDisplayWaveInfo();
            tWaveMessage1.Init(inGame);
            tWaveMessage1.titleString = "Wave 1:";
            tWaveMessage1.messageString = "";
            tWaveMessage1.buttonString = "Close";
            tWaveMessage1.scale = 1.15f;
            tWaveMessage1.typeText = false;
            tWaveMessage1.typingSpeed = 90;
            // The first panel runs 27.5 seconds and waves 2 to 5 run 60 seconds each, the same
            // spacing as the portal groups' timeToSpawn values.
            tWaveMessage1.timeRemaining = 27.5f;
            tWaveMessage1.fontSize = 0.85f;
            tWaveMessage1.fontType = 2;
            tWaveMessage1.infiniteTime = false;
            tWaveMessage1.heightScale = 0.2f;
            tWaveMessage1.showTimer = true;
            wave1Info.results.Add(tWaveMessage1);
            triggers.Add(wave1Info);
            // "wave2Info" waits for "wave1Info"; each later wave panel waits on the one before, so
            // the five panels show strictly one after another.
            Trigger wave1Info2 = new Trigger();
            wave1Info2.idString = "wave2Info";
            wave1Info2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCompleteTriggers3 = new TriggerConditionTriggersCompleted();
            //one-time trigger, requirement for if other triggers completed
            tCompleteTriggers3.triggerStrings.Add("wave1Info");
            wave1Info2.conditions.Add(tCompleteTriggers3);
            TriggerResultDisplayWaveInfo tWaveMessage2 = new TriggerResultDisplayWaveInfo();
            tWaveMessage2.Init(inGame);
            tWaveMessage2.titleString = "Wave 2:";
            tWaveMessage2.messageString = "";
            tWaveMessage2.buttonString = "Close";
            tWaveMessage2.scale = 1.15f;
            tWaveMessage2.typeText = false;
            tWaveMessage2.typingSpeed = 90;
            // Unlike the first panel, panels 2 to 5 also set textColor to the same (241, 227, 159)
            // used by the objectives panel.
            tWaveMessage2.timeRemaining = 60;
            tWaveMessage2.fontSize = 0.85f;
            tWaveMessage2.fontType = 2;
            tWaveMessage2.infiniteTime = false;
            tWaveMessage2.heightScale = 0.2f;
            tWaveMessage2.showTimer = true;
            tWaveMessage2.textColor = new Color(241, 227, 159);
            wave1Info2.results.Add(tWaveMessage2);
            triggers.Add(wave1Info2);
            // "wave3Info" continues the chain from "wave2Info".
            Trigger wave1Info3 = new Trigger();
            wave1Info3.idString = "wave3Info";
            wave1Info3.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCompleteTriggers4 = new TriggerConditionTriggersCompleted();
            //one-time trigger, requirement for if other triggers completed
            tCompleteTriggers4.triggerStrings.Add("wave2Info");
            wave1Info3.conditions.Add(tCompleteTriggers4);
            TriggerResultDisplayWaveInfo tWaveMessage3 = new TriggerResultDisplayWaveInfo();
            tWaveMessage3.Init(inGame);
            tWaveMessage3.titleString = "Wave 3:";
            tWaveMessage3.messageString = "";
            tWaveMessage3.buttonString = "Close";
            tWaveMessage3.scale = 1.15f;
            tWaveMessage3.typeText = false;
            tWaveMessage3.typingSpeed = 90;
            tWaveMessage3.timeRemaining = 60;
            tWaveMessage3.fontSize = 0.85f;
            tWaveMessage3.fontType = 2;
            tWaveMessage3.infiniteTime = false;
            tWaveMessage3.heightScale = 0.2f;
            tWaveMessage3.showTimer = true;
            tWaveMessage3.textColor = new Color(241, 227, 159);
            wave1Info3.results.Add(tWaveMessage3);
            triggers.Add(wave1Info3);
            // "wave4Info" waits for "wave3Info".
            Trigger wave1Info4 = new Trigger();
            wave1Info4.idString = "wave4Info";
            wave1Info4.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCompleteTriggers5 = new TriggerConditionTriggersCompleted();
            //one-time trigger, requirement for if other triggers completed
            tCompleteTriggers5.triggerStrings.Add("wave3Info");
            wave1Info4.conditions.Add(tCompleteTriggers5);
            TriggerResultDisplayWaveInfo tWaveMessage4 = new TriggerResultDisplayWaveInfo();
            tWaveMessage4.Init(inGame);
            tWaveMessage4.titleString = "Wave 4:";
            tWaveMessage4.messageString = "";
            tWaveMessage4.buttonString = "Close";
            tWaveMessage4.scale = 1.15f;
            tWaveMessage4.typeText = false;
            tWaveMessage4.typingSpeed = 90;
            tWaveMessage4.timeRemaining = 60;
            tWaveMessage4.fontSize = 0.85f;
            tWaveMessage4.fontType = 2;
            tWaveMessage4.infiniteTime = false;
            tWaveMessage4.heightScale = 0.2f;
            tWaveMessage4.showTimer = true;
            tWaveMessage4.textColor = new Color(241, 227, 159);
            wave1Info4.results.Add(tWaveMessage4);
            triggers.Add(wave1Info4);
            // "wave5Info" is the last link and waits for "wave4Info"; no trigger here waits on it.
            Trigger wave1Info5 = new Trigger();
            wave1Info5.idString = "wave5Info";
            wave1Info5.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCompleteTriggers6 = new TriggerConditionTriggersCompleted();
            //one-time trigger, requirement for if other triggers completed
            tCompleteTriggers6.triggerStrings.Add("wave4Info");
            wave1Info5.conditions.Add(tCompleteTriggers6);
            TriggerResultDisplayWaveInfo tWaveMessage5 = new TriggerResultDisplayWaveInfo();
            tWaveMessage5.Init(inGame);
            tWaveMessage5.titleString = "Wave 5:";
            tWaveMessage5.messageString = "";
            tWaveMessage5.buttonString = "Close";
            tWaveMessage5.scale = 1.15f;
            tWaveMessage5.typeText = false;
            tWaveMessage5.typingSpeed = 90;
            tWaveMessage5.timeRemaining = 60;
            tWaveMessage5.fontSize = 0.85f;
            tWaveMessage5.fontType = 2;
            tWaveMessage5.infiniteTime = false;
            tWaveMessage5.heightScale = 0.2f;
            tWaveMessage5.showTimer = true;
            tWaveMessage5.textColor = new Color(241, 227, 159);
            wave1Info5.results.Add(tWaveMessage5);
            triggers.Add(wave1Info5);
            #endregion
            #region Patrol orders
            // "patrolTrigger" also waits for "introMessage" and carries two patrol orders, one for
            // each base.
            Trigger patrolTriggerGeneric = new Trigger();
            patrolTriggerGeneric.idString = "patrolTrigger";
            patrolTriggerGeneric.triggerSets.Add(1);
            TriggerConditionTriggersCompleted tCompleteTriggers7 = new TriggerConditionTriggersCompleted();
            //one-time trigger, requirement for if other triggers completed
            tCompleteTriggers7.triggerStrings.Add("introMessage");
            patrolTriggerGeneric.conditions.Add(tCompleteTriggers7);
            TriggerResultOrderUnits tOrderUnits1 = new TriggerResultOrderUnits();
            tOrderUnits1.Init(inGame);
            tOrderUnits1.orderType = "patrol";
            tOrderUnits1.updateSelectedIDs = true;
            tOrderUnits1.triggerUpdateSelectedIDs.entireMap = false;
            // ringPos is reused for the selection center: angle 0 gives (1433600, 0, 0), the start
            // of the second base.
            ringPos.X = (float)(1024000 * 1.4) * (float)Math.Cos(0 * Math.PI);
            ringPos.Y = 0;
            ringPos.Z = (float)(1024000 * 1.4) * (float)Math.Sin(0 * Math.PI);
            tOrderUnits1.triggerUpdateSelectedIDs.position = ringPos;
            // Only enemy1 Command Centers within 100,000 units of that point are picked, so this
            // order targets one base, unlike the whole-map filters elsewhere.
            tOrderUnits1.triggerUpdateSelectedIDs.radius = 100000;
            tOrderUnits1.triggerUpdateSelectedIDs.matchType = true;
            tOrderUnits1.triggerUpdateSelectedIDs.matchPlayer = true;
            tOrderUnits1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tOrderUnits1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tOrderUnits1.destination = new Vector3(0, 0, 0);
            Vector3 patrolPos1 = new Vector3(0, 0, 0);
            int distribution2 = 32;
            // 32 patrol points spaced 2π / 32 = 11.25 degrees around the ring, starting at angle
            // 0; each point is stored both as a Vector3 and as a Vector4 with w = 1.
            for (int i = 0; i < distribution2; i++)
            {
                patrolPos1.X = (float)(1024000 * 1.4) * (float)Math.Cos((2 * Math.PI / distribution2) * i);
                patrolPos1.Y = 0;
                patrolPos1.Z = (float)(1024000 * 1.4) * (float)Math.Sin((2 * Math.PI / distribution2) * i);
                tOrderUnits1.patrolPoints.Add(new Vector3(patrolPos1.X, 0f, patrolPos1.Z));
                tOrderUnits1.patrolPointsRotation.Add(new Vector4(patrolPos1.X, 0f, patrolPos1.Z, 1.0f));
            }
            // currentPatrolPoint starts at -1 and isPatrolAttack is false for both orders.
            tOrderUnits1.currentPatrolPoint = -1;
            tOrderUnits1.isPatrolAttack = false;
            patrolTriggerGeneric.results.Add(tOrderUnits1);
            triggers.Add(patrolTriggerGeneric);
            // Second order for the other base; it is added to the same trigger, so both bases get
            // their orders when "introMessage" completes.
            TriggerResultOrderUnits tOrderUnits2 = new TriggerResultOrderUnits();
            tOrderUnits2.Init(inGame);
            tOrderUnits2.orderType = "patrol";
            tOrderUnits2.updateSelectedIDs = true;
            tOrderUnits2.triggerUpdateSelectedIDs.entireMap = false;
            // Angle 1·π gives about (-1433600, 0, 0), the start of the first base; since Vector3
            // is a struct, the earlier order's stored position keeps its own copy.
            ringPos.X = (float)(1024000 * 1.4) * (float)Math.Cos(1 * Math.PI);
            ringPos.Y = 0;
            ringPos.Z = (float)(1024000 * 1.4) * (float)Math.Sin(1 * Math.PI);
            tOrderUnits2.triggerUpdateSelectedIDs.position = ringPos;
            tOrderUnits2.triggerUpdateSelectedIDs.radius = 100000;
            tOrderUnits2.triggerUpdateSelectedIDs.matchType = true;
            tOrderUnits2.triggerUpdateSelectedIDs.matchPlayer = true;
            tOrderUnits2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tOrderUnits2.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tOrderUnits2.destination = new Vector3(0, 0, 0);
            Vector3 patrolPos2 = new Vector3(0, 0, 0);
            int distribution3 = 32;
            for (int i = 0; i < distribution3; i++)
            {
                // The angle is shifted by π, so this list starts at the base's own position; both
                // lists step through angles in the same direction, so the bases start half a ring
                // apart.
                patrolPos2.X = (float)(1024000 * 1.4) * (float)Math.Cos((2 * Math.PI / distribution3) * i + 1 * Math.PI);
                patrolPos2.Y = 0;
                patrolPos2.Z = (float)(1024000 * 1.4) * (float)Math.Sin((2 * Math.PI / distribution3) * i + 1 * Math.PI);
                tOrderUnits2.patrolPoints.Add(new Vector3(patrolPos2.X, 0f, patrolPos2.Z));
                tOrderUnits2.patrolPointsRotation.Add(new Vector4(patrolPos2.X, 0f, patrolPos2.Z, 1.0f));
            }
            tOrderUnits2.currentPatrolPoint = -1;
            tOrderUnits2.isPatrolAttack = false;
            patrolTriggerGeneric.results.Add(tOrderUnits2);
            triggers.Add(patrolTriggerGeneric);
            #endregion
            // Triggers that keep track of victory conditions
            #region Victory conditions
            Trigger triggerVictoryDefeatConditions = new Trigger();
            // The win outcome refers to this id string, so the victory check and its rewards live
            // in this one trigger.
            triggerVictoryDefeatConditions.idString = "victoryConditions";
            triggerVictoryDefeatConditions.triggerSets.Add(1);
            // The condition selects every enemy1 Command Center on the whole map, the two bases
            // placed at the ring, so reinforcements do not count toward it.
            TriggerConditionUnitsDestroyed unitsDestroyedVictory = new TriggerConditionUnitsDestroyed();
            unitsDestroyedVictory.updateSelectedIDs = true;
            unitsDestroyedVictory.triggerUpdateSelectedIDs.entireMap = true;
            unitsDestroyedVictory.triggerUpdateSelectedIDs.matchType = true;
            unitsDestroyedVictory.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsDestroyedVictory.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            unitsDestroyedVictory.triggerUpdateSelectedIDs.owners.Add("enemy1");
            triggerVictoryDefeatConditions.conditions.Add(unitsDestroyedVictory);
            //reward 
            AddVictoryTriggerResults(inGame, triggerVictoryDefeatConditions);
            triggers.Add(triggerVictoryDefeatConditions);
            #endregion
        }
    }
}
