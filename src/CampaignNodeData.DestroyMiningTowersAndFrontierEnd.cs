/*
 * Sets up three campaign nodes by filling state that CampaignNodeData shares across its partial
 * files: the level fields, the enemyPlayers fleet list, the dialogueScreens list and the triggers
 * list. A node's first dialogue screen offers options. A "battle" option names a trigger set and
 * the enemy owners to fight, and carries battle outcomes whose result screens follow the fight.
 * Triggers are tagged with trigger sets and find each other by idString, for example through
 * TriggerConditionTriggersCompleted. Renaming any idString here means changing every string that
 * points to it, such as the "victoryConditions" entry in an outcome's condition list.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class CampaignNodeData
    {
        /// <summary>
        /// Builds a node whose enemy is a fleet of ten capScrapTurret stations plus escorts, then
        /// the dialogue, intro sequence and victory triggers for it. It adds to enemyPlayers
        /// without clearing it first, unlike NodeFrontierEnd. The same inSeed always gives the same
        /// escort placement, because the only randomness comes from a Random seeded with it.
        /// </summary>
        public void NodeDestroyMiningTowers1(Game1 inGame, int inSeed)
        {
            // Both type strings and levelType are plain assignments; the second string
            // distinguishes this node from NodeFrontierEnd, which shares the first string and
            // levelType.
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "destroyMiningTowers";
            // Most turret positions below are fractions of levelSystemWidth, so changing this
            // value moves those stations and the escorts tied to them. 2,500,000 is exactly
            // representable as a float, so the (float) casts below lose nothing.
            levelSystemWidth = 2500000;
            levelSystemLength = 2500000;
            levelType = 1;

            // Called before any fleet or dialogue data is built, as NodeAlliedStation1 also does;
            // NodeFrontierEnd does not call it.
            SetupStore(inGame);

            // All entries below go into this one fleet, owner "enemy1". That owner string is what
            // the dialogue option's enemiesList and several trigger conditions and the enemy
            // counter match against.
            CampaignFleetData fleetData = new CampaignFleetData();
            fleetData.owner = "enemy1";
            fleetData.faction = "empire";
            
            fleetData.team = 2;
            fleetData.color = Color.OrangeRed;
            fleetData.hasFleetPortal = false;
            fleetData.useNormalBehaviors = false;
            fleetData.confrontationIncrease = -4;
            fleetData.minimumConfrontation = 20;
            fleetData.enableAI = false;


            // This first entry gives a fixed count of one fighterGroup and sets no percent, while
            // the later groups set a percent and no count.
            CampaignFleetMakeup makeup = new CampaignFleetMakeup();

            makeup.type = "fighterGroup";
            makeup.number = 1;
            fleetData.fleetMakeup.Add(makeup);


            // Places two stations on a 150,000-unit circle at angles 0 and π. For c = 0 the
            // position is (150000, 0, 0). For c = 1, cos π = -1 gives X = -150000, and sin π is
            // only about 1e-16, so Z comes out effectively zero, giving (-150000, 0, ~0).
            for ( int c = 0; c < 2; c++)
            {
                makeup = new CampaignFleetMakeup();
                makeup.type = "capScrapTurret";
                // Station entries set percent to 0 and number to 1, so each adds exactly one
                // station at its special start position.
                makeup.percent = 0.0f;
                makeup.number = 1;
                makeup.hasSpecialStartPos = true;
                makeup.specialStartPos.X = (float)150000 * (float)Math.Cos(c * Math.PI);
                makeup.specialStartPos.Y = 0.0f;
                makeup.specialStartPos.Z = (float)150000 * (float)Math.Sin(c * Math.PI);
                fleetData.fleetMakeup.Add(makeup);
            }


            // These four groups use percent only and have no special start position, unlike the
            // escort groups added later.
            makeup = new CampaignFleetMakeup();
            makeup.type = "fighterGroup";
            makeup.percent = 0.3f;
            fleetData.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "heavyFighterGroup";
            makeup.percent = 0.3f;
            fleetData.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate4Group";
            makeup.percent = 0.1f;
            fleetData.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate1Group";
            makeup.percent = 0.1f;
            fleetData.fleetMakeup.Add(makeup);


            // Eight more stations follow at fixed fractions of the system size; with the two from
            // the loop that makes ten, which matches the count in the event description. This one
            // sits at 0.275 × 2,500,000 = 687,500 on X and -0.3 × 2,500,000 = -750,000 on Z, the
            // same point the second camera move targets.
            makeup = new CampaignFleetMakeup();
            makeup.type = "capScrapTurret";
            makeup.percent = 0.0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos.X = (float)levelSystemWidth * 0.275f;
            makeup.specialStartPos.Y = 0.0f;
            makeup.specialStartPos.Z = (float)levelSystemWidth * -0.3f;
            fleetData.fleetMakeup.Add(makeup);

            // At (312,500, 0, -625,000). The first escort below is placed around this station,
            // because makeup still refers to it when the offset is added.
            makeup = new CampaignFleetMakeup();
            makeup.type = "capScrapTurret";
            makeup.percent = 0.0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos.X = (float)levelSystemWidth * 0.125f;
            makeup.specialStartPos.Y = 0.0f;
            makeup.specialStartPos.Z = (float)levelSystemWidth * -0.25f;
            fleetData.fleetMakeup.Add(makeup);

            Trigger trig;

            // Seeded with inSeed so escort offsets repeat for the same seed. Each escort makes two
            // Next calls, X then Z, in the order the escorts are added. Inserting, removing or
            // reordering an escort shifts every later offset.
            Random rand1 = new Random(inSeed);  
     

            // Half-width of the random square around a station. Random.Next excludes its upper
            // bound, so each offset lies in -50,000 to 49,999.
            int randRange1 = 50000;
            
            CampaignFleetMakeup enemy2Makeup1 = new CampaignFleetMakeup();

            enemy2Makeup1.type = "fighterGroup";
            enemy2Makeup1.percent = 0.1f;
            enemy2Makeup1.hasSpecialStartPos = true;
            // Offsets from the most recently added station. For example, an X draw of 10,000 and a
            // Z draw of -20,000 around (312,500, 0, -625,000) gives (322,500, 0, -645,000). The Y
            // offset is always 0, keeping escorts on the station plane.
            enemy2Makeup1.specialStartPos = makeup.specialStartPos + new Vector3(rand1.Next(-randRange1, randRange1), 0,rand1.Next(-randRange1, randRange1));
            fleetData.fleetMakeup.Add(enemy2Makeup1);

            // At (-250,000, 0, -562,500). Two escort groups, a fighterGroup and a frigate3Group,
            // are placed around this station, each with its own pair of random draws.
            makeup = new CampaignFleetMakeup();
            makeup.type = "capScrapTurret";
            makeup.percent = 0.0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos.X = (float)levelSystemWidth * -0.1f;
            makeup.specialStartPos.Y = 0.0f;
            makeup.specialStartPos.Z = (float)levelSystemWidth * -0.225f;
            fleetData.fleetMakeup.Add(makeup);

            enemy2Makeup1 = new CampaignFleetMakeup();

            enemy2Makeup1.type = "fighterGroup";
            enemy2Makeup1.percent = 0.1f;
            enemy2Makeup1.hasSpecialStartPos = true;
            enemy2Makeup1.specialStartPos = makeup.specialStartPos + new Vector3(rand1.Next(-randRange1, randRange1), 0, rand1.Next(-randRange1, randRange1));
            fleetData.fleetMakeup.Add(enemy2Makeup1);

            enemy2Makeup1 = new CampaignFleetMakeup();

            enemy2Makeup1.type = "frigate3Group";
            enemy2Makeup1.percent = 0.1f;
            enemy2Makeup1.hasSpecialStartPos = true;
            enemy2Makeup1.specialStartPos = makeup.specialStartPos + new Vector3(rand1.Next(-randRange1, randRange1), 0, rand1.Next(-randRange1, randRange1));
            fleetData.fleetMakeup.Add(enemy2Makeup1);

            // At (-875,000, 0, -125,000); its escort uses a percent of 0.3, three times that of
            // most escorts.
            makeup = new CampaignFleetMakeup();
            makeup.type = "capScrapTurret";
            makeup.percent = 0.0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos.X = (float)levelSystemWidth * -0.35f;
            makeup.specialStartPos.Y = 0.0f;
            makeup.specialStartPos.Z = (float)levelSystemWidth * -0.05f;
            fleetData.fleetMakeup.Add(makeup);

            enemy2Makeup1 = new CampaignFleetMakeup();

            enemy2Makeup1.type = "fighterGroup";
            enemy2Makeup1.percent = 0.3f;
            enemy2Makeup1.hasSpecialStartPos = true;
            enemy2Makeup1.specialStartPos = makeup.specialStartPos + new Vector3(rand1.Next(-randRange1, randRange1), 0, rand1.Next(-randRange1, randRange1));
            fleetData.fleetMakeup.Add(enemy2Makeup1);

            // At (-750,000, 0, 625,000), escorted by a frigate1Group.
            makeup = new CampaignFleetMakeup();
            makeup.type = "capScrapTurret";
            makeup.percent = 0.0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos.X = (float)levelSystemWidth * -0.3f;
            makeup.specialStartPos.Y = 0.0f;
            makeup.specialStartPos.Z = (float)levelSystemWidth * 0.25f;
            fleetData.fleetMakeup.Add(makeup);

            enemy2Makeup1 = new CampaignFleetMakeup();

            enemy2Makeup1.type = "frigate1Group";
            enemy2Makeup1.percent = 0.1f;
            enemy2Makeup1.hasSpecialStartPos = true;
            enemy2Makeup1.specialStartPos = makeup.specialStartPos + new Vector3(rand1.Next(-randRange1, randRange1), 0, rand1.Next(-randRange1, randRange1));
            fleetData.fleetMakeup.Add(enemy2Makeup1);

            // At (-500,000, 0, 375,000), escorted by a fighterGroup.
            makeup = new CampaignFleetMakeup();
            makeup.type = "capScrapTurret";
            makeup.percent = 0.0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos.X = (float)levelSystemWidth * -0.2f;
            makeup.specialStartPos.Y = 0.0f;
            makeup.specialStartPos.Z = (float)levelSystemWidth * 0.15f;
            fleetData.fleetMakeup.Add(makeup);

            enemy2Makeup1 = new CampaignFleetMakeup();

            enemy2Makeup1.type = "fighterGroup";
            enemy2Makeup1.percent = 0.1f;
            enemy2Makeup1.hasSpecialStartPos = true;
            enemy2Makeup1.specialStartPos = makeup.specialStartPos + new Vector3(rand1.Next(-randRange1, randRange1), 0, rand1.Next(-randRange1, randRange1));
            fleetData.fleetMakeup.Add(enemy2Makeup1);

            // X is set to 0 directly rather than as a fraction, so this station sits at (0, 0,
            // 312,500).
            makeup = new CampaignFleetMakeup();
            makeup.type = "capScrapTurret";
            makeup.percent = 0.0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos.X = (float)0;
            makeup.specialStartPos.Y = 0.0f;
            makeup.specialStartPos.Z = (float)levelSystemWidth * 0.125f;
            fleetData.fleetMakeup.Add(makeup);

            enemy2Makeup1 = new CampaignFleetMakeup();

            enemy2Makeup1.type = "heavyFighterGroup";
            enemy2Makeup1.percent = 0.1f;
            enemy2Makeup1.hasSpecialStartPos = true;
            enemy2Makeup1.specialStartPos = makeup.specialStartPos + new Vector3(rand1.Next(-randRange1, randRange1), 0, rand1.Next(-randRange1, randRange1));
            fleetData.fleetMakeup.Add(enemy2Makeup1);

            // The last station, at (500,000, 0, 625,000), escorted by a heavyFighterGroup at
            // percent 0.3.
            makeup = new CampaignFleetMakeup();
            makeup.type = "capScrapTurret";
            makeup.percent = 0.0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            makeup.specialStartPos.X = (float)levelSystemWidth * 0.2f;
            makeup.specialStartPos.Y = 0.0f;
            makeup.specialStartPos.Z = (float)levelSystemWidth * 0.25f;
            fleetData.fleetMakeup.Add(makeup);

            enemy2Makeup1 = new CampaignFleetMakeup();

            enemy2Makeup1.type = "heavyFighterGroup";
            enemy2Makeup1.percent = 0.3f;
            enemy2Makeup1.hasSpecialStartPos = true;
            enemy2Makeup1.specialStartPos = makeup.specialStartPos + new Vector3(rand1.Next(-randRange1, randRange1), 0, rand1.Next(-randRange1, randRange1));
            fleetData.fleetMakeup.Add(enemy2Makeup1);
            
            // Adds the completed fleet once every entry is in its fleetMakeup list; no fleet for
            // "enemy2" is added in this method.
            enemyPlayers.Add(fleetData);

            CampaignDialogueData dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "A large scrap field in this sector has been claimed by a mining corporation. They have set up 10 autonomous mining stations to mine the scrap metal in the area. We can capture these stations by sending our ships within each station's capture radius and destroying any enemy ships we find.";

            
            // The battle option. Its triggerSet value 1 matches the set number listed by the
            // hideUI, cameraIntro1 and introMessage triggers below and by both battle outcomes.
            CampaignDialogueOption dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Attack the mining stations";
            dialogueOption1.resultType = "battle";
            dialogueOption1.triggerSet = 1;

            dialogueOption1.enemiesList.Add("enemy1");

            // The same value 0 is used by NodeFrontierEnd's battle option.
            dialogueOption1.conditionsVictory = 0;

            dialogueOption1.salvagesCreditsMultiplier = 0.25f; // 0.5 = half 3 = triple
            dialogueOption1.salvagesOreMultiplier = 0.05f; // 0.5 = half 3 = triple

            // The first outcome lists "victoryConditions" as its outcome condition trigger. That
            // string must equal the idString of the victory trigger built at the end of this
            // method. Its result screens are a generated "battleResults1" screen followed by an
            // "Empty sector" screen with a single Continue option.
            CampaignBattleOutcome battleOutcome1 = new CampaignBattleOutcome();
            battleOutcome1.triggerSet = dialogueOption1.triggerSet;
            battleOutcome1.reconDescription = "Empty sector";
            battleOutcome1.outcomeConditionTriggers.Add("victoryConditions");

            CampaignDialogueData dialogueData3 = new CampaignDialogueData();
            // InitDialogue builds this screen from the "battleResults1" key, inSeed and the value
            // 0, instead of setting text by hand.
            dialogueData3.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome1.resultDialogueData.Add(dialogueData3);

            dialogueData3 = new CampaignDialogueData();
            dialogueData3.eventDescription = "Empty sector";

            CampaignDialogueOption dialogueOption3 = new CampaignDialogueOption();
            dialogueOption3.optionText = "1. Continue";
            dialogueOption3.resultType = "continue";
            dialogueData3.dialogueOptions.Add(dialogueOption3);

            battleOutcome1.resultDialogueData.Add(dialogueData3);

            dialogueData.battleOutcomes.Add(battleOutcome1);

            // Shares trigger set 1 with the first outcome but lists no outcome condition triggers.
            // Its two result screens are built the same way as the first outcome's.
            CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
            battleOutcome2.triggerSet = dialogueOption1.triggerSet;
            battleOutcome2.reconDescription = "Empty sector";

            CampaignDialogueData dialogueData4 = new CampaignDialogueData();
            dialogueData4.InitDialogue(inGame, inSeed, "battleResults1", 0);
            battleOutcome2.resultDialogueData.Add(dialogueData4);

            dialogueData4 = new CampaignDialogueData();
            dialogueData4.eventDescription = "Empty sector";

            CampaignDialogueOption dialogueOption4 = new CampaignDialogueOption();
            dialogueOption4.optionText = "1. Continue";
            dialogueOption4.resultType = "continue";
            dialogueData4.dialogueOptions.Add(dialogueOption4);

            battleOutcome2.resultDialogueData.Add(dialogueData4);
            dialogueData.battleOutcomes.Add(battleOutcome2);

            // The battle option is added after the outcomes are attached to the screen, so it is
            // the first entry in dialogueOptions and the ignore option is the second. This matches
            // the "1." and "2." prefixes in their text.
            dialogueData.dialogueOptions.Add(dialogueOption1);

            CampaignDialogueOption dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "2. Ignore the mining stations";
            dialogueOption2.resultType = "continue";

            dialogueData.dialogueOptions.Add(dialogueOption2);

            // The opening screen is the first entry in dialogueScreens. A separate
            // "battleResults1" screen is added right after it at the second position.
            dialogueScreens.Add(dialogueData);

            CampaignDialogueData dialogueData2 = new CampaignDialogueData();
            dialogueData2.InitDialogue(inGame, inSeed, "battleResults1", 0);
            dialogueScreens.Add(dialogueData2);

            // Only belongs to trigger set 2. It fires on "enemy2" having no buildings, counting
            // capturable ones, and has no results of its own.
            trig = new Trigger();
            trig.idString = "pirateAlliesDefeated";

            trig.triggerSets.Add(2);

            TriggerConditionPlayerHasNoBuildings noEnemyPlayerCondition2 = new TriggerConditionPlayerHasNoBuildings();
            noEnemyPlayerCondition2.playerName = "enemy2";
            noEnemyPlayerCondition2.includeCapturableBuildings = true;
            trig.conditions.Add((TriggerCondition)noEnemyPlayerCondition2);
            triggers.Add(trig);

            // The set 3 counterpart, checking "enemy1" instead. The battle option here only uses
            // set 1.
            trig = new Trigger();
            trig.idString = "corporateAlliesDefeated";

            trig.triggerSets.Add(3);

            TriggerConditionPlayerHasNoBuildings noEnemyPlayerCondition3 = new TriggerConditionPlayerHasNoBuildings();
            noEnemyPlayerCondition3.playerName = "enemy1";
            noEnemyPlayerCondition3.includeCapturableBuildings = true;
            trig.conditions.Add((TriggerCondition)noEnemyPlayerCondition3);
            triggers.Add(trig);

            // Has no conditions, and its three results hide the interface, block input and turn
            // fog off for the intro camera sequence. The "introMessage" trigger reverses all
            // three, so the two must be kept in step.
            trig = new Trigger();
            trig.idString = "hideUI";


            trig.triggerSets.Add(1);
            TriggerResultHideInterface hideInterfaceResult = new TriggerResultHideInterface();
            hideInterfaceResult.hide = true;
            trig.results.Add((TriggerResult)hideInterfaceResult);
            TriggerResultAllowInput disableInputResult = new TriggerResultAllowInput();
            disableInputResult.allow = false;
            trig.results.Add((TriggerResult)disableInputResult);
            TriggerResultToggleFog fogOffResult = new TriggerResultToggleFog();
            fogOffResult.fogOn = false;
            trig.results.Add((TriggerResult)fogOffResult);
            triggers.Add(trig);

            // CAMERA INTRO
            trig = new Trigger();
            // Shows a typed banner while the camera runs three timed moves. Completing this
            // trigger is what allows "introMessage" to fire.
            trig.idString = "cameraIntro1";

            trig.triggerSets.Add(1);
            TriggerResultDisplayMessage introMessageResult5 = new TriggerResultDisplayMessage();

            introMessageResult5.Init(inGame);

            introMessageResult5.messageString = "Capture or Destroy all of the Scrap Harvesting Stations.";

            introMessageResult5.typeText = true;
            introMessageResult5.fontSize = 1.5f;
            introMessageResult5.fontType = 1;
            introMessageResult5.typingSpeed = 30;
            introMessageResult5.timeRemaining = 6;
            // With customDimensions of 1 by 0.1 and both centering flags, the banner spans a
            // full-width strip at the screen origin.
            introMessageResult5.screenPosition = new Vector2(0, 0);
            introMessageResult5.backgroundOffset.X = 0;
            introMessageResult5.backgroundOffset.Y = 0;
            introMessageResult5.hasCustomDimensions = true;
            introMessageResult5.customDimensions.X = 1;
            introMessageResult5.customDimensions.Y = 0.1f;
            introMessageResult5.usesScrollPanel = false;
            introMessageResult5.messageTextCentered = true;
            introMessageResult5.messageTextCenteredVert = true;

            trig.results.Add((TriggerResult)introMessageResult5);

            TriggerResultCameraMove moveResult = new TriggerResultCameraMove();
            CameraMoveOrder moveOrder = new CameraMoveOrder();

            moveOrder = new CameraMoveOrder();
            // The first move has a time of only 0.01, which places the camera at (1,000,000, 0,
            // -1,000,000) almost immediately before the visible moves begin.
            moveOrder.endPos = new Vector3(1000000, 0, -1000000);
            moveOrder.clockwise = 1;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -400000);
            moveOrder.useTime = true;
            moveOrder.time = 0.01f;
            moveResult.moveOrders.Add(moveOrder);

            moveOrder = new CameraMoveOrder();
            // The constructor value is replaced on the next three lines, so this move actually
            // ends at the first listed station, (687,500, 0, -750,000).
            moveOrder.endPos = new Vector3(1000000, 0, -1000000);
            moveOrder.endPos.X = (float)levelSystemWidth * 0.275f;
            moveOrder.endPos.Y = 0.0f;
            moveOrder.endPos.Z = (float)levelSystemWidth * -0.3f;
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 3.0f;
            moveResult.moveOrders.Add(moveOrder);

            // Returns over three seconds to the starting point used by the first move, with the
            // closer zoom of the second move.
            moveOrder = new CameraMoveOrder();
            moveOrder.endPos = new Vector3(1000000, 0, -1000000);
            moveOrder.speed = 100;
            moveOrder.zoomSpeed = 25;
            moveOrder.endZoom = new Vector3(0, 200000, -200000);
            moveOrder.useTime = true;
            moveOrder.time = 3.0f;
            moveResult.moveOrders.Add(moveOrder);

            trig.results.Add((TriggerResult)moveResult);
            triggers.Add(trig);

            // Waits for "cameraIntro1" to complete, then gives the interface, input and fog back
            // and opens the objectives panel. Because its condition names that trigger by
            // idString, renaming "cameraIntro1" without changing this list would leave this
            // trigger waiting.
            trig = new Trigger();
            trig.idString = "introMessage";

            trig.triggerSets.Add(1);

            TriggerConditionTriggersCompleted introCondition = new TriggerConditionTriggersCompleted();
            introCondition.triggerStrings.Add("cameraIntro1");
            trig.conditions.Add((TriggerCondition)introCondition);

            TriggerResultHideInterface hideInterfaceResult2 = new TriggerResultHideInterface();
            hideInterfaceResult2.hide = false;
            trig.results.Add((TriggerResult)hideInterfaceResult2);

            TriggerResultAllowInput disableInputResult2 = new TriggerResultAllowInput();
            disableInputResult2.allow = true;
            trig.results.Add((TriggerResult)disableInputResult2);

            TriggerResultToggleFog fogOffResult2 = new TriggerResultToggleFog();
            fogOffResult2.fogOn = true;
            trig.results.Add((TriggerResult)fogOffResult2);


            TriggerResultDisplayMessagePanel introMessageResult1 = new TriggerResultDisplayMessagePanel();

            introMessageResult1.Init(inGame);

            introMessageResult1.titleString = "Objectives:";

            introMessageResult1.messageString = "Capture or Destroy all of the Scrap Harvesting Stations by sending units within their capture radius and destroying any enemy units.";
            introMessageResult1.buttonString = "Next";
            introMessageResult1.scale = 1.15f;
            introMessageResult1.typeText = false;
            introMessageResult1.typingSpeed = 90;
            introMessageResult1.timeRemaining = 10;
            introMessageResult1.fontSize = 0.9f;
            introMessageResult1.fontType = 2;

            // With infiniteTime set, the timeRemaining of 10 above is paired with a Next button
            // rather than being the only way to close the panel.
            introMessageResult1.infiniteTime = true;
            introMessageResult1.heightScale = 0.75f;
            introMessageResult1.textColor = new Color(241, 227, 159);

            trig.results.Add((TriggerResult)introMessageResult1);

            triggers.Add(trig);

            // Listed in all three trigger sets with no conditions. It shows a live count of
            // capScrapTurret units, counting only those owned by "enemy1".
            trig = new Trigger();
            trig.idString = "displayCount";

            trig.triggerSets.Add(1);
            trig.triggerSets.Add(2);
            trig.triggerSets.Add(3);

            TriggerResultDisplayEnemyCount enemyCountResult1 = new TriggerResultDisplayEnemyCount();

            enemyCountResult1.Init(inGame);

            enemyCountResult1.titleString = "Scrap Stations Remaining";
            enemyCountResult1.messageString = " ";
            enemyCountResult1.buttonString = "Close";
            enemyCountResult1.scale = 1.15f;

            enemyCountResult1.typeText = false;
            enemyCountResult1.typingSpeed = 90;
            enemyCountResult1.timeRemaining = 10;
            enemyCountResult1.fontSize = 1.75f;
            enemyCountResult1.fontType = 2;

            enemyCountResult1.infiniteTime = true;
            enemyCountResult1.heightScale = 0.25f;

            // The unit type string must match the fleet entries above, or the counter shows none
            // of the ten stations.
            enemyCountResult1.unitType = "capScrapTurret";
            enemyCountResult1.matchPlayer = true;
            enemyCountResult1.playerToMatch = "enemy1";

            trig.results.Add((TriggerResult)enemyCountResult1);


            triggers.Add(trig);

            trig = new Trigger();
            // Satisfied once "enemy1" has no buildings left, with capturable buildings counted.
            // That means captured stations still block this condition while enemy1 owns them, and
            // count toward it once they change hands.
            trig.idString = "victoryPreConditions";

            trig.triggerSets.Add(1);
            trig.triggerSets.Add(2);
            trig.triggerSets.Add(3);

            TriggerConditionPlayerHasNoBuildings noEnemyPlayerCondition = new TriggerConditionPlayerHasNoBuildings();
            noEnemyPlayerCondition.playerName = "enemy1";
            noEnemyPlayerCondition.includeCapturableBuildings = true;
            trig.conditions.Add((TriggerCondition)noEnemyPlayerCondition);
            triggers.Add(trig);

            trig = new Trigger();
            // Completes only after "victoryPreConditions" has completed and then a one-second
            // timer has run. waitForOtherConditions holds the timer until the other condition is
            // met. The first battle outcome is tied to this trigger by its idString.
            trig.idString = "victoryConditions";

            trig.triggerSets.Add(1);
            trig.triggerSets.Add(2);
            trig.triggerSets.Add(3);

           
            TriggerConditionTriggersCompleted preCondition = new TriggerConditionTriggersCompleted();

            preCondition.triggerStrings.Add("victoryPreConditions");
            trig.conditions.Add((TriggerCondition)preCondition);


            TriggerConditionTimer timerCondition = new TriggerConditionTimer();

            timerCondition.timeRemaining = 1;
            // Not tied to a system, unlike the 30-second timer in NodeFrontierEnd, which sets a
            // system ID.
            timerCondition.tiedToSystem = false;
            timerCondition.waitForOtherConditions = true;
            trig.conditions.Add((TriggerCondition)timerCondition);

            // AddVictoryTriggerResults attaches its results to this trigger before the trigger is
            // added to the list.
            AddVictoryTriggerResults(inGame, trig);
            

            triggers.Add(trig);

            
        }

        /// <summary>
        /// Builds the final node, an enemy base with a command center plus a separate mobile fleet.
        /// The player can retry after losing.
        /// </summary>
        public void NodeFrontierEnd(Game1 inGame, int inSeed)
        {
            
            levelTypeString = "campaignSkirmishBase";
            levelTypeString2 = "frontierEnd";
            // Nearly twice the size of the mining node. Positions here are absolute numbers rather
            // than fractions of this width.
            levelSystemWidth = 4500000;
            levelSystemLength = 4500000;
            levelType = 1;
            retriable = true;

            // Empties enemyPlayers before adding the two fleets, so fleets left by an earlier
            // setup on this object are not fought here. dialogueScreens and triggers are not
            // cleared.
            enemyPlayers.Clear();

            CampaignFleetData fleetData = new CampaignFleetData();
            fleetData.owner = "enemy1";
            fleetData.faction = "empire";
         
            fleetData.color = Color.Red;
            fleetData.team = 2;
            fleetData.hasFleetPortal = false;
            fleetData.scoutsEnabled = true;


            CampaignFleetMakeup makeup = new CampaignFleetMakeup();

            makeup = new CampaignFleetMakeup();
            makeup.type = "CommandCenter";
            makeup.percent = 0.0f;
            makeup.number = 1;
            makeup.hasSpecialStartPos = true;
            // The command center sits 1,500,000 units along negative X from the origin. The
            // victory pre-condition on "enemy1" buildings depends on this entry.
            Vector3 commandCenterPos = new Vector3(0, 0.0f, 0);
            commandCenterPos.X = (float)-1500000;
            commandCenterPos.Y = 0.0f;
            commandCenterPos.Z = (float)0;
            makeup.specialStartPos = commandCenterPos;
            fleetData.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "fighterGroup";
            makeup.number = 1;
            makeup.startInPortal = false;
            makeup.hasSpecialStartPos = true;
            // A single fighter group placed far from the base at (2,000,000, 0, -2,000,000), not
            // inside a portal.
            makeup.specialStartPos = new Vector3(2000000, 0, -2000000);
            fleetData.fleetMakeup.Add(makeup);

            
            enemyPlayers.Add(fleetData);

            // Second enemy, "enemy2": same team 2, production turned off, with
            // campaignRushOverride set. It has no special start positions.
            CampaignFleetData fleetData2 = new CampaignFleetData();
            fleetData2.owner = "enemy2";
            fleetData2.faction = "empire";

            fleetData2.campaignRushOverride = true;
            fleetData2.color = Color.Red;
            fleetData2.team = 2;
            fleetData2.hasFleetPortal = false;
            fleetData2.scoutsEnabled = true;
            fleetData2.productionEnabled = false;

            // Each ship type gets two entries, one by percent and one by fixed number. For
            // example, fighterGroup has 0.2 plus 3, and frigate4Group has 0.2 plus 4.
            makeup = new CampaignFleetMakeup();
            makeup.type = "fighterGroup";
            makeup.percent = 0.2f;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "fighterGroup";
            makeup.number = 3;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "heavyFighterGroup";
            makeup.percent = 0.25f;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "heavyFighterGroup";
            makeup.number = 3;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate1Group";
            makeup.percent = 0.15f;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate1Group";
            makeup.number = 3;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate4Group";
            makeup.percent = 0.2f;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate4Group";
            makeup.number = 4;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate5Group";
            makeup.percent = 0.05f;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);

            makeup = new CampaignFleetMakeup();
            makeup.type = "frigate5Group";
            makeup.number = 1;
            makeup.startInPortal = false;
            fleetData2.fleetMakeup.Add(makeup);
            
            enemyPlayers.Add(fleetData2);
            
           
            CampaignDialogueData dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "You have reached the end of this Frontier Zone. A pirate flagship is stationed in this sector in this sector along with a support fleet. In order to continue on to the next Sector you must defeat the pirate flagship.";

            CampaignDialogueOption dialogueOption1 = new CampaignDialogueOption();
            dialogueOption1.optionText = "1. Battle";
            dialogueOption1.resultType = "battle";
            // Set 1 here is the only set the victory triggers below use, while the hint trigger
            // lists sets 1 through 3.
            dialogueOption1.triggerSet = 1;
            // Both owners are named, so the battle involves the base fleet and the mobile fleet
            // together.
            dialogueOption1.enemiesList.Add("enemy1");
            dialogueOption1.enemiesList.Add("enemy2");
            dialogueOption1.conditionsVictory = 0;

            Trigger trig;

            // A 30-second timer that, unlike the victory timer, is tied to system ID 1. It has no
            // results of its own.
            trig = new Trigger();
            trig.idString = "conditionTime1";

            trig.triggerSets.Add(1);

            TriggerConditionTimer timerCondition = new TriggerConditionTimer();

            timerCondition.timeRemaining = 30;
            timerCondition.tiedToSystem = true;
            timerCondition.systemID = 1;
            trig.conditions.Add((TriggerCondition)timerCondition);
            triggers.Add(trig);
            
            
            // On the "victoryConditions" path the player sees three screens in order. First comes
            // a generated "battleResultsMessage1" screen, initialised with the value 3. Next is
            // the campaign-stage completion text, and last an "Empty sector" screen.
            CampaignBattleOutcome battleOutcome1 = new CampaignBattleOutcome();
            battleOutcome1.triggerSet = dialogueOption1.triggerSet;
            battleOutcome1.reconDescription = "Empty sector";
            battleOutcome1.outcomeConditionTriggers.Add("victoryConditions");
            
            
            CampaignDialogueData dialogueData3 = new CampaignDialogueData();
            // Uses a different key and value from the mining node's "battleResults1" and 0.
            dialogueData3.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            battleOutcome1.resultDialogueData.Add(dialogueData3);


            dialogueData3 = new CampaignDialogueData();
            dialogueData3.eventDescription = "You have destroyed the pirate stronghold and have completed the first stage of the campaign.\n\nThat's all for now, future updates will add additional zones with more missions.";

            CampaignDialogueOption dialogueOption3 = new CampaignDialogueOption();
            dialogueOption3.optionText = "1. Continue";
            dialogueOption3.resultType = "continue";
            dialogueData3.dialogueOptions.Add(dialogueOption3);


            battleOutcome1.resultDialogueData.Add(dialogueData3);

            dialogueData3 = new CampaignDialogueData();
            dialogueData3.eventDescription = "Empty sector";

            dialogueOption3 = new CampaignDialogueOption();
            dialogueOption3.optionText = "1. Continue";
            dialogueOption3.resultType = "continue";
            dialogueData3.dialogueOptions.Add(dialogueOption3);

            battleOutcome1.resultDialogueData.Add(dialogueData3);

            
            dialogueData.battleOutcomes.Add(battleOutcome1);


            // This outcome lists no outcome condition triggers. Its screens report the failure and
            // then offer "Try again."
            CampaignBattleOutcome battleOutcome2 = new CampaignBattleOutcome();
            battleOutcome2.triggerSet = dialogueOption1.triggerSet;
            battleOutcome2.reconDescription = "Empty sector";



            CampaignDialogueData dialogueData4 = new CampaignDialogueData();
            dialogueData4.InitDialogue(inGame, inSeed, "battleResultsMessage1", 3);
            battleOutcome2.resultDialogueData.Add(dialogueData4);

            dialogueData4 = new CampaignDialogueData();
            dialogueData4.eventDescription = "You have failed to destroy the pirate stronghold.";

            CampaignDialogueOption dialogueOption4 = new CampaignDialogueOption();
            dialogueOption4.optionText = "1. Continue";
            dialogueOption4.resultType = "continue";
            dialogueData4.dialogueOptions.Add(dialogueOption4);


            battleOutcome2.resultDialogueData.Add(dialogueData4);

            dialogueData4 = new CampaignDialogueData();
            dialogueData4.eventDescription = "Try again.";

            dialogueOption4 = new CampaignDialogueOption();
            dialogueOption4.optionText = "1. Continue";
            dialogueOption4.resultType = "changeScreen";
            // Unlike the other result screens, this one changes screen instead of continuing. The
            // first argument 0 matches the position of the opening battle screen in
            // dialogueScreens, so the choices can be offered again; retriable was set at the top.
            dialogueOption4.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            dialogueData4.dialogueOptions.Add(dialogueOption4);


            battleOutcome2.resultDialogueData.Add(dialogueData4);
            dialogueData.battleOutcomes.Add(battleOutcome2);

            dialogueData.dialogueOptions.Add(dialogueOption1);

            CampaignDialogueOption dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "2. Leave them alone";
            dialogueOption2.resultType = "changeScreen";
            // The value 1 in this entry matches the position of the "Your fleet avoids this
            // sector." screen added next.
            dialogueOption2.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));

            // The opening screen goes in first, at position 0 in dialogueScreens, which is the
            // position the retry option points back to.
            dialogueScreens.Add(dialogueData);

            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "Your fleet avoids this sector.";

            dialogueOption2 = new CampaignDialogueOption();
            dialogueOption2.optionText = "1. Continue";
            dialogueOption2.resultType = "continue";
            dialogueData.dialogueOptions.Add(dialogueOption2);

            dialogueScreens.Add(dialogueData);

            // Has no conditions and is listed in all three sets. It opens a full-height panel
            // explaining command ship deployment, with a Next button and no time limit.
            trig = new Trigger();
            trig.idString = "introMessage";

            trig.triggerSets.Add(1);
            trig.triggerSets.Add(2);
            trig.triggerSets.Add(3);

            TriggerResultDisplayMessagePanel introMessageResult1 = new TriggerResultDisplayMessagePanel();

            introMessageResult1.Init(inGame);

            introMessageResult1.titleString = "Hint:";

            introMessageResult1.messageString = "In this node, the enemy starts with a base of their own and a large fleet. It is possible to deploy a Command Ship of your own by selecting the wormhole and clicking the button for \"Deploy Command Ship.\"\n\nPlease note that any time you deploy a Command Ship, it will remain behind in that system and will be removed from your campaign fleet, so you should only deploy Command Ships when necessary.";
            introMessageResult1.buttonString = "Next";
            introMessageResult1.scale = 1.15f;
            introMessageResult1.typeText = false;
            introMessageResult1.typingSpeed = 90;
            introMessageResult1.timeRemaining = 10;
            introMessageResult1.fontSize = 0.9f;
            introMessageResult1.fontType = 2;

            introMessageResult1.infiniteTime = true;
            introMessageResult1.heightScale = 1.0f;
            introMessageResult1.textColor = new Color(241, 227, 159);

            trig.results.Add((TriggerResult)introMessageResult1);

            triggers.Add(trig);


            // Met once "enemy1" has no buildings. Unlike the mining node,
            // includeCapturableBuildings is not set here. Only the command center has a building
            // type among enemy1's entries.
            trig = new Trigger();
            trig.idString = "victoryPreConditions";

            trig.triggerSets.Add(1);

            TriggerConditionPlayerHasNoBuildings noEnemyPlayerCondition = new TriggerConditionPlayerHasNoBuildings();
            noEnemyPlayerCondition.playerName = "enemy1";
            trig.conditions.Add((TriggerCondition)noEnemyPlayerCondition);
            triggers.Add(trig);

            // Same pattern as the mining node: the pre-condition trigger must complete, then a
            // one-second timer that waits for it, then AddVictoryTriggerResults supplies the
            // results.
            trig = new Trigger();
            trig.idString = "victoryConditions";

            trig.triggerSets.Add(1);


            TriggerConditionTriggersCompleted preCondition = new TriggerConditionTriggersCompleted();

            preCondition.triggerStrings.Add("victoryPreConditions");
            trig.conditions.Add((TriggerCondition)preCondition);


            timerCondition = new TriggerConditionTimer();

            timerCondition.timeRemaining = 1;
            timerCondition.tiedToSystem = false;
            timerCondition.waitForOtherConditions = true;
            trig.conditions.Add((TriggerCondition)timerCondition);

            AddVictoryTriggerResults(inGame, trig);


            triggers.Add(trig);
            
        }


        /// <summary>
        /// Builds a station node with no battle, made only of menu screens. Screen order matters
        /// because the change-screen options point at positions in dialogueScreens. Position 0 is
        /// the menu, 1 is purchasing, 2 is repair, and 3 repeats the menu.
        /// </summary>
        public void NodeAlliedStation1(Game1 inGame, int inSeed)
        {
            
            // Runs before the screens are built, as in the mining node. The purchase screen's
            // special type is set below.
            SetupStore(inGame);

            CampaignDialogueData dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "You have encountered an allied station.";

            CampaignDialogueOption dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Purchase Ships";
            dialogueOption.resultType = "changeScreen";
            // Leads to the purchase screen added second, at position 1. Repair leads to position
            // 2, and Continue ends the menu without a screen change.
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Repair Ships";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "3. Continue";
            dialogueOption.resultType = "continue";
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(dialogueData);

            // Has an empty description and a specialType of "purchaseShips1". Both of its options
            // return to position 0: one marked "purchase", the other "cancelPurchase".
            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "";
            dialogueData.specialType = "purchaseShips1";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Confirm Purchases";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.specialType = "purchase";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Cancel";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.specialType = "cancelPurchase";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(dialogueData);

            // The repair screen's confirm option is marked "repair" and returns to the menu. Its
            // cancel option also returns there but carries no specialType, unlike the purchase
            // screen's cancel.
            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "";
            dialogueData.specialType = "repairShips1";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Confirm Repair";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.specialType = "repair";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Cancel";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(0, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(dialogueData);


            // Same text and the same three options as the first screen, and added as the fourth
            // entry, at position 3. The options on it point to positions 1 and 2 just as the first
            // screen's do.
            dialogueData = new CampaignDialogueData();
            dialogueData.eventDescription = "You have encountered an allied station.";

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "1. Purchase Ships";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(1, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "2. Repair Ships";
            dialogueOption.resultType = "changeScreen";
            dialogueOption.possibleNextScreens.Add(new CampaignPossibleNextScreen(2, 1));
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueOption = new CampaignDialogueOption();
            dialogueOption.optionText = "3. Continue";
            dialogueOption.resultType = "continue";
            dialogueData.dialogueOptions.Add(dialogueOption);

            dialogueScreens.Add(dialogueData);

        }
    }


}
