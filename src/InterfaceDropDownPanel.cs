/*
 * Pairs each dropdown in dropDownList with the button at the same index in inactiveButtonList.
 * Each frame that button copies the dropdown's text, visibility and active button, but it stays
 * disabled. The cursor position and the open dropdown decide which of each pair stays shown. Input
 * then goes through Interact, and while a dropdown is open, only children sharing its name are
 * updated.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;

namespace EmpyreanFrontier
{
    public class InterfaceDropDownPanel : InterfaceObject
    {
        /// <summary>
        /// Must match dropDownList in length and order. If the counts differ or the list is empty,
        /// the syncing step is skipped.
        /// </summary>
        public List<InterfaceDropDown> inactiveButtonList = new List<InterfaceDropDown>(); 
        public List<InterfaceDropDown> dropDownList = new List<InterfaceDropDown>();

        public InterfaceDropDownPanel()
            : base()
        {

        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            if (inactiveButtonList.Count > 0 && inactiveButtonList.Count == dropDownList.Count)
            {
                bool bDown = false;
                for (int i = 0; i < dropDownList.Count; i++)
                {
                    if (dropDownList[i].buttonDown)
                    {
                        bDown = true;
                    }
                }
                
                for (int i = 0; i < inactiveButtonList.Count; i++)
                {
                    inactiveButtonList[i].objectText = dropDownList[i].objectText;
                    inactiveButtonList[i].visible = dropDownList[i].visible;
                    inactiveButtonList[i].buttonDisabled = true;
                    inactiveButtonList[i].activeButton = dropDownList[i].activeButton;
                }

                // With nothing open, a cursor inside a mirror button's pixel rectangle, edges
                // included, hides that mirror; outside it, the dropdown is hidden. With one open,
                // every closed dropdown is hidden, so only the open one remains.
                if (!bDown)
                {
                    for (int i = 0; i < inactiveButtonList.Count; i++)
                    {
                        if (mX >= inactiveButtonList[i].pixelOffset.X && mX <= inactiveButtonList[i].pixelOffset.X + inactiveButtonList[i].pixelDimensions.X &&
                       mY >= inactiveButtonList[i].pixelOffset.Y && mY <= inactiveButtonList[i].pixelOffset.Y + inactiveButtonList[i].pixelDimensions.Y)
                        {
                            inactiveButtonList[i].visible = false;
                        }
                        else
                        {
                            if (!dropDownList[i].buttonDown)
                            {
                                dropDownList[i].visible = false;
                            }
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < dropDownList.Count; j++)
                    {
                        if (!dropDownList[j].buttonDown)
                        {
                            dropDownList[j].visible = false;
                        }
                    }
                }
            }

            // Interact runs after visibility has been synced and before any child updates.
            Interact(mX, mY, mL, mR);

            // Example: an open dropdown named Team causes only children named Team to update this
            // frame. If no open dropdown matches a child, every child updates.
            bool alreadyUpdated = false;

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                for (int j = 0; j < dropDownList.Count; j++)
                {
                    if (dropDownList[j].buttonDown && dropDownList[j].name == interfaceObjects[i].name)
                    {
                        interfaceObjects[i].Update(mX, mY, mL, mR);
                        alreadyUpdated = true;
                    }
                }
            }

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (!alreadyUpdated)
                {
                    interfaceObjects[i].Update(mX, mY, mL, mR);
                }
            }

            // base.Update is not called; visibility is recomputed here after the children update.
            isVisible = checkIfVisible();
        }
    }
}
