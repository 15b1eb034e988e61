/*
 * Tab container that shows the page of each pressed tab button and hides the others, and can fall
 * back to its first tab after being hidden. Update syncs page visibility, optionally resets the
 * tabs, handles input and updates its children. Only then does it record its own visibility for
 * the next update.
 */
using System.Collections.Generic;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceTabPanel : InterfaceObject
    {
        public List<InterfaceTabButton> tabButtons = new List<InterfaceTabButton>();
        public List<InterfacePanel> tabs = new List<InterfacePanel>();
        public bool resetWhenInvisible = false;

        public InterfaceTabPanel()
        {
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            for (int i = 0; i < tabButtons.Count; i++)
            {
                // A page stays visible only while its button reports pressed.
                if (tabButtons[i].pressed)
                {
                    tabButtons[i].tabPanel.visible = true;
                }
                else
                {
                    tabButtons[i].tabPanel.visible = false;
                }
            }

            if (resetWhenInvisible)
            {
                // isVisible here is the value stored at the end of the previous update, so the
                // reset happens on the first update after the panel became hidden.
                if (isVisible == false)
                {
                    // With a single tab nothing is reset; otherwise the first button is forced
                    // down and every other tab is released and hidden.
                    if (tabButtons.Count > 1)
                    {
                        for (int i = 1; i < tabButtons.Count; i++)
                        {
                            tabButtons[i].pressed = false;
                            tabButtons[i].buttonDown = false;
                            tabButtons[i].tabPanel.visible = false;
                        }

                        tabButtons[0].pressed = true;
                        tabButtons[0].buttonDown = true;
                        tabButtons[0].tabPanel.visible = true;
                    }
                }
            }

            Interact(mX, mY, mL, mR);

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].Update(mX, mY, mL, mR);
            }

            isVisible = checkIfVisible();
        }
    }
}
