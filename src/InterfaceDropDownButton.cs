/*
 * Handles one clickable entry in a drop-down list. It highlights while hovered, and when the left
 * button is released over it after being pressed there, it reports the choice to the controller
 * and writes the selection back into parentDropDown. Each call compares the current mouse state
 * with the pressed flag left by the previous call, so it must run once per frame.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceDropDownButton : InterfaceObject
    {
        public bool pressed;
        public InterfaceDropDown parentDropDown = new InterfaceDropDown();

        public override void InitButton(string filename, ContentManager content)
        {
            base.InitButton(filename, content);
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            // The hit box is the button rectangle shrunk evenly by reducedActiveScale; a 100-pixel
            // width at 0.8 loses 10 pixels on each side.
            float newPosMinX = upperLeft.X + (this.pixelDimensions.X - this.reducedActiveScale * this.pixelDimensions.X) / 2f;
            float newPosMinY = upperLeft.Y + (this.pixelDimensions.Y - this.reducedActiveScale * this.pixelDimensions.Y) / 2f;
            float newPosMaxX = lowerRight.X - (this.pixelDimensions.X - this.reducedActiveScale * this.pixelDimensions.X) / 2f;
            float newPosMaxY = lowerRight.Y - (this.pixelDimensions.Y - this.reducedActiveScale * this.pixelDimensions.Y) / 2f;
            if (mX > newPosMinX && mX < newPosMaxX && mY > newPosMinY && mY < newPosMaxY
                && buttonDisabled == false && isVisible == true)
            {
                if (interfaceSprites.Count > 0)
                {
                    interfaceSprites.Last().visible = true;
                }
                // pressed still holds the previous frame's value, so this branch runs on the frame
                // the button is released.
                if (pressed && isVisible == true)
                {
                    if (!mL)
                    {
                        controller.Update(interfaceName, name, 1);
                        // The "dropBackground" entry reports to the controller but never becomes
                        // the active choice. Choosing an item closes the list by clearing
                        // buttonDown and copies the item's text, or a single space when it has
                        // none.
                        if(parentDropDown != null && this.name != "dropBackground")
                        {
                            parentDropDown.activeButton = name;
                            parentDropDown.buttonDown = false; 
                            if (objectText != null)
                            {
                                parentDropDown.objectText = objectText;
                            }
                            else
                            {
                                parentDropDown.objectText = " ";
                            }
                        }
                    }
                }
                if (mL && buttonDisabled == false)
                {
                    pressed = true;
                }
                else
                {
                    pressed = false;
                }
            }
            else
            {
                // Leaving the hit box clears pressed, so a release elsewhere selects nothing.
                pressed = false;
                if (interfaceSprites.Count > 0)
                {
                    interfaceSprites.Last().visible = false;
                }
            }
            base.Interact(mX, mY, mL, mR);
        }
    }
}
