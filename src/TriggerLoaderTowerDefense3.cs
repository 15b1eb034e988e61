/*
 * Builds the scripted flow of a tower-defense level by appending Trigger objects to
 * level.triggers, and registers the matching on-screen markers and interface panels with
 * level.levelGame along the way. Triggers refer to one another only through idString values: a
 * TriggerConditionTriggersCompleted lists the ids it waits on, and a TriggerResultSatisfyTrigger
 * names the ids it marks as done, so every spelling must match exactly. The flow starts with two
 * path definitions and the opening panels, passes through timed spawn triggers grouped into waves
 * that each wait on the last trigger of the group before, and ends with a completion panel and a
 * screen change. Nothing is returned; all output lands in the Level that is passed in and in its
 * game.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds no state of its own; every effect of LoadTowerDefense3 goes into the Level argument
    /// and its levelGame.
    /// </summary>
    public class TriggerLoaderTowerDefense3
    {
        /// <summary>
        /// Appends triggers to level.triggers in the order written below, adds arrow markers to
        /// levelGame.ActiveMarkers, and adds panels to levelGame.TriggerInterfaceObjects. It reads
        /// level.solarSystems, level.visibleSystem and the game's content and graphics objects, so
        /// the level and its game must already be set up when this runs. Each call appends a fresh
        /// set, so calling it twice on one level adds every id twice.
        /// </summary>
        public void LoadTowerDefense3(Level level)
        {
            // These scale values are handed to every spawn result. At 1 they leave ordinary groups
            // at their base values when multiplied. Only the command ship near the end derives
            // larger numbers from them: healthFactorTank times 20 and healthFactor times 1.5.
            float healthFactor = 1f;
            float healthFactorTank = 1f;
            // Spawn point used by every wave below. It equals the first waypoint of both path1 and
            // path2, so spawned units start exactly where each path begins.
            Vector3 destination = new Vector3(1000000, 0, 300000);
            // The path triggers carry no conditions. Their idString values "path1" and "path2" are
            // what the order results further down put in pathName, so renaming one means renaming
            // every matching pathName as well.
            Trigger path1Trigger = new Trigger();
            path1Trigger.idString = "path1";
            // Only path1 also carries an AI-activation result, for owner "enemy" with activeState
            // false. It is initialised against the game before it is added to the trigger.
            TriggerResultActivateAI activateAITriggerResult = new TriggerResultActivateAI();
            activateAITriggerResult.Init(level.levelGame);
            activateAITriggerResult.owner = "enemy";
            activateAITriggerResult.activeState = false;
            path1Trigger.results.Add(activateAITriggerResult);
            // Holds the waypoint list for path1 and, through markerID, the arrow marker that
            // belongs to it.
            TriggerResultTowerDefensePath path1TriggerResult = new TriggerResultTowerDefensePath();
            // One marker is created per path. Both markers share the same position, rotation and
            // size, and differ only in the index that FindNextNewMarkerIndex hands out.
            ArrowTD path1Obj = new ArrowTD();
            path1Obj.owner = "enemy";
            path1Obj.Initialize(level.levelGame, level.levelGame.Content, level.levelGame.GraphicsDevice,
                new Vector3(750000, 0, -700000), new Vector3(0, -5.497625f, 0), level.levelGame.FindNextNewMarkerIndex());
            path1Obj.size = 25;
            // Copies the id the marker holds after Initialize, so this line has to stay after the
            // Initialize call.
            path1TriggerResult.markerID = path1Obj.id;
            // path1Obj is added to ActiveMarkers before path2Obj asks FindNextNewMarkerIndex for
            // its index. Keep that order if the index is derived from the markers already
            // registered.
            level.levelGame.ActiveMarkers.Add(path1Obj);
            // Each Ray stores a waypoint in its first vector and, in its second vector, a Y value
            // holding an angle in radians: 0, -π/2 or -π here. Path1 snakes across the plane at Y
            // 0. It runs along Z 300000 to X -100000, turns through X -200000 to Z 0, and runs
            // back out to X 700000. It then turns through X 800000 to Z -300000 and heads out to X
            // -300000.
            path1TriggerResult.initialPath.Add(new Ray(new Vector3(1000000, 0, 300000), new Vector3(0, 0, 0)));
            path1TriggerResult.initialPath.Add(new Ray(new Vector3(-100000, 0, 300000), new Vector3(0, 0, 0)));
            path1TriggerResult.initialPath.Add(new Ray(new Vector3(-200000, 0, 150000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path1TriggerResult.initialPath.Add(new Ray(new Vector3(-100000, 0, 0), new Vector3(0, -(float)Math.PI, 0)));
            path1TriggerResult.initialPath.Add(new Ray(new Vector3(700000, 0, 0), new Vector3(0, -(float)Math.PI, 0)));
            // The literal 000 is simply zero, like the 0 used in the other waypoints.
            path1TriggerResult.initialPath.Add(new Ray(new Vector3(800000, 000, -150000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path1TriggerResult.initialPath.Add(new Ray(new Vector3(700000, 0, -300000), new Vector3(0, 0, 0)));
            path1TriggerResult.initialPath.Add(new Ray(new Vector3(-300000, 0, -300000), new Vector3(0, 0, 0)));

            path1Trigger.results.Add(path1TriggerResult);
            level.triggers.Add(path1Trigger);

            // Second path, built the same way as path1 but without the AI-activation result.
            Trigger path2Trigger = new Trigger();
            path2Trigger.idString = "path2";
            TriggerResultTowerDefensePath path2TriggerResult = new TriggerResultTowerDefensePath();
            ArrowTD path2Obj = new ArrowTD();
            path2Obj.owner = "enemy";
            // Uses the same position, rotation and size as path1Obj; only the marker index
            // differs, because it is requested after path1Obj was registered.
            path2Obj.Initialize(level.levelGame, level.levelGame.Content, level.levelGame.GraphicsDevice,
                new Vector3(750000, 0, -700000), new Vector3(0, -5.497625f, 0), level.levelGame.FindNextNewMarkerIndex());
            path2Obj.size = 25;
            path2TriggerResult.markerID = path2Obj.id;
            level.levelGame.ActiveMarkers.Add(path2Obj);
            // Path2 leaves the spawn point and goes to (600000, 0, 700000). It then runs down the
            // line X = 500000 from Z 400000 to Z -600000. Along that line Y goes 50000, 0, -50000,
            // 0, 50000 and back to 0, so units weave vertically while they travel.
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(1000000, 0, 300000), new Vector3(0, MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(600000, 0, 700000), new Vector3(0, 0, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 50000, 400000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 50000, 300000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 50000, 200000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 0, 150000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, -50000, 50000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, -50000, 000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, -50000, -50000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 0, -150000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 50000, -200000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 50000, -300000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 50000, -400000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 0, -500000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2TriggerResult.initialPath.Add(new Ray(new Vector3(500000, 0, -600000), new Vector3(0, -MathHelper.PiOver2, 0)));
            path2Trigger.results.Add(path2TriggerResult);
            level.triggers.Add(path2Trigger);

            //Instructions Trigger
            Trigger introTrigger = new Trigger();
            // Has no condition, so it is not gated by any other trigger id. startTD waits on this
            // id.
            introTrigger.idString = "intro";

            // Grants the starting budget to the player id "player": 10000 credits and 0 ore, added
            // to the same trigger as the instruction panel.
            TriggerResultGiveMoney giveMoneyTriggerResult = new TriggerResultGiveMoney();
            giveMoneyTriggerResult.player = "player";
            giveMoneyTriggerResult.ore = 0;
            giveMoneyTriggerResult.credits = 10000;
            introTrigger.results.Add(giveMoneyTriggerResult);

            // Opening instruction panel. Init is called with the game before the display fields
            // are set. heightScale 1.6 makes it far taller than the later panels (0.5, 0.25 and
            // 0.2), which carry much shorter text.
            TriggerResultDisplayMessagePanel introMessageResult = new TriggerResultDisplayMessagePanel();
            introMessageResult.Init(level.levelGame);
            introMessageResult.titleString = "Tower Defense";
            introMessageResult.messageString = "Build the towers below to defeat waves of enemy ships. If enough enemies reach the end of the path, you will lose.\n\n-Use Scrap Recycling Centers to collect resources from destroyed enemies\n\n-Gatling turrets are strong against small fighters\n\n-Plasma turrets are strong against larger ships\n\n-Wave turrets are strong against all units, but are expensive and have limited range\n\nTurrets are built by spending Credits, your current supply is displayed in the menu in the lower left corner of the screen.";
            introMessageResult.buttonString = "Next";
            introMessageResult.scale = 1.15f;
            introMessageResult.typeText = false;
            introMessageResult.typingSpeed = 90;
            introMessageResult.timeRemaining = 10f;
            introMessageResult.fontSize = 0.9f;
            introMessageResult.fontType = 2;
            introMessageResult.infiniteTime = true;
            introMessageResult.heightScale = 1.6f;
            introMessageResult.textColor = new Color(241, 227, 159);
            introTrigger.results.Add(introMessageResult);
            level.triggers.Add(introTrigger);

            //Start TD Defense Trigger
            Trigger startTDTrigger = new Trigger();
            // Waits on "intro" through a TriggersCompleted condition. Its own id is what every
            // wave 1 spawn trigger and the escaped counter wait on, so none of them can start
            // before this step completes.
            startTDTrigger.idString = "startTD";
            TriggerConditionTriggersCompleted startTDCondition = new TriggerConditionTriggersCompleted();
            startTDCondition.triggerStrings.Add("intro");
            startTDTrigger.conditions.Add(startTDCondition);

            // Short prompt panel at half height, placed between the instructions and the first
            // wave.
            TriggerResultDisplayMessagePanel startTDMessageResult = new TriggerResultDisplayMessagePanel();
            startTDMessageResult.Init(level.levelGame);
            startTDMessageResult.titleString = "Tower Defense";
            startTDMessageResult.messageString = "Place towers and press Next to start.";
            startTDMessageResult.buttonString = "Next";
            startTDMessageResult.scale = 1.15f;
            startTDMessageResult.typeText = false;
            startTDMessageResult.typingSpeed = 90;
            startTDMessageResult.timeRemaining = 10f;
            startTDMessageResult.fontSize = 0.9f;
            startTDMessageResult.fontType = 2;
            startTDMessageResult.infiniteTime = true;
            startTDMessageResult.heightScale = .5f;
            startTDMessageResult.textColor = new Color(241, 227, 159);
            startTDTrigger.results.Add(startTDMessageResult);
            level.triggers.Add(startTDTrigger);

            //escaped counter
            Trigger escapedCounterTrigger = new Trigger();
            // Waits on "startTD", the same gate as the wave 1 spawns, so the counter panel and the
            // first wave open together.
            escapedCounterTrigger.idString = "escapedCounter";
            TriggerConditionTriggersCompleted escapedCounterStartCondition = new TriggerConditionTriggersCompleted();
            escapedCounterStartCondition.triggerStrings.Add("startTD");
            escapedCounterTrigger.conditions.Add(escapedCounterStartCondition);

            // Uses TriggerResultDisplayEnemiesEscaped instead of a plain message panel.
            // messageString is a single space, and fontSize 1.75 is the largest used in this
            // method. Unlike the other panels here, it sets no textColor.
            TriggerResultDisplayEnemiesEscaped escapedCounterMessageResult = new TriggerResultDisplayEnemiesEscaped();
            escapedCounterMessageResult.Init(level.levelGame);
            escapedCounterMessageResult.titleString = "Number of Enemies Escaped";
            escapedCounterMessageResult.messageString = " ";
            escapedCounterMessageResult.buttonString = "Close";
            escapedCounterMessageResult.scale = 1.15f;
            escapedCounterMessageResult.typeText = false;
            escapedCounterMessageResult.typingSpeed = 90;
            escapedCounterMessageResult.timeRemaining = 10f;
            escapedCounterMessageResult.fontSize = 1.75f;
            escapedCounterMessageResult.fontType = 2;
            escapedCounterMessageResult.infiniteTime = true;
            escapedCounterMessageResult.heightScale = 0.25f;            
            escapedCounterTrigger.results.Add(escapedCounterMessageResult);
            level.triggers.Add(escapedCounterTrigger);

            //Wave Info
            //Wave 1
            Trigger wave1InfoTrigger = new Trigger();
            // First "Next Wave" announcement and the only one with no condition. The announcements
            // run one step ahead of the spawn groups. Each later one waits on the first spawn
            // trigger of a group and describes the group that follows. For example, wave2Info
            // waits on "wave1_0" and announces the frigates of the wave2_ loop.
            wave1InfoTrigger.idString = "wave1Info";

            // Setup shared by all the announcements: heightScale 0.2, fontSize 0.85 and font type
            // 2.
            TriggerResultDisplayWaveInfo wave1infoMessageResult = new TriggerResultDisplayWaveInfo();
            wave1infoMessageResult.Init(level.levelGame);
            wave1infoMessageResult.titleString = "Next Wave";
            wave1infoMessageResult.messageString = "Fighters x 10";
            wave1infoMessageResult.buttonString = "Close";
            wave1infoMessageResult.scale = 1.15f;
            wave1infoMessageResult.typeText = false;
            wave1infoMessageResult.typingSpeed = 90;
            wave1infoMessageResult.timeRemaining = 10f;
            wave1infoMessageResult.fontSize = 0.85f;
            wave1infoMessageResult.fontType = 2;
            wave1infoMessageResult.infiniteTime = true;
            wave1infoMessageResult.heightScale = .2f;
            wave1InfoTrigger.results.Add(wave1infoMessageResult);
            level.triggers.Add(wave1InfoTrigger);
            //Wave 2
            Trigger wave2InfoTrigger = new Trigger();
            wave2InfoTrigger.idString = "wave2Info";
            // Waits on "wave1_0", the first spawn trigger of wave 1, so this panel follows the
            // release of the first fighter group.
            TriggerConditionTriggersCompleted wave2Condition = new TriggerConditionTriggersCompleted();
            wave2Condition.triggerStrings.Add("wave1_0");
            wave2InfoTrigger.conditions.Add(wave2Condition);

            TriggerResultDisplayWaveInfo wave2infoMessageResult = new TriggerResultDisplayWaveInfo();
            wave2infoMessageResult.Init(level.levelGame);
            wave2infoMessageResult.titleString = "Next Wave";
            wave2infoMessageResult.messageString = "Frigates x 10";
            wave2infoMessageResult.buttonString = "Close";
            wave2infoMessageResult.scale = 1.15f;
            wave2infoMessageResult.typeText = false;
            wave2infoMessageResult.typingSpeed = 90;
            wave2infoMessageResult.timeRemaining = 10f;
            wave2infoMessageResult.fontSize = 0.85f;
            wave2infoMessageResult.fontType = 2;
            wave2infoMessageResult.infiniteTime = true;
            wave2infoMessageResult.heightScale = .2f;
            wave2InfoTrigger.results.Add(wave2infoMessageResult);
            // Names "wave1Info" as satisfied, so each announcement marks the one before it by id.
            // wave3Info, wave4Info and wave5Info repeat this with the preceding id.
            TriggerResultSatisfyTrigger wave2infosatisfyTriggerResult = new TriggerResultSatisfyTrigger();
            wave2infosatisfyTriggerResult.triggerStrings.Add("wave1Info");
            wave2InfoTrigger.results.Add(wave2infosatisfyTriggerResult);
            level.triggers.Add(wave2InfoTrigger);

            //Wave 1
            for (int i = 0; i < 10; i++)
            {
                // Builds ten triggers, wave1_0 to wave1_9. Each holds a spawn result, a path order
                // and a self-satisfy result, and they are appended in index order.
                Trigger waveTrigger = new Trigger();
                waveTrigger.idString = "wave1_" + i.ToString();

                TriggerConditionTriggersCompleted waveCondition = new TriggerConditionTriggersCompleted();
                // Both conditions sit on the same trigger: the startTD gate and a timer that grows
                // with i.
                waveCondition.triggerStrings.Add("startTD");
                waveTrigger.conditions.Add(waveCondition);
                TriggerConditionTimer waveTimeCondition = new TriggerConditionTimer();
                // 5 * i staggers the ten spawns: i = 0 gives 0 and i = 9 gives 45, so consecutive
                // groups are 5 apart.
                waveTimeCondition.timeRemaining = 5 * i;
                waveTrigger.conditions.Add(waveTimeCondition);

                TriggerResultSpawnUnits spawnFighters = new TriggerResultSpawnUnits();
                // Resolved once per trigger during loading, from whichever system
                // level.visibleSystem names at that moment. FindSolarSystemWithIndex converts it
                // into the position used to index level.solarSystems.
                spawnFighters.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                // One "fighterGroup" per trigger, so ten groups make up the whole of wave 1.
                spawnFighters.number = 1;
                spawnFighters.position = destination;
                spawnFighters.owner = "enemy";
                spawnFighters.type = "fighterGroup";
                // These four fields tie the spawned units to the TriggerResultOrderUnits added
                // below in this same trigger. targetTrigger is this trigger's own id, and
                // targetTriggerResultType holds that class name as a string. Changing either the
                // id format or the class name breaks the link.
                spawnFighters.addToTriggerResult = true;
                spawnFighters.targetTrigger = "wave1_" + i.ToString();
                spawnFighters.lookupResultType = true;
                spawnFighters.targetTriggerResultType = "TriggerResultOrderUnits";
                // Every spawn in this method comes through a wormhole at destination and is set to
                // stance "holdPosition".
                spawnFighters.spawnFromWormhole = true;
                spawnFighters.setStance = true;
                spawnFighters.stance = "holdPosition";
                // Both multiply flags are on. With healthFactor at 1, the health and speed factors
                // both come to 1 for these groups.
                spawnFighters.multiplySpeed = true;
                spawnFighters.healthFactor = healthFactor;
                spawnFighters.multiplyHealth = true;
                spawnFighters.speedFactor = healthFactor;
                waveTrigger.results.Add(spawnFighters);

                // Sends units along the path whose trigger id is "path1". Every order result in
                // this method uses destination (500000, 0, -500000) and keeps updateSelectedIDs
                // false.
                TriggerResultOrderUnits orderRaiderShipResult = new TriggerResultOrderUnits();
                orderRaiderShipResult.orderType = "towerDefensePath";
                orderRaiderShipResult.pathName = "path1";
                orderRaiderShipResult.destination = new Vector3(500000, 0, -500000);
                orderRaiderShipResult.updateSelectedIDs = false;
                waveTrigger.results.Add(orderRaiderShipResult);

                // Marks this trigger's own id as satisfied. That is what wave2Info ("wave1_0") and
                // the wave 2 gate ("wave1_9") key on.
                TriggerResultSatisfyTrigger satisfyTriggerResult = new TriggerResultSatisfyTrigger();
                satisfyTriggerResult.triggerStrings.Add("wave1_" + i.ToString());
                waveTrigger.results.Add(satisfyTriggerResult);

                level.triggers.Add(waveTrigger);
            }

            //Wave 3
            Trigger wave3InfoTrigger = new Trigger();
            // Announces the group built by the wave3_ loop further down. It waits on "wave2_0" and
            // satisfies "wave2Info".
            wave3InfoTrigger.idString = "wave3Info";
            TriggerConditionTriggersCompleted wave3Condition = new TriggerConditionTriggersCompleted();
            wave3Condition.triggerStrings.Add("wave2_0");
            wave3InfoTrigger.conditions.Add(wave3Condition);

            TriggerResultDisplayWaveInfo wave3infoMessageResult = new TriggerResultDisplayWaveInfo();
            wave3infoMessageResult.Init(level.levelGame);
            wave3infoMessageResult.titleString = "Next Wave";
            wave3infoMessageResult.messageString = "Frigates x 10";
            wave3infoMessageResult.buttonString = "Close";
            wave3infoMessageResult.scale = 1.15f;
            wave3infoMessageResult.typeText = false;
            wave3infoMessageResult.typingSpeed = 90;
            wave3infoMessageResult.timeRemaining = 10f;
            wave3infoMessageResult.fontSize = 0.85f;
            wave3infoMessageResult.fontType = 2;
            wave3infoMessageResult.infiniteTime = true;
            wave3infoMessageResult.heightScale = .2f;
            wave3InfoTrigger.results.Add(wave3infoMessageResult);
            TriggerResultSatisfyTrigger wave3infosatisfyTriggerResult = new TriggerResultSatisfyTrigger();
            wave3infosatisfyTriggerResult.triggerStrings.Add("wave2Info");
            wave3InfoTrigger.results.Add(wave3infosatisfyTriggerResult);
            level.triggers.Add(wave3InfoTrigger);

            // Wave 2: ten "frigate1Group" spawns sent along path2 instead of path1.
            for (int i = 0; i < 10; i++)
            {
                Trigger waveTrigger = new Trigger();
                waveTrigger.idString = "wave2_" + i.ToString();

                TriggerConditionTriggersCompleted waveCondition = new TriggerConditionTriggersCompleted();
                // Waits on "wave1_9", the last trigger of wave 1, instead of startTD. This means
                // wave 2 begins only after every wave 1 trigger has completed.
                waveCondition.triggerStrings.Add("wave1_9");
                waveTrigger.conditions.Add(waveCondition);
                TriggerConditionTimer waveTimeCondition = new TriggerConditionTimer();
                // The +15 offset leaves a gap after the gate opens: i = 0 gives 15 and i = 9 gives
                // 60.
                waveTimeCondition.timeRemaining = 5 * i + 15;
                waveTrigger.conditions.Add(waveTimeCondition);

                TriggerResultSpawnUnits spawnFrigates = new TriggerResultSpawnUnits();
                spawnFrigates.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                spawnFrigates.number = 1;
                spawnFrigates.position = destination;
                spawnFrigates.owner = "enemy";
                spawnFrigates.type = "frigate1Group";
                spawnFrigates.addToTriggerResult = true;
                spawnFrigates.targetTrigger = "wave2_" + i.ToString();
                spawnFrigates.lookupResultType = true;
                spawnFrigates.targetTriggerResultType = "TriggerResultOrderUnits";
                spawnFrigates.spawnFromWormhole = true;
                spawnFrigates.setStance = true;
                spawnFrigates.stance = "holdPosition";
                spawnFrigates.multiplySpeed = true;
                spawnFrigates.healthFactor = healthFactor;
                spawnFrigates.multiplyHealth = true;
                spawnFrigates.speedFactor = healthFactor;
                waveTrigger.results.Add(spawnFrigates);

                TriggerResultOrderUnits orderRaiderResult = new TriggerResultOrderUnits();
                orderRaiderResult.orderType = "towerDefensePath";
                orderRaiderResult.pathName = "path2";
                orderRaiderResult.destination = new Vector3(500000, 0, -500000);
                orderRaiderResult.updateSelectedIDs = false;
                waveTrigger.results.Add(orderRaiderResult);

                TriggerResultSatisfyTrigger satisfyTriggerResult = new TriggerResultSatisfyTrigger();
                satisfyTriggerResult.triggerStrings.Add("wave2_" + i.ToString());
                waveTrigger.results.Add(satisfyTriggerResult);

                level.triggers.Add(waveTrigger);
            }

            //Wave 4
            Trigger wave4InfoTrigger = new Trigger();
            // Announces "Fighters x 20", because the wave4_ and wave5_ loops below each spawn ten
            // fighterGroup units. It waits on "wave3_0" and satisfies "wave3Info".
            wave4InfoTrigger.idString = "wave4Info";
            TriggerConditionTriggersCompleted wave4Condition = new TriggerConditionTriggersCompleted();
            wave4Condition.triggerStrings.Add("wave3_0");
            wave4InfoTrigger.conditions.Add(wave4Condition);

            TriggerResultDisplayWaveInfo wave4infoMessageResult = new TriggerResultDisplayWaveInfo();
            wave4infoMessageResult.Init(level.levelGame);
            wave4infoMessageResult.titleString = "Next Wave";
            wave4infoMessageResult.messageString = "Fighters x 20";
            wave4infoMessageResult.buttonString = "Close";
            wave4infoMessageResult.scale = 1.15f;
            wave4infoMessageResult.typeText = false;
            wave4infoMessageResult.typingSpeed = 90;
            wave4infoMessageResult.timeRemaining = 10f;
            wave4infoMessageResult.fontSize = 0.85f;
            wave4infoMessageResult.fontType = 2;
            wave4infoMessageResult.infiniteTime = true;
            wave4infoMessageResult.heightScale = .2f;
            wave4InfoTrigger.results.Add(wave4infoMessageResult);
            TriggerResultSatisfyTrigger wave4infosatisfyTriggerResult = new TriggerResultSatisfyTrigger();
            wave4infosatisfyTriggerResult.triggerStrings.Add("wave3Info");
            wave4InfoTrigger.results.Add(wave4infosatisfyTriggerResult);
            level.triggers.Add(wave4InfoTrigger);

            // Wave 3: ten "frigate4Group" spawns along path1. They are gated by "wave2_9" and use
            // the same 15 + 5 * i timing as wave 2.
            for (int i = 0; i < 10; i++)
            {
                Trigger waveTrigger = new Trigger();
                waveTrigger.idString = "wave3_" + i.ToString();


                TriggerConditionTriggersCompleted waveCondition = new TriggerConditionTriggersCompleted();
                waveCondition.triggerStrings.Add("wave2_9");
                waveTrigger.conditions.Add(waveCondition);
                TriggerConditionTimer waveTimeCondition = new TriggerConditionTimer();
                waveTimeCondition.timeRemaining = 5 * i + 15;
                waveTrigger.conditions.Add(waveTimeCondition);

                TriggerResultSpawnUnits spawnFrigates = new TriggerResultSpawnUnits();
                spawnFrigates.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                spawnFrigates.number = 1;
                spawnFrigates.position = destination;
                spawnFrigates.owner = "enemy";
                spawnFrigates.type = "frigate4Group";
                spawnFrigates.addToTriggerResult = true;
                spawnFrigates.targetTrigger = "wave3_" + i.ToString();
                spawnFrigates.lookupResultType = true;
                spawnFrigates.targetTriggerResultType = "TriggerResultOrderUnits";
                spawnFrigates.spawnFromWormhole = true;
                spawnFrigates.setStance = true;
                spawnFrigates.stance = "holdPosition";
                spawnFrigates.multiplySpeed = true;
                spawnFrigates.healthFactor = healthFactor;
                spawnFrigates.multiplyHealth = true;
                spawnFrigates.speedFactor = healthFactor;
                waveTrigger.results.Add(spawnFrigates);

                TriggerResultOrderUnits orderRaiderResult = new TriggerResultOrderUnits();
                orderRaiderResult.orderType = "towerDefensePath";
                orderRaiderResult.pathName = "path1";
                orderRaiderResult.destination = new Vector3(500000, 0, -500000);
                orderRaiderResult.updateSelectedIDs = false;
                waveTrigger.results.Add(orderRaiderResult);

                TriggerResultSatisfyTrigger satisfyTriggerResult = new TriggerResultSatisfyTrigger();
                satisfyTriggerResult.triggerStrings.Add("wave3_" + i.ToString());
                waveTrigger.results.Add(satisfyTriggerResult);

                level.triggers.Add(waveTrigger);
            }

            //Wave 5
            Trigger wave5InfoTrigger = new Trigger();
            // Announces the single command ship built in the wave6_ loop. It waits on "wave4_0"
            // and satisfies "wave4Info".
            wave5InfoTrigger.idString = "wave5Info";
            TriggerConditionTriggersCompleted wave5Condition = new TriggerConditionTriggersCompleted();
            wave5Condition.triggerStrings.Add("wave4_0");
            wave5InfoTrigger.conditions.Add(wave5Condition);

            TriggerResultDisplayWaveInfo wave5infoMessageResult = new TriggerResultDisplayWaveInfo();
            wave5infoMessageResult.Init(level.levelGame);
            wave5infoMessageResult.titleString = "Next Wave";
            wave5infoMessageResult.messageString = "Command Ship x 1";
            wave5infoMessageResult.buttonString = "Close";
            wave5infoMessageResult.scale = 1.15f;
            wave5infoMessageResult.typeText = false;
            wave5infoMessageResult.typingSpeed = 90;
            wave5infoMessageResult.timeRemaining = 10f;
            wave5infoMessageResult.fontSize = 0.85f;
            wave5infoMessageResult.fontType = 2;
            wave5infoMessageResult.infiniteTime = true;
            wave5infoMessageResult.heightScale = .2f;
            wave5InfoTrigger.results.Add(wave5infoMessageResult);
            TriggerResultSatisfyTrigger wave5infosatisfyTriggerResult = new TriggerResultSatisfyTrigger();
            wave5infosatisfyTriggerResult.triggerStrings.Add("wave4Info");
            wave5InfoTrigger.results.Add(wave5infosatisfyTriggerResult);
            level.triggers.Add(wave5InfoTrigger);

            // Wave 4: ten fighterGroup spawns along path1, timed at 15 + 5 * i.
            for (int i = 0; i < 10; i++)
            {
                Trigger waveTrigger = new Trigger();
                waveTrigger.idString = "wave4_" + i.ToString();


                TriggerConditionTriggersCompleted waveCondition = new TriggerConditionTriggersCompleted();
                // This is the same "wave3_9" gate as the wave5_ loop below, so the two loops
                // release side by side.
                waveCondition.triggerStrings.Add("wave3_9");
                waveTrigger.conditions.Add(waveCondition);
                TriggerConditionTimer waveTimeCondition = new TriggerConditionTimer();
                waveTimeCondition.timeRemaining = 5 * i + 15;
                waveTrigger.conditions.Add(waveTimeCondition);

                TriggerResultSpawnUnits spawnFighters = new TriggerResultSpawnUnits();
                spawnFighters.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                spawnFighters.number = 1;
                spawnFighters.position = destination;
                spawnFighters.owner = "enemy";
                spawnFighters.type = "fighterGroup";
                spawnFighters.addToTriggerResult = true;
                spawnFighters.targetTrigger = "wave4_" + i.ToString();
                spawnFighters.lookupResultType = true;
                spawnFighters.targetTriggerResultType = "TriggerResultOrderUnits";
                spawnFighters.spawnFromWormhole = true;
                spawnFighters.setStance = true;
                spawnFighters.stance = "holdPosition";
                spawnFighters.multiplySpeed = true;
                spawnFighters.healthFactor = healthFactor;
                spawnFighters.multiplyHealth = true;
                spawnFighters.speedFactor = healthFactor;
                waveTrigger.results.Add(spawnFighters);

                TriggerResultOrderUnits orderRaiderResult = new TriggerResultOrderUnits();
                orderRaiderResult.orderType = "towerDefensePath";
                orderRaiderResult.pathName = "path1";
                orderRaiderResult.destination = new Vector3(500000, 0, -500000);
                orderRaiderResult.updateSelectedIDs = false;
                waveTrigger.results.Add(orderRaiderResult);

                TriggerResultSatisfyTrigger satisfyTriggerResult = new TriggerResultSatisfyTrigger();
                satisfyTriggerResult.triggerStrings.Add("wave4_" + i.ToString());
                waveTrigger.results.Add(satisfyTriggerResult);

                level.triggers.Add(waveTrigger);
            }

            //Wave 5 fighters from the opposite direction
            for (int i = 0; i < 10; i++)
            {
                // Ten more fighter groups under the same "wave3_9" gate as wave 4, sent along
                // path2 instead.
                Trigger waveTrigger = new Trigger();
                waveTrigger.idString = "wave5_" + i.ToString();

                TriggerConditionTriggersCompleted waveCondition = new TriggerConditionTriggersCompleted();
                waveCondition.triggerStrings.Add("wave3_9");
                waveTrigger.conditions.Add(waveCondition);
                TriggerConditionTimer waveTimeCondition = new TriggerConditionTimer();
                // The 12.5 offset interleaves this loop with wave 4. These fire at 12.5, 17.5 and
                // so on up to 57.5, while wave 4 fires at 15, 20 and so on up to 60. The two
                // routes therefore alternate 2.5 apart.
                waveTimeCondition.timeRemaining = 5 * i + 12.5f;
                waveTrigger.conditions.Add(waveTimeCondition);

                TriggerResultSpawnUnits spawnFighters = new TriggerResultSpawnUnits();
                spawnFighters.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                spawnFighters.number = 1;
                spawnFighters.position = destination;
                spawnFighters.owner = "enemy";
                spawnFighters.type = "fighterGroup";
                spawnFighters.addToTriggerResult = true;
                spawnFighters.targetTrigger = "wave5_" + i.ToString();
                spawnFighters.lookupResultType = true;
                spawnFighters.targetTriggerResultType = "TriggerResultOrderUnits";
                spawnFighters.spawnFromWormhole = true;
                spawnFighters.setStance = true;
                spawnFighters.stance = "holdPosition";
                spawnFighters.multiplySpeed = true;
                spawnFighters.healthFactor = healthFactor;
                spawnFighters.multiplyHealth = true;
                spawnFighters.speedFactor = healthFactor;
                waveTrigger.results.Add(spawnFighters);

                TriggerResultOrderUnits orderRaiderResult = new TriggerResultOrderUnits();
                orderRaiderResult.orderType = "towerDefensePath";
                orderRaiderResult.pathName = "path2";
                orderRaiderResult.destination = new Vector3(500000, 0, -500000);
                orderRaiderResult.updateSelectedIDs = false;
                waveTrigger.results.Add(orderRaiderResult);

                TriggerResultSatisfyTrigger satisfyTriggerResult = new TriggerResultSatisfyTrigger();
                satisfyTriggerResult.triggerStrings.Add("wave5_" + i.ToString());
                waveTrigger.results.Add(satisfyTriggerResult);

                level.triggers.Add(waveTrigger);
            }
            //Wave 6
            Trigger wave6InfoTrigger = new Trigger();
            // wave6Info has no display result. It waits on "wave6_0" and names "wave4Info" in its
            // satisfy result.
            wave6InfoTrigger.idString = "wave6Info";
            TriggerConditionTriggersCompleted wave6Condition = new TriggerConditionTriggersCompleted();
            wave6Condition.triggerStrings.Add("wave6_0");
            wave6InfoTrigger.conditions.Add(wave6Condition);

            TriggerResultSatisfyTrigger wave6infosatisfyTriggerResult = new TriggerResultSatisfyTrigger();
            wave6infosatisfyTriggerResult.triggerStrings.Add("wave4Info");
            wave6InfoTrigger.results.Add(wave6infosatisfyTriggerResult);
            level.triggers.Add(wave6InfoTrigger);

            // A loop bound of 1 builds a single trigger, "wave6_0", which holds the command ship.
            for (int i = 0; i < 1; i++)
            {
                Trigger waveTrigger = new Trigger();
                waveTrigger.idString = "wave6_" + i.ToString();


                TriggerConditionTriggersCompleted waveCondition = new TriggerConditionTriggersCompleted();
                // Gated by "wave4_9" and not by any wave5_ id, with the same 12.5 offset used by
                // the wave5_ loop for i = 0.
                waveCondition.triggerStrings.Add("wave4_9");
                waveTrigger.conditions.Add(waveCondition);
                TriggerConditionTimer waveTimeCondition = new TriggerConditionTimer();
                waveTimeCondition.timeRemaining = 5 * i + 12.5f;
                waveTrigger.conditions.Add(waveTimeCondition);

                TriggerResultSpawnUnits spawnFighters = new TriggerResultSpawnUnits();
                spawnFighters.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                spawnFighters.number = 1;
                spawnFighters.position = destination;
                spawnFighters.owner = "enemy";
                // Spawns a "CommandShip" type directly, unlike the group types used by the other
                // waves.
                spawnFighters.type = "CommandShip";
                spawnFighters.addToTriggerResult = true;
                spawnFighters.targetTrigger = "wave6_" + i.ToString();
                spawnFighters.lookupResultType = true;
                spawnFighters.targetTriggerResultType = "TriggerResultOrderUnits";
                spawnFighters.spawnFromWormhole = true;
                spawnFighters.setStance = true;
                spawnFighters.stance = "holdPosition";
                spawnFighters.multiplySpeed = true;
                // Worked out: healthFactorTank 1 × 20 = 20 for health and healthFactor 1 × 1.5 =
                // 1.5 for speed. Both are applied because multiplyHealth and multiplySpeed are
                // set.
                spawnFighters.healthFactor = healthFactorTank * 20;
                spawnFighters.multiplyHealth = true;
                spawnFighters.speedFactor = healthFactor * 1.5f;
                waveTrigger.results.Add(spawnFighters);

                TriggerResultOrderUnits orderRaiderShipResult = new TriggerResultOrderUnits();
                orderRaiderShipResult.orderType = "towerDefensePath";
                orderRaiderShipResult.pathName = "path1";
                orderRaiderShipResult.destination = new Vector3(500000, 0, -500000);
                orderRaiderShipResult.updateSelectedIDs = false;
                waveTrigger.results.Add(orderRaiderShipResult);

                TriggerResultSatisfyTrigger satisfyTriggerResult = new TriggerResultSatisfyTrigger();
                satisfyTriggerResult.triggerStrings.Add("wave6_" + i.ToString());
                waveTrigger.results.Add(satisfyTriggerResult);

                level.triggers.Add(waveTrigger);
            }

            //objectives complete panel
            Trigger ObjectivesCompleteTrigger = new Trigger();
            // Completion trigger with two conditions. The first requires the command-ship trigger
            // "wave6_0" to be completed. The second is the units-destroyed check built below.
            ObjectivesCompleteTrigger.idString = "objectivesComplete";
            TriggerConditionTriggersCompleted ObjectivesCompleteCondition = new TriggerConditionTriggersCompleted();
            ObjectivesCompleteCondition.triggerStrings.Add("wave6_0");
            ObjectivesCompleteTrigger.conditions.Add(ObjectivesCompleteCondition);

            // updateSelectedIDs is set with entireMap and matchPlayer on and matchType off. The
            // only owner listed is "enemy", so the selection covers enemy units of any type across
            // the whole map.
            TriggerConditionUnitsDestroyed ObjectivesCompleteUnitsDestroyedCondition = new TriggerConditionUnitsDestroyed();
            ObjectivesCompleteUnitsDestroyedCondition.updateSelectedIDs = true;
            ObjectivesCompleteUnitsDestroyedCondition.triggerUpdateSelectedIDs.entireMap = true;
            ObjectivesCompleteUnitsDestroyedCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            ObjectivesCompleteUnitsDestroyedCondition.triggerUpdateSelectedIDs.matchType = false;
            ObjectivesCompleteUnitsDestroyedCondition.triggerUpdateSelectedIDs.owners.Add("enemy");
            ObjectivesCompleteTrigger.conditions.Add(ObjectivesCompleteUnitsDestroyedCondition);

            // Result that shows a panel by id. The panel tree below is built here and registered
            // with the game. The result itself keeps only imagePanelID and skipButtonID.
            TriggerResultDisplayImage objectivesCompleteObjectivesResult = new TriggerResultDisplayImage();
            InterfacePanel objectivesCompleteImagePanel = new InterfacePanel();
            // The root panel is sized from graphics.PreferredBackBufferWidth and
            // PreferredBackBufferHeight, while its child panels use GraphicsDevice.Viewport. It
            // passes null as its parent, whereas each child passes this panel.
            objectivesCompleteImagePanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.25, 0.2,
                0.5, 0.35, "MM\\MenuPanel2WideDark", null, level.levelGame.mainInterface.interfaceController);
            objectivesCompleteImagePanel.visible = true;
            objectivesCompleteImagePanel.hasText = true;
            // The *= operator scales whatever font size Init set, so the multipliers here and
            // below are relative values.
            objectivesCompleteImagePanel.fontSize *= 1.25f;
            objectivesCompleteImagePanel.textCentered = true;
            objectivesCompleteImagePanel.textCenteredVert = true;
            objectivesCompleteImagePanel.fontType = 2;
            objectivesCompleteImagePanel.autoFormat = true;
            objectivesCompleteImagePanel.textColor = new Color(237, 237, 64);
            objectivesCompleteImagePanel.objectText = " ";
            objectivesCompleteImagePanel.alpha = 1;
            // The id is taken before the panel is added to TriggerInterfaceObjects. The skip
            // button requests its own index only after this panel has been added.
            objectivesCompleteImagePanel.id = level.levelGame.FindNextNewInterfaceIndex();
            objectivesCompleteObjectivesResult.imagePanelID = objectivesCompleteImagePanel.id;
            level.levelGame.TriggerInterfaceObjects.Add(objectivesCompleteImagePanel);
            objectivesCompleteObjectivesResult.messageString = "";
            objectivesCompleteObjectivesResult.scale = 1;
            objectivesCompleteObjectivesResult.typeText = false;
            objectivesCompleteObjectivesResult.typingSpeed = 120;
            objectivesCompleteObjectivesResult.timeRemaining = 20;
            objectivesCompleteObjectivesResult.infiniteTime = true;
            // The same variable is reused for three child panels. Each instance is added to the
            // root's interfaceObjects before the variable is reassigned, which is what keeps all
            // three in the tree.
            InterfacePanel objectivesCompleteTitlePanel = new InterfacePanel();
            // Header strip across the top of the root panel, holding the "Objectives Complete"
            // text.
            objectivesCompleteTitlePanel.Init("", "text", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.02, 0.035,
                0.96, 0.15, "MM\\BlankExtraWideButtonUp", objectivesCompleteImagePanel, level.levelGame.mainInterface.interfaceController);
            objectivesCompleteTitlePanel.hasText = true;
            objectivesCompleteTitlePanel.objectText = "Objectives Complete";
            objectivesCompleteTitlePanel.textColor = new Color(237, 217, 127);
            objectivesCompleteTitlePanel.fontType = 2;
            objectivesCompleteTitlePanel.fontSize *= 1.25f;
            objectivesCompleteTitlePanel.textCentered = true;
            objectivesCompleteTitlePanel.textCenteredVert = true;
            objectivesCompleteTitlePanel.autoFormat = true;
            objectivesCompleteImagePanel.interfaceObjects.Add(objectivesCompleteTitlePanel);

            // Body text panel placed below the header.
            objectivesCompleteTitlePanel = new InterfacePanel();
            objectivesCompleteTitlePanel.Init("", "text", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.0125, 0.185, 0.975, 0.63, "MM\\MenuPanel3", objectivesCompleteImagePanel, level.levelGame.mainInterface.interfaceController);
            objectivesCompleteTitlePanel.hasText = true;
            objectivesCompleteTitlePanel.objectText = "Good work, commander. You may now proceed to the next training mission.";
            objectivesCompleteTitlePanel.textColor = new Color(237, 217, 127);
            objectivesCompleteTitlePanel.fontType = 2;
            // Multiplying by 1f leaves the font size from Init unchanged.
            objectivesCompleteTitlePanel.fontSize *= 1f;
            objectivesCompleteTitlePanel.textCentered = true;
            objectivesCompleteTitlePanel.textCenteredVert = true;
            objectivesCompleteTitlePanel.autoFormat = true;
            objectivesCompleteImagePanel.interfaceObjects.Add(objectivesCompleteTitlePanel);

            // The third child covers nearly the whole root panel and holds a single space as its
            // text.
            objectivesCompleteTitlePanel = new InterfacePanel();
            objectivesCompleteTitlePanel.Init("", "text", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                .0125, .035, .975, .93, "MM\\MenuPanel3", objectivesCompleteImagePanel, level.levelGame.mainInterface.interfaceController);
            objectivesCompleteTitlePanel.hasText = true;
            objectivesCompleteTitlePanel.objectText = " ";
            objectivesCompleteTitlePanel.textColor = new Color(237, 217, 127);
            objectivesCompleteTitlePanel.fontType = 2;
            objectivesCompleteTitlePanel.fontSize *= 1f;
            objectivesCompleteTitlePanel.textCentered = true;
            objectivesCompleteTitlePanel.textCenteredVert = true;
            objectivesCompleteTitlePanel.autoFormat = true;
            objectivesCompleteImagePanel.interfaceObjects.Add(objectivesCompleteTitlePanel);

            // The skip button is registered in two places. It goes into TriggerInterfaceObjects
            // under its own id, and into the root panel's interfaceObjects as a child. The display
            // result finds it through skipButtonID.
            InterfaceButton skipButton = new InterfaceButton();
            skipButton.Init("Game", "skipButton", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                .81, .81, 0.175, 0.15, "MM\\BlankWideButtonUp", objectivesCompleteImagePanel, level.levelGame.mainInterface.interfaceController);
            // InitButton supplies the pressed-state texture after Init has set the up-state
            // texture.
            skipButton.InitButton("MM\\BlankWideButtonDown", level.levelGame.Content);
            skipButton.visible = true;
            skipButton.hasText = true;
            skipButton.fontSize *= 1.25f;
            skipButton.textCentered = true;
            skipButton.textCenteredVert = true;
            skipButton.objectText = "Continue";
            skipButton.id = level.levelGame.FindNextNewInterfaceIndex();
            objectivesCompleteObjectivesResult.skipButtonID = skipButton.id;
            level.levelGame.TriggerInterfaceObjects.Add(skipButton);
            objectivesCompleteImagePanel.interfaceObjects.Add(skipButton);

            // The result is added only after the whole panel tree and the button exist, so both
            // ids it stores are already assigned.
            ObjectivesCompleteTrigger.results.Add(objectivesCompleteObjectivesResult);
            level.triggers.Add(ObjectivesCompleteTrigger);

            //end with a "win" and return us to the player menu
            Trigger goToTutorialMenuTrigger = new Trigger();
            // Last trigger in the chain. It waits on "objectivesComplete" and changes the screen.
            goToTutorialMenuTrigger.idString = "goToTutorialMenu";
            TriggerConditionTriggersCompleted goToTutorialMenuCondition = new TriggerConditionTriggersCompleted();
            goToTutorialMenuCondition.triggerStrings.Add("objectivesComplete");
            goToTutorialMenuTrigger.conditions.Add(goToTutorialMenuCondition);

            TriggerResultChangeScreen changeScreenResult = new TriggerResultChangeScreen();
            changeScreenResult.nextScreen = 17;//TD main menu
            // exitToMain is set together with the target screen number on the same result.
            changeScreenResult.exitToMain= true;

            goToTutorialMenuTrigger.results.Add(changeScreenResult);
            level.triggers.Add(goToTutorialMenuTrigger);

        }
    }
}
