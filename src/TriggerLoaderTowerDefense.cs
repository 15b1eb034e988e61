/*
 * Builds the tower defense level as a chain of Trigger objects added to level.triggers and linked
 * by idString. An enemy path and the intro message run at once, "startTD" follows the intro, and
 * three sets of ten spawn triggers send enemy groups along "path1". Clearing the last wave's
 * enemies shows a victory panel, which leads back to the main menu. Each later trigger waits on
 * earlier ones through TriggerConditionTriggersCompleted, so every idString and the strings that
 * name it must stay in step.
 */
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public class TriggerLoaderTowerDefense
    {
        public void LoadTowerDefense(Level level)
        {
            // One value feeds both healthFactor and speedFactor of every spawn below, so changing
            // it scales both together.
            float healthFactor = 1f;
            //#############################################################################################
            Trigger path1 = new Trigger();
            // path1 has no conditions, so Trigger.Update moves it to executing on its first call.
            // Its results set the enemy AI result with activeState false and register the path
            // that every wave order below names as "path1".
            path1.idString = "path1";
            TriggerResultActivateAI aiResult = new TriggerResultActivateAI();
            // Init is called here, but pathResult below is not initialised. Trigger.Update calls
            // Init on any result whose hasInit is false before that result's first Update.
            aiResult.Init(level.levelGame);
            aiResult.owner = "enemy";
            aiResult.activeState = false;
            path1.results.Add(aiResult);
            // The path result keeps the waypoint list and the id of the marker. Wave orders below
            // name "path1" rather than holding this object.
            TriggerResultTowerDefensePath pathResult = new TriggerResultTowerDefensePath();
            ArrowTD ad = new ArrowTD();
            ad.owner = "enemy";
            // The marker is initialised with a fresh index from FindNextNewMarkerIndex, and its id
            // is read only after Initialize has run.
            ad.Initialize(level.levelGame, level.levelGame.Content, level.levelGame.GraphicsDevice, new Vector3(750000, 0, -700000), new Vector3(0, -5.497625f, 0), level.levelGame.FindNextNewMarkerIndex());
            ad.size = 25f;
            pathResult.markerID = ad.id;
            level.levelGame.ActiveMarkers.Add(ad);

            // Waypoints run in order from (1000000, 0, 0), where every wave below spawns, to
            // (-250000, 0, -400000). The second vector of each Ray holds 0 or plus or minus 90
            // degrees in Y, converted to radians.
            pathResult.initialPath.Add(new Ray(new Vector3(1000000, 0, 0), new Vector3(0, 0, 0)));
            pathResult.initialPath.Add(new Ray(new Vector3(600000, 0, 0), new Vector3(0, 0, 0)));
            pathResult.initialPath.Add(new Ray(new Vector3(450000, 0, 200000), new Vector3(0, MathHelper.ToRadians(90), 0)));
            pathResult.initialPath.Add(new Ray(new Vector3(350000, 0, 400000), new Vector3(0, 0, 0)));
            pathResult.initialPath.Add(new Ray(new Vector3(250000, 0, 200000), new Vector3(0, -MathHelper.ToRadians(90), 0)));
            pathResult.initialPath.Add(new Ray(new Vector3(250000, 0, -200000), new Vector3(0, -MathHelper.ToRadians(90), 0)));
            pathResult.initialPath.Add(new Ray(new Vector3(-50000, 0, -400000), new Vector3(0, 0, 0)));
            pathResult.initialPath.Add(new Ray(new Vector3(-250000, 0, -400000), new Vector3(0, 0, 0)));

            // Both results sit on the same trigger, so they run in the same Update, the AI result
            // first.
            path1.results.Add(pathResult);
            level.triggers.Add(path1);
            //#############################################################################################
            Trigger messageTWD = new Trigger();
            // With no conditions, the intro panel runs on the first Update. "startTD", and through
            // it every wave, waits for this trigger to complete.
            messageTWD.idString = "intro";
            TriggerResultDisplayMessagePanel messageResultD = new TriggerResultDisplayMessagePanel();
            messageResultD.Init(level.levelGame);
            messageResultD.titleString = "Tower Defense";
            
            messageResultD.messageString = "Build the towers below to defeat waves of enemy ships. If enough enemies reach the end of the path, you will lose.\n\n"
                + "-Use Scrap Recycling Centers to collect resources from destroyed enemies\n\n-Gatling turrets are strong against small fighters"
                        + "\n\n-Plasma turrets are strong against larger ships\n\n-Wave turrets are strong against all units, but are expensive and have limited range\n\n"
                        +"Turrets are built by spending Credits, your current supply is displayed in the menu in the lower left corner of the screen.";
            messageResultD.buttonString = "Next";
            messageResultD.scale = 1.15f;
            messageResultD.typeText = false;
            messageResultD.typingSpeed = 90;
            messageResultD.timeRemaining = 10;
            messageResultD.fontSize = 0.9f;
            messageResultD.fontType = 2;
            messageResultD.infiniteTime = true;
            messageResultD.heightScale = 1.6f;
            messageResultD.textColor = new Color(241, 227, 159, 255);
            messageTWD.results.Add(messageResultD);
            level.triggers.Add(messageTWD);
            //#############################################################################################
            Trigger createShips = new Trigger();
            createShips.idString = "startTD";
            // Waits for "intro" to complete, then asks the player to place towers. Its completion
            // starts the escaped-enemies counter and the first ten spawn triggers.
            TriggerConditionTriggersCompleted introTCT = new TriggerConditionTriggersCompleted();
            introTCT.triggerStrings.Add("intro");
            createShips.conditions.Add(introTCT);
            TriggerResultDisplayMessagePanel messageResult = new TriggerResultDisplayMessagePanel();
            messageResult.Init(level.levelGame);
            messageResult.titleString = "Tower Defense";
            messageResult.messageString = "Place towers and press Next to start.";
            messageResult.buttonString = "Next";
            messageResult.scale = 1.15f;
            messageResult.typeText = false;
            messageResult.typingSpeed = 90;
            messageResult.timeRemaining = 10;
            messageResult.fontSize = 0.9f;
            messageResult.fontType = 2;
            messageResult.infiniteTime = true;
            messageResult.heightScale = 0.5f;
            messageResult.textColor = new Color(241, 227, 159, 255);
            createShips.results.Add(messageResult);
            level.triggers.Add(createShips);
            //#############################################################################################
            Trigger escapedCounter = new Trigger();
            escapedCounter.idString = "escapedCounter";
            // Shown once "startTD" completes, alongside the first wave.
            TriggerConditionTriggersCompleted counterTCT = new TriggerConditionTriggersCompleted();
            counterTCT.triggerStrings.Add("startTD");
            escapedCounter.conditions.Add(counterTCT);
            TriggerResultDisplayEnemiesEscaped messageResult2 = new TriggerResultDisplayEnemiesEscaped();
            messageResult2.Init(level.levelGame);
            messageResult2.titleString = "Number of Enemies Escaped";
            messageResult2.messageString = " ";
            messageResult2.buttonString = "Close";
            messageResult2.scale = 1.15f;
            messageResult2.typeText = false;
            messageResult2.typingSpeed = 90;
            messageResult2.timeRemaining = 10;
            messageResult2.fontSize = 1.75f;
            messageResult2.fontType = 2;
            messageResult2.infiniteTime = true;
            messageResult2.heightScale = 0.25f;
            escapedCounter.results.Add(messageResult2);
            level.triggers.Add(escapedCounter);
            //#############################################################################################
            Trigger wave1InfoT = new Trigger();
            // With no conditions, the first wave's info runs from the start. The wave2Info trigger
            // below names it in a TriggerResultSatisfyTrigger.
            wave1InfoT.idString = "wave1Info";
            TriggerResultDisplayWaveInfo messageResult122 = new TriggerResultDisplayWaveInfo();
            messageResult122.Init(level.levelGame);
            messageResult122.titleString = "Next Wave";
            messageResult122.messageString = "Fighters x 10";
            messageResult122.buttonString = "Close";
            messageResult122.scale = 1.15f;
            messageResult122.typeText = false;
            messageResult122.typingSpeed = 90;
            messageResult122.timeRemaining = 10;
            messageResult122.fontSize = 0.85f;
            messageResult122.fontType = 2;
            messageResult122.infiniteTime = true;
            messageResult122.heightScale = 0.2f;
            wave1InfoT.results.Add(messageResult122);
            level.triggers.Add(wave1InfoT);
            //#############################################################################################
            Trigger wave2InfoT = new Trigger();
            wave2InfoT.idString = "wave2Info";
            // Starts when the first spawn trigger "wave1_0" completes, so the next wave's info
            // runs while the first wave is still spawning.
            TriggerConditionTriggersCompleted introTCT4 = new TriggerConditionTriggersCompleted();
            introTCT4.triggerStrings.Add("wave1_0");
            wave2InfoT.conditions.Add(introTCT4);
            TriggerResultDisplayWaveInfo messageResult21 = new TriggerResultDisplayWaveInfo();
            messageResult21.Init(level.levelGame);
            messageResult21.titleString = "Next Wave";
            messageResult21.messageString = "Frigates x 10";
            messageResult21.buttonString = "Close";
            messageResult21.scale = 1.15f;
            messageResult21.typeText = false;
            messageResult21.typingSpeed = 90;
            messageResult21.timeRemaining = 10;
            messageResult21.fontSize = 0.85f;
            messageResult21.fontType = 2;
            messageResult21.infiniteTime = true;
            messageResult21.heightScale = 0.2f;
            wave2InfoT.results.Add(messageResult21);

            // Names "wave1Info", so this result acts on that earlier info trigger.
            TriggerResultSatisfyTrigger wave2T1 = new TriggerResultSatisfyTrigger();
            wave2T1.triggerStrings.Add("wave1Info");
            wave2InfoT.results.Add(wave2T1);

            level.triggers.Add(wave2InfoT);
            //#############################################################################################
            for (int i = 0; i < 10; i++)
            {
                // This loop creates ten spawn triggers, "wave1_0" to "wave1_9". Each waits on
                // "startTD" and on a timer of 5 * i, giving 0, 5, 10 and so on up to 45, so the
                // spawns are staggered in steps of 5.
                Trigger waveT = new Trigger();
                waveT.idString = "wave1_" + i;
                TriggerConditionTriggersCompleted waveTCT = new TriggerConditionTriggersCompleted();
                waveTCT.triggerStrings.Add("startTD");
                waveT.conditions.Add(waveTCT);
                // If the timer's waitForOtherConditions is set, Trigger.Update holds it until the
                // "startTD" condition before it is no longer "unsatisfied".
                TriggerConditionTimer waveTCTimer = new TriggerConditionTimer();
                waveTCTimer.timeRemaining = (5 * i);
                waveT.conditions.Add(waveTCTimer);
                TriggerResultSpawnUnits waveSpawn = new TriggerResultSpawnUnits();
                // The spawn system is looked up once, at load time, from the level's visible
                // system.
                waveSpawn.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                waveSpawn.number = 1;
                // Spawns at (1000000, 0, 0), the first waypoint of path1.
                waveSpawn.position = new Vector3(1000000,0,0);
                waveSpawn.owner = "enemy";
                waveSpawn.type = "fighterGroup";
                // Spawned units are handed to the TriggerResultOrderUnits of this same trigger,
                // found by its idString and result type, so the order added next applies to them.
                waveSpawn.addToTriggerResult = true;
                waveSpawn.targetTrigger = "wave1_" + i;
                waveSpawn.lookupResultType = true;
                waveSpawn.targetTriggerResultType = "TriggerResultOrderUnits";
                waveSpawn.spawnFromWormhole = true;
                waveSpawn.setStance = true;
                waveSpawn.stance = "holdPosition";

                // multiplySpeed and multiplyHealth switch on the two factors, both taken from
                // healthFactor.
                waveSpawn.multiplySpeed = true;
                waveSpawn.healthFactor = healthFactor;
                waveSpawn.multiplyHealth = true;
                waveSpawn.speedFactor = healthFactor;

                waveT.results.Add(waveSpawn);
                TriggerResultOrderUnits waveOrders = new TriggerResultOrderUnits();
                // Orders the units along "path1", the idString of the path trigger built first.
                waveOrders.orderType = "towerDefensePath";
                waveOrders.pathName = "path1";
                waveOrders.destination = new Vector3(500000,0,-500000);

                waveOrders.updateSelectedIDs = false;

                waveT.results.Add(waveOrders);

                // Results run in list order on each Update, so the spawn and order results run
                // before this one, which names the trigger's own idString.
                TriggerResultSatisfyTrigger waveTR = new TriggerResultSatisfyTrigger();
                waveTR.triggerStrings.Add("wave1_" + i);
                waveT.results.Add(waveTR);

                level.triggers.Add(waveT);
            }
            //#############################################################################################
            Trigger wave3InfoT = new Trigger();
            // Starts once "wave2_0" completes, shows the third wave's info and acts on
            // "wave2Info", as wave2Info did on wave1Info.
            wave3InfoT.idString = "wave3Info";
            TriggerConditionTriggersCompleted introTCT99 = new TriggerConditionTriggersCompleted();
            introTCT99.triggerStrings.Add("wave2_0");
            wave3InfoT.conditions.Add(introTCT99);
            TriggerResultDisplayWaveInfo messageResult373 = new TriggerResultDisplayWaveInfo();
            messageResult373.Init(level.levelGame);
            messageResult373.titleString = "Next Wave";
            messageResult373.messageString = "Frigates x 10";
            messageResult373.buttonString = "Close";
            messageResult373.scale = 1.15f;
            messageResult373.typeText = false;
            messageResult373.typingSpeed = 90;
            messageResult373.timeRemaining = 10;
            messageResult373.fontSize = 0.85f;
            messageResult373.fontType = 2;
            messageResult373.infiniteTime = true;
            messageResult373.heightScale = 0.2f;
            wave3InfoT.results.Add(messageResult373);

            TriggerResultSatisfyTrigger wave2T2 = new TriggerResultSatisfyTrigger();
            wave2T2.triggerStrings.Add("wave2Info");
            wave3InfoT.results.Add(wave2T2);

            level.triggers.Add(wave3InfoT);
            //#############################################################################################
            for (int i = 0; i < 10; i++)
            {
                // The second wave, "wave2_0" to "wave2_9", waits for the last first-wave trigger
                // "wave1_9" to complete. Its timers are 5 * i + 15, from 15 to 60; for example,
                // wave2_3 waits 30.
                Trigger waveT = new Trigger();
                waveT.idString = "wave2_" + i;
                TriggerConditionTriggersCompleted waveTCT = new TriggerConditionTriggersCompleted();
                waveTCT.triggerStrings.Add("wave1_9");
                waveT.conditions.Add(waveTCT);
                TriggerConditionTimer waveTCTimer = new TriggerConditionTimer();
                waveTCTimer.timeRemaining = (5 * i + 15);
                waveT.conditions.Add(waveTCTimer);
                TriggerResultSpawnUnits waveSpawn = new TriggerResultSpawnUnits();
                waveSpawn.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                waveSpawn.number = 1;
                waveSpawn.position = new Vector3(1000000,0,0);
                waveSpawn.owner = "enemy";
                // Uses frigate1Group instead of fighters; every other setting matches the first
                // wave.
                waveSpawn.type = "frigate1Group";
                waveSpawn.addToTriggerResult = true;
                waveSpawn.targetTrigger = "wave2_" + i;
                waveSpawn.lookupResultType = true;
                waveSpawn.targetTriggerResultType = "TriggerResultOrderUnits";
                waveSpawn.spawnFromWormhole = true;
                waveSpawn.setStance = true;
                waveSpawn.stance = "holdPosition";

                waveSpawn.multiplySpeed = true;
                waveSpawn.healthFactor = healthFactor;
                waveSpawn.multiplyHealth = true;
                waveSpawn.speedFactor = healthFactor;

                waveT.results.Add(waveSpawn);
                TriggerResultOrderUnits waveOrders = new TriggerResultOrderUnits();
                waveOrders.orderType = "towerDefensePath";
                waveOrders.pathName = "path1";
                waveOrders.destination = new Vector3(500000,0, -500000);

                waveOrders.updateSelectedIDs = false;

                waveT.results.Add(waveOrders);

                TriggerResultSatisfyTrigger waveTR = new TriggerResultSatisfyTrigger();
                waveTR.triggerStrings.Add("wave2_" + i);
                waveT.results.Add(waveTR);

                level.triggers.Add(waveT);
            }
            //#############################################################################################
            Trigger wave4InfoT = new Trigger();
            // Has no display result. It only acts on "wave3Info" once "wave3_0" completes, since
            // no wave follows the third.
            wave4InfoT.idString = "wave4Info";
            TriggerConditionTriggersCompleted introTCT11 = new TriggerConditionTriggersCompleted();
            introTCT11.triggerStrings.Add("wave3_0");
            wave4InfoT.conditions.Add(introTCT11);

            TriggerResultSatisfyTrigger wave2T3 = new TriggerResultSatisfyTrigger();
            wave2T3.triggerStrings.Add("wave3Info");
            wave4InfoT.results.Add(wave2T3);

            level.triggers.Add(wave4InfoT);
            //#############################################################################################
            for (int i = 0; i < 10; i++)
            {
                Trigger waveT = new Trigger();
                // The third wave waits on "wave2_9" and uses the same 15 to 60 timers, with
                // frigate4Group units.
                waveT.idString = "wave3_" + i;
                TriggerConditionTriggersCompleted waveTCT = new TriggerConditionTriggersCompleted();
                waveTCT.triggerStrings.Add("wave2_9");
                waveT.conditions.Add(waveTCT);
                TriggerConditionTimer waveTCTimer = new TriggerConditionTimer();
                waveTCTimer.timeRemaining = (5 * i + 15);
                waveT.conditions.Add(waveTCTimer);
                TriggerResultSpawnUnits waveSpawn = new TriggerResultSpawnUnits();
                waveSpawn.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
                waveSpawn.number = 1;
                waveSpawn.position = new Vector3(1000000,0,0);
                waveSpawn.owner = "enemy";
                waveSpawn.type = "frigate4Group";
                waveSpawn.addToTriggerResult = true;
                waveSpawn.targetTrigger = "wave3_" + i;
                waveSpawn.lookupResultType = true;
                waveSpawn.targetTriggerResultType = "TriggerResultOrderUnits";
                waveSpawn.spawnFromWormhole = true;
                waveSpawn.setStance = true;
                waveSpawn.stance = "holdPosition";

                waveSpawn.multiplySpeed = true;
                waveSpawn.healthFactor = healthFactor;
                waveSpawn.multiplyHealth = true;
                waveSpawn.speedFactor = healthFactor;

                waveT.results.Add(waveSpawn);
                TriggerResultOrderUnits waveOrders = new TriggerResultOrderUnits();
                waveOrders.orderType = "towerDefensePath";
                waveOrders.pathName = "path1";
                waveOrders.destination = new Vector3(500000,0,-500000);

                waveOrders.updateSelectedIDs = false;

                waveT.results.Add(waveOrders);

                TriggerResultSatisfyTrigger waveTR = new TriggerResultSatisfyTrigger();
                waveTR.triggerStrings.Add("wave3_" + i);
                waveT.results.Add(waveTR);

                level.triggers.Add(waveT);
            }
            //#############################################################################################
            Trigger victoryOC = new Trigger();
            // Victory needs both the last spawn trigger "wave3_9" to complete and all enemy-owned
            // units on the whole map to be destroyed. Units are selected by owner, and matchType
            // false leaves type unfiltered, so enemies still on the path hold it back.
            victoryOC.idString = "objectivesComplete";
            TriggerConditionTriggersCompleted finalWaveTC = new TriggerConditionTriggersCompleted();
            finalWaveTC.triggerStrings.Add("wave3_9");
            victoryOC.conditions.Add(finalWaveTC);
            TriggerConditionUnitsDestroyed unitsDestroyed2 = new TriggerConditionUnitsDestroyed();
            unitsDestroyed2.updateSelectedIDs = true;
            unitsDestroyed2.triggerUpdateSelectedIDs.entireMap = true;
            unitsDestroyed2.triggerUpdateSelectedIDs.matchPlayer = true;
            unitsDestroyed2.triggerUpdateSelectedIDs.matchType = false;

            unitsDestroyed2.triggerUpdateSelectedIDs.owners.Add("enemy");
            victoryOC.conditions.Add(unitsDestroyed2);
            TriggerResultDisplayImage victoryRes = new TriggerResultDisplayImage();

            InterfacePanel newPanel = new InterfacePanel();
            // The victory panel is built here and registered by id in TriggerInterfaceObjects.
            // victoryRes keeps only imagePanelID and skipButtonID, not the interface objects.
            newPanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.25, 0.2, 0.5, 0.35, "MM\\MenuPanel2WideDark", null, level.levelGame.mainInterface.interfaceController);
            newPanel.visible = true;
            newPanel.hasText = true;
            // fontSize is scaled from the value Init left, so the multiplier must come after Init.
            newPanel.fontSize *= 1.25f;
            newPanel.textCentered = true;
            newPanel.textCenteredVert = true;
            newPanel.fontType = 2;
            newPanel.autoFormat = true;
            newPanel.textColor = new Color(237, 237, 64, 255);
            newPanel.objectText = " ";
            newPanel.alpha = 1f;
            newPanel.id = level.levelGame.FindNextNewInterfaceIndex();
            victoryRes.imagePanelID = newPanel.id;
            level.levelGame.TriggerInterfaceObjects.Add(newPanel);
            victoryRes.messageString = "";
            victoryRes.scale = 1f;
            victoryRes.typeText = false;
            victoryRes.typingSpeed = 120;
            victoryRes.timeRemaining = 20;
            victoryRes.infiniteTime = true;

            InterfacePanel fPanel = new InterfacePanel();
            // Child text panels get newPanel as their parent in Init and are added to its
            // interfaceObjects but not to TriggerInterfaceObjects. They are sized from the
            // viewport, while the parent uses the back buffer size.
            fPanel.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.02, 0.035, 0.96, 0.15, "MM\\BlankExtraWideButtonUp", newPanel, level.levelGame.mainInterface.interfaceController);
            fPanel.hasText = true;
            fPanel.objectText = "Objectives Complete";
            fPanel.textColor = new Color(237, 217, 127, 255);
            fPanel.fontType = 2;
            fPanel.fontSize *= 1.25f;
            fPanel.textCentered = true;
            fPanel.textCenteredVert = true;
            fPanel.autoFormat = true;
            newPanel.interfaceObjects.Add(fPanel);

            fPanel = new InterfacePanel();
            fPanel.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.0125, 0.185, 0.975, 0.63, "MM\\MenuPanel3", newPanel, level.levelGame.mainInterface.interfaceController);
            fPanel.hasText = true;
            fPanel.objectText = "Good work, commander. You may now proceed to the next training mission.";
            fPanel.textColor = new Color(237, 217, 127, 255);
            fPanel.fontType = 2;
            fPanel.fontSize *= 1f;
            fPanel.textCentered = true;
            fPanel.textCenteredVert = true;
            fPanel.autoFormat = true;
            newPanel.interfaceObjects.Add(fPanel);

            fPanel = new InterfacePanel();
            fPanel.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.0125, 0.035, 0.975, 0.93, "MM\\MenuPanel3", newPanel, level.levelGame.mainInterface.interfaceController);
            fPanel.hasText = true;
            fPanel.objectText = " ";
            fPanel.textColor = new Color(237, 217, 127, 255);
            fPanel.fontType = 2;
            fPanel.fontSize *= 1f;
            fPanel.textCentered = true;
            fPanel.textCenteredVert = true;
            fPanel.autoFormat = true;
            newPanel.interfaceObjects.Add(fPanel);


            InterfaceButton ibutton = new InterfaceButton();
            // The Continue button is added both to TriggerInterfaceObjects, under the id stored as
            // skipButtonID, and to the victory panel's children.
            ibutton.Init("Game", "skipButton", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.81, 0.81, 0.175, 0.15, "MM\\BlankWideButtonUp", newPanel, level.levelGame.mainInterface.interfaceController);
            ibutton.InitButton("MM\\BlankWideButtonDown", level.levelGame.Content);
            ibutton.visible = true;
            ibutton.hasText = true;
            ibutton.fontSize *= 1.25f;
            ibutton.textCentered = true;
            ibutton.textCenteredVert = true;
            ibutton.objectText = "Continue";
            ibutton.id = level.levelGame.FindNextNewInterfaceIndex();
            victoryRes.skipButtonID = ibutton.id;
            level.levelGame.TriggerInterfaceObjects.Add(ibutton);
            newPanel.interfaceObjects.Add(ibutton);


            // victoryRes is not initialised here, so Trigger.Update initialises it before its
            // first Update if hasInit is false.
            victoryOC.results.Add(victoryRes);
            level.triggers.Add(victoryOC);
            //#############################################################################################
            Trigger goToMenu = new Trigger();
            // This is the last link of the chain: once "objectivesComplete" completes, the screen
            // changes to the main menu with exitToMain set.
            goToMenu.idString = "goToTutorialMenu";

            TriggerConditionTriggersCompleted goInterfaceTCT = new TriggerConditionTriggersCompleted();
            goInterfaceTCT.triggerStrings.Add("objectivesComplete");
            goToMenu.conditions.Add(goInterfaceTCT);
            TriggerResultChangeScreen goInterfaceResult = new TriggerResultChangeScreen();
            goInterfaceResult.nextScreen = (int)ScreenType.mainMenu;
            goInterfaceResult.exitToMain = true;
            goToMenu.results.Add(goInterfaceResult);
            level.triggers.Add(goToMenu);
        }
    }
}
