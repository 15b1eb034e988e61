using System;
#if WINDOWS_PHONE
#endif
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        public void NodeDestroyFortressBase3(Game1 inGame, int inSeed)
        {
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "destroyFortressBase3";
            levelSystemWidth = 2600000;
            levelSystemLength = 2600000;
            levelType = 1;
            SetupStore(inGame);

            enemyPlayers.Clear();
            CampaignFleetData campaignFleetData;
            campaignFleetData = new CampaignFleetData();
            campaignFleetData.owner = "enemy1";
            campaignFleetData.faction = "empire";
            campaignFleetData.campaignRushOverride = true;
            campaignFleetData.color = Color.Red;
            campaignFleetData.team = 2;
            campaignFleetData.hasFleetPortal = false;
            campaignFleetData.useNormalBehaviors = true;
            campaignFleetData.productionEnabled = true;

            campaignFleetData.minimumDefense = 20;

            campaignFleetData.startingTechLevel = 3;
            campaignFleetData.startingOre = 0;
            campaignFleetData.startingCredits = 0;
            campaignFleetData.usesDefaultStartingResources = false;

            CampaignFleetMakeup campaignFleetMakeup;

            campaignFleetMakeup = new CampaignFleetMakeup();
            campaignFleetMakeup.type = "CommandCenter";
            campaignFleetMakeup.percent = 0;
            campaignFleetMakeup.number = 1;
            campaignFleetMakeup.hasSpecialStartPos = true;
            campaignFleetMakeup.specialStartPos = new Vector3(0, 0, 0);
            campaignFleetMakeup.specialStartPos.X = -100000;
            campaignFleetMakeup.specialStartPos.Y = 0;
            campaignFleetMakeup.specialStartPos.Z = 0;
            campaignFleetMakeup.hasSpecialStartRot = true;
            campaignFleetMakeup.specialStartRot = (float)Math.PI;
            SubSystemBuilding subsystemBuilding = new SubSystemBuilding();
            subsystemBuilding.type = "reactor";
            subsystemBuilding.offset = new Vector3(-50000, 0, 0);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);

            subsystemBuilding = new SubSystemBuilding();
            subsystemBuilding.type = "reactor";
            subsystemBuilding.offset = new Vector3(0, 0, 50000);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);
            subsystemBuilding = new SubSystemBuilding();
            subsystemBuilding.type = "reactor";
            subsystemBuilding.offset = new Vector3(0, 0, -50000);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);

            subsystemBuilding = new SubSystemBuilding();
            subsystemBuilding.type = "plasmaTurret";
            subsystemBuilding.offset = new Vector3(-50000, 0, 0);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);

            subsystemBuilding = new SubSystemBuilding();
            subsystemBuilding.type = "waveTurret";
            subsystemBuilding.offset = new Vector3(50000, 0, 0);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);

            subsystemBuilding = new SubSystemBuilding();
            subsystemBuilding.type = "plasmaTurret";
            subsystemBuilding.offset = new Vector3(10000, 0, 10000);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);
            subsystemBuilding = new SubSystemBuilding();
            subsystemBuilding.type = "plasmaTurret";
            subsystemBuilding.offset = new Vector3(10000, 0, -10000);
            subsystemBuilding.offset = new Vector3(10000, 0, 10000);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);

            subsystemBuilding = new SubSystemBuilding();
            subsystemBuilding.type = "fighterShipyard";
            subsystemBuilding.rotation = MathHelper.Pi / 3f;
            subsystemBuilding.offset = new Vector3(-50000, 0, 50000);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);

            subsystemBuilding = new SubSystemBuilding();
            subsystemBuilding.type = "refinery";
            subsystemBuilding.offset = new Vector3(-50000, 0, -50000);
            campaignFleetMakeup.subSystemBuildings.Add(subsystemBuilding);

            campaignFleetData.fleetMakeup.Add(campaignFleetMakeup);

            enemyPlayers.Add(campaignFleetData);


            CampaignDialogueData campaignDialogueData;
            CampaignDialogueOption campaignDialogueOption;
            CampaignPossibleNextScreen campaignPossibleNextScreen;
            CampaignBattleOutcome campaignBattleOutcome;

            campaignDialogueData = new CampaignDialogueData();
            campaignDialogueData.eventDescription = "A large imperial fortress base has arrived in this sector and has begun expanding. If you choose to fight, you should strike quickly " +
                "while the base is still relatively small.";
            campaignDialogueData.eventImageDescription = "[image][5.377][7.5][FSEmpire][b][L][.025]\n ";

            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "1. Attack the imperial base";
            campaignDialogueOption.resultType = "battle";

            campaignDialogueOption.triggerSet = 1;
            campaignDialogueOption.conditionsDefeat = 1;
            campaignDialogueOption.conditionsVictory = 0;
            campaignDialogueOption.enemiesList.Add("enemy1");

            campaignDialogueOption.salvagesOreAmount = 500;
            campaignDialogueOption.salvagesCreditsAmount = 750;

            campaignBattleOutcome = new CampaignBattleOutcome();
            campaignBattleOutcome.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome.reconDescription = "This sector is empty.";
            campaignBattleOutcome.outcomeConditionTriggers.Add("victoryConditions");
            CampaignDialogueData campaignDialogueData2;
            campaignDialogueData2 = new CampaignDialogueData();
            campaignDialogueData2.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData2);
            campaignDialogueData2 = new CampaignDialogueData();
            campaignDialogueData2.eventDescription = "You have destroyed the imperial base.";
            CampaignDialogueOption campaignDialogueOption2;
            campaignDialogueOption2 = new CampaignDialogueOption();
            campaignDialogueOption2.optionText = "1. Continue";
            campaignDialogueOption2.resultType = "continue";
            campaignDialogueData2.dialogueOptions.Add(campaignDialogueOption2);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData2);

            campaignDialogueData2 = new CampaignDialogueData();
            campaignDialogueData2.eventDescription = "Empty sector";
            campaignDialogueOption2 = new CampaignDialogueOption();
            campaignDialogueOption2.optionText = "1. Continue";
            campaignDialogueOption2.resultType = "continue";
            campaignDialogueData2.dialogueOptions.Add(campaignDialogueOption2);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData2);

            campaignDialogueData.battleOutcomes.Add(campaignBattleOutcome);

            campaignBattleOutcome = new CampaignBattleOutcome();
            campaignBattleOutcome.triggerSet = campaignDialogueOption.triggerSet;
            campaignBattleOutcome.reconDescription = "Empty sector";
            campaignBattleOutcome.outcomeConditionTriggers.Add("defeatConditions");
            CampaignDialogueData campaignDialogueData3;
            campaignDialogueData3 = new CampaignDialogueData();
            campaignDialogueData3.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData3);
            campaignDialogueData3 = new CampaignDialogueData();
            campaignDialogueData3.eventDescription = "You failed to destroy the imperial fortress bases.";
            CampaignDialogueOption campaignDialogueOption3;
            campaignDialogueOption3 = new CampaignDialogueOption();
            campaignDialogueOption3.optionText = "1. Continue";
            campaignDialogueOption3.resultType = "continue";
            campaignDialogueData3.dialogueOptions.Add(campaignDialogueOption3);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData3);

            campaignDialogueData3 = new CampaignDialogueData();
            campaignDialogueData3.eventDescription = "Empty sector";
            campaignDialogueOption3 = new CampaignDialogueOption();
            campaignDialogueOption3.optionText = "1. Continue";
            campaignDialogueOption3.resultType = "continue";
            campaignDialogueData3.dialogueOptions.Add(campaignDialogueOption3);
            campaignBattleOutcome.resultDialogueData.Add(campaignDialogueData3);

            campaignDialogueData.battleOutcomes.Add(campaignBattleOutcome);

            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);

            campaignDialogueOption = new CampaignDialogueOption();
            campaignDialogueOption.optionText = "2. Don't get involved";
            campaignDialogueOption.resultType = "changeScreen";
            campaignPossibleNextScreen = new CampaignPossibleNextScreen(1, 1.0f);
            campaignDialogueOption.possibleNextScreens.Add(campaignPossibleNextScreen);
            campaignDialogueData.dialogueOptions.Add(campaignDialogueOption);

            dialogueScreens.Add(campaignDialogueData);

            CampaignDialogueData dialogueScreen2;
            dialogueScreen2 = new CampaignDialogueData();
            dialogueScreen2.eventDescription = "Your fleet avoids this sector.";
            CampaignDialogueOption dialogueOption2;
            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";
            dialogueScreen2.dialogueOptions.Add(dialogueOption2);
            dialogueScreens.Add(dialogueScreen2);

            Trigger trigger1;
            TriggerResultBuffUnits tResult1;
            TriggerResultIgnoreUnitAI tResult11;
            TriggerResultOrderUnits trOrderUnit;
            TriggerResultHideInterface tResultHide;
            TriggerResultAllowInput tResultAllow;

            Vector3 patrolPos;

            trigger1 = new Trigger();
            trigger1.idString = "toggleFog";
            trigger1.triggerSets.Add(1);
            tResult1 = new TriggerResultBuffUnits();
            tResult1.updateSelectedIDs = true;
            tResult1.triggerUpdateSelectedIDs.entireMap = true;
            tResult1.triggerUpdateSelectedIDs.matchType = true;
            tResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            tResult1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tResult1.triggerUpdateSelectedIDs.owners.Add("enemy1");
            tResult1.buffType = "armorBuff";
            tResult1.buffStrength = .06f;
            tResult1.buffInfiniteTime = true;
            trigger1.results.Add(tResult1);

            tResult11 = new TriggerResultIgnoreUnitAI();
            tResult11.Init(inGame);
            tResult11.updateSelectedIDs = true;
            tResult11.triggerUpdateSelectedIDs.entireMap = true;
            tResult11.triggerUpdateSelectedIDs.matchType = true;
            tResult11.triggerUpdateSelectedIDs.matchPlayer = true;
            tResult11.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            tResult11.triggerUpdateSelectedIDs.owners.Add("enemy1");

            tResult11 = new TriggerResultIgnoreUnitAI();
            tResult11.Init(inGame);
            tResult11.updateSelectedIDs = true;
            tResult11.triggerUpdateSelectedIDs.entireMap = true;
            tResult11.triggerUpdateSelectedIDs.matchType = true;
            tResult11.triggerUpdateSelectedIDs.matchPlayer = true;
            tResult11.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            tResult11.triggerUpdateSelectedIDs.owners.Add("ally1");
            trigger1.results.Add(tResult11);

            trOrderUnit = new TriggerResultOrderUnits();
            trOrderUnit.Init(inGame);
            trOrderUnit.orderType = "patrol";
            trOrderUnit.updateSelectedIDs = true;
            trOrderUnit.triggerUpdateSelectedIDs.entireMap = true;
            patrolPos = new Vector3(0, 0, 0);
            patrolPos.X = -100000f;
            patrolPos.Y = 0;
            patrolPos.Z = 0;
            trOrderUnit.triggerUpdateSelectedIDs.position = patrolPos;
            trOrderUnit.triggerUpdateSelectedIDs.radius = 100000f;
            trOrderUnit.triggerUpdateSelectedIDs.matchType = true;
            trOrderUnit.triggerUpdateSelectedIDs.matchPlayer = true;
            trOrderUnit.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            trOrderUnit.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trOrderUnit.destination = new Vector3(0, 0, 0);
            Vector3 patrolDest = new Vector3(0, 0, 0);
            for (int i = 0; i < 1; i++)
            {
                patrolDest.X = 0f;
                patrolDest.Y = 0f;
                patrolDest.Z = 0f;

                trOrderUnit.patrolPoints.Add(new Vector3(patrolDest.X, 0, patrolDest.Z));
                trOrderUnit.patrolPointsRotation.Add(new Vector4(patrolDest.X, 0, patrolDest.Z, 1f));
            }

            trOrderUnit.currentPatrolPoint = -1;
            trOrderUnit.isPatrolAttack = false;
            trigger1.results.Add(trOrderUnit);

            triggers.Add(trigger1);

            trigger1 = new Trigger();
            trigger1.idString = "intro1";
            trigger1.triggerSets.Add(1);

            tResultHide = new TriggerResultHideInterface();
            tResultHide.hide = true;
            trigger1.results.Add(tResultHide);

            tResultAllow = new TriggerResultAllowInput();
            tResultAllow.allow = false;
            trigger1.results.Add(tResultAllow);

            triggers.Add(trigger1);

            Trigger cameraIntro1;
            TriggerResultCameraMove trCameraMove;
            CameraMoveOrder cameraIntro1Move;

            cameraIntro1 = new Trigger();
            cameraIntro1.idString = "cameraIntro1";
            cameraIntro1.triggerSets.Add(1);

            TriggerConditionTimer trConditionTimer;
            trConditionTimer = new TriggerConditionTimer();
            trConditionTimer.timeRemaining = .1f;
            trConditionTimer.tiedToSystem = false;
            cameraIntro1.conditions.Add(trConditionTimer);

            trCameraMove = new TriggerResultCameraMove();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move.endPos = new Vector3(800000, 0, -800000);
            cameraIntro1Move.clockwise = -1;
            cameraIntro1Move.speed = 100;
            cameraIntro1Move.zoomSpeed = 25;
            cameraIntro1Move.endZoom = new Vector3(0, 750000, -1250000);
            cameraIntro1Move.useTime = true;
            cameraIntro1Move.time = .1f;
            trCameraMove.moveOrders.Add(cameraIntro1Move);
            cameraIntro1.results.Add(trCameraMove);

            triggers.Add(cameraIntro1);

            Trigger cameraIntro2;

            cameraIntro2 = new Trigger();
            cameraIntro2.idString = "cameraIntro2";
            cameraIntro2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted trCondition;
            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("cameraIntro1");
            cameraIntro2.conditions.Add(trCondition);
            trOrderUnit = new TriggerResultOrderUnits();
            trOrderUnit.Init(inGame);
            trOrderUnit.orderType = "attackMove";
            trOrderUnit.destination = new Vector3(-100000, 0, 0);
            trOrderUnit.updateSelectedIDs = true;
            trOrderUnit.triggerUpdateSelectedIDs.entireMap = true;
            trOrderUnit.triggerUpdateSelectedIDs.matchType = true;
            trOrderUnit.triggerUpdateSelectedIDs.matchPlayer = true;
            trOrderUnit.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            trOrderUnit.triggerUpdateSelectedIDs.owners.Add("ally1");
            cameraIntro2.results.Add(trOrderUnit);

            trCameraMove = new TriggerResultCameraMove();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move.endPos = new Vector3(0, 0, 0);
            cameraIntro1Move.speed = 100;
            cameraIntro1Move.zoomSpeed = 25;
            cameraIntro1Move.endZoom = new Vector3(0, 200000, -200000);
            cameraIntro1Move.useTime = true;
            cameraIntro1Move.time = 7;
            trCameraMove.moveOrders.Add(cameraIntro1Move);
            cameraIntro2.results.Add(trCameraMove);

            triggers.Add(cameraIntro2);

            Trigger cameraIntro2Text;

            cameraIntro2Text = new Trigger();
            cameraIntro2Text.idString = "cameraIntro2Text";
            cameraIntro2Text.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("cameraIntro1");
            cameraIntro2Text.conditions.Add(trCondition);

            TriggerResultDisplayMessage tCamera2Message;
            tCamera2Message = new TriggerResultDisplayMessage();
            tCamera2Message.Init(inGame);

            tCamera2Message.messageString = "Destroy the enemy fortress base";
            tCamera2Message.typeText = true;
            tCamera2Message.fontSize = 1.5f;
            tCamera2Message.fontType = 1;
            tCamera2Message.typingSpeed = 60;
            tCamera2Message.timeRemaining = 12f;
            tCamera2Message.screenPosition = new Vector2(0f, 0f);
            tCamera2Message.backgroundOffset.X = 0;
            tCamera2Message.backgroundOffset.Y = 0;
            tCamera2Message.hasCustomDimensions = true;
            tCamera2Message.customDimensions.X = 1;
            tCamera2Message.customDimensions.Y = 0.2f;
            tCamera2Message.usesScrollPanel = false;

            tCamera2Message.messageTextCentered = true;
            tCamera2Message.messageTextCenteredVert = true;

            cameraIntro2Text.results.Add(tCamera2Message);
            triggers.Add(cameraIntro2Text);

            Trigger cameraIntro3;
            cameraIntro3 = new Trigger();
            cameraIntro3.idString = "cameraIntro3";
            cameraIntro3.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("cameraIntro2");
            cameraIntro3.conditions.Add(trCondition);

            trCameraMove = new TriggerResultCameraMove();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move.endPos = new Vector3(0, 0, 0);
            cameraIntro1Move.endRot = new Vector3(0, 0, 0);
            cameraIntro1Move.speed = 100;
            cameraIntro1Move.zoomSpeed = 25;
            cameraIntro1Move.endZoom = new Vector3(0, 300000, 300000 * -1);
            cameraIntro1Move.useTime = true;
            cameraIntro1Move.time = 5f;
            trCameraMove.moveOrders.Add(cameraIntro1Move);
            cameraIntro3.results.Add(trCameraMove);

            triggers.Add(cameraIntro3);

            Trigger cameraIntro4;
            cameraIntro4 = new Trigger();
            cameraIntro4.idString = "cameraIntro4";
            cameraIntro4.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("cameraIntro3");
            cameraIntro4.conditions.Add(trCondition);

            trCameraMove = new TriggerResultCameraMove();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move.endPos = new Vector3(0, 0, 0);
            cameraIntro1Move.endRot = new Vector3(0, 0, 0);
            cameraIntro1Move.speed = 100;
            cameraIntro1Move.zoomSpeed = 25;
            cameraIntro1Move.endZoom = new Vector3(0, 400000, 400000 * -1);
            cameraIntro1Move.useTime = true;
            cameraIntro1Move.time = 3f;
            trCameraMove.moveOrders.Add(cameraIntro1Move);
            cameraIntro4.results.Add(trCameraMove);

            triggers.Add(cameraIntro4);



            Trigger cameraIntro4Text;
            cameraIntro4Text = new Trigger();
            cameraIntro4Text.idString = "cameraIntro4Text";
            cameraIntro4Text.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("cameraIntro3");
            cameraIntro4Text.conditions.Add(trCondition);

            triggers.Add(cameraIntro4Text);

            Trigger cameraIntro5;

            cameraIntro5 = new Trigger();
            cameraIntro5.idString = "cameraIntro5";
            cameraIntro5.triggerSets.Add(1);

            TriggerConditionTriggersCompleted trConditionTrigger;
            trConditionTrigger = new TriggerConditionTriggersCompleted();
            trConditionTrigger.triggerStrings.Add("cameraIntro4");
            cameraIntro5.conditions.Add(trConditionTrigger);

            TriggerConditionTimer trConditionTimer2;
            trConditionTimer2 = new TriggerConditionTimer();
            trConditionTimer2.timeRemaining = 2;
            trConditionTimer2.tiedToSystem = false;
            cameraIntro5.conditions.Add(trConditionTimer2);

            trCameraMove = new TriggerResultCameraMove();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move.endPos = new Vector3(900000, 0, -1100000);
            cameraIntro1Move.endRot = new Vector3(0, 0, 0);
            cameraIntro1Move.speed = 100;
            cameraIntro1Move.zoomSpeed = 25;
            cameraIntro1Move.endZoom = new Vector3(0, 200000, -200000);
            cameraIntro1Move.useTime = true;
            cameraIntro1Move.time = 2f;
            trCameraMove.moveOrders.Add(cameraIntro1Move);
            cameraIntro5.results.Add(trCameraMove);

            triggers.Add(cameraIntro5);


            Trigger skipTrigger;
            TriggerConditionKeysPressed tcKeys;
            TriggerResultSatisfyTrigger tSatisfy;

            skipTrigger = new Trigger();
            skipTrigger.idString = "skipIntro";
            skipTrigger.triggerSets.Add(1);

            tcKeys = new TriggerConditionKeysPressed();
            tcKeys.keyTypes.Add(Keys.Escape);
            skipTrigger.conditions.Add(tcKeys);

            tSatisfy = new TriggerResultSatisfyTrigger();
            tSatisfy.triggerStrings.Add("cameraIntro1");
            tSatisfy.triggerStrings.Add("cameraIntro2");
            tSatisfy.triggerStrings.Add("cameraIntro2Text");
            tSatisfy.triggerStrings.Add("cameraIntro3");
            tSatisfy.triggerStrings.Add("cameraIntro4");
            tSatisfy.triggerStrings.Add("cameraIntro4Text");
            tSatisfy.triggerStrings.Add("cameraIntro5");
            skipTrigger.results.Add(tSatisfy);
            triggers.Add(skipTrigger);


            Trigger skipTrigger2;

            skipTrigger2 = new Trigger();
            skipTrigger2.idString = "skipIntro2";
            skipTrigger2.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("skipIntro");
            skipTrigger2.conditions.Add(trCondition);

            trCameraMove = new TriggerResultCameraMove();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move = new CameraMoveOrder();
            cameraIntro1Move.endPos = new Vector3(900000, 0, -1100000);
            cameraIntro1Move.endRot = new Vector3(0, 0, 0);
            cameraIntro1Move.absoluteRotation = true;
            cameraIntro1Move.speed = 100;
            cameraIntro1Move.zoomSpeed = 25;
            cameraIntro1Move.endZoom = new Vector3(0, 200000, -200000);
            cameraIntro1Move.useTime = true;
            cameraIntro1Move.time = 0f;
            trCameraMove.moveOrders.Add(cameraIntro1Move);
            skipTrigger2.results.Add(trCameraMove);

            trOrderUnit = new TriggerResultOrderUnits();
            trOrderUnit.Init(inGame);
            trOrderUnit.orderType = "attackMove";
            trOrderUnit.destination = new Vector3(-1800000, 0, 500000);
            trOrderUnit.updateSelectedIDs = true;
            trOrderUnit.triggerUpdateSelectedIDs.entireMap = true;
            trOrderUnit.triggerUpdateSelectedIDs.matchType = true;
            trOrderUnit.triggerUpdateSelectedIDs.matchPlayer = true;
            trOrderUnit.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            trOrderUnit.triggerUpdateSelectedIDs.owners.Add("ally1");
            skipTrigger2.results.Add(trOrderUnit);

            triggers.Add(skipTrigger2);


            Trigger tIntro;

            tIntro = new Trigger();
            tIntro.idString = "introMessage";
            tIntro.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("cameraIntro5");
            tIntro.conditions.Add(trCondition);

            TriggerResultDisplayMessage tIntroMessage;
            tIntroMessage = new TriggerResultDisplayMessage();
            tIntroMessage.Init(inGame);
            ((TriggerResultDisplayMessagePanel)tIntroMessage).titleString = "Objectives:";
            ((TriggerResultDisplayMessagePanel)tIntroMessage).messageString = "-Destroy the enemy base";
            ((TriggerResultDisplayMessagePanel)tIntroMessage).buttonString = "Next";
            ((TriggerResultDisplayMessagePanel)tIntroMessage).scale = 1.15f;
            tIntroMessage.typeText = false;
            tIntroMessage.typingSpeed = 90;
            tIntroMessage.timeRemaining = 10f;
            tIntroMessage.fontSize = .9f;
            tIntroMessage.fontType = 2;
            tIntroMessage.infiniteTime = true;
            ((TriggerResultDisplayMessagePanel)tIntroMessage).heightScale = .5f;
            ((TriggerResultDisplayMessagePanel)tIntroMessage).textColor = new Color(241, 227, 159);
            tIntro.results.Add(tIntroMessage);

            TriggerResultSatisfyTrigger trSatisfy21;
            trSatisfy21 = new TriggerResultSatisfyTrigger();
            trSatisfy21.triggerStrings.Add("skipIntro");
            trSatisfy21.triggerStrings.Add("skipIntro2");
            tIntro.results.Add(trSatisfy21);

            triggers.Add(tIntro);

            //wave 1

            Trigger tWaveInfo1;

            tWaveInfo1 = new Trigger();
            tWaveInfo1.idString = "wave1Info";
            tWaveInfo1.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("introMessage");
            tWaveInfo1.conditions.Add(trCondition);

            TriggerResultHideInterface trHide21;
            trHide21 = new TriggerResultHideInterface();
            trHide21.hide = false;
            tWaveInfo1.results.Add(trHide21);

            TriggerResultAllowInput tResultAllowInput;
            tResultAllowInput = new TriggerResultAllowInput();
            tResultAllowInput.allow = true;
            tWaveInfo1.results.Add(tResultAllowInput);

            TriggerResultToggleFog trToggleFog;
            trToggleFog = new TriggerResultToggleFog();
            trToggleFog.fogOn = true;

            triggers.Add(tWaveInfo1);

            Trigger tWaveInfo2;

            tWaveInfo2 = new Trigger();
            tWaveInfo2.idString = "wave2Info";
            tWaveInfo2.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("wave1Info");
            tWaveInfo2.conditions.Add(trCondition);

            TriggerConditionTimer tcTimer;
            tcTimer = new TriggerConditionTimer();
            tcTimer.timeRemaining = 20;
            tcTimer.tiedToSystem = false;
            tWaveInfo2.conditions.Add(tcTimer);

            TriggerResultGiveMoney tGiveMoney;
            tGiveMoney = new TriggerResultGiveMoney();
            tGiveMoney.player = "enemy1";
            tGiveMoney.ore = 40000;
            tGiveMoney.credits = 40000;
            tWaveInfo2.results.Add(tGiveMoney);

            triggers.Add(tWaveInfo2);

            Trigger tWaveInfo3;

            tWaveInfo3 = new Trigger();
            tWaveInfo3.idString = "wave3Info";
            tWaveInfo3.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("wave2Info");
            tWaveInfo3.conditions.Add(trCondition);

            tcTimer = new TriggerConditionTimer();
            tcTimer.timeRemaining = 30;
            tcTimer.tiedToSystem = false;
            tWaveInfo3.conditions.Add(tcTimer);

            tGiveMoney = new TriggerResultGiveMoney();
            tGiveMoney.player = "enemy1";
            tGiveMoney.ore = 30000;
            tGiveMoney.credits = 30000;
            tWaveInfo3.results.Add(tGiveMoney);

            triggers.Add(tWaveInfo3);

            Trigger tWaveInfo4;

            tWaveInfo4 = new Trigger();
            tWaveInfo4.idString = "wave4Info";
            tWaveInfo4.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("wave3Info");
            tWaveInfo4.conditions.Add(trCondition);

            tcTimer = new TriggerConditionTimer();
            tcTimer.timeRemaining = 50;
            tcTimer.tiedToSystem = false;
            tWaveInfo4.conditions.Add(tcTimer);

            tGiveMoney = new TriggerResultGiveMoney();
            tGiveMoney.player = "enemy1";
            tGiveMoney.ore = 30000;
            tGiveMoney.credits = 30000;
            tWaveInfo4.results.Add(tGiveMoney);

            triggers.Add(tWaveInfo4);

            Trigger trPatrol;
            trPatrol = new Trigger();
            trPatrol.idString = "patrolTrigger";
            trPatrol.triggerSets.Add(1);

            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("introMessage");
            trPatrol.conditions.Add(trCondition);

            trOrderUnit = new TriggerResultOrderUnits();
            trOrderUnit.Init(inGame);
            trOrderUnit.orderType = "patrol";
            trOrderUnit.updateSelectedIDs = true;
            trOrderUnit.triggerUpdateSelectedIDs.entireMap = false;
            patrolPos = new Vector3(0, 0, 0);
            patrolPos.X = (1.4336f * 1000000) * (float)Math.Cos(0d);
            patrolPos.Y = 0;
            patrolPos.Z = (1.4336f * 1000000) * (float)Math.Sin(0d);
            trOrderUnit.triggerUpdateSelectedIDs.position = patrolPos;
            trOrderUnit.triggerUpdateSelectedIDs.radius = 100000f;
            trOrderUnit.triggerUpdateSelectedIDs.matchType = true;
            trOrderUnit.triggerUpdateSelectedIDs.matchPlayer = true;
            trOrderUnit.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            trOrderUnit.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trOrderUnit.destination = new Vector3(0, 0, 0);
            Vector3 patrolDest2 = new Vector3(0, 0, 0);
            for (int i = 0; i < 32; i++)
            {
                patrolDest2.X = (1.4336f * 1000000) * (float)Math.Cos(0.19634954084936207 * i);
                patrolDest2.Y = 0f;
                patrolDest2.Z = (1.4336f * 1000000) * (float)Math.Sin(0.19634954084936207 * i);

                trOrderUnit.patrolPoints.Add(new Vector3(patrolDest2.X, 0, patrolDest2.Z));
                trOrderUnit.patrolPointsRotation.Add(new Vector4(patrolDest2.X, 0, patrolDest2.Z, 1f));
            }

            trOrderUnit.currentPatrolPoint = -1;
            trOrderUnit.isPatrolAttack = false;
            trPatrol.results.Add(trOrderUnit);

            triggers.Add(trPatrol);

            trOrderUnit = new TriggerResultOrderUnits();
            trOrderUnit.Init(inGame);
            trOrderUnit.orderType = "patrol";
            trOrderUnit.updateSelectedIDs = true;
            trOrderUnit.triggerUpdateSelectedIDs.entireMap = false;
            patrolPos = new Vector3(0, 0, 0);
            patrolPos.X = (1.4336f * 1000000) * (float)Math.Cos(Math.PI);
            patrolPos.Y = 0;
            patrolPos.Z = (1.4336f * 1000000) * (float)Math.Sin(Math.PI);
            trOrderUnit.triggerUpdateSelectedIDs.position = patrolPos;
            trOrderUnit.triggerUpdateSelectedIDs.radius = 100000f;
            trOrderUnit.triggerUpdateSelectedIDs.matchType = true;
            trOrderUnit.triggerUpdateSelectedIDs.matchPlayer = true;
            trOrderUnit.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            trOrderUnit.triggerUpdateSelectedIDs.owners.Add("enemy1");
            trOrderUnit.destination = new Vector3(0, 0, 0);
            patrolDest2 = new Vector3(0, 0, 0);
            for (int i = 0; i < 32; i++)
            {
                patrolDest2.X = (1.4336f * 1000000) * (float)Math.Cos(0.19634954084936207 * i + Math.PI);
                patrolDest2.Y = 0f;
                patrolDest2.Z = (1.4336f * 1000000) * (float)Math.Sin(0.19634954084936207 * i + Math.PI);

                trOrderUnit.patrolPoints.Add(new Vector3(patrolDest2.X, 0, patrolDest2.Z));
                trOrderUnit.patrolPointsRotation.Add(new Vector4(patrolDest2.X, 0, patrolDest2.Z, 1f));
            }

            trOrderUnit.currentPatrolPoint = -1;
            trOrderUnit.isPatrolAttack = false;
            trPatrol.results.Add(trOrderUnit);

            triggers.Add(trPatrol);

            Trigger victoryCheckPre;
            TriggerConditionUnitsDestroyed trUnitsDestroyed;

            victoryCheckPre = new Trigger();
            victoryCheckPre.idString = "victoryPreConditions";
            victoryCheckPre.triggerSets.Add(1);
            
            trUnitsDestroyed = new TriggerConditionUnitsDestroyed();
            trUnitsDestroyed.updateSelectedIDs = true;
            trUnitsDestroyed.triggerUpdateSelectedIDs.entireMap = true;
            trUnitsDestroyed.triggerUpdateSelectedIDs.matchType = true;
            trUnitsDestroyed.triggerUpdateSelectedIDs.matchPlayer = true;
            trUnitsDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            trUnitsDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy1");
            victoryCheckPre.conditions.Add(trUnitsDestroyed);

            triggers.Add(victoryCheckPre);

            Trigger victoryConditions1;

            victoryConditions1 = new Trigger();
            victoryConditions1.idString = "victoryConditions";
            victoryConditions1.triggerSets.Add(1);
            
            trCondition = new TriggerConditionTriggersCompleted();
            trCondition.triggerStrings.Add("victoryPreConditions");
            victoryConditions1.conditions.Add(trCondition);

            TriggerConditionTimer tTimer;
            tTimer = new TriggerConditionTimer();
            tTimer.timeRemaining = 1;
            tTimer.tiedToSystem = false;
            tTimer.waitForOtherConditions = true;
            victoryConditions1.conditions.Add(tTimer);

            AddVictoryTriggerResults(inGame, victoryConditions1);
            triggers.Add(victoryConditions1);
        }
        



        public string GetFactionNameCaps(string inFactionName)
        {
            string factionNameString = inFactionName;
            if (inFactionName == "fire hawks")
            {
                factionNameString = "Fire Hawks";
            }
            if (inFactionName == "corsair's bastion")
            {
                factionNameString = "Corsair's Bastion";
            }
            if (inFactionName == "wreckers league")
            {
                factionNameString = "Wreckers League";
            }
            if (inFactionName == "alpha exiles")
            {
                factionNameString = "Alpha Exiles";
            }
            if (inFactionName == "robotic mining corp")
            {
                factionNameString = "Robotic Mining Corp";
            }
            if (inFactionName == "shipyard corp")
            {
                factionNameString = "Shipyard Corp";
            }
            if (inFactionName == "tech corp")
            {
                factionNameString = "Tech Corp";
            }


            return factionNameString;
        }

        

        public void AddVictoryTriggerResults(Game1 inGame, Trigger trigger1)
        {
            TriggerResultHideInterface tResultHide;
            tResultHide = new TriggerResultHideInterface();
            tResultHide.hide = true;
            trigger1.results.Add(tResultHide);

            TriggerResultTogglePause trPause;
            trPause = new TriggerResultTogglePause();
            trPause.pauseState = true;
            trigger1.results.Add(trPause);

            TriggerResultEndMission tEndMission;
            tEndMission = new TriggerResultEndMission();
            tEndMission.playerWon = true;
            trigger1.results.Add(tEndMission);
        }

        public void AddDefeatTriggerResults(Game1 inGame, Trigger trigger1)
        {
            TriggerResultHideInterface tResultHide;
            tResultHide = new TriggerResultHideInterface();
            tResultHide.hide = true;
            trigger1.results.Add(tResultHide);

            TriggerResultTogglePause trPause;
            trPause = new TriggerResultTogglePause();
            trPause.pauseState = true;
            trigger1.results.Add(trPause);

            TriggerResultEndMission tEndMission;
            tEndMission = new TriggerResultEndMission();
            tEndMission.playerWon = false;
            trigger1.results.Add(tEndMission);
        }
    }
}
