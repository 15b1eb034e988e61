/*
 * Shows a unit info panel only while a selected unit of its activationUnitType exists, and fills
 * its named child panels with that unit's stats. Each Update hides the panel and resolves every
 * selected ID to an index in ActiveObjects. For a matching unit it writes health, energy,
 * efficiency, progress, power figures and build-queue portraits into the children whose names it
 * knows. Research menu panels are then hidden again unless the controller's research screen for
 * their side is active, and base.Update runs last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class InterfaceUnitInfoPanel : InterfaceObject
    {
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            interfaceObjectType = "InterfaceUnitInfoPanel";
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Visibility is recomputed each frame and is only turned on by a matching selected
            // unit.
            visible = false;
            for (int j = 0; j < controller.controllerGame.selectedObjects.Count; j++)
            {

                int i = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[j]);
                // An ID not found in ActiveObjects ends the whole update at once. base.Update and
                // the research checks are then skipped for this frame, and visible keeps whatever
                // it held at that point.
                if (i == -1) return;
                //See if this unit matches any of our activation types
                string objectType = controller.controllerGame.ActiveObjects[i].typeOfObject;
                // If several selected units match, each overwrites the child texts in turn, so the
                // last one in the selection is what is shown.
                if (objectType == activationUnitType)
                {
                    visible = true;
                    // Children are matched by exact name, and a child whose name is not listed
                    // below is left untouched.
                    for (int i2 = 0; i2 < interfaceObjects.Count; i2++)
                    {
                        if (interfaceObjects[i2].name == "currentHealthPanel")
                        {
                            interfaceObjects[i2].objectText = controller.controllerGame.ActiveObjects[i].currentHealth + "/" + controller.controllerGame.ActiveObjects[i].maxHealth;
                        }
                        if (interfaceObjects[i2].name == "currentEnergyPanel")
                        {
                            // Energy is cast to int before display, so 41.7 shows as 41.
                            interfaceObjects[i2].objectText = ((int)controller.controllerGame.ActiveObjects[i].currentEnergy).ToString() + "/" + controller.controllerGame.ActiveObjects[i].maxEnergy;
                        }
                        if (interfaceObjects[i2].name == "currentEfficiencyPanel")
                        {
                            interfaceObjects[i2].objectText = "Current Efficiency = " + controller.controllerGame.ActiveObjects[i].currentEfficiency + "%";

                        }
                        if (interfaceObjects[i2].name == "progressBarPanel")
                        {
                            interfaceObjects[i2].percentDone = controller.controllerGame.ActiveObjects[i].progressBarPercent;
                        }
                        if (interfaceObjects[i2].name == "powerBarPanel")
                        {
                            // These power panels cast the unit to CommandCenter, so they may only
                            // appear under a panel whose activation type is a CommandCenter. Any
                            // other unit makes the cast throw.
                            CommandCenter tempObject = (CommandCenter)controller.controllerGame.ActiveObjects[i];
                            // The bar is needed over generated and is not clamped: 300 needed and
                            // 150 generated gives 2. If either value is 0 the bar is set to 1.
                            if (tempObject.totalPowerGenerated != 0 && tempObject.totalPowerNeeded != 0)
                            {
                                interfaceObjects[i2].percentDone = tempObject.totalPowerNeeded / tempObject.totalPowerGenerated;
                            }
                            else interfaceObjects[i2].percentDone = 1;
                        }
                        if (interfaceObjects[i2].name == "neededPowerPanel")
                        {
                            CommandCenter tempObject = (CommandCenter)controller.controllerGame.ActiveObjects[i];
                            interfaceObjects[i2].objectText = "Power Needed: " + tempObject.totalPowerNeeded;
                        }
                        if (interfaceObjects[i2].name == "currentPowerPanel")
                        {
                            CommandCenter tempObject = (CommandCenter)controller.controllerGame.ActiveObjects[i];
                            interfaceObjects[i2].objectText = "Power Available: " + tempObject.totalPowerGenerated;
                        }

                        if (interfaceObjects[i2].name == "powerBarPanelOutpost")
                        {
                            // The outpost panels follow the same rule with a cast to
                            // CommandOutpost.
                            CommandOutpost tempObject = (CommandOutpost)controller.controllerGame.ActiveObjects[i];
                            if (tempObject.totalPowerGenerated != 0 && tempObject.totalPowerNeeded != 0)
                            {
                                interfaceObjects[i2].percentDone = tempObject.totalPowerNeeded / tempObject.totalPowerGenerated;
                            }
                            else interfaceObjects[i2].percentDone = 1;
                        }
                        if (interfaceObjects[i2].name == "neededPowerPanelOutpost")
                        {
                            CommandOutpost tempObject = (CommandOutpost)controller.controllerGame.ActiveObjects[i];
                            interfaceObjects[i2].objectText = "Power Needed: " + tempObject.totalPowerNeeded;
                        }
                        if (interfaceObjects[i2].name == "currentPowerPanelOutpost")
                        {
                            CommandOutpost tempObject = (CommandOutpost)controller.controllerGame.ActiveObjects[i];
                            //If there's extra power show it.
                            float surplusPower = 0;
                            // Surplus comes from the players entry whose factionName is "player".
                            // With none it stays 0, and with several the last wins. It is added to
                            // the shown figure only, not to the power bar.
                            for (int playerCount = 0; playerCount < controller.controllerGame.level1.players.Count; playerCount++)
                            {
                                if (controller.controllerGame.level1.players[playerCount].factionName == "player")
                                {
                                    surplusPower = controller.controllerGame.level1.players[playerCount].surplusPower;
                                }
                            }
                            interfaceObjects[i2].objectText = "Power Available: " + (tempObject.totalPowerGenerated + surplusPower);
                        }
                        
                        if (interfaceObjects[i2].name == "unitProgressBarPanel")
                        {
                            interfaceObjects[i2].percentDone = controller.controllerGame.ActiveObjects[i].progressBarPercent;
                        }
                        if (interfaceObjects[i2].name == "unitQueuePanel")
                        {
                            // Each child slot shows the queue entry at its own index, or the
                            // string "null" when the queue is shorter. Entries beyond the number
                            // of slots are not shown.
                            for (int ia = 0; ia < interfaceObjects[i2].interfaceObjects.Count; ia++)
                            {
                                if (controller.controllerGame.ActiveObjects[i].buildingQueue.Count > ia)
                                {
                                    interfaceObjects[i2].interfaceObjects[ia].unitPortraitToDisplay = controller.controllerGame.ActiveObjects[i].buildingQueue[ia].objectType;
                                }
                                else interfaceObjects[i2].interfaceObjects[ia].unitPortraitToDisplay = "null";
                            }
                        }
                    }
                }
            }
            //Also Check for Research Buttons
            if (name == "researchMenuE")
            {
                // These checks can only hide a research menu. A visible panel stays visible only
                // while the matching research screen flag is true, and a hidden one is never shown
                // here.
                if (visible == true)
                {
                    if (controller.researchScreenActiveE == false) visible = false;
                    else visible = true;
                }
            }
            if (name == "researchMenuU")
            {
                if (visible == true)
                {
                    if (controller.researchScreenActiveU == false) visible = false;
                    else visible = true;
                }
            }

            // base.Update runs after visibility and texts are settled for this frame.
            base.Update(mX, mY, mL, mR);
        }

        public override void Draw()
        {
            base.Draw();
        }
    }
}
