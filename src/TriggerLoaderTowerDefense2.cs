/*
 * Builds the trigger script for a tower-defense level and appends it to level.triggers. Triggers
 * reference each other only through idString names: TriggerConditionTriggersCompleted waits on
 * names and TriggerResultSatisfyTrigger marks names done, which chains the intro panels, four
 * spawn waves and the endgame in order. Each wave's info panel appears once the previous wave's
 * first spawn fires, and it closes the panel before it. The method also adds a path marker to
 * ActiveMarkers and the end-of-mission panels to TriggerInterfaceObjects, so it needs a level
 * whose game already has content, graphics and the main interface set up.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Keeps no state of its own; everything it builds goes into the level and its game.
    /// </summary>
    public class TriggerLoaderTowerDefense2
    {
        /// <summary>
        /// Trigger names are fixed strings, so calling this twice on one level adds duplicate names
        /// along with a second marker and a second panel set.
        /// </summary>
        public void LoadTowerDefense2(Level level)
        {
            // Every spawn below receives these factors with multiplyHealth and multiplySpeed set,
            // so changing them here rescales all waves together.
            float healthFactor = 1f;
            float speedFactor = 1f;
            // 750000 * 4 / 3 = 1,000,000, so units appear at (1,000,000, 0, 300,000), the same
            // spot as the first path waypoint.
            Vector3 spawnPoint = new Vector3(750000f*4f/3f, 0, 300000f);
            
            // Its idString "path1" is the pathName used by every wave's order result, so the two
            // strings must stay equal.
            Trigger activatePathTrigger = new Trigger();
            activatePathTrigger.idString = "path1";
            //deactivate AI in enemy
            TriggerResultActivateAI trig1Result1 = new TriggerResultActivateAI();
            trig1Result1.Init(level.levelGame);
            trig1Result1.owner = "enemy";
            // When "path1" fires, the enemy player's AI is switched off with activeState false.
            trig1Result1.activeState = false;
            activatePathTrigger.results.Add(trig1Result1);
            TriggerResultTowerDefensePath tdp = new TriggerResultTowerDefensePath();
            // The marker sits at (750000, 0, -700000) with a y rotation of -5.497625 and is owned
            // by "enemy". The path result keeps only its id, taken from FindNextNewMarkerIndex, to
            // find it again in ActiveMarkers.
            ArrowTD tdMarker2 = new ArrowTD();
            tdMarker2.owner = "enemy";
            tdMarker2.Initialize(level.levelGame, level.levelGame.Content, level.levelGame.GraphicsDevice,
                new Vector3(750000f, 0, -700000f), new Vector3(0, -5.497625f, 0), level.levelGame.FindNextNewMarkerIndex());
            tdMarker2.size = 25;
            tdp.markerID = tdMarker2.id;
            level.levelGame.ActiveMarkers.Add(tdMarker2);
            // Waypoints run west along z = 300,000 from x = 1,000,000 to -100,000, then turn
            // through (-200,000, 150,000) to z = 0. They go east to x = 700,000, turn through
            // (800,000, -150,000) to z = -300,000, and end at x = -300,000. The second vector of
            // each Ray carries a y value of 0, -π/2 or -π per leg rather than a unit direction.
            tdp.initialPath.Add(new Ray(new Vector3(1000000f, 0, 300000f), new Vector3(0, 0, 0)));
            tdp.initialPath.Add(new Ray(new Vector3(-100000f, 0, 300000f), new Vector3(0, 0, 0)));
            tdp.initialPath.Add(new Ray(new Vector3(-200000f, 0, 150000f), new Vector3(0, -(float)Math.PI / 2, 0)));
            tdp.initialPath.Add(new Ray(new Vector3(-100000f, 0, 0), new Vector3(0, -(float)Math.PI, 0)));
            tdp.initialPath.Add(new Ray(new Vector3(700000f, 0, 0), new Vector3(0, -(float)Math.PI, 0)));
            tdp.initialPath.Add(new Ray(new Vector3(800000f, 0, -150000f), new Vector3(0, -(float)Math.PI / 2, 0)));
            tdp.initialPath.Add(new Ray(new Vector3(700000f, 0, -300000f), new Vector3(0, 0, 0)));
            tdp.initialPath.Add(new Ray(new Vector3(-300000f, 0, -300000f), new Vector3(0, 0, 0)));
            activatePathTrigger.results.Add(tdp);
            level.triggers.Add(activatePathTrigger);
            //intro
            Trigger intro = new Trigger();
            // The how-to-play panel; no condition is added to it here, and "startTD" waits for it
            // to be completed.
            intro.idString = "intro";
            // Panel heights follow the text each one carries: heightScale is 1.6 for the long
            // intro, 0.5 for the start panel, 0.25 for the escape counter and 0.2 for each wave
            // panel.
            TriggerResultDisplayMessagePanel intro1 = new TriggerResultDisplayMessagePanel();
            intro1.Init(level.levelGame);
            intro1.titleString = "Tower Defense";
            intro1.messageString = "Build the towers below to defeat waves of enemy ships. If enough enemies reach the end of the path, you will lose.\n\n" +
                "-Use Scrap Recycling Centers to collect resources from destroyed enemies\n\n-Gatling turrets are strong against small fighters\n\n-Plasma turrets are strong against larger ships\n\n" +
                "-Wave turrets are strong against all units, but are expensive and have limited range\n\nTurrets are built by spending Credits, your current supply is displayed in the menu in the lower left corner of the screen.";
            intro1.buttonString = "Next";
            intro1.scale = 1.15f;
            intro1.typeText = false;
            intro1.typingSpeed = 90f;
            intro1.timeRemaining = 10f;
            intro1.fontSize = 0.9f;
            intro1.fontType = 2;
            // infiniteTime is set on every message panel in this method, alongside a timeRemaining
            // of 10.
            intro1.infiniteTime = true;
            intro1.heightScale = 1.6f;
            intro1.textColor = new Color(241, 227, 159, 255);//gold
            intro.results.Add(intro1);
            level.triggers.Add(intro);
            // Completion of "startTD" is the gate for the escape counter and for every wave-1
            // spawn, so nothing spawns before this second panel's trigger is done.
            Trigger intro2 = new Trigger();
            intro2.idString = "startTD";
            TriggerConditionTriggersCompleted intro2Condition = new TriggerConditionTriggersCompleted();
            intro2Condition.triggerStrings.Add("intro");
            intro2.conditions.Add(intro2Condition);
            TriggerResultDisplayMessagePanel intro2Result = new TriggerResultDisplayMessagePanel();
            intro2Result.Init(level.levelGame);
            intro2Result.titleString = "Tower Defense";
            intro2Result.messageString = "Place towers and press Next to start.";
            intro2Result.buttonString = "Next";
            intro2Result.scale = 1.15f;
            intro2Result.typeText = false;
            intro2Result.typingSpeed = 90f;
            intro2Result.timeRemaining = 10f;
            intro2Result.fontSize = 0.9f;
            intro2Result.fontType = 2;
            intro2Result.infiniteTime = true;
            intro2Result.heightScale = 0.5f;
            intro2Result.textColor = new Color(241, 227, 159, 255);//gold
            intro2.results.Add(intro2Result);
            level.triggers.Add(intro2);
            //escape counter
            Trigger escapedCounter = new Trigger();
            // Shares the "startTD" gate with wave 1, so the counter panel comes up together with
            // the first spawns.
            escapedCounter.idString = "escapedCounter";
            TriggerConditionTriggersCompleted escapedCounter1 = new TriggerConditionTriggersCompleted();
            escapedCounter1.triggerStrings.Add("startTD");
            escapedCounter.conditions.Add(escapedCounter1);
            // A dedicated result type for the escaped-enemy count; its message is a single space,
            // and its fontSize of 1.75 is the largest in this method.
            TriggerResultDisplayEnemiesEscaped escapedCounterResult = new TriggerResultDisplayEnemiesEscaped();
            escapedCounterResult.Init(level.levelGame);
            escapedCounterResult.titleString = "Number of Enemies Escaped";
            escapedCounterResult.messageString = " ";
            escapedCounterResult.buttonString = "Close";
            escapedCounterResult.scale = 1.15f;
            escapedCounterResult.typeText = false;
            escapedCounterResult.typingSpeed = 90f;
            escapedCounterResult.timeRemaining = 10f;
            escapedCounterResult.fontSize = 1.75f;
            escapedCounterResult.fontType = 2;
            escapedCounterResult.infiniteTime = true;
            escapedCounterResult.heightScale = 0.25f;
            escapedCounter.results.Add(escapedCounterResult);
            level.triggers.Add(escapedCounter);
            //wave1
            Trigger wave1Info = new Trigger();
            // The first wave panel has no condition of its own; it is closed by the satisfy result
            // on "wave2Info".
            wave1Info.idString = "wave1Info";
            TriggerResultDisplayWaveInfo wave1InfoResult = new TriggerResultDisplayWaveInfo();
            wave1InfoResult.Init(level.levelGame);
            wave1InfoResult.titleString = "Next Wave";
            // Panel text is written by hand and has to be kept in step with the loops: wave 1 is
            // ten "fighterGroup" spawns.
            wave1InfoResult.messageString = "Fighters x 10";
            wave1InfoResult.buttonString = "Close";
            wave1InfoResult.scale = 1.15f;
            wave1InfoResult.typeText = false;
            wave1InfoResult.typingSpeed = 90f;
            wave1InfoResult.timeRemaining = 10f;
            wave1InfoResult.fontSize = 0.85f;
            wave1InfoResult.fontType = 2;
            wave1InfoResult.infiniteTime = true;
            wave1InfoResult.heightScale = 0.2f;
            wave1Info.results.Add(wave1InfoResult);
            level.triggers.Add(wave1Info);
            //wave2 info
            Trigger wave2Info = new Trigger();
            // Waits on "wave1_0", the first wave-1 spawn, so the preview of wave 2 replaces the
            // wave-1 panel as soon as wave 1 starts arriving.
            wave2Info.idString = "wave2Info";
            TriggerConditionTriggersCompleted wave2InfoCondition = new TriggerConditionTriggersCompleted();
            wave2InfoCondition.triggerStrings.Add("wave1_0");
            wave2Info.conditions.Add(wave2InfoCondition);
            TriggerResultDisplayWaveInfo wave2InfoResult = new TriggerResultDisplayWaveInfo();
            wave2InfoResult.Init(level.levelGame);
            wave2InfoResult.titleString = "Next Wave";
            // This and the wave-3 panel both read "Frigates x 10"; wave 2 spawns "frigate1Group"
            // and wave 3 spawns "frigate4Group".
            wave2InfoResult.messageString = "Frigates x 10";
            wave2InfoResult.buttonString = "Close";
            wave2InfoResult.scale = 1.15f;
            wave2InfoResult.typeText = false;
            wave2InfoResult.typingSpeed = 90f;
            wave2InfoResult.timeRemaining = 10f;
            wave2InfoResult.fontSize = 0.85f;
            wave2InfoResult.fontType = 2;
            wave2InfoResult.infiniteTime = true;
            wave2InfoResult.heightScale = 0.2f;
            wave2Info.results.Add(wave2InfoResult);
            //delete wave1 panel
            TriggerResultSatisfyTrigger wave2InfoSatisfy = new TriggerResultSatisfyTrigger();
            // Marking "wave1Info" done is what takes its panel down; each later info trigger does
            // the same to the one before it.
            wave2InfoSatisfy.triggerStrings.Add("wave1Info");
            wave2Info.results.Add(wave2InfoSatisfy);
            level.triggers.Add(wave2Info);
            // Creates ten triggers, "wave1_0" to "wave1_9", with one fighter group each. All of
            // them wait on "startTD" and on a timer of 5 * i, giving 0, 5, 10 … 45, so the spawns
            // are staggered 5 apart.
            for (int i = 0; i < 10; i++)
            {
                Trigger wave1Trigger = new Trigger();
                wave1Trigger.idString = "wave1_" + i;
                TriggerConditionTriggersCompleted wave1Cond = new TriggerConditionTriggersCompleted();
                wave1Cond.triggerStrings.Add("startTD");
                wave1Trigger.conditions.Add(wave1Cond);
                TriggerConditionTimer wave1Timer1 = new TriggerConditionTimer();
                wave1Timer1.timeRemaining = 5 * (i);
                wave1Trigger.conditions.Add(wave1Timer1);
                TriggerResultSpawnUnits result1 = new TriggerResultSpawnUnits();
                // The system id is read from the currently visible system through
                // FindSolarSystemWithIndex when the level is loaded, and stored as a plain value.
                result1.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                // One group per trigger; the count of ten comes from the loop, not from number.
                result1.number = 1;
                result1.position = spawnPoint;
                result1.owner = "enemy";
                result1.type = "fighterGroup";
                // Pointing targetTrigger at this trigger's own name, with the result type
                // "TriggerResultOrderUnits", ties the spawned units to the order result added just
                // below, which sends them along "path1".
                result1.addToTriggerResult = true;
                result1.targetTrigger = "wave1_" + i;
                result1.lookupResultType = true;
                result1.targetTriggerResultType = "TriggerResultOrderUnits";
                result1.spawnFromWormhole = true;
                result1.setStance = true;
                result1.stance = "holdPosition";
                result1.multiplySpeed = true;
                result1.healthFactor = healthFactor;
                result1.multiplyHealth = true;
                result1.speedFactor = speedFactor;
                //orders..
                wave1Trigger.results.Add(result1);
                TriggerResultOrderUnits orderResult = new TriggerResultOrderUnits();
                orderResult.orderType = "towerDefensePath";
                orderResult.pathName = "path1";
                // Every wave uses the same destination, (500000, 0, -500000).
                orderResult.destination = new Vector3(500000f, 0f, -500000f);
                orderResult.updateSelectedIDs = false;
                wave1Trigger.results.Add(orderResult);
                // Each wave trigger marks itself done by name. Later conditions wait on exactly
                // that, such as "wave1_0" for the wave-2 panel and "wave1_9" for wave 2.
                TriggerResultSatisfyTrigger satisfyResult = new TriggerResultSatisfyTrigger();
                satisfyResult.triggerStrings.Add("wave1_" + i);
                wave1Trigger.results.Add(satisfyResult);
                level.triggers.Add(wave1Trigger);
            }
            //wave3 info
            Trigger wave3Info = new Trigger();
            // Follows the same pattern one wave later: it is shown once "wave2_0" fires, and it
            // closes "wave2Info".
            wave3Info.idString = "wave3Info";
            TriggerConditionTriggersCompleted wave3InfoCondition = new TriggerConditionTriggersCompleted();
            wave3InfoCondition.triggerStrings.Add("wave2_0");
            wave3Info.conditions.Add(wave3InfoCondition);
            TriggerResultDisplayWaveInfo wave3InfoResult = new TriggerResultDisplayWaveInfo();
            wave3InfoResult.Init(level.levelGame);
            wave3InfoResult.titleString = "Next Wave";
            wave3InfoResult.messageString = "Frigates x 10";
            wave3InfoResult.buttonString = "Close";
            wave3InfoResult.scale = 1.15f;
            wave3InfoResult.typeText = false;
            wave3InfoResult.typingSpeed = 90f;
            wave3InfoResult.timeRemaining = 10f;
            wave3InfoResult.fontSize = 0.85f;
            wave3InfoResult.fontType = 2;
            wave3InfoResult.infiniteTime = true;
            wave3InfoResult.heightScale = 0.2f;
            wave3Info.results.Add(wave3InfoResult);
            TriggerResultSatisfyTrigger wave3InfoSatisfy = new TriggerResultSatisfyTrigger();
            wave3InfoSatisfy.triggerStrings.Add("wave2Info");
            wave3Info.results.Add(wave3InfoSatisfy);
            level.triggers.Add(wave3Info);
            //wave2
            for (int i = 0; i < 10; i++)
            {
                // Wave 2 waits on "wave1_9", the last wave-1 spawn.
                Trigger wave2Trigger = new Trigger();
                wave2Trigger.idString = "wave2_" + i;
                TriggerConditionTriggersCompleted wave2Cond = new TriggerConditionTriggersCompleted();
                wave2Cond.triggerStrings.Add("wave1_9");
                wave2Trigger.conditions.Add(wave2Cond);
                TriggerConditionTimer wave2Timer1 = new TriggerConditionTimer();
                // Timers are 5 * i + 15, giving 15, 20 … 60, so the spawns keep a spacing of 5
                // after an offset of 15.
                wave2Timer1.timeRemaining = 5 * (i) + 15;
                wave2Trigger.conditions.Add(wave2Timer1);
                TriggerResultSpawnUnits result1 = new TriggerResultSpawnUnits();
                result1.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                result1.number = 1;
                result1.position = spawnPoint;
                result1.owner = "enemy";
                result1.type = "frigate1Group";
                result1.addToTriggerResult = true;
                result1.targetTrigger = "wave2_" + i;
                result1.lookupResultType = true;
                result1.targetTriggerResultType = "TriggerResultOrderUnits";
                result1.spawnFromWormhole = true;
                result1.setStance = true;
                result1.stance = "holdPosition";
                result1.multiplySpeed = true;
                result1.healthFactor = healthFactor;
                result1.multiplyHealth = true;
                result1.speedFactor = speedFactor;
                //orders..
                wave2Trigger.results.Add(result1);
                TriggerResultOrderUnits orderResult = new TriggerResultOrderUnits();
                orderResult.orderType = "towerDefensePath";
                orderResult.pathName = "path1";
                orderResult.destination = new Vector3(500000f, 0f, -500000f);
                orderResult.updateSelectedIDs = false;
                wave2Trigger.results.Add(orderResult);
                TriggerResultSatisfyTrigger satisfyResult = new TriggerResultSatisfyTrigger();
                satisfyResult.triggerStrings.Add("wave2_" + i);
                wave2Trigger.results.Add(satisfyResult);
                level.triggers.Add(wave2Trigger);
            }
            //wave4 info
            Trigger wave4Info = new Trigger();
            wave4Info.idString = "wave4Info";
            TriggerConditionTriggersCompleted wave4InfoCondition = new TriggerConditionTriggersCompleted();
            wave4InfoCondition.triggerStrings.Add("wave3_0");
            wave4Info.conditions.Add(wave4InfoCondition);
            TriggerResultDisplayWaveInfo wave4InfoResult = new TriggerResultDisplayWaveInfo();
            wave4InfoResult.Init(level.levelGame);
            wave4InfoResult.titleString = "Next Wave";
            // Matches the five cruiser spawns of wave 4.
            wave4InfoResult.messageString = "Cruisers x 5";
            wave4InfoResult.buttonString = "Close";
            wave4InfoResult.scale = 1.15f;
            wave4InfoResult.typeText = false;
            wave4InfoResult.typingSpeed = 90f;
            wave4InfoResult.timeRemaining = 10f;
            wave4InfoResult.fontSize = 0.85f;
            wave4InfoResult.fontType = 2;
            wave4InfoResult.infiniteTime = true;
            wave4InfoResult.heightScale = 0.2f;
            wave4Info.results.Add(wave4InfoResult);
            TriggerResultSatisfyTrigger wave4InfoSatisfy = new TriggerResultSatisfyTrigger();
            wave4InfoSatisfy.triggerStrings.Add("wave3Info");
            wave4Info.results.Add(wave4InfoSatisfy);
            level.triggers.Add(wave4Info);
            //wave3
            for (int i = 0; i < 10; i++)
            {
                // Wave 3 is gated by "wave2_9" and uses the same 15 to 60 timers as wave 2.
                Trigger wave3Trigger = new Trigger();
                wave3Trigger.idString = "wave3_" + i;
                TriggerConditionTriggersCompleted wave3Cond = new TriggerConditionTriggersCompleted();
                wave3Cond.triggerStrings.Add("wave2_9");
                wave3Trigger.conditions.Add(wave3Cond);
                TriggerConditionTimer wave3Timer1 = new TriggerConditionTimer();
                wave3Timer1.timeRemaining = 5 * (i) + 15;
                wave3Trigger.conditions.Add(wave3Timer1);
                TriggerResultSpawnUnits result1 = new TriggerResultSpawnUnits();
                result1.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                result1.number = 1;
                result1.position = spawnPoint;
                result1.owner = "enemy";
                // Wave 3 differs from wave 2 only in spawning "frigate4Group".
                result1.type = "frigate4Group";
                result1.addToTriggerResult = true;
                result1.targetTrigger = "wave3_" + i;
                result1.lookupResultType = true;
                result1.targetTriggerResultType = "TriggerResultOrderUnits";
                result1.spawnFromWormhole = true;
                result1.setStance = true;
                result1.stance = "holdPosition";
                result1.multiplySpeed = true;
                result1.healthFactor = healthFactor;
                result1.multiplyHealth = true;
                result1.speedFactor = speedFactor;
                //orders..
                wave3Trigger.results.Add(result1);
                TriggerResultOrderUnits orderResult = new TriggerResultOrderUnits();
                orderResult.orderType = "towerDefensePath";
                orderResult.pathName = "path1";
                orderResult.destination = new Vector3(500000f, 0f, -500000f);
                orderResult.updateSelectedIDs = false;
                wave3Trigger.results.Add(orderResult);
                TriggerResultSatisfyTrigger satisfyResult = new TriggerResultSatisfyTrigger();
                satisfyResult.triggerStrings.Add("wave3_" + i);
                wave3Trigger.results.Add(satisfyResult);
                level.triggers.Add(wave3Trigger);
            }
            //wave4
            for (int i = 0; i < 5; i++)
            {
                // Wave 4 has only five triggers, "wave4_0" to "wave4_4", each spawning one
                // "cruiser1".
                Trigger wave4Trigger = new Trigger();
                wave4Trigger.idString = "wave4_" + i;
                TriggerConditionTriggersCompleted wave4Cond = new TriggerConditionTriggersCompleted();
                wave4Cond.triggerStrings.Add("wave3_9");
                wave4Trigger.conditions.Add(wave4Cond);
                TriggerConditionTimer wave4Timer1 = new TriggerConditionTimer();
                // Timers are 10 * i + 15, giving 15, 25, 35, 45 and 55, so the cruisers are twice
                // as far apart as the earlier spawns.
                wave4Timer1.timeRemaining = 10 * (i) + 15;
                wave4Trigger.conditions.Add(wave4Timer1);
                TriggerResultSpawnUnits result1 = new TriggerResultSpawnUnits();
                result1.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                result1.number = 1;
                result1.position = spawnPoint;
                result1.owner = "enemy";
                result1.type = "cruiser1";
                result1.addToTriggerResult = true;
                result1.targetTrigger = "wave4_" + i;
                result1.lookupResultType = true;
                result1.targetTriggerResultType = "TriggerResultOrderUnits";
                result1.spawnFromWormhole = true;
                result1.setStance = true;
                result1.stance = "holdPosition";
                result1.multiplySpeed = true;
                result1.healthFactor = healthFactor;
                result1.multiplyHealth = true;
                result1.speedFactor = speedFactor;
                //orders..
                wave4Trigger.results.Add(result1);
                TriggerResultOrderUnits orderResult = new TriggerResultOrderUnits();
                orderResult.orderType = "towerDefensePath";
                orderResult.pathName = "path1";
                orderResult.destination = new Vector3(500000f, 0f, -500000f);
                orderResult.updateSelectedIDs = false;
                wave4Trigger.results.Add(orderResult);
                TriggerResultSatisfyTrigger satisfyResult = new TriggerResultSatisfyTrigger();
                satisfyResult.triggerStrings.Add("wave4_" + i);
                wave4Trigger.results.Add(satisfyResult);
                level.triggers.Add(wave4Trigger);
            }
            //wave5 info -- not displayed
            Trigger wave5Info = new Trigger();
            // There is no wave 5; this trigger only closes the wave-4 panel once "wave4_0" fires.
            wave5Info.idString = "wave5Info";
            TriggerConditionTriggersCompleted wave5InfoCondition = new TriggerConditionTriggersCompleted();
            wave5InfoCondition.triggerStrings.Add("wave4_0");
            wave5Info.conditions.Add(wave5InfoCondition);
            TriggerResultSatisfyTrigger wave5InfoSatisfy = new TriggerResultSatisfyTrigger();
            wave5InfoSatisfy.triggerStrings.Add("wave4Info");
            wave5Info.results.Add(wave5InfoSatisfy);
            level.triggers.Add(wave5Info);
            //endgame
            Trigger objectivesComplete = new Trigger();
            // Carries two conditions: the last spawn, "wave4_4", being done, and every enemy unit
            // being destroyed.
            objectivesComplete.idString = "objectivesComplete";
            TriggerConditionTriggersCompleted objectivesCompleteCondition2 = new TriggerConditionTriggersCompleted();
            objectivesCompleteCondition2.triggerStrings.Add("wave4_4");
            objectivesComplete.conditions.Add(objectivesCompleteCondition2);
            TriggerConditionUnitsDestroyed objectivesCondition2 = new TriggerConditionUnitsDestroyed();
            // updateSelectedIDs with entireMap and matchPlayer set, but matchType not set, selects
            // units across the whole map by owner "enemy" regardless of their type.
            objectivesCondition2.updateSelectedIDs = true;
            objectivesCondition2.triggerUpdateSelectedIDs.entireMap = true;
            objectivesCondition2.triggerUpdateSelectedIDs.matchPlayer = true;
            objectivesCondition2.triggerUpdateSelectedIDs.matchType = false;
            objectivesCondition2.triggerUpdateSelectedIDs.owners.Add("enemy");
            objectivesComplete.conditions.Add(objectivesCondition2);
            TriggerResultDisplayImage objectivesResult = new TriggerResultDisplayImage();

            // The summary panel takes the fractional layout values 0.25, 0.2, 0.5 and 0.35 against
            // the back-buffer size. It gets a fresh interface id, which the image result uses as
            // imagePanelID, and it is registered in TriggerInterfaceObjects.
            InterfacePanel objectivesUI = new InterfacePanel();
            objectivesUI.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                0.25, 0.2, 0.5, 0.35,
                "MM\\MenuPanel2WideDark", null, level.levelGame.mainInterface.interfaceController);
            objectivesUI.visible = true;
            objectivesUI.hasText = true;
            objectivesUI.fontSize = objectivesUI.fontSize * 1.25f;
            objectivesUI.textCentered = true;
            objectivesUI.textCenteredVert = true;
            objectivesUI.fontType = 2;
            objectivesUI.autoFormat = true;
            objectivesUI.textColor = new Color(237, 237, 64);
            objectivesUI.objectText = " ";
            objectivesUI.alpha = 1f;
            objectivesUI.id = level.levelGame.FindNextNewInterfaceIndex();
            objectivesResult.imagePanelID = objectivesUI.id;
            level.levelGame.TriggerInterfaceObjects.Add(objectivesUI);
            // The message is empty; the visible text lives in the child panels of objectivesUI.
            objectivesResult.messageString = "";
            objectivesResult.scale = 1f;
            objectivesResult.typeText = false;
            objectivesResult.typingSpeed = 120f;
            objectivesResult.timeRemaining = 20f;
            objectivesResult.infiniteTime = true;

            // The three text panels below take objectivesUI as their parent argument and are added
            // to its interfaceObjects. They get no id and are not registered in
            // TriggerInterfaceObjects, unlike the panel itself and its close button.
            InterfacePanel objectDetailsButton = new InterfacePanel();
            objectDetailsButton.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.02, 0.035, 0.96, 0.15,
                "MM\\BlankExtraWideButtonUp", objectivesUI, level.levelGame.mainInterface.interfaceController);
            objectDetailsButton.hasText = true;
            objectDetailsButton.objectText = "Objectives Complete";
            objectDetailsButton.textColor = new Color(237, 217, 127);
            objectDetailsButton.fontType = 2;
            objectDetailsButton.fontSize = objectDetailsButton.fontSize * 1.25f;
            objectDetailsButton.textCentered = true;
            objectDetailsButton.textCenteredVert = true;
            objectDetailsButton.autoFormat = true;
            objectivesUI.interfaceObjects.Add(objectDetailsButton);

            InterfacePanel missionDetails = new InterfacePanel();
            missionDetails.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.0125, 0.185, 0.975, 0.63,
                "MM\\MenuPanel3", objectivesUI, level.levelGame.mainInterface.interfaceController);
            missionDetails.hasText = true;
            // The only panel with real text beyond the header; the panel after it carries a single
            // space.
            missionDetails.objectText = "Good work, commander. You may now proceed to the next training mission.";
            missionDetails.textColor = new Color(237, 217, 127);
            missionDetails.fontType = 2;
            missionDetails.fontSize = missionDetails.fontSize * 1.0f;
            missionDetails.textCentered = true;
            missionDetails.textCenteredVert = true;
            missionDetails.autoFormat = true;
            objectivesUI.interfaceObjects.Add(missionDetails);

            InterfacePanel extendedDetails = new InterfacePanel();
            extendedDetails.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.0125, 0.035, 0.975, 0.93,
                "MM\\MenuPanel3", objectivesUI, level.levelGame.mainInterface.interfaceController);
            extendedDetails.hasText = true;
            extendedDetails.objectText = " ";
            extendedDetails.textColor = new Color(237, 217, 127);
            extendedDetails.fontType = 2;
            extendedDetails.fontSize = extendedDetails.fontSize * 1.0f;
            extendedDetails.textCentered = true;
            extendedDetails.textCenteredVert = true;
            extendedDetails.autoFormat = true;
            objectivesUI.interfaceObjects.Add(extendedDetails);

            // The Continue button is both a child of objectivesUI and a registered trigger
            // interface object. Its id becomes the image result's skipButtonID.
            InterfaceButton objectivesCloseButton = new InterfaceButton();
            objectivesCloseButton.Init("Game", "skipButton", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                0.81, 0.81, 0.175, 0.15,
                "MM\\BlankWideButtonUp", objectivesUI, level.levelGame.mainInterface.interfaceController);
            // Init receives the Up image and InitButton the Down image for the same button.
            objectivesCloseButton.InitButton("MM\\BlankWideButtonDown", level.levelGame.Content);
            objectivesCloseButton.visible = true;
            objectivesCloseButton.hasText = true;
            objectivesCloseButton.fontSize = objectivesCloseButton.fontSize * 1.25f;
            objectivesCloseButton.textCentered = true;
            objectivesCloseButton.textCenteredVert = true;
            objectivesCloseButton.objectText = "Continue";
            objectivesCloseButton.id = level.levelGame.FindNextNewInterfaceIndex();
            objectivesResult.skipButtonID = objectivesCloseButton.id;
            level.levelGame.TriggerInterfaceObjects.Add(objectivesCloseButton);
            objectivesUI.interfaceObjects.Add(objectivesCloseButton);
            objectivesComplete.results.Add(objectivesResult);
            level.triggers.Add(objectivesComplete);

            Trigger goToTutorialMenu = new Trigger();
            // Runs after "objectivesComplete" is done and switches to screen 17 with exitToMain
            // set.
            goToTutorialMenu.idString = "goToTutorialMenu";
            TriggerConditionTriggersCompleted goToTutorialMenuCondition = new TriggerConditionTriggersCompleted();
            goToTutorialMenuCondition.triggerStrings.Add("objectivesComplete");
            goToTutorialMenu.conditions.Add(goToTutorialMenuCondition);
            TriggerResultChangeScreen changeScreenResult = new TriggerResultChangeScreen();
            changeScreenResult.nextScreen = 17;
            changeScreenResult.exitToMain = true;
            goToTutorialMenu.results.Add(changeScreenResult);
            level.triggers.Add(goToTutorialMenu);
        }
    }
}
