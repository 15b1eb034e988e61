/*
 * Builds the whole scripted sequence of the first tutorial in one pass by creating Trigger
 * objects, filling each with condition objects and result objects, and appending them to
 * level.triggers. Triggers are linked only by name: a TriggerConditionTriggersCompleted lists
 * idString values of other triggers, and a TriggerResultSatisfyTrigger lists names to mark as
 * satisfied, so the string literals are the wiring between steps. Overlays are built as
 * InterfacePanel trees whose root takes an id from FindNextNewInterfaceIndex and is registered in
 * TriggerInterfaceObjects, so a display result can refer to it by that id. Unit lists are either
 * captured from ActiveObjects while this method runs or, through updateSelectedIDs, chosen by type
 * and owner across the map.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace EmpyreanFrontier
{
    /// <summary>
    /// Has no fields or state of its own; everything it builds goes into the Level passed to
    /// LoadTutorial1, so calling that method twice on the same level appends a second full set of
    /// triggers and panels.
    /// </summary>
    public class TriggerLoaderTutorial1
    {
        /// <summary>
        /// Reads level.levelGame's Content, graphics, mainInterface, ActiveObjects and the level's
        /// solarSystems while it runs, so these must already be set up. The unit-ID loops read
        /// ActiveObjects now and see only the objects present at that moment. Triggers go into
        /// level.triggers in the order they are built, and nothing is returned.
        /// </summary>
        public void LoadTutorial1(Level level)
        {
            //trigger to display intro screen
            Trigger intro = new Trigger();
            // Later triggers refer to this one only through its idString; no condition or result
            // in this method names a numeric id.
            intro.id = 1;
            // "introScreen" is named by introZoom's condition, by skipIntro's satisfy result and
            // by clearSkipIntro's condition, so renaming it means changing all three string
            // literals.
            intro.idString = "introScreen";

            //no conditions, it is the first trigger to be added, first to be checked

            //hide the interface
            TriggerResultHideInterface hideInterface = new TriggerResultHideInterface();
            // Only skipIntro and intro2 below set the interface back to shown, each with a
            // TriggerResultHideInterface whose hide is false.
            hideInterface.hide = true;
            intro.results.Add(hideInterface);

            //disable input
            TriggerResultAllowInput allowInput = new TriggerResultAllowInput();
            // The next results in this method that set allow to true are on skipIntro and intro2.
            allowInput.allow = false;
            intro.results.Add(allowInput);

            //deactivate the ai
            TriggerResultActivateAI activateAI = new TriggerResultActivateAI();
            // Init gets level.levelGame before owner and activeState are filled in, the same
            // Init-first order used for every message panel below.
            activateAI.Init(level.levelGame);
            activateAI.owner = "enemy";
            // Enemy movement later in this script comes from explicit TriggerResultOrderUnits
            // results; no trigger in this method sets activeState back to true.
            activateAI.activeState = false;
            intro.results.Add(activateAI);

            //display a message panel
            TriggerResultDisplayImage delayMessage = new TriggerResultDisplayImage();
            // Root of the intro overlay. It passes null as its parent and receives an interface
            // index, and delayMessage refers to it by that index; the five panels built after it
            // are children held only in introPanel.interfaceObjects.
            InterfacePanel introPanel = new InterfacePanel();
            // Screen size comes from PreferredBackBufferWidth and PreferredBackBufferHeight,
            // followed by four fractions; 0, 0, 1, 1 is the largest set passed in this method,
            // while the children below pass smaller ones such as 0.1, 0.3, 0.9, 0.1 and name
            // introPanel as their parent.
            introPanel.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics,
                    level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                    0, 0, 1, 1, "MM\\MenuPanelFullScreen1", null, level.levelGame.mainInterface.interfaceController);
            introPanel.visible = true;
            introPanel.hasText = true;
            // The scaling is relative: it multiplies whatever fontSize holds after Init, so a base
            // of 1.0 becomes 1.75. It has to stay after the Init call to act on that value.
            introPanel.fontSize *= 1.75f;
            introPanel.textCentered = true;
            introPanel.textCenteredVert = true;
            introPanel.objectText = "Basic Training";
            // The index is drawn before the panel is added to TriggerInterfaceObjects, and the
            // next line copies the same value into delayMessage.imagePanelID; the two must stay
            // equal for the result to name this panel.
            introPanel.id = level.levelGame.FindNextNewInterfaceIndex();
            delayMessage.imagePanelID = introPanel.id;
            // Only three root panels (introPanel, CurPanelTop, victoryImage) and the continue
            // button are added to TriggerInterfaceObjects in this method; every other panel is
            // stored only in a parent's interfaceObjects.
            level.levelGame.TriggerInterfaceObjects.Add(introPanel);

            // First child. Each child in this method passes its parent to Init and is also
            // appended to that parent's interfaceObjects, so both steps are needed together. Its
            // color (237, 217, 127) is reused for the victory texts at the end.
            InterfacePanel introPanelTitle = new InterfacePanel();
            introPanelTitle.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics,
                    level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                    0, -0.015, 1, 0.2, "MM\\BlankPanel", introPanel, level.levelGame.mainInterface.interfaceController);
            introPanelTitle.visible = true;
            introPanelTitle.hasText = true;
            introPanelTitle.fontSize *= 1.75f;
            introPanelTitle.textCentered = true;
            introPanelTitle.textCenteredVert = true;
            introPanelTitle.textColor = new Color(237, 217, 127);
            introPanelTitle.objectText = "Basic Training";
            introPanel.interfaceObjects.Add(introPanelTitle);

            
            // introPanelTitle is pointed at a fresh panel for each row. The earlier panels are
            // still held by introPanel.interfaceObjects, so reusing the variable does not replace
            // them.
            introPanelTitle = new InterfacePanel();
            introPanelTitle.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                0.05, 0.2, 0.95, 0.1, "MM\\BlankPanel", introPanel, level.levelGame.mainInterface.interfaceController);
            introPanelTitle.visible = true;
            introPanelTitle.hasText = true;
            // The heading uses a factor of 1.5 and the three items use 1.25, both relative to the
            // font size after Init.
            introPanelTitle.fontSize *= 1.5f;
            // Items and heading are left with textCentered false but textCenteredVert true, while
            // the title row above centers on both axes.
            introPanelTitle.textCentered = false;
            introPanelTitle.textCenteredVert = true;
            introPanelTitle.textColor = new Color(217, 200, 200);
            introPanelTitle.objectText = "Objectives";
            introPanel.interfaceObjects.Add(introPanelTitle);



            introPanelTitle = new InterfacePanel();
            introPanelTitle.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics,
                    level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                    0.1, 0.3, 0.9, 0.1, "MM\\BlankPanel", introPanel, level.levelGame.mainInterface.interfaceController);
            introPanelTitle.visible = true;
            introPanelTitle.hasText = true;
            introPanelTitle.fontSize *= 1.25f;
            introPanelTitle.textCentered = false;
            introPanelTitle.textCenteredVert = true;
            introPanelTitle.textColor = new Color(217, 200, 200);
            introPanelTitle.objectText = "-Learn camera controls";
            introPanel.interfaceObjects.Add(introPanelTitle);

            introPanelTitle = new InterfacePanel();
            introPanelTitle.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics,
                    level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                    0.1, 0.4, 0.9, 0.1, "MM\\BlankPanel", introPanel, level.levelGame.mainInterface.interfaceController);
            introPanelTitle.visible = true;
            introPanelTitle.hasText = true;
            introPanelTitle.fontSize *= 1.25f;
            introPanelTitle.textCentered = false;
            introPanelTitle.textCenteredVert = true;
            introPanelTitle.textColor = new Color(217, 200, 200);
            introPanelTitle.objectText = "-Learn how to control units";
            introPanel.interfaceObjects.Add(introPanelTitle);

            introPanelTitle = new InterfacePanel();
            introPanelTitle.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics,
                    level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                    0.1, 0.5, 0.9, 0.1, "MM\\BlankPanel", introPanel, level.levelGame.mainInterface.interfaceController);
            introPanelTitle.visible = true;
            introPanelTitle.hasText = true;
            introPanelTitle.fontSize *= 1.25f;
            introPanelTitle.textCentered = false;
            introPanelTitle.textCenteredVert = true;
            introPanelTitle.textColor = new Color(217, 200, 200);
            introPanelTitle.objectText = "-Learn the basics of combat";
            introPanel.interfaceObjects.Add(introPanelTitle);

            // The text this result shows is carried by introPanel's objectText and its children;
            // messageString stays empty and typeText is false.
            delayMessage.messageString = "";
            delayMessage.scale = 1.0f;
            delayMessage.typeText = false;
            delayMessage.typingSpeed = 30.0f;
            // Seven seconds is also the timeRemaining given to overlayMessage on introZoom.
            delayMessage.timeRemaining = 7.0f;
            intro.results.Add(delayMessage);

            level.triggers.Add(intro);




            //TRIGGER ZOOM
            Trigger trigZoom = new Trigger();
            trigZoom.id = 2;
            trigZoom.idString = "introZoom";

            //condition, intro screen must be complete
            TriggerConditionTriggersCompleted introCompleted = new TriggerConditionTriggersCompleted();
            // Must equal intro's idString character for character; no other trigger in this method
            // is named introScreen.
            introCompleted.triggerStrings.Add("introScreen");
            trigZoom.conditions.Add(introCompleted);            


            //intro zoom result
            TriggerResultCameraMove cameraZoomIn = new TriggerResultCameraMove();
            CameraMoveOrder firstCameraMove = new CameraMoveOrder();
            CameraMoveOrder secondCameraMove = new CameraMoveOrder();

            // Two orders go into moveOrders in this order. The first has time 0.01 and targets
            // (800000, 0, -800000) with a wide zoom offset (0, 750000, -1250000); the second takes
            // 6.0 and targets (750000, 0, -750000) with zoom (0, 200000, -200000), for 6.01 of
            // order time in all.
            firstCameraMove = new CameraMoveOrder();
            // 8000 * 100 is integer arithmetic giving 800000, well inside int range, before
            // Vector3 turns it into a float; the same times-100 scaling appears on every world
            // coordinate in this method.
            firstCameraMove.endPos = new Vector3(8000 * 100, 0, -8000 * 100);
            // Math.PI / 2.0f is about 1.5708 radians, a quarter turn about the Y axis.
            firstCameraMove.endRot = new Vector3(0, (float)Math.PI / 2.0f, 0);
            // Only some orders set clockwise; the ones that do all use -1, and the others keep
            // whatever CameraMoveOrder starts with.
            firstCameraMove.clockwise = -1;
            firstCameraMove.speed = 100;
            firstCameraMove.zoomSpeed = 25.0f;
            firstCameraMove.endZoom = new Vector3(0, 7500 * 100, -12500 * 100);
            firstCameraMove.useTime = true;
            firstCameraMove.time = 0.01f;
            cameraZoomIn.moveOrders.Add(firstCameraMove);

            secondCameraMove = new CameraMoveOrder();
            // This end position and zoom, (750000, 0, -750000) with (0, 200000, -200000), are
            // repeated by skipIntro2, so the skip path and the normal path stop at the same place.
            secondCameraMove.endPos = new Vector3(7500 * 100, 0, -7500 * 100);
            secondCameraMove.endRot = new Vector3(0, (float)Math.PI / 2.0f, 0);
            secondCameraMove.speed = 100;
            secondCameraMove.zoomSpeed = 25.0f;
            secondCameraMove.endZoom = new Vector3(0, 2000 * 100, -2000 * 100);
            secondCameraMove.useTime = true;
            secondCameraMove.time = 6.0f;
            cameraZoomIn.moveOrders.Add(secondCameraMove);

            trigZoom.results.Add(cameraZoomIn);

            // Second root overlay, with its own interface index. Unlike delayMessage, this result
            // has a non-empty messageString with typeText true, while CurPanelTop.objectText holds
            // "Basic Training".
            TriggerResultDisplayImage overlayMessage = new TriggerResultDisplayImage();
            InterfacePanel CurPanelTop = new InterfacePanel();
            CurPanelTop.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics,
                    level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                    0.05, 0.0, 0.5, 0.1, "MM\\BlankPanel", null, level.levelGame.mainInterface.interfaceController);
            CurPanelTop.visible = true;
            CurPanelTop.hasText = true;
            CurPanelTop.fontSize *= 1.5f;
            CurPanelTop.textCentered = false;
            CurPanelTop.textCenteredVert = true;
            CurPanelTop.objectText = "Basic Training";
            CurPanelTop.id = level.levelGame.FindNextNewInterfaceIndex();
            overlayMessage.imagePanelID = CurPanelTop.id;

            // The panel is registered before overlayMessage is added to trigZoom, matching the
            // intro overlay's order of id, registration, then result.
            level.levelGame.TriggerInterfaceObjects.Add(CurPanelTop);
            overlayMessage.messageString = "Tutorial 1: Basic Movement and Combat";
            overlayMessage.scale = 1.0f;
            overlayMessage.typeText = true;
            overlayMessage.typingSpeed = 30.0f;
            overlayMessage.timeRemaining = 7.0f;
            trigZoom.results.Add(overlayMessage);

            level.triggers.Add(trigZoom);





            //condition trigger - if esc is pressed
            Trigger keyTrigger = new Trigger();
            // No numeric id is set. This trigger is named only as "skipIntro", by skipIntro2's
            // condition and by clearSkipIntro's satisfy result.
            keyTrigger.idString = "skipIntro";
            // skipIntro and skipIntro2 are the only triggers in this method that add to
            // triggerSets, both with the value 1.
            keyTrigger.triggerSets.Add(1);

            //if an escape key is pressed
            TriggerConditionKeysPressed escapeKey = new TriggerConditionKeysPressed();
            escapeKey.keyTypes.Add(Keys.Escape);
            keyTrigger.conditions.Add(escapeKey);

            //show interface
            TriggerResultHideInterface showInterface = new TriggerResultHideInterface();
            showInterface.hide = false;
            keyTrigger.results.Add(showInterface);

            //allow input
            TriggerResultAllowInput keyAllowInput = new TriggerResultAllowInput();
            keyAllowInput.allow = true;
            keyTrigger.results.Add(keyAllowInput);

            //satisfy other triggers (intro and zoom)
            TriggerResultSatisfyTrigger keySatisfyTriggerGroup = new TriggerResultSatisfyTrigger();
            // intro2 lists introZoom in its condition, so naming introZoom here is what ties the
            // Escape path to the start of the tutorial messages; introScreen is named as well, and
            // clearSkipIntro waits on both.
            keySatisfyTriggerGroup.triggerStrings.Add("introScreen");
            keySatisfyTriggerGroup.triggerStrings.Add("introZoom");
            keyTrigger.results.Add(keySatisfyTriggerGroup);

            level.triggers.Add(keyTrigger);

            

            //condition trigger 2 - if esc is pressed
            Trigger keyTrigger2 = new Trigger();
            keyTrigger2.idString = "skipIntro2";
            keyTrigger2.triggerSets.Add(1);

            //if the first skip is completed
            TriggerConditionTriggersCompleted skipCompleted = new TriggerConditionTriggersCompleted();
            // skipIntro2 does not look at the keyboard itself; its only condition is that
            // skipIntro has completed.
            skipCompleted.triggerStrings.Add("skipIntro");
            keyTrigger2.conditions.Add(skipCompleted);

            TriggerResultCameraMove trigger2CamMove = new TriggerResultCameraMove();
            secondCameraMove = new CameraMoveOrder();
            secondCameraMove.endPos = new Vector3(7500 * 100, 0, -7500 * 100);
            secondCameraMove.endRot = new Vector3(0, 0, 0);
            // endRot is (0, 0, 0) with absoluteRotation true, where the normal path's final order
            // used π/2 without absoluteRotation; time 0.1 here against 6.0 on that path.
            secondCameraMove.absoluteRotation = true;
            secondCameraMove.speed = 100;
            secondCameraMove.zoomSpeed = 25.0f;
            secondCameraMove.endZoom = new Vector3(0, 2000 * 100, -2000 * 100);
            secondCameraMove.useTime = true;
            secondCameraMove.time = 0.1f;
            trigger2CamMove.moveOrders.Add(secondCameraMove);
            keyTrigger2.results.Add(trigger2CamMove);

            level.triggers.Add(keyTrigger2);
            
            
            
            //if esc was pressed, clearSkipIntro
            Trigger clearSkipIntro = new Trigger();
            // Has no numeric id, and no other trigger in this method names "clearSkipIntro".
            clearSkipIntro.idString = "clearSkipIntro";

            //it has been at least 0.2 seconds since the intro zoom completed
            TriggerConditionTriggersCompleted introZoomComplete = new TriggerConditionTriggersCompleted();
            introZoomComplete.triggerStrings.Add("introZoom");
            // Both intro names are required together. Either the intro's own results or
            // skipIntro's satisfy result can complete them, so this condition does not depend on
            // which route was taken.
            introZoomComplete.triggerStrings.Add("introScreen");
            clearSkipIntro.conditions.Add(introZoomComplete);
            TriggerConditionTimer clearSkipTimer = new TriggerConditionTimer();
            clearSkipTimer.timeRemaining = 0.2f;
            clearSkipIntro.conditions.Add(clearSkipTimer);

            TriggerResultSatisfyTrigger clearSatisfyTriggerGroup = new TriggerResultSatisfyTrigger();
            // Names the same pair that carries triggerSets value 1, so both skip triggers are
            // marked by one result.
            clearSatisfyTriggerGroup.triggerStrings.Add("skipIntro");
            clearSatisfyTriggerGroup.triggerStrings.Add("skipIntro2");
            clearSkipIntro.results.Add(clearSatisfyTriggerGroup);

            level.triggers.Add(clearSkipIntro);




            //ACTUAL TUTORIAL
            Trigger tut1 = new Trigger();
            tut1.id = 5;
            // Start of the lesson chain: each message trigger below waits on the name before it,
            // intro2, then cameraMovement, cameraRotations and cameraRotations2.
            tut1.idString = "intro2";
            
            TriggerConditionTriggersCompleted introZoomCheck = new TriggerConditionTriggersCompleted();
            introZoomCheck.triggerStrings.Add("introZoom");
            tut1.conditions.Add(introZoomCheck);

            // Besides skipIntro, intro2 is the only trigger here that restores the interface and
            // input, and it depends on introZoom rather than on a key press.
            TriggerResultHideInterface hideInterface2 = new TriggerResultHideInterface();
            hideInterface2.hide = false;
            tut1.results.Add(hideInterface2);

            //allow input
            TriggerResultAllowInput allowInput2 = new TriggerResultAllowInput();
            allowInput2.allow = true;
            tut1.results.Add(allowInput2);

            //display a message panel
            TriggerResultDisplayMessagePanel newMessage1 = new TriggerResultDisplayMessagePanel();
            // Init is called with the game before any field is set, the same order used for every
            // TriggerResultDisplayMessagePanel in this method.
            newMessage1.Init(level.levelGame);
            newMessage1.titleString = "Camera Movement";
            // The literals are joined with +; "\n\n" leaves a blank line between paragraphs, and
            // the escaped quotes put the button label "Next" in quotation marks to match
            // buttonString.
            newMessage1.messageString = "Welcome to the tutorial for Empyrean Frontier. This tutorial will explain the basics of camera control and how to control units in battle" +
                                ".\n\nClick \"Next\" to continue.";
            newMessage1.buttonString = "Next";
            newMessage1.scale = 1.15f;
            newMessage1.typeText = false;
            newMessage1.typingSpeed = 90.0f;
            newMessage1.timeRemaining = 10.0f;
            // Two statements share this line; every message panel here sets fontSize 0.9 and
            // fontType 2.
            newMessage1.fontSize = 0.9f; newMessage1.fontType = 2;
            // timeRemaining 10 is set alongside infiniteTime true; spawnCruisersMessage is the
            // only message panel in this method with infiniteTime false. typingSpeed 90 is
            // likewise set while typeText is false.
            newMessage1.infiniteTime = true;
            newMessage1.heightScale = 1.0f;
            // (241, 227, 159) is the text color on most message panels here; the unitSelection,
            // moveToTarget, cameraZoom and spawnCruisersMessage panels set no textColor.
            newMessage1.textColor = new Color(241, 227, 159);
            tut1.results.Add(newMessage1);

            level.triggers.Add(tut1);






            Trigger camMovement = new Trigger();
            // id 5 also sits on intro2, cameraRotations, cameraRotations2 and moveToTarget; only
            // idString values are used for the links between these triggers.
            camMovement.id = 5;
            camMovement.idString = "cameraMovement";

            TriggerConditionTriggersCompleted introCompleted2 = new TriggerConditionTriggersCompleted();
            introCompleted2.triggerStrings.Add("intro2");
            // Waits on intro2, the panel that explains the "Next" button, so the camera lessons
            // follow it one at a time.
            camMovement.conditions.Add(introCompleted2);

            //display a message panel
            TriggerResultDisplayMessagePanel newMessage2 = new TriggerResultDisplayMessagePanel();
            newMessage2.Init(level.levelGame);
            newMessage2.titleString = "Camera Movement";
            newMessage2.messageString = "First you must learn how to control the camera. You can move the camera by several different methods:\n\n1) Press the middle mouse button (or right mouse button when no units are selected) and drag to move the camera " +
                "(inverse scrolling can be enabled/disabled in the options menu.)\n\n2) Move the mouse to the edge of the screen (can be enabled/disabled in the Options Menu.)\n\n3) Left click on the minimap in the bottom right corner of the screen" +
                " to center the camera on that location.\n\nClick \"Next\" when you are ready to continue.";
            newMessage2.buttonString = "Next";
            newMessage2.scale = 1.15f;
            newMessage2.typeText = false;
            newMessage2.typingSpeed = 90.0f;
            newMessage2.timeRemaining = 10.0f;
            newMessage2.fontSize = 0.9f;
            newMessage2.fontType = 2;
            newMessage2.infiniteTime = true;
            newMessage2.heightScale = 1.0f;
            newMessage2.textColor = new Color(241, 227, 159);
            camMovement.results.Add(newMessage2);

            level.triggers.Add(camMovement);






            Trigger camMovement2 = new Trigger();
            camMovement2.id = 5;
            camMovement2.idString = "cameraRotations";

            TriggerConditionTriggersCompleted camMovementCondition = new TriggerConditionTriggersCompleted();
            camMovementCondition.triggerStrings.Add("cameraMovement");
            // Each lesson lists only the name of the lesson before it, so inserting a new step
            // means giving it the previous name and pointing the following step's condition at the
            // new name.
            camMovement2.conditions.Add(camMovementCondition);

            //display a message panel
            TriggerResultDisplayMessagePanel msgCamMovement2 = new TriggerResultDisplayMessagePanel();
            msgCamMovement2.Init(level.levelGame);
            msgCamMovement2.titleString = "Camera Rotations";
            msgCamMovement2.messageString = "You may also wish to rotate the camera to get a better view of the battlefield." +
                "\n\nIn order to rotate the camera, press the middle mouse button and drag while holding down the Ctrl key." +
                "\n\nYou can also rotate the camera around the vertical axis by pressing and dragging the middle mouse button while holding the Shift key." +
                "\n\nClick \"Next\" when you are ready to continue.";

            msgCamMovement2.buttonString = "Next";
            msgCamMovement2.scale = 1.15f;
            msgCamMovement2.typeText = false;
            msgCamMovement2.typingSpeed = 90.0f;
            msgCamMovement2.timeRemaining = 10.0f;
            msgCamMovement2.fontSize = 0.9f;
            msgCamMovement2.fontType = 2;
            msgCamMovement2.infiniteTime = true;
            msgCamMovement2.heightScale = 1.0f;
            msgCamMovement2.textColor = new Color(241, 227, 159);
            camMovement2.results.Add(msgCamMovement2);

            level.triggers.Add(camMovement2);














            Trigger camMovement3 = new Trigger();
            camMovement3.id = 5;
            camMovement3.idString = "cameraRotations2";

            TriggerConditionTriggersCompleted camMovement2Condition = new TriggerConditionTriggersCompleted();
            camMovement2Condition.triggerStrings.Add("cameraRotations");
            // cameraRotations2 is the last link of the camera chain; unitSelection and
            // hintBottomBar both wait on it.
            camMovement3.conditions.Add(camMovement2Condition);

            //display a message panel
            TriggerResultDisplayMessagePanel msgCamMovement3 = new TriggerResultDisplayMessagePanel();
            msgCamMovement3.Init(level.levelGame);
            msgCamMovement3.titleString = "Camera Controls";
            msgCamMovement3.messageString = "You can also zoom the camera by scrolling with the mouse wheel or pressing the F and R keys," +
                " and you can pan the camera by pressing the Up and Down arrow keys." +
                "\n\nClicking and quickly releasing the middle mouse button will reset the camera to the default zoom and rotation." +
                "\n\nClick \"Next\" when you are ready to continue.";

            msgCamMovement3.buttonString = "Next";
            msgCamMovement3.scale = 1.15f;
            msgCamMovement3.typeText = false;
            msgCamMovement3.typingSpeed = 90.0f;
            msgCamMovement3.timeRemaining = 10.0f;
            msgCamMovement3.fontSize = 0.9f;
            msgCamMovement3.fontType = 2;
            msgCamMovement3.infiniteTime = true;
            msgCamMovement3.heightScale = 1.0f;
            msgCamMovement3.textColor = new Color(241, 227, 159);
            camMovement3.results.Add(msgCamMovement3);

            level.triggers.Add(camMovement3);




            Trigger unitSelection = new Trigger();
            // hintBottomBar's TriggerResultSatisfyTrigger names unitSelection, tying this prompt
            // to the selection condition built below.
            unitSelection.id = 3;
            unitSelection.idString = "unitSelection";

            TriggerConditionTriggersCompleted camMovement3Condition = new TriggerConditionTriggersCompleted();
            camMovement3Condition.triggerStrings.Add("cameraRotations2");
            unitSelection.conditions.Add(camMovement3Condition);

            //display a message panel
            TriggerResultDisplayMessagePanel messageUnitSelect = new TriggerResultDisplayMessagePanel();
            messageUnitSelect.Init(level.levelGame);
            messageUnitSelect.titleString = "Unit Selection";
            messageUnitSelect.messageString = "Select all of your units by left clicking and dragging a box around them." +
                "\n\n[image][8.5][8.5][T1_1][b]\n";

            // "Close" rather than "Next" is set on this panel, as on moveToTarget, cameraZoom and
            // spawnCruisersMessage.
            messageUnitSelect.buttonString = "Close";
            messageUnitSelect.scale = 1.15f;
            messageUnitSelect.typeText = false;
            messageUnitSelect.typingSpeed = 90.0f;
            messageUnitSelect.timeRemaining = 10.0f;
            messageUnitSelect.fontSize = 0.9f;
            messageUnitSelect.fontType = 2;
            messageUnitSelect.infiniteTime = true;
            messageUnitSelect.heightScale = 1.0f;
            unitSelection.results.Add(messageUnitSelect);

            level.triggers.Add(unitSelection);








            //condition to check when unit selection is finished
            Trigger hintBottom = new Trigger();
            hintBottom.id = 4;
            hintBottom.idString = "hintBottomBar";

            TriggerConditionTriggersCompleted camMovementConditionBottom = new TriggerConditionTriggersCompleted();
            // Same name as unitSelection's condition, so both become eligible at the same point;
            // hintBottomBar also needs the selection check below.
            camMovementConditionBottom.triggerStrings.Add("cameraRotations2");
            hintBottom.conditions.Add(camMovementConditionBottom);

            TriggerConditionUnitsSelected bottomSelected = new TriggerConditionUnitsSelected();
            // Collects the IDs of player-owned fighterGroup and frigate1Group objects present in
            // ActiveObjects while this method runs; for example, two player fighter groups and one
            // frigate group give three IDs. Units created later by spawn results are not added to
            // this list by this code.
            for (int i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                // The parentheses make the owner test apply to both types: without them, && would
                // bind first and a fighterGroup of any owner would pass. An enemy frigate1Group
                // fails on owner either way.
                if ((level.levelGame.ActiveObjects[i].typeOfObject == "fighterGroup" || level.levelGame.ActiveObjects[i].typeOfObject == "frigate1Group") && level.levelGame.ActiveObjects[i].owner == "player")
                {
                    bottomSelected.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }
            hintBottom.conditions.Add(bottomSelected);

            TriggerResultSatisfyTrigger bottomSatisfyTrigger = new TriggerResultSatisfyTrigger();
            // Marks the unitSelection prompt as satisfied once this trigger's conditions hold.
            bottomSatisfyTrigger.triggerStrings.Add("unitSelection");
            hintBottom.results.Add(bottomSatisfyTrigger);

            //display a message panel
            TriggerResultDisplayMessagePanel bottomBar_Message = new TriggerResultDisplayMessagePanel();
            bottomBar_Message.Init(level.levelGame);
            bottomBar_Message.titleString = "Hint:";
            bottomBar_Message.messageString = "Notice that the bottom bar has been updated with icons for each selected unit type and a shared health bar. Unit stances and abilities can be accessed on the left panel.";
            bottomBar_Message.buttonString = "Next";
            bottomBar_Message.scale = 1.15f;
            bottomBar_Message.typeText = false;
            bottomBar_Message.typingSpeed = 90.0f;
            bottomBar_Message.timeRemaining = 10.0f;
            bottomBar_Message.fontSize = 0.9f;
            bottomBar_Message.fontType = 2;
            bottomBar_Message.infiniteTime = true;
            // heightScale 0.5 is used on five message panels in this method and 1.0 on the rest.
            bottomBar_Message.heightScale = 0.5f;
            bottomBar_Message.textColor = new Color(241, 227, 159);
            
            hintBottom.results.Add(bottomBar_Message);

            level.triggers.Add(hintBottom);











            //display message next
            Trigger message1 = new Trigger();
            message1.id = 5;
            message1.idString = "moveToTarget";

            //wait until the other message is closed
            TriggerConditionTriggersCompleted checkForBottomComplete = new TriggerConditionTriggersCompleted();
            // moveToTarget, addAreaMarker and hintAsteroids all wait on hintBottomBar, so the move
            // message, the target marker and the asteroid hint start from the same point.
            checkForBottomComplete.triggerStrings.Add("hintBottomBar");
            message1.conditions.Add(checkForBottomComplete);

            //display a message panel
            TriggerResultDisplayMessagePanel msg_MoveTarget = new TriggerResultDisplayMessagePanel();
            msg_MoveTarget.Init(level.levelGame);
            msg_MoveTarget.titleString = "Unit Movement";
            msg_MoveTarget.messageString = "Now order all of your units through the asteroid belt by [moveClicking] within the green target circle. You may need to move the camera to see the target circle.";
            msg_MoveTarget.buttonString = "Close";
            msg_MoveTarget.scale = 1.15f;
            msg_MoveTarget.typeText = false;
            msg_MoveTarget.typingSpeed = 90.0f;
            msg_MoveTarget.timeRemaining = 10.0f;
            msg_MoveTarget.fontSize = 0.9f;
            msg_MoveTarget.fontType = 2;
            msg_MoveTarget.infiniteTime = true;
            msg_MoveTarget.heightScale = 0.5f;
            message1.results.Add(msg_MoveTarget);

            level.triggers.Add(message1);









            Trigger showMoveCircle = new Trigger();
            showMoveCircle.id = 6;
            showMoveCircle.idString = "addAreaMarker";

            TriggerConditionTriggersCompleted bottomPanelCondition = new TriggerConditionTriggersCompleted();
            bottomPanelCondition.triggerStrings.Add("hintBottomBar");
            showMoveCircle.conditions.Add(bottomPanelCondition);
            

            TriggerResultDisplayAreaMarker areaMarker1 = new TriggerResultDisplayAreaMarker();
            // (250000, 0, -250000) is also the center of unitsInCircle's area condition and the
            // attackMove destination for the enemy fighters and cruisers.
            areaMarker1.position = new Vector3(2500 * 100, 0, -2500 * 100);
            areaMarker1.size = 200f;
            areaMarker1.rotation = new Vector3(0, 0, 0);
            showMoveCircle.results.Add(areaMarker1);

            areaMarker1 = new TriggerResultDisplayAreaMarker();
            areaMarker1.position = new Vector3(2500 * 100, 0, -2500 * 100);
            areaMarker1.size = 200f;
            // 10.0 / 180.0 * 3.1415 is about 0.17453 radians, roughly 10 degrees, with 3.1415
            // standing in for π. The three size-200 markers differ only in rotation: 0, about
            // 0.1745 and about 0.3491.
            areaMarker1.rotation = new Vector3(0, (float)(10.0 / 180.0 * 3.1415), 0);
            showMoveCircle.results.Add(areaMarker1);

            areaMarker1 = new TriggerResultDisplayAreaMarker();
            areaMarker1.position = new Vector3(2500 * 100, 0, -2500 * 100);
            areaMarker1.size = 200f;
            areaMarker1.rotation = new Vector3(0, (float)(20.0 / 180.0 * 3.1415), 0);
            showMoveCircle.results.Add(areaMarker1);


            //innercircle
            areaMarker1 = new TriggerResultDisplayAreaMarker();
            areaMarker1.position = new Vector3(2500 * 100, 0, -2500 * 100);
            areaMarker1.size = 190f;
            areaMarker1.rotation = new Vector3(0, 0, 0);
            showMoveCircle.results.Add(areaMarker1);

            areaMarker1 = new TriggerResultDisplayAreaMarker();
            areaMarker1.position = new Vector3(2500 * 100, 0, -2500 * 100);
            areaMarker1.size = 190f;
            areaMarker1.rotation = new Vector3(0, (float)(10.0 / 180.0 * 3.1415), 0);
            showMoveCircle.results.Add(areaMarker1);

            areaMarker1 = new TriggerResultDisplayAreaMarker();
            areaMarker1.position = new Vector3(2500 * 100, 0, -2500 * 100);
            areaMarker1.size = 190f;
            areaMarker1.rotation = new Vector3(0, (float)(20.0 / 180.0 * 3.1415), 0);
            showMoveCircle.results.Add(areaMarker1);

            TriggerResultDisplayArrowMarker arrowMarker1 = new TriggerResultDisplayArrowMarker();
            // The arrow sits at (750000, 0, -700000), 50000 along z from the intro camera's end
            // point (750000, 0, -750000).
            arrowMarker1.position = new Vector3(7500 * 100, 0, -7000 * 100);
            arrowMarker1.size = 75f;
            // -315 is an int divided by the double 180.0, giving -1.75, then times 3.1415, about
            // -5.4976 radians; adding one full turn (about 6.2832) gives about 0.7856, roughly 45
            // degrees.
            arrowMarker1.rotation = new Vector3(0, (float)(-315 / 180.0 * 3.1415), 0);
            showMoveCircle.results.Add(arrowMarker1);

            level.triggers.Add(showMoveCircle);












            //hint message for frigates
            Trigger hintAsteroids = new Trigger();
            hintAsteroids.id = 7;
            hintAsteroids.idString = "hintAsteroids";

            //condition trigger
            TriggerConditionTriggersCompleted bottomPanelComplete = new TriggerConditionTriggersCompleted();
            bottomPanelComplete.triggerStrings.Add("hintBottomBar");
            hintAsteroids.conditions.Add(bottomPanelComplete);

            TriggerConditionUnitsInArea unitsInRadius = new TriggerConditionUnitsInArea();
            unitsInRadius.position = new Vector3(0, 0, 0);
            // 8000 * 100 = 800000 around the origin. For scale, a point at (-500000, 0, 300000)
            // lies about 583095 from the origin, inside that radius.
            unitsInRadius.radius = 8000 * 100;
            for (int i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                // Only player frigate1Group IDs are taken here, while the selection and circle
                // checks also take fighterGroup.
                if (level.levelGame.ActiveObjects[i].typeOfObject == "frigate1Group" &&
                    level.levelGame.ActiveObjects[i].owner == "player")
                {
                    unitsInRadius.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }
            hintAsteroids.conditions.Add(unitsInRadius);

            //display a message panel
            TriggerResultDisplayMessagePanel camMovementMessage3 = new TriggerResultDisplayMessagePanel();
            camMovementMessage3.Init(level.levelGame);
            camMovementMessage3.titleString = "Hint:";
            camMovementMessage3.messageString = "Note that frigates must slow down in asteroid belts but smaller fighters are able to navigate them without reducing speed.";

            camMovementMessage3.buttonString = "Next";
            camMovementMessage3.scale = 1.15f;
            camMovementMessage3.typeText = false;
            camMovementMessage3.typingSpeed = 90.0f;
            camMovementMessage3.timeRemaining = 10.0f;
            camMovementMessage3.fontSize = 0.9f;
            camMovementMessage3.fontType = 2;
            camMovementMessage3.infiniteTime = true;
            camMovementMessage3.heightScale = 0.5f;
            camMovementMessage3.textColor = new Color(241, 227, 159);
            hintAsteroids.results.Add(camMovementMessage3);

            TriggerResultSatisfyTrigger showScrolling2 = new TriggerResultSatisfyTrigger();
            // unitsInCircle waits on moveToTarget, and this is the only result in this method that
            // names moveToTarget.
            showScrolling2.triggerStrings.Add("moveToTarget");
            hintAsteroids.results.Add(showScrolling2);
            
            level.triggers.Add(hintAsteroids);









            Trigger unitsInCircle = new Trigger();
            unitsInCircle.id = 8;
            unitsInCircle.idString = "unitsInCircle";

            TriggerConditionTriggersCompleted orderConditionComplete = new TriggerConditionTriggersCompleted();
            orderConditionComplete.triggerStrings.Add("moveToTarget");
            unitsInCircle.conditions.Add(orderConditionComplete);

            TriggerConditionUnitsInArea conditionUnitsInArea = new TriggerConditionUnitsInArea();
            conditionUnitsInArea.position = new Vector3(2500 * 100, 0, -2500 * 100);
            // 2000 * 100 = 200000 around (250000, 0, -250000). For scale, a point at (400000, 0,
            // -350000) lies about 180278 from that center, inside the radius.
            conditionUnitsInArea.radius = 2000 * 100;
            for (int i = 0; i < level.levelGame.ActiveObjects.Count; i++)
            {
                // Same type-and-owner filter as the selection loop, with the parentheses keeping
                // the owner test on both types; it likewise sees only objects present in
                // ActiveObjects while this method runs.
                if ((level.levelGame.ActiveObjects[i].typeOfObject == "frigate1Group" ||
                    level.levelGame.ActiveObjects[i].typeOfObject == "fighterGroup") &&
                    level.levelGame.ActiveObjects[i].owner == "player")
                {
                    conditionUnitsInArea.selectedIDs.Add(level.levelGame.ActiveObjects[i].id);
                }
            }
            unitsInCircle.conditions.Add(conditionUnitsInArea);

            TriggerResultSatisfyTrigger resultsUnitsInCircle = new TriggerResultSatisfyTrigger();
            // Names the marker trigger and the asteroid hint, both of which started from
            // hintBottomBar, so completing the circle step covers them too.
            resultsUnitsInCircle.triggerStrings.Add("addAreaMarker");
            resultsUnitsInCircle.triggerStrings.Add("hintAsteroids");
            unitsInCircle.results.Add(resultsUnitsInCircle);

            level.triggers.Add(unitsInCircle);












            Trigger moveToZoom = new Trigger();
            moveToZoom.id = 9;
            moveToZoom.idString = "cameraZoom";

            TriggerConditionTriggersCompleted moveToZoomCondition = new TriggerConditionTriggersCompleted();
            // cameraZoom and afterZoomOut both wait on unitsInCircle; afterZoomOut also needs the
            // zoom condition and names cameraZoom in its satisfy result.
            moveToZoomCondition.triggerStrings.Add("unitsInCircle");
            moveToZoom.conditions.Add(moveToZoomCondition);

            //display a message panel
            TriggerResultDisplayMessagePanel moveToZoomMessage = new TriggerResultDisplayMessagePanel();
            moveToZoomMessage.Init(level.levelGame);
            moveToZoomMessage.titleString = "Camera Controls";
            moveToZoomMessage.messageString = "You can also adjust the camera's zoom level by scrolling with the mouse wheel or pressing the F or R keys, and you can reset the camera by clicking and quickly releasing the middle mouse button." +
                "\n\nZoom out now until the entire playable grid is visible.";

            moveToZoomMessage.buttonString = "Close";
            moveToZoomMessage.scale = 1.15f;
            moveToZoomMessage.typeText = false;
            moveToZoomMessage.typingSpeed = 90.0f;
            moveToZoomMessage.timeRemaining = 10.0f;
            moveToZoomMessage.fontSize = 0.9f;
            moveToZoomMessage.fontType = 2;
            moveToZoomMessage.infiniteTime = true;
            moveToZoomMessage.heightScale = 1.0f;
            moveToZoom.results.Add(moveToZoomMessage);

            level.triggers.Add(moveToZoom);

           

           

            //after-zoom
            Trigger afterZoomOut = new Trigger();
            afterZoomOut.id = 10;
            afterZoomOut.idString = "afterZoomOut";


            TriggerConditionTriggersCompleted unitsRangedCondition = new TriggerConditionTriggersCompleted();
            unitsRangedCondition.triggerStrings.Add("unitsInCircle");
            afterZoomOut.conditions.Add(unitsRangedCondition);

            TriggerConditionCameraZoom cameraZoomedCondition = new TriggerConditionCameraZoom();
            // For scale, the intro's final zoom offset (0, 200000, -200000) has length about
            // 282843, so 1200000 is about 4.24 times that.
            cameraZoomedCondition.zoomDistance = 1200000;
            cameraZoomedCondition.greaterThan = true;
            afterZoomOut.conditions.Add(cameraZoomedCondition);

            //display a message panel
            TriggerResultDisplayMessagePanel afterZoomMessage = new TriggerResultDisplayMessagePanel();
            afterZoomMessage.Init(level.levelGame);
            afterZoomMessage.titleString = "Camera Controls";
            afterZoomMessage.messageString = "Note that as you zoom out, colored icons become visible under unit groups. This is to help identify different units types at great distances.";

            afterZoomMessage.buttonString = "Next";
            afterZoomMessage.scale = 1.15f;
            afterZoomMessage.typeText = false;
            afterZoomMessage.typingSpeed = 90.0f;
            afterZoomMessage.timeRemaining = 10.0f;
            afterZoomMessage.fontSize = 0.9f;
            afterZoomMessage.fontType = 2;
            afterZoomMessage.infiniteTime = true;
            afterZoomMessage.heightScale = 1.0f;
            afterZoomMessage.textColor = new Color(241, 227, 159);
            afterZoomOut.results.Add(afterZoomMessage);

            TriggerResultSatisfyTrigger afterZoomSatisfyTrigger = new TriggerResultSatisfyTrigger();
            afterZoomSatisfyTrigger.triggerStrings.Add("cameraZoom");
            afterZoomOut.results.Add(afterZoomSatisfyTrigger);

            level.triggers.Add(afterZoomOut);




            //enemy stuff - FIGHTERS
            Trigger fightersIncoming = new Trigger();
            fightersIncoming.id = 11;
            fightersIncoming.idString = "fightersIncoming";

            TriggerConditionTriggersCompleted fightersCondition = new TriggerConditionTriggersCompleted();
            // fightersIncoming, fightersIncoming2, enemyFightersAttack and enemyFightersDestroyed
            // all wait on afterZoomOut alone, so all four share the same starting point.
            fightersCondition.triggerStrings.Add("afterZoomOut");
            fightersIncoming.conditions.Add(fightersCondition);

            TriggerResultAllowInput noInput = new TriggerResultAllowInput();
            noInput.allow = false;
            // Input is switched off here and switched back on by fightersIncoming2's result.
            fightersIncoming.results.Add(noInput);

            //display a message panel
            TriggerResultDisplayMessagePanel fightersMessage = new TriggerResultDisplayMessagePanel();
            fightersMessage.Init(level.levelGame);
            fightersMessage.titleString = "Combat";
            fightersMessage.messageString = "Enemy fighters incoming, prepare your ships for the attack.";

            fightersMessage.buttonString = "Next";
            fightersMessage.scale = 1.15f;
            fightersMessage.typeText = false;
            fightersMessage.typingSpeed = 90.0f;
            fightersMessage.timeRemaining = 10.0f;
            fightersMessage.fontSize = 0.9f;
            fightersMessage.fontType = 2;
            fightersMessage.infiniteTime = true;
            fightersMessage.heightScale = 0.5f;
            fightersMessage.textColor = new Color(241, 227, 159);
            fightersIncoming.results.Add(fightersMessage);


            TriggerResultCameraMove fightersCameraMove = new TriggerResultCameraMove();
            CameraMoveOrder firstCameraMode = new CameraMoveOrder();


            // Three orders: 4.0 to reach (-750000, 0, 0) at π/2, 3.0 turning to π/4 with clockwise
            // -1 at the same point, then 3.0 to the circle center, 10 in total.
            firstCameraMode = new CameraMoveOrder();
            firstCameraMode.endPos = new Vector3(-7500 * 100, 0, 0);
            firstCameraMode.endRot = new Vector3(0, (float)Math.PI / 2.0f, 0);
            firstCameraMode.speed = 100;
            firstCameraMode.zoomSpeed = 25.0f;
            firstCameraMode.endZoom = new Vector3(0, 2000 * 100, -2000 * 100);
            firstCameraMode.useTime = true;
            firstCameraMode.time = 4.0f;
            fightersCameraMove.moveOrders.Add(firstCameraMode);

            firstCameraMode = new CameraMoveOrder();
            firstCameraMode.endPos = new Vector3(-7500 * 100, 0, 0);
            firstCameraMode.endRot = new Vector3(0, (float)Math.PI / 4.0f, 0);
            firstCameraMode.clockwise = -1;
            firstCameraMode.speed = 100;
            firstCameraMode.zoomSpeed = 25.0f;
            firstCameraMode.endZoom = new Vector3(0, 2000 * 100, -2000 * 100);
            firstCameraMode.useTime = true;
            firstCameraMode.time = 3.0f;
            fightersCameraMove.moveOrders.Add(firstCameraMode);

            firstCameraMode = new CameraMoveOrder();
            firstCameraMode.endPos = new Vector3(2500 * 100, 0, -2500 * 100);
            firstCameraMode.endRot = new Vector3(0, (float)Math.PI / 4.0f, 0);
            firstCameraMode.clockwise = -1;
            firstCameraMode.speed = 100;
            firstCameraMode.zoomSpeed = 25.0f;
            firstCameraMode.endZoom = new Vector3(0, 2000 * 100, -2000 * 100);
            firstCameraMode.useTime = true;
            firstCameraMode.time = 3.0f;
            fightersCameraMove.moveOrders.Add(firstCameraMode);
            fightersIncoming.results.Add(fightersCameraMove);


            //spawn the fighters
            TriggerResultSpawnUnits spawnFighters = new TriggerResultSpawnUnits();
            // The system is looked up from level.visibleSystem while this method runs, and the ID
            // is stored in the result then rather than read again later.
            spawnFighters.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            spawnFighters.number = 15;
            // Enemy fighters appear at (-770000, 0, 0), 20000 beyond the camera's first stop along
            // x, with spread 40000.
            spawnFighters.position = new Vector3(-7700 * 100, 0, 0);
            spawnFighters.spread = 40000;
            spawnFighters.owner = "enemy";
            spawnFighters.type = "fighterGroup";
            spawnFighters.multiplyHealth = true;
            // Health and shields are each scaled by a factor paired with its multiply flag set to
            // true; maintainMaxHealth is false while maintainMaxShields is true.
            spawnFighters.healthFactor = 0.40f;
            spawnFighters.maintainMaxHealth = false;
            spawnFighters.multiplyShields = true;
            spawnFighters.shieldsFactor = 0.05f;
            spawnFighters.maintainMaxShields = true;
            fightersIncoming.results.Add(spawnFighters);


            //spawn the fighters
            spawnFighters = new TriggerResultSpawnUnits();
            // Second spawn on the same trigger: two player fighterGroups at (-700000, 0, 0), 70000
            // nearer the origin along x than the enemies, with no spread or multiply settings of
            // its own.
            spawnFighters.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            spawnFighters.number = 2;
            spawnFighters.position = new Vector3(-7000 * 100, 0, 0);
            spawnFighters.owner = "player";
            spawnFighters.type = "fighterGroup";
            fightersIncoming.results.Add(spawnFighters);


            level.triggers.Add(fightersIncoming);


            Trigger fightersIncoming2 = new Trigger();
            // No numeric id; nothing in this method names fightersIncoming2.
            fightersIncoming2.idString = "fightersIncoming2";

            TriggerConditionTriggersCompleted fightersCondition2 = new TriggerConditionTriggersCompleted();
            fightersCondition2.triggerStrings.Add("afterZoomOut");
            fightersIncoming2.conditions.Add(fightersCondition2);

            TriggerConditionTimer fightersCondition3 = new TriggerConditionTimer();
            // 11 seconds is one second more than the 4 + 3 + 3 = 10 of camera order time on
            // fightersIncoming.
            fightersCondition3.timeRemaining = 11f;
            fightersIncoming2.conditions.Add(fightersCondition3);

            TriggerResultAllowInput resumeInput = new TriggerResultAllowInput();
            resumeInput.allow = true;
            fightersIncoming2.results.Add(resumeInput);

            level.triggers.Add(fightersIncoming2);











            Trigger enemyFightersAttack = new Trigger();
            enemyFightersAttack.id = 12;
            enemyFightersAttack.idString = "enemyFightersAttack";

            TriggerConditionTriggersCompleted enemyCondition = new TriggerConditionTriggersCompleted();
            enemyCondition.triggerStrings.Add("afterZoomOut");
            enemyFightersAttack.conditions.Add(enemyCondition);

            TriggerResultOrderUnits orderEnemyFighter = new TriggerResultOrderUnits();
            orderEnemyFighter.orderType = "attackMove";
            orderEnemyFighter.destination = new Vector3(2500 * 100, 0, -2500 * 100);
            // updateSelectedIDs with entireMap, matchType and matchPlayer chooses units by the
            // unitTypes and owners lists rather than from a list filled while this method runs,
            // which could not contain the fighters spawned by fightersIncoming.
            orderEnemyFighter.updateSelectedIDs = true;
            orderEnemyFighter.triggerUpdateSelectedIDs.entireMap = true;
            orderEnemyFighter.triggerUpdateSelectedIDs.matchType = true;
            orderEnemyFighter.triggerUpdateSelectedIDs.matchPlayer = true;
            orderEnemyFighter.triggerUpdateSelectedIDs.unitTypes.Add("fighterGroup");
            orderEnemyFighter.triggerUpdateSelectedIDs.owners.Add("enemy");
            enemyFightersAttack.results.Add(orderEnemyFighter);

            level.triggers.Add(enemyFightersAttack);










            Trigger enemyFightersDestroyed = new Trigger();
            enemyFightersDestroyed.id = 13;
            enemyFightersDestroyed.idString = "enemyFightersDestroyed";

            TriggerConditionTriggersCompleted afterZoomCompleted2 = new TriggerConditionTriggersCompleted();
            afterZoomCompleted2.triggerStrings.Add("afterZoomOut");
            enemyFightersDestroyed.conditions.Add(afterZoomCompleted2);

            TriggerConditionUnitsDestroyed fightersDestroyedCondition = new TriggerConditionUnitsDestroyed();
            // The same type-and-owner selector as the attack order, here feeding a destroyed check
            // on enemy fighterGroups.
            fightersDestroyedCondition.updateSelectedIDs = true;
            fightersDestroyedCondition.triggerUpdateSelectedIDs.entireMap = true;
            fightersDestroyedCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            fightersDestroyedCondition.triggerUpdateSelectedIDs.matchType = true;
            fightersDestroyedCondition.triggerUpdateSelectedIDs.unitTypes.Add("fighterGroup");
            fightersDestroyedCondition.triggerUpdateSelectedIDs.owners.Add("enemy");
            enemyFightersDestroyed.conditions.Add(fightersDestroyedCondition);

            //satisfy the fighters message trigger
            TriggerResultSatisfyTrigger messageSatisfy = new TriggerResultSatisfyTrigger();
            // fightersIncoming carries the "Enemy fighters incoming" panel with infiniteTime true;
            // this is the only result in this method that names it.
            messageSatisfy.triggerStrings.Add("fightersIncoming");
            enemyFightersDestroyed.results.Add(messageSatisfy);

            level.triggers.Add(enemyFightersDestroyed);








            //enemy stuff - CRUISERS SPAWN
            Trigger spawnCruisers = new Trigger();
            spawnCruisers.id = 14;
            spawnCruisers.idString = "spawnCruisers";

            TriggerConditionTriggersCompleted spawnCondition = new TriggerConditionTriggersCompleted();
            // spawnCruisers and spawnCruisers2 both wait on enemyFightersDestroyed, mirroring the
            // fightersIncoming pair with its input off/on results.
            spawnCondition.triggerStrings.Add("enemyFightersDestroyed");
            spawnCruisers.conditions.Add(spawnCondition);

            TriggerResultAllowInput noInput2 = new TriggerResultAllowInput();
            noInput2.allow = false;
            spawnCruisers.results.Add(noInput2);


            TriggerResultSpawnUnits spawnCruiser = new TriggerResultSpawnUnits();
            spawnCruiser.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            spawnCruiser.number = 3;
            // (0, 0, -850000) with spread 10000; cruiserCameraMove below targets the same point.
            spawnCruiser.position = new Vector3(0, 0, -8500 * 100);
            spawnCruiser.spread = 10000;
            spawnCruiser.owner = "enemy";
            spawnCruiser.type = "cruiser1";
            // Cruisers keep maintainMaxHealth true with healthFactor 0.7, where the enemy fighters
            // used false with 0.40.
            spawnCruiser.maintainMaxHealth = true;
            spawnCruiser.multiplyHealth = true;
            spawnCruiser.healthFactor = 0.7f;
            spawnCruisers.results.Add(spawnCruiser);

            //upgrade cruisers
            TriggerResultUpgradeUnits updateBeams = new TriggerResultUpgradeUnits();
            updateBeams.updateSelectedIDs = true;
            updateBeams.triggerUpdateSelectedIDs.entireMap = true;
            updateBeams.triggerUpdateSelectedIDs.matchType = true;
            updateBeams.triggerUpdateSelectedIDs.matchPlayer = true;
            updateBeams.triggerUpdateSelectedIDs.unitTypes.Add("cruiser1");
            updateBeams.triggerUpdateSelectedIDs.owners.Add("enemy");
            updateBeams.upgradeType = 1;
            updateBeams.upgradeCount = 4;
            spawnCruisers.results.Add(updateBeams);

            updateBeams = new TriggerResultUpgradeUnits();
            updateBeams.updateSelectedIDs = true;
            updateBeams.triggerUpdateSelectedIDs.entireMap = true;
            updateBeams.triggerUpdateSelectedIDs.matchType = true;
            updateBeams.triggerUpdateSelectedIDs.matchPlayer = true;
            updateBeams.triggerUpdateSelectedIDs.unitTypes.Add("cruiser1");
            updateBeams.triggerUpdateSelectedIDs.owners.Add("enemy");
            updateBeams.upgradeType = 2;
            updateBeams.upgradeCount = 4;
            spawnCruisers.results.Add(updateBeams);

            // The stance result uses the same map-wide cruiser1/enemy selector as the upgrades.
            TriggerResultSetUnitStance setUnitStance = new TriggerResultSetUnitStance();
            setUnitStance.updateSelectedIDs = true;
            setUnitStance.triggerUpdateSelectedIDs.entireMap = true;
            setUnitStance.triggerUpdateSelectedIDs.matchType = true;
            setUnitStance.triggerUpdateSelectedIDs.matchPlayer = true;
            setUnitStance.triggerUpdateSelectedIDs.unitTypes.Add("cruiser1");
            setUnitStance.triggerUpdateSelectedIDs.owners.Add("enemy");
            setUnitStance.stance = "aggressive";
            spawnCruisers.results.Add(setUnitStance);

            TriggerResultOrderUnits orderUnits = new TriggerResultOrderUnits();
            orderUnits.orderType = "attackMove";
            // Same destination as the enemy fighters' attackMove, the center of the target circle.
            orderUnits.destination = new Vector3(2500 * 100, 0, -2500 * 100);
            orderUnits.updateSelectedIDs = true;
            orderUnits.triggerUpdateSelectedIDs.entireMap = true;
            orderUnits.triggerUpdateSelectedIDs.matchType = true;
            orderUnits.triggerUpdateSelectedIDs.matchPlayer = true;
            orderUnits.triggerUpdateSelectedIDs.unitTypes.Add("cruiser1");
            orderUnits.triggerUpdateSelectedIDs.owners.Add("enemy");
            spawnCruisers.results.Add(orderUnits);


            TriggerResultCameraMove cruiserCameraMove = new TriggerResultCameraMove();
            CameraMoveOrder cruiserMove = new CameraMoveOrder();

            cruiserMove = new CameraMoveOrder();
            cruiserMove.endPos = new Vector3(0, 0, -8500 * 100);
            cruiserMove.endRot = new Vector3(0, 0, 0);
            cruiserMove.speed = 100;
            cruiserMove.zoomSpeed = 25.0f;
            cruiserMove.endZoom = new Vector3(0, 2000 * 100, -2000 * 100);
            cruiserMove.useTime = true;
            // 4.0 matches spawnCruisers2's timer of 4 seconds.
            cruiserMove.time = 4.0f;
            cruiserCameraMove.moveOrders.Add(cruiserMove);


            spawnCruisers.results.Add(cruiserCameraMove);
            level.triggers.Add(spawnCruisers);



            Trigger spawnCruisers2 = new Trigger();
            // No numeric id; this trigger only turns input back on.
            spawnCruisers2.idString = "spawnCruisers2";

            TriggerConditionTriggersCompleted spawnCondition2 = new TriggerConditionTriggersCompleted();
            spawnCondition2.triggerStrings.Add("enemyFightersDestroyed");
            spawnCruisers2.conditions.Add(spawnCondition2);

            TriggerConditionTimer spawnCondition3 = new TriggerConditionTimer();
            spawnCondition3.timeRemaining = 4f;
            spawnCruisers2.conditions.Add(spawnCondition3);

            TriggerResultAllowInput resumeInput2 = new TriggerResultAllowInput();
            resumeInput2.allow = true;
            spawnCruisers2.results.Add(resumeInput2);

            level.triggers.Add(spawnCruisers2);





            //display message
            Trigger spawnCruisersMessage = new Trigger();
            // id 14 is also set on spawnCruisers; links here use idString only.
            spawnCruisersMessage.id = 14;
            spawnCruisersMessage.idString = "spawnCruisersMessage";

            TriggerConditionTriggersCompleted spawnConditionSatisfied = new TriggerConditionTriggersCompleted();
            spawnConditionSatisfied.triggerStrings.Add("spawnCruisers");
            spawnCruisersMessage.conditions.Add(spawnConditionSatisfied);

            //display a message panel
            TriggerResultDisplayMessagePanel spawnCruisersMessage2 = new TriggerResultDisplayMessagePanel();
            spawnCruisersMessage2.Init(level.levelGame);
            spawnCruisersMessage2.titleString = "Combat";
            spawnCruisersMessage2.messageString = "Enemy cruisers are approaching from the south. " +
                "You will need greater firepower to take them out. Sending reinforcements...";

            spawnCruisersMessage2.buttonString = "Close";
            spawnCruisersMessage2.scale = 1.15f;
            spawnCruisersMessage2.typeText = false;
            spawnCruisersMessage2.typingSpeed = 90.0f;
            spawnCruisersMessage2.timeRemaining = 10.0f;
            spawnCruisersMessage2.fontSize = 0.9f;
            spawnCruisersMessage2.fontType = 2;
            // The only message panel in this method with infiniteTime false; its timeRemaining is
            // 10.
            spawnCruisersMessage2.infiniteTime = false;
            spawnCruisersMessage2.heightScale = 0.5f;
            spawnCruisersMessage.results.Add(spawnCruisersMessage2);

            level.triggers.Add(spawnCruisersMessage);
            


            Trigger spawnPlayerReinforcements = new Trigger();
            spawnPlayerReinforcements.id = 15;
            spawnPlayerReinforcements.idString = "spawnPlayerReinforcements";

            TriggerConditionTriggersCompleted preConditionSatisfied = new TriggerConditionTriggersCompleted();
            preConditionSatisfied.triggerStrings.Add("spawnCruisers");
            spawnPlayerReinforcements.conditions.Add(preConditionSatisfied);

            TriggerConditionTimer preTimer = new TriggerConditionTimer();
            preTimer.timeRemaining = 10.0f;
            // 10 seconds is the same as the timeRemaining of the spawnCruisersMessage panel.
            spawnPlayerReinforcements.conditions.Add(preTimer);

            //spawn the reinforcements
            TriggerResultSpawnUnits spawnPlayers = new TriggerResultSpawnUnits();
            spawnPlayers.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            spawnPlayers.number = 6;
            // Two groups of six frigate4Group at x 260000 and -150000, both at z -875000, which is
            // 25000 further along -z than the cruiser spawn at -850000.
            spawnPlayers.position = new Vector3(2600 * 100, 0, -8750 * 100);
            spawnPlayers.spread = 20000;
            spawnPlayers.owner = "player";
            spawnPlayers.type = "frigate4Group";
            spawnPlayerReinforcements.results.Add(spawnPlayers);

            spawnPlayers = new TriggerResultSpawnUnits();
            spawnPlayers.currentSystemID = level.solarSystems[level.levelGame.FindSolarSystemWithIndex(level.visibleSystem)].systemID;
            spawnPlayers.number = 6;
            spawnPlayers.position = new Vector3(-1500 * 100, 0, -8750 * 100);
            spawnPlayers.spread = 20000;
            spawnPlayers.owner = "player";
            spawnPlayers.type = "frigate4Group";
            spawnPlayerReinforcements.results.Add(spawnPlayers);

            TriggerResultOrderUnits playersOrder = new TriggerResultOrderUnits();
            playersOrder.orderType = "attackMove";
            // attackMove toward (0, 0, -600000), selecting player frigate4Group units across the
            // map by type and owner so that the ones spawned just above are included.
            playersOrder.destination = new Vector3(0, 0, -6000 * 100);
            playersOrder.updateSelectedIDs = true;
            playersOrder.triggerUpdateSelectedIDs.entireMap = true;
            playersOrder.triggerUpdateSelectedIDs.matchType = true;
            playersOrder.triggerUpdateSelectedIDs.matchPlayer = true;
            playersOrder.triggerUpdateSelectedIDs.unitTypes.Add("frigate4Group");
            playersOrder.triggerUpdateSelectedIDs.owners.Add("player");
            spawnPlayerReinforcements.results.Add(playersOrder);

            level.triggers.Add(spawnPlayerReinforcements);







            //check if enemy cruisers are destroyed
            Trigger cruisersDestroyed = new Trigger();
            cruisersDestroyed.id = 16;
            cruisersDestroyed.idString = "cruisersDestroyed";

            TriggerConditionTriggersCompleted afterZoomCompleted = new TriggerConditionTriggersCompleted();
            // The condition lists spawnCruisers, whatever its variable name suggests.
            afterZoomCompleted.triggerStrings.Add("spawnCruisers");
            cruisersDestroyed.conditions.Add(afterZoomCompleted);

            // Same cruiser1/enemy selector as objectivesComplete's destroyed condition.
            TriggerConditionUnitsDestroyed cruisersDestroyedCondition = new TriggerConditionUnitsDestroyed();
            cruisersDestroyedCondition.updateSelectedIDs = true;
            cruisersDestroyedCondition.triggerUpdateSelectedIDs.entireMap = true;
            cruisersDestroyedCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            cruisersDestroyedCondition.triggerUpdateSelectedIDs.matchType = true;
            cruisersDestroyedCondition.triggerUpdateSelectedIDs.unitTypes.Add("cruiser1");
            cruisersDestroyedCondition.triggerUpdateSelectedIDs.owners.Add("enemy");
            cruisersDestroyed.conditions.Add(cruisersDestroyedCondition);

            TriggerResultDisplayMessagePanel messageContinued = new TriggerResultDisplayMessagePanel();
            messageContinued.Init(level.levelGame);
            messageContinued.titleString = "Tip";
            messageContinued.messageString = "Note that heavy weapons typically fire large red projectiles and are effective against larger ships, while anti-fighter weapons fire smaller projectiles with a higher rate of fire." +
                "\n\nIf you are unsure of a unit's combat role, select one and check the description in the right half of the bottom information panel.";
            messageContinued.buttonString = "Next";
            messageContinued.scale = 1.15f;
            messageContinued.typeText = false;
            messageContinued.typingSpeed = 90.0f;
            messageContinued.timeRemaining = 10.0f;
            messageContinued.fontSize = 0.9f;
            messageContinued.fontType = 2;
            messageContinued.infiniteTime = true;
            messageContinued.heightScale = 1.0f;
            messageContinued.textColor = new Color(241, 227, 159);
            cruisersDestroyed.results.Add(messageContinued);

            TriggerResultSatisfyTrigger messageSatisfy2 = new TriggerResultSatisfyTrigger();
            // spawnCruisersMessage is named only here and in the reinforcement trigger's
            // condition.
            messageSatisfy2.triggerStrings.Add("spawnCruisersMessage");
            cruisersDestroyed.results.Add(messageSatisfy2);

            level.triggers.Add(cruisersDestroyed);












            Trigger objectivesComplete = new Trigger();
            objectivesComplete.id = 17;
            objectivesComplete.idString = "objectivesComplete";

            TriggerConditionTriggersCompleted training1Complete = new TriggerConditionTriggersCompleted();
            // objectivesComplete needs cruisersDestroyed completed and then repeats the same enemy
            // cruiser1 destroyed check.
            training1Complete.triggerStrings.Add("cruisersDestroyed");
            objectivesComplete.conditions.Add(training1Complete);

            TriggerConditionUnitsDestroyed objectiveDestroyedCondition = new TriggerConditionUnitsDestroyed();
            objectiveDestroyedCondition.updateSelectedIDs = true;
            objectiveDestroyedCondition.triggerUpdateSelectedIDs.entireMap = true;
            objectiveDestroyedCondition.triggerUpdateSelectedIDs.matchPlayer = true;
            objectiveDestroyedCondition.triggerUpdateSelectedIDs.matchType = true;
            objectiveDestroyedCondition.triggerUpdateSelectedIDs.unitTypes.Add("cruiser1");
            objectiveDestroyedCondition.triggerUpdateSelectedIDs.owners.Add("enemy");
            objectivesComplete.conditions.Add(objectiveDestroyedCondition);



            //result
            //victory image
            TriggerResultDisplayImage victoryMessage = new TriggerResultDisplayImage();
            // Third root panel, with null parent and its own interface index, at fractions 0.25,
            // 0.2, 0.5, 0.35; victoryMessage refers to it by that index.
            InterfacePanel victoryImage = new InterfacePanel();
            //the base image
            victoryImage.Init("Game", "triggerMessage", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                0.25, 0.2, 0.50, 0.35, "MM\\MenuPanel2WideDark", null, level.levelGame.mainInterface.interfaceController);
            victoryImage.visible = true;
            victoryImage.hasText = true;
            victoryImage.fontSize *= 1.25f;
            victoryImage.textCentered = true;
            victoryImage.textCenteredVert = true;
            victoryImage.fontType = 2;
            victoryImage.autoFormat = true;
            victoryImage.textColor = new Color(237, 237, 64);
            // objectText is a single space, not empty, as on the third child panel below.
            victoryImage.objectText = " ";
            victoryImage.alpha = 1.0f;
            victoryImage.id = level.levelGame.FindNextNewInterfaceIndex();
            victoryMessage.imagePanelID = victoryImage.id;
            level.levelGame.TriggerInterfaceObjects.Add(victoryImage);

            //main panel
            InterfacePanel victoryImagePanel = new InterfacePanel();
            // The victory children pass "" and "text" and the viewport size from
            // GraphicsDevice.Viewport, where the other panels pass "Game", "triggerMessage" and
            // the back-buffer size.
            victoryImagePanel.Init("","text",level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.02, 0.035, 0.96, 0.15, "MM\\BlankExtraWideButtonUp", victoryImage,
                level.levelGame.mainInterface.interfaceController);
            victoryImagePanel.hasText = true;
            victoryImagePanel.objectText = "Objectives Complete";
            victoryImagePanel.textColor = new Color(237, 217, 127);
            victoryImagePanel.fontType = 2;
            victoryImagePanel.fontSize *= 1.25f;
            victoryImagePanel.textCentered = true;
            victoryImagePanel.textCenteredVert = true;
            victoryImagePanel.autoFormat = true;
            victoryImage.interfaceObjects.Add(victoryImagePanel);

            victoryImagePanel = new InterfacePanel();
            victoryImagePanel.Init("", "text", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.0125, 0.185, 0.975, 0.63, "MM\\MenuPanel3", victoryImage,
                level.levelGame.mainInterface.interfaceController);
            victoryImagePanel.hasText = true;
            victoryImagePanel.objectText = "Good work, commander. You may now proceed to the next training mission.";
            victoryImagePanel.textColor = new Color(237, 217, 127);
            victoryImagePanel.fontType = 2;
            // Multiplying by 1.0f leaves fontSize at its value after Init.
            victoryImagePanel.fontSize *= 1.0f;
            victoryImagePanel.textCentered = true;
            victoryImagePanel.textCenteredVert = true;
            victoryImagePanel.autoFormat = true;
            victoryImage.interfaceObjects.Add(victoryImagePanel);

            // Third child, added after the two text panels: its vertical fractions run from 0.035
            // to 0.035 + 0.93 = 0.965, covering the header row (from 0.035) and the body row
            // (0.185 to 0.815).
            victoryImagePanel = new InterfacePanel();
            victoryImagePanel.Init("", "text", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.GraphicsDevice.Viewport.Width, level.levelGame.GraphicsDevice.Viewport.Height,
                0.0125, 0.035, 0.975, 0.93, "MM\\MenuPanel3", victoryImage,
                level.levelGame.mainInterface.interfaceController);
            victoryImagePanel.hasText = true;
            victoryImagePanel.objectText = " ";
            victoryImagePanel.textColor = new Color(237, 217, 127);
            victoryImagePanel.fontType = 2;
            victoryImagePanel.fontSize *= 1.0f;
            victoryImagePanel.textCentered = true;
            victoryImagePanel.textCenteredVert = true;
            victoryImagePanel.autoFormat = true;
            victoryImage.interfaceObjects.Add(victoryImagePanel);

            //add the button
            InterfaceButton continueButton = new InterfaceButton();
            // Fractions 0.81, 0.81, 0.175, 0.15 put the button's far edges at 0.81 + 0.175 = 0.985
            // and 0.81 + 0.15 = 0.96 within its parent, victoryImage.
            continueButton.Init("Game", "skipButton", level.levelGame.Content, level.levelGame.graphics,
                level.levelGame.graphics.PreferredBackBufferWidth, level.levelGame.graphics.PreferredBackBufferHeight,
                0.81, 0.81, 0.175, 0.15, "MM\\BlankWideButtonUp",
                victoryImage, level.levelGame.mainInterface.interfaceController);
            // InitButton runs after Init and adds the down texture, paired with the up texture
            // passed to Init.
            continueButton.InitButton("MM\\BlankWideButtonDown", level.levelGame.Content);
            continueButton.visible = true;
            continueButton.hasText = true;
            continueButton.fontSize *= 1.25f;
            continueButton.textCentered = true;
            continueButton.textCenteredVert = true;
            continueButton.objectText = "Continue";
            // The button is the only object in this method both registered in
            // TriggerInterfaceObjects and held in a parent's interfaceObjects; its index goes to
            // victoryMessage.skipButtonID.
            continueButton.id = level.levelGame.FindNextNewInterfaceIndex();
            victoryMessage.skipButtonID = continueButton.id;
            level.levelGame.TriggerInterfaceObjects.Add(continueButton);
            victoryImage.interfaceObjects.Add(continueButton);


            victoryMessage.messageString = "";
            victoryMessage.scale = 1.0f;
            victoryMessage.typeText = false;
            victoryMessage.typingSpeed = 120.0f;
            victoryMessage.timeRemaining = 20.0f;
            // infiniteTime true is set alongside timeRemaining 20.
            victoryMessage.infiniteTime = true;
            objectivesComplete.results.Add(victoryMessage);

            level.triggers.Add(objectivesComplete);






            Trigger goToScreen = new Trigger();
            goToScreen.id = 18;
            goToScreen.idString = "goToTutorialMenu";

            TriggerConditionTriggersCompleted victoryShown = new TriggerConditionTriggersCompleted();
            // Waits only on objectivesComplete, the trigger that shows the victory panel.
            victoryShown.triggerStrings.Add("objectivesComplete");
            goToScreen.conditions.Add(victoryShown);

            TriggerResultChangeScreen nextScreen = new TriggerResultChangeScreen();
            // The value 13 is passed as given for nextScreen.
            nextScreen.nextScreen = 13;
            goToScreen.results.Add(nextScreen);

            level.triggers.Add(goToScreen);
        }
    }
}
