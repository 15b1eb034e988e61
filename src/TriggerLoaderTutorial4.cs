/*
 * Builds the whole trigger script for the fourth tutorial by creating Trigger objects, filling
 * each with conditions and results, and appending them to level.triggers; apart from a few
 * lookups, the ActiveObjects scans and panel creation, nothing runs here. Triggers are linked only
 * by idString. A later trigger names earlier ones in a TriggerConditionTriggersCompleted, and many
 * also name earlier ones in a TriggerResultSatisfyTrigger to end those steps from outside. Overlay
 * panels are built up front, given an id from level.levelGame.FindNextNewInterfaceIndex and
 * registered in TriggerInterfaceObjects. Display results refer to those panels only by that id.
 * Spawn results read the visible solar system's systemID now, at load, rather than when they fire.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Has no fields. All of its work is in LoadTutorial4, which reads and writes only the Level
    /// passed in and the game object reachable through level.levelGame.
    /// </summary>
    public class TriggerLoaderTutorial4
    {
        /// <summary>
        /// Appends the tutorial's triggers to level.triggers in the order they are written and
        /// registers their overlay panels with level.levelGame.TriggerInterfaceObjects. Before the
        /// call, level.levelGame must already hold Content, graphics and
        /// mainInterface.interfaceController, and level.visibleSystem must resolve through
        /// FindSolarSystemWithIndex. Calling it twice on one level appends a second set of triggers
        /// with the same idStrings and a second set of panels.
        /// </summary>
        public void LoadTutorial4(Level level)
        {
            //This tutorial shows the player how to use the Cruiser and Command Ship panels to build cruiser upgrades,
            //and assign cruiser directions.
            //UI flashing is used to highlight the specific buttons on the panels.

            float buttonHeight = 0.249975f;
            // Fractions of the preferred back-buffer size. The two square flashing overlays,
            // flashingPanel and flashingPanel2, compute their rectangle from buttonHeight and
            // buttonWidth, so changing either value moves both overlays together.
            float buttonWidth = 0.23179498f;

            // Sizes for the two wide flashing overlays, flashingPanel3 and flashingPanel4. Each
            // uses half of wideButtonWidth and the full wideButtonHeight, and starts at y = 1 -
            // wideButtonHeight, so its bottom edge touches the bottom of the screen.
            float wideButtonWidth = 0.56105614f;
            float wideButtonHeight = 0.1818f;

            // introScreen is the only trigger here with an empty conditions list. Every later step
            // descends from it through TriggersCompleted chains, or from skipIntro, which waits on
            // an Escape key press instead.
            Trigger introScreen = new Trigger();
            // Other triggers find this one only through this string: introZoom, skipIntro and
            // clearSkipIntro all name "introScreen". Renaming it means editing each of those
            // string lists too, because nothing checks the names when they are built.
            introScreen.idString = "introScreen";

            // The intro opens with the normal interface hidden and input blocked. The first
            // results that reverse both are in skipIntro and in highlightCS, which set hide false
            // and allow true.
            TriggerResultHideInterface introScreenResult1 = new TriggerResultHideInterface();
            introScreenResult1.hide = true;
            introScreen.results.Add(introScreenResult1);

            TriggerResultAllowInput introScreenResult2 = new TriggerResultAllowInput();
            introScreenResult2.allow = false;
            introScreen.results.Add(introScreenResult2);

            //Deactivate some units
            TriggerResultActivateAI introScreenResult3 = new TriggerResultActivateAI();
            // Init receives the game before owner and activeState are set. With owner "enemy" and
            // activeState false, the result targets the enemy side's AI. No later
            // TriggerResultActivateAI in this method sets it back to true.
            introScreenResult3.Init(level.levelGame);
            introScreenResult3.owner = "enemy";
            introScreenResult3.activeState = false;
            introScreen.results.Add(introScreenResult3);

            TriggerResultDisplayImage introScreenResult4 = new TriggerResultDisplayImage();
            // Root of the intro screen: a panel with no parent (null) covering the full screen,
            // drawn with MenuPanelFullScreen1. Its three text children below are attached to it
            // rather than registered on their own.
            InterfacePanel introScreenPanel = new InterfacePanel();
            // The four numbers after the buffer size are x, y, width and height as fractions of
            // that size. Here they are (0, 0, 1, 1), the whole screen. Then come the texture path
            // and the parent panel, which is null for this root.
            introScreenPanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0, 0, 1, 1, "MM\\MenuPanelFullScreen1", null, level.levelGame.mainInterface.interfaceController);
            introScreenPanel.visible = true;
            introScreenPanel.hasText = true;
            // fontSize is multiplied, not assigned, so it ends at 1.75 times whatever default Init
            // left in it. The title child uses the same 1.75 factor, while the objective lines use
            // 1.5 and 1.25.
            introScreenPanel.fontSize *= 1.75f;
            introScreenPanel.textCentered = true;
            introScreenPanel.textCenteredVert = true;
            introScreenPanel.objectText = "Cruisers and Command Ships";
            // The id must be set before it is copied into imagePanelID, because the display result
            // keeps only the number and never a reference to the panel. FindNextNewInterfaceIndex
            // is called once for every panel or button registered in TriggerInterfaceObjects in
            // this method.
            introScreenPanel.id = level.levelGame.FindNextNewInterfaceIndex();
            introScreenResult4.imagePanelID = introScreenPanel.id;
            // Registering the root in TriggerInterfaceObjects is what makes imagePanelID usable.
            // The title and objective children go only into introScreenPanel.interfaceObjects and
            // never receive an id.
            level.levelGame.TriggerInterfaceObjects.Add(introScreenPanel);

            //Title
            InterfacePanel introScreenTitle = new InterfacePanel();
            // The title passes introScreenPanel as its parent and is added to that panel's
            // children. Its rectangle starts at y -0.015 and is 0.2 tall, so it covers -0.015 to
            // 0.185 and its top edge sits slightly above 0.
            introScreenTitle.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0, -0.015, 1, 0.2, "MM\\BlankPanel", introScreenPanel, level.levelGame.mainInterface.interfaceController);
            introScreenTitle.visible = true;
            introScreenTitle.hasText = true;
            introScreenTitle.fontSize *= 1.75f;
            introScreenTitle.textCentered = true;
            introScreenTitle.textCenteredVert = true;
            // An opaque warm yellow, reused for the flashing overlays' text colour and the win
            // screen's headings. The objective lines below use the paler (217, 200, 200).
            introScreenTitle.textColor = new Color(237, 217, 127, 255);
            introScreenTitle.objectText = "Cruisers and Command Ships";
            introScreenPanel.interfaceObjects.Add(introScreenTitle);

            //Mission objectives
            InterfacePanel introScreenBox = new InterfacePanel();
            // The "Objectives" heading sits at x 0.05 with width 0.95, so it ends at the right
            // edge (0.05 + 0.95 = 1.0). It is 0.1 tall starting at y 0.2, directly under the title
            // band.
            introScreenBox.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.05, 0.2, 0.95, 0.1, "MM\\BlankPanel", introScreenPanel, level.levelGame.mainInterface.interfaceController);
            introScreenBox.visible = true;
            introScreenBox.hasText = true;
            // The heading is scaled by 1.5, the two objective lines by 1.25 and the title by 1.75,
            // which gives three text sizes on the intro screen.
            introScreenBox.fontSize *= 1.5f;
            introScreenBox.textCentered = false;
            introScreenBox.textCenteredVert = true;
            introScreenBox.textColor = new Color(217, 200, 200, 255);
            introScreenBox.objectText = "Objectives";
            introScreenPanel.interfaceObjects.Add(introScreenBox);

            // introScreenBox is reused for each child. Every assignment creates a new
            // InterfacePanel, and the previous panel survives only through
            // introScreenPanel.interfaceObjects. The Add after each block therefore has to run
            // before the variable is reassigned.
            introScreenBox = new InterfacePanel();
            // The objective lines are indented to x 0.1 with width 0.9, which again ends at 1.0.
            // Each is 0.1 tall: this one starts at y 0.3, the next at 0.4, stepping down below the
            // heading at 0.2.
            introScreenBox.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.1, 0.3, 0.9, 0.1, "MM\\BlankPanel", introScreenPanel, level.levelGame.mainInterface.interfaceController);
            introScreenBox.visible = true;
            introScreenBox.hasText = true;
            introScreenBox.fontSize *= 1.25f;
            introScreenBox.textCentered = false;
            introScreenBox.textCenteredVert = true;
            introScreenBox.textColor = new Color(217, 200, 200, 255);
            introScreenBox.objectText = "-Learn about upgrading cruisers";
            introScreenPanel.interfaceObjects.Add(introScreenBox);

            // Same pattern for the second objective line. Adding another line means another block
            // at y 0.5 with the same x 0.1, width 0.9 and height 0.1.
            introScreenBox = new InterfacePanel();
            introScreenBox.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.1, 0.4, 0.9, 0.1, "MM\\BlankPanel", introScreenPanel, level.levelGame.mainInterface.interfaceController);
            introScreenBox.visible = true;
            introScreenBox.hasText = true;
            introScreenBox.fontSize *= 1.25f;
            introScreenBox.textCentered = false;
            introScreenBox.textCenteredVert = true;
            introScreenBox.textColor = new Color(217, 200, 200, 255);
            introScreenBox.objectText = "-Learn about Union Command Ships";
            introScreenPanel.interfaceObjects.Add(introScreenBox);

            // messageString is empty because all the visible text lives on the panel and its
            // children. typeText is false, so typingSpeed has no text to type. timeRemaining is
            // 7.0 and infiniteTime is not set, unlike the later message panels.
            introScreenResult4.messageString = "";
            introScreenResult4.scale = 1.0f;
            introScreenResult4.typeText = false;
            introScreenResult4.typingSpeed = 30.0f;
            introScreenResult4.timeRemaining = 7.0f;
            introScreen.results.Add(introScreenResult4);

            TriggerResultCameraMove introScreenResult5 = new TriggerResultCameraMove();
            CameraMoveOrder introScreenOrder1 = new CameraMoveOrder();

            introScreenOrder1 = new CameraMoveOrder();
            // A camera order with useTime and time 0.01. It turns to yaw π (half a turn) about the
            // origin and sets the zoom offset to (0, -200000, -800000), the only negative-y offset
            // in this method. introZoom then moves from there to (0, 200000, -200000) over 6
            // seconds.
            introScreenOrder1.endPos = new Vector3(0, 0, 0);
            introScreenOrder1.endRot = new Vector3(0, (float)Math.PI, 0);
            // clockwise is -1 here and in moveToFront, moveToMiddle and
            // upgradeCruiserMessage3Move, 1 in upgradeCruiserMove, and left unset on all other
            // orders.
            introScreenOrder1.clockwise = -1;
            introScreenOrder1.speed = 100;
            introScreenOrder1.zoomSpeed = 25;
            introScreenOrder1.endZoom = new Vector3(0, -200000, -800000);
            introScreenOrder1.useTime = true;
            introScreenOrder1.time = 0.01f;
            introScreenResult5.moveOrders.Add(introScreenOrder1);

            introScreen.results.Add(introScreenResult5);

            // Each trigger exists only as a local object until it is added to level.triggers, and
            // the Add calls follow the order the steps are written. Conditions refer to triggers
            // by idString, not by list position.
            level.triggers.Add(introScreen);

            //Part two of intro
            Trigger introZoom = new Trigger();
            introZoom.idString = "introZoom";
            TriggerConditionTriggersCompleted introZoomCondition1 = new TriggerConditionTriggersCompleted();
            // introZoom waits only on introScreen. Because skipIntro also satisfies introZoom,
            // pressing Escape does not leave this 6-second camera move and banner waiting to run
            // on their own.
            introZoomCondition1.triggerStrings.Add("introScreen");
            introZoom.conditions.Add(introZoomCondition1);

            TriggerResultCameraMove introZoomResult1 = new TriggerResultCameraMove();
            CameraMoveOrder introZoomOrder1 = new CameraMoveOrder();

            introZoomOrder1.endPos = new Vector3(0, 0, 0);
            introZoomOrder1.endRot = new Vector3(0, (float)Math.PI, 0);
            introZoomOrder1.speed = 100;
            introZoomOrder1.zoomSpeed = 25;
            // The zoom offset goes from the intro's (0, -200000, -800000) to (0, 200000, -200000)
            // over time 6. skipIntro2 and upgradeCruiserMove end at this same offset, so the
            // skipped and unskipped intros finish at the same zoom.
            introZoomOrder1.endZoom = new Vector3(0, 200000, -200000);
            introZoomOrder1.useTime = true;
            introZoomOrder1.time = 6f;
            introZoomResult1.moveOrders.Add(introZoomOrder1);

            introZoom.results.Add(introZoomResult1);

            TriggerResultDisplayImage introZoomResult2 = new TriggerResultDisplayImage();
            InterfacePanel introZoomPanel = new InterfacePanel();
            // A banner with no parent at x 0.05, y 0, 0.5 wide and 0.1 tall. The panel's
            // objectText is "Basic Training", while the result's messageString carries a different
            // line that is typed out.
            introZoomPanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.05, 0, 0.5, 0.1, "MM\\BlankPanel", null, level.levelGame.mainInterface.interfaceController);
            introZoomPanel.visible = true;
            introZoomPanel.hasText = true;
            introZoomPanel.fontSize *= 1.5f;
            introZoomPanel.textCentered = false;
            introZoomPanel.textCenteredVert = true;
            introZoomPanel.objectText = "Basic Training";
            introZoomPanel.id = level.levelGame.FindNextNewInterfaceIndex();
            introZoomResult2.imagePanelID = introZoomPanel.id;
            level.levelGame.TriggerInterfaceObjects.Add(introZoomPanel);
            introZoomResult2.messageString = "Tutorial 4: Cruisers and Command Ships";
            introZoomResult2.scale = 1.0f;
            // typeText true at typingSpeed 30 makes this the only typed text in the method. Every
            // later message panel sets typeText false, even though they keep a typingSpeed value.
            introZoomResult2.typeText = true;
            introZoomResult2.typingSpeed = 30.0f;
            introZoomResult2.timeRemaining = 7.0f;
            introZoom.results.Add(introZoomResult2);

            level.triggers.Add(introZoom);

            //Skip intro part 1
            Trigger skipIntro = new Trigger();
            skipIntro.idString = "skipIntro";
            //These have to check for all intros being complete immediately, no passives
            skipIntro.triggerSets.Add(1);
            // Escape is this trigger's only condition, so it can fire as soon as triggers are
            // evaluated. clearSkipIntro satisfies it once both intro steps are complete.
            TriggerConditionKeysPressed skipIntroCondition1 = new TriggerConditionKeysPressed();
            skipIntroCondition1.keyTypes.Add(Keys.Escape);
            skipIntro.conditions.Add(skipIntroCondition1);

            TriggerResultHideInterface skipIntroResult1 = new TriggerResultHideInterface();
            // Reverses introScreen's hide and input block, so a skipped intro leaves the player
            // with the same interface and input state that highlightCS would later give.
            skipIntroResult1.hide = false;
            skipIntro.results.Add(skipIntroResult1);

            TriggerResultAllowInput skipIntroResult2 = new TriggerResultAllowInput();
            skipIntroResult2.allow = true;
            skipIntro.results.Add(skipIntroResult2);

            TriggerResultSatisfyTrigger skipIntroResult3 = new TriggerResultSatisfyTrigger();
            // Names both intro steps. intro2 waits on introZoom and clearSkipIntro waits on both,
            // so satisfying the pair lets the tutorial continue from intro2 without waiting for
            // the 7-second screen or the 6-second zoom.
            skipIntroResult3.triggerStrings.Add("introScreen");
            skipIntroResult3.triggerStrings.Add("introZoom");
            skipIntro.results.Add(skipIntroResult3);

            level.triggers.Add(skipIntro);

            //Skip intro part two
            Trigger skipIntro2 = new Trigger();
            // Chained to skipIntro through a TriggersCompleted condition rather than folded into
            // it, and placed in the same trigger set 1. Its camera snap follows the key press that
            // skipIntro reacts to.
            skipIntro2.idString = "skipIntro2";
            skipIntro2.triggerSets.Add(1);
            TriggerConditionTriggersCompleted skipIntro2Condition1 = new TriggerConditionTriggersCompleted();
            skipIntro2Condition1.triggerStrings.Add("skipIntro");
            skipIntro2.conditions.Add(skipIntro2Condition1);

            TriggerResultCameraMove skipIntro2Result1 = new TriggerResultCameraMove();
            CameraMoveOrder skipIntro2Order1 = new CameraMoveOrder();

            skipIntro2Order1 = new CameraMoveOrder();
            skipIntro2Order1.endPos = new Vector3(0, 0, 0);
            // absoluteRotation true with endRot (0, 0, 0) sets the yaw outright instead of turning
            // from wherever the interrupted intro left it. time 0.1 makes the snap nearly
            // immediate, and the zoom matches introZoom's final (0, 200000, -200000).
            skipIntro2Order1.endRot = new Vector3(0, 0, 0);
            skipIntro2Order1.absoluteRotation = true;
            skipIntro2Order1.speed = 100;
            skipIntro2Order1.zoomSpeed = 25;
            skipIntro2Order1.endZoom = new Vector3(0, 200000, -200000);
            skipIntro2Order1.useTime = true;
            skipIntro2Order1.time = 0.1f;
            skipIntro2Result1.moveOrders.Add(skipIntro2Order1);

            skipIntro2.results.Add(skipIntro2Result1);

            level.triggers.Add(skipIntro2);

            //Skip intro clear
            Trigger clearSkipIntro = new Trigger();
            clearSkipIntro.idString = "clearSkipIntro";
            TriggerConditionTriggersCompleted clearSkipIntroCondition1 = new TriggerConditionTriggersCompleted();
            // Requires both intro steps, however they completed: run through or satisfied by
            // skipIntro.
            clearSkipIntroCondition1.triggerStrings.Add("introZoom");
            clearSkipIntroCondition1.triggerStrings.Add("introScreen");
            clearSkipIntro.conditions.Add(clearSkipIntroCondition1);
            TriggerConditionTimer clearSkipIntroCondition2 = new TriggerConditionTimer();
            // Combined with the intro steps, a 0.2-second timer must also run out before the skip
            // pair is satisfied. That is twice skipIntro2's 0.1-second camera time, which gives
            // that move room to complete when the player skipped.
            clearSkipIntroCondition2.timeRemaining = 0.2f;
            clearSkipIntro.conditions.Add(clearSkipIntroCondition2);

            TriggerResultSatisfyTrigger clearSkipIntroResult1 = new TriggerResultSatisfyTrigger();
            // Satisfies skipIntro and skipIntro2, which closes both skip steps once the intro is
            // over, whether or not Escape was pressed.
            clearSkipIntroResult1.triggerStrings.Add("skipIntro");
            clearSkipIntroResult1.triggerStrings.Add("skipIntro2");
            clearSkipIntro.results.Add(clearSkipIntroResult1);

            level.triggers.Add(clearSkipIntro);

            //Part three of intro
            Trigger intro2 = new Trigger();
            intro2.idString = "intro2";
            TriggerConditionTriggersCompleted intro2Condition1 = new TriggerConditionTriggersCompleted();
            // intro2 starts the tutorial proper after introZoom, and highlightCS, selectCS and
            // productionMenuFlash1 all wait on it. Nothing else leads into them, so it is the
            // junction that the skipped and unskipped intros both pass through.
            intro2Condition1.triggerStrings.Add("introZoom");
            intro2.conditions.Add(intro2Condition1);

            TriggerResultDisplayMessagePanel intro2Result1 = new TriggerResultDisplayMessagePanel();
            intro2Result1.Init(level.levelGame);
            intro2Result1.titleString = "Command Ships";
            intro2Result1.messageString = "The Command Ship is the Interstellar Union's equivalent to the Command Center. Command Ships have a limited number of nodes available for building modules such as shipyards and refineries." +
                    "\n\n" + "The first part of this tutorial will cover the differences between the two factions' base building mechanics." + "\n\n" + "Click" + "\"Next\"" + " to continue.";
            // This is a Next panel. Later steps wait on its trigger, so the player advances by
            // pressing the button. Close panels here are instead ended by a later trigger's
            // TriggerResultSatisfyTrigger.
            intro2Result1.buttonString = "Next";
            // Every message panel in this method uses the same scale 1.15, typeText false,
            // typingSpeed 90, timeRemaining 10, fontSize 0.9, fontType 2 and infiniteTime true.
            // They differ in title, text, button label, heightScale and whether textColor is set.
            intro2Result1.scale = 1.15f;
            intro2Result1.typeText = false;
            intro2Result1.typingSpeed = 90.0f;
            intro2Result1.timeRemaining = 10.0f;
            intro2Result1.fontSize = 0.9f;
            intro2Result1.fontType = 2;
            // infiniteTime is true, so the 10.0 in timeRemaining is set but is not what ends this
            // step. The step ends when the player presses Next or when another trigger satisfies
            // it.
            intro2Result1.infiniteTime = true;
            // heightScale is 1.0 for full-size messages. It drops to 0.5 only for the short
            // prompts in highlightCS, defensePlatformSelect and upgrade3Cruisers.
            intro2Result1.heightScale = 1.0f;
            intro2Result1.textColor = new Color(241, 227, 159, 255);

            intro2.results.Add(intro2Result1);

            level.triggers.Add(intro2);

            //Highlight CS
            Trigger highlightCS = new Trigger();
            highlightCS.idString = "highlightCS";
            TriggerConditionTriggersCompleted highlightCSCondition1 = new TriggerConditionTriggersCompleted();
            highlightCSCondition1.triggerStrings.Add("intro2");
            highlightCS.conditions.Add(highlightCSCondition1);

            //Message should hide when the player selects their Command Ship.
            TriggerResultHideInterface highlightCSResult1 = new TriggerResultHideInterface();
            // These are the first results on the normal path that undo introScreen's hidden
            // interface and blocked input. Without them the player could not click the Command
            // Ship that selectCS waits for.
            highlightCSResult1.hide = false;
            highlightCS.results.Add(highlightCSResult1);

            TriggerResultAllowInput highlightCSResult2 = new TriggerResultAllowInput();
            highlightCSResult2.allow = true;
            highlightCS.results.Add(highlightCSResult2);

            TriggerResultDisplayMessagePanel highlightCSResult3 = new TriggerResultDisplayMessagePanel();
            highlightCSResult3.Init(level.levelGame);
            highlightCSResult3.titleString = "Command Ships";
            highlightCSResult3.messageString = "Select your Command Ship now by left clicking on it. Be sure to select the flashing part of the ship, not the attached module.";
            // A Close panel with no follow-on trigger. selectCS satisfies highlightCS, which ends
            // both this prompt and the green flashing of the Command Ship added below.
            highlightCSResult3.buttonString = "Close";
            highlightCSResult3.scale = 1.15f;
            highlightCSResult3.typeText = false;
            highlightCSResult3.typingSpeed = 90.0f;
            highlightCSResult3.timeRemaining = 10.0f;
            highlightCSResult3.fontSize = 0.9f;
            highlightCSResult3.fontType = 2;
            highlightCSResult3.infiniteTime = true;
            highlightCSResult3.heightScale = 0.5f;
            highlightCS.results.Add(highlightCSResult3);

            TriggerResultHighlightUnits highlightCSResult4 = new TriggerResultHighlightUnits();
            // Unlike the ID lists that selectCS builds at load, this result carries a filter
            // instead of IDs: player-owned units of type "CommandShip" anywhere on the map, with
            // both owner and type required to match.
            highlightCSResult4.updateSelectedIDs = true;
            highlightCSResult4.triggerUpdateSelectedIDs.entireMap = true;
            highlightCSResult4.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightCSResult4.triggerUpdateSelectedIDs.matchType = true;
            highlightCSResult4.triggerUpdateSelectedIDs.unitTypes.Add("CommandShip");
            highlightCSResult4.triggerUpdateSelectedIDs.owners.Add("player");
            // Flashing parameters shared by all three unit highlights in this method: alpha
            // between flashMin 0.25 and maxHighlightAlpha 0.6 over flashPeriod 0.75, tinted (0.75,
            // 1, 0.75), which as RGB fractions is a pale green.
            highlightCSResult4.maxHighlightAlpha = 0.6f;
            highlightCSResult4.flashPeriod = 0.75f;
            highlightCSResult4.flashMin = 0.25f;
            highlightCSResult4.highlightColor = new Vector3(0.75f, 1, 0.75f);

            highlightCS.results.Add(highlightCSResult4);

            level.triggers.Add(highlightCS);

            Trigger selectCS = new Trigger();
            selectCS.idString = "selectCS";
            TriggerConditionTriggersCompleted selectCSCondition1 = new TriggerConditionTriggersCompleted();
            // selectCS waits on the same intro2 as highlightCS, so the two are ready together.
            // selectCS also needs its units-selected condition.
            selectCSCondition1.triggerStrings.Add("intro2");
            selectCS.conditions.Add(selectCSCondition1);

            TriggerConditionUnitsSelected selectCSCondition2 = new TriggerConditionUnitsSelected();

            // Reads level.levelGame.ActiveObjects once, here at load. selectedIDs therefore holds
            // only the Command Ships that exist when LoadTutorial4 runs. A ship spawned later is
            // not included, and if none exist the list stays empty.
            for (int i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                // Both tests use string ==, which is ordinal and case-sensitive, so "CommandShip"
                // and "player" must match the unit data exactly. The same loop is repeated for
                // productionMenuFlash1, and again with "SCruiserShipyard" for capitalShipyard1 and
                // productionMenuFlash2.
                if (level.levelGame.ActiveObjects[i].typeOfObject == "CommandShip" && level.levelGame.ActiveObjects[i].owner == "player")
                {
                    //Record them.
                    selectCSCondition2.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }

            selectCS.conditions.Add(selectCSCondition2);

            TriggerResultDisplayMessagePanel selectCSResult1 = new TriggerResultDisplayMessagePanel();
            selectCSResult1.Init(level.levelGame);
            selectCSResult1.titleString = "Command Ships";
            selectCSResult1.messageString = "The Production panel on the left is similar to the Command Center's production panel. Unlike the Command Center however, Command Ship modules cannot be built off of other modules, meaning that each Command Ship is limited to 12 total nodes of building space."
                + "\n\n" + "Once you run out of space on a single Command Ship you'll have to construct additional Command Ships using the Capital Shipyard.";
            selectCSResult1.buttonString = "Next";
            selectCSResult1.scale = 1.15f;
            selectCSResult1.typeText = false;
            selectCSResult1.typingSpeed = 90.0f;
            selectCSResult1.timeRemaining = 10.0f;
            selectCSResult1.fontSize = 0.9f;
            selectCSResult1.fontType = 2;
            selectCSResult1.infiniteTime = true;
            selectCSResult1.heightScale = 1.0f;
            selectCSResult1.textColor = new Color(241, 227, 159, 255);
            selectCS.results.Add(selectCSResult1);

            TriggerResultSatisfyTrigger selectCSResult2 = new TriggerResultSatisfyTrigger();
            // targetID is set to 3 on the SatisfyTrigger results of selectCS, stopFlashing1,
            // capitalShipyard1 and buildDefensePlatform. Every other SatisfyTrigger in this method
            // leaves it unset.
            selectCSResult2.targetID = 3;
            // Satisfying highlightCS ends its Close prompt and the green highlight once the player
            // has selected a Command Ship.
            selectCSResult2.triggerStrings.Add("highlightCS");
            selectCS.results.Add(selectCSResult2);

            level.triggers.Add(selectCS);

            Trigger productionMenuFlash1 = new Trigger();
            productionMenuFlash1.idString = "productionMenuFlash1";
            TriggerConditionTriggersCompleted productionMenuFlash1Condition1 = new TriggerConditionTriggersCompleted();
            // productionMenuFlash1 has the same two conditions as selectCS: intro2 done and a
            // snapshot Command Ship selected. The flashing overlay therefore appears with
            // selectCS's message.
            productionMenuFlash1Condition1.triggerStrings.Add("intro2");
            productionMenuFlash1.conditions.Add(productionMenuFlash1Condition1);

            TriggerConditionUnitsSelected productionMenuFlash1Condition2 = new TriggerConditionUnitsSelected();

            // A second copy of selectCS's scan with its own list. The two conditions share no list
            // object, so editing one leaves the other unchanged.
            for (int i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                if (level.levelGame.ActiveObjects[i].typeOfObject == "CommandShip" && level.levelGame.ActiveObjects[i].owner == "player")
                {
                    //Record them.
                    productionMenuFlash1Condition2.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }

            productionMenuFlash1.conditions.Add(productionMenuFlash1Condition2);

            TriggerResultDisplayImage productionMenuFlash1Result1 = new TriggerResultDisplayImage();
            InterfacePanel flashingPanel = new InterfacePanel();
            // Square overlay at x 0, y = 1 - 0.249975 - 0.249975 × 1.175 = 0.4563, width
            // 0.23179498 × 0.95 = 0.2202 and height 0.249975 × 1.175 = 0.2937. Its bottom edge
            // lands at 1 - buttonHeight = 0.75, so it sits one buttonHeight above the bottom of
            // the screen on the left.
            flashingPanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.0, 1 - buttonHeight - buttonHeight * 1.175, buttonWidth * 0.95, buttonHeight * 1.175, "IB\\ButtonSquareBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            flashingPanel.visible = true;
            flashingPanel.hasText = false;
            flashingPanel.fontSize *= 1.25f;
            flashingPanel.textCentered = false;
            flashingPanel.textCenteredVert = false;
            flashingPanel.textColor = new Color(237, 217, 127, 255);
            // The overlay shows only its texture: hasText is false and objectText is a single
            // space. The font settings above are set but carry no visible text.
            flashingPanel.objectText = " ";
            flashingPanel.flashing = true;
            // flashPeriod 0.5 on the panel is shorter than the 0.75 used for unit highlights, so
            // the interface overlay flashes faster than the highlighted units.
            flashingPanel.flashPeriod = 0.5f;

            flashingPanel.id = level.levelGame.FindNextNewInterfaceIndex();
            productionMenuFlash1Result1.imagePanelID = flashingPanel.id;
            level.levelGame.TriggerInterfaceObjects.Add(flashingPanel);

            // messageString is a single space, and infiniteTime keeps the overlay up until
            // stopFlashing1 satisfies productionMenuFlash1. capitalShipyard1, productionMenuFlash2
            // and defensePlatformBuilt all wait on that trigger.
            productionMenuFlash1Result1.messageString = " ";
            productionMenuFlash1Result1.scale = 1.0f;
            productionMenuFlash1Result1.typeText = false;
            productionMenuFlash1Result1.typingSpeed = 60.0f;
            productionMenuFlash1Result1.timeRemaining = 20;
            productionMenuFlash1Result1.infiniteTime = true;

            productionMenuFlash1.results.Add(productionMenuFlash1Result1);

            level.triggers.Add(productionMenuFlash1);

            Trigger stopFlashing1 = new Trigger();
            stopFlashing1.idString = "stopFlashing1";
            TriggerConditionTriggersCompleted stopFlashing1Condition1 = new TriggerConditionTriggersCompleted();
            // stopFlashing1 waits on selectCS, so it runs after the player presses Next on the
            // Production panel message.
            stopFlashing1Condition1.triggerStrings.Add("selectCS");
            stopFlashing1.conditions.Add(stopFlashing1Condition1);

            TriggerResultSatisfyTrigger stopFlashing1Result1 = new TriggerResultSatisfyTrigger();
            stopFlashing1Result1.targetID = 3;
            // Satisfies productionMenuFlash1. This removes the first square overlay and is the
            // completion that the shipyard steps and defensePlatformBuilt wait on.
            stopFlashing1Result1.triggerStrings.Add("productionMenuFlash1");
            stopFlashing1.results.Add(stopFlashing1Result1);

            TriggerResultDisplayMessagePanel stopFlashing1Result2 = new TriggerResultDisplayMessagePanel();
            stopFlashing1Result2.Init(level.levelGame);
            stopFlashing1Result2.titleString = "Capital Shipyard";
            stopFlashing1Result2.messageString = "This flashing module on the Command Ship is the Capital Shipyard. In skirmish games, each Union player starts with a Command Ship that already has a Capital Shipyard module." + "\n\n" + "Select the flashing module now to continue.";
            // A Close panel. capitalShipyard1 satisfies stopFlashing1 once the shipyard is
            // selected, which ends both this prompt and the shipyard highlight below.
            stopFlashing1Result2.buttonString = "Close";
            stopFlashing1Result2.scale = 1.15f;
            stopFlashing1Result2.typeText = false;
            stopFlashing1Result2.typingSpeed = 90.0f;
            stopFlashing1Result2.timeRemaining = 10.0f;
            stopFlashing1Result2.fontSize = 0.9f;
            stopFlashing1Result2.fontType = 2;
            stopFlashing1Result2.infiniteTime = true;
            stopFlashing1Result2.heightScale = 1.0f;
            stopFlashing1.results.Add(stopFlashing1Result2);

            TriggerResultHighlightUnits stopFlashing1Result3 = new TriggerResultHighlightUnits();
            stopFlashing1Result3.updateSelectedIDs = true;
            stopFlashing1Result3.triggerUpdateSelectedIDs.entireMap = true;
            stopFlashing1Result3.triggerUpdateSelectedIDs.matchPlayer = true;
            stopFlashing1Result3.triggerUpdateSelectedIDs.matchType = true;
            // Same filter as the Command Ship highlight, but with type "SCruiserShipyard". It must
            // match the string tested in the capitalShipyard1 and productionMenuFlash2 scans for
            // the highlighted unit to be the one those steps wait for.
            stopFlashing1Result3.triggerUpdateSelectedIDs.unitTypes.Add("SCruiserShipyard");
            stopFlashing1Result3.triggerUpdateSelectedIDs.owners.Add("player");
            stopFlashing1Result3.maxHighlightAlpha = 0.6f;
            stopFlashing1Result3.flashPeriod = 0.75f;
            stopFlashing1Result3.flashMin = 0.25f;
            stopFlashing1Result3.highlightColor = new Vector3(0.75f, 1, 0.75f);

            stopFlashing1.results.Add(stopFlashing1Result3);

            level.triggers.Add(stopFlashing1);

            Trigger capitalShipyard1 = new Trigger();
            capitalShipyard1.idString = "capitalShipyard1";
            TriggerConditionTriggersCompleted capitalShipyard1Condition1 = new TriggerConditionTriggersCompleted();
            // capitalShipyard1 needs productionMenuFlash1 complete plus a selection from the
            // SCruiserShipyard snapshot below.
            capitalShipyard1Condition1.triggerStrings.Add("productionMenuFlash1");
            capitalShipyard1.conditions.Add(capitalShipyard1Condition1);

            TriggerConditionUnitsSelected capitalShipyard1Condition2 = new TriggerConditionUnitsSelected();

            // Same load-time scan, now for player "SCruiserShipyard" units. Any shipyard that
            // exists only after LoadTutorial4 runs is not in this list.
            for (int i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                if (level.levelGame.ActiveObjects[i].typeOfObject == "SCruiserShipyard" && level.levelGame.ActiveObjects[i].owner == "player")
                {
                    //Record them.
                    capitalShipyard1Condition2.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }

            capitalShipyard1.conditions.Add(capitalShipyard1Condition2);

            TriggerResultDisplayMessagePanel capitalShipyard1Result1 = new TriggerResultDisplayMessagePanel();
            capitalShipyard1Result1.Init(level.levelGame);
            capitalShipyard1Result1.titleString = "Capital Shipyard";
            capitalShipyard1Result1.messageString = "The Capital Shipyard can build Defense Platforms, additional Command Ships, and 3 types of combat cruisers." +
                "\n\n" + "(Note that buttons for \"building\" type units always have hexagonal icons while regular ships are represented by square icons.)";
            // A Next panel. buildDefensePlatform waits on capitalShipyard1, so pressing Next moves
            // the tutorial on to the build instruction.
            capitalShipyard1Result1.buttonString = "Next";
            capitalShipyard1Result1.scale = 1.15f;
            capitalShipyard1Result1.typeText = false;
            capitalShipyard1Result1.typingSpeed = 90.0f;
            capitalShipyard1Result1.timeRemaining = 10.0f;
            capitalShipyard1Result1.fontSize = 0.9f;
            capitalShipyard1Result1.fontType = 2;
            capitalShipyard1Result1.infiniteTime = true;
            capitalShipyard1Result1.heightScale = 1.0f;
            capitalShipyard1Result1.textColor = new Color(241, 227, 159, 255);
            capitalShipyard1.results.Add(capitalShipyard1Result1);

            TriggerResultSatisfyTrigger capitalShipyard1Result2 = new TriggerResultSatisfyTrigger();
            capitalShipyard1Result2.targetID = 3;
            // Satisfying stopFlashing1 removes its Close prompt and the shipyard highlight once
            // the shipyard has been selected.
            capitalShipyard1Result2.triggerStrings.Add("stopFlashing1");
            capitalShipyard1.results.Add(capitalShipyard1Result2);

            level.triggers.Add(capitalShipyard1);

            Trigger productionMenuFlash2 = new Trigger();
            productionMenuFlash2.idString = "productionMenuFlash2";
            TriggerConditionTriggersCompleted productionMenuFlash2Condition1 = new TriggerConditionTriggersCompleted();
            // productionMenuFlash2 has the same conditions as capitalShipyard1, so the second
            // overlay appears with that message.
            productionMenuFlash2Condition1.triggerStrings.Add("productionMenuFlash1");
            productionMenuFlash2.conditions.Add(productionMenuFlash2Condition1);

            TriggerConditionUnitsSelected productionMenuFlash2Condition2 = new TriggerConditionUnitsSelected();

            // A third copy of the load-time shipyard scan, kept separate from capitalShipyard1's
            // list.
            for (int i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                if (level.levelGame.ActiveObjects[i].typeOfObject == "SCruiserShipyard" && level.levelGame.ActiveObjects[i].owner == "player")
                {
                    //Record them.
                    productionMenuFlash2Condition2.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }

            productionMenuFlash2.conditions.Add(productionMenuFlash2Condition2);

            TriggerResultDisplayImage productionMenuFlash2Result1 = new TriggerResultDisplayImage();
            InterfacePanel flashingPanel2 = new InterfacePanel();
            // Same rectangle as flashingPanel (x 0, y 0.4563, 0.2202 × 0.2937), but a separate
            // panel with its own id. The first overlay's display result has already been
            // satisfied, so a new panel and result are needed to show it again.
            flashingPanel2.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.0, 1 - buttonHeight - buttonHeight * 1.175, buttonWidth * 0.95, buttonHeight * 1.175, "IB\\ButtonSquareBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            flashingPanel2.visible = true;
            flashingPanel2.hasText = false;
            flashingPanel2.fontSize *= 1.25f;
            flashingPanel2.textCentered = false;
            flashingPanel2.textCenteredVert = false;
            flashingPanel2.textColor = new Color(237, 217, 127, 255);
            flashingPanel2.objectText = " ";
            flashingPanel2.flashing = true;
            flashingPanel2.flashPeriod = 0.5f;

            flashingPanel2.id = level.levelGame.FindNextNewInterfaceIndex();
            productionMenuFlash2Result1.imagePanelID = flashingPanel2.id;
            level.levelGame.TriggerInterfaceObjects.Add(flashingPanel2);

            productionMenuFlash2Result1.messageString = " ";
            productionMenuFlash2Result1.scale = 1.0f;
            productionMenuFlash2Result1.typeText = false;
            productionMenuFlash2Result1.typingSpeed = 60.0f;
            productionMenuFlash2Result1.timeRemaining = 20;
            // Stays up through infiniteTime until buildDefensePlatform satisfies
            // productionMenuFlash2.
            productionMenuFlash2Result1.infiniteTime = true;

            productionMenuFlash2.results.Add(productionMenuFlash2Result1);

            level.triggers.Add(productionMenuFlash2);

            //Build Defense Platform
            Trigger buildDefensePlatform = new Trigger();
            buildDefensePlatform.idString = "buildDefensePlatform";
            TriggerConditionTriggersCompleted buildDefensePlatformCondition1 = new TriggerConditionTriggersCompleted();
            // Starts when the player presses Next on the Capital Shipyard message.
            buildDefensePlatformCondition1.triggerStrings.Add("capitalShipyard1");
            buildDefensePlatform.conditions.Add(buildDefensePlatformCondition1);

            TriggerResultDisplayMessagePanel buildDefensePlatformResult1 = new TriggerResultDisplayMessagePanel();
            buildDefensePlatformResult1.Init(level.levelGame);
            buildDefensePlatformResult1.titleString = "Production Options";
            // The bracketed sequence between the blank lines is passed in the message string
            // exactly as written. Its spelling must be kept for the panel to handle it the same
            // way.
            buildDefensePlatformResult1.messageString = "Defense Platforms, which are well armored but slow moving, serve primarily as customizable base defenses." +
                "\n\n" + "[image][5][5][T4_1][n]"
                + "\n\n" + "To continue the tutorial, build a Defense Platform now.";
            // A Close panel with no trigger waiting on it. defensePlatformBuilt satisfies
            // buildDefensePlatform when a platform appears.
            buildDefensePlatformResult1.buttonString = "Close";
            buildDefensePlatformResult1.scale = 1.15f;
            buildDefensePlatformResult1.typeText = false;
            buildDefensePlatformResult1.typingSpeed = 90.0f;
            buildDefensePlatformResult1.timeRemaining = 10.0f;
            buildDefensePlatformResult1.fontSize = 0.9f;
            buildDefensePlatformResult1.fontType = 2;
            buildDefensePlatformResult1.infiniteTime = true;
            buildDefensePlatformResult1.heightScale = 1.0f;
            buildDefensePlatform.results.Add(buildDefensePlatformResult1);

            TriggerResultSatisfyTrigger buildDefensePlatformResult2 = new TriggerResultSatisfyTrigger();
            buildDefensePlatformResult2.targetID = 3;
            // Satisfying productionMenuFlash2 removes the second square overlay as soon as the
            // build message is shown.
            buildDefensePlatformResult2.triggerStrings.Add("productionMenuFlash2");
            buildDefensePlatform.results.Add(buildDefensePlatformResult2);

            level.triggers.Add(buildDefensePlatform);

            Trigger defensePlatformBuilt = new Trigger();
            defensePlatformBuilt.idString = "defensePlatformBuilt";
            TriggerConditionTriggersCompleted defensePlatformBuiltCondition1 = new TriggerConditionTriggersCompleted();
            // Waits on productionMenuFlash1, not on buildDefensePlatform. A Defense Platform built
            // before the build message appears still completes this step.
            defensePlatformBuiltCondition1.triggerStrings.Add("productionMenuFlash1");
            defensePlatformBuilt.conditions.Add(defensePlatformBuiltCondition1);

            TriggerConditionUnitTypeInArea defensePlatformBuiltCondition2 = new TriggerConditionUnitTypeInArea();

            //Anywhere
            defensePlatformBuiltCondition2.position = new Vector3(0, 0, 0);
            // position and radius are left at the origin and 1 alongside entireMap true. The
            // condition sets only a type, "defensePlatform1", and no owner.
            defensePlatformBuiltCondition2.radius = 1;
            defensePlatformBuiltCondition2.entireMap = true;
            defensePlatformBuiltCondition2.type = "defensePlatform1";

            defensePlatformBuilt.conditions.Add(defensePlatformBuiltCondition2);

            TriggerResultSatisfyTrigger defensePlatformBuiltResult1 = new TriggerResultSatisfyTrigger();
            defensePlatformBuiltResult1.triggerStrings.Add("buildDefensePlatform");
            // Also satisfies capitalShipyard1, so that Next panel is closed even if the player
            // built the platform without pressing Next.
            defensePlatformBuiltResult1.triggerStrings.Add("capitalShipyard1");
            defensePlatformBuilt.results.Add(defensePlatformBuiltResult1);

            level.triggers.Add(defensePlatformBuilt);

            Trigger defensePlatformSelect = new Trigger();
            defensePlatformSelect.idString = "defensePlatformSelect";
            TriggerConditionTriggersCompleted defensePlatformSelectCondition1 = new TriggerConditionTriggersCompleted();
            // defensePlatformSelect, defensePlatformFlash and defensePlatformMessage all wait on
            // this same trigger, so the prompt, the highlight and the selection check start
            // together.
            defensePlatformSelectCondition1.triggerStrings.Add("defensePlatformBuilt");
            defensePlatformSelect.conditions.Add(defensePlatformSelectCondition1);

            TriggerResultDisplayMessagePanel defensePlatformSelectResult1 = new TriggerResultDisplayMessagePanel();
            defensePlatformSelectResult1.Init(level.levelGame);
            defensePlatformSelectResult1.titleString = "Defense Platform";
            defensePlatformSelectResult1.messageString = "Select the Defense Platform now";
            defensePlatformSelectResult1.buttonString = "Close";
            defensePlatformSelectResult1.scale = 1.15f;
            defensePlatformSelectResult1.typeText = false;
            defensePlatformSelectResult1.typingSpeed = 90.0f;
            defensePlatformSelectResult1.timeRemaining = 10.0f;
            defensePlatformSelectResult1.fontSize = 0.9f;
            defensePlatformSelectResult1.fontType = 2;
            defensePlatformSelectResult1.infiniteTime = true;
            // heightScale 0.5 for a one-sentence prompt. defensePlatformMessage satisfies this
            // trigger once a platform is selected.
            defensePlatformSelectResult1.heightScale = 0.5f;
            defensePlatformSelect.results.Add(defensePlatformSelectResult1);

            level.triggers.Add(defensePlatformSelect);

            Trigger defensePlatformFlash = new Trigger();
            defensePlatformFlash.idString = "defensePlatformFlash";
            TriggerConditionTriggersCompleted defensePlatformFlashCondition1 = new TriggerConditionTriggersCompleted();
            defensePlatformFlashCondition1.triggerStrings.Add("defensePlatformBuilt");
            defensePlatformFlash.conditions.Add(defensePlatformFlashCondition1);

            // Highlights the player's "defensePlatform1" units with the shared green flash
            // parameters. defensePlatformMessage3 satisfies this trigger once a platform has a
            // weapon.
            TriggerResultHighlightUnits defensePlatformFlashResult1 = new TriggerResultHighlightUnits();
            defensePlatformFlashResult1.updateSelectedIDs = true;
            defensePlatformFlashResult1.triggerUpdateSelectedIDs.entireMap = true;
            defensePlatformFlashResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            defensePlatformFlashResult1.triggerUpdateSelectedIDs.matchType = true;
            defensePlatformFlashResult1.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            defensePlatformFlashResult1.triggerUpdateSelectedIDs.owners.Add("player");
            defensePlatformFlashResult1.maxHighlightAlpha = 0.6f;
            defensePlatformFlashResult1.flashPeriod = 0.75f;
            defensePlatformFlashResult1.flashMin = 0.25f;
            defensePlatformFlashResult1.highlightColor = new Vector3(0.75f, 1, 0.75f);
            defensePlatformFlash.results.Add(defensePlatformFlashResult1);

            level.triggers.Add(defensePlatformFlash);

            Trigger defensePlatformMessage = new Trigger();
            defensePlatformMessage.idString = "defensePlatformMessage";
            TriggerConditionTriggersCompleted defensePlatformMessageCondition1 = new TriggerConditionTriggersCompleted();
            defensePlatformMessageCondition1.triggerStrings.Add("defensePlatformBuilt");
            defensePlatformMessage.conditions.Add(defensePlatformMessageCondition1);

            TriggerConditionUnitTypeSelected defensePlatformMessageCondition2 = new TriggerConditionUnitTypeSelected();
            // Fires on the unit type being selected. Unlike the ID snapshots used for the Command
            // Ship and shipyard, this one can match a platform built after load.
            defensePlatformMessageCondition2.type = "defensePlatform1";
            defensePlatformMessage.conditions.Add(defensePlatformMessageCondition2);

            TriggerResultDisplayMessagePanel defensePlatformMessageResult1 = new TriggerResultDisplayMessagePanel();
            defensePlatformMessageResult1.Init(level.levelGame);
            defensePlatformMessageResult1.titleString = "Defense Platform";
            defensePlatformMessageResult1.messageString = "Note that when only the defense platform is selected, the usual unit panel in the lower right side of the screen is replaced with an upgrade panel specific to this unit type. Upgrading the defense platform is similar to placing modules on a Command Center or Command Ship.";
            defensePlatformMessageResult1.buttonString = "Next";
            defensePlatformMessageResult1.scale = 1.15f;
            defensePlatformMessageResult1.typeText = false;
            defensePlatformMessageResult1.typingSpeed = 90.0f;
            defensePlatformMessageResult1.timeRemaining = 10.0f;
            defensePlatformMessageResult1.fontSize = 0.9f;
            defensePlatformMessageResult1.fontType = 2;
            defensePlatformMessageResult1.infiniteTime = true;
            defensePlatformMessageResult1.heightScale = 1.0f;
            defensePlatformMessageResult1.textColor = new Color(241, 227, 159, 255);
            defensePlatformMessage.results.Add(defensePlatformMessageResult1);

            TriggerResultSatisfyTrigger defensePlatformMessageResult2 = new TriggerResultSatisfyTrigger();
            // Satisfies defensePlatformSelect, ending that Close prompt once the platform is
            // selected.
            defensePlatformMessageResult2.triggerStrings.Add("defensePlatformSelect");
            defensePlatformMessage.results.Add(defensePlatformMessageResult2);

            level.triggers.Add(defensePlatformMessage);

            Trigger defensePlatformMessage2 = new Trigger();
            defensePlatformMessage2.idString = "defensePlatformMessage2";
            TriggerConditionTriggersCompleted defensePlatformMessage2Condition1 = new TriggerConditionTriggersCompleted();
            // Waits on the Next of defensePlatformMessage and shows the turret instructions as a
            // Close panel, which defensePlatformMessage3 ends.
            defensePlatformMessage2Condition1.triggerStrings.Add("defensePlatformMessage");
            defensePlatformMessage2.conditions.Add(defensePlatformMessage2Condition1);

            TriggerResultDisplayMessagePanel defensePlatformMessage2Result1 = new TriggerResultDisplayMessagePanel();
            defensePlatformMessage2Result1.Init(level.levelGame);
            defensePlatformMessage2Result1.titleString = "Defense Platform";
            // "[buildClick]" is concatenated into the text as a literal token and passed through
            // unchanged.
            defensePlatformMessage2Result1.messageString = "To add a weapon to the defense platform, first click the button for either the shotgun turret or the plasma turret, then after moving the mouse over one of the upgrade nodes, (marked with circles on the unit model itself) simply " + "[buildClick]" + " to build the weapon upgrade.\n\nBuild one of the available turrets now.";
            defensePlatformMessage2Result1.buttonString = "Close";
            defensePlatformMessage2Result1.scale = 1.15f;
            defensePlatformMessage2Result1.typeText = false;
            defensePlatformMessage2Result1.typingSpeed = 90.0f;
            defensePlatformMessage2Result1.timeRemaining = 10.0f;
            defensePlatformMessage2Result1.fontSize = 0.9f;
            defensePlatformMessage2Result1.fontType = 2;
            defensePlatformMessage2Result1.infiniteTime = true;
            defensePlatformMessage2Result1.heightScale = 1.0f;
            defensePlatformMessage2.results.Add(defensePlatformMessage2Result1);

            level.triggers.Add(defensePlatformMessage2);

            Trigger defensePlatformMessage3 = new Trigger();
            defensePlatformMessage3.idString = "defensePlatformMessage3";
            TriggerConditionTriggersCompleted defensePlatformMessage3Condition1 = new TriggerConditionTriggersCompleted();
            // Waits on defensePlatformBuilt rather than on defensePlatformMessage2, so a turret
            // built before the player reads the instructions still completes this step.
            defensePlatformMessage3Condition1.triggerStrings.Add("defensePlatformBuilt");
            defensePlatformMessage3.conditions.Add(defensePlatformMessage3Condition1);

            TriggerConditionHasWeapon defensePlatformMessage3Condition2 = new TriggerConditionHasWeapon();

            // Checks the filtered player "defensePlatform1" units for a weapon, using the same
            // filter style as the highlight results rather than a fixed ID list.
            defensePlatformMessage3Condition2.updateSelectedIDs = true;
            defensePlatformMessage3Condition2.triggerUpdateSelectedIDs.entireMap = true;
            defensePlatformMessage3Condition2.triggerUpdateSelectedIDs.matchPlayer = true;
            defensePlatformMessage3Condition2.triggerUpdateSelectedIDs.matchType = true;
            defensePlatformMessage3Condition2.triggerUpdateSelectedIDs.owners.Add("player");
            defensePlatformMessage3Condition2.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            defensePlatformMessage3.conditions.Add(defensePlatformMessage3Condition2);

            TriggerResultDisplayMessagePanel defensePlatformMessage3Result1 = new TriggerResultDisplayMessagePanel();
            defensePlatformMessage3Result1.Init(level.levelGame);
            defensePlatformMessage3Result1.titleString = "Defense Platform";
            defensePlatformMessage3Result1.messageString = "If you wish to change the weapon types on an upgradable unit, it is possible to sell an upgrade module using the sell button ($) in the special selection menu, however only half of the resources spent will be refunded.";
            defensePlatformMessage3Result1.buttonString = "Next";
            defensePlatformMessage3Result1.scale = 1.15f;
            defensePlatformMessage3Result1.typeText = false;
            defensePlatformMessage3Result1.typingSpeed = 90.0f;
            defensePlatformMessage3Result1.timeRemaining = 10.0f;
            defensePlatformMessage3Result1.fontSize = 0.9f;
            defensePlatformMessage3Result1.fontType = 2;
            defensePlatformMessage3Result1.infiniteTime = true;
            defensePlatformMessage3Result1.heightScale = 1.0f;
            defensePlatformMessage3Result1.textColor = new Color(241, 227, 159, 255);
            defensePlatformMessage3.results.Add(defensePlatformMessage3Result1);

            TriggerResultSatisfyTrigger defensePlatformMessage3Result2 = new TriggerResultSatisfyTrigger();
            // Satisfies defensePlatformMessage, defensePlatformMessage2 and defensePlatformFlash
            // together. Once a turret exists, every panel and highlight of the platform section is
            // closed in one step.
            defensePlatformMessage3Result2.triggerStrings.Add("defensePlatformMessage");
            defensePlatformMessage3Result2.triggerStrings.Add("defensePlatformMessage2");
            defensePlatformMessage3Result2.triggerStrings.Add("defensePlatformFlash");
            defensePlatformMessage3.results.Add(defensePlatformMessage3Result2);

            level.triggers.Add(defensePlatformMessage3);

            Trigger otherCruisersMessage = new Trigger();
            otherCruisersMessage.idString = "otherCruisersMessage";
            TriggerConditionTriggersCompleted otherCruisersMessageCondition1 = new TriggerConditionTriggersCompleted();
            // Starts the cruiser section after the player presses Next on the selling message.
            otherCruisersMessageCondition1.triggerStrings.Add("defensePlatformMessage3");
            otherCruisersMessage.conditions.Add(otherCruisersMessageCondition1);

            TriggerResultDisplayMessagePanel otherCruisersMessageResult1 = new TriggerResultDisplayMessagePanel();
            otherCruisersMessageResult1.Init(level.levelGame);
            otherCruisersMessageResult1.titleString = "Light Cruisers";
            otherCruisersMessageResult1.messageString = "Assault and Artillery cruisers are unique to the Union faction, each with a single upgrade node. For these cruisers, you can choose between a \"specialist\" upgrade that strengthens the cruiser in accordance with their primary combat role, or a simple turret for additional damage output.";
            otherCruisersMessageResult1.buttonString = "Next";
            otherCruisersMessageResult1.scale = 1.15f;
            otherCruisersMessageResult1.typeText = false;
            otherCruisersMessageResult1.typingSpeed = 90.0f;
            otherCruisersMessageResult1.timeRemaining = 10.0f;
            otherCruisersMessageResult1.fontSize = 0.9f;
            otherCruisersMessageResult1.fontType = 2;
            otherCruisersMessageResult1.infiniteTime = true;
            otherCruisersMessageResult1.heightScale = 1.0f;
            otherCruisersMessageResult1.textColor = new Color(241, 227, 159, 255);
            otherCruisersMessage.results.Add(otherCruisersMessageResult1);

            level.triggers.Add(otherCruisersMessage);

            Trigger moveToCruiser = new Trigger();
            moveToCruiser.idString = "moveToCruiser";
            TriggerConditionTriggersCompleted moveToCruiserCondition1 = new TriggerConditionTriggersCompleted();
            // moveToCruiser and moveToCruiserMessage both wait only on otherCruisersMessage, so
            // the camera move and the cruiser swap start from the same completion.
            moveToCruiserCondition1.triggerStrings.Add("otherCruisersMessage");
            moveToCruiser.conditions.Add(moveToCruiserCondition1);

            TriggerResultCameraMove moveToCruiserResult1 = new TriggerResultCameraMove();
            CameraMoveOrder moveToCruiserOrder1 = new CameraMoveOrder();

            // Targets (0, 0, 500000), the same point where moveToCruiserMessage spawns the
            // cruiser. absoluteRotation true fixes the yaw at 0, and the zoom offset closes in to
            // (0, 75000, -75000) over 1 second.
            moveToCruiserOrder1.endPos = new Vector3(0, 0, 500000);
            moveToCruiserOrder1.endRot = new Vector3(0, 0, 0);
            moveToCruiserOrder1.absoluteRotation = true;
            moveToCruiserOrder1.speed = 100;
            moveToCruiserOrder1.zoomSpeed = 25;
            moveToCruiserOrder1.endZoom = new Vector3(0, 75000, -75000);
            moveToCruiserOrder1.useTime = true;
            moveToCruiserOrder1.time = 1f;
            moveToCruiserResult1.moveOrders.Add(moveToCruiserOrder1);

            moveToCruiser.results.Add(moveToCruiserResult1);
            level.triggers.Add(moveToCruiser);

            Trigger moveToCruiserMessage = new Trigger();
            moveToCruiserMessage.idString = "moveToCruiserMessage";
            TriggerConditionTriggersCompleted moveToCruiserMessageCondition1 = new TriggerConditionTriggersCompleted();
            moveToCruiserMessageCondition1.triggerStrings.Add("otherCruisersMessage");
            moveToCruiserMessage.conditions.Add(moveToCruiserMessageCondition1);

            TriggerResultHideInterface moveToCruiserMessageResult1 = new TriggerResultHideInterface();
            // Hides the interface and blocks input again. moveToFront unhides the interface, but
            // input is only allowed again in upgrade3Cruisers, the next AllowInput result in this
            // method.
            moveToCruiserMessageResult1.hide = true;
            moveToCruiserMessage.results.Add(moveToCruiserMessageResult1);

            TriggerResultAllowInput moveToCruiserMessageResult2 = new TriggerResultAllowInput();
            moveToCruiserMessageResult2.allow = false;
            moveToCruiserMessage.results.Add(moveToCruiserMessageResult2);

            TriggerResultDisplayMessagePanel moveToCruiserMessageResult3 = new TriggerResultDisplayMessagePanel();
            moveToCruiserMessageResult3.Init(level.levelGame);
            moveToCruiserMessageResult3.titleString = "Cruisers";
            moveToCruiserMessageResult3.messageString = "The standard heavy cruiser, like its counterpart in the Empire faction has a more complicated upgrade system. This cruiser starts out with no weapons, but has 3 sections of upgradable weapon nodes.";
            moveToCruiserMessageResult3.buttonString = "Next";
            moveToCruiserMessageResult3.scale = 1.15f;
            moveToCruiserMessageResult3.typeText = false;
            moveToCruiserMessageResult3.typingSpeed = 90.0f;
            moveToCruiserMessageResult3.timeRemaining = 10.0f;
            moveToCruiserMessageResult3.fontSize = 0.9f;
            moveToCruiserMessageResult3.fontType = 2;
            moveToCruiserMessageResult3.infiniteTime = true;
            moveToCruiserMessageResult3.heightScale = 1.0f;
            moveToCruiserMessageResult3.textColor = new Color(241, 227, 159, 255);
            moveToCruiserMessage.results.Add(moveToCruiserMessageResult3);

            // Removes every player-owned unit without explosions, including the Command Ship,
            // shipyard and platform from the first half. The selection ID lists captured at load
            // then refer to units that no longer exist.
            TriggerResultDestroyPlayerUnits moveToCruiserMessageResult4 = new TriggerResultDestroyPlayerUnits();
            moveToCruiserMessageResult4.owner = "player";
            moveToCruiserMessageResult4.causeExplosion = false;
            moveToCruiserMessage.results.Add(moveToCruiserMessageResult4);

            TriggerResultSpawnUnits moveToCruiserMessageResult5 = new TriggerResultSpawnUnits();
            // FindSolarSystemWithIndex turns level.visibleSystem into an index into
            // level.solarSystems. The systemID is read here at load and stored on the result. Each
            // spawn result in this method repeats the same lookup.
            moveToCruiserMessageResult5.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            moveToCruiserMessageResult5.number = 1;
            moveToCruiserMessageResult5.position = new Vector3(0, 0, 500000);
            // rotation is -π, a half turn. The three cruisers spawned in moveToNewCruisers2 use
            // the same facing.
            moveToCruiserMessageResult5.rotation = -MathHelper.Pi;
            moveToCruiserMessageResult5.spread = 0;
            moveToCruiserMessageResult5.owner = "player";
            moveToCruiserMessageResult5.type = "uCruiser1";
            moveToCruiserMessage.results.Add(moveToCruiserMessageResult5);

            level.triggers.Add(moveToCruiserMessage);

            Trigger moveToFront = new Trigger();
            moveToFront.idString = "moveToFront";
            TriggerConditionTriggersCompleted moveToFrontCondition1 = new TriggerConditionTriggersCompleted();
            moveToFrontCondition1.triggerStrings.Add("moveToCruiserMessage");
            // Needs both the Next on the cruiser message and the completed camera move. The same
            // pair gates moveToFrontUpgrade, moveToFrontMessage and moveToFrontMessageFlash.
            moveToFrontCondition1.triggerStrings.Add("moveToCruiser");
            moveToFront.conditions.Add(moveToFrontCondition1);

            TriggerResultHideInterface moveToFrontResult1 = new TriggerResultHideInterface();
            // Unhides the interface so the Cruiser panel tabs can be shown. Input stays blocked
            // from moveToCruiserMessage.
            moveToFrontResult1.hide = false;
            moveToFront.results.Add(moveToFrontResult1);

            TriggerResultCameraMove moveToFrontResult2 = new TriggerResultCameraMove();
            CameraMoveOrder moveToFrontOrder1 = new CameraMoveOrder();

            // The camera shifts from the cruiser at (0, 0, 500000) to (35000, 0, 495000), turning
            // π/4 with clockwise -1 and closing to a (0, 40000, -40000) zoom over 1 second.
            // moveToBack uses x -35000 and moveToMiddle z 490000 on the same cruiser.
            moveToFrontOrder1.endPos = new Vector3(35000, 0, 495000);
            moveToFrontOrder1.endRot = new Vector3(0, MathHelper.Pi / 4, 0);
            moveToFrontOrder1.clockwise = -1;
            moveToFrontOrder1.speed = 100;
            moveToFrontOrder1.zoomSpeed = 25;
            moveToFrontOrder1.endZoom = new Vector3(0, 40000, -40000);
            moveToFrontOrder1.useTime = true;
            moveToFrontOrder1.time = 1f;
            moveToFrontResult2.moveOrders.Add(moveToFrontOrder1);

            moveToFront.results.Add(moveToFrontResult2);

            //Select unit
            TriggerResultSelectUnits moveToFrontResult3 = new TriggerResultSelectUnits();
            moveToFrontResult3.updateSelectedIDs = true;
            moveToFrontResult3.triggerUpdateSelectedIDs.entireMap = true;
            moveToFrontResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            moveToFrontResult3.triggerUpdateSelectedIDs.matchType = true;
            moveToFrontResult3.triggerUpdateSelectedIDs.unitTypes.Add("uCruiser1");
            moveToFrontResult3.triggerUpdateSelectedIDs.owners.Add("player");
            // clearSelectionFirst empties the current selection before the filter picks the
            // player's "uCruiser1", so the Cruiser panel shows only that unit.
            moveToFrontResult3.clearSelectionFirst = true;
            moveToFront.results.Add(moveToFrontResult3);

            TriggerResultSetCruiserTab moveToFrontResult4 = new TriggerResultSetCruiserTab();
            // Tab 1 goes with the front-section message. The later steps use tab 3 for the rear,
            // tab 2 for the middle and tab 0 for the direction buttons.
            moveToFrontResult4.activeTabIndex = 1;
            moveToFront.results.Add(moveToFrontResult4);

            level.triggers.Add(moveToFront);

            Trigger moveToFrontUpgrade = new Trigger();
            moveToFrontUpgrade.idString = "moveToFrontUpgrade";
            TriggerConditionTriggersCompleted moveToFrontUpgradeCondition1 = new TriggerConditionTriggersCompleted();
            moveToFrontUpgradeCondition1.triggerStrings.Add("moveToCruiserMessage");
            moveToFrontUpgradeCondition1.triggerStrings.Add("moveToCruiser");
            moveToFrontUpgrade.conditions.Add(moveToFrontUpgradeCondition1);

            TriggerConditionTimer moveToFrontUpgradeCondition1b = new TriggerConditionTimer();
            // Same two conditions as moveToFront plus a 0.01-second timer. It sets tab 1 again
            // shortly after moveToFront's selection result.
            moveToFrontUpgradeCondition1b.timeRemaining = 0.01f;
            moveToFrontUpgrade.conditions.Add(moveToFrontUpgradeCondition1b);

            TriggerResultSetCruiserTab moveToFrontUpgradeResult2 = new TriggerResultSetCruiserTab();
            moveToFrontUpgradeResult2.activeTabIndex = 1;
            moveToFrontUpgrade.results.Add(moveToFrontUpgradeResult2);

            level.triggers.Add(moveToFrontUpgrade);

            Trigger moveToFrontMessage = new Trigger();
            moveToFrontMessage.idString = "moveToFrontMessage";
            TriggerConditionTriggersCompleted moveToFrontMessageCondition1 = new TriggerConditionTriggersCompleted();
            moveToFrontMessageCondition1.triggerStrings.Add("moveToCruiserMessage");
            moveToFrontMessageCondition1.triggerStrings.Add("moveToCruiser");
            moveToFrontMessage.conditions.Add(moveToFrontMessageCondition1);

            TriggerResultDisplayMessagePanel moveToFrontMessageResult1 = new TriggerResultDisplayMessagePanel();
            moveToFrontMessageResult1.Init(level.levelGame);
            moveToFrontMessageResult1.titleString = "Cruisers";
            moveToFrontMessageResult1.messageString = "The front section contains a single upgrade node with 2 possible weapon modules. The long range missile launcher module is a front facing artillery weapon, while the guided missile launcher is a shorter range support weapon.";
            moveToFrontMessageResult1.buttonString = "Next";
            moveToFrontMessageResult1.scale = 1.15f;
            moveToFrontMessageResult1.typeText = false;
            moveToFrontMessageResult1.typingSpeed = 90.0f;
            moveToFrontMessageResult1.timeRemaining = 10.0f;
            moveToFrontMessageResult1.fontSize = 0.9f;
            moveToFrontMessageResult1.fontType = 2;
            moveToFrontMessageResult1.infiniteTime = true;
            moveToFrontMessageResult1.heightScale = 1.0f;
            moveToFrontMessageResult1.textColor = new Color(241, 227, 159, 255);
            moveToFrontMessage.results.Add(moveToFrontMessageResult1);

            level.triggers.Add(moveToFrontMessage);

            Trigger moveToFrontMessageFlash = new Trigger();
            moveToFrontMessageFlash.idString = "moveToFrontMessageFlash";
            TriggerConditionTriggersCompleted moveToFrontMessageFlashCondition1 = new TriggerConditionTriggersCompleted();
            moveToFrontMessageFlashCondition1.triggerStrings.Add("moveToCruiserMessage");
            moveToFrontMessageFlashCondition1.triggerStrings.Add("moveToCruiser");
            moveToFrontMessageFlash.conditions.Add(moveToFrontMessageFlashCondition1);

            TriggerResultDisplayImage moveToFrontMessageFlashResult1 = new TriggerResultDisplayImage();
            InterfacePanel flashingPanel3 = new InterfacePanel();
            // Wide overlay at x 0.50, y = 1 - 0.1818 = 0.8182, width 0.56105614 / 2 = 0.2805 and
            // height 0.1818, so it runs from x 0.50 to 0.7805 along the bottom edge.
            // directionTabFlash reuses the same rectangle.
            flashingPanel3.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.50, 1 - wideButtonHeight, wideButtonWidth / 2, wideButtonHeight, "IB\\ButtonWideBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            flashingPanel3.visible = true;
            flashingPanel3.hasText = false;
            flashingPanel3.fontSize *= 1.25f;
            flashingPanel3.textCentered = false;
            flashingPanel3.textCenteredVert = false;
            flashingPanel3.textColor = new Color(237, 217, 127, 255);
            flashingPanel3.objectText = " ";
            flashingPanel3.flashing = true;
            flashingPanel3.flashPeriod = 0.5f;

            flashingPanel3.id = level.levelGame.FindNextNewInterfaceIndex();
            moveToFrontMessageFlashResult1.imagePanelID = flashingPanel3.id;
            level.levelGame.TriggerInterfaceObjects.Add(flashingPanel3);

            moveToFrontMessageFlashResult1.messageString = " ";
            moveToFrontMessageFlashResult1.scale = 1.0f;
            moveToFrontMessageFlashResult1.typeText = false;
            moveToFrontMessageFlashResult1.typingSpeed = 60.0f;
            moveToFrontMessageFlashResult1.timeRemaining = 20;
            // infiniteTime keeps this overlay up through the front, rear and middle steps.
            // upgradeCruiserMove satisfies moveToFrontMessageFlash once the weapons are added.
            moveToFrontMessageFlashResult1.infiniteTime = true;

            moveToFrontMessageFlash.results.Add(moveToFrontMessageFlashResult1);

            level.triggers.Add(moveToFrontMessageFlash);

            Trigger moveToBack = new Trigger();
            moveToBack.idString = "moveToBack";
            TriggerConditionTriggersCompleted moveToBackCondition1 = new TriggerConditionTriggersCompleted();
            // Waits on moveToFront's camera step and the Next on the front-section message.
            moveToBackCondition1.triggerStrings.Add("moveToFront");
            moveToBackCondition1.triggerStrings.Add("moveToFrontMessage");
            moveToBack.conditions.Add(moveToBackCondition1);

            TriggerResultCameraMove moveToBackResult1 = new TriggerResultCameraMove();
            CameraMoveOrder moveToBackOrder1 = new CameraMoveOrder();

            // Moves to (-35000, 0, 495000), the mirror of the front view across x, and turns π/2
            // with clockwise left unset. Tab 3 is set with it.
            moveToBackOrder1.endPos = new Vector3(-35000, 0, 495000);
            moveToBackOrder1.endRot = new Vector3(0, MathHelper.Pi / 2, 0);
            moveToBackOrder1.speed = 100;
            moveToBackOrder1.zoomSpeed = 25;
            moveToBackOrder1.endZoom = new Vector3(0, 40000, -40000);
            moveToBackOrder1.useTime = true;
            moveToBackOrder1.time = 1f;
            moveToBackResult1.moveOrders.Add(moveToBackOrder1);

            moveToBack.results.Add(moveToBackResult1);

            TriggerResultSetCruiserTab moveToBackResult2 = new TriggerResultSetCruiserTab();
            moveToBackResult2.activeTabIndex = 3;
            moveToBack.results.Add(moveToBackResult2);

            level.triggers.Add(moveToBack);

            Trigger moveToBackMessage = new Trigger();
            moveToBackMessage.idString = "moveToBackMessage";
            TriggerConditionTriggersCompleted moveToBackMessageCondition1 = new TriggerConditionTriggersCompleted();
            // Same pair as moveToBack, so the rear-section text appears with the camera move.
            moveToBackMessageCondition1.triggerStrings.Add("moveToFront");
            moveToBackMessageCondition1.triggerStrings.Add("moveToFrontMessage");
            moveToBackMessage.conditions.Add(moveToBackMessageCondition1);

            TriggerResultDisplayMessagePanel moveToBackMessageResult1 = new TriggerResultDisplayMessagePanel();
            moveToBackMessageResult1.Init(level.levelGame);
            moveToBackMessageResult1.titleString = "Cruisers";
            moveToBackMessageResult1.messageString = "The rear section contains a single upgrade node with 3 possible utility modules: a reactor to unlock the speed boost ability, a repair hangar, and scanners that increase the cruiser's range.";
            moveToBackMessageResult1.buttonString = "Next";
            moveToBackMessageResult1.scale = 1.15f;
            moveToBackMessageResult1.typeText = false;
            moveToBackMessageResult1.typingSpeed = 90.0f;
            moveToBackMessageResult1.timeRemaining = 10.0f;
            moveToBackMessageResult1.fontSize = 0.9f;
            moveToBackMessageResult1.fontType = 2;
            moveToBackMessageResult1.infiniteTime = true;
            moveToBackMessageResult1.heightScale = 1.0f;
            moveToBackMessageResult1.textColor = new Color(241, 227, 159, 255);
            moveToBackMessage.results.Add(moveToBackMessageResult1);

            level.triggers.Add(moveToBackMessage);

            Trigger moveToMiddle = new Trigger();
            moveToMiddle.idString = "moveToMiddle";
            TriggerConditionTriggersCompleted moveToMiddleCondition1 = new TriggerConditionTriggersCompleted();
            // Waits on the rear camera step and the Next on the rear message.
            moveToMiddleCondition1.triggerStrings.Add("moveToBack");
            moveToMiddleCondition1.triggerStrings.Add("moveToBackMessage");
            moveToMiddle.conditions.Add(moveToMiddleCondition1);

            TriggerResultCameraMove moveToMiddleResult1 = new TriggerResultCameraMove();
            CameraMoveOrder moveToMiddleOrder1 = new CameraMoveOrder();

            // Moves to (0, 0, 490000), 10000 short of the cruiser along z, turning π/4 with
            // clockwise -1. Tab 2 is set with it.
            moveToMiddleOrder1.endPos = new Vector3(0, 0, 490000);
            moveToMiddleOrder1.endRot = new Vector3(0, MathHelper.Pi / 4, 0);
            moveToMiddleOrder1.clockwise = -1;
            moveToMiddleOrder1.speed = 100;
            moveToMiddleOrder1.zoomSpeed = 25;
            moveToMiddleOrder1.endZoom = new Vector3(0, 40000, -40000);
            moveToMiddleOrder1.useTime = true;
            moveToMiddleOrder1.time = 1f;
            moveToMiddleResult1.moveOrders.Add(moveToMiddleOrder1);

            moveToMiddle.results.Add(moveToMiddleResult1);

            TriggerResultSetCruiserTab moveToMiddleResult2 = new TriggerResultSetCruiserTab();
            moveToMiddleResult2.activeTabIndex = 2;
            moveToMiddle.results.Add(moveToMiddleResult2);

            level.triggers.Add(moveToMiddle);

            Trigger moveToMiddleMessage = new Trigger();
            moveToMiddleMessage.idString = "moveToMiddleMessage";
            TriggerConditionTriggersCompleted moveToMiddleMessageCondition1 = new TriggerConditionTriggersCompleted();
            moveToMiddleMessageCondition1.triggerStrings.Add("moveToBack");
            moveToMiddleMessageCondition1.triggerStrings.Add("moveToBackMessage");
            moveToMiddleMessage.conditions.Add(moveToMiddleMessageCondition1);

            TriggerResultDisplayMessagePanel moveToMiddleMessageResult1 = new TriggerResultDisplayMessagePanel();
            moveToMiddleMessageResult1.Init(level.levelGame);
            moveToMiddleMessageResult1.titleString = "Cruisers";
            moveToMiddleMessageResult1.messageString = "The middle section contains the primary weapons for the cruiser, each node can be upgraded with an anti-fighter turret, an anti-frigate turret, or a guided missile launcher.";
            moveToMiddleMessageResult1.buttonString = "Next";
            moveToMiddleMessageResult1.scale = 1.15f;
            moveToMiddleMessageResult1.typeText = false;
            moveToMiddleMessageResult1.typingSpeed = 90.0f;
            moveToMiddleMessageResult1.timeRemaining = 10.0f;
            moveToMiddleMessageResult1.fontSize = 0.9f;
            moveToMiddleMessageResult1.fontType = 2;
            moveToMiddleMessageResult1.infiniteTime = true;
            moveToMiddleMessageResult1.heightScale = 1.0f;
            moveToMiddleMessageResult1.textColor = new Color(241, 227, 159, 255);
            moveToMiddleMessage.results.Add(moveToMiddleMessageResult1);

            level.triggers.Add(moveToMiddleMessage);
            //Add in the new weapons

            Trigger upgradeCruiserMove = new Trigger();
            upgradeCruiserMove.idString = "upgradeCruiserMove";
            TriggerConditionTriggersCompleted upgradeCruiserMoveCondition1 = new TriggerConditionTriggersCompleted();
            // Waits on the middle camera step and the Next on the middle message.
            // upgradeCruiserMessage and upgradeCruiserMessage2 share this same pair.
            upgradeCruiserMoveCondition1.triggerStrings.Add("moveToMiddle");
            upgradeCruiserMoveCondition1.triggerStrings.Add("moveToMiddleMessage");
            upgradeCruiserMove.conditions.Add(upgradeCruiserMoveCondition1);

            TriggerResultCameraMove upgradeCruiserMoveResult1 = new TriggerResultCameraMove();
            CameraMoveOrder upgradeCruiserMoveOrder1 = new CameraMoveOrder();

            // Pulls back to a (0, 200000, -200000) zoom at (0, 0, 450000) over 1 second, with
            // clockwise 1, the only order that sets it to 1.
            upgradeCruiserMoveOrder1.endPos = new Vector3(0, 0, 450000);
            upgradeCruiserMoveOrder1.endRot = new Vector3(0, 0, 0);
            upgradeCruiserMoveOrder1.clockwise = 1;
            upgradeCruiserMoveOrder1.speed = 100;
            upgradeCruiserMoveOrder1.zoomSpeed = 25;
            upgradeCruiserMoveOrder1.endZoom = new Vector3(0, 200000, -200000);
            upgradeCruiserMoveOrder1.useTime = true;
            upgradeCruiserMoveOrder1.time = 1f;
            upgradeCruiserMoveResult1.moveOrders.Add(upgradeCruiserMoveOrder1);

            upgradeCruiserMove.results.Add(upgradeCruiserMoveResult1);

            TriggerResultSetCruiserTab upgradeCruiserMoveResult2 = new TriggerResultSetCruiserTab();
            upgradeCruiserMoveResult2.activeTabIndex = 2;
            upgradeCruiserMove.results.Add(upgradeCruiserMoveResult2);

            TriggerResultUpgradeUnits upgradeCruiserMoveResult3 = new TriggerResultUpgradeUnits();
            upgradeCruiserMoveResult3.updateSelectedIDs = true;
            upgradeCruiserMoveResult3.triggerUpdateSelectedIDs.entireMap = true;
            upgradeCruiserMoveResult3.triggerUpdateSelectedIDs.matchType = true;
            upgradeCruiserMoveResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            upgradeCruiserMoveResult3.triggerUpdateSelectedIDs.unitTypes.Add("uCruiser1");
            upgradeCruiserMoveResult3.triggerUpdateSelectedIDs.owners.Add("player");
            // Three upgrade results fit the player's "uCruiser1" instantly: type 1 twice and type
            // 2 three times at (0, 0, -100000), then type 3 six times at (0, 0, 100000), 11
            // upgrades in all. usesOffsetPos is false on each.
            upgradeCruiserMoveResult3.upgradeType = 1;
            upgradeCruiserMoveResult3.upgradeCount = 2;
            upgradeCruiserMoveResult3.upgradePosition = new Vector3(0, 0, -100000);
            upgradeCruiserMoveResult3.usesOffsetPos = false;
            upgradeCruiserMoveResult3.buildsInstantly = true;
            upgradeCruiserMove.results.Add(upgradeCruiserMoveResult3);

            //Middle weapons

            TriggerResultUpgradeUnits upgradeCruiserMoveResult4 = new TriggerResultUpgradeUnits();
            upgradeCruiserMoveResult4.updateSelectedIDs = true;
            upgradeCruiserMoveResult4.triggerUpdateSelectedIDs.entireMap = true;
            upgradeCruiserMoveResult4.triggerUpdateSelectedIDs.matchType = true;
            upgradeCruiserMoveResult4.triggerUpdateSelectedIDs.matchPlayer = true;
            upgradeCruiserMoveResult4.triggerUpdateSelectedIDs.unitTypes.Add("uCruiser1");
            upgradeCruiserMoveResult4.triggerUpdateSelectedIDs.owners.Add("player");
            upgradeCruiserMoveResult4.upgradeType = 2;
            upgradeCruiserMoveResult4.upgradeCount = 3;
            upgradeCruiserMoveResult4.upgradePosition = new Vector3(0, 0, -100000);
            upgradeCruiserMoveResult4.usesOffsetPos = false;
            upgradeCruiserMoveResult4.buildsInstantly = true;
            upgradeCruiserMove.results.Add(upgradeCruiserMoveResult4);

            TriggerResultUpgradeUnits upgradeCruiserMoveResult5 = new TriggerResultUpgradeUnits();
            upgradeCruiserMoveResult5.updateSelectedIDs = true;
            upgradeCruiserMoveResult5.triggerUpdateSelectedIDs.entireMap = true;
            upgradeCruiserMoveResult5.triggerUpdateSelectedIDs.matchType = true;
            upgradeCruiserMoveResult5.triggerUpdateSelectedIDs.matchPlayer = true;
            upgradeCruiserMoveResult5.triggerUpdateSelectedIDs.unitTypes.Add("uCruiser1");
            upgradeCruiserMoveResult5.triggerUpdateSelectedIDs.owners.Add("player");
            upgradeCruiserMoveResult5.upgradeType = 3;
            upgradeCruiserMoveResult5.upgradeCount = 6;
            upgradeCruiserMoveResult5.upgradePosition = new Vector3(0, 0, 100000);
            upgradeCruiserMoveResult5.usesOffsetPos = false;
            upgradeCruiserMoveResult5.buildsInstantly = true;
            upgradeCruiserMove.results.Add(upgradeCruiserMoveResult5);

            //Add enemy ships here

            TriggerResultSpawnUnits upgradeCruiserMoveResult6 = new TriggerResultSpawnUnits();
            // Two enemy "frigate1Group" spawns on the cruiser's z axis: one at z 750000, 250000
            // past the cruiser's 500000, and one at z 350000, 150000 on the other side.
            upgradeCruiserMoveResult6.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            upgradeCruiserMoveResult6.number = 1;
            upgradeCruiserMoveResult6.position = new Vector3(0, 0, 750000);
            upgradeCruiserMoveResult6.owner = "enemy";
            upgradeCruiserMoveResult6.type = "frigate1Group";
            upgradeCruiserMove.results.Add(upgradeCruiserMoveResult6);

            TriggerResultSpawnUnits upgradeCruiserMoveResult7 = new TriggerResultSpawnUnits();
            upgradeCruiserMoveResult7.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            upgradeCruiserMoveResult7.number = 1;
            upgradeCruiserMoveResult7.position = new Vector3(0, 0, 350000);
            upgradeCruiserMoveResult7.owner = "enemy";
            upgradeCruiserMoveResult7.type = "frigate1Group";
            upgradeCruiserMove.results.Add(upgradeCruiserMoveResult7);

            TriggerResultOrderUnits upgradeCruiserMoveResult8 = new TriggerResultOrderUnits();
            // attackMove toward (0, 0, 500000), the cruiser's spawn point. The filter picks every
            // enemy "frigate1Group", so both groups spawned just above are included, and so would
            // any other enemy unit of that type.
            upgradeCruiserMoveResult8.orderType = "attackMove";
            upgradeCruiserMoveResult8.destination = new Vector3(0, 0, 500000);
            upgradeCruiserMoveResult8.updateSelectedIDs = true;
            upgradeCruiserMoveResult8.triggerUpdateSelectedIDs.entireMap = true;
            upgradeCruiserMoveResult8.triggerUpdateSelectedIDs.matchType = true;
            upgradeCruiserMoveResult8.triggerUpdateSelectedIDs.matchPlayer = true;
            upgradeCruiserMoveResult8.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            upgradeCruiserMoveResult8.triggerUpdateSelectedIDs.owners.Add("enemy");
            upgradeCruiserMove.results.Add(upgradeCruiserMoveResult8);

            TriggerResultSatisfyTrigger upgradeCruiserMoveResult9 = new TriggerResultSatisfyTrigger();
            // Removes the wide overlay that has been up since the front step.
            upgradeCruiserMoveResult9.triggerStrings.Add("moveToFrontMessageFlash");
            upgradeCruiserMove.results.Add(upgradeCruiserMoveResult9);

            level.triggers.Add(upgradeCruiserMove);

            Trigger upgradeCruiserMessage = new Trigger();
            upgradeCruiserMessage.idString = "upgradeCruiserMessage";
            TriggerConditionTriggersCompleted upgradeCruiserMessageCondition1 = new TriggerConditionTriggersCompleted();
            upgradeCruiserMessageCondition1.triggerStrings.Add("moveToMiddle");
            upgradeCruiserMessageCondition1.triggerStrings.Add("moveToMiddleMessage");
            upgradeCruiserMessage.conditions.Add(upgradeCruiserMessageCondition1);

            TriggerResultDisplayMessagePanel upgradeCruiserMessageResult1 = new TriggerResultDisplayMessagePanel();
            upgradeCruiserMessageResult1.Init(level.levelGame);
            upgradeCruiserMessageResult1.titleString = "Cruisers";
            upgradeCruiserMessageResult1.messageString = "Note that the first 2 types of turrets can only fire at enemies on one side of the cruiser. Missile launchers can attack targets in any direction, however they are less powerful than the standard turrets.\n\nWhen selected, any weapons with limited attack angles will display white lines to show their firing cones.";
            // A Close panel that starts with the enemy waves. upgradeCruiserMessage2 shows the
            // same text with a Next button and satisfies this trigger.
            upgradeCruiserMessageResult1.buttonString = "Close";
            upgradeCruiserMessageResult1.scale = 1.15f;
            upgradeCruiserMessageResult1.typeText = false;
            upgradeCruiserMessageResult1.typingSpeed = 90.0f;
            upgradeCruiserMessageResult1.timeRemaining = 10.0f;
            upgradeCruiserMessageResult1.fontSize = 0.9f;
            upgradeCruiserMessageResult1.fontType = 2;
            upgradeCruiserMessageResult1.infiniteTime = true;
            upgradeCruiserMessageResult1.heightScale = 1.0f;
            upgradeCruiserMessageResult1.textColor = new Color(241, 227, 159, 255);
            upgradeCruiserMessage.results.Add(upgradeCruiserMessageResult1);

            level.triggers.Add(upgradeCruiserMessage);

            //Only when all enemy frigates have been destroyed
            Trigger upgradeCruiserMessage2 = new Trigger();
            upgradeCruiserMessage2.idString = "upgradeCruiserMessage2";
            TriggerConditionTriggersCompleted upgradeCruiserMessage2Condition1 = new TriggerConditionTriggersCompleted();
            upgradeCruiserMessage2Condition1.triggerStrings.Add("moveToMiddle");
            upgradeCruiserMessage2Condition1.triggerStrings.Add("moveToMiddleMessage");
            upgradeCruiserMessage2.conditions.Add(upgradeCruiserMessage2Condition1);

            // Filters enemy "frigate1Group" units. This is the same filter the attackMove order
            // above uses, so it covers the frigates spawned in upgradeCruiserMove.
            TriggerConditionUnitsDestroyed upgradeCruiserMessage2Condition2 = new TriggerConditionUnitsDestroyed();
            upgradeCruiserMessage2Condition2.updateSelectedIDs = true;
            upgradeCruiserMessage2Condition2.triggerUpdateSelectedIDs.entireMap = true;
            upgradeCruiserMessage2Condition2.triggerUpdateSelectedIDs.matchPlayer = true;
            upgradeCruiserMessage2Condition2.triggerUpdateSelectedIDs.matchType = true;
            upgradeCruiserMessage2Condition2.triggerUpdateSelectedIDs.unitTypes.Add("frigate1Group");
            upgradeCruiserMessage2Condition2.triggerUpdateSelectedIDs.owners.Add("enemy");
            upgradeCruiserMessage2.conditions.Add(upgradeCruiserMessage2Condition2);

            TriggerResultDisplayMessagePanel upgradeCruiserMessage2Result1 = new TriggerResultDisplayMessagePanel();
            upgradeCruiserMessage2Result1.Init(level.levelGame);
            upgradeCruiserMessage2Result1.titleString = "Cruisers";
            upgradeCruiserMessage2Result1.messageString = "Note that the first 2 types of turrets can only fire at enemies on one side of the cruiser. Missile launchers can attack targets in any direction, however they are less powerful than the standard turrets.\n\nWhen selected, any weapons with limited attack angles will display white lines to show their firing cones.";
            upgradeCruiserMessage2Result1.buttonString = "Next";
            upgradeCruiserMessage2Result1.scale = 1.15f;
            upgradeCruiserMessage2Result1.typeText = false;
            upgradeCruiserMessage2Result1.typingSpeed = 90.0f;
            upgradeCruiserMessage2Result1.timeRemaining = 10.0f;
            upgradeCruiserMessage2Result1.fontSize = 0.9f;
            upgradeCruiserMessage2Result1.fontType = 2;
            upgradeCruiserMessage2Result1.infiniteTime = true;
            upgradeCruiserMessage2Result1.heightScale = 1.0f;
            upgradeCruiserMessage2Result1.textColor = new Color(241, 227, 159, 255);
            upgradeCruiserMessage2.results.Add(upgradeCruiserMessage2Result1);

            TriggerResultSatisfyTrigger upgradeCruiserMessage2Result2 = new TriggerResultSatisfyTrigger();
            // Replaces the Close version of the turret note with this Next version once the
            // frigates are gone. directionTabFlash, upgradeCruiserMessage3 and
            // upgradeCruiserMessage3Move all wait on this trigger.
            upgradeCruiserMessage2Result2.triggerStrings.Add("upgradeCruiserMessage");
            upgradeCruiserMessage2.results.Add(upgradeCruiserMessage2Result2);

            level.triggers.Add(upgradeCruiserMessage2);

            //Direction buttons
            Trigger directionTabFlash = new Trigger();
            directionTabFlash.idString = "directionTabFlash";
            TriggerConditionTriggersCompleted directionTabFlashCondition1 = new TriggerConditionTriggersCompleted();
            directionTabFlashCondition1.triggerStrings.Add("upgradeCruiserMessage2");
            directionTabFlash.conditions.Add(directionTabFlashCondition1);

            TriggerResultDisplayImage directionTabFlashResult1 = new TriggerResultDisplayImage();
            InterfacePanel flashingPanel4 = new InterfacePanel();
            // Same rectangle as flashingPanel3 (x 0.50, y 0.8182, 0.2805 × 0.1818) in a new panel
            // with a new id, since the earlier wide overlay's result has already been satisfied.
            flashingPanel4.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.50, 1 - wideButtonHeight, wideButtonWidth / 2, wideButtonHeight, "IB\\ButtonWideBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            flashingPanel4.visible = true;
            flashingPanel4.hasText = false;
            flashingPanel4.fontSize *= 1.25f;
            flashingPanel4.textCentered = false;
            flashingPanel4.textCenteredVert = false;
            flashingPanel4.textColor = new Color(237, 217, 127, 255);
            flashingPanel4.objectText = " ";
            flashingPanel4.flashing = true;
            flashingPanel4.flashPeriod = 0.5f;

            flashingPanel4.id = level.levelGame.FindNextNewInterfaceIndex();
            directionTabFlashResult1.imagePanelID = flashingPanel4.id;
            level.levelGame.TriggerInterfaceObjects.Add(flashingPanel4);

            directionTabFlashResult1.messageString = " ";
            directionTabFlashResult1.scale = 1.0f;
            directionTabFlashResult1.typeText = false;
            directionTabFlashResult1.typingSpeed = 60.0f;
            directionTabFlashResult1.timeRemaining = 20;
            // Stays up until endDirectionFlash satisfies directionTabFlash after the player
            // presses Next on the direction message.
            directionTabFlashResult1.infiniteTime = true;

            directionTabFlash.results.Add(directionTabFlashResult1);

            level.triggers.Add(directionTabFlash);

            Trigger upgradeCruiserMessage3 = new Trigger();
            upgradeCruiserMessage3.idString = "upgradeCruiserMessage3";
            TriggerConditionTriggersCompleted upgradeCruiserMessage3Condition1 = new TriggerConditionTriggersCompleted();
            // Explains the preferred attack direction. endDirectionFlash and moveToNewCruisers1
            // both wait on its Next.
            upgradeCruiserMessage3Condition1.triggerStrings.Add("upgradeCruiserMessage2");
            upgradeCruiserMessage3.conditions.Add(upgradeCruiserMessage3Condition1);

            TriggerResultDisplayMessagePanel upgradeCruiserMessage3Result1 = new TriggerResultDisplayMessagePanel();
            upgradeCruiserMessage3Result1.Init(level.levelGame);
            upgradeCruiserMessage3Result1.titleString = "Cruisers";
            upgradeCruiserMessage3Result1.messageString = "You may have noticed that the Cruiser's selection circle has an extra semicircle on one side. This represents the Cruiser's preferred attack direction. Depending on how you've configured your cruiser and what enemies you're facing, you may wish to change which direction the cruiser will face when engaging enemy units.\n\nTo do this, use the direction arrow buttons in the first tab of the Cruiser panel below.";
            upgradeCruiserMessage3Result1.buttonString = "Next";
            upgradeCruiserMessage3Result1.scale = 1.15f;
            upgradeCruiserMessage3Result1.typeText = false;
            upgradeCruiserMessage3Result1.typingSpeed = 90.0f;
            upgradeCruiserMessage3Result1.timeRemaining = 10.0f;
            upgradeCruiserMessage3Result1.fontSize = 0.9f;
            upgradeCruiserMessage3Result1.fontType = 2;
            upgradeCruiserMessage3Result1.infiniteTime = true;
            upgradeCruiserMessage3Result1.heightScale = 1.0f;
            upgradeCruiserMessage3Result1.textColor = new Color(241, 227, 159, 255);
            upgradeCruiserMessage3.results.Add(upgradeCruiserMessage3Result1);

            level.triggers.Add(upgradeCruiserMessage3);

            //Move to the new location
            Trigger upgradeCruiserMessage3Move = new Trigger();
            upgradeCruiserMessage3Move.idString = "upgradeCruiserMessage3Move";
            TriggerConditionTriggersCompleted upgradeCruiserMessage3MoveCondition1 = new TriggerConditionTriggersCompleted();
            upgradeCruiserMessage3MoveCondition1.triggerStrings.Add("upgradeCruiserMessage2");
            upgradeCruiserMessage3Move.conditions.Add(upgradeCruiserMessage3MoveCondition1);

            TriggerResultCameraMove upgradeCruiserMessage3MoveResult1 = new TriggerResultCameraMove();
            CameraMoveOrder upgradeCruiserMessage3MoveOrder1 = new CameraMoveOrder();

            // Moves back in to (0, 0, 490000) with a (0, 150000, -150000) zoom in 0.5 seconds, and
            // the tab 0 result below switches the Cruiser panel to the direction buttons.
            upgradeCruiserMessage3MoveOrder1.endPos = new Vector3(0, 0, 490000);
            upgradeCruiserMessage3MoveOrder1.endRot = new Vector3(0, 0, 0);
            upgradeCruiserMessage3MoveOrder1.clockwise = -1;
            upgradeCruiserMessage3MoveOrder1.speed = 100;
            upgradeCruiserMessage3MoveOrder1.zoomSpeed = 25;
            upgradeCruiserMessage3MoveOrder1.endZoom = new Vector3(0, 150000, -150000);
            upgradeCruiserMessage3MoveOrder1.useTime = true;
            upgradeCruiserMessage3MoveOrder1.time = 0.5f;
            upgradeCruiserMessage3MoveResult1.moveOrders.Add(upgradeCruiserMessage3MoveOrder1);

            upgradeCruiserMessage3Move.results.Add(upgradeCruiserMessage3MoveResult1);

            TriggerResultSetCruiserTab upgradeCruiserMessage3MoveResult2 = new TriggerResultSetCruiserTab();
            upgradeCruiserMessage3MoveResult2.activeTabIndex = 0;
            upgradeCruiserMessage3Move.results.Add(upgradeCruiserMessage3MoveResult2);

            level.triggers.Add(upgradeCruiserMessage3Move);

            Trigger endDirectionFlash = new Trigger();
            endDirectionFlash.idString = "endDirectionFlash";
            TriggerConditionTriggersCompleted endDirectionFlashCondition1 = new TriggerConditionTriggersCompleted();
            endDirectionFlashCondition1.triggerStrings.Add("upgradeCruiserMessage3");
            endDirectionFlash.conditions.Add(endDirectionFlashCondition1);

            TriggerResultHideInterface endDirectionFlashResult1 = new TriggerResultHideInterface();
            // Hides the interface again and turns fog off, so the enemy groups spawned by
            // moveToNewCruisers1 are on view during the camera tour. upgrade3Cruisers shows the
            // interface again.
            endDirectionFlashResult1.hide = true;
            endDirectionFlash.results.Add(endDirectionFlashResult1);

            TriggerResultToggleFog endDirectionFlashResult2 = new TriggerResultToggleFog();
            endDirectionFlashResult2.fogOn = false;
            endDirectionFlash.results.Add(endDirectionFlashResult2);

            TriggerResultSatisfyTrigger endDirectionFlashResult3 = new TriggerResultSatisfyTrigger();
            // Removes the second wide overlay when the direction message is closed.
            endDirectionFlashResult3.triggerStrings.Add("directionTabFlash");
            endDirectionFlash.results.Add(endDirectionFlashResult3);

            level.triggers.Add(endDirectionFlash);

            Trigger moveToNewCruisers1 = new Trigger();
            moveToNewCruisers1.idString = "moveToNewCruisers1";
            TriggerConditionTriggersCompleted moveToNewCruisers1Condition1 = new TriggerConditionTriggersCompleted();
            // Waits on the same Next as endDirectionFlash, so hiding, fog removal and the enemy
            // spawns all start from one completion.
            moveToNewCruisers1Condition1.triggerStrings.Add("upgradeCruiserMessage3");
            moveToNewCruisers1.conditions.Add(moveToNewCruisers1Condition1);

            TriggerResultCameraMove moveToNewCruisers1Result1 = new TriggerResultCameraMove();
            CameraMoveOrder moveToNewCruisers1Order1 = new CameraMoveOrder();

            // The camera jumps to the left group's spawn point (-700000, 0, -700000) over 2
            // seconds with absolute yaw 0.
            moveToNewCruisers1Order1.endPos = new Vector3(-700000, 0, -700000);
            moveToNewCruisers1Order1.endRot = new Vector3(0, 0, 0);
            moveToNewCruisers1Order1.absoluteRotation = true;
            moveToNewCruisers1Order1.speed = 100;
            moveToNewCruisers1Order1.zoomSpeed = 25;
            moveToNewCruisers1Order1.endZoom = new Vector3(0, 200000, -200000);
            moveToNewCruisers1Order1.useTime = true;
            moveToNewCruisers1Order1.time = 2f;
            moveToNewCruisers1Result1.moveOrders.Add(moveToNewCruisers1Order1);

            moveToNewCruisers1.results.Add(moveToNewCruisers1Result1);

            TriggerResultSpawnUnits moveToNewCruisers1Result2 = new TriggerResultSpawnUnits();
            moveToNewCruisers1Result2.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            // Three enemy groups spread across the far side of the map: 3 "frigate4GroupU" at
            // (-700000, 0, -700000), 2 "defensePlatform1" at (0, 0, -800000), and 4
            // "UHeavyFighterGroup" at (700000, 0, -700000).
            moveToNewCruisers1Result2.number = 3;
            moveToNewCruisers1Result2.position = new Vector3(-700000, 0, -700000);
            moveToNewCruisers1Result2.owner = "enemy";
            moveToNewCruisers1Result2.type = "frigate4GroupU";
            moveToNewCruisers1.results.Add(moveToNewCruisers1Result2);

            TriggerResultSpawnUnits moveToNewCruisers1Result3 = new TriggerResultSpawnUnits();
            moveToNewCruisers1Result3.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            moveToNewCruisers1Result3.number = 2;
            moveToNewCruisers1Result3.position = new Vector3(0, 0, -800000);
            moveToNewCruisers1Result3.owner = "enemy";
            moveToNewCruisers1Result3.type = "defensePlatform1";
            moveToNewCruisers1.results.Add(moveToNewCruisers1Result3);

            // The stance and upgrade results filter enemy "defensePlatform1" units and are listed
            // after the platform spawn. Read in list order, the platforms exist when these results
            // look for them.
            TriggerResultSetUnitStance moveToNewCruisers1Result4 = new TriggerResultSetUnitStance();
            moveToNewCruisers1Result4.updateSelectedIDs = true;
            moveToNewCruisers1Result4.triggerUpdateSelectedIDs.entireMap = true;
            moveToNewCruisers1Result4.triggerUpdateSelectedIDs.matchPlayer = true;
            moveToNewCruisers1Result4.triggerUpdateSelectedIDs.matchType = true;
            moveToNewCruisers1Result4.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            moveToNewCruisers1Result4.triggerUpdateSelectedIDs.owners.Add("enemy");
            moveToNewCruisers1Result4.stance = "holdPosition";
            moveToNewCruisers1.results.Add(moveToNewCruisers1Result4);

            TriggerResultUpgradeUnits moveToNewCruisers1Result5 = new TriggerResultUpgradeUnits();
            moveToNewCruisers1Result5.updateSelectedIDs = true;
            moveToNewCruisers1Result5.triggerUpdateSelectedIDs.entireMap = true;
            moveToNewCruisers1Result5.triggerUpdateSelectedIDs.matchType = true;
            moveToNewCruisers1Result5.triggerUpdateSelectedIDs.matchPlayer = true;
            moveToNewCruisers1Result5.triggerUpdateSelectedIDs.unitTypes.Add("defensePlatform1");
            moveToNewCruisers1Result5.triggerUpdateSelectedIDs.owners.Add("enemy");
            // Fits type 2 twice at (0, 0, -100000) instantly on each enemy platform. This is the
            // same upgrade type used for the player cruiser's middle section.
            moveToNewCruisers1Result5.upgradeType = 2;
            moveToNewCruisers1Result5.upgradeCount = 2;
            moveToNewCruisers1Result5.upgradePosition = new Vector3(0, 0, -100000);
            moveToNewCruisers1Result5.usesOffsetPos = false;
            moveToNewCruisers1Result5.buildsInstantly = true;
            moveToNewCruisers1.results.Add(moveToNewCruisers1Result5);

            TriggerResultSpawnUnits moveToNewCruisers1Result6 = new TriggerResultSpawnUnits();
            moveToNewCruisers1Result6.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            moveToNewCruisers1Result6.number = 4;
            moveToNewCruisers1Result6.position = new Vector3(700000, 0, -700000);
            moveToNewCruisers1Result6.owner = "enemy";
            moveToNewCruisers1Result6.type = "UHeavyFighterGroup";
            moveToNewCruisers1.results.Add(moveToNewCruisers1Result6);

            level.triggers.Add(moveToNewCruisers1);

            //Destroy the player units
            Trigger moveToNewCruisers2 = new Trigger();
            moveToNewCruisers2.idString = "moveToNewCruisers2";
            TriggerConditionTriggersCompleted moveToNewCruisers2Condition1 = new TriggerConditionTriggersCompleted();
            // Waits on moveToNewCruisers1, so the player's upgraded cruiser is removed only after
            // the enemy groups are in place.
            moveToNewCruisers2Condition1.triggerStrings.Add("moveToNewCruisers1");
            moveToNewCruisers2.conditions.Add(moveToNewCruisers2Condition1);

            // Removes the single upgraded cruiser, and anything else the player owns, before three
            // fresh cruisers are spawned. No upgrade result in this method targets the new ones.
            TriggerResultDestroyPlayerUnits moveToNewCruisers2Result1 = new TriggerResultDestroyPlayerUnits();
            moveToNewCruisers2Result1.owner = "player";
            moveToNewCruisers2Result1.causeExplosion = false;
            moveToNewCruisers2.results.Add(moveToNewCruisers2Result1);

            TriggerResultSpawnUnits moveToNewCruisers2Result2 = new TriggerResultSpawnUnits();
            moveToNewCruisers2Result2.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            moveToNewCruisers2Result2.number = 1;
            // Three cruisers in a row at z -200000, at x 150000, 0 and -150000, spaced 150000
            // apart and facing -π like the earlier cruiser.
            moveToNewCruisers2Result2.position = new Vector3(150000, 0, -200000);
            moveToNewCruisers2Result2.rotation = -MathHelper.Pi;
            moveToNewCruisers2Result2.spread = 0;
            moveToNewCruisers2Result2.owner = "player";
            moveToNewCruisers2Result2.type = "uCruiser1";
            moveToNewCruisers2.results.Add(moveToNewCruisers2Result2);

            TriggerResultSpawnUnits moveToNewCruisers2Result3 = new TriggerResultSpawnUnits();
            moveToNewCruisers2Result3.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            moveToNewCruisers2Result3.number = 1;
            moveToNewCruisers2Result3.position = new Vector3(0, 0, -200000);
            moveToNewCruisers2Result3.rotation = -MathHelper.Pi;
            moveToNewCruisers2Result3.spread = 0;
            moveToNewCruisers2Result3.owner = "player";
            moveToNewCruisers2Result3.type = "uCruiser1";
            moveToNewCruisers2.results.Add(moveToNewCruisers2Result3);

            TriggerResultSpawnUnits moveToNewCruisers2Result4 = new TriggerResultSpawnUnits();
            moveToNewCruisers2Result4.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            moveToNewCruisers2Result4.number = 1;
            moveToNewCruisers2Result4.position = new Vector3(-150000, 0, -200000);
            moveToNewCruisers2Result4.rotation = -MathHelper.Pi;
            moveToNewCruisers2Result4.spread = 0;
            moveToNewCruisers2Result4.owner = "player";
            moveToNewCruisers2Result4.type = "uCruiser1";
            moveToNewCruisers2.results.Add(moveToNewCruisers2Result4);

            //This move moves the camera in a rotisserie-style plan that encircles the enemy units.
            TriggerResultCameraMove moveToNewCruisers2Result5 = new TriggerResultCameraMove();
            //First look at the first group
            CameraMoveOrder moveToNewCruisers2Order1 = new CameraMoveOrder();
            // The tour has seven orders of 2 seconds each, 14 seconds in all. This first one sets
            // absolute yaw 0 at the left group, matching where moveToNewCruisers1 left the camera.
            moveToNewCruisers2Order1.endPos = new Vector3(-700000, 0, -700000);
            moveToNewCruisers2Order1.endRot = new Vector3(0, 0, 0);
            moveToNewCruisers2Order1.absoluteRotation = true;
            moveToNewCruisers2Order1.speed = 100;
            moveToNewCruisers2Order1.zoomSpeed = 25;
            moveToNewCruisers2Order1.endZoom = new Vector3(0, 200000, -200000);
            moveToNewCruisers2Order1.useTime = true;
            moveToNewCruisers2Order1.time = 2f;
            moveToNewCruisers2Result5.moveOrders.Add(moveToNewCruisers2Order1);

            //Rotisserie
            CameraMoveOrder moveToNewCruisers2Order2 = new CameraMoveOrder();
            moveToNewCruisers2Order2.endPos = new Vector3(-700000, 0, -700000);
            // Every order after the first sets absoluteRotation false with endRot 2π/6 = π/3
            // (60°). There are six of them, so their angles add up to 2π, one full circle.
            moveToNewCruisers2Order2.endRot = new Vector3(0, (2 * MathHelper.Pi) / 6, 0);
            moveToNewCruisers2Order2.absoluteRotation = false;
            moveToNewCruisers2Order2.speed = 100;
            moveToNewCruisers2Order2.zoomSpeed = 25;
            moveToNewCruisers2Order2.endZoom = new Vector3(0, 200000, -200000);
            moveToNewCruisers2Order2.useTime = true;
            moveToNewCruisers2Order2.time = 2f;
            moveToNewCruisers2Result5.moveOrders.Add(moveToNewCruisers2Order2);

            //Second group
            CameraMoveOrder moveToNewCruisers2Order3 = new CameraMoveOrder();
            // Moves to the platform pair at (0, 0, -800000). The next order keeps the same
            // position for a 2-second hold while the yaw step repeats.
            moveToNewCruisers2Order3.endPos = new Vector3(0, 0, -800000);
            moveToNewCruisers2Order3.endRot = new Vector3(0, (2 * MathHelper.Pi) / 6, 0);
            moveToNewCruisers2Order3.absoluteRotation = false;
            moveToNewCruisers2Order3.speed = 100;
            moveToNewCruisers2Order3.zoomSpeed = 25;
            moveToNewCruisers2Order3.endZoom = new Vector3(0, 200000, -200000);
            moveToNewCruisers2Order3.useTime = true;
            moveToNewCruisers2Order3.time = 2f;
            moveToNewCruisers2Result5.moveOrders.Add(moveToNewCruisers2Order3);

            //Hold it for a bit
            CameraMoveOrder moveToNewCruisers2Order4 = new CameraMoveOrder();
            moveToNewCruisers2Order4.endPos = new Vector3(0, 0, -800000);
            moveToNewCruisers2Order4.endRot = new Vector3(0, (2 * MathHelper.Pi) / 6, 0);
            moveToNewCruisers2Order4.absoluteRotation = false;
            moveToNewCruisers2Order4.speed = 100;
            moveToNewCruisers2Order4.zoomSpeed = 25;
            moveToNewCruisers2Order4.endZoom = new Vector3(0, 200000, -200000);
            moveToNewCruisers2Order4.useTime = true;
            moveToNewCruisers2Order4.time = 2f;
            moveToNewCruisers2Result5.moveOrders.Add(moveToNewCruisers2Order4);

            CameraMoveOrder moveToNewCruisers2Order5 = new CameraMoveOrder();
            // Moves to the fighter groups at (700000, 0, -700000). The following order holds that
            // position the same way the platform stop is held.
            moveToNewCruisers2Order5.endPos = new Vector3(700000, 0, -700000);
            moveToNewCruisers2Order5.endRot = new Vector3(0, (2 * MathHelper.Pi) / 6, 0);
            moveToNewCruisers2Order5.absoluteRotation = false;
            moveToNewCruisers2Order5.speed = 100;
            moveToNewCruisers2Order5.zoomSpeed = 25;
            moveToNewCruisers2Order5.endZoom = new Vector3(0, 200000, -200000);
            moveToNewCruisers2Order5.useTime = true;
            moveToNewCruisers2Order5.time = 2f;
            moveToNewCruisers2Result5.moveOrders.Add(moveToNewCruisers2Order5);

            CameraMoveOrder moveToNewCruisers2Order6 = new CameraMoveOrder();
            moveToNewCruisers2Order6.endPos = new Vector3(700000, 0, -700000);
            moveToNewCruisers2Order6.endRot = new Vector3(0, (2 * MathHelper.Pi) / 6, 0);
            moveToNewCruisers2Order6.absoluteRotation = false;
            moveToNewCruisers2Order6.speed = 100;
            moveToNewCruisers2Order6.zoomSpeed = 25;
            moveToNewCruisers2Order6.endZoom = new Vector3(0, 200000, -200000);
            moveToNewCruisers2Order6.useTime = true;
            moveToNewCruisers2Order6.time = 2f;
            moveToNewCruisers2Result5.moveOrders.Add(moveToNewCruisers2Order6);

            CameraMoveOrder moveToNewCruisers2Order7 = new CameraMoveOrder();
            // Ends at (0, 0, -200000), the middle cruiser's spawn point, so the tour finishes over
            // the player's new units.
            moveToNewCruisers2Order7.endPos = new Vector3(0, 0, -200000);
            moveToNewCruisers2Order7.endRot = new Vector3(0, (2 * MathHelper.Pi) / 6, 0);
            moveToNewCruisers2Order7.absoluteRotation = false;
            moveToNewCruisers2Order7.speed = 100;
            moveToNewCruisers2Order7.zoomSpeed = 25;
            moveToNewCruisers2Order7.endZoom = new Vector3(0, 200000, -200000);
            moveToNewCruisers2Order7.useTime = true;
            moveToNewCruisers2Order7.time = 2f;
            moveToNewCruisers2Result5.moveOrders.Add(moveToNewCruisers2Order7);

            moveToNewCruisers2.results.Add(moveToNewCruisers2Result5);

            level.triggers.Add(moveToNewCruisers2);

            Trigger upgrade3Cruisers = new Trigger();
            upgrade3Cruisers.idString = "upgrade3Cruisers";
            TriggerConditionTriggersCompleted upgrade3CruisersCondition1 = new TriggerConditionTriggersCompleted();
            // Waits on moveToNewCruisers2, the step that spawns the three new cruisers and runs
            // the camera tour.
            upgrade3CruisersCondition1.triggerStrings.Add("moveToNewCruisers2");
            upgrade3Cruisers.conditions.Add(upgrade3CruisersCondition1);

            TriggerResultAllowInput upgrade3CruisersResult1 = new TriggerResultAllowInput();
            // The first input allowance since moveToCruiserMessage blocked it, paired with showing
            // the interface that endDirectionFlash hid.
            upgrade3CruisersResult1.allow = true;
            upgrade3Cruisers.results.Add(upgrade3CruisersResult1);

            TriggerResultHideInterface upgrade3CruisersResult2 = new TriggerResultHideInterface();
            upgrade3CruisersResult2.hide = false;
            upgrade3Cruisers.results.Add(upgrade3CruisersResult2);

            TriggerResultDisplayMessagePanel upgrade3CruisersResult3 = new TriggerResultDisplayMessagePanel();
            upgrade3CruisersResult3.Init(level.levelGame);
            upgrade3CruisersResult3.titleString = "Cruisers";
            upgrade3CruisersResult3.messageString = "Using what you have learned, add the weapons of your choice to these cruisers and eliminate all enemy units.";
            upgrade3CruisersResult3.buttonString = "Next";
            upgrade3CruisersResult3.scale = 1.15f;
            upgrade3CruisersResult3.typeText = false;
            upgrade3CruisersResult3.typingSpeed = 90.0f;
            upgrade3CruisersResult3.timeRemaining = 10.0f;
            upgrade3CruisersResult3.fontSize = 0.9f;
            upgrade3CruisersResult3.fontType = 2;
            upgrade3CruisersResult3.infiniteTime = true;
            // heightScale 0.5 with a Next button. objectivesComplete satisfies upgrade3Cruisers,
            // so the prompt is cleared at the win even if Next was never pressed.
            upgrade3CruisersResult3.heightScale = 0.5f;
            upgrade3CruisersResult3.textColor = new Color(241, 227, 159, 255);
            upgrade3Cruisers.results.Add(upgrade3CruisersResult3);

            level.triggers.Add(upgrade3Cruisers);

            Trigger objectivesComplete = new Trigger();
            objectivesComplete.idString = "objectivesComplete";
            TriggerConditionTriggersCompleted objectivesCompleteCondition1 = new TriggerConditionTriggersCompleted();
            objectivesCompleteCondition1.triggerStrings.Add("moveToNewCruisers2");
            objectivesComplete.conditions.Add(objectivesCompleteCondition1);

            TriggerConditionUnitsDestroyed objectivesCompleteCondition2 = new TriggerConditionUnitsDestroyed();
            // The destroyed-units filter sets owners to "enemy", matchType to false and adds no
            // unit types, so it selects by owner alone. That covers the frigates, platforms and
            // fighters spawned by moveToNewCruisers1.
            objectivesCompleteCondition2.updateSelectedIDs = true;
            objectivesCompleteCondition2.triggerUpdateSelectedIDs.entireMap = true;
            objectivesCompleteCondition2.triggerUpdateSelectedIDs.matchPlayer = true;
            objectivesCompleteCondition2.triggerUpdateSelectedIDs.matchType = false;
            objectivesCompleteCondition2.triggerUpdateSelectedIDs.owners.Add("enemy");
            objectivesComplete.conditions.Add(objectivesCompleteCondition2);

            TriggerResultDisplayImage objectivesCompleteResult1 = new TriggerResultDisplayImage();
            InterfacePanel winPanel = new InterfacePanel();
            // The win panel is centred horizontally: x 0.25 with width 0.5 ends at 0.75. It starts
            // at y 0.20 and is 0.35 tall.
            winPanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.25, 0.20, 0.5, 0.35, "MM\\MenuPanel2WideDark", null, level.levelGame.mainInterface.interfaceController);
            winPanel.visible = true;
            winPanel.hasText = true;
            winPanel.fontSize *= 1.25f;
            winPanel.textCentered = true;
            winPanel.textCenteredVert = true;
            winPanel.fontType = 2;
            winPanel.autoFormat = true;
            winPanel.textColor = new Color(237, 237, 64, 255);
            // objectText is a single space and messageString is empty. All visible text is on the
            // three child panels and the button.
            winPanel.objectText = " ";
            winPanel.alpha = 1.0f;
            winPanel.id = level.levelGame.FindNextNewInterfaceIndex();
            objectivesCompleteResult1.imagePanelID = winPanel.id;
            level.levelGame.TriggerInterfaceObjects.Add(winPanel);

            objectivesCompleteResult1.messageString = "";
            objectivesCompleteResult1.scale = 1.0f;
            objectivesCompleteResult1.typeText = false;
            objectivesCompleteResult1.typingSpeed = 120.0f;
            objectivesCompleteResult1.timeRemaining = 20;
            // infiniteTime keeps the win panel up. typingSpeed 120 is set, but typeText is false.
            objectivesCompleteResult1.infiniteTime = true;

            //"Objectives Complete" panel
            InterfacePanel winPanel2 = new InterfacePanel();
            // The children pass an empty first argument and "text" as the second, and take the
            // viewport size instead of the preferred back-buffer size used by the other panels.
            // This heading spans x 0.02 to 0.98 and y 0.035 to 0.185.
            winPanel2.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.02, 0.035, 0.96, 0.15, "MM\\BlankExtraWideButtonUp", winPanel, level.levelGame.mainInterface.interfaceController);
            winPanel2.hasText = true;
            winPanel2.objectText = "Objectives Complete";
            winPanel2.textColor = new Color(237, 217, 127, 255);
            winPanel2.fontType = 2;
            winPanel2.fontSize *= 1.25f;
            winPanel2.textCentered = true;
            winPanel2.textCenteredVert = true;
            winPanel2.autoFormat = true;
            winPanel.interfaceObjects.Add(winPanel2);

            //Victory statement
            winPanel2 = new InterfacePanel();
            // The height is written as 0.815 - 0.185 = 0.63, so the statement spans y 0.185 to
            // 0.815 and starts exactly where the heading ends.
            winPanel2.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.0125, 0.185, 0.975, 0.815 - 0.185, "MM\\MenuPanel3", winPanel, level.levelGame.mainInterface.interfaceController);
            winPanel2.hasText = true;
            winPanel2.objectText = "Congratulations, you have completed the tutorial.";
            winPanel2.textColor = new Color(237, 217, 127, 255);
            winPanel2.fontType = 2;
            winPanel2.fontSize *= 1.0f;
            winPanel2.textCentered = true;
            winPanel2.textCenteredVert = true;
            winPanel2.autoFormat = true;
            winPanel.interfaceObjects.Add(winPanel2);

            winPanel2 = new InterfacePanel();
            // Height 0.9 + 0.03 = 0.93, so this panel spans y 0.035 to 0.965, overlapping both
            // earlier children. Its text is a single space.
            winPanel2.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height, 0.0125, 0.035, 0.975, 0.9 + 0.03, "MM\\MenuPanel3", winPanel, level.levelGame.mainInterface.interfaceController);
            winPanel2.hasText = true;
            winPanel2.objectText = " ";
            winPanel2.textColor = new Color(237, 217, 127, 255);
            winPanel2.fontType = 2;
            winPanel2.fontSize *= 1.0f;
            winPanel2.textCentered = true;
            winPanel2.textCenteredVert = true;
            winPanel2.autoFormat = true;
            winPanel.interfaceObjects.Add(winPanel2);

            InterfaceButton objectiveSkipButton = new InterfaceButton();
            // The button sits at x 0.81, y 0.81 and is 0.175 wide and 0.15 tall, so it ends at x
            // 0.985 and y 0.96, inside the win panel's own coordinates passed with winPanel as
            // parent.
            objectiveSkipButton.Init("Game", "skipButton", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight, 0.81, 0.81, 0.175, 0.15, "MM\\BlankWideButtonUp", winPanel, level.levelGame.mainInterface.interfaceController);
            // InitButton adds the pressed-state texture after Init has set the unpressed one.
            objectiveSkipButton.InitButton("MM\\BlankWideButtonDown", level.levelGame.Content);
            objectiveSkipButton.visible = true;
            objectiveSkipButton.hasText = true;
            objectiveSkipButton.fontSize *= 1.25f;
            objectiveSkipButton.textCentered = true;
            objectiveSkipButton.textCenteredVert = true;
            objectiveSkipButton.objectText = "Continue";

            // The button is the only child that is both registered in TriggerInterfaceObjects with
            // its own id and added to winPanel's children. Its id is copied into skipButtonID, as
            // panel ids are copied into imagePanelID.
            objectiveSkipButton.id = level.levelGame.FindNextNewInterfaceIndex();
            objectivesCompleteResult1.skipButtonID = objectiveSkipButton.id;
            level.levelGame.TriggerInterfaceObjects.Add(objectiveSkipButton);
            winPanel.interfaceObjects.Add(objectiveSkipButton);

            objectivesComplete.results.Add(objectivesCompleteResult1);
            TriggerResultSatisfyTrigger objectivesCompleteResult2 = new TriggerResultSatisfyTrigger();
            // Clears the final "eliminate all enemy units" prompt when the win panel appears.
            objectivesCompleteResult2.triggerStrings.Add("upgrade3Cruisers");
            objectivesComplete.results.Add(objectivesCompleteResult2);

            level.triggers.Add(objectivesComplete);

            Trigger goToTutorialMenu = new Trigger();
            goToTutorialMenu.idString = "goToTutorialMenu";
            TriggerConditionTriggersCompleted goToTutorialMenuCondition1 = new TriggerConditionTriggersCompleted();
            // Waits on objectivesComplete, whose display result holds both the win panel and the
            // button id.
            goToTutorialMenuCondition1.triggerStrings.Add("objectivesComplete");
            goToTutorialMenu.conditions.Add(goToTutorialMenuCondition1);

            TriggerResultChangeScreen goToTutorialMenuResult1 = new TriggerResultChangeScreen();
            // nextScreen 13 is a screen index passed through as is. It is the only screen change
            // in this method.
            goToTutorialMenuResult1.nextScreen = 13;
            goToTutorialMenu.results.Add(goToTutorialMenuResult1);

            level.triggers.Add(goToTutorialMenu);
        }
    }
}
