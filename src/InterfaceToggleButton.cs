/*
 * A toggle button that keeps a persistent down state, flipped by each completed click, and shows
 * that state through the visibility of its last sprite. Interact hit-tests the cursor, tracks the
 * press-then-release sequence that counts as a click, shows or hides hover panels, and writes game
 * flags such as formation, spacing and skirmish mode while the cursor is over the button. Update
 * branches on the button's name to bring buttonDown and the last sprite in line with flags on the
 * controller, the game and its input controller, and to push buttonDown out to input-controller
 * flags. The two methods share state only through buttonDown, pressed and keyed and those external
 * flags, so several buttons with related names act as radio groups through the flags they read and
 * write.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System.Linq;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class InterfaceToggleButton : InterfaceObject
    {
        /// <summary>
        /// When set, Update copies buttonDown into the last sprite's visibility before any
        /// name-specific branch runs, and a later branch matching this button's name can still
        /// overwrite that result.
        /// </summary>
        public bool isSimpleToggle;//doesn't check for anything, just handles its own logic and turning on/off sprite visibility
        /// <summary>
        /// Holds whether the left button went down over a keyed button on an earlier Interact call;
        /// a release seen while this is still true is what completes a click and flips buttonDown.
        /// </summary>
        public bool pressed;

        /// <summary>
        /// The toggle's persistent state: flipped on each completed click in Interact, forced false
        /// by several reset flags and game flags in Update, and read by both methods to decide
        /// sprite visibility and which game flags to write.
        /// </summary>
        public bool buttonDown;

        public InterfaceToggleButton()
        {

        }

        /// <summary>
        /// Each button gets its own InterfaceTogglePanel instance when it is constructed.
        /// </summary>
        public InterfaceTogglePanel parentPanel = new InterfaceTogglePanel();

        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice,
            int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename,
            InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, 
                percentSizeH, filename, currentParent, currentController);

            // Written after base.Init, so this type tag replaces any value the base set.
            interfaceObjectType = "InterfaceToggleButton";

            
        }

        public override void InitButton(string filename, ContentManager content)
        {
            base.InitButton(filename, content);

            // Set after the base call so the base setup cannot leave this object marked as a plain
            // button.
            isToggle = true;
        }

        /// <summary>
        /// Branch order matters for several names: show branches near the top only turn the sprite
        /// on, and matching branches near the bottom clear buttonDown and hide the sprite when
        /// their flag says off, so the later branch has the final say within one call.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            base.Update(mX, mY, mL, mR);

            // The else branch hides the last sprite whenever buttonDown is false.
            if (isSimpleToggle)
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }

            // Only turns the button on: if any selected object found in ActiveObjects has
            // productionOnHold, buttonDown becomes true and the sprite shows. The matching branch
            // further down can turn it back off in the same call.
            if (name == "haltProduction")
            {
                for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                {
                    // FindObjectWithIndex maps a selection entry to a position in ActiveObjects
                    // and returns -1 when no match is found.
                    int activeObjectIndex = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                    if (activeObjectIndex != -1)
                    {//condition only exists to prevent the active object of index -1 from selecting the player unit at the final elemenet in the indices
                        if (controller.controllerGame.ActiveObjects[activeObjectIndex].productionOnHold)
                        {
                            buttonDown = true;
                            if (interfaceSprites.Count > 0)
                            {
                                interfaceSprites.Last().visible = true;
                            }
                        }
                    }

                }
            }

            // This and the checkbox branches below, up to colorReplacementBox, only mirror
            // buttonDown into the sprite. The setting itself is not changed here; Interact reports
            // each click through controller.Update.
            if (name == "constrainMouseBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }

            if (name == "vSyncBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }

            if (name == "hideUnitIconsBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }

            if (name == "hideGridsBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }

            if (name == "invertDragBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }

            if (name == "enableEdgeScrollBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }

            if (name == "enableMultiEdgeScrollBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }

            if (name == "displayCGBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }


            if (name == "displayRLBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }


            if (name == "colorReplacementBox")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                }
            }

            // Forces the button up when nothing is selected or the input controller raises
            // setAttackMoveButtonUp. This branch leaves that flag as it is, so the button stays
            // forced up for as long as the flag stays set.
            if (name == "attackMoveButton")
            {
                if (controller.controllerGame.selectedObjects.Count == 0 || controller.controllerGame.inputController.setAttackMoveButtonUp)
                {
                    buttonDown = false;
                }
            }


            // Runs after the reset above, so a reset in this call already pushes false into
            // attackMoveButtonDown. Example: the selection becomes empty while the button is down,
            // so buttonDown turns false, the sprite hides and attackMoveButtonDown becomes false
            // within the same Update.
            if (name == "attackMoveButton")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                    controller.controllerGame.inputController.attackMoveButtonDown = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                    controller.controllerGame.inputController.attackMoveButtonDown = false;
                }
            }

            // Mirrors buttonDown into the input controller's sellButtonDown so the rest of the
            // input handling can tell when sell mode is active.
            if (name == "sellCursorButton")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                    controller.controllerGame.inputController.sellButtonDown = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                    controller.controllerGame.inputController.sellButtonDown = false;
                }
            }

            // Same mirroring as the sell button, feeding repairButtonDown.
            if (name == "repairCursorButton")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                    controller.controllerGame.inputController.repairButtonDown = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                    controller.controllerGame.inputController.repairButtonDown = false;
                }
            }


            // The reset comes after the mirroring, so sellButtonDown stays true for this call and
            // drops on the next Update. The flag is cleared here, so each raise resets the button
            // once. Interact raises it from the repair button, which keeps the sell and repair
            // modes from being down together.
            if (name == "sellCursorButton" && controller.controllerGame.inputController.setSellButtonUp)
            {
                buttonDown = false;
                controller.controllerGame.inputController.setSellButtonUp = false;
            }

            // Same one-shot reset for the repair button; Interact raises setRepairButtonUp while
            // the sell button is down under the cursor.
            if (name == "repairCursorButton" && controller.controllerGame.inputController.setRepairButtonUp)
            {
                buttonDown = false;
                controller.controllerGame.inputController.setRepairButtonUp = false;
            }


            // Same reset rule as the attack-move button: an empty selection or
            // setQueueMoveButtonUp forces the button up, and the flag is not cleared here.
            if (name == "queueMoveButton")
            {
                if (controller.controllerGame.selectedObjects.Count == 0 || controller.controllerGame.inputController.setQueueMoveButtonUp)
                {
                    buttonDown = false;
                }
            }


            // Runs after the reset so a forced-up button clears queueMoveButtonDown in the same
            // call.
            if (name == "queueMoveButton")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                    controller.controllerGame.inputController.queueMoveButtonDown = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                    controller.controllerGame.inputController.queueMoveButtonDown = false;
                }
            }

            // Same reset rule for formation move, driven by setFormationMoveButtonUp or an empty
            // selection.
            if (name == "formationMoveButton")
            {
                if (controller.controllerGame.selectedObjects.Count == 0 || controller.controllerGame.inputController.setFormationMoveButtonUp)
                {
                    buttonDown = false;
                }
            }


            if (name == "formationMoveButton")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                    controller.controllerGame.inputController.formationMoveButtonDown = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                    controller.controllerGame.inputController.formationMoveButtonDown = false;
                }
            }

            // The reset only reads setRangeCirclesButtonUp and does not clear it. It runs before
            // the mirroring, so rangeCirclesActive drops in the same call.
            if (name == "rangeCircleButton" && controller.controllerGame.inputController.setRangeCirclesButtonUp)
            {
                buttonDown = false;
            }

            if (name == "rangeCircleButton")
            {
                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    interfaceSprites.Last().visible = true;
                    controller.controllerGame.inputController.rangeCirclesActive = true;
                }
                else
                {
                    interfaceSprites.Last().visible = false;
                    controller.controllerGame.inputController.rangeCirclesActive = false;
                }
            }

            // playerSetupToggle and mapSetupToggle form a pair driven by mapSkirmishToggle: false
            // shows the player-setup sprite and true shows the map-setup sprite. These show
            // branches do not set buttonDown; the hide branches further down clear it when the
            // flag points the other way.
            if (name == "playerSetupToggle")
            {
                if (!controller.controllerGame.mapSkirmishToggle)
                {
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }

            if (name == "mapSetupToggle")
            {
                if (controller.controllerGame.mapSkirmishToggle)
                {
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }

            // planetToggle and solarToggle pair on solarSystemSkirmish in the same way as the
            // setup pair above.
            if (name == "planetToggle")
            {
                if (!controller.controllerGame.solarSystemSkirmish)
                {
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }

            if (name == "solarToggle")
            {
                if (controller.controllerGame.solarSystemSkirmish)
                {
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }

            // An active line formation also clears clusterFormationActive, and the cluster branch
            // clears line in turn. Each button runs only its own branch, so if both flags are
            // true, the button whose Update runs first keeps its flag.
            if (name == "lineFormation")
            {
                if (controller.controllerGame.lineFormationActive)
                {
                    controller.controllerGame.clusterFormationActive = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }

            }

            // Unlike the other formation branches, this one clears no other flag; concave and
            // convex are kept apart by the convex branch and by Interact.
            if (name == "concaveFormation")
            {
                if (controller.controllerGame.concaveFormationActive)
                {
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }

            if (name == "convexFormation")
            {
                if (controller.controllerGame.convexFormationActive)
                {
                    controller.controllerGame.concaveFormationActive = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }

            if (name == "clusterFormation")
            {
                if (controller.controllerGame.clusterFormationActive)
                {
                    controller.controllerGame.lineFormationActive = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }

            // The three spacing branches keep at most one of small, medium and large set:
            // whichever button sees its own flag true clears the other two. If two are true at
            // once, the button updated first wins.
            if (name == "smallSpacing")
            {
                if (controller.controllerGame.smallSpacing)
                {
                    controller.controllerGame.mediumSpacing = false;
                    controller.controllerGame.largeSpacing = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }

            if (name == "mediumSpacing")
            {
                if (controller.controllerGame.mediumSpacing)
                {
                    controller.controllerGame.smallSpacing = false;
                    controller.controllerGame.largeSpacing = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }

            if (name == "largeSpacing")
            {
                if (controller.controllerGame.largeSpacing)
                {
                    controller.controllerGame.smallSpacing = false;
                    controller.controllerGame.mediumSpacing = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = true;
                    }
                }
            }


            // resetSystemChanger is a one-shot request: it forces the button up and is cleared so
            // it acts only once. The mirroring after it then writes systemChangerActive false in
            // the same call.
            if (name == "systemChanger")
            {
                if (controller.resetSystemChanger)
                {
                    buttonDown = false;
                    controller.resetSystemChanger = false;
                }

                if (interfaceSprites.Count > 0 && buttonDown)
                {
                    controller.systemChangerActive = true;
                    interfaceSprites.Last().visible = true;
                }
                else
                {
                    controller.systemChangerActive = false;
                    interfaceSprites.Last().visible = false;
                }
            }

            // The turning-off counterpart of the earlier haltProduction branch. If any found
            // selected object is not on hold, the button goes up. Example: with two selected
            // objects, one on hold and one not, the first loop sets buttonDown true and the sprite
            // visible, then this loop sets both back, so the button ends up.
            if (name == "haltProduction")
            {
                for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                {
                    int activeObjectIndex = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                    if (activeObjectIndex != -1)
                    {//condition only exists to prevent the active object of index -1 from selecting the player unit at the final elemenet in the indices
                        if (!controller.controllerGame.ActiveObjects[activeObjectIndex].productionOnHold)
                        {
                            buttonDown = false;
                            if (interfaceSprites.Count > 0)
                            {
                                interfaceSprites.Last().visible = false;
                            }
                        }
                    }
                }
            }

            // Clears the button when the flag favours the other member of the pair, so a click on
            // this button cannot stay down while the game says the other mode is chosen.
            if (name == "playerSetupToggle")
            {
                if (controller.controllerGame.mapSkirmishToggle)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }

            if (name == "mapSetupToggle")
            {
                if (!controller.controllerGame.mapSkirmishToggle)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }


            if (name == "planetToggle")
            {
                if (controller.controllerGame.solarSystemSkirmish)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }

            if (name == "solarToggle")
            {
                if (!controller.controllerGame.solarSystemSkirmish)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }

            // Each formation and spacing button is cleared here when its own flag is false. With
            // the show branches above, the sprite follows the game flag, while buttonDown can only
            // be set again by a click in Interact.
            if (name == "lineFormation")
            {
                if (!controller.controllerGame.lineFormationActive)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }

            if (name == "concaveFormation")
            {
                if (!controller.controllerGame.concaveFormationActive)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }


            if (name == "convexFormation")
            {
                if (!controller.controllerGame.convexFormationActive)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }

            if (name == "clusterFormation")
            {
                if (!controller.controllerGame.clusterFormationActive)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }

            if (name == "smallSpacing")
            {
                if (!controller.controllerGame.smallSpacing)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }

            if (name == "mediumSpacing")
            {
                if (!controller.controllerGame.mediumSpacing)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }

            }

            if (name == "largeSpacing")
            {
                if (!controller.controllerGame.largeSpacing)
                {
                    buttonDown = false;
                    if (interfaceSprites.Count > 0)
                    {
                        interfaceSprites.Last().visible = false;
                    }
                }
            }


        }


        /// <summary>
        /// Called with the cursor position and button states; a click counts only when the left
        /// button is pressed and later released while the cursor stays inside the shrunk hit area.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {

            // The hit area is shrunk equally on both sides by the part that reducedActiveScale
            // removes. Example: width 100 and scale 0.8 give (100 - 80) / 2 = 10, so the 10 pixels
            // nearest each horizontal edge do not react.
            float realScaleOffsetX = (float)(pixelDimensions.X - reducedActiveScale * (float)pixelDimensions.X) / 2;
            float realScaleOffsetY = (float)(pixelDimensions.Y - reducedActiveScale * (float)pixelDimensions.Y) / 2;


            // The button must also be enabled, inside its scroll panel's visible range and
            // visible, so hidden or scrolled-out buttons neither react nor show hover info.
            if (mX > upperLeft.X + realScaleOffsetX && mX < lowerRight.X - realScaleOffsetX && mY > upperLeft.Y + realScaleOffsetY && mY < lowerRight.Y - realScaleOffsetY && !buttonDisabled && !scrollPanelMouseOutOfRange && isVisible)
            {
                // Hover panels show together with all their child objects unless mouse-over info
                // is disabled for this button.
                if (mouseOverInfo != null)
                {
                    if (!mouseOverDisabled)
                    {
                        if (!scrollPanelMouseOutOfRange)
                        {
                            mouseOverInfo.visible = true;
                            for (int i = 0; i < mouseOverInfo.interfaceObjects.Count; i++)
                            {
                                mouseOverInfo.interfaceObjects[i].visible = true;
                            }
                        }
                    }
                }

                if (mouseOverInfo2 != null)
                {
                    if (!mouseOverDisabled)
                    {
                        if (!scrollPanelMouseOutOfRange)
                        {
                            mouseOverInfo2.visible = true;
                            for (int i = 0; i < mouseOverInfo2.interfaceObjects.Count; i++)
                            {
                                mouseOverInfo2.interfaceObjects[i].visible = true;
                            }
                        }
                    }
                }

                // pressed still holds the previous call's value here, since it is rewritten below,
                // so this detects a release after a press. The click is reported to the controller
                // with the value 1, then buttonDown is flipped.
                if (pressed && !mL)
                {
                    controller.Update(interfaceName, name, 1);

                    if (buttonDown)
                    {
                        buttonDown = false;
                    }
                    else
                    {
                        buttonDown = true;
                    }
                    // For haltProduction, the new state is written to every selected object found
                    // in ActiveObjects, so a click puts production on hold, or lifts it, for the
                    // whole selection at once.
                    if (buttonDown)
                    {
                        if (name == "haltProduction")
                        {
                            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                            {
                                int activeObjectIndex = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                                if (activeObjectIndex != -1)
                                {//condition only exists to prevent the active object of index -1 from selecting the player unit at the final elemenet in the indices
                                    controller.controllerGame.ActiveObjects[activeObjectIndex].productionOnHold = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (name == "haltProduction")
                        {
                            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                            {
                                int activeObjectIndex = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                                if (activeObjectIndex != -1)
                                {//condition only exists to prevent the active object of index -1 from selecting the player unit at the final elemenet in the indices
                                    controller.controllerGame.ActiveObjects[activeObjectIndex].productionOnHold = false;
                                }
                            }
                        }
                    }


                }

                // pressed needs keyed, which is set only after the cursor has been over the button
                // with the left button up. Trace: over and released sets keyed; held sets pressed;
                // released again completes the click at the check above. A drag that enters with
                // the button already held never presses.
                if (mL && !buttonDisabled && !scrollPanelMouseOutOfRange && keyed)
                {
                    pressed = true;
                }
                else
                {
                    pressed = false;
                }

                // keyed is re-armed on each released call while not pressed. A held button that is
                // not pressed clears it, which blocks drags that start elsewhere.
                if (!mL && !buttonDisabled && !scrollPanelMouseOutOfRange)
                {
                    if (!pressed)
                    {
                        keyed = true;
                    }
                }
                else if (!pressed)
                {
                    keyed = false;
                }
            }
            else
            {
                // Leaving the hit area hides the hover panels and their children unless mouse-over
                // is disabled.
                if (mouseOverInfo != null)
                {
                    if (!mouseOverDisabled)
                    {
                        mouseOverInfo.visible = false;
                        for (int i = 0; i < mouseOverInfo.interfaceObjects.Count; i++)
                        {
                            mouseOverInfo.interfaceObjects[i].visible = false;
                        }
                    }


                }

                // Hides the panel itself even when mouse-over is disabled, though its children are
                // left as they are in that case.
                if (mouseOverInfo != null)
                {
                    mouseOverInfo.visible = false;

                }

                if (mouseOverInfo2 != null)
                {
                    if (!mouseOverDisabled)
                    {
                        mouseOverInfo2.visible = false;
                        for (int i = 0; i < mouseOverInfo2.interfaceObjects.Count; i++)
                        {
                            mouseOverInfo2.interfaceObjects[i].visible = false;
                        }
                    }


                }

                if (mouseOverInfo2 != null)
                {
                    mouseOverInfo2.visible = false;

                }


                // Resetting both here means a press that is released outside the button never
                // counts as a click.
                pressed = false;
                keyed = false;

            }


            // This second check uses the full rectangle without the shrink and ignores
            // buttonDisabled and scroll range. It runs on every call while the cursor is over the
            // button, not only on a click, and writes game flags according to the current
            // buttonDown.
            if (mX > upperLeft.X && mX < lowerRight.X && mY > upperLeft.Y && mY < lowerRight.Y && isVisible)
            {
                if (buttonDown)
                {
                    // While one of sell or repair is down under the cursor, it raises the other's
                    // one-shot reset flag, which that button's Update consumes to go up.
                    if (name == "sellCursorButton" && controller.controllerGame.inputController.sellButtonDown)
                    {
                        controller.controllerGame.inputController.setRepairButtonUp = true;
                    }

                    if (name == "repairCursorButton" && controller.controllerGame.inputController.repairButtonDown)
                    {
                        controller.controllerGame.inputController.setSellButtonUp = true;
                    }


                    // The setup and skirmish pairs write their shared flag only while down. An up
                    // setup button leaves mapSkirmishToggle alone, so clicking the chosen one off
                    // does not switch modes.
                    if (name == "playerSetupToggle")
                    {
                        controller.controllerGame.mapSkirmishToggle = false;
                    }
                    if (name == "mapSetupToggle")
                    {
                        controller.controllerGame.mapSkirmishToggle = true;
                    }


                    if (name == "planetToggle")
                    {
                        controller.controllerGame.solarSystemSkirmish = false;
                    }
                    if (name == "solarToggle")
                    {
                        controller.controllerGame.solarSystemSkirmish = true;
                    }

                    // Line and cluster exclude each other, and concave and convex exclude each
                    // other, so one button of each pair can be down with one of the other pair.
                    if (name == "lineFormation")
                    {
                        controller.controllerGame.lineFormationActive = true;
                        controller.controllerGame.clusterFormationActive = false;

                    }
                    if (name == "concaveFormation")
                    {
                        controller.controllerGame.convexFormationActive = false;
                        controller.controllerGame.concaveFormationActive = true;
                    }
                    if (name == "convexFormation")
                    {
                        controller.controllerGame.concaveFormationActive = false;
                        controller.controllerGame.convexFormationActive = true;
                    }
                    if (name == "clusterFormation")
                    {
                        controller.controllerGame.clusterFormationActive = true;
                        controller.controllerGame.lineFormationActive = false;
                    }


                    // Setting one spacing flag clears the other two, matching the radio behaviour
                    // enforced in Update.
                    if (name == "smallSpacing")
                    {
                        controller.controllerGame.smallSpacing = true;
                        controller.controllerGame.mediumSpacing = false;
                        controller.controllerGame.largeSpacing = false;
                    }
                    if (name == "mediumSpacing")
                    {
                        controller.controllerGame.smallSpacing = false;
                        controller.controllerGame.mediumSpacing = true;
                        controller.controllerGame.largeSpacing = false;
                    }

                    if (name == "largeSpacing")
                    {
                        controller.controllerGame.smallSpacing = false;
                        controller.controllerGame.mediumSpacing = false;
                        controller.controllerGame.largeSpacing = true;
                    }

                }
                else
                {


                    // An up planet or solar button sets the opposite mode. Example: planetToggle
                    // up under the cursor sets solarSystemSkirmish true, and then Update clears
                    // planetToggle and shows the solar sprite.
                    if (name == "planetToggle")
                    {
                        controller.controllerGame.solarSystemSkirmish = true;
                    }
                    if (name == "solarToggle")
                    {
                        controller.controllerGame.solarSystemSkirmish = false;
                    }

                    // An up formation or spacing button clears only its own flag, so hovering an
                    // up button can leave no formation or spacing chosen.
                    if (name == "lineFormation")
                    {
                        controller.controllerGame.lineFormationActive = false;
                    }
                    if (name == "concaveFormation")
                    {
                        controller.controllerGame.concaveFormationActive = false;
                    }
                    if (name == "convexFormation")
                    {
                        controller.controllerGame.convexFormationActive = false;
                    }
                    if (name == "clusterFormation")
                    {
                        controller.controllerGame.clusterFormationActive = false;
                    }

                    if (name == "smallSpacing")
                    {
                        controller.controllerGame.smallSpacing = false;
                    }
                    if (name == "mediumSpacing")
                    {
                        controller.controllerGame.mediumSpacing = false;
                    }

                    if (name == "largeSpacing")
                    {
                        controller.controllerGame.largeSpacing = false;
                    }
                }
            }
        }
    }
}
