/*
 * Builds and runs the fleet-portal ability panel, whose buttons deploy an MCS or a Command Ship.
 * Init lays out the fixed background frames and calls InitActionPortrait once per ability.
 * InitActionPortrait builds a button with a hover tooltip and a unit counter. For the two known
 * names it also builds a cooldown panel with a red cover bar, and Update later relies on these.
 * Each frame Update counts the public cooldown fields down and decides from the current selection
 * whether the panel shows at all. DrawUnitsPanel counts deployable ships in the selected portals'
 * fleets, then shows, places and labels the matching buttons.
 */
using System.Collections.Generic;
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
namespace EmpyreanFrontier
{
/// <summary>
/// Panel shown only while the selection is fleet portals alone, plus any buildings or celestial
/// bodies. It offers one button per deployable ship type.
/// </summary>
public class UnitsFleetPortalPanel : InterfaceObject
{
    /// <summary>
    /// Seconds left before an MCS deploy is ready again. This class only counts it down in Update,
    /// so any positive value comes from an outside assignment.
    /// </summary>
    public float MCSCooldown = 0;
    public float CSCooldown = 0;
    /// <summary>
    /// Divisor for the cover width. A cooldown equal to this value draws a full-width cover, and
    /// half of it draws a half-width one.
    /// </summary>
    public float maxDeployCooldown = 5;

    /// <summary>
    /// For each ship type, the panel shows the countdown digits and the cover is its translucent
    /// red child. Update resizes the cover and DrawUnitsPanel moves the panel.
    /// </summary>
    InterfacePanel deployCooldownPanelMCS, deployCooldownCoverMCS;
    InterfacePanel deployCooldownPanelCS, deployCooldownCoverCS;

    /// <summary>
    /// Builds a fixed layout of percentage-placed panels, then the two ability buttons. Every
    /// background is named "unitsBackground", so the show pass in DrawUnitsPanel finds them all by
    /// that one name.
    /// </summary>
    public virtual void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
    {
        base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
        InterfacePanel tempPanel = new InterfacePanel();
        // Dark base covering the whole panel area (offset 0,0, size 1,1), fully opaque.
        tempPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0, 0, 1.0, 1.0, "MM\\MenuPanel3ExtraWideDark", this, currentController); tempPanel.visible = true; tempPanel.alpha = 1.0f;
        interfaceObjects.Add(tempPanel);

        tempPanel = new InterfacePanel();
        tempPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0255, 0.010, 0.97, 0.215, "MM\\MenuPanel3ExtraWide", this, currentController); tempPanel.visible = true;
        interfaceObjects.Add(tempPanel);

        tempPanel = new InterfacePanel();
        // Outer frame of the lower block, spanning y 0.230 to 0.955 (0.230 + 0.725). The strips
        // below stack exactly inside it.
        tempPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0585, 0.230, 0.904, 0.725, "MM\\MenuPanel3ExtraWide", this, currentController); tempPanel.visible = true;
        interfaceObjects.Add(tempPanel);

        tempPanel = new InterfacePanel();
        // Left column, from x 0.0585 to 0.1125 (0.0585 + 0.054). Its right edge is where the
        // description background starts.
        tempPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0585, 0.230, 0.054, 0.725, "MM\\MenuPanel3", this, currentController); tempPanel.visible = true;
        interfaceObjects.Add(tempPanel);

        tempPanel = new InterfacePanel();
        // Right column starts at 0.9085, which is 0.1125 + 0.796, the right edge of the
        // description background.
        tempPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.9085, 0.230, 0.054, 0.725, "MM\\MenuPanel3", this, currentController); tempPanel.visible = true;
        interfaceObjects.Add(tempPanel);

        tempPanel = new InterfacePanel();
        // Title strip from y 0.230 to 0.38. Its bottom edge is the top of the description
        // background.
        tempPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0585, 0.230, 0.904, 0.15, "MM\\MenuPanel3ExtraWide", this, currentController); tempPanel.visible = true; tempPanel.hasText = true; 
        tempPanel.fontSize *= 0.9f; tempPanel.objectText = "Unit Abilities"; tempPanel.textCentered = true; tempPanel.textCenteredVert = true; tempPanel.textColor = new Color(237, 217, 127);
        interfaceObjects.Add(tempPanel);

        //Middle button background.
        tempPanel = new InterfacePanel();
        // Bottom strip from y 0.805 to 0.955. It starts where the description background (0.38 +
        // 0.425) ends.
        tempPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0585, 0.805, 0.904, 0.15, "MM\\MenuPanel3ExtraWide", this, currentController); tempPanel.visible = true; 
        interfaceObjects.Add(tempPanel);

        InterfacePanel unitDescriptionBackground = new InterfacePanel();
        // Parent of both ability buttons and both cooldown panels, so their one-fifth-width slots
        // are measured inside this area. It is named "unitsBackground" like the other frames.
        unitDescriptionBackground.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.1125, 0.38, 0.796, 0.425, "MM\\MenuPanel3ExtraWideDark", this, currentController); unitDescriptionBackground.visible = true;
        interfaceObjects.Add(unitDescriptionBackground); 

        InterfaceUnitButton tempUnitButton = new InterfaceUnitButton();
        InterfacePanel tempUnitButtonInfoPanel = new InterfacePanel();
        InterfacePanel tempCounterPanel = new InterfacePanel();

        // The offset and size passed here do not place the button. InitActionPortrait always uses
        // a one-fifth slot at offset 0. "DeployMCS" and "DeployCS" must match the names that
        // DrawUnitsPanel checks, and the names that create the cooldown widgets.
        InitActionPortrait("Game", "DeployMCS", content, GraphicsDevice, Sw, Sh, 0, 0, 1.0, 1.0, "UnitP\\MCSPortrait", this, currentController, unitDescriptionBackground,
            "Deploy MCS", "-Spawn MCS (Cannot leave once deployed)", " ");

        InitActionPortrait("Game", "DeployCS", content, GraphicsDevice, Sw, Sh, 0, 0, 1.0, 1.0, "HexP\\hexCommandShipUp", this, currentController, unitDescriptionBackground,
            "Deploy Command Ship", "-Spawn Command Ship (Cannot leave once deployed)", " ");
    }

    /// <summary>
    /// Builds one ability button named currentName, a hover tooltip with the full name and
    /// description, and a counter child. For "DeployCS" or "DeployMCS" it also builds that type's
    /// cooldown panel and cover.
    /// </summary>
    public void InitActionPortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH,double percentSizeW, double percentSizeH,string filename, InterfaceObject currentParent, InterfaceController currentController,InterfaceObject unitDescriptionBackground,string unitFullName,string mouseOverDescription,string unitPortraitDescription)
    {
        InterfaceUnitButton tempUnitButton = new InterfaceUnitButton();
        InterfacePanel tempUnitButtonInfoPanel = new InterfacePanel();
        InterfacePanel tempCounterPanel = new InterfacePanel();

        // UpgradeButtonMouseOver:
        tempUnitButton = new InterfaceUnitButton();
        // Every button starts in the leftmost one-fifth slot. DrawUnitsPanel shifts it right when
        // another type takes an earlier slot.
        tempUnitButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0, 0, 1 / 5d, 1.0,         filename, unitDescriptionBackground, currentController);  tempUnitButton.InitButton("UnitP\\PortraitButtonDown", content); tempUnitButton.visible = true;
        tempUnitButton.mouseOverInfo = new InterfacePanel();
        // The tooltip is parented to this panel rather than the button. Its negative vertical
        // offset of a quarter places it above the panel's top edge, at a quarter of the panel's
        // height.
        tempUnitButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25, 1.0, .25, "MM\\MenuMouseOverPanelLeft", this, currentController);        
        tempUnitButton.mouseOverInfo.visible = false;

        tempUnitButtonInfoPanel = new InterfacePanel();
        // Title line of the tooltip, indented 15% and in the gold text colour used across this
        // panel.
        tempUnitButtonInfoPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .15, 0, .75, 1.1, "MM\\BlankPanel", tempUnitButton.mouseOverInfo, currentController);  tempUnitButtonInfoPanel.visible = true; tempUnitButtonInfoPanel.hasText = true; 
        tempUnitButtonInfoPanel.fontSize *= .975f;
        tempUnitButtonInfoPanel.objectText = unitFullName; tempUnitButtonInfoPanel.textCentered = false; tempUnitButtonInfoPanel.textColor = new Color(237, 217, 127);
        tempUnitButton.mouseOverInfo.interfaceObjects.Add(tempUnitButtonInfoPanel);

        tempUnitButtonInfoPanel = new InterfacePanel();
        // Description text fills the lower part of the tooltip in a smaller font of type 2.
        tempUnitButtonInfoPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .05, .5, .90, .7, "MM\\BlankPanel", tempUnitButton.mouseOverInfo, currentController); tempUnitButtonInfoPanel.visible = true; tempUnitButtonInfoPanel.hasText = true; tempUnitButtonInfoPanel.fontSize *= 0.75f; tempUnitButtonInfoPanel.objectText = mouseOverDescription; tempUnitButtonInfoPanel.textCentered = false;
        tempUnitButtonInfoPanel.fontType = 2;
        tempUnitButton.mouseOverInfo.interfaceObjects.Add(tempUnitButtonInfoPanel);
        // The tooltip goes into this panel's child list, not the button's, and starts hidden.
        interfaceObjects.Add(tempUnitButton.mouseOverInfo);
        //  *** UpgradeButtonMouseOver END

        tempCounterPanel = new InterfacePanel();
        // Counter in the button's lower-right quarter. It starts blank, and DrawUnitsPanel writes
        // the ship total into it by finding the name "unitNumber".
        tempCounterPanel.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, .5, .5, .5, .5, "MM\\BlankPanel", tempUnitButton, currentController); tempCounterPanel.visible = true; tempCounterPanel.hasText = true; tempCounterPanel.fontSize *= 1.0f; tempCounterPanel.objectText = " "; tempCounterPanel.textCentered = true; tempCounterPanel.textCenteredVert = true; 
        tempUnitButton.interfaceObjects.Add(tempCounterPanel);
        interfaceObjects.Add(tempUnitButton);

        // Only these two names create cooldown widgets. Update dereferences both pairs, so both
        // InitActionPortrait calls in Init must run before the first Update.
        if (currentName == "DeployCS")
        {
            deployCooldownPanelCS = new InterfacePanel();
            // The cooldown panel uses the same one-fifth-width slot at offset 0 as the button.
            // DrawUnitsPanel moves it along with the button.
            deployCooldownPanelCS.Init("Game", currentName + "Cooldown", content, GraphicsDevice, Sw, Sh, 0, 0, 1 / 5d, 1.0, "MM\\BlankPanel", unitDescriptionBackground, currentController); deployCooldownPanelCS.visible = true; deployCooldownPanelCS.hasText = true; deployCooldownPanelCS.fontSize *= 1.5f;
            deployCooldownPanelCS.objectText = " "; deployCooldownPanelCS.textCentered = true; deployCooldownPanelCS.textColor = new Color(237, 217, 127); deployCooldownPanelCS.textCenteredVert = true;

            deployCooldownCoverCS = new InterfacePanel();
            // The cover fills its cooldown panel in dark red at half alpha and starts hidden.
            // Update shows it and narrows it as the cooldown runs out.
            deployCooldownCoverCS.Init("Game", currentName + "Cover", content, GraphicsDevice, Sw, Sh, 0, 0, 1.0, 1.0, "MM\\WhiteBar", deployCooldownPanelCS, currentController); deployCooldownCoverCS.visible = false; deployCooldownCoverCS.objectColor = new Color(0.6f, 0.1f, 0.1f);
            deployCooldownCoverCS.alpha = 0.5f;
            deployCooldownPanelCS.interfaceObjects.Add(deployCooldownCoverCS);
            interfaceObjects.Add(deployCooldownPanelCS);
        }

        if (currentName == "DeployMCS")
        {
            deployCooldownPanelMCS = new InterfacePanel();
            deployCooldownPanelMCS.Init("Game", currentName + "Cooldown", content, GraphicsDevice, Sw, Sh, 0, 0, 1 / 5d, 1.0, "MM\\BlankPanel", unitDescriptionBackground, currentController); deployCooldownPanelMCS.visible = true; deployCooldownPanelMCS.hasText = true; deployCooldownPanelMCS.fontSize *= 1.5f;
            deployCooldownPanelMCS.objectText = " "; deployCooldownPanelMCS.textCentered = true; deployCooldownPanelMCS.textColor = new Color(237, 217, 127); deployCooldownPanelMCS.textCenteredVert = true;

            deployCooldownCoverMCS = new InterfacePanel();
            deployCooldownCoverMCS.Init("Game", currentName + "Cover", content, GraphicsDevice, Sw, Sh, 0, 0, 1.0, 1.0, "MM\\WhiteBar", deployCooldownPanelMCS, currentController); deployCooldownCoverMCS.visible = false; deployCooldownCoverMCS.objectColor = new Color(0.6f, 0.1f, 0.1f);
            deployCooldownCoverMCS.alpha = 0.5f;
            deployCooldownPanelMCS.interfaceObjects.Add(deployCooldownCoverMCS);
            interfaceObjects.Add(deployCooldownPanelMCS);
        }



    }

    // Interface acts differently for panel.
    public override void Interact(double mX, double mY, bool mL, bool mR)
    {            
        //Check for clicking on unit portraits
        if (mX > this.upperLeft.X && mX < this.lowerRight.X && mY > this.upperLeft.Y && mY < this.lowerRight.Y && isVisible)
        {
            for (int k = 0; k < this.interfaceObjects.Count; k++)
            {
                if (interfaceObjects[k].visible)
                {

                }
            }
        }
        // Input always reaches the base class, whether or not the cursor is inside the panel.
        base.Interact(mX, mY, mL, mR);
    }

    /// <summary>
    /// Runs each frame. It first ticks both cooldowns, then recomputes the panel's visibility from
    /// the selection, and finally lets the base class update.
    /// </summary>
    public override void Update(double mX, double mY, bool mL, bool mR)
    {
        if(CSCooldown > 0)
        {
            deployCooldownPanelCS.hasText = true;
            // Converts the frame's elapsed milliseconds to seconds, so a 16.67 ms frame takes
            // about 0.0167 off the cooldown.
            CSCooldown -= (float)(controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000.0);

            // Clamping stops the last frame from leaving a negative value. That frame still shows
            // a zero-width cover and the text "0", and the next frame takes the else branch.
            if (CSCooldown < 0)
                CSCooldown = 0;
            

            deployCooldownCoverCS.visible = true;            
            // The cover width is a fraction of the remaining time. For example, 3.2 s left of 5
            // gives a cover 0.64 of the panel wide.
            deployCooldownCoverCS.percentDimensions.X = CSCooldown / maxDeployCooldown;
            deployCooldownCoverCS.posNeedsUpdate = true;
            // Rounds up so the digit never shows 0 while time remains. For example, 3.2 shows "4"
            // and 0.3 shows "1".
            deployCooldownPanelCS.objectText = ((int)Math.Ceiling(CSCooldown)).ToString();
        }
        else
        {
            // Once the cooldown is at zero, both the cover and the digits are hidden.
            deployCooldownCoverCS.visible = false;
            deployCooldownPanelCS.hasText = false;
        }

        if (MCSCooldown > 0)
        {
            deployCooldownPanelMCS.hasText = true;
            MCSCooldown -= (float)(controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000.0);
            if (MCSCooldown < 0)
                MCSCooldown = 0;

            deployCooldownCoverMCS.visible = true;
            deployCooldownCoverMCS.percentDimensions.X = MCSCooldown / maxDeployCooldown;
            deployCooldownCoverMCS.posNeedsUpdate = true;
            deployCooldownPanelMCS.objectText = ((int)Math.Ceiling(MCSCooldown)).ToString();
        }
        else
        {
            deployCooldownCoverMCS.visible = false;
            deployCooldownPanelMCS.hasText = false;
        }


        // Selected IDs that FindObjectWithIndex cannot resolve (-1) are ignored. An empty
        // selection leaves both flags false, which hides the panel.
        bool selectedFleetPortal = false;
        bool selectedOtherUnitTypes = false;

        for (int j = 0; j < controller.controllerGame.selectedObjects.Count; j++)
        {
            int activeIndex = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[j]);
            if (activeIndex != -1)
            {                
                if (controller.controllerGame.ActiveObjects[activeIndex].typeOfObject == "fleetPortal")
                {
                    selectedFleetPortal = true;
                }
                // Buildings and celestial bodies never block the panel, but any other non-portal
                // object does. A portal with a building keeps it visible, while a portal with a
                // ship hides it.
                if (!controller.controllerGame.ActiveObjects[activeIndex].isBuilding && !controller.controllerGame.ActiveObjects[activeIndex].isCelestialBody && controller.controllerGame.ActiveObjects[activeIndex].typeOfObject != "fleetPortal")
                {
                    selectedOtherUnitTypes = true;
                }
            }
        }

        if (selectedOtherUnitTypes)
            selectedFleetPortal = false;

        // Visibility is reset every frame, so it reflects the current selection only.
        visible = false;

        if (selectedFleetPortal)
        {
            visible = true;
        }

        base.Update(mX, mY, mL, mR);
    }


    /// <summary>
    /// Counts deployable ships in the fleets of every selected portal. It hides both ability
    /// buttons, shows the frames, then shows and places each type that has ships. The counter shows
    /// the total for each type.
    /// </summary>
    public override void DrawUnitsPanel(Game1 game, int mW, int mH)
    {
        // The order of entries here sets the slot order. The first type found goes in slot 0, the
        // next in slot 1.
        List<UnitsPanelTypeData> countData = new List<UnitsPanelTypeData>();

        //Counts of deployable command ships and mcs.
        int numUnitsCS = 0, numUnitsMCS = 0;

        //Go through all the selected objects, gathering how many of each
        for (int j = 0; j < game.selectedObjects.Count; j++)
        {
            //Find out if the selected object exists in the active list, by searching for unique identifier.
            int activeIndex = game.FindObjectWithIndex(game.selectedObjects[j]);

            if (activeIndex != -1)
            {
                bool addUnitMCS = false, addUnitCS = false;

                if (game.ActiveObjects[activeIndex].typeOfObject == "fleetPortal")
                {
                    bool commandShipsEnabled = false;

                    // Command ships and MCS are offered only when the current campaign node exists
                    // in mapNodes and allows command ships. Otherwise nothing is counted and both
                    // buttons stay hidden.
                    if (controller.controllerGame.campaignData.campaignMapData.mapNodes.Count > 0 && controller.controllerGame.campaignData.currentNode < controller.controllerGame.campaignData.campaignMapData.mapNodes.Count 
                        && controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].allowCommandShip)
                    {
                        commandShipsEnabled = true;
                    }


                    if (commandShipsEnabled)
                    {
                        // The cast relies on every object whose typeOfObject is "fleetPortal"
                        // being a FleetPortal.
                        FleetPortal tempPortal = (FleetPortal)game.ActiveObjects[activeIndex];

                        if (tempPortal.parentFleet != null)
                        {
                            for (int k = 0; k < tempPortal.parentFleet.containedObjectIDs.Count; k++)
                            {
                                int tempIndex = game.FindObjectWithIndex(tempPortal.parentFleet.containedObjectIDs[k]);
                                if (tempIndex != -1)
                                {
                                    // A ship counts only when it is in a different system from the
                                    // portal, so fleet members already in the portal's system are
                                    // skipped.
                                    if (game.ActiveObjects[tempIndex].typeOfObject == "mcs" && game.ActiveObjects[activeIndex].currentSystem.systemID != game.ActiveObjects[tempIndex].currentSystem.systemID)
                                    {
                                        addUnitMCS = true;
                                        // These totals add up over all selected portals. They are
                                        // what the counter shows, not countData.num.
                                        numUnitsMCS++;
                                    }

                                    if (game.ActiveObjects[tempIndex].typeOfObject == "CommandShip" && game.ActiveObjects[activeIndex].currentSystem.systemID != game.ActiveObjects[tempIndex].currentSystem.systemID)
                                    {
                                        addUnitCS = true;
                                        numUnitsCS++;
                                    }
                                }
                            }
                        }
                    }
                }

                //Add in the right number to the counter class to write later.
                if (addUnitMCS)
                {
                    // addNewType is set when an entry already exists. num therefore counts the
                    // portals offering the type, not the ships.
                    bool addNewType = false;
                    for (int k = 0; k < countData.Count; k++)
                    {
                        if (countData[k].type == "DeployMCS")
                        {
                            addNewType = true;
                            countData[k].num++;
                        }
                    }
                    //if nothing there, add in a new value
                    if (!addNewType)
                    {
                        UnitsPanelTypeData tempData = new UnitsPanelTypeData();
                        tempData.type = "DeployMCS";
                        tempData.num = 1;
                        countData.Add(tempData);
                    }
                }

                //Add in the right number to the counter class to write later.
                if (addUnitCS)
                {
                    bool addNewType = false;
                    for (int k = 0; k < countData.Count; k++)
                    {
                        if (countData[k].type == "DeployCS")
                        {
                            addNewType = true;
                            countData[k].num++;
                        }

                    }
                    //if nothing there, add in a new value
                    if (!addNewType)
                    {
                        UnitsPanelTypeData tempData = new UnitsPanelTypeData();
                        tempData.type = "DeployCS";
                        tempData.num = 1;
                        countData.Add(tempData);
                    }
                }


            }
        }

        //Make all the counters above the object visible in a long list. no guarentee that there are as many unit interface options as are registered.
        for (int j = 0; j < interfaceObjects.Count; j++)
        {
            // Both buttons are hidden before placement, so a type with no ships this frame stays
            // hidden. The cooldown panels are not touched by this pass.
            if (interfaceObjects[j].name == "DeployMCS" || interfaceObjects[j].name == "DeployCS")
            {
                interfaceObjects[j].visible = false;
            }

            if (interfaceObjects[j].name == "unitsBackground" || interfaceObjects[j].name == "healthBarPanelBackground" || interfaceObjects[j].name == "unitDescription" || interfaceObjects[j].name == "unitDescriptionBackground" || interfaceObjects[j].name == "healthBarPanel" || interfaceObjects[j].name == "currentHealthPanel" || interfaceObjects[j].name == "energyBarPanelBackground" || interfaceObjects[j].name == "energyBarPanel" || interfaceObjects[j].name == "currentEnergyPanel")
            {
                interfaceObjects[j].visible = true;
            }                
        }

        // Each listed type is shown at offset j/5 inside the description background. For example,
        // with CS found first and MCS second, CS sits at 0 and MCS at 0.2.
        for (int j = 0; j < countData.Count; j++)
        {
            //First make visible the right thing
            for (int k = 0; k < interfaceObjects.Count; k++)
            {
                if (countData[j].type == interfaceObjects[k].name)
                {
                    interfaceObjects[k].visible = true;
                    // Both branches set the same values. (j) * .2f and (j) * 1 / 5f both give j
                    // fifths, since j * 1 stays an integer before the float division.
                    if (countData.Count == 1)
                    {
                        interfaceObjects[k].percentOffset.X = (j) * .2f;
                        interfaceObjects[k].percentOffset.Y = 0;

                        interfaceObjects[k].percentDimensions.X = 1 / 5f;
                        interfaceObjects[k].percentDimensions.Y = 1.0f;
                        interfaceObjects[k].posNeedsUpdate = true;
                    }
                    else
                    {
                        interfaceObjects[k].percentOffset.X = (j) * 1 / 5f;
                        interfaceObjects[k].percentOffset.Y = 0;

                        interfaceObjects[k].percentDimensions.X = 1 / 5f;
                        interfaceObjects[k].percentDimensions.Y = 1.0f;
                        interfaceObjects[k].posNeedsUpdate = true;
                    }

                    // Copying the button's X offset keeps the cooldown digits and red cover over
                    // the button that moved.
                    if (interfaceObjects[k].name == "DeployCS")
                    {
                        deployCooldownPanelCS.percentOffset.X = interfaceObjects[k].percentOffset.X;
                        deployCooldownPanelCS.posNeedsUpdate = true;
                    }
                    if (interfaceObjects[k].name == "DeployMCS")
                    {
                        deployCooldownPanelMCS.percentOffset.X = interfaceObjects[k].percentOffset.X;
                        deployCooldownPanelMCS.posNeedsUpdate = true;
                    }

                    //Then need to update the number of units there
                    for (int l = 0; l < interfaceObjects[k].interfaceObjects.Count; l++)
                    {
                        if (interfaceObjects[k].interfaceObjects[l].name == "unitNumber")
                        {
                            if (interfaceObjects[k].name == "DeployCS")
                            {
                                interfaceObjects[k].interfaceObjects[l].objectText = numUnitsCS.ToString();
                            }
                            if (interfaceObjects[k].name == "DeployMCS")
                            {
                                interfaceObjects[k].interfaceObjects[l].objectText = numUnitsMCS.ToString();
                            }
                        }
                    }

                }
            }
        }
    }

    }
}
