/*
 * Builds the whole scripted sequence for the second tutorial level. It fills level.triggers with
 * Trigger objects, each holding a list of conditions and a list of results, and registers the
 * overlay panels those results show in level.levelGame.TriggerInterfaceObjects. Steps are chained
 * mostly by idString. A later trigger names earlier ones in a TriggersCompleted condition, and a
 * SatisfyTrigger result names triggers to mark satisfied, which retires messages and flashing
 * frames once the player has moved on. Overlay panels are linked to their display results only
 * through the integer id from FindNextNewInterfaceIndex. Several conditions copy object ids out of
 * ActiveObjects at the moment of the call, so the level's starting units must already exist when
 * the method runs.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds no fields. Each call to LoadTutorial2 creates fresh Trigger and InterfacePanel objects
    /// and appends them to the level and game lists, so calling it twice on the same level adds a
    /// second copy of every trigger and panel.
    /// </summary>
    public class TriggerLoaderTutorial2
    {
        //loads triggers for tutorial 2
        public void LoadTutorial2(Level level)
        {
            // Shared loop counter for every ActiveObjects scan below. Each loop resets it to 0, so
            // no value carries from one scan to the next.
            int i;
            // Layout fractions for the flashing frames over the bottom-centre area. With
            // middleWidth 0.56105614, the left frame starts at 0.5 - 0.28052807 = 0.21947193 and
            // is 0.28052807 wide, so it ends exactly at 0.5, where the right-hand frame begins.
            float middleWidth = 0.56105614f;
            // With middleHeight 0.1818, those frames get a top of 1 - 0.1818 = 0.8182 and a height
            // of 0.1818, so their lower edge meets the bottom of the screen.
            float middleHeight = 0.1818f;
            // xOffset sets the width of the left-side production frame. That frame is 0.23179498 *
            // 0.95 = 0.2202052 wide and starts at the left edge.
            float xOffset = 0.23179498f;
            // yOffset places that same frame. Its top is (1 - 0.249975) - 0.249975 * 1.175 =
            // 0.4563044 and its height is 0.2937206, so its lower edge lands at 0.750025, which is
            // exactly 1 - yOffset.
            float yOffset = 0.249975f;

            //intro message
            Trigger triggerIntro = new Trigger();
            // Numeric id 1. A few SatisfyTrigger results carry a targetID equal to a trigger's
            // numeric id, but most links in this method are idString names, compared as written.
            // Renaming an idString therefore means updating every list that names it.
            triggerIntro.id = 1;
            triggerIntro.idString = "introScreen";

            // The opening trigger has no conditions, unlike almost every trigger after it. Its
            // first two results hide the game interface and block player input. MCSMessage undoes
            // both, and so does the Escape path in skipIntro.
            TriggerResultHideInterface hideResult1 = new TriggerResultHideInterface();
            hideResult1.hide = true;
            triggerIntro.results.Add(hideResult1);

            TriggerResultAllowInput inputResult1 = new TriggerResultAllowInput();
            inputResult1.allow = false;
            triggerIntro.results.Add(inputResult1);

            // Init receives the game before owner and activeState are set. With owner "enemy" and
            // activeState false, the enemy AI is switched off. No later trigger in this method
            // turns it back on, which matches the shipyard message telling the player they will
            // not be attacked.
            TriggerResultActivateAI aiResult = new TriggerResultActivateAI();
            aiResult.Init(level.levelGame);
            aiResult.owner = "enemy";
            aiResult.activeState = false;
            triggerIntro.results.Add(aiResult);

            // Tech is capped at 1 here. researchPanelInfo raises the cap to 2 when the research
            // panel is open, and the tier 2 unlock and colony station steps depend on that.
            TriggerResultSetMaxTech techResult1 = new TriggerResultSetMaxTech();
            techResult1.maxTechLevel = 1;
            triggerIntro.results.Add(techResult1);

            // DisplayImage results do not hold the panel object. They point at it through
            // imagePanelID, which is filled in once the title panel has been given its id.
            TriggerResultDisplayImage imageResult1 = new TriggerResultDisplayImage();

            InterfacePanel messageTitlePanel = new InterfacePanel();
            // Full-screen backdrop. The four numbers after the back-buffer size read as left, top,
            // width and height fractions, so 0, 0, 1, 1 covers the whole screen. The parent
            // argument is null because this is the root; the text children below pass it as their
            // parent.
            messageTitlePanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.0, 0.0, 1.00, 1.00, "MM\\MenuPanelFullScreen1", null, level.levelGame.mainInterface.interfaceController);
            messageTitlePanel.visible = true;
            messageTitlePanel.hasText = true;
            // fontSize is scaled from whatever Init set rather than assigned. The final size
            // therefore depends on Init's default: 1.75 times for the two title lines, 1.5 for the
            // heading and 1.25 for the bullet lines.
            messageTitlePanel.fontSize *= 1.75f;
            messageTitlePanel.textCentered = true;
            messageTitlePanel.textCenteredVert = true;
            messageTitlePanel.objectText = "Basic Training";
            // The id is fetched from the game and copied into the display result before the panel
            // is added to TriggerInterfaceObjects. The text children below get no id of their own;
            // they are reached through this panel's interfaceObjects.
            messageTitlePanel.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult1.imagePanelID = messageTitlePanel.id;

            // Only the root goes into TriggerInterfaceObjects. Its children are carried inside it
            // through interfaceObjects and are not registered separately.
            level.levelGame.TriggerInterfaceObjects.Add(messageTitlePanel);

            // Subtitle line. It is linked to messageTitlePanel twice, as the parent argument to
            // Init and as an entry in that parent's interfaceObjects. Every child panel in this
            // method is linked both ways.
            InterfacePanel messagePanel = new InterfacePanel();
            messagePanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.0, -0.015, 1.00, 0.2, "MM\\BlankPanel", messageTitlePanel, level.levelGame.mainInterface.interfaceController);
            messagePanel.visible = true;
            messagePanel.hasText = true;
            messagePanel.fontSize *= 1.75f;
            messagePanel.textCentered = true;
            messagePanel.textCenteredVert = true;
            // Gold text for the subtitle. The heading and bullet lines below use a pale grey-pink
            // (217, 200, 200) to separate them from it.
            messagePanel.textColor = new Color(237, 217, 127, 255);
            messagePanel.objectText = "Resource Collection & Base Building";

            messageTitlePanel.interfaceObjects.Add(messagePanel);

            // The variable is reused for each further line. Reassigning it loses nothing, because
            // the previous panel is already held in messageTitlePanel.interfaceObjects.
            messagePanel = new InterfacePanel();
            messagePanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.05, 0.2, 0.95, 0.1, "MM\\BlankPanel", messageTitlePanel, level.levelGame.mainInterface.interfaceController);
            messagePanel.visible = true;
            messagePanel.hasText = true;
            messagePanel.fontSize *= 1.5f;
            // The heading is left-aligned (textCentered false) with its left edge at 0.05. The
            // bullet lines below start further in at 0.1 and use a smaller 1.25 scale, which gives
            // a visual indent.
            messagePanel.textCentered = false;
            messagePanel.textCenteredVert = true;
            messagePanel.textColor = new Color(217, 200, 200, 255);
            messagePanel.objectText = "Objectives";
            messageTitlePanel.interfaceObjects.Add(messagePanel);

            // The three objective lines step down by 0.1 each, with tops at 0.3, 0.4 and 0.5 and a
            // height of 0.1, so they sit edge to edge. A fourth line would go at 0.6.
            messagePanel = new InterfacePanel();
            messagePanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.1, 0.3, 0.9, 0.1, "MM\\BlankPanel", messageTitlePanel, level.levelGame.mainInterface.interfaceController);
            messagePanel.visible = true;
            messagePanel.hasText = true;
            messagePanel.fontSize *= 1.25f;
            messagePanel.textCentered = false;
            messagePanel.textCenteredVert = true;
            messagePanel.textColor = new Color(217, 200, 200, 255);
            messagePanel.objectText = "-Learn how to build space stations";
            messageTitlePanel.interfaceObjects.Add(messagePanel);

            messagePanel = new InterfacePanel();
            messagePanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.1, 0.4, 0.9, 0.1, "MM\\BlankPanel", messageTitlePanel, level.levelGame.mainInterface.interfaceController);
            messagePanel.visible = true;
            messagePanel.hasText = true;
            messagePanel.fontSize *= 1.25f;
            messagePanel.textCentered = false;
            messagePanel.textCenteredVert = true;
            messagePanel.textColor = new Color(217, 200, 200, 255);
            messagePanel.objectText = "-Learn how to harvest asteroids and scrap metal";
            messageTitlePanel.interfaceObjects.Add(messagePanel);

            messagePanel = new InterfacePanel();
            messagePanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.1, 0.5, 0.9, 0.1, "MM\\BlankPanel", messageTitlePanel, level.levelGame.mainInterface.interfaceController);
            messagePanel.visible = true;
            messagePanel.hasText = true;
            messagePanel.fontSize *= 1.25f;
            messagePanel.textCentered = false;
            messagePanel.textCenteredVert = true;
            messagePanel.textColor = new Color(217, 200, 200, 255);
            messagePanel.objectText = "-Learn how to colonize moons and establish trade routes";
            messageTitlePanel.interfaceObjects.Add(messagePanel);

            // The message string is empty: every visible word on this screen comes from the child
            // panels. The backdrop carries a timeRemaining of 7.0 with typeText off, so no typing
            // effect applies.
            imageResult1.messageString = "";
            imageResult1.scale = 1.0f;
            imageResult1.typeText = false;
            imageResult1.typingSpeed = 30.0f;
            imageResult1.timeRemaining = 7.0f;
            triggerIntro.results.Add(imageResult1);

            // Near-instant reposition before the fly-in. With useTime set and time 0.01, the move
            // ends at the origin with a wide endZoom offset of (0, 10000, -850000), and introZoom
            // then moves in from there.
            TriggerResultCameraMove moveResult1 = new TriggerResultCameraMove();
            CameraMoveOrder moveOrder1 = new CameraMoveOrder();
            moveOrder1 = new CameraMoveOrder();
            moveOrder1.endPos = new Vector3(0.0f, 0.0f, 0.0f);
            moveOrder1.endRot = new Vector3(0.0f, 0.0f, 0.0f);
            moveOrder1.clockwise = -1.0f;
            moveOrder1.speed = 100.0f;
            moveOrder1.zoomSpeed = 25.0f;
            moveOrder1.endZoom = new Vector3(0.0f, 10000.0f, -850000.0f);
            moveOrder1.useTime = true;
            moveOrder1.time = 0.01f;
            moveResult1.moveOrders.Add(moveOrder1);
            triggerIntro.results.Add(moveResult1);

            // Each trigger is appended to level.triggers only after all its conditions and results
            // are attached. The same pattern closes every block below.
            level.triggers.Add(triggerIntro);

            //intro zoom
            Trigger triggerIntroZoom = new Trigger();
            triggerIntroZoom.id = 2;
            triggerIntroZoom.idString = "introZoom";

            // Waits on introScreen alone. skipIntro also satisfies introScreen and introZoom, so
            // pressing Escape during the title screen clears both this trigger's prerequisite and
            // the trigger itself.
            TriggerConditionTriggersCompleted completedCondition2 = new TriggerConditionTriggersCompleted();
            completedCondition2.triggerStrings.Add("introScreen");
            triggerIntroZoom.conditions.Add(completedCondition2);

            TriggerResultCameraMove moveResult2 = new TriggerResultCameraMove();
            CameraMoveOrder moveOrder2 = new CameraMoveOrder();
            moveOrder2 = new CameraMoveOrder();
            // Flies to (875000, 0, -1000000) over 6.0 with zoom offset (0, 200000, -200000).
            // skipIntro2 uses the same end position and zoom, so a skipped intro ends in the same
            // view; change both together.
            moveOrder2.endPos = new Vector3(875000.0f, 0.0f, -1000000.0f);
            moveOrder2.endRot = new Vector3(0.0f, 0.0f, 0.0f);
            moveOrder2.speed = 100.0f;
            moveOrder2.zoomSpeed = 25.0f;
            moveOrder2.endZoom = new Vector3(0.0f, 200000.0f, -200000.0f);
            moveOrder2.useTime = true;
            moveOrder2.time = 6.0f;
            moveResult2.moveOrders.Add(moveOrder2);
            triggerIntroZoom.results.Add(moveResult2);

            TriggerResultDisplayImage imageResult4 = new TriggerResultDisplayImage();

            // Corner title panel: left 0.05, top 0, half the screen wide and 0.10 high. It is a
            // root panel (null parent) with its own id.
            InterfacePanel messageTitlePanel2 = new InterfacePanel();
            messageTitlePanel2.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.05, 0.0, 0.50, 0.10, "MM\\BlankPanel", null, level.levelGame.mainInterface.interfaceController);
            messageTitlePanel2.visible = true;
            messageTitlePanel2.hasText = true;
            messageTitlePanel2.fontSize *= 1.5f;
            messageTitlePanel2.textCentered = false;
            messageTitlePanel2.textCenteredVert = true;
            messageTitlePanel2.objectText = "Basic Training";
            messageTitlePanel2.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult4.imagePanelID = messageTitlePanel2.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageTitlePanel2);

            // The panel's objectText says "Basic Training", while the result's messageString
            // carries the tutorial name. typeText is true with typingSpeed 30, so the two strings
            // live in separate fields and are set separately.
            imageResult4.messageString = "Tutorial 2: Base Building and Resource Collection";
            imageResult4.scale = 1.0f;
            imageResult4.typeText = true;
            imageResult4.typingSpeed = 30.0f;
            imageResult4.timeRemaining = 7.0f;
            triggerIntroZoom.results.Add(imageResult4);

            level.triggers.Add(triggerIntroZoom);

            //skip intro trigger
            Trigger triggerSkipIntro = new Trigger();
            // The skip triggers get no numeric id. They are referenced only by idString, from
            // clearSkipIntro and from each other.
            triggerSkipIntro.idString = "skipIntro";
            // skipIntro and skipIntro2 are the only triggers in this method added to trigger set
            // 1.
            triggerSkipIntro.triggerSets.Add(1);

            TriggerConditionKeysPressed keyCondition1 = new TriggerConditionKeysPressed();
            // The key list can hold several keys, but only Escape is added.
            keyCondition1.keyTypes.Add(Keys.Escape);
            triggerSkipIntro.conditions.Add(keyCondition1);

            // Restores the interface and input that introScreen switched off. It then satisfies
            // introScreen and introZoom, so the chain picks up at MCSMessage, whose only
            // prerequisite is introZoom.
            TriggerResultHideInterface hideResult2 = new TriggerResultHideInterface();
            hideResult2.hide = false;
            triggerSkipIntro.results.Add(hideResult2);

            TriggerResultAllowInput inputResult2 = new TriggerResultAllowInput();
            inputResult2.allow = true;
            triggerSkipIntro.results.Add(inputResult2);

            TriggerResultSatisfyTrigger satisfyResult1 = new TriggerResultSatisfyTrigger();
            satisfyResult1.triggerStrings.Add("introScreen");
            satisfyResult1.triggerStrings.Add("introZoom");
            triggerSkipIntro.results.Add(satisfyResult1);

            level.triggers.Add(triggerSkipIntro);

            //move camera to game if player skips intro
            Trigger triggerSkipIntro2 = new Trigger();
            triggerSkipIntro2.idString = "skipIntro2";
            triggerSkipIntro2.triggerSets.Add(1);

            // Keyed on skipIntro's completion, so the camera snap is a separate step that follows
            // the Escape handling rather than a result of the same trigger.
            TriggerConditionTriggersCompleted triggersCondition = new TriggerConditionTriggersCompleted();
            triggersCondition.triggerStrings.Add("skipIntro");
            triggerSkipIntro2.conditions.Add(triggersCondition);

            TriggerResultCameraMove moveResult3 = new TriggerResultCameraMove();
            CameraMoveOrder moveOrder3 = new CameraMoveOrder();
            moveOrder3 = new CameraMoveOrder();
            moveOrder3.endPos = new Vector3(875000.0f, 0.0f, -1000000.0f);
            moveOrder3.endRot = new Vector3(0.0f, 0.0f, 0.0f);
            // absoluteRotation is set on this order but not on introZoom's order. The skip path
            // therefore ends with a rotation of (0, 0, 0) marked absolute.
            moveOrder3.absoluteRotation = true;
            moveOrder3.speed = 100.0f;
            moveOrder3.zoomSpeed = 25.0f;
            moveOrder3.endZoom = new Vector3(0.0f, 200000.0f, -200000.0f);
            
            moveOrder3.useTime = true;
            // A time of 0.1 makes the skip move almost immediate, compared with 6.0 for the normal
            // zoom.
            moveOrder3.time = 0.1f;
            moveResult3.moveOrders.Add(moveOrder3);
            triggerSkipIntro2.results.Add(moveResult3);

            level.triggers.Add(triggerSkipIntro2);

            // Clean-up step. Once introZoom and introScreen are both complete, whether by the
            // normal flow or by the Escape satisfy, it marks skipIntro and skipIntro2 satisfied.
            Trigger clearSkipIntro = new Trigger();
            clearSkipIntro.idString = "clearSkipIntro";

            TriggerConditionTriggersCompleted triggersCondition2 = new TriggerConditionTriggersCompleted();
            triggersCondition2.triggerStrings.Add("introZoom");
            triggersCondition2.triggerStrings.Add("introScreen");
            clearSkipIntro.conditions.Add(triggersCondition2);

            //hacky delay condition
            TriggerConditionTimer delay1 = new TriggerConditionTimer();
            // The 0.2 timer is a second condition listed alongside the completion check, and both
            // must hold. Changing it changes how soon after the intro the two skip triggers are
            // marked satisfied.
            delay1.timeRemaining = 0.2f;
            clearSkipIntro.conditions.Add(delay1);

            TriggerResultSatisfyTrigger satisfyResult2 = new TriggerResultSatisfyTrigger();
            satisfyResult2.triggerStrings.Add("skipIntro");
            satisfyResult2.triggerStrings.Add("skipIntro2");
            clearSkipIntro.results.Add(satisfyResult2);

            level.triggers.Add(clearSkipIntro);

            //station intro message 1
            Trigger triggerStationMessage1 = new Trigger();
            triggerStationMessage1.id = 3;
            triggerStationMessage1.idString = "MCSMessage";

            // First instructional message, gated on introZoom only. On the Escape path, introZoom
            // is satisfied directly by skipIntro.
            TriggerConditionTriggersCompleted completedCondition3 = new TriggerConditionTriggersCompleted();
            completedCondition3.triggerStrings.Add("introZoom");
            triggerStationMessage1.conditions.Add(completedCondition3);

            // Sets hide false and allow true, the same values skipIntro sets. On the skip path
            // both have already been applied, and this writes them again.
            TriggerResultHideInterface hideResult3 = new TriggerResultHideInterface();
            hideResult3.hide = false;
            triggerStationMessage1.results.Add(hideResult3);

            TriggerResultAllowInput inputResult3 = new TriggerResultAllowInput();
            inputResult3.allow = true;
            triggerStationMessage1.results.Add(inputResult3);

            // Init is called with the game before any text field is set, and every message panel
            // in this method follows that order.
            TriggerResultDisplayMessagePanel messageResult1 = new TriggerResultDisplayMessagePanel();
            messageResult1.Init(level.levelGame);
            messageResult1.titleString = "Unit Selection";
            messageResult1.messageString = "This is your Mobile Command Ship (MCS) which can unpack into a Command Center. Command Centers form the core of space stations and create all other station modules.\n\nSelect your MCS now by left clicking on it.";
            messageResult1.buttonString = "Close";

            messageResult1.scale = 1.15f;
            messageResult1.typeText = false;
            messageResult1.typingSpeed = 90.0f;
            messageResult1.timeRemaining = 10.0f;
            messageResult1.fontSize = 0.9f;
            messageResult1.fontType = (int)FontType.Game;
            // infiniteTime is true on every message panel in this method, so each also carries a
            // timeRemaining of 10.0 next to it. The other style values are shared as well: scale
            // 1.15, font size 0.9, the Game font, and heightScale 1.0 unless the text is short.
            messageResult1.infiniteTime = true;
            messageResult1.heightScale = 1.0f;

            triggerStationMessage1.results.Add(messageResult1);

            // Highlights the player's MCS through a filter rather than fixed ids.
            // updateSelectedIDs is set with entireMap, matchPlayer and matchType, restricted to
            // unit type "mcs" and owner "player".
            TriggerResultHighlightUnits highlightResult1 = new TriggerResultHighlightUnits();
            highlightResult1.updateSelectedIDs = true;
            highlightResult1.triggerUpdateSelectedIDs.entireMap = true;
            highlightResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightResult1.triggerUpdateSelectedIDs.matchType = true;
            highlightResult1.triggerUpdateSelectedIDs.unitTypes.Add("mcs");
            highlightResult1.triggerUpdateSelectedIDs.owners.Add("player");
            // Flash settings shared by every unit highlight here: alpha peaks at 0.6 and dips to
            // flashMin 0.25 over a 0.75 period, in a pale green of (0.75, 1.0, 0.75).
            highlightResult1.maxHighlightAlpha = 0.6f;
            highlightResult1.flashPeriod = 0.75f;
            highlightResult1.flashMin = 0.25f;
            highlightResult1.highlightColor = new Vector3(0.75f, 1.0f, 0.75f);

            triggerStationMessage1.results.Add(highlightResult1);

            level.triggers.Add(triggerStationMessage1);

            Trigger triggerStationMessage2 = new Trigger();
            triggerStationMessage2.id = 4;
            triggerStationMessage2.idString = "MCSDeployMessage";

            // MCSDeployMessage needs introZoom completed and the MCS selected. Both conditions are
            // in the same list and must both hold.
            TriggerConditionTriggersCompleted triggerComplete1 = new TriggerConditionTriggersCompleted();
            triggerComplete1.triggerStrings.Add("introZoom");
            triggerStationMessage2.conditions.Add(triggerComplete1);

            TriggerConditionUnitsSelected selectedCondition1 = new TriggerConditionUnitsSelected();

            // Captures the ids of player-owned "mcs" objects as they are at load. The ==
            // comparisons are exact, case-sensitive string matches, so the type and owner names
            // must match the spawned objects character for character. If nothing matches,
            // selectedIDs stays empty.
            for (i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                if (level.levelGame.ActiveObjects[i].typeOfObject == "mcs" && level.levelGame.ActiveObjects[i].owner == "player")
                {
                    selectedCondition1.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }

            triggerStationMessage2.conditions.Add(selectedCondition1);

            TriggerResultDisplayMessagePanel messageResult2 = new TriggerResultDisplayMessagePanel();
            messageResult2.Init(level.levelGame);
            messageResult2.titleString = "Unit Abilities";
            messageResult2.messageString = "Notice that the bottom bar has been updated for this unit and the abilities bar now contains an icon for \"Deploy.\"\n\nClick this button now to deploy into a full Command Center.";
            messageResult2.buttonString = "Close";
            messageResult2.scale = 1.15f;
            messageResult2.typeText = false;
            messageResult2.typingSpeed = 90.0f;
            messageResult2.timeRemaining = 10.0f;
            messageResult2.fontSize = 0.9f;
            messageResult2.fontType = (int)FontType.Game;
            messageResult2.infiniteTime = true;
            messageResult2.heightScale = 1.0f;

            triggerStationMessage2.results.Add(messageResult2);

            TriggerResultSatisfyTrigger satisfyResult3 = new TriggerResultSatisfyTrigger();
            // targetID 3 equals MCSMessage's numeric id, and the string list names MCSMessage as
            // well, so this result identifies the earlier step both ways.
            satisfyResult3.targetID = 3;
            satisfyResult3.triggerStrings.Add("MCSMessage");
            triggerStationMessage2.results.Add(satisfyResult3);

            TriggerResultDisplayImage imageResult2 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel1 = new InterfacePanel();
            // Flashing frame over the Deploy ability button: left 0.232, top 0.86, 0.0435 wide and
            // 0.0775 high, using the bright pressed-square texture. hasText is false and
            // objectText is a single space, so only the frame shows.
            messageImagePanel1.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.232, 0.86, 0.0435, 0.0775, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel1.visible = true;
            messageImagePanel1.hasText = false;
            messageImagePanel1.fontSize *= 1.25f;
            messageImagePanel1.textCentered = false;
            messageImagePanel1.textCenteredVert = false;
            messageImagePanel1.textColor = new Color(237, 217, 127, 255);
            messageImagePanel1.objectText = " ";
            // The frame flashes with a period of 0.5, faster than the 0.75 used by the unit
            // highlights.
            messageImagePanel1.flashing = true;
            messageImagePanel1.flashPeriod = 0.5f;
            messageImagePanel1.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult2.imagePanelID = messageImagePanel1.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel1);

            imageResult2.messageString = " ";
            imageResult2.scale = 1.00f;
            imageResult2.typeText = false;
            imageResult2.typingSpeed = 60.0f;
            imageResult2.timeRemaining = 20.0f;
            imageResult2.infiniteTime = true;

            triggerStationMessage2.results.Add(imageResult2);

            level.triggers.Add(triggerStationMessage2);

            Trigger triggerCCDeployed = new Trigger();
            triggerCCDeployed.id = 5;
            triggerCCDeployed.idString = "CCDeployed";

            // CCDeployed waits on MCSMessage rather than MCSDeployMessage. It can therefore fire
            // even if the player deploys before the deploy message has been completed.
            TriggerConditionTriggersCompleted triggerComplete2 = new TriggerConditionTriggersCompleted();
            triggerComplete2.triggerStrings.Add("MCSMessage");
            triggerCCDeployed.conditions.Add(triggerComplete2);

            // Deployment is detected as the MCS ids captured at load ceasing to exist, through a
            // UnitsDestroyed condition, rather than by looking for a Command Center. The load-time
            // scan below fills it the same way as the selection condition above.
            TriggerConditionUnitsDestroyed destroyedCondition1 = new TriggerConditionUnitsDestroyed();

            for (i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                if (level.levelGame.ActiveObjects[i].typeOfObject == "mcs" && level.levelGame.ActiveObjects[i].owner == "player")
                {
                    destroyedCondition1.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }

            triggerCCDeployed.conditions.Add(destroyedCondition1);

            // Selects the player's Command Center through a type and owner filter.
            // clearSelectionFirst empties the current selection before the new one is made.
            TriggerResultSelectUnits selectResult1 = new TriggerResultSelectUnits();
            selectResult1.updateSelectedIDs = true;
            selectResult1.triggerUpdateSelectedIDs.entireMap = true;
            selectResult1.triggerUpdateSelectedIDs.matchPlayer = true;
            selectResult1.triggerUpdateSelectedIDs.matchType = true;
            selectResult1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            selectResult1.triggerUpdateSelectedIDs.owners.Add("player");
            selectResult1.clearSelectionFirst = true;
            triggerCCDeployed.results.Add(selectResult1);

            TriggerResultDisplayMessagePanel messageResult3 = new TriggerResultDisplayMessagePanel();
            messageResult3.Init(level.levelGame);
            messageResult3.titleString = "Production";
            messageResult3.messageString = "When the Command Center is selected, the Production Panel interface on the left side of the screen contains buttons for adding on other station modules. Also note the white circles around the Command Center itself, which show possible build locations. All modules most have at least one point of connection to an existing node in order to be valid.\n\nClick\"Next\" to continue.";
            messageResult3.buttonString = "Next";
            messageResult3.scale = 1.15f;
            messageResult3.typeText = false;
            messageResult3.typingSpeed = 90.0f;
            messageResult3.timeRemaining = 10.0f;
            messageResult3.fontSize = 0.9f;
            messageResult3.fontType = (int)FontType.Game;
            messageResult3.infiniteTime = true;
            messageResult3.heightScale = 1.0f;
            messageResult3.textColor = new Color(241, 227, 159, 255);

            triggerCCDeployed.results.Add(messageResult3);

            // Marks MCSDeployMessage satisfied once the deployment has been detected, so the
            // deploy instruction and its flashing frame belong to a finished step.
            TriggerResultSatisfyTrigger satisfyResult4 = new TriggerResultSatisfyTrigger();
            satisfyResult4.triggerStrings.Add("MCSDeployMessage");
            triggerCCDeployed.results.Add(satisfyResult4);

            level.triggers.Add(triggerCCDeployed);

            // CCPanelFlash repeats CCDeployed's two conditions with its own load-time MCS scan, so
            // both start on the same deployment. It also carries numeric id 5. Its result is the
            // flashing frame over the left production panel.
            Trigger triggerCCPanelFlash = new Trigger();
            triggerCCPanelFlash.id = 5;
            triggerCCPanelFlash.idString = "CCPanelFlash";

            TriggerConditionTriggersCompleted triggerComplete5 = new TriggerConditionTriggersCompleted();
            triggerComplete5.triggerStrings.Add("MCSMessage");
            triggerCCPanelFlash.conditions.Add(triggerComplete5);

            TriggerConditionUnitsDestroyed destroyedCondition4 = new TriggerConditionUnitsDestroyed();

            for (i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                if (level.levelGame.ActiveObjects[i].typeOfObject == "mcs" && level.levelGame.ActiveObjects[i].owner == "player")
                {
                    destroyedCondition4.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }

            triggerCCPanelFlash.conditions.Add(destroyedCondition4);

            TriggerResultDisplayImage imageResult4b = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel4 = new InterfacePanel();
            // Uses the left-strip rectangle derived from xOffset and yOffset: top 0.4563044, width
            // 0.2202052, height 0.2937206. The refinery and colony station frames later reuse the
            // same rectangle.
            messageImagePanel4.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.00, (1.0f - yOffset) - yOffset*1.175, xOffset*0.95, yOffset*1.175, "IB\\ButtonSquareBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel4.visible = true;
            messageImagePanel4.hasText = false;
            messageImagePanel4.fontSize *= 1.25f;
            messageImagePanel4.textCentered = false;
            messageImagePanel4.textCenteredVert = false;
            messageImagePanel4.textColor = new Color(237, 217, 127, 255);
            messageImagePanel4.objectText = " ";
            messageImagePanel4.flashing = true;
            messageImagePanel4.flashPeriod = 0.5f;
            messageImagePanel4.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult4b.imagePanelID = messageImagePanel4.id;
            
            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel4);

            imageResult4b.messageString = " ";
            imageResult4b.scale = 1.00f;
            imageResult4b.typeText = false;
            imageResult4b.typingSpeed = 60.0f;
            imageResult4b.timeRemaining = 20.0f;
            imageResult4b.infiniteTime = true;

            triggerCCPanelFlash.results.Add(imageResult4b);

            level.triggers.Add(triggerCCPanelFlash);

            Trigger triggerBuildReactor = new Trigger();
            triggerBuildReactor.id = 6;
            triggerBuildReactor.idString = "buildReactor";

            // buildReactor waits on CCDeployed and only shows text. reactorButtonSelected
            // satisfies it later.
            TriggerConditionTriggersCompleted triggerComplete3 = new TriggerConditionTriggersCompleted();
            triggerComplete3.triggerStrings.Add("CCDeployed");
            triggerBuildReactor.conditions.Add(triggerComplete3);

            TriggerResultDisplayMessagePanel messageResult5 = new TriggerResultDisplayMessagePanel();
            messageResult5.Init(level.levelGame);
            messageResult5.titleString = "Production";
            messageResult5.messageString = "We will start by building a reactor. Reactors provide power, which is necessary for all other modules to operate at peak efficiency.\n\nYou can keep track of your current power usage when the Command Center is selected by checking the power bar at the bottom of the screen.";
            messageResult5.buttonString = "Next";
            messageResult5.scale = 1.15f;
            messageResult5.typeText = false;
            messageResult5.typingSpeed = 90.0f;
            messageResult5.timeRemaining = 10.0f;
            messageResult5.fontSize = 0.9f;
            messageResult5.fontType = (int)FontType.Game;
            messageResult5.infiniteTime = true;
            messageResult5.heightScale = 1.0f;
            messageResult5.textColor = new Color(241, 227, 159, 255);

            triggerBuildReactor.results.Add(messageResult5);

            level.triggers.Add(triggerBuildReactor);

            Trigger triggerReactorButtonSelected = new Trigger();
            triggerReactorButtonSelected.id = 7;
            triggerReactorButtonSelected.idString = "reactorButtonSelected";

            // Waits on MCSDeployMessage, which CCDeployed satisfies, together with the Command
            // Center reporting "reactor" as its object to build.
            TriggerConditionTriggersCompleted triggerComplete4 = new TriggerConditionTriggersCompleted();
            triggerComplete4.triggerStrings.Add("MCSDeployMessage");
            triggerReactorButtonSelected.conditions.Add(triggerComplete4);

            TriggerConditionCCObjectToBuild buildCondition1 = new TriggerConditionCCObjectToBuild();
            buildCondition1.objectToBuild = "reactor";

            // Collects player Command Center ids present at load. A Command Center deployed from
            // the MCS after load is not in this list; the updateSelectedIDs filter on
            // CommandCenter and player is configured alongside it.
            for (i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                if (level.levelGame.ActiveObjects[i].typeOfObject == "CommandCenter" &&
                    level.levelGame.ActiveObjects[i].owner == "player")
                {
                    buildCondition1.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }

            buildCondition1.updateSelectedIDs = true;
            buildCondition1.triggerUpdateSelectedIDs.entireMap = true;
            buildCondition1.triggerUpdateSelectedIDs.matchType = true;
            buildCondition1.triggerUpdateSelectedIDs.matchPlayer = true;
            buildCondition1.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            buildCondition1.triggerUpdateSelectedIDs.owners.Add("player");
            triggerReactorButtonSelected.conditions.Add(buildCondition1);

            // Marks CCDeployed, buildReactor and CCPanelFlash satisfied in one result, so choosing
            // the Reactor button retires the production message and the flashing left-panel frame
            // together.
            TriggerResultSatisfyTrigger satisfyResult5 = new TriggerResultSatisfyTrigger();
            satisfyResult5.triggerStrings.Add("CCDeployed");
            satisfyResult5.triggerStrings.Add("buildReactor");
            satisfyResult5.triggerStrings.Add("CCPanelFlash");
            triggerReactorButtonSelected.results.Add(satisfyResult5);

            level.triggers.Add(triggerReactorButtonSelected);

            Trigger triggerBuildReactor2 = new Trigger();
            triggerBuildReactor2.id = 8;
            triggerBuildReactor2.idString = "buildReactor2";

            // buildReactor2 follows buildReactor, which reactorButtonSelected satisfies. The
            // placement instructions therefore come after the Reactor button step.
            TriggerConditionTriggersCompleted triggerComplete6 = new TriggerConditionTriggersCompleted();
            triggerComplete6.triggerStrings.Add("buildReactor");
            triggerBuildReactor2.conditions.Add(triggerComplete6);

            TriggerResultDisplayMessagePanel messageResult6 = new TriggerResultDisplayMessagePanel();
            messageResult6.Init(level.levelGame);
            messageResult6.titleString = "Production";
            // The [buildClick] token and the [image]...[n] sequence stay in the string exactly as
            // written; nothing here substitutes them.
            messageResult6.messageString = "To build a reactor, click the Reactor button in the left panel and then [buildClick] near the desired node.\n[image][5][5][T2_1][n]\nThe Command Center will show an image of the currently selected module at the unoccupied node which is closest to the mouse cursor.";
            messageResult6.buttonString = "Close";
            messageResult6.scale = 1.15f;
            messageResult6.typeText = false;
            messageResult6.typingSpeed = 90.0f;
            messageResult6.timeRemaining = 10.0f;
            messageResult6.fontSize = 0.9f;
            messageResult6.fontType = (int)FontType.Game;
            messageResult6.infiniteTime = true;
            messageResult6.heightScale = 1.0f;

            triggerBuildReactor2.results.Add(messageResult6);

            level.triggers.Add(triggerBuildReactor2);

            Trigger triggerReactorStarted = new Trigger();
            triggerReactorStarted.id = 9;
            triggerReactorStarted.idString = "reactorStarted";

            TriggerConditionTriggersCompleted triggerComplete7 = new TriggerConditionTriggersCompleted();
            triggerComplete7.triggerStrings.Add("buildReactor");
            triggerReactorStarted.conditions.Add(triggerComplete7);

            // reactorStarted needs buildReactor done plus a "reactor" unit-type check set to
            // entireMap. Its result satisfies buildReactor2.
            TriggerConditionUnitTypeInArea areaCondition1 = new TriggerConditionUnitTypeInArea();
            areaCondition1.position = new Vector3(0.0f, 0.0f, 0.0f);
            areaCondition1.radius = 1.0f;
            areaCondition1.entireMap = true;
            areaCondition1.type = "reactor";
            triggerReactorStarted.conditions.Add(areaCondition1);

            TriggerResultSatisfyTrigger satisfyResult6 = new TriggerResultSatisfyTrigger();
            satisfyResult6.triggerStrings.Add("buildReactor2");
            triggerReactorStarted.results.Add(satisfyResult6);

            level.triggers.Add(triggerReactorStarted);

            Trigger triggerReactorBeingBuilt = new Trigger();
            triggerReactorBeingBuilt.id = 10;
            triggerReactorBeingBuilt.idString = "reactorBeingBuilt";

            // reactorBeingBuilt follows reactorStarted and explains the ore and credit cost of the
            // module just placed.
            TriggerConditionTriggersCompleted triggerComplete8 = new TriggerConditionTriggersCompleted();
            triggerComplete8.triggerStrings.Add("reactorStarted");
            triggerReactorBeingBuilt.conditions.Add(triggerComplete8);

            TriggerResultDisplayMessagePanel messageResult7 = new TriggerResultDisplayMessagePanel();
            messageResult7.Init(level.levelGame);
            messageResult7.titleString = "Production";
            messageResult7.messageString = "You should notice that some of your ore and credit reserves have been used up for the reactor.Your current resources are always visible in the panel at the bottom left corner of the screen.\n\nAll modules have a cost in credits and ore, which is shown at the bottom of the screen when you mouse over the associated button in the production panel.";
            messageResult7.buttonString = "Next";
            messageResult7.scale = 1.15f;
            messageResult7.typeText = false;
            messageResult7.typingSpeed = 90.0f;
            messageResult7.timeRemaining = 10.0f;
            messageResult7.fontSize = 0.9f;
            messageResult7.fontType = (int)FontType.Game;
            messageResult7.infiniteTime = true;
            messageResult7.heightScale = 1.0f;
            messageResult7.textColor = new Color(241, 227, 159, 255);

            triggerReactorBeingBuilt.results.Add(messageResult7);

            level.triggers.Add(triggerReactorBeingBuilt);

            Trigger triggerBuildRefinery = new Trigger();
            triggerBuildRefinery.id = 11;
            triggerBuildRefinery.idString = "buildRefinery";

            // buildRefinery follows reactorBeingBuilt in the message chain.
            TriggerConditionTriggersCompleted triggerComplete9 = new TriggerConditionTriggersCompleted();
            triggerComplete9.triggerStrings.Add("reactorBeingBuilt");
            triggerBuildRefinery.conditions.Add(triggerComplete9);

            TriggerResultDisplayMessagePanel messageResult8 = new TriggerResultDisplayMessagePanel();
            messageResult8.Init(level.levelGame);
            messageResult8.titleString = "Production";
            messageResult8.messageString = "In order to replenish our resources, we will need to build a refinery.\n\n[image][7][7][T2_2][n]\n\nClick the refinery production button now.";
            messageResult8.buttonString = "Close";
            messageResult8.scale = 1.15f;
            messageResult8.typeText = false;
            messageResult8.typingSpeed = 90.0f;
            messageResult8.timeRemaining = 10.0f;
            messageResult8.fontSize = 0.9f;
            messageResult8.fontType = (int)FontType.Game;
            messageResult8.infiniteTime = true;
            messageResult8.heightScale = 1.0f;

            triggerBuildRefinery.results.Add(messageResult8);

            level.triggers.Add(triggerBuildRefinery);

            Trigger triggerRefineryButtonSelected = new Trigger();
            triggerRefineryButtonSelected.id = 12;
            triggerRefineryButtonSelected.idString = "refineryButtonSelected";

            // Gated on reactorStarted rather than on buildRefinery, so the refinery step can be
            // recognised before the player has worked through the cost message.
            TriggerConditionTriggersCompleted triggerComplete10 = new TriggerConditionTriggersCompleted();
            triggerComplete10.triggerStrings.Add("reactorStarted");
            triggerRefineryButtonSelected.conditions.Add(triggerComplete10);

            // Either sub-condition is enough. The Command Center may have "refinery" as its object
            // to build, or a refinery may already exist on the map. The second branch lets the
            // chain advance if the refinery gets placed without the button check ever holding.
            TriggerConditionOrConditions orCondition1 = new TriggerConditionOrConditions();

            TriggerConditionCCObjectToBuild buildCondition2 = new TriggerConditionCCObjectToBuild();
            buildCondition2.objectToBuild = "refinery";

            // Same load-time Command Center scan as for the reactor button, repeated because each
            // condition owns its own selectedIDs list.
            for (i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                if (level.levelGame.ActiveObjects[i].typeOfObject == "CommandCenter" &&
                    level.levelGame.ActiveObjects[i].owner == "player")
                {
                    buildCondition2.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }

            buildCondition2.updateSelectedIDs = true;
            buildCondition2.triggerUpdateSelectedIDs.entireMap = true;
            buildCondition2.triggerUpdateSelectedIDs.matchType = true;
            buildCondition2.triggerUpdateSelectedIDs.matchPlayer = true;
            buildCondition2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            buildCondition2.triggerUpdateSelectedIDs.owners.Add("player");
            orCondition1.orConditions.Add(buildCondition2);

            TriggerConditionUnitTypeInArea areaCondition2 = new TriggerConditionUnitTypeInArea();
            areaCondition2.position = new Vector3(0.0f, 0.0f, 0.0f);
            areaCondition2.radius = 1.0f;
            areaCondition2.entireMap = true;
            areaCondition2.type = "refinery";
            orCondition1.orConditions.Add(areaCondition2);

            triggerRefineryButtonSelected.conditions.Add(orCondition1);

            // Marks buildRefinery and reactorBeingBuilt satisfied once the refinery button or a
            // refinery is seen.
            TriggerResultSatisfyTrigger satisfyResult7 = new TriggerResultSatisfyTrigger();
            satisfyResult7.triggerStrings.Add("buildRefinery");
            satisfyResult7.triggerStrings.Add("reactorBeingBuilt");
            triggerRefineryButtonSelected.results.Add(satisfyResult7);

            level.triggers.Add(triggerRefineryButtonSelected);

            Trigger triggerRefineryButtonSelectedMessage = new Trigger();
            triggerRefineryButtonSelectedMessage.id = 13;
            triggerRefineryButtonSelectedMessage.idString = "refineryButtonSelectedMessage";

            // Follows refineryButtonSelected. The text explains the two-node footprint and the
            // rotation buttons.
            TriggerConditionTriggersCompleted triggerComplete11 = new TriggerConditionTriggersCompleted();
            triggerComplete11.triggerStrings.Add("refineryButtonSelected");
            triggerRefineryButtonSelectedMessage.conditions.Add(triggerComplete11);

            TriggerResultDisplayMessagePanel messageResult9 = new TriggerResultDisplayMessagePanel();
            messageResult9.Init(level.levelGame);
            messageResult9.titleString = "Production";
            messageResult9.messageString = "Note that the refinery takes up two building nodes rather than one like the reactor. You can rotate buildings before placing them by using the curved arrow buttons below.\n\nConstruct a refinery module near the scrap metal to the east.";
            messageResult9.buttonString = "Close";
            messageResult9.scale = 1.15f;
            messageResult9.typeText = false;
            messageResult9.typingSpeed = 90.0f;
            messageResult9.timeRemaining = 10.0f;
            messageResult9.fontSize = 0.9f;
            messageResult9.fontType = (int)FontType.Game;
            messageResult9.infiniteTime = true;
            messageResult9.heightScale = 1.0f;

            triggerRefineryButtonSelectedMessage.results.Add(messageResult9);

            level.triggers.Add(triggerRefineryButtonSelectedMessage);


            Trigger triggerRefineryStarted = new Trigger();
            triggerRefineryStarted.id = 14;
            triggerRefineryStarted.idString = "refineryStarted";

            // refineryStarted also follows refineryButtonSelected but additionally needs a
            // "refinery" on the map. It then satisfies buildRefinery and the placement message.
            TriggerConditionTriggersCompleted triggerComplete12 = new TriggerConditionTriggersCompleted();
            triggerComplete12.triggerStrings.Add("refineryButtonSelected");
            triggerRefineryStarted.conditions.Add(triggerComplete12);

            TriggerConditionUnitTypeInArea areaCondition3 = new TriggerConditionUnitTypeInArea();
            areaCondition3.position = new Vector3(0.0f, 0.0f, 0.0f);
            areaCondition3.radius = 1.0f;
            areaCondition3.entireMap = true;
            areaCondition3.type = "refinery";
            triggerRefineryStarted.conditions.Add(areaCondition3);

            TriggerResultSatisfyTrigger satisfyResult8 = new TriggerResultSatisfyTrigger();
            satisfyResult8.triggerStrings.Add("buildRefinery");
            satisfyResult8.triggerStrings.Add("refineryButtonSelectedMessage");
            triggerRefineryStarted.results.Add(satisfyResult8);

            level.triggers.Add(triggerRefineryStarted);

            // The variable name differs from the idString "refineryInfo". Other triggers refer to
            // this step only by that idString.
            Trigger triggerHarvestInfo = new Trigger();
            triggerHarvestInfo.id = 15;
            triggerHarvestInfo.idString = "refineryInfo";

            TriggerConditionTriggersCompleted triggerComplete20 = new TriggerConditionTriggersCompleted();
            triggerComplete20.triggerStrings.Add("refineryStarted");
            triggerHarvestInfo.conditions.Add(triggerComplete20);

            TriggerResultDisplayMessagePanel messageResult10 = new TriggerResultDisplayMessagePanel();
            messageResult10.Init(level.levelGame);
            messageResult10.titleString = "Production";
            messageResult10.messageString = "Your refinery will send out its harvesters to gather resources from nearby scrap or asteroids. \n\nNaturally occurring asteroids are often very numerous and can be harvested for pure ore. \n\nMore valuable scrap metal deposits come from destroyed ships and provide both ore and credits.";
            messageResult10.buttonString = "Next";
            messageResult10.scale = 1.15f;
            messageResult10.typeText = false;
            messageResult10.typingSpeed = 90.0f;
            messageResult10.timeRemaining = 10.0f;
            messageResult10.fontSize = 0.9f;
            messageResult10.fontType = (int)FontType.Game;
            messageResult10.infiniteTime = true;
            messageResult10.heightScale = 1.0f;
            messageResult10.textColor = new Color(241, 227, 159, 255);

            triggerHarvestInfo.results.Add(messageResult10);

            level.triggers.Add(triggerHarvestInfo);

            Trigger triggerRefineryAndReactor = new Trigger();
            triggerRefineryAndReactor.id = 16;
            triggerRefineryAndReactor.idString = "refineryAndReactorDone";

            // refineryAndReactorDone has no completion condition, so it sits outside the message
            // chain. Whenever both a "reactor" and a "refinery" check hold, it satisfies
            // buildRefinery and refineryButtonSelected, which covers a player who builds both
            // ahead of the instructions.
            TriggerConditionUnitTypeInArea areaCondition5 = new TriggerConditionUnitTypeInArea();
            areaCondition5.position = new Vector3(0.0f, 0.0f, 0.0f);
            areaCondition5.radius = 1.0f;
            areaCondition5.entireMap = true;
            areaCondition5.type = "reactor";
            triggerRefineryAndReactor.conditions.Add(areaCondition5);

            // The variable is reused for the second check. The first instance is already in the
            // conditions list, and the two entries form a plain list, so both must hold.
            areaCondition5 = new TriggerConditionUnitTypeInArea();
            areaCondition5.position = new Vector3(0.0f, 0.0f, 0.0f);
            areaCondition5.radius = 1.0f;
            areaCondition5.entireMap = true;
            areaCondition5.type = "refinery";
            triggerRefineryAndReactor.conditions.Add(areaCondition5);

            TriggerResultSatisfyTrigger satisfyResult9 = new TriggerResultSatisfyTrigger();
            satisfyResult9.triggerStrings.Add("buildRefinery");
            satisfyResult9.triggerStrings.Add("refineryButtonSelected");
            triggerRefineryAndReactor.results.Add(satisfyResult9);

            level.triggers.Add(triggerRefineryAndReactor);

            Trigger triggerSelectRefinery = new Trigger();
            triggerSelectRefinery.id = 17;
            triggerSelectRefinery.idString = "selectRefinery";

            TriggerConditionTriggersCompleted triggerComplete13 = new TriggerConditionTriggersCompleted();
            triggerComplete13.triggerStrings.Add("refineryInfo");
            triggerSelectRefinery.conditions.Add(triggerComplete13);

            // selectRefinery follows refineryInfo. It highlights player refineries through a
            // filter, with the same flash settings as the MCS highlight, alongside the selection
            // instruction.
            TriggerResultHighlightUnits highlightResult2 = new TriggerResultHighlightUnits();
            highlightResult2.updateSelectedIDs = true;
            highlightResult2.triggerUpdateSelectedIDs.entireMap = true;
            highlightResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightResult2.triggerUpdateSelectedIDs.matchType = true;
            highlightResult2.triggerUpdateSelectedIDs.unitTypes.Add("refinery");
            highlightResult2.triggerUpdateSelectedIDs.owners.Add("player");
            highlightResult2.maxHighlightAlpha = 0.6f;
            highlightResult2.flashPeriod = 0.75f;
            highlightResult2.flashMin = 0.25f;
            highlightResult2.highlightColor = new Vector3(0.75f, 1.0f, 0.75f);

            triggerSelectRefinery.results.Add(highlightResult2);

            TriggerResultDisplayMessagePanel messageResult14 = new TriggerResultDisplayMessagePanel();
            messageResult14.Init(level.levelGame);
            messageResult14.titleString = "Production";
            messageResult14.messageString = "Now select the newly built refinery by left clicking on it.\n\nNote: if you still have the Command Center selected in building mode and \"Place Modules With\" is set to Left Click in the options menu, then you will need to first right click or deselect the Command Center to exit building mode.";
            messageResult14.buttonString = "Close";
            messageResult14.scale = 1.15f;
            messageResult14.typeText = false;
            messageResult14.typingSpeed = 90.0f;
            messageResult14.timeRemaining = 10.0f;
            messageResult14.fontSize = 0.9f;
            messageResult14.fontType = (int)FontType.Game;
            messageResult14.infiniteTime = true;
            messageResult14.heightScale = 1.0f;

            triggerSelectRefinery.results.Add(messageResult14);

            level.triggers.Add(triggerSelectRefinery);

            Trigger triggerRefineryInfo = new Trigger();
            triggerRefineryInfo.id = 18;
            triggerRefineryInfo.idString = "refinerySelected";

            // Registered as "refinerySelected". It needs refineryStarted and a refinery selected,
            // then satisfies refineryInfo and selectRefinery, which ends that highlight step.
            TriggerConditionTriggersCompleted triggerComplete14 = new TriggerConditionTriggersCompleted();
            triggerComplete14.triggerStrings.Add("refineryStarted");
            triggerRefineryInfo.conditions.Add(triggerComplete14);

            TriggerConditionUnitTypeSelected selectedCondition2 = new TriggerConditionUnitTypeSelected();
            selectedCondition2.type = "refinery";
            triggerRefineryInfo.conditions.Add(selectedCondition2);

            TriggerResultSatisfyTrigger satisfyResult10 = new TriggerResultSatisfyTrigger();
            satisfyResult10.triggerStrings.Add("refineryInfo");
            satisfyResult10.triggerStrings.Add("selectRefinery");
            triggerRefineryInfo.results.Add(satisfyResult10);

            level.triggers.Add(triggerRefineryInfo);

            Trigger triggerRefineryInfo2 = new Trigger();
            triggerRefineryInfo2.id = 19;
            triggerRefineryInfo2.idString = "refineryInfo2";

            // refineryInfo2 and refineryHighlightInterface both start from refinerySelected, so
            // the production-queue text and the two flashing frames appear together.
            TriggerConditionTriggersCompleted triggerComplete16 = new TriggerConditionTriggersCompleted();
            triggerComplete16.triggerStrings.Add("refinerySelected");
            triggerRefineryInfo2.conditions.Add(triggerComplete16);

            TriggerResultDisplayMessagePanel messageResult16 = new TriggerResultDisplayMessagePanel();
            messageResult16.Init(level.levelGame);
            messageResult16.titleString = "Production";
            messageResult16.messageString = "Note that the refinery has its own production menu where you can build additional harvesters.\n\nYou can queue up as many units as you want here, as resources are used up over time on only the unit currently in production.\n\nThe panel on the left side of the bottom bar below displays the progress on the current unit as well as the next 5 units in production. You can left click on one of these 5 slots to cancel that unit or press the Halt button to freeze production.";
            messageResult16.buttonString = "Next";
            messageResult16.scale = 1.15f;
            messageResult16.typeText = false;
            messageResult16.typingSpeed = 90.0f;
            messageResult16.timeRemaining = 10.0f;
            messageResult16.fontSize = 0.9f;
            messageResult16.fontType = (int)FontType.Game;
            messageResult16.infiniteTime = true;
            messageResult16.heightScale = 1.0f;
            messageResult16.textColor = new Color(241, 227, 159, 255);

            triggerRefineryInfo2.results.Add(messageResult16);

            level.triggers.Add(triggerRefineryInfo2);

            Trigger triggerHighlightRefineryInterface = new Trigger();
            triggerHighlightRefineryInterface.id = 20;
            triggerHighlightRefineryInterface.idString = "refineryHighlightInterface";

            TriggerConditionTriggersCompleted triggerComplete17 = new TriggerConditionTriggersCompleted();
            triggerComplete17.triggerStrings.Add("refinerySelected");
            triggerHighlightRefineryInterface.conditions.Add(triggerComplete17);

            TriggerResultDisplayImage imageResult7 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel7 = new InterfacePanel();
            // Left half of the bottom-centre area, from middleWidth and middleHeight: left
            // 0.21947193, top 0.8182, width 0.28052807, height 0.1818.
            messageImagePanel7.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.50-middleWidth / 2.0f, 1.0f-middleHeight,
                middleWidth / 2.0f, middleHeight, "IB\\ButtonWideBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel7.visible = true;
            messageImagePanel7.hasText = false;
            messageImagePanel7.fontSize *= 1.25f;
            messageImagePanel7.textCentered = false;
            messageImagePanel7.textCenteredVert = false;
            messageImagePanel7.textColor = new Color(237, 217, 127, 255);
            messageImagePanel7.objectText = " ";
            messageImagePanel7.flashing = true;
            messageImagePanel7.flashPeriod = 0.5f;
            messageImagePanel7.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult7.imagePanelID = messageImagePanel7.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel7);

            imageResult7.messageString = " ";
            imageResult7.scale = 1.00f;
            imageResult7.typeText = false;
            imageResult7.typingSpeed = 60.0f;
            imageResult7.timeRemaining = 20.0f;
            imageResult7.infiniteTime = true;

            triggerHighlightRefineryInterface.results.Add(imageResult7);

            // imageResult7 is reused for a second result. The first is already in the results
            // list, so the trigger ends up with two frames: the bottom bar and the left production
            // panel.
            imageResult7 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel8 = new InterfacePanel();
            messageImagePanel8.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.00, (1.0f- yOffset) - yOffset * 1.175, xOffset * 0.95, yOffset * 1.175, "IB\\ButtonSquareBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel8.visible = true;
            messageImagePanel8.hasText = false;
            messageImagePanel8.fontSize *= 1.25f;
            messageImagePanel8.textCentered = false;
            messageImagePanel8.textCenteredVert = false;
            messageImagePanel8.textColor = new Color(237, 217, 127, 255);
            messageImagePanel8.objectText = " ";
            messageImagePanel8.flashing = true;
            messageImagePanel8.flashPeriod = 0.5f;
            messageImagePanel8.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult7.imagePanelID = messageImagePanel8.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel8);

            imageResult7.messageString = " ";
            imageResult7.scale = 1.00f;
            imageResult7.typeText = false;
            imageResult7.typingSpeed = 60.0f;
            imageResult7.timeRemaining = 20.0f;
            imageResult7.infiniteTime = true;

            triggerHighlightRefineryInterface.results.Add(imageResult7);

            level.triggers.Add(triggerHighlightRefineryInterface);

            Trigger triggerRefineryInfoClosed = new Trigger();
            triggerRefineryInfoClosed.id = 21;
            triggerRefineryInfoClosed.idString = "refineryInfoClosed";

            // When refineryInfo2 completes, this trigger satisfies refineryHighlightInterface,
            // which ties the end of both flashing frames to that message.
            TriggerConditionTriggersCompleted triggerComplete18 = new TriggerConditionTriggersCompleted();
            triggerComplete18.triggerStrings.Add("refineryInfo2");
            triggerRefineryInfoClosed.conditions.Add(triggerComplete18);

            TriggerResultSatisfyTrigger satisfyResult14 = new TriggerResultSatisfyTrigger();
            satisfyResult14.triggerStrings.Add("refineryHighlightInterface");
            triggerRefineryInfoClosed.results.Add(satisfyResult14);

            level.triggers.Add(triggerRefineryInfoClosed);

            Trigger triggerBuild2Harvesters = new Trigger();
            triggerBuild2Harvesters.id = 22;
            triggerBuild2Harvesters.idString = "build2Harvesters";

            // build2Harvesters follows refineryInfoClosed, which in turn follows refineryInfo2.
            TriggerConditionTriggersCompleted triggerComplete19 = new TriggerConditionTriggersCompleted();
            triggerComplete19.triggerStrings.Add("refineryInfoClosed");
            triggerBuild2Harvesters.conditions.Add(triggerComplete19);

            TriggerResultDisplayMessagePanel messageResult17 = new TriggerResultDisplayMessagePanel();
            messageResult17.Init(level.levelGame);
            messageResult17.titleString = "Production";
            messageResult17.messageString = "Once the refinery has finished building, build two additional harvesters by left clicking on the build harvester button to the left.";
            messageResult17.buttonString = "Close";
            messageResult17.scale = 1.15f;
            messageResult17.typeText = false;
            messageResult17.typingSpeed = 90.0f;
            messageResult17.timeRemaining = 10.0f;
            messageResult17.fontSize = 0.9f;
            messageResult17.fontType = (int)FontType.Game;
            messageResult17.infiniteTime = true;
            // heightScale 0.5 is used for one-sentence messages. Longer messages in this method
            // use 1.0.
            messageResult17.heightScale = 0.5f;

            triggerBuild2Harvesters.results.Add(messageResult17);

            level.triggers.Add(triggerBuild2Harvesters);

            Trigger triggerMoveStation = new Trigger();
            triggerMoveStation.id = 23;
            triggerMoveStation.idString = "moveStation";

            // moveStation has no completion condition. It waits only for a "harvester" unit-type
            // check over the entire map with number set to 3.
            TriggerConditionUnitTypeInArea areaCondition6 = new TriggerConditionUnitTypeInArea();
            areaCondition6.number = 3;
            areaCondition6.type = "harvester";
            areaCondition6.entireMap = true;

            triggerMoveStation.conditions.Add(areaCondition6);

            TriggerResultDisplayMessagePanel messageResult18 = new TriggerResultDisplayMessagePanel();
            messageResult18.Init(level.levelGame);
            messageResult18.titleString = "Tip";
            messageResult18.messageString = "You may also wish to move your entire space station as you deplete nearby resource deposits. You can do this by selecting the Command Center and giving a normal move order. You can also hold down Ctrl and [moveClick] in order to rotate the station in that direction.";
            messageResult18.buttonString = "Next";
            messageResult18.scale = 1.15f;
            messageResult18.typeText = false;
            messageResult18.typingSpeed = 90.0f;
            messageResult18.timeRemaining = 10.0f;
            messageResult18.fontSize = 0.9f;
            messageResult18.fontType = (int)FontType.Game;
            messageResult18.infiniteTime = true;
            messageResult18.heightScale = 1.0f;
            messageResult18.textColor = new Color(241, 227, 159, 255);

            triggerMoveStation.results.Add(messageResult18);

            TriggerResultSatisfyTrigger satisfyResult13 = new TriggerResultSatisfyTrigger();
            // targetID 22 matches build2Harvesters' numeric id. The list also names refineryInfo2,
            // refineryInfo and selectRefinery, so reaching the harvester count marks all four
            // satisfied, whatever state each was in.
            satisfyResult13.targetID = 22;
            satisfyResult13.triggerStrings.Add("build2Harvesters");
            satisfyResult13.triggerStrings.Add("refineryInfo2");
            satisfyResult13.triggerStrings.Add("refineryInfo");
            satisfyResult13.triggerStrings.Add("selectRefinery");
            triggerMoveStation.results.Add(satisfyResult13);

            level.triggers.Add(triggerMoveStation);

            //combat hangar message
            Trigger triggerCombatProduction = new Trigger();
            triggerCombatProduction.idString = "combatProduction";

            // combatProduction follows moveStation. It has no numeric id and is referenced by
            // idString only.
            TriggerConditionTriggersCompleted triggerComplete15 = new TriggerConditionTriggersCompleted();
            triggerComplete15.triggerStrings.Add("moveStation");
            triggerCombatProduction.conditions.Add(triggerComplete15);

            TriggerResultDisplayMessagePanel messageResult15 = new TriggerResultDisplayMessagePanel();
            messageResult15.Init(level.levelGame);
            messageResult15.titleString = "Shipyards";
            messageResult15.messageString = "As you collect resources, you can build shipyards to create new combat units to fight against the enemy forces.\n\nFighter Shipyards produce basic fighter groups, and as you increase your tech level you will be able to build Frigate and Cruiser Shipyards as well.\n\nFor this tutorial you will not be attacked, so you can focus purely on economic structures.";
            messageResult15.buttonString = "Next";
            messageResult15.scale = 1.15f;
            messageResult15.typeText = false;
            messageResult15.typingSpeed = 90.0f;
            messageResult15.timeRemaining = 10.0f;
            messageResult15.fontSize = 0.9f;
            messageResult15.fontType = (int)FontType.Game;
            messageResult15.infiniteTime = true;
            messageResult15.heightScale = 1.0f;
            messageResult15.textColor = new Color(241, 227, 159, 255);

            triggerCombatProduction.results.Add(messageResult15);

            level.triggers.Add(triggerCombatProduction);

            Trigger triggerProductionHotkeys = new Trigger();
            triggerProductionHotkeys.idString = "productionHotkeys";

            TriggerConditionTriggersCompleted triggerComplete21 = new TriggerConditionTriggersCompleted();
            triggerComplete21.triggerStrings.Add("combatProduction");
            triggerProductionHotkeys.conditions.Add(triggerComplete21);

            // No unit types or owners are added to this filter, unlike every other select and
            // highlight result here. clearSelectionFirst is set, and the message that follows
            // describes the interface shown when no units are selected.
            TriggerResultSelectUnits selectResult2 = new TriggerResultSelectUnits();
            selectResult2.updateSelectedIDs = true;
            selectResult2.triggerUpdateSelectedIDs.entireMap = true;
            selectResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            selectResult2.triggerUpdateSelectedIDs.matchType = true;
            selectResult2.clearSelectionFirst = true;
            triggerProductionHotkeys.results.Add(selectResult2);

            TriggerResultDisplayMessagePanel messageResult23 = new TriggerResultDisplayMessagePanel();
            messageResult23.Init(level.levelGame);
            messageResult23.titleString = "Production Hotkeys";
            messageResult23.messageString = "When no units are selected, the hexagonal buttons that appear in the lower left corner of the interface allow you to quickly select all of a given type of production structure.\n\nThe buttons' mouse over panels also display the corresponding hotkeys for doing this.";
            messageResult23.buttonString = "Next";
            messageResult23.scale = 1.15f;
            messageResult23.typeText = false;
            messageResult23.typingSpeed = 90.0f;
            messageResult23.timeRemaining = 10.0f;
            messageResult23.fontSize = 0.9f;
            messageResult23.fontType = (int)FontType.Game;
            messageResult23.infiniteTime = true;
            messageResult23.heightScale = 1.0f;
            messageResult23.textColor = new Color(241, 227, 159, 255);

            triggerProductionHotkeys.results.Add(messageResult23);

            level.triggers.Add(triggerProductionHotkeys);

            Trigger triggerProductionHotkeysFlashing = new Trigger();
            triggerProductionHotkeysFlashing.idString = "productionHotkeysFlashing";

            TriggerConditionTriggersCompleted triggerComplete22 = new TriggerConditionTriggersCompleted();
            // productionHotkeysFlashing shares productionHotkeys' prerequisite, so the frame and
            // the message start together. moonIntro later satisfies it.
            triggerComplete22.triggerStrings.Add("combatProduction");
            triggerProductionHotkeysFlashing.conditions.Add(triggerComplete22);

            TriggerResultDisplayImage imageResult9 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel9 = new InterfacePanel();
            // Wide frame over the lower-left corner: left 0, top 0.87, 0.225 wide and 0.13 high.
            messageImagePanel9.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.00, 0.87, 0.225, 0.13, "IB\\ButtonWideBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel9.visible = true;
            messageImagePanel9.hasText = false;
            messageImagePanel9.fontSize *= 1.25f;
            messageImagePanel9.textCentered = false;
            messageImagePanel9.textCenteredVert = false;
            messageImagePanel9.textColor = new Color(237, 217, 127, 255);
            messageImagePanel9.objectText = " ";
            messageImagePanel9.flashing = true;
            messageImagePanel9.flashPeriod = 0.5f;
            messageImagePanel9.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult9.imagePanelID = messageImagePanel9.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel9);

            imageResult9.messageString = " ";
            imageResult9.scale = 1.00f;
            imageResult9.typeText = false;
            imageResult9.typingSpeed = 60.0f;
            imageResult9.timeRemaining = 20.0f;
            imageResult9.infiniteTime = true;

            triggerProductionHotkeysFlashing.results.Add(imageResult9);

            level.triggers.Add(triggerProductionHotkeysFlashing);

            Trigger triggerMoonIntro = new Trigger();
            triggerMoonIntro.id = 24;
            triggerMoonIntro.idString = "moonIntro";

            TriggerConditionTriggersCompleted completedCondition4 = new TriggerConditionTriggersCompleted();
            // moonIntro needs both productionHotkeys and combatProduction complete before the
            // colony section begins.
            completedCondition4.triggerStrings.Add("productionHotkeys");
            completedCondition4.triggerStrings.Add("combatProduction");
            triggerMoonIntro.conditions.Add(completedCondition4);

            // Highlights the player's Command Center, with the same flash settings as the other
            // unit highlights, while the message asks the player to select it.
            TriggerResultHighlightUnits highlightResult3 = new TriggerResultHighlightUnits();
            highlightResult3.updateSelectedIDs = true;
            highlightResult3.triggerUpdateSelectedIDs.entireMap = true;
            highlightResult3.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightResult3.triggerUpdateSelectedIDs.matchType = true;
            highlightResult3.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");
            highlightResult3.triggerUpdateSelectedIDs.owners.Add("player");
            highlightResult3.maxHighlightAlpha = 0.6f;
            highlightResult3.flashPeriod = 0.75f;
            highlightResult3.flashMin = 0.25f;
            highlightResult3.highlightColor = new Vector3(0.75f, 1.0f, 0.75f);

            triggerMoonIntro.results.Add(highlightResult3);

            TriggerResultDisplayMessagePanel messageResult20 = new TriggerResultDisplayMessagePanel();
            messageResult20.Init(level.levelGame);
            messageResult20.titleString = "Planetary Colonies";
            messageResult20.messageString = "Another way to gain resources is by colonizing moons and other large planetary bodies." +
            "In order to do this, you must build a colony station module on your space station.\n\nSelect your Command Center and click on the production tab for tier 2 modules.";
            messageResult20.buttonString = "Close";
            messageResult20.scale = 1.15f;
            messageResult20.typeText = false;
            messageResult20.typingSpeed = 90.0f;
            messageResult20.timeRemaining = 10.0f;
            messageResult20.fontSize = 0.9f;
            messageResult20.fontType = (int)FontType.Game;
            messageResult20.infiniteTime = true;
            messageResult20.heightScale = 1.0f;

            triggerMoonIntro.results.Add(messageResult20);

            TriggerResultSatisfyTrigger satisfyResult17 = new TriggerResultSatisfyTrigger();
            // Satisfies productionHotkeysFlashing, retiring the lower-left frame as the colony
            // section starts.
            satisfyResult17.triggerStrings.Add("productionHotkeysFlashing");
            triggerMoonIntro.results.Add(satisfyResult17);

            level.triggers.Add(triggerMoonIntro);

            Trigger triggerTier2Flash = new Trigger();
            // tier2Flash flashes the tier 2 tab frame while the Command Center is selected.
            // tier2Selected satisfies it.
            triggerTier2Flash.id = 36;
            triggerTier2Flash.idString = "tier2Flash";

            TriggerConditionTriggersCompleted triggerCompleted27 = new TriggerConditionTriggersCompleted();
            // This prerequisite list does not include moonIntro. tier2Flash and tier2Selected can
            // therefore fire while the moonIntro message is still open.
            triggerCompleted27.triggerStrings.Add("moveStation");
            triggerCompleted27.triggerStrings.Add("productionHotkeys");
            triggerCompleted27.triggerStrings.Add("combatProduction");
            triggerTier2Flash.conditions.Add(triggerCompleted27);

            TriggerConditionUnitTypeSelected typeSelectedCondition = new TriggerConditionUnitTypeSelected();
            typeSelectedCondition.type = "CommandCenter";
            triggerTier2Flash.conditions.Add(typeSelectedCondition);

            TriggerResultDisplayImage imageResult13 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel11 = new InterfacePanel();
            // Small frame at left 0.0425, top 0.495, 0.0475 wide and 0.06 high, over the Command
            // Center panel's tab row.
            messageImagePanel11.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.0425, 0.495, 0.0475, 0.06, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel11.visible = true;
            messageImagePanel11.hasText = false;
            messageImagePanel11.fontSize *= 1.25f;
            messageImagePanel11.textCentered = false;
            messageImagePanel11.textCenteredVert = false;
            messageImagePanel11.textColor = new Color(237, 217, 127, 255);
            messageImagePanel11.objectText = " ";
            messageImagePanel11.flashing = true;
            messageImagePanel11.flashPeriod = 0.5f;
            messageImagePanel11.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult13.imagePanelID = messageImagePanel11.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel11);

            imageResult13.messageString = " ";
            imageResult13.scale = 1.00f;
            imageResult13.typeText = false;
            imageResult13.typingSpeed = 60.0f;
            imageResult13.timeRemaining = 20.0f;
            imageResult13.infiniteTime = true;

            triggerTier2Flash.results.Add(imageResult13);

            level.triggers.Add(triggerTier2Flash);

            Trigger triggerTier2Selected = new Trigger();
            triggerTier2Selected.id = 25;
            triggerTier2Selected.idString = "tier2Selected";

            TriggerConditionTriggersCompleted triggerCompleted26 = new TriggerConditionTriggersCompleted();
            triggerCompleted26.triggerStrings.Add("moveStation");
            triggerCompleted26.triggerStrings.Add("productionHotkeys");
            triggerCompleted26.triggerStrings.Add("combatProduction");
            triggerTier2Selected.conditions.Add(triggerCompleted26);

            TriggerConditionCCTechTabSelected techSelectedCondition = new TriggerConditionCCTechTabSelected();
            // tabSelected 2 matches the tier 2 production tab that moonIntro's text asks the
            // player to open.
            techSelectedCondition.tabSelected = 2;
            triggerTier2Selected.conditions.Add(techSelectedCondition);

            TriggerResultDisplayMessagePanel messageResult19 = new TriggerResultDisplayMessagePanel();
            messageResult19.Init(level.levelGame);
            messageResult19.titleString = "Planetary Colonies";
            messageResult19.messageString = "Note that you do not yet meet the required tech level to build the colony station module. In order to" +
            " build the colony station module, you will need to research Tech level 2.\n\nClick the \"Tech\"" +
            " button in the Command Center panel to the left or the \"Reasearch\" button in the bottom right" +
            " corner of the screen to open up the Research Panel.";
            messageResult19.buttonString = "Close";
            messageResult19.scale = 1.15f;
            messageResult19.typeText = false;
            messageResult19.typingSpeed = 90.0f;
            messageResult19.timeRemaining = 10.0f;
            messageResult19.fontSize = 0.9f;
            messageResult19.fontType = (int)FontType.Game;
            messageResult19.infiniteTime = true;
            messageResult19.heightScale = 1.0f;

            triggerTier2Selected.results.Add(messageResult19);

            // Two frames are shown. One sits at left 0.16 over the Tech button in the Command
            // Center panel, and one at left 0.907 over the research button in the lower right;
            // these are the two routes the message offers.
            TriggerResultDisplayImage imageResult10 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel12 = new InterfacePanel();
            messageImagePanel12.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.16, 0.4865, 0.0600, 0.075, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel12.visible = true;
            messageImagePanel12.hasText = false;
            messageImagePanel12.fontSize *= 1.25f;
            messageImagePanel12.textCentered = false;
            messageImagePanel12.textCenteredVert = false;
            messageImagePanel12.textColor = new Color(237, 217, 127, 255);
            messageImagePanel12.objectText = " ";
            messageImagePanel12.flashing = true;
            messageImagePanel12.flashPeriod = 0.5f;
            messageImagePanel12.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult10.imagePanelID = messageImagePanel12.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel12);

            imageResult10.messageString = " ";
            imageResult10.scale = 1.00f;
            imageResult10.typeText = false;
            imageResult10.typingSpeed = 60.0f;
            imageResult10.timeRemaining = 20.0f;
            imageResult10.infiniteTime = true;

            triggerTier2Selected.results.Add(imageResult10);

            TriggerResultDisplayImage imageResult8 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel10 = new InterfacePanel();
            messageImagePanel10.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.907, 0.835, 0.045, 0.075, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel10.visible = true;
            messageImagePanel10.hasText = false;
            messageImagePanel10.fontSize *= 1.25f;
            messageImagePanel10.textCentered = false;
            messageImagePanel10.textCenteredVert = false;
            messageImagePanel10.textColor = new Color(237, 217, 127, 255);
            messageImagePanel10.objectText = " ";
            messageImagePanel10.flashing = true;
            messageImagePanel10.flashPeriod = 0.5f;
            messageImagePanel10.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult8.imagePanelID = messageImagePanel10.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel10);

            imageResult8.messageString = " ";
            imageResult8.scale = 1.00f;
            imageResult8.typeText = false;
            imageResult8.typingSpeed = 60.0f;
            imageResult8.timeRemaining = 20.0f;
            imageResult8.infiniteTime = true;

            triggerTier2Selected.results.Add(imageResult8);

            // Once the tab is chosen, marks moonIntro, tier2Flash and productionHotkeysFlashing
            // satisfied.
            TriggerResultSatisfyTrigger satisfyResult16 = new TriggerResultSatisfyTrigger();
            satisfyResult16.triggerStrings.Add("moonIntro");
            satisfyResult16.triggerStrings.Add("tier2Flash");
            satisfyResult16.triggerStrings.Add("productionHotkeysFlashing");
            triggerTier2Selected.results.Add(satisfyResult16);

            level.triggers.Add(triggerTier2Selected);

            Trigger triggerResearchPanelInfo = new Trigger();
            triggerResearchPanelInfo.id = 26;
            triggerResearchPanelInfo.idString = "researchPanelInfo";

            // researchPanelInfo needs moveStation and moonIntro complete and the research panel
            // open, so opening the panel directly also counts.
            TriggerConditionTriggersCompleted triggerCompleted28 = new TriggerConditionTriggersCompleted();
            triggerCompleted28.triggerStrings.Add("moveStation");
            triggerCompleted28.triggerStrings.Add("moonIntro");
            triggerResearchPanelInfo.conditions.Add(triggerCompleted28);

            TriggerConditionResearchPanelOpen researchOpenCondition = new TriggerConditionResearchPanelOpen();
            triggerResearchPanelInfo.conditions.Add(researchOpenCondition);

            // Lifts the tech cap set by introScreen from 1 to 2 once the research panel is first
            // open. tier2Unlocked and startColonyModule wait for tech level 2.
            TriggerResultSetMaxTech techResult2 = new TriggerResultSetMaxTech();
            techResult2.maxTechLevel = 2;
            triggerResearchPanelInfo.results.Add(techResult2);

            TriggerResultDisplayMessagePanel messageResult21 = new TriggerResultDisplayMessagePanel();
            messageResult21.Init(level.levelGame);
            messageResult21.titleString = "Research";
            messageResult21.messageString = "This is the Research Panel. Here you can research upgrades for your units and unlock new technologies.\n\nSelect the \"Tier 2\" tab and click the \"Unlock Tier 2\" button in the center of the research panel.";
            messageResult21.buttonString = "Close";
            messageResult21.scale = 1.15f;
            messageResult21.typeText = false;
            messageResult21.typingSpeed = 90.0f;
            messageResult21.timeRemaining = 10.0f;
            messageResult21.fontSize = 0.9f;
            messageResult21.fontType = (int)FontType.Game;
            messageResult21.infiniteTime = true;
            messageResult21.heightScale = 1.0f;

            triggerResearchPanelInfo.results.Add(messageResult21);

            TriggerResultDisplayImage imageResult11 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel13 = new InterfacePanel();
            // Frame at left 0.325, top 0.1, 0.115 wide and 0.06 high, near the top of the research
            // panel, marking its tab row.
            messageImagePanel13.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.325, 0.1, 0.115, 0.06, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel13.visible = true;
            messageImagePanel13.hasText = false;
            messageImagePanel13.fontSize *= 1.25f;
            messageImagePanel13.textCentered = false;
            messageImagePanel13.textCenteredVert = false;
            messageImagePanel13.textColor = new Color(237, 217, 127, 255);
            messageImagePanel13.objectText = " ";
            messageImagePanel13.flashing = true;
            messageImagePanel13.flashPeriod = 0.5f;
            messageImagePanel13.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult11.imagePanelID = messageImagePanel13.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel13);

            imageResult11.messageString = " ";
            imageResult11.scale = 1.00f;
            imageResult11.typeText = false;
            imageResult11.typingSpeed = 60.0f;
            imageResult11.timeRemaining = 10.0f;
            imageResult11.infiniteTime = true;

            triggerResearchPanelInfo.results.Add(imageResult11);

            TriggerResultSatisfyTrigger satisfyResult18 = new TriggerResultSatisfyTrigger();
            // Satisfies tier2Selected, so reaching the research panel also closes the tier 2 tab
            // step.
            satisfyResult18.triggerStrings.Add("tier2Selected");
            triggerResearchPanelInfo.results.Add(satisfyResult18);

            level.triggers.Add(triggerResearchPanelInfo);

            Trigger triggerResearchPanelTabSelected = new Trigger();
            triggerResearchPanelTabSelected.idString = "researchPanelTabSelected";

            // triggerCompleted28 is pointed at a new object for each trigger rather than shared.
            // Each trigger owns its own condition instance with the same prerequisites.
            triggerCompleted28 = new TriggerConditionTriggersCompleted();
            triggerCompleted28.triggerStrings.Add("moveStation");
            triggerCompleted28.triggerStrings.Add("moonIntro");
            triggerResearchPanelTabSelected.conditions.Add(triggerCompleted28);

            researchOpenCondition = new TriggerConditionResearchPanelOpen();
            triggerResearchPanelTabSelected.conditions.Add(researchOpenCondition);

            // Two ResearchPanelOpen conditions: a plain open check, and one with checkForTab set
            // on tab 2. Both must hold.
            TriggerConditionResearchPanelOpen researchOpenCondition2 = new TriggerConditionResearchPanelOpen();
            researchOpenCondition2.checkForTab = true;
            researchOpenCondition2.tabNumber = 2;
            triggerResearchPanelTabSelected.conditions.Add(researchOpenCondition2);

            TriggerResultDisplayMessagePanel messageResult22 = new TriggerResultDisplayMessagePanel();
            messageResult22.Init(level.levelGame);
            messageResult22.titleString = "Research";
            // Same text as researchPanelInfo, shown again once tab 2 is open, with a frame at left
            // 0.3825, top 0.3325 over the centre of the research panel.
            messageResult22.messageString = "This is the Research Panel. Here you can research upgrades for your units and unlock new technologies.\n\nSelect the \"Tier 2\" tab and click the \"Unlock Tier 2\" button in the center of the research panel.";
            messageResult22.buttonString = "Close";
            messageResult22.scale = 1.15f;
            messageResult22.typeText = false;
            messageResult22.typingSpeed = 90.0f;
            messageResult22.timeRemaining = 10.0f;
            messageResult22.fontSize = 0.9f;
            messageResult22.fontType = (int)FontType.Game;
            messageResult22.infiniteTime = true;
            messageResult22.heightScale = 1.0f;

            triggerResearchPanelTabSelected.results.Add(messageResult22);

            TriggerResultDisplayImage imageResult12 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel14 = new InterfacePanel();
            messageImagePanel14.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.3825, 0.3325, 0.1, 0.17, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel14.visible = true;
            messageImagePanel14.hasText = false;
            messageImagePanel14.fontSize *= 1.25f;
            messageImagePanel14.textCentered = false;
            messageImagePanel14.textCenteredVert = false;
            messageImagePanel14.textColor = new Color(237, 217, 127, 255);
            messageImagePanel14.objectText = " ";
            messageImagePanel14.flashing = true;
            messageImagePanel14.flashPeriod = 0.5f;
            messageImagePanel14.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult12.imagePanelID = messageImagePanel14.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel14);

            imageResult12.messageString = " ";
            imageResult12.scale = 1.00f;
            imageResult12.typeText = false;
            imageResult12.typingSpeed = 60.0f;
            imageResult12.timeRemaining = 10.0f;
            imageResult12.infiniteTime = true;

            triggerResearchPanelTabSelected.results.Add(imageResult12);

            TriggerResultSatisfyTrigger satisfyResult19 = new TriggerResultSatisfyTrigger();
            // Satisfies tier2Selected and researchPanelInfo, handing over from the tab frame to
            // the unlock-button frame.
            satisfyResult19.triggerStrings.Add("tier2Selected");
            satisfyResult19.triggerStrings.Add("researchPanelInfo");
            triggerResearchPanelTabSelected.results.Add(satisfyResult19);

            level.triggers.Add(triggerResearchPanelTabSelected);

            Trigger triggerTier2Unlocked = new Trigger();
            triggerTier2Unlocked.idString = "tier2Unlocked";

            triggerCompleted28 = new TriggerConditionTriggersCompleted();
            triggerCompleted28.triggerStrings.Add("moveStation");
            triggerCompleted28.triggerStrings.Add("moonIntro");
            triggerTier2Unlocked.conditions.Add(triggerCompleted28);

            // tier2Unlocked waits for the player to reach tech level 2, alongside moveStation and
            // moonIntro.
            TriggerConditionTechLevelReached techCondition1 = new TriggerConditionTechLevelReached();
            techCondition1.techLevelReached = 2;
            techCondition1.playerName = "player";
            triggerTier2Unlocked.conditions.Add(techCondition1);

            TriggerResultDisplayMessagePanel messageResult24 = new TriggerResultDisplayMessagePanel();
            messageResult24.Init(level.levelGame);
            messageResult24.titleString = "Research";
            messageResult24.messageString = "Note that your Command Center has now changed its appearance to the Tier 2 version.\n\n" +
                "You can close the research panel with the \"X\" button in the top right corner of the " +
                "panel, or by pressing either of the \"Tech\" or Research buttons again.";
            messageResult24.buttonString = "Close";
            messageResult24.scale = 1.15f;
            messageResult24.typeText = false;
            messageResult24.typingSpeed = 90.0f;
            messageResult24.timeRemaining = 10.0f;
            messageResult24.fontSize = 0.9f;
            messageResult24.fontType = (int)FontType.Game;
            messageResult24.infiniteTime = true;
            messageResult24.heightScale = 1.0f;

            triggerTier2Unlocked.results.Add(messageResult24);

            TriggerResultDisplayImage imageResult14 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel15 = new InterfacePanel();
            // Uses the same rectangle as the Tech-button frame in tier2Selected. The text names
            // that button as one way to close the research panel.
            messageImagePanel15.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.16, 0.4865, 0.0600, 0.075, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel15.visible = true;
            messageImagePanel15.hasText = false;
            messageImagePanel15.fontSize *= 1.25f;
            messageImagePanel15.textCentered = false;
            messageImagePanel15.textCenteredVert = false;
            messageImagePanel15.textColor = new Color(237, 217, 127, 255);
            messageImagePanel15.objectText = " ";
            messageImagePanel15.flashing = true;
            messageImagePanel15.flashPeriod = 0.5f;
            messageImagePanel15.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult14.imagePanelID = messageImagePanel15.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel15);

            imageResult14.messageString = " ";
            imageResult14.scale = 1.00f;
            imageResult14.typeText = false;
            imageResult14.typingSpeed = 60.0f;
            imageResult14.timeRemaining = 20.0f;
            imageResult14.infiniteTime = true;

            triggerTier2Unlocked.results.Add(imageResult14);

            TriggerResultDisplayImage imageResult15 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel16 = new InterfacePanel();
            // Same rectangle as the research-button frame in tier2Selected, the other close option
            // named in the text.
            messageImagePanel16.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.907, 0.835, 0.0450, 0.075, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel16.visible = true;
            messageImagePanel16.hasText = false;
            messageImagePanel16.fontSize *= 1.25f;
            messageImagePanel16.textCentered = false;
            messageImagePanel16.textCenteredVert = false;
            messageImagePanel16.textColor = new Color(237, 217, 127, 255);
            messageImagePanel16.objectText = " ";
            messageImagePanel16.flashing = true;
            messageImagePanel16.flashPeriod = 0.5f;
            messageImagePanel16.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult15.imagePanelID = messageImagePanel16.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel16);

            imageResult15.messageString = " ";
            imageResult15.scale = 1.00f;
            imageResult15.typeText = false;
            imageResult15.typingSpeed = 60.0f;
            imageResult15.timeRemaining = 20.0f;
            imageResult15.infiniteTime = true;

            triggerTier2Unlocked.results.Add(imageResult15);

            TriggerResultSatisfyTrigger satisfyResult20 = new TriggerResultSatisfyTrigger();
            // targetID 26 matches researchPanelInfo's numeric id. The list marks
            // researchPanelInfo, researchPanelTabSelected and tier2Selected satisfied.
            satisfyResult20.targetID = 26;
            satisfyResult20.triggerStrings.Add("researchPanelInfo");
            satisfyResult20.triggerStrings.Add("researchPanelTabSelected");
            satisfyResult20.triggerStrings.Add("tier2Selected");
            triggerTier2Unlocked.results.Add(satisfyResult20);

            level.triggers.Add(triggerTier2Unlocked);

            Trigger triggerStartColonyModule = new Trigger();
            triggerStartColonyModule.idString = "startColonyModule";

            triggerCompleted28 = new TriggerConditionTriggersCompleted();
            triggerCompleted28.triggerStrings.Add("moveStation");
            triggerCompleted28.triggerStrings.Add("moonIntro");
            triggerCompleted28.triggerStrings.Add("productionHotkeys");
            triggerCompleted28.triggerStrings.Add("combatProduction");
            triggerStartColonyModule.conditions.Add(triggerCompleted28);

            // startColonyModule needs tech level 2, and through isOpen false it also needs the
            // research panel closed. The colony text therefore waits until the player leaves the
            // research screen.
            TriggerConditionTechLevelReached techCondition2 = new TriggerConditionTechLevelReached();
            techCondition2.techLevelReached = 2;
            techCondition2.playerName = "player";
            triggerStartColonyModule.conditions.Add(techCondition2);

            researchOpenCondition = new TriggerConditionResearchPanelOpen();
            researchOpenCondition.isOpen = false;
            triggerStartColonyModule.conditions.Add(researchOpenCondition);

            TriggerResultDisplayMessagePanel messageResult25 = new TriggerResultDisplayMessagePanel();
            messageResult25.Init(level.levelGame);
            messageResult25.titleString = "Colony Station";
            messageResult25.messageString = "You can now access the colony station module.\n[image][7][7][T2_3][n]\nSelect the colony station module button and construct one on your space station.";

            messageResult25.buttonString = "Close";
            messageResult25.scale = 1.15f;
            messageResult25.typeText = false;
            messageResult25.typingSpeed = 90.0f;
            messageResult25.timeRemaining = 10.0f;
            messageResult25.fontSize = 0.9f;
            messageResult25.fontType = (int)FontType.Game;
            messageResult25.infiniteTime = true;
            messageResult25.heightScale = 1.0f;

            triggerStartColonyModule.results.Add(messageResult25);

            TriggerResultSatisfyTrigger satisfyResult22 = new TriggerResultSatisfyTrigger();
            // Marks tier2Unlocked and researchPanelInfo satisfied.
            satisfyResult22.triggerStrings.Add("tier2Unlocked");
            satisfyResult22.triggerStrings.Add("researchPanelInfo");
            triggerStartColonyModule.results.Add(satisfyResult22);

            level.triggers.Add(triggerStartColonyModule);

            Trigger triggerSelectColonyModule = new Trigger();
            triggerSelectColonyModule.id = 28;
            triggerSelectColonyModule.idString = "selectColonyModule";

            triggerCompleted28 = new TriggerConditionTriggersCompleted();
            triggerCompleted28.triggerStrings.Add("moonIntro");
            triggerSelectColonyModule.conditions.Add(triggerCompleted28);

            // selectColonyModule needs only moonIntro complete and a "colonyStation" on the map.
            // It can advance even if the player acted ahead of the tier 2 messages, and it then
            // satisfies all four of those steps.
            TriggerConditionUnitTypeInArea typeInAreaCondition1 = new TriggerConditionUnitTypeInArea();
            typeInAreaCondition1.type = "colonyStation";
            typeInAreaCondition1.entireMap = true;
            triggerSelectColonyModule.conditions.Add(typeInAreaCondition1);

            // Highlights player colony stations by filter, while the short message asks the player
            // to select one.
            TriggerResultHighlightUnits highlightResult5 = new TriggerResultHighlightUnits();
            highlightResult5.updateSelectedIDs = true;
            highlightResult5.triggerUpdateSelectedIDs.entireMap = true;
            highlightResult5.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightResult5.triggerUpdateSelectedIDs.matchType = true;
            highlightResult5.triggerUpdateSelectedIDs.unitTypes.Add("colonyStation");
            highlightResult5.triggerUpdateSelectedIDs.owners.Add("player");
            highlightResult5.maxHighlightAlpha = 0.6f;
            highlightResult5.flashPeriod = 0.75f;
            highlightResult5.flashMin = 0.25f;
            highlightResult5.highlightColor = new Vector3(0.75f, 1.0f, 0.75f);

            triggerSelectColonyModule.results.Add(highlightResult5);

            TriggerResultDisplayMessagePanel messageResult26 = new TriggerResultDisplayMessagePanel();
            messageResult26.Init(level.levelGame);
            messageResult26.titleString = "Planetary Colonies";
            messageResult26.messageString = "Select your Colony Station now by left clicking on it.";
            messageResult26.buttonString = "Close";
            messageResult26.scale = 1.15f;
            messageResult26.typeText = false;
            messageResult26.typingSpeed = 90.0f;
            messageResult26.timeRemaining = 10.0f;
            messageResult26.fontSize = 0.9f;
            messageResult26.fontType = (int)FontType.Game;
            messageResult26.infiniteTime = true;
            messageResult26.heightScale = 0.5f;

            triggerSelectColonyModule.results.Add(messageResult26);

            TriggerResultSatisfyTrigger satisfyResult24 = new TriggerResultSatisfyTrigger();
            satisfyResult24.triggerStrings.Add("tier2Selected");
            satisfyResult24.triggerStrings.Add("tier2Unlocked");
            satisfyResult24.triggerStrings.Add("startColonyModule");
            satisfyResult24.triggerStrings.Add("researchPanelInfo");
            triggerSelectColonyModule.results.Add(satisfyResult24);

            level.triggers.Add(triggerSelectColonyModule);

            Trigger triggerColonyStationSelected = new Trigger();
            triggerColonyStationSelected.id = 29;
            triggerColonyStationSelected.idString = "colonyStationSelected";

            triggerCompleted28 = new TriggerConditionTriggersCompleted();
            triggerCompleted28.triggerStrings.Add("moonIntro");
            triggerColonyStationSelected.conditions.Add(triggerCompleted28);

            // colonyStationSelected waits for a colonyStation to be selected and satisfies
            // selectColonyModule, which ends the colony station highlight.
            TriggerConditionUnitTypeSelected typeSelectedCondition2 = new TriggerConditionUnitTypeSelected();
            typeSelectedCondition2.type = "colonyStation";
            triggerColonyStationSelected.conditions.Add(typeSelectedCondition2);

            TriggerResultSatisfyTrigger satisfyResult25 = new TriggerResultSatisfyTrigger();
            satisfyResult25.triggerStrings.Add("selectColonyModule");
            triggerColonyStationSelected.results.Add(satisfyResult25);

            level.triggers.Add(triggerColonyStationSelected);

            Trigger triggerColonyStationInfo = new Trigger();
            triggerColonyStationInfo.id = 30;
            triggerColonyStationInfo.idString = "colonyStationInfo";

            TriggerConditionTriggersCompleted triggerCompleted29 = new TriggerConditionTriggersCompleted();
            // colonyStationInfo, colonyShipsFlashing, addAreaMarkers, highlightColonyShips,
            // colonizedMoon and the moon interface triggers all take colonyStationSelected as a
            // prerequisite.
            triggerCompleted29.triggerStrings.Add("colonyStationSelected");
            triggerColonyStationInfo.conditions.Add(triggerCompleted29);

            TriggerResultDisplayMessagePanel messageResult27 = new TriggerResultDisplayMessagePanel();
            messageResult27.Init(level.levelGame);
            messageResult27.titleString = "Planetary Colonies";
            messageResult27.messageString = "The Colony Station's production panel allows you to build four different kinds of landing ships.\n\nThese ships are able to land on and colonize large planetary bodies.\n\nFor now, build any colony lander and give the completed ship a move order onto the closest moon to the north.";
            messageResult27.buttonString = "Close";
            messageResult27.scale = 1.15f;
            messageResult27.typeText = false;
            messageResult27.typingSpeed = 90.0f;
            messageResult27.timeRemaining = 10.0f;
            messageResult27.fontSize = 0.9f;
            messageResult27.fontType = (int)FontType.Game;
            messageResult27.infiniteTime = true;
            messageResult27.heightScale = 1.0f;

            triggerColonyStationInfo.results.Add(messageResult27);

            level.triggers.Add(triggerColonyStationInfo);

            Trigger triggerColonyShipsFlashing = new Trigger();
            triggerColonyShipsFlashing.id = 31;
            triggerColonyShipsFlashing.idString = "colonyShipsFlashing";

            TriggerConditionTriggersCompleted triggerCompleted30 = new TriggerConditionTriggersCompleted();
            triggerCompleted30.triggerStrings.Add("colonyStationSelected");
            triggerColonyShipsFlashing.conditions.Add(triggerCompleted30);

            TriggerResultDisplayImage imageResult16 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel17 = new InterfacePanel();
            // Frame over the left production panel, using the same xOffset and yOffset rectangle
            // as the Command Center and refinery frames.
            messageImagePanel17.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.00, (1.0f - yOffset) - yOffset * 1.175, xOffset * 0.95, yOffset * 1.175, "IB\\ButtonSquareBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel17.visible = true;
            messageImagePanel17.hasText = false;
            messageImagePanel17.fontSize *= 1.25f;
            messageImagePanel17.textCentered = false;
            messageImagePanel17.textCenteredVert = false;
            messageImagePanel17.textColor = new Color(237, 217, 127, 255);
            messageImagePanel17.objectText = " ";
            messageImagePanel17.flashing = true;
            messageImagePanel17.flashPeriod = 0.5f;
            messageImagePanel17.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult16.imagePanelID = messageImagePanel17.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel17);

            imageResult16.messageString = " ";
            imageResult16.scale = 1.00f;
            imageResult16.typeText = false;
            imageResult16.typingSpeed = 60.0f;
            imageResult16.timeRemaining = 20.0f;
            imageResult16.infiniteTime = true;

            triggerColonyShipsFlashing.results.Add(imageResult16);

            level.triggers.Add(triggerColonyShipsFlashing);

            Trigger triggerColonyStationInfoClosed = new Trigger();
            triggerColonyStationInfoClosed.id = 32;
            triggerColonyStationInfoClosed.idString = "colonyStationInfoClosed";

            TriggerConditionTriggersCompleted triggerCompleted31 = new TriggerConditionTriggersCompleted();
            // When colonyStationInfo completes, this trigger satisfies colonyShipsFlashing, ending
            // the left-panel frame.
            triggerCompleted31.triggerStrings.Add("colonyStationInfo");
            triggerColonyStationInfoClosed.conditions.Add(triggerCompleted31);

            TriggerResultSatisfyTrigger satisfyResult26 = new TriggerResultSatisfyTrigger();
            satisfyResult26.triggerStrings.Add("colonyShipsFlashing");
            triggerColonyStationInfoClosed.results.Add(satisfyResult26);

            level.triggers.Add(triggerColonyStationInfoClosed);

            Trigger triggerAddMarkers = new Trigger();
            triggerAddMarkers.id = 33;
            triggerAddMarkers.idString = "addAreaMarkers";

            TriggerConditionTriggersCompleted triggerCompleted32 = new TriggerConditionTriggersCompleted();
            triggerCompleted32.triggerStrings.Add("colonyStationSelected");
            triggerAddMarkers.conditions.Add(triggerCompleted32);

            // Six area markers at (800000, 0, -600000), the point where the last camera order in
            // moonCameraMove ends. They come in sizes 130 and 120, each at three rotations.
            TriggerResultDisplayAreaMarker markerResult1 = new TriggerResultDisplayAreaMarker();
            markerResult1.position = new Vector3(800000.0f, 0.0f, -600000.0f);
            markerResult1.size = 130.0f;
            markerResult1.rotation = new Vector3(0.0f, 0.0f, 0.0f);
            triggerAddMarkers.results.Add(markerResult1);

            markerResult1 = new TriggerResultDisplayAreaMarker();
            markerResult1.position = new Vector3(800000.0f, 0.0f, -600000.0f);
            markerResult1.size = 130.0f;
            // The Y rotation 2 * 3.1415 / 36 is about 0.1745 rad, roughly 10 degrees. The next
            // marker uses 0.3491 rad, roughly 20 degrees, so each ring is drawn three times,
            // offset by 10 degrees.
            markerResult1.rotation = new Vector3(0.0f, 2.0f * 3.1415f / 36.0f, 0.0f);
            triggerAddMarkers.results.Add(markerResult1);

            markerResult1 = new TriggerResultDisplayAreaMarker();
            markerResult1.position = new Vector3(800000.0f, 0.0f, -600000.0f);
            markerResult1.size = 130.0f;
            markerResult1.rotation = new Vector3(0.0f, 4.0f * 3.1415f / 36.0f, 0.0f);
            triggerAddMarkers.results.Add(markerResult1);

            markerResult1 = new TriggerResultDisplayAreaMarker();
            markerResult1.position = new Vector3(800000.0f, 0.0f, -600000.0f);
            // Second ring at size 120, repeating the same three rotations as the 130 ring.
            markerResult1.size = 120.0f;
            markerResult1.rotation = new Vector3(0.0f, 0.0f, 0.0f);
            triggerAddMarkers.results.Add(markerResult1);

            markerResult1 = new TriggerResultDisplayAreaMarker();
            markerResult1.position = new Vector3(800000.0f, 0.0f, -600000.0f);
            markerResult1.size = 120.0f;
            markerResult1.rotation = new Vector3(0.0f, 2.0f * 3.1415f / 36.0f, 0.0f);
            triggerAddMarkers.results.Add(markerResult1);

            markerResult1 = new TriggerResultDisplayAreaMarker();
            markerResult1.position = new Vector3(800000.0f, 0.0f, -600000.0f);
            markerResult1.size = 120.0f;
            markerResult1.rotation = new Vector3(0.0f, 4.0f * 3.1415f / 36.0f, 0.0f);
            triggerAddMarkers.results.Add(markerResult1);

            level.triggers.Add(triggerAddMarkers);

            Trigger triggerHighlightColonyLanders = new Trigger();
            triggerHighlightColonyLanders.idString = "highlightColonyShips";

            triggerCompleted32 = new TriggerConditionTriggersCompleted();
            triggerCompleted32.triggerStrings.Add("colonyStationSelected");
            triggerHighlightColonyLanders.conditions.Add(triggerCompleted32);

            // A timer of 1.0 is added beside the completion check, with tiedToSystem set and
            // systemID 1.
            TriggerConditionTimer timerCondition2 = new TriggerConditionTimer();
            timerCondition2.timeRemaining = 1.0f;
            timerCondition2.tiedToSystem = true;
            timerCondition2.systemID = 1;
            triggerHighlightColonyLanders.conditions.Add(timerCondition2);

            TriggerResultHighlightUnits highlightResult6 = new TriggerResultHighlightUnits();
            highlightResult6.updateSelectedIDs = true;
            // updateSelectedIDsOnce is set false explicitly on this highlight. The filter lists
            // four lander types, colonyShip1 to colonyShip4, owned by "player".
            highlightResult6.updateSelectedIDsOnce = false;
            highlightResult6.triggerUpdateSelectedIDs.entireMap = true;
            highlightResult6.triggerUpdateSelectedIDs.matchPlayer = true;
            highlightResult6.triggerUpdateSelectedIDs.matchType = true;
            highlightResult6.triggerUpdateSelectedIDs.unitTypes.Add("colonyShip1");
            highlightResult6.triggerUpdateSelectedIDs.unitTypes.Add("colonyShip2");
            highlightResult6.triggerUpdateSelectedIDs.unitTypes.Add("colonyShip3");
            highlightResult6.triggerUpdateSelectedIDs.unitTypes.Add("colonyShip4");
            highlightResult6.triggerUpdateSelectedIDs.owners.Add("player");
            highlightResult6.maxHighlightAlpha = 0.6f;
            highlightResult6.flashPeriod = 0.75f;
            highlightResult6.flashMin = 0.25f;
            highlightResult6.highlightColor = new Vector3(0.75f, 1.0f, 0.75f);

            triggerHighlightColonyLanders.results.Add(highlightResult6);

            level.triggers.Add(triggerHighlightColonyLanders);

            Trigger triggerColonizedMoon = new Trigger();
            triggerColonizedMoon.id = 34;
            triggerColonizedMoon.idString = "colonizedMoon";

            TriggerConditionTriggersCompleted triggerCompleted33 = new TriggerConditionTriggersCompleted();
            triggerCompleted33.triggerStrings.Add("colonyStationSelected");
            triggerColonizedMoon.conditions.Add(triggerCompleted33);

            // Looks for a "moon" anywhere on the map. matchPlayer with player "player" makes
            // ownership part of the check.
            TriggerConditionUnitTypeInArea typeInAreaCondition2 = new TriggerConditionUnitTypeInArea();
            typeInAreaCondition2.type = "moon";
            typeInAreaCondition2.entireMap = true;
            typeInAreaCondition2.matchPlayer = true;
            typeInAreaCondition2.player = "player";
            triggerColonizedMoon.conditions.Add(typeInAreaCondition2);

            TriggerResultDisplayMessagePanel messageResult28 = new TriggerResultDisplayMessagePanel();
            messageResult28.Init(level.levelGame);
            messageResult28.titleString = "Planetary Colonies";
            messageResult28.messageString = "You have now successfully colonized a moon.\n\nSelect it now to open up the moon interface.";
            messageResult28.buttonString = "Close";
            messageResult28.scale = 1.15f;
            messageResult28.typeText = false;
            messageResult28.typingSpeed = 90.0f;
            messageResult28.timeRemaining = 10.0f;
            messageResult28.fontSize = 0.9f;
            messageResult28.fontType = (int)FontType.Game;
            messageResult28.infiniteTime = true;
            messageResult28.heightScale = 0.5f;

            triggerColonizedMoon.results.Add(messageResult28);

            TriggerResultSatisfyTrigger satisfyResult30 = new TriggerResultSatisfyTrigger();
            // Once a moon is colonised, marks addAreaMarkers, colonyStationInfo and
            // highlightColonyShips satisfied together.
            satisfyResult30.triggerStrings.Add("addAreaMarkers");
            satisfyResult30.triggerStrings.Add("colonyStationInfo");
            satisfyResult30.triggerStrings.Add("highlightColonyShips");
            triggerColonizedMoon.results.Add(satisfyResult30);

            level.triggers.Add(triggerColonizedMoon);

            Trigger triggerMoonUnitFlashing = new Trigger();
            // moonInterfaceInfoFlash and moonInterfaceInfo have identical conditions:
            // colonyStationSelected, a player-owned moon, and a player-owned moon selected. Both
            // also carry numeric id 35.
            triggerMoonUnitFlashing.id = 35;
            triggerMoonUnitFlashing.idString = "moonInterfaceInfoFlash";

            TriggerConditionTriggersCompleted triggerCompleted34 = new TriggerConditionTriggersCompleted();
            triggerCompleted34.triggerStrings.Add("colonyStationSelected");
            triggerMoonUnitFlashing.conditions.Add(triggerCompleted34);

            TriggerConditionUnitTypeInArea typeInAreaCondition3 = new TriggerConditionUnitTypeInArea();
            typeInAreaCondition3.type = "moon";
            typeInAreaCondition3.entireMap = true;
            typeInAreaCondition3.matchPlayer = true;
            typeInAreaCondition3.player = "player";

            triggerMoonUnitFlashing.conditions.Add(typeInAreaCondition3);

            TriggerConditionUnitTypeSelected typeSelectedCondition3 = new TriggerConditionUnitTypeSelected();
            typeSelectedCondition3.type = "moon";
            typeSelectedCondition3.matchPlayer = true;
            typeSelectedCondition3.player = "player";

            triggerMoonUnitFlashing.conditions.Add(typeSelectedCondition3);

            TriggerResultDisplayImage imageResult17 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel18 = new InterfacePanel();
            // Left half of the bottom-centre area, the same rectangle as the refinery's bottom-bar
            // frame.
            messageImagePanel18.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.50-middleWidth / 2.0f, 1.0f-middleHeight,
                middleWidth / 2.0f, middleHeight, "IB\\ButtonWideBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel18.visible = true;
            messageImagePanel18.hasText = false;
            messageImagePanel18.fontSize *= 1.25f;
            messageImagePanel18.textCentered = false;
            messageImagePanel18.textCenteredVert = false;
            messageImagePanel18.textColor = new Color(237, 217, 127, 255);
            messageImagePanel18.objectText = " ";
            messageImagePanel18.flashing = true;
            messageImagePanel18.flashPeriod = 0.5f;
            messageImagePanel18.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult17.imagePanelID = messageImagePanel18.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel18);

            imageResult17.messageString = " ";
            imageResult17.scale = 1.00f;
            imageResult17.typeText = false;
            imageResult17.typingSpeed = 60.0f;
            imageResult17.timeRemaining = 20.0f;
            imageResult17.infiniteTime = true;

            triggerMoonUnitFlashing.results.Add(imageResult17);

            imageResult17 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel19 = new InterfacePanel();
            // Right half of the bottom-centre area. It starts at 0.5 with the same 0.28052807
            // width, meeting the left frame at the centre.
            messageImagePanel19.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.50, 1.0f-middleHeight,
                middleWidth / 2.0f, middleHeight, "IB\\ButtonWideBrightDownL", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel19.visible = true;
            messageImagePanel19.hasText = false;
            messageImagePanel19.fontSize *= 1.25f;
            messageImagePanel19.textCentered = false;
            messageImagePanel19.textCenteredVert = false;
            messageImagePanel19.textColor = new Color(237, 217, 127, 255);
            messageImagePanel19.objectText = " ";
            messageImagePanel19.flashing = true;
            messageImagePanel19.flashPeriod = 0.5f;
            messageImagePanel19.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult17.imagePanelID = messageImagePanel19.id;

            imageResult17.messageString = " ";
            imageResult17.scale = 1.00f;
            imageResult17.typeText = false;
            imageResult17.typingSpeed = 60.0f;
            imageResult17.timeRemaining = 20.0f;
            imageResult17.infiniteTime = true;

            triggerMoonUnitFlashing.results.Add(imageResult17);

            // This panel is registered after its result has been added. The id the result uses was
            // already fixed when the panel's id was assigned above.
            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel19);

            level.triggers.Add(triggerMoonUnitFlashing);

            Trigger triggerMoonUnitInfo = new Trigger();
            triggerMoonUnitInfo.id = 35;
            triggerMoonUnitInfo.idString = "moonInterfaceInfo";

            TriggerConditionTriggersCompleted triggerCompleted35 = new TriggerConditionTriggersCompleted();
            triggerCompleted35.triggerStrings.Add("colonyStationSelected");
            triggerMoonUnitInfo.conditions.Add(triggerCompleted35);

            TriggerConditionUnitTypeInArea typeInAreaCondition4 = new TriggerConditionUnitTypeInArea();
            typeInAreaCondition4.type = "moon";
            typeInAreaCondition4.entireMap = true;
            typeInAreaCondition4.matchPlayer = true;
            typeInAreaCondition4.player = "player";

            triggerMoonUnitInfo.conditions.Add(typeInAreaCondition4);

            TriggerConditionUnitTypeSelected typeSelectedCondition4 = new TriggerConditionUnitTypeSelected();
            typeSelectedCondition4.type = "moon";
            typeSelectedCondition4.matchPlayer = true;
            typeSelectedCondition4.player = "player";

            triggerMoonUnitInfo.conditions.Add(typeSelectedCondition4);

            TriggerResultDisplayMessagePanel messageResult29 = new TriggerResultDisplayMessagePanel();
            messageResult29.Init(level.levelGame);
            messageResult29.titleString = "Planetary Colonies";
            messageResult29.messageString = "Note that the bottom bar now contains the moon interface.\n\nThe left panel shows general information and the right lists all current colonies and trade routes.\n\nMoons themselves generate credits based on the commerce rating. Each additional colony module will increase the rate at which the commerce rating grows.";
            messageResult29.buttonString = "Next";
            messageResult29.scale = 1.15f;
            messageResult29.typeText = false;
            messageResult29.typingSpeed = 90.0f;
            messageResult29.timeRemaining = 10.0f;
            messageResult29.fontSize = 0.9f;
            messageResult29.fontType = (int)FontType.Game;
            messageResult29.infiniteTime = true;
            messageResult29.heightScale = 1.0f;
            messageResult29.textColor = new Color(241, 227, 159, 255);

            triggerMoonUnitInfo.results.Add(messageResult29);

            TriggerResultSatisfyTrigger satisfyResult31 = new TriggerResultSatisfyTrigger();
            // Satisfies colonizedMoon once the moon interface has been shown.
            satisfyResult31.triggerStrings.Add("colonizedMoon");
            triggerMoonUnitInfo.results.Add(satisfyResult31);

            level.triggers.Add(triggerMoonUnitInfo);

            Trigger triggerMoonCameraMove = new Trigger();
            triggerMoonCameraMove.id = 37;
            triggerMoonCameraMove.idString = "moonCameraMove";

            TriggerConditionTriggersCompleted triggerCompleted36 = new TriggerConditionTriggersCompleted();
            triggerCompleted36.triggerStrings.Add("moonInterfaceInfo");
            triggerMoonCameraMove.conditions.Add(triggerCompleted36);

            // Three camera orders in one result. The first moves to the second moon at (1000000,
            // 0, 600000) over 4.0 with a quarter-turn yaw, and the second repeats that target over
            // 3.0 with clockwise 1. The third returns over 3.0 to the first marker point (800000,
            // 0, -600000) with absoluteRotation and rotation 0.
            TriggerResultCameraMove cameraResult1 = new TriggerResultCameraMove();
            CameraMoveOrder cameraOrder1 = new CameraMoveOrder();
            cameraOrder1 = new CameraMoveOrder();
            cameraOrder1.endPos = new Vector3(1000000.0f, 0.0f, 600000.0f);
            // (float)Math.PI / 2 is about 1.5708 rad, a quarter turn about the vertical axis.
            cameraOrder1.endRot = new Vector3(0.0f, (float)Math.PI/2.0f, 0.0f);
            cameraOrder1.speed = 100.0f;
            cameraOrder1.zoomSpeed = 25.0f;
            cameraOrder1.endZoom = new Vector3(0.0f, 200000.0f, -200000.0f);
            cameraOrder1.useTime = true;
            cameraOrder1.time = 4.0f;
            cameraResult1.moveOrders.Add(cameraOrder1);

            cameraOrder1 = new CameraMoveOrder();
            cameraOrder1.endPos = new Vector3(1000000.0f, 0.0f, 600000.0f);
            cameraOrder1.endRot = new Vector3(0.0f, (float)Math.PI / 2.0f, 0.0f);
            cameraOrder1.clockwise = 1.0f;
            cameraOrder1.speed = 100.0f;
            cameraOrder1.zoomSpeed = 25.0f;
            cameraOrder1.endZoom = new Vector3(0.0f, 200000.0f, -200000.0f);
            cameraOrder1.useTime = true;
            cameraOrder1.time = 3.0f;
            cameraResult1.moveOrders.Add(cameraOrder1);

            cameraOrder1 = new CameraMoveOrder();
            cameraOrder1.endPos = new Vector3(800000.0f, 0.0f, -600000.0f);
            cameraOrder1.endRot = new Vector3(0.0f, 0.0f, 0.0f);
            cameraOrder1.absoluteRotation = true;
            cameraOrder1.clockwise = -1.0f;
            cameraOrder1.speed = 100.0f;
            cameraOrder1.zoomSpeed = 25.0f;
            cameraOrder1.endZoom = new Vector3(0.0f, 200000.0f, -200000.0f);
            cameraOrder1.useTime = true;
            cameraOrder1.time = 3.0f;
            cameraResult1.moveOrders.Add(cameraOrder1);

            triggerMoonCameraMove.results.Add(cameraResult1);

            TriggerResultDisplayAreaMarker markerResult2 = new TriggerResultDisplayAreaMarker();
            // Same six-marker pattern as addAreaMarkers, now centred on the second moon at
            // (1000000, 0, 600000), where the first two camera orders end.
            markerResult2.position = new Vector3(1000000.0f, 0.0f, 600000.0f);
            markerResult2.size = 130.0f;
            markerResult2.rotation = new Vector3(0.0f, 0.0f, 0.0f);
            triggerMoonCameraMove.results.Add(markerResult2);

            markerResult2 = new TriggerResultDisplayAreaMarker();
            markerResult2.position = new Vector3(1000000.0f, 0.0f, 600000.0f);
            markerResult2.size = 130.0f;
            markerResult2.rotation = new Vector3(0.0f, 2.0f * 3.1415f / 36.0f, 0.0f);
            triggerMoonCameraMove.results.Add(markerResult2);

            markerResult2 = new TriggerResultDisplayAreaMarker();
            markerResult2.position = new Vector3(1000000.0f, 0.0f, 600000.0f);
            markerResult2.size = 130.0f;
            markerResult2.rotation = new Vector3(0.0f, 4.0f * 3.1415f / 36.0f, 0.0f);
            triggerMoonCameraMove.results.Add(markerResult2);


            markerResult2 = new TriggerResultDisplayAreaMarker();
            markerResult2.position = new Vector3(1000000.0f, 0.0f, 600000.0f);
            markerResult2.size = 120.0f;
            markerResult2.rotation = new Vector3(0.0f, 0.0f, 0.0f);
            triggerMoonCameraMove.results.Add(markerResult2);

            markerResult2 = new TriggerResultDisplayAreaMarker();
            markerResult2.position = new Vector3(1000000.0f, 0.0f, 600000.0f);
            markerResult2.size = 120.0f;
            markerResult2.rotation = new Vector3(0.0f, 2.0f * 3.1415f / 36.0f, 0.0f);
            triggerMoonCameraMove.results.Add(markerResult2);

            markerResult2 = new TriggerResultDisplayAreaMarker();
            markerResult2.position = new Vector3(1000000.0f, 0.0f, 600000.0f);
            markerResult2.size = 120.0f;
            markerResult2.rotation = new Vector3(0.0f, 4.0f * 3.1415f / 36.0f, 0.0f);
            triggerMoonCameraMove.results.Add(markerResult2);

            TriggerResultSatisfyTrigger satisfyResult32 = new TriggerResultSatisfyTrigger();
            // Satisfies moonInterfaceInfoFlash, so the two bottom-bar frames end when the camera
            // tour starts.
            satisfyResult32.triggerStrings.Add("moonInterfaceInfoFlash");
            triggerMoonCameraMove.results.Add(satisfyResult32);

            level.triggers.Add(triggerMoonCameraMove);

            Trigger triggerTradeRouteIntro = new Trigger();
            triggerTradeRouteIntro.id = 38;
            triggerTradeRouteIntro.idString = "tradeRouteIntro";

            TriggerConditionTriggersCompleted triggerCompleted37 = new TriggerConditionTriggersCompleted();
            // Names both a numeric id, 35, and the idString "moonInterfaceInfo". moonInterfaceInfo
            // carries id 35.
            triggerCompleted37.triggerIDs.Add(35);
            triggerCompleted37.triggerStrings.Add("moonInterfaceInfo");
            triggerTradeRouteIntro.conditions.Add(triggerCompleted37);

            TriggerResultDisplayMessagePanel messageResult30 = new TriggerResultDisplayMessagePanel();
            messageResult30.Init(level.levelGame);
            messageResult30.titleString = "Trade Routes";
            messageResult30.messageString = "You can also connect planetary bodies via trade routes, which provide a large income in credits. In order to establish a trade route, each moon must contain a trade port.";
            messageResult30.buttonString = "Next";
            messageResult30.scale = 1.15f;
            messageResult30.typeText = false;
            messageResult30.typingSpeed = 90.0f;
            messageResult30.timeRemaining = 10.0f;
            messageResult30.fontSize = 0.9f;
            messageResult30.fontType = (int)FontType.Game;
            messageResult30.infiniteTime = true;
            messageResult30.heightScale = 0.5f;
            messageResult30.textColor = new Color(241, 227, 159, 255);

            triggerTradeRouteIntro.results.Add(messageResult30);

            level.triggers.Add(triggerTradeRouteIntro);

            Trigger triggerBuildTradeStations = new Trigger();
            triggerBuildTradeStations.id = 39;
            triggerBuildTradeStations.idString = "buildTradeStations";

            TriggerConditionTriggersCompleted triggerCompleted38 = new TriggerConditionTriggersCompleted();
            // buildTradeStations follows tradeRouteIntro and asks for one trade station lander per
            // moon.
            triggerCompleted38.triggerStrings.Add("tradeRouteIntro");
            triggerBuildTradeStations.conditions.Add(triggerCompleted38);

            TriggerResultDisplayMessagePanel messageResult31 = new TriggerResultDisplayMessagePanel();
            messageResult31.Init(level.levelGame);
            messageResult31.titleString = "Trade Routes";
            messageResult31.messageString = "Build two trade station landers from your colony station and land one on each moon now.";
            messageResult31.buttonString = "Close";
            messageResult31.scale = 1.15f;
            messageResult31.typeText = false;
            messageResult31.typingSpeed = 90.0f;
            messageResult31.timeRemaining = 10.0f;
            messageResult31.fontSize = 0.9f;
            messageResult31.fontType = (int)FontType.Game;
            messageResult31.infiniteTime = true;
            messageResult31.heightScale = 0.5f;

            triggerBuildTradeStations.results.Add(messageResult31);

            level.triggers.Add(triggerBuildTradeStations);

            Trigger triggerTradeStationsBuilt = new Trigger();
            triggerTradeStationsBuilt.id = 40;
            triggerTradeStationsBuilt.idString = "tradeStationsBuilt";

            TriggerConditionTriggersCompleted triggerCompleted39 = new TriggerConditionTriggersCompleted();
            // tradeStationsBuilt is gated on moonInterfaceInfo rather than on buildTradeStations.
            // The trade-route condition below is what decides when it fires.
            triggerCompleted39.triggerStrings.Add("moonInterfaceInfo");
            triggerTradeStationsBuilt.conditions.Add(triggerCompleted39);

            TriggerConditionMoonTradeRoute tradeCondition = new TriggerConditionMoonTradeRoute();
            // Collects the id of every "moon" in ActiveObjects at load, with no owner test. These
            // ids are the set the trade-route condition checks.
            for (i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                if (level.levelGame.ActiveObjects[i].typeOfObject == "moon")
                {
                    tradeCondition.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }
            triggerTradeStationsBuilt.conditions.Add(tradeCondition);

            TriggerResultDisplayMessagePanel messageResult32 = new TriggerResultDisplayMessagePanel();
            messageResult32.Init(level.levelGame);
            messageResult32.titleString = "Trade Routes";
            messageResult32.messageString = "When a trade route is active, trade ships will periodically be sent out from each planetary body." +
            " The interval at which these ships spawn is determined by both moon's commerce rating. Build up" +
            " the commerce rating to spawn trade ships at a faster rate.\n\nTrade ships will provide the" +
            " player with a large sum of credits upon arrival at their destination but they are vulnerable" +
            " to enemy attacks while in transit.";
            messageResult32.buttonString = "Next";
            messageResult32.scale = 1.15f;
            messageResult32.typeText = false;
            messageResult32.typingSpeed = 90.0f;
            messageResult32.timeRemaining = 10.0f;
            messageResult32.fontSize = 0.9f;
            messageResult32.fontType = (int)FontType.Game;
            messageResult32.infiniteTime = true;
            messageResult32.heightScale = 1.0f;
            messageResult32.textColor = new Color(241, 227, 159, 255);

            triggerTradeStationsBuilt.results.Add(messageResult32);

            TriggerResultSatisfyTrigger satisfyResult33 = new TriggerResultSatisfyTrigger();
            // targetID 38 matches tradeRouteIntro's numeric id. The list marks tradeRouteIntro and
            // buildTradeStations satisfied.
            satisfyResult33.targetID = 38;
            satisfyResult33.triggerStrings.Add("tradeRouteIntro");
            satisfyResult33.triggerStrings.Add("buildTradeStations");
            triggerTradeStationsBuilt.results.Add(satisfyResult33);

            level.triggers.Add(triggerTradeStationsBuilt);

            Trigger triggerSellRepair1 = new Trigger();
            triggerSellRepair1.idString = "sellRepair1";

            TriggerConditionTriggersCompleted triggerCompleted40 = new TriggerConditionTriggersCompleted();
            triggerCompleted40.triggerStrings.Add("tradeStationsBuilt");
            triggerSellRepair1.conditions.Add(triggerCompleted40);

            // Centres the camera on the player's Command Center over 0.5, found through a type and
            // owner filter, before the sell and repair text appears.
            TriggerResultCenterCameraOnUnits cameraResult2 = new TriggerResultCenterCameraOnUnits();
            cameraResult2.cameraTime = 0.5f;
            cameraResult2.updateSelectedIDs = true;
            cameraResult2.triggerUpdateSelectedIDs.entireMap = true;
            cameraResult2.triggerUpdateSelectedIDs.matchPlayer = true;
            cameraResult2.triggerUpdateSelectedIDs.matchType = true;
            cameraResult2.triggerUpdateSelectedIDs.owners.Add("player");
            cameraResult2.triggerUpdateSelectedIDs.unitTypes.Add("CommandCenter");

            triggerSellRepair1.results.Add(cameraResult2);

            TriggerResultDisplayMessagePanel messageResult33 = new TriggerResultDisplayMessagePanel();
            messageResult33.Init(level.levelGame);
            messageResult33.titleString = "Selling And Repairing";
            messageResult33.messageString = "Finally, sometimes you will have to repair or sell space station modules, the interface for doing" +
            " so is in the lower left corner of the screen.\n\n[image][4][4][T2_4][n]";
            messageResult33.buttonString = "Next";
            messageResult33.scale = 1.15f;
            messageResult33.typeText = false;
            messageResult33.typingSpeed = 90.0f;
            messageResult33.timeRemaining = 10.0f;
            messageResult33.fontSize = 0.9f;
            messageResult33.fontType = (int)FontType.Game;
            messageResult33.infiniteTime = true;
            messageResult33.heightScale = 1.0f;
            messageResult33.textColor = new Color(241, 227, 159, 255);

            triggerSellRepair1.results.Add(messageResult33);

            TriggerResultSatisfyTrigger satisfyResult34 = new TriggerResultSatisfyTrigger();
            // Satisfies moonCameraMove, ending that step and the six markers it placed around the
            // second moon.
            satisfyResult34.triggerStrings.Add("moonCameraMove");
            triggerSellRepair1.results.Add(satisfyResult34);

            level.triggers.Add(triggerSellRepair1);

            Trigger triggerSellRepair1Flash = new Trigger();
            triggerSellRepair1Flash.idString = "sellRepair1Flash";

            TriggerConditionTriggersCompleted triggerCompleted41 = new TriggerConditionTriggersCompleted();
            triggerCompleted41.triggerStrings.Add("tradeStationsBuilt");
            triggerSellRepair1Flash.conditions.Add(triggerCompleted41);

            TriggerResultDisplayImage imageResult18 = new TriggerResultDisplayImage();

            InterfacePanel messageImagePanel20 = new InterfacePanel();
            // Frame over the sell and repair buttons in the lower left: left 0.122, top 0.771,
            // 0.05625 wide and 0.10 high.
            messageImagePanel20.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.122, 0.771, 0.05625, 0.10, "IB\\ButtonSquareBrightDown", null, level.levelGame.mainInterface.interfaceController);
            messageImagePanel20.visible = true;
            messageImagePanel20.hasText = false;
            messageImagePanel20.fontSize *= 1.25f;
            messageImagePanel20.textCentered = false;
            messageImagePanel20.textCenteredVert = false;
            messageImagePanel20.textColor = new Color(237, 217, 127, 255);
            messageImagePanel20.objectText = " ";
            messageImagePanel20.flashing = true;
            messageImagePanel20.flashPeriod = 0.5f;
            messageImagePanel20.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult18.imagePanelID = messageImagePanel20.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageImagePanel20);


            imageResult18.messageString = " ";
            imageResult18.scale = 1.00f;
            imageResult18.typeText = false;
            imageResult18.typingSpeed = 60.0f;
            imageResult18.timeRemaining = 20.0f;
            imageResult18.infiniteTime = true;

            triggerSellRepair1Flash.results.Add(imageResult18);

            level.triggers.Add(triggerSellRepair1Flash);

            Trigger triggerSellRepair2 = new Trigger();
            triggerSellRepair2.idString = "sellRepair2";

            TriggerConditionTriggersCompleted triggerCompleted42 = new TriggerConditionTriggersCompleted();
            // sellRepair2 and sellRepair3 form a straight chain from sellRepair1, each waiting on
            // the one before.
            triggerCompleted42.triggerStrings.Add("sellRepair1");
            triggerSellRepair2.conditions.Add(triggerCompleted42);

            TriggerResultDisplayMessagePanel messageResult34 = new TriggerResultDisplayMessagePanel();
            messageResult34.Init(level.levelGame);
            messageResult34.titleString = "Selling And Repairing";
            messageResult34.messageString = "To repair or sell a building module, simply click the appropriate button and move the repair or sell cursor over the desired building module. The cursor will animate when it is over a valid target. Only building modules can be repaired or sold, combat ships cannot.";
            messageResult34.buttonString = "Next";
            messageResult34.scale = 1.15f;
            messageResult34.typeText = false;
            messageResult34.typingSpeed = 90.0f;
            messageResult34.timeRemaining = 10.0f;
            messageResult34.fontSize = 0.9f;
            messageResult34.fontType = (int)FontType.Game;
            messageResult34.infiniteTime = true;
            messageResult34.heightScale = 1.0f;
            messageResult34.textColor = new Color(241, 227, 159, 255);

            triggerSellRepair2.results.Add(messageResult34);

            level.triggers.Add(triggerSellRepair2);

            Trigger triggerSellRepair3 = new Trigger();
            triggerSellRepair3.idString = "sellRepair3";

            TriggerConditionTriggersCompleted triggerCompleted43 = new TriggerConditionTriggersCompleted();
            triggerCompleted43.triggerStrings.Add("sellRepair2");
            triggerSellRepair3.conditions.Add(triggerCompleted43);

            TriggerResultDisplayMessagePanel messageResult35 = new TriggerResultDisplayMessagePanel();
            messageResult35.Init(level.levelGame);
            messageResult35.titleString = "Selling And Repairing";
            messageResult35.messageString = "Note: you should be careful that you don't sell all of the building nodes connecting other modules to the Command Center. Once a building module has become unconnected to the Command Center, it will still function but will no longer be able to move.\n\nPress\"Next\" to finish Tutorial 2.";
            messageResult35.buttonString = "Next";
            messageResult35.scale = 1.15f;
            messageResult35.typeText = false;
            messageResult35.typingSpeed = 90.0f;
            messageResult35.timeRemaining = 10.0f;
            messageResult35.fontSize = 0.9f;
            messageResult35.fontType = (int)FontType.Game;
            messageResult35.infiniteTime = true;
            messageResult35.heightScale = 1.0f;
            messageResult35.textColor = new Color(241, 227, 159, 255);

            triggerSellRepair3.results.Add(messageResult35);

            TriggerResultSatisfyTrigger satisfyResult35 = new TriggerResultSatisfyTrigger();
            // Only sellRepair3 names sellRepair1Flash, so the frame stays up across both follow-up
            // messages.
            satisfyResult35.triggerStrings.Add("sellRepair1Flash");
            triggerSellRepair3.results.Add(satisfyResult35);

            level.triggers.Add(triggerSellRepair3);

            Trigger triggerObjectivesComplete = new Trigger();
            triggerObjectivesComplete.id = 41;
            triggerObjectivesComplete.idString = "objectivesComplete";

            TriggerConditionTriggersCompleted cond1 = new TriggerConditionTriggersCompleted();
            // objectivesComplete follows sellRepair3, the last message of the tutorial.
            cond1.triggerStrings.Add("sellRepair3");
            
            triggerObjectivesComplete.conditions.Add(cond1);

            TriggerResultDisplayImage imageResult19 = new TriggerResultDisplayImage();

            InterfacePanel messageTitlePanel3 = new InterfacePanel();
            // Centred dialog: left 0.25, top 0.2, half the screen wide and 0.35 high. It holds
            // three text children and the Continue button.
            messageTitlePanel3.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.25, 0.2, 0.5, 0.35, "MM\\MenuPanel2WideDark", null, level.levelGame.mainInterface.interfaceController);
            messageTitlePanel3.visible = true;
            messageTitlePanel3.hasText = true;
            messageTitlePanel3.fontSize *= 1.25f;
            messageTitlePanel3.textCentered = true;
            messageTitlePanel3.textCenteredVert = true;
            messageTitlePanel3.fontType = (int)FontType.Game;
            messageTitlePanel3.autoFormat = true;
            messageTitlePanel3.textColor = new Color(237, 237, 64, 255);
            messageTitlePanel3.objectText = " ";
            messageTitlePanel3.alpha = 1.0f;
            messageTitlePanel3.id = level.levelGame.FindNextNewInterfaceIndex();
            imageResult19.imagePanelID = messageTitlePanel3.id;

            level.levelGame.TriggerInterfaceObjects.Add(messageTitlePanel3);

            imageResult19.messageString = "";
            imageResult19.scale = 1.0f;
            imageResult19.typeText = false;
            imageResult19.typingSpeed = 120.0f;
            imageResult19.timeRemaining = 20.0f;
            imageResult19.infiniteTime = true;

            InterfacePanel messageTitlePanel4 = new InterfacePanel();
            // These children take their size from GraphicsDevice.Viewport rather than the
            // preferred back buffer used elsewhere, and none of them gets an id.
            messageTitlePanel4.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.02, 0.035, 0.96, 0.15, "MM\\BlankExtraWideButtonUp", messageTitlePanel3, level.levelGame.mainInterface.interfaceController);
            messageTitlePanel4.hasText = true;
            messageTitlePanel4.objectText = "Objectives Complete";
            messageTitlePanel4.textColor = new Color(237, 217, 127, 255);
            messageTitlePanel4.fontType = (int)FontType.Game;
            
            messageTitlePanel4.fontSize *= 1.25f;
            messageTitlePanel4.textCentered = true;
            messageTitlePanel4.textCenteredVert = true;
            messageTitlePanel4.autoFormat = true;
            messageTitlePanel3.interfaceObjects.Add(messageTitlePanel4);

            messageTitlePanel4 = new InterfacePanel();
            messageTitlePanel4.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.0125, 0.185, 0.975, 0.76- 0.13, "MM\\MenuPanel3", messageTitlePanel3, level.levelGame.mainInterface.interfaceController);
            messageTitlePanel4.hasText = true;
            messageTitlePanel4.objectText = "Good work, commander. You may now proceed to the next training mission.";
            messageTitlePanel4.textColor = new Color(237, 217, 127, 255);
            messageTitlePanel4.fontType = (int)FontType.Game;
            messageTitlePanel4.fontSize *= 1f;
            messageTitlePanel4.textCentered = true;
            messageTitlePanel4.textCenteredVert = true;
            messageTitlePanel4.autoFormat = true;
            messageTitlePanel3.interfaceObjects.Add(messageTitlePanel4);

            messageTitlePanel4 = new InterfacePanel();
            // Third child spans 0.035 to 0.965 vertically with single-space text, added after the
            // title and body panels.
            messageTitlePanel4.Init("", "text", level.levelGame.Content, level.levelGame.graphics, level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.0125, 0.035, 0.975, 0.93, "MM\\MenuPanel3", messageTitlePanel3, level.levelGame.mainInterface.interfaceController);
            messageTitlePanel4.hasText = true;
            messageTitlePanel4.objectText = " ";
            messageTitlePanel4.textColor = new Color(237, 217, 127, 255);
            messageTitlePanel4.fontType = (int)FontType.Game;
            messageTitlePanel4.fontSize *= 1f;
            messageTitlePanel4.textCentered = true;
            messageTitlePanel4.textCenteredVert = true;
            messageTitlePanel4.autoFormat = true;
            messageTitlePanel3.interfaceObjects.Add(messageTitlePanel4);

            InterfaceButton skipButton1 = new InterfaceButton();
            skipButton1.Init("Game", "skipButton", level.levelGame.Content, level.levelGame.graphics, level.levelGame.graphics.PreferredBackBufferWidth,
                level.levelGame.graphics.PreferredBackBufferHeight,
                0.81, 0.81, 0.175, 0.15, "MM\\BlankWideButtonUp", messageTitlePanel3, level.levelGame.mainInterface.interfaceController);
            // InitButton supplies the pressed texture after Init has set up the panel with the up
            // texture.
            skipButton1.InitButton("MM\\BlankWideButtonDown", level.levelGame.Content);
            skipButton1.visible = true;
            skipButton1.hasText = true;
            skipButton1.fontSize *= 1.25f;
            skipButton1.textCentered = true;
            skipButton1.textCenteredVert = true;
            
            skipButton1.objectText = "Continue";
            skipButton1.id = level.levelGame.FindNextNewInterfaceIndex();
            // skipButtonID ties the Continue button to the display result by id, in the same way
            // imagePanelID ties the dialog to it.
            imageResult19.skipButtonID = skipButton1.id;

            // The button is placed in both TriggerInterfaceObjects and the dialog's
            // interfaceObjects. The dialog's text children are held only by the dialog.
            level.levelGame.TriggerInterfaceObjects.Add(skipButton1);
            messageTitlePanel3.interfaceObjects.Add(skipButton1);

            triggerObjectivesComplete.results.Add(imageResult19);

            level.triggers.Add(triggerObjectivesComplete);

            Trigger triggerGoToTutorialMenu = new Trigger();
            triggerGoToTutorialMenu.id = 42;
            triggerGoToTutorialMenu.idString = "goToTutorialMenu";

            TriggerConditionTriggersCompleted triggerCompleted44 = new TriggerConditionTriggersCompleted();
            triggerCompleted44.triggerStrings.Add("objectivesComplete");
            triggerGoToTutorialMenu.conditions.Add(triggerCompleted44);

            // Ends the level. Once objectivesComplete is done, the screen changes to
            // Tutorial1Menu, cast to int because nextScreen holds an int.
            TriggerResultChangeScreen screenResult1 = new TriggerResultChangeScreen();
            screenResult1.nextScreen = (int)ScreenType.Tutorial1Menu;
            triggerGoToTutorialMenu.results.Add(screenResult1);

            level.triggers.Add(triggerGoToTutorialMenu);
        }
    }
}
