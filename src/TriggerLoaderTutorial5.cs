/*
 * Builds the scripted sequence for this tutorial level by filling level.triggers with Trigger
 * objects and registering the panels those triggers show in
 * level.levelGame.TriggerInterfaceObjects. Each trigger gets a string idString, a list of
 * conditions and a list of results. Later triggers name earlier ones by those strings through
 * TriggerConditionTriggersCompleted and TriggerResultSatisfyTrigger, so the strings form the
 * dependency graph that orders the tutorial. The chain runs through an intro screen and camera
 * fly-in, a fleet battle in a separate battle system, building a fleet at a shipyard, and
 * capturing, upgrading and defending a planet, then ends with a screen change. Display results
 * find their panels through integer ids taken from FindNextNewInterfaceIndex.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Has no fields and one method, so an instance keeps no state between calls. Each call appends
    /// a fresh set of triggers and panels to the level and game it is given. Calling it twice on
    /// the same level would append a second copy of every trigger, with the same idStrings, and a
    /// second set of registered panels.
    /// </summary>
    public class TriggerLoaderTutorial5
    {
        /// <summary>
        /// Fills level.triggers in the order the triggers are built here. Trigger ids are used by
        /// string before the trigger they name has been added (wonBattle satisfies "lostBattle"
        /// before lostBattle exists), so names must be resolved when the triggers run, not when
        /// they are added. Requires level.levelGame with Content, graphics,
        /// mainInterface.interfaceController and TriggerInterfaceObjects. Also requires
        /// level.triggers, level.solarSystems and level.visibleSystem, because the spawn result
        /// near the end reads the visible system while this method runs.
        /// </summary>
        public void LoadTutorial5(Level level)
        {
            // Width shared by the two flashing button panels, which each use half of it:
            // 0.56105614 / 2 = 0.28052807. The first panel starts at 0.50. The second starts at
            // 0.50 - 0.28052807 = 0.21947193 and so ends exactly where the first begins.
            float buttonWidthScreenOffset = 0.56105614f;
            // Height of both flashing button panels. They are placed at 1 - 0.1818 = 0.8182, and
            // 0.8182 + 0.1818 = 1.0, so read as top and height they reach the bottom edge of the
            // screen.
            float buttonHeightScreenOffset = 0.1818f;

            // introScreen is the only trigger in this method with no conditions added. Every
            // trigger below depends, directly or through others, on it or on the skip path that
            // satisfies it.
            Trigger newTrigger = new Trigger();
            newTrigger.idString = "introScreen";

            // Init receives the game before owner and activeState are set. Every
            // TriggerResultActivateAI in this method follows that order. This one turns the
            // "enemy" AI off for the intro. inBattleSystemActivateAI and planetBattleStarted later
            // turn it on, and inBattleSystem and battleFinished turn it off again.
            TriggerResultActivateAI activateAIResult = new TriggerResultActivateAI();
            activateAIResult.Init(level.levelGame);
            activateAIResult.owner = "enemy";
            activateAIResult.activeState = false;
            newTrigger.results.Add(activateAIResult);

            // Hiding the interface and blocking input here are undone in only two places: by
            // introMessage3 on the normal path, or by skipIntro when Escape is pressed. Either of
            // those must stay reachable or the player is left without controls.
            TriggerResultHideInterface hideInterface = new TriggerResultHideInterface();
            hideInterface.hide = true;
            newTrigger.results.Add(hideInterface);

            TriggerResultAllowInput allowInput = new TriggerResultAllowInput();
            allowInput.allow = false;
            newTrigger.results.Add(allowInput);

            // The display result is created first because the panel below copies its id into
            // imagePanelID. The result is added to newTrigger.results only after its message
            // fields are set.
            TriggerResultDisplayImage displayImage = new TriggerResultDisplayImage();

            // Top-level panel with a null parent, spanning 0.00 to 1.00 on both axes. Its child
            // panels pass it as their parent.
            InterfacePanel titlePanel = new InterfacePanel();
            titlePanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.00, 0.00, 1.00, 1.00, "MM\\MenuPanelFullScreen1", null, level.levelGame.mainInterface.interfaceController);
            titlePanel.visible = true;
            titlePanel.hasText = true;
            // Scales whatever default size Init gave the panel, so the final size depends on that
            // default; the factor is 1.75.
            titlePanel.fontSize *= 1.75f;
            titlePanel.textCentered = true;
            titlePanel.textCenteredVert = true;
            titlePanel.objectText = "Fleet Conquest Game Mode";
            // The id goes to the display result and the panel is then registered. Every panel with
            // an id in this method follows the same sequence: take the id, store it on the result,
            // add the panel to TriggerInterfaceObjects. Keep that sequence when inserting new
            // panels.
            titlePanel.id = level.levelGame.FindNextNewInterfaceIndex();
            displayImage.imagePanelID = titlePanel.id;
            // Only the parent is registered in TriggerInterfaceObjects. The children below are
            // held in titlePanel.interfaceObjects instead and get no id of their own.
            level.levelGame.TriggerInterfaceObjects.Add(titlePanel);

            // The heading child. Each child passes titlePanel to Init as its parent and is also
            // added to titlePanel.interfaceObjects, so both links are made for every child.
            InterfacePanel titlePanelChild = new InterfacePanel();
            // Its second value, -0.015, is the only negative coordinate passed to any Init in this
            // method.
            titlePanelChild.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.00, -0.015, 1.00, 0.2, "MM\\BlankPanel", titlePanel, level.levelGame.mainInterface.interfaceController);
            titlePanelChild.visible = true;
            titlePanelChild.hasText = true;
            titlePanelChild.fontSize *= 1.75f;
            titlePanelChild.textCentered = true;
            titlePanelChild.textCenteredVert = true;
            // The heading uses a warm yellow (237, 217, 127), while the objective lines below use
            // a pale (217, 200, 200).
            titlePanelChild.textColor = new Color(237, 217, 127);
            titlePanelChild.objectText = "Fleet Conquest Game Mode";
            titlePanel.interfaceObjects.Add(titlePanelChild);

            // The variable is reused, but a new InterfacePanel is created each time, so the child
            // already added to the list is kept.
            titlePanelChild = new InterfacePanel();
            // Rows sit at 0.2, 0.3, 0.4 and 0.5 with a height of 0.1 each, so, read as top and
            // height, consecutive rows touch without overlapping. The "Objectives" row starts at
            // 0.05, and the three bullet rows start further in at 0.10 and are 0.9 wide.
            titlePanelChild.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.05, 0.2, 0.95, 0.1, "MM\\BlankPanel", titlePanel, level.levelGame.mainInterface.interfaceController);
            titlePanelChild.visible = true;
            titlePanelChild.hasText = true;
            // Factors step down from the heading: 1.75 for the heading, 1.5 for "Objectives", 1.25
            // for each bullet line.
            titlePanelChild.fontSize *= 1.5f;
            titlePanelChild.textCentered = false;
            titlePanelChild.textCenteredVert = true;
            titlePanelChild.textColor = new Color(217, 200, 200);
            titlePanelChild.objectText = "Objectives";
            titlePanel.interfaceObjects.Add(titlePanelChild);

            titlePanelChild = new InterfacePanel();
            titlePanelChild.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.10, 0.3, 0.9, 0.1, "MM\\BlankPanel", titlePanel, level.levelGame.mainInterface.interfaceController);
            titlePanelChild.visible = true;
            titlePanelChild.hasText = true;
            titlePanelChild.fontSize *= 1.25f;
            titlePanelChild.textCentered = false;
            titlePanelChild.textCenteredVert = true;
            titlePanelChild.textColor = new Color(217, 200, 200);
            titlePanelChild.objectText = "-Learn about fleet conquest games";
            titlePanel.interfaceObjects.Add(titlePanelChild);

            titlePanelChild = new InterfacePanel();
            titlePanelChild.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.10, 0.4, 0.9, 0.1, "MM\\BlankPanel", titlePanel, level.levelGame.mainInterface.interfaceController);
            titlePanelChild.visible = true;
            titlePanelChild.hasText = true;
            titlePanelChild.fontSize *= 1.25f;
            titlePanelChild.textCentered = false;
            titlePanelChild.textCenteredVert = true;
            titlePanelChild.textColor = new Color(217, 200, 200);
            titlePanelChild.objectText = "-Learn to create and use fleets";
            titlePanel.interfaceObjects.Add(titlePanelChild);

            titlePanelChild = new InterfacePanel();
            titlePanelChild.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.10, 0.5, 0.9, 0.1, "MM\\BlankPanel", titlePanel, level.levelGame.mainInterface.interfaceController);
            titlePanelChild.visible = true;
            titlePanelChild.hasText = true;
            titlePanelChild.fontSize *= 1.25f;
            titlePanelChild.textCentered = false;
            titlePanelChild.textCenteredVert = true;
            titlePanelChild.textColor = new Color(217, 200, 200);
            titlePanelChild.objectText = "-Learn how to capture and upgrade planets";
            titlePanel.interfaceObjects.Add(titlePanelChild);

            // The text is carried by the child panels. The display relies on timeRemaining of 7
            // and, like the one in introZoom, does not set infiniteTime, unlike the later image
            // displays here.
            displayImage.messageString = "";
            displayImage.scale = 1f;
            displayImage.typeText = false;
            displayImage.typingSpeed = 30f;
            displayImage.timeRemaining = 7f;
            newTrigger.results.Add(displayImage);

            // A near-instant move (0.01 s) that places the camera at its starting view while the
            // title panel is up, so introZoom's 3 s move begins from this point.
            TriggerResultCameraMove cameraMove = new TriggerResultCameraMove();
            CameraMoveOrder order = new CameraMoveOrder();
            order = new CameraMoveOrder();
            order.endPos = new Vector3(250000, 0, 1150000);
            // A yaw of MathHelper.Pi is a half turn about the Y axis, with clockwise set to -1 for
            // the direction.
            order.endRot = new Vector3(0, MathHelper.Pi, 0);
            order.clockwise = -1;
            order.speed = 100;
            order.zoomSpeed = 25;
            order.endZoom = new Vector3(0, 15000, -150000);
            order.useTime = true;
            order.time = .01f;
            cameraMove.moveOrders.Add(order);
            newTrigger.results.Add(cameraMove);

            // From here each block reuses newTrigger for a fresh Trigger. The finished one stays
            // referenced by level.triggers.
            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            newTrigger.idString = "introZoom";

            // introZoom depends only on introScreen, so it starts once the title display has
            // finished or once skipIntro has marked introScreen satisfied.
            TriggerConditionTriggersCompleted triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("introScreen");
            newTrigger.conditions.Add(triggerCondition);

            // Two moves in one result, added in order: 3 s to (100000, 0, -650000) with relative
            // rotation, then 2 s to (50000, 0, -950000) with absolute rotation, 5 s in all.
            cameraMove = new TriggerResultCameraMove();
            order = new CameraMoveOrder();
            order.endPos = new Vector3(100000, 0, -650000);
            order.endRot = new Vector3(0, 0, 0);
            order.absoluteRotation = false;
            order.speed = 100;
            order.zoomSpeed = 25;
            order.endZoom = new Vector3(0, 15000, -150000);
            order.useTime = true;
            order.time = 3f;
            cameraMove.moveOrders.Add(order);
            order = new CameraMoveOrder();
            order.endPos = new Vector3(50000, 0, -950000);
            order.endRot = new Vector3(0, 0, 0);
            order.absoluteRotation = true;
            order.clockwise = 1;
            order.speed = 100;
            order.zoomSpeed = 25;
            // This final zoom (0, 1200000, -1200000) and position (50000, 0, -950000) are repeated
            // exactly by skipIntro2, so skipping the intro ends at the same view.
            order.endZoom = new Vector3(0, 1200000, -1200000);
            order.useTime = true;
            order.time = 2f;
            cameraMove.moveOrders.Add(order);
            newTrigger.results.Add(cameraMove);

            // A new display result. The previous one stays owned by introScreen's results.
            displayImage = new TriggerResultDisplayImage();

            // Top-level band starting at 0.05 and 0.50 wide, with non-centred text for the heading
            // "Basic Training".
            InterfacePanel titlePanel2 = new InterfacePanel();
            titlePanel2.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.05, 0.00, 0.50, 0.1, "MM\\BlankPanel", null, level.levelGame.mainInterface.interfaceController);
            titlePanel2.visible = true;
            titlePanel2.hasText = true;
            titlePanel2.fontSize *= 1.5f;
            titlePanel2.textCentered = false;
            titlePanel2.textCenteredVert = true;
            titlePanel2.objectText = "Basic Training";
            titlePanel2.id = level.levelGame.FindNextNewInterfaceIndex();
            displayImage.imagePanelID = titlePanel2.id;
            level.levelGame.TriggerInterfaceObjects.Add(titlePanel2);

            // typeText is true only on this display. Every other display and message panel in the
            // method sets it false.
            displayImage.messageString = "Tutorial 5: Fleet Conquest Game Mode";
            displayImage.scale = 1f;
            displayImage.typeText = true;
            displayImage.typingSpeed = 30f;
            displayImage.timeRemaining = 7f;
            newTrigger.results.Add(displayImage);

            level.triggers.Add(newTrigger);
            // skipIntro and skipIntro2 are the only triggers that add an entry (1) to triggerSets.
            newTrigger = new Trigger();
            newTrigger.idString = "skipIntro";
            newTrigger.triggerSets.Add(1);

            // Escape is the only key condition in this method.
            TriggerConditionKeysPressed triggerConditionKeys = new TriggerConditionKeysPressed();
            triggerConditionKeys.keyTypes.Add(Keys.Escape);
            newTrigger.conditions.Add(triggerConditionKeys);

            // The reverse of introScreen's hide and input block, applied at once when the intro is
            // skipped.
            TriggerResultHideInterface hideInterface2 = new TriggerResultHideInterface();
            hideInterface2.hide = false;
            newTrigger.results.Add(hideInterface2);

            TriggerResultAllowInput allowInput2 = new TriggerResultAllowInput();
            allowInput2.allow = true;
            newTrigger.results.Add(allowInput2);

            // Satisfies both intro ids. clearSkipIntro and introMessage1 depend on those ids, so
            // skipping leads to the same next steps as watching the intro through.
            TriggerResultSatisfyTrigger satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("introScreen");
            satisfyTrigger.triggerStrings.Add("introZoom");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            // Runs after skipIntro and moves the camera in 0.1 s to introZoom's final position and
            // zoom, so the view matches the end of the unskipped fly-in.
            newTrigger = new Trigger();
            newTrigger.idString = "skipIntro2";
            newTrigger.triggerSets.Add(1);

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("skipIntro");
            newTrigger.conditions.Add(triggerCondition);

            cameraMove = new TriggerResultCameraMove();
            order = new CameraMoveOrder();
            order = new CameraMoveOrder();
            order.endPos = new Vector3(50000, 0, -950000);
            order.endRot = new Vector3(0, 0, 0);
            order.absoluteRotation = true;
            order.speed = 100;
            order.zoomSpeed = 25;
            order.endZoom = new Vector3(0, 1200000, -1200000);
            order.useTime = true;
            order.time = .1f;
            cameraMove.moveOrders.Add(order);
            newTrigger.results.Add(cameraMove);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Both intro ids are listed in one condition object, followed by a 0.2 s timer. The
            // trigger then marks skipIntro and skipIntro2 satisfied, so they are closed out once
            // the intro has finished by either path.
            newTrigger.idString = "clearSkipIntro";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("introZoom");
            triggerCondition.triggerStrings.Add("introScreen");
            newTrigger.conditions.Add(triggerCondition);

            // Short delay of 0.2 s after both intro ids are completed.
            TriggerConditionTimer triggerConditionTimer = new TriggerConditionTimer();
            triggerConditionTimer.timeRemaining = 0.2f;
            newTrigger.conditions.Add(triggerConditionTimer);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("skipIntro");
            satisfyTrigger.triggerStrings.Add("skipIntro2");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // First step after the intro, shared by the watched and skipped paths because both
            // complete introZoom.
            newTrigger.idString = "introMessage1";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("introZoom");
            newTrigger.conditions.Add(triggerCondition);

            // Moves the player's fleets to (50000, 0, -950000), the same point the intro camera
            // ends on. Throughout this method the selection flags go with the lists: matchType
            // with unitTypes and matchPlayer with owners. Where matchPlayer is false, owners is
            // left empty so any owner matches; where matchType is false, unitTypes is left empty.
            TriggerResultOrderUnits orderResult = new TriggerResultOrderUnits();
            orderResult.orderType = "move";
            orderResult.destination = new Vector3(50000, 0, -950000);
            orderResult.isFormationAttack = false;
            orderResult.updateSelectedIDs = true;
            orderResult.triggerUpdateSelectedIDs.entireMap = true;
            orderResult.triggerUpdateSelectedIDs.matchType = true;
            orderResult.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            orderResult.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.results.Add(orderResult);

            // Every message panel in this method calls Init before its text is set. All of them
            // use typeText false, typingSpeed 90, timeRemaining 10, fontSize 0.90, fontType 2 and
            // infiniteTime true. Only title, text, button label, scale, heightScale, colour and
            // (in two cases) backgroundOffset vary.
            TriggerResultDisplayMessagePanel messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Solar Systems";
            messagePanelResult.messageString = "This tutorial will introduce the Fleet Conquest game mode, which is an extended variation on the standard skirmish.\n\nFleet Conquest games are a prolonged campaign of smaller "
            +"skirmishes for ultimate control of a system of planets. During these games you have high level control over fleets of units on the Solar System map and direct control of those units during subsystem battles.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            // Pale gold (241, 227, 159), used on most "Next" panels. Most "Close" panels leave the
            // colour unset.
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // introMessage2 and highlightFleet both depend only on introMessage1, so they start
            // together: one moves the camera and shows text, the other flashes the fleet.
            newTrigger.idString = "introMessage2";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("introMessage1");
            newTrigger.conditions.Add(triggerCondition);

            cameraMove = new TriggerResultCameraMove();
            order = new CameraMoveOrder();
            order.endPos = new Vector3(50000, 0, -950000);
            order.endRot = new Vector3(0, 0, 0);
            order.absoluteRotation = true;
            order.clockwise = 1;
            order.speed = 100;
            order.zoomSpeed = 25;
            // A tighter zoom than the intro's: (0, 100000, -100000) against (0, 1200000,
            // -1200000). Every zoom in this method from here on keeps equal Y and negative Z
            // parts, so only the length changes, e.g. about 141421 here.
            order.endZoom = new Vector3(0, 100000, -100000);
            order.useTime = true;
            order.time = 1f;
            cameraMove.moveOrders.Add(order);
            newTrigger.results.Add(cameraMove);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Fleets";
            messagePanelResult.messageString = "This unit icon represents a Fleet. Fleets hold a collection of regular ships that are controlled as a single entity in the solar system map. When a fleet enters a battle within a "
            +"subsystem, the player will be given control over all of the contained units.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Flashes the player's fleets between alpha 0 (flashMin) and 1 (maxHighlightAlpha)
            // with a 0.75 s period in white (1, 1, 1). fleetSelected later marks it satisfied.
            newTrigger.idString = "highlightFleet";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("introMessage1");
            newTrigger.conditions.Add(triggerCondition);

            TriggerResultHighlightUnits highlightUnits = new TriggerResultHighlightUnits();
            highlightUnits.updateSelectedIDs = true;
            highlightUnits.triggerUpdateSelectedIDs.entireMap = true;
            highlightUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightUnits.triggerUpdateSelectedIDs.matchType = true;
            highlightUnits.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            highlightUnits.triggerUpdateSelectedIDs.owners.Add("player");
            highlightUnits.maxHighlightAlpha = 1f;
            highlightUnits.flashPeriod = 0.75f;
            highlightUnits.flashMin = 0f;
            highlightUnits.highlightColor = new Vector3(1f, 1f, 1f);
            newTrigger.results.Add(highlightUnits);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // On the normal path this is where the interface returns and input is re-enabled. The
            // prompt asks the player to select the fleet that fleetSelected then checks for.
            newTrigger.idString = "introMessage3";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("introMessage2");
            newTrigger.conditions.Add(triggerCondition);

            hideInterface = new TriggerResultHideInterface();
            hideInterface.hide = false;
            newTrigger.results.Add(hideInterface);

            allowInput = new TriggerResultAllowInput();
            allowInput.allow = true;
            newTrigger.results.Add(allowInput);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Fleets";
            messagePanelResult.messageString = "Select the Fleet now to bring up the fleet menu.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            // heightScale 0.5 is used for the short "Close" prompts; longer texts use 1 or more.
            messagePanelResult.heightScale = 0.5f;
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Shares introMessage3's single condition, giving a 1 s move to zoom (0, 200000,
            // -200000), a length of about 282843.
            newTrigger.idString = "introMessage3Camera";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("introMessage2");
            newTrigger.conditions.Add(triggerCondition);

            cameraMove = new TriggerResultCameraMove();
            order = new CameraMoveOrder();
            order.endPos = new Vector3(50000, 0, -950000);
            order.endRot = new Vector3(0, 0, 0);
            order.absoluteRotation = true;
            order.clockwise = 1;
            order.speed = 100;
            order.zoomSpeed = 25;
            order.endZoom = new Vector3(0, 200000, -200000);
            order.useTime = true;
            order.time = 1f;
            cameraMove.moveOrders.Add(order);
            newTrigger.results.Add(cameraMove);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Two separate condition entries: introMessage3Camera must be completed, and a
            // player-owned "fleet" must be selected. Alternatives in this method are wrapped in
            // TriggerConditionOrConditions instead, so separate entries are the combined
            // requirement.
            newTrigger.idString = "fleetSelected";
            
            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("introMessage3Camera");
            newTrigger.conditions.Add(triggerCondition);

            TriggerConditionUnitsSelected triggerConditionUnitsSelected = new TriggerConditionUnitsSelected();
            triggerConditionUnitsSelected.updateSelectedIDs = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionUnitsSelected);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Fleets";
            // The escaped quotes place "Next" in quotation marks in the shown text.
            messagePanelResult.messageString = "Notice that the unit panel on the right side of the bottom bar now shows a list of all units currently contained within the selected fleet.\n\nClick \"Next\" to continue.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            // Once the fleet is picked, the selection prompt and the fleet highlight are both
            // marked satisfied.
            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("introMessage3");
            satisfyTrigger.triggerStrings.Add("highlightFleet");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Same two conditions as fleetSelected, so both become true together. Its flashing
            // panel is set to infinite time and stays until enemyFleetIntro marks this id
            // satisfied.
            newTrigger.idString = "fleetSelectedFlash";
            
            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("introMessage3Camera");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionUnitsSelected = new TriggerConditionUnitsSelected();
            triggerConditionUnitsSelected.updateSelectedIDs = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionUnitsSelected);

            displayImage = new TriggerResultDisplayImage();

            // Top-level panel with no parent, using the same button texture as the second flashing
            // panel further down. With the values above it starts at 0.50 and 0.8182 and is
            // 0.28052807 wide and 0.1818 high.
            InterfacePanel flashingButtonPanel = new InterfacePanel();
            flashingButtonPanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.50, 1f - buttonHeightScreenOffset, buttonWidthScreenOffset/2f, buttonHeightScreenOffset, "IB\\ButtonWideBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            flashingButtonPanel.visible = true;
            flashingButtonPanel.hasText = false;
            flashingButtonPanel.fontSize *= 1.25f;
            flashingButtonPanel.textCentered = false;
            flashingButtonPanel.textCenteredVert = false;
            flashingButtonPanel.textColor = new Color(237, 217, 127);
            // The panel has hasText false and a single-space text. It shows only its texture,
            // flashing every 0.5 s.
            flashingButtonPanel.objectText = " ";
            flashingButtonPanel.flashing = true;
            flashingButtonPanel.flashPeriod = 0.5f;
            flashingButtonPanel.id = level.levelGame.FindNextNewInterfaceIndex();
            displayImage.imagePanelID = flashingButtonPanel.id;
            level.levelGame.TriggerInterfaceObjects.Add(flashingButtonPanel);

            // Single-space message with infinite time. The display's end comes from a satisfy
            // result, not from timeRemaining.
            displayImage.messageString = " ";
            displayImage.scale = 1f;
            displayImage.typeText = false;
            displayImage.typingSpeed = 60f;
            displayImage.timeRemaining = 20f;
            displayImage.infiniteTime = true;
            newTrigger.results.Add(displayImage);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // enemyPatrol and enemyFleetIntro both depend on fleetSelected and start together.
            newTrigger.idString = "enemyPatrol";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetSelected");
            newTrigger.conditions.Add(triggerCondition);

            orderResult = new TriggerResultOrderUnits();
            orderResult.orderType = "formation";
            orderResult.isFormationAttack = false;

            // The list created here is immediately replaced by the result of ArcFormationLine.
            List<Vector3> formationPos = new List<Vector3>();
            // Endpoints (0, 0, -650000) and (-150000, 0, -800000) lie about 212132 apart in a
            // straight line (150000 on each of X and Z).
            formationPos = orderResult.ArcFormationLine(new Vector3(0, 0, -650000), new Vector3(-150000, 0, -800000), 30, 0);

            // Wraps each returned point in a FormationVector, one node per point in the same
            // order. An empty list leaves formationNodes empty.
            for(int f=0; f<formationPos.Count; f++)
            {
                FormationVector formationVector = new FormationVector();
                formationVector.position = formationPos[f];
                orderResult.formationNodes.Add(formationVector);
            }
            
            orderResult.updateSelectedIDs = true;
            orderResult.triggerUpdateSelectedIDs.entireMap = true;
            orderResult.triggerUpdateSelectedIDs.matchType = true;
            orderResult.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            // Owner "enemy" with type "fleet": this formation order moves the enemy fleets, not
            // the player's.
            orderResult.triggerUpdateSelectedIDs.owners.Add("enemy");
            newTrigger.results.Add(orderResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            newTrigger.idString = "enemyFleetIntro";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetSelected");
            newTrigger.conditions.Add(triggerCondition);

            // 0.5 s move to (-50000, 0, -800000), near the patrol arc's endpoints, with the same
            // zoom as introMessage3Camera.
            cameraMove = new TriggerResultCameraMove();
            order = new CameraMoveOrder();
            order.endPos = new Vector3(-50000, 0, -800000);
            order.endRot = new Vector3(0, 0, 0);
            order.absoluteRotation = true;
            order.clockwise = 1;
            order.speed = 100;
            order.zoomSpeed = 25;
            order.endZoom = new Vector3(0, 200000, -200000);
            order.useTime = true;
            order.time = 0.5f;
            cameraMove.moveOrders.Add(order);
            newTrigger.results.Add(cameraMove);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Battles";
            messagePanelResult.messageString = "In order to see fleets in action we need to start a battle with an enemy fleet or planetary system. Order your fleet to attack one of the enemy fleets now to trigger a battle event.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.5f;
            newTrigger.results.Add(messagePanelResult);

            // Removes the flashing panel started by fleetSelectedFlash.
            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("fleetSelectedFlash");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Has no completed-trigger condition, only the "battleMarker" search. Nothing in this
            // method orders it after the attack prompt beyond when a battle marker exists. It then
            // closes the three fleet-stage triggers.
            newTrigger.idString = "triggerPause";
            
            TriggerConditionUnitTypeInArea triggerConditionArea = new TriggerConditionUnitTypeInArea();
            // A position at the origin with radius 1 is paired with entireMap set true.
            triggerConditionArea.position = new Vector3(0, 0 , 0);
            triggerConditionArea.radius = 1f;
            triggerConditionArea.entireMap = true;
            triggerConditionArea.type = "battleMarker";
            newTrigger.conditions.Add(triggerConditionArea);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("enemyFleetIntro");
            satisfyTrigger.triggerStrings.Add("enemyPatrol");
            satisfyTrigger.triggerStrings.Add("fleetSelected");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // battleIntroPauseMessage and battleIntro share the triggerPause dependency and the
            // 0.01 s timer, so the pause overlay and the pause start together.
            newTrigger.idString = "battleIntroPauseMessage";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("triggerPause");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionTimer = new TriggerConditionTimer();
            triggerConditionTimer.timeRemaining = .01f;
            newTrigger.conditions.Add(triggerConditionTimer);

            displayImage = new TriggerResultDisplayImage();
            // A centred band: it starts at 0.25 and is 0.5 wide, so it ends at 0.75 with equal
            // 0.25 margins; vertically 0.45 + 0.1 = 0.55, about the middle of the screen.
            InterfacePanel titlePanel3 = new InterfacePanel();
            titlePanel3.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.25, 0.45, 0.5, 0.1, "MM\\BlankPanel", null, level.levelGame.mainInterface.interfaceController);
            titlePanel3.visible = true;
            titlePanel3.hasText = true;
            titlePanel3.fontSize *= 0.75f;
            titlePanel3.textCentered = true;
            titlePanel3.textCenteredVert = true;
            // Unlike the other title panels, this one sets fontType directly (5) and scales its
            // font down by 0.75.
            titlePanel3.fontType = 5;
            titlePanel3.objectText = "Basic Training";
            titlePanel3.id = level.levelGame.FindNextNewInterfaceIndex();
            displayImage.imagePanelID = titlePanel3.id;
            level.levelGame.TriggerInterfaceObjects.Add(titlePanel3);

            displayImage.messageString = "Game Paused";
            displayImage.scale = 1f;
            displayImage.typeText = false;
            displayImage.typingSpeed = 30f;
            // infiniteTime is true, so the overlay stays until battleResume marks this trigger
            // satisfied.
            displayImage.timeRemaining = 7f;
            displayImage.infiniteTime = true;
            newTrigger.results.Add(displayImage);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Pauses and frames the battle marker. The camera filter sets matchPlayer false with
            // no owners, so a marker of any owner is centred within 0.5 s.
            newTrigger.idString = "battleIntro";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("triggerPause");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionTimer = new TriggerConditionTimer();
            triggerConditionTimer.timeRemaining = 0.01f;
            newTrigger.conditions.Add(triggerConditionTimer);

            TriggerResultTogglePause pauseResult = new TriggerResultTogglePause();
            pauseResult.pauseState = true;
            newTrigger.results.Add(pauseResult);

            TriggerResultCenterCameraOnUnits centerCamera = new TriggerResultCenterCameraOnUnits();
            centerCamera.cameraTime = 0.5f;
            centerCamera.updateSelectedIDs = true;
            centerCamera.triggerUpdateSelectedIDs.entireMap = true;
            centerCamera.triggerUpdateSelectedIDs.matchPlayer = false;
            centerCamera.triggerUpdateSelectedIDs.matchType = true;
            centerCamera.triggerUpdateSelectedIDs.unitTypes.Add("battleMarker");
            newTrigger.results.Add(centerCamera);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Battles";
            messagePanelResult.messageString = "When a fleet attacks another fleet or an occupied planet or outpost, it creates a Battle Event. When 2 fleets collide, the game creates a Battle Marker at the location of the battle and displays a countdown timer until the battle begins.\n\nClick \"Next\" to continue.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // battleResume depends only on battleIntro. It unpauses, sends the enemy fleets at the
            // nearest battle marker and clears the pause overlay by satisfying
            // battleIntroPauseMessage.
            newTrigger.idString = "battleResume";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("battleIntro");
            newTrigger.conditions.Add(triggerCondition);

            pauseResult = new TriggerResultTogglePause();
            pauseResult.pauseState = false;
            newTrigger.results.Add(pauseResult);

            orderResult = new TriggerResultOrderUnits();
            orderResult.orderType = "attackNearest";
            orderResult.enemyType = "battleMarker";
            // The destination is set alongside enemyType "battleMarker" for the attackNearest
            // order.
            orderResult.destination = new Vector3(725000, 0, -725000);
            orderResult.isFormationAttack = false;
            orderResult.updateSelectedIDs = true;
            orderResult.triggerUpdateSelectedIDs.entireMap = true;
            orderResult.triggerUpdateSelectedIDs.matchType = true;
            orderResult.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            orderResult.triggerUpdateSelectedIDs.owners.Add("enemy");
            newTrigger.results.Add(orderResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("battleIntroPauseMessage");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Same pattern as the first pause: this overlay and fleet2Joined share the
            // battleResume dependency and a 4 s timer, so the second pause and its overlay start
            // together.
            newTrigger.idString = "battleIntroPauseMessage2";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("battleResume");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionTimer = new TriggerConditionTimer();
            triggerConditionTimer.timeRemaining = 4f;
            newTrigger.conditions.Add(triggerConditionTimer);

            displayImage = new TriggerResultDisplayImage();
            // Same geometry and settings as titlePanel3 but a separate instance with its own id,
            // so each overlay owns one panel.
            InterfacePanel titlePanel5 = new InterfacePanel();
            titlePanel5.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.25, 0.45, 0.5, 0.1, "MM\\BlankPanel", null, level.levelGame.mainInterface.interfaceController);
            titlePanel5.visible = true;
            titlePanel5.hasText = true;
            titlePanel5.fontSize *= 0.75f;
            titlePanel5.textCentered = true;
            titlePanel5.textCenteredVert = true;
            titlePanel5.fontType = 5;
            titlePanel5.objectText = "Basic Training";
            titlePanel5.id = level.levelGame.FindNextNewInterfaceIndex();
            displayImage.imagePanelID = titlePanel5.id;
            level.levelGame.TriggerInterfaceObjects.Add(titlePanel5);

            displayImage.messageString = "Game Paused";
            displayImage.scale = 1f;
            displayImage.typeText = false;
            displayImage.typingSpeed = 30f;
            displayImage.timeRemaining = 7f;
            displayImage.infiniteTime = true;
            newTrigger.results.Add(displayImage);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Pauses a second time, 4 s after battleResume.
            newTrigger.idString = "fleet2Joined";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("battleResume");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionTimer = new TriggerConditionTimer();
            triggerConditionTimer.timeRemaining = 4f;
            newTrigger.conditions.Add(triggerConditionTimer);

            pauseResult = new TriggerResultTogglePause();
            pauseResult.pauseState = true;
            newTrigger.results.Add(pauseResult);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Battles";
            messagePanelResult.messageString = "Note that while the Battle Countdown timer is active, nearby fleets are able to join the battle. Once the timer reaches 0 the main system will be paused until the battle has been resolved.\n\nClick \"Next\" to continue.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Unpauses after fleet2Joined and clears the second overlay.
            newTrigger.idString = "battleResume2";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleet2Joined");
            newTrigger.conditions.Add(triggerCondition);

            pauseResult = new TriggerResultTogglePause();
            pauseResult.pauseState = false;
            newTrigger.results.Add(pauseResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("battleIntroPauseMessage2");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // battleStarted and inBattleSystem share the battleResume2 dependency and the
            // battle-started check on any owner's battle marker; inBattleSystem also requires
            // system id 4. When both are true, inBattleSystem marks battleStarted satisfied.
            newTrigger.idString = "battleStarted";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("battleResume2");
            newTrigger.conditions.Add(triggerCondition);

            TriggerConditionBattleStarted triggerConditionBattle = new TriggerConditionBattleStarted();
            triggerConditionBattle.updateSelectedIDs = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchPlayer = false;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.unitTypes.Add("battleMarker");
            newTrigger.conditions.Add(triggerConditionBattle);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Battles";
            messagePanelResult.messageString = "This is the Battle Menu, which displays which fleets are involved in the current battle, the units contained in each fleet, and their overall strengths.\n\nThe current system is now paused and will remain so until the battle has concluded.\n\nTo go to the battle system, press the \"Battle\" button now.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Entering the battle system: hides the interface, blocks input, turns fog off and the
            // enemy AI off while a 13 s camera tour plays. inBattleSystemActivateAI reverses all
            // four later.
            newTrigger.idString = "inBattleSystem";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("battleResume2");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionBattle = new TriggerConditionBattleStarted();
            triggerConditionBattle.updateSelectedIDs = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchPlayer = false;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.unitTypes.Add("battleMarker");
            newTrigger.conditions.Add(triggerConditionBattle);

            TriggerConditionViewingSystem triggerConditionSystem = new TriggerConditionViewingSystem();
            // inBattleSystem2 checks the same system id, 4.
            triggerConditionSystem.systemID = 4;
            newTrigger.conditions.Add(triggerConditionSystem);

            cameraMove = new TriggerResultCameraMove();
            order = new CameraMoveOrder();
            order.endPos = new Vector3(0, 0, 0);
            order.endRot = new Vector3(0, 0, 0);
            order.absoluteRotation = true;
            order.clockwise = 1;
            order.speed = 100;
            order.zoomSpeed = 25;
            // First move: 3 s to the origin with zoom (0, 200000, -1500000).
            order.endZoom = new Vector3(0, 200000, -1500000);
            order.useTime = true;
            order.time = 3f;
            cameraMove.moveOrders.Add(order);

            order = new CameraMoveOrder();
            order.endPos = new Vector3(0, 0, 0);
            // Relative rotation of 2 * Pi is one full turn, so over the 10 s this order ends on
            // the heading it started with while the zoom changes to (0, 1000000, -1000000).
            order.endRot = new Vector3(0, 2f*MathHelper.Pi, 0);
            order.absoluteRotation = false;
            order.clockwise = 1;
            order.speed = 100;
            order.zoomSpeed = 25;
            order.endZoom = new Vector3(0, 1000000, -1000000);
            order.useTime = true;
            order.time = 10f;
            cameraMove.moveOrders.Add(order);
            newTrigger.results.Add(cameraMove);

            hideInterface2 = new TriggerResultHideInterface();
            hideInterface2.hide = true;
            newTrigger.results.Add(hideInterface2);

            allowInput2 = new TriggerResultAllowInput();
            allowInput2.allow = false;
            newTrigger.results.Add(allowInput2);

            TriggerResultToggleFog toggleFog = new TriggerResultToggleFog();
            toggleFog.fogOn = false;
            newTrigger.results.Add(toggleFog);

            activateAIResult = new TriggerResultActivateAI();
            activateAIResult.Init(level.levelGame);
            activateAIResult.owner = "enemy";
            activateAIResult.activeState = false;
            newTrigger.results.Add(activateAIResult);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Battles";
            messagePanelResult.messageString = "This is the Battle System, a small temporary map, where the units from each player's fleets have jumped in through one or more wormholes.\n\nWhichever player has the last remaining units in the system is"+
            " declared the winner, and will gain control of the Battle Marker and the surrounding territory back in the Solar System.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("battleStarted");
            newTrigger.results.Add(satisfyTrigger);
            
            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Depends on inBattleSystem and still on system 4. It centres on every unit owned by
            // "player" with matchType false, so units of any type are framed, over 1 s at zoom (0,
            // 400000, -400000).
            newTrigger.idString = "inBattleSystem2";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("inBattleSystem");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionSystem = new TriggerConditionViewingSystem();
            triggerConditionSystem.systemID = 4;
            newTrigger.conditions.Add(triggerConditionSystem);

            centerCamera = new TriggerResultCenterCameraOnUnits();
            centerCamera.cameraTime = 1f;
            centerCamera.cameraZoom = new Vector3(0f, 400000f, -400000f);
            centerCamera.updateSelectedIDs = true;
            centerCamera.triggerUpdateSelectedIDs.entireMap = true;
            centerCamera.triggerUpdateSelectedIDs.matchPlayer = true;
            centerCamera.triggerUpdateSelectedIDs.matchType = false;
            centerCamera.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.results.Add(centerCamera);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Battles";
            messagePanelResult.messageString = "Your fleet has jumped into the battle system via a temporary wormhole. The wormhole can also be used to retreat from the battle by ordering your ships into it, although the exit portal takes a while to activate.\n\n" +
            "If one of your fleets contained a MCS or Command Ship, you would be able to deploy them at this time by selecting the wormhole and using the deploy ability.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Hands control back for the fight: centres closer at zoom (0, 200000, -200000), then
            // shows the interface, allows input, turns fog on and activates the enemy AI.
            newTrigger.idString = "inBattleSystemActivateAI";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("inBattleSystem2");
            newTrigger.conditions.Add(triggerCondition);

            centerCamera = new TriggerResultCenterCameraOnUnits();
            centerCamera.cameraTime = 1f;
            centerCamera.cameraZoom = new Vector3(0f, 200000f, -200000f);
            centerCamera.updateSelectedIDs = true;
            centerCamera.triggerUpdateSelectedIDs.entireMap = true;
            centerCamera.triggerUpdateSelectedIDs.matchPlayer = true;
            centerCamera.triggerUpdateSelectedIDs.matchType = false;
            centerCamera.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.results.Add(centerCamera);

            hideInterface = new TriggerResultHideInterface();
            hideInterface.hide = false;
            newTrigger.results.Add(hideInterface);

            allowInput = new TriggerResultAllowInput();
            allowInput.allow = true;
            newTrigger.results.Add(allowInput);

            toggleFog = new TriggerResultToggleFog();
            toggleFog.fogOn = true;
            newTrigger.results.Add(toggleFog);

            activateAIResult = new TriggerResultActivateAI();
            activateAIResult.Init(level.levelGame);
            activateAIResult.owner = "enemy";
            activateAIResult.activeState = true;
            newTrigger.results.Add(activateAIResult);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Battles";
            messagePanelResult.messageString = "To win the battle, destroy all enemy ships in this battle system.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.5f;
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Depends on inBattleSystem2 rather than on the AI trigger. It needs system id 1 with
            // checkMainPaused true and mainPaused false, turns the enemy AI off and marks
            // inBattleSystemActivateAI satisfied.
            newTrigger.idString = "battleFinished";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("inBattleSystem2");
            newTrigger.conditions.Add(triggerCondition);
            
            triggerConditionSystem = new TriggerConditionViewingSystem();
            triggerConditionSystem.systemID = 1;
            triggerConditionSystem.checkMainPaused = true;
            triggerConditionSystem.mainPaused = false;
            newTrigger.conditions.Add(triggerConditionSystem);

            activateAIResult = new TriggerResultActivateAI();
            activateAIResult.Init(level.levelGame);
            activateAIResult.owner = "enemy";
            activateAIResult.activeState = false;
            newTrigger.results.Add(activateAIResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("inBattleSystemActivateAI");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // wonBattle and lostBattle are identical except for the battle marker's owner,
            // "player" or "enemy". Each marks the other satisfied, so the branch that comes true
            // first closes the other.
            newTrigger.idString = "wonBattle";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("battleFinished");
            newTrigger.conditions.Add(triggerCondition);
            
            triggerConditionSystem = new TriggerConditionViewingSystem();
            triggerConditionSystem.systemID = 1;
            triggerConditionSystem.checkMainPaused = true;
            triggerConditionSystem.mainPaused = false;
            newTrigger.conditions.Add(triggerConditionSystem);

            TriggerConditionUnitsInArea triggerConditionUnits = new TriggerConditionUnitsInArea();
            // Same centre and radius (300000, 0, -500000), 250000, as fleetBuilt's search further
            // down, here with entireMap true.
            triggerConditionUnits.position = new Vector3(300000, 0, -500000);
            triggerConditionUnits.radius = 250000f;
            triggerConditionUnits.entireMap = true;
            triggerConditionUnits.updateSelectedIDs = true;
            triggerConditionUnits.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionUnits.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionUnits.triggerUpdateSelectedIDs.unitTypes.Add("battleMarker");
            triggerConditionUnits.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionUnits);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Battles";
            messagePanelResult.messageString = "Congratulations you have won the battle!\n\nNote that the Battle Marker and some of the surrounding map squares have changed color to your player color. The amount of territory gained from a battle depends on the"+
            " amount of units that retreated or were destroyed by the end of the battle on each side.\n\nWhile these map squares remain under your control, you will gain influence points from them.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1.1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            // Input is blocked on both outcomes. planetsEnableInput re-enables it after
            // influencePoints once the game is not paused.
            allowInput = new TriggerResultAllowInput();
            allowInput.allow = false;
            newTrigger.results.Add(allowInput);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("lostBattle");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            newTrigger.idString = "lostBattle";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("battleFinished");
            newTrigger.conditions.Add(triggerCondition);
            
            triggerConditionSystem = new TriggerConditionViewingSystem();
            triggerConditionSystem.systemID = 1;
            triggerConditionSystem.checkMainPaused = true;
            triggerConditionSystem.mainPaused = false;
            newTrigger.conditions.Add(triggerConditionSystem);

            triggerConditionUnits = new TriggerConditionUnitsInArea();
            triggerConditionUnits.position = new Vector3(300000, 0, -500000);
            triggerConditionUnits.radius = 250000f;
            triggerConditionUnits.entireMap = true;
            triggerConditionUnits.updateSelectedIDs = true;
            triggerConditionUnits.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionUnits.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionUnits.triggerUpdateSelectedIDs.unitTypes.Add("battleMarker");
            triggerConditionUnits.triggerUpdateSelectedIDs.owners.Add("enemy");
            newTrigger.conditions.Add(triggerConditionUnits);

            allowInput = new TriggerResultAllowInput();
            allowInput.allow = false;
            newTrigger.results.Add(allowInput);
             
            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Battles";
            messagePanelResult.messageString = "Unfortunately you have lost this battle.\n\nNote that the Battle Marker and some of the surrounding map squares have changed color to the enemy's color. The amount of territory gained from a battle depends on the"+
            " amount of units that retreated or were destroyed by the end of the battle on each side.\n\nWhile these map squares remain under enemy control, they will gain influence points from them.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1.1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("wonBattle");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            newTrigger.idString = "influencePoints";
            
            // Accepts either battle outcome through the OR wrapper, then marks both outcome ids
            // satisfied.
            TriggerConditionOrConditions triggerOrCondition = new TriggerConditionOrConditions();

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("wonBattle");
            triggerOrCondition.orConditions.Add(triggerCondition);

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("lostBattle");
            triggerOrCondition.orConditions.Add(triggerCondition);

            newTrigger.conditions.Add(triggerOrCondition);
            
            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Influence Points";
            messagePanelResult.messageString = "In the Solar System mode, there is a single resourcce known as Influence Points. Any time a player wins a battle, captures a planet, or builds an outpost, that player will gain influence over the surrounding territory.\n\n" +
            "Gaining control of new territory by winning battles is the primary method for acquiring influence points. The more territory you control, the faster you'll accumulate influence points.\n\nYour current influence points as well as the amount of territory you control are both displayed in the bottom left corner of the interface.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1.5f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("wonBattle");
            satisfyTrigger.triggerStrings.Add("lostBattle");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Resets the map for the planet stage. Every "fleet" of any owner is destroyed
            // (matchPlayer false, no owners). One nearby planet is given to the player and
            // upgraded, and the camera moves there.
            newTrigger.idString = "planets";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("influencePoints");
            newTrigger.conditions.Add(triggerCondition);

            TriggerResultDestroyUnits destroyUnits = new TriggerResultDestroyUnits();
            destroyUnits.updateSelectedIDs = true;
            destroyUnits.triggerUpdateSelectedIDs.entireMap = true;
            destroyUnits.triggerUpdateSelectedIDs.matchPlayer = false;
            destroyUnits.triggerUpdateSelectedIDs.matchType = true;
            destroyUnits.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            newTrigger.results.Add(destroyUnits);

            // A local search, not map-wide: entireMap false with a centre at (950000, 0, -950000)
            // and radius 100000, matching "planet" of any owner.
            TriggerResultChangeOwner changeOwner = new TriggerResultChangeOwner();
            changeOwner.owner = "player";
            changeOwner.updateSelectedIDs = true;
            changeOwner.triggerUpdateSelectedIDs.entireMap = false;
            changeOwner.triggerUpdateSelectedIDs.position = new Vector3(950000, 0, -950000);
            changeOwner.triggerUpdateSelectedIDs.radius = 100000;
            changeOwner.triggerUpdateSelectedIDs.matchPlayer = false;
            changeOwner.triggerUpdateSelectedIDs.matchType = true;
            changeOwner.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            newTrigger.results.Add(changeOwner);

            // Matches every player-owned "planet" on the map and adds one "shipyardBase" built
            // instantly. It follows the owner change in the results list. If results apply in list
            // order, the planet just given to the player is among those matched.
            TriggerResultUpgradeUnits upgradeUnits = new TriggerResultUpgradeUnits();
            upgradeUnits.updateSelectedIDs = true;
            upgradeUnits.triggerUpdateSelectedIDs.entireMap = true;
            upgradeUnits.triggerUpdateSelectedIDs.matchType = true;
            upgradeUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            upgradeUnits.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            upgradeUnits.triggerUpdateSelectedIDs.owners.Add("player");
            upgradeUnits.upgradeString = "shipyardBase";
            upgradeUnits.upgradeCount = 1;
            upgradeUnits.upgradePosition = new Vector3(-1000000f, 0, 1000000f);
            upgradeUnits.usesOffsetPos = false;
            upgradeUnits.buildsInstantly = true;
            newTrigger.results.Add(upgradeUnits);

            cameraMove = new TriggerResultCameraMove();
            order = new CameraMoveOrder();
            // Same point as the owner change's centre, (950000, 0, -950000), so the camera frames
            // that planet.
            order.endPos = new Vector3(950000, 0, -950000);
            order.endRot = new Vector3(0, 0, 0);
            order.absoluteRotation = true;
            order.clockwise = 1;
            order.speed = 100;
            order.zoomSpeed = 25;
            order.endZoom = new Vector3(0, 200000, -200000);
            order.useTime = true;
            order.time = 1f;
            cameraMove.moveOrders.Add(order);
            newTrigger.results.Add(cameraMove);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Planets";
            messagePanelResult.messageString = "In addition to fighting fleet battles, in the Solar System map, you can capture planets and upgrade them with various preset stations.\n\nThis planet has already been upgraded with a Shipyard Station, which is used for constructing new fleets.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Waits for influencePoints, a false isPaused condition and a 0.01 s timer before
            // allowing input again.
            newTrigger.idString = "planetsEnableInput";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("influencePoints");
            newTrigger.conditions.Add(triggerCondition);

            TriggerConditionIsPaused triggerConditionPause = new TriggerConditionIsPaused();
            triggerConditionPause.isPaused = false;
            newTrigger.conditions.Add(triggerConditionPause);
            
            triggerConditionTimer = new TriggerConditionTimer();
            triggerConditionTimer.timeRemaining = 0.01f;
            newTrigger.conditions.Add(triggerConditionTimer);

            allowInput = new TriggerResultAllowInput();
            allowInput.allow = true;
            newTrigger.results.Add(allowInput);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Flashes the player's "CBShipyard" units with the same white 0.75 s flash as
            // highlightFleet. shipyardSelected marks it satisfied.
            newTrigger.idString = "planetsHighlight";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("influencePoints");
            newTrigger.conditions.Add(triggerCondition);

            highlightUnits = new TriggerResultHighlightUnits();
            highlightUnits.updateSelectedIDs = true;
            highlightUnits.triggerUpdateSelectedIDs.entireMap = true;
            highlightUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightUnits.triggerUpdateSelectedIDs.matchType = true;
            highlightUnits.triggerUpdateSelectedIDs.unitTypes.Add("CBShipyard");
            highlightUnits.triggerUpdateSelectedIDs.owners.Add("player");
            highlightUnits.maxHighlightAlpha = 1f;
            highlightUnits.flashPeriod = 0.75f;
            highlightUnits.flashMin = 0f;
            highlightUnits.highlightColor = new Vector3(1f, 1f, 1f);
            newTrigger.results.Add(highlightUnits);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Unlike its siblings, this prompt depends on planets rather than influencePoints, so
            // it appears only once the planet stage has run.
            newTrigger.idString = "selectShipyardMessage";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("planets");
            newTrigger.conditions.Add(triggerCondition);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Shipyard Station";
            messagePanelResult.messageString = "To continue the tutorial, we will need to build a new fleet from the shipyard station. To begin, select the flashing Shipyard Station now.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.5f;
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Fires when a player "CBShipyard" is selected. It closes planets, planetsHighlight
            // and selectShipyardMessage together.
            newTrigger.idString = "shipyardSelected";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("influencePoints");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionUnitsSelected = new TriggerConditionUnitsSelected();
            triggerConditionUnitsSelected.updateSelectedIDs = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.unitTypes.Add("CBShipyard");
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionUnitsSelected);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Shipyard Station";
            messagePanelResult.messageString = "Now click the \"New Fleet\" button below to open the full fleet production menu.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.5f;
            newTrigger.results.Add(messagePanelResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("planets");
            satisfyTrigger.triggerStrings.Add("planetsHighlight");
            satisfyTrigger.triggerStrings.Add("selectShipyardMessage");
            newTrigger.results.Add(satisfyTrigger);
            
            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Its conditions are shipyardSelected's plus a TriggerConditionFleetMenuOpen, so it
            // can only come true once shipyardSelected's conditions already hold. It then marks
            // shipyardSelected satisfied.
            newTrigger.idString = "fleetProduction";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("influencePoints");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionUnitsSelected = new TriggerConditionUnitsSelected();
            triggerConditionUnitsSelected.updateSelectedIDs = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.unitTypes.Add("CBShipyard");
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionUnitsSelected);

            TriggerConditionFleetMenuOpen triggerConditionFleetMenu = new TriggerConditionFleetMenuOpen();
            triggerConditionFleetMenu.fleetMenuOpen = true;
            newTrigger.conditions.Add(triggerConditionFleetMenu);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            // backgroundOffset.X is the one setting assigned before Init. fleetProduction2 repeats
            // that order, and it should be kept ahead of the Init call when editing.
            messagePanelResult.backgroundOffset.X = 0.22f;
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Fleet Production";
            messagePanelResult.messageString = "This is the fleet production menu.\n\nYou can construct new fleets here by choosing which ships to add to the fleet. Each time you left click on a unit button, you will add one of that type to the fleet and each right click will remove one."
            +"\n\nEach unit has a cost in influence points and the total cost of the fleet is displayed near the top of the production panel.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            TriggerResultGiveMoney giveMoneyResult = new TriggerResultGiveMoney();
            giveMoneyResult.player = "player";
            // Grants 1200 influence points to "player" when the production menu first opens with
            // the shipyard selected.
            giveMoneyResult.influencePoints = 1200;
            newTrigger.results.Add(giveMoneyResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("shipyardSelected");
            newTrigger.results.Add(satisfyTrigger);
            
            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Follows fleetProduction directly and shifts its panel by the same 0.22 background
            // offset.
            newTrigger.idString = "fleetProduction2";
            
            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetProduction");
            newTrigger.conditions.Add(triggerCondition);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.backgroundOffset.X = 0.22f;
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Fleet Production";
            messagePanelResult.messageString = "For the next stage of the tutorial we will be creating a fleet that is able to capture a neutral planetary system, however only fleets with at least one MCS or Command Ship are able to capture new"+
            " planets.\n\nClick the first available button in the production menu to add an MCS to the fleet. You may also add other units, but be aware that doing so will increase the cost of the fleet. In regular games, it is wise to include other"+
            " units to defend the MCS, but for this tutorial it is not necessary.\n\nOnce you have set up a fleet with an MCS, click the \"Construct Fleet\" button below to begin production.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1.5f;
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Checks for a player-owned "mcs" with checkAllSystems set on both the condition and
            // its selection filter, so an MCS in any system counts. It reuses the (300000, 0,
            // -500000), 250000 area with entireMap true.
            newTrigger.idString = "fleetBuilt";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("influencePoints");
            newTrigger.conditions.Add(triggerCondition);

            TriggerConditionUnitsInArea triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(300000, 0, -500000);
            triggerConditionInArea.radius = 250000f;
            triggerConditionInArea.entireMap = true;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("mcs");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionInArea);

            // clearSelectionFirst is set both before and after the filter; the value stays true.
            // The selection and the move order below each carry their own matching player-fleet
            // filter.
            TriggerResultSelectUnits selectUnits = new TriggerResultSelectUnits();
            selectUnits.updateSelectedIDs = true;
            selectUnits.clearSelectionFirst = true;
            selectUnits.triggerUpdateSelectedIDs.entireMap = true;
            selectUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            selectUnits.triggerUpdateSelectedIDs.matchType = true;
            selectUnits.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            selectUnits.triggerUpdateSelectedIDs.owners.Add("player");
            selectUnits.clearSelectionFirst = true;
            newTrigger.results.Add(selectUnits);

            orderResult = new TriggerResultOrderUnits();
            orderResult.orderType = "move";
            // clearMoveOrders is set on this move order. The target (750000, 0, -750000) is also
            // the camera's endPos and the position of the arrow marker added by fleetMCSMessage2.
            orderResult.clearMoveOrders = true;
            orderResult.destination = new Vector3(750000, 0, -750000);
            orderResult.isFormationAttack = false;
            orderResult.updateSelectedIDs = true;
            orderResult.triggerUpdateSelectedIDs.entireMap = true;
            orderResult.triggerUpdateSelectedIDs.matchType = true;
            orderResult.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            orderResult.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.results.Add(orderResult);

            cameraMove = new TriggerResultCameraMove();
            order = new CameraMoveOrder();
            order.endPos = new Vector3(750000, 0, -750000);
            order.endRot = new Vector3(0, 0, 0);
            order.absoluteRotation = true;
            order.clockwise = -1;
            order.speed = 100;
            order.zoomSpeed = 25;
            order.endZoom = new Vector3(0, 200000, -200000);
            order.useTime = true;
            order.time = 2f;
            cameraMove.moveOrders.Add(order);
            newTrigger.results.Add(cameraMove);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("shipyardSelected");
            satisfyTrigger.triggerStrings.Add("fleetProduction");
            satisfyTrigger.triggerStrings.Add("fleetProduction2");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // fleetBuiltHighlight and fleetBuiltMessage use the same two conditions as fleetBuilt,
            // so all three come true together. planetCaptured and planetCaptured2 later close all
            // three.
            newTrigger.idString = "fleetBuiltHighlight";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("influencePoints");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(300000, 0, -500000);
            triggerConditionInArea.radius = 250000f;
            triggerConditionInArea.entireMap = true;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("mcs");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionInArea);

            highlightUnits = new TriggerResultHighlightUnits();
            highlightUnits.updateSelectedIDs = true;
            highlightUnits.triggerUpdateSelectedIDs.entireMap = true;
            highlightUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightUnits.triggerUpdateSelectedIDs.matchType = true;
            highlightUnits.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            highlightUnits.triggerUpdateSelectedIDs.owners.Add("player");
            highlightUnits.maxHighlightAlpha = 1f;
            highlightUnits.flashPeriod = 0.75f;
            highlightUnits.flashMin = 0f;
            highlightUnits.highlightColor = new Vector3(1f, 1f, 1f);
            newTrigger.results.Add(highlightUnits);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            newTrigger.idString = "fleetBuiltMessage";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("influencePoints");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(300000, 0, -500000);
            triggerConditionInArea.radius = 250000f;
            triggerConditionInArea.entireMap = true;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("mcs");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionInArea);

            allowInput = new TriggerResultAllowInput();
            // Blocks input while the fleet explanation is up. fleetMCSMessage2 re-enables it.
            allowInput.allow = false;
            newTrigger.results.Add(allowInput);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Fleets";
            messagePanelResult.messageString = "Note that the new fleet has a solid hexagon symbol in its center. This symbol differentiates fleets that contain an MCS from those that contain only combat units.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.5f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Has a condition but no results. It exists to be named by fleetMCSMessage2's
            // dependency and by the satisfy lists of the capture triggers.
            newTrigger.idString = "fleetMCSMessage";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetBuiltMessage");
            newTrigger.conditions.Add(triggerCondition);
            
            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Six area markers share the centre (220000, 0, 440000), which is also the centre of
            // the capture checks below: sizes 100 and 90, each at yaw 0, 10 and 20 degrees.
            newTrigger.idString = "planetCircle";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetBuiltMessage");
            newTrigger.conditions.Add(triggerCondition);

            TriggerResultDisplayAreaMarker displayMarker = new TriggerResultDisplayAreaMarker();
            displayMarker.position = new Vector3(220000, 0, 440000);
            displayMarker.size = 100f;
            displayMarker.rotation = new Vector3(0, 0, 0);
            newTrigger.results.Add(displayMarker);

            displayMarker = new TriggerResultDisplayAreaMarker();
            displayMarker.position = new Vector3(220000, 0, 440000);
            displayMarker.size = 100f;
            // Converts degrees to radians with 3.1415 for pi: 10 * 3.1415 / 180 is about 0.17453,
            // and 20 gives about 0.34906.
            displayMarker.rotation = new Vector3(0, 10f*3.1415f/180f, 0);
            newTrigger.results.Add(displayMarker);

            displayMarker = new TriggerResultDisplayAreaMarker();
            displayMarker.position = new Vector3(220000, 0, 440000);
            displayMarker.size = 100f;
            displayMarker.rotation = new Vector3(0, 20f*3.1415f/180f, 0);
            newTrigger.results.Add(displayMarker);

            displayMarker = new TriggerResultDisplayAreaMarker();
            displayMarker.position = new Vector3(220000, 0, 440000);
            displayMarker.size = 90f;
            displayMarker.rotation = new Vector3(0, 0, 0);
            newTrigger.results.Add(displayMarker);

            displayMarker = new TriggerResultDisplayAreaMarker();
            displayMarker.position = new Vector3(220000, 0, 440000);
            displayMarker.size = 90f;
            displayMarker.rotation = new Vector3(0, 10f*3.1415f/180f, 0);
            newTrigger.results.Add(displayMarker);

            displayMarker = new TriggerResultDisplayAreaMarker();
            displayMarker.position = new Vector3(220000, 0, 440000);
            displayMarker.size = 90f;
            displayMarker.rotation = new Vector3(0, 20f*3.1415f/180f, 0);
            newTrigger.results.Add(displayMarker);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Starts after fleetMCSMessage, re-enables input, points an arrow at the fleet's move
            // target (750000, 0, -750000) and closes fleetBuilt.
            newTrigger.idString = "fleetMCSMessage2";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetMCSMessage");
            newTrigger.conditions.Add(triggerCondition);
            
            allowInput = new TriggerResultAllowInput();
            allowInput.allow = true;
            newTrigger.results.Add(allowInput);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Fleets";
            messagePanelResult.messageString = "Send a fleet containing an MCS to capture the unoccupied planet to the north, marked by a flashing circle on the minimap.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.5f;
            newTrigger.results.Add(messagePanelResult);

            TriggerResultDisplayArrowMarker arrowMarker = new TriggerResultDisplayArrowMarker();
            arrowMarker.position = new Vector3(750000, 0, -750000);
            arrowMarker.size = 75f;
            arrowMarker.rotation = new Vector3(0, -5.1363525f, 0);
            newTrigger.results.Add(arrowMarker);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("fleetBuilt");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Watches a 250000 radius around the marked planet at (220000, 0, 440000), entireMap
            // false, for a planet owned by "player". checkAllSystems is set on both condition and
            // filter. It closes the whole fleet-building group.
            newTrigger.idString = "planetCaptured";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetBuiltMessage");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.radius = 250000f;
            triggerConditionInArea.entireMap = false;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.triggerUpdateSelectedIDs.radius = 250000f;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionInArea);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Planets";
            messagePanelResult.messageString = "Since this was an unoccupied planet, you have automatically gained control over the planetary system.\n\nClick \"Continue\" to return to the main system.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.75f;
            newTrigger.results.Add(messagePanelResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("fleetBuilt");
            satisfyTrigger.triggerStrings.Add("fleetBuiltHighlight");
            satisfyTrigger.triggerStrings.Add("fleetBuiltMessage");
            satisfyTrigger.triggerStrings.Add("fleetMCSMessage");
            satisfyTrigger.triggerStrings.Add("fleetMCSMessage2");
            satisfyTrigger.triggerStrings.Add("planetCircle");
            newTrigger.results.Add(satisfyTrigger);
            
            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Differs from planetCaptured's condition only in the selection filter's
            // checkAllSystems, which is false here. It also closes planetCaptured and flashes the
            // new "CBBlank" base.
            newTrigger.idString = "planetCaptured2";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetBuiltMessage");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.radius = 250000f;
            triggerConditionInArea.entireMap = false;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.triggerUpdateSelectedIDs.radius = 250000f;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionInArea);

            highlightUnits = new TriggerResultHighlightUnits();
            highlightUnits.updateSelectedIDs = true;
            highlightUnits.triggerUpdateSelectedIDs.entireMap = true;
            highlightUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightUnits.triggerUpdateSelectedIDs.matchType = true;
            highlightUnits.triggerUpdateSelectedIDs.unitTypes.Add("CBBlank");
            highlightUnits.triggerUpdateSelectedIDs.owners.Add("player");
            highlightUnits.maxHighlightAlpha = 1f;
            highlightUnits.flashPeriod = 0.75f;
            highlightUnits.flashMin = 0f;
            highlightUnits.highlightColor = new Vector3(1f, 1f, 1f);
            newTrigger.results.Add(highlightUnits);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Planets";
            messagePanelResult.messageString = "In order to capture the planet, your fleet has used up an MCS and you have gained a \"Blank Base\" in the planetary system, note that the hexagon symbol is similar to that of the MCS fleet.\n\n" +
            "This base will grant the player a single Command Center anytime there is a battle in this planetary system, however it can also be upgraded to provide a more substantial base and additional effects.\n\nSelect the flashing base " +
            "icon now to continue.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.15f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1.25f;
            newTrigger.results.Add(messagePanelResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("fleetBuilt");
            satisfyTrigger.triggerStrings.Add("fleetBuiltHighlight");
            satisfyTrigger.triggerStrings.Add("fleetBuiltMessage");
            satisfyTrigger.triggerStrings.Add("fleetMCSMessage");
            satisfyTrigger.triggerStrings.Add("fleetMCSMessage2");
            satisfyTrigger.triggerStrings.Add("planetCircle");
            satisfyTrigger.triggerStrings.Add("planetCaptured");
            newTrigger.results.Add(satisfyTrigger);
            
            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Same area check as planetCaptured2 but with the radius doubled to 500000, combined
            // with a selected player "CBBlank". It closes planetCaptured2.
            newTrigger.idString = "CBaseSelected";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetBuiltMessage");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.radius = 500000f;
            triggerConditionInArea.entireMap = false;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.triggerUpdateSelectedIDs.radius = 500000f;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionInArea);
            
            triggerConditionUnitsSelected = new TriggerConditionUnitsSelected();
            triggerConditionUnitsSelected.updateSelectedIDs = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.unitTypes.Add("CBBlank");
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionUnitsSelected);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Planetary Bases";
            messagePanelResult.messageString = "A Blank Base represents just a single Command Center which will be available during any battles taking place within this planetary system. By upgrading the base in the Solar System map, you can start with a more complete prebuilt base within the planetary system.\n\n" +
            "The bottom bar now contains buttons for upgrading the base to one of the 4 available presets, each of which provides its own building modules and special bonuses. (You can hover the mouse over the button to see the various effects of each base type.)\n\nClick one of the 4 presets to upgrade the base.";
            messagePanelResult.buttonString = "Close";
            // Scale 1.5 instead of 1.15 starts here and is used by all the remaining message
            // panels.
            messagePanelResult.scale = 1.5f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1.5f;
            newTrigger.results.Add(messagePanelResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("planetCaptured2");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Same two conditions as CBaseSelected, so the prompt and this flashing panel appear
            // together. The panel stays until CBaseFinished or planetBattleStarted marks this id
            // satisfied.
            newTrigger.idString = "CBaseSelectedFlash";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("fleetBuiltMessage");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.radius = 500000f;
            triggerConditionInArea.entireMap = false;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.triggerUpdateSelectedIDs.radius = 500000f;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionInArea);
            
            triggerConditionUnitsSelected = new TriggerConditionUnitsSelected();
            triggerConditionUnitsSelected.updateSelectedIDs = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.unitTypes.Add("CBBlank");
            triggerConditionUnitsSelected.triggerUpdateSelectedIDs.owners.Add("player");
            newTrigger.conditions.Add(triggerConditionUnitsSelected);

            displayImage = new TriggerResultDisplayImage();

            InterfacePanel flashingButtonPanel2 = new InterfacePanel();
            // Left edge 0.50 - 0.28052807 = 0.21947193 with width 0.28052807, so it sits directly
            // left of the first flashing panel, with the same top 0.8182 and height 0.1818.
            flashingButtonPanel2.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.50 - buttonWidthScreenOffset/2f, 1f - buttonHeightScreenOffset, buttonWidthScreenOffset/2f, buttonHeightScreenOffset, "IB\\ButtonWideBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            flashingButtonPanel2.visible = true;
            flashingButtonPanel2.hasText = false;
            flashingButtonPanel2.fontSize *= 1.25f;
            flashingButtonPanel2.textCentered = false;
            flashingButtonPanel2.textCenteredVert = false;
            flashingButtonPanel2.textColor = new Color(237, 217, 127);
            flashingButtonPanel2.objectText = " ";
            flashingButtonPanel2.flashing = true;
            flashingButtonPanel2.flashPeriod = 0.5f;
            flashingButtonPanel2.id = level.levelGame.FindNextNewInterfaceIndex();
            displayImage.imagePanelID = flashingButtonPanel2.id;
            level.levelGame.TriggerInterfaceObjects.Add(flashingButtonPanel2);

            displayImage.messageString = " ";
            displayImage.scale = 1f;
            displayImage.typeText = false;
            displayImage.typingSpeed = 60f;
            displayImage.timeRemaining = 20f;
            displayImage.infiniteTime = true;
            newTrigger.results.Add(displayImage);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Has no completed-trigger condition, only an OR of four area checks. They are
            // identical except for the unit type: "CBFortress", "CBResearch", "CBShipyard" or
            // "CBTrade" owned by the player within 500000 of (220000, 0, 440000). Whichever
            // upgrade appears there first satisfies it.
            newTrigger.idString = "CBaseUpgraded";

            triggerOrCondition = new TriggerConditionOrConditions();

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.radius = 500000f;
            triggerConditionInArea.entireMap = false;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.triggerUpdateSelectedIDs.radius = 500000f;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("CBFortress");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            triggerOrCondition.orConditions.Add(triggerConditionInArea);

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.radius = 500000f;
            triggerConditionInArea.entireMap = false;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.triggerUpdateSelectedIDs.radius = 500000f;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("CBResearch");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            triggerOrCondition.orConditions.Add(triggerConditionInArea);
            
            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.radius = 500000f;
            triggerConditionInArea.entireMap = false;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.triggerUpdateSelectedIDs.radius = 500000f;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("CBShipyard");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            triggerOrCondition.orConditions.Add(triggerConditionInArea);

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.radius = 500000f;
            triggerConditionInArea.entireMap = false;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionInArea.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.triggerUpdateSelectedIDs.radius = 500000f;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("CBTrade");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("player");
            triggerOrCondition.orConditions.Add(triggerConditionInArea);

            // The OR wrapper is the only entry in conditions for this trigger.
            newTrigger.conditions.Add(triggerOrCondition);
            
            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Planetary Bases";
            messagePanelResult.messageString = "Note that the left side of the bottom bar includes a list of all the modules that have been added to the base as well as a description of the base's effects. Bases can also be upgraded to level 2 or 3 for even further expansion.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.5f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("CBaseSelected");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Starts the defence stage: blocks input, spawns one enemy fleet, orders enemy fleets
            // to attack the nearest planet and clears the flashing base panel.
            newTrigger.idString = "CBaseFinished";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("CBaseUpgraded");
            newTrigger.conditions.Add(triggerCondition);
            
            allowInput = new TriggerResultAllowInput();
            allowInput.allow = false;
            newTrigger.results.Add(allowInput);

            TriggerResultSpawnUnits spawnResult = new TriggerResultSpawnUnits();
            // Read while this method runs, not when the trigger fires. The spawn uses the system
            // that was visible at load time, so FindSolarSystemWithIndex must find
            // level.visibleSystem in level.solarSystems by then.
            spawnResult.currentSystemID = level.solarSystems[(level.levelGame.FindSolarSystemWithIndex(level.visibleSystem))].systemID;
            spawnResult.number = 1;
            // From (20000, 0, 640000) to the planet at (220000, 0, 440000) is 200000 on each of X
            // and Z, about 282843. That is outside the 250000 capture radius but inside the 500000
            // radius the planet battle checks use.
            spawnResult.position = new Vector3(20000f, 0, 640000f);
            spawnResult.owner = "enemy";
            spawnResult.type = "fleet";
            // Adds five "fighterGroup" entries, p from 0 to 4, as the spawned fleet's members.
            for(int p=0; p<5; p++)
            {
                spawnResult.fleetMembers.Add("fighterGroup");
            }
            newTrigger.results.Add(spawnResult);

            orderResult = new TriggerResultOrderUnits();
            orderResult.orderType = "attackNearest";
            orderResult.enemyType = "planet";
            orderResult.destination = new Vector3(220000, 0, 440000);
            orderResult.isFormationAttack = false;
            orderResult.updateSelectedIDs = true;
            orderResult.triggerUpdateSelectedIDs.entireMap = true;
            orderResult.triggerUpdateSelectedIDs.matchType = true;
            orderResult.triggerUpdateSelectedIDs.matchPlayer = true;
            orderResult.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            orderResult.triggerUpdateSelectedIDs.owners.Add("enemy");
            newTrigger.results.Add(orderResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("CBaseSelectedFlash");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // waitForCountdown false lets it pass as soon as a battle is found at the planet,
            // within 500000 of (220000, 0, 440000) with any owner. It then re-enables the AI and
            // input for the defence.
            newTrigger.idString = "planetBattleStarted";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("CBaseUpgraded");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionBattle = new TriggerConditionBattleStarted();
            triggerConditionBattle.waitForCountdown = false;
            triggerConditionBattle.updateSelectedIDs = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionBattle.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionBattle.triggerUpdateSelectedIDs.radius = 500000f;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchPlayer = false;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            newTrigger.conditions.Add(triggerConditionBattle);

            activateAIResult = new TriggerResultActivateAI();
            activateAIResult.Init(level.levelGame);
            activateAIResult.owner = "enemy";
            activateAIResult.activeState = true;
            newTrigger.results.Add(activateAIResult);

            allowInput = new TriggerResultAllowInput();
            allowInput.allow = true;
            newTrigger.results.Add(allowInput);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Planetary Battles";
            messagePanelResult.messageString = "An enemy fleet has attacked a planet under your control. During this battle, you will have the advantage of starting with the preset base you just created.\n\nAs with regular fleet battles, if you have your own"+
            " fleets nearby, you can send them into the planet to have them join the battle.";
            messagePanelResult.buttonString = "Close";
            messagePanelResult.scale = 1.5f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 1f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("CBaseSelectedFlash");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Also requires system id 2 and marks planetBattleStarted satisfied.
            newTrigger.idString = "planetBattleStarted2";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("CBaseUpgraded");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionBattle = new TriggerConditionBattleStarted();
            triggerConditionBattle.waitForCountdown = false;
            triggerConditionBattle.updateSelectedIDs = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionBattle.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionBattle.triggerUpdateSelectedIDs.radius = 500000f;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchPlayer = false;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            newTrigger.conditions.Add(triggerConditionBattle);

            triggerConditionSystem = new TriggerConditionViewingSystem();
            triggerConditionSystem.systemID = 2;
            newTrigger.conditions.Add(triggerConditionSystem);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("planetBattleStarted");
            newTrigger.results.Add(satisfyTrigger);
            
            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Has no results and serves only as the dependency for the win, loss and closing
            // triggers. It requires a battle that includes "enemy" with battleFinished true,
            // searched across all systems near the planet.
            newTrigger.idString = "planetBattleFinished";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("CBaseUpgraded");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionBattle = new TriggerConditionBattleStarted();
            triggerConditionBattle.includesPlayers.Add("enemy");
            triggerConditionBattle.battleFinished = true;
            triggerConditionBattle.waitForCountdown = false;
            triggerConditionBattle.updateSelectedIDs = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.checkAllSystems = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.entireMap = false;
            triggerConditionBattle.triggerUpdateSelectedIDs.position = new Vector3(220000, 0, 440000);
            triggerConditionBattle.triggerUpdateSelectedIDs.radius = 500000f;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchPlayer = false;
            triggerConditionBattle.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionBattle.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            newTrigger.conditions.Add(triggerConditionBattle);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Loss branch: any "enemy"-owned "planet" anywhere on the map, in any system. The
            // position and radius are set alongside entireMap true.
            newTrigger.idString = "planetBattleLost";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("planetBattleFinished");
            newTrigger.conditions.Add(triggerCondition);

            triggerConditionInArea = new TriggerConditionUnitsInArea();
            triggerConditionInArea.position = new Vector3(220000, 0, 440000);
            triggerConditionInArea.radius = 500000f;
            triggerConditionInArea.entireMap = true;
            triggerConditionInArea.checkAllSystems = true;
            triggerConditionInArea.updateSelectedIDs = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.checkAllSystems = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionInArea.triggerUpdateSelectedIDs.unitTypes.Add("planet");
            triggerConditionInArea.triggerUpdateSelectedIDs.owners.Add("enemy");
            newTrigger.conditions.Add(triggerConditionInArea);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Planetary Battles";
            messagePanelResult.messageString = "Unfortunately, you managed to lose the battle and have lost control of the planet. You have now finished the tutorial, but you should probably stick to Easy mode for a while.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.5f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.5f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Win branch: the condition lists every "enemy" "fleet" on the map across systems in a
            // TriggerConditionUnitsDestroyed. Neither branch satisfies the other;
            // objectivesComplete closes both.
            newTrigger.idString = "planetBattleWon";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("planetBattleFinished");
            newTrigger.conditions.Add(triggerCondition);

            TriggerConditionUnitsDestroyed triggerConditionUnitsDestroyed = new TriggerConditionUnitsDestroyed();
            triggerConditionUnitsDestroyed.updateSelectedIDs = true;
            triggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.checkAllSystems = true;
            triggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.entireMap = true;
            triggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.matchPlayer = true;
            triggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.matchType = true;
            triggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.unitTypes.Add("fleet");
            triggerConditionUnitsDestroyed.triggerUpdateSelectedIDs.owners.Add("enemy");
            newTrigger.conditions.Add(triggerConditionUnitsDestroyed);

            messagePanelResult = new TriggerResultDisplayMessagePanel();
            messagePanelResult.Init(level.levelGame);
            messagePanelResult.titleString = "Planetary Battles";
            messagePanelResult.messageString = "Congratulations, you have won the battle and retained control of the planetary system. You have now completed the tutorial and have learned what you need to play multi-system skirmishes.";
            messagePanelResult.buttonString = "Next";
            messagePanelResult.scale = 1.5f;
            messagePanelResult.typeText = false;
            messagePanelResult.typingSpeed = 90f;
            messagePanelResult.timeRemaining = 10f;
            messagePanelResult.fontSize = 0.90f;
            messagePanelResult.fontType = 2;
            messagePanelResult.infiniteTime = true;
            messagePanelResult.heightScale = 0.5f;
            messagePanelResult.textColor = new Color(241, 227, 159);
            newTrigger.results.Add(messagePanelResult);

            level.triggers.Add(newTrigger);
            newTrigger = new Trigger();
            // Needs planetBattleFinished plus either outcome, so it follows whichever of
            // planetBattleWon or planetBattleLost came true.
            newTrigger.idString = "objectivesComplete";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("planetBattleFinished");
            newTrigger.conditions.Add(triggerCondition);

            TriggerConditionOrConditions orCondition = new TriggerConditionOrConditions();

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("planetBattleWon");
            orCondition.orConditions.Add(triggerCondition);

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("planetBattleLost");
            orCondition.orConditions.Add(triggerCondition);
            
            newTrigger.conditions.Add(orCondition);

            displayImage = new TriggerResultDisplayImage();
            InterfacePanel titlePanel4 = new InterfacePanel();
            // Centred horizontally from 0.25 to 0.75, spanning 0.20 to 0.55 vertically. It is
            // registered with an id and hosts three text children and the Continue button.
            titlePanel4.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
            0.25, 0.20, 0.5, 0.35, "MM\\MenuPanel2WideDark", null, level.levelGame.mainInterface.interfaceController);
            titlePanel4.visible = true;
            titlePanel4.hasText = true;
            titlePanel4.fontSize *= 1.25f;
            titlePanel4.textCentered = true;
            titlePanel4.textCenteredVert = true;
            titlePanel4.fontType = 2;
            titlePanel4.autoFormat = true;
            titlePanel4.textColor = new Color(237, 237, 64);
            titlePanel4.objectText = " ";
            titlePanel4.alpha = 1.0f;
            titlePanel4.id = level.levelGame.FindNextNewInterfaceIndex();
            displayImage.imagePanelID = titlePanel4.id;
            level.levelGame.TriggerInterfaceObjects.Add(titlePanel4);

            // This display sets both imagePanelID and, below, skipButtonID. It is the only display
            // here given a skip button.
            displayImage.messageString = "";
            displayImage.scale = 1f;
            displayImage.typeText = false;
            displayImage.typingSpeed = 120f;
            displayImage.timeRemaining = 20f;
            displayImage.infiniteTime = true;

            InterfacePanel titlePanelChild4 = new InterfacePanel();
            // Unlike the panels above, the three children pass "" and "text" as their first two
            // arguments and the viewport size instead of the preferred back-buffer size.
            titlePanelChild4.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
            0.02, 0.035, 0.96, 0.150, "MM\\BlankExtraWideButtonUp", titlePanel4, level.levelGame.mainInterface.interfaceController);
            titlePanelChild4.hasText = true;
            titlePanelChild4.objectText = "Objectives Complete";
            titlePanelChild4.textColor = new Color(237, 217, 127);
            titlePanelChild4.fontType = 2;
            titlePanelChild4.fontSize *= 1.25f;
            titlePanelChild4.textCentered = true;
            titlePanelChild4.textCenteredVert = true;
            titlePanelChild4.autoFormat = true;
            titlePanel4.interfaceObjects.Add(titlePanelChild4);
            
            titlePanelChild4 = new InterfacePanel();
            // Body text area from 0.185 to 0.815, below the heading strip from 0.035 to 0.185.
            titlePanelChild4.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
            0.0125, 0.185, 0.975, 0.630, "MM\\MenuPanel3", titlePanel4, level.levelGame.mainInterface.interfaceController);
            titlePanelChild4.hasText = true;
            titlePanelChild4.objectText = "Congratulations, you have completed the tutorial.";
            titlePanelChild4.textColor = new Color(237, 217, 127);
            titlePanelChild4.fontType = 2;
            titlePanelChild4.fontSize *= 1.0f;
            titlePanelChild4.textCentered = true;
            titlePanelChild4.textCenteredVert = true;
            titlePanelChild4.autoFormat = true;
            titlePanel4.interfaceObjects.Add(titlePanelChild4);

            titlePanelChild4 = new InterfacePanel();
            // Spans 0.035 to 0.965, covering both children above, with single-space text.
            titlePanelChild4.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
            0.0125, 0.035, 0.975, 0.93, "MM\\MenuPanel3", titlePanel4, level.levelGame.mainInterface.interfaceController);
            titlePanelChild4.hasText = true;
            titlePanelChild4.objectText = " ";
            titlePanelChild4.textColor = new Color(237, 217, 127);
            titlePanelChild4.fontType = 2;
            titlePanelChild4.fontSize *= 1.0f;
            titlePanelChild4.textCentered = true;
            titlePanelChild4.textCenteredVert = true;
            titlePanelChild4.autoFormat = true;
            titlePanel4.interfaceObjects.Add(titlePanelChild4);

            // The only button in the method. Its down-state texture is loaded by InitButton. Its
            // id goes into displayImage.skipButtonID, and it is added both to
            // TriggerInterfaceObjects and to titlePanel4's children.
            InterfaceButton skipButton = new InterfaceButton();
            skipButton.Init("Game", "skipButton", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 
            0.81, 0.81, 0.175, 0.150, "MM\\BlankWideButtonUp", titlePanel4, level.levelGame.mainInterface.interfaceController);
            skipButton.InitButton("MM\\BlankWideButtonDown", level.levelGame.Content);
            skipButton.visible = true;
            skipButton.hasText = true;
            skipButton.fontSize *= 1.25f;
            skipButton.textCentered = true;
            skipButton.textCenteredVert = true;
            skipButton.objectText = "Continue";
            skipButton.id = level.levelGame.FindNextNewInterfaceIndex();
            displayImage.skipButtonID = skipButton.id;
            level.levelGame.TriggerInterfaceObjects.Add(skipButton);
            titlePanel4.interfaceObjects.Add(skipButton);

            // Added after both ids are set. The display has infinite time, so it stays up until
            // the objective screen is dismissed.
            newTrigger.results.Add(displayImage);

            satisfyTrigger = new TriggerResultSatisfyTrigger();
            satisfyTrigger.triggerStrings.Add("planetBattleWon");
            satisfyTrigger.triggerStrings.Add("planetBattleLost");
            newTrigger.results.Add(satisfyTrigger);

            level.triggers.Add(newTrigger);

            newTrigger = new Trigger();
            // Final step after objectivesComplete. It changes to screen index 13.
            newTrigger.idString = "goToTutorialMenu";

            triggerCondition = new TriggerConditionTriggersCompleted();
            triggerCondition.triggerStrings.Add("objectivesComplete");
            newTrigger.conditions.Add(triggerCondition);

            TriggerResultChangeScreen changeResult = new TriggerResultChangeScreen();
            // 13 is passed as is to nextScreen.
            changeResult.nextScreen = 13;
            newTrigger.results.Add(changeResult);

            level.triggers.Add(newTrigger);
        }
    }
}
