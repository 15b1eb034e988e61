/*
 * Turns raw mouse coordinates and button states into clicks for one on-screen button, then runs
 * whatever game actions match the button's name, its object data type or the unit type its name
 * looks up to. Each call first decides whether the cursor is over the button's shrunken hit
 * rectangle or over any linked extra area, and shows or hides the hover sprite and tooltip panels.
 * Actions fire on release: they read the pressed flags left by the previous call, and only after
 * that are the press and arming flags recomputed for the next call. Most actions write straight
 * into game state reached through controller.controllerGame, such as selection, camera, campaign
 * fleet, credits, flagships and research.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using System.Diagnostics;
using System.Globalization;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A clickable interface object whose Interact override is the single dispatch point for its
    /// behaviour, so the name string set on an instance decides which branches run. The branches
    /// are independent if statements rather than a chain, so one release can run several of them.
    /// For example, fillFleetButton matches both the clearing block and the filling block, in that
    /// order. Every release also reaches the flagship module checks near the end, whatever the
    /// name.
    /// </summary>
    public class InterfaceButton : InterfaceObject
    {
        /// <summary>
        /// Left-button press state carried between calls. It is set only while the left button is
        /// down over the button after the button was armed by an earlier up state. It is read at
        /// the start of the next call's action section, so a release that finds it still true fires
        /// the left-click actions. pressedRight plays the same role for the right button.
        /// </summary>
        public bool pressed = false;
        public bool pressedRight = false;

        /// <summary>
        /// When true, leaving the hit area clears the press and arming flags at once, so dragging
        /// off the button cancels the click. When false, those flags survive while the mouse button
        /// is still held off the button, so dragging back on and releasing there still fires. A
        /// release anywhere off the button clears them on that call without firing, because actions
        /// run only on the hover branch.
        /// </summary>
        public bool releaseWhenMouseOff = true;

        /// <summary>
        /// Other interface objects whose own shrunken rectangles count as hovering this button, so
        /// the cursor can move onto a linked panel without losing the hover state. Each is tested
        /// only against its own isVisible flag, not against this button's disabled or scroll-range
        /// state, so a disabled button can still be hovered through one of these areas.
        /// </summary>
        public List<InterfaceObject> extraMouseOverAreas = new List<InterfaceObject>();

        /// <summary>
        /// Forwards straight to the base initialisation with the same file name and content
        /// manager, adding no setup of its own.
        /// </summary>
        public override void InitButton(String filename, ContentManager content)
        {
            base.InitButton(filename, content);
        }

        /// <summary>
        /// Called once per update with the mouse position mX, mY and the current left and right
        /// button states. The order of the steps matters. Hit testing and hover visibility come
        /// first. Then the release-triggered actions run, using the pressed flags from the previous
        /// call. Then the new press and arming flags are worked out. Finally the base Interact runs
        /// on every call, whether or not the cursor is over the button.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            // The active rectangle is the drawn rectangle shrunk evenly on each side by half of
            // the size that reducedActiveScale removes. With upperLeft.X 100, lowerRight.X 300 and
            // pixelDimensions.X 200 at scale 0.8, the inset is (200 - 160) / 2 = 20, so leftB is
            // 120 and rightB is 280. A scale of 1 keeps the full rectangle, and a scale above 1
            // would push the bounds outward.
            float leftB = upperLeft.X + ((pixelDimensions.X - (reducedActiveScale * pixelDimensions.X)) / 2.0f);
            float upB = upperLeft.Y + ((pixelDimensions.Y - (reducedActiveScale * pixelDimensions.Y)) / 2.0f);
            float rightB = lowerRight.X - ((pixelDimensions.X - (reducedActiveScale * pixelDimensions.X)) / 2.0f);
            float downB = lowerRight.Y - ((pixelDimensions.Y - (reducedActiveScale * pixelDimensions.Y)) / 2.0f);

            // Starts false and can only be raised below. Once any area hits, a later miss does not
            // lower it.
            bool mouseOver = false;
            
            // The tests are strict, so a cursor exactly on an edge counts as outside. The main
            // rectangle counts only while the button is enabled, visible and inside its scroll
            // panel's range. If any of these fails, only an extra area can still produce a hover.
            if (mX > leftB && mX < rightB && mY > upB && mY < downB && !buttonDisabled && !scrollPanelMouseOutOfRange && isVisible)
            {
                mouseOver = true;
            }
            // Each extra area is tested with the same inset formula, reusing leftB, upB, rightB
            // and downB. After this loop those variables no longer hold the button's own bounds,
            // so any later code that needs them would have to compute them again.
            for (int i = 0; i < extraMouseOverAreas.Count; i++)
            {
                // Flags posNeedsUpdate on an extra area whose visible flag is off. This happens
                // only when mouseOver is already true, either from the main rectangle or from an
                // earlier extra area in this same loop. An area earlier in the list that is hit
                // does not affect areas before it.
                if (mouseOver && !extraMouseOverAreas[i].visible)
                {
                    extraMouseOverAreas[i].posNeedsUpdate = true;
                }
                // Same inset rule as the button's own bounds, applied with the extra area's own
                // scale, size and corners.
                leftB = extraMouseOverAreas[i].upperLeft.X + ((extraMouseOverAreas[i].pixelDimensions.X - (extraMouseOverAreas[i].reducedActiveScale * extraMouseOverAreas[i].pixelDimensions.X)) / 2.0f);
                upB = extraMouseOverAreas[i].upperLeft.Y + ((extraMouseOverAreas[i].pixelDimensions.Y - (extraMouseOverAreas[i].reducedActiveScale * extraMouseOverAreas[i].pixelDimensions.Y)) / 2.0f);
                rightB = extraMouseOverAreas[i].lowerRight.X - ((extraMouseOverAreas[i].pixelDimensions.X - (extraMouseOverAreas[i].reducedActiveScale * extraMouseOverAreas[i].pixelDimensions.X)) / 2.0f);
                downB = extraMouseOverAreas[i].lowerRight.Y - ((extraMouseOverAreas[i].pixelDimensions.Y - (extraMouseOverAreas[i].reducedActiveScale * extraMouseOverAreas[i].pixelDimensions.Y)) / 2.0f);

                // An extra area counts only while its isVisible flag is set. That is a different
                // member from the visible flag tested above.
                if (mX > leftB && mX < rightB && mY > upB && mY < downB && extraMouseOverAreas[i].isVisible)
                {
                    mouseOver = true;
                }
            }
            
            // The hover branch. The highlight sprite, the tooltips, every release-triggered action
            // and the new press state are all handled only here. A release while the cursor is off
            // the button therefore never fires an action.
            if (mouseOver)
            {
                // The last sprite in interfaceSprites serves as the hover layer. It is made
                // visible here and hidden again in the off-hover branch once the press state is
                // cleared. A button with no sprites skips both steps.
                if (interfaceSprites.Count > 0)
                {
                    interfaceSprites.Last().visible = true;
                }
                // Both tooltip panels and every child object in them are shown, but only while
                // hover info is enabled and the button lies inside its scroll panel. The off-hover
                // branch hides them again without the scroll-range test.
                if (mouseOverInfo != null && !mouseOverDisabled && !scrollPanelMouseOutOfRange)
                {
                    mouseOverInfo.visible = true;
                    for (int i = 0; i < mouseOverInfo.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo.interfaceObjects[i].visible = true;
                    }
                }
                if (mouseOverInfo2 != null && !mouseOverDisabled && !scrollPanelMouseOutOfRange)
                {
                    mouseOverInfo2.visible = true;
                    for (int i = 0; i < mouseOverInfo2.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo2.interfaceObjects[i].visible = true;
                    }
                }
                // Release detection. pressed still holds the value from the previous call, so this
                // block runs on the first call where the left button is up after a valid press
                // over the button. Trace: hovering with the button up arms keyed, pressing sets
                // pressed, and releasing enters here once. pressed is then recomputed to false
                // further down, so the block does not repeat.
                if (pressed && !mL)
                {
                    // Every released left click is reported to the controller with the owning
                    // interface's name, this button's name and the value 1. This happens before
                    // any of the name-specific blocks below, regardless of which of them match.
                    controller.Update(interfaceName, name, 1);

                    // Opens a fixed web address with shell execute, so the operating system's
                    // default handler picks the program that opens it.
                    if (name == "VisitWebsite")
                    {
                        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.studio.example") { UseShellExecute = true });
                    }

                    // mapAccept and mapCancel both switch off the skirmish map toggle. They differ
                    // only in the cancel flag they leave behind.
                    if (name == "mapAccept")
                    {
                        controller.controllerGame.mapSkirmishToggle = false;
                        controller.controllerGame.mapSkirmishCancel = false;
                    }
                    if (name == "mapCancel")
                    {
                        controller.controllerGame.mapSkirmishToggle = false;
                        controller.controllerGame.mapSkirmishCancel = true;
                    }

                    // Buttons named viewSystem followed by a system ID switch the view to that
                    // system. systemNotPaused receives the list position i, while visibleSystem
                    // receives the system ID. So a system with ID 3 at position 0 sets
                    // systemNotPaused to 0 and visibleSystem to 3.
                    for (int i = 0; i < controller.controllerGame.level1.solarSystems.Count; i++)
                    {
                        int curSSystem = controller.controllerGame.level1.solarSystems[i].systemID;
                        if (name == "viewSystem" + curSSystem)
                        {
                            // Unpauses the main game along with the switch.
                            controller.controllerGame.MainPaused = false;
                            controller.controllerGame.systemNotPaused = i;
                            controller.resetSystemChanger = true;

                            // The camera is reset to look at the origin from a fixed high,
                            // far-back zoom with no rotation. The previous camera framing is never
                            // carried into the new system.
                            controller.controllerGame.lookAtPoint = new Vector3(0, 0, 0);
                            controller.controllerGame.cameraZoom = new Vector3(0f, 1000000f, -1000000f);
                            controller.controllerGame.cameraRotation = Vector3.Zero;

                            controller.controllerGame.level1.visibleSystem = curSSystem;
                        }
                    }

                    // backToSolar chooses a focus point from the currently visible system before
                    // switching. If that system has battle events, the first event decides: a
                    // battle marker's position when the event is a marker, otherwise its celestial
                    // body's position. A missing marker or body, or no events at all, leaves the
                    // focus at the origin.
                    if (name == "backToSolar")
                    {
                        Vector3 lookAtP = new Vector3(0f, 0f, 0f);

                        // The loop runs over all systems, so if several share the visible ID, the
                        // last match sets the focus point.
                        for (int i = 0; i < controller.controllerGame.level1.solarSystems.Count; i++)
                        {
                            if (controller.controllerGame.level1.visibleSystem == controller.controllerGame.level1.solarSystems[i].systemID)
                            {
                                if (controller.controllerGame.level1.solarSystems[i].associatedBattleEvents.Count > 0)
                                {
                                    if (controller.controllerGame.level1.solarSystems[i].associatedBattleEvents[0].isBattleMarker)
                                    {
                                        if (controller.controllerGame.level1.solarSystems[i].associatedBattleEvents[0].battleMarker != null)
                                        {
                                            lookAtP = controller.controllerGame.level1.solarSystems[i].associatedBattleEvents[0].battleMarker.position;
                                        }
                                    }
                                    else
                                    {
                                        if (controller.controllerGame.level1.solarSystems[i].associatedBattleEvents[0].celestialBody != null)
                                        {
                                            lookAtP = controller.controllerGame.level1.solarSystems[i].associatedBattleEvents[0].celestialBody.position;
                                        }
                                    }
                                }
                            }
                        }

                        // After the focus point is chosen, the game is unpaused and the view is
                        // fixed to system 1 for both systemNotPaused and visibleSystem. This uses
                        // a closer zoom than viewSystem: 200000 against 1000000 on each axis.
                        controller.controllerGame.MainPaused = false;

                        controller.controllerGame.systemNotPaused = 1;
                        controller.resetSystemChanger = true;

                        controller.controllerGame.lookAtPoint = lookAtP;
                        controller.controllerGame.cameraZoom = new Vector3(0f, 200000f, -200000f);
                        controller.controllerGame.cameraRotation = Vector3.Zero;

                        controller.controllerGame.level1.visibleSystem = 1;
                    }

                    // A fleet panel finds its sibling named fleetID in the same parent and selects
                    // the fleet whose ID is that sibling's text. The selection is cleared before
                    // the lookup, so an ID that no longer matches an active object leaves nothing
                    // selected. Nothing happens when the panel has no parent.
                    if (name == "fleetBackPanel" && parent != null)
                    {
                        for (int i = 0; i < parent.interfaceObjects.Count; i++)
                        {
                            if (parent.interfaceObjects[i].name == "fleetID")
                            {
                                controller.controllerGame.selectedObjects.Clear();
                                // Convert.ToInt32 with the invariant culture throws
                                // FormatException on text that is not an integer and
                                // OverflowException on one out of range.
                                int curFleetID = Convert.ToInt32(parent.interfaceObjects[i].objectText, CultureInfo.InvariantCulture);
                                // FindObjectWithIndex returns a position in ActiveObjects, with -1
                                // meaning not found. The selection stores the object's id, not
                                // that position.
                                int index = controller.controllerGame.FindObjectWithIndex(curFleetID);
                                if (index != -1)
                                {
                                    controller.controllerGame.selectedObjects.Add(controller.controllerGame.ActiveObjects[index].id);
                                }
                            }
                        }
                    }

                    // planetData replaces the selection with the object in objectDataID. This
                    // happens only when the object still exists and its owner is the string
                    // player; otherwise the old selection is kept.
                    if (name == "planetData")
                    {
                        int index = controller.controllerGame.FindObjectWithIndex(objectDataID);
                        if (index != -1 && controller.controllerGame.ActiveObjects[index].owner == "player")
                        {
                            controller.controllerGame.selectedObjects.Clear();
                            controller.controllerGame.selectedObjects.Add(objectDataID);
                        }
                    }

                    // hideBattleMenu and showBattleMenu set the main interface's battleMenuHidden
                    // flag to fixed values rather than flipping it, so pressing either one twice
                    // has no further effect.
                    if (name == "hideBattleMenu")
                    {
                        Interface interface1 = controller.controllerGame.mainInterface;

                        interface1.battleMenuHidden = true;
                    }
                    if (name == "showBattleMenu")
                    {
                        Interface interface1 = controller.controllerGame.mainInterface;

                        interface1.battleMenuHidden = false;
                    }

                    // Each select button clears the selection, then adds every player-owned object
                    // in the visible system whose typeOfObject is in that button's list.
                    // somethingSelected is raised only when at least one object is added and is
                    // left untouched otherwise. With no matches, the selection ends empty while
                    // the flag keeps its earlier value.
                    if (name == "selectCommandUnits")
                    {
                        controller.controllerGame.selectedObjects.Clear();
                        for (int i = 0; i < controller.controllerGame.ActiveObjects.Count; i++)
                        {
                            if (controller.controllerGame.ActiveObjects[i].currentSystem.systemID == controller.controllerGame.level1.visibleSystem && controller.controllerGame.ActiveObjects[i].owner == "player")
                            {
                                if (controller.controllerGame.ActiveObjects[i].typeOfObject == "CommandCenter" || controller.controllerGame.ActiveObjects[i].typeOfObject == "CommandShip")
                                {
                                    controller.controllerGame.selectedObjects.Add(controller.controllerGame.ActiveObjects[i].id);
                                    controller.controllerGame.somethingSelected = true;
                                }
                            }
                        }
                    }
                    // Fighter shipyards are matched by three type strings. One of them,
                    // FFighterShipyard1, is the same type string the fill block below builds as a
                    // flagship module.
                    if (name == "selectFighterShipyards")
                    {
                        controller.controllerGame.selectedObjects.Clear();
                        for (int i = 0; i < controller.controllerGame.ActiveObjects.Count; i++)
                        {
                            if (controller.controllerGame.ActiveObjects[i].currentSystem.systemID == controller.controllerGame.level1.visibleSystem && controller.controllerGame.ActiveObjects[i].owner == "player")
                            {
                                if (controller.controllerGame.ActiveObjects[i].typeOfObject == "fighterShipyard" || controller.controllerGame.ActiveObjects[i].typeOfObject == "SFighterShipyard" || controller.controllerGame.ActiveObjects[i].typeOfObject == "FFighterShipyard1")
                                {
                                    controller.controllerGame.selectedObjects.Add(controller.controllerGame.ActiveObjects[i].id);
                                    controller.controllerGame.somethingSelected = true;
                                }
                            }
                        }
                    }
                    // Frigate shipyards follow the same pattern with their own three type strings.
                    if (name == "selectFrigateShipyards")
                    {
                        controller.controllerGame.selectedObjects.Clear();
                        for (int i = 0; i < controller.controllerGame.ActiveObjects.Count; i++)
                        {
                            if (controller.controllerGame.ActiveObjects[i].currentSystem.systemID == controller.controllerGame.level1.visibleSystem && controller.controllerGame.ActiveObjects[i].owner == "player")
                            {
                                if (controller.controllerGame.ActiveObjects[i].typeOfObject == "frigateShipyard" || controller.controllerGame.ActiveObjects[i].typeOfObject == "SFrigateShipyard" || controller.controllerGame.ActiveObjects[i].typeOfObject == "FFrigateShipyard1")
                                {
                                    controller.controllerGame.selectedObjects.Add(controller.controllerGame.ActiveObjects[i].id);
                                    controller.controllerGame.somethingSelected = true;
                                }
                            }
                        }
                    }
                    // Cruiser shipyards, refineries and colony stations each match two type
                    // strings under the same selection rules.
                    if (name == "selectCruiserShipyards")
                    {
                        controller.controllerGame.selectedObjects.Clear();
                        for (int i = 0; i < controller.controllerGame.ActiveObjects.Count; i++)
                        {
                            if (controller.controllerGame.ActiveObjects[i].currentSystem.systemID == controller.controllerGame.level1.visibleSystem && controller.controllerGame.ActiveObjects[i].owner == "player")
                            {
                                if (controller.controllerGame.ActiveObjects[i].typeOfObject == "cruiserShipyard" || controller.controllerGame.ActiveObjects[i].typeOfObject == "SCruiserShipyard")
                                {
                                    controller.controllerGame.selectedObjects.Add(controller.controllerGame.ActiveObjects[i].id);
                                    controller.controllerGame.somethingSelected = true;
                                }
                            }
                        }
                    }
                    if (name == "selectRefineries")
                    {
                        controller.controllerGame.selectedObjects.Clear();
                        for (int i = 0; i < controller.controllerGame.ActiveObjects.Count; i++)
                        {
                            if (controller.controllerGame.ActiveObjects[i].currentSystem.systemID == controller.controllerGame.level1.visibleSystem && controller.controllerGame.ActiveObjects[i].owner == "player")
                            {
                                if (controller.controllerGame.ActiveObjects[i].typeOfObject == "refinery" || controller.controllerGame.ActiveObjects[i].typeOfObject == "SRefinery")
                                {
                                    controller.controllerGame.selectedObjects.Add(controller.controllerGame.ActiveObjects[i].id);
                                    controller.controllerGame.somethingSelected = true;
                                }
                            }
                        }
                    }
                    if (name == "selectColonyStations")
                    {
                        controller.controllerGame.selectedObjects.Clear();
                        for (int i = 0; i < controller.controllerGame.ActiveObjects.Count; i++)
                        {
                            if (controller.controllerGame.ActiveObjects[i].currentSystem.systemID == controller.controllerGame.level1.visibleSystem && controller.controllerGame.ActiveObjects[i].owner == "player")
                            {
                                if (controller.controllerGame.ActiveObjects[i].typeOfObject == "colonyStation" || controller.controllerGame.ActiveObjects[i].typeOfObject == "SColonyStation")
                                {
                                    controller.controllerGame.selectedObjects.Add(controller.controllerGame.ActiveObjects[i].id);
                                    controller.controllerGame.somethingSelected = true;
                                }
                            }
                        }
                    }
                    // techButton and researchButton both flip the tech screen flag, so one press
                    // opens the screen and the next closes it, whichever of the two buttons is
                    // used.
                    if (name == "techButton" || name == "researchButton")
                    {
                        if (controller.techScreenActive == false)
                        {
                            controller.techScreenActive = true;
                        }
                        else if (controller.techScreenActive == true)
                        {
                            controller.techScreenActive = false;
                        }
                    }
                    // The close button only ever turns the tech screen off and does nothing while
                    // the screen is already closed.
                    if (name == "closeTechPanelButton" && controller.techScreenActive)
                    {
                        controller.techScreenActive = false;
                    }

                    //For Ability Buttons
                    if (objectDataType == "ABTypeTargetUnit")
                    {
                        // Ability buttons are recognised by objectDataType, not by name, and the
                        // name is recorded as the ability type. Target-unit abilities flip the
                        // input controller's targeting mode. The type is written only when the
                        // mode is switched on, so switching off leaves the last type in place.
                        if (controller.controllerGame.inputController.targetingAbilityActive == false)
                        {
                            controller.controllerGame.inputController.targetingAbilityActive = true;
                            controller.controllerGame.inputController.targetingAbilityType = name;

                        }
                        else
                        {
                            controller.controllerGame.inputController.targetingAbilityActive = false;
                        }
                    }
                    // Ground-target abilities flip a separate flag in the same way and record the
                    // type only when switching on.
                    if (objectDataType == "ABTypeTargetGround")
                    {
                        if (controller.controllerGame.inputController.groundTargetingAbilityActive == false)
                        {
                            controller.controllerGame.inputController.groundTargetingAbilityActive = true;
                            controller.controllerGame.inputController.groundTargetingAbilityType = name;
                        }
                        else
                        {
                            controller.controllerGame.inputController.groundTargetingAbilityActive = false;
                        }
                        
                        // This loop runs on both the on and the off toggle. Each selected object
                        // that still exists and has groundTargetActivated false gets the flag set
                        // to true. Objects already activated are skipped, so their buffs are not
                        // read again.
                        for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                        {
                            int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                            if (index != -1)
                            {
                                if (controller.controllerGame.ActiveObjects[index].groundTargetActivated == false)
                                {
                                    controller.controllerGame.ActiveObjects[index].groundTargetActivated = true;

                                    // Any buff on the object whose type equals this button's name
                                    // supplies the ground cursor. Its model file is loaded through
                                    // the game's content manager.
                                    for (int j = 0; j < controller.controllerGame.ActiveObjects[index].buffs.Count; j++)
                                    {
                                        if (name == controller.controllerGame.ActiveObjects[index].buffs[j].type)
                                        {
                                            controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(controller.controllerGame.ActiveObjects[index].buffs[j].groundCursorFilename);
                                            // The cursor size is the buff's value divided by 1000,
                                            // so a groundCursorSize of 500 gives 0.5. When several
                                            // matching buffs exist across the selection, the last
                                            // one processed sets the cursor model and size.
                                            controller.controllerGame.groundTargetCursor.size = controller.controllerGame.ActiveObjects[index].buffs[j].groundCursorSize * 0.001f;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //For Control Group Buttons
                    for (int i = 0; i < 10; i++)
                    {
                        // Buttons CGButton0 to CGButton9 recall control groups. A group is matched
                        // by its index field, not by its position in controlGroups.
                        if (name == "CGButton" + i.ToString())
                        {
                            for (int j = 0; j < controller.controllerGame.controlGroups.Count; j++)
                            {
                                if (controller.controllerGame.controlGroups[j].index == i)
                                {
                                    if (controller.controllerGame.controlGroups.Count > 0)
                                    {
                                        controller.controllerGame.somethingSelected = true;
                                    }
                                    // Holding the key bound to QueueMove keeps the current
                                    // selection, so recalling a group adds to it. Without that key
                                    // the selection is replaced by the group.
                                    if (!controller.controllerGame.keyBindings.GetKeyState("QueueMove", "IsKeyDown"))
                                    {
                                        controller.controllerGame.selectedObjects.Clear();
                                    }
                                    for (int k = 0; k < controller.controllerGame.controlGroups[j].units.Count; k++)
                                    {
                                        // Group members are resolved by ID each time. Units that
                                        // no longer exist, or are in a system other than the
                                        // visible one, are skipped but stay in the group for later
                                        // recalls.
                                        int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.controlGroups[j].units[k]);
                                        if (index != -1 && controller.controllerGame.ActiveObjects[index].currentSystem.systemID == controller.controllerGame.level1.visibleSystem)
                                        {
                                            controller.controllerGame.selectedObjects.Add(controller.controllerGame.controlGroups[j].units[k]);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The button name is looked up as a unit type on every release. Its result is
                    // read by the purchase block and, without any condition, by the flagship
                    // module checks near the end. So the lookup must return an object for any
                    // button name, not only for unit names.
                    UnitTypeInfo uTypeInfo = controller.controllerGame.LookupUnitTypeInfo(name);

                    // Purchase buttons for the campaign fleet, where the name is itself the unit
                    // type. Nothing happens when credits are short. Otherwise the base campaign
                    // cost is deducted before the unit is built: 1000 credits and a cost of 350
                    // leave 650 and add one unit.
                    if (name == "UFighterGroup" || name == "UHeavyFighterGroup" || name == "frigate1GroupU" || name == "frigate3GroupU" || name == "frigate4GroupU" || name == "uCruiser1" || name == "uArtilleryCruiser" || name == "uAssaultCruiser" || name == "CommandShip" || name == "UAdvancedFighterGroup1")
                    {
                        if (controller.controllerGame.campaignData.campaignFleetData.credits >= uTypeInfo.baseCostCreditsCampaign)
                        {
                            controller.controllerGame.campaignData.campaignFleetData.credits -= uTypeInfo.baseCostCreditsCampaign;

                            CampaignFleetUnit newUnit = new CampaignFleetUnit();
                            newUnit.type = name;
                            // A new unit starts at its type's maximum health and gets a fresh ID
                            // from NextNewCampaignUnitID.
                            newUnit.currentHealth = uTypeInfo.maxHealth;
                            newUnit.selectionObjects = new List<CampaignFleetUnit>();
                            newUnit.id = controller.controllerGame.NextNewCampaignUnitID();

                            // The unit's members are numSelectionObjects entries of the type's
                            // selectionObjectType, each marked at full health. A count of zero
                            // leaves the member list empty.
                            for (int i = 0; i < uTypeInfo.numSelectionObjects; i++)
                            {
                                CampaignFleetUnit newSelObj = new CampaignFleetUnit();
                                newSelObj.type = uTypeInfo.selectionObjectType;
                                newSelObj.fullHealth = true;

                                newUnit.selectionObjects.Add(newSelObj);
                            }

                            // uCruiser1 is built already upgraded: a quarter-turn front rotation
                            // offset, plus twelve completed upgrades on nodes 0 to 11. The upgrade
                            // types in node order are 4, 7, 2, 3, 1, 3, 2, 3, 1, 3, 2, 3. The fill
                            // block repeats this list, so the two copies must change together.
                            if (name == "uCruiser1")
                            {
                                newUnit.frontRotationOffset = (float)Math.PI / 2.0f;
                                CampaignUnitUpgrade newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 4;
                                newUpgrade.nodeIndex = 0;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 7;
                                newUpgrade.nodeIndex = 1;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 2;
                                newUpgrade.nodeIndex = 2;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 3;
                                newUpgrade.nodeIndex = 3;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 1;
                                newUpgrade.nodeIndex = 4;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 3;
                                newUpgrade.nodeIndex = 5;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 2;
                                newUpgrade.nodeIndex = 6;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 3;
                                newUpgrade.nodeIndex = 7;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 1;
                                newUpgrade.nodeIndex = 8;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 3;
                                newUpgrade.nodeIndex = 9;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 2;
                                newUpgrade.nodeIndex = 10;
                                newUnit.unitUpgrades.Add(newUpgrade);

                                newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 3;
                                newUpgrade.nodeIndex = 11;
                                newUnit.unitUpgrades.Add(newUpgrade);
                            }
                            // The artillery and assault cruisers each start with one completed
                            // upgrade of type 1 on node 0.
                            if (name == "uArtilleryCruiser")
                            {
                                CampaignUnitUpgrade newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 1;
                                newUpgrade.nodeIndex = 0;
                                newUnit.unitUpgrades.Add(newUpgrade);
                            }
                            if (name == "uAssaultCruiser")
                            {
                                CampaignUnitUpgrade newUpgrade = new CampaignUnitUpgrade();
                                newUpgrade.percentDone = 100;
                                newUpgrade.upgradeType = 1;
                                newUpgrade.nodeIndex = 0;
                                newUnit.unitUpgrades.Add(newUpgrade);
                            }

                            // The unit is added to the fleet only after its members and upgrades
                            // are set up.
                            controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);
                        }
                    }

                    // Each remove button is a purchase name with Remove appended. It matches units
                    // whose type plus Remove equals the button name, so uCruiser1Remove removes a
                    // uCruiser1.
                    if (name == "UFighterGroupRemove" || name == "UHeavyFighterGroupRemove" || name == "frigate1GroupURemove" || name == "frigate3GroupURemove" || name == "frigate4GroupURemove" || name == "uCruiser1Remove" || name == "uArtilleryCruiserRemove" || name == "uAssaultCruiserRemove" || name == "CommandShipRemove" || name == "UAdvancedFighterGroup1Remove")
                    {
                        // The search runs from the end, so the most recently added unit of that
                        // type is the one refunded and removed. The refund is the full base
                        // campaign cost, whatever the unit's health.
                        for (int i = controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count - 1; i >= 0; i--)
                        {
                            if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].type + "Remove" == name)
                            {
                                controller.controllerGame.campaignData.campaignFleetData.credits += controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].type).baseCostCreditsCampaign;
                                controller.controllerGame.campaignData.campaignFleetData.fleetUnits.RemoveAt(i);
                                // Setting i to -1 ends the loop after the first match, so one
                                // click removes one unit. When no unit of that type is present,
                                // nothing changes.
                                i = -1;
                            }
                        }
                    }

                    // This block runs for both clearFleetButton and fillFleetButton. Filling
                    // therefore always starts from an emptied flagship and a fleet reduced to
                    // command ships.
                    if (name == "clearFleetButton" || name == "fillFleetButton")
                    {
                        // Only the displayed flagship slot is cleared. Its Update is called once
                        // for each module present at the start, each time with the build order set
                        // to sell and buildAI on.
                        if (controller.controllerGame.displayedFlagship == 1)
                        {
                            for (int i = controller.controllerGame.currentFlagShip1.shipBuildingModules.Count - 1; i >= 0; i--)
                            {
                                controller.controllerGame.currentFlagShip1.objectToBuild = "sell";
                                controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip1.buildAI = true;
                                controller.controllerGame.currentFlagShip1.Update(controller.controllerGame.time);
                            }
                            // The literal string null is written as the idle build order; it is a
                            // string, not a null reference.
                            controller.controllerGame.currentFlagShip1.objectToBuild = "null";
                            controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                        }
                        else if (controller.controllerGame.displayedFlagship == 2)
                        {
                            for (int i = controller.controllerGame.currentFlagShip2.shipBuildingModules.Count - 1; i >= 0; i--)
                            {
                                controller.controllerGame.currentFlagShip2.objectToBuild = "sell";
                                controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip2.buildAI = true;
                                controller.controllerGame.currentFlagShip2.Update(controller.controllerGame.time);
                            }
                            controller.controllerGame.currentFlagShip2.objectToBuild = "null";
                            controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                        }
                        // Any flagship production button left pressed is released, so none stays
                        // down for a module that was just cleared.
                        for (int i = 0; i < controller.controllerGame.mainInterface.campaignSetupU.productionButtonListFlagship.Count; i++)
                        {
                            if (controller.controllerGame.mainInterface.campaignSetupU.productionButtonListFlagship[i].buttonDown)
                            {
                                controller.controllerGame.mainInterface.campaignSetupU.productionButtonListFlagship[i].buttonDown = false;
                            }
                        }

                        // Every fleet unit except CommandShip is refunded at full base cost and
                        // removed. Walking backwards keeps RemoveAt from shifting entries that
                        // have not been checked yet.
                        for (int i = controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count - 1; i >= 0; i--)
                        {
                            if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].type != "CommandShip")
                            {
                                controller.controllerGame.campaignData.campaignFleetData.credits += controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].type).baseCostCreditsCampaign;
                                controller.controllerGame.campaignData.campaignFleetData.fleetUnits.RemoveAt(i);
                            }
                        }
                    }

                    // After clearing, the fill block places five flagship modules in a fixed order
                    // and then buys units in a repeating cycle until credits run out.
                    if (name == "fillFleetButton")
                    {
                        string cType = "FRefinery1";

                        // Modules are placed in this order: FRefinery1, FFighterShipyard1,
                        // FShieldBoost1, FWShotgun1, FWPlasma1. For each one, the type's flags
                        // decide whether it is placed as a weapon. The order is set only when the
                        // displayed flagship is unlocked; a type that is not a flagship module
                        // gets no order.
                        for (int i = 0; i < 5; i++)
                        {
                            if (i == 0)
                            {
                                cType = "FRefinery1";
                            }
                            if (i == 1)
                            {
                                cType = "FFighterShipyard1";
                            }
                            if (i == 2)
                            {
                                cType = "FShieldBoost1";
                            }
                            if (i == 3)
                            {
                                cType = "FWShotgun1";
                            }
                            if (i == 4)
                            {
                                cType = "FWPlasma1";
                            }

                            UnitTypeInfo uTypeInfo1 = controller.controllerGame.LookupUnitTypeInfo(cType);

                            if (uTypeInfo1.isFlagshipModule && !uTypeInfo1.isFlagshipWeapon)
                            {
                                if (controller.controllerGame.displayedFlagship == 1 && controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
                                {
                                    controller.controllerGame.currentFlagShip1.objectToBuild = cType;
                                    controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                                    controller.controllerGame.currentFlagShip1.isPlacingWeapon = false;
                                }
                                else if (controller.controllerGame.displayedFlagship == 2 && controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
                                {
                                    controller.controllerGame.currentFlagShip2.objectToBuild = cType;
                                    controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                                    controller.controllerGame.currentFlagShip2.isPlacingWeapon = false;
                                }
                            }
                            if (uTypeInfo1.isFlagshipModule && uTypeInfo1.isFlagshipWeapon)
                            {
                                if (controller.controllerGame.displayedFlagship == 1 && controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
                                {
                                    controller.controllerGame.currentFlagShip1.objectToBuild = cType;
                                    controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                                    controller.controllerGame.currentFlagShip1.isPlacingWeapon = true;
                                }
                                else if (controller.controllerGame.displayedFlagship == 2 && controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
                                {
                                    controller.controllerGame.currentFlagShip2.objectToBuild = cType;
                                    controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                                    controller.controllerGame.currentFlagShip2.isPlacingWeapon = true;
                                }
                            }
                            // Update is called right after each order is set, before the next loop
                            // step overwrites objectToBuild. A locked flagship gets neither an
                            // order nor an update.
                            if (controller.controllerGame.displayedFlagship == 1 && controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
                            {
                                controller.controllerGame.currentFlagShip1.buildAI = true;
                                controller.controllerGame.currentFlagShip1.Update(controller.controllerGame.time);
                            }
                            else if (controller.controllerGame.displayedFlagship == 2 && controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
                            {
                                controller.controllerGame.currentFlagShip2.buildAI = true;
                                controller.controllerGame.currentFlagShip2.Update(controller.controllerGame.time);
                            }
                        }

                        // The unit cycle has nine steps: UFighterGroup, UHeavyFighterGroup,
                        // frigate1GroupU, frigate3GroupU, UAdvancedFighterGroup1, UFighterGroup,
                        // frigate4GroupU, uArtilleryCruiser, and finally UFighterGroup again.
                        bool done = false;
                        int lastOne = 0;
                        while (!done)
                        {
                            lastOne++;
                            string cType1 = "UFighterGroup";
                            if (lastOne == 1)
                            {
                                cType1 = "UFighterGroup";
                            }
                            if (lastOne == 2)
                            {
                                cType1 = "UHeavyFighterGroup";
                            }
                            if (lastOne == 3)
                            {
                                cType1 = "frigate1GroupU";
                            }
                            if (lastOne == 4)
                            {
                                cType1 = "frigate3GroupU";
                            }
                            if (lastOne == 5)
                            {
                                cType1 = "UAdvancedFighterGroup1";
                            }
                            if (lastOne == 6)
                            {
                                cType1 = "UFighterGroup";
                            }
                            if (lastOne == 7)
                            {
                                cType1 = "frigate4GroupU";
                            }
                            if (lastOne == 8)
                            {
                                cType1 = "uArtilleryCruiser";
                            }
                            // On step 9, cType1 keeps its default UFighterGroup and lastOne
                            // returns to 0, so the next increment starts the cycle again at 1.
                            if (lastOne == 9)
                            {
                                lastOne = 0;
                            }

                            UnitTypeInfo uTypeInfo2 = controller.controllerGame.LookupUnitTypeInfo(cType1);

                            // Every type the cycle yields is in this list, so each step either
                            // buys a unit or ends the loop.
                            if (cType1 == "UFighterGroup" || cType1 == "UHeavyFighterGroup" || cType1 == "frigate1GroupU" || cType1 == "frigate3GroupU" || cType1 == "frigate4GroupU" || cType1 == "uCruiser1" || cType1 == "uArtilleryCruiser" || cType1 == "uAssaultCruiser" || cType1 == "CommandShip" || cType1 == "UAdvancedFighterGroup1")
                            {
                                // The loop stops at the first type it cannot afford, even if a
                                // cheaper type later in the cycle would fit. With 250 credits left
                                // and the next type costing 300, the fill ends there.
                                // Affordability is the only way the loop ends, so every type in
                                // the cycle needs a positive cost for it to finish.
                                if (controller.controllerGame.campaignData.campaignFleetData.credits >= uTypeInfo2.baseCostCreditsCampaign)
                                {
                                    controller.controllerGame.campaignData.campaignFleetData.credits -= uTypeInfo2.baseCostCreditsCampaign;

                                    // The unit is built exactly as in the single-purchase block
                                    // above, including the pre-upgraded cruiser setups.
                                    CampaignFleetUnit newUnit = new CampaignFleetUnit();
                                    newUnit.type = cType1;
                                    newUnit.currentHealth = uTypeInfo2.maxHealth;
                                    newUnit.selectionObjects = new List<CampaignFleetUnit>();
                                    newUnit.id = controller.controllerGame.NextNewCampaignUnitID();

                                    for (int i = 0; i < uTypeInfo2.numSelectionObjects; i++)
                                    {
                                        CampaignFleetUnit newSelObj = new CampaignFleetUnit();
                                        newSelObj.type = uTypeInfo2.selectionObjectType;
                                        newSelObj.fullHealth = true;

                                        newUnit.selectionObjects.Add(newSelObj);
                                    }

                                    if (cType1 == "uCruiser1")
                                    {
                                        newUnit.frontRotationOffset = (float)Math.PI / 2.0f;
                                        CampaignUnitUpgrade newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 4;
                                        newUpgrade.nodeIndex = 0;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 7;
                                        newUpgrade.nodeIndex = 1;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 2;
                                        newUpgrade.nodeIndex = 2;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 3;
                                        newUpgrade.nodeIndex = 3;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 1;
                                        newUpgrade.nodeIndex = 4;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 3;
                                        newUpgrade.nodeIndex = 5;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 2;
                                        newUpgrade.nodeIndex = 6;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 3;
                                        newUpgrade.nodeIndex = 7;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 1;
                                        newUpgrade.nodeIndex = 8;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 3;
                                        newUpgrade.nodeIndex = 9;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 2;
                                        newUpgrade.nodeIndex = 10;
                                        newUnit.unitUpgrades.Add(newUpgrade);

                                        newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 3;
                                        newUpgrade.nodeIndex = 11;
                                        newUnit.unitUpgrades.Add(newUpgrade);
                                    }
                                    if (cType1 == "uArtilleryCruiser")
                                    {
                                        CampaignUnitUpgrade newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 1;
                                        newUpgrade.nodeIndex = 0;
                                        newUnit.unitUpgrades.Add(newUpgrade);
                                    }
                                    if (cType1 == "uAssaultCruiser")
                                    {
                                        CampaignUnitUpgrade newUpgrade = new CampaignUnitUpgrade();
                                        newUpgrade.percentDone = 100;
                                        newUpgrade.upgradeType = 1;
                                        newUpgrade.nodeIndex = 0;
                                        newUnit.unitUpgrades.Add(newUpgrade);
                                    }

                                    controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(newUnit);
                                }
                                else
                                {
                                    done = true;
                                }
                            }
                            else
                            {
                                done = true;
                            }
                        }
                    }
                    // Sells one fleet unit into the current map node's store. The unit's position
                    // in fleetUnits is taken from the button's text, and Convert.ToInt32 throws on
                    // text that is not an integer.
                    if (name == "rogueFleetScrollSellButton")
                    {
                        int index = objectDataID;
                        index = Convert.ToInt32(objectText, CultureInfo.InvariantCulture);
                        // The row's tooltip is hidden because the unit it describes is about to
                        // leave the list.
                        if (mouseOverInfo != null)
                        {
                            mouseOverInfo.visible = false;
                        }

                        // The sell multiplier comes from the dialogue screen that the current node
                        // is showing.
                        int dInd = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].currentDialogueScreen;
                        float sellMult = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].dialogueScreens[dInd].sellMultiplier;

                        UnitTypeInfo sellTypeInfo = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[index].type);

                        // The price is the base campaign cost times the multiplier times current
                        // health over maximum health, cut toward zero to a whole number. At full
                        // health, a cost of 400 with multiplier 0.5 gives 200, and a cost of 333
                        // with multiplier 0.75 gives 249.75, stored as 249.
                        float itemCost = sellTypeInfo.baseCostCreditsCampaign;
                        itemCost = itemCost * sellMult * (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[index].currentHealth / sellTypeInfo.maxHealth);
                        itemCost = (int)itemCost;

                        // Selling has no credit check. credits gains the price while tempCredits
                        // loses it. The buy handler moves both the other way, so in these two
                        // handlers the two values always change by opposite amounts.
                        controller.controllerGame.campaignData.campaignFleetData.credits += itemCost;

                        controller.controllerGame.campaignData.campaignFleetData.tempCredits -= itemCost;

                        // The same unit object is recorded in fleetUnitsSell and placed in the
                        // node's temporary store list before it leaves fleetUnits, so the sold
                        // unit keeps its ID.
                        controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Add(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[index]);
                        controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].storeUnitListTemp.Add(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[index]);
                        controller.controllerGame.campaignData.campaignFleetData.fleetUnits.RemoveAt(index);
                    }
                    // Buys one unit from the current node's store at the dialogue screen's buy
                    // multiplier, using the same price rule as selling. The store position comes
                    // from the button's text. Nothing changes when credits fall short of the
                    // rounded price.
                    if (name == "rogueFleetScrollBuyButton")
                    {
                        int index = objectDataID;
                        index = Convert.ToInt32(objectText, CultureInfo.InvariantCulture);
                        if (mouseOverInfo != null)
                        {
                            mouseOverInfo.visible = false;
                        }

                        int dInd = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].currentDialogueScreen;
                        float buyMult = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].dialogueScreens[dInd].buyMultiplier;

                        UnitTypeInfo buyTypeInfo = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].storeUnitList[index].type);
                        float itemCost = buyTypeInfo.baseCostCreditsCampaign;
                        itemCost = itemCost * buyMult * (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].storeUnitList[index].currentHealth / buyTypeInfo.maxHealth);
                        itemCost = (int)itemCost;

                        if (controller.controllerGame.campaignData.campaignFleetData.credits >= itemCost)
                        {
                            controller.controllerGame.campaignData.campaignFleetData.credits -= itemCost;

                            controller.controllerGame.campaignData.campaignFleetData.tempCredits += itemCost;

                            // A store unit whose ID is in fleetUnitsSell is one the fleet sold,
                            // and it is taken back with its ID unchanged.
                            bool foundDuplicate = false;
                            for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
                            {
                                if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].storeUnitList[index].id == controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].id)
                                {
                                    //found it so we just switch it back without direct generation
                                    foundDuplicate = true;
                                }
                            }
                            // Any other store unit gets a fresh ID if its ID already appears in
                            // the fleet, the temporary fleet list or the sell list, so it cannot
                            // clash with a unit the fleet already holds.
                            if (!foundDuplicate)
                            {
                                bool newIDReplaceNeeded = false;

                                int curUnitID = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].storeUnitList[index].id;
                                for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
                                {
                                    if (curUnitID == controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].id)
                                    {
                                        newIDReplaceNeeded = true;
                                    }
                                }
                                for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp.Count; i++)
                                {
                                    if (curUnitID == controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp[i].id)
                                    {
                                        newIDReplaceNeeded = true;
                                    }
                                }
                                for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
                                {
                                    if (curUnitID == controller.controllerGame.campaignData.campaignFleetData.fleetUnitsSell[i].id)
                                    {
                                        newIDReplaceNeeded = true;
                                    }
                                }

                                if (newIDReplaceNeeded)
                                {
                                    //give it a new ID so it does not clash with an existing unit
                                    controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].storeUnitList[index].id = controller.controllerGame.NextNewCampaignUnitID();
                                }
                            }

                            // The same store object is added to both fleetUnitsBuy and
                            // fleetUnitsTemp and then removed from the store list.
                            controller.controllerGame.campaignData.campaignFleetData.fleetUnitsBuy.Add(controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].storeUnitList[index]);

                            controller.controllerGame.campaignData.campaignFleetData.fleetUnitsTemp.Add(controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].storeUnitList[index]);
                            controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].storeUnitList.RemoveAt(index);
                        }
                    }

                    // Starts the fleet move on the map panel and sets its timer to 1.5.
                    if (name == "campaignMoveButton")
                    {
                        controller.controllerGame.mainInterface.rogueFleetPanel.moveFleet = true;

                        controller.controllerGame.mainInterface.rogueFleetPanel.moveTimer = 1.5f;
                    }
                    // dialogueOption0 to dialogueOption9 store their digit as the panel's dialogue
                    // choice.
                    for (int i = 0; i < 10; i++)
                    {
                        if (name == "dialogueOption" + i)
                        {
                            controller.controllerGame.mainInterface.rogueFleetPanel.dialogueChoice = i;
                        }
                    }
                    // A quest dialogue option goes to the quest marked currentlyDisplayed. If
                    // several are marked, the last in the list wins; if none are, the click does
                    // nothing.
                    for (int i = 0; i < 10; i++)
                    {
                        if (name == "questDialogueOption" + i)
                        {
                            int currentQuest = -1;
                            for (int j = 0; j < controller.controllerGame.campaignData.quests.Count; j++)
                            {
                                if (controller.controllerGame.campaignData.quests[j].currentlyDisplayed)
                                {
                                    currentQuest = j;
                                }
                            }
                            if (currentQuest != -1)
                            {
                                controller.controllerGame.campaignData.quests[currentQuest].dialogueChoice = i;
                            }
                        }
                    }
                    // questListButton selects the quest given by this button's objectDataID.
                    if (name == "questListButton")
                    {
                        controller.controllerGame.campaignData.selectedQuest = objectDataID;
                    }
                    // The faction info panel is opened and closed by two separate buttons that set
                    // a fixed value.
                    if (name == "dialogueFactionInfo")
                    {
                        controller.controllerGame.mainInterface.rogueFleetPanel.displayFactionInfo = true;
                    }
                    if (name == "factionInfoCloseButton")
                    {
                        controller.controllerGame.mainInterface.rogueFleetPanel.displayFactionInfo = false;
                    }
                    // rightFlagshipButton moves to the next flagship in flagshipsList. The current
                    // flagship's cost is refunded, the index advances and wraps from the last
                    // entry to 0, and the new flagship's cost is charged. With costs 100 and 250
                    // and 1000 credits, moving from the first to the second leaves 850. No
                    // affordability check is made.
                    if (name == "rightFlagshipButton")
                    {
                        controller.controllerGame.campaignData.campaignFleetData.credits += controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].cost;
                        if (controller.controllerGame.currentFlagshipIndex < controller.controllerGame.flagshipsList.Count - 1)
                        {
                            controller.controllerGame.currentFlagshipIndex++;
                        }
                        else
                        {
                            controller.controllerGame.currentFlagshipIndex = 0;
                        }
                        controller.controllerGame.campaignData.campaignFleetData.credits -= controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].cost;

                        // Two flagship slots alternate. The displayed slot has its modules sold.
                        // The other slot is rebuilt as a display model of the newly chosen type,
                        // with its unlocked state copied from the list, and becomes the displayed
                        // one.
                        if (controller.controllerGame.displayedFlagship == 1)
                        {
                            int i;
                            for (i = controller.controllerGame.currentFlagShip1.shipBuildingModules.Count - 1; i >= 0; i--)
                            {
                                controller.controllerGame.currentFlagShip1.objectToBuild = "sell";
                                controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip1.buildAI = true;
                                controller.controllerGame.currentFlagShip1.Update(controller.controllerGame.time);
                            }
                            // displayedFlagship and displayFlagshipsMoving are switched before the
                            // new model is built.
                            controller.controllerGame.displayedFlagship = 2;
                            controller.controllerGame.displayFlagshipsMoving = true;
                            controller.controllerGame.currentFlagShip2 = new Flagship();
                            controller.controllerGame.currentFlagShip2.isDisplayModel = true;
                            controller.controllerGame.currentFlagShip2.flagshipType = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].type;
                            controller.controllerGame.currentFlagShip2.isUnlockedFlagship = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].unlocked;
                            controller.controllerGame.currentFlagShip2.Initialize(controller.controllerGame, controller.controllerGame.Content, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
                            // The incoming flagship is placed at X 300000 for the right button;
                            // the left button uses -300000.
                            controller.controllerGame.currentFlagShip2.position.X = 300000;

                            // The campaign fleet's flagship entry is replaced with a fresh record
                            // of the new type at that type's maximum health.
                            CampaignFleetUnit fleetUnit = new CampaignFleetUnit();
                            fleetUnit.type = "flagship";
                            fleetUnit.flagshipType = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].type;
                            fleetUnit.currentHealth = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].maxHealth;
                            controller.controllerGame.campaignData.campaignFleetData.flagship = fleetUnit;
                        }
                        else if (controller.controllerGame.displayedFlagship == 2)
                        {
                            int i;
                            for (i = controller.controllerGame.currentFlagShip2.shipBuildingModules.Count - 1; i >= 0; i--)
                            {
                                controller.controllerGame.currentFlagShip2.objectToBuild = "sell";
                                controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip2.buildAI = true;
                                controller.controllerGame.currentFlagShip2.Update(controller.controllerGame.time);
                            }
                            controller.controllerGame.displayedFlagship = 1;
                            controller.controllerGame.displayFlagshipsMoving = true;
                            controller.controllerGame.currentFlagShip1 = new Flagship();
                            controller.controllerGame.currentFlagShip1.isDisplayModel = true;
                            controller.controllerGame.currentFlagShip1.flagshipType = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].type;
                            controller.controllerGame.currentFlagShip1.isUnlockedFlagship = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].unlocked;
                            controller.controllerGame.currentFlagShip1.Initialize(controller.controllerGame, controller.controllerGame.Content, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
                            controller.controllerGame.currentFlagShip1.position.X = 300000;
                            
                            CampaignFleetUnit fleetUnit = new CampaignFleetUnit();
                            fleetUnit.type = "flagship";
                            fleetUnit.flagshipType = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].type;
                            fleetUnit.currentHealth = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].maxHealth;
                            controller.controllerGame.campaignData.campaignFleetData.flagship = fleetUnit;
                        }

                        // Pressed flagship production buttons are released, as in the clear block.
                        for (int i = 0; i < controller.controllerGame.mainInterface.campaignSetupU.productionButtonListFlagship.Count; i++)
                        {
                            if (controller.controllerGame.mainInterface.campaignSetupU.productionButtonListFlagship[i].buttonDown)
                            {
                                controller.controllerGame.mainInterface.campaignSetupU.productionButtonListFlagship[i].buttonDown = false;
                            }
                        }
                    }
                    // leftFlagshipButton mirrors the right button. The index steps back and wraps
                    // from 0 to the last entry. The outgoing slot's build order is reset to the
                    // string null after its modules are sold.
                    if (name == "leftFlagshipButton")
                    {
                        controller.controllerGame.campaignData.campaignFleetData.credits += controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].cost;
                        if (controller.controllerGame.currentFlagshipIndex > 0)
                        {
                            controller.controllerGame.currentFlagshipIndex--;
                        }
                        else
                        {
                            controller.controllerGame.currentFlagshipIndex = controller.controllerGame.flagshipsList.Count - 1;
                        }
                        controller.controllerGame.campaignData.campaignFleetData.credits -= controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].cost;
                        
                        if (controller.controllerGame.displayedFlagship == 1)
                        {
                            int i;
                            for (i = controller.controllerGame.currentFlagShip1.shipBuildingModules.Count - 1; i >= 0; i--)
                            {
                                controller.controllerGame.currentFlagShip1.objectToBuild = "sell";
                                controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip1.buildAI = true;
                                controller.controllerGame.currentFlagShip1.Update(controller.controllerGame.time);
                            }
                            controller.controllerGame.currentFlagShip1.objectToBuild = "null";
                            controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                            controller.controllerGame.displayedFlagship = 2;
                            controller.controllerGame.displayFlagshipsMoving = true;
                            controller.controllerGame.currentFlagShip2 = new Flagship();
                            controller.controllerGame.currentFlagShip2.isDisplayModel = true;
                            controller.controllerGame.currentFlagShip2.flagshipType = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].type;
                            controller.controllerGame.currentFlagShip2.isUnlockedFlagship = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].unlocked;
                            controller.controllerGame.currentFlagShip2.Initialize(controller.controllerGame, controller.controllerGame.Content, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
                            // The incoming model starts on the opposite side from the right
                            // button's, at X -300000.
                            controller.controllerGame.currentFlagShip2.position.X = -300000;

                            CampaignFleetUnit fleetUnit = new CampaignFleetUnit();
                            fleetUnit.type = "flagship";
                            fleetUnit.flagshipType = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].type;
                            fleetUnit.currentHealth = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].maxHealth;
                            controller.controllerGame.campaignData.campaignFleetData.flagship = fleetUnit;
                        }
                        else if (controller.controllerGame.displayedFlagship == 2) 
                        {
                            int i;
                            for (i = controller.controllerGame.currentFlagShip2.shipBuildingModules.Count - 1; i >= 0; i--) 
                            {
                                controller.controllerGame.currentFlagShip2.objectToBuild = "sell";
                                controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip2.buildAI = true;
                                controller.controllerGame.currentFlagShip2.Update(controller.controllerGame.time);
                            }
                            controller.controllerGame.currentFlagShip2.objectToBuild = "null";
                            controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                            controller.controllerGame.displayedFlagship = 1;
                            controller.controllerGame.displayFlagshipsMoving = true;
                            controller.controllerGame.currentFlagShip1 = new Flagship();
                            controller.controllerGame.currentFlagShip1.isDisplayModel = true;
                            controller.controllerGame.currentFlagShip1.flagshipType = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].type;
                            controller.controllerGame.currentFlagShip1.isUnlockedFlagship = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].unlocked;
                            controller.controllerGame.currentFlagShip1.Initialize(controller.controllerGame, controller.controllerGame.Content, controller.controllerGame.GraphicsDevice, new Vector3(0, 0, 0), new Vector3(0, 0, 0), -1);
                            controller.controllerGame.currentFlagShip1.position.X = -300000;

                            CampaignFleetUnit fleetUnit = new CampaignFleetUnit();
                            fleetUnit.type = "flagship";
                            fleetUnit.flagshipType = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].type;
                            fleetUnit.currentHealth = controller.controllerGame.flagshipsList[controller.controllerGame.currentFlagshipIndex].maxHealth;
                            controller.controllerGame.campaignData.campaignFleetData.flagship = fleetUnit;
                        }

                        for (int i = 0; i < controller.controllerGame.mainInterface.campaignSetupU.productionButtonListFlagship.Count; i++)
                        {
                            if (controller.controllerGame.mainInterface.campaignSetupU.productionButtonListFlagship[i].buttonDown)
                            {
                                controller.controllerGame.mainInterface.campaignSetupU.productionButtonListFlagship[i].buttonDown = false;
                            }
                        }
                    }

                    // Both boss rush buttons keep the scroll index between 0 and 3. Pressing past
                    // either end leaves the index at that end.
                    if (name == "leftBossRushButton")
                    {
                        if (controller.controllerGame.bossRushScrollIndex > 0)
                        {
                            controller.controllerGame.bossRushScrollIndex--;
                        }
                        else
                        {
                            controller.controllerGame.bossRushScrollIndex = 0;
                        }
                    }
                    if (name == "rightBossRushButton")
                    {
                        if (controller.controllerGame.bossRushScrollIndex < 3)
                        {
                            controller.controllerGame.bossRushScrollIndex++;
                        }
                        else
                        {
                            controller.controllerGame.bossRushScrollIndex = 3;
                        }
                    }

                    // Sets the sell order on the displayed flagship when it is unlocked. No Update
                    // is called here, unlike in the clear block.
                    if (name == "sellFlagshipModuleButton")
                    {
                        if (controller.controllerGame.displayedFlagship == 1 && controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
                        {
                            controller.controllerGame.currentFlagShip1.objectToBuild = "sell";
                            controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                        }
                        else if (controller.controllerGame.displayedFlagship == 2 && controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
                        {
                            controller.controllerGame.currentFlagShip2.objectToBuild = "sell";
                            controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                        }
                    }
                    // Any button whose name is a flagship module type sets that type as the build
                    // order on the displayed unlocked flagship. The type's flags decide whether it
                    // is placed as a weapon.
                    if (uTypeInfo.isFlagshipModule && !uTypeInfo.isFlagshipWeapon)
                    {
                        if (controller.controllerGame.displayedFlagship == 1 && controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
                        {
                            controller.controllerGame.currentFlagShip1.objectToBuild = name;
                            controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                            controller.controllerGame.currentFlagShip1.isPlacingWeapon = false;
                        }
                        else if (controller.controllerGame.displayedFlagship == 2 && controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
                        {
                            controller.controllerGame.currentFlagShip2.objectToBuild = name;
                            controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                            controller.controllerGame.currentFlagShip2.isPlacingWeapon = false;
                        }
                    }
                    // Weapon modules take the same path but set isPlacingWeapon to true.
                    if (uTypeInfo.isFlagshipModule && uTypeInfo.isFlagshipWeapon)
                    {
                        if (controller.controllerGame.displayedFlagship == 1 && controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
                        {
                            controller.controllerGame.currentFlagShip1.objectToBuild = name;
                            controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                            controller.controllerGame.currentFlagShip1.isPlacingWeapon = true;
                        }
                        else if (controller.controllerGame.displayedFlagship == 2 && controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
                        {
                            controller.controllerGame.currentFlagShip2.objectToBuild = name;
                            controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                            controller.controllerGame.currentFlagShip2.isPlacingWeapon = true;
                        }
                    }

                    // researchTech starts the tech named in objectDataType for each player whose
                    // factionName is player. Only one tech may research at a time: if any tech is
                    // already researching, the click does nothing.
                    if (name == "researchTech")
                    {
                        for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                        {
                            if (controller.controllerGame.level1.players[i].factionName == "player")
                            {
                                bool found = false;
                                for (int j = 0; j < controller.controllerGame.level1.players[i].playerTechs.Count; j++)
                                {
                                    if (controller.controllerGame.level1.players[i].playerTechs[j].isResearching)
                                    {
                                        found = true;
                                    }
                                }

                                if (!found)
                                {
                                    for (int j = 0; j < controller.controllerGame.level1.players[i].playerTechs.Count; j++)
                                    {
                                        if (controller.controllerGame.level1.players[i].playerTechs[j].name == objectDataType)
                                        {
                                            if (controller.controllerGame.level1.players[i].playerTechs[j].isResearched == false)
                                            {
                                                // A tech starts only when it is not yet researched
                                                // and CheckTechPrereqsMet agrees. Its progress time
                                                // is reset to 0 before it is marked as researching,
                                                // and the narrator is told.
                                                bool techPreqMet = controller.controllerGame.CheckTechPrereqsMet(controller.controllerGame.level1.players[i], objectDataType);
                                                if (techPreqMet)
                                                {
                                                    controller.controllerGame.level1.players[i].playerTechs[j].currentTime = 0;
                                                    controller.controllerGame.level1.players[i].playerTechs[j].isResearching = true;
                                                    controller.controllerGame.narratorController.SetResearching(controller.controllerGame);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Cancels every tech that is researching but not finished. The refund is what
                    // has been paid so far, the initial cost minus the remaining cost: an initial
                    // cost of 300 with 120 remaining returns 180 credits.
                    if (name == "currentTechCancel")
                    {
                        for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                        {
                            if (controller.controllerGame.level1.players[i].factionName == "player")
                            {
                                for (int j = 0; j < controller.controllerGame.level1.players[i].playerTechs.Count; j++)
                                {
                                    if (controller.controllerGame.level1.players[i].playerTechs[j].isResearching && !controller.controllerGame.level1.players[i].playerTechs[j].isResearched)
                                    {
                                        controller.controllerGame.level1.players[i].playerTechs[j].currentTime = 0;
                                        controller.controllerGame.level1.players[i].playerTechs[j].isResearching = false;
                                        controller.controllerGame.level1.players[i].credits += controller.controllerGame.level1.players[i].playerTechs[j].initialCostCredits - controller.controllerGame.level1.players[i].playerTechs[j].remainingCostCreditsInt;
                                        // All three cost counters go back to the initial cost, so
                                        // a restarted tech is charged in full again.
                                        controller.controllerGame.level1.players[i].playerTechs[j].remainingCostCreditsInt = (int)controller.controllerGame.level1.players[i].playerTechs[j].initialCostCredits;
                                        controller.controllerGame.level1.players[i].playerTechs[j].remainingCostCredits = controller.controllerGame.level1.players[i].playerTechs[j].initialCostCredits;
                                        controller.controllerGame.level1.players[i].playerTechs[j].previousCostCreditsInt = (int)controller.controllerGame.level1.players[i].playerTechs[j].initialCostCredits;
                                        controller.controllerGame.narratorController.SetCancelled(controller.controllerGame);
                                    }
                                }
                            }
                        }
                    }
                }
                // Right-button release, detected the same way as the left one, through
                // pressedRight from the previous call.
                if (pressedRight && !mR)
                {
                    //For Control Group Buttons
                    for (int i = 0; i < 10; i++)
                    {
                        if (name == "CGButton" + i.ToString())
                        {
                            for (int j = 0; j < controller.controllerGame.controlGroups.Count; j++)
                            {
                                if (controller.controllerGame.controlGroups[j].index == i)
                                {
                                    // A right click stores the current selection in the control
                                    // group with this index, replacing its old members. The IDs
                                    // are added one by one to the group's own list.
                                    controller.controllerGame.controlGroups[j].units.Clear();
                                    for (int k = 0; k < controller.controllerGame.selectedObjects.Count; k++)
                                    {
                                        controller.controllerGame.controlGroups[j].units.Add(controller.controllerGame.selectedObjects[k]);
                                    }
                                }
                            }
                        }
                    }
                    // Right-clicking a tech cancels it if it is not yet researched, whether or not
                    // it is currently researching. For a tech whose remaining cost still equals
                    // its initial cost the refund is 0, but the cancel narration still runs.
                    if (name == "researchTech")
                    {
                        for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                        {
                            if (controller.controllerGame.level1.players[i].factionName == "player")
                            {
                                for (int j = 0; j < controller.controllerGame.level1.players[i].playerTechs.Count; j++)
                                {
                                    if (controller.controllerGame.level1.players[i].playerTechs[j].name == objectDataType)
                                    {
                                        if (controller.controllerGame.level1.players[i].playerTechs[j].isResearched == false)
                                        {
                                            controller.controllerGame.level1.players[i].playerTechs[j].currentTime = 0;
                                            controller.controllerGame.level1.players[i].playerTechs[j].isResearching = false;
                                            controller.controllerGame.level1.players[i].credits += controller.controllerGame.level1.players[i].playerTechs[j].initialCostCredits - controller.controllerGame.level1.players[i].playerTechs[j].remainingCostCreditsInt;
                                            controller.controllerGame.level1.players[i].playerTechs[j].remainingCostCreditsInt = (int)controller.controllerGame.level1.players[i].playerTechs[j].initialCostCredits;
                                            controller.controllerGame.level1.players[i].playerTechs[j].remainingCostCredits = controller.controllerGame.level1.players[i].playerTechs[j].initialCostCredits;
                                            controller.controllerGame.level1.players[i].playerTechs[j].previousCostCreditsInt = (int)controller.controllerGame.level1.players[i].playerTechs[j].initialCostCredits;
                                            controller.controllerGame.narratorController.SetCancelled(controller.controllerGame);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The new pressed state is true only while the left button is down, the button is
                // enabled and in range, and keyed is set. keyed becomes true only on a call with
                // the button up over the button, so a press that began elsewhere and was dragged
                // on does not count.
                if (mL && !buttonDisabled && !scrollPanelMouseOutOfRange && keyed == true)
                {
                    pressed = true;
                }
                else
                {
                    pressed = false;
                }

                // keyed changes only while pressed is false. During a held press it keeps its
                // value, so pressed stays true on the next call.
                if (!mL && !buttonDisabled && !scrollPanelMouseOutOfRange)
                {
                    if (pressed == false)
                    {
                        keyed = true;
                    }
                }
                else
                {
                    if (pressed == false)
                    {
                        keyed = false;
                    }
                }

                // Right-button press and arming follow the same rules, using their own flags.
                if (mR && !buttonDisabled && !scrollPanelMouseOutOfRange && keyedRight == true)
                {
                    pressedRight = true;
                }
                else
                {
                    pressedRight = false;
                }

                if (!mR && !buttonDisabled && !scrollPanelMouseOutOfRange)
                {
                    if (pressedRight == false)
                    {
                        keyedRight = true;
                    }
                }
                else
                {
                    if (pressedRight == false)
                    {
                        keyedRight = false;
                    }
                }
            
            }
            else
            {
                // Off the button, both tooltip panels and their children are hidden unless hover
                // info is disabled.
                if (mouseOverInfo != null && !mouseOverDisabled)
                {
                    mouseOverInfo.visible = false;
                    for (int i = 0; i < mouseOverInfo.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo.interfaceObjects[i].visible = false;
                    }
                }
                if (mouseOverInfo2 != null && !mouseOverDisabled)
                {
                    mouseOverInfo2.visible = false;
                    for (int i = 0; i < mouseOverInfo2.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo2.interfaceObjects[i].visible = false;
                    }
                }
                // The press and arming flags, and the hover sprite, are cleared when
                // releaseWhenMouseOff is set or the left button is up. With releaseWhenMouseOff
                // false and the button held, they keep their values, so the press survives the
                // trip off the button.
                if (releaseWhenMouseOff || mL == false)
                {
                    pressed = false;
                    keyed = false;

                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
                // The right button is cleared under the same rule, and either block can hide the
                // hover sprite.
                if (releaseWhenMouseOff || mR == false)
                {
                    pressedRight = false;
                    keyedRight = false;

                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }

            // The base Interact runs on every call, after this class has finished updating its own
            // state.
            base.Interact(mX, mY, mL, mR);
        }
    }
}
