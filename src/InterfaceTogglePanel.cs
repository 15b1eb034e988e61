/*
 * Manages a group of toggle buttons that works as a radio group or, with allowMultiSelection, as a
 * multi-select set. Interact checks the mouse against each button's shrunken active area, shows or
 * hides its mouse-over panels, and runs a keyed/pressed state machine. A click counts only when
 * the button is pressed and then released while the pointer stays on it. A completed click reports
 * to controller and flips buttonDown, clearing the other buttons unless multi-selection is
 * allowed. Update then mirrors buttonDown onto each button's last sprite before the base update.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class InterfaceTogglePanel : InterfaceObject
    {
        /// <summary>
        /// Buttons owned by the panel; Interact compares positions in this list to skip the clicked
        /// button when clearing the others.
        /// </summary>
        public List<InterfaceToggleButton> toggleButtons = new List<InterfaceToggleButton>();
        /// <summary>
        /// When false, selecting a button clears buttonDown, pressed and keyed on every other
        /// button.
        /// </summary>
        public bool allowMultiSelection;
        /// <summary>
        /// When false, clicking a button that is already down leaves it down, which gives
        /// radio-button behaviour.
        /// </summary>
        public bool allowDeselection;

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            for (int i = 0; i < toggleButtons.Count; i++)
            {
                if (toggleButtons[i].interfaceObjectType == "InterfaceToggleButton")
                {
                    InterfaceToggleButton iO = toggleButtons[i];
                    // The last sprite acts as the selected highlight; the Count check matters
                    // because Last() throws on an empty list.
                    if (iO.interfaceSprites.Count > 0 && iO.buttonDown)
                    {
                        iO.interfaceSprites.Last().visible = true;
                    }
                    else if (iO.interfaceSprites.Count > 0)
                    {
                        iO.interfaceSprites.Last().visible = false;
                    }
                }
            }
            base.Update(mX, mY, mL, mR);
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            for (int i = 0; i < toggleButtons.Count; i++)
            {
                InterfaceToggleButton iO = toggleButtons[i];
                // The active area is the button's rectangle shrunk on each side by half of (1 -
                // reducedActiveScale) of its size: with a width of 100 and a scale of 0.8 the
                // margin is (100 - 80) / 2 = 10, so startX is upperLeft.X + 10 and endX is
                // lowerRight.X - 10.
                float startX = iO.upperLeft.X + ((iO.pixelDimensions.X - (iO.reducedActiveScale * iO.pixelDimensions.X)) / 2);
                float endX = iO.lowerRight.X - ((iO.pixelDimensions.X - (iO.reducedActiveScale * iO.pixelDimensions.X)) / 2);
                float startY = iO.upperLeft.Y + ((iO.pixelDimensions.Y - (iO.reducedActiveScale * iO.pixelDimensions.Y)) / 2);
                float endY = iO.lowerRight.Y - ((iO.pixelDimensions.Y - (iO.reducedActiveScale * iO.pixelDimensions.Y)) / 2);
                // Comparisons are strict, so a point exactly on the edge counts as outside;
                // disabled or hidden buttons are treated as not hovered.
                if (mX > startX && mX < endX && mY > startY && mY < endY
                        && iO.buttonDisabled == false && iO.isVisible)
                {
                    if (iO.mouseOverInfo != null && iO.mouseOverDisabled == false)
                    {
                        iO.mouseOverInfo.visible = true;
                        for (int j = 0; j < iO.mouseOverInfo.interfaceObjects.Count; j++)
                        {
                            iO.mouseOverInfo.interfaceObjects[j].visible = true;
                        }
                    }
                    if (iO.mouseOverInfo2 != null && iO.mouseOverDisabled == false)
                    {
                        iO.mouseOverInfo2.visible = true;
                        for (int j = 0; j < iO.mouseOverInfo2.interfaceObjects.Count; j++)
                        {
                            iO.mouseOverInfo2.interfaceObjects[j].visible = true;
                        }
                    }
                    // A click completes on the frame where the button is still marked pressed but
                    // the left button is up. This check runs before pressed is updated below, so
                    // the release frame still sees the pressed flag from the previous frame. The
                    // controller is notified even when buttonDown ends up unchanged.
                    if (iO.pressed == true && mL == false)
                    {
                        controller.Update(iO.interfaceName, iO.name, 1);
                        
                        if (iO.buttonDown == true)
                        {
                            if (allowDeselection)
                            {
                                iO.buttonDown = false;
                            }
                        }
                        else
                        {
                            iO.buttonDown = true;
                            if (allowMultiSelection == false)
                            {
                                for (int j = 0; j < toggleButtons.Count; j++)
                                {
                                    if (i != j)
                                    {
                                        InterfaceToggleButton iO2 = toggleButtons[j];
                                        iO2.keyed = false;
                                        iO2.pressed = false;
                                        iO2.buttonDown = false;
                                    }
                                }
                            }
                        }
                        
                    }
                    // Pressing requires keyed, which is set only while hovering with the mouse up,
                    // so a press that started elsewhere and was dragged onto the button never
                    // registers.
                    if (mL == true && iO.buttonDisabled == false && iO.keyed == true)
                    {
                        iO.pressed = true;
                    }
                    else
                    {
                        // With deselection off, pressed is cleared only once the button is down.
                        if (allowDeselection)
                        {
                            iO.pressed = false;
                        }
                        else
                        {
                            if (iO.buttonDown)
                            {
                                iO.pressed = false;
                            }
                        }
                    }
                    if (mL == false && iO.buttonDisabled == false)
                    {
                        if (iO.pressed == false)
                        {
                            iO.keyed = true;
                        }
                    }
                    else if (iO.pressed == false)
                    {
                        // Holding the mouse over an unpressed button disarms it, which keeps the
                        // drag-on case blocked.
                        iO.keyed = false;
                    }
                }
                else
                {
                    if (iO.mouseOverInfo != null && iO.mouseOverDisabled == false)
                    {
                        iO.mouseOverInfo.visible = false;
                        for (int j = 0; j < iO.mouseOverInfo.interfaceObjects.Count; j++)
                        {
                            iO.mouseOverInfo.interfaceObjects[j].visible = false;
                        }
                    }
                    if (iO.mouseOverInfo != null)
                    {
                        iO.mouseOverInfo.visible = false;
                    }
                    if (iO.mouseOverInfo2 != null)
                    {
                        iO.mouseOverInfo2.visible = false;
                        for (int j = 0; j < iO.mouseOverInfo2.interfaceObjects.Count; j++)
                        {
                            iO.mouseOverInfo2.interfaceObjects[j].visible = false;
                        }
                    }
                    // Leaving the active area cancels any press in progress, so dragging off
                    // before release produces no click.
                    iO.pressed = false;
                    iO.keyed = false;
                }
            }
        }
    }
}
