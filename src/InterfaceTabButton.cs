/*
 * Drives one tab in a tab strip. Pressing it with the left button makes it the only tab marked
 * buttonDown among parentPanel's tabs and shows its tabPanel, while hovering shows its last
 * sprite. The keyed flag makes a press count only if the button went down while the pointer was
 * already over the tab. controller.Update is called when the press begins, on each frame it is
 * held over the tab, and once more on release.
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
    public class InterfaceTabButton : InterfaceObject
    {
        public bool pressed;
        public bool buttonDown;

        public InterfacePanel tabPanel = new InterfacePanel();
        public InterfaceTabPanel parentPanel = new InterfaceTabPanel();

        public override void InitButton(string filename, ContentManager content)
        {
            base.InitButton(filename, content);
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            // A hidden tab neither reacts to the mouse nor keeps its highlight.
            if (isVisible == false)
            {
                return;
            }
            // The hit box is shrunk separately by reducedActiveScaleX and reducedActiveScaleY,
            // losing half of the removed size on each side.
            float newPosMinX = upperLeft.X + (this.pixelDimensions.X - this.reducedActiveScaleX * this.pixelDimensions.X) / 2f;
            float newPosMinY = upperLeft.Y + (this.pixelDimensions.Y - this.reducedActiveScaleY * this.pixelDimensions.Y) / 2f;
            float newPosMaxX = lowerRight.X - (this.pixelDimensions.X - this.reducedActiveScaleX * this.pixelDimensions.X) / 2f;
            float newPosMaxY = lowerRight.Y - (this.pixelDimensions.Y - this.reducedActiveScaleY * this.pixelDimensions.Y) / 2f;
            if (mX > newPosMinX && mX < newPosMaxX && mY > newPosMinY && mY < newPosMaxY
                && buttonDisabled == false && scrollPanelMouseOutOfRange == false)
            {
                if (interfaceSprites.Count > 0)
                {
                    interfaceSprites.Last().visible = true;
                }
                if (pressed && isVisible)
                {
                    if (!mL)
                    {
                        controller.Update(interfaceName, name, 1);
                    }
                }
                // keyed must already be true, and it only becomes true on a frame when the pointer
                // is over the tab with the button up. A press that started elsewhere and slid onto
                // the tab does nothing.
                if (mL && buttonDisabled == false &&
                    scrollPanelMouseOutOfRange == false && keyed == true)
                {
                    if (isVisible == true)
                    {
                        pressed = true;
                        
                        if (parentPanel != null)
                        {
                            // Every sibling is deselected first, so only this tab stays down.
                            for(int i = 0; i < parentPanel.tabButtons.Count; i++)
                            {
                                parentPanel.tabButtons[i].buttonDown = false;
                            }
                        }
                        buttonDown = true;
                        controller.Update(interfaceName, name, 1);
                    }
                }
                else
                {
                    pressed = false;
                }
                // keyed is rearmed on a button-up frame over the tab, and it is cleared when the
                // button is held while this tab is not pressed.
                if (mL == false && buttonDisabled == false &&
                    scrollPanelMouseOutOfRange == false)
                {
                    if(pressed == false)
                    {
                        keyed = true;
                    }
                }
                else if(pressed == false)
                {
                    keyed = false;
                }
            }
            else
            {
                pressed = false;
                keyed = false;
                if (interfaceSprites.Count > 0)
                {
                    interfaceSprites.Last().visible = false;
                }
            }
            // The selected tab keeps its highlight and panel shown regardless of hover. This needs
            // at least one sprite, since Last() throws on an empty list.
            if (buttonDown)
            {
                interfaceSprites.Last().visible = true;
                if(tabPanel != null)
                {
                    tabPanel.visible = true;
                }
            }
            base.Interact(mX, mY, mL, mR);
        }
    }
}
